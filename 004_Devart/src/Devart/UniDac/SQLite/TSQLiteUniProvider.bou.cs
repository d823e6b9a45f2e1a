/*
 * Describes the SQLite backend to the unified provider layer. It answers capability queries with
 * fixed flags and returns class references for the connection, command, record set, transaction,
 * loader, metadata, script, dump, formatter and converter classes. The connection, dataset, SQL,
 * script and loader option lists are each built lazily on the first request and cached in a field.
 * Every list is labelled with the provider name taken from this object's bou class reference.
 * SetObjectProps applies loader options to TUniLoader objects before the base processing runs.
 */
namespace Devart.UniDac.SQLite
{
  using System.ComponentModel;
  using Borland.Delphi;
  using Devart.Dac;
  using Devart.SQLiteDac;
  using Borland.Vcl;
  using Devart.UniDac;
  
  [TUnitNameAttribute("Devart.UniDac.SQLite.SQLiteUniProvider")]    
  public class TSQLiteUniProvider: TUniProvider
  {
    [System.CLSCompliant(false)]       
    [System.Runtime.InteropServices.ComVisible(false)]                        
    public class bou : TUniProvider.baa
    {
      /// <summary>
      /// Records TSQLiteUniProvider as the built type and the TUniProvider reference fbw as its
      /// parent.
      /// </summary>
      public bou()
        : base()
      {
        FInstanceTypeHandle = typeof(TSQLiteUniProvider).TypeHandle;
        FClassParent = TUniProvider.baa.fbw;
      }
      static bou()
      {
        // The singleton is stored and then the provider's static constructor is forced, which in
        // turn runs the SQLiteUniProvider unit setup.
        fqs = new bou();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLiteUniProvider).TypeHandle);
      }

      /// <summary>
      /// This name labels every option list that the provider builds.
      /// </summary>
      public override string GetProviderName()
      {
        string Result;
        Result = "SQLite";
        return Result;
      }

