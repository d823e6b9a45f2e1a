/*
 * Describes the SQLite provider to the unified data-access layer: which features it supports,
 * which SQLite-specific classes implement each layer, and which options users can set. The nested
 * SQLiteProviderClass names the provider "SQLite" and creates instances. The Get...Class methods
 * hand out class objects kept in static fields of the SQLite units, and callers build connections,
 * commands, record sets and the rest through them. Option lists are built lazily on first request
 * and cached in inherited fields. Each list is labelled with the provider name, and each option is
 * tied to the class object that handles its numeric ID.
 */
namespace Devart.UniDac.SQLite
{
	using System;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using Devart.Dac;
	using Devart.UniDac;
	
	[TUnitName("Devart.UniDac.SQLite.SQLiteUniProvider")]
	public class TSQLiteUniProvider : TUniProvider
	{
		[CLSCompliant(false), ComVisible(false)]
		public class SQLiteProviderClass : TUniProvider.UniProviderClass
		{
			public static SQLiteProviderClass SharedInstance;
			
			/// <summary>
			/// Besides identifying the provider, this name labels every option list built further
			/// down.
			/// </summary>
			public override string GetProviderName()
			{
				string Result = "SQLite";
				return Result;
			}
			
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object Result = new Devart.UniDac.SQLite.TSQLiteUniProvider(AOwner);
				return Result;
			}
			
			public override object CreateInstance()
			{
				object Result = new Devart.UniDac.SQLite.TSQLiteUniProvider();
				return Result;
			}
			
			public SQLiteProviderClass() : base()
			{
				FInstanceTypeHandle = typeof(Devart.UniDac.SQLite.TSQLiteUniProvider).TypeHandle;
				this.FClassParent = TUniProvider.UniProviderClass.Instance;
			}
			
