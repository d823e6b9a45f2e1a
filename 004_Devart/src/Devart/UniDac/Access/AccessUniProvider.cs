/*
 * Declares the Access SQL formatter and connect-dialog service for the unified provider. Each has
 * a nested factory linked to the generic factory's _instance through FClassParent. The formatter's
 * constructor loads the Access function and macro tables from the AccessUniProvider unit, and the
 * dialog service adds nothing here beyond its factory. Static constructors publish Instance before
 * running the built type's class constructor.
 */
namespace Devart.UniDac.Access
{
    #region Using
    using System;
    using Borland.Delphi;
    using System.Runtime.InteropServices;
    #endregion

    [TUnitName("Devart.UniDac.Access.AccessUniProvider")]
    public partial class TAccessFormatter : TUniSqlFormatter
	{
        public TAccessFormatter()
        {
            // The formatter translates dialect-neutral SQL through the Access function and macro
            // tables.
            FFunctions = Units.AccessUniProvider.AccessFunctions;
            FPredefinedMacros = Units.AccessUniProvider.AccessMacros;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccessFormatterFactory : TUniSqlFormatter.UniSqlFormatterClass
        {
            public static AccessFormatterFactory Instance;

            public AccessFormatterFactory()
            {
                FInstanceTypeHandle = typeof(TAccessFormatter).TypeHandle;
                // The parent factory is read from the base class's _instance field, not from an
                // Instance member.
                FClassParent = TUniSqlFormatter.UniSqlFormatterClass._instance;
            }
            
            static AccessFormatterFactory()
            {
                Instance = new TAccessFormatter.AccessFormatterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessFormatter).TypeHandle);
            }

            public override object CreateInstance()
            {
                // The constructor runs the table assignments, so each formatter made here starts
                // with the Access functions and macros.
                object result = new TAccessFormatter();
                return result;
            }
        }
	}

    [TUnitName("Devart.UniDac.Access.AccessUniProvider")]
    public partial class TAccessConnectDialogService : TConnectDialogService
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccessConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceClass
        {
            public static AccessConnectDialogServiceFactory Instance;

            public AccessConnectDialogServiceFactory()
            {
                FInstanceTypeHandle = typeof(TAccessConnectDialogService).TypeHandle;
                FClassParent = TConnectDialogService.ConnectDialogServiceClass._instance;
            }
            
            static AccessConnectDialogServiceFactory()
            {
                Instance = new TAccessConnectDialogService.AccessConnectDialogServiceFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessConnectDialogService).TypeHandle);
            }

            /// <summary>
            /// Returns a new dialog service on each call, built with its parameterless constructor.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TAccessConnectDialogService();
                return result;
            }
        }
	}
}
