/*
 * Plugs PostgreSQL into the universal provider layer. Most overrides answer a role, such as
 * connection, command, record set, loader or metadata, with the matching PostgreSQL-specific
 * metaclass, so callers build concrete objects without naming PostgreSQL types. Parameter objects
 * are picked by field type, and a new connection gets four properties preset before the base
 * handles options. Option lists are built on first request and cached in fields, so later calls
 * return the same list. PostgreSqlProviderClass names the provider "PostgreSQL" and creates
 * provider instances.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.UniDac;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.UniDac.PostgreSQL.Units;
using Devart.PgDac;
namespace Devart.UniDac.PostgreSQL {
  public class TPostgreSQLUniProvider : TUniProvider {
    /// <summary>
    /// Returns true unconditionally, as IsPortSupported does, so the provider reports that it
    /// accepts both a database name and a port.
    /// </summary>
    override public Boolean IsDatabaseSupported() {
      Boolean Result = true;
      return Result;
    }
    override public Boolean IsPortSupported() {
      Boolean Result = true;
      return Result;
    }
    /// <summary>
    /// Each of the Get...Class overrides that follow returns the Instance (or shared-instance)
    /// member of a PostgreSQL counterpart class. None of them builds an object itself.
    /// </summary>
    override public TSQLParser.SqlParserClass GetParserClass() {
      TSQLParser.SqlParserClass Result = TPgParser.ParserFactory.Instance;
      return Result;
    }
    override public TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass() {
      TCRConnectionParameters.ConnectionParametersClass Result = TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance;
      return Result;
    }
    override public TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass() {
      TCRConnectionPoolManager.ConnectionPoolManagerClass Result = TPgConnectionPoolManager.ConnectionPoolManagerMeta.Instance;
      return Result;
    }
    override public TCRConnection.ConnectionClass GetConnectionClass() {
      TCRConnection.ConnectionClass Result = TPgSQLConnection.SqlConnectionClass.Instance;
      return Result;
    }
    override public TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass() {
      TCRServerEnumerator.ServerEnumeratorFactory Result = TPgServerEnumerator.ServerEnumeratorMeta.Instance;
      return Result;
    }
    override public TCRTransaction.TransactionClass GetTransactionClass() {
      TCRTransaction.TransactionClass Result = TPgSQLTransaction.TransactionFactory.Instance;
      return Result;
    }
    override public TCRCommand.CommandClass GetCommandClass() {
      TCRCommand.CommandClass Result = TPgSQLCommand.CommandFactory.Instance;
      return Result;
    }
    override public TCRRecordSet.RecordSetClass GetRecordSetClass() {
      TCRRecordSet.RecordSetClass Result = TPgSQLRecordSet.PgSQLRecordSetClass.Instance;
      return Result;
    }
    override public TDADataSetService.DataSetServiceFactory GetDataSetServiceClass() {
      TDADataSetService.DataSetServiceFactory Result = TCustomPgDataSetService.DataSetServiceMeta.Instance;
      return Result;
    }
    override public TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass() {
      TDAScriptProcessor.ScriptProcessorClass Result = TPgScriptProcessor.ScriptProcessorMeta.Instance;
      return Result;
    }
    override public TCRLoader.CRLoaderClass GetLoaderClass() {
      TCRLoader.CRLoaderClass Result = TPgSQLLoader.SqlLoaderMeta.Instance;
      return Result;
    }
    override public TCRAlerter.AlerterClass GetAlerterClass() {
      TCRAlerter.AlerterClass Result = TPgSQLAlerter.SqlAlerterMeta.Instance;
      return Result;
    }
    override public TDADumpProcessor.DADumpProcessorClass GetDumpProcessorClass() {
      TDADumpProcessor.DADumpProcessorClass Result = TCustomPgDumpProcessor.DumpProcessorMeta.Instance;
      return Result;
    }
    override public TCRMetaData.MetaDataFactory GetMetaDataClass() {
      TCRMetaData.MetaDataFactory Result = TPgSQLMetaData.MetaDataFactory.Instance;
      return Result;
    }
    override public TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass() {
      TConnectDialogService.ConnectDialogServiceClass Result = TPgConnectDialogService.ConnectDialogServiceMeta.Instance;
      return Result;
    }
    override public TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass() {
      TDAFieldTypeMap.FieldTypeMapFactory Result = TCustomPgFieldTypeMap.FieldTypeMapMeta.Instance;
      return Result;
    }
    override public TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass() {
      TUniSqlFormatter.UniSqlFormatterClass Result = TPgSqlFormatter.SqlFormatterMeta.Instance;
      return Result;
    }
    override public TConverterManager.ConverterManagerClass GetConverterManagerClass() {
      TConverterManager.ConverterManagerClass Result = TPgConverterManager.ConverterManagerFactory.Instance;
      return Result;
    }
    /// <summary>
    /// Maps a parameter's field type to the class of object that will hold its value. ftBlob and
    /// ftMemo share one class, ftCursor gets a ref-cursor class and ftOraBlob a large-object class.
    /// For example, ftMemo yields CompressedBlobFactory.Instance, while ftString reaches the
    /// default branch and throws.
    /// </summary>
    override public DelphiClassRef GetParamObjectClass(TDAParam Param) {
      DelphiClassRef Result;
      switch (Param.DataType) {
        case TFieldType.ftBlob:
        case TFieldType.ftMemo:
          Result = TCompressedBlob.CompressedBlobFactory.Instance;
          break;
        case TFieldType.ftCursor:
          Result = TPgRefCursor.RefCursorFactory.Instance;
          break;
        case TFieldType.ftOraBlob:
          Result = TPgSQLLargeObject.LargeObjectFactory.Instance;
          break;
        // Any other field type raises an Exception whose message is loaded from the
        // SUnknownDataType resource string.
        default:
          throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof (Devart.Dac.Units.DAConsts), @"Devart.Dac.DAConsts:SUnknownDataType"));
      }
      return Result;
    }
    /// <summary>
    /// Builds the object for the same three type groups as GetParamObjectClass. The two switches
    /// have to change together so that the reported class matches the object that is actually
    /// created.
    /// </summary>
    override public TSharedObject CreateParamObject(TDAParam Param) {
      TSharedObject Result;
      switch (Param.DataType) {
        case TFieldType.ftBlob:
        case TFieldType.ftMemo:
          Result = new TCompressedBlob(false);
          break;
        case TFieldType.ftCursor:
          Result = new TPgRefCursor();
          break;
        case TFieldType.ftOraBlob:
          Result = new TPgSQLLargeObject(null);
          break;
        default:
          throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof (Devart.Dac.Units.DAConsts), @"Devart.Dac.DAConsts:SUnknownDataType"));
      }
      return Result;
    }
    override public void SetObjectProps(Object Obj, TStrings Options, Boolean SetAllProps) {
      // Only PostgreSQL connections are touched: three numbered properties are set to false and
      // one to true. This happens before the base call, so the base call sees a connection that
      // already carries these values.
      if (Obj is TPgSQLConnection)
      {
        ((TPgSQLConnection)Obj).SetProp(1005, VariantHelper.op_Implicit(false));
        ((TPgSQLConnection)Obj).SetProp(1007, VariantHelper.op_Implicit(false));
        ((TPgSQLConnection)Obj).SetProp(1008, VariantHelper.op_Implicit(false));
        ((TPgSQLConnection)Obj).SetProp(1006, VariantHelper.op_Implicit(true));
      }
      base.SetObjectProps(Obj, Options, SetAllProps);
    }
    override public TOptionsList GetConnectionOptions() {
      TOptionsList Result;
      // Built only on the first call. Later calls skip this block and return the cached list, so
      // the entries are added once.
      if (FConnectionOptions == null) {
        // The list is named from the instance's metaclass read as PostgreSqlProviderClass, which
        // for this class gives "PostgreSQL".
        FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaClass(this) as TPostgreSQLUniProvider.PostgreSqlProviderClass).GetProviderName());
        // Each connection option is registered for both the connection class and the
        // connection-parameters class, so one name and numeric identifier apply to either.
        FConnectionOptions.Add(new TStringOption(@"ApplicationName", 1029, new DelphiClassRef[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance }, VariantHelper.op_Implicit(@"")));
        FConnectionOptions.Add(new TStringOption(@"Charset", 1003, new DelphiClassRef[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance }, VariantHelper.op_Implicit(@"")));
        // The value 15 fits a signed byte and is passed as sbyte. BufferSize's 8192 exceeds the
        // sbyte maximum of 127, so it is passed as short.
        FConnectionOptions.Add(new TIntegerOption(@"ConnectionTimeout", 1004, new DelphiClassRef[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance }, VariantHelper.op_Implicit((sbyte)15)));
        // Enumerator options also take the enum type, here TProtocolVersion with pv30 and later
        // TSSLMode with smDisable, so their values are tied to that enumeration.
        FConnectionOptions.Add(new TEnumeratorOption(@"ProtocolVersion", 1017, new DelphiClassRef[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance }, TProtocolVersion.pv30, typeof (TProtocolVersion)));
        FConnectionOptions.Add(new TStringOption(@"Schema", 1001, new DelphiClassRef[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance }, VariantHelper.op_Implicit(@"")));
        FConnectionOptions.Add(new TBooleanOption(@"UseUnicode", 1002, new DelphiClassRef[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance }, VariantHelper.op_Implicit(false)));
        FConnectionOptions.Add(new TEnumeratorOption(@"SSLMode", 1018, new DelphiClassRef[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance }, TSSLMode.smDisable, typeof (TSSLMode)));
        FConnectionOptions.Add(new TStringOption(@"SSLCACert", 1019, new DelphiClassRef[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance }, VariantHelper.op_Implicit(@"")));
        FConnectionOptions.Add(new TStringOption(@"SSLCert", 1020, new DelphiClassRef[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance }, VariantHelper.op_Implicit(@"")));
        FConnectionOptions.Add(new TStringOption(@"SSLKey", 1021, new DelphiClassRef[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance }, VariantHelper.op_Implicit(@"")));
        FConnectionOptions.Add(new TStringOption(@"SSLCipherList", 1022, new DelphiClassRef[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.ConnectionParamsSharedInstance }, VariantHelper.op_Implicit(@"")));
      }
      Result = FConnectionOptions;
      return Result;
    }
    override public TOptionsList GetSQLOptions() {
      TOptionsList Result;
      // Same build-once pattern as the connection options, bound to the command class only.
      if (FSQLOptions == null) {
        FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaClass(this) as TPostgreSQLUniProvider.PostgreSqlProviderClass).GetProviderName());
        // CommandTimeout, UnpreparedExecute and UseParamTypes reappear in the data-set list with
        // the same identifiers (1013, 1009, 1027), but there they are bound to the record-set
        // class instead of the command class.
        FSQLOptions.Add(new TIntegerOption(@"CommandTimeout", 1013, new DelphiClassRef[] { TPgSQLCommand.CommandFactory.Instance }, VariantHelper.op_Implicit((sbyte)0)));
        FSQLOptions.Add(new TBooleanOption(@"UnpreparedExecute", 1009, new DelphiClassRef[] { TPgSQLCommand.CommandFactory.Instance }, VariantHelper.op_Implicit(false)));
        FSQLOptions.Add(new TBooleanOption(@"UseParamTypes", 1027, new DelphiClassRef[] { TPgSQLCommand.CommandFactory.Instance }, VariantHelper.op_Implicit(false)));
      }
      Result = FSQLOptions;
      return Result;
    }
    override public TOptionsList GetDataSetOptions() {
      TOptionsList Result;
      if (FDataSetOptions == null) {
        FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaClass(this) as TPostgreSQLUniProvider.PostgreSqlProviderClass).GetProviderName());
        // AutoDeleteBlob, KeySequence and SequenceMode are bound to the data-set service and use
        // identifiers in the 100s. The remaining data-set options are bound to the record-set
        // class.
        FDataSetOptions.Add(new TBooleanOption(@"AutoDeleteBlob", 101, new DelphiClassRef[] { TCustomPgDataSetService.DataSetServiceMeta.Instance }, VariantHelper.op_Implicit(true)));
        FDataSetOptions.Add(new TBooleanOption(@"CacheBlobs", 1011, new DelphiClassRef[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(true)));
        FDataSetOptions.Add(new TIntegerOption(@"CommandTimeout", 1013, new DelphiClassRef[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit((sbyte)0)));
        FDataSetOptions.Add(new TBooleanOption(@"DeferredBlobRead", 1012, new DelphiClassRef[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false)));
        FDataSetOptions.Add(new TBooleanOption(@"ExtendedFieldsInfo", 51, new DelphiClassRef[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(true)));
        FDataSetOptions.Add(new TBooleanOption(@"FetchAll", 22, new DelphiClassRef[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(true)));
        FDataSetOptions.Add(new TStringOption(@"KeySequence", 102, new DelphiClassRef[] { TCustomPgDataSetService.DataSetServiceMeta.Instance }, VariantHelper.op_Implicit(@"")));
        FDataSetOptions.Add(new TBooleanOption(@"OIDAsInt", 1010, new DelphiClassRef[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false)));
        // SequenceMode starts at _smPost and accepts only members of _TSequenceMode.
        FDataSetOptions.Add(new TEnumeratorOption(@"SequenceMode", 103, new DelphiClassRef[] { TCustomPgDataSetService.DataSetServiceMeta.Instance }, _TSequenceMode._smPost, typeof (_TSequenceMode)));
        FDataSetOptions.Add(new TBooleanOption(@"UnknownAsString", 1015, new DelphiClassRef[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false)));
        FDataSetOptions.Add(new TBooleanOption(@"UnpreparedExecute", 1009, new DelphiClassRef[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false)));
        FDataSetOptions.Add(new TBooleanOption(@"UseParamTypes", 1027, new DelphiClassRef[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false)));
        FDataSetOptions.Add(new TBooleanOption(@"CursorWithHold", 1028, new DelphiClassRef[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false)));
      }
      Result = FDataSetOptions;
      return Result;
    }
    override public TOptionsList GetScriptOptions() {
      // The script list is created empty: this provider registers no script options, but callers
      // still get a named, non-null list.
      if (FScriptOptions == null) {
        FScriptOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaClass(this) as TPostgreSQLUniProvider.PostgreSqlProviderClass).GetProviderName());
      }
      return FScriptOptions;
    }
    override public TOptionsList GetLoaderOptions() {
      TOptionsList Result;
      if (FLoaderOptions == null) {
        FLoaderOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaClass(this) as TPostgreSQLUniProvider.PostgreSqlProviderClass).GetProviderName());
        // Both loader options are bound to the PostgreSQL loader metaclass only.
        FLoaderOptions.Add(new TBooleanOption(@"TextMode", 1026, new DelphiClassRef[] { TPgSQLLoader.SqlLoaderMeta.Instance }, VariantHelper.op_Implicit(false)));
        FLoaderOptions.Add(new TIntegerOption(@"BufferSize", 1025, new DelphiClassRef[] { TPgSQLLoader.SqlLoaderMeta.Instance }, VariantHelper.op_Implicit((short)8192)));
      }
      Result = FLoaderOptions;
      return Result;
    }
    // Returns network socket for connection handle
    static public IntPtr GetSocket(TPostgreSQLUniProvider.PostgreSqlProviderClass Self, TCustomDAConnection Connection) {
      // Precondition: the connection must be open; otherwise an assertion failure is reported
      // before any handle is read.
      if (!Connection.Connected)
        Borland.Delphi.Units.System.AssertFailed(@"Assertion failure", @"D:\Projects\Delphi\Dac\PostgreSql\Source\UniProvider\PostgreSQLUniProvider.pas", 322);
      // Fetches the internal connection behind the component. The direct cast assumes it is a
      // PostgreSQL connection and raises InvalidCastException if it is not.
      TPgSQLConnection IConnection = (TPgSQLConnection)(TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection));
      // Follows protocol, then Net, then Vio down to the TCP layer. The Vio must be a TCRVioTcp
      // for the cast to succeed, and its GetSocket supplies the returned handle.
      IntPtr Result = ((TCRVioTcp)(IConnection.GetProtocol().Net.Vio)).GetSocket();
      return Result;
    }
    /// <summary>
    /// Forces the static initialization of the PostgreSQLUniProvider unit type before this class is
    /// first used.
    /// </summary>
    static TPostgreSQLUniProvider() {
      RuntimeHelpers.RunClassConstructor(typeof (Devart.UniDac.PostgreSQL.Units.PostgreSQLUniProvider).TypeHandle);
    }
    public TPostgreSQLUniProvider(System.ComponentModel.Component AOwner) : base(AOwner) {
    }
    public TPostgreSQLUniProvider() : base() {
    }
    /// <summary>
    /// This metaclass is how the universal layer identifies and creates the PostgreSQL provider. It
    /// returns the name "PostgreSQL" and builds instances with or without an owner component.
    /// </summary>
    public class PostgreSqlProviderClass : TUniProvider.UniProviderClass {
      public override String GetProviderName() {
        String Result = @"PostgreSQL";
        return Result;
      }
      public override object CreateProvider(System.ComponentModel.Component AOwner) {
        object Result = new TPostgreSQLUniProvider(AOwner);
        return Result;
      }
      public override object CreateProvider() {
        object Result = new TPostgreSQLUniProvider();
        return Result;
      }
      /// <summary>
      /// Records TPostgreSQLUniProvider as the instance type and the generic provider metaclass as
      /// parent, linking this metaclass into the class hierarchy.
      /// </summary>
      public PostgreSqlProviderClass() {
        FInstanceTypeHandle = typeof (TPostgreSQLUniProvider).TypeHandle;
        FClassParent = TUniProvider.UniProviderClass.Instance;
      }
      /// <summary>
      /// The single shared metaclass object. Its static constructor also runs
      /// TPostgreSQLUniProvider's static constructor, so the unit initialization above happens
      /// before Instance is used.
      /// </summary>
      static public readonly PostgreSqlProviderClass Instance = new PostgreSqlProviderClass();
      static PostgreSqlProviderClass() {
        RuntimeHelpers.RunClassConstructor(typeof (TPostgreSQLUniProvider).TypeHandle);
      }
    }
  }
}
