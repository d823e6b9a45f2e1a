/*
 * Keeps one shared Oracle SQL monitor and formats bound parameters for trace output. A
 * TOraSQLMonitor claims the static OraSQLMonitor.OraMonitor slot in SetMonitor and gives it up on
 * Dispose, so only one monitor at a time is the registered one. Its public properties and the
 * OnSQL event pass straight through to TCustomDASQLMonitor and add designer attributes.
 * MonitorFactory builds monitor instances, returns the registered monitor, and renders each
 * TDAParam as an Oracle-style type name and a printable value.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
  /// <summary>
  /// Represents a tool for monitoring SQL statements, sent to the Oracle server.
  /// 
  /// <para>
  /// <see cref="Devart.Odac.TOraSQLMonitor"/> is a tool for monitoring SQL requests sent by
  /// the application to the server and associated events. <see cref="Devart.Odac.TOraSQLMonitor"/>
  /// component gets information about these events from the trace mechanism included in the ODAC.
  /// </para>
  /// </summary>
  [TUnitName("Devart.Odac.OraSQLMonitor")]
  public partial class TOraSQLMonitor : TCustomDASQLMonitor
  {
    /// <summary>
    /// Only the first monitor to get here takes the shared slot. A later monitor leaves an existing
    /// registration in place, so two active monitors do not replace each other.
    /// </summary>
    protected internal override void SetMonitor()
    {
      if (OraSQLMonitor.OraMonitor == null)
        OraSQLMonitor.OraMonitor = this;
    }

    public TOraSQLMonitor(Component AOwner) : base(AOwner)
    {
    }

    /// <summary>
    /// Disposed_ makes repeated Dispose calls do nothing after the first one succeeds.
    /// </summary>
    public override void Dispose()
    {
      if (!Disposed_)
      {
        // The slot is cleared only when this instance holds it. Disposing a second, unregistered
        // monitor therefore leaves the first monitor registered.
        if (object.Equals(OraSQLMonitor.OraMonitor, this))
          OraSQLMonitor.OraMonitor = null;
        base.Dispose();
        // The flag is set only after base.Dispose returns. If the base call throws, a later
        // Dispose will try the whole sequence again.
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Indicates whether the SQL monitor is monitoring SQL statements.
    /// 
    /// <para>
    /// Active determines whether <see cref="Devart.Odac.TOraSQLMonitor"/> traces SQL statements or not.
    /// When Active is set to True, <see cref="Devart.Odac.TOraSQLMonitor"/> enables monitoring of SQL statements,
    /// otherwise monitoring is disabled.
    /// </para>
    /// </summary>
    [DefaultValue((short) -1), Browsable(true)]
    public new bool Active
    {
      get
      {
        bool result = base.Active;
        return result;
      }
      set
      {
        base.Active = value;
      }
    }

    /// <summary>
    /// Specifies what data range is monitored.
    /// 
    /// <para>
    /// <see cref="Options"/> specifies how SQL traces should be displayed, controls the amount of data
    /// retrieved by the trace and allows to trace only specific SQL statements.
    /// </para>
    /// </summary>
    [DefaultValue((short) 15), Browsable(true)]
    public new TMonitorOptions Options
    {
      get
      {
        TMonitorOptions result = base.Options;
        return result;
      }
      set
      {
        base.Options = value;
      }
    }

    [Browsable(true)]
    public new TDBMonitorOptions DBMonitorOptions
    {
      get
      {
        TDBMonitorOptions result = base.DBMonitorOptions;
        return result;
      }
      set
      {
        base.DBMonitorOptions = value;
      }
    }

    /// <summary>
    /// Defines which trace flags are used.
    /// </summary>
    [DefaultValue((short) 1643), Browsable(true)]
    public new TDATraceFlags TraceFlags
    {
      get
      {
        TDATraceFlags result = base.TraceFlags;
        return result;
      }
      set
      {
        base.TraceFlags = value;
      }
    }

    /// <summary>
    /// Synchronized on an instance method locks on this object. That lock also covers set_OnSQL and
    /// the add and remove accessors, so handler reads and changes on one monitor run one at a time.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TOnSQLEvent get_OnSQL()
    {
      TOnSQLEvent result = base.OnSQL;
      return result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_OnSQL(TOnSQLEvent Value)
    {
      base.OnSQL = Value;
    }

    /// <summary>
    /// Occurs when a monitored SQL request is executed.
    /// 
    /// <para>
    /// This event occurs when tracing SQL statements. Active property should be set to True in order
    /// to start tracing.
    /// </para>
    /// </summary>
    public new event TOnSQLEvent OnSQL
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnSQL += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnSQL -= value;
      }
    }

    /// <summary>
    /// Forces OraSQLMonitor's static constructor to run first, so its shared state, such as the
    /// monitor slot and the FieldTypeNames table, is set up before any monitor uses it.
    /// </summary>
    static TOraSQLMonitor()
    {
      RuntimeHelpers.RunClassConstructor(typeof (OraSQLMonitor).TypeHandle);
    }

    [ComVisible(false), CLSCompliant(false)]
    public partial class MonitorFactory : TCustomDASQLMonitor.MonitorClass
    {
      public static new MonitorFactory Instance;

      public MonitorFactory()
      {
        FInstanceTypeHandle = typeof (TOraSQLMonitor).TypeHandle;
        FClassParent = TCustomDASQLMonitor.MonitorClass.Instance;
      }

      /// <summary>
      /// Instance is created before TOraSQLMonitor's static constructor is triggered, so the
      /// factory singleton already exists while that constructor runs.
      /// </summary>
      static MonitorFactory()
      {
        Instance = new TOraSQLMonitor.MonitorFactory();
        RuntimeHelpers.RunClassConstructor(typeof (TOraSQLMonitor).TypeHandle);
      }

      /// <summary>
      /// Returns whichever monitor currently holds the shared slot. The result is null when no
      /// monitor has registered or the registered one has been disposed.
      /// </summary>
      protected internal virtual TCustomDASQLMonitor GetMonitor()
      {
        TCustomDASQLMonitor result = OraSQLMonitor.OraMonitor;
        return result;
      }

      public virtual object CreateInstance(Component AOwner)
      {
        object result = new TOraSQLMonitor(AOwner);
        return result;
      }

      /// <summary>
      /// Builds the type label in three stages. The if-chain handles Oracle-specific types and
      /// looks up standard types by ordinal. The object suffix is computed next. The switch then
      /// replaces the label for strings, LOBs, cursors and object types.
      /// </summary>
      public virtual string GetParamDataType(TDAParam Param)
      {
        TOraParam P;
        string result = "";
        P = Param as TOraParam;
        if (Param.DataType == OraFieldTypes.ftIntervalYM)
        {
          result = "INTERVAL_YM";
        }
        else if (Param.DataType == OraFieldTypes.ftIntervalDS)
        {
          result = "INTERVAL_DS";
        }
        else if (Param.DataType == TFieldType.ftTimeStamp)
        {
          result = "TIMESTAMP";
        }
        else if (Param.DataType == OraFieldTypes.ftOraTimeStamp)
        {
          result = "TIMESTAMP";
        }
        else if (Param.DataType == OraFieldTypes.ftTimeStampTZ)
        {
          result = "TIMESTAMP_TZ";
        }
        else if (Param.DataType == OraFieldTypes.ftTimeStampLTZ)
        {
          result = "TIMESTAMP_LTZ";
        }
        else if (Param.DataType == OraFieldTypes.ftOraNumber)
        {
          result = "NUMBER";
        }
        else if (Param.DataType <= TFieldType.ftFMTBcd)
        {
          // Any type at or below ftFMTBcd that is not matched above is named from FieldTypeNames,
          // indexed by its enum ordinal. Types above ftFMTBcd with no branch here leave result
          // empty until the switch.
          result = OraSQLMonitor.FieldTypeNames[(int) Param.DataType];
        }
        string ObjectType = default(string);
        // Object-like types from ftADT to ftDataSet get a suffix: a colon and the object type name
        // when both the object and its type are known, and ":unknown" otherwise. The switch
        // appends it, giving for example "OBJECT:unknown".
        if (Param.DataType >= TFieldType.ftADT && Param.DataType <= TFieldType.ftDataSet)
        {
          if (P.AsObject != null && P.AsObject.ObjectType != null)
            ObjectType = ":" + P.AsObject.ObjectType.Name;
          else
            ObjectType = ":unknown";
        }
        switch (Param.DataType)
        {
          case TFieldType.ftString:
          case TFieldType.ftFixedChar:
          case TFieldType.ftWideString:
            if (Param.DataType == TFieldType.ftString || Param.DataType == TFieldType.ftWideString)
              result = "VARCHAR";
            else
              result = "CHAR";

            // A Length of one or less marks a scalar, so the size shown is the current text
            // length. For example, AsString "hello" gives "VARCHAR[5]". For array parameters the
            // declared Size is used, as in "VARCHAR[20]". An array with Size 0 gets no bracket at
            // all.
            if (P.Length <= 1)
              result = result + "[" + SysUtils.IntToStr(Param.AsString?.Length ?? 0) + "]";
            else if (P.Size > 0)
              result = result + "[" + SysUtils.IntToStr(P.Size) + "]";
            break;
          case TFieldType.ftBlob:
            result = "BLOB";
            break;
          case TFieldType.ftMemo:
            result = "LONG";
            break;
          case TFieldType.ftOraBlob:
            result = "BLOB";
            break;
          case TFieldType.ftOraClob:
            result = "CLOB";
            break;
          case TFieldType.ftCursor:
            result = "CURSOR";
            break;
          case TFieldType.ftADT:
            result = "OBJECT" + ObjectType;
            break;
          case TFieldType.ftReference:
            result = "Ref" + ObjectType;
            break;
          case TFieldType.ftArray:
            result = "ARRAY" + ObjectType;
            break;
          case TFieldType.ftDataSet:
            result = "TABLE" + ObjectType;
            break;
          case TFieldType.ftUnknown:
          case TFieldType.ftSmallint:
          case TFieldType.ftWord:
          case TFieldType.ftBoolean:
          case TFieldType.ftFloat:
          case TFieldType.ftCurrency:
          case TFieldType.ftBCD:
          case TFieldType.ftDate:
          case TFieldType.ftTime:
          case TFieldType.ftDateTime:
          case TFieldType.ftBytes:
          case TFieldType.ftVarBytes:
          case TFieldType.ftAutoInc:
          case TFieldType.ftGraphic:
          case TFieldType.ftParadoxOle:
          case TFieldType.ftDBaseOle:
          case TFieldType.ftTypedBinary:
          case TFieldType.ftLargeint:
          // The Oracle-specific types have no case labels of their own and arrive here through
          // default. The standard types listed above keep the name chosen before the switch. A
          // type matched by neither path returns an empty string.
          default:
            if (Param.DataType == OraFieldTypes.ftOraFile)
              result = "BFILE";
            else if (Param.DataType == OraFieldTypes.ftLabel)
              result = "LABEL";
            else if (Param.DataType == OraFieldTypes.ftXML)
              result = "XMLTYPE";
            else if (Param.DataType == OraFieldTypes.ftFixedWideChar)
            {
              // Fixed wide char is shown as CHAR and gets the same size suffix as the fixed-char
              // case above.
              result = "CHAR";

              if (P.Length <= 1)
                result = result + "[" + SysUtils.IntToStr(Param.AsString?.Length ?? 0) + "]";
              else if (P.Size > 0)
                result = result + "[" + SysUtils.IntToStr(P.Size) + "]";
            }
            break;
        }
        return result;
      }

      /// <summary>
      /// Builds a printable value through an ordered if-chain. The first matching branch wins, so
      /// collection and NULL checks come before any type-specific formatting.
      /// </summary>
      public virtual string GetParamValue(TDAParam Param)
      {
        string ObjectType = default(string);
        TOraParam P = Param as TOraParam;
        string result;
        if (Param.DataType >= TFieldType.ftADT && Param.DataType <= TFieldType.ftDataSet)
        {
          if (P.AsObject != null && P.AsObject.ObjectType != null)
            ObjectType = ":" + P.AsObject.ObjectType.Name;
          else
            ObjectType = ":unknown";
        }
        // PL/SQL table and array parameters are summarized by element count only. For example, a
        // non-table parameter with Length 5 prints "<ARRAY[5]>" and its elements are never read.
        if (P.Table)
          result = "<PL/SQL TABLE[" + SysUtils.IntToStr(P.Length) + "]>";
        else if (P.Length > 1)
          result = "<ARRAY[" + SysUtils.IntToStr(P.Length) + "]>";
        else if (P.IsNull)
          result = "<NULL>";
        else if (P.DataType == TFieldType.ftDate)
          result = SysUtils.DateTimeToStr(P.AsDate);
        else if (P.DataType == TFieldType.ftBlob || P.DataType == TFieldType.ftMemo)
          result = "<BLOB:" + SysUtils.IntToStr(P.AsBlob?.Length ?? 0) + ">";
        else if (P.DataType == TFieldType.ftOraBlob || P.DataType == TFieldType.ftOraClob)
          result = "<LOB:" + SysUtils.IntToStr(P.AsBlobRef.Size) + ">";
        else if (P.DataType == OraFieldTypes.ftOraFile)
          result = "<BFileName('" + P.AsBFile.FileDir + "' ,'" + P.AsBFile.FileName + "')>";
        else if (P.DataType == TFieldType.ftCursor)
          result = "<CURSOR>";
        else if (P.DataType == TFieldType.ftADT)
          result = "<OBJECT of " + ObjectType + ">";
        else if (P.DataType == TFieldType.ftReference)
          result = "<REF of " + ObjectType + ">";
        else if (P.DataType == TFieldType.ftArray)
          result = "<VARRAY[" + SysUtils.IntToStr(P.AsArray.Size) + "]>";
        else if (P.DataType == TFieldType.ftDataSet)
          result = "<TABLE[" + SysUtils.IntToStr(P.AsTable.Size) + "]>";
        else if (P.DataType == TFieldType.ftString || P.DataType == TFieldType.ftDate || P.DataType == TFieldType.ftDateTime
          || P.DataType == TFieldType.ftFixedChar || P.DataType == TFieldType.ftWideString || P.DataType == OraFieldTypes.ftFixedWideChar)
          result = "'" + P.AsString + "'";
        else if (Param.IsNull)
          result = "<NULL>";
        else
          switch (Param.DataType)
          {
            case TFieldType.ftDate:
              result = SysUtils.DateToStr(Param.AsDate);
              break;
            case TFieldType.ftDateTime:
              result = Param.AsString;
              break;
            case TFieldType.ftBlob:
            case TFieldType.ftMemo:
              result = "<BLOB:" + SysUtils.IntToStr(Param.AsBlobRef.Size) + ">";
              break;
            case TFieldType.ftCursor:
              result = "<CURSOR>";
              break;
            case TFieldType.ftString:
            case TFieldType.ftFixedChar:
            case TFieldType.ftWideString:
              result = "'" + Param.AsString + "'";
              break;
            // Byte parameters are shown by byte count. When AsBlob is null the count is 0.
            case TFieldType.ftBytes:
            case TFieldType.ftVarBytes:
              result = "<BLOB:" + SysUtils.IntToStr(Param.AsBlob?.Length ?? 0) + ">";
              break;
            case TFieldType.ftUnknown:
              result = Param.AsString;
              break;
            // Types with no formatting of their own, such as numbers, use the parameter's string
            // conversion unchanged.
            default:
              result = Param.AsString;
              break;
          }
        return result;
      }

      /// <summary>
      /// This fixed label names the data-access library in trace output.
      /// </summary>
      public virtual string GetCaption()
      {
        string result = "ODAC";
        return result;
      }
    }
  }
}
