/*
 * Supplies the Oracle-specific pieces of a generic data-access provider. Most overrides return
 * class references, each read from a static field on a nested type of an Oracle class, for the
 * parser, connection, command, record set, loader, metadata and other services. Parameter objects
 * are chosen for cursor and LOB parameters, fixed properties are set on connections and commands
 * of an exact class, and option lists are built lazily and cached. Each option has a name, a
 * numeric property id, the classes it targets and a default. The nested bee class gives the
 * provider name and creates instances, and the static constructors chain class initialization.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Borland.Delphi;
using Borland.Vcl;

using Devart.Dac;

using Devart.Odac;

namespace Devart.UniDac.Oracle
{
  [TUnitNameAttribute("Devart.UniDac.Oracle.OracleUniProvider")]
  public partial class TOracleUniProvider : TUniProvider
  {
    public override bool NeedRecreateProcCall()
    {
      return true;
    }

    public override bool NeedComplexUpdateFieldDefList()
    {
      return true;
    }

    /// <summary>
    /// Like the other Get...Class overrides below, this returns a class reference held in a static
    /// field rather than creating an object, so every call yields the same reference.
    /// </summary>
    public override TSQLParser.auo GetParserClass()
    {
      return TOraParser.bba.fcw;
    }

    public override TCRConnectionParameters.awg GetConnectionParametersClass()
    {
      return TOraConnectionParameters.bea.ffx;
    }

    public override TCRConnectionPoolManager.awf GetConnectionPoolingManagerClass()
    {
      return TOraConnectionPoolManager.bdz.ffw;
    }

    public override TCRConnection.avg GetConnectionClass()
    {
      return TOCIConnection.bbm.fdi;
    }

    public override TCRServerEnumerator.azx GetServerEnumeratorClass()
    {
      return TOraServerEnumerator.bef.fgc;
    }

    public override TCRTransaction.ave GetTransactionClass()
    {
      return TOCITransaction.bdt.ffq;
    }

    public override TCRCommand.avy GetCommandClass()
    {
      return TOCICommand.bay.fcu;
    }

    public override TCRRecordSet.axk GetRecordSetClass()
    {
      return TOCIRecordSet.bav.fcr;
    }

    public override TDADataSetService.ayv GetDataSetServiceClass()
    {
      return TCustomOraDataSetService.beh.fge;
    }

    public override TDAScriptProcessor.bad GetScriptProcessorClass()
    {
      return TUniOraScriptProcessor.bek.fgh;
    }

    public override TCRLoader.bah GetLoaderClass()
    {
      return TOCILoader.bfl.fhi;
    }

    public override TCRAlerter.bak GetAlerterClass()
    {
      return TOCIAlerter.bdw.fft;
    }

    public override TDADumpProcessor.bam GetDumpProcessorClass()
    {
      return TCustomOraDumpProcessor.bfn.fhk;
    }

    public override TCRMetaData.aza GetMetaDataClass()
    {
      return TOCIMetaData.bfo.fhl;
    }

    public override TConnectDialogService.baq GetConnectDialogServiceClass()
    {
      return TOraConnectDialogService.bfp.fhm;
    }

    public override TDAFieldTypeMap.axi GetFieldTypeMapClass()
    {
      return TCustomOraFieldTypeMap.bfq.fhn;
    }

    public override TUniSqlFormatter.bar GetSqlFormatterClass()
    {
      return TOraSqlFormatter.bfr.fho;
    }

    public override TConverterManager.avk GetConverterManagerClass()
    {
      return TOraConverterManager.bbb.fcx;
    }

    /// <summary>
    /// Has the same three cases as CreateParamObject, so the two switches must change together;
    /// otherwise the reported class and the created object would disagree for a data type.
    /// </summary>
    [return : TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
    public override __na21253d601aa31a4612b438b GetParamObjectClass(TDAParam Param)
    {
	__na21253d601aa31a4612b438b Result;
      // Only ftCursor, ftOraBlob and ftOraClob are handled here; every other type, including
      // unknown ones, goes to the base implementation.
      TFieldType fieldType = Param.DataType;
      switch (fieldType)
      {
          case TFieldType.ftCursor:
              Result = TOraCursor.baw.fcs;
              break;

          case TFieldType.ftOraBlob:
          case TFieldType.ftOraClob:
              {
                  Result = TOraLob.bbo.fdk;
              }
              break;

          default:
              Result = base.GetParamObjectClass(Param);
              break;
      }
      return Result;
    }

    public override TSharedObject CreateParamObject(TDAParam Param)
    {
	TSharedObject Result;
      // DataType is read once to choose the case; the LOB branch below checks it again because
      // BLOB and CLOB share one case block.
      TFieldType fieldType = Param.DataType;
      switch (fieldType)
      {
          case TFieldType.ftCursor:
              Result = new TOraCursor();
              break;

          case TFieldType.ftOraBlob:
          case TFieldType.ftOraClob:
              {
                  // The LOB is constructed with IntPtr.Zero as its handle, and only its LobType
                  // and possibly IsUnicode are set afterwards.
                  Result = new TOraLob(IntPtr.Zero);
                  if (Param.DataType == TFieldType.ftOraClob)
                  {
                      // For a CLOB parameter the national flag picks the type: a national
                      // parameter gets ltNClob, any other gets ltClob.
                      if (TDBAccessUtils.GetNational(TDBAccessUtils.ayy.fau, Param))
                          ((Result as TOraLob)).LobType = TLobType.ltNClob;
                      else
                          ((Result as TOraLob)).LobType = TLobType.ltClob;
                      // IsUnicode is only ever set to true here; when OCIUnicode is false, the
                      // object keeps the value it got from construction.
                      if (Devart.Odac.Units.OraCallUni.OCIUnicode)
                          ((Result as TOraLob)).IsUnicode = true;
                  }
                  else
                      ((Result as TOraLob)).LobType = TLobType.ltBlob;
              }
              break;

          default:
              Result = base.CreateParamObject(Param);
              break;
      }
      return Result;
    }

    public override void SetObjectProps(Object Obj, TStrings Options, bool SetAllProps)
    {
      // The check compares the exact runtime class, so an instance of a subclass of TOCIConnection
      // or TOCICommand gets none of these fixed property values.
      if (Equals(TObjectHelper.ClassType(Obj), TOCIConnection.bbm.fdi))
      {
        (Obj as TOCIConnection).SetProp(1048, VariantHelper.op_Implicit(true));
        (Obj as TOCIConnection).SetProp(1049, VariantHelper.op_Implicit(true));
      }
      else
        if (Equals(TObjectHelper.ClassType(Obj), TOCICommand.bay.fcu))
        {
          (Obj as TOCICommand).SetProp(1054, VariantHelper.op_Implicit(false));
          (Obj as TOCICommand).SetProp(1055, VariantHelper.op_Implicit(true));
        }
      // Runs after the fixed values are set and for any object, matched or not, so anything the
      // base assigns from Options comes later in order.
      base.SetObjectProps(Obj, Options, SetAllProps);
    }

    public override TOptionsList GetConnectionOptions()
    {
	TOptionsList Result;
      // Built on the first call only; later calls return the same cached list, so changes made to
      // it by a caller persist for this provider instance.
      if (FConnectionOptions == null)
      {
        // The helper's result is cast with "as" to bee, whose GetProviderName returns "Oracle"; if
        // the cast gave null, the call would throw a NullReferenceException.
        FConnectionOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as bee).GetProviderName());
        // Each option is given its name, a numeric property id, the classes it targets, a default
        // value, a boolean flag and, for most types, a trailing null. For example,
        // StatementCacheSize below uses id 1034, targets the connection and connection-parameter
        // classes, and defaults to 20.
        FConnectionOptions.Add(new TIntegerOption("CharLength", 1009, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi }, VariantHelper.op_Implicit((sbyte)0), false, null));
        FConnectionOptions.Add(new TStringOption("Charset", 1015, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi }, VariantHelper.op_Implicit(""), true, null));
        FConnectionOptions.Add(new TBooleanOption("UseUnicode", 1023, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi, TOraConnectionParameters.bea.ffx }, VariantHelper.op_Implicit(false), true, null));
        FConnectionOptions.Add(new TStringOption("DateFormat", 1006, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi }, VariantHelper.op_Implicit(""), false, null));
        FConnectionOptions.Add(new TStringOption("DateLanguage", 1016, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi }, VariantHelper.op_Implicit(""), false, null));
        FConnectionOptions.Add(new TBooleanOption("UseOCI7", 1046, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi, TOraConnectionParameters.bea.ffx }, VariantHelper.op_Implicit(false), false, null));
        FConnectionOptions.Add(new TEnumeratorOption("OptimizerMode", 1045, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi, TOraConnectionParameters.bea.ffx }, TOptimizerMode.omDefault, typeof(TOptimizerMode), false));
        FConnectionOptions.Add(new TIntegerOption("ConnectionTimeout", 1031, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi, TOraConnectionParameters.bea.ffx }, VariantHelper.op_Implicit((sbyte)0), true, null));
        FConnectionOptions.Add(new TBooleanOption("StatementCache", 1033, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi, TOraConnectionParameters.bea.ffx }, VariantHelper.op_Implicit(false), false, null));
        FConnectionOptions.Add(new TIntegerOption("StatementCacheSize", 1034, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi, TOraConnectionParameters.bea.ffx }, VariantHelper.op_Implicit((sbyte)20), false, null));
        FConnectionOptions.Add(new TStringOption("ClientIdentifier", 1044, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi, TOraConnectionParameters.bea.ffx }, VariantHelper.op_Implicit(""), false, null));
        // Direct has the widest target list in this method, four classes, because the server
        // enumerator and connect dialog service classes are included as well.
        FConnectionOptions.Add(new TBooleanOption("Direct", 1043, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi, TOraConnectionParameters.bea.ffx, TOraServerEnumerator.bef.fgc, TOraConnectDialogService.bfp.fhm }, VariantHelper.op_Implicit(false), true, null));
        FConnectionOptions.Add(new TEnumeratorOption("ConnectMode", 1008, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi, TOraConnectionParameters.bea.ffx }, TConnectMode.cmNormal, typeof(TConnectMode), true));
        FConnectionOptions.Add(new TBooleanOption("ThreadSafety", 1002, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi }, VariantHelper.op_Implicit(true), false, null));
        FConnectionOptions.Add(new TStringOption("HomeName", 1042, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi, TOraConnectionParameters.bea.ffx, TOraServerEnumerator.bef.fgc }, VariantHelper.op_Implicit(""), true, null));
        FConnectionOptions.Add(new TStringOption("Schema", 1047, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi, TOraConnectionParameters.bea.ffx }, VariantHelper.op_Implicit(""), true, null));
        // PoolingType targets only the connection-parameter class; id 101 also appears for
        // KeySequence in the data set list, with a different target class.
        FConnectionOptions.Add(new TEnumeratorOption("PoolingType", 101, new __na21253d601aa31a4612b438b[] { TOraConnectionParameters.bea.ffx }, TOraPoolingType.optLocal, typeof(TOraPoolingType), false));
        // The four integer precision options default to 4, 9, 18 and 0, and the two string ones
        // below default to "14,4" and "38,38".
        FConnectionOptions.Add(new TIntegerOption("PrecisionSmallint", 1050, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi }, VariantHelper.op_Implicit((sbyte)4), false, null));
        FConnectionOptions.Add(new TIntegerOption("PrecisionInteger", 1024, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi }, VariantHelper.op_Implicit((sbyte)9), false, null));
        FConnectionOptions.Add(new TIntegerOption("PrecisionLargeint", 1051, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi }, VariantHelper.op_Implicit((sbyte)18), false, null));
        FConnectionOptions.Add(new TIntegerOption("PrecisionFloat", 1025, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi }, VariantHelper.op_Implicit((sbyte)0), false, null));
        FConnectionOptions.Add(new TStringOption("PrecisionBCD", 1052, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi }, VariantHelper.op_Implicit("14,4"), false, null));
        FConnectionOptions.Add(new TStringOption("PrecisionFMTBCD", 1053, new __na21253d601aa31a4612b438b[] { TOCIConnection.bbm.fdi }, VariantHelper.op_Implicit("38,38"), false, null));
      }
      Result = FConnectionOptions;
      return Result;
    }

    /// <summary>
    /// StatementCache (1033) appears in all three option lists; in the connection list it targets
    /// connection classes, while here it targets only TOCICommand.
    /// </summary>
    public override TOptionsList GetSQLOptions()
    {
	TOptionsList Result;
      if (FSQLOptions == null)
      {
        FSQLOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as bee).GetProviderName());
        FSQLOptions.Add(new TBooleanOption("StatementCache", 1033, new __na21253d601aa31a4612b438b[] { TOCICommand.bay.fcu }, VariantHelper.op_Implicit(false), false, null));
        FSQLOptions.Add(new TBooleanOption("TemporaryLobUpdate", 1026, new __na21253d601aa31a4612b438b[] { TOCICommand.bay.fcu }, VariantHelper.op_Implicit(true), false, null));
        FSQLOptions.Add(new TBooleanOption("NonBlocking", 1001, new __na21253d601aa31a4612b438b[] { TOCICommand.bay.fcu }, VariantHelper.op_Implicit(false), false, null));
      }
      Result = FSQLOptions;
      return Result;
    }

    public override TOptionsList GetDataSetOptions()
    {
	TOptionsList Result;
      if (FDataSetOptions == null)
      {
        // Most data set options target TOCIRecordSet or TOCICommand, but KeySequence and
        // SequenceMode target the data set service class.
        FDataSetOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as bee).GetProviderName());
        FDataSetOptions.Add(new TBooleanOption("FetchAll", 22, new __na21253d601aa31a4612b438b[] { TOCIRecordSet.bav.fcr }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TBooleanOption("AutoClose", 1003, new __na21253d601aa31a4612b438b[] { TOCIRecordSet.bav.fcr }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TBooleanOption("FieldsAsString", 50, new __na21253d601aa31a4612b438b[] { TOCICommand.bay.fcu }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TBooleanOption("DeferredLobRead", 1007, new __na21253d601aa31a4612b438b[] { TOCIRecordSet.bav.fcr }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TBooleanOption("CacheLobs", 1010, new __na21253d601aa31a4612b438b[] { TOCICommand.bay.fcu }, VariantHelper.op_Implicit(true), false, null));
        FDataSetOptions.Add(new TBooleanOption("ScrollableCursor", 1013, new __na21253d601aa31a4612b438b[] { TOCICommand.bay.fcu }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TBooleanOption("RawAsString", 1019, new __na21253d601aa31a4612b438b[] { TOCICommand.bay.fcu }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TBooleanOption("TemporaryLobUpdate", 1026, new __na21253d601aa31a4612b438b[] { TOCICommand.bay.fcu }, VariantHelper.op_Implicit(true), false, null));
        FDataSetOptions.Add(new TBooleanOption("StatementCache", 1033, new __na21253d601aa31a4612b438b[] { TOCICommand.bay.fcu }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TBooleanOption("ExtendedFieldsInfo", 51, new __na21253d601aa31a4612b438b[] { TOCIRecordSet.bav.fcr }, VariantHelper.op_Implicit(false), false, null));
        FDataSetOptions.Add(new TStringOption("KeySequence", 101, new __na21253d601aa31a4612b438b[] { TCustomOraDataSetService.beh.fge }, VariantHelper.op_Implicit(""), false, null));
        // The default is the enum member _TSequenceMode._smPost, and its type is passed so the
        // option can map names to values.
        FDataSetOptions.Add(new TEnumeratorOption("SequenceMode", 102, new __na21253d601aa31a4612b438b[] { TCustomOraDataSetService.beh.fge }, _TSequenceMode._smPost, typeof(_TSequenceMode), false));
        FDataSetOptions.Add(new TBooleanOption("NonBlocking", 1001, new __na21253d601aa31a4612b438b[] { TOCICommand.bay.fcu }, VariantHelper.op_Implicit(false), false, null));
      }
      Result = FDataSetOptions;
      return Result;
    }

    /// <summary>
    /// Created empty: this provider defines no script options, but it still returns a list named
    /// for the provider rather than null.
    /// </summary>
    public override TOptionsList GetScriptOptions()
    {
      if (FScriptOptions == null)
      {
        FScriptOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as bee).GetProviderName());
      }
      return FScriptOptions;
    }

    public override TOptionsList GetLoaderOptions()
    {
	TOptionsList Result;
      if (FLoaderOptions == null)
      {
        FLoaderOptions = new TOptionsList((Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as bee).GetProviderName());
        // DirectPath is the only loader option; it targets only TOCILoader and defaults to true.
        FLoaderOptions.Add(new TBooleanOption("DirectPath", 1059, new __na21253d601aa31a4612b438b[] { TOCILoader.bfl.fhi }, VariantHelper.op_Implicit(true), false, null));
      }
      Result = FLoaderOptions;
      return Result;
    }

	[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public partial class bee : TUniProvider.baa
    {
      public bee()
      {
        // Links this class reference to the provider's runtime type and to the parent's class
        // reference stored in TUniProvider.baa.fbw.
        FInstanceTypeHandle = typeof(TOracleUniProvider).TypeHandle;
        FClassParent = TUniProvider.baa.fbw;
      }//.ctor

      public override String GetProviderName()
      {
		String Result = "Oracle";
        return Result;
      }//GetProviderName

      /// <summary>
      /// The owner overload matches the TOracleUniProvider(Component) constructor, and the overload
      /// with no arguments below matches the parameterless one.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
		object Result = new TOracleUniProvider(AOwner);
        return Result;
      }

      public override object __n44d8890f883820620ec58307()
      {
		object Result = new TOracleUniProvider();
        return Result;
      }//create

			/// <summary>
			/// Stores a single bee instance in fgb, then forces TOracleUniProvider's static
			/// constructor, which in turn runs the Units class constructor; touching bee therefore
			/// initializes all three in that order.
			/// </summary>
			static bee()
      {
        fgb = new TOracleUniProvider.bee();
        RuntimeHelpers.RunClassConstructor(typeof(TOracleUniProvider).TypeHandle);
      }
    }

    static TOracleUniProvider()
    {
      // Runs the static initializer of the Units.OracleUniProvider class before this type is used,
      // whether or not anything else has touched that class yet.
      RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Oracle.Units.OracleUniProvider).TypeHandle);
    }

    public TOracleUniProvider(Component AOwner) : base(AOwner)
    {
    }

    public TOracleUniProvider()
    {
    }
  }
}
