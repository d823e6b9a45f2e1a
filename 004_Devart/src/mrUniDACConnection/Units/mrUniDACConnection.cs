/*
 * Forces the static constructors of the UniDAC core, each listed database provider unit and the
 * application's mr units, then calls OnStartup. Running AccessUniProvider's class constructor, for
 * example, registers the Access provider and fills its function and macro tables, so touching this
 * class once makes that provider available through the UniDAC registry. The listing order decides
 * which unit initializes first when none has run yet, and units already initialized are skipped.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using Devart.Dac.Units;
using Devart.UniDac.Units;
using Devart.UniDac.Oracle.Units;
using Devart.UniDac.InterBase.Units;
using Devart.UniDac.SQLServer.Units;
using Devart.UniDac.MySQL.Units;
using Devart.UniDac.PostgreSQL.Units;
using Devart.UniDac.SQLite.Units;
using Devart.UniDac.ODBC.Units;
using Devart.UniDac.DB2.Units;
using Devart.UniDac.ASE.Units;
using Devart.UniDac.DBF.Units;
using Devart.UniDac.Advantage.Units;
using Devart.UniDac.Access.Units;
using mrChamp.Units;
using mrConnection.Units;
using mrModele.Units;
using mrTable.Units;

namespace mrUniDACConnection.Units
{
    public sealed class mrUniDACConnection
    {
        /// <summary>
        /// Runs the first time this class is touched; the class has no fields of its own, so its
        /// only effect is the chain of initializations below.
        /// </summary>
        static mrUniDACConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Uni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UniProvider).TypeHandle);
            // Provider units come after Uni and UniProvider, so the Access provider further down
            // registers into a registry that is already initialized.
            RuntimeHelpers.RunClassConstructor(typeof(OracleUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(InterBaseUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SQLServerUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MySQLUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(PostgreSQLUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SQLiteUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DB2UniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ASEUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBFUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AdvantageUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AccessUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConnection.Units.mrConnection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
            // DBAccess, MemDS and SysUtils are also forced by AccessUniProvider's constructor;
            // calling RunClassConstructor on them again has no further effect.
            RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemDS).TypeHandle);
            // Called last, after every listed unit has initialized, so code placed here can rely
            // on the Access provider already being registered.
            OnStartup();
        }
        /// <summary>
        /// Invoked only from the static constructor; its body is empty, so startup consists solely
        /// of the forced unit initializations.
        /// </summary>
        public static void OnStartup()
        {
        }
    }
}
