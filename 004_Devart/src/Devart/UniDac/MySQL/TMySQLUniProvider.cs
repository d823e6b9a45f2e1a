/*
 * Registers a database provider named "MySQL" with the unified data-access layer and supplies the
 * MySQL-specific building blocks it needs. The nested ProviderDescriptor acts as the class
 * reference: it reports the provider name and creates provider instances, with or without an owner
 * component. The provider answers fixed capability flags and returns one fixed class reference for
 * each component kind, such as parser, connection, command, recordset, loader, dump processor and
 * metadata. It builds its option lists per category on first request and caches each one in a
 * field, so later calls get the same list object. SetObjectProps sets one provider-specific
 * property on a connection or a dataset service, then hands the object to the base handling.
 */
namespace Devart.UniDac.MySQL
{
	using System.ComponentModel;
	using System;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.MyDac;
	using Devart.UniDac;

	[Borland.Delphi.TUnitName("Devart.UniDac.MySQL.MySQLUniProvider")]
	public partial class TMySQLUniProvider : TUniProvider
	{
		/// <summary>
		/// Forcing the unit type's class constructor here means that the first use of any member of
		/// TMySQLUniProvider also runs that unit's initialization. RunClassConstructor does nothing
		/// if that constructor has already run, so repeated triggering is harmless.
		/// </summary>
		static TMySQLUniProvider()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.MySQL.Units.MySQLUniProvider).TypeHandle);
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ProviderDescriptor : TUniProvider.UniProviderClass
		{
			/// <summary>
			/// Shared descriptor created once by the static constructor below. It is assigned
			/// before TMySQLUniProvider's class constructor is forced, so it is already non-null
			/// while that chain runs.
			/// </summary>
			public static ProviderDescriptor Default2;
			
			/// <summary>
			/// Records TMySQLUniProvider's type handle as the type this descriptor stands for. It
			/// links the generic provider class reference as parent, so the descriptor chain
			/// mirrors TMySQLUniProvider deriving from TUniProvider.
			/// </summary>
			public ProviderDescriptor() : base()
			{
				System.Type LType;
				LType = typeof(TMySQLUniProvider);
				FInstanceTypeHandle = LType.TypeHandle;
				FClassParent = TUniProvider.UniProviderClass.Instance;
			}
			
			/// <summary>
			/// Order matters: Default2 is created first, then the provider's class constructor is
			/// forced, which in turn forces the unit's class constructor.
			/// </summary>
			static ProviderDescriptor()
			{
				Default2 = new Devart.UniDac.MySQL.TMySQLUniProvider.ProviderDescriptor();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMySQLUniProvider).TypeHandle);
			}
			
			/// <summary>
			/// This name also labels every options list built below, which reach it through
			/// ClassOf(this) cast to this descriptor type.
			/// </summary>
			public override string GetProviderName()
			{
				string Result = default(string);
				Result = "MySQL";
				return Result;
			}
			
			/// <summary>
			/// Builds a provider owned by the given component; the result is typed as object, so
			/// callers cast it back to TMySQLUniProvider.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object Result = default(object);
				Result = new TMySQLUniProvider(AOwner);
				return Result;
			}

			/// <summary>
			/// Ownerless overload; it differs from the one above only in calling the parameterless
			/// constructor.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = default(object);
				Result = new TMySQLUniProvider();
				return Result;
			}
		}


		public TMySQLUniProvider(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		public TMySQLUniProvider() : base()
		{
		}
		
		/// <summary>
		/// Both capability flags are constant true, so a database name and a port both apply to
		/// this provider.
		/// </summary>
		public override bool IsDatabaseSupported()
		{
			bool Result = default(bool);
			Result = true;
			return Result;
		}
		
		public override bool IsPortSupported()
		{
			bool Result = default(bool);
			Result = true;
			return Result;
		}
		
		/// <summary>
		/// These getters hold no state and return the same static class reference on every call.
		/// Each one pairs a generic component kind with its MySQL implementation, so changing one
		/// getter swaps only that component.
		/// </summary>
		public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
		{
			Devart.Dac.TSQLParser.SqlParserClass Result = default(Devart.Dac.TSQLParser.SqlParserClass);
			// The field name fnd is used as it stands; it is the parser class reference handed out
			// for this provider.
			Result = Devart.MyDac.TMyParser.ParserClasses.fnd;
			return Result;
		}
		
		public override Devart.Dac.TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
		{
			Devart.Dac.TCRConnectionParameters.ConnectionParametersClass Result = default(Devart.Dac.TCRConnectionParameters.ConnectionParametersClass);
			Result = Devart.MyDac.TMyConnectionParameters.TMyConnectionParametersClass.Instance;
			return Result;
		}
		
		public override Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
		{
			Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass Result = default(Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass);
			Result = Devart.MyDac.TMyConnectionPoolManager.MyConnectionPoolManagerClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TCRConnection.ConnectionClass GetConnectionClass()
		{
			Devart.Dac.TCRConnection.ConnectionClass Result = default(Devart.Dac.TCRConnection.ConnectionClass);
			Result = Devart.MyDac.TMySQLConnection.MySQLConnectionClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
		{
			Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory Result = default(Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory);
			Result = Devart.MyDac.TMyServerEnumerator.MyServerEnumeratorClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TCRTransaction.TransactionClass GetTransactionClass()
		{
			Devart.Dac.TCRTransaction.TransactionClass Result = default(Devart.Dac.TCRTransaction.TransactionClass);
			Result = Devart.MyDac.TMySQLTransaction.MySQLTransactionClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TCRCommand.CommandClass GetCommandClass()
		{
			Devart.Dac.TCRCommand.CommandClass Result = default(Devart.Dac.TCRCommand.CommandClass);
			Result = Devart.MyDac.TMySQLCommand.MySQLCommandClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass()
		{
			Devart.Dac.TCRRecordSet.RecordSetClass Result = default(Devart.Dac.TCRRecordSet.RecordSetClass);
			Result = Devart.MyDac.TMySQLRecordset.MySQLRecordsetClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
		{
			Devart.Dac.TDADataSetService.DataSetServiceFactory Result = default(Devart.Dac.TDADataSetService.DataSetServiceFactory);
			Result = Devart.MyDac.TCustomMyDataSetService.CustomMyDataSetServiceClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass()
		{
			Devart.Dac.TDAScriptProcessor.ScriptProcessorClass Result = default(Devart.Dac.TDAScriptProcessor.ScriptProcessorClass);
			Result = Devart.MyDac.TMyScriptProcessor.MyScriptProcessorClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TCRLoader.CRLoaderClass GetLoaderClass()
		{
			Devart.Dac.TCRLoader.CRLoaderClass Result = default(Devart.Dac.TCRLoader.CRLoaderClass);
			Result = Devart.MyDac.TMySQLLoader.MySQLLoaderClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TDADumpProcessor.DADumpProcessorClass GetDumpProcessorClass()
		{
			Devart.Dac.TDADumpProcessor.DADumpProcessorClass Result = default(Devart.Dac.TDADumpProcessor.DADumpProcessorClass);
			Result = Devart.MyDac.TCustomMyDumpProcessor.CustomMyDumpProcessorClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TCRMetaData.MetaDataFactory GetMetaDataClass()
		{
			Devart.Dac.TCRMetaData.MetaDataFactory Result = default(Devart.Dac.TCRMetaData.MetaDataFactory);
			Result = Devart.MyDac.TMySQLMetaData.MySQLMetaDataClass.Default;
			return Result;
		}
		
		public override TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass()
		{
			TConnectDialogService.ConnectDialogServiceClass Result = default(TConnectDialogService.ConnectDialogServiceClass);
			Result = TMyConnectDialogService.MyConnectDialogServiceClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
		{
			Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory Result = default(Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory);
			Result = Devart.MyDac.TCustomMyFieldTypeMap.CustomMyFieldTypeMapClass.Default;
			return Result;
		}
		
		public override TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
		{
			TUniSqlFormatter.UniSqlFormatterClass Result = default(TUniSqlFormatter.UniSqlFormatterClass);
			Result = TMySqlFormatter.MySqlFormatterClass.Default;
			return Result;
		}
		
		public override Devart.Dac.TConverterManager.ConverterManagerClass GetConverterManagerClass()
		{
			Devart.Dac.TConverterManager.ConverterManagerClass Result = default(Devart.Dac.TConverterManager.ConverterManagerClass);
			// ConverterContext.Default is returned under the ConverterManagerClass type, so it
			// must stay assignable to that type.
			Result = Devart.MyDac.TMyConverterManager.ConverterContext.Default;
			return Result;
		}
		
		/// <summary>
		/// Tests the object against the connection type first and the dataset service type second.
		/// An object that matches neither gets no extra property, and Options and SetAllProps pass
		/// through unchanged to the base call.
		/// </summary>
		public override void SetObjectProps(object Obj, Borland.Vcl.TStrings Options, bool SetAllProps)
		{ 
			// For a connection, property 1032 is set to true. For a dataset service, property 103
			// is set to false.
			if (Obj is Devart.MyDac.TMySQLConnection)
				(Obj as Devart.MyDac.TMySQLConnection).SetProp(1032, new Variant(true));
			else
				if (Obj is Devart.MyDac.TCustomMyDataSetService)
					(Obj as Devart.MyDac.TCustomMyDataSetService).SetProp(103, new Variant(false));
				// This call runs for every object, matched or not, and after any property set
				// above, because the else-if covers only the single statement before it.
				base.SetObjectProps(Obj, Options, SetAllProps);
		}
		
		public override TOptionsList GetConnectionOptions()
		{
			TOptionsList Result = default(TOptionsList);
			// Built lazily on first call. Every later call returns the same cached list, so
			// options added to it after creation stay visible to all callers.
			if (FConnectionOptions == null)
			{
				// The list takes the descriptor's provider name, "MySQL", as its label.
				FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TMySQLUniProvider.ProviderDescriptor).GetProviderName());
				// Each option carries a name, a property id, the classes it is applied to, a default
				// value and whether a connect string carries it. This timeout defaults to 15.
				FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1001, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant((sbyte)15), true));
				// String options default to an empty Variant string. Charset, like most entries
				// here, targets both the connection class and the connection parameters class and
				// passes true as the final flag.
				FConnectionOptions.Add(new TStringOption("Charset", 1009, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
				FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1018, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(false), true));
				// OptimizedBigint and the next option target only the connection class and omit
				// the final flag. They are the only entries in this list without the connection
				// parameters class.
				FConnectionOptions.Add(new TBooleanOption("OptimizedBigint", 1033, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default }, new Variant(false)));
				FConnectionOptions.Add(new TBooleanOption("NullForZeroDelphiDate", 1041, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default }, new Variant(false)));
				FConnectionOptions.Add(new TBooleanOption("Compress", 1007, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(false), true));
				// The enum default is given as a TMyProtocol value together with its type,
				// mpDefault, rather than wrapped in a Variant.
				FConnectionOptions.Add(new TEnumeratorOption("Protocol", 1011, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, TMyProtocol.mpDefault, typeof(Devart.MyDac.TMyProtocol), true));
				// Embedded is the only option here that also targets the connect dialog service
				// class, besides the connection and parameters classes.
				FConnectionOptions.Add(new TBooleanOption("Embedded", 1030, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance, TMyConnectDialogService.MyConnectDialogServiceClass.Default }, new Variant(false), true));
				// Direct is the only boolean connection option whose default is true. Every other
				// boolean here defaults to false.
				FConnectionOptions.Add(new TBooleanOption("Direct", 1031, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(true), true));
				FConnectionOptions.Add(new TStringOption("EmbeddedParams", 1019, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
				FConnectionOptions.Add(new TBooleanOption("Interactive", 1042, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(false), true));
				FConnectionOptions.Add(new TStringOption("SSLChipherList", 1020, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
				FConnectionOptions.Add(new TStringOption("SSLCACert", 1021, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
				FConnectionOptions.Add(new TStringOption("SSLKey", 1022, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
				FConnectionOptions.Add(new TStringOption("SSLCert", 1023, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
				// The seven Http and Proxy options use consecutive ids 57 through 63 instead of
				// the 10xx range used above, but they share the same two target classes and the
				// true flag.
				FConnectionOptions.Add(new TStringOption("HttpUrl", 57, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
				FConnectionOptions.Add(new TStringOption("HttpUsername", 58, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
				FConnectionOptions.Add(new TStringOption("HttpPassword", 59, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
				FConnectionOptions.Add(new TStringOption("ProxyHostname", 60, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
				// Integer defaults are wrapped as sbyte: 0 here and 15 for ConnectionTimeout both
				// fit its range of -128 to 127. A default outside that range would need a wider
				// type.
				FConnectionOptions.Add(new TIntegerOption("ProxyPort", 61, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant((sbyte)0), true));
				FConnectionOptions.Add(new TStringOption("ProxyUsername", 62, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
				FConnectionOptions.Add(new TStringOption("ProxyPassword", 63, new DelphiClassRef[] { TMySQLConnection.MySQLConnectionClass.Default, TMyConnectionParameters.TMyConnectionParametersClass.Instance }, new Variant(""), true));
			}
			Result = FConnectionOptions;
			return Result;
		}
		
		public override TOptionsList GetSQLOptions()
		{
			TOptionsList Result = default(TOptionsList);
			// Same lazy pattern as the connection options: the list is built on first call and
			// cached in FSQLOptions.
			if (FSQLOptions == null)
			{
				FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TMySQLUniProvider.ProviderDescriptor).GetProviderName());
				// This single SQL option targets the command class, with a default of 0.
				FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1016, new DelphiClassRef[] { TMySQLCommand.MySQLCommandClass.Default }, new Variant((sbyte)0)));
			}
			Result = FSQLOptions;
			return Result;
		}
		
		public override TOptionsList GetDataSetOptions()
		{
			TOptionsList Result = default(TOptionsList);
			// Built once and cached. Every option targets the recordset class except
			// CheckRowVersion.
			if (FDataSetOptions == null)
			{
				FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TMySQLUniProvider.ProviderDescriptor).GetProviderName());
				FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new DelphiClassRef[] { TMySQLRecordset.MySQLRecordsetClass.Default }, new Variant(true)));
				// Same name and id, 1016, as the SQL-level CommandTimeout, but it targets the
				// recordset class instead of the command class, so each component keeps its own
				// setting.
				FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1016, new DelphiClassRef[] { TMySQLRecordset.MySQLRecordsetClass.Default }, new Variant((sbyte)0)));
				FDataSetOptions.Add(new TBooleanOption("FieldsAsString", 1005, new DelphiClassRef[] { TMySQLRecordset.MySQLRecordsetClass.Default }, new Variant(false)));
				FDataSetOptions.Add(new TBooleanOption("NullForZeroDate", 1006, new DelphiClassRef[] { TMySQLRecordset.MySQLRecordsetClass.Default }, new Variant(true)));
				// Id 101 on the dataset service class, which is the same class SetObjectProps
				// adjusts with property 103.
				FDataSetOptions.Add(new TBooleanOption("CheckRowVersion", 101, new DelphiClassRef[] { TCustomMyDataSetService.CustomMyDataSetServiceClass.Default }, new Variant(false)));
				// EnableBoolean, CreateConnection and BinaryAsString all default to true, as do
				// FetchAll and NullForZeroDate. FieldsAsString and CheckRowVersion default to
				// false.
				FDataSetOptions.Add(new TBooleanOption("EnableBoolean", 1014, new DelphiClassRef[] { TMySQLRecordset.MySQLRecordsetClass.Default }, new Variant(true)));
				FDataSetOptions.Add(new TBooleanOption("CreateConnection", 1015, new DelphiClassRef[] { TMySQLRecordset.MySQLRecordsetClass.Default }, new Variant(true)));
				FDataSetOptions.Add(new TBooleanOption("BinaryAsString", 1034, new DelphiClassRef[] { TMySQLRecordset.MySQLRecordsetClass.Default }, new Variant(true)));
			}
			Result = FDataSetOptions;
			return Result;
		}
		
		public override TOptionsList GetScriptOptions()
		{
			// No script options are defined, but an empty labelled list is still created and
			// cached, so callers always receive a list rather than null.
			if (FScriptOptions == null)
			{
				FScriptOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TMySQLUniProvider.ProviderDescriptor).GetProviderName());
			}
			TOptionsList Result = FScriptOptions;
			return Result;
		}
		
		public override TOptionsList GetLoaderOptions()
		{
			TOptionsList Result = default(TOptionsList);
			// Loader options are built once. All four target only the loader class.
			if (FLoaderOptions == null)
			{
				FLoaderOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TMySQLUniProvider.ProviderDescriptor).GetProviderName());
				FLoaderOptions.Add(new TBooleanOption("LockTable", 1037, new DelphiClassRef[] { TMySQLLoader.MySQLLoaderClass.Default }, new Variant(false)));
				FLoaderOptions.Add(new TBooleanOption("Delayed", 1038, new DelphiClassRef[] { TMySQLLoader.MySQLLoaderClass.Default }, new Variant(false)));
				// RowsPerQuery defaults to 0, wrapped as sbyte like the other integer defaults.
				FLoaderOptions.Add(new TIntegerOption("RowsPerQuery", 1039, new DelphiClassRef[] { TMySQLLoader.MySQLLoaderClass.Default }, new Variant((sbyte)0)));
				// The DuplicateKeys default is the _dkNone value of _TMyDuplicateKeys, passed
				// along with that enum type.
				FLoaderOptions.Add(new TEnumeratorOption("DuplicateKeys", 1040, new DelphiClassRef[] { TMySQLLoader.MySQLLoaderClass.Default }, Devart.MyDac._TMyDuplicateKeys._dkNone, typeof(Devart.MyDac._TMyDuplicateKeys)));
			}
			Result = FLoaderOptions;
			return Result;
		}
		
		public override TOptionsList GetDumpOptions()
		{
			TOptionsList Result = default(TOptionsList);
			// Dump options are built once. All nine target only the dump processor class.
			if (FDumpOptions == null)
			{
				FDumpOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TMySQLUniProvider.ProviderDescriptor).GetProviderName());
				FDumpOptions.Add(new TBooleanOption("AddLock", 108, new DelphiClassRef[] { TCustomMyDumpProcessor.CustomMyDumpProcessorClass.Default }, new Variant(false)));
				FDumpOptions.Add(new TBooleanOption("DisableKeys", 109, new DelphiClassRef[] { TCustomMyDumpProcessor.CustomMyDumpProcessorClass.Default }, new Variant(false)));
				FDumpOptions.Add(new TBooleanOption("HexBlob", 110, new DelphiClassRef[] { TCustomMyDumpProcessor.CustomMyDumpProcessorClass.Default }, new Variant(false)));
				// UseExtSyntax is the only dump boolean whose default is true. AddLock,
				// DisableKeys, HexBlob, UseDelayedIns and both Backup options default to false.
				FDumpOptions.Add(new TBooleanOption("UseExtSyntax", 111, new DelphiClassRef[] { TCustomMyDumpProcessor.CustomMyDumpProcessorClass.Default }, new Variant(true)));
				FDumpOptions.Add(new TBooleanOption("UseDelayedIns", 112, new DelphiClassRef[] { TCustomMyDumpProcessor.CustomMyDumpProcessorClass.Default }, new Variant(false)));
				// CommitBatchSize defaults to 0, wrapped as sbyte.
				FDumpOptions.Add(new TIntegerOption("CommitBatchSize", 113, new DelphiClassRef[] { TCustomMyDumpProcessor.CustomMyDumpProcessorClass.Default }, new Variant((sbyte)0)));
				// The InsertType default is _itInsert of _TMyInsertType, passed along with the
				// enum type.
				FDumpOptions.Add(new TEnumeratorOption("InsertType", 114, new DelphiClassRef[] { TCustomMyDumpProcessor.CustomMyDumpProcessorClass.Default }, Devart.MyDac._TMyInsertType._itInsert, typeof(Devart.MyDac._TMyInsertType)));
				// BackupTables and BackupViews use ids 104 and 105 although they are added after
				// ids 108 to 114. The ids are independent of the order of addition.
				FDumpOptions.Add(new TBooleanOption("BackupTables", 104, new DelphiClassRef[] { TCustomMyDumpProcessor.CustomMyDumpProcessorClass.Default }, new Variant(false)));
				FDumpOptions.Add(new TBooleanOption("BackupViews", 105, new DelphiClassRef[] { TCustomMyDumpProcessor.CustomMyDumpProcessorClass.Default }, new Variant(false)));
			}
			// Returns the cached list, so two calls hand back the same instance.
			Result = FDumpOptions;
			return Result;
		}
	}
}
