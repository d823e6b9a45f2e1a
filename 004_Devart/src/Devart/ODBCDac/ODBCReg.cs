using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.ODBCDac
{
	[TUnitName("Devart.ODBCDac.ODBCClassesUni")]
	public partial class TODBCLoader : TCRSimpleLoader
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCLoaderFactory : TCRSimpleLoader.SimpleLoaderFactory
		{
			/// <summary>
			/// Class reference for TODBCLoader, chained under the simple loader reference.
			/// </summary>
			public ODBCLoaderFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCLoader).TypeHandle;
				this.FClassParent = TCRSimpleLoader.SimpleLoaderFactory.Instance;
			}

			static ODBCLoaderFactory()
			{
				ODBCLoaderFactory.Instance = new ODBCLoaderFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TODBCLoader).TypeHandle);
			}

			/// <summary>
			/// The loader reads through the generic ODBC record-set class. A factory derived from
			/// this one inherits that class unless it overrides this method.
			/// </summary>
			protected internal override TCRRecordSet.RecordSetClass GetRecordSetClass()
			{
				TCRRecordSet.RecordSetClass result = TODBCRecordSet.FieldTypeRules.Instance;
				return result;
			}

			public override object CreateInstance()
			{
				object result = new TODBCLoader();
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TCustomODBCDumpProcessor : TDADumpProcessor
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCDumpProcessorFactory : TDADumpProcessor.DADumpProcessorClass
		{
			public ODBCDumpProcessorFactory()
			{
				this.FInstanceTypeHandle = typeof(TCustomODBCDumpProcessor).TypeHandle;
				this.FClassParent = TDADumpProcessor.DADumpProcessorClass.Instance;
			}

			static ODBCDumpProcessorFactory()
			{
				ODBCDumpProcessorFactory.Instance = new ODBCDumpProcessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomODBCDumpProcessor).TypeHandle);
			}

			/// <summary>
			/// One dump processor is created for each dump component passed as Owner.
			/// </summary>
			public override object CreateInstance(TDADump Owner)
			{
				object result = new TCustomODBCDumpProcessor(Owner);
				return result;
			}
		}
	}
	[TUnitName("Devart.ODBCDac.ODBCClassesUni")]
	public partial class TODBCMetaData : TCRMetaData
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCMetaDataFactory : TCRMetaData.MetaDataFactory
		{
			public ODBCMetaDataFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCMetaData).TypeHandle;
				this.FClassParent = TCRMetaData.MetaDataFactory.Instance;
			}

			static ODBCMetaDataFactory()
			{
				ODBCMetaDataFactory.Instance = new ODBCMetaDataFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TODBCMetaData).TypeHandle);
			}

			/// <summary>
			/// Returns a new TODBCMetaData on every call; nothing is shared between calls.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new TODBCMetaData();
				return result;
			}
		}
	}
}
