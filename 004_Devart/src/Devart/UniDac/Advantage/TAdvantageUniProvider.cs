/*
 * Builds a unified-access provider on top of the ODBC provider that plugs in the ADSDac
 * connection, command, record set, script processor, loader, pool manager and parameters
 * factories. It reports pooling as on and supplies its own pool manager and connection-parameters
 * class. Two connection options are bound to both the connection factory and the parameters class.
 * Option lists are built lazily and cached per provider instance, and the nested factory names
 * them and creates providers.
 */
using System;
using Devart.Dac;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Devart.ADSDac;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace Devart.UniDac.Advantage
{
  [TUnitName("Devart.UniDac.Advantage.AdvantageUniProvider")]
  public partial class TAdvantageUniProvider : Devart.UniDac.ODBC.TODBCUniProvider
  {
    public override bool IsServerSupported()
    {
      return false;
    }

    public override bool IsDatabaseSupported()
    {
      return true;
    }

    public override bool IsPortSupported()
    {
      return false;
    }

    public override bool IsInOutParamSupported()
    {
      return false;
    }

    /// <summary>
    /// Pooling is reported as supported, which pairs with the provider-specific pool manager and
    /// parameters class returned next.
    /// </summary>
    public override bool IsPoolingSupported()
    {
      return true;
    }

    public override TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
    {
      // The parameters class is reached through Instance2, the same reference that the connection
      // option lists below bind their options to.
      return Devart.ADSDac.TADSConnectionParameters.ADSConnectionParametersClass.Instance2;
    }

    public override TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
    {
      return Devart.ADSDac.TADSConnectionPoolManager.ConnectionPoolManagerFactory.Instance;
    }

    public override Devart.Dac.TCRConnection.ConnectionClass GetConnectionClass()
    {
      return Devart.ADSDac.TADSConnection.ConnectionFactory.Instance;
    }

    public override Devart.Dac.TCRCommand.CommandClass GetCommandClass()
    {
      return Devart.ADSDac.TADSCommand.CommandFactory.Instance;
    }

    public override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass()
    {
      return Devart.ADSDac.TADSRecordSet.RecordSetFactory.Instance;
    }

    public override Devart.Dac.TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
    {
      return Devart.ADSDac.TCustomADSDataSetService.DataSetServiceFactory.Instance;
    }

    /// <summary>
    /// Of the two providers here, only this one overrides the script-processor getter; the Access
    /// provider leaves it to its base class.
    /// </summary>
    public override Devart.Dac.TDAScriptProcessor.ScriptProcessorClass GetScriptProcessorClass()
    {
      return Devart.ADSDac.TADSScriptProcessor.ScriptProcessorFactory.Instance;
    }

    public override Devart.Dac.TCRLoader.CRLoaderClass GetLoaderClass()
    {
      return Devart.ADSDac.TADSLoader.LoaderFactory.Instance;
    }

    public override TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass()
    {
      return TADSConnectDialogService.ConnectDialogServiceFactory.Instance;
    }

    public override TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
    {
      return TADSFormatter.FormatterFactory.Instance;
    }

    public override Devart.Dac.TConverterManager.ConverterManagerClass GetConverterManagerClass()
    {
      return Devart.ADSDac.TADSConverterManager.ADSConverterManagerMeta.Instance;
    }

    public override TOptionsList GetConnectionOptions()
    {
      // Built on the first call and reused on later calls for this provider instance.
      if (FConnectionOptions == null)
      {
        FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TAdvantageUniProvider.AdvantageProviderFactory).GetProviderName());
        // ConnectionTimeout (default 15) and ServerTypes list both the connection factory and the
        // parameters class, so they are bound to each; UseUnicode is bound to the connection only.
        FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new DelphiClassRef[2] { Devart.ADSDac.TADSConnection.ConnectionFactory.Instance, Devart.ADSDac.TADSConnectionParameters.ADSConnectionParametersClass.Instance2 }, VariantHelper.op_Implicit((sbyte)15)));
        FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new DelphiClassRef[1] { Devart.ADSDac.TADSConnection.ConnectionFactory.Instance }, VariantHelper.op_Implicit(false)));
        // ServerTypes defaults to the comma-separated string "ADS,AIS" and is held as one string
        // option; nothing here splits it.
        FConnectionOptions.Add(new TStringOption("ServerTypes", 2001, new DelphiClassRef[2] { Devart.ADSDac.TADSConnection.ConnectionFactory.Instance, Devart.ADSDac.TADSConnectionParameters.ADSConnectionParametersClass.Instance2 }, VariantHelper.op_Implicit("ADS,AIS")));
      }
      return FConnectionOptions;
    }

    public override TOptionsList GetSQLOptions()
    {
      if (FSQLOptions == null)
      {
        FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TAdvantageUniProvider.AdvantageProviderFactory).GetProviderName());
        // CommandTimeout defaults to 0 and is bound to the command factory; the data-set list
        // repeats it for the record-set factory.
        FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[1] { Devart.ADSDac.TADSCommand.CommandFactory.Instance }, VariantHelper.op_Implicit((sbyte)0)));
      }
      return FSQLOptions;
    }

    public override TOptionsList GetDataSetOptions()
    {
      if (FDataSetOptions == null)
      {
        FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TAdvantageUniProvider.AdvantageProviderFactory).GetProviderName());
        FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[1] { Devart.ADSDac.TADSRecordSet.RecordSetFactory.Instance }, VariantHelper.op_Implicit((sbyte)0)));
        FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new DelphiClassRef[1] { Devart.ADSDac.TADSRecordSet.RecordSetFactory.Instance }, VariantHelper.op_Implicit(true)));
        // FetchAll defaults to false here, whereas the Access provider defaults it to true;
        // ExtendedFieldsInfo is true in both.
        FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new DelphiClassRef[1] { Devart.ADSDac.TADSRecordSet.RecordSetFactory.Instance }, VariantHelper.op_Implicit(false)));
      }
      return FDataSetOptions;
    }

    static TAdvantageUniProvider()
    {
      // Forces the provider unit's class constructor before this type is used.
      RuntimeHelpers.RunClassConstructor(typeof(global::Devart.UniDac.Advantage.Units.AdvantageUniProvider).TypeHandle);
    }

    public TAdvantageUniProvider(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
    }

    public TAdvantageUniProvider()
      : base()
    {
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class AdvantageProviderFactory : Devart.UniDac.ODBC.TODBCUniProvider.ODBCProviderClass
    {
      public static AdvantageProviderFactory Instance;

      public AdvantageProviderFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TAdvantageUniProvider).TypeHandle;
        // Its parent class reference is the ODBC factory's shared instance.
        FClassParent = Devart.UniDac.ODBC.TODBCUniProvider.ODBCProviderClass.SharedInstance;
      }

      static AdvantageProviderFactory()
      {
        // Instance is set before the provider's class constructor is forced, so code running in
        // that chain can already read AdvantageProviderFactory.Instance.
        Instance = new TAdvantageUniProvider.AdvantageProviderFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TAdvantageUniProvider).TypeHandle);
      }

      public override string GetProviderName()
      {
        // This name labels every option list this provider builds.
        return "Advantage";
      }

      public override object CreateInstance(System.ComponentModel.Component AOwner)
      {
        return new TAdvantageUniProvider(AOwner);
      }

      public override object CreateInstance()
      {
        return new TAdvantageUniProvider();
      }
    }
  }
}