      /// <summary>
      /// Factory overload for a provider with an owner component; the parameterless overload below
      /// builds one without an owner.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        object Result;
        Result = new TSQLiteUniProvider(AOwner);
        return Result;
      }

      public override object __n44d8890f883820620ec58307()
      {
        object Result;
        Result = new TSQLiteUniProvider();
        return Result;
      }

    }

    /// <summary>
    /// Server and port are reported as unsupported and database as supported, so the unified layer
    /// learns that only the database setting applies to SQLite.
    /// </summary>
    public override bool IsServerSupported()
    {
      bool Result;
      Result = false;
      return Result;
    }

    public override bool IsDatabaseSupported()
    {
      bool Result;
      Result = true;
      return Result;
    }

    public override bool IsPortSupported()
    {
      bool Result;
      Result = false;
      return Result;
    }

    /// <summary>
    /// In/out parameters and connection pooling are both reported as unsupported.
    /// </summary>
    public override bool IsInOutParamSupported()
    {
      bool Result;
      Result = false;
      return Result;
    }

    public override bool IsPoolingSupported()
    {
      bool Result;
      Result = false;
      return Result;
    }

    /// <summary>
    /// SQL text is parsed with the TLiteParser class reference.
    /// </summary>
    public override Devart.Dac.TSQLParser.auo GetParserClass()
    {
      Devart.Dac.TSQLParser.auo Result;
      Result = TLiteParser.bof.fqd;
      return Result;
    }

    /// <summary>
    /// Returns the generic TCRConnectionParameters reference, so SQLite adds no parameter fields of
    /// its own.
    /// </summary>
    public override TCRConnectionParameters.awg GetConnectionParametersClass()
    {
      TCRConnectionParameters.awg Result;
      Result = TCRConnectionParameters.awg.eyc;
      return Result;
    }

    /// <summary>
    /// Returns the base pool manager reference even though IsPoolingSupported reports false.
    /// </summary>
    public override TCRConnectionPoolManager.awf GetConnectionPoolingManagerClass()
    {
      TCRConnectionPoolManager.awf Result;
      Result = TCRConnectionPoolManager.awf.eyb;
      return Result;
    }

    /// <summary>
    /// The remaining getters each return a fixed singleton class reference from the SQLite classes,
    /// so every call yields the same reference.
    /// </summary>
    public override TCRConnection.avg GetConnectionClass()
    {
      TCRConnection.avg Result;
      Result = TSQLiteConnection.bob.fpz;
      return Result;
    }

    public override TCRServerEnumerator.azx GetServerEnumeratorClass()
    {
      TCRServerEnumerator.azx Result;
      Result = TLiteServerEnumerator.bov.fqt;
      return Result;
    }

    public override TCRTransaction.ave GetTransactionClass()
    {
      TCRTransaction.ave Result;
      Result = TSQLiteTransaction.bos.fqq;
      return Result;
    }

    public override TCRCommand.avy GetCommandClass()
    {
      TCRCommand.avy Result;
      Result = TSQLiteCommand.boc.fqa;
      return Result;
    }

    public override TCRRecordSet.axk GetRecordSetClass()
    {
      TCRRecordSet.axk Result;
      Result = TSQLiteRecordSet.bow.fqu;
      return Result;
    }

    public override TDADataSetService.ayv GetDataSetServiceClass()
    {
      TDADataSetService.ayv Result;
      Result = TCustomLiteDataSetService.box.fqv;
      return Result;
    }

    public override TDAScriptProcessor.bad GetScriptProcessorClass()
    {
      TDAScriptProcessor.bad Result;
      Result = TLiteScriptProcessor.bpb.fqz;
      return Result;
    }

    public override TCRLoader.bah GetLoaderClass()
    {
      TCRLoader.bah Result;
      Result = TSQLiteLoader.bpc.fra;
      return Result;
    }

    public override TDADumpProcessor.bam GetDumpProcessorClass()
    {
      TDADumpProcessor.bam Result;
      Result = TCustomLiteDumpProcessor.bpe.frc;
      return Result;
    }

    public override TCRMetaData.aza GetMetaDataClass()
    {
      TCRMetaData.aza Result;
      Result = TSQLiteMetaData.bpa.fqy;
      return Result;
    }

    public override TConnectDialogService.baq GetConnectDialogServiceClass()
    {
      TConnectDialogService.baq Result;
      Result = TLiteConnectDialogService.bpf.frd;
      return Result;
    }

    public override TDAFieldTypeMap.axi GetFieldTypeMapClass()
    {
      TDAFieldTypeMap.axi Result;
      Result = TCustomLiteFieldTypeMap.bpg.fre;
      return Result;
    }

    public override TUniSqlFormatter.bar GetSqlFormatterClass()
    {
      TUniSqlFormatter.bar Result;
      Result = TLiteFormatter.bph.frf;
      return Result;
    }

    public override TConverterManager.avk GetConverterManagerClass()
    {
      TConverterManager.avk Result;
      Result = TLiteConverterManager.bog.fqe;
      return Result;
    }

    /// <summary>
    /// Loader options are imported into the loader first. Base processing then runs for every
    /// object, loaders included. GetLoaderOptions builds the loader list on first use.
    /// </summary>
    public override void SetObjectProps(object Obj, TStrings Options, bool SetAllProps)
    {
      if (Obj is TUniLoader)
      {
        GetLoaderOptions().ImportOptions(Options, Obj, null, SetAllProps);
      }
      base.SetObjectProps(Obj, Options, SetAllProps);
    }

    public override TOptionsList GetConnectionOptions()
    {
      TOptionsList Result;
      if (FConnectionOptions == null)
      {
        // The list name comes from the class reference of this instance, treated as bou, so here
        // it is "SQLite".
        FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as bou).GetProviderName());
        // Each option takes a name, a numeric property id, the classes it applies to (here the
        // SQLite connection class), a default value and a flag. For example, BusyTimeout defaults
        // to 0 and ForeignKeys defaults to true.
        FConnectionOptions.Add(new TBooleanOption("ASCIIDataBase", 1005, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, false, false, null));
        FConnectionOptions.Add(new TIntegerOption("BusyTimeout", 1007, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, (sbyte)(0), false, null));
        // ClientLibrary, EncryptionKey, UseUnicode and ForceCreateDatabase pass true as the fifth
        // argument; the other connection options pass false.
        FConnectionOptions.Add(new TStringOption("ClientLibrary", 1002, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, "", true, null));
        FConnectionOptions.Add(new TStringOption("DateFormat", 1011, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, "", false, null));
        FConnectionOptions.Add(new TBooleanOption("DefaultCollations", 1010, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, true, false, null));
        FConnectionOptions.Add(new TBooleanOption("EnableSharedCache", 1006, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, false, false, null));
        FConnectionOptions.Add(new TStringOption("EncryptionKey", 1004, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, "", true, null));
        FConnectionOptions.Add(new TBooleanOption("ReadUncommitted", 1008, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, false, false, null));
        FConnectionOptions.Add(new TBooleanOption("ForeignKeys", 1013, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, true, false, null));
        FConnectionOptions.Add(new TStringOption("TimeFormat", 1012, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, "", false, null));
        FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1001, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, false, true, null));
        FConnectionOptions.Add(new TBooleanOption("ForceCreateDatabase", 1015, new __na21253d601aa31a4612b438b[]{TSQLiteConnection.bob.fpz}, false, true, null));
      }
      Result = FConnectionOptions;
      return Result;
    }

    /// <summary>
    /// No SQL options are added, but the empty list is still cached so that repeated calls return
    /// the same instance.
    /// </summary>
    public override TOptionsList GetSQLOptions()
    {
      TOptionsList Result;
      if (FSQLOptions == null)
      {
        FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as bou).GetProviderName());
      }
      Result = FSQLOptions;
      return Result;
    }

    public override TOptionsList GetDataSetOptions()
    {
      TOptionsList Result;
      if (FDataSetOptions == null)
      {
        FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as bou).GetProviderName());
        // Dataset options are bound to the SQLite record set class: ExtendedFieldsInfo defaults to
        // true and FetchAll to false.
        FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new __na21253d601aa31a4612b438b[]{TSQLiteRecordSet.bow.fqu}, true, false, null));
        FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new __na21253d601aa31a4612b438b[]{TSQLiteRecordSet.bow.fqu}, false, false, null));
      }
      Result = FDataSetOptions;
      return Result;
    }

    public override TOptionsList GetScriptOptions()
    {
      TOptionsList Result;
      if (FScriptOptions == null)
      {
        FScriptOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as bou).GetProviderName());
      }
      Result = FScriptOptions;
      return Result;
    }

    /// <summary>
    /// These options are the ones that SetObjectProps imports into TUniLoader objects.
    /// </summary>
    public override TOptionsList GetLoaderOptions()
    {
      TOptionsList Result;
      if (FLoaderOptions == null)
      {
        FLoaderOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as bou).GetProviderName());
        // By default the loader auto-commits, using a default row count of 1000 passed as a short.
        FLoaderOptions.Add(new TBooleanOption("AutoCommit", 6, new __na21253d601aa31a4612b438b[]{TSQLiteLoader.bpc.fra}, true, false, null));
        FLoaderOptions.Add(new TIntegerOption("AutoCommitRowCount", 1017, new __na21253d601aa31a4612b438b[]{TSQLiteLoader.bpc.fra}, (short)(1000), false, null));
      }
      Result = FLoaderOptions;
      return Result;
    }

    /// <summary>
    /// Forces the SQLiteUniProvider unit's static setup before the provider is first used.
    /// </summary>
    static TSQLiteUniProvider()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.SQLite.Units.SQLiteUniProvider).TypeHandle);
    }


    /// <summary>
    /// Owner-based constructor used by the factory overload that takes a Component; the
    /// parameterless constructor below serves the other overload.
    /// </summary>
    public TSQLiteUniProvider(Component AOwner)
      : base(AOwner)
    {
    }
    public TSQLiteUniProvider()
      : base()
    {
    }
  }
}
