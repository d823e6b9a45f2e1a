/*
 * Declares the Advantage SQL formatter and connect-dialog service for the unified provider. Each
 * has a factory that records the built type's handle, links to the generic factory's _instance
 * through FClassParent and creates instances with a parameterless constructor. Static constructors
 * publish Instance before running the built type's class constructor.
 */
namespace Devart.UniDac.Advantage
{
    #region Using
    using System;
    using Borland.Delphi;
    using System.Runtime.InteropServices;
    #endregion

    [TUnitName("Devart.UniDac.Advantage.AdvantageUniProvider")]
    public partial class TADSFormatter : TUniSqlFormatter
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class FormatterFactory : TUniSqlFormatter.UniSqlFormatterClass
        {
            public static FormatterFactory Instance;

            public FormatterFactory()
            {
                FInstanceTypeHandle = typeof(TADSFormatter).TypeHandle;
                FClassParent = TUniSqlFormatter.UniSqlFormatterClass._instance;
            }
            
            static FormatterFactory()
            {
                // Instance is assigned before TADSFormatter's class constructor runs, so that
                // constructor can already read the factory.
                Instance = new TADSFormatter.FormatterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADSFormatter).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TADSFormatter();
                return result;
            }
        }
	}

    [TUnitName("Devart.UniDac.Advantage.AdvantageUniProvider")]
    public partial class TADSConnectDialogService : TConnectDialogService
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceClass
        {
            public static ConnectDialogServiceFactory Instance;

            public ConnectDialogServiceFactory()
            {
                FInstanceTypeHandle = typeof(TADSConnectDialogService).TypeHandle;
                // The parent is the generic dialog-service factory held in _instance.
                // CreateInstance does not go through it and builds a TADSConnectDialogService
                // directly.
                FClassParent = TConnectDialogService.ConnectDialogServiceClass._instance;
            }
            
            static ConnectDialogServiceFactory()
            {
                Instance = new TADSConnectDialogService.ConnectDialogServiceFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADSConnectDialogService).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TADSConnectDialogService();
                return result;
            }
        }
	}
}
