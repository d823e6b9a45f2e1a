/*
 * Implements an OLE DB record set that runs a statement through TOLEDBCommand, turns column
 * metadata into TOLEDBFieldDesc entries, and copies rows from an IRowset into the block store
 * inherited from TCRRecordSet. Opening prepares or executes the command, field loading reads
 * either IColumnsInfo or a columns rowset, and the first Fetch obtains the rowset interfaces and
 * fetch block before rows pass through accessor blocks and are converted in place. Cursor types
 * flagged in ServerCursorTypes fetch one row at a time and keep its handle in FHRow. When
 * FIRowsetUpdate is set, appends, updates and deletes go straight to the rowset. Provider facts
 * are copied from the connection on each read, so the last values remain available after
 * Disconnect.
 */
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Sdac.Units;
using static Devart.Sdac.Units.OLEDBCUni;
using static Devart.Sdac.Units.OLEDBAccessUni;
using TCommandType = Devart.Dac.TCommandType;
using Math = System.Math;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Devart.Sdac
{
  [Borland.Delphi.TUnitNameAttribute("Devart.Sdac.OLEDBAccessUni")]
  public partial class TOLEDBRecordSet : Devart.Dac.TCRRecordSet
  {
    /// <summary>
    /// This field and the five after it cache facts about the connection. Each Get* method
    /// refreshes its cache whenever FCommand has a connection and otherwise returns the stored
    /// value, so Disconnect reads them all before it drops interfaces.
    /// </summary>
    internal int FProviderPrimaryVer;
    internal int FDBMSPrimaryVer;
    internal Guid FProviderId;
    internal TOLEDBProvider FProvider;
    internal bool FDisconnectedMode;
    internal string FDatabase;
    /// <summary>
    /// When true, SetCommandProp stops asking for multiple results even on client-side cursor
    /// types; set through SetProp 1066.
    /// </summary>
    protected internal bool FDisableMultipleResults;
    /// <summary>
    /// True while the rowset comes from executing FCommand. SetIRowset clears it for an externally
    /// supplied rowset, and ReleaseRecordSetInterfaces sets it back to true.
    /// </summary>
    protected internal bool FNativeRowset;
    /// <summary>
    /// Marks an external rowset passed to SetIRowset as a columns rowset; LoadFieldDescs then
    /// shares field descriptors through a cache on the connection.
    /// </summary>
    protected internal bool FIsColumnsRowset;
    protected internal TOLEDBCommand FCommand;
    /// <summary>
    /// Holds the accessor blocks that split a row into GetData calls. Fetch treats an empty block
    /// array as the sign that PrepareFirstFetch has not run yet.
    /// </summary>
    protected internal TFetchAccessorData FFetchAccessorData;
    protected internal IRowset FIRowset;
    protected internal IRowsetLocate FIRowsetLocate;
    /// <summary>
    /// Typed as IRowsetChange but obtained by querying IRowsetUpdate. When non-null,
    /// InternalAppend, InternalUpdate, InternalDelete and InsertRecord write directly to the rowset
    /// row held in FHRow.
    /// </summary>
    protected internal IRowsetChange FIRowsetUpdate;
    protected internal TMSCursorType FCursorType;
    protected internal bool FReadOnly;
    protected internal bool FWideMemos;
    /// <summary>
    /// One-shot flag read by GetRowsFromRowset, which always clears it after a fetch. When set, a
    /// static or keyset fetch starts at the bookmark itself instead of the row next to it.
    /// </summary>
    protected internal bool FFetchFromBookmark;
    /// <summary>
    /// Re-entry guard for HandleFetchedCursorState, whose dynamic branch calls Fetch again. That
    /// inner Fetch can reach the same branch, and the guard stops a second round.
    /// </summary>
    protected internal bool FProcessDynBofEof;
    /// <summary>
    /// Bookmark passed to IRowsetLocate.GetRowsAt, FBookmarkSize bytes long. Normally it is a
    /// 4-byte row order. SetToBegin and SetToEnd switch to a 1-byte bookmark with the values 1 and
    /// 2.
    /// </summary>
    protected internal int FBookmarkValue;
    protected internal int FBookmarkSize;
    /// <summary>
    /// Byte offset of the hidden bookmark column inside a fetched block. The field loaders set it
    /// to -1 so that InitFetchedBlock recomputes it. LoadFieldsFromColumnsRowset first sets -2,
    /// which stays if no hidden column appears.
    /// </summary>
    protected internal int FBookmarkOffset;
    /// <summary>
    /// Unmanaged scratch buffer for fields that need a fetch block. Each entry is a 4-byte status
    /// followed by the value, and entries are spaced by IncFetchBlockOffset. SendRecordToRowset,
    /// FetchRowIntoFetchBlock and TransferFieldStatuses must walk the fields in the same order.
    /// </summary>
    protected internal IntPtr FFetchBlock;
    protected internal int FFetchBlockSize;
    /// <summary>
    /// FLastFetchOK records whether the last fetch returned rows. FLastFetchEnd is set once a
    /// forward-only or base-table rowset reports its end status, after which Fetch stops calling
    /// the provider. FLastFetchBack stores the direction of the last fetch. GetRowsFromRowset uses
    /// these to choose the dynamic-cursor offset.
    /// </summary>
    protected internal bool FLastFetchOK;
    protected internal bool FLastFetchEnd;
    protected internal bool FLastFetchBack;
    /// <summary>
    /// Handle of the single row kept alive on a server cursor. It is valid only while
    /// FHRowAccessible is true, and ClearHRowIfNeed resets it to 2147483647 after releasing it.
    /// </summary>
    protected internal uint FHRow;
    protected internal bool FHRowAccessible;
    protected internal Guid FSchema;
    /// <summary>
    /// Saved by GetSchemaRowset so that Reopen can request the same schema rowset again.
    /// </summary>
    protected internal object[] FRestrictions;
    protected internal bool FFetching;
    /// <summary>
    /// Background thread that runs DoFetchAll for a non-blocking FetchAll. DoFetchTerminate resets
    /// it to null.
    /// </summary>
    protected internal TOLEDBThreadWrapper FFetchExecutor;
    protected internal bool FBeforeFetch;
    protected internal bool FAfterFetch;
    /// <summary>
    /// Set while LoadFieldsFromColumnsRowset opens a nested record set to read key columns. The
    /// nested load sees the flag and skips that step, so it does not recurse.
    /// </summary>
    protected internal bool FPopulatingKeyInfo;
    /// <summary>
    /// Table name used by OpenBaseTableRowset and attached as TableInfo for base-table cursors; set
    /// through SetProp 1067.
    /// </summary>
    protected internal string FBaseTableName;
    /// <summary>
    /// While true, ExecCommand reports ctStatement even when a result object exists.
    /// </summary>
    protected internal bool FBulkExecuting;
    /// <summary>
    /// Set by AssignToNextResult on the receiving record set. ExecCommand then takes the
    /// handed-over result as a cursor and does not execute the command again.
    /// </summary>
    protected internal bool FIUnknownIsAssigned;
    /// <summary>
    /// Refreshes the cached value from the connection when one is reachable and returns it. The
    /// other Get* methods below follow the same pattern.
    /// </summary>
    internal int GetProviderPrimaryVer()
    {
      if (FCommand != null && FCommand.FConnection != null)
        FProviderPrimaryVer = FCommand.FConnection.ProviderPrimaryVer;
      int Result = FProviderPrimaryVer;
      return Result;
    }

    internal int GetDBMSPrimaryVer()
    {
      if (FCommand != null && FCommand.FConnection != null)
        FDBMSPrimaryVer = FCommand.FConnection.DBMSPrimaryVer;
      int Result = FDBMSPrimaryVer;
      return Result;
    }

    internal Guid GetProviderId()
    {
      if (FCommand != null && FCommand.FConnection != null)
        FProviderId = FCommand.FConnection.FProviderId;
      Guid Result = FProviderId;
      return Result;
    }

    internal TOLEDBProvider GetProvider()
    {
      if (FCommand != null && FCommand.FConnection != null)
        FProvider = FCommand.FConnection.FProvider;
      TOLEDBProvider Result = FProvider;
      return Result;
    }

    internal bool GetDisconnectedMode()
    {
      if (FCommand != null && FCommand.FConnection != null)
        FDisconnectedMode = FCommand.FConnection.DisconnectedMode;
      bool Result = FDisconnectedMode;
      return Result;
    }

    internal string GetDatabase()
    {
      if (FCommand != null && FCommand.FConnection != null)
        FDatabase = FCommand.FConnection.FDatabase;
      string Result = FDatabase;
      return Result;
    }

    /// <summary>
    /// Unlike the other getters, this does not cache the value. With a connection it asks the
    /// command. Without one it returns FWideMemos, which is set through SetProp 1055.
    /// </summary>
    internal bool GetWideMemos()
    {
      bool Result;
      if (FCommand != null && FCommand.FConnection != null)
        Result = FCommand.GetWideMemos();
      else
        Result = FWideMemos;
      return Result;
    }

    /// <summary>
    /// An updatable base-table cursor is fetched as if it were dynamic. This result, not
    /// FCursorType, is what the fetch and server-cursor decisions use.
    /// </summary>
    internal TMSCursorType CursorTypeForFetching()
    {
      TMSCursorType Result;
      if (FCursorType == TMSCursorType.ctBaseTable && !FReadOnly && FCursorUpdate)
        Result = TMSCursorType.ctDynamic;
      else
        Result = FCursorType;
      return Result;
    }

    /// <summary>
    /// Tests the bit for the fetch cursor type in the ServerCursorTypes mask. For example, type
    /// ordinal 3 tests bit 3 (value 8). Ordinals of 8 or more always give false, so the shift can
    /// never go past a byte.
    /// </summary>
    protected internal virtual bool ServerCursorUsed()
    {
      bool Result;
      TMSCursorType CursorType = CursorTypeForFetching();
      Result = ((byte)CursorType < 8 ? (byte)OLEDBAccessUni.ServerCursorTypes & 1 << (byte)CursorType : 0) != 0;
      return Result;
    }

    /// <summary>
    /// Releases the single row handle held by a server cursor. This must run before any new fetch,
    /// append or close, because the provider is given only one handle at a time.
    /// </summary>
    protected internal void ClearHRowIfNeed()
    {
      IntPtr pHRow;
      IntPtr HRowHandle;
      if (FHRowAccessible && ServerCursorUsed())
      {
        if (FIRowset == null)
          Borland.Delphi.Units.System.AssertionFailed("TOLEDBRecordSet.ClearHRowIfNeed - FIRowset must be setted", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 7883);
        // ReleaseRows needs the address of an array of handles, so FHRow is boxed and pinned to
        // act as a one-element array for the call.
        HRowHandle = MemUtils.AllocGCHandle((object)FHRow, true);
        try
        {
          pHRow = MemUtils.GetAddrOfPinnedObject(HRowHandle);
          Check(FIRowset.ReleaseRows(1, pHRow, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero), null, IntPtr.Zero);
        }

        finally
        {
          MemUtils.FreeGCHandle(HRowHandle);
        }

        FHRow = 2147483647;
        FHRowAccessible = false;
      }
    }

    /// <summary>
    /// Native rowsets and upserts pass the status to the connection, together with the optional
    /// analyzer. For external rowsets, statuses 0 and 265946 pass and any other value raises
    /// EOLEDBError with the code in hex.
    /// </summary>
    protected internal virtual void Check([In] [HRESULT] int Status, TAnalyzeMethod AnalyzeMethod = null, [In] IntPtr Arg = default)
    {
      if (FNativeRowset || FCursorType == TMSCursorType.ctUpsert)
        FCommand.FConnection.Check(Status, Component, AnalyzeMethod, Arg);
      else
        switch (Status)
        {
          case 0:
          case 265946: 
            {
              break;
            }

          default: 
            throw new EOLEDBError(Status, CRFunctions._Format("OLE DB error occured. Code %Xh", new object[] {Status}));
        }
    }

    /// <summary>
    /// FieldNo is 1-based, while GetStatus takes a 0-based index. Field type 27 with status 6
    /// raises the BCD overflow message instead of returning a truncated value.
    /// </summary>
    protected internal void CheckBCDOverflow([In] int FieldNo, IntPtr RecBuf)
    {
      if (Fields[FieldNo - 1].DataType == 27 && GetStatus((ushort)(FieldNo - 1), RecBuf) == 6)
        throw new Exception(Borland.Delphi.Units.System.LoadResourceString(typeof(DBConsts), "Borland.Vcl.DBConsts:SBcdOverflow"));
    }

    /// <summary>
    /// Serves as the TAnalyzeMethod for Check. On a failing status it builds one line per data
    /// field whose status is not 0, 3, 8 or 13. For example, field 2 named Price with status 6
    /// yields "Field[2] :Price - data overflow (Status = 6h)." A passing status returns the empty
    /// string.
    /// </summary>
    protected internal string AnalyzeFieldsStatus([In] [HRESULT] int Status, [In] IntPtr Arg = default)
    {
      int I;
      uint Stat;
      string Result = "";
      switch (Status)
      {
        case 0:
        case 265946: 
          {
            break;
          }

        default: 
          {
            string S, S1;
            IntPtr pRec = Arg;
            S1 = "";
            for (I = 0; I < FFields.Count; I++)
            {
              if (FFields[I].FieldDescKind == TFieldDescKind.fdkData)
              {
                S = FFields[I].Name;
                // An unnamed field is identified by its index alone. A named one gets a leading
                // colon.
                if (Borland.Delphi.Units.System.CompareStrings(S, "") == 0)
                  S = SysUtils.IntToStr(I);
                else
                  S = ":" + S;
                Stat = GetStatus((ushort)I, pRec);
                switch (Stat)
                {
                  case 0:
                  case 3:
                  case 8:
                  case 13: 
                    {
                      break;
                    }

                  case 1: 
                    {
                      OLEDBAccessUni.AddInfoToErr(ref S1, "Field[%d] %s - %s (Status = %Xh).", new object[] {I, S, "bad accessor", Stat});
                      break;
                    }

                  case 2: 
                    {
                      OLEDBAccessUni.AddInfoToErr(ref S1, "Field[%d] %s - %s (Status = %Xh).", new object[] {I, S, "invalid Value", Stat});
                      break;
                    }

                  case 4: 
                    {
                      OLEDBAccessUni.AddInfoToErr(ref S1, "Field[%d] %s - %s (Status = %Xh).", new object[] {I, S, "data truncated", Stat});
                      break;
                    }

                  case 5: 
                    {
                      OLEDBAccessUni.AddInfoToErr(ref S1, "Field[%d] %s - %s (Status = %Xh).", new object[] {I, S, "sign mismatch", Stat});
                      break;
                    }

                  case 6: 
                    {
                      OLEDBAccessUni.AddInfoToErr(ref S1, "Field[%d] %s - %s (Status = %Xh).", new object[] {I, S, "data overflow", Stat});
                      break;
                    }

                  case 7: 
                    {
                      OLEDBAccessUni.AddInfoToErr(ref S1, "Field[%d] %s - %s (Status = %Xh).", new object[] {I, S, "the provider could not allocate memory in which to return data or a storage object was already open on the rowset. ", Stat});
                      break;
                    }

                  case 9: 
                    {
                      OLEDBAccessUni.AddInfoToErr(ref S1, "Field[%d] %s - %s (Status = %Xh).", new object[] {I, S, "user did not have permission to write to the column", Stat});
                      break;
                    }

                  case 10: 
                    {
                      OLEDBAccessUni.AddInfoToErr(ref S1, "Field[%d] %s - %s (Status = %Xh).", new object[] {I, S, "the data value violates the integrity constraints for the column", Stat});
                      break;
                    }

                  case 11: 
                    {
                      OLEDBAccessUni.AddInfoToErr(ref S1, "Field[%d] %s - %s (Status = %Xh).", new object[] {I, S, "the data value violates the schema's constraint for the column", Stat});
                      break;
                    }

                  case 12: 
                    {
                      OLEDBAccessUni.AddInfoToErr(ref S1, "Field[%d] %s - %s (Status = %Xh).", new object[] {I, S, "bad status", Stat});
                      break;
                    }

                  default: 
                    {
                      OLEDBAccessUni.AddInfoToErr(ref S1, "Field[%d] %s - %s (Status = %Xh).", new object[] {I, S, "unknown status", Stat});
                      break;
                    }
                }
              }
            }

            Result = S1;
            break;
          }
      }

      return Result;
    }

    /// <summary>
    /// Thin pass-throughs to FCommand. Callers pair each query with a release in a finally block.
    /// </summary>
    protected internal void QueryCommandInterfaces([In] bool QueryPrepare)
    {
      FCommand.QueryInterfaces(QueryPrepare);
    }

    protected internal void ReleaseCommandInterfaces()
    {
      FCommand.ReleaseInterfaces();
    }

    /// <summary>
    /// For a native rowset, this takes IRowset from the command's result object and drops the
    /// command's reference, so this record set owns the rowset from then on. An external rowset is
    /// already set by SetIRowset and is left alone. Any failure releases whatever was obtained
    /// before the exception is rethrown.
    /// </summary>
    protected internal void QueryRecordSetInterfaces()
    {
      object IFace;
      try
      {
        if (FNativeRowset)
        {
          if (FIRowset != null)
            Borland.Delphi.Units.System.AssertionFailed("Duplicate call to TOLEDBRecordSet.QueryRecordSetInterfaces", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8910);
          if (FCommand.FIUnknown == null)
            Borland.Delphi.Units.System.AssertionFailed("FCommand.FIUnknown must be setted", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8911);
          OLEDBAccessUni.QueryIntf(FCommand.FIUnknown, typeof(IRowset).TypeHandle, out IFace);
          FIRowset = IFace as IRowset;
          switch (FCursorType)
          {
            case TMSCursorType.ctStatic: 
            case TMSCursorType.ctKeyset: 
              {
                try
                {
                  OLEDBAccessUni.QueryIntf(FIRowset, typeof(IRowsetLocate).TypeHandle, out IFace);
                  FIRowsetLocate = IFace as IRowsetLocate;
                }

                finally
                {
                  // The finally block raises the bookmark error even when the query itself threw,
                  // so static and keyset cursors never continue without IRowsetLocate.
                  if (FIRowsetLocate == null)
                    Db.DatabaseError("Recordset does not support bookmarks, which are required for fetching data", null);
                }

                break;
              }
          }

          // The update interface is requested only for keyset and dynamic cursors that are not
          // read-only and allow cursor updates.
          if ((FCursorType == TMSCursorType.ctKeyset || FCursorType == TMSCursorType.ctDynamic) && !FReadOnly && FCursorUpdate)
          {
            OLEDBAccessUni.QueryIntf(FIRowset, typeof(IRowsetUpdate).TypeHandle, out IFace);
            FIRowsetUpdate = IFace as IRowsetChange;
          }

          FCommand.FIUnknown = null;
        }
      }

      catch (Exception E)
      {
        Borland.Delphi.Units.System.LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        ReleaseRecordSetInterfaces();
        throw;
      }
    }

    /// <summary>
    /// Drops all rowset interfaces, then lets the command collect output parameters and move to
    /// csFetched. Setting FNativeRowset afterwards returns a record set that used SetIRowset to
    /// native mode.
    /// </summary>
    protected internal void ReleaseRecordSetInterfaces()
    {
      FIRowsetUpdate = null;
      FIRowset = null;
      FIRowsetLocate = null;
      if (FNativeRowset || CursorTypeForFetching() == TMSCursorType.ctBaseTable)
        RequestParamsIfPossible();
      FNativeRowset = true;
    }

    /// <summary>
    /// Frees the fetch block and every rowset reference. The argument is not read here.
    /// </summary>
    protected internal void ReleaseAllInterfaces([In] bool ReleaseMultipleResults)
    {
      FreeFetchBlock();
      FCommand.FIUnknown = null;
      ReleaseRecordSetInterfaces();
    }

    /// <summary>
    /// The command is created with FRequestIUnknown set, so execution leaves a result object in
    /// FIUnknown for QueryRecordSetInterfaces to take.
    /// </summary>
    protected internal override void CreateCommand()
    {
      TOLEDBCommand Command;
      Command = new TOLEDBCommand();
      Command.FRequestIUnknown = true;
      SetCommand(Command);
    }

    protected internal override void SetCommand(TCRCommand Value)
    {
      base.SetCommand(Value);
      FCommand = Value as TOLEDBCommand;
    }

    /// <summary>
    /// Only stored procedure calls need field descriptors rebuilt on fetch.
    /// </summary>
    protected internal override bool NeedInitFieldsOnFetch()
    {
      bool Result = FCommand.FIsSProc;
      return Result;
    }

    /// <summary>
    /// First sets the rowset properties and prepares through the base class inside a query/release
    /// pair of command interfaces. Then, for native non-RPC commands, it asks IColumnsInfo on the
    /// prepared command whether rows come back. Any failure in the second step unprepares again.
    /// </summary>
    protected internal override void InternalPrepare()
    {
      IColumnsInfo IColInfo;
      uint ColumnCount = default;
      IntPtr pColumnInfo = default;
      QueryCommandInterfaces(true);
      try
      {
        SetCommandProp();
        base.InternalPrepare();
      }

      finally
      {
        ReleaseCommandInterfaces();
      }

      try
      {
        if (FNativeRowset && !FCommand.FRPCCall)
        {
          object IFace;
          OLEDBAccessUni.QueryIntf(FCommand.FICommandPrepare, typeof(IColumnsInfo).TypeHandle, out IFace);
          IColInfo = IFace as IColumnsInfo;
          if (IColInfo == null)
            Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 7835);
          IntPtr pStringsBuffer;
          pStringsBuffer = IntPtr.Zero;
          try
          {
            Check(IColInfo.GetColumnInfo(ref ColumnCount, out pColumnInfo, out pStringsBuffer), null, IntPtr.Zero);
            // A prepared statement that describes at least one column is a cursor; zero columns
            // means a plain statement.
            if (ColumnCount > 0)
              CommandType = TCommandType.ctCursor;
            else
              CommandType = TCommandType.ctStatement;
          }

          finally
          {
            // Both buffers come from the provider's column info call and are freed here even if
            // Check throws.
            OLEDBAccessUni.FreeCoMem(pColumnInfo);
            OLEDBAccessUni.FreeCoMem(pStringsBuffer);
          }
        }
      }

      catch (Exception E)
      {
        Borland.Delphi.Units.System.LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        InternalUnPrepare();
        throw;
      }
    }

    /// <summary>
    /// Cleanup runs in a finally block so the interfaces are dropped even if the base unprepare
    /// throws. CommandType returns to ctUnknown so the next prepare decides it again.
    /// </summary>
    protected internal override void InternalUnPrepare()
    {
      try
      {
        base.InternalUnPrepare();
      }

      finally
      {
        if (FNativeRowset)
        {
          // While FLockClearMultipleResults is set, pending results are kept for a later
          // AssignToNextResult.
          if (!FLockClearMultipleResults)
          {
            FCommand.ClearIMultipleResults();
            FCommand.FIUnknownNext = null;
          }

          FCommand.FIUnknown = null;
          ReleaseRecordSetInterfaces();
        }

        CommandType = TCommandType.ctUnknown;
      }
    }

    /// <summary>
    /// Resets the fetch-state flags before anything runs. On failure it releases the command
    /// interfaces and moves a csFetched cursor back to csInactive.
    /// </summary>
    protected internal override void InternalOpen([Optional] [DefaultParameterValue(false)] bool DisableInitFields)
    {
      FLastFetchBack = false;
      FLastFetchOK = true;
      FLastFetchEnd = false;
      FHRowAccessible = false;
      FProcessDynBofEof = false;
      try
      {
        // A base-table cursor opens its rowset directly by table name instead of executing SQL.
        if (FCursorType == TMSCursorType.ctBaseTable)
          OpenBaseTableRowset(this);
        // Dynamic cursors cannot report a count, so -1 marks the record count as unknown.
        if (CursorTypeForFetching() == TMSCursorType.ctDynamic)
          FRecordCount = -1;
        if (FNativeRowset)
          QueryCommandInterfaces(false);
        base.InternalOpen(DisableInitFields);
      }

      catch (Exception E)
      {
        Borland.Delphi.Units.System.LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        if (FNativeRowset)
          ReleaseCommandInterfaces();
        if (FCommand.GetCursorState() == TCursorState.csFetched)
          FCommand.SetCursorState(TCursorState.csInactive);
        throw;
      }
    }

    /// <summary>
    /// The order matters. Any background fetch is stopped first. The held row is released while
    /// FIRowset still exists, and ReleaseRows needs it. Only after that are the fetch block,
    /// pending results, rowset interfaces and record data freed.
    /// </summary>
    protected internal override void InternalClose()
    {
      if (FCommand.FNonBlocking && FFetchExecutor != null)
        BreakFetch();
      ClearHRowIfNeed();
      FreeFetchBlock();
      if (FNativeRowset)
      {
        if (!FLockClearMultipleResults)
        {
          FCommand.ClearIMultipleResults();
          FCommand.FIUnknownNext = null;
        }

        FCommand.FIUnknown = null;
        RequestParamsIfPossible();
      }

      if (FIRowset != null)
        ReleaseRecordSetInterfaces();
      ((TMemData)this).FreeData();
      if (FNativeRowset)
        ReleaseCommandInterfaces();
      FCommand.FCursorState = TCursorState.csInactive;
      // An unprepared command or a stored procedure has its command type decided again on the next
      // open.
      if (!Prepared || FCommand.FIsSProc)
        CommandType = TCommandType.ctUnknown;
      FCommand.FNextResultRequested = false;
      FLastFetchEnd = false;
      FBulkExecuting = false;
      FIUnknownIsAssigned = false;
      base.InternalClose();
    }

    /// <summary>
    /// Loads field descriptors from the best source available. If the command type is still
    /// unknown, the command is executed once only to read metadata, and its results are released at
    /// once. An external rowset is read directly. A native rowset is read from the prepared command
    /// or from the result object.
    /// </summary>
    protected internal override void InternalInitFields()
    {
      base.InternalInitFields();
      if (!FNativeRowset)
        CommandType = TCommandType.ctCursor;
      if (CommandType == TCommandType.ctUnknown)
      {
        QueryCommandInterfaces(false);
        try
        {
          SetCommandProp();
          // Runs the command once so that FIUnknown holds a result object to describe; the cursor
          // is set back to inactive in the finally block.
          FCommand.Execute(1);
        }

        finally
        {
          ReleaseCommandInterfaces();
          FCommand.SetCursorState(TCursorState.csInactive);
        }

        LoadFieldDescs(this, FCommand.FIUnknown, !FRequestSQLObjects);
        if (FCommand.FIMultipleResults != null)
          Marshal.ReleaseComObject(FCommand.FIMultipleResults);
        if (FCommand.FIUnknown != null)
          Marshal.ReleaseComObject(FCommand.FIUnknown);
        FCommand.FIUnknown = null;
        FCommand.ClearIMultipleResults();
        RequestParamsIfPossible();
      }
      else if (!FNativeRowset)
        LoadFieldDescs(this, FIRowset, true);
      else
      {
        // Fields must be loaded before the rowset interfaces are queried; PrepareFirstFetch
        // queries them later.
        if (FIRowset != null)
          Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10418);
        if (Prepared && !FCommand.FRPCCall)
          LoadFieldDescs(this, FCommand.FICommandPrepare, !FRequestSQLObjects);
        else
          LoadFieldDescs(this, FCommand.FIUnknown, !FRequestSQLObjects);
      }
    }

    /// <summary>
    /// Reserves 4 bytes of status per field after the data area; 5 fields give 20 bytes. GetStatus
    /// and SetStatus address this area.
    /// </summary>
    public override ushort GetIndicatorSize()
    {
      ushort Result = (ushort)(FieldCount << 2);
      return Result;
    }

    /// <summary>
    /// For static and keyset cursors, the item order is read from the hidden bookmark column, which
    /// is the last field. That order becomes the current bookmark. Dynamic rows get order 0. Other
    /// cursor types keep the inherited numbering.
    /// </summary>
    protected internal override unsafe void InitFetchedBlock(PBlockHeader Block, int RowsObtained, bool FetchBack)
    {
      TMSCursorType CursorType = CursorTypeForFetching();
      switch (CursorType)
      {
        case TMSCursorType.ctStatic: 
        case TMSCursorType.ctKeyset: 
          {
            // The offset is computed once per field load. It points past the block header and the
            // item header to the last field's data in the first row.
            if (FBookmarkOffset == -1)
              FBookmarkOffset = sizeof(TBlockHeader) + sizeof(TItemHeader) + Fields[Fields.Count - 1].Offset;
            LastItem.Order = Marshal.ReadInt32((IntPtr)Block, FBookmarkOffset);
            FBookmarkValue = LastItem.Order;
            break;
          }

        case TMSCursorType.ctDynamic:
          {
            LastItem.Order = 0;
            break;
          }

        case TMSCursorType.ctDefaultResultSet: 
        case TMSCursorType.ctBaseTable: 
          {
            base.InitFetchedBlock(Block, RowsObtained, FetchBack);
            break;
          }
      }
    }

    /// <summary>
    /// Fetches one batch of rows into a memory block and returns true when any arrived. It checks
    /// the cursor state and any pending break first. It then gets row handles, copies each row
    /// through the accessor blocks, and either keeps or releases the handles. Finally it builds the
    /// block structure and handles the end of data for the cursor type. Inactive or already fetched
    /// cursors return false without any work.
    /// </summary>
    protected internal override unsafe bool Fetch([Optional] [DefaultParameterValue(false)] bool FetchBack)
    {
      FetchState2 FetchMethod = default;
      PBlockHeader pHBlock = default;
      uint[] prghRows = default;
      FetchMethod.FetchBack = FetchBack;
      int I;
      bool Result = false;
      if (FCommand == null)
        Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11419);
      switch (FCommand.GetCursorState())
      {
        case TCursorState.csInactive: 
        case TCursorState.csFetched: 
          {
            break;
          }

        default: 
          // Detects a call from the background fetch thread, so that the after-fetch event is
          // posted to the main thread instead of being raised here.
          bool CalledAsThreadExecute = FCommand.FNonBlocking && FFetchExecutor != null && object.Equals(Thread.CurrentThread, FFetchExecutor.Thread.Handle);
          bool UseFetchBlock;
          int Status;
          uint RowsObtained;
          IntPtr pRows, pRowsHandle, pRec, pRow;
          bool BeforeFetch;
          bool FirstFetch;
          try
          {
            if (Fields.Count == 0)
              Db.DatabaseError("Query must return exactly one result set - use Execute", null);
            FirstFetch = false;
            // The first fetch is recognised by an empty accessor array. This is checked only while
            // a result object is pending or the rowset is external.
            if (FCommand.FIUnknown != null || !FNativeRowset)
            {
              TAccessorBlock[] AccessorBlocks = FFetchAccessorData.AccessorBlocks;
              FirstFetch = (AccessorBlocks != null ? AccessorBlocks.Length : 0) == 0;
            }

            try
            {
              if (FirstFetch)
                PrepareFirstFetch(this);
              DoBeforeFetch(out BeforeFetch);
              // A handler that cancels the fetch, or a pending break request, ends fetching and
              // marks the cursor as csFetched.
              if (BeforeFetch || FWaitForFetchBreak)
              {
                TCursorState CursorState = FCommand.GetCursorState();
                if (CursorState == TCursorState.csFetching || CursorState == TCursorState.csFetchingAll)
                  FCommand.SetCursorState(TCursorState.csFetched);
                Borland.Delphi.Units.System.LastError = null;
                break;
              }

              if (FIRowset == null)
              {
                Result = false;
                Borland.Delphi.Units.System.LastError = null;
                break;
              }

              // A read-only keyset cursor whose bookmark is -1 has nothing left to fetch.
              if (FCursorType == TMSCursorType.ctKeyset && !FCursorUpdate && FBookmarkValue == -1)
              {
                Result = false;
                Borland.Delphi.Units.System.LastError = null;
                break;
              }

              FetchMethod.OldFetchFromBookmark = FFetchFromBookmark;
              ClearHRowIfNeed();
              if (FHRowAccessible)
                Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11463);
              pHBlock = (PBlockHeader)IntPtr.Zero;
              pRowsHandle = IntPtr.Zero;
              pRows = IntPtr.Zero;
              RowsObtained = 0;
              // Sizes the handle array to FFetchRows, with negative values clamped to 0. Server
              // cursors force FFetchRows to 1.
              Array.Resize(ref prghRows, Math.Max(FFetchRows, 0));
              try
              {
                pRowsHandle = MemUtils.AllocGCHandle(prghRows, true);
                pRows = MemUtils.GetAddrOfPinnedObject(pRowsHandle);
                // Once a forward-only rowset has reported its end, the provider is not asked
                // again; RowsObtained stays 0.
                if (FLastFetchEnd)
                  RowsObtained = 0;
                else
                {
                  Status = GetRowsFromRowset(this, ref FetchMethod, ref RowsObtained, pRows);
                  // Only forward-only native rowsets and base tables treat status 265926 as the
                  // final end. Those two statuses pass without a check. The other two pass only in
                  // the combinations shown: the first at bookmark 1, the second with provider
                  // version 7.
                  FLastFetchEnd = (FNativeRowset && FCursorType == TMSCursorType.ctDefaultResultSet || CursorTypeForFetching() == TMSCursorType.ctBaseTable) && Status == 265926;
                  if (Status != 265926 && Status != 265920)
                    if (Status != -2147217906 || FBookmarkValue != 1)
                      if (Status != -2147217890 || ProviderPrimaryVer != 7)
                        Check(Status, null, IntPtr.Zero);
                }

                if (RowsObtained > 0)
                {
                  // A new block is allocated unless a first block already exists and the set is
                  // unidirectional or uses a server cursor. In that case the single block is
                  // reused after its complex fields are freed.
                  UseFetchBlock = !((IntPtr)BlockMan.FirstBlock != IntPtr.Zero && (FUniDirectional || ServerCursorUsed()));
                  if (UseFetchBlock)
                    BlockMan.AllocBlock(out pHBlock, (ushort)RowsObtained);
                  else
                  {
                    pHBlock = BlockMan.FirstBlock;
                    FreeBlockComplexFields(this, pHBlock);
                  }

                  ClearComplexFieldPointers(this, pHBlock);
                  // Rows in a block lie back to back, each an item header followed by RecordSize
                  // bytes. With a RecordSize of 100 and a 16-byte header, for example, the third
                  // row starts 232 bytes after the first.
                  pRec = CRFunctions.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader) + sizeof(TItemHeader));
                  for (I = 0; I < (int)RowsObtained; I++)
                  {
                    pRow = CRFunctions.PtrOffset(pRec, I * (RecordSize + sizeof(TItemHeader)));
                    FetchRowFromAccessors(this, prghRows[I], pRow);
                  }
                }
              }

              finally
              {
                MemUtils.FreeGCHandle(pRowsHandle);
                if (RowsObtained > 0)
                {
                  // A server cursor keeps its one row handle for later updates, so exactly one row
                  // is allowed. Other cursors release all handles as soon as the data is copied.
                  if (ServerCursorUsed())
                  {
                    if (RowsObtained != 1)
                      Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11512);
                    FHRow = prghRows[0];
                    FHRowAccessible = true;
                  }
                  else
                  {
                    Check(FIRowset.ReleaseRows(RowsObtained, pRows, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero), null, IntPtr.Zero);
                  }
                }
              }

              Result = RowsObtained != 0;
              FLastFetchOK = Result;
              if ((IntPtr)pHBlock != IntPtr.Zero)
              {
                if (Result)
                  CreateBlockStruct(pHBlock, (int)RowsObtained, FetchMethod.FetchBack);
                else
                  BlockMan.FreeBlock(pHBlock);
              }

              // An empty result or the final end status hands over to HandleFetchedCursorState,
              // which decides whether to release the rowset, repositon a bookmark, or set BOF and
              // EOF.
              if (FNativeRowset || FCursorType == TMSCursorType.ctBaseTable)
                if (!Result || FLastFetchEnd)
                  HandleFetchedCursorState(ref FetchMethod, this);
              // A non-empty dynamic cursor must end a fetch holding a row handle. Only a set that
              // is both BOF and EOF may have none.
              if (FCursorType == TMSCursorType.ctDynamic && !FProcessDynBofEof && !FHRowAccessible)
                if (!FBOF || !FEOF)
                  Borland.Delphi.Units.System.AssertionFailed("Row must be accessible after Fetch for non-empty dataset with server cursor", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11540);
            }

            catch (Exception E)
            {
              // On failure the fetch direction is marked as exhausted, the partly filled block is
              // cleaned up, and the rowset is released before the error is rethrown.
              Borland.Delphi.Units.System.LastError = E;
              if (FetchMethod.FetchBack)
                FBOF = true;
              else
                FEOF = true;
              FreeBlockComplexFields(this, pHBlock);
              FreeFetchBlock();
              ReleaseRecordSetInterfaces();
              throw;
            }
          }

          finally
          {
            // The after-fetch event fires whether the fetch succeeded or not.
            if (FOnAfterFetch != null)
            {
              if (CalledAsThreadExecute && FAfterFetch)
                FFetchExecutor.Thread.SendEvent((object)(byte)1);
              else
                DoAfterFetch();
            }
          }

          break;
      }

      return Result;
    }

    /// <summary>
    /// Only server cursors can move backwards through the provider.
    /// </summary>
    protected internal override bool CanFetchBack()
    {
      bool Result = ServerCursorUsed();
      return Result;
    }

    /// <summary>
    /// With an update interface, the held row is released first and the new row is inserted
    /// directly. Keyset cursors count the new row themselves.
    /// </summary>
    protected internal override void InternalAppend(IntPtr RecBuf)
    {
      if (FIRowsetUpdate != null)
      {
        ClearHRowIfNeed();
        InternalAppendOrUpdate(RecBuf, true);
      }
      else
      {
        base.InternalAppend(RecBuf);
      }

      if (FCursorType == TMSCursorType.ctKeyset)
        FRecordCount++;
    }

    /// <summary>
    /// With an update interface, deletes the held row and commits. Otherwise the inherited delete
    /// runs. The handle is boxed and pinned to act as a one-element row array, and the status is
    /// checked only after the pin is freed.
    /// </summary>
    protected internal override void InternalDelete()
    {
      int Status;
      IntPtr rghRows;
      IntPtr HRowHandle;
      if (FIRowsetUpdate == null)
      {
        base.InternalDelete();
      }
      else
      {
        if (FIRowsetUpdate == null)
          Borland.Delphi.Units.System.AssertionFailed("FCommand.FIRowsetUpdate must be setted", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8347);
        if (FHRowAccessible == false)
          Borland.Delphi.Units.System.AssertionFailed("FHRow must be accessible", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8348);
        HRowHandle = MemUtils.AllocGCHandle((object)FHRow, true);
        try
        {
          rghRows = MemUtils.GetAddrOfPinnedObject(HRowHandle);
          Status = FIRowsetUpdate.DeleteRows(0, 1, rghRows, IntPtr.Zero);
        }

        finally
        {
          MemUtils.FreeGCHandle(HRowHandle);
        }

        Check(Status, null, IntPtr.Zero);
        RowsetUpdateCommit();
      }
    }

    /// <summary>
    /// Direct updates need the current row handle that the last fetch left in FHRow.
    /// </summary>
    protected internal override void InternalUpdate(IntPtr RecBuf)
    {
      if (FIRowsetUpdate == null)
      {
        base.InternalUpdate(RecBuf);
      }
      else
      {
        if (FHRowAccessible == false)
          Borland.Delphi.Units.System.AssertionFailed("FHRow must be accessible", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8371);
        InternalAppendOrUpdate(RecBuf, false);
      }
    }

    /// <summary>
    /// Sends a record to the rowset as an insert or as an update of FHRow. The record is first
    /// copied to a temporary buffer, because WrapBlobAsStream overwrites blob slots with stream
    /// pointers and the caller's buffer must keep its blob handles. Streams created along the way
    /// are freed in reverse order.
    /// </summary>
    protected internal void InternalAppendOrUpdate(IntPtr RecBuf, [In] bool IsAppend)
    {
      AppendState State = default;
      State.IsAppend = IsAppend;
      int I;
      IntPtr pRec;
      TOLEDBStream Stream;
      if (FIRowsetUpdate == null)
        Borland.Delphi.Units.System.AssertionFailed("FCommand.FIRowsetUpdate must be setted", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8670);
      State.StreamList = null;
      pRec = Marshal.AllocHGlobal(RecordSize);
      try
      {
        State.StreamList = new TList();
        MemUtils.CopyBuffer(RecBuf, pRec, RecordSize);
        SendRecordToRowset(ref State, this, FHRow, pRec);
      }

      finally
      {
        Marshal.FreeHGlobal(pRec);
        for (I = State.StreamList.Count - 1; I >= 0; I--)
        {
          Stream = State.StreamList.get_Items(I) as TOLEDBStream;
          Stream.Free();
          // For Native Client and version 6 providers a freed stream is also detached from its
          // list. The assertion below accepts leftover list entries only for those providers.
          if (OLEDBAccessUni.ProviderIsNativeClient(ProviderID) || ProviderPrimaryVer == 6)
            Stream.FStreamList = null;
        }

        if (State.StreamList.Count != 0 && !OLEDBAccessUni.ProviderIsNativeClient(ProviderID) && ProviderPrimaryVer != 6)
          Borland.Delphi.Units.System.AssertionFailed("StreamList.Count = " + SysUtils.IntToStr(State.StreamList.Count), "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8695);
        State.StreamList.Free();
      }
    }

    /// <summary>
    /// Writes the rowset properties that match FCursorType onto the command before it is prepared
    /// or executed. Each cursor type sets its own fixed list of property ids. For server cursor
    /// types it also forces single-row fetching and turns off FetchAll and multiple results.
    /// </summary>
    protected internal void SetCommandProp()
    {
      bool DynamicProps, ReadWriteProps;
      TOLEDBPropertiesSet PropertiesSet;
      if (FNativeRowset != true)
        Borland.Delphi.Units.System.AssertionFailed("FNativeRowset must be True", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8710);
      if (FCommand.FIMultipleResults != null)
        Borland.Delphi.Units.System.AssertionFailed("FCommand.FIMultipleResults must be nil", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8711);
      // The Compact provider skips the multiple-results and related properties.
      bool IsDeskTop = Provider == TOLEDBProvider.prCompact;
      if (((byte)FCursorType < 8 ? (byte)OLEDBAccessUni.ServerCursorTypes & 1 << (byte)FCursorType : 0) != 0)
      {
        if (DisconnectedMode)
          Db.DatabaseError("DisconnectedMode not allowed for server cursors", null);
        FFetchRows = 1;
        FFetchAll = false;
        FCommand.FRequestMultipleResults = false;
      }
      else
        FCommand.FRequestMultipleResults = !IsDeskTop && !FDisableMultipleResults;
      // Properties can be writable only when the set is not read-only and cursor updates are
      // allowed. With provider version 7 they are passed with the optional argument set.
      ReadWriteProps = (FReadOnly || !FCursorUpdate) == false;
      DynamicProps = ProviderPrimaryVer == 7;
      PropertiesSet = new TOLEDBPropertiesSet(FCommand.FConnection, OLEDBCUni.DBPROPSET_ROWSET);
      try
      {
        PropertiesSet.AddPropInt(231, 2);
        switch (FCursorType)
        {
          case TMSCursorType.ctDefaultResultSet: 
            {
              if (!IsDeskTop)
              {
                if (FCommand.FNotification)
                  FCommand.FDelayedSubsciption = FUniqueRecords || !FReadOnly;
                PropertiesSet.AddPropBool(238, FUniqueRecords || !FReadOnly, false);
              }

              PropertiesSet.AddPropBool(123, FRequestSQLObjects, false);
              if (!IsDeskTop)
              {
                PropertiesSet.AddPropBool(217, FCommand.FRequestMultipleResults, false);
                PropertiesSet.AddPropBool(108, false, false);
              }

              PropertiesSet.AddPropBool(89, false, false);
              PropertiesSet.AddPropBool(87, false, false);
              PropertiesSet.AddPropBool(88, false, false);
              PropertiesSet.AddPropBool(90, false, false);
              PropertiesSet.AddPropBool(127, false, false);
              PropertiesSet.AddPropBool(134, false, false);
              break;
            }

          case TMSCursorType.ctStatic: 
            {
              PropertiesSet.AddPropBool(108, true, false);
              PropertiesSet.AddPropBool(127, false, false);
              PropertiesSet.AddPropBool(134, false, false);
              PropertiesSet.AddPropBool(87, false, false);
              PropertiesSet.AddPropBool(88, false, false);
              PropertiesSet.AddPropBool(89, false, false);
              PropertiesSet.AddPropBool(90, false, false);
              PropertiesSet.AddPropBool(102, false, false);
              PropertiesSet.AddPropBool(132, false, false);
              PropertiesSet.AddPropBool(188, false, false);
              PropertiesSet.AddPropBool(239, false, false);
              PropertiesSet.AddPropBool(238, false, false);
              PropertiesSet.AddPropBool(18, !FUniDirectional, false);
              PropertiesSet.AddPropBool(130, true, false);
              PropertiesSet.AddPropBool(14, true, false);
              PropertiesSet.AddPropBool(35, true, false);
              PropertiesSet.AddPropBool(2, true, false);
              break;
            }

          case TMSCursorType.ctKeyset: 
            {
              PropertiesSet.AddPropBool(108, true, false);
              PropertiesSet.AddPropBool(87, false, false);
              PropertiesSet.AddPropBool(88, true, false);
              PropertiesSet.AddPropBool(89, true, false);
              PropertiesSet.AddPropBool(90, true, false);
              PropertiesSet.AddPropBool(238, false, false);
              PropertiesSet.AddPropBool(47, true, false);
              PropertiesSet.AddPropBool(18, !FUniDirectional, false);
              PropertiesSet.AddPropBool(130, true, false);
              PropertiesSet.AddPropBool(14, true, false);
              PropertiesSet.AddPropBool(102, true, false);
              PropertiesSet.AddPropBool(134, ReadWriteProps, DynamicProps);
              PropertiesSet.AddPropBool(188, true, false);
              PropertiesSet.AddPropBool(35, true, false);
              PropertiesSet.AddPropBool(2, true, false);
              break;
            }

          case TMSCursorType.ctDynamic: 
            {
              PropertiesSet.AddPropBool(108, true, false);
              PropertiesSet.AddPropBool(19, false, false);
              PropertiesSet.AddPropBool(87, true, false);
              PropertiesSet.AddPropBool(88, true, false);
              PropertiesSet.AddPropBool(89, true, false);
              PropertiesSet.AddPropBool(90, true, false);
              PropertiesSet.AddPropBool(102, true, false);
              PropertiesSet.AddPropBool(188, false, false);
              PropertiesSet.AddPropBool(239, false, false);
              PropertiesSet.AddPropBool(238, false, false);
              PropertiesSet.AddPropBool(47, false, false);
              PropertiesSet.AddPropBool(18, !FUniDirectional, false);
              PropertiesSet.AddPropBool(130, false, false);
              PropertiesSet.AddPropBool(133, false, false);
              PropertiesSet.AddPropBool(14, false, false);
              PropertiesSet.AddPropBool(67, false, false);
              PropertiesSet.AddPropBool(134, ReadWriteProps, DynamicProps);
              PropertiesSet.AddPropBool(35, true, false);
              PropertiesSet.AddPropBool(2, true, false);
              break;
            }
        }

        PropertiesSet.SetProperties(FCommand.FICommandProperties);
      }

      finally
      {
        PropertiesSet.Free();
      }
    }

    /// <summary>
    /// Runs only once every rowset interface is gone. It then lets the command read output
    /// parameters. If no result object remains, it also marks a fetching cursor as fetched and,
    /// when unprepared, releases the command interfaces.
    /// </summary>
    protected internal void RequestParamsIfPossible()
    {
      if (FIRowsetLocate == null && FIRowsetUpdate == null && FIRowset == null)
      {
        FCommand.RequestParamsIfPossible();
        if (FCommand.FIUnknown == null)
          if (FCommand.GetCursorState() == TCursorState.csFetching || FCommand.GetCursorState() == TCursorState.csFetchingAll)
          {
            FCommand.SetCursorState(TCursorState.csFetched);
            if (!Prepared)
              ReleaseCommandInterfaces();
          }
      }
    }

    /// <summary>
    /// The read-only properties below go through the caching getters, so they also work after
    /// Disconnect.
    /// </summary>
    protected internal int ProviderPrimaryVer
    {
      get {
        int Result = GetProviderPrimaryVer();
        return Result;
      }
    }

    protected internal int DBMSPrimaryVer
    {
      get {
        int Result = GetDBMSPrimaryVer();
        return Result;
      }
    }

    protected internal Guid ProviderID
    {
      get {
        Guid Result = GetProviderId();
        return Result;
      }
    }

    protected internal TOLEDBProvider Provider
    {
      get {
        TOLEDBProvider Result = GetProvider();
        return Result;
      }
    }

    protected internal bool DisconnectedMode
    {
      get {
        bool Result = GetDisconnectedMode();
        return Result;
      }
    }

    protected internal string Database
    {
      get {
        string Result = GetDatabase();
        return Result;
      }
    }

    /// <summary>
    /// While true, close and unprepare keep the command's pending results for AssignToNextResult.
    /// </summary>
    protected internal bool FLockClearMultipleResults = false;

    /// <summary>
    /// When true, UpdateRecord on a server cursor fetches the row again after posting it.
    /// </summary>
    protected internal bool FroAfterUpdate = false;

    /// <summary>
    /// Picks the columns-rowset metadata path. SetProp recomputes it as FUniqueRecords or not
    /// FReadOnly.
    /// </summary>
    protected internal bool FRequestSQLObjects = false;

    protected internal bool FUniqueRecords = false;

    protected internal bool FWideStrings = true;

    /// <summary>
    /// Allows writes through a server cursor. When false, server cursors are opened read-only.
    /// </summary>
    protected internal bool FCursorUpdate = true;

    /// <summary>
    /// Single handler called by ApplyCursorTypeFallback when the server replaces the requested
    /// cursor type.
    /// </summary>
    protected internal TCursorTypeChangedProc FCursorTypeChanged = null;

    /// <summary>
    /// Defaults to a native rowset, a default result set and 25 rows per fetch.
    /// </summary>
    public TOLEDBRecordSet() : base()
    {
      FNativeRowset = true;
      FCursorType = TMSCursorType.ctDefaultResultSet;
      FFetchRows = 25;
      FDisableMultipleResults = false;
    }

    /// <summary>
    /// Closing first releases the rowset. A native set that still holds FIRowset at this point
    /// trips the assertion.
    /// </summary>
    public override void Dispose()
    {
      if (!(Disposed_))
      {
        ((TCRRecordSet)this).Close();
        if (FNativeRowset && FIRowset != null)
          Borland.Delphi.Units.System.AssertionFailed("TOLEDBRecordSet.Destroy - interfaces not released", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 7617);
        base.Dispose();
        Disposed_ = true;
      }
    }

    public override TFieldDesc.FieldDescKind2 GetFieldDescType()
    {
      TFieldDesc.FieldDescKind2 Result = TOLEDBFieldDesc.OledbFieldDescClassInfo.Instance;
      return Result;
    }

    /// <summary>
    /// If the cursor state ordinal is at most 3 before loading fields, the command is returned to
    /// inactive and an unknown type afterwards, because the metadata load may have run it.
    /// </summary>
    public override void ExplicitInitFields()
    {
      bool IsReleaseInterfaces;
      IsReleaseInterfaces = (byte)GetCommand().GetCursorState() <= 3;
      try
      {
        base.ExplicitInitFields();
      }

      finally
      {
        if (IsReleaseInterfaces)
        {
          GetCommand().SetCursorState(TCursorState.csInactive);
          CommandType = TCommandType.ctUnknown;
        }
      }
    }

    /// <summary>
    /// Executes the command inside a query/release pair of interfaces and records whether a cursor
    /// came back. A result handed over by AssignToNextResult skips execution. A warning from
    /// execution may mean the server changed the cursor type, so the fallback check runs.
    /// Non-cursor results leave the command inactive.
    /// </summary>
    public override void ExecCommand()
    {
      if (FNativeRowset)
      {
        if (FIUnknownIsAssigned)
          CommandType = TCommandType.ctCursor;
        else
        {
          QueryCommandInterfaces(false);
          try
          {
            if (!Prepared && FCommand.FIMultipleResults == null && FNativeRowset)
              SetCommandProp();
            base.ExecCommand();
            if (FCommand.FIUnknown != null && FCommand.FLastExecWarning)
              ApplyCursorTypeFallback(this);
            if ((FCommand.FIUnknown != null || FIRowset != null) && !FBulkExecuting)
              CommandType = TCommandType.ctCursor;
            else
              CommandType = TCommandType.ctStatement;
          }

          finally
          {
            ReleaseCommandInterfaces();
            if (CommandType != TCommandType.ctCursor)
              FCommand.SetCursorState(TCursorState.csInactive);
          }
        }
      }
    }

    /// <summary>
    /// If opening fails on an unprepared command, its interfaces are released so that no execution
    /// state remains.
    /// </summary>
    public override void Open()
    {
      try
      {
        base.Open();
      }

      catch (Exception E)
      {
        Borland.Delphi.Units.System.LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        if (Prepared == false)
          FCommand.ReleaseInterfaces();
        throw;
      }
    }

    /// <summary>
    /// A schema rowset cannot be re-executed, so it is requested again with the saved schema and
    /// restrictions before the normal reopen.
    /// </summary>
    public override void Reopen()
    {
      if (FNativeRowset == false && FCursorType != TMSCursorType.ctBaseTable)
      {
        ((TCRRecordSet)this).Close();
        SetIRowset(FCommand.FConnection.GetSchemaRowset(FSchema, FRestrictions), false);
      }

      base.Reopen();
    }

    /// <summary>
    /// Stores the arguments for Reopen and returns the connection's schema rowset. It does not
    /// attach it; callers pass the result to SetIRowset.
    /// </summary>
    public IRowset GetSchemaRowset([In] Guid Schema, object[] rgRestrictions)
    {
      IRowset Result;
      FSchema = Schema;
      FRestrictions = rgRestrictions;
      if (FCommand.FConnection == null)
        Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9228);
      Result = FCommand.FConnection.GetSchemaRowset(FSchema, FRestrictions);
      return Result;
    }

    /// <summary>
    /// Calls every caching getter while the connection is still reachable, then drops all
    /// interfaces.
    /// </summary>
    public override void Disconnect()
    {
      if (FCommand == null)
        Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9234);
      FCommand.FIUnknown = null;
      GetProviderPrimaryVer();
      GetDBMSPrimaryVer();
      GetProviderId();
      GetProvider();
      GetDisconnectedMode();
      GetDatabase();
      ReleaseAllInterfaces(true);
      base.Disconnect();
    }

    /// <summary>
    /// Runs when the cursor has not reached csFetchingAll, and always for dynamic cursors. A
    /// non-blocking command runs DoFetchAll on a self-freeing thread whose exception, terminate and
    /// event callbacks come back to this object. Otherwise DoFetchAll runs inline.
    /// </summary>
    public override void FetchAll()
    {
      if (FCommand.GetCursorState() < TCursorState.csFetchingAll || CursorTypeForFetching() == TMSCursorType.ctDynamic)
      {
        FCommand.SetCursorState(TCursorState.csFetchingAll);
        if (FCommand.FNonBlocking)
        {
          FFetchExecutor = new TOLEDBThreadWrapper(TExecuteThread.ExecuteThreadClassInfo.Instance, true);
          (FFetchExecutor.FThread as TExecuteThread).FRunMethod = new TRunMethod(DoFetchAll);
          FFetchExecutor.set_OnException(new TCRThreadExceptionEvent(DoFetchException));
          FFetchExecutor.set_OnTerminate(new TCRThreadTerminateEvent(DoFetchTerminate));
          FFetchExecutor.set_OnSendEvent(new TCRThreadEvent(DoFetchSendEvent));
          FFetchExecutor.FreeOnTerminate = true;
          // The string heap is switched to thread-safe mode before the worker starts filling it.
          StringHeap.ThreadSafety = true;
          FFetchExecutor.Resume();
        }
        else
          DoFetchAll();
      }
    }

    /// <summary>
    /// Fetches until no rows come back. On the worker thread it also stops when a break is
    /// requested.
    /// </summary>
    public virtual void DoFetchAll()
    {
      FFetching = true;
      try
      {
        while (Fetch(false))
          if (FFetchExecutor != null && FWaitForFetchBreak)
            break;
      }

      finally
      {
        FFetching = false;
      }
    }

    /// <summary>
    /// Runs when the worker thread ends; it passes on any exception it caught and clears the
    /// reference.
    /// </summary>
    public void DoFetchTerminate(object Sender)
    {
      EndFetchAll(FFetchExecutor.FException);
      FFetchExecutor = null;
    }

    /// <summary>
    /// Only OLE DB errors are passed to the connection's error handler, which can change Fail.
    /// </summary>
    public void DoFetchException(object Sender, Exception E, ref bool Fail)
    {
      if (E is EOLEDBError)
        FCommand.FConnection.DoError(E as EOLEDBError, ref Fail);
    }

    /// <summary>
    /// Event value 1 is what Fetch posts from the worker thread to request DoAfterFetch.
    /// </summary>
    public void DoFetchSendEvent(object Sender, object Event)
    {
      if (Convert.ToInt32(Event) == 1)
        DoAfterFetch();
    }

    public virtual void EndFetchAll(Exception E)
    {
      if (FCommand.FNonBlocking)
        StringHeap.ThreadSafety = true;
    }

    /// <summary>
    /// Besides the inherited break flag, ends a running worker thread that is not suspended.
    /// </summary>
    public override void BreakFetch()
    {
      base.BreakFetch();
      if (FCommand.FNonBlocking && FFetchExecutor != null)
        if (!FFetchExecutor.Thread.Suspended)
          FFetchExecutor.Terminate();
    }

    /// <summary>
    /// Disconnecting is refused while the command or rowset still holds any result or rowset
    /// object.
    /// </summary>
    public override bool CanDisconnect()
    {
      bool Result = !(base.CanDisconnect() == false || FCommand.FIUnknown != null || FIRowset != null || FCommand.FIUnknownNext != null || FCommand.FIMultipleResults != null);
      return Result;
    }

    /// <summary>
    /// Status 3 marks null. A null status is then checked by GetNullByBlob, which can still report
    /// a blob field as non-null.
    /// </summary>
    public override bool GetNull(ushort FieldNo, IntPtr RecBuf)
    {
      bool Result = GetStatus((ushort)(FieldNo - 1), RecBuf) == 3;
      if (Result)
        Result = GetNullByBlob(FieldNo, RecBuf);
      return Result;
    }

    public override void SetNull(ushort FieldNo, IntPtr RecBuf, bool Value)
    {
      if (Value)
        SetStatus((ushort)(FieldNo - 1), RecBuf, 3);
      else
        SetStatus((ushort)(FieldNo - 1), RecBuf, 0);
    }

    /// <summary>
    /// Statuses are 4-byte values after the data area. Index 2 is read at DataSize + 8.
    /// </summary>
    public uint GetStatus(ushort FieldNo, IntPtr RecBuf)
    {
      uint Result = (uint)Marshal.ReadInt32(RecBuf, DataSize + (FieldNo << 2));
      return Result;
    }

    public void SetStatus(ushort FieldNo, IntPtr RecBuf, uint Value)
    {
      Marshal.WriteInt32(RecBuf, DataSize + (FieldNo << 2), (int)Value);
    }

    /// <summary>
    /// Blob-like types with Length 0, and type 13, hold a pointer-sized handle in the record. Only
    /// that handle is copied, not the data.
    /// </summary>
    public override unsafe void GetFieldData(TFieldDesc Field, IntPtr FieldBuf, IntPtr Dest, bool NeedConvert)
    {
      switch (Field.DataType)
      {
        case 1:
        case 14:
        case 25:
        case 30: 
        case 100: 
          {
            if (Field.Length == 0)
              MemUtils.CopyBuffer(FieldBuf, Dest, sizeof(IntPtr));
            else
              base.GetFieldData(Field, FieldBuf, Dest, NeedConvert);
            break;
          }

        case 13: 
          {
            MemUtils.CopyBuffer(FieldBuf, Dest, sizeof(IntPtr));
            break;
          }

        default: 
          {
            base.GetFieldData(Field, FieldBuf, Dest, NeedConvert);
            break;
          }
      }
    }

    public override void GetField(ushort FieldNo, IntPtr RecBuf, IntPtr Dest, bool NeedConvert, out bool IsBlank)
    {
      CheckBCDOverflow(FieldNo, RecBuf);
      base.GetField(FieldNo, RecBuf, Dest, NeedConvert, out IsBlank);
    }

    /// <summary>
    /// Type 100 values are read from the TBlob whose GC handle is stored in the field.
    /// </summary>
    public override void GetFieldDataAsVariant(TFieldDesc Field, IntPtr RecBuf, IntPtr FieldData, [Variant] ref object Value)
    {
      CheckBCDOverflow(Field.FieldNo, RecBuf);
      if (Field.DataType == 100)
        Value = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FieldData)) as TBlob).AsString;
      else
        base.GetFieldDataAsVariant(Field, RecBuf, FieldData, ref Value);
    }

    /// <summary>
    /// Mirrors GetFieldData: handle-only fields copy the pointer-sized value into the record.
    /// </summary>
    public override unsafe void PutFieldData(TFieldDesc Field, IntPtr FieldBuf, IntPtr Source, bool NeedConvert, [Optional] [DefaultParameterValue(false)] bool IsDatabaseValue)
    {
      switch (Field.DataType)
      {
        case 1:
        case 14:
        case 25:
        case 30: 
        case 100: 
          {
            if (Field.Length == 0)
              MemUtils.CopyBuffer(Source, FieldBuf, sizeof(IntPtr));
            else
              base.PutFieldData(Field, FieldBuf, Source, NeedConvert, IsDatabaseValue);
            break;
          }

        case 13: 
          {
            MemUtils.CopyBuffer(Source, FieldBuf, sizeof(IntPtr));
            break;
          }

        default: 
          {
            base.PutFieldData(Field, FieldBuf, Source, NeedConvert, IsDatabaseValue);
            break;
          }
      }
    }

    /// <summary>
    /// With an update interface, the record goes to the rowset and into a local block. The cached
    /// items are then dropped and the set moves to its end, so later navigation reads rows back
    /// from the server. Keyset cursors skip the blob commit because the refetch replaces them. A
    /// server cursor without updates keeps the new row only locally.
    /// </summary>
    public override unsafe void InsertRecord(IntPtr RecBuf)
    {
      int I;
      bool NewItem;
      if (FIRowsetUpdate != null)
      {
        // The local block needs a current item. If none exists, one is borrowed from the list or a
        // first block is created.
        if ((IntPtr)CurrentItem == IntPtr.Zero)
        {
          if ((IntPtr)FirstItem != IntPtr.Zero)
            CurrentItem = FirstItem;
          else if ((IntPtr)LastItem != IntPtr.Zero)
            CurrentItem = LastItem;
        }

        NewItem = (IntPtr)CurrentItem == IntPtr.Zero;
        if (NewItem)
          CreateFirstBlock(this);
        else if (HasComplexFields)
          FreeComplexFields(CRFunctions.PtrOffset((IntPtr)CurrentItem.Block, sizeof(TBlockHeader) + sizeof(TItemHeader)), true);
        InternalAppend(RecBuf);
        ((TMemData)this).PutRecord(RecBuf);
        ReorderItems(CurrentItem, TReorderOption.roInsert);
        if (FCursorType == TMSCursorType.ctKeyset)
        {
          FirstItem = (PItemHeader)IntPtr.Zero;
          CurrentItem = (PItemHeader)IntPtr.Zero;
          LastItem = (PItemHeader)IntPtr.Zero;
          SetToEnd();
        }
        else
        {
          if (FCursorType != TMSCursorType.ctDynamic && FCursorType != TMSCursorType.ctBaseTable)
            Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 7957);
          // Dynamic and base-table cursors commit every blob so that the values written become the
          // values remembered.
          if (HasBlobFields())
          {
            for (I = 0; I < FieldCount; I++)
            {
              if ((Borland.Delphi.Units.System.GetClassReference(this) as TOLEDBRecordSet.BlobTypeChecker).IsBlobFieldType(Fields[I].DataType))
                (GetObject(Fields[I].FieldNo, RecBuf) as TBlob).Commit();
            }
          }

          FirstItem = (PItemHeader)IntPtr.Zero;
          CurrentItem = (PItemHeader)IntPtr.Zero;
          LastItem = (PItemHeader)IntPtr.Zero;
          FLastFetchBack = false;
          SetToEnd();
        }
      }
      else
      {
        if (((byte)FCursorType < 8 ? (byte)OLEDBAccessUni.ServerCursorTypes & 1 << (byte)FCursorType : 0) != 0 && !(FCursorUpdate))
        {
          // The first row of an empty read-only server cursor gets a fresh block so it can be
          // shown. Later rows only move the set to its end.
          if (FRecordCount == 0)
          {
            InternalAppend(RecBuf);
            CreateFirstBlock(this);
            ((TMemData)this).PutRecord(RecBuf);
            ReorderItems(CurrentItem, TReorderOption.roInsert);
            CurrentItem = (PItemHeader)IntPtr.Zero;
            FBOF = false;
          }
          else
          {
            InternalAppend(RecBuf);
            if (HasComplexFields)
              FreeComplexFields(RecBuf, true);
            SetToEnd();
            CurrentItem = LastItem;
            FBOF = (IntPtr)FirstItem == IntPtr.Zero;
            FEOF = (IntPtr)LastItem == IntPtr.Zero;
          }
        }
        else
          base.InsertRecord(RecBuf);
      }
    }

    /// <summary>
    /// After posting on a server cursor, FroAfterUpdate fetches the current bookmark again so that
    /// values computed by the server appear.
    /// </summary>
    public override void UpdateRecord(IntPtr RecBuf)
    {
      base.UpdateRecord(RecBuf);
      if (((byte)FCursorType < 8 ? (byte)OLEDBAccessUni.ServerCursorTypes & 1 << (byte)FCursorType : 0) != 0 && FroAfterUpdate)
        FetchToBookmarkValue(false);
    }

    /// <summary>
    /// The inherited delete is used unless an update interface exists, or a server cursor disallows
    /// updates. Otherwise the row is deleted, and the set fetches forward and then backward to find
    /// a new current row. Dynamic and base-table counts become unknown.
    /// </summary>
    public override void DeleteRecord()
    {
      if (FIRowsetUpdate == null && (((byte)FCursorType < 8 ? (byte)OLEDBAccessUni.ServerCursorTypes & 1 << (byte)FCursorType : 0) == 0 || FCursorUpdate))
        base.DeleteRecord();
      else
      {
        InternalDelete();
        RemoveRecord();
        if (FCursorType == TMSCursorType.ctDynamic || FCursorType == TMSCursorType.ctBaseTable)
          FRecordCount = -1;
        Fetch(false);
        CurrentItem = FirstItem;
        if ((IntPtr)CurrentItem == IntPtr.Zero)
        {
          Fetch(true);
          CurrentItem = FirstItem;
        }
      }
    }

    /// <summary>
    /// Local sorting needs all rows in memory, which server cursors do not keep unless cached
    /// updates are on.
    /// </summary>
    public override void SetIndexFieldNames(string Value)
    {
      if (ServerCursorUsed() && !(CachedUpdates))
        Db.DatabaseError("Local sorting is not compatible with server cursor types", null);
      base.SetIndexFieldNames(Value);
    }

    public override bool IsCaseSensitive()
    {
      bool Result = false;
      return Result;
    }

    /// <summary>
    /// Blob-like types 13, 14, 30 and 100 get a TBlob with rollback enabled, so that a later
    /// CanRollback shows whether the value changed.
    /// </summary>
    public override void CreateComplexField(IntPtr RecBuf, int FieldIndex, bool WithBlob)
    {
      TFieldDesc field;
      TSharedObject o;
      field = Fields[FieldIndex];
      switch (field.DataType)
      {
        case 13:
        case 14:
        case 30:
        case 100: 
          {
            if (WithBlob)
            {
              o = new TBlob(false);
              (o as TBlob).EnableRollback();
              SetObject((ushort)(FieldIndex + 1), RecBuf, o);
            }

            break;
          }

        default: 
          base.CreateComplexField(RecBuf, FieldIndex, WithBlob);
          break;
      }
    }

    public override void CreateComplexFields(IntPtr RecBuf, bool WithBlob)
    {
      int I;
      TFieldDesc fld;
      base.CreateComplexFields(RecBuf, WithBlob);
      if (WithBlob)
      {
        for (I = 0; I < FieldCount; I++)
        {
          fld = Fields[I];
          // Marks the blob Unicode for types 14 and 30 whose subtype has bit 32768 set. Type 100
          // is always marked because of the || precedence.
          if (fld.FieldDescKind != TFieldDescKind.fdkCalculated && (fld.DataType == 14 || fld.DataType == 30) && (fld.SubDataType & 32768) != 0 || fld.DataType == 100)
          {
            (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, fld.Offset)) as TBlob).IsUnicode = true;
          }
        }
      }
    }

    public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
    {
      int I;
      TFieldDesc fld;
      TSharedObject o;
      bool FreeGCHandle;
      IntPtr pointer;
      base.FreeComplexFields(RecBuf, WithBlob);
      for (I = 0; I < FieldCount; I++)
      {
        fld = Fields[I];
        if (fld.FieldDescKind != TFieldDescKind.fdkCalculated && fld.DataType == 100)
        {
          if (WithBlob)
          {
            pointer = Marshal.ReadIntPtr(RecBuf, fld.Offset);
            o = MemUtils.GetGCHandleTarget(pointer) as TSharedObject;
            // The slot is cleared only when the object had one reference, so records that still
            // share the object keep their handle.
            FreeGCHandle = o?.RefCount == 1;
            o.Free();
            if (FreeGCHandle)
              Marshal.WriteIntPtr(RecBuf, fld.Offset, IntPtr.Zero);
          }
        }
      }
    }

    /// <summary>
    /// Static and keyset cursors fetch from the 1-byte bookmark value 1. Dynamic cursors fetch
    /// backwards until no rows remain. In both cases the bookmark fields go back to their 4-byte
    /// defaults afterwards.
    /// </summary>
    public override void SetToBegin()
    {
      switch (CursorTypeForFetching())
      {
        case TMSCursorType.ctStatic: 
        case TMSCursorType.ctKeyset: 
          {
            try
            {
              FFetchFromBookmark = true;
              FBookmarkSize = 1;
              FBookmarkValue = 1;
              Fetch(false);
            }

            finally
            {
              FFetchFromBookmark = false;
              FBookmarkSize = 4;
            }

            break;
          }

        case TMSCursorType.ctDynamic: 
          {
            while (Fetch(true))
              ;
            break;
          }
      }

      base.SetToBegin();
    }

    /// <summary>
    /// Static and keyset cursors jump to the 1-byte bookmark value 2. Other types reach the end by
    /// fetching every row.
    /// </summary>
    public override void SetToEnd()
    {
      switch (FCursorType)
      {
        case TMSCursorType.ctStatic: 
        case TMSCursorType.ctKeyset: 
          {
            try
            {
              FFetchFromBookmark = true;
              FBookmarkSize = 1;
              FBookmarkValue = 2;
              Fetch(false);
            }

            finally
            {
              FFetchFromBookmark = false;
              FBookmarkSize = 4;
            }

            break;
          }

        default: 
          {
            FetchAll();
            break;
          }
      }

      base.SetToEnd();
    }

    /// <summary>
    /// Static and keyset cursors refetch the row whose order the bookmark stores before the
    /// inherited positioning runs.
    /// </summary>
    public override void SetToBookmark(PRecBookmark Bookmark)
    {
      switch (FCursorType)
      {
        case TMSCursorType.ctStatic: 
        case TMSCursorType.ctKeyset: 
          {
            FBookmarkValue = Bookmark.Order;
            FetchToBookmarkValue(false);
            break;
          }
      }

      base.SetToBookmark(Bookmark);
    }

    /// <summary>
    /// Fetches with the bookmark row included, and clears the flag even if the fetch throws. It is
    /// valid only on server cursors.
    /// </summary>
    public bool FetchToBookmarkValue([Optional] [DefaultParameterValue(false)] bool FetchBack)
    {
      bool Result;
      if (ServerCursorUsed() == false)
        Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8079);
      try
      {
        FFetchFromBookmark = true;
        Result = Fetch(FetchBack);
      }

      finally
      {
        FFetchFromBookmark = false;
      }

      return Result;
    }

    /// <summary>
    /// For static and keyset cursors, RetCodes decides the cases where either bookmark is null. A
    /// value of 2 means both are present and their Order values are compared; orders 5 and 7, for
    /// example, give -1.
    /// </summary>
    public override int CompareBookmarks(PRecBookmark Bookmark1, PRecBookmark Bookmark2)
    {
      int Result;
      switch (FCursorType)
      {
        case TMSCursorType.ctStatic: 
        case TMSCursorType.ctKeyset: 
          {
            Result = BookmarkCompareTable.RetCodes[(IntPtr)Bookmark1 == IntPtr.Zero ? 1 : 0, (IntPtr)Bookmark2 == IntPtr.Zero ? 1 : 0];
            if (Result == 2)
            {
              if (Bookmark1.Order >= Bookmark2.Order)
              {
                if (Bookmark1.Order == Bookmark2.Order)
                  Result = 0;
                else
                  Result = 1;
              }
              else
                Result = -1;
            }

            break;
          }

        default: 
          {
            Result = base.CompareBookmarks(Bookmark1, Bookmark2);
            break;
          }
      }

      return Result;
    }

    /// <summary>
    /// Before the command type is known, rows are expected when a result object or rowset exists.
    /// </summary>
    public override bool RowsReturn()
    {
      bool Result;
      if (CommandType == TCommandType.ctUnknown)
        Result = FCommand.FIUnknown != null || FIRowset != null;
      else
        Result = base.RowsReturn();
      return Result;
    }

    public IRowset GetIRowset()
    {
      IRowset Result = FIRowset;
      return Result;
    }

    public ICommandText GetICommandText()
    {
      ICommandText Result = FCommand.FICommandText;
      return Result;
    }

    /// <summary>
    /// Attaches an external rowset, such as a schema rowset, after closing and unpreparing. Unless
    /// the cursor is a base table, the set becomes read-only with flat buffers. The command state
    /// is set to executed so that Open fetches without executing.
    /// </summary>
    public void SetIRowset(IRowset Rowset, [In] bool IsColumnsRowset)
    {
      ((TCRRecordSet)this).Close();
      ((TCRRecordSet)this).UnPrepare();
      FIRowset = Rowset;
      FNativeRowset = false;
      if (FCursorType != TMSCursorType.ctBaseTable)
      {
        FReadOnly = true;
        FFlatBuffers = true;
      }

      FCommand.FCursorState = TCursorState.csExecuted;
      CommandType = TCommandType.ctUnknown;
      FIsColumnsRowset = IsColumnsRowset;
    }

    /// <summary>
    /// Skips results that carry no rowset, then gives the next result object and its row count to
    /// Dest. Dest's ExecCommand uses the object without executing. The source clears its own
    /// reference, so only Dest holds it.
    /// </summary>
    public void AssignToNextResult(TOLEDBRecordSet Dest)
    {
      while (FCommand.FIMultipleResults != null && FCommand.FIUnknown == null)
        FCommand.GetNextResult(out FCommand.FIUnknown, out FCommand.FRowsAffected, null);
      if (FCommand.FIUnknown == null)
        Db.DatabaseError("Query does not return next result set", null);
      if (Dest == null)
        Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9303);
      Dest.FCommand.FIUnknown = FCommand.FIUnknown;
      Dest.FCommand.FRowsAffected = FCommand.FRowsAffected;
      Dest.FIUnknownIsAssigned = true;
      FCommand.FIUnknown = null;
    }

    /// <summary>
    /// Answers the properties this class owns and delegates the rest to the base class. Ids 45 and
    /// 1037 are read from the command.
    /// </summary>
    public override bool GetProp(int Prop, [Variant] out object Value)
    {
      bool Result = true;
      switch (Prop)
      {
        case 23: 
          {
            Value = FRecordCount;
            break;
          }

        case 44: 
          {
            Value = FReadOnly;
            break;
          }

        case 45: 
          {
            FCommand.GetProp(45, out Value);
            break;
          }

        case 1008: 
          {
            Value = FUniqueRecords;
            break;
          }

        case 1009: 
          {
            Value = FCursorType;
            break;
          }

        case 1012: 
          {
            Value = FCursorUpdate;
            break;
          }

        case 1013: 
          {
            Value = FLockClearMultipleResults;
            break;
          }

        case 1037: 
          {
            FCommand.GetProp(1037, out Value);
            break;
          }

        case 1066: 
          {
            Value = FDisableMultipleResults;
            break;
          }

        default: 
          {
            Result = base.GetProp(Prop, out Value);
            break;
          }
      }

      return Result;
    }

    public override bool SetProp(int Prop, [In] [Variant] object Value)
    {
      bool Result = true;
      switch (Prop)
      {
        case 44: 
          {
            // Changing read-only or unique-records also recomputes FRequestSQLObjects, so a
            // setting made directly through 1010 can be overwritten later.
            FReadOnly = Convert.ToBoolean(Value);
            FRequestSQLObjects = FUniqueRecords || !FReadOnly;
            break;
          }

        case 45: 
          {
            FCommand.SetProp(45, Value);
            break;
          }

        case 55: 
          {
            FroAfterUpdate = Convert.ToBoolean(Value);
            break;
          }

        case 1008: 
          {
            FUniqueRecords = Convert.ToBoolean(Value);
            FRequestSQLObjects = FUniqueRecords || !FReadOnly;
            break;
          }

        case 1009: 
          {
            // Choosing a cursor type flagged in ServerCursorTypes switches FetchAll off, since
            // those cursors fetch one row at a time.
            FCursorType = (TMSCursorType)Value;
            if (((byte)FCursorType < 8 ? (byte)OLEDBAccessUni.ServerCursorTypes & 1 << (byte)FCursorType : 0) != 0)
              FFetchAll = false;
            break;
          }

        case 1010: 
          {
            FRequestSQLObjects = Convert.ToBoolean(Value);
            break;
          }

        case 1012: 
          {
            FCursorUpdate = Convert.ToBoolean(Value);
            break;
          }

        case 1013: 
          {
            FLockClearMultipleResults = Convert.ToBoolean(Value);
            break;
          }

        case 1015: 
          {
            if (FCommand == null)
              Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11601);
            FCommand.FCommandTimeout = Convert.ToInt32(Value);
            break;
          }

        case 1022: 
          {
            FWideStrings = Convert.ToBoolean(Value);
            break;
          }

        case 1034: 
        case 1035: 
        case 1036: 
        case 1037: 
          {
            FCommand.SetProp(Prop, Value);
            break;
          }

        case 1055: 
          {
            FWideMemos = Convert.ToBoolean(Value);
            break;
          }

        case 1066: 
          {
            FDisableMultipleResults = Convert.ToBoolean(Value);
            break;
          }

        case 1067: 
          {
            FBaseTableName = Convert.ToString(Value);
            break;
          }

        case 1068: 
          {
            FBulkExecuting = Convert.ToBoolean(Value);
            break;
          }

        default: 
          {
            Result = base.SetProp(Prop, Value);
            break;
          }
      }

      return Result;
    }

    [Browsable(false)]
    public bool NativeRowset
    {
      get {
        bool Result = FNativeRowset;
        return Result;
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCursorTypeChangedProc get_CursorTypeChanged()
    {
      TCursorTypeChangedProc Result = FCursorTypeChanged;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_CursorTypeChanged(TCursorTypeChangedProc Value)
    {
      FCursorTypeChanged = Value;
    }

    /// <summary>
    /// Holds a single handler. Adding replaces the current one, and removing clears it only when
    /// the same delegate is given.
    /// </summary>
    [Browsable(false)]
    public event TCursorTypeChangedProc CursorTypeChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        set_CursorTypeChanged(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if ((object)get_CursorTypeChanged() == (object)value)
          set_CursorTypeChanged(null);
      }
    }

    [Browsable(false)]
    public TOLEDBThreadWrapper FetchExecutor
    {
      get {
        TOLEDBThreadWrapper Result = FFetchExecutor;
        return Result;
      }
    }

    /// <summary>
    /// A background FetchAll is resumed and waited for before sorting so that the sort covers every
    /// row. The worker is then resumed again.
    /// </summary>
    public override void SortItems()
    {
      if (FFetchExecutor != null && FCommand.GetCursorState() == TCursorState.csFetchingAll)
      {
        FFetchExecutor.Resume();
        FFetchExecutor.WaitFor();
      }

      base.SortItems();
      if (FFetchExecutor != null)
        FFetchExecutor.Resume();
    }

    /// <summary>
    /// Builds a one-item block by hand. The item is given flag 221, which FreeBlockComplexFields
    /// skips, and placed on the free list so that AppendItem takes it as the current item.
    /// </summary>
    private static unsafe void CreateFirstBlock([In] TOLEDBRecordSet Self)
    {
      PBlockHeader Block;
      PItemHeader Item;
      if ((IntPtr)Self.BlockMan.FirstBlock != IntPtr.Zero)
        Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 7907);
      Self.BlockMan.AllocBlock(out Block, 1);
      Item = (PItemHeader)CRFunctions.PtrOffset((IntPtr)Block, sizeof(TBlockHeader));
      Item.Prev = (PItemHeader)IntPtr.Zero;
      Item.Next = (PItemHeader)IntPtr.Zero;
      Item.Block = Block;
      Item.Flag = 221;
      Self.BlockMan.FirstFree = Item;
      Block.UsedItems = 0;
      Self.CurrentItem = Self.AppendItem();
    }

    /// <summary>
    /// Writes the record to the rowset one accessor block at a time. The first write inserts the
    /// row and stores its handle in FHRow, and later blocks update that same row. A failure rolls
    /// back the pending change before rethrowing; success commits it.
    /// </summary>
    private static void SendRecordToRowset([In] ref AppendState State, [In] TOLEDBRecordSet Self, [In] uint Row, [In] IntPtr pRec)
    {
      BufferCursor Cursor = default;
      int I;
      int Status;
      bool NeedToPost;
      TAccessorBlock[] AccessorBlocks;
      Cursor.pRec = pRec;
      PrepareBufferCursor(ref Cursor, Self);
      Cursor.FetchBlockOffset = 0;
      try
      {
        AccessorBlocks = Self.FFetchAccessorData.AccessorBlocks;
        for (I = 0; I < (AccessorBlocks != null ? AccessorBlocks.Length : 0); I++)
        {
          int[] FieldNums = Self.FFetchAccessorData.AccessorBlocks[I].FieldNums;
          if ((FieldNums != null ? FieldNums.Length : 0) != 1 && Self.FCursorType != TMSCursorType.ctUpsert)
            Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8615);
          // When appending, null columns are left out so the provider applies defaults. Upserts,
          // updates and blob blocks always write.
          if (Self.FCursorType == TMSCursorType.ctUpsert || !State.IsAppend || !Self.GetNull((ushort)(Self.FFetchAccessorData.AccessorBlocks[I].FieldNums[0] + 1), Cursor.pRec) || Self.FFetchAccessorData.AccessorBlocks[I].BlockType == TAccessorBlockType.abBLOB)
          {
            switch (Self.FFetchAccessorData.AccessorBlocks[I].BlockType)
            {
              case TAccessorBlockType.abOrdinary:
              case TAccessorBlockType.abBLOB:
                {
                  PrepareBlobParameter(ref Cursor, ref State, Self, Self.FFetchAccessorData.AccessorBlocks[I], out NeedToPost);
                  if (NeedToPost)
                  {
                    if (Self.FHRowAccessible)
                      Status = Self.FIRowsetUpdate.SetData(Self.FHRow, Self.FFetchAccessorData.AccessorBlocks[I].hAcc, Cursor.pRec);
                    else
                      Status = Self.FIRowsetUpdate.InsertRow(0, Self.FFetchAccessorData.AccessorBlocks[I].hAcc, Cursor.pRec, out Self.FHRow);
                    Self.Check(Status, new TAnalyzeMethod(Self.AnalyzeFieldsStatus), Cursor.pRec);
                    Self.FHRowAccessible = true;
                  }

                  break;
                }

              case TAccessorBlockType.abFetchBlock:
                {
                  // Statuses are copied into the fetch block before the write and back afterwards,
                  // so that AnalyzeFieldsStatus sees what the provider reported.
                  TransferFieldStatuses(ref Cursor, Self, true);
                  CopyBlobsToFetchBlock(ref Cursor, Self, Self.FFetchAccessorData.AccessorBlocks[I]);
                  if (Self.FHRowAccessible)
                    Status = Self.FIRowsetUpdate.SetData(Self.FHRow, Self.FFetchAccessorData.AccessorBlocks[I].hAcc, Self.FFetchBlock);
                  else
                    Status = Self.FIRowsetUpdate.InsertRow(0, Self.FFetchAccessorData.AccessorBlocks[I].hAcc, Self.FFetchBlock, out Self.FHRow);
                  TransferFieldStatuses(ref Cursor, Self, false);
                  Self.Check(Status, new TAnalyzeMethod(Self.AnalyzeFieldsStatus), Cursor.pRec);
                  Self.FHRowAccessible = true;
                  break;
                }
            }
          }
        }
      }

      catch (Exception E)
      {
        Borland.Delphi.Units.System.LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
        if (Self.FHRowAccessible)
          Self.RowsetUpdateRollback();
        throw;
      }

      if (Self.FHRowAccessible)
        Self.RowsetUpdateCommit();
    }

    /// <summary>
    /// Writing is needed unless the block has a non-null blob that WrapBlobAsStream finds
    /// unchanged.
    /// </summary>
    private static void PrepareBlobParameter([In] ref BufferCursor Cursor, [In] ref AppendState State, [In] TOLEDBRecordSet Self, [In] TAccessorBlock AccessorBlock, out bool NeedToPost)
    {
      NeedToPost = true;
      if (AccessorBlock.BlobFieldNum != -1)
      {
        TFieldDesc BlobField = Self.Fields[AccessorBlock.BlobFieldNum];
        IntPtr pValue = CRFunctions.PtrOffset(Cursor.pRec, BlobField.Offset);
        if (!Self.GetNull((ushort)(AccessorBlock.BlobFieldNum + 1), Cursor.pRec))
          WrapBlobAsStream(ref Cursor, ref State, Self, ref NeedToPost, BlobField, pValue);
      }
    }

    /// <summary>
    /// Only a changed blob, or any blob during an upsert, is sent. The stream's IUnknown pointer
    /// replaces the blob handle in the copied record, and its size goes into the 4 bytes after it.
    /// Those bytes exist only when the record is not read-only.
    /// </summary>
    private static unsafe void WrapBlobAsStream([In] ref BufferCursor Cursor, [In] ref AppendState State, [In] TOLEDBRecordSet Self, [In] ref bool NeedToPost, TFieldDesc BlobField, [In] IntPtr pValue)
    {
      TBlob Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(pValue)) as TBlob;
      NeedToPost = Blob.CanRollback() || Self.FCursorType == TMSCursorType.ctUpsert;
      if (NeedToPost)
      {
        TOLEDBStream Stream = new TOLEDBStream(Blob, State.StreamList);
        IntPtr pUnknown = Marshal.GetIUnknownForObject(Stream);
        Marshal.AddRef(pUnknown);
        Marshal.WriteIntPtr(pValue, pUnknown);
        Marshal.WriteInt32(Cursor.pRec, BlobField.Offset + sizeof(IntPtr), (int)Stream.Size);
      }
    }

    /// <summary>
    /// Fills the fetch block from the record for fields that need it, in field order, skipping each
    /// entry's 4-byte status. Text blobs are cut to 8000 bytes and null-terminated with one byte,
    /// or two for Unicode. Variants are written as OLE variants.
    /// </summary>
    private static void CopyBlobsToFetchBlock([In] ref BufferCursor Cursor, [In] TOLEDBRecordSet Self, [In] TAccessorBlock AccessorBlock)
    {
      TFieldDesc Field;
      int I, FieldNum, BlobSize, ReadSize;
      TSharedObject Obj;
      IntPtr pValue, pText, pVariant;
      if (AccessorBlock.BlobFieldNum != -1)
        Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8543);
      int ProviderVer = Self.ProviderPrimaryVer;
      int[] FieldNums = AccessorBlock.FieldNums;
      for (I = 0; I < (FieldNums != null ? FieldNums.Length : 0); I++)
      {
        FieldNum = AccessorBlock.FieldNums[I];
        Field = Self.Fields[FieldNum];
        if (OLEDBAccessUni.IsNeedFetchBlock(Field, ProviderVer))
        {
          pValue = CRFunctions.PtrOffset(Cursor.pRec, Field.Offset);
          switch (Field.DataType)
          {
            case 14:
            case 30:
              {
                Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(pValue)) as TSharedObject;
                pText = CRFunctions.PtrOffset(Self.FFetchBlock, Cursor.FetchBlockOffset + 4);
                ReadSize = 0;
                if (!Self.GetNull((ushort)(FieldNum + 1), Cursor.pRec))
                {
                  BlobSize = (int)(Obj as TBlob).Size;
                  if (BlobSize > 8000)
                    BlobSize = 8000;
                  if (BlobSize > 0)
                    ReadSize = (int)(Obj as TBlob).Read(0, (uint)BlobSize, pText);
                }

                Marshal.WriteByte(pText, ReadSize, 0);
                if ((Obj as TBlob).IsUnicode)
                  Marshal.WriteByte(pText, ReadSize + 1, 0);
                break;
              }

            case 19:
              {
                Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(pValue)) as TSharedObject;
                pVariant = CRFunctions.PtrOffset(Self.FFetchBlock, Cursor.FetchBlockOffset + 4);
                Marshal.WriteInt16(pVariant, 0);
                MemUtils.SetOleVariant(pVariant, (Obj as TVariantObject).Value);
                break;
              }

            default:
              {
                Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 8576);
                break;
              }
          }

          OLEDBAccessUni.IncFetchBlockOffset(ref Cursor.FetchBlockOffset, Field);
        }
      }
    }

    /// <summary>
    /// Walks data fields that need the fetch block in the same order as the fetch-block writers. It
    /// copies each 4-byte status into the fetch block, or back from it when ToFBlock is false.
    /// </summary>
    private static void TransferFieldStatuses([In] ref BufferCursor Cursor, [In] TOLEDBRecordSet Self, [In] bool ToFBlock)
    {
      int I;
      uint Status;
      int FetchBlockOffset = 0;
      for (I = 0; I < Self.Fields.Count; I++)
      {
        if (Self.Fields[I].FieldDescKind == TFieldDescKind.fdkData && OLEDBAccessUni.IsNeedFetchBlock(Self.Fields[I], Self.ProviderPrimaryVer))
        {
          if (ToFBlock)
          {
            Status = Self.GetStatus((ushort)I, Cursor.pRec);
            Marshal.WriteInt32(Self.FFetchBlock, FetchBlockOffset, (int)Status);
          }
          else
          {
            Status = (uint)Marshal.ReadInt32(Self.FFetchBlock, FetchBlockOffset);
            Self.SetStatus((ushort)I, Cursor.pRec, Status);
          }

          OLEDBAccessUni.IncFetchBlockOffset(ref FetchBlockOffset, Self.Fields[I]);
        }
      }
    }

    /// <summary>
    /// Opens a table by name through a new session instead of running SQL. After attaching the
    /// rowset, an updatable set gets the update interface, flat buffers and single-row fetching.
    /// DisconnectedMode is refused for updatable base tables.
    /// </summary>
    private static unsafe void OpenBaseTableRowset([In] TOLEDBRecordSet Self)
    {
      IOpenRowset OpenRowset;
      TOLEDBPropertiesSet Properties;
      int Status;
      TDBIDAccessor TableID;
      IntPtr pTableID;
      object O;
      object IFace;
      if (Self.DisconnectedMode && !Self.FReadOnly && Self.FCursorUpdate)
        Db.DatabaseError("DisconnectedMode not allowed for server cursors", null);
      Self.FCommand.FConnection.Check(Self.FCommand.FConnection.GetIDBCreateSession().CreateSession(null, OLEDBCUni.IID_IOpenRowset, out O), null, null, IntPtr.Zero);
      OpenRowset = O as IOpenRowset;
      pTableID = Marshal.AllocHGlobal(sizeof(DBID));
      TableID = new TDBIDAccessor(pTableID);
      Properties = new TOLEDBPropertiesSet(Self.FCommand.FConnection, OLEDBCUni.DBPROPSET_ROWSET);
      try
      {
        TableID.eKind = 2;
        // The name buffer holds two bytes per character plus a two-byte terminator; "Orders" needs
        // 14 bytes.
        TableID.pwszName = Marshal.AllocHGlobal(((Self.FBaseTableName?.Length ?? 0) << 1) + 2);
        MemUtils.CopyBuffer(Marshal.StringToHGlobalUni(Encoding.Default.GetString(Encoding.Default.GetBytes(Self.FBaseTableName), 0, Self.FBaseTableName?.Length ?? 0)), TableID.pwszName, ((Self.FBaseTableName?.Length ?? 0) << 1) + 2);
        Properties.AddPropBool(14, true, false);
        Properties.AddPropBool(90, true, false);
        Properties.AddPropBool(89, true, false);
        Properties.AddPropBool(88, true, false);
        Properties.AddPropBool(87, true, false);
        Properties.AddPropBool(18, true, false);
        Properties.AddPropBool(99, true, false);
        Properties.AddPropBool(19, false, false);
        if (Self.Provider == TOLEDBProvider.prCompact)
          Properties.AddPropInt(71, 1);
        Properties.AddPropBool(35, true, false);
        Properties.AddPropBool(2, true, false);
        Properties.AddPropBool(123, Self.FRequestSQLObjects, false);
        Properties.AddPropBool(134, !(Self.FReadOnly || !Self.FCursorUpdate), Self.ProviderPrimaryVer == 7);
        Status = OpenRowset.OpenRowset(null, pTableID, IntPtr.Zero, OLEDBCUni.IID_IRowset, 1, (IntPtr)Properties.InitPropSet, ref O);
        Self.FCommand.FConnection.Check(Status, null, null, IntPtr.Zero);
        Self.SetIRowset(O as IRowset, false);
        Self.FWaitForFetchBreak = false;
        if (!Self.FReadOnly && Self.FCursorUpdate)
        {
          OLEDBAccessUni.QueryIntf(Self.FIRowset, typeof(IRowsetUpdate).TypeHandle, out IFace);
          Self.FIRowsetUpdate = IFace as IRowsetChange;
          Self.FFlatBuffers = true;
          Self.FFetchAll = false;
          Self.FFetchRows = 1;
        }
      }

      finally
      {
        Properties.Free();
        Marshal.FreeHGlobal(TableID.pwszName);
        Marshal.FreeHGlobal(pTableID);
        TableID.Free();
      }
    }

    /// <summary>
    /// After an execution warning, reads the cursor type and read-only state that the server
    /// actually gave. If either differs from the request, the fields are updated and
    /// FCursorTypeChanged, which must be assigned, is called. If the handler throws, the result
    /// objects are dropped.
    /// </summary>
    private static void ApplyCursorTypeFallback([In] TOLEDBRecordSet Self)
    {
      bool ReadOnlyChanged;
      CursorTypeSnapshot SrvCursorType = default;
      SrvCursorType.ActualCursorType = Self.FCursorType;
      SrvCursorType.ActualSCReadOnly = Self.FReadOnly;
      ResolveActualCursorType(ref SrvCursorType, Self);
      // A read-only change counts only for server cursors that were opened for updating.
      ReadOnlyChanged = ((byte)Self.FCursorType < 8 ? (byte)OLEDBAccessUni.ServerCursorTypes & 1 << (byte)Self.FCursorType : 0) != 0 && Self.FCursorUpdate && Self.FReadOnly != SrvCursorType.ActualSCReadOnly;
      if (Self.FCursorType != SrvCursorType.ActualCursorType || ReadOnlyChanged)
      {
        Self.FCursorType = SrvCursorType.ActualCursorType;
        if (ReadOnlyChanged)
          Self.FReadOnly = SrvCursorType.ActualSCReadOnly;
        if (Self.FCursorTypeChanged == null)
          Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9156);
        try
        {
          Self.FCursorTypeChanged();
        }

        catch (Exception E)
        {
          Borland.Delphi.Units.System.LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
          Self.FCommand.FIUnknown = null;
          Self.FCommand.ClearIMultipleResults();
          throw;
        }
      }
    }

    /// <summary>
    /// Fills Field from one column description and returns false for types it cannot store. A
    /// mapping converter wins. Otherwise the OLE DB type is translated with the command's BCD
    /// settings. It then sets the name, flags, record size, length, scale and subtype for each
    /// internal data type.
    /// </summary>
    private static unsafe bool TryDefineField([In] TOLEDBRecordSet Self, [In] string FieldName, [In] string ActualFieldName, [In] uint FieldNo, [In] ushort OLEDBType, [In] uint dwFlags, [In] bool IsAutoIncrement, [In] int Precision, [In] int Scale, [In] uint ColumnSize, TOLEDBFieldDesc Field)
    {
      bool Result;
      ushort DataType = default;
      TFetchConverter Converter;
      ColumnDefinitionState State = default;
      State.Field = Field;
      State.IsAutoIncrement = IsAutoIncrement;
      State.dwFlags = dwFlags;
      // DBLength is the precision, or the column size for types without precision.
      if (Precision == 0)
        State.Field.DBLength = (int)ColumnSize;
      else
        State.Field.DBLength = Precision;
      State.Field.DBScale = Scale;
      State.Field.DBType = TMSConverterManager.GetDBType(TMSConverterManager.ConverterOwner.Instance, OLEDBType, State.dwFlags, State.Field.DBLength);
      Converter = Self.GetMapFetchConverter(FieldName, State.Field.DBType, State.Field.DBLength, State.Field.DBScale);
      if (Converter != null)
      {
        DataType = Converter.InternalDataType;
        Result = true;
      }
      else
      {
        Result = OLEDBAccessUni.ConvertOLEDBTypeToInternalFormat(OLEDBType, HasColumnFlag(ref State, 128), Self.FCommand.CalcEnableBCD(), Self.FCommand.CalcEnableFMTBCD(), Self.FCommand.FSensibleBCDMapping, Precision, Scale, Self.FWideStrings, Self.GetWideMemos(), false, ref DataType, Self.DBMSPrimaryVer);
        if (!(Result))
          return Result;
        // With old native providers, numeric type 131 with precision 19 is stored as internal type
        // 11.
        if (Self.FNativeRowset && Self.ProviderPrimaryVer < 8 && !(OLEDBAccessUni.IsWindowsVista) && OLEDBAccessUni.OldProvidersSupport && Self.Provider != TOLEDBProvider.prCompact && OLEDBType == 131 && Precision == 19)
        {
          DataType = 11;
        }

        // Without FLongStrings, strings longer than 255 become the matching memo types: 1 becomes
        // 14 and 25 becomes 30.
        if (!(Self.FLongStrings) && ColumnSize > 255)
        {
          if (DataType == 1)
            DataType = 14;
          else if (DataType == 25)
            DataType = 30;
        }
      }

      State.Field.DataType = DataType;
      State.Field.SubDataType = 0;
      // Native rowsets get generated names for unnamed columns. An empty actual name falls back to
      // the field name.
      if (Self.FNativeRowset)
        State.Field.Name = GenerateUniqueFieldName(Self, FieldName);
      else
        State.Field.Name = FieldName;
      if (Borland.Delphi.Units.System.CompareStrings(ActualFieldName, "") != 0)
        State.Field.ActualName = ActualFieldName;
      else
        State.Field.ActualName = State.Field.Name;
      State.Field.FieldNo = (ushort)FieldNo;
      ApplyColumnFlags(Self, ref State);
      switch (DataType)
      {
        case 10: 
          {
            State.Field.Size = 2;
            break;
          }

        case 9: 
        case 34: 
          {
            if (OLEDBAccessUni.IsCompactEdition(Self.DBMSPrimaryVer) && OLEDBType == 17)
              State.Field.SubDataType = 104;
            State.Field.Size = 2;
            break;
          }

        case 3: 
          {
            State.Field.Size = 2;
            break;
          }

        case 4: 
        case 24: 
          {
            State.Field.Size = 4;
            break;
          }

        case 11: 
          {
            State.Field.Size = 8;
            if (OLEDBAccessUni.IsCompactEdition(Self.DBMSPrimaryVer) && OLEDBType == 21)
              State.Field.SubDataType = 103;
            break;
          }

        case 33: 
          {
            State.Field.Size = 4;
            State.Field.Scale = (ushort)Scale;
            State.Field.Length = (ushort)Precision;
            break;
          }

        case 5: 
        case 27: 
        case 28: 
          {
            switch (DataType)
            {
              case 5: 
                {
                  State.Field.Size = 8;
                  State.Field.Scale = (ushort)Scale;
                  State.Field.Length = (ushort)Precision;
                  if (OLEDBType == 4)
                  {
                    State.Field.Length = 7;
                    if (OLEDBAccessUni.IsCompactEdition(Self.DBMSPrimaryVer))
                      State.Field.SubDataType = 105;
                  }
                  else if (OLEDBType == 5)
                    State.Field.Length = 15;
                  break;
                }

              case 27: 
                {
                  State.Field.Size = sizeof(Currency);
                  State.Field.Scale = (ushort)Scale;
                  State.Field.Length = (ushort)Precision;
                  break;
                }

              case 28: 
                {
                  // Below precision 34 the size is fixed at 37. Otherwise it is precision + 2, so
                  // 38 gives 40. Length is then capped at 32 and scale at length.
                  if (Precision < 34)
                  {
                    State.Field.Size = 37;
                  }
                  else
                  {
                    State.Field.Size = Precision + 1 + 1;
                  }

                  State.Field.Scale = (ushort)Scale;
                  State.Field.Length = (ushort)Precision;
                  if (State.Field.Length > 32)
                    State.Field.Length = 32;
                  if (State.Field.Scale > State.Field.Length)
                    State.Field.Scale = State.Field.Length;
                  break;
                }
            }

            // A numeric type 131 on a client-side cursor is tagged with subtype 102.
            // AssignAccessorBlockForField reads that tag for the Compact provider.
            if (OLEDBType == 131 && Self.ServerCursorUsed() == false)
              State.Field.SubDataType = 102;
            break;
          }

        case 12: 
          {
            State.Field.Size = 8;
            State.Field.Scale = (ushort)Scale;
            State.Field.Length = (ushort)Precision;
            break;
          }

        case 8: 
          {
            if (OLEDBAccessUni.IsCompactEdition(Self.DBMSPrimaryVer))
            {
              State.Field.Size = sizeof(DBTIMESTAMP);
            }
            else
            {
              State.Field.Size = sizeof(TDateTime);
            }

            break;
          }

        case 6: 
        case 7: 
          {
            State.Field.Size = sizeof(TDateTime);
            break;
          }

        case 29: 
          {
            State.Field.Length = 38;
            State.Field.Size = State.Field.Length + 1;
            break;
          }

        case 1: 
        case 25: 
          {
            State.Field.Length = (ushort)ColumnSize;
            // Size includes one terminator character. A column of 50 gives 51 bytes for type 1 and
            // 102 for type 25. Large values in non-flat default result sets are moved out of the
            // record as pointer-sized types 20 and 26.
            if (DataType == 25)
              State.Field.Size = (ushort)((ColumnSize + 1) << 1);
            else
              State.Field.Size = (ushort)(ColumnSize + 1);
            if (Self.FFlatBuffers == false && State.Field.Size >= 32 && Self.FCursorType == TMSCursorType.ctDefaultResultSet)
            {
              State.Field.Size = sizeof(IntPtr);
              if (DataType == 1)
                State.Field.DataType = 20;
              else
                State.Field.DataType = 26;
            }

            if (OLEDBType == 130)
              State.Field.SubDataType = 32768;
            break;
          }

        case 14: 
        case 30: 
        case 100: 
          {
            // Blobs store a handle in the record. A writable set adds 4 bytes for the stream
            // length used by WrapBlobAsStream.
            State.Field.Length = 0;
            if (Self.FReadOnly == false)
              State.Field.Size = sizeof(IntPtr) + 4;
            else
              State.Field.Size = sizeof(IntPtr);
            if (OLEDBType == 130 || OLEDBType == 141)
              State.Field.SubDataType = (ushort)(State.Field.SubDataType | 32768);
            break;
          }

        case 13: 
        case 21: 
        case 22: 
          {
            // Long binary columns and type 132 are stored as handles. Fixed binary columns are
            // stored inline, plus 4 bytes when writable. Other variable columns become type 23
            // handles or inline type 22 with a 2-byte length prefix; a length of 100 gives 106
            // bytes.
            if (HasColumnFlag(ref State, 128) || OLEDBType == 132)
            {
              if (Self.FReadOnly == false)
                State.Field.Size = sizeof(IntPtr) + 4;
              else
                State.Field.Size = sizeof(IntPtr);
              if (HasColumnFlag(ref State, 128) == false)
                State.Field.Length = (ushort)ColumnSize;
              if (OLEDBType == 132)
                State.Field.SubDataType = 101;
            }
            else
            {
              State.Field.Length = (ushort)ColumnSize;
              if (State.Field.Fixed)
              {
                if (Self.FReadOnly)
                  State.Field.Size = State.Field.Length;
                else
                  State.Field.Size = State.Field.Length + 4;
              }
              else if (Self.FFlatBuffers == false && ColumnSize >= 32 && Self.FCursorType == TMSCursorType.ctDefaultResultSet)
              {
                State.Field.DataType = 23;
                State.Field.Size = sizeof(IntPtr) + 4;
              }
              else
              {
                State.Field.DataType = 22;
                State.Field.Size = 2 + State.Field.Length + 4;
              }
            }

            break;
          }

        case 19: 
          {
            State.Field.Size = sizeof(IntPtr);
            break;
          }

        default: 
          {
            // Unhandled internal types make the definition fail, so the loaders report or drop the
            // column.
            Result = false;
            break;
          }
      }

      return Result;
    }

    /// <summary>
    /// Tests one bit of the column's flags.
    /// </summary>
    private static bool HasColumnFlag([In] ref ColumnDefinitionState State, [In] uint Flag)
    {
      bool Result = (State.dwFlags & Flag) != 0;
      return Result;
    }

    /// <summary>
    /// Copies the column flags into the field. On native client-side cursors, a column the provider
    /// calls read-only stays read-only only when it is a timestamp or auto-increment, so other
    /// columns can be edited locally.
    /// </summary>
    private static void ApplyColumnFlags([In] TOLEDBRecordSet Self, [In] ref ColumnDefinitionState State)
    {
      State.Field.Fixed = HasColumnFlag(ref State, 16);
      State.Field.IsKey = HasColumnFlag(ref State, 32768);
      State.Field.Required = HasColumnFlag(ref State, 32) == false;
      State.Field.FIsTimestamp = HasColumnFlag(ref State, 512);
      State.Field.FIsLong = HasColumnFlag(ref State, 128);
      State.Field.ReadOnly = !(HasColumnFlag(ref State, 4) || HasColumnFlag(ref State, 8));
      if (Self.FNativeRowset)
      {
        TMSCursorType CursorType = Self.FCursorType;
        if (((byte)CursorType < 8 ? (byte)OLEDBAccessUni.ServerCursorTypes & 1 << (byte)CursorType : 0) == 0 && State.Field.ReadOnly)
        {
          State.Field.ReadOnly = State.Field.FIsTimestamp || State.IsAutoIncrement;
        }
      }

      State.Field.IsAutoIncrement = State.IsAutoIncrement;
    }

    /// <summary>
    /// Empty names get the shared prefix with the first free number, starting at 1; if prefix1 is
    /// already taken, prefix2 is used.
    /// </summary>
    private static string GenerateUniqueFieldName([In] TOLEDBRecordSet Self, [In] string FieldName)
    {
      int Index;
      string Result;
      if (Borland.Delphi.Units.System.CompareStrings(FieldName, "") == 0)
      {
        Index = 1;
        do
        {
          Result = OLEDBAccessUni.UniqueFieldNamePrefix + SysUtils.IntToStr(Index);
          Index++;
        }
        while (Self.FindField(Result) != null);
      }
      else
        Result = FieldName;
      return Result;
    }

    /// <summary>
    /// ByInfo selects IColumnsInfo and otherwise the columns rowset. For an external columns
    /// rowset, the descriptors are built once and copied from a cache kept on the connection. In a
    /// library build that cache is freed straight away.
    /// </summary>
    private static void LoadFieldDescs([In] TOLEDBRecordSet Self, [In] object IUnk, [In] bool ByInfo)
    {
      ColumnsRowsetSource Source = default;
      Source.IUnk = IUnk;
      if (ByInfo)
      {
        if (Self.FNativeRowset || Self.FIsColumnsRowset == false)
          LoadFieldsFromColumnsInfo(ref Source, Self);
        else
        {
          TOLEDBConnection Conn = Self.FCommand.FConnection;
          if (Conn.FColumnsRowsetFieldDescs != null)
            TOLEDBConnection.AssignFieldDescs(Borland.Delphi.Units.System.GetClassReference(Conn) as TOLEDBConnection.ConnectionSelfRef, Conn.FColumnsRowsetFieldDescs, Self.FFields);
          else
          {
            LoadFieldsFromColumnsInfo(ref Source, Self);
            Conn.FColumnsRowsetFieldDescs = new TFieldDescs();
            try
            {
              try
              {
                TOLEDBConnection.AssignFieldDescs(Borland.Delphi.Units.System.GetClassReference(Conn) as TOLEDBConnection.ConnectionSelfRef, Self.FFields, Conn.FColumnsRowsetFieldDescs);
              }

              catch (Exception E)
              {
                Borland.Delphi.Units.System.LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                object Descs = Conn.FColumnsRowsetFieldDescs;
                SysUtils.FreeAndNil(ref Descs);
                Conn.FColumnsRowsetFieldDescs = Descs as TFieldDescs;
                throw;
              }
            }

            finally
            {
              if (Borland.Delphi.Units.System.IsLibrary())
              {
                object Descs = Conn.FColumnsRowsetFieldDescs;
                SysUtils.FreeAndNil(ref Descs);
                Conn.FColumnsRowsetFieldDescs = Descs as TFieldDescs;
              }
            }
          }
        }
      }
      else
        LoadFieldsFromColumnsRowset(ref Source, Self);
    }

    /// <summary>
    /// Builds fields from IColumnsInfo. Each column with a known type becomes a field. Unknown
    /// types raise an error for native rowsets and are dropped otherwise. The column with ordinal 0
    /// becomes a hidden field appended last, which is where InitFetchedBlock looks for the
    /// bookmark. Provider buffers are freed in all cases.
    /// </summary>
    private static void LoadFieldsFromColumnsInfo([In] ref ColumnsRowsetSource Source, [In] TOLEDBRecordSet Self)
    {
      TOLEDBFieldDesc Field, HiddenFld;
      DBCOLUMNINFO ColInfo;
      string FieldName;
      IColumnsInfo IColInfo;
      TCRTableInfo TableInfo;
      IntPtr pColumnInfos, pColInfo, pStringsBuffer;
      int I;
      uint ColumnCount = default;
      if (Source.IUnk != null)
      {
        object IFace;
        OLEDBAccessUni.QueryIntf(Source.IUnk, typeof(IColumnsInfo).TypeHandle, out IFace);
        IColInfo = IFace as IColumnsInfo;
        if (IColInfo == null)
          Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9780);
        pStringsBuffer = IntPtr.Zero;
        Self.Check(IColInfo.GetColumnInfo(ref ColumnCount, out pColumnInfos, out pStringsBuffer), null, IntPtr.Zero);
        if (Self.FNativeRowset)
        {
          // With unique records on newer providers, extra columns reported by property 258 are
          // added to the count.
          if (Self.ProviderPrimaryVer >= 8 || OLEDBAccessUni.IsWindowsVista || !OLEDBAccessUni.OldProvidersSupport)
          {
            if (Self.FUniqueRecords)
              ColumnCount += ReadUniqueRowsetProperty(Self);
          }
        }

        if (ColumnCount > 0)
          try
          {
            HiddenFld = null;
            pColInfo = pColumnInfos;
            for (I = 0; I < (int)ColumnCount; I++)
            {
              if (pColInfo == IntPtr.Zero)
                Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9798);
              ColInfo = (DBCOLUMNINFO)Marshal.PtrToStructure(pColInfo, typeof(DBCOLUMNINFO));
              Field = new TOLEDBFieldDesc();
              try
              {
                if (ColInfo.columnid.eKind == 2)
                  FieldName = Marshal.PtrToStringUni(ColInfo.columnid.uName);
                else
                  FieldName = ColInfo.pwszName;
                // A precision or scale of 255 is treated as absent.
                if (ColInfo.bPrecision == 255)
                  ColInfo.bPrecision = 0;
                if (ColInfo.bScale == 255)
                  ColInfo.bScale = 0;
                if (TryDefineField(Self, ColInfo.pwszName, FieldName, ColInfo.iOrdinal, ColInfo.wType, ColInfo.dwFlags, false, ColInfo.bPrecision, ColInfo.bScale, ColInfo.ulColumnSize, Field))
                {
                  if (Self.FCursorType == TMSCursorType.ctBaseTable)
                  {
                    if (Borland.Delphi.Units.System.CompareStrings(Self.FBaseTableName, "") == 0)
                      Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9830);
                    TableInfo = Self.TablesInfo.FindByName(Self.FBaseTableName);
                    Self.TablesInfo.BeginUpdate();
                    try
                    {
                      if (TableInfo == null)
                      {
                        TableInfo = Self.TablesInfo.Add();
                        TableInfo.TableName = Self.FBaseTableName;
                        TableInfo.TableAlias = "";
                      }
                    }

                    finally
                    {
                      Self.TablesInfo.EndUpdate();
                    }

                    Field.TableInfo = TableInfo;
                  }

                  if (Field.FieldNo > 0)
                    Self.FFields.Add(Field);
                  else
                  {
                    Field.Hidden = true;
                    HiddenFld = Field;
                    Self.FBookmarkOffset = -1;
                  }
                }
                else if (Self.FNativeRowset)
                  Db.DatabaseErrorFmt("Unknown field type \"%s\" (OLE DB code = %Xh)", new object[] {ColInfo.pwszName, ColInfo.wType}, null);
                else
                  Field.Free();
              }

              catch (Exception E)
              {
                Borland.Delphi.Units.System.LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                Field.Free();
                HiddenFld.Free();
                throw;
              }

              pColInfo = CRFunctions.PtrOffset(pColInfo, Marshal.SizeOf(typeof(DBCOLUMNINFO)));
            }

            if (HiddenFld != null)
              Self.FFields.Add(HiddenFld);
          }

          finally
          {
            OLEDBAccessUni.FreeCoMem(pColumnInfos);
            OLEDBAccessUni.FreeCoMem(pStringsBuffer);
          }
      }
    }

    /// <summary>
    /// Reads rowset property 258 from the command and converts its first value to uint.
    /// </summary>
    private static uint ReadUniqueRowsetProperty([In] TOLEDBRecordSet Self)
    {
      uint Result;
      TOLEDBPropertiesGet PropertiesGet;
      object[] PropValues = default;
      PropertiesGet = new TOLEDBPropertiesGet(Self.FCommand.FConnection, OLEDBCUni.DBPROPSET_ROWSET);
      try
      {
        PropertiesGet.AddPropId(258);
        PropertiesGet.GetProperties(Self.FCommand.FICommandProperties, ref PropValues);
      }

      finally
      {
        PropertiesGet.Free();
      }

      Result = Convert.ToUInt32(PropValues[0]);
      return Result;
    }

    /// <summary>
    /// Builds fields from the columns rowset, reading it through a metadata record set shared by
    /// the connection. It adds base table, schema, XML and UDT names and computes the read-only and
    /// hidden states. For the Compact provider it then queries key columns. Finally,
    /// PopulateViewTables adds tables taken from the SQL text.
    /// </summary>
    private static void LoadFieldsFromColumnsRowset([In] ref ColumnsRowsetSource Source, [In] TOLEDBRecordSet Self)
    {
      ColumnsMetaReader Reader = default;
      if (Source.IUnk != null)
      {
        if (Self.FRequestSQLObjects == false || Self.FNativeRowset == false)
          Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10117);
        TOLEDBFieldDesc Field;
        int Index;
        TOLEDBFieldDesc HiddenFld;
        IColumnsRowset ICRowset;
        IRowset ColumnsRowset;
        string TableName, FieldName, ActualFieldName;
        object RowsetObject;
        string GuidStr;
        TCRTableInfo TableInfo;
        bool IsAutoIncrement;
        TOLEDBRecordSet FldInfoFldsRowset;
        TOLEDBFieldDesc FldInfoFld;
        object ColumnName, IFace;
        uint ComputeMode;
        OLEDBAccessUni.QueryIntf(Source.IUnk, typeof(IColumnsRowset).TypeHandle, out IFace);
        ICRowset = IFace as IColumnsRowset;
        Self.Check(ICRowset.GetColumnsRowset(null, 0, IntPtr.Zero, OLEDBCUni.IID_IRowset, 0, IntPtr.Zero, out RowsetObject), null, IntPtr.Zero);
        ColumnsRowset = RowsetObject as IRowset;
        if (ColumnsRowset == null)
          Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10122);
        HiddenFld = null;
        try
        {
          Self.FBookmarkOffset = -2;
          HiddenFld = null;
          EnsureColumnsMetaInfo(ref Reader, Self);
          Reader.ColumnsMetaInfo.SetIRowset(ColumnsRowset, true);
          Reader.ColumnsMetaInfo.Open();
          Reader.RecBuf = IntPtr.Zero;
          try
          {
            ResolveColumnsMetaIndexes(Self, ref Reader);
            Reader.ColumnsMetaInfo.AllocRecBuf(out Reader.RecBuf);
            while (true)
            {
              ((TCRRecordSet)Reader.ColumnsMetaInfo).GetNextRecord(Reader.RecBuf);
              if (Reader.ColumnsMetaInfo.Eof)
                break;
              // Column numbers are stored as 32-bit values and cut to 16 bits here; a column
              // number of 0 marks the bookmark column.
              Index = ReadMetaUShortFromInt32(ref Reader, Self.FCommand.FConnection.FFldColumnNumberIdx);
              if (Index < 0)
                Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10144);
              Field = new TOLEDBFieldDesc();
              try
              {
                FieldName = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldFieldNameIdx);
                if (Self.FCommand.FConnection.FFldColumnNameIdx != -1)
                  ActualFieldName = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldColumnNameIdx);
                else
                  ActualFieldName = "";
                IsAutoIncrement = false;
                if (Self.FCommand.FConnection.FFldIsAutoIncIdx != -1)
                  IsAutoIncrement = ReadMetaUShort(ref Reader, Self.FCommand.FConnection.FFldIsAutoIncIdx) != 0;
                if (TryDefineField(Self, FieldName, ActualFieldName, (uint)Index, ReadMetaUShort(ref Reader, Self.FCommand.FConnection.FFldTypeIdx), ReadMetaUInt32(ref Reader, Self.FCommand.FConnection.FFldFlagsIdx), IsAutoIncrement, ReadMetaUShort(ref Reader, Self.FCommand.FConnection.FFldPrecisionIdx), ReadMetaShort(ref Reader, Self.FCommand.FConnection.FFldScaleIdx), ReadMetaUInt32(ref Reader, Self.FCommand.FConnection.FFldColumnSizeIdx), Field))
                {
                  if (Self.FCommand.FConnection.FFldCatalogNameIdx != -1)
                    Field.FBaseCatalogName = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldCatalogNameIdx);
                  if (Self.FCommand.FConnection.FFldSchemaNameIdx != -1)
                    Field.FBaseSchemaName = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldSchemaNameIdx);
                  Field.FBaseTableName = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldTableNameIdx);
                  if (Self.FCommand.FConnection.FFldXMLSchemaCollCatalogNameIdx != -1)
                    Field.FXMLSchemaCollectionCatalogName = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldXMLSchemaCollCatalogNameIdx);
                  if (Self.FCommand.FConnection.FFldXMLSchemaCollSchemaNameIdx != -1)
                    Field.FXMLSchemaCollectionSchemaName = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldXMLSchemaCollSchemaNameIdx);
                  if (Self.FCommand.FConnection.FFldXMLSchemaCollNameIdx != -1)
                    Field.FXMLSchemaCollectionName = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldXMLSchemaCollNameIdx);
                  Field.FXMLTyped = !(Borland.Delphi.Units.System.CompareStrings(Field.XMLSchemaCollectionCatalogName, "") == 0 && Borland.Delphi.Units.System.CompareStrings(Field.XMLSchemaCollectionSchemaName, "") == 0 && Borland.Delphi.Units.System.CompareStrings(Field.FXMLSchemaCollectionName, "") == 0);
                  if (Self.FCommand.FConnection.FFldUDTSchemanameIdx != -1)
                    Field.FUDTSchemaname = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldUDTSchemanameIdx);
                  if (Self.FCommand.FConnection.FFldUDTNameIdx != -1)
                    Field.FUDTName = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldUDTNameIdx);
                  if (Self.FCommand.FConnection.FFldUDTCatalognameIdx != -1)
                    Field.FUDTCatalogname = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldUDTCatalognameIdx);
                  if (Self.FCommand.FConnection.FFldAssemblyTypenameIdx != -1)
                    Field.FAssemblyTypename = ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldAssemblyTypenameIdx);
                  // A column without a base name cannot be written. With a compute mode available,
                  // only modes 0 and 3 stay writable.
                  Field.ReadOnly = Field.ReadOnly == true || Borland.Delphi.Units.System.CompareStrings(ActualFieldName, "") == 0;
                  if (Self.FCommand.FConnection.FFldComputeModeIdx != -1)
                    if (Field.ReadOnly == false)
                    {
                      ComputeMode = ReadMetaUInt32(ref Reader, Self.FCommand.FConnection.FFldComputeModeIdx);
                      Field.ReadOnly = ComputeMode != 0 && ComputeMode != 3;
                    }
                  // A column is hidden unless its GUID is empty or encodes its own number. Column
                  // 3 matches "{00000003-0000-0000-0000-000000000000}". Older providers instead
                  // hide any column whose GUID is not null.
                  if (!Self.FUniqueRecords || ((byte)Self.FCursorType < 8 ? (byte)OLEDBAccessUni.ServerCursorTypes & 1 << (byte)Self.FCursorType : 0) != 0)
                  {
                    if (Self.ProviderPrimaryVer >= 8 || OLEDBAccessUni.IsWindowsVista || !OLEDBAccessUni.OldProvidersSupport)
                    {
                      GuidStr = CRFunctions._LowerCase(ReadMetaString(ref Reader, Self.FCommand.FConnection.FFldGuidIdx));
                      Field.Hidden = !(Borland.Delphi.Units.System.CompareStrings(GuidStr, "") == 0 || Borland.Delphi.Units.System.CompareStrings(GuidStr, "{" + CRFunctions._LowerCase(SysUtils.IntToHex(Index, 8)) + "-0000-0000-0000-000000000000" + "}") == 0);
                    }
                    else
                      Field.Hidden = !Reader.ColumnsMetaInfo.GetNull((ushort)(Self.FCommand.FConnection.FFldGuidIdx + 1), Reader.RecBuf);
                  }

                  TableName = OLEDBAccessUni.GenerateTableName(Field.BaseCatalogName, Field.BaseSchemaName, Field.BaseTableName, Self.FCommand.SQLInfo.NormalizeName(Self.Database, false, true));
                  if (Borland.Delphi.Units.System.CompareStrings(TableName, "") != 0)
                  {
                    TableInfo = Self.TablesInfo.FindByName(TableName);
                    Self.TablesInfo.BeginUpdate();
                    try
                    {
                      if (TableInfo == null)
                      {
                        TableInfo = Self.TablesInfo.Add();
                        TableInfo.TableName = TableName;
                        TableInfo.TableAlias = "";
                      }
                    }

                    finally
                    {
                      Self.TablesInfo.EndUpdate();
                    }

                    Field.TableInfo = TableInfo;
                  }
                  else
                    Field.TableInfo = null;
                  if (Index > 0)
                    Self.FFields.Add(Field);
                  else
                  {
                    Field.Hidden = true;
                    HiddenFld = Field;
                    Self.FBookmarkOffset = -1;
                  }
                }
                else if (Self.FNativeRowset)
                  Db.DatabaseErrorFmt("Unknown field type \"%s\" (OLE DB code = %Xh)", new object[] {FieldName, ReadMetaUShort(ref Reader, Self.FCommand.FConnection.FFldTypeIdx)}, null);
                else
                  Field.Free();
              }

              catch (Exception E)
              {
                Borland.Delphi.Units.System.LastError = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
                Field.Free();
                HiddenFld.Free();
                HiddenFld = null;
                throw;
              }
            }

            if (HiddenFld != null)
              Self.FFields.Add(HiddenFld);
            // For Compact, key and auto-increment flags come from a nested query on the first
            // table. FPopulatingKeyInfo keeps that nested record set from doing the same.
            if (Self.Provider == TOLEDBProvider.prCompact && Self.FPopulatingKeyInfo == false)
            {
              if (Self.FUniqueRecords || Self.FReadOnly == false)
              {
                if (Self.TablesInfo.Count > 0)
                {
                  TableInfo = Self.TablesInfo[0];
                  FldInfoFldsRowset = new TOLEDBRecordSet();
                  Self.FPopulatingKeyInfo = true;
                  try
                  {
                    FldInfoFldsRowset.SetConnection(Self.FCommand.FConnection);
                    FldInfoFldsRowset.SetSQL(CRFunctions._Format("SELECT\r\n  A.COLUMN_NAME, B.AUTOINC_INCREMENT\r\nFROM\r\n  INFORMATION_SCHEMA.KEY_COLUMN_USAGE A INNER JOIN INFORMATION_SCHEMA.COLUMNS B\r\n  ON A.TABLE_NAME = B.TABLE_NAME and A.COLUMN_NAME = B.COLUMN_NAME\r\n  LEFT JOIN INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS C\r\n  ON A.CONSTRAINT_NAME = C.CONSTRAINT_NAME\r\nWHERE\r\n  C.CONSTRAINT_NAME IS NULL AND A.TABLE_NAME = %s", new object[] {SysUtils.AnsiQuotedStr(TableInfo.TableName, '\'')}));
                    FldInfoFldsRowset.Open();
                    // The metadata buffer is freed before the nested record set allocates its own
                    // buffer into the same variable.
                    if (Reader.RecBuf != IntPtr.Zero)
                      Reader.ColumnsMetaInfo.FreeRecBuf(Reader.RecBuf);
                    FldInfoFldsRowset.AllocRecBuf(out Reader.RecBuf);
                    while (true)
                    {
                      ((TCRRecordSet)FldInfoFldsRowset).GetNextRecord(Reader.RecBuf);
                      if (FldInfoFldsRowset.Eof)
                        break;
                      if (FldInfoFldsRowset.GetNull(FldInfoFldsRowset.FieldByName("COLUMN_NAME").FieldNo, Reader.RecBuf) == false)
                      {
                        FldInfoFldsRowset.GetFieldAsVariant(FldInfoFldsRowset.FieldByName("COLUMN_NAME").FieldNo, Reader.RecBuf, out ColumnName);
                        FldInfoFld = Self.FFields.FindField(Convert.ToString(ColumnName)) as TOLEDBFieldDesc;
                        if (FldInfoFld != null)
                        {
                          FldInfoFld.IsKey = true;
                          FldInfoFld.IsAutoIncrement = FldInfoFldsRowset.GetNull(FldInfoFldsRowset.FieldByName("AUTOINC_INCREMENT").FieldNo, Reader.RecBuf) == false;
                          if (Self.FNativeRowset)
                          {
                            TMSCursorType CursorType = Self.FCursorType;
                            if (((byte)CursorType < 8 ? (byte)OLEDBAccessUni.ServerCursorTypes & 1 << (byte)CursorType : 0) == 0)
                            {
                              FldInfoFld.ReadOnly = FldInfoFld.FIsTimestamp || FldInfoFld.IsAutoIncrement;
                            }
                          }
                        }
                      }
                    }
                  }

                  finally
                  {
                    FldInfoFldsRowset.FreeRecBuf(Reader.RecBuf);
                    Reader.RecBuf = IntPtr.Zero;
                    ((TCRRecordSet)FldInfoFldsRowset).Close();
                    FldInfoFldsRowset.Free();
                    Self.FPopulatingKeyInfo = false;
                  }
                }
              }
            }
          }

          finally
          {
            // The shared metadata record set is closed and unprepared after each use. In a library
            // build it is also freed from the connection.
            if (Reader.RecBuf != IntPtr.Zero)
              Reader.ColumnsMetaInfo.FreeRecBuf(Reader.RecBuf);
            if (Reader.ColumnsMetaInfo != null)
            {
              ((TCRRecordSet)Reader.ColumnsMetaInfo).Close();
              ((TCRRecordSet)Reader.ColumnsMetaInfo).UnPrepare();
            }

            if (Borland.Delphi.Units.System.IsLibrary())
            {
              object MetaInfo = Self.FCommand.FConnection.FColumnsMetaInfo;
              SysUtils.FreeAndNil(ref MetaInfo);
              Self.FCommand.FConnection.FColumnsMetaInfo = MetaInfo as TOLEDBRecordSet;
            }
          }
        }
        finally
        {
          if (ColumnsRowset != null)
            Marshal.ReleaseComObject(ColumnsRowset);
        }

        if ((Self.FCursorType == TMSCursorType.ctStatic || Self.FCursorType == TMSCursorType.ctKeyset) && Self.FBookmarkOffset == -2 && HiddenFld != null)
          Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10322);
        PopulateViewTables(Self);
      }
    }

    /// <summary>
    /// Reuses the connection's metadata record set, or creates one with properties 22, 21 and 20.
    /// Setting the catalog index to -1 makes ResolveColumnsMetaIndexes look up every column again.
    /// </summary>
    private static void EnsureColumnsMetaInfo([In] ref ColumnsMetaReader Reader, [In] TOLEDBRecordSet Self)
    {
      if (Self.FCommand.FConnection.FColumnsMetaInfo != null)
        Reader.ColumnsMetaInfo = Self.FCommand.FConnection.FColumnsMetaInfo;
      else
      {
        Reader.ColumnsMetaInfo = new TOLEDBRecordSet();
        Self.FCommand.FConnection.FColumnsMetaInfo = Reader.ColumnsMetaInfo;
        Reader.ColumnsMetaInfo.SetConnection(Self.FCommand.FConnection);
        Reader.ColumnsMetaInfo.SetProp(22, false);
        Reader.ColumnsMetaInfo.SetProp(21, (sbyte)1);
        Reader.ColumnsMetaInfo.SetProp(20, true);
        Self.FCommand.FConnection.FFldCatalogNameIdx = -1;
      }
    }

    /// <summary>
    /// Caches on the connection the position of each columns-rowset column. Optional columns are
    /// found with FindField, and callers test their index against -1. Required ones use
    /// FieldByName, which raises if the column is missing.
    /// </summary>
    private static void ResolveColumnsMetaIndexes([In] TOLEDBRecordSet Self, [In] ref ColumnsMetaReader Reader)
    {
      if (Reader.ColumnsMetaInfo == null)
        Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 9909);
      if (Self.FCommand.FConnection.FFldCatalogNameIdx == -1)
      {
        Self.FCommand.FConnection.FFldCatalogNameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FindField("DBCOLUMN_BASECATALOGNAME"));
        Self.FCommand.FConnection.FFldSchemaNameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FindField("DBCOLUMN_BASESCHEMANAME"));
        Self.FCommand.FConnection.FFldTableNameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FieldByName("DBCOLUMN_BASETABLENAME"));
        Self.FCommand.FConnection.FFldColumnNameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FieldByName("DBCOLUMN_BASECOLUMNNAME"));
        Self.FCommand.FConnection.FFldPrecisionIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FieldByName("DBCOLUMN_PRECISION"));
        Self.FCommand.FConnection.FFldScaleIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FieldByName("DBCOLUMN_SCALE"));
        Self.FCommand.FConnection.FFldGuidIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FieldByName("DBCOLUMN_GUID"));
        Self.FCommand.FConnection.FFldFieldNameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FieldByName("DBCOLUMN_NAME"));
        Self.FCommand.FConnection.FFldColumnNumberIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FieldByName("DBCOLUMN_NUMBER"));
        Self.FCommand.FConnection.FFldIsAutoIncIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FindField("DBCOLUMN_ISAUTOINCREMENT"));
        Self.FCommand.FConnection.FFldTypeIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FieldByName("DBCOLUMN_TYPE"));
        Self.FCommand.FConnection.FFldFlagsIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FieldByName("DBCOLUMN_FLAGS"));
        Self.FCommand.FConnection.FFldColumnSizeIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FieldByName("DBCOLUMN_COLUMNSIZE"));
        Self.FCommand.FConnection.FFldComputeModeIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FindField("DBCOLUMN_COMPUTEMODE"));
        Self.FCommand.FConnection.FFldXMLSchemaCollCatalogNameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FindField("DBCOLUMN_XML_SCHEMACOLLECTION_CATALOGNAME"));
        Self.FCommand.FConnection.FFldXMLSchemaCollSchemaNameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FindField("DBCOLUMN_XML_SCHEMACOLLECTION_SCHEMANAME"));
        Self.FCommand.FConnection.FFldXMLSchemaCollNameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FindField("DBCOLUMN_XML_SCHEMACOLLECTIONNAME"));
        Self.FCommand.FConnection.FFldUDTSchemanameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FindField("DBCOLUMN_UDT_SCHEMANAME"));
        Self.FCommand.FConnection.FFldUDTNameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FindField("DBCOLUMN_UDT_NAME"));
        Self.FCommand.FConnection.FFldUDTCatalognameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FindField("DBCOLUMN_UDT_CATALOGNAME"));
        Self.FCommand.FConnection.FFldAssemblyTypenameIdx = Self.FCommand.FConnection.FColumnsMetaInfo.Fields.IndexOf(Self.FCommand.FConnection.FColumnsMetaInfo.FindField("DBCOLUMN_ASSEMBLY_TYPENAME"));
      }
    }

    /// <summary>
    /// Scans the command's SQL for the table list that follows the keywords it seeks. Each entry is
    /// collected token by token until a comma or the end at bracket depth zero. An optional alias
    /// is read, and the normalized name is added as a view table unless already present.
    /// </summary>
    private static void PopulateViewTables([In] TOLEDBRecordSet Self)
    {
      TMSParser P;
      string S;
      string S1;
      int Lex;
      int BraketCount;
      string TableName;
      TCRTableInfo TableInfo;
      Self.TablesInfo.BeginUpdate();
      P = new TMSParser(Self.FCommand.SQL);
      P.OmitBlank = false;
      P.OmitComment = true;
      try
      {
        Lex = P.ToLexem(new int[] {145, 138});
        if (Lex == 145)
          Lex = P.ToLexem(138, true);
        if (Lex != 0 && P.ToLexem(112, true) != 0)
        {
          while (true)
          {
            Lex = P.GetNext(out S1);
            if (Lex != -107)
            {
              BraketCount = 0;
              TableName = S1;
              while (true)
              {
                Lex = P.GetNext(out S1);
                // Parentheses are counted so that commas inside function calls or subqueries do
                // not split a table name.
                if ((S1?.Length ?? 0) > 0 && S1[0] == ',' && BraketCount == 0 || (Lex == 0 || Lex == -107) && BraketCount <= 0)
                  break;
                if (Borland.Delphi.Units.System.CompareStrings(S1, "(") == 0)
                  BraketCount++;
                if (Borland.Delphi.Units.System.CompareStrings(S1, ")") == 0)
                  BraketCount--;
                TableName += S1;
              }

              if (P.GetNext(out S) == 102)
                P.GetNext(out S);
              else
                P.Back();
              if (P.GetNext(out S) == -103)
                P.GetNext(out S1);
              else
              {
                S = "";
                P.Back();
              }

              TableName = Self.FCommand.SQLInfo.NormalizeName(TableName, false, false);
              if (Borland.Delphi.Units.System.CompareStrings(TableName, "") == 0)
                Borland.Delphi.Units.System.AssertionFailed("TableName cannot be empty", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10027);
              TableInfo = Self.TablesInfo.FindByName(TableName);
              if (TableInfo == null)
              {
                TableInfo = Self.TablesInfo.Add();
                TableInfo.TableName = TableName;
                TableInfo.TableAlias = "";
                TableInfo.IsView = true;
              }

              if (Borland.Delphi.Units.System.CompareStrings(S, "") != 0)
                TableInfo.TableAlias = Self.FCommand.SQLInfo.NormalizeName(S, false, false);
              // When no comma follows, the parser looks ahead for lexeme 121 to decide whether
              // another table entry comes next.
              if (Borland.Delphi.Units.System.CompareStrings(S1, ",") != 0 && P.ToLexem(121, false) != 0)
                S1 = ",";
              if (Borland.Delphi.Units.System.CompareStrings(S1, ",") != 0)
                break;
            }
          }
        }
      }

      finally
      {
        P.Free();
        Self.TablesInfo.EndUpdate();
      }
    }

    /// <summary>
    /// A null value gives "". Types 25 and 30 are read as UTF-16 and all others as ANSI.
    /// </summary>
    private static string ReadMetaString([In] ref ColumnsMetaReader Reader, int Idx)
    {
      string Result;
      TOLEDBFieldDesc field;
      if (Reader.ColumnsMetaInfo.GetNull((ushort)(Idx + 1), Reader.RecBuf))
        Result = "";
      else
      {
        field = Reader.ColumnsMetaInfo.Fields[Idx] as TOLEDBFieldDesc;
        if (field.DataType == 25 || field.DataType == 30)
          Result = Marshal.PtrToStringUni(CRFunctions.PtrOffset(Reader.RecBuf, field.Offset));
        else
          Result = Marshal.PtrToStringAnsi(CRFunctions.PtrOffset(Reader.RecBuf, field.Offset));
      }

      return Result;
    }

    private static ushort ReadMetaUShort([In] ref ColumnsMetaReader Reader, int Idx)
    {
      ushort Result;
      if (Reader.ColumnsMetaInfo.GetNull((ushort)(Idx + 1), Reader.RecBuf))
        Result = 0;
      else
        Result = (ushort)Marshal.ReadInt16(Reader.RecBuf, Reader.ColumnsMetaInfo.Fields[Idx].Offset);
      return Result;
    }

    /// <summary>
    /// Reads a 32-bit value and keeps its low 16 bits, so 70000 becomes 4464; null gives 0.
    /// </summary>
    private static ushort ReadMetaUShortFromInt32([In] ref ColumnsMetaReader Reader, int Idx)
    {
      ushort Result;
      if (Reader.ColumnsMetaInfo.GetNull((ushort)(Idx + 1), Reader.RecBuf))
        Result = 0;
      else
        Result = (ushort)Marshal.ReadInt32(Reader.RecBuf, Reader.ColumnsMetaInfo.Fields[Idx].Offset);
      return Result;
    }

    private static uint ReadMetaUInt32([In] ref ColumnsMetaReader Reader, int Idx)
    {
      uint Result;
      if (Reader.ColumnsMetaInfo.GetNull((ushort)(Idx + 1), Reader.RecBuf))
        Result = 0;
      else
        Result = (uint)Marshal.ReadInt32(Reader.RecBuf, Reader.ColumnsMetaInfo.Fields[Idx].Offset);
      return Result;
    }

    private static short ReadMetaShort([In] ref ColumnsMetaReader Reader, int Idx)
    {
      short Result;
      if (Reader.ColumnsMetaInfo.GetNull((ushort)(Idx + 1), Reader.RecBuf))
        Result = 0;
      else
        Result = Marshal.ReadInt16(Reader.RecBuf, Reader.ColumnsMetaInfo.Fields[Idx].Offset);
      return Result;
    }

    /// <summary>
    /// Picks the accessor block for a field and appends the field to it. Fetch-block, read-only and
    /// blob fields go to their own block types. Without an update interface, a field shares the
    /// first block of its type. A second large field then needs a new blob block, because each
    /// block carries only one BlobFieldNum. Compact real numerics get a block of their own.
    /// </summary>
    private static int AssignAccessorBlockForField([In] ref AccessorPlanState State, [In] TOLEDBRecordSet Self, [In] int FieldNum)
    {
      int Result = -1;
      try
      {
        TAccessorBlockType AccessorBlockType;
        int I;
        TOLEDBFieldDesc fld = Self.Fields[FieldNum] as TOLEDBFieldDesc;
        bool SpecialFld = OLEDBAccessUni.IsLargeDataTypeUsed(fld);
        bool RealNumericForCE = OLEDBAccessUni.IsCompactEdition(Self.ProviderPrimaryVer) && fld.SubDataType == 102;
        if (OLEDBAccessUni.IsNeedFetchBlock(fld, Self.ProviderPrimaryVer))
          AccessorBlockType = TAccessorBlockType.abFetchBlock;
        else if (fld.ReadOnly && State.UsedIRowsetUpdate)
          AccessorBlockType = TAccessorBlockType.abReadOnly;
        else if (SpecialFld && State.UsedIRowsetUpdate)
          AccessorBlockType = TAccessorBlockType.abBLOB;
        else
          AccessorBlockType = TAccessorBlockType.abOrdinary;
        if (State.UsedIRowsetUpdate == false && AccessorBlockType != TAccessorBlockType.abBLOB)
        {
          TAccessorBlock[] AccessorBlocks = Self.FFetchAccessorData.AccessorBlocks;
          for (I = 0; I < (AccessorBlocks != null ? AccessorBlocks.Length : 0); I++)
          {
            if (Self.FFetchAccessorData.AccessorBlocks[I].BlockType == AccessorBlockType)
            {
              if (SpecialFld)
              {
                if (Self.FFetchAccessorData.AccessorBlocks[I].BlobFieldNum == -1)
                  Self.FFetchAccessorData.AccessorBlocks[I].BlobFieldNum = FieldNum;
                else
                {
                  AccessorBlockType = TAccessorBlockType.abBLOB;
                  Result = AddAccessorBlock(Self, AccessorBlockType);
                  Self.FFetchAccessorData.AccessorBlocks[Result].BlobFieldNum = FieldNum;
                  Borland.Delphi.Units.System.LastError = null;
                  return Result;
                }
              }

              if (RealNumericForCE)
              {
                Result = AddAccessorBlock(Self, AccessorBlockType);
                Borland.Delphi.Units.System.LastError = null;
                return Result;
              }
              else
              {
                Result = I;
                Borland.Delphi.Units.System.LastError = null;
                return Result;
              }
            }
          }
        }

        Result = AddAccessorBlock(Self, AccessorBlockType);
        if (SpecialFld)
          Self.FFetchAccessorData.AccessorBlocks[Result].BlobFieldNum = FieldNum;
      }

      finally
      {
        // The finally block records the field number in whichever block was chosen, including the
        // early returns above.
        if (Result == -1)
          Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10513);
        int[] FieldNums = Self.FFetchAccessorData.AccessorBlocks[Result].FieldNums;
        int Idx = FieldNums != null ? FieldNums.Length : 0;
        Array.Resize<int>(ref Self.FFetchAccessorData.AccessorBlocks[Result].FieldNums, Idx + 1);
        Self.FFetchAccessorData.AccessorBlocks[Result].FieldNums[Idx] = FieldNum;
      }

      return Result;
    }

    /// <summary>
    /// Appends an empty block with no accessor handle and no blob field, and returns its index.
    /// </summary>
    private static int AddAccessorBlock([In] TOLEDBRecordSet Self, [In] TAccessorBlockType BlockType)
    {
      int Result;
      TAccessorBlock[] AccessorBlocks = Self.FFetchAccessorData.AccessorBlocks;
      Result = AccessorBlocks != null ? AccessorBlocks.Length : 0;
      Array.Resize<TAccessorBlock>(ref Self.FFetchAccessorData.AccessorBlocks, Result + 1);
      Self.FFetchAccessorData.AccessorBlocks[Result].BlockType = BlockType;
      Self.FFetchAccessorData.AccessorBlocks[Result].hAcc = 0;
      Self.FFetchAccessorData.AccessorBlocks[Result].BlobFieldNum = -1;
      return Result;
    }

    /// <summary>
    /// Reads one row handle into the record through every accessor block, then converts the raw
    /// provider values into the record's internal formats.
    /// </summary>
    private static void FetchRowFromAccessors([In] TOLEDBRecordSet Self, [In] uint Row, [In] IntPtr pRec)
    {
      int I;
      RowFetchState State = default;
      State.pRec = pRec;
      State.Row = Row;
      State.FetchBlockOffset = 0;
      TAccessorBlock[] AccessorBlocks = Self.FFetchAccessorData.AccessorBlocks;
      for (I = 0; I < (AccessorBlocks != null ? AccessorBlocks.Length : 0); I++)
      {
        if (Self.FFetchAccessorData.AccessorBlocks[I].BlockType == TAccessorBlockType.abFetchBlock)
          FetchRowIntoFetchBlock(ref State, Self, Self.FFetchAccessorData.AccessorBlocks[I]);
        else
          FetchRowByBlockAccessor(ref State, Self, Self.FFetchAccessorData.AccessorBlocks[I]);
      }

      ConvertRowDataFormats(ref State, Self);
    }

    /// <summary>
    /// Rewrites provider values in place. Non-data fields are set to null. Timestamps update the
    /// table's maximum. Several types are then converted: Compact floats, money and dates; times
    /// lose their date part; inline bytes lengths move to the front; numerics become normalized
    /// BCD; GUIDs become 38-character strings.
    /// </summary>
    private static void ConvertRowDataFormats([In] ref RowFetchState State, [In] TOLEDBRecordSet Self)
    {
      int I;
      TOLEDBFieldDesc fld;
      long NumberValue;
      IntPtr pSrc;
      uint Status;
      Guid GuidValue;
      IntPtr pGuid;
      int ND;
      byte[] NumberArr = default;
      byte[] HelpBuf = default;
      AnsiString Src = default;
      DB_NUMERIC Numeric;
      TBcd Bcd;
      TBcd NormalizedBcd = default;
      NormalizedBcd.__Initialize__();
      DBTIMESTAMP TimeStampValue;
      TDateTime TempDateTime;
      TTimeStamp TimeStamp;
      double FloatValue;
      for (I = 0; I < Self.Fields.Count; I++)
      {
        fld = Self.Fields[I] as TOLEDBFieldDesc;
        if (fld.FieldDescKind != TFieldDescKind.fdkData)
          Self.SetNull((ushort)(I + 1), State.pRec, true);
        else
        {
          pSrc = CRFunctions.PtrOffset(State.pRec, fld.Offset);
          // Reverses the 8 timestamp bytes so that, on a little-endian platform, they read as a
          // big-endian number. The unsigned comparison keeps the largest value per table.
          if (fld.IsTimestamp && fld.TableInfo != null)
          {
            Array.Resize(ref HelpBuf, 8);
            Marshal.Copy(pSrc, HelpBuf, 0, 8);
            Array.Reverse(HelpBuf, 0, 8);
            NumberValue = BitConverter.ToInt64(HelpBuf, 0);
            if ((ulong)(fld.TableInfo as TOLEDBTableInfo).FMaxTimestamp < (ulong)NumberValue)
              (fld.TableInfo as TOLEDBTableInfo).FMaxTimestamp = NumberValue;
          }

          switch (fld.DataType)
          {
            case 5: 
              {
                // A Compact 4-byte real is read from the low bytes and widened to a double in
                // place.
                if (Self.GetNull((ushort)(I + 1), State.pRec) == false && Self.Provider == TOLEDBProvider.prCompact && Self.FCursorType != TMSCursorType.ctBaseTable && fld.SubDataType == 105)
                {
                  NumberArr = BitConverter.GetBytes(Marshal.ReadInt64(pSrc));
                  FloatValue = BitConverter.ToSingle(NumberArr, 0);
                  Marshal.WriteInt64(pSrc, BitConverter.DoubleToInt64Bits(FloatValue));
                }

                break;
              }

            // The date part is replaced with the fixed day number 693594, so only the time of day
            // remains.
            case 7: 
              {
                if (Self.GetNull((ushort)(I + 1), State.pRec) == false)
                {
                  TempDateTime = (TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(pSrc));
                  TimeStamp = SysUtils.DateTimeToTimeStamp(TempDateTime);
                  TimeStamp.Date = 693594;
                  TempDateTime = MemUtils.TimeStampToDateTime(TimeStamp);
                  Marshal.WriteInt64(pSrc, BitConverter.DoubleToInt64Bits((double)TempDateTime));
                }

                break;
              }

            case 8: 
              {
                // The fraction is in billionths of a second and is cut to milliseconds; 123456789
                // gives 123 ms.
                if (Self.Provider == TOLEDBProvider.prCompact && Self.GetNull((ushort)(I + 1), State.pRec) == false)
                {
                  TimeStampValue = (DBTIMESTAMP)Marshal.PtrToStructure(pSrc, typeof(DBTIMESTAMP));
                  TempDateTime = DateUtils.EncodeDateTime((ushort)TimeStampValue.year, TimeStampValue.month, TimeStampValue.day, TimeStampValue.hour, TimeStampValue.minute, TimeStampValue.second, (ushort)(TimeStampValue.fraction / 1000000));
                  Marshal.WriteInt64(pSrc, BitConverter.DoubleToInt64Bits((double)TempDateTime));
                }

                break;
              }

            case 9: 
              {
                if (Self.GetNull((ushort)(I + 1), State.pRec) == false && Self.Provider == TOLEDBProvider.prCompact && Self.FCursorType != TMSCursorType.ctBaseTable && fld.SubDataType == 104)
                {
                  Marshal.WriteByte(CRFunctions.PtrOffset(pSrc, 1), 0);
                }

                break;
              }

            case 12: 
              {
                // Compact stores this type as a scaled integer; 123456 becomes 12.3456.
                if (Self.Provider == TOLEDBProvider.prCompact)
                {
                  FloatValue = (double)Marshal.ReadInt64(pSrc) / 10000;
                  Marshal.WriteInt64(pSrc, BitConverter.DoubleToInt64Bits(FloatValue));
                }

                break;
              }

            // Moves the 4-byte length stored after the data into the 2-byte prefix at the start of
            // the field.
            case 22: 
              {
                Marshal.WriteInt16(pSrc, (short)Marshal.ReadInt32(pSrc, 2 + fld.Length));
                break;
              }

            // Writes 34 bytes: precision, sign and places, then 32 digit bytes of the BCD
            // normalized to the field's length and scale.
            case 28: 
              {
                if (Self.GetNull((ushort)(I + 1), State.pRec) == false)
                {
                  Status = Self.GetStatus((ushort)I, State.pRec);
                  if (Status != 0)
                    Borland.Delphi.Units.System.AssertionFailed(fld.Name + ": FieldStatus = $" + SysUtils.IntToHex((long)Status, 8), "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 10895);
                  Numeric = (DB_NUMERIC)Marshal.PtrToStructure(pSrc, typeof(DB_NUMERIC));
                  Numeric.dqh();
                  Bcd = OLEDBAccessUni.DBNumericToBCD(Numeric);
                  Bcd.Normalize();
                  FMTBcd.NormalizeBcd(Bcd, ref NormalizedBcd, (ushort)fld.Length, (ushort)fld.Scale);
                  Array.Resize(ref NumberArr, 34);
                  NumberArr[0] = NormalizedBcd.Precision;
                  NumberArr[1] = NormalizedBcd.SignSpecialPlaces;
                  for (ND = 0; ND < 32; ND++)
                    NumberArr[ND + 2] = NormalizedBcd[ND];
                  Marshal.Copy(NumberArr, 0, pSrc, 34);
                }

                break;
              }

            case 29: 
              {
                if (Self.GetNull((ushort)(I + 1), State.pRec) == false)
                {
                  GuidValue = (Guid)Marshal.PtrToStructure(pSrc, typeof(Guid));
                  Src.Data = Borland.Delphi.Units.System.ToAnsiText(SysUtils.GUIDToString(GuidValue));
                  pGuid = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText(Src.Data));
                  try
                  {
                    MemUtils.StrLCopy(pSrc, pGuid, 38);
                  }

                  finally
                  {
                    Marshal.FreeHGlobal(pGuid);
                  }
                }

                break;
              }

            // Passes the 4-byte value through a single-precision round trip and writes it back.
            case 33: 
              {
                Marshal.WriteInt32(pSrc, CRBitConverter.SingleToInt32Bits(CRBitConverter.FloatBitsBase.Instance, CRBitConverter.Int32BitsToSingle(CRBitConverter.FloatBitsBase.Instance, Marshal.ReadInt32(pSrc))));
                break;
              }
          }
        }
      }
    }

    /// <summary>
    /// Fetches one accessor block into the record. For a blob block it reads the stream length
    /// stored after the pointer, which is 0 when read-only because no slot exists. Unless the
    /// status is null (3), it reads the stream into a new TBlob, then writes the blob's GC handle
    /// over the slot.
    /// </summary>
    private static unsafe void FetchRowByBlockAccessor([In] ref RowFetchState State, [In] TOLEDBRecordSet Self, [In] TAccessorBlock AccessorBlock)
    {
      TFieldDesc BlobField;
      TBlob Blob;
      int StreamSize;
      IntPtr pValue;
      int Status = Self.FIRowset.GetData(State.Row, AccessorBlock.hAcc, State.pRec);
      Self.Check(Status, new TAnalyzeMethod(Self.AnalyzeFieldsStatus), State.pRec);
      if (AccessorBlock.BlobFieldNum != -1)
      {
        BlobField = Self.Fields[AccessorBlock.BlobFieldNum];
        pValue = CRFunctions.PtrOffset(State.pRec, BlobField.Offset);
        StreamSize = Marshal.ReadInt32(State.pRec, BlobField.Offset + sizeof(IntPtr));
        if (Self.FReadOnly)
          StreamSize = 0;
        Blob = new TBlob((BlobField.SubDataType & 32768) != 0);
        try
        {
          if (Self.GetStatus((ushort)AccessorBlock.BlobFieldNum, State.pRec) != 3)
            OLEDBAccessUni.ConvertStreamToBlob(pValue, StreamSize, Blob, BlobField.DataType == 100);
        }

        finally
        {
          Marshal.WriteIntPtr(pValue, Blob.GCHandle);
        }
      }
    }

    /// <summary>
    /// Fetches a block into FFetchBlock and copies each entry's status and value into the record.
    /// Numerics become doubles or scaled currency. Binary and text values become TBlob handles,
    /// variants become TVariantObject handles, and long strings go into the string heap. The status
    /// check comes last so that AnalyzeFieldsStatus sees the copied statuses.
    /// </summary>
    private static void FetchRowIntoFetchBlock([In] ref RowFetchState State, [In] TOLEDBRecordSet Self, [In] TAccessorBlock AccessorBlock)
    {
      TFieldDesc fld;
      int I, FieldNum;
      uint FieldStatus;
      TSharedObject VariantObject;
      TBlob BlobObject;
      IntPtr pText, pDest, pNum, pBuf;
      int DataSize;
      ushort BytesSize;
      bool TrimValue;
      double NumericValue;
      long Value;
      DB_NUMERIC Numeric;
      if (AccessorBlock.BlobFieldNum != -1)
        Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11064);
      int Status = Self.FIRowset.GetData(State.Row, AccessorBlock.hAcc, Self.FFetchBlock);
      int[] FieldNums = AccessorBlock.FieldNums;
      for (I = 0; I < (FieldNums != null ? FieldNums.Length : 0); I++)
      {
        FieldNum = AccessorBlock.FieldNums[I];
        fld = Self.Fields[FieldNum];
        if (OLEDBAccessUni.IsNeedFetchBlock(fld, Self.ProviderPrimaryVer) && fld.FieldDescKind == TFieldDescKind.fdkData)
        {
          FieldStatus = (uint)Marshal.ReadInt32(Self.FFetchBlock, State.FetchBlockOffset);
          Self.SetStatus((ushort)FieldNum, State.pRec, FieldStatus);
          pNum = CRFunctions.PtrOffset(Self.FFetchBlock, State.FetchBlockOffset + 4);
          pDest = CRFunctions.PtrOffset(State.pRec, fld.Offset);
          switch (fld.DataType)
          {
            case 5: 
            case 27: 
              {
                if (!Self.GetNull((ushort)(FieldNum + 1), State.pRec))
                {
                  Numeric = (DB_NUMERIC)Marshal.PtrToStructure(pNum, typeof(DB_NUMERIC));
                  Numeric.dqh();
                  NumericValue = OLEDBAccessUni.DBNumericToDouble(Numeric);
                  // Type 27 is stored scaled by 10000 with an overflow check; 12.34 becomes
                  // 123400.
                  if (fld.DataType == 5)
                    Marshal.WriteInt64(pDest, BitConverter.DoubleToInt64Bits(NumericValue));
                  else
                  {
                    NumericValue = NumericValue * 10000;
                    Value = checked((long)Math.Round(NumericValue));
                    Marshal.WriteInt64(pDest, Value);
                  }
                }

                break;
              }

            // The byte count of the value is stored right after Length bytes of data.
            case 13: 
              {
                if (fld.SubDataType != 101)
                  Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11123);
                BlobObject = new TBlob(false);
                if (FieldStatus != 3)
                {
                  DataSize = Marshal.ReadInt32(pNum, (int)fld.Length);
                  if (DataSize > 0)
                  {
                    BlobObject.RollbackEnabled = false;
                    BlobObject.Write(0, (uint)DataSize, pNum);
                    BlobObject.RollbackEnabled = true;
                  }
                }

                Marshal.WriteIntPtr(pDest, BlobObject.GCHandle);
                break;
              }

            case 14: 
            case 30: 
              {
                BlobObject = new TBlob(fld.DataType == 30);
                if (FieldStatus != 3)
                {
                  pText = pNum;
                  if (BlobObject.IsUnicode)
                    DataSize = MemUtils.StrLenW(pText) << 1;
                  else
                    DataSize = MemUtils.StrLen(pText);
                  if (DataSize > 0)
                  {
                    BlobObject.RollbackEnabled = false;
                    BlobObject.Write(0, (uint)DataSize, pText);
                    BlobObject.RollbackEnabled = true;
                  }
                }

                Marshal.WriteIntPtr(pDest, BlobObject.GCHandle);
                break;
              }

            case 19: 
              {
                VariantObject = new TVariantObject();
                (VariantObject as TVariantObject).Value = MemUtils.GetOleVariant(pNum);
                MemUtils.OleVarClear(pNum);
                Marshal.WriteIntPtr(pDest, VariantObject.GCHandle);
                break;
              }

            // The value follows a 4-byte byte count. Wide strings halve it to get characters.
            case 20: 
            case 26: 
              {
                if (Self.GetNull((ushort)(FieldNum + 1), State.pRec))
                {
                  Marshal.WriteIntPtr(pDest, IntPtr.Zero);
                  break;
                }

                if (fld.Fixed)
                  TrimValue = Self.TrimFixedChar;
                else
                  TrimValue = Self.TrimVarChar;
                DataSize = Marshal.ReadInt32(pNum);
                pNum = CRFunctions.PtrOffset(pNum, 4);
                if (fld.DataType == 20)
                  Marshal.WriteIntPtr(pDest, Self.StringHeap.AllocStr(pNum, TrimValue, DataSize));
                else
                  Marshal.WriteIntPtr(pDest, Self.StringHeap.AllocWideStr(pNum, TrimValue, DataSize / 2));
                break;
              }

            case 23: 
              {
                if (Self.GetNull((ushort)(FieldNum + 1), State.pRec))
                {
                  Marshal.WriteIntPtr(pDest, IntPtr.Zero);
                  break;
                }

                // The byte count sits at offset 8000. The value is copied behind a 2-byte length
                // prefix in a string-heap buffer.
                BytesSize = (ushort)Marshal.ReadInt32(pNum, 8000);
                pBuf = Self.StringHeap.NewBuf(BytesSize + 2);
                MemUtils.CopyBuffer(pNum, CRFunctions.PtrOffset(pBuf, 2), BytesSize);
                Marshal.WriteIntPtr(pDest, pBuf);
                Marshal.WriteInt16(pBuf, (short)BytesSize);
                break;
              }

            default: 
              {
                Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11165);
                break;
              }
          }

          OLEDBAccessUni.IncFetchBlockOffset(ref State.FetchBlockOffset, fld);
          if (State.FetchBlockOffset > Self.FFetchBlockSize)
            Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11168);
        }
      }

      Self.Check(Status, new TAnalyzeMethod(Self.AnalyzeFieldsStatus), State.pRec);
    }

    /// <summary>
    /// Clears every complex-field pointer in a block before rows are copied into it, so that later
    /// cleanup does not free stale handles.
    /// </summary>
    private static unsafe void ClearComplexFieldPointers([In] TOLEDBRecordSet Self, PBlockHeader pHBlock)
    {
      int I, J;
      IntPtr pRec;
      TFieldDesc fld;
      if (Self.HasComplexFields)
      {
        for (I = 0; I < pHBlock.ItemCount; I++)
        {
          pRec = CRFunctions.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader) + I * (Self.RecordSize + sizeof(TItemHeader)) + sizeof(TItemHeader));
          for (J = 0; J < Self.FieldCount; J++)
          {
            fld = Self.Fields[J];
            if (fld.FieldDescKind != TFieldDescKind.fdkCalculated)
            {
              switch (fld.DataType)
              {
                case 13:
                case 14:
                case 19:
                case 20:
                case 23:
                case 26:
                case 30:
                case 100:
                  {
                    Marshal.WriteIntPtr(pRec, fld.Offset, IntPtr.Zero);
                    break;
                  }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Frees complex fields of each item in a block, skipping items with flag 221, which
    /// CreateFirstBlock uses for an unused item.
    /// </summary>
    private static unsafe void FreeBlockComplexFields([In] TOLEDBRecordSet Self, PBlockHeader pHBlock)
    {
      int I;
      PItemHeader Item;
      if ((IntPtr)pHBlock != IntPtr.Zero)
      {
        Item = (PItemHeader)CRFunctions.PtrOffset((IntPtr)pHBlock, sizeof(TBlockHeader));
        for (I = 1; I <= pHBlock.ItemCount; I++)
        {
          if (Self.HasComplexFields && Item.Flag != 221)
            Self.FreeComplexFields(CRFunctions.PtrOffset((IntPtr)Item, sizeof(TItemHeader)), true);
          Item = (PItemHeader)CRFunctions.PtrOffset((IntPtr)Item, sizeof(TItemHeader) + Self.RecordSize);
        }
      }
    }

    /// <summary>
    /// Asks the provider for the next row handles. Static and keyset cursors read from a bookmark.
    /// Other types read relative to the current position. A negative count fetches backwards.
    /// </summary>
    [return: HRESULT]
    private static int GetRowsFromRowset([In] TOLEDBRecordSet Self, [In] ref FetchState2 FetchMethod, ref uint RowsObtained, IntPtr prghRows)
    {
      int Result;
      int RowsOffset, RowsCount;
      IntPtr pBookmark;
      if (FetchMethod.FetchBack)
        RowsCount = -Self.FFetchRows;
      else
        RowsCount = Self.FFetchRows;
      RowsOffset = 0;
      if (Self.FCursorType == TMSCursorType.ctStatic || Self.FCursorType == TMSCursorType.ctKeyset)
      {
        // Outside a bookmark fetch, the offset steps past the bookmarked row, in the direction of
        // the fetch.
        if (!Self.FFetchFromBookmark)
        {
          if (FetchMethod.FetchBack)
            RowsOffset = -1;
          else
            RowsOffset = 1;
        }

        if (Self.FIRowsetLocate == null)
          Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11254);
        pBookmark = Marshal.AllocHGlobal(4);
        try
        {
          Marshal.WriteInt32(pBookmark, Self.FBookmarkValue);
          Result = Self.FIRowsetLocate.GetRowsAt(0, 0, (uint)Self.FBookmarkSize, pBookmark, RowsOffset, RowsCount, out RowsObtained, ref prghRows);
        }

        finally
        {
          Marshal.FreeHGlobal(pBookmark);
        }
      }
      else
      {
        // The position of a dynamic cursor depends on the previous fetch. Reversing after a
        // successful fetch, or repeating a bookmark fetch or a failed fetch in the same direction,
        // shifts one row. For example, a forward success followed by a backward fetch uses offset
        // -1.
        if (Self.CursorTypeForFetching() == TMSCursorType.ctDynamic)
        {
          if (Self.FLastFetchOK)
          {
            if (Self.FFetchFromBookmark)
            {
              if (Self.FLastFetchBack == FetchMethod.FetchBack)
              {
                if (FetchMethod.FetchBack)
                  RowsOffset = 1;
                else
                  RowsOffset = -1;
              }
            }
            else if (Self.FLastFetchBack != FetchMethod.FetchBack)
            {
              if (FetchMethod.FetchBack)
                RowsOffset = -1;
              else
                RowsOffset = 1;
            }
          }
          else if (Self.FLastFetchBack == FetchMethod.FetchBack)
          {
            if (FetchMethod.FetchBack)
              RowsOffset = 1;
            else
              RowsOffset = -1;
          }
        }

        Result = Self.FIRowset.GetNextRows(0, RowsOffset, RowsCount, out RowsObtained, ref prghRows);
      }

      // The direction is recorded and the bookmark flag consumed even when the call fails.
      Self.FLastFetchBack = FetchMethod.FetchBack;
      Self.FFetchFromBookmark = false;
      return Result;
    }

    /// <summary>
    /// Decides what to do once a fetch comes back empty or at its end. Forward-only and base-table
    /// rowsets are released. Static cursors go back to the current bookmark unless this fetch
    /// started there. Dynamic cursors mark BOF or EOF and try to fetch the row they were on again.
    /// </summary>
    private static void HandleFetchedCursorState([In] ref FetchState2 FetchMethod, [In] TOLEDBRecordSet Self)
    {
      switch (Self.CursorTypeForFetching())
      {
        case TMSCursorType.ctDefaultResultSet:
        case TMSCursorType.ctBaseTable:
          {
            Self.ReleaseAllInterfaces(false);
            break;
          }

        case TMSCursorType.ctStatic:
          {
            if (Self.FFetchFromBookmark)
              Borland.Delphi.Units.System.AssertionFailed("Cannot fetch to bookmark with Static cursor type", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11307);
            if (!FetchMethod.OldFetchFromBookmark)
              Self.FetchToBookmarkValue(false);
            break;
          }

        case TMSCursorType.ctKeyset:
          {
            if (Self.FCursorUpdate && Self.FFetchFromBookmark)
              Borland.Delphi.Units.System.AssertionFailed("Cannot fetch to bookmark with KeySet cursor type", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11313);
            break;
          }

        // Setting FLastFetchOK before the refetch makes GetRowsFromRowset choose the offset that
        // reads the current row again. If that refetch fails, the set is empty in both directions.
        case TMSCursorType.ctDynamic:
          {
            Self.CurrentItem = (PItemHeader)IntPtr.Zero;
            if (!Self.FProcessDynBofEof)
            {
              try
              {
                Self.FProcessDynBofEof = true;
                if (FetchMethod.FetchBack)
                {
                  Self.FBOF = true;
                  Self.FLastFetchOK = true;
                  if (!Self.FetchToBookmarkValue(true))
                    Self.FEOF = true;
                }
                else
                {
                  Self.FEOF = true;
                  Self.FLastFetchOK = true;
                  if (!Self.FetchToBookmarkValue(false))
                    Self.FBOF = true;
                }

                if (!Self.FLastFetchOK)
                {
                  Self.FLastFetchOK = true;
                  Self.FLastFetchBack = false;
                }
              }

              finally
              {
                Self.FProcessDynBofEof = false;
              }

              if (Self.FBOF || Self.FEOF)
                Self.CurrentItem = (PItemHeader)IntPtr.Zero;
            }

            break;
          }
      }
    }

    /// <summary>
    /// Runs once per execution before the first rows are read. It moves the cursor to fetching,
    /// obtains the rowset interfaces and the fetch block, and resets the maximum timestamp for each
    /// table. Static and keyset cursors also learn the record count from the last row's order and
    /// return to the start.
    /// </summary>
    private static void PrepareFirstFetch([In] TOLEDBRecordSet Self)
    {
      int I;
      TOLEDBFieldDesc Field;
      if (Self.FCommand.GetCursorState() < TCursorState.csExecuted)
        Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\SqlServer\\Source\\OLEDBAccess.pas", 11366);
      if (Self.FCommand.GetCursorState() == TCursorState.csExecuted)
        Self.FCommand.SetCursorState(TCursorState.csFetching);
      Self.QueryRecordSetInterfaces();
      Self.AllocFetchBlock();
      if (Self.FCursorType == TMSCursorType.ctStatic || Self.FCursorType == TMSCursorType.ctKeyset)
      {
        Self.SetToEnd();
        if ((IntPtr)Self.LastItem != IntPtr.Zero)
        {
          Self.FRecordCount = Self.LastItem.Order;
          Self.SetToBegin();
        }

        // The next fetch then starts with the first row itself instead of stepping past it.
        Self.FFetchFromBookmark = Self.FCursorType == TMSCursorType.ctStatic || Self.FCursorType == TMSCursorType.ctKeyset;
      }

      Self.FBookmarkValue = 1;
      Self.FBookmarkSize = 4;
      for (I = 0; I < Self.Fields.Count; I++)
      {
        Field = Self.Fields[I] as TOLEDBFieldDesc;
        if (Field.IsTimestamp && Field.TableInfo != null)
          (Field.TableInfo as TOLEDBTableInfo).FMaxTimestamp = 0;
      }
    }

  }
}
