/*
 * Initializes, in a fixed order, the units used by the ADO connection unit: the VCL ADODB, Db and
 * Dialogs units and the mr model, table, field and connection units. It then calls an initializer
 * that has an empty body. The class declares no fields or other members.
 */
namespace mrADOConnection.Units
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using mrChamp.Units;
    using mrChampBI.Units;
    using mrCommun.Units;
    using mrComponent.Units;
    using mrConnection.Units;
    using mrConnexion.Units;
    using mrModele.Units;
    using mrResourceString.Units;
    using mrTable.Units;
    using System.Runtime.CompilerServices;

    public sealed class mrADOConnection
    {
        /// <summary>
        /// Runs once, before the first use of mrADOConnection, and triggers all the dependency
        /// initializers.
        /// </summary>
        static mrADOConnection()
        {
            // ADODB is initialized second, right after System. mrComponent is initialized last,
            // after mrResourceString.
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.ADODB).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrChamp.Units.mrChamp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConnection.Units.mrConnection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrModele.Units.mrModele).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrTable.Units.mrTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrChampBI.Units.mrChampBI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrCommun.Units.mrCommun).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrConnexion.Units.mrConnexion).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::mrComponent.Units.mrComponent).TypeHandle);
            // Runs after all sixteen dependency initializers have finished.
            InitializeAdoConnectionUnit();
        }

        /// <summary>
        /// Has an empty body, so initializing the unit only ensures that its dependencies are
        /// ready.
        /// </summary>
        public static void InitializeAdoConnectionUnit()
        {
        }
    }
}
