using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.ODBCDac
{
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TODBCServerEnumerator : TCRServerEnumerator, IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCServerEnumeratorFactory : TCRServerEnumerator.ServerEnumeratorFactory
		{
			/// <summary>
			/// Class reference for TODBCServerEnumerator. The parent link follows
			/// TCRServerEnumerator, the base class of the enumerator.
			/// </summary>
			public ODBCServerEnumeratorFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCServerEnumerator).TypeHandle;
				this.FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Instance;
			}

			/// <summary>
			/// The TODBCServerEnumerator type initializer is forced only after Instance is set.
			/// </summary>
			static ODBCServerEnumeratorFactory()
			{
				ODBCServerEnumeratorFactory.Instance = new ODBCServerEnumeratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TODBCServerEnumerator).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TODBCServerEnumerator();
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TCustomODBCDataSetService : TDADataSetService
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCDataSetServiceFactory : TDADataSetService.DataSetServiceFactory
		{
			/// <summary>
			/// Creates the ODBC dataset service for a given owner dataset.
			/// </summary>
			public ODBCDataSetServiceFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomODBCDataSetService).TypeHandle;
				this.FClassParent = TDADataSetService.DataSetServiceFactory.Instance;
			}

			static ODBCDataSetServiceFactory()
			{
				ODBCDataSetServiceFactory.Instance = new ODBCDataSetServiceFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCDataSetService).TypeHandle);
			}

			/// <summary>
			/// Builds a new service on every call. AOwner is passed through as given and is not
			/// checked here.
			/// </summary>
			public override object CreateInstance(TMemDataSet AOwner)
			{
				object result = new TCustomODBCDataSetService(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TCustomODBCDataSetUpdater : TDADataSetUpdater
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCDataSetUpdaterFactory : TDADataSetUpdater.DataSetUpdaterFactory
		{
			/// <summary>
			/// The updater is created against a dataset service, not a dataset, so the service has
			/// to exist first.
			/// </summary>
			public ODBCDataSetUpdaterFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomODBCDataSetUpdater).TypeHandle;
				this.FClassParent = TDADataSetUpdater.DataSetUpdaterFactory.Instance;
			}

			static ODBCDataSetUpdaterFactory()
			{
				ODBCDataSetUpdaterFactory.Instance = new ODBCDataSetUpdaterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCDataSetUpdater).TypeHandle);
			}

			/// <summary>
			/// A new updater is built on every call for the owning service.
			/// </summary>
			public override object CreateInstance(TDataSetService AOwner)
			{
				object result = new TCustomODBCDataSetUpdater(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TCustomODBCSQLGenerator : TDASQLGenerator
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCSQLGeneratorFactory : TDASQLGenerator.SQLGeneratorFactory
		{
			public ODBCSQLGeneratorFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomODBCSQLGenerator).TypeHandle;
				this.FClassParent = TDASQLGenerator.SQLGeneratorFactory.Instance;
			}

			static ODBCSQLGeneratorFactory()
			{
				ODBCSQLGeneratorFactory.Instance = new ODBCSQLGeneratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCSQLGenerator).TypeHandle);
			}

			/// <summary>
			/// The SQL generator is bound to the dataset service passed as AOwner.
			/// </summary>
			public override object CreateInstance(TDADataSetService AOwner)
			{
				object result = new TCustomODBCSQLGenerator(AOwner);
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TODBCScriptProcessor : TDAScriptProcessor
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCScriptProcessorFactory : TDAScriptProcessor.ScriptProcessorClass
		{
			public ODBCScriptProcessorFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCScriptProcessor).TypeHandle;
				this.FClassParent = TDAScriptProcessor.ScriptProcessorClass.Instance;
			}

			static ODBCScriptProcessorFactory()
			{
				ODBCScriptProcessorFactory.Instance = new ODBCScriptProcessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TODBCScriptProcessor).TypeHandle);
			}

			/// <summary>
			/// Each script processor is bound to the script component passed as Owner.
			/// </summary>
			public override object CreateInstance(TDAScript Owner)
			{
				object result = new TODBCScriptProcessor(Owner);
				return result;
			}
		}
	}
}
