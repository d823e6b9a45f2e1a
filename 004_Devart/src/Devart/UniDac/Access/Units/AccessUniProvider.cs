/*
 * Plugs the Access provider into the UniDAC provider registry and keeps two lookup tables for it:
 * one pairs SQL function names with format patterns, the other pairs macro names with values.
 * Loading the class first forces the class constructors of the units it depends on. It then
 * schedules a finalization handler, registers the factory and fills both tables. The handler later
 * unregisters the factory and frees the tables, so the internal static fields hold live lists only
 * between the static constructor and finalization.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Devart.Dac.Units;
using Devart.UniDac.Units;
using Devart.UniDac.ODBC.Units;
using Devart.ODBCDac.Units;
using Devart.AccessDac.Units;

namespace Devart.UniDac.Access.Units
{
    public sealed class AccessUniProvider
    {
        /// <summary>
        /// Name-to-pattern pairs; each associated object is a Delphi format string whose %s
        /// placeholders take the call's arguments in order, unless an index specifier picks them
        /// explicitly.
        /// </summary>
        internal static TStringList AccessFunctions;
        /// <summary>
        /// Name-to-value pairs, built in RegisterProviderTables and freed in Finalization.
        /// </summary>
        internal static TStringList AccessMacros;
        static AccessUniProvider()
        {
            // RunClassConstructor runs each unit's static constructor at most once, so this
            // sequence makes sure UniProvider.UniProviders and the other units are set up before
            // the registration below uses them.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRConnectionPool).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MemDS).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CRDataTypeMap).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAScript).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DADump).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCUniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UniConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCParserUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCServicesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AccessClassesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AccessServicesUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AccessDataTypeMapUni).TypeHandle);
            // Scheduled before the tables are built, so Delphi finalization later unregisters the
            // provider and frees both lists.
            Borland.Delphi.Units.System.RegisterFinalization(new _FinalizeHandler(Finalization));
            RegisterProviderTables();
        }
        /// <summary>
        /// Adds the factory to the component palette under the providers category; this is separate
        /// from the registry registration done when the class loads.
        /// </summary>
        public static void RegisterComponent()
        {
            string category = "UniDAC Providers";
            DelphiClassRef[] components = new DelphiClassRef[] {
                TAccessUniProvider.AccessProviderFactory.Instance
            };
            Classes.RegisterComponents(category, components);
        }
        public static void Finalization()
        {
            try
            {
                // Unregisters the factory first, then frees the tables, so the lists are released
                // only after the factory has left the registry.
                UniProvider.UniProviders.UnRegisterProvider(TAccessUniProvider.AccessProviderFactory.Instance);
                AccessFunctions.Free();
                AccessMacros.Free();
            } finally {}
        }
        public static void RegisterProviderTables()
        {
            UniProvider.UniProviders.RegisterProvider(TAccessUniProvider.AccessProviderFactory.Instance);
            AccessFunctions = new TStringList();
            AccessFunctions.AddObject("USER", "USER");
            AccessFunctions.AddObject("CHAR_LENGTH", "LEN(%s)");
            // The %1:s and %0:s indexes swap the argument order: LOCATE(a, b) becomes POSSTR(b,
            // a).
            AccessFunctions.AddObject("LOCATE", "POSSTR(%1:s, %0:s)");
            AccessFunctions.AddObject("SUBSTRING", "SUBSTR(%s, %s, %s)");
            // Concatenation turns into the + operator, so CONCAT(a, b) gives a + b.
            AccessFunctions.AddObject("CONCAT", "%s + %s");
            AccessFunctions.AddObject("CHAR", "CHAR(%s)");
            AccessFunctions.AddObject("TRIM", "TRIM(%s)");
            AccessFunctions.AddObject("TRUNCATE", "TRUNC(%s, %s)");
            AccessFunctions.AddObject("CEILING", "CEILING(%s)");
            AccessFunctions.AddObject("CURRENT_DATE", "CURRENT_DATE");
            AccessFunctions.AddObject("YEAR", "YEAR(%s)");
            AccessFunctions.AddObject("MONTH", "MONTH(%s)");
            AccessFunctions.AddObject("DAY", "DAY(%s)");
            // The literal and conversion entries only wrap their single argument in parentheses;
            // for example, TODATE(x) gives (x).
            AccessFunctions.AddObject("__DATE_TIME_LITERAL", "(%s)");
            AccessFunctions.AddObject("__DATE_LITERAL", "(%s)");
            AccessFunctions.AddObject("__TIME_LITERAL", "(%s)");
            AccessFunctions.AddObject("TODATE", "(%s)");
            AccessFunctions.AddObject("TONUMBER", "(%s)");
            AccessFunctions.AddObject("TOCHAR", "(%s)");
            AccessMacros = new TStringList();
            AccessMacros.AddObject("PROVIDER", "Access");
            AccessMacros.AddObject("ACCESS", "");
            AccessMacros.AddObject("DATETIME", "DATE");
            AccessMacros.AddObject("DOUBLE", "DOUBLE");
            AccessMacros.AddObject("VARCHAR", "TEXT");
        }
    }
}
