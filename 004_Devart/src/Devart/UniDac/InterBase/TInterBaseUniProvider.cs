/*
 * Plugs the InterBase family of servers into the unified provider framework, backed by the IbDac
 * implementation classes. The nested MetaClass works as a class reference. It builds provider
 * instances and supplies the name "InterBase", which labels every option list. The provider
 * answers capability questions with fixed values and maps each framework role, such as connection,
 * command, record set or loader, to an IbDac class. Option lists for connections, SQL, datasets,
 * scripts, loaders and transactions are built on first request and then cached. Each option names
 * the classes it applies to, and two AutoCommit options push assigned values through callbacks
 * defined here.
 */
using Borland.Delphi;
using System.ComponentModel;
using Borland.Vcl;

using Devart.Dac;

namespace Devart.UniDac.InterBase
{
  [Borland.Delphi.TUnitName("Devart.UniDac.InterBase.InterBaseUniProvider")]
  public partial class TInterBaseUniProvider : Devart.UniDac.TUniProvider
  {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaClass : Devart.UniDac.TUniProvider.UniProviderClass
    {
      /// <summary>
      /// Singleton class reference created by the static constructor below. The provider's own
      /// methods reach it through GetMetaFromObject, so they see this same object.
      /// </summary>
      public static new MetaClass Instance;

      /// <summary>
      /// Binds the class reference to the provider type. It also links it to the base provider's
      /// class reference as its parent.
      /// </summary>
      public MetaClass()
      {
        FInstanceTypeHandle = typeof(Devart.UniDac.InterBase.TInterBaseUniProvider).TypeHandle;
        FClassParent = Devart.UniDac.TUniProvider.UniProviderClass.Instance;
      }
      /// <summary>
      /// Instance is assigned before the provider's class constructor is forced to run. Anything
      /// that constructor reads through MetaClass.Instance therefore already finds it set.
      /// </summary>
      static MetaClass()
      {
        Instance = new Devart.UniDac.InterBase.TInterBaseUniProvider.MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.InterBase.TInterBaseUniProvider).TypeHandle);
      }
      /// <summary>
      /// Creates a provider owned by AOwner, passing the owner on to the component constructor at
      /// the end of the file.
      /// </summary>
      public override object CreateInstance(System.ComponentModel.Component AOwner)
      {
        object Result = new Devart.UniDac.InterBase.TInterBaseUniProvider(AOwner);
        return Result;
      }
      /// <summary>
      /// Creates an unowned provider through the parameterless constructor.
      /// </summary>
      public override object CreateInstance()
      {
        object Result = new Devart.UniDac.InterBase.TInterBaseUniProvider();
        return Result;
      }
      /// <summary>
      /// Returns the name passed to each TOptionsList built in the Get...Options methods below.
      /// </summary>
      public override string GetProviderName()
      {
        string Result = "InterBase";
        return Result;
      }
    }


    /// <summary>
    /// Callback attached to the loader AutoCommit option in GetLoaderOptions. Any target that is
    /// not a TUniLoader, including null, is silently ignored. Convert.ToBoolean turns a null Value
    /// into false, accepts the strings "True" and "False" in any case, and throws FormatException
    /// for other strings such as "yes".
    /// </summary>
    internal void OnAssignLoaderAutoCommit(object InternalObject, [Variant] object Value)
    {
      if (InternalObject != null && InternalObject is Devart.UniDac.TUniLoader)
        Devart.Dac.TDALoaderUtils.SetAutoCommit(Devart.Dac.TDALoaderUtils.bhe.Instance, InternalObject as Devart.UniDac.TUniLoader, System.Convert.ToBoolean(Value));
    }
    /// <summary>
    /// SQL counterpart of the loader callback, attached to the AutoCommit option in GetSQLOptions.
    /// It only acts on TUniSQL targets and applies the value through the Ibc utilities factory.
    /// </summary>
    internal void OnAssignSQLAutoCommit(object InternalObject, [Variant] object Value)
    {
      if (InternalObject != null && InternalObject is Devart.UniDac.TUniSQL)
        Devart.Dac.TDBAccessUtils.SetAutoCommit(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, InternalObject as Devart.UniDac.TUniSQL, System.Convert.ToBoolean(Value));
    }
    /// <summary>
    /// Fixed answer: this provider supports a database setting.
    /// </summary>
    public override bool IsDatabaseSupported()
    {
      bool Result = true;
      return Result;
    }
    /// <summary>
    /// Fixed answer: datasets of this provider need a transaction object.
    /// </summary>
    public override bool IsDataSetNeedTransaction()
    {
      bool Result = true;
      return Result;
    }
    /// <summary>
    /// Fixed answer: parameters that are both input and output are reported as unsupported.
    /// </summary>
    public override bool IsInOutParamSupported()
    {
      bool Result = false;
      return Result;
    }
    /// <summary>
    /// Fixed answer: stored procedure calls must be rebuilt.
    /// </summary>
    public override bool NeedRecreateProcCall()
    {
      bool Result = true;
      return Result;
    }
    /// <summary>
    /// Supplies the InterBase SQL parser class to the unified layer.
    /// </summary>
    public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
    {
      Devart.Dac.TSQLParser.SqlParserClass Result = Devart.IbDac.TIBCParser.ParserClassInfo.Default2;
      return Result;
    }
    /// <summary>
    /// This method and the Get...Class overrides down to GetConverterManagerClass each return a
    /// fixed IbDac class reference. Changing one swaps the implementation for that role alone.
    /// </summary>
    public override Devart.Dac.TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
    {
      Devart.Dac.TCRConnectionParameters.ConnectionParametersClass Result = Devart.IbDac.TIBCConnectionParameters.TIBCConnectionParametersMeta.Instance;
      return Result;
    }
    public override Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
    {
      Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass Result = Devart.IbDac.TIBCConnectionPoolManager.ConnectionPoolManagerClassInfo.Instance;
      return Result;
    }
    public override Devart.Dac.TCRConnection.ConnectionClass GetConnectionClass()
    {
      Devart.Dac.TCRConnection.ConnectionClass Result = Devart.IbDac.TGDSConnection.ConnectionClassInfo.Instance;
      return Result;
    }
    public override Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory GetServerEnumeratorClass()
    {
      Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory Result = Devart.IbDac.TIBCServerEnumerator.ServerEnumeratorClassInfo.Prototype;
      return Result;
    }
    public override Devart.Dac.TCRTransaction.TransactionClass GetTransactionClass()
    {
      Devart.Dac.TCRTransaction.TransactionClass Result = Devart.IbDac.TGDSTransaction.TransactionClassInfo.Instance;
      return Result;
    }
    public override Devart.Dac.TCRCommand.CommandClass GetCommandClass()
    {
      Devart.Dac.TCRCommand.CommandClass Result = Devart.IbDac.TGDSCommand.CommandClassInfo.Instance;
      return Result;
    }
    public override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass()
    {
      Devart.Dac.TCRRecordSet.RecordSetClass Result = Devart.IbDac.TGDSRecordSet.GDSRecordSetClass.Instance;
      return Result;
    }
    public override Devart.Dac.TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
    {
      Devart.Dac.TDADataSetService.DataSetServiceFactory Result = Devart.IbDac.TCustomIBCDataSetService.DataSetServiceClassInfo.Instance;
      return Result;
    }
    /// <summary>
    /// Unlike its neighbours, the script processor comes from this namespace's
    /// TUniIBCScriptProcessor rather than from an IbDac class.
    /// </summary>
    public override Devart.Dac.TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass()
    {
      Devart.Dac.TDAScriptProcessor.ScriptProcessorClass Result = Devart.UniDac.InterBase.TUniIBCScriptProcessor.bhj._instance;
      return Result;
    }
    public override Devart.Dac.TCRLoader.CRLoaderClass GetLoaderClass()
    {
      Devart.Dac.TCRLoader.CRLoaderClass Result = Devart.IbDac.TGDSLoader.LoaderClassInfo._instance;
      return Result;
    }
    public override Devart.Dac.TCRAlerter.AlerterClass GetAlerterClass()
    {
      Devart.Dac.TCRAlerter.AlerterClass Result = Devart.IbDac.TGDSAlerter.AlerterClassInfo.Instance;
      return Result;
    }
    public override Devart.Dac.TDADumpProcessor.DADumpProcessorClass GetDumpProcessorClass()
    {
      Devart.Dac.TDADumpProcessor.DADumpProcessorClass Result = Devart.IbDac.TCustomIBCDumpProcessor.DumpProcessorClassInfo._instance;
      return Result;
    }
    public override Devart.Dac.TCRMetaData.MetaDataFactory GetMetaDataClass()
    {
      Devart.Dac.TCRMetaData.MetaDataFactory Result = Devart.IbDac.TGDSMetaData.GdsMetaDataClassInfo.Prototype;
      return Result;
    }
    /// <summary>
    /// The connect dialog service and the SQL formatter below are resolved through the using
    /// directives rather than fully qualified names.
    /// </summary>
    public override TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass()
    {
      TConnectDialogService.ConnectDialogServiceClass Result = TIBCConnectDialogService.IbcConnectDialogServiceClassInfo.Instance;
      return Result;
    }
    public override Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
    {
      Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory Result = Devart.IbDac.TCustomIBCFieldTypeMap.CustomIbcFieldTypeMapClassInfo.Instance;
      return Result;
    }
    public override TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
    {
      TUniSqlFormatter.UniSqlFormatterClass Result = TIBCSqlFormatter.IbcSqlFormatterClassInfo.Instance;
      return Result;
    }
    public override Devart.Dac.TConverterManager.ConverterManagerClass GetConverterManagerClass()
    {
      Devart.Dac.TConverterManager.ConverterManagerClass Result = Devart.IbDac.TIBCConverterManager.ConverterManagerClassInfo.Instance;
      return Result;
    }
    /// <summary>
    /// The six blob and memo field types, including the two Oracle blob and clob types, map to the
    /// IbDac blob class. For example, an ftMemo parameter yields TIBCBlob, while an ftInteger
    /// parameter falls through to the base provider. The case list must match CreateParamObject, so
    /// each parameter's class agrees with the object created for it.
    /// </summary>
    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.DelphiClassRef))]
    public override Borland.Delphi.DelphiClassRef GetParamObjectClass(Devart.Dac.TDAParam Param)
    {
      Borland.Delphi.DelphiClassRef Result;
      switch (Param.DataType)
      {
        case Borland.Vcl.TFieldType.ftBlob:
        case Borland.Vcl.TFieldType.ftMemo:
        case Borland.Vcl.TFieldType.ftGraphic:
        case Borland.Vcl.TFieldType.ftFmtMemo:
        case Borland.Vcl.TFieldType.ftOraBlob:
        case Borland.Vcl.TFieldType.ftOraClob:
          Result = Devart.IbDac.TIBCBlob.BlobClassInfo.Instance;
          break;

        default:
          Result = base.GetParamObjectClass(Param);
          break;
      }
      return Result;
    }
    /// <summary>
    /// Blob-like parameters get a new IbDac blob built with null arguments. Its IsUnicode flag is
    /// copied from the parameter's existing blob reference, so a Unicode memo parameter stays
    /// Unicode. Every other type is built by the base provider.
    /// </summary>
    public override Devart.Dac.TSharedObject CreateParamObject(Devart.Dac.TDAParam Param)
    {
      Devart.Dac.TSharedObject Result;
      switch (Param.DataType)
      {
        case Borland.Vcl.TFieldType.ftBlob:
        case Borland.Vcl.TFieldType.ftMemo:
        case Borland.Vcl.TFieldType.ftGraphic:
        case Borland.Vcl.TFieldType.ftFmtMemo:
        case Borland.Vcl.TFieldType.ftOraBlob:
        case Borland.Vcl.TFieldType.ftOraClob:
          Result = new Devart.IbDac.TIBCBlob(null, null);
          (Result as Devart.IbDac.TIBCBlob).IsUnicode = Param.AsBlobRef.IsUnicode;
          break;

        default:
          Result = base.CreateParamObject(Param);
          break;
      }
      return Result;
    }
    /// <summary>
    /// Builds the connection option list on the first call and stores it in FConnectionOptions.
    /// Every later call returns that same list.
    /// </summary>
    public override TOptionsList GetConnectionOptions()
    {
      TOptionsList Result;
      if (FConnectionOptions == null)
      {
        FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as Devart.UniDac.InterBase.TInterBaseUniProvider.MetaClass).GetProviderName());
        // In each option, the third argument lists the classes the option applies to. Integer,
        // string and boolean options take their default value fourth and an assignment callback
        // last. CharLength, with default 0, and ClientLibrary apply only to the connection class.
        // The other connection options also apply to the connection-parameters class.
        FConnectionOptions.Add(new TIntegerOption("CharLength", 1006, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSConnection.ConnectionClassInfo.Instance }, 0, false, null));
        FConnectionOptions.Add(new TStringOption("Charset", 1001, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSConnection.ConnectionClassInfo.Instance, Devart.IbDac.TIBCConnectionParameters.TIBCConnectionParametersMeta.Instance }, "", true, null));
        FConnectionOptions.Add(new TStringOption("Role", 1003, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSConnection.ConnectionClassInfo.Instance, Devart.IbDac.TIBCConnectionParameters.TIBCConnectionParametersMeta.Instance }, "", true, null));
        FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1002, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSConnection.ConnectionClassInfo.Instance, Devart.IbDac.TIBCConnectionParameters.TIBCConnectionParametersMeta.Instance }, false, true, null));
        // The SQL dialect defaults to 3.
        FConnectionOptions.Add(new TIntegerOption("SQLDialect", 1005, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSConnection.ConnectionClassInfo.Instance, Devart.IbDac.TIBCConnectionParameters.TIBCConnectionParametersMeta.Instance }, 3, false, null));
        FConnectionOptions.Add(new TStringOption("ClientLibrary", 1022, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSConnection.ConnectionClassInfo.Instance }, "", true, null));
        // Protocol is an enumerator option whose values come from the _TIBCProtocol type. It
        // defaults to TCP.
        FConnectionOptions.Add(new TEnumeratorOption("Protocol", 1024, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSConnection.ConnectionClassInfo.Instance, Devart.IbDac.TIBCConnectionParameters.TIBCConnectionParametersMeta.Instance }, Devart.Dac.IbDacProvider._TIBCProtocol._TCP, typeof(Devart.Dac.IbDacProvider._TIBCProtocol), true));
        FConnectionOptions.Add(new TBooleanOption("TrustedAuthentication", 1034, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSConnection.ConnectionClassInfo.Instance, Devart.IbDac.TIBCConnectionParameters.TIBCConnectionParametersMeta.Instance }, false, true, null));
      }
      Result = FConnectionOptions;
      return Result;
    }
    /// <summary>
    /// Same lazy caching as GetConnectionOptions, stored in FSQLOptions.
    /// </summary>
    public override TOptionsList GetSQLOptions()
    {
      TOptionsList Result;
      if (FSQLOptions == null)
      {
        FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as Devart.UniDac.InterBase.TInterBaseUniProvider.MetaClass).GetProviderName());
        // DescribeParams targets the command class. AutoCommit targets TUniSQL, defaults to false
        // and routes assigned values through OnAssignSQLAutoCommit.
        FSQLOptions.Add(new TBooleanOption("DescribeParams", 54, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSCommand.CommandClassInfo.Instance }, false, false, null));
        FSQLOptions.Add(new TBooleanOption("AutoCommit", 6, new Borland.Delphi.TClass[] { Devart.UniDac.TUniSQL.UniSqlFactory.Instance }, false, false, new TOnAssignValue(OnAssignSQLAutoCommit)));
      }
      Result = FSQLOptions;
      return Result;
    }
    /// <summary>
    /// Dataset options are cached in FDataSetOptions. Each one targets the record set, command or
    /// dataset service class.
    /// </summary>
    public override TOptionsList GetDataSetOptions()
    {
      TOptionsList Result;
      if (FDataSetOptions == null)
      {
        FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as Devart.UniDac.InterBase.TInterBaseUniProvider.MetaClass).GetProviderName());
        FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSRecordSet.GDSRecordSetClass.Instance }, false, false, null));
        FDataSetOptions.Add(new TBooleanOption("AutoClose", 1009, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSRecordSet.GDSRecordSetClass.Instance }, false, false, null));
        FDataSetOptions.Add(new TBooleanOption("FieldsAsString", 50, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSRecordSet.GDSRecordSetClass.Instance }, false, false, null));
        FDataSetOptions.Add(new TBooleanOption("DeferredBlobRead", 1015, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSRecordSet.GDSRecordSetClass.Instance }, false, false, null));
        // The blob and array caching options target the command class, not the record set.
        // CacheBlobs and CacheArrays default to true, while StreamedBlobs defaults to false.
        FDataSetOptions.Add(new TBooleanOption("CacheBlobs", 1017, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSCommand.CommandClassInfo.Instance }, true, false, null));
        FDataSetOptions.Add(new TBooleanOption("StreamedBlobs", 1016, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSCommand.CommandClassInfo.Instance }, false, false, null));
        FDataSetOptions.Add(new TBooleanOption("ComplexArrayFields", 1018, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSRecordSet.GDSRecordSetClass.Instance }, true, false, null));
        FDataSetOptions.Add(new TBooleanOption("DeferredArrayRead", 1020, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSRecordSet.GDSRecordSetClass.Instance }, true, false, null));
        FDataSetOptions.Add(new TBooleanOption("CacheArrays", 1019, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSCommand.CommandClassInfo.Instance }, true, false, null));
        // KeyGenerator, GeneratorMode and GeneratorStep target the dataset service class.
        // GeneratorMode takes its values from _TGeneratorMode and defaults to _gmPost.
        // GeneratorStep defaults to 1.
        FDataSetOptions.Add(new TStringOption("KeyGenerator", 101, new Borland.Delphi.TClass[] { Devart.IbDac.TCustomIBCDataSetService.DataSetServiceClassInfo.Instance }, "", false, null));
        FDataSetOptions.Add(new TEnumeratorOption("GeneratorMode", 102, new Borland.Delphi.TClass[] { Devart.IbDac.TCustomIBCDataSetService.DataSetServiceClassInfo.Instance }, Devart.IbDac._TGeneratorMode._gmPost, typeof(Devart.IbDac._TGeneratorMode), false));
        FDataSetOptions.Add(new TStringOption("GeneratorStep", 103, new Borland.Delphi.TClass[] { Devart.IbDac.TCustomIBCDataSetService.DataSetServiceClassInfo.Instance }, 1, false, null));
        FDataSetOptions.Add(new TBooleanOption("BooleanDomainFields", 1021, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSRecordSet.GDSRecordSetClass.Instance }, true, false, null));
        // The name DescribeParams also appears in the SQL list. Each TOptionsList is separate, so
        // the two entries do not collide.
        FDataSetOptions.Add(new TBooleanOption("DescribeParams", 54, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSCommand.CommandClassInfo.Instance }, false, false, null));
        FDataSetOptions.Add(new TBooleanOption("SetDomainNames", 1032, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSRecordSet.GDSRecordSetClass.Instance }, false, false, null));
        // The dataset AutoCommit option targets the dataset service and defaults to true, with no
        // callback. This differs from the SQL option, which defaults to false and uses a callback.
        FDataSetOptions.Add(new TBooleanOption("AutoCommit", 6, new Borland.Delphi.TClass[] { Devart.IbDac.TCustomIBCDataSetService.DataSetServiceClassInfo.Instance }, true, false, null));
      }
      Result = FDataSetOptions;
      return Result;
    }
    /// <summary>
    /// Script options are cached in FScriptOptions. AutoDDL defaults to true and targets the IbDac
    /// script processor class, not the class returned by GetScriptProcessorClass.
    /// </summary>
    public override TOptionsList GetScriptOptions()
    {
      TOptionsList Result;
      if (FScriptOptions == null)
      {
        FScriptOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as Devart.UniDac.InterBase.TInterBaseUniProvider.MetaClass).GetProviderName());
        FScriptOptions.Add(new TBooleanOption("AutoDDL", 101, new Borland.Delphi.TClass[] { Devart.IbDac.TCustomIBCScriptProcessor.ScriptProcessorClassInfo._instance }, true, false, null));
      }
      Result = FScriptOptions;
      return Result;
    }
    /// <summary>
    /// Loader options are cached in FLoaderOptions.
    /// </summary>
    public override TOptionsList GetLoaderOptions()
    {
      TOptionsList Result;
      if (FLoaderOptions == null)
      {
        FLoaderOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as Devart.UniDac.InterBase.TInterBaseUniProvider.MetaClass).GetProviderName());
        // InsertMode takes its values from _TIBCInsertMode and defaults to _imInsert. RowsPerBatch
        // defaults to 50.
        FLoaderOptions.Add(new TEnumeratorOption("InsertMode", 1030, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSLoader.LoaderClassInfo._instance }, Devart.IbDac._TIBCInsertMode._imInsert, typeof(Devart.IbDac._TIBCInsertMode), false));
        FLoaderOptions.Add(new TIntegerOption("RowsPerBatch", 1031, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSLoader.LoaderClassInfo._instance }, 50, false, null));
        // AutoCommit targets the TUniLoader class image, defaults to true and is applied through
        // OnAssignLoaderAutoCommit.
        FLoaderOptions.Add(new TBooleanOption("AutoCommit", 6, new Borland.Delphi.TClass[] { Devart.UniDac.TUniLoader.__ClassType.ClassImage }, true, false, new TOnAssignValue(OnAssignLoaderAutoCommit)));
      }
      Result = FLoaderOptions;
      return Result;
    }
    /// <summary>
    /// Transaction options are cached in FTransactionOptions. The single Params option targets the
    /// IbDac transaction class and defaults to an empty string.
    /// </summary>
    public override TOptionsList GetTransactionOptions()
    {
      TOptionsList Result;
      if (FTransactionOptions == null)
      {
        FTransactionOptions = new TOptionsList((Borland.Delphi.Units.System.GetMetaFromObject(this) as Devart.UniDac.InterBase.TInterBaseUniProvider.MetaClass).GetProviderName());
        FTransactionOptions.Add(new TStringOption("Params", 1033, new Borland.Delphi.TClass[] { Devart.IbDac.TGDSTransaction.TransactionClassInfo.Instance }, "", false, null));
      }
      Result = FTransactionOptions;
      return Result;
    }
    /// <summary>
    /// Forces the InterBaseUniProvider unit class's constructor to run, so its initialization has
    /// happened before this provider type is used.
    /// </summary>
    static TInterBaseUniProvider()
    { 
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.InterBase.Units.InterBaseUniProvider).TypeHandle);
    }
    /// <summary>
    /// Passes the owner to the base provider. CreateInstance(AOwner) uses this constructor.
    /// </summary>
    public TInterBaseUniProvider(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
    }
    /// <summary>
    /// Constructor used by the parameterless CreateInstance.
    /// </summary>
    public TInterBaseUniProvider()
    {
    }
  }
}
