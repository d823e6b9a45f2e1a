/*
 * Connect-dialog and SQL-formatter classes for the Oracle provider. Each class-reference type
 * builds its single Instance in a static constructor, records the component's type handle and
 * parent class reference, and creates the component through CreateInstance. The dialog service
 * turns the port field off. The formatter's static constructor forces the Oracle provider unit to
 * initialize, and its instance constructor takes that unit's shared function and macro tables.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.UniDac.Oracle.Units;

namespace Devart.UniDac.Oracle
{
    /// <summary>The connect dialog of the Oracle provider: a server (TNS alias or host:port:sid), no port or database field.</summary>
    [TUnitName("Devart.UniDac.Oracle.OracleUniProvider")]
    public class TOraConnectDialogService : TConnectDialogService
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class OraConnectDialogServiceClass : TConnectDialogService.ConnectDialogServiceClass
        {
            public static OraConnectDialogServiceClass Instance;

            static OraConnectDialogServiceClass()
            {
                Instance = new OraConnectDialogServiceClass();
            }

            public OraConnectDialogServiceClass()
            {
                FInstanceTypeHandle = typeof(TOraConnectDialogService).TypeHandle;
                // FClassParent chains this class reference under the base dialog service's
                // reference.
                FClassParent = TConnectDialogService.ConnectDialogServiceClass._instance;
            }

            public override object CreateInstance()
            {
                return new TOraConnectDialogService();
            }
        }

        /// <summary>
        /// The port is written inside the server string (host:port:sid), so the dialog has no
        /// separate port field.
        /// </summary>
        public override bool PortEnabled()
        {
            return false;
        }
    }

    /// <summary>Writes provider-neutral SQL in Oracle's dialect, through the provider unit's function and macro tables.</summary>
    [TUnitName("Devart.UniDac.Oracle.OracleUniProvider")]
    public class TOraSqlFormatter : TUniSqlFormatter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class OraSqlFormatterClass : TUniSqlFormatter.UniSqlFormatterClass
        {
            public static OraSqlFormatterClass Instance;

            static OraSqlFormatterClass()
            {
                Instance = new OraSqlFormatterClass();
            }

            public OraSqlFormatterClass()
            {
                FInstanceTypeHandle = typeof(TOraSqlFormatter).TypeHandle;
                // Chained under the base formatter's class reference, as the dialog service is
                // above.
                FClassParent = TUniSqlFormatter.UniSqlFormatterClass._instance;
            }

            public override object CreateInstance()
            {
                return new TOraSqlFormatter();
            }
        }

        static TOraSqlFormatter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(OracleUniProvider).TypeHandle);
        }

        public TOraSqlFormatter()
        {
            // Shared lists, not copies; OracleUniProvider still owns them and frees them in its
            // Finalization.
            FFunctions = OracleUniProvider.OraFunctions;
            FPredefinedMacros = OracleUniProvider.OraMacros;
        }
    }
}
