/*
 * Registers the ODBC loader and metadata classes. Each factory records its product type, links to
 * a parent factory and builds a new product on CreateInstance. The loader factory also names the
 * ODBC record set class for loaders to use.
 */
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
			public static ODBCLoaderFactory Instance;

			public ODBCLoaderFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCLoader).TypeHandle;
				this.FClassParent = TCRSimpleLoader.SimpleLoaderFactory.SharedInstance;
			}

			static ODBCLoaderFactory()
			{
				ODBCLoaderFactory.Instance = new ODBCLoaderFactory();
				// Instance is assigned first, so TODBCLoader's static constructor can reach the
				// finished factory.
				RuntimeHelpers.RunClassConstructor(typeof(TODBCLoader).TypeHandle);
			}

			protected internal override TCRRecordSet.RecordSetClass GetRecordSetClass()
			{
				// Loaders created through this factory use TODBCRecordSet as their record set
				// class.
				TCRRecordSet.RecordSetClass result = TODBCRecordSet.ODBCRecordSetClass.SharedInstance;
				return result;
			}

			public override object CreateInstance()
			{
				object result = new TODBCLoader();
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
			public static ODBCMetaDataFactory Instance;

			public ODBCMetaDataFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCMetaData).TypeHandle;
				this.FClassParent = TCRMetaData.MetaDataFactory.Prototype;
			}

			static ODBCMetaDataFactory()
			{
				ODBCMetaDataFactory.Instance = new ODBCMetaDataFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TODBCMetaData).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TODBCMetaData();
				return result;
			}
		}
	}
}
