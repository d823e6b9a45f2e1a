/*
 * Supplies the nested factory classes that act as class references for the SQL Server and OLE DB
 * services, loaders, metadata, formatters and dialogs declared in other parts of these partial
 * classes. Each factory's constructor stores the type handle of the class it builds in
 * FInstanceTypeHandle and sets FClassParent to the base class's factory instance, so the factories
 * form a chain that follows the class hierarchy. Each static constructor first creates one shared
 * prototype factory. It then calls RuntimeHelpers.RunClassConstructor on the built class, so that
 * class's static setup has run before the prototype is used. CreateInstance builds a new object on
 * every call, passing on the owner where the signature takes one, and returns it as object for the
 * caller to cast. The field type map factory also overrides how field types and numeric data type
 * codes map to each other.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Sdac;
using Devart.Dac;

namespace Devart.Sdac
{
	[TUnitName("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSDataSetService : TDADataSetService
	{
		/// <summary>
		/// Builds a TCustomMSDataSetService for the TMemDataSet handed to CreateInstance.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class DataSetServiceFactory : TDADataSetService.DataSetServiceFactory
		{
			public DataSetServiceFactory()
			{
				// The type handle records which concrete class this factory stands for. The parent
				// link points at the base service factory's Prototype, mirroring
				// TCustomMSDataSetService deriving from TDADataSetService.
				FInstanceTypeHandle = typeof(TCustomMSDataSetService).TypeHandle;
				FClassParent = TDADataSetService.DataSetServiceFactory.Prototype;
			}
			#region Class construction/destruction
			/// <summary>
			/// Single shared factory instance, set once in the static constructor below and public
			/// so other code can pass it as the class reference.
			/// </summary>
			public static DataSetServiceFactory DataSetServicePrototype;

			static DataSetServiceFactory()
			{
				// The prototype is assigned before the built class's static constructor is forced
				// to run. Code in that constructor which reads this field therefore sees a
				// non-null value.
				DataSetServicePrototype = new DataSetServiceFactory();
				// Runs TCustomMSDataSetService's static constructor now if it has not run yet,
				// instead of waiting for the class's first use.
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMSDataSetService).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// A new service is created for every owner; the factory keeps no reference to it.
			/// </summary>
			public override object CreateInstance(TMemDataSet AOwner)
			{
				object result = new TCustomMSDataSetService(AOwner);
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSDataSetUpdater : TDADataSetUpdater
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class DataSetUpdaterFactory : TDADataSetUpdater.DataSetUpdaterFactory
		{
			public DataSetUpdaterFactory()
			{
				FInstanceTypeHandle = typeof(TCustomMSDataSetUpdater).TypeHandle;
				FClassParent = TDADataSetUpdater.DataSetUpdaterFactory.Prototype;
			}
			#region Class construction/destruction
			/// <summary>
			/// Private, unlike most other prototypes here, so it can only be read from inside this
			/// factory class.
			/// </summary>
			private static DataSetUpdaterFactory DataSetUpdaterPrototype;

			static DataSetUpdaterFactory()
			{
				DataSetUpdaterPrototype = new DataSetUpdaterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMSDataSetUpdater).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// The owner here is a TDataSetService, not a dataset; the new updater is bound to the
			/// service passed in.
			/// </summary>
			public override object CreateInstance(TDataSetService AOwner)
			{
				object result = new TCustomMSDataSetUpdater(AOwner);
				return result;
			}
			#endregion
		}
	}

	[TUnitName("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSSQLGenerator : TDASQLGenerator
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SqlGeneratorFactory : TDASQLGenerator.SQLGeneratorFactory
		{
			public SqlGeneratorFactory()
			{
				FInstanceTypeHandle = typeof(TCustomMSSQLGenerator).TypeHandle;
				FClassParent = TDASQLGenerator.SQLGeneratorFactory.Prototype;
			}
			#region Class construction/destruction
			private static SqlGeneratorFactory SqlGeneratorPrototype;

			static SqlGeneratorFactory()
			{
				SqlGeneratorPrototype = new SqlGeneratorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMSSQLGenerator).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// The generator is created for the TDADataSetService given as Owner.
			/// </summary>
			public override object CreateInstance(TDADataSetService Owner)
			{
				object result = new TCustomMSSQLGenerator(Owner);
				return result;
			}
			#endregion
		}
	}
}

namespace Devart.Sdac
{
	[TUnitName("Devart.Sdac.MSScriptProcessorUni")]
	public partial class TMSScriptProcessor : TDAScriptProcessor
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ScriptProcessorFactory : TDAScriptProcessor.ScriptProcessorClass
		{
			public ScriptProcessorFactory()
			{
				FInstanceTypeHandle = typeof(TMSScriptProcessor).TypeHandle;
				// This base factory exposes its instance as _instance rather than Prototype, so
				// the parent link uses that member.
				FClassParent = TDAScriptProcessor.ScriptProcessorClass._instance;
			}
			#region Class construction/destruction
			public static ScriptProcessorFactory ScriptProcessorPrototype;

			static ScriptProcessorFactory()
			{
				ScriptProcessorPrototype = new ScriptProcessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMSScriptProcessor).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// Each script processor is built around the TDAScript passed in as Owner.
			/// </summary>
			public override object CreateInstance(TDAScript Owner)
			{
				object result = new TMSScriptProcessor(Owner);
				return result;
			}
			#endregion
		}
	}
}

namespace Devart.Sdac
{
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBLoader : TCRLoader
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class LoaderFactory : TCRLoader.CRLoaderClass
		{
			public LoaderFactory()
			{
				FInstanceTypeHandle = typeof(TOLEDBLoader).TypeHandle;
				FClassParent = TCRLoader.CRLoaderClass._instance;
			}
			#region Class construction/destruction
			public static LoaderFactory LoaderPrototype;

			static LoaderFactory()
			{
				LoaderPrototype = new LoaderFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBLoader).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// Parameterless: the loader is created without an owner.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new TOLEDBLoader();
				return result;
			}
			#endregion

			#region auxiliary users
			/// <summary>
			/// Returns the column factory's prototype as the column class for this loader. Reading
			/// that static field runs LoaderColumnFactory's static constructor first, so the value
			/// returned is already assigned.
			/// </summary>
			public override TCRLoaderColumn.CRLoaderColumnClass GetColumnClass()
			{
				TCRLoaderColumn.CRLoaderColumnClass aClass;
				aClass = TOLEDBLoaderColumn.LoaderColumnFactory.LoaderColumnPrototype;
				return aClass;
			}

			protected internal override TCRRecordSet.RecordSetClass GetRecordSetClass()
			{
				TCRRecordSet.RecordSetClass aClass;
				// The record set class comes from TOLEDBRecordSet.BlobTypeChecker.Instance, not
				// from a factory declared in this document.
				aClass = TOLEDBRecordSet.BlobTypeChecker.Instance;
				return aClass;
			}
			#endregion
		}
	}
}

namespace Devart.Sdac
{
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBLoaderColumn : TCRLoaderColumn
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class LoaderColumnFactory : TCRLoaderColumn.CRLoaderColumnClass
		{
			public LoaderColumnFactory()
			{
				FInstanceTypeHandle = typeof(TOLEDBLoaderColumn).TypeHandle;
				FClassParent = TCRLoaderColumn.CRLoaderColumnClass._instance;
			}
			#region Class construction/destruction
			public static LoaderColumnFactory LoaderColumnPrototype;

			static LoaderColumnFactory()
			{
				LoaderColumnPrototype = new LoaderColumnFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBLoaderColumn).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// Creates a bare TOLEDBLoaderColumn with no owner.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new TOLEDBLoaderColumn();
				return result;
			}
			#endregion
		}
	}
}

namespace Devart.Sdac
{
	[TUnitName("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSDumpProcessor : TDADumpProcessor
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class DumpProcessorFactory : TDADumpProcessor.DADumpProcessorClass
		{
			public DumpProcessorFactory()
			{
				FInstanceTypeHandle = typeof(TCustomMSDumpProcessor).TypeHandle;
				FClassParent = TDADumpProcessor.DADumpProcessorClass._instance;
			}
			#region Class construction/destruction
			public static DumpProcessorFactory DumpProcessorPrototype;

			static DumpProcessorFactory()
			{
				DumpProcessorPrototype = new DumpProcessorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMSDumpProcessor).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// Each processor is created for the TDADump given as Owner.
			/// </summary>
			public override object CreateInstance(TDADump Owner)
			{
				object result = new TCustomMSDumpProcessor(Owner);
				return result;
			}
			#endregion
		}
	}
}

namespace Devart.Sdac
{
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBMetaData : TCRMetaData
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaDataFactory : TCRMetaData.MetaDataFactory
		{
			public MetaDataFactory()
			{
				FInstanceTypeHandle = typeof(TOLEDBMetaData).TypeHandle;
				FClassParent = TCRMetaData.MetaDataFactory.Prototype;
			}
			#region Class construction/destruction
			public static MetaDataFactory MetaDataPrototype;

			static MetaDataFactory()
			{
				MetaDataPrototype = new MetaDataFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOLEDBMetaData).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// Metadata objects are created without an owner.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new TOLEDBMetaData();
				return result;
			}
			#endregion
		}
	}
}

namespace Devart.UniDac.SQLServer
{
	[TUnitName("Devart.UniDac.SQLServer.SQLServerUniProvider")]
	public partial class TMSConnectDialogService : TConnectDialogService
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceClass
		{
			public ConnectDialogServiceFactory()
			{
				FInstanceTypeHandle = typeof(TMSConnectDialogService).TypeHandle;
				FClassParent = TConnectDialogService.ConnectDialogServiceClass._instance;
			}
			#region Class construction/destruction
			public static ConnectDialogServiceFactory ConnectDialogServicePrototype;

			static ConnectDialogServiceFactory()
			{
				ConnectDialogServicePrototype = new ConnectDialogServiceFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMSConnectDialogService).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// Creates a connect dialog service with no arguments.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new TMSConnectDialogService();
				return result;
			}
			#endregion
		}
	}
}

namespace Devart.Sdac
{
	[TUnitName("Devart.Sdac.MSServicesUni")]
	public partial class TCustomMSFieldTypeMap : TDAFieldTypeMap
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class FieldTypeMapFactory : TDAFieldTypeMap.FieldTypeMapFactory
		{
			public FieldTypeMapFactory()
			{
				FInstanceTypeHandle = typeof(TCustomMSFieldTypeMap).TypeHandle;
				FClassParent = TDAFieldTypeMap.FieldTypeMapFactory.Prototype;
			}
			#region Class construction/destruction
			public static FieldTypeMapFactory FieldTypeMapPrototype;

			static FieldTypeMapFactory()
			{
				FieldTypeMapPrototype = new FieldTypeMapFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomMSFieldTypeMap).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			public override object CreateInstance()
			{
				object result = new TCustomMSFieldTypeMap();
				return result;
			}
			#endregion

			#region auxiliary users
			/// <summary>
			/// Only two field types are remapped, and every other value goes to the base map. For
			/// example, ftFmtMemo yields 1, ftTimeStamp yields 31, and ftString yields whatever the
			/// base class returns.
			/// </summary>
			public override int GetDataType(TFieldType FieldType)
			{
				int result;
				if (FieldType == TFieldType.ftFmtMemo)
					result = 1;
				else
					if (FieldType == TFieldType.ftTimeStamp)
						result = 31;
					else
						result = base.GetDataType(FieldType);
				return result;
			}

			/// <summary>
			/// Reverse lookup that handles only codes 31 and 100. Code 31 returns ftTimeStamp, so
			/// ftTimeStamp maps to 31 and back to itself. Code 1 is left to the base class, so
			/// ftFmtMemo is not guaranteed to come back unchanged. Code 100 gives ftMemo, although
			/// GetDataType above never produces 100.
			/// </summary>
			public override TFieldType GetFieldType(ushort DataType)
			{
				TFieldType result;
				switch (DataType)
				{
					case 31: result = TFieldType.ftTimeStamp; break;
					case 100: result = TFieldType.ftMemo; break;
					default: result = base.GetFieldType(DataType); break;
				}
				return result;
			}
			#endregion
		}
	}
}

namespace Devart.UniDac.SQLServer
{
	[TUnitName("Devart.UniDac.SQLServer.SQLServerUniProvider")]
	public partial class TMSSqlFormatter : TUniSqlFormatter
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class SqlFormatterFactory : TUniSqlFormatter.UniSqlFormatterClass
		{
			public SqlFormatterFactory()
			{
				FInstanceTypeHandle = typeof(TMSSqlFormatter).TypeHandle;
				FClassParent = TUniSqlFormatter.UniSqlFormatterClass._instance;
			}
			#region Class construction/destruction
			public static SqlFormatterFactory SqlFormatterPrototype;

			static SqlFormatterFactory()
			{
				SqlFormatterPrototype = new SqlFormatterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TMSSqlFormatter).TypeHandle);
			}
			#endregion

			#region Constructors/Destructors
			/// <summary>
			/// Each call returns a fresh formatter; the prototype factory itself holds no
			/// formatter.
			/// </summary>
			public override object CreateInstance()
			{
				object result = new TMSSqlFormatter();
				return result;
			}
			#endregion
		}
	}
}
