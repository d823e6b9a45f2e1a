/*
 * Describes the PostgreSQL provider to the unified data-access layer: a set of overrides hands
 * back the Pg metaclass singletons for connections, commands, record sets, loaders, alerters and
 * other services. Cursor and large-object parameters get Pg-specific holder objects, while other
 * parameter types fall back to the base provider. Option lists for connections, SQL, datasets,
 * scripts and loaders are built on their first request and cached in fields, each option tying a
 * name to a numeric property id and a default value. The nested metaclass names the provider
 * PostgreSQL and creates provider instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.PgDac;
using Devart.UniDac;
namespace Devart.UniDac.PostgreSQL
{
  public partial class TPostgreSQLUniProvider : TUniProvider
  {
    /// <summary>
    /// This and the next two flags are constants: every call returns true, independent of any
    /// instance state.
    /// </summary>
    public override bool IsDatabaseSupported()
    {
      bool Result = true;
      
      return Result;
    }

    public override bool IsPortSupported()
    {
      bool Result = true;
      
      return Result;
    }

    public override bool NeedRecreateProcCall()
    {
      bool Result = true;
      
      return Result;
    }

    /// <summary>
    /// Each Get...Class override from here on returns a static Instance field of the matching Pg
    /// metaclass, so each call yields whatever that field holds at the time; none of them allocates
    /// or reads this provider's state.
    /// </summary>
    public override TSQLParser.SqlParserClass GetParserClass()
    {
      TSQLParser.SqlParserClass Result = TPgParser.ParserFactory.Instance;
      
      return Result;
    }

    public override TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
    {
      TCRConnectionParameters.ConnectionParametersClass Result = TPgConnectionParameters.PgConnectionParametersFactory.Instance;
      
      return Result;
    }

    public override TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
    {
      TCRConnectionPoolManager.ConnectionPoolManagerClass Result = TPgConnectionPoolManager.ConnectionPoolManagerMeta.Instance;
      
      return Result;
    }

    public override TCRConnection.ConnectionClass GetConnectionClass()
    {
      TCRConnection.ConnectionClass Result = TPgSQLConnection.SqlConnectionClass.Instance;
      
      return Result;
    }

    public override TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
    {
      TCRServerEnumerator.ServerEnumeratorFactory Result = TPgServerEnumerator.ServerEnumeratorMeta.Instance;
      
      return Result;
    }

    public override TCRTransaction.TransactionClass GetTransactionClass()
    {
      TCRTransaction.TransactionClass Result = TPgSQLTransaction.TransactionFactory.Instance;
      
      return Result;
    }

    public override TCRCommand.CommandClass GetCommandClass()
    {
      TCRCommand.CommandClass Result = TPgSQLCommand.CommandFactory.Instance;
      
      return Result;
    }

    public override TCRRecordSet.RecordSetClass GetRecordSetClass()
    {
      TCRRecordSet.RecordSetClass Result = TPgSQLRecordSet.PgSQLRecordSetClass.Instance;
      
      return Result;
    }

    public override TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
    {
      TDADataSetService.DataSetServiceFactory Result = TCustomPgDataSetService.DataSetServiceMeta.Instance;
      
      return Result;
    }

    public override TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass()
    {
      TDAScriptProcessor.ScriptProcessorClass Result = TPgScriptProcessor.ScriptProcessorMeta.Instance;
      
      return Result;
    }

    public override TCRLoader.CRLoaderClass GetLoaderClass()
    {
      TCRLoader.CRLoaderClass Result = TPgSQLLoader.SqlLoaderMeta.Instance;
      
      return Result;
    }

    public override TCRAlerter.AlerterClass GetAlerterClass()
    {
      TCRAlerter.AlerterClass Result = TPgSQLAlerter.SqlAlerterMeta.Instance;
      
      return Result;
    }

    public override TDADumpProcessor.DADumpProcessorClass GetDumpProcessorClass()
    {
      TDADumpProcessor.DADumpProcessorClass Result = TCustomPgDumpProcessor.DumpProcessorMeta.Instance;
      
      return Result;
    }

    public override TCRMetaData.MetaDataFactory GetMetaDataClass()
    {
      TCRMetaData.MetaDataFactory Result = TPgSQLMetaData.MetaDataFactory.Instance;
      
      return Result;
    }

    public override TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass()
    {
      TConnectDialogService.ConnectDialogServiceClass Result = TPgConnectDialogService.ConnectDialogServiceMeta.Instance;
      
      return Result;
    }

    public override TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
    {
      TDAFieldTypeMap.FieldTypeMapFactory Result = TCustomPgFieldTypeMap.FieldTypeMapMeta.Instance;
      
      return Result;
    }

    public override TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
    {
      TUniSqlFormatter.UniSqlFormatterClass Result = TPgSqlFormatter.SqlFormatterMeta.Instance;
      
      return Result;
    }

    public override TConverterManager.ConverterManagerClass GetConverterManagerClass()
    {
      TConverterManager.ConverterManagerClass Result = TPgConverterManager.ConverterManagerFactory.Instance;
      
      return Result;
    }

    /// <summary>
    /// Must stay in step with CreateParamObject so the class reported here matches the object
    /// created there. Example: a parameter with DataType ftCursor gets
    /// TPgRefCursor.RefCursorFactory.Instance, ftOraBlob gets the large-object factory, and
    /// ftString goes to the base implementation.
    /// </summary>
    [return: TAliasType(typeof(DelphiClassRef))]
    public override DelphiClassRef GetParamObjectClass(TDAParam Param)
    {
      DelphiClassRef Result = null;
      
      switch (Param.DataType)
      {
        case TFieldType.ftCursor :
          
		 Result = TPgRefCursor.RefCursorFactory.Instance;
          break;
        case TFieldType.ftOraBlob :
          
		 Result = TPgSQLLargeObject.LargeObjectFactory.Instance;
          break;
        default :
          
		 Result = base.GetParamObjectClass(Param);
          break;
      }
      
      return Result;
    }

    /// <summary>
    /// Uses the same two DataType cases as GetParamObjectClass; a new object-backed type has to be
    /// added to both switches together.
    /// </summary>
    public override TSharedObject CreateParamObject(TDAParam Param)
    {
      TSharedObject Result = null;
      
      switch (Param.DataType)
      {
        case TFieldType.ftCursor :
          
		 Result = new TPgRefCursor();
          break;
        case TFieldType.ftOraBlob :
          
		 // Constructed with a null argument, without any value taken from Param.
		 Result = new TPgSQLLargeObject(null);
          break;
        default :
          
		 Result = base.CreateParamObject(Param);
          break;
      }
      
      return Result;
    }

    public override void SetObjectProps(object Obj, TStrings Options, bool SetAllProps)
    {
      // Only connection objects get these five fixed property values; any other Obj goes straight
      // to the base call. They are written before base.SetObjectProps runs, so if the base sets
      // any of the same ids from Options, its value is the one that remains.
      if ((Obj is TPgSQLConnection))
      {
        (Obj as TPgSQLConnection).SetProp(1005, VariantHelper.op_Implicit(false));
        (Obj as TPgSQLConnection).SetProp(1007, VariantHelper.op_Implicit(false));
        (Obj as TPgSQLConnection).SetProp(1008, VariantHelper.op_Implicit(false));
        (Obj as TPgSQLConnection).SetProp(1031, VariantHelper.op_Implicit(true));
        (Obj as TPgSQLConnection).SetProp(1006, VariantHelper.op_Implicit(true));
      }
      
      base.SetObjectProps(Obj, Options, SetAllProps);
    }

    /// <summary>
    /// Built on the first call and cached in FConnectionOptions; later calls return that same list
    /// while the field stays non-null, so the entries added here are fixed for those calls.
    /// </summary>
    public override TOptionsList GetConnectionOptions()
    {
      TOptionsList Result = null;
      
      if ((FConnectionOptions == null))
      {
        // The list is labelled with the provider name obtained through this object's metaclass,
        // which is PostgreSQL for this class.
        FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TPostgreSQLUniProvider.MetaClass).GetProviderName());
        // Each option pairs a name with a numeric property id, an array of class references and a
        // default value; ApplicationName, for example, uses id 1029 with an empty-string default.
        FConnectionOptions.Add(new TStringOption("ApplicationName", 1029, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, VariantHelper.op_Implicit(""), false, null));
        FConnectionOptions.Add(new TStringOption("Charset", 1003, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, VariantHelper.op_Implicit(""), true, null));
        // ConnectionTimeout uses id 5 and a default of 15, stored as an sbyte variant.
        FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 5, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, VariantHelper.op_Implicit((sbyte) 15), true, null));
        FConnectionOptions.Add(new TEnumeratorOption("ProtocolVersion", 1017, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, TProtocolVersion.pv30, typeof(TProtocolVersion), true));
        FConnectionOptions.Add(new TEnumeratorOption("ProtocolVersion", 1017, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, TProtocolVersion.pv30, typeof(TProtocolVersion), true));
        FConnectionOptions.Add(new TStringOption("Schema", 1001, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, VariantHelper.op_Implicit(""), true, null));
        FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1002, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, VariantHelper.op_Implicit(false), true, null));
        FConnectionOptions.Add(new TEnumeratorOption("SSLMode", 1018, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, TSSLMode.smDisable, typeof(TSSLMode), true));
        FConnectionOptions.Add(new TStringOption("SSLCACert", 1019, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, VariantHelper.op_Implicit(""), true, null));
        FConnectionOptions.Add(new TStringOption("SSLCert", 1020, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, VariantHelper.op_Implicit(""), true, null));
        FConnectionOptions.Add(new TStringOption("SSLKey", 1021, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, VariantHelper.op_Implicit(""), true, null));
        FConnectionOptions.Add(new TStringOption("SSLCipherList", 1022, new __na21253d601aa31a4612b438b[] { TPgSQLConnection.SqlConnectionClass.Instance, TPgConnectionParameters.PgConnectionParametersFactory.Instance }, VariantHelper.op_Implicit(""), true, null));
      }
      
      Result = FConnectionOptions;
      
      return Result;
    }

    /// <summary>
    /// SQL options carry only the command class. CommandTimeout, UnpreparedExecute and
    /// UseParamTypes reuse the same ids (1013, 1009, 1027) in the dataset list, where they carry
    /// the record-set class instead.
    /// </summary>
    public override TOptionsList GetSQLOptions()
    {
      TOptionsList Result = null;
      
      if ((FSQLOptions == null))
      {
        FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TPostgreSQLUniProvider.MetaClass).GetProviderName());
        FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1013, new __na21253d601aa31a4612b438b[] { TPgSQLCommand.CommandFactory.Instance }, VariantHelper.op_Implicit((sbyte) 0), false, null));
        FSQLOptions.Add(new TBooleanOption("UnpreparedExecute", 1009, new __na21253d601aa31a4612b438b[] { TPgSQLCommand.CommandFactory.Instance }, VariantHelper.op_Implicit(false), false, null));
        FSQLOptions.Add(new TBooleanOption("UseParamTypes", 1027, new __na21253d601aa31a4612b438b[] { TPgSQLCommand.CommandFactory.Instance }, VariantHelper.op_Implicit(false), false, null));
      }
      
      Result = FSQLOptions;
      
      return Result;
    }

    /// <summary>
    /// Same lazy pattern as the other lists. AutoDeleteBlob, KeySequence and SequenceMode carry the
    /// dataset service class and ids 101 to 103; the remaining ten carry the record-set class.
    /// </summary>
    public override TOptionsList GetDataSetOptions()
    {
      TOptionsList Result = null;
      
      if ((FDataSetOptions == null))
      {
        FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TPostgreSQLUniProvider.MetaClass).GetProviderName());
        FDataSetOptions.Add(new TBooleanOption("AutoDeleteBlob", 101, new __na21253d601aa31a4612b438b[] { TCustomPgDataSetService.DataSetServiceMeta.Instance }, VariantHelper.op_Implicit(true), false, null));
        FDataSetOptions.Add(new TBooleanOption("CacheBlobs", 1011, new __na21253d601aa31a4612b438b[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(true), false, null));
        FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1013, new __na21253d601aa31a4612b438b[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit((sbyte) 0), false, null));
        FDataSetOptions.Add(new TBooleanOption("DeferredBlobRead", 1012, new __na21253d601aa31a4612b438b[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new __na21253d601aa31a4612b438b[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(true), false, null));
        FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new __na21253d601aa31a4612b438b[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(true), false, null));
        FDataSetOptions.Add(new TStringOption("KeySequence", 102, new __na21253d601aa31a4612b438b[] { TCustomPgDataSetService.DataSetServiceMeta.Instance }, VariantHelper.op_Implicit(""), false, null));
        FDataSetOptions.Add(new TBooleanOption("OIDAsInt", 1010, new __na21253d601aa31a4612b438b[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TEnumeratorOption("SequenceMode", 103, new __na21253d601aa31a4612b438b[] { TCustomPgDataSetService.DataSetServiceMeta.Instance }, _TSequenceMode._smPost, typeof(_TSequenceMode), false));
        FDataSetOptions.Add(new TBooleanOption("UnknownAsString", 1015, new __na21253d601aa31a4612b438b[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TBooleanOption("UnpreparedExecute", 1009, new __na21253d601aa31a4612b438b[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TBooleanOption("UseParamTypes", 1027, new __na21253d601aa31a4612b438b[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TBooleanOption("CursorWithHold", 1028, new __na21253d601aa31a4612b438b[] { TPgSQLRecordSet.PgSQLRecordSetClass.Instance }, VariantHelper.op_Implicit(false), false, null));
      }
      
      Result = FDataSetOptions;
      
      return Result;
    }

    /// <summary>
    /// The script list is created empty; no options are added to it in this method.
    /// </summary>
    public override TOptionsList GetScriptOptions()
    {
      if ((FScriptOptions == null))
      {
        FScriptOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TPostgreSQLUniProvider.MetaClass).GetProviderName());
      }
      
      TOptionsList Result = FScriptOptions;
      
      return Result;
    }

    /// <summary>
    /// TextMode defaults to false and BufferSize to 8192. The 8192 is passed as a short because the
    /// sbyte used for 15 and 0 elsewhere cannot hold it.
    /// </summary>
    public override TOptionsList GetLoaderOptions()
    {
      TOptionsList Result = null;
      
      if ((FLoaderOptions == null))
      {
        FLoaderOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TPostgreSQLUniProvider.MetaClass).GetProviderName());
        FLoaderOptions.Add(new TBooleanOption("TextMode", 1026, new __na21253d601aa31a4612b438b[] { TPgSQLLoader.SqlLoaderMeta.Instance }, VariantHelper.op_Implicit(false), false, null));
        FLoaderOptions.Add(new TIntegerOption("BufferSize", 1025, new __na21253d601aa31a4612b438b[] { TPgSQLLoader.SqlLoaderMeta.Instance }, VariantHelper.op_Implicit((short) 8192), false, null));
      }
      
      Result = FLoaderOptions;
      
      return Result;
    }

    /// <summary>
    /// Static form of a class method where Self is the provider metaclass; it returns the TCP
    /// socket under an open connection's Pg protocol layer.
    /// </summary>
    [TMethod(4)]
    public static IntPtr GetSocket(TPostgreSQLUniProvider.MetaClass Self, TCustomDAConnection Connection)
    {
      // The connection must already be connected; otherwise the helper below is called with an
      // assertion-failure message.
      if (!Connection.Connected)
      {
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\UniProvider\\PostgreSQLUniPro" +
            "vider.pas", 327);
      }
      
      // Both are direct casts: if the underlying connection is not a TPgSQLConnection, or its
      // transport is not a TCRVioTcp, an InvalidCastException is thrown instead of a socket being
      // returned.
      TPgSQLConnection FPgSQLConnection = (TPgSQLConnection) TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection);
      IntPtr Result = ((TCRVioTcp) FPgSQLConnection.GetProtocol().FNet.FVio).GetSocket();
      
      return Result;
    }

    /// <summary>
    /// Forces the PostgreSQLUniProvider unit's static initialization to run before this class is
    /// used.
    /// </summary>
    static TPostgreSQLUniProvider()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Units.PostgreSQLUniProvider).TypeHandle);
    }

    public TPostgreSQLUniProvider(global::System.ComponentModel.Component AOwner) : 
      base(AOwner)
    {
    }

    public TPostgreSQLUniProvider()
    {
    }
    
    #region Nested Types
    
    [ComVisible(false)]
    [global::System.CLSCompliant(false)]
    public partial class MetaClass : TUniProvider.UniProviderClass
    {
      /// <summary>
      /// Hides the base UniProviderClass.Instance, so code reading that field through the base type
      /// gets the generic metaclass, not this one.
      /// </summary>
      public static new MetaClass Instance;

      /// <summary>
      /// Records the provider type handle and links the base provider metaclass as parent; reading
      /// the parent's Instance first runs that type's static initialization if it has not run yet.
      /// </summary>
      public MetaClass()
      {
        FInstanceTypeHandle = typeof(TPostgreSQLUniProvider).TypeHandle;
        FClassParent = TUniProvider.UniProviderClass.Instance;
      }

      static MetaClass()
      {
        // Instance is assigned before the provider class's static constructor is forced, so code
        // reached from that constructor already finds it set.
        Instance = new TPostgreSQLUniProvider.MetaClass();
        RuntimeHelpers.RunClassConstructor(typeof(TPostgreSQLUniProvider).TypeHandle);
      }

      public override string GetProviderName()
      {
        string Result = "PostgreSQL";
        
        return Result;
      }

      /// <summary>
      /// Both overloads return a new provider on every call, one with an owner component and one
      /// without.
      /// </summary>
      public override object CreateInstance(global::System.ComponentModel.Component AOwner)
      {
        object Result = new TPostgreSQLUniProvider(AOwner);
        
        return Result;
      }

      public override object CreateInstance()
      {
        object Result = new TPostgreSQLUniProvider();
        
        return Result;
      }
    }
    
    #endregion
  }
}
