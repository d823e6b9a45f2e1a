using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.DB2Dac
{
	[TUnitName("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TDB2ServerEnumerator : TCRServerEnumerator
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2ServerEnumeratorFactory : TCRServerEnumerator.ServerEnumeratorFactory
		{
			/// <summary>
			/// DB2 server enumerator reference. It derives from the generic enumerator reference,
			/// not the ODBC one.
			/// </summary>
			public DB2ServerEnumeratorFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2ServerEnumerator).TypeHandle;
				this.FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Instance;
			}

			static DB2ServerEnumeratorFactory()
			{
				DB2ServerEnumeratorFactory.Instance = new DB2ServerEnumeratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2ServerEnumerator).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TDB2ServerEnumerator();
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TCustomDB2DataSetService : TCustomODBCDataSetService
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DB2DataSetServiceFactory : TCustomODBCDataSetService.ODBCDataSetServiceFactory
		{
			/// <summary>
			/// DB2 dataset service reference, chained under the ODBC dataset service reference so
			/// ODBC behaviour applies where it is not overridden.
			/// </summary>
			public DB2DataSetServiceFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomDB2DataSetService).TypeHandle;
				this.FClassParent = TCustomODBCDataSetService.ODBCDataSetServiceFactory.Instance;
			}

			static DB2DataSetServiceFactory()
			{
				DB2DataSetServiceFactory.Instance = new DB2DataSetServiceFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomDB2DataSetService).TypeHandle);
			}

			/// <summary>
			/// Builds a new DB2 service on every call for the given owner dataset.
			/// </summary>
			public override object CreateInstance(TMemDataSet AOwner)
			{
				object result = new TCustomDB2DataSetService(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TCustomDB2DataSetUpdater : TCustomODBCDataSetUpdater
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DB2DataSetUpdaterFactory : TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory
		{
			/// <summary>
			/// DB2 updater reference, chained under the ODBC updater reference.
			/// </summary>
			public DB2DataSetUpdaterFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomDB2DataSetUpdater).TypeHandle;
				this.FClassParent = TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory.Instance;
			}

			static DB2DataSetUpdaterFactory()
			{
				DB2DataSetUpdaterFactory.Instance = new DB2DataSetUpdaterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomDB2DataSetUpdater).TypeHandle);
			}

			/// <summary>
			/// The updater is created against an existing dataset service, not a dataset.
			/// </summary>
			public override object CreateInstance(TDataSetService AOwner)
			{
				object result = new TCustomDB2DataSetUpdater(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TCustomDB2SQLGenerator : TDASQLGenerator
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2SQLGeneratorFactory : TDASQLGenerator.SQLGeneratorFactory
		{
			/// <summary>
			/// The DB2 SQL generator sits directly under the generic generator reference and skips
			/// the ODBC SQL generator.
			/// </summary>
			public DB2SQLGeneratorFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomDB2SQLGenerator).TypeHandle;
				this.FClassParent = TDASQLGenerator.SQLGeneratorFactory.Instance;
			}

			static DB2SQLGeneratorFactory()
			{
				DB2SQLGeneratorFactory.Instance = new DB2SQLGeneratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomDB2SQLGenerator).TypeHandle);
			}

			public override object CreateInstance(TDADataSetService AOwner)
			{
				object result = new TCustomDB2SQLGenerator(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ServicesUni")]
	public partial class TDB2ScriptProcessor : TODBCScriptProcessor
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class DB2ScriptProcessorFactory : TODBCScriptProcessor.ODBCScriptProcessorFactory
		{
			/// <summary>
			/// DB2 script processor reference, built on the ODBC script processor reference.
			/// </summary>
			public DB2ScriptProcessorFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2ScriptProcessor).TypeHandle;
				this.FClassParent = TODBCScriptProcessor.ODBCScriptProcessorFactory.Instance;
			}

			static DB2ScriptProcessorFactory()
			{
				DB2ScriptProcessorFactory.Instance = new DB2ScriptProcessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2ScriptProcessor).TypeHandle);
			}

			/// <summary>
			/// Each processor is bound to the script passed as Owner.
			/// </summary>
			public override object CreateInstance(TDAScript Owner)
			{
				object result = new TDB2ScriptProcessor(Owner);
				return result;
			}
		}
	}
}
