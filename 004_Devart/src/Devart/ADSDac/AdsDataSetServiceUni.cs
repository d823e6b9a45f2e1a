/*
 * Declares four ADS classes for dataset work: a dataset service, an updater, an SQL generator and
 * a script processor. Each has a constructor that only passes its owner to the base class. Each
 * nested factory records its target type handle and links to the matching ODBC or generic parent
 * factory through FClassParent. It builds instances through a CreateInstance that takes the same
 * owner type as the class constructor. The static constructors publish the factory in Instance
 * before running the target type's static constructor.
 */
namespace Devart.ADSDac
{
    using System;
    using Devart.Dac;
    using Devart.ODBCDac;
    using Borland.Delphi;
    using System.Runtime.InteropServices;

    [TUnitName("Devart.ADSDac.ADSServicesUni")]
	public partial class TCustomADSDataSetService : TCustomODBCDataSetService
	{
		public TCustomADSDataSetService(TMemDataSet AOwner) : base(AOwner)
		{
		}

        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class DataSetServiceFactory : TCustomODBCDataSetService.ODBCDataSetServiceFactory
        {
        	/// <summary>
        	/// The enclosing factory is declared new because it hides a nested type of the same
        	/// name inherited through TCustomODBCDataSetService, and this Instance belongs to the
        	/// ADS factory alone.
        	/// </summary>
        	public static DataSetServiceFactory Instance;

            public DataSetServiceFactory()
            {
                // These lines run after the ODBC factory's constructor, so they replace its
                // values. The type handle now names the ADS service, and the parent is the ODBC
                // factory singleton.
                FInstanceTypeHandle = typeof(TCustomADSDataSetService).TypeHandle;
                FClassParent = TCustomODBCDataSetService.ODBCDataSetServiceFactory.Instance;
            }
            
            static DataSetServiceFactory()
            {
                Instance = new TCustomADSDataSetService.DataSetServiceFactory();
                // This runs after Instance is assigned, so code in the service's class constructor
                // that reads DataSetServiceFactory.Instance finds it set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomADSDataSetService).TypeHandle);
            }

            public override object CreateInstance(TMemDataSet AOwner)
            {
                object result = new TCustomADSDataSetService(AOwner);
                return result;
            }
        }
	}

    [TUnitName("Devart.ADSDac.ADSServicesUni")]
	public partial class TCustomADSDataSetUpdater : TCustomODBCDataSetUpdater
	{
		public TCustomADSDataSetUpdater(TDataSetService AOwner) : base(AOwner)
		{
		}

        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class DataSetUpdaterFactory : TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory
        {
        	/// <summary>
        	/// The enclosing updater factory is likewise declared new, hiding the nested
        	/// DataSetUpdaterFactory inherited from the ODBC updater.
        	/// </summary>
        	public static DataSetUpdaterFactory Instance;

            public DataSetUpdaterFactory()
            {
                FInstanceTypeHandle = typeof(TCustomADSDataSetUpdater).TypeHandle;
                FClassParent = TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory.Instance;
            }
            
            static DataSetUpdaterFactory()
            {
                Instance = new TCustomADSDataSetUpdater.DataSetUpdaterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomADSDataSetUpdater).TypeHandle);
            }

            /// <summary>
            /// The owner here is the dataset service, not the dataset, which matches the updater
            /// constructor.
            /// </summary>
            public override object CreateInstance(TDataSetService AOwner)
            {
                object result = new TCustomADSDataSetUpdater(AOwner);
                return result;
            }
        }
	}

    [TUnitName("Devart.ADSDac.ADSServicesUni")]
	public partial class TCustomADSSQLGenerator : TDASQLGenerator
	{
		public TCustomADSSQLGenerator(TDADataSetService AOwner) : base(AOwner)
		{
		}

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class SqlGeneratorFactory : TDASQLGenerator.SQLGeneratorFactory
        {
        	public static SqlGeneratorFactory Instance;

            public SqlGeneratorFactory()
            {
                FInstanceTypeHandle = typeof(TCustomADSSQLGenerator).TypeHandle;
                // Unlike its siblings, this factory reads its parent from
                // SQLGeneratorFactory.Prototype, not from an Instance field.
                FClassParent = TDASQLGenerator.SQLGeneratorFactory.Prototype;
            }
            
            static SqlGeneratorFactory()
            {
                Instance = new TCustomADSSQLGenerator.SqlGeneratorFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomADSSQLGenerator).TypeHandle);
            }

            public override object CreateInstance(TDADataSetService AOwner)
            {
                object result = new TCustomADSSQLGenerator(AOwner);
                return result;
            }
        }
	}

    [TUnitName("Devart.ADSDac.ADSServicesUni")]
    public partial class TADSScriptProcessor : TODBCScriptProcessor
	{
		public TADSScriptProcessor(TDAScript Owner) : base(Owner)
		{
		}

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ScriptProcessorFactory : TODBCScriptProcessor.ODBCScriptProcessorFactory
        {
        	public static ScriptProcessorFactory Instance;

            public ScriptProcessorFactory()
            {
                FInstanceTypeHandle = typeof(TADSScriptProcessor).TypeHandle;
                FClassParent = TODBCScriptProcessor.ODBCScriptProcessorFactory.Instance;
            }
            
            static ScriptProcessorFactory()
            {
                Instance = new TADSScriptProcessor.ScriptProcessorFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADSScriptProcessor).TypeHandle);
            }

            /// <summary>
            /// Owner is a TDAScript rather than a dataset, and it reaches the TODBCScriptProcessor
            /// constructor through the base call.
            /// </summary>
            public override object CreateInstance(TDAScript Owner)
            {
                object result = new TADSScriptProcessor(Owner);
                return result;
            }
        }
	}
}
