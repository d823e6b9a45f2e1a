/*
 * Bulk-loads rows into Oracle, and sets up the query that the Oracle dump processor reads from.
 * TOCILoader sends its rows one of two ways, chosen by FIsDirectMode: through OCI direct-path
 * handles (context, column array and stream), or through the FDML command. Either way, DoLoad
 * pushes the rows from FLoadedRows through FLastRow and moves FLoadedRows past them. FillColumn
 * gives each column its date format and national flag, and Reset applies each column's minimum
 * size through VerifySize before it resets the direct-path handles. LOB data prepared for loading
 * sits in HGlobal blocks listed in FLobBuffer, which DoLoad frees at the end of each direct load.
 */
using System;
using MemUtils = Devart.Dac.Units.MemUtils;
using DBAccess = Devart.Dac.Units.DBAccess;
using VariantHelper = Borland.Vcl.VariantHelper;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace Devart.Odac {
  [Borland.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
  public partial class TOCILoader : Devart.Dac.TCRLoader {
    /// <summary>
    /// Set by SetConnection through an as-cast, so it is null when the connection is not an
    /// OraConnection.
    /// </summary>
    internal OraConnection FConnection;
    internal bool FIsDirectMode;
    internal _TDPErrorEvent FOnError;
    internal OraCommand FDML;
    internal IntPtr hDirPathCtx = IntPtr.Zero;
    internal IntPtr hColumnArray = IntPtr.Zero;
    internal IntPtr hStream = IntPtr.Zero;
    internal int FBufNumRows;
    internal ushort FBufNumCols;
    internal ushort FRowSize;
    internal IntPtr FBuffer = IntPtr.Zero;
    /// <summary>
    /// Holds raw HGlobal pointers; ClearLobBuffer frees each one with FreeHGlobal, so only memory
    /// from AllocHGlobal may be added.
    /// </summary>
    internal Borland.Vcl.TList FLobBuffer = null;
    protected internal override void SetConnection(Devart.Dac.TCRConnection Value) {
      base.SetConnection(Value);
      FConnection = Value as OraConnection;
    }
    protected internal override void FillColumn(Devart.Dac.TCRLoaderColumn Column, Devart.Dac.TFieldDesc FieldDesc) {
      base.FillColumn(Column, FieldDesc);
      // The as-cast assumes that every column in FColumns was created as a TOCILoaderColumn.
      TOCILoaderColumn OCILoaderColumn = Column as TOCILoaderColumn;
      switch (FieldDesc.DataType) {
        case (ushort) 6:
          OCILoaderColumn.FDateFormat = @"dd.mm.yyyy";
          break;
        case (ushort) 7:
          OCILoaderColumn.FDateFormat = @"hh24:mi:ss";
          break;
        case (ushort) 8:
          OCILoaderColumn.FDateFormat = @"dd.mm.yyyy hh24:mi:ss";
          break;
        case (ushort) 31:
        case (ushort) 109:
        case (ushort) 110:
        case (ushort) 111:
          OCILoaderColumn.FDateFormat = @"dd.mm.yyyy hh24:mi:ss";
          break;
        case (ushort) 115:
          // Type 115 is sized by precision and scale rather than by byte count: Size is zeroed and
          // the field's Length becomes the precision.
          OCILoaderColumn.Size = 0;
          OCILoaderColumn.Precision = FieldDesc.Length;
          OCILoaderColumn.Scale = FieldDesc.Scale;
          break;
      }
      // The cast assumes that the field descriptors come from the OCI record set; another
      // descriptor type would make this a null dereference.
      OCILoaderColumn.FIsNational = (FieldDesc as TOCIFieldDesc).IsNational();
    }
    /// <summary>
    /// Creates the list lazily, so callers must run this before adding to FLobBuffer.
    /// </summary>
    protected internal void CheckLobBuffer() {
      if (FLobBuffer == null) {
        FLobBuffer = new Borland.Vcl.TList();
      }
    }
    /// <summary>
    /// Frees the memory but keeps the list, so the next load can reuse it.
    /// </summary>
    protected internal void ClearLobBuffer() {
      if (FLobBuffer != null) {
        for (int I = 0, _stop = FLobBuffer.Count - 1; I <= _stop; I++) {
          System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)FLobBuffer[I]);
        }
        FLobBuffer.Clear();
      }
    }
    /// <summary>
    /// Frees the blocks first and then the list itself; FLobBuffer is null again afterward, so a
    /// later CheckLobBuffer starts fresh.
    /// </summary>
    protected internal void FreeLobBuffer() {
      if (FLobBuffer != null) {
        ClearLobBuffer();
        FLobBuffer.Free();
        FLobBuffer = null;
      }
    }
    public TOCILoader() : base() {
      FDML = new OraCommand();
      FDML.SetProp(5, VariantHelper.op_Implicit(true));
      FDML.SetProp(1026, VariantHelper.op_Implicit(true));
      hDirPathCtx = IntPtr.Zero;
      hColumnArray = IntPtr.Zero;
      hStream = IntPtr.Zero;
      FBuffer = IntPtr.Zero;
      FLobBuffer = null;
      // Direct-path loading is the default; property 1059 of SetProp switches it off or on again.
      FIsDirectMode = true;
      FSkipReadOnlyFieldDescs = false;
    }
    public override void Dispose() {
      if (!Disposed_) {
        // Disposed_ guards this block, so a second Dispose does not free FDML twice.
        FDML.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Only property 1059 is handled here; any other number asserts and returns false.
    /// </summary>
    public override bool SetProp(int Prop, [Borland.Vcl.Variant] object Value) {
      bool Result = true;
      switch (Prop) {
        case 1059:
          FIsDirectMode = VariantHelper.op_Implicit(Value);
          break;
        default:
          Borland.Delphi.Units.System._Assert(Borland.Vcl.Units.SysUtils.IntToStr(Prop), @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 17703);
          Result = false;
          break;
      }
      return Result;
    }
    public override bool GetProp(int Prop, [Borland.Vcl.Variant] ref object Value) {
      bool Result = true;
      switch (Prop) {
        case 1059:
          Value = VariantHelper.op_Implicit(FIsDirectMode);
          break;
        default:
          Borland.Delphi.Units.System._Assert(Borland.Vcl.Units.SysUtils.IntToStr(Prop), @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 17715);
          Result = false;
          break;
      }
      return Result;
    }
    public override void Reset() {
      base.Reset();
      // Raises undersized columns to their minimums before the base reset leaves the loader ready
      // for new rows.
      for (int I = 0, _stop = FColumns.Count - 1; I <= _stop; I++) {
        (FColumns[I] as TOCILoaderColumn).VerifySize();
      }
      // The handles stay zero until direct-path setup has run, so each reset is skipped before
      // that.
      if (hColumnArray != IntPtr.Zero) {
        Devart.Odac.Units.OraCall.Check(Devart.Odac.Units.OraCall.OCIDirPathColArrayReset(hColumnArray, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
      }
      if (hStream != IntPtr.Zero) {
        Devart.Odac.Units.OraCall.Check(Devart.Odac.Units.OraCall.OCIDirPathStreamReset(hStream, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
      }
    }
    public override void DoLoad() {
      if (FIsDirectMode) {
        int CopiedRows = 0;
        int Status;
        int PartialRows;
        int NativeErrorRows;
        ushort NativeErrorCode = 0;
        int AttrValue = 0;
        _TDPErrorAction _OnErrorAction = _TDPErrorAction._dpFail;
        // This is the count of rows still pending. For example, with FLoadedRows 0 and FLastRow 99
        // it is 100.
        int RowsToLoad = FLastRow - FLoadedRows + 1;
        do {
          // Converts the column array into the stream, starting at row CopiedRows, so each pass
          // resumes after the rows that earlier passes already converted.
          Status = Devart.Odac.Units.OraCall.OCIDirPathColArrayToStream(hColumnArray, hDirPathCtx, hStream, Devart.Odac.Units.OraCall.hOCIError, (uint) RowsToLoad, (uint) CopiedRows);
          Devart.Odac.Units.OraCall.Check(Devart.Odac.Units.OraCall.OCIAttrGet2(hColumnArray, 15, ref AttrValue, IntPtr.Zero, 9, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
          NativeErrorRows = AttrValue;
          // The row-count attribute is read in two ways. At or above 8170, its value is used as
          // this pass's count: 40 gives PartialRows 40 and moves CopiedRows from 0 to 40. Below
          // 8170, it is taken as a running total: a reading of 70 after 40 gives PartialRows 30
          // and sets CopiedRows to 70.
          if (Devart.Odac.Units.OraCall.OCIVersion >= 8170) {
            PartialRows = NativeErrorRows;
          } else {
            PartialRows = NativeErrorRows - CopiedRows;
          }
          if (Status != 0) {
            if (Devart.Odac.Units.OraCall.OCIVersion >= 8170) {
              CopiedRows += NativeErrorRows;
            } else {
              CopiedRows = NativeErrorRows;
            }
            // On a conversion error, the handler sees the absolute row number FLoadedRows +
            // NativeErrorRows and the native error code. Its action decides what follows: fail
            // rethrows, abort leaves the loop, and any other action skips the bad row.
            if (Status == -1) {
              try {
                Devart.Odac.Units.OraCall.Check(Devart.Odac.Units.OraCall.OCIAttrGet2(hColumnArray, 15, ref AttrValue, IntPtr.Zero, 82, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
                NativeErrorCode = (ushort) AttrValue;
                Devart.Odac.Units.OraCall.Check(Status, IntPtr.Zero);
              } catch (Exception E) {
                Borland.Delphi.Units.System.LastError = E;
                _OnErrorAction = _TDPErrorAction._dpFail;
                if (FOnError != null) {
                  FOnError(E, NativeErrorCode, FLoadedRows + NativeErrorRows, ref _OnErrorAction);
                }
                if (_OnErrorAction == _TDPErrorAction._dpFail) {
                  throw;
                } else if (_OnErrorAction == _TDPErrorAction._dpAbort) {
                  Borland.Delphi.Units.System.LastError = null;
                  break;
                }
                Borland.Delphi.Units.System.LastError = null;
              }
              // Counts the row that failed as done, so the next pass starts past it instead of
              // retrying it forever.
              PartialRows++;
              CopiedRows++;
            }
          }
          // Loads whatever the stream holds, including the rows converted before a conversion
          // error was skipped.
          Status = Devart.Odac.Units.OraCall.OCIDirPathLoadStream(hDirPathCtx, hStream, Devart.Odac.Units.OraCall.hOCIError);
          if (Status == -1) {
            NativeErrorCode = 0;
            // Load errors go to the same OnError handler, with the row count and error code read
            // fresh from the column array.
            try {
              Devart.Odac.Units.OraCall.Check(Devart.Odac.Units.OraCall.OCIAttrGet2(hColumnArray, 15, ref AttrValue, IntPtr.Zero, 9, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
              NativeErrorRows = AttrValue;
              Devart.Odac.Units.OraCall.Check(Devart.Odac.Units.OraCall.OCIAttrGet2(hColumnArray, 15, ref AttrValue, IntPtr.Zero, 82, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
              NativeErrorCode = (ushort) AttrValue;
              Devart.Odac.Units.OraCall.Check(Status, IntPtr.Zero);
            } catch (Exception E) {
              Borland.Delphi.Units.System.LastError = E;
              _OnErrorAction = _TDPErrorAction._dpFail;
              if (FOnError != null) {
                FOnError(E, NativeErrorCode, FLoadedRows + NativeErrorRows, ref _OnErrorAction);
              }
              if (_OnErrorAction == _TDPErrorAction._dpFail) {
                throw;
              } else if (_OnErrorAction == _TDPErrorAction._dpAbort) {
                Borland.Delphi.Units.System.LastError = null;
                // This break leaves the do-while loop, not just the catch, so no further rows are
                // loaded.
                break;
              }
              Borland.Delphi.Units.System.LastError = null;
            }
          }
          // The stream is reset after every pass so that the next conversion fills it from the
          // start.
          Devart.Odac.Units.OraCall.Check(Devart.Odac.Units.OraCall.OCIDirPathStreamReset(hStream, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
          FLoadedRows += PartialRows;
        } while (!(FLoadedRows >= FLastRow + 1));
        // Unless the load was aborted, the loop has to end exactly one row past FLastRow;
        // overshooting trips this assertion.
        if (_OnErrorAction != _TDPErrorAction._dpAbort && FLoadedRows != FLastRow + 1) {
          Borland.Delphi.Units.System._Assert(@"Assertion failure", @"D:\Projects\Delphi\Dac\Oracle\Source\OraClasses.pas", 18319);
        }
        Devart.Odac.Units.OraCall.Check(Devart.Odac.Units.OraCall.OCIDirPathColArrayReset(hColumnArray, Devart.Odac.Units.OraCall.hOCIError), IntPtr.Zero);
        ClearLobBuffer();
        if (_OnErrorAction == _TDPErrorAction._dpAbort) {
          // Abort is raised only after the column array and LOB buffers have been cleaned up, so
          // an aborted load leaves nothing allocated.
          SysUtils.Abort();
        }
      } else {
        // In the non-direct path, the command runs once for the whole pending batch.
        int LoadedRows = FLastRow - FLoadedRows + 1;
        FDML.Execute(LoadedRows);
        FLoadedRows += LoadedRows;
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public _TDPErrorEvent get_OnError() {
      return FOnError;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnError(_TDPErrorEvent Value) {
      FOnError = Value;
    }
    [System.ComponentModel.Browsable(false)]
    public event _TDPErrorEvent OnError {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        set_OnError(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        // A handler is removed only if it is the one stored; removing any other delegate does
        // nothing.
        if (object.ReferenceEquals(get_OnError(), value)) {
          set_OnError(null);
        }
      }
    }
    static TOCILoader() {
      // Makes sure the unit class's static initialisation runs before this class is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClassesUni).TypeHandle);
    }
    /// <summary>Locals the conversion routines share: the column being converted.</summary>
    private struct ColumnConversionInfo {
      public Devart.Dac.TCRLoaderColumn Column;
    }

    /// <summary>
    /// Takes Info by reference because the conversion routines share this struct rather than
    /// closed-over locals.
    /// </summary>
    private static void RaiseConvertError(ref ColumnConversionInfo Info) {
      throw new Borland.Delphi.EConvertError(@"Cannot convert data for " + Info.Column.Name + @" column");
    }
    private static void CopyStringToBuffer(ref ColumnConversionInfo Info, string Str, bool IsUnicode, int ColumnSize, ref int Size, ref IntPtr Ptr) {
      IntPtr Value;
      if (IsUnicode) {
        string WideStr = Str;
        // Unicode text takes 2 bytes per character: "abc" gives Size 6.
        Size = (WideStr != null? WideStr.Length : 0) << 1;
        if (ColumnSize >= 0 && Size > ColumnSize) {
          // If the text exceeds ColumnSize, Size is cut to the column's Size, so the copy below
          // truncates.
          Size = Info.Column.Size;
        }
        Value = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(WideStr);
      } else {
        Borland.Delphi.AnsiString S;
        S.Data = Borland.Delphi.Units.System.ToAnsiText(Str);
        Size = S.Data != null? S.Data.Length : 0;
        if (ColumnSize >= 0 && Size > ColumnSize) {
          Size = Info.Column.Size;
        }
        Value = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.RawByteString(S.Data));
      }
      try {
        // A negative ColumnSize means the caller has no buffer yet. Ptr then receives a new
        // HGlobal block of Size bytes, and the caller owns it.
        if (ColumnSize < 0) {
          Ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(Size);
        }
        MemUtils.CopyBuffer(Value, Ptr, Size);
      } finally {
        // The temporary marshalled copy is freed even when the allocation or copy fails.
        MemUtils.FreeString(Value);
      }
    }
  }
  [Borland.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
  public partial class TOCILoaderColumn : Devart.Dac.TCRLoaderColumn {
    internal string FDateFormat;
    internal int FOffset;
    internal int FColumnType;
    internal bool FIsNational;
    internal bool FIsLob;
    /// <summary>
    /// Raises Size to each data type's minimum and leaves larger sizes alone. For example, an
    /// integer column with Size 2 becomes 4. String-like types and unlisted types take 20 only when
    /// Size is 0.
    /// </summary>
    protected internal void VerifySize() {
      switch (DataType) {
        case (ushort) 1:
        case (ushort) 14:
        case (ushort) 25:
        case (ushort) 29:
        case (ushort) 30:
        case (ushort) 107:
        case (ushort) 109:
        case (ushort) 117:
          if (Size == 0) {
            Size = 20;
          }
          break;
        case (ushort) 2:
        case (ushort) 3:
        case (ushort) 4:
        case (ushort) 9:
        case (ushort) 11:
        case (ushort) 24:
          if (Size < 4) {
            Size = 4;
          }
          break;
        case (ushort) 5:
        case (ushort) 12:
        case (ushort) 27:
        case (ushort) 28:
          if (Size < 8) {
            Size = 8;
          }
          break;
        case (ushort) 6:
        case (ushort) 7:
        case (ushort) 8:
          if (Size < 7) {
            Size = 7;
          }
          break;
        case (ushort) 13:
        case (ushort) 102:
          if (Size < 4) {
            Size = 4;
          }
          break;
        case (ushort) 103:
        case (ushort) 122:
        case (ushort) 123:
          if (Size < 4) {
            Size = 4;
          }
          break;
        default:
          if (Size == 0) {
            Size = 20;
          }
          break;
      }
    }
    public TOCILoaderColumn() : base() {
      FIsNational = false;
      FIsLob = false;
    }
    public override void UpdateDataType(ushort Value) {
      // Does not change the type when both the old and new types are in the date-time group (6–8,
      // 31, 109–111). For example, DataType 8 stays 8 when 31 arrives, so the date format from
      // FillColumn still fits. Any other change goes to the base class.
      if (!((Value >= 6 && Value < 9 || Value == 31 || Value >= 109 && Value < 112) && (DataType >= 6 && DataType < 9 || DataType == 31 || DataType >= 109 && DataType < 112))) {
        base.UpdateDataType(Value);
      }
    }
    [System.ComponentModel.Browsable(false)]
    public string DateFormat {
      get {
        return FDateFormat;
      }
      set {
        FDateFormat = value;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public bool IsNational {
      get {
        return FIsNational;
      }
      set {
        FIsNational = value;
      }
    }
    [System.ComponentModel.Browsable(false)]
    public bool IsLob {
      get {
        return FIsLob;
      }
      set {
        FIsLob = value;
      }
    }
    static TOCILoaderColumn() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClassesUni).TypeHandle);
    }
  }
  [Borland.Delphi.TUnitName("Devart.Odac.OraServicesUni")]
  public partial class TCustomOraDumpProcessor : Devart.Dac.TDADumpProcessor {
    public override Devart.Dac.TCustomDADataSet CreateQuery() {
      // The query is read-only, one-directional and counts its records, which is enough for a dump
      // that reads each row once.
      Devart.Dac.TCustomDADataSet Result = GetConnection().CreateDataSet();
      Result.ReadOnly = true;
      Result.UniDirectional = true;
      Result.Options.QueryRecCount = true;
      // The connection is checked before the record set is reached, so that GetIRecordSet works on
      // a connected data set.
      Devart.Dac.TDBAccessUtils.CheckConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, Result);
      Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, Result).SetProp(22, VariantHelper.op_Implicit(false));
      return Result;
    }
    static TCustomOraDumpProcessor() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraServicesUni).TypeHandle);
    }
    public TCustomOraDumpProcessor(Devart.Dac.TDADump Owner) : base(Owner) {
    }
  }
}