			/// <summary>
			/// Fills SharedInstance first and then forces the provider's own static constructor,
			/// which runs the SQLiteUniProvider unit's static constructor.
			/// </summary>
			static SQLiteProviderClass()
			{
				SharedInstance = new Devart.UniDac.SQLite.TSQLiteUniProvider.SQLiteProviderClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLite.TSQLiteUniProvider).TypeHandle);
			}
		}
		
		/// <summary>
		/// SQLite addresses a database file, so a database name applies while a server or a port
		/// never does.
		/// </summary>
		public override bool IsServerSupported()
		{
			bool Result = false;
			return Result;
		}
		
		public override bool IsDatabaseSupported()
		{
			bool Result = true;
			return Result;
		}
		
		public override bool IsPortSupported()
		{
			bool Result = false;
			return Result;
		}
		
		/// <summary>
		/// Reported false, so the unified layer is told SQLite parameters cannot be both input and
		/// output.
		/// </summary>
		public override bool IsInOutParamSupported()
		{
			bool Result = false;
			return Result;
		}
		
		/// <summary>
		/// Reports no pooling. The pool manager class returned further down is the generic base
		/// one, not a SQLite-specific one.
		/// </summary>
		public override bool IsPoolingSupported()
		{
			bool Result = false;
			return Result;
		}
		
		public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
		{
			Devart.Dac.TSQLParser.SqlParserClass Result = Devart.SQLiteDac.TLiteParser.LiteParserMeta.Instance;
			return Result;
		}
		
		/// <summary>
		/// Returns the generic base parameters class, so SQLite connection parameters carry only
		/// the shared fields. The ODBC parameters type, by contrast, adds fields of its own.
		/// </summary>
		public override Devart.Dac.TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
		{
			Devart.Dac.TCRConnectionParameters.ConnectionParametersClass Result = Devart.Dac.TCRConnectionParameters.ConnectionParametersClass.Instance;
			return Result;
		}
		
		public override Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
		{
			Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass Result = Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance;
			return Result;
		}
		
		/// <summary>
		/// This and the following getters each return an object held in a static field of a SQLite
		/// class. No new object is made, so repeated calls hand back whatever that field currently
		/// holds.
		/// </summary>
		public override Devart.Dac.TCRConnection.ConnectionClass GetConnectionClass()
		{
			Devart.Dac.TCRConnection.ConnectionClass Result = Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance;
			return Result;
		}
		
		public override Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
		{
			Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory Result = Devart.SQLiteDac.TLiteServerEnumerator.ServerEnumeratorFactory.SharedInstance;
			return Result;
		}
		
		public override Devart.Dac.TCRTransaction.TransactionClass GetTransactionClass()
		{
			Devart.Dac.TCRTransaction.TransactionClass Result = Devart.SQLiteDac.TSQLiteTransaction.SQLiteTransactionFactory.Instance;
			return Result;
		}
		
		public override Devart.Dac.TCRCommand.CommandClass GetCommandClass()
		{
			Devart.Dac.TCRCommand.CommandClass Result = Devart.SQLiteDac.TSQLiteCommand.SqliteCommandMeta.Instance;
			return Result;
		}
		
		public override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass()
		{
			Devart.Dac.TCRRecordSet.RecordSetClass Result = Devart.SQLiteDac.TSQLiteRecordSet.SQLiteRecordSetFactory.SharedInstance;
			return Result;
		}
		
		public override Devart.Dac.TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
		{
			Devart.Dac.TDADataSetService.DataSetServiceFactory Result = Devart.SQLiteDac.TCustomLiteDataSetService.DataSetServiceFactory.SharedInstance;
			return Result;
		}
		
		public override Devart.Dac.TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass()
		{
			Devart.Dac.TDAScriptProcessor.ScriptProcessorClass Result = Devart.SQLiteDac.TLiteScriptProcessor.ScriptProcessorFactory.SharedInstance;
			return Result;
		}
		
		public override Devart.Dac.TCRLoader.CRLoaderClass GetLoaderClass()
		{
			Devart.Dac.TCRLoader.CRLoaderClass Result = Devart.SQLiteDac.TSQLiteLoader.SQLiteLoaderFactory.SharedInstance;
			return Result;
		}
		
		public override Devart.Dac.TDADumpProcessor.DADumpProcessorClass GetDumpProcessorClass()
		{
			Devart.Dac.TDADumpProcessor.DADumpProcessorClass Result = Devart.SQLiteDac.TCustomLiteDumpProcessor.DumpProcessorFactory.SharedInstance;
			return Result;
		}
		
		public override Devart.Dac.TCRMetaData.MetaDataFactory GetMetaDataClass()
		{
			Devart.Dac.TCRMetaData.MetaDataFactory Result = Devart.SQLiteDac.TSQLiteMetaData.SQLiteMetaDataFactory.SharedInstance;
			return Result;
		}
		
		/// <summary>
		/// Unlike most getters, which reach into the SQLiteDac classes, this one and the SQL
		/// formatter getter return helpers from the Devart.UniDac.SQLite namespace.
		/// </summary>
		public override Devart.UniDac.TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass()
		{
			Devart.UniDac.TConnectDialogService.ConnectDialogServiceClass Result = Devart.UniDac.SQLite.TLiteConnectDialogService.ConnectDialogServiceFactory.SharedInstance;
			return Result;
		}
		
		public override Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
		{
			Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory Result = Devart.SQLiteDac.TCustomLiteFieldTypeMap.FieldTypeMapFactory.SharedInstance;
			return Result;
		}
		
		public override Devart.UniDac.TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
		{
			Devart.UniDac.TUniSqlFormatter.UniSqlFormatterClass Result = Devart.UniDac.SQLite.TLiteFormatter.LiteFormatterFactory.SharedInstance;
			return Result;
		}
		
		public override Devart.Dac.TConverterManager.ConverterManagerClass GetConverterManagerClass()
		{
			Devart.Dac.TConverterManager.ConverterManagerClass Result = Devart.SQLiteDac.TLiteConverterManager.LiteConverterManagerMeta.Instance;
			return Result;
		}
		
		/// <summary>
		/// Only ftBlob and ftMemo parameters map to the compressed blob class. Every other data
		/// type, such as ftString, falls out of the switch and throws with the SUnknownDataType
		/// resource string.
		/// </summary>
		[return: TAliasType(typeof(Borland.Delphi.DelphiClassRef))]
		public override Borland.Delphi.DelphiClassRef GetParamObjectClass(Devart.Dac.TDAParam Param)
		{
			Borland.Delphi.DelphiClassRef Result;
			switch (Param.DataType)
			{
				case TFieldType.ftBlob:
				case TFieldType.ftMemo:
				{
					Result = Devart.Dac.TCompressedBlob.CompressedBlobFactory.Instance;
					return Result;
				}
			}
			throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
		}
		
		/// <summary>
		/// Accepts the same two data types as GetParamObjectClass, and the two switches must stay
		/// in step. Otherwise a type could be given a class here yet fail to create its object, or
		/// the reverse.
		/// </summary>
		public override Devart.Dac.TSharedObject CreateParamObject(Devart.Dac.TDAParam Param)
		{
			Devart.Dac.TSharedObject Result;
			switch (Param.DataType)
			{
				case TFieldType.ftBlob:
				case TFieldType.ftMemo:
				{
					Result = new Devart.Dac.TCompressedBlob(false);
					return Result;
				}
			}
			throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SUnknownDataType"));
		}
		
		/// <summary>
		/// Adds no SQLite-specific handling; every option is applied by the base implementation.
		/// </summary>
		public override void SetObjectProps(object Obj, Borland.Vcl.TStrings Options, bool SetAllProps)
		{
			base.SetObjectProps(Obj, Options, SetAllProps);
		}
		
		/// <summary>
		/// The list is built on the first call only. Later calls return the same cached object, so
		/// anything added to it afterwards persists. Each entry gives the option name, its numeric
		/// ID, the class that receives it and a default. For example, BusyTimeout is ID 1007 with
		/// default 0, and ForeignKeys is ID 1013 with default true. Entries are added in the order
		/// written, not in ID order.
		/// </summary>
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList Result;
			if (FConnectionOptions == null)
			{
				// The provider name is read through this instance's class object, so the cast
				// assumes that object is a SQLiteProviderClass or derives from one.
				FConnectionOptions = new TOptionsList(((Devart.UniDac.SQLite.TSQLiteUniProvider.SQLiteProviderClass)(Borland.Delphi.Units.System.TypeOf(this))).GetProviderName());
				FConnectionOptions.Add(new TBooleanOption("ASCIIDataBase", 1005, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, false));
				FConnectionOptions.Add(new TIntegerOption("BusyTimeout", 1007, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, 0));
				FConnectionOptions.Add(new TStringOption("ClientLibrary", 1002, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, ""));
				FConnectionOptions.Add(new TStringOption("DateFormat", 1011, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, ""));
				FConnectionOptions.Add(new TBooleanOption("DefaultCollations", 1010, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, true));
				FConnectionOptions.Add(new TBooleanOption("EnableSharedCache", 1006, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, false));
				FConnectionOptions.Add(new TStringOption("EncryptionKey", 1004, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, ""));
				FConnectionOptions.Add(new TBooleanOption("ReadUncommitted", 1008, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, false));
				FConnectionOptions.Add(new TBooleanOption("ForeignKeys", 1013, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, true));
				FConnectionOptions.Add(new TStringOption("TimeFormat", 1012, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, ""));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, false));
				FConnectionOptions.Add(new TBooleanOption("ForceCreateDatabase", 1015, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteConnection.SqliteConnectionMeta.Instance}, false));
			}
			Result = FConnectionOptions;
			return Result;
		}
		
		/// <summary>
		/// SQLite defines no SQL options, so this caches an empty list that is still labelled with
		/// the provider name. GetScriptOptions does the same.
		/// </summary>
		public override TOptionsList GetSQLOptions()
		{
			if (FSQLOptions == null)
			{
				FSQLOptions = new TOptionsList(((Devart.UniDac.SQLite.TSQLiteUniProvider.SQLiteProviderClass)(Borland.Delphi.Units.System.TypeOf(this))).GetProviderName());
			}
			TOptionsList Result = FSQLOptions;
			return Result;
		}
		
		/// <summary>
		/// These options are bound to the SQLite record set class rather than the connection.
		/// ExtendedFieldsInfo is ID 51 with default true, and FetchAll is ID 22 with default false.
		/// </summary>
		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList Result;
			if (FDataSetOptions == null)
			{
				FDataSetOptions = new TOptionsList(((Devart.UniDac.SQLite.TSQLiteUniProvider.SQLiteProviderClass)(Borland.Delphi.Units.System.TypeOf(this))).GetProviderName());
				FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteRecordSet.SQLiteRecordSetFactory.SharedInstance}, true));
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteRecordSet.SQLiteRecordSetFactory.SharedInstance}, false));
			}
			Result = FDataSetOptions;
			return Result;
		}
		
		public override TOptionsList GetScriptOptions()
		{
			if (FScriptOptions == null)
			{
				FScriptOptions = new TOptionsList(((Devart.UniDac.SQLite.TSQLiteUniProvider.SQLiteProviderClass)(Borland.Delphi.Units.System.TypeOf(this))).GetProviderName());
			}
			TOptionsList Result = FScriptOptions;
			return Result;
		}

		/// <summary>
		/// Both options go to the SQLite loader class: AutoCommit, ID 6, defaults to true, and
		/// AutoCommitRowCount, ID 1017, defaults to 1000.
		/// </summary>
		public override TOptionsList GetLoaderOptions()
		{
			TOptionsList Result;
			if (FLoaderOptions == null)
			{
				FLoaderOptions = new TOptionsList(((Devart.UniDac.SQLite.TSQLiteUniProvider.SQLiteProviderClass)(Borland.Delphi.Units.System.TypeOf(this))).GetProviderName());
				FLoaderOptions.Add(new TBooleanOption("AutoCommit", 6, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteLoader.SQLiteLoaderFactory.SharedInstance}, true));
				FLoaderOptions.Add(new TIntegerOption("AutoCommitRowCount", 1017, new Borland.Delphi.DelphiClassRef[]{Devart.SQLiteDac.TSQLiteLoader.SQLiteLoaderFactory.SharedInstance}, 1000));
			}
			Result = FLoaderOptions;
			return Result;
		}

		/// <summary>
		/// Makes sure the SQLiteUniProvider unit's static constructor has run before the provider
		/// is used.
		/// </summary>
		static TSQLiteUniProvider()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLite.Units.SQLiteUniProvider).TypeHandle);
		}

		/// <summary>
		/// Matches the CreateInstance overload that takes an owner. The parameterless constructor
		/// below matches the other overload.
		/// </summary>
		public TSQLiteUniProvider(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}

		public TSQLiteUniProvider()
			: base()
		{
		}
	}
}
