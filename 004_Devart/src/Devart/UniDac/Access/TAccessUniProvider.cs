/*
 * Builds a unified-access provider on top of the ODBC provider. It reports which connection
 * features apply and names the concrete connection, command, record set, loader, data-set service,
 * dialog, formatter and converter-manager factories. Each class getter returns a shared static
 * Instance rather than a new object. Option lists for connections, SQL commands and data sets are
 * built lazily and cached per provider instance. The nested factory supplies the name those lists
 * carry and creates providers with or without an owner.
 */
using System;
using Devart.Dac;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Devart.AccessDac;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace Devart.UniDac.Access
{
  [TUnitName("Devart.UniDac.Access.AccessUniProvider")]
  public partial class TAccessUniProvider : Devart.UniDac.ODBC.TODBCUniProvider
  {
    /// <summary>
    /// Server, port, in/out parameters and pooling are all reported as unsupported; among these
    /// flags only IsDatabaseSupported returns true.
    /// </summary>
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

    public override bool IsPoolingSupported()
    {
      return false;
    }

    public override TCRConnectionParameters.ConnectionParametersClass GetConnectionParametersClass()
    {
      // Uses the generic base parameters and pool-manager classes rather than provider-specific
      // ones, in line with pooling being reported as unsupported above.
      return Devart.Dac.TCRConnectionParameters.ConnectionParametersClass.Instance;
    }

    public override TCRConnectionPoolManager.ConnectionPoolManagerClass GetConnectionPoolingManagerClass()
    {
      return Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance;
    }

    public override Devart.Dac.TCRConnection.ConnectionClass GetConnectionClass()
    {
      return Devart.AccessDac.TAccessConnection.AccessConnectionFactory.Instance;
    }

    public override Devart.Dac.TCRCommand.CommandClass GetCommandClass()
    {
      return Devart.AccessDac.TAccessCommand.AccessCommandFactory.Instance;
    }

    public override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass()
    {
      return Devart.AccessDac.TAccessRecordSet.AccessRecordSetFactory.Instance;
    }

    public override Devart.Dac.TDADataSetService.DataSetServiceFactory GetDataSetServiceClass()
    {
      return Devart.AccessDac.TCustomAccessDataSetService.AccessDataSetServiceFactory.Instance;
    }

    public override Devart.Dac.TCRLoader.CRLoaderClass GetLoaderClass()
    {
      return Devart.AccessDac.TAccessLoader.AccessLoaderFactory.Instance;
    }

    public override TConnectDialogService.ConnectDialogServiceClass GetConnectDialogServiceClass()
    {
      return TAccessConnectDialogService.AccessConnectDialogServiceFactory.Instance;
    }

    public override TUniSqlFormatter.UniSqlFormatterClass GetSqlFormatterClass()
    {
      return TAccessFormatter.AccessFormatterFactory.Instance;
    }

    public override Devart.Dac.TConverterManager.ConverterManagerClass GetConverterManagerClass()
    {
      return Devart.AccessDac.TAccessConverterManager.ConverterManagerFactory.Instance;
    }

    public override TOptionsList GetConnectionOptions()
    {
      // The list is built on the first call and kept in FConnectionOptions, so later calls return
      // the same object, and changes made to it persist for this provider instance.
      if (FConnectionOptions == null)
      {
        // The list is named through this object's class reference, cast to AccessProviderFactory,
        // whose GetProviderName returns "Access".
        FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TAccessUniProvider.AccessProviderFactory).GetProviderName());
        // Each option takes a name, a numeric id, the class references it is bound to, and a
        // default value; ConnectionTimeout defaults to 15 and is bound only to the connection
        // factory.
        FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1002, new DelphiClassRef[1] { Devart.AccessDac.TAccessConnection.AccessConnectionFactory.Instance }, VariantHelper.op_Implicit((sbyte)15)));
        FConnectionOptions.Add(new TBooleanOption("ExclusiveLock", 2003, new DelphiClassRef[1] { Devart.AccessDac.TAccessConnection.AccessConnectionFactory.Instance }, VariantHelper.op_Implicit(false)));
        FConnectionOptions.Add(new TBooleanOption("ExtendedAnsiSQL", 2002, new DelphiClassRef[1] { Devart.AccessDac.TAccessConnection.AccessConnectionFactory.Instance }, VariantHelper.op_Implicit(false)));
        FConnectionOptions.Add(new TBooleanOption("ForceCreateDatabase", 2004, new DelphiClassRef[1] { Devart.AccessDac.TAccessConnection.AccessConnectionFactory.Instance }, VariantHelper.op_Implicit(false)));
        // Entries are added in alphabetical order of name. Every boolean connection flag in this
        // list defaults to false.
        FConnectionOptions.Add(new TStringOption("SystemDatabase", 2001, new DelphiClassRef[1] { Devart.AccessDac.TAccessConnection.AccessConnectionFactory.Instance }, VariantHelper.op_Implicit("")));
        FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new DelphiClassRef[1] { Devart.AccessDac.TAccessConnection.AccessConnectionFactory.Instance }, VariantHelper.op_Implicit(false)));
      }
      return FConnectionOptions;
    }

    public override TOptionsList GetSQLOptions()
    {
      if (FSQLOptions == null)
      {
        FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TAccessUniProvider.AccessProviderFactory).GetProviderName());
        // CommandTimeout defaults to 0 and is bound to the command factory. The data-set list
        // below reuses the same name and id but binds it to the record-set factory instead.
        FSQLOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[1] { Devart.AccessDac.TAccessCommand.AccessCommandFactory.Instance }, VariantHelper.op_Implicit((sbyte)0)));
      }
      return FSQLOptions;
    }

    public override TOptionsList GetDataSetOptions()
    {
      if (FDataSetOptions == null)
      {
        FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.ClassOf(this) as TAccessUniProvider.AccessProviderFactory).GetProviderName());
        FDataSetOptions.Add(new TIntegerOption("CommandTimeout", 1003, new DelphiClassRef[1] { Devart.AccessDac.TAccessRecordSet.AccessRecordSetFactory.Instance }, VariantHelper.op_Implicit((sbyte)0)));
        // ExtendedFieldsInfo and FetchAll both default to true here, whereas the Advantage
        // provider uses the same ids with FetchAll defaulting to false.
        FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new DelphiClassRef[1] { Devart.AccessDac.TAccessRecordSet.AccessRecordSetFactory.Instance }, VariantHelper.op_Implicit(true)));
        FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new DelphiClassRef[1] { Devart.AccessDac.TAccessRecordSet.AccessRecordSetFactory.Instance }, VariantHelper.op_Implicit(true)));
      }
      return FDataSetOptions;
    }

    static TAccessUniProvider()
    {
      // Forces the provider unit's class constructor so unit-level initialization finishes before
      // this type is used.
      RuntimeHelpers.RunClassConstructor(typeof(global::Devart.UniDac.Access.Units.AccessUniProvider).TypeHandle);
    }

    public TAccessUniProvider(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
    }

    public TAccessUniProvider()
      : base()
    {
    }

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class AccessProviderFactory : Devart.UniDac.ODBC.TODBCUniProvider.ODBCProviderClass
    {
      public static AccessProviderFactory Instance;

      public AccessProviderFactory()
        : base()
      {
        FInstanceTypeHandle = typeof(TAccessUniProvider).TypeHandle;
        // Its parent class reference is the ODBC factory's shared instance, matching the
        // inheritance from TODBCUniProvider.
        FClassParent = Devart.UniDac.ODBC.TODBCUniProvider.ODBCProviderClass.SharedInstance;
      }

      static AccessProviderFactory()
      {
        // Instance is assigned before the provider's class constructor is forced. The instance
        // constructor reads the ODBC SharedInstance, which triggers that class's static
        // initialization first.
        Instance = new TAccessUniProvider.AccessProviderFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TAccessUniProvider).TypeHandle);
      }

      public override string GetProviderName()
      {
        return "Access";
      }

      public override object CreateInstance(System.ComponentModel.Component AOwner)
      {
        return new TAccessUniProvider(AOwner);
      }

      public override object CreateInstance()
      {
        return new TAccessUniProvider();
      }
    }
  }
}
