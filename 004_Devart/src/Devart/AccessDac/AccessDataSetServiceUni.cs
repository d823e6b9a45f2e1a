/*
 * Supplies Access versions of the ODBC dataset service and dataset updater. Each class has a
 * constructor that only forwards its owner to the ODBC base. Each also has a nested factory that
 * records the Access type handle, links to the ODBC factory singleton through FClassParent and
 * creates instances from an owner. The static constructors set Instance before running the target
 * class's static constructor.
 */
namespace Devart.AccessDac
{
    #region Using
    using System;
    using Devart.Dac;
    using Devart.ODBCDac;
    using Borland.Delphi;
    using System.Runtime.InteropServices;
    #endregion

    [TUnitName("Devart.AccessDac.AccessServicesUni")]
    public partial class TCustomAccessDataSetService : TCustomODBCDataSetService
	{
		public TCustomAccessDataSetService(TMemDataSet AOwner) : base(AOwner)
		{
		}

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccessDataSetServiceFactory : TCustomODBCDataSetService.ODBCDataSetServiceFactory
        {
        	/// <summary>
        	/// Hides the Instance reachable through ODBCDataSetServiceFactory, so that name still
        	/// gives the ODBC parent while this one gives the Access factory.
        	/// </summary>
        	public static AccessDataSetServiceFactory Instance;

            public AccessDataSetServiceFactory()
            {
                FInstanceTypeHandle = typeof(TCustomAccessDataSetService).TypeHandle;
                FClassParent = TCustomODBCDataSetService.ODBCDataSetServiceFactory.Instance;
            }
            
            static AccessDataSetServiceFactory()
            {
                Instance = new TCustomAccessDataSetService.AccessDataSetServiceFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomAccessDataSetService).TypeHandle);
            }

            /// <summary>
            /// The owner dataset goes straight to the Access service constructor, which hands it to
            /// the ODBC base.
            /// </summary>
            public override object CreateInstance(TMemDataSet AOwner)
            {
                object result = new TCustomAccessDataSetService(AOwner);
                return result;
            }
        }
	}

    [TUnitName("Devart.AccessDac.AccessServicesUni")]
	public partial class TCustomAccessDataSetUpdater : TCustomODBCDataSetUpdater
	{
		public TCustomAccessDataSetUpdater(TDataSetService AOwner) : base(AOwner)
		{
		}

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccessDataSetUpdaterFactory : TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory
        {
        	public static AccessDataSetUpdaterFactory Instance;

            public AccessDataSetUpdaterFactory()
            {
                FInstanceTypeHandle = typeof(TCustomAccessDataSetUpdater).TypeHandle;
                FClassParent = TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory.Instance;
            }
            
            static AccessDataSetUpdaterFactory()
            {
                Instance = new TCustomAccessDataSetUpdater.AccessDataSetUpdaterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomAccessDataSetUpdater).TypeHandle);
            }

            /// <summary>
            /// The owner is the dataset service, not the dataset, which matches the updater
            /// constructor.
            /// </summary>
            public override object CreateInstance(TDataSetService AOwner)
            {
                object result = new TCustomAccessDataSetUpdater(AOwner);
                return result;
            }
        }
	}
}
