/*
 * Presents an in-memory record store (the TData or TMemData held in Data) as a TDataSet. Opening
 * builds field defs from the store's field descriptors. Every record buffer holds the store's
 * record bytes, then the calculated values, then a TRecInfo block at FRecInfoOfs and a bookmark at
 * FBookmarkOfs. Navigation, field reads and writes, posts and cancels use the buffer that
 * GetActiveRecBuf picks for the current state and are passed on to Data, while a flag in TRecInfo
 * tracks which buffers hold complex field references that must be released before reuse. Filters,
 * key ranges and the local master-detail link are callbacks installed on Data and made visible
 * with FilterUpdated and Resync, while store events and cached or deferred updates go to
 * FDataSetService and its updater. The constructor creates the detail link before the store, and
 * InternalOpen computes the buffer offsets that AllocRecordBuffer needs before any record buffer
 * is made.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac
{
  /// <summary>
  /// Klasa TMemDataSet Delphi
  /// </summary>
  [TUnitNameAttribute("Devart.Dac.MemDS")]
  public partial class TMemDataSet : TDataSet
  {
    /// <summary>
    /// Metoda CheckRefreshDetailTimer Delphi
    /// </summary>
    internal void 
    CheckRefreshDetailTimer()
    {
      // Creates the detail refresh timer lazily, once per data set. It starts disabled, so it only
      // fires after MasterRecordChanged enables it.
      if (FDetailRefreshTimer == null)
			{
        FDetailRefreshTimer = new TTimer(this);
        FDetailRefreshTimer.Enabled = false;
        // RefreshDetail disables the timer again on entry, so each enable produces a single
        // refresh.
        FDetailRefreshTimer.OnTimer = RefreshDetail;
			}
    }
    /// <summary>
    /// Setter for DetailDelay. Metoda SetDetailDelay Delphi
    /// </summary>
    internal void 
    SetDetailDelay(int Value)
    {
      // The timer is created even for a zero delay, so the Interval assignment below always has a
      // timer to write to.
      FDetailDelay = Value;
      CheckRefreshDetailTimer();
      // MasterRecordChanged treats an Interval above zero as a request to defer the detail
      // refresh; zero makes it refresh at once.
      FDetailRefreshTimer.Interval = (uint)Value;
    }
    /// <summary>
    /// Setter for MasterSource. Metoda SetMasterSource Delphi
    /// </summary>
    internal void 
    SetMasterSource(TDataSource Value)
    {
      // Assigning the source that is already linked does nothing, so no refilter or resync is
      // triggered.
      if (!System.Object.Equals(FDataLink.DataSource, Value))
			{
        // When IsLinkedTo reports the new source, a circular-link database error is raised before
        // the link is touched.
        if (IsLinkedTo(Value))
          Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.Units.DBConsts),"Borland.Vcl.DBConsts:SCircularDataLink"), null);
        // tmp remembers whether the link was complete before the change; OR-ing it with the state
        // afterwards means a refresh runs when a link is made, broken or altered, but not when it
        // was incomplete both before and after.
        bool tmp = (IsConnectedToMaster() ? true : false);
        FDataLink.DataSource = Value;
        tmp = tmp || IsConnectedToMaster();
        // The store's local detail filter callback is installed or removed to match the new link
        // before any refresh runs.
        SetLocalDetailFilter();
        if (tmp)
          MDPropertiesChanged();
			}
    }
    /// <summary>
    /// Setter for MasterFields. Metoda SetMasterFields Delphi
    /// </summary>
    internal void 
    SetMasterFields(String Value)
    {
      if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value ,FMasterFields)!=0)
			{
        // Same before-and-after rule as SetMasterSource: if IsConnectedToMaster held before the
        // change, tmp stays true even when the new value disconnects, so MDPropertiesChanged still
        // refreshes rows the old link had filtered.
        bool tmp = (IsConnectedToMaster() ? true : false);
        FMasterFields = Value;
        tmp = tmp || IsConnectedToMaster();
        SetLocalDetailFilter();
        if (tmp)
          MDPropertiesChanged();
			}
    }
    /// <summary>
    /// Setter for DetailFields. Metoda SetDetailFields Delphi
    /// </summary>
    internal void 
    SetDetailFields(String Value)
    {
      if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value ,FDetailFields)!=0)
			{
        // Same before-and-after rule as SetMasterFields, applied to the detail side of the link.
        bool tmp = (IsConnectedToMaster() ? true : false);
        FDetailFields = Value;
        tmp = tmp || IsConnectedToMaster();
        SetLocalDetailFilter();
        if (tmp)
          MDPropertiesChanged();
			}
    }
    /// <summary>
    /// Setter for CachedUpdates. Metoda SetCachedUpdates Delphi
    /// </summary>
    internal void 
    SetCachedUpdates(bool Value)
    {
      if (FCachedUpdates!=Value)
			{
        // CheckInactive comes first, so on an open data set the mode and the visible record types
        // stay unchanged.
        CheckInactive();
        FCachedUpdates = Value;
        // Switching the mode either way resets the visible update types to modified, inserted and
        // unmodified, which hides deleted records again.
        FUpdateRecordTypes = TUpdateRecordTypes.rtModified|TUpdateRecordTypes.rtInserted|TUpdateRecordTypes.rtUnmodified;
        // With no store yet, SetIRecordSet copies FCachedUpdates into any store assigned later.
        if (Data!=null)
          Data.CachedUpdates = FCachedUpdates;
			}
    }
    /// <summary>
    /// Setter for LocalUpdate. Metoda SetLocalUpdate Delphi
    /// </summary>
    internal void 
    SetLocalUpdate(bool Value)
    {
      if (FLocalUpdate!=Value)
			{
        // The value is stored even without a store; SetIRecordSet passes FLocalUpdate to a store
        // assigned later.
        FLocalUpdate = Value;
        if (Data!=null)
          Data.LocalUpdate = FLocalUpdate;
			}
    }
    /// <summary>
    /// Getter for UpdatesPending. Metoda GetUpdatesPending Delphi
    /// </summary>
    internal bool 
    GetUpdatesPending()
    {
      bool Result = false;
      // With no store there is nothing pending, so the answer is false rather than an error.
      if (Data!=null)
        Result = Data.UpdatesPending;
      else
        Result = false;
      return Result;
    }
    /// <summary>
    /// Getter for Prepared. Metoda GetPrepared Delphi
    /// </summary>
    internal bool 
    GetPrepared()
    {
      bool Result = false;
      // A data set without a store reports not prepared.
      if (Data!=null)
        Result = Data.Prepared;
      else
        Result = false;
      return Result;
    }
    /// <summary>
    /// Setter for Prepared. Metoda SetPrepared Delphi
    /// </summary>
    internal void 
    SetPrepared(bool Value)
    {
      // True calls Prepare, which returns at once when already prepared; false calls UnPrepare,
      // which also closes an open data set.
      if (Value)
        Prepare();
      else
        UnPrepare();
    }
    /// <summary>
    /// Metoda ConvertUpdateRecordTypes Delphi
    /// </summary>
    internal TItemTypes 
    ConvertUpdateRecordTypes(TUpdateRecordTypes Value)
    {
      // Maps each TUpdateRecordTypes flag to its TItemTypes bit; for example rtModified|rtInserted
      // gives isUpdated|isAppended, and an empty set gives 0.
      TItemTypes Result = (TItemTypes)0;
      if ((Value&TUpdateRecordTypes.rtUnmodified)!=0)
        Result = Result|TItemTypes.isUnmodified;
      if ((Value&TUpdateRecordTypes.rtModified)!=0)
        Result = Result|TItemTypes.isUpdated;
      if ((Value&TUpdateRecordTypes.rtInserted)!=0)
        Result = Result|TItemTypes.isAppended;
      if ((Value&TUpdateRecordTypes.rtDeleted)!=0)
        Result = Result|TItemTypes.isDeleted;
      return Result;
    }
    /// <summary>
    /// Getter for UpdateRecordTypes. Metoda GetUpdateRecordTypes Delphi
    /// </summary>
    internal TUpdateRecordTypes 
    GetUpdateRecordTypes()
    {
      TUpdateRecordTypes Result = (TUpdateRecordTypes)(0);
      // Reading the property outside cached-updates mode raises the not-cached-update error
      // instead of returning the stored set.
      CheckCachedUpdateMode();
      Result = FUpdateRecordTypes;
      return Result;
    }
    /// <summary>
    /// Setter for UpdateRecordTypes. Metoda SetUpdateRecordTypes Delphi
    /// </summary>
    internal void 
    SetUpdateRecordTypes(TUpdateRecordTypes Value)
    {
      // Setting it also requires cached-updates mode.
      CheckCachedUpdateMode();
      if (Active)
			{
        // A pending edit or insert is finished first: changed records are posted, unchanged ones
        // cancelled, and a key edit in dsSetKey is posted, so no half-edited buffer survives the
        // refilter.
        UpdateCursorPos();
        TDataSetState tmp = State;
        if ((tmp==TDataSetState.dsEdit)||(tmp==TDataSetState.dsInsert))
				{
          // UpdateRecord pulls pending values from data-aware controls so that Modified reflects
          // them.
          UpdateRecord();
          if (Modified)
            Post();
          else
            Cancel();
				}
        else 
          if (tmp==TDataSetState.dsSetKey)
          Post();
			}
      // The set is stored even when Data is null; SetIRecordSet converts and applies it to a later
      // store.
      FUpdateRecordTypes = Value;
      if (Data!=null)
			{
        // The store filters its items by the converted types; Resync(0) then reloads the visible
        // buffers so rows of newly hidden types disappear.
        Data.FilterItemTypes = ConvertUpdateRecordTypes(Value);
        if (Active)
          Resync(0);
			}
    }
    /// <summary>
    /// Setter for IndexFieldNames. Metoda SetIndexFieldNames Delphi
    /// </summary>
    internal void 
    SetIndexFieldNames([In] String Value)
    {
      if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FIndexFieldNames ,Value)!=0)
			{
        // On an open data set, CheckBrowseMode settles any edit and UpdateCursorPos moves the
        // store to the active record before the order changes.
        if (Active)
				{
          CheckBrowseMode();
          UpdateCursorPos();
				}
        // Only a TMemData store is given the index; for any other store the names are just kept.
        if (Data!=null && Data is TMemData)
			  {
          // An applied range compares against the old index columns, so it is reset and the items
          // it omitted are made visible again before the new index is set.
          if (FRanged)
				  {
            ResetRange();
            (Data as TMemData).ClearItemsOmittedStatus();
				  }
          (Data as TMemData).SetIndexFieldNames(Value);
          if (Active)
          {
            // Resync runs only if the new names resolved to at least one index column; an empty
            // column list leaves the buffers as they are.
            TSortColumn[] tmp = (Data as TMemData).IndexFields;
            if ((tmp!=null?tmp.Length:0)>0)
              Resync(0);
          }
        }
        // The names are kept after the store is updated; SetIRecordSet hands them to a store
        // assigned later.
        FIndexFieldNames = Value;
			}
    }
    /// <summary>
    /// Metoda CheckSetKeyMode Delphi
    /// </summary>
    internal void 
    CheckSetKeyMode()
    {
      // Guards KeyExclusive access, because FRangeCurrentBuffer only points at a range bound while
      // the data set is in dsSetKey.
      if (State!=TDataSetState.dsSetKey)
        Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.Units.DBConsts),"Borland.Vcl.DBConsts:SNotEditing"), this);
    }
    /// <summary>
    /// Metoda SetRangeBuffer Delphi
    /// </summary>
    internal void 
    SetRangeBuffer(IntPtr Buffer, [In] Object[] Values, bool Clear)
    {
      // Ranges work on index columns: with none, a no-field-indexes error is raised before the
      // state changes.
      TSortColumn[] tmp = (Data as TMemData).IndexFields;
      if ((tmp!=null?tmp.Length:0)-1<0)
        Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.Units.DBConsts),"Borland.Vcl.DBConsts:SNoFieldIndexes"), this);
      // Entering dsSetKey makes GetActiveRecBuf return FRangeCurrentBuffer, so the field writes
      // below land in the range buffer and not in a record.
      SetState(TDataSetState.dsSetKey);
      FRangeCurrentBuffer = Buffer;
      // Clear is true for SetRange, SetRangeStart and SetRangeEnd, and false for EditRangeStart
      // and EditRangeEnd, which keep the previous bound values.
      if (Clear)
        InitRangeBuffer(FRangeCurrentBuffer);
      // Values pair with index columns by position. Example: index on A;B with Values {5} sets A
      // only, while B keeps the null written by InitRangeBuffer, and RecordFilterRange skips null
      // bound columns.
      int f = 0;
      int t = (Values!=null?Values.Length:0)-1;
      int i = f;
      if (t>=i)
			{
        t++;
        do
				{
          // FieldByNumber maps the descriptor's FieldNo to its TField; the assigned value reaches
          // the buffer through SetFieldData, which accepts dsSetKey.
          FieldByNumber((Data as TMemData).IndexFields[i].FieldDesc.FieldNo).AssignValue(Values[i]);
          i++;
				} while (i!=t);
			}
    }
    /// <summary>
    /// Getter for KeyExclusive. Metoda GetKeyExclusive Delphi
    /// </summary>
    internal bool 
    GetKeyExclusive()
    {
      bool Result = false;
      // Only valid in dsSetKey, after SetRangeStart, SetRangeEnd or an EditRange call has set
      // FRangeCurrentBuffer.
      CheckSetKeyMode();
      int tmp;
      tmp = FRecInfoOfs;
      PRecInfo tmp_1;
      IntPtr tmp_2 = FRangeCurrentBuffer;
      IntPtr tmp_3 = IntPtr.Zero;
      // The TRecInfo block starts FRecInfoOfs bytes into the buffer; the address sum uses 32- or
      // 64-bit integers to match the pointer size.
      if (System.IntPtr.Size == 4)
        tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
      else
        tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
      tmp_1 = (PRecInfo)(tmp_3);
      Result = tmp_1.KeyExclusive;
      return Result;
    }
    /// <summary>
    /// Setter for KeyExclusive. Metoda SetKeyExclusive Delphi
    /// </summary>
    internal void 
    SetKeyExclusive(bool Value)
    {
      // Same dsSetKey precondition and TRecInfo addressing as GetKeyExclusive.
      CheckSetKeyMode();
      int tmp;
      tmp = FRecInfoOfs;
      PRecInfo tmp_1;
      IntPtr tmp_2 = FRangeCurrentBuffer;
      IntPtr tmp_3 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
      else
        tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
      tmp_1 = (PRecInfo)(tmp_3);
      tmp_1.KeyExclusive = Value;
      // Marking the data set modified is what lets ApplyRange install the range, since ApplyRange
      // acts only when Modified was true.
      SetModified(true);
    }
    /// <summary>
    /// Metoda InitRangeBuffer Delphi
    /// </summary>
    internal void 
    InitRangeBuffer(IntPtr Buffer)
    {
      // Zeroes the whole buffer, TRecInfo and bookmark included, so KeyExclusive starts false;
      // every field is then marked null so RecordFilterRange ignores bounds that were never set.
      MemUtils.FillChar(Buffer, FRecBufSize, 0);
      int n = 0;
      // With no fields the loop body never runs.
      int t = Data.Fields.Count-1;
      int i = n;
      if (t>=i)
			{
        t++;
        do
				{
          Data.SetNull(Data.Fields[i], Buffer, true);
          i++;
				} while (i!=t);
			}
    }
    /// <summary>
    /// Metoda ResetRange Delphi
    /// </summary>
    internal void 
    ResetRange()
    {
      // Nulls both bounds and removes the range callback from the store; unlike CancelRange it
      // calls neither FilterUpdated nor Resync, leaving that to the caller.
      InitRangeBuffer(FRangeStartBuffer);
      InitRangeBuffer(FRangeEndBuffer);
      Data.set_FilterRangeFunc(null);
      FRanged = false;
    }
    /// <summary>
    /// Metoda BookmarkAvailable Delphi
    /// </summary>
    protected internal bool 
    BookmarkAvailable()
    {
      bool Result = false;
      // Re-exposes the inherited member as protected internal so other classes of the assembly can
      // call it; the same holds for the pass-through members that follow.
      Result = base.BookmarkAvailable();
      return Result;
    }
    /// <summary>
    /// Property BookmarkSize Delphi
    /// </summary>
    protected internal int 
    BookmarkSize
    {
      get
      {
        int Result = (int)(0);
        // Reads and writes the inherited bookmark size; InternalOpen sets it to the size of
        // TRecBookmark.
        Result = base.BookmarkSize;
        return Result;
      }
      set
      {
        base.BookmarkSize = value;
      }
    }
    /// <summary>
    /// Metoda SetModified Delphi
    /// </summary>
    protected internal void 
    SetModified(bool Value)
    {
      // Used by SetKeyExclusive so that ApplyRange sees a modified key edit.
      base.SetModified(Value);
    }
    /// <summary>
    /// Metoda SetTempState Delphi
    /// </summary>
    protected internal TDataSetState 
    SetTempState([In] TDataSetState Value)
    {
      // Returns the previous state, which RecordFilter hands back to RestoreState.
      TDataSetState Result = base.SetTempState(Value);
      return Result;
    }
    /// <summary>
    /// Metoda RestoreState Delphi
    /// </summary>
    protected internal void 
    RestoreState([In] TDataSetState Value)
    {
      base.RestoreState(Value);
    }
    #region Override Members. Методы Delphi, которые доступны для переопределения

    /// <summary>
    /// Metoda DoBeforeRefresh Delphi
    /// </summary>
    protected internal override void 
    DoBeforeRefresh()
    {
      base.DoBeforeRefresh();
    }
    /// <summary>
    /// Metoda DoAfterRefresh Delphi
    /// </summary>
    protected internal override void 
    DoAfterRefresh()
    {
      base.DoAfterRefresh();
    }
    /// <summary>
    /// Metoda CreateIRecordSet Delphi
    /// </summary>
    protected internal virtual void 
    CreateIRecordSet()
    {
      // Virtual so descendants can supply their own store. The constructor calls it, so an
      // override runs before the descendant's constructor body.
      SetIRecordSet(new TMemData());
    }
    /// <summary>
    /// Metoda FreeIRecordSet Delphi
    /// </summary>
    protected internal void 
    FreeIRecordSet()
    {
      // Called from Dispose after UnPrepare, which still needs Data in place.
      Data.Free();
    }
    /// <summary>
    /// Metoda SetIRecordSet Delphi
    /// </summary>
    protected internal virtual void 
    SetIRecordSet(TData Value)
    {
      // Pushes every setting held by the data set into the new store, so a store swapped in after
      // properties were set behaves the same: update mode, local update, sparse arrays, visible
      // item types and index names.
      Data = Value;
      if (Data!=null)
			{
        Data.CachedUpdates = FCachedUpdates;
        Data.LocalUpdate = FLocalUpdate;
        Data.SparseArrays = SparseArrays;
        Data.FilterItemTypes = ConvertUpdateRecordTypes(FUpdateRecordTypes);
        if (Data is TMemData)
          (Data as TMemData).SetIndexFieldNames(FIndexFieldNames);
        // The store raises these events back into this class; each handler forwards to
        // FDataSetService.FUpdater when one exists.
        Data.OnAppend = DoPerformAppend;
        Data.set_OnDelete(DoPerformDelete);
        Data.set_OnUpdate(DoPerformUpdate);
        Data.set_OnApplyRecord(DoApplyRecord);
        Data.set_OnCacheChanged(DoCacheChanged);
        Data.set_OnCacheApplied(DoCacheApplied);
        Data.set_OnCacheCanceled(DoCacheCanceled);
        // Cached-field and cached-buffer callbacks are wired only when calc fields get their own
        // descriptors in the store.
        if (FCreateCalcFieldDescs)
				{
          Data.set_OnGetCachedFields(DoGetCachedFields);
          Data.set_OnGetCachedBuffer(DoGetCachedBuffer);
				}
			}
      // Runs even when Value is null, in which case it does nothing.
      SetLocalDetailFilter();
    }
    /// <summary>
    /// Metoda GetDataSetServiceClass Delphi
    /// </summary>
    protected internal virtual TDataSetService.DataSetServiceFactory 
    GetDataSetServiceClass()
    {
      // Descendants override this to choose the service factory; CheckDataSetService compares the
      // current service against the type this factory builds.
      TDataSetService.DataSetServiceFactory Result = TDataSetService.DataSetServiceFactory.Instance;
      return Result;
    }
    /// <summary>
    /// Metoda CreateDataSetService Delphi
    /// </summary>
    protected internal void 
    CreateDataSetService()
    {
      // SetDataSetService frees any existing service first; a factory result that is not a
      // TDataSetService becomes null through the as cast.
      SetDataSetService((GetDataSetServiceClass().CreateInstance(this) as TDataSetService));
    }
    /// <summary>
    /// Metoda FreeDataSetService Delphi
    /// </summary>
    protected internal void 
    FreeDataSetService()
    {
      // Clearing the field lets the null checks in the Do* forwarders skip a freed service.
      FDataSetService.Free();
      FDataSetService = null;
    }
    /// <summary>
    /// Metoda SetDataSetService Delphi
    /// </summary>
    protected internal virtual void 
    SetDataSetService(TDataSetService Value)
    {
      // The old service is always freed before the new one is kept.
      FreeDataSetService();
      FDataSetService = Value;
    }
    /// <summary>
    /// Metoda CheckDataSetService Delphi
    /// </summary>
    protected internal void 
    CheckDataSetService()
    {
      // Recreates the service when it is missing or not of the type the current factory builds;
      // IsInstanceOfType returns false for null, so a missing service is created here.
      if (!GetDataSetServiceClass().InstanceType().IsInstanceOfType(FDataSetService))
			{
        FreeDataSetService();
        CreateDataSetService();
			}
    }
    /// <summary>
    /// Metoda OpenCursor Delphi
    /// </summary>
    protected internal override void 
    OpenCursor(bool InfoQuery)
    {
      // AllocRecordBuffer sizes buffers by FRecBufSize, which InternalOpen computes, so these
      // allocations come after the base open.
      base.OpenCursor(InfoQuery);
      // An info query opens only for field information, so no private buffers are made.
      if (!InfoQuery)
			{
        // Buffers left from an earlier open are released before new ones are taken, so reopening
        // does not keep the old memory.
        if (FOldRecBuf!=IntPtr.Zero)
				{
          FreeRecordBuffer(ref FOldRecBuf);
          FOldRecBuf = IntPtr.Zero;
				}
        // FOldRecBuf receives the store's old record in GetOldRecord; the two range buffers hold
        // the SetRange bounds.
        FOldRecBuf = AllocRecordBuffer();
        if (FRangeStartBuffer!=IntPtr.Zero)
				{
          FreeRecordBuffer(ref FRangeStartBuffer);
          FRangeStartBuffer = IntPtr.Zero;
				}
        FRangeStartBuffer = AllocRecordBuffer();
        if (FRangeEndBuffer!=IntPtr.Zero)
				{
          FreeRecordBuffer(ref FRangeEndBuffer);
          FRangeEndBuffer = IntPtr.Zero;
				}
        FRangeEndBuffer = AllocRecordBuffer();
			}
    }
    /// <summary>
    /// Metoda CloseCursor Delphi
    /// </summary>
    protected internal override void 
    CloseCursor()
    {
      // The timer is stopped first so a pending detail refresh cannot fire on a closing data set.
      if (FDetailRefreshTimer!=null)
        FDetailRefreshTimer.Enabled = false;
      if (Data!=null)
			{
        // A record being inserted or edited at close may still own complex field objects; they are
        // released here before the base close.
        if (Data.HasComplexFields)
				{
          IntPtr Buffer = IntPtr.Zero;
          int tmp;
          PRecInfo RecInfo;
          // The insert branch passes true as the second argument of FreeComplexFields and the edit
          // branch passes false, as InternalCancel and InternalEdit do for their cases.
          if (FInInserting)
					{
            Buffer = ActiveBuffer();
            tmp = FRecInfoOfs;
            PRecInfo tmp_1;
            IntPtr tmp_2 = Buffer;
            IntPtr tmp_3 = IntPtr.Zero;
            if (System.IntPtr.Size == 4)
              tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
            else
              tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
            tmp_1 = (PRecInfo)(tmp_3);
            RecInfo = tmp_1;
            // Only a buffer whose TRecInfo flag marks owned references is freed; clearing the flag
            // stops FreeRecordBuffer from freeing them again later.
            if (RecInfo.RefComplexFields)
						{
              Data.FreeComplexFields(Buffer, true);
              RecInfo.RefComplexFields = false;
              FInInserting = false;
						}
					}
          if (FInEditing)
					{
            Buffer = ActiveBuffer();
            tmp = FRecInfoOfs;
            PRecInfo tmp_1;
            IntPtr tmp_2 = Buffer;
            IntPtr tmp_3 = IntPtr.Zero;
            if (System.IntPtr.Size == 4)
              tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
            else
              tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
            tmp_1 = (PRecInfo)(tmp_3);
            RecInfo = tmp_1;
            if (RecInfo.RefComplexFields)
						{
              Data.FreeComplexFields(Buffer, false);
              RecInfo.RefComplexFields = false;
              FInEditing = false;
						}
					}
          // These frees run after the flag-guarded frees above, only when those released nothing
          // for a record being inserted or edited at close.
          if (FInInserting)
            Data.FreeComplexFields(ActiveBuffer(), true);
          if (FInEditing)
            Data.FreeComplexFields(ActiveBuffer(), false);
          // Both flags are cleared whatever the branches above did.
          FInInserting = false;
          FInEditing = false;
				}
        // The private buffers are released only while Data exists, because FreeRecordBuffer
        // reaches the store through FreeRefComplexFields.
        if (FOldRecBuf!=IntPtr.Zero)
				{
          FreeRecordBuffer(ref FOldRecBuf);
          FOldRecBuf = IntPtr.Zero;
				}
        if (FRangeStartBuffer!=IntPtr.Zero)
				{
          FreeRecordBuffer(ref FRangeStartBuffer);
          FRangeStartBuffer = IntPtr.Zero;
				}
        if (FRangeEndBuffer!=IntPtr.Zero)
				{
          FreeRecordBuffer(ref FRangeEndBuffer);
          FRangeEndBuffer = IntPtr.Zero;
				}
			}
      // FParentDataSet is cleared even if the base close throws, so ParentScrolled does nothing on
      // a closed data set.
      try
			{
        base.CloseCursor();
			}
      finally
			{
        FParentDataSet = null;
			}
    }
    /// <summary>
    /// Metoda InternalOpen Delphi
    /// </summary>
    protected internal override unsafe void 
    InternalOpen()
    {
      // The store must exist; the constructor creates it through CreateIRecordSet.
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 1166);
      // The store opens first, the service pre-initialises, and only then are field defs built
      // from Data.Fields.
      Data.Open();
      if (FDataSetService!=null)
        FDataSetService.PreInitCursor();
      CreateFieldDefs();
      // With persistent fields only string data fields are revisited: each is checked for
      // compatibility and given the size the store reports now.
      bool tmp = DefaultFields;
      if (tmp)
        CreateFields();
      else
			{
        int n = 0;
        int t = FieldDefs.Count-1;
        int i = n;
        if (t>=i)
				{
          t++;
          do
				  {
            TField Field;
            if (FieldDefs[i].DataType==TFieldType.ftString)
				    {
              Field = FindField(FieldDefs[i].Name);
              if (Field!=null && Field.FieldKind==TFieldKind.fkData)
					    {
                CheckFieldCompatibility(Field, FieldDefs[i]);
                Field.Size = FieldDefs[i].Size;
					    }
				    }
            i++;
				  } while (i!=t);
				}
      }
      // With FNumberRange on and a service present, SetNumberRange is applied to every field def.
      if (FNumberRange && FDataSetService!=null)
			{
        int n = 0;
        int t = FieldDefs.Count-1;
        int i = n;
        if (t>=i)
				{
          t++;
          do
				  {
            FDataSetService.SetNumberRange(FieldDefs[i]);
            i++;
				  } while (i!=t);
				}
			}
      BindFields(true);
      // When the last descriptor is of kind fdkCached, which DoGetCachedFields appends after the
      // data fields, the store's cached buffer is refreshed with both item arguments null.
      if ((Data is TMemData) && Data.Fields.Count>0 && Data.Fields[Data.Fields.Count-1].FieldDescKind==TFieldDescKind.fdkCached)
        (Data as TMemData).UpdateCachedBuffer((PItemHeader)IntPtr.Zero, (PItemHeader)IntPtr.Zero);
      // In object view, object fields are given the type names of their descriptors, recursively.
      if (ObjectView)
        GetObjectTypeNames(Fields);
      // An index set before opening is applied by sorting the freshly loaded items.
      if (Data is TMemData)
			{
        TSortColumn[] tmp_1 = (Data as TMemData).IndexFields;
        if ((tmp_1!=null?tmp_1.Length:0)>0)
          (Data as TMemData).SortItems();
			}
      // BookmarkSize must be set before the offsets below, because FRecBufSize includes it.
      BookmarkSize = sizeof(TRecBookmark);
      // Layout choice: without calc descriptors the calc area is CalcFieldsSize; with cached calc
      // fields it lives inside the store record; otherwise it is CalcRecordSize. Example:
      // RecordSize 100 and CalcFieldsSize 20 give FRecInfoOfs 120.
      if (FCreateCalcFieldDescs==false)
        FRecInfoOfs = Data.RecordSize+CalcFieldsSize;
      else 
        if (FCacheCalcFields)
        FRecInfoOfs = Data.RecordSize;
      else
        FRecInfoOfs = Data.RecordSize+Data.CalcRecordSize;
      // Continuing the example with a TRecInfo of R bytes and a bookmark of B bytes: FBookmarkOfs
      // is 120+R and FRecBufSize is 120+R+B.
      FBookmarkOfs = FRecInfoOfs+sizeof(TRecInfo);
      FRecBufSize = FBookmarkOfs+BookmarkSize;
      // Starts outside cache processing, so GetActiveRecBuf and GetNewRecBuf use the active
      // buffer.
      FInCacheProcessing = false;
      // Filters set while closed are installed now and the store re-evaluates which items are
      // visible.
      if (Filtered)
			{
        ActivateFilters();
        Data.FilterUpdated();
			}
      // Link buffers are rebuilt only when the master is already open and the link is complete;
      // otherwise MasterRecordChanged builds them later.
      if (IsMasterDatasetActive()&&UseLocalMasterDetailFilter())
			{
        MDLinksRefreshed();
        Data.FilterUpdated();
			}
    }
    /// <summary>
    /// Metoda InternalClose Delphi
    /// </summary>
    protected internal override void 
    InternalClose()
    {
      // DestroyFields runs only for default fields; persistent fields survive the close.
      try
			{
        if (Data!=null)
				{
          BindFields(false);
          if (DefaultFields)
            DestroyFields();
          Data.Close();
				}
			}
      finally
			{
        // The finally block runs even if the store's close throws. Link buffers marked
        // NativeBuffer are skipped; the others are released with FreeHGlobal.
        int n = 0;
        int t = (FLocalMDLinks!=null?FLocalMDLinks.Length:0)-1;
        int i = n;
        if (t>=i)
				{
          t++;
          do
				  {
            if (!FLocalMDLinks[i].NativeBuffer)
					    Marshal.FreeHGlobal(FLocalMDLinks[i].Buffer);
            i++;
				  } while (i!=t);
				}
        // Replaced by an empty array rather than null, so later Length reads give 0.
        FLocalMDLinks = new TLocalMDLink[0];
			}
    }
    /// <summary>
    /// Metoda IsCursorOpen Delphi
    /// </summary>
    protected internal override bool 
    IsCursorOpen()
    {
      bool Result = false;
      // The open state comes from the store; without a store the cursor counts as closed.
      if (Data!=null)
        Result = Data.Active;
      else
        Result = false;
      return Result;
    }
    /// <summary>
    /// Metoda DataReopen Delphi
    /// </summary>
    protected internal virtual void 
    DataReopen()
    {
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 1366);
      // Virtual hook used by InternalRefresh, so descendants can reopen the store their own way.
      Data.Reopen();
    }
    /// <summary>
    /// Metoda InternalRefresh Delphi
    /// </summary>
    protected internal override void 
    InternalRefresh()
    {
      // Buffers drop their complex field references before the store reopens, then the index order
      // is reapplied as in InternalOpen.
      FreeRefBuffers();
      DataReopen();
      if (Data is TMemData)
			{
        TSortColumn[] tmp_1 = (Data as TMemData).IndexFields;
        if ((tmp_1!=null?tmp_1.Length:0)>0)
          (Data as TMemData).SortItems();
			}
    }
    /// <summary>
    /// Metoda DoAfterOpen Delphi
    /// </summary>
    protected internal override void 
    DoAfterOpen()
    {
      TDataSet ds;
      // After the AfterOpen event, an extra data-set-change event is sent when the unit-wide
      // SendDataSetChangeEventAfterOpen flag is on.
      base.DoAfterOpen();
      if (Devart.Dac.Units.MemDS.SendDataSetChangeEventAfterOpen)
        DataEvent(TDataEvent.deDataSetChange, 0);
      // Each active nested data set receives deParentScroll; for a TMemDataSet this runs
      // ParentScrolled so it settles on rows for the parent's current record.
      int n = 0;
      int t = NestedDataSets.Count-1;
      int i = n;
      if (t>=i)
			{
        t++;
        do
				{
          ds = (NestedDataSets.get_Items(i) as TDataSet);
          if (ds.Active)
            ds.DataEvent(TDataEvent.deParentScroll, null);
          i++;
				} while (i!=t);
			}
    }
    /// <summary>
    /// Metoda GetFieldTypeMapClass Delphi
    /// </summary>
    protected internal virtual TFieldTypeMap.FieldTypeMapFactory 
    GetFieldTypeMapClass()
    {
      // Factory that maps store type codes to TFieldType and back; descendants override it to
      // change the mapping.
      TFieldTypeMap.FieldTypeMapFactory Result = TFieldTypeMap.FieldTypeMapFactory.Instance;
      return Result;
    }
    /// <summary>
    /// Metoda InternalInitFieldDefs Delphi
    /// </summary>
    protected internal override void 
    InternalInitFieldDefs()
    {
      int i;
      int c;
      bool f;
      String[] ExplFieldName = default(String[]);
      // Field defs are refreshed here only while the store is closed; an open store leaves them
      // untouched.
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 1446);
      if (Data.Active==false)
			{
        c = Data.Fields.Count;
        int tmp;
        // Field names are captured only when FieldDefs are already updated. A count or name
        // change after ExplicitInitFields marks them stale.
        tmp = Convert.ToInt32((FieldDefs!=null && FieldDefs.Updated)?true:false);
        f = (tmp!=0);
        if (f)
				{
          ExplFieldName = new String[c];
          int n = c-1;
          int s = 0;
          i = s;
          if (n>=i)
					{
            n++;
            do
					  {
              ExplFieldName[i] = Data.Fields[i].Name;
              i++;
					  } while (i!=n);
					}
				}
        Data.ExplicitInitFields();
        // Example: 3 descriptors before and 4 after clear Updated; the same count with the name at
        // index 0 changed clears it too; otherwise Updated stays and CreateFieldDefs may skip the
        // rebuild.
        if (c!=Data.Fields.Count)
          FieldDefs.Updated = false;
        else 
          if (f)
				{
          int n = 0;
          int t = c-1;
          int i_1 = n;
          if (t>=i_1)
					{
            t++;
            do
					  {
              if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ExplFieldName[i_1] ,Data.Fields[i_1].Name)!=0)
						  {
                FieldDefs.Updated = false;
                // The first mismatch is enough, so the scan stops there.
                break;
						  }
              i_1++;
					  } while (i_1!=t);
					}
				}
        // As in InternalOpen, the service pre-initialises before the defs are built.
        if (FDataSetService!=null)
          FDataSetService.PreInitCursor();
        CreateFieldDefs();
			}
    }
    /// <summary>
    /// Metoda NeedCreateFieldDefs Delphi
    /// </summary>
    protected internal virtual bool 
    NeedCreateFieldDefs()
    {
      bool Result = false;
      int tmp;
      // Rebuilding is needed when the defs are stale or the store says its field list depends on
      // parameters; only up-to-date defs with a parameter-independent list skip it.
      tmp = Convert.ToInt32((FieldDefs.Updated==true && !(Data.FieldListDependsOnParams()))?false:true);
      Result = (tmp!=0);
      return Result;
    }
    /// <summary>
    /// Metoda CreateFieldDef Delphi
    /// </summary>
    protected internal virtual TFieldDef 
    CreateFieldDef(TFieldDesc FieldDesc)
    {
      TFieldDef Result = (TFieldDef)(null);
      TFieldType FieldType = (TFieldType)(TFieldType.ftUnknown);
      int FieldSize;
      int FieldLength;
      int FieldScale;
      // GetFieldType also returns size, length and scale derived from the descriptor.
      FieldType = GetFieldType(FieldDesc, out FieldSize, out FieldLength, out FieldScale);
      // A descriptor whose type maps to ftUnknown raises the data-type-not-supported error instead
      // of getting a def.
      if (FieldType!=TFieldType.ftUnknown)
			{
        // Required is set only for a required descriptor while LocalConstraints is on, which the
        // constructor makes the default.
        bool tmp = (bool)(FieldDesc.Required && FLocalConstraints);
        // The name is made unique at top level, so a second ID column becomes ID_1; the store's
        // FieldNo is kept so GetFieldDesc(FieldNo) finds the descriptor again.
        Result = new TFieldDef(FieldDefs, GetUniqueFieldDefName("", FieldDesc.Name, 0), FieldType, FieldSize, tmp, (int)(FieldDesc.FieldNo));
        if (FieldDesc.ReadOnly)
          Result.Attributes = Result.Attributes|TFieldAttributes.faReadonly;
        // Object and array types get their child defs built recursively.
        if (FieldType==TFieldType.ftADT || FieldType==TFieldType.ftArray)
			  {
          CreateObjectFieldDefs(FieldDesc.ObjectType, Result);
			  }
        else 
          if ((TFieldType.ftSmallint<=FieldType && FieldType<=TFieldType.ftWord)||FieldType==TFieldType.ftFloat||FieldType==TFieldType.ftLargeint)
			  {
          Result.Precision = FieldLength;
			  }
        else 
          if (FieldType==TFieldType.ftBCD||FieldType==TFieldType.ftFMTBcd)
			  {
          Result.Precision = FieldLength;
          Result.Size = FieldScale;
			  }
        // Hidden and fixed descriptors carry their flags over as field def attributes.
        if (FieldDesc.Hidden)
          Result.Attributes = Result.Attributes|TFieldAttributes.faHiddenCol;
        if (FieldDesc.Fixed)
          Result.Attributes = Result.Attributes|TFieldAttributes.faFixed;
			}
      else
        Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts),"Devart.Dac.DAConsts:SDataTypeNotSupported"), this);
      return Result;
    }
    /// <summary>
    /// Metoda CreateFieldDefs Delphi
    /// </summary>
    protected internal virtual void 
    CreateFieldDefs()
    {
      TFieldDesc FieldDesc;
      int e;
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 1645);
      // Nothing happens when NeedCreateFieldDefs says the current defs can be kept.
      if (this.NeedCreateFieldDefs())
			{
        // BeginUpdate and EndUpdate bracket the clear and refill in try/finally, so updates are
        // resumed even if a def fails.
        FieldDefs.BeginUpdate();
        // GetMaxFieldCount caps the scan: the loop breaks after handling the descriptor at index
        // e, so e = 2 handles indexes 0, 1 and 2, while the default int.MaxValue never stops it.
        e = GetMaxFieldCount();
        try
				{
          FieldDefs.Clear();
          int n = 0;
          int t_1 = Data.Fields.Count-1;
          int i_1 = n;
          if (t_1>=i_1)
					{
            t_1++;
            do
					  {
              FieldDesc = Data.Fields[i_1];
              // Only visible data descriptors make defs; calculated and cached ones are skipped. A
              // child becomes a top-level def only when its parent object is hidden, otherwise it
              // comes in through CreateObjectFieldDefs of the parent.
              if (FieldDesc.HiddenObject==false && FieldDesc.FieldDescKind==TFieldDescKind.fdkData)
						  {
                if (!FieldDesc.HasParent() || FieldDesc.ParentField.HiddenObject)
							    CreateFieldDef(FieldDesc);
						  }
              if (i_1==e)
						    break;
              i_1++;
					  } while (i_1!=t_1);
					}
				}
        finally
				{
          FieldDefs.EndUpdate();
				}
        UpdateFieldDefList();
        // An empty store leaves Updated false, so the next call rebuilds again.
        FieldDefs.Updated = (Data.Fields.Count==0)?false:true;
			}
    }
    /// <summary>
    /// Metoda UpdateFieldDefList Delphi
    /// </summary>
    protected internal void 
    UpdateFieldDefList()
    {
      // When a descendant asks for it, array defs are shown to FieldDefList.Update as unnamed ADTs
      // and turned back into arrays afterwards.
      if (this.NeedComplexUpdateFieldDefList())
        ConvertArrayDefsToADT(FieldDefs);
      FieldDefList.Update();
      if (this.NeedComplexUpdateFieldDefList())
        RestoreArrayDefs(FieldDefs);
    }
    /// <summary>
    /// Metoda NeedComplexUpdateFieldDefList Delphi
    /// </summary>
    protected internal virtual bool 
    NeedComplexUpdateFieldDefList()
    {
      // Default false; descendants return true to switch on the array-to-ADT pass and bracketed
      // element names.
      bool Result = false;
      return Result;
    }
    /// <summary>
    /// Metoda ClearCalcFields Delphi
    /// </summary>
    protected internal override void 
    ClearCalcFields(IntPtr Buffer)
    {
      TFieldDesc FieldDesc;
      // With calc descriptors, every non-data descriptor is set null in the buffer. Without them,
      // the CalcFieldsSize bytes after RecordSize are zeroed, which clears the flag byte that
      // starts each calc slot in SetFieldData.
      if (FCreateCalcFieldDescs)
			{
        int n = 0;
        int t_1 = Data.Fields.Count-1;
        int i_1 = n;
        if (t_1>=i_1)
				{
          t_1++;
          do
				  {
            FieldDesc = Data.Fields[i_1];
            if (FieldDesc.FieldDescKind!=TFieldDescKind.fdkData)
						  Data.SetNull(FieldDesc, Buffer, true);
            i_1++;
				  } while (i_1!=t_1);
				}
			}
      else
        MemUtils.FillChar((IntPtr)(Buffer.ToInt64()+RecordSize), CalcFieldsSize, 0);
    }
    /// <summary>
    /// Metoda GetObjectFieldDefName Delphi
    /// </summary>
    protected internal virtual String 
    GetObjectFieldDefName(TFieldDef Parent, int Index, TObjectType ObjType)
    {
      String Result = (String)(null);
      TFieldDef def;
      // With complex list handling and object type code 17, the name joins ancestors up to the
      // nearest array def: parent ITEMS under ADT ORDER with no array above gives ORDER.ITEMS[2]
      // for index 2; otherwise the name is just the index, 2.
      if (NeedComplexUpdateFieldDefList() && ObjType.DataType==17)
			{
        Result = Parent.Name;
        def = Parent.ParentDef;
        while (def!=null && def.DataType!=TFieldType.ftArray)
				{
          Result = def.Name+"."+Result;
          def = def.ParentDef;
				}
        Result = Result+"["+Borland.Vcl.Units.SysUtils.IntToStr(Index)+"]";
			}
      else 
        Result = Borland.Vcl.Units.SysUtils.IntToStr(Index);
      return Result;
    }
    /// <summary>
    /// Metoda GetFielDefSize Delphi
    /// </summary>
    protected internal virtual int 
    GetFielDefSize(TFieldType FieldType, int FieldLength)
    {
      int Result = (int)(0);
      // String, wide string and GUID sizes are the length with a minimum of 1; bytes types take
      // the length as given, so 0 stays 0; every other type gets size 0.
      if (FieldType==TFieldType.ftString)
			{
        Result = FieldLength;
        if (Result==0)
          Result = 1;
			}
      else 
        if (FieldType==TFieldType.ftBytes || FieldType==TFieldType.ftVarBytes)
			{
        Result = FieldLength;
			}
      else 
        if (FieldType==TFieldType.ftWideString || FieldType==TFieldType.ftGuid)
			{
        Result = FieldLength;
        if (Result==0)
          Result = 1;
			}
      return Result;
    }
    /// <summary>
    /// Metoda GetObjectTypeNames Delphi
    /// </summary>
    protected internal void 
    GetObjectTypeNames(TFields Fields)
    {
      int i;
      TObjectField ObjField;
      TField Field;
      // Visits every field; each object field takes its descriptor's object type name, and the
      // children of ADT and array fields are visited too.
      int c = Fields.Count-1;
      int e = 0;
      i = e;
      if (c>=i)
			{
        c++;
        do
			  {
          Field = Fields[i];
          if (Field is TObjectField)
				  {
            ObjField = (Field as TObjectField);
            ObjField.ObjectType = GetFieldDesc(ObjField).ObjectType.Name;
            if (ObjField.DataType==TFieldType.ftADT || ObjField.DataType==TFieldType.ftArray)
					  {
              // With sparse arrays whose first element is an ADT, the recursion goes into that
              // element's own subfields.
              if (ObjField.DataType==TFieldType.ftArray && SparseArrays && ObjField.Fields[0].DataType==TFieldType.ftADT)
						  {
                GetObjectTypeNames((ObjField.Fields[0] as TObjectField).Fields);
						  }
              else 
                GetObjectTypeNames(ObjField.Fields);
					  }
				  }
          i++;
			  } while (i!=c);
			}
    }
    /// <summary>
    /// Metoda GetFieldType Delphi
    /// </summary>
    protected internal virtual TFieldType 
    GetFieldType(ushort DataType)
    {
      TFieldType Result = (TFieldType)(TFieldType.ftUnknown);
      // Uses the factory from GetFieldTypeMapClass, so descendants change the mapping by
      // overriding that method.
      Result = GetFieldTypeMapClass().GetFieldType(DataType);
      return Result;
    }
    /// <summary>
    /// Metoda GetFieldType Delphi
    /// </summary>
    protected internal virtual TFieldType 
    GetFieldType(TFieldDesc FieldDesc, out int FieldSize, out int FieldLength, out int FieldScale)
    {
      TFieldType Result = (TFieldType)(TFieldType.ftUnknown);
      // FieldSize comes from GetFielDefSize, while FieldLength and FieldScale are the raw
      // descriptor values; a string of length 0 thus gets size 1 but length 0.
      Result = GetFieldType(FieldDesc.DataType);
      FieldSize = GetFielDefSize(Result, FieldDesc.Length);
      FieldLength = FieldDesc.Length;
      FieldScale = FieldDesc.Scale;
      return Result;
    }
    /// <summary>
    /// Metoda InternalDataConvert Delphi
    /// </summary>
    protected internal virtual bool 
    InternalDataConvert(TField Field, IntPtr Source, IntPtr Dest, bool ToNative)
    {
      // Handles BCD, date, time and datetime between the TField buffer and the store layout; other
      // types return false so DataConvert falls back to the base conversion.
      bool Result = false;
      TBcd Num = new TBcd();
      double d;
      TTimeStamp Ts;
      Num.__Initialize__();
      Result = true;
      TFieldType tmp = Field.DataType;
      if (tmp==TFieldType.ftBCD)
			{
        if (ToNative)
				{
          // To native: a 64-bit Currency read from Source becomes a 34-byte BCD with precision 32
          // and the field's Size as decimals. A zero Source is skipped and the result stays true.
          if (Source!=IntPtr.Zero)
          {
            Result = Borland.Vcl.Units.FMTBcd.CurrToBCD((Currency)Marshal.ReadInt64(Source), ref Num, 32, Field.Size);
            Marshal.Copy(TBcd.ToBytes(Num), 0, Dest, 34);
          }
				}
        else 
          Marshal.WriteInt64(Dest, Marshal.ReadInt64(Source));
			}
      else 
        if (tmp==TFieldType.ftDate)
			{
        if (ToNative)
				{
          // Date to native: the TDateTime double becomes a timestamp and only its day count is
          // written as 32 bits.
          Ts = SysUtils.DateTimeToTimeStamp((TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source)));
          Marshal.WriteInt32(Dest, Ts.Date);
				}
        else 
				{
          // Back from native the day count is paired with time 0 and written as a TDateTime
          // double.
          Ts.Time = 0;
          Ts.Date = Marshal.ReadInt32(Source);
          Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)MemUtils.TimeStampToDateTime(Ts)));
				}
			}
      else 
        if (tmp==TFieldType.ftTime)
			{
        if (ToNative)
				{
          // Time keeps only the time part of the timestamp, written as 32 bits.
          Ts = SysUtils.DateTimeToTimeStamp((TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source)));
          Marshal.WriteInt32(Dest, Ts.Time);
				}
        else 
				{
          // Back from native the time is paired with the fixed day 693594 before it becomes a
          // TDateTime.
          Ts.Time = Marshal.ReadInt32(Source);
          Ts.Date = 693594;
          Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)MemUtils.TimeStampToDateTime(Ts)));
				}
			}
      else 
        if (tmp==TFieldType.ftDateTime)
			{
        if (ToNative)
				{
          // DateTime to native is a double holding the milliseconds from TimeStampToMSecs.
          d = (double)(SysUtils.TimeStampToMSecs(SysUtils.DateTimeToTimeStamp((TDateTime)BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source)))));
          Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(d));
				}
        else 
				{
          // Back from native the stored double goes through the helper call and MSecsToTimeStamp
          // to a TDateTime.
          Ts = SysUtils.MSecsToTimeStamp(Borland.Delphi.Units.System.__nc995c433d07adee8dfab3c3e(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source))));
          Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)MemUtils.TimeStampToDateTime(Ts)));
				}
			}
      else 
        Result = false;
      return Result;
    }
    /// <summary>
    /// Metoda SetFieldData Delphi
    /// </summary>
    protected internal override void 
    SetFieldData(TField Field, IntPtr Buffer)
    {
      TFieldDesc FieldDesc;
      IntPtr Offset = IntPtr.Zero;
      IntPtr RecBuf = IntPtr.Zero;
      TDataSetState tmp = State;
      // Writing is allowed only in the edit-like states listed; browse or any other state raises a
      // not-editing error.
      if (!(tmp==TDataSetState.dsEdit || tmp==TDataSetState.dsInsert || tmp==TDataSetState.dsSetKey
          || tmp==TDataSetState.dsCalcFields || tmp==TDataSetState.dsFilter || tmp==TDataSetState.dsNewValue
          || tmp==TDataSetState.dsInternalCalc))
        Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.Units.DBConsts),"Borland.Vcl.DBConsts:SNotEditing"), null);
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2087);
      // RecBuf follows the state: the active record in edit or insert, the range buffer in
      // dsSetKey, the filter buffer in dsFilter and CalcBuffer in dsCalcFields.
      this.GetActiveRecBuf(out RecBuf);
      // A positive FieldNo marks a store-backed field; calculated and lookup fields are handled in
      // the branches below.
      if (Field.FieldNo>0)
			{
        // A store-backed field cannot be written while calc fields are being computed.
        if (State==TDataSetState.dsCalcFields)
          Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.Units.DBConsts),"Borland.Vcl.DBConsts:SNotEditing"), null);
        // Read-only fields may still be written in dsSetKey and dsFilter and while
        // SetDefaultExpressionValues runs; otherwise an error naming the field is raised.
        if (Field.ReadOnly)
				{
          switch (State)
					{
            case TDataSetState.dsSetKey:
						case TDataSetState.dsFilter:
						  break;
            default:
							if (!FInSettingDefaultExpressionValues)
                Borland.Vcl.Units.Db.DatabaseErrorFmt(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.Units.DBConsts),"Borland.Vcl.DBConsts:SFieldReadOnly"), new Object[] { (Object)(Field.DisplayName) }, null);
              break;
          }
				}
        // Validate runs the field's checks against the new value before it reaches the buffer, so
        // a rejected value leaves the record unchanged.
        Field.Validate(Buffer);
        // Internal-calc fields with a FieldNo are validated but not stored here.
        if (Field.FieldKind!=TFieldKind.fkInternalCalc)
			  {
          FieldDesc = GetFieldDesc(Field.FieldNo);
          Data.PutField(FieldDesc, RecBuf, Buffer, true, false);
			  }
			}
      else 
        if (FCreateCalcFieldDescs)
			{
        // Calc fields with descriptors are found through FCalcFieldsMapping, filled by
        // DoGetCachedFields; without a match the FieldNo lookup is used instead.
        FieldDesc = null;
        int tmp_2 = 0;
        int t = (FCalcFieldsMapping!=null?FCalcFieldsMapping.Length:0)-1;
        int i_1 = tmp_2;
        if (t>=i_1)
				{
          t++;
          do
				  {
            if (System.Object.Equals((Object)(FCalcFieldsMapping[i_1].Field), (Object)(Field)))
						{
              FieldDesc = FCalcFieldsMapping[i_1].FieldDesc;
              break;
						}
            i_1++;
				  } while (i_1!=t);
				}
        if (FieldDesc!=null)
          Data.PutField(FieldDesc, RecBuf, Buffer, true, false);
        else
			  {
          FieldDesc = GetFieldDesc(Field.FieldNo);
          Data.PutField(FieldDesc, RecBuf, Buffer, true, false);
			  }
			}
      else 
			{
        // Without descriptors each calc slot sits at RecordSize + Field.Offset: one flag byte, 1
        // for a value and 0 for null, then DataSize value bytes. Example: RecordSize 100, Offset
        // 8, DataSize 4 put the flag at 108 and the value at 109 to 112.
        int tmp_3;
        IntPtr tmp_4 = RecBuf;
        tmp_3 = RecordSize+Field.Offset;
        IntPtr tmp_6 = IntPtr.Zero;
        if (System.IntPtr.Size == 4)
          tmp_6 = (IntPtr)(tmp_4.ToInt32() + tmp_3);
        else
          tmp_6 = (IntPtr)(tmp_4.ToInt64() + tmp_3);
        Offset = tmp_6;
        Marshal.WriteByte(Offset, (byte)(Buffer!=IntPtr.Zero?1:0));
        if (Buffer!=IntPtr.Zero)
				{
          int tmp_7;
          IntPtr tmp_8 = Offset;
          tmp_7 = (int)1;
          IntPtr tmp_10 = IntPtr.Zero;
          if (System.IntPtr.Size == 4)
            tmp_10 = (IntPtr)(tmp_8.ToInt32() + tmp_7);
          else
            tmp_10 = (IntPtr)(tmp_8.ToInt64() + tmp_7);
          // A null value writes only the flag byte and leaves the old value bytes in place.
          MemUtils.CopyBuffer(Buffer, tmp_10, Field.DataSize);
				}
			}
      // A field-change event is sent except in the calc, filter and new-value states.
      tmp = State;
      if (!(tmp==TDataSetState.dsCalcFields || tmp==TDataSetState.dsFilter || tmp==TDataSetState.dsNewValue))
        DataEvent(TDataEvent.deFieldChange, Field);
    }
    /// <summary>
    /// Metoda SetFieldData Delphi
    /// </summary>
    protected internal override void 
    SetFieldData(TField Field, IntPtr Buffer, bool NativeFormat)
    {
      // Wide strings are always written in native format, and BCD fields go straight to the
      // two-argument SetFieldData without base conversion; other fields follow the caller's
      // NativeFormat.
      if (Field is TWideStringField)
        base.SetFieldData(Field, Buffer, true);
      else 
        if (Field is TBCDField)
        SetFieldData(Field, Buffer);
      else
        base.SetFieldData(Field, Buffer, NativeFormat);
    }
    /// <summary>
    /// Metoda DataConvert Delphi
    /// </summary>
    protected internal override void 
    DataConvert(TField Field, IntPtr Source, IntPtr Dest, bool ToNative)
    {
      // The base conversion runs only for types InternalDataConvert does not handle.
      if (!InternalDataConvert(Field, Source, Dest, ToNative))
        base.DataConvert(Field, Source, Dest, ToNative);
    }
    /// <summary>
    /// Getter for SparseArrays. Metoda GetSparseArrays Delphi
    /// </summary>
    protected internal bool 
    GetSparseArrays()
    {
      bool Result = false;
      Result = base.SparseArrays;
      return Result;
    }
    /// <summary>
    /// Setter for SparseArrays. Metoda SetSparseArrays Delphi
    /// </summary>
    protected internal void 
    SetSparseArrays(bool Value)
    {
      // Changing the flag unprepares and so closes the data set, and marks the defs stale, because
      // CreateObjectFieldDefs makes one child per array when it is on.
      if (SparseArrays!=Value)
			{
        UnPrepare();
        base.SparseArrays = Value;
        if (Data!=null)
          Data.SparseArrays = Value;
			}
    }
    /// <summary>
    /// Metoda CheckFieldCompatibility Delphi
    /// </summary>
    protected internal override void 
    CheckFieldCompatibility(TField Field, TFieldDef FieldDef)
    {
      base.CheckFieldCompatibility(Field, FieldDef);
    }
    /// <summary>
    /// Metoda GetFieldClass Delphi
    /// </summary>
    protected internal override TField.aft 
    GetFieldClass(TFieldType FieldType)
    {
      TField.aft Result = null;
      // The one-argument form passes data type 0 to the two-argument overload.
      Result = GetFieldClass(FieldType, (ushort)(0));
      return Result;
    }
    /// <summary>
    /// Metoda GetFieldClass Delphi
    /// </summary>
    protected internal virtual TField.aft 
    GetFieldClass(TFieldType FieldType, ushort DataType)
    {
      TField.aft Result = null;
      // The service picks the field class, so it is created here on demand.
      CheckDataSetService();
      Result = FDataSetService.GetFieldClass(FieldType, DataType);
      return Result;
    }
    /// <summary>
    /// Metoda AllocRecordBuffer Delphi
    /// </summary>
    protected internal override IntPtr 
    AllocRecordBuffer()
    {
      IntPtr Result = (IntPtr)(IntPtr.Zero);
      int tmp;
      // Allocates FRecBufSize unmanaged bytes and clears only the reference flag in TRecInfo, so
      // FreeRefComplexFields does nothing for a fresh buffer.
      Result = Marshal.AllocHGlobal(FRecBufSize);
      tmp = FRecInfoOfs;
      PRecInfo tmp_1;
      IntPtr tmp_2 = Result;
      IntPtr tmp_3 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
      else
        tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
      tmp_1 = (PRecInfo)(tmp_3);
      tmp_1.RefComplexFields = false;
      return Result;
    }
    /// <summary>
    /// Metoda FreeRecordBuffer Delphi
    /// </summary>
    protected internal override void 
    FreeRecordBuffer(ref IntPtr Buffer)
    {
      // Complex fields referenced by the buffer are released before the memory is returned, and
      // the caller's pointer is set to zero.
      FreeRefComplexFields(Buffer, true);
      Marshal.FreeHGlobal(Buffer);
      Buffer = IntPtr.Zero;
    }
    /// <summary>
    /// Metoda CopyRecordBuffer Delphi
    /// </summary>
    protected internal void 
    CopyRecordBuffer(IntPtr SrcBuffer, IntPtr DstBuffer)
    {
      // The destination's own complex fields are released, raw bytes copied, then new complex
      // field objects are created in the destination and CopyComplexFields fills them from the
      // source; the flag marks the destination as owning them.
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2396);
      Data.FreeComplexFields(DstBuffer, false);
      MemUtils.CopyBuffer(SrcBuffer, DstBuffer, FRecBufSize);
      int tmp;
      tmp = FRecInfoOfs;
      PRecInfo tmp_1;
      IntPtr tmp_2 = DstBuffer;
      IntPtr tmp_3 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
      else
        tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
      tmp_1 = (PRecInfo)(tmp_3);
      tmp_1.RefComplexFields = true;
      Data.CreateComplexFields(DstBuffer, false);
      Data.CopyComplexFields(SrcBuffer, DstBuffer, false);
    }
    /// <summary>
    /// Metoda InitRecord Delphi
    /// </summary>
    protected internal override void 
    InitRecord(IntPtr Buffer)
    {
      int tmp;
      // After the base init the TRecInfo marks a new record: record number -1, status inserted,
      // bookmark flag inserted, so GetRecNo reports -1 during an insert.
      base.InitRecord(Buffer);
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2497);
      tmp = FRecInfoOfs;
      PRecInfo tmp_1;
      IntPtr tmp_2 = Buffer;
      IntPtr tmp_3 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
      else
        tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
      tmp_1 = (PRecInfo)(tmp_3);
      tmp_1.RecordNumber = -1;
      tmp_1.UpdateStatus = TUpdateStatus.usInserted;
      tmp_1.BookmarkFlag = TBookmarkFlag.bfInserted;
      // FOldRecBuf is reinitialised by the store as well.
      Data.InitRecord(FOldRecBuf);
    }
    /// <summary>
    /// Metoda InternalInitRecord Delphi
    /// </summary>
    protected internal override void 
    InternalInitRecord(IntPtr Buffer)
    {
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2475);
      // References the buffer held are dropped first, then the store blanks the record and creates
      // fresh complex field objects if it has any.
      FreeRefComplexFields(Buffer, true);
      Data.InitRecord(Buffer);
      if (Data.HasComplexFields)
        Data.CreateComplexFields(Buffer, true);
    }
    /// <summary>
    /// Metoda GetOldRecord Delphi
    /// </summary>
    protected internal IntPtr 
    GetOldRecord()
    {
      IntPtr Result = (IntPtr)(IntPtr.Zero);
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2561);
      // UpdateCursorPos moves the store to the active record so the old values come from that row;
      // the result is always the shared FOldRecBuf, overwritten on each call.
      UpdateCursorPos();
      Data.GetOldRecord(FOldRecBuf);
      Result = FOldRecBuf;
      return Result;
    }
    /// <summary>
    /// Getter for OldRecBuf. Metoda GetOldRecBuf Delphi
    /// </summary>
    protected internal IntPtr 
    GetOldRecBuf()
    {
      IntPtr Result = (IntPtr)(IntPtr.Zero);
      // Picks the old-values buffer by phase: the deferred-post snapshot after DeferredPost, the
      // cache buffer during ApplyUpdates or CommitUpdates, and otherwise the store's old record.
      if (FInDeferredPost)
        Result = OldDeferredPostBuf;
      else 
        if (FInCacheProcessing)
        Result = OldCacheRecBuf;
      else
        Result = GetOldRecord();
      return Result;
    }
    /// <summary>
    /// Getter for NewRecBuf. Metoda GetNewRecBuf Delphi
    /// </summary>
    protected internal IntPtr 
    GetNewRecBuf()
    {
      IntPtr Result = (IntPtr)(IntPtr.Zero);
      // During cache processing new values come from NewCacheRecBuf; otherwise from the active
      // record.
      if (FInCacheProcessing)
        Result = NewCacheRecBuf;
      else 
        Result = ActiveBuffer();
      return Result;
    }
    /// <summary>
    /// Metoda GetActiveRecBuf Delphi
    /// </summary>
    protected internal bool 
    GetActiveRecBuf(out IntPtr RecBuf)
    {
      bool Result = false;
      // Returns false with RecBuf zero when no buffer applies: an empty block read, an empty or
      // closed browse, or any state not listed.
      switch (State)
			{
        case TDataSetState.dsBlockRead:
				{
          if (IsEmpty())
            RecBuf = IntPtr.Zero;
          else 
            RecBuf = ActiveBuffer();
          break;
        }
				case TDataSetState.dsBrowse:
				{
          // During cache processing browse reads use NewCacheRecBuf, which ApplyUpdates and
          // CommitUpdates hand to the store.
          if (FInCacheProcessing)
            RecBuf = NewCacheRecBuf;
          else 
				  {
            if (IsEmpty()||!(IsCursorOpen()))
              RecBuf = IntPtr.Zero;
            else 
              RecBuf = ActiveBuffer();
				  }
          break;
        }
				case TDataSetState.dsEdit:
				case TDataSetState.dsInsert:
				{
          RecBuf = ActiveBuffer();
          break;
        }
				case TDataSetState.dsCalcFields:
				{
          RecBuf = CalcBuffer;
          break;
        }
				case TDataSetState.dsFilter:
				{
          RecBuf = FFilterBuffer;
          break;
        }
				case TDataSetState.dsNewValue:
				{
          RecBuf = GetNewRecBuf();
          break;
        }
				case TDataSetState.dsOldValue:
				{
          RecBuf = GetOldRecBuf();
          break;
        }
				case TDataSetState.dsSetKey:
				{
          // dsSetKey reads and writes the range bound being edited.
          RecBuf = FRangeCurrentBuffer;
          break;
        }
				default:
				{
          RecBuf = IntPtr.Zero;
          break;
        }
			}
      Result = ((RecBuf!=IntPtr.Zero)?true:false);
      return Result;
    }
    /// <summary>
    /// Metoda GetRecord Delphi
    /// </summary>
    protected internal override TGetResult 
    GetRecord(IntPtr Buffer, TGetMode GetMode, bool DoCheck)
    {
      TGetResult Result = (TGetResult)(TGetResult.grOK);
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2420);
      // The buffer is about to be overwritten, so complex fields it referenced are released first.
      FreeRefComplexFields(Buffer, true);
      // The mode moves the store; the outcome is read afterwards from the store's Bof and Eof, Bof
      // being checked first.
      switch (GetMode)
			{
        case TGetMode.gmCurrent:
				{
          Data.GetRecord(Buffer);
          break;
        }
				case TGetMode.gmNext:
				{
          Data.GetNextRecord(Buffer);
          break;
        }
				case TGetMode.gmPrior:
				{
          Data.GetPriorRecord(Buffer);
          break;
        }
			}
      if (Data.Bof)
        Result = TGetResult.grBOF;
      else 
        if (Data.Eof)
        Result = TGetResult.grEOF;
      else 
			{
        int tmp;
        int tmp_1;
        IntPtr tmp_2;
        IntPtr tmp_3;
        IntPtr tmp_4 = Buffer;
        tmp = FRecInfoOfs;
        IntPtr tmp_6 = IntPtr.Zero;
        if (System.IntPtr.Size == 4)
          tmp_6 = (IntPtr)(tmp_4.ToInt32() + tmp);
        else
          tmp_6 = (IntPtr)(tmp_4.ToInt64() + tmp);
        tmp_3 = tmp_6;
        // TRecInfo is written directly: the 32-bit record number at its start and the update
        // status as 16 bits at byte 4.
        Marshal.WriteInt32(tmp_3, Data.RecordNo);
        Marshal.WriteInt16(tmp_3, 4, (short)(0|(byte)Data.GetUpdateStatus()));
        // With FNeedAddRef, byte 6 of TRecInfo is set to 1 and the store adds references to this
        // record's complex fields; FreeRefComplexFields releases them later.
        if (FNeedAddRef)
				{
          Marshal.WriteByte(tmp_3, 6, (byte)1);
          Data.AddRefComplexFields(Buffer);
				}
        // Calc fields are computed on every fetch unless their values are cached in the store.
        if (FCacheCalcFields == false)
          GetCalcFields(Buffer);
        IntPtr tmp_7 = Buffer;
        tmp_1 = FBookmarkOfs;
        IntPtr tmp_9 = IntPtr.Zero;
        if (System.IntPtr.Size == 4)
          tmp_9 = (IntPtr)(tmp_7.ToInt32() + tmp_1);
        else
          tmp_9 = (IntPtr)(tmp_7.ToInt64() + tmp_1);
        tmp_2 = tmp_9;
        // The store writes its bookmark after TRecInfo, where GetBookmarkData and
        // InternalSetToRecord read it.
        Data.GetBookmark((PRecBookmark)(tmp_2));
        Result = TGetResult.grOK;
			}
      return Result;
    }
    /// <summary>
    /// Metoda BlockReadNext Delphi
    /// </summary>
    protected internal override void 
    BlockReadNext()
    {
      base.BlockReadNext();
    }
    /// <summary>
    /// Setter for BlockReadSize. Metoda SetBlockReadSize Delphi
    /// </summary>
    protected internal override void 
    SetBlockReadSize(int Value)
    {
      if (Value!=BlockReadSize)
			{
        // Values 0 and -1 pass straight through; any other value first moves the store to the
        // active record so block reading starts there.
        if (Value<=0 && Value>=-1)
				{
          base.SetBlockReadSize(Value);
				}
        else 
				{
          UpdateCursorPos();
          base.SetBlockReadSize(Value);
				}
			}
    }
    /// <summary>
    /// Metoda FreeRefBuffers Delphi
    /// </summary>
    protected internal void 
    FreeRefBuffers()
    {
      // With FNeedAddRef, buffers at indexes 0 through BufferCount inclusive are released, then
      // TempBuffer; only buffers flagged in TRecInfo are affected.
      if (FNeedAddRef)
			{
        int n = 0;
        int t = BufferCount;
        int i = n;
        if (t>=i)
				{
          t++;
          do
				  {
            FreeRefComplexFields(this[i], true);
            i++;
				  } while (i!=t);
				}
			}
      FreeRefComplexFields(TempBuffer(), true);
    }
    /// <summary>
    /// Metoda FreeRefComplexFields Delphi
    /// </summary>
    protected internal void 
    FreeRefComplexFields(IntPtr Buffer, [DefaultParameterValue(true)] bool WithBlob)
    {
      int tmp;
      PRecInfo RecInfo;
      // The store must exist, since freeing goes through it.
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 1417);
      tmp = FRecInfoOfs;
      PRecInfo tmp_1;
      IntPtr tmp_2 = Buffer;
      IntPtr tmp_3 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
      else
        tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
      tmp_1 = (PRecInfo)(tmp_3);
      RecInfo = tmp_1;
      // Only a buffer flagged as owning references is freed, and the flag is cleared, so a second
      // call on the same buffer does nothing.
      if (RecInfo.RefComplexFields)
			{
        Data.FreeComplexFields(Buffer, WithBlob);
        RecInfo.RefComplexFields = false;
			}
    }
    /// <summary>
    /// Metoda GetBookmarkData Delphi
    /// </summary>
    protected internal override void 
    GetBookmarkData(IntPtr Buffer, ref IntPtr Bookmark)
    {
      // Copies the BookmarkSize bytes at FBookmarkOfs out of a record buffer; SetBookmarkData
      // copies in the other direction.
      int tmp;
      tmp = FBookmarkOfs;
      IntPtr tmp_1 = Buffer;
      IntPtr tmp_2 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_2 = (IntPtr)(tmp_1.ToInt32() + tmp);
      else
        tmp_2 = (IntPtr)(tmp_1.ToInt64() + tmp);
      MemUtils.CopyBuffer(tmp_2, Bookmark, BookmarkSize);
    }
    /// <summary>
    /// Metoda SetBookmarkData Delphi
    /// </summary>
    protected internal override void 
    SetBookmarkData(IntPtr Buffer, [In] IntPtr Bookmark)
    {
      int tmp;
      tmp = FBookmarkOfs;
      IntPtr tmp_1 = Buffer;
      IntPtr tmp_2 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_2 = (IntPtr)(tmp_1.ToInt32() + tmp);
      else
        tmp_2 = (IntPtr)(tmp_1.ToInt64() + tmp);
      MemUtils.CopyBuffer(Bookmark, tmp_2, BookmarkSize);
    }
    /// <summary>
    /// Metoda InternalGotoBookmark Delphi
    /// </summary>
    protected internal override void 
    InternalGotoBookmark([In] IntPtr Bookmark)
    {
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2689);
      // The store positions itself from the raw bookmark bytes.
      Data.SetToBookmark((PRecBookmark)(Bookmark));
    }
    /// <summary>
    /// Metoda GetBookmarkFlag Delphi
    /// </summary>
    protected internal override TBookmarkFlag 
    GetBookmarkFlag(IntPtr Buffer)
    {
      // The flag is read from TRecInfo, where InitRecord and SetBookmarkFlag write it.
      TBookmarkFlag Result = (TBookmarkFlag)(TBookmarkFlag.bfCurrent);
      int tmp;
      PRecInfo tmp_1;
      tmp = FRecInfoOfs;
      IntPtr tmp_2 = Buffer;
      IntPtr tmp_3 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
      else
        tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
      tmp_1 = (PRecInfo)(tmp_3);
      Result = tmp_1.BookmarkFlag;
      return Result;
    }
    /// <summary>
    /// Metoda SetBookmarkFlag Delphi
    /// </summary>
    protected internal override void 
    SetBookmarkFlag(IntPtr Buffer, TBookmarkFlag Value)
    {
      int tmp;
      PRecInfo tmp_1;
      tmp = FRecInfoOfs;
      IntPtr tmp_2 = Buffer;
      IntPtr tmp_3 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
      else
        tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
      tmp_1 = (PRecInfo)(tmp_3);
      tmp_1.BookmarkFlag = Value;
    }
    /// <summary>
    /// Metoda InternalFirst Delphi
    /// </summary>
    protected internal override void 
    InternalFirst()
    {
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2865);
      // Only the store's cursor moves; the base class loads the buffers.
      Data.SetToBegin();
    }
    /// <summary>
    /// Metoda InternalLast Delphi
    /// </summary>
    protected internal override void 
    InternalLast()
    {
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2871);
      Data.SetToEnd();
    }
    /// <summary>
    /// Metoda InternalSetToRecord Delphi
    /// </summary>
    protected internal override void 
    InternalSetToRecord(IntPtr Buffer)
    {
      // Positions the store at the bookmark kept inside the buffer; when the store asks for it,
      // the record is fetched into the buffer again.
      int tmp;
      tmp = FBookmarkOfs;
      IntPtr tmp_1 = Buffer;
      IntPtr tmp_2 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_2 = (IntPtr)(tmp_1.ToInt32() + tmp);
      else
        tmp_2 = (IntPtr)(tmp_1.ToInt64() + tmp);
      InternalGotoBookmark(tmp_2);
      if (Data.NeedGetRecordAfterGotoBookmark())
        GetRecord(Buffer, TGetMode.gmCurrent, true);
    }
    /// <summary>
    /// Metoda InternalAddRecord Delphi
    /// </summary>
    protected internal override void 
    InternalAddRecord(IntPtr Buffer, bool Append)
    {
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2886);
      // Append adds at the end; otherwise the store inserts at its position.
      if (Append)
        Data.AppendRecord(Buffer);
      else 
        Data.InsertRecord(Buffer);
    }
    /// <summary>
    /// Metoda InternalInsert Delphi
    /// </summary>
    protected internal override void 
    InternalInsert()
    {
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2895);
      // Starting an insert ends any deferred post: the snapshot's complex field references are
      // released and its memory freed.
      FInDeferredPost = false;
      if (OldDeferredPostBuf!=IntPtr.Zero)
			{
        FreeRefComplexFields(OldDeferredPostBuf, false);
        Marshal.FreeHGlobal(OldDeferredPostBuf);
        OldDeferredPostBuf = IntPtr.Zero;
			}
      // FInInserting lets CloseCursor free the new record's complex fields if the data set closes
      // mid-insert.
      FInInserting = true;
    }
    /// <summary>
    /// Metoda InternalDelete Delphi
    /// </summary>
    protected internal override void 
    InternalDelete()
    {
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2922);
      // A read-only data set raises an error before the store is touched.
      if (!(CanModify))
        Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.Units.DBConsts),"Borland.Vcl.DBConsts:SDataSetReadOnly"), this);
      Data.DeleteRecord();
      // A delete ends any insert or edit tracking.
      FInInserting = false;
      FInEditing = false;
    }
    /// <summary>
    /// Metoda InternalEdit Delphi
    /// </summary>
    protected internal override void 
    InternalEdit()
    {
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2907);
      // Starting an edit ends any deferred post in the same way as InternalInsert.
      FInDeferredPost = false;
      if (OldDeferredPostBuf!=IntPtr.Zero)
			{
        FreeRefComplexFields(OldDeferredPostBuf, false);
        Marshal.FreeHGlobal(OldDeferredPostBuf);
        OldDeferredPostBuf = IntPtr.Zero;
			}
      FInEditing = true;
      // Buffer references are dropped before the store's EditRecord works on the active buffer.
      FreeRefComplexFields(ActiveBuffer(), true);
      Data.EditRecord(ActiveBuffer());
    }
    /// <summary>
    /// Metoda InternalPost Delphi
    /// </summary>
    protected internal override void 
    InternalPost()
    {
      TField Value;
      TFieldDesc FieldDesc;
      TBlob Blob;
      // Runs only outside browse.
      if (State!=TDataSetState.dsBrowse)
			{
        base.InternalPost();
        if (Data==null)
          Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2946);
        // Each blob field whose blob can roll back is marked Modified on its TBlobField before the
        // record goes to the store.
        int n = 0;
        int t = FieldCount-1;
        int i_1 = n;
        if (t>=i_1)
			  {
          t++;
          do
				  {
            Value = Fields[i_1];
            FieldDesc = GetFieldDesc(Value);
            if (FieldDesc!=null && FieldDesc.IsBlob)
				    {
              Blob = ((TBlob)(Data.GetObject(FieldDesc, ActiveBuffer())));
              if (Blob.CanRollback() && Value is TBlobField)
                (Value as TBlobField).Modified = true;
				    }
            i_1++;
				  } while (i_1!=t);
			  }
        // dsEdit posts into the existing item; any other state inserts the active buffer as a new
        // item.
        if (State==TDataSetState.dsEdit)
          Data.PostRecord(ActiveBuffer());
        else
          Data.InsertRecord(ActiveBuffer());
        // A completed post ends any deferred post and frees its snapshot.
        FInDeferredPost = false;
        if (OldDeferredPostBuf!=IntPtr.Zero)
			  {
          FreeRefComplexFields(OldDeferredPostBuf, false);
          Marshal.FreeHGlobal(OldDeferredPostBuf);
          OldDeferredPostBuf = IntPtr.Zero;
			  }
        FInInserting = false;
        FInEditing = false;
			}
    }
    /// <summary>
    /// Metoda InternalCancel Delphi
    /// </summary>
    protected internal override void 
    InternalCancel()
    {
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 3009);
      // A cancel ends any deferred post and clears both tracking flags.
      FInDeferredPost = false;
      if (OldDeferredPostBuf!=IntPtr.Zero)
			{
        FreeRefComplexFields(OldDeferredPostBuf, false);
        Marshal.FreeHGlobal(OldDeferredPostBuf);
        OldDeferredPostBuf = IntPtr.Zero;
			}
      FInInserting = false;
      FInEditing = false;
      // An edit is rolled back by the store; a cancelled insert only frees the new record's
      // complex fields.
      if (State==TDataSetState.dsEdit)
			{
        Data.CancelRecord(ActiveBuffer());
			}
      if (State==TDataSetState.dsInsert)
        if (Data.HasComplexFields)
          Data.FreeComplexFields(ActiveBuffer(), true);
    }
    /// <summary>
    /// Metoda InternalDeferredPost Delphi
    /// </summary>
    protected internal virtual void 
    InternalDeferredPost()
    {
      // Sends the active record to the updater without posting it to the store: DoPerformUpdate in
      // edit, DoPerformAppend otherwise.
      if (State==TDataSetState.dsEdit)
        DoPerformUpdate();
      else
        DoPerformAppend();
    }
    /// <summary>
    /// Metoda SetDefaultExpressionValues Delphi
    /// </summary>
    protected internal virtual void 
    SetDefaultExpressionValues()
    {
      // The flag lets SetFieldData accept read-only fields during this pass, and the finally block
      // resets it even if a field throws.
      FInSettingDefaultExpressionValues = true;
      try
			{
        int n = 0;
        int t_1 = FieldCount-1;
        int i_1 = n;
        if (t_1>=i_1)
				{
          t_1++;
          do
				  {
            TField fld = Fields[i_1];
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(fld.DefaultExpression ,"")!=0)
						{
              // Example: a string field with 'abc', quotes included, receives abc after
              // AnsiDequotedStr; an integer field with 10 receives 10.
              String val = fld.DefaultExpression;
              // A server's expression (NULL, CURRENT_USER, CURRENT_TIMESTAMP, 'NOW', a function) is no
              // value: a text field takes a quoted text only, another field what it converts; else it
              // stays null, the INSERT leaves it out and the server's default fills it.
              bool Literal = true;
              // With the unit-wide DefaultExpressionOldBehavior flag on, the raw expression is
              // assigned without quote handling and any conversion error propagates.
              if (!(Devart.Dac.Units.MemDS.DefaultExpressionOldBehavior))
              {
                Literal = val.StartsWith("'") || !(fld is TStringField || fld is TMemoField);
                val = SysUtils.AnsiDequotedStr(val, '\'');
              }
              if (Literal)
                try { fld.AsString = val; }
                catch (FormatException) when (!Devart.Dac.Units.MemDS.DefaultExpressionOldBehavior) { }
						}
            i_1++;
				  } while (i_1!=t_1);
				}
			}
      finally
			{
        FInSettingDefaultExpressionValues = false;
			}
    }
    /// <summary>
    /// Metoda DoOnNewRecord Delphi
    /// </summary>
    protected internal override void 
    DoOnNewRecord()
    {
      // Defaults go in before the OnNewRecord handler, which can overwrite them; if the handler
      // throws, InternalCancel undoes the insert-side state and the exception is rethrown.
      SetDefaultExpressionValues();
      try
			{
        base.DoOnNewRecord();
			}
      catch
			{
        InternalCancel();
        throw;
			}
      // Link fields are then copied from the master's current row, so they win over both defaults
      // and handler values.
      if (DataSource!=null)
			{
        TDataSet MasterDataSet = DataSource.DataSet;
        if (MasterDataSet!=null && MasterDataSet.Active && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FMasterFields ,"")!=0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDetailFields ,"")!=0)
				{
          String MasterName;
          String DetailName;
          int FMasterPos = 1;
          int FDetailPos = 1;
          // Names are taken from both lists in step, first with first, second with second.
          while (true)
					{
            MasterName = Borland.Vcl.Units.Db.ExtractFieldName(FMasterFields, ref FMasterPos);
            DetailName = Borland.Vcl.Units.Db.ExtractFieldName(FDetailFields, ref FDetailPos);
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(MasterName ,"")==0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(DetailName ,"")==0)
              break;
            CopyMasterFieldValue(MasterDataSet, MasterName, DetailName);
					}
				}
			}
    }
    /// <summary>
    /// Metoda DoPerformAppend Delphi
    /// </summary>
    protected internal void 
    DoPerformAppend()
    {
      // Store callbacks land here; without a service or an updater they do nothing.
      if (FDataSetService!=null && FDataSetService.FUpdater!=null)
        FDataSetService.FUpdater.DoPerformAppend();
    }
    /// <summary>
    /// Metoda DoPerformDelete Delphi
    /// </summary>
    protected internal void 
    DoPerformDelete()
    {
      if (FDataSetService!=null && FDataSetService.FUpdater!=null)
        FDataSetService.FUpdater.DoPerformDelete();
    }
    /// <summary>
    /// Metoda DoPerformUpdate Delphi
    /// </summary>
    protected internal void 
    DoPerformUpdate()
    {
      if (FDataSetService!=null && FDataSetService.FUpdater!=null)
        FDataSetService.FUpdater.DoPerformUpdate();
    }
    /// <summary>
    /// Metoda DoApplyRecord Delphi
    /// </summary>
    protected internal void 
    DoApplyRecord(TUpdateRecKind UpdateKind, ref TUpdateRecAction Action, bool LastItem)
    {
      // Action is passed by reference, so the updater's choice goes back to the store.
      if (FDataSetService!=null && FDataSetService.FUpdater!=null)
        FDataSetService.FUpdater.DoApplyRecord(UpdateKind, ref Action, LastItem);
    }

    /// <summary>
    /// Metoda DoCacheChanged Delphi
    /// </summary>
    protected internal void 
    DoCacheChanged()
    {
      // Cache events reach the updater only when service and updater both exist.
      if (FDataSetService!=null && FDataSetService.FUpdater!=null)
        FDataSetService.FUpdater.DoCacheChanged();
    }
    /// <summary>
    /// Metoda DoCacheApplied Delphi
    /// </summary>
    protected internal void 
    DoCacheApplied()
    {
      if (FDataSetService!=null && FDataSetService.FUpdater!=null)
        FDataSetService.FUpdater.DoCacheApplied();
    }
    /// <summary>
    /// Metoda DoCacheCanceled Delphi
    /// </summary>
    protected internal void 
    DoCacheCanceled()
    {
      if (FDataSetService!=null && FDataSetService.FUpdater!=null)
        FDataSetService.FUpdater.DoCacheCanceled();
    }
    /// <summary>
    /// Metoda DoGetCachedFields Delphi
    /// </summary>
    protected internal void 
    DoGetCachedFields()
    {
      TFieldDesc FieldDesc;
      TField Field;
      int n;
      // Adds store descriptors for calculated and lookup fields, but only for persistent fields.
      if (Data!=null)
			{
        n = 0;
        if (!(DefaultFields))
				{
          int tmp_1 = 0;
          int tmp_2 = Fields.Count-1;
          int i_1 = tmp_1;
          if (tmp_2>=i_1)
				  {
            tmp_2++;
            do
					  {
              Field = Fields[i_1];
              switch (Field.FieldKind)
						  {
                case TFieldKind.fkCalculated:
								case TFieldKind.fkLookup:
						    {
                  FieldDesc = Data.CreateFieldDesc();
                  try
							    {
                    FieldDesc.ActualName = Field.FullName;
                    FieldDesc.Name = Field.FullName;
                    // Each descriptor is numbered after the last existing one: with 5 data
                    // descriptors the first calc field becomes FieldNo 6 and the next 7.
                    FieldDesc.FieldNo = (ushort)(Data.Fields.Count+1);
                    FieldDesc.DataType = (ushort)(GetFieldTypeMapClass().GetDataType(Field.DataType));
                    TFieldType tmp_3 = Field.DataType;
                    // Date and time take twice the TField data size; wide strings take (Size+1)*2
                    // bytes, so Size 10 gives 22; other types take DataSize.
                    if (tmp_3==TFieldType.ftDate||tmp_3==TFieldType.ftTime)
						        {
                      FieldDesc.Size = Field.DataSize*2;
						        }
                    else 
                      if (tmp_3==TFieldType.ftWideString)
							  {
                      FieldDesc.Size = ((Field.Size+1)*2);
							  }
                    else
                      FieldDesc.Size = Field.DataSize;
                    FieldDesc.Length = (ushort)(Field.Size);
                    // fdkCached when calc values are cached in the store, fdkCalculated otherwise;
                    // InternalOpen's offsets and GetRecord's per-fetch calc follow the same flag.
                    if (FCacheCalcFields)
							  {
                      FieldDesc.FieldDescKind = TFieldDescKind.fdkCached;
							  }
                    else
							  {
                      FieldDesc.FieldDescKind = TFieldDescKind.fdkCalculated;
							  }
                    Data.Fields.Add(FieldDesc);
                    n++;

                    // The mapping grows by one per field, keeping earlier entries, so SetFieldData
                    // and GetFieldData find the descriptor for a calc TField.
                    TCalcFieldDescMapping[] NewMapping = new TCalcFieldDescMapping[n];
                    if (FCalcFieldsMapping!=null)
                      System.Array.Copy(FCalcFieldsMapping, NewMapping, System.Math.Min(FCalcFieldsMapping.Length, n));
                    FCalcFieldsMapping = NewMapping;
                    FCalcFieldsMapping[n-1].Field = Field;
                    FCalcFieldsMapping[n-1].FieldDesc = FieldDesc;
							    }
                  catch
							    {
                    // On any failure the new descriptor is freed and the exception rethrown.
                    FieldDesc.Free();
                    throw;
							    }
                  break;
                }
						  }
              i_1++;
					  } while (i_1!=tmp_2);
					}
				}
			}
    }
    /// <summary>
    /// Metoda DoGetCachedBuffer Delphi
    /// </summary>
    protected internal unsafe void 
    DoGetCachedBuffer(IntPtr Buffer, [Optional] IntPtr Source)
    {
      IntPtr Recbuf = IntPtr.Zero;
      // Computes calc values for one item: the record bytes go into a scratch buffer shaped like a
      // record buffer, GetCalcFields fills its calc area, and record plus calc area are copied
      // back into Buffer.
      if (CalcFieldsSize > 0)
			{
        if (Data==null)
          Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 3253);
        Recbuf = Marshal.AllocHGlobal(Data.RecordSize+Data.CalcRecordSize+sizeof(TRecInfo)+BookmarkSize);
        try
				{
          // Source, when given, supplies the record bytes instead of Buffer.
          if (Source == IntPtr.Zero)
            MemUtils.CopyBuffer(Buffer, Recbuf, Data.RecordSize);
          else 
            MemUtils.CopyBuffer(Source, Recbuf, Data.RecordSize);
          GetCalcFields(Recbuf);
          MemUtils.CopyBuffer(Recbuf, Buffer, Data.RecordSize+Data.CalcRecordSize);
				}
        finally
				{
          // The scratch buffer is freed even if a calc handler throws.
          Marshal.FreeHGlobal(Recbuf);
				}
			}
    }

    #endregion Override Members

    /// <summary>
    /// Metoda ActivateFilters Delphi
    /// </summary>
    protected internal virtual void 
    ActivateFilters()
    {
      if (Data!=null)
			{
        // Starts from a cleared state, then installs the OnFilterRecord callback and the filter
        // text when present, plus both option flags; Filtered itself is not checked here.
        DeactivateFilters();
        if (get_OnFilterRecord()!=null)
          Data.set_FilterFunc(RecordFilter);
        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(SysUtils.Trim(Filter) ,"")!=0)
          Data.FilterText = Filter;
        Data.FilterCaseInsensitive = ((FilterOptions&TFilterOptions.foCaseInsensitive)!=0)?true:false;
        Data.FilterNoPartialCompare = ((FilterOptions&TFilterOptions.foNoPartialCompare)!=0)?true:false;
			}
    }
    /// <summary>
    /// Metoda DeactivateFilters Delphi
    /// </summary>
    protected internal virtual void 
    DeactivateFilters()
    {
      if (Data!=null)
			{
        // Removes the callback and the text but leaves the option flags alone.
        Data.set_FilterFunc(null);
        Data.FilterText = "";
			}
    }
    /// <summary>
    /// Metoda RecordFilter Delphi
    /// </summary>
    protected internal bool 
    RecordFilter(IntPtr RecBuf)
    {
      bool Result = false;
      bool res = default(bool);
      // In dsFilter with FFilterBuffer set to the candidate, field reads inside OnFilterRecord see
      // that item.
      TDataSetState SaveState = SetTempState(TDataSetState.dsFilter);
      FFilterBuffer = RecBuf;
      try
			{
        // Items are accepted by default; a handler that sets res false before throwing still
        // rejects the item.
        res = true;
        get_OnFilterRecord()(this, ref res);
			}
      catch (System.Exception E)
			{
        // The caught exception, unwrapped from RuntimeWrappedException, is kept in the unit field
        // while InternalHandleException reports it, then the field is reset to null.
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
        InternalHandleException();
        Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
			}
      // The state is restored after any handler error has been reported.
      RestoreState(SaveState);
      Result = res;
      return Result;
    }
    /// <summary>
    /// Metoda SetFilterData Delphi
    /// </summary>
    protected internal void 
    SetFilterData([In] String Text, TFilterOptions Options)
    {
      // On an open data set, edits are settled and the store synced first, since the cursor may
      // move to the first record below.
      if (Active)
			{
        CheckBrowseMode();
        UpdateCursorPos();
			}
      if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Text ,Filter)!=0 || Options!=FilterOptions)
			{
        if (Data!=null)
				{
          Data.FilterCaseInsensitive = ((Options&TFilterOptions.foCaseInsensitive)!=0)?true:false;
          Data.FilterNoPartialCompare = ((Options&TFilterOptions.foNoPartialCompare)!=0)?true:false;
          // Filter text reaches the store only while Filtered is on; otherwise the store's text is
          // cleared, while the base still keeps the new text for a later ActivateFilters.
          if (Filtered && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(SysUtils.Trim(Text) ,"")!=0)
            Data.FilterText = Text;
          else
            Data.FilterText = "";
				}
        base.SetFilterText(Text);
        base.SetFilterOptions(Options);
        // The refresh needs both Active and Filtered: the store re-evaluates, buffers reload and
        // the cursor goes to the first record.
        if (Active && Filtered)
				{
          Data.FilterUpdated();
          Resync(0);
          First();
				}
			}
    }
    /// <summary>
    /// Метод SetFiltered Delphi
    /// </summary>
    protected internal override void 
    SetFiltered(bool Value)
    {
      // Edits are settled and the store synced first, because the cursor moves to the first record
      // below.
      if (Active)
			{
        CheckBrowseMode();
        UpdateCursorPos();
			}
      if (Value!=Filtered)
			{
        if (Value)
          ActivateFilters();
        else
          DeactivateFilters();
        // The base flag changes after the store's filters are installed or removed.
        base.SetFiltered(Value);
        if (Active)
				{
          if (Data==null)
            Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 3354);
          Data.FilterUpdated();
          Resync(0);
          First();
				}
			}
    }
    /// <summary>
    /// Метод SetFilterOptions Delphi
    /// </summary>
    protected internal override void 
    SetFilterOptions(TFilterOptions Value)
    {
      // Options and text both go through SetFilterData so they are handled together.
      SetFilterData(Filter, Value);
    }
    /// <summary>
    /// Метод SetFilterText Delphi
    /// </summary>
    protected internal override void 
    SetFilterText([In] String Value)
    {
      SetFilterData(Value, FilterOptions);
    }
    /// <summary>
    /// Метод SetOnFilterRecord Delphi
    /// </summary>
    protected internal override void 
    SetOnFilterRecord([In] TFilterRecordEvent Value)
    {
      // Same settling step as SetFiltered before the handler changes.
      if (Active)
			{
        CheckBrowseMode();
        UpdateCursorPos();
			}
      base.SetOnFilterRecord(Value);
      if (Data!=null)
			{
        // The callback is installed only while Filtered; a handler on an unfiltered data set waits
        // for ActivateFilters.
        if (Filtered && get_OnFilterRecord()!=null)
          Data.set_FilterFunc(RecordFilter);
        else
          Data.set_FilterFunc(null);
        // Unlike SetFilterData, this refreshes whenever the data set is open, filtered or not.
        if (Active)
				{
          Data.FilterUpdated();
          Resync(0);
          First();
				}
			}
    }
    /// <summary>
    /// Метод CopyFieldValue Delphi
    /// </summary>
    protected internal virtual unsafe void 
    CopyFieldValue([In] [Borland.Vcl.Variant] Object Value, out IntPtr ValuePtr, out int ValueType, TFieldDesc FieldDesc, [DefaultParameterValue(true)] bool UseFieldType)
    {
      int i;
      int Size;
      int VarType;
      long Cur;
      byte[] B = default(byte[]);
      bool BoolValue;
      AnsiString AnsiStr;
      String Str;
      TBcd Bcd = new TBcd();
      uint LI;
      float V;
      int AInt;
      IntPtr Temp;
      Bcd.__Initialize__();
      // Turns a variant key value into a new AllocHGlobal buffer in the store's layout and reports
      // its type code in ValueType.
      VarType = Variants.VarType(Value);
      // Variant types 0 and 1 produce no buffer: ValuePtr is zero and ValueType is the field's
      // type.
      if (VarType>=0 && VarType<2)
			{
        ValuePtr = IntPtr.Zero;
        ValueType = FieldDesc.DataType;
        return;
			}
      ValueType = FieldDesc.DataType;
      if (Variants.VarIsStr(Value))
			{
        // With UseFieldType, a string is parsed by the field's type code and the method recurses
        // with the typed value; for example '42' for a code 2 field becomes the integer 42 and
        // then 4 bytes.
        if (UseFieldType)
				{
          switch (FieldDesc.DataType)
					{
            case 2:
            case 3:
            case 4:
            case 9:
            case 34:
              CopyFieldValue((Object)SysUtils.StrToInt(Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
              return;
            case 5:
            case 12:
            case 27:
            case 28:
              CopyFieldValue((Object)SysUtils.StrToFloat(Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
              return;
            case 6:
              CopyFieldValue((Object)SysUtils.StrToDate(Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
              return;
            case 7:
              CopyFieldValue((Object)SysUtils.StrToTime(Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
              return;
            case 8:
              CopyFieldValue((Object)SysUtils.StrToDateTime(Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
              return;
            case 11:
            case 24:
              CopyFieldValue((Object)SysUtils.StrToInt64(Variants.VarToStr(Value)), out ValuePtr, out ValueType, FieldDesc, true);
              return;
            case 33:
              // Code 33: a value that is infinite or NaN after narrowing to float raises
              // OverflowException; '1e40' parses as a double but overflows single precision.
              V = (float)SysUtils.StrToFloat(Variants.VarToStr(Value));
              if (float.IsInfinity(V) || float.IsNaN(V))
                throw new OverflowException();
              CopyFieldValue((Object)V, out ValuePtr, out ValueType, FieldDesc, true);
              return;
          }
				}
        else
				{
          // Without UseFieldType, strings are treated as code 1 unless the field's code is 10, 21
          // to 23, 25, 26 or 30.
          ushort DataType = FieldDesc.DataType;
          if (!(DataType==10 || (DataType>=21 && DataType<24) || DataType==25 || DataType==26 || DataType==30))
            ValueType = 1;
				}
			}
      // The switch writes the value in the layout of the final type code; codes not listed raise
      // EConvertError with the cannot-convert message.
      switch (ValueType)
			{
        case 1:
        case 13:
        case 14:
        case 19:
        case 20:
        case 29:
          // Ansi text gets the byte length plus one, so 'abc' allocates 4 bytes; the type is
          // reported as 1.
          AnsiStr = (AnsiString)(Variants.VarToStr(Value));
          Size = (AnsiStr.Data!=null?AnsiStr.Data.Length:0)+1;
          ValuePtr = Marshal.AllocHGlobal(Size);
          MemUtils.CopyBufferAnsi(AnsiStr, ValuePtr, Size);
          ValueType = 1;
          return;
        case 2:
        case 3:
        case 4:
        case 9:
        case 34:
          // Four-byte integers use Convert.ToInt32, which throws for values outside the int range.
          ValuePtr = Marshal.AllocHGlobal(4);
          Marshal.WriteInt32(ValuePtr, System.Convert.ToInt32(Value));
          return;
        case 5:
        case 12:
          ValuePtr = Marshal.AllocHGlobal(8);
          Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits(System.Convert.ToDouble(Value)));
          return;
        case 6:
        case 7:
        case 8:
          // Date, time and datetime keys are all stored as an 8-byte TDateTime double and reported
          // as type 5.
          ValueType = 5;
          ValuePtr = Marshal.AllocHGlobal(8);
          Marshal.WriteInt64(ValuePtr, BitConverter.DoubleToInt64Bits((double)Variants.VarToDateTime(Value)));
          return;
        case 10:
          BoolValue = System.Convert.ToBoolean(Value);
          ValuePtr = Marshal.AllocHGlobal(1);
          Marshal.WriteByte(ValuePtr, (byte)(BoolValue?1:0));
          return;
        case 11:
          ValuePtr = Marshal.AllocHGlobal(8);
          Cur = System.Convert.ToInt64(Value);
          Marshal.WriteInt64(ValuePtr, Cur);
          return;
        case 21:
        case 22:
        case 23:
          // Codes 21 to 23 become 22 with a 2-byte length prefix; 'AB' gives 4 bytes, length 2
          // then the two ansi bytes.
          ValueType = 22;
          if (Variants.VarIsStr(Value))
					{
            AnsiStr = (AnsiString)(Variants.VarToStr(Value));
            Size = (AnsiStr.Data!=null?AnsiStr.Data.Length:0);
            ValuePtr = Marshal.AllocHGlobal(Size+2);
            Temp = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.__n295aa26e710f203661a48328(AnsiStr.Data));
            try
						{
              MemUtils.CopyBuffer(Temp, (IntPtr)(ValuePtr.ToInt64()+2), Size);
						}
            finally
						{
              Marshal.FreeHGlobal(Temp);
						}
            Marshal.WriteInt16(ValuePtr, (short)Size);
            return;
					}
          // A non-string value must have variant type 8209; the upper bound plus one gives the
          // length, floored at 0, and each element is converted to a byte.
          if (Variants.VarType(Value)!=8209)
            Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 3934);
          Size = Variants.VarArrayHighBound(Value, 1)+1;
          if (Size<0)
            Size = 0;
          B = new byte[Size];
          for (i = 0; i < B.Length; i++)
            B[i] = System.Convert.ToByte(Variants.VarArrayGet(Value, new int[] { i }));
          ValuePtr = Marshal.AllocHGlobal(B.Length+2);
          Marshal.WriteInt16(ValuePtr, (short)B.Length);
          Marshal.Copy(B, 0, (IntPtr)(ValuePtr.ToInt64()+2), B.Length);
          return;
        case 24:
          ValuePtr = Marshal.AllocHGlobal(4);
          LI = System.Convert.ToUInt32(Value);
          Marshal.WriteInt32(ValuePtr, unchecked((int)(LI)));
          return;
        case 25:
        case 26:
        case 30:
          Str = Variants.VarToStr(Value);
          // Wide text takes (length+1)*2 bytes, so 'abc' takes 8, and is reported as type 25.
          Size = ((Str!=null?Str.Length:0)+1)*2;
          ValuePtr = Marshal.AllocHGlobal(Size);
          MemUtils.CopyBufferUni(Str, ValuePtr, Size);
          ValueType = 25;
          return;
        case 27:
          ValuePtr = Marshal.AllocHGlobal(sizeof(Currency));
          // Code 27 stores the value times 10000, rounded, as a 64-bit integer in checked context,
          // so overflow throws; 12.345 becomes 123450.
          Cur = checked((long)(System.Math.Round(System.Convert.ToDouble(Value)*10000d)));
          Marshal.WriteInt64(ValuePtr, Cur);
          return;
        case 28:
          // Code 28 writes the 34 bytes of the BCD built from the variant.
          ValuePtr = Marshal.AllocHGlobal(34);
          Bcd = Borland.Vcl.Units.FMTBcd.VarToBcd(Value);
          Bcd.dba();
          B = TBcd.ToBytes(Bcd);
          Marshal.Copy(B, 0, ValuePtr, 34);
          return;
        case 33:
          // Code 33 writes the float's bit pattern as 4 bytes.
          ValuePtr = Marshal.AllocHGlobal(4);
          V = System.Convert.ToSingle(Value);
          AInt = BitConverter.ToInt32(BitConverter.GetBytes(V), 0);
          Marshal.WriteInt32(ValuePtr, AInt);
          return;
        default:
          break;
			}
      throw new EConvertError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts),"Devart.Dac.DAConsts:SCannotConvertType"));
    }
    /// <summary>
    /// Метод LocateRecord Delphi
    /// </summary>
    protected internal bool 
    LocateRecord([In] String KeyFields, [In] [Borland.Vcl.Variant] Object KeyValues, TLocateExOptions Options, bool SavePos)
    {
      bool Result = false;
      // Names are resolved to store descriptors; names the store does not know are left out of the
      // list.
      CheckActive();
      TDAList FieldList = new TDAList();
      try
			{
        FillLocateFields(KeyFields, FieldList);
        Result = InternalLocateRecord(FieldList, KeyValues, Options, SavePos);
			}
      finally
			{
        // The list is freed even if the search throws.
        FieldList.Free();
			}
      return Result;
    }
    /// <summary>
    /// Метод LocateRecord Delphi
    /// </summary>
    protected internal bool 
    LocateRecord([In] TField[] KeyFields, [In] [Borland.Vcl.Variant] Object KeyValues, TLocateExOptions Options, bool SavePos)
    {
      bool Result = false;
      CheckActive();
      TDAList lst = new TDAList();
      try
			{
        int n = 0;
        // Null entries are skipped, so the descriptor list can be shorter than KeyFields.
        int t = (KeyFields!=null?KeyFields.Length:0)-1;
        int i_1 = n;
        if (t>=i_1)
			  {
          t++;
          do
				  {
            if (KeyFields[i_1] != null)
              lst.Add(GetFieldDesc(KeyFields[i_1]));
            i_1++;
				  } while (i_1!=t);
			  }
        Result = InternalLocateRecord(lst, KeyValues, Options, SavePos);
			}
      finally
			{
        lst.Free();
			}
      return Result;
    }

    /// <summary>
    /// Метод FindRecord Delphi
    /// </summary>
    protected internal override bool 
    FindRecord(bool Restart, bool GoForward)
    {
      bool Result = false;
      // Settles edits, fires BeforeScroll, clears Found and syncs the store before searching.
      CheckBrowseMode();
      DoBeforeScroll();
      SetFound(false);
      UpdateCursorPos();
      CursorPosChanged();
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 3435);
      // When Filtered is off, filters are switched on for the search only and off again in
      // finally, with omitted status cleared both times so normal browsing sees all items.
      if (!(Filtered))
			{
        ActivateFilters();
        if (Data is TMemData)
          (Data as TMemData).ClearItemsOmittedStatus();
			}
      try
			{
        if (GoForward)
				{
          if (Restart)
            Data.SetToBegin();
          Data.GetNextRecord(IntPtr.Zero);
				}
        else 
				{
          if (Restart)
            Data.SetToEnd();
          Data.GetPriorRecord(IntPtr.Zero);
				}
			}
      finally
			{
        if (!(Filtered))
				{
          DeactivateFilters();
          if (Data is TMemData)
            (Data as TMemData).ClearItemsOmittedStatus();
				}
			}
      // Found only when the store stopped inside the data; buffers then reload centred on it and
      // AfterScroll fires.
      if (!(Data.Bof || Data.Eof))
			{
        Resync(TResyncMode.rmCenter|TResyncMode.rmExact);
        SetFound(true);
			}
      Result = Found;
      if (Result)
        DoAfterScroll();
      return Result;
    }
    /// <summary>
    /// Метод RecordFilterRange Delphi
    /// </summary>
    protected internal bool 
    RecordFilterRange(IntPtr RecBuf)
    {
      bool Result = false;
      int i;
      int c;
      int Cmp;
      bool Res = true;
      TFieldDesc FieldDesc;

      // Checks the record column by column over the index fields against both bounds; a null bound
      // column is skipped, so a partly set range filters on fewer columns.
      TSortColumn[] var0 = (Data as TMemData).IndexFields;
      int var1 = ((var0!=null)?var0.Length:0)-1;
      c = var1;
      int var2 = 0;
      i = var2;
      if (c>=i)
			{
        c++;
        do
			  {
          FieldDesc = (Data as TMemData).IndexFields[i].FieldDesc;
          if (!(Data.GetNull(FieldDesc, FRangeStartBuffer)))
				  {
            Cmp = Data.CompareFields(FRangeStartBuffer, RecBuf, (Data as TMemData).IndexFields[i].FieldDesc, 0);
            int tmp;
            PRecInfo RecInfo;
            IntPtr tmp_1 = FRangeStartBuffer;
            tmp = FRecInfoOfs;
            IntPtr tmp_3 = IntPtr.Zero;
            if (System.IntPtr.Size == 4)
              tmp_3 = (IntPtr)(tmp_1.ToInt32() + tmp);
            else
              tmp_3 = (IntPtr)(tmp_1.ToInt64() + tmp);
            RecInfo = (PRecInfo)(tmp_3);
            // Start bound: a positive Cmp, or 0 with the start buffer's KeyExclusive set, rejects
            // the record; with KeyExclusive on, a record giving Cmp 0 is out, and with it off it
            // stays in.
            if (Cmp>0 || (Cmp==0 && RecInfo.KeyExclusive))
					  {
              // The first failing column ends the loop.
              Res = false;
              break;
					  }
				  }
          if (!(Data.GetNull(FieldDesc, FRangeEndBuffer)))
				  {
            Cmp = Data.CompareFields(FRangeEndBuffer, RecBuf, (Data as TMemData).IndexFields[i].FieldDesc, 0);
            int tmp;
            PRecInfo RecInfo;
            IntPtr tmp_4 = FRangeEndBuffer;
            tmp = FRecInfoOfs;
            IntPtr tmp_6 = IntPtr.Zero;
            if (System.IntPtr.Size == 4)
              tmp_6 = (IntPtr)(tmp_4.ToInt32() + tmp);
            else
              tmp_6 = (IntPtr)(tmp_4.ToInt64() + tmp);
            RecInfo = (PRecInfo)(tmp_6);
            // End bound mirrors the start: a negative Cmp, or 0 with the end buffer's KeyExclusive
            // set, rejects the record.
            if (Cmp<0 || (Cmp==0 && RecInfo.KeyExclusive))
				    {
              Res = false;
              break;
				    }
				  }
          i++;
			  } while (i!=c);
			}
      Result = Res;
      return Result;
    }
    /// <summary>
    /// Метод AddFieldToList Delphi
    /// </summary>
    protected internal bool 
    AddFieldToList([In] String FieldName, TDataSet DataSet, TList List)
    {
      bool Result = false;
      TField Field;
      // The return value tells whether the name resolved, which GetDetailLinkFields uses to decide
      // on the detail side.
      Field = DataSet.FindField(FieldName);
      if (Field!=null)
			{
        List.Add(Field);
			}
      Result = (Field!=null);
      return Result;
    }
    #region Метод mdlinks ***. Методы Delphi. Работа с мастер-деталом

    /// <summary>
    /// Getter for DataSource. Метод GetDataSource Delphi
    /// </summary>
    protected internal override TDataSource 
    GetDataSource()
    {
      TDataSource Result = (TDataSource)(null);
      // The data source is the detail link's source, so MasterSource and DataSource return the
      // same object.
      Result = FDataLink.DataSource;
      return Result;
    }
    /// <summary>
    /// Метод IsMasterDatasetActive Delphi
    /// </summary>
    protected internal bool 
    IsMasterDatasetActive()
    {
      bool Result = false;
      int tmp;
      // True only when a source, its data set and that data set's Active state are all present.
      tmp = Convert.ToInt32((FDataLink.DataSource==null || FDataLink.DataSource.DataSet == null ||
        !FDataLink.DataSource.DataSet.Active)?false:true);
      Result = (tmp!=0);
      return Result;
    }
    /// <summary>
    /// Метод IsConnectedToMaster Delphi
    /// </summary>
    protected internal bool 
    IsConnectedToMaster()
    {
      bool Result = false;
      int tmp;
      // The link counts as complete when MasterSource is set and both field-list checks pass.
      tmp = Convert.ToInt32((MasterSource!=null && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FMasterFields ,"")!=0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDetailFields ,"")!=0)?true:false);
      Result = (tmp!=0);
      return Result;
    }
    /// <summary>
    /// Метод MDLinksRefreshed Delphi
    /// </summary>
    protected internal virtual bool 
    MDLinksRefreshed()
    {
      bool Result = false;
      // Returns SetLocalMDLinks's result, which MasterRecordChanged uses to decide whether to
      // refresh.
      Result = SetLocalMDLinks();
      return Result;
    }
    /// <summary>
    /// Метод MasterRecordChanged Delphi
    /// </summary>
    protected internal void 
    MasterRecordChanged()
    {
      TDataSet ds;
      // Buffers drop their complex field references before anything else.
      FreeRefBuffers();
      if (FDataLink.DataSource!=null)
			{
        ds = FDataLink.DataSource.DataSet;
        if (ds != null && ds.Active)
				{
          // No refresh happens while the master is in dsSetKey.
          if (ds.State!=TDataSetState.dsSetKey)
					{
            if (MDLinksRefreshed())
						{
              // With a positive delay the timer restarts on each master change, so quick scrolling
              // gives a single refresh after the last change; otherwise the refresh runs at once.
              if (FDetailRefreshTimer!=null && FDetailRefreshTimer.Interval>0)
							{
                FDetailRefreshTimer.Enabled = false;
                FDetailRefreshTimer.Enabled = true;
							}
              else 
							  RefreshDetail(null);
						}
					}
				}
			}
    }
    /// <summary>
    /// Метод RefreshDetail Delphi
    /// </summary>
    protected internal virtual void 
    RefreshDetail(Object Sender)
    {
      // The timer is stopped on every call so a pending tick cannot repeat the refresh.
      if (FDetailRefreshTimer!=null)
        FDetailRefreshTimer.Enabled = false;
      // Refilters, reloads buffers and goes to the first detail record, only when open and locally
      // filtered.
      if (Active && UseLocalMasterDetailFilter())
			{
        Data.FilterUpdated();
        Resync(0);
        First();
			}
    }
    /// <summary>
    /// Метод UseLocalMasterDetailFilter Delphi
    /// </summary>
    protected internal virtual bool 
    UseLocalMasterDetailFilter()
    {
      bool Result = false;
      // The default filters details locally whenever the link is complete.
      Result = IsConnectedToMaster();
      return Result;
    }
    /// <summary>
    /// Метод SetLocalDetailFilter Delphi
    /// </summary>
    protected internal void 
    SetLocalDetailFilter()
    {
      // Without a store there is nothing to install.
      if (Data!=null)
			{
        if (UseLocalMasterDetailFilter())
          Data.set_FilterMDFunc(LocalDetailFilter);
        else
          Data.set_FilterMDFunc(null);
			}
    }
    /// <summary>
    /// Метод  MDPropertiesChanged Delphi
    /// </summary>
    protected internal virtual void 
    MDPropertiesChanged()
    {
      // Only on an open data set: links are rebuilt, the store refilters and buffers reload;
      // unlike RefreshDetail the cursor is not moved to the first record.
      if (Active)
			{
        MDLinksRefreshed();
        Data.FilterUpdated();
        Resync(0);
			}
    }
    #endregion

    #region Properties

    /// <summary>
    /// Setter and getter for MasterSource. Метод property MasterSource Delphi
    /// </summary>
    public TDataSource 
    MasterSource
    {
      get
      {
        TDataSource Result = (TDataSource)(null);
        Result = GetDataSource();
        return Result;
      }
      set
      {
        // Goes through SetMasterSource, which checks for circular links and refreshes.
        SetMasterSource(value);
      }
    }

    /// <summary>
    /// Setter and getter for MasterFields. Метод property MasterFields Delphi
    /// </summary>
    public String 
    MasterFields
    {
      get
      {
        String Result = (String)(null);
        Result = FMasterFields;
        return Result;
      }
      set
      {
        SetMasterFields(value);
      }
    }

    /// <summary>
    /// Setter and getter for DetailFields. Метод property DetailFields Delphi
    /// </summary>
    public String 
    DetailFields
    {
      get
      {
        String Result = (String)(null);
        Result = FDetailFields;
        return Result;
      }
      set
      {
        SetDetailFields(value);
      }
    }
    /// <summary>
    /// Setter and getter for DetailDelay. Метод property DetailDelay Delphi
    /// </summary>
    protected internal int 
    DetailDelay
    {
      get
      {
        int Result = (int)(0);
        Result = FDetailDelay;
        return Result;
      }
      // Setting it creates the timer through SetDetailDelay, even for 0.
      set
      {
        SetDetailDelay(value);
      }
    }
    #endregion
    /// <summary>
    /// Метод InternalGetUpdateResult Delphi
    /// </summary>
    protected internal TUpdateRecAction 
    InternalGetUpdateResult()
    {
      TUpdateRecAction Result = (TUpdateRecAction)(TUpdateRecAction.urNone);
      // The store is moved to the active record before asking for its update result.
      UpdateCursorPos();
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 4447);
      Result = Data.GetUpdateResult();
      return Result;
    }
    /// <summary>
    /// Метод CheckCachedUpdateMode Delphi
    /// </summary>
    protected internal void 
    CheckCachedUpdateMode()
    {
      // Raises the not-cached-update error whenever CachedUpdates is off.
      if (!(CachedUpdates))
        Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts),"Devart.Dac.DAConsts:SNotCachedUpdate"), null);
    }
    /// <summary>
    /// Метод InternalGetBlob Delphi
    /// </summary>
    protected internal TBlob 
    InternalGetBlob(TFieldDesc FieldDesc)
    {
      TBlob Result = (TBlob)(null);
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2278);
      // Source is a pointer-sized scratch slot: GetField writes the blob's handle there and the
      // handle's target is returned as TBlob.
      IntPtr RecBuf = IntPtr.Zero;
      IntPtr Source = Marshal.AllocHGlobal(IntPtr.Size);
      try
			{
        // No active buffer, as in an empty browse, yields null; a non-blob descriptor raises the
        // need-blob-type error.
        if (GetActiveRecBuf(out RecBuf))
				{
          if (!(FieldDesc.IsBlob))
            Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts),"Devart.Dac.DAConsts:SNeedBlobType"), null);
          bool IsNull = default(bool);
          Data.GetField(FieldDesc, RecBuf, Source, false, out IsNull);
          Result = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TBlob;
				}
        else 
          Result = null;
			}
      finally
			{
        // The scratch slot is freed even if GetField throws.
        Marshal.FreeHGlobal(Source);
			}
      return Result;
    }
    /// <summary>
    /// Метод InternalSetBlob Delphi
    /// </summary>
    protected internal bool 
    InternalSetBlob(TFieldDesc FieldDesc, TBlob Blob)
    {
      bool Result = false;
      if (FieldDesc==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2324);
      if (Blob==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2325);
      TBlob Dest = InternalGetBlob(FieldDesc);
      if (Dest==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2327);
      // Result only tells whether the new blob has the same class as the current one; the swap
      // below happens either way.
      Result = System.Object.Equals(Blob.ClassType(), Dest.ClassType());
      IntPtr RecBuf;
      if (GetActiveRecBuf(out RecBuf))
			{
        if (!(FieldDesc.IsBlob))
          Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts),"Devart.Dac.DAConsts:SNeedBlobType"), null);
        // The new blob gets a reference before the old one is freed, then its handle is written
        // into the record at the descriptor's offset.
        Blob.AddRef();
        Dest.Free();
        Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, Blob.GCHandle);
			}
      else
        Result = false;
      return Result;
    }
    /// <summary>
    /// Метод SetBlob Delphi
    /// </summary>
    protected internal bool 
    SetBlob(TField Field, TBlob Blob)
    {
      bool Result = false;
      TFieldDesc FieldDesc;
      // A null field gives false; a field without a descriptor raises field-not-found.
      if (Field!=null)
			{
        FieldDesc = GetFieldDesc(Field);
        if (FieldDesc == null)
				{
          throw new System.Exception(SysUtils.Format(
            Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts),"Devart.Dac.DAConsts:SFieldNotFound"), 
            new Object[] { (Object)(Field.FieldName) }));
				}
        Result = InternalSetBlob(FieldDesc, Blob);
			}
      else
        Result = false;
      return Result;
    }
    /// <summary>
    /// Метод  CloseBlob Delphi
    /// </summary>
    protected internal override void 
    CloseBlob(TField Field)
    {
    }
    /// <summary>
    /// Getter for RecordCount. Метод GetRecordCount Delphi
    /// </summary>
    protected internal override int 
    GetRecordCount()
    {
      int Result = (int)(0);
      // A closed data set reports 0.
      if (Active)
        Result = Data.RecordCount;
      return Result;
    }
    /// <summary>
    /// Getter for RecordSize. Метод GetRecordSize Delphi
    /// </summary>
    protected internal override ushort 
    GetRecordSize()
    {
      ushort Result = (ushort)(0);
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 4728);
      // This is the store's record size only; InternalOpen adds the calc area, TRecInfo and
      // bookmark for FRecBufSize.
      Result = (ushort)(Data.RecordSize);
      return Result;
    }
    /// <summary>
    /// Getter for RecNo. Метод GetRecNo Delphi
    /// </summary>
    protected internal override int 
    GetRecNo()
    {
      int Result = (int)(0);
      int tmp;
      PRecInfo RecInfo;
      IntPtr RecBuf;
      // Reads RecordNumber from the active buffer's TRecInfo, so a new insert reports -1 and no
      // buffer reports 0.
      if (GetActiveRecBuf(out RecBuf))
			{
        tmp = FRecInfoOfs;
        PRecInfo tmp_1;
        IntPtr tmp_2 = RecBuf;
        IntPtr tmp_3 = IntPtr.Zero;
        if (System.IntPtr.Size == 4)
          tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
        else
          tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
        tmp_1 = (PRecInfo)(tmp_3);
        RecInfo = tmp_1;
        Result = RecInfo.RecordNumber;
			}
      else 
        Result = 0;
      return Result;
    }
    /// <summary>
    /// Setter for RecNo. Метод SetRecNo Delphi
    /// </summary>
    protected internal override void 
    SetRecNo(int Value)
    {
      // Moves the store directly, then reloads buffers around it between the scroll events.
      CheckBrowseMode();
      DoBeforeScroll();
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 4754);
      Data.RecordNo = Value;
      Resync(0);
      DoAfterScroll();
    }
    /// <summary>
    /// Метод InternalHandleException Delphi
    /// </summary>
    protected internal override void 
    InternalHandleException()
    {
      // Prefers the application-wide handler when one is assigned; otherwise the exception is
      // shown.
      if (Borland.Vcl.Units.Classes.ApplicationHandleException != null)
        Borland.Vcl.Units.Classes.ApplicationHandleException(Borland.Delphi.Units.System.ExceptObject());
      else
        Borland.Vcl.Units.SysUtils.ShowException(Borland.Delphi.Units.System.ExceptObject(), IntPtr.Zero);
    }
    /// <summary>
    /// Метод AssignTo Delphi
    /// </summary>
    protected internal override void 
    AssignTo(System.MarshalByRefObject Dest)
    {
      // Another TMemDataSet receives update, constraint and link settings through its setters,
      // which run their own checks and refreshes; any other target goes to the base.
      if (Dest is TMemDataSet)
			{
        (Dest as TMemDataSet).CachedUpdates = CachedUpdates;
        (Dest as TMemDataSet).LocalConstraints = LocalConstraints;
        (Dest as TMemDataSet).LocalUpdate = LocalUpdate;
        (Dest as TMemDataSet).MasterSource = MasterSource;
        (Dest as TMemDataSet).MasterFields = MasterFields;
        (Dest as TMemDataSet).DetailFields = DetailFields;
        (Dest as TMemDataSet).DetailDelay = DetailDelay;
			}
      else
        base.AssignTo(Dest);
    }
    /// <summary>
    /// Метод DataEvent Delphi
    /// </summary>
    protected internal override void 
    DataEvent(TDataEvent Event, Object Info)
    {
      // deParentScroll first repositions this nested data set, then the event continues to the
      // base.
      if (Event==TDataEvent.deParentScroll)
        ParentScrolled();
      base.DataEvent(Event, Info);
    }
    /// <summary>
    /// Метод GetStateFieldValue Delphi
    /// </summary>
    [return: Borland.Vcl.Variant]
    protected internal override Object 
    GetStateFieldValue(TDataSetState State, TField Field)
    {
      Object Result = null;
      // Old values of a record being inserted, and any value asked for in dsInsert, read as Null.
      if (this.State == TDataSetState.dsInsert && State == TDataSetState.dsOldValue ||
        State == TDataSetState.dsInsert)
			{
        Result = Borland.Vcl.Units.Variants.Null();
			}
      else 
        Result = base.GetStateFieldValue(State, Field);
      return Result;
    }
    /// <summary>
    /// Метод GetMaxFieldCount Delphi
    /// </summary>
    protected internal virtual int 
    GetMaxFieldCount()
    {
      int Result = (int)(0);
      // The default sets no limit; descendants return a smaller index to stop CreateFieldDefs
      // early.
      Result = int.MaxValue;
      return Result;
    }
    #region Constructor and Destructor

    /// <summary>
    /// Констрктор объекта TMemDataSet
    /// </summary>
    public TMemDataSet(System.ComponentModel.Component AOwner)
      : base(AOwner)
      {
      // Defaults: deleted records hidden, local constraints on, calc fields given store
      // descriptors.
      FUpdateRecordTypes = TUpdateRecordTypes.rtModified|TUpdateRecordTypes.rtInserted|TUpdateRecordTypes.rtUnmodified;
      FLocalConstraints = true;
      FCreateCalcFieldDescs = true;
      // The detail link is created before the store because SetIRecordSet calls
      // SetLocalDetailFilter, which reads MasterSource through FDataLink.
      FDataLink = new TDADetailDataLink(this);
      CreateIRecordSet();
    }

		public override void Dispose()
		{
      // Disposed_ makes repeated calls do nothing. Timer and link are freed first; UnPrepare runs
      // before the store is freed because it calls Data.UnPrepare.
      if (!Disposed_)
			{
				if (FDetailRefreshTimer != null) FDetailRefreshTimer.Free();
				FDataLink.Free();
				base.Dispose();
				UnPrepare();
        FreeIRecordSet();
        FreeDataSetService();
        Disposed_ = true;
			}
		}
		
		#endregion
    
    #region Методы, определенные в MemDataSet. Доступные для переопределения

    /// <summary>
    /// Метод Prepare Delphi
    /// </summary>
    public virtual void 
    Prepare()
    {
      // Prepares once: when already prepared or without a store nothing happens; field defs are
      // built immediately so they exist before opening.
      if (Prepared==false && Data!=null)
			{    
        Data.Prepare();
        if (FDataSetService!=null)
          FDataSetService.PreInitCursor();
        CreateFieldDefs();
			}
    }
    /// <summary>
    /// Метод UnPrepare Delphi
    /// </summary>
    public virtual void 
    UnPrepare()
    {
      // Closes first, then unprepares the store; FieldDefs is marked stale unless the component is
      // being destroyed.
      if (Active)
        Close();
      if (Data!=null)
        Data.UnPrepare();
      if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying)==0)
        FieldDefs.Updated = false;
    }
    /// <summary>
    /// Метод CheckPrepared Delphi
    /// </summary>
    public void 
    CheckPrepared()
    {
      // Raises the not-prepared error when Prepared is false.
      if (Prepared==false)
        Borland.Vcl.Units.Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts),"Devart.Dac.DAConsts:SDataSetIsNotPrepared"), null);
    }
    /// <summary>
    /// Метод GetDetailLinkFields Delphi
    /// </summary>
    public override void 
    GetDetailLinkFields(TObjectList MasterFields, TObjectList DetailFields)
    {
      TDataSet ds;
      String MasterName;
      String DetailName;
      int i = 1;
      int j = 1;
      // Both lists are cleared even when no link exists, so callers then get empty lists.
      MasterFields.Clear();
      DetailFields.Clear();
      if (DataSource!=null && DataSource.DataSet!=null && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.MasterFields ,"")!=0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.DetailFields ,"")!=0)
			{
        ds = DataSource.DataSet;
        if (ds.Active)
				{
          while (true)
					{
            MasterName = Borland.Vcl.Units.Db.ExtractFieldName(FMasterFields, ref i);
            DetailName = Borland.Vcl.Units.Db.ExtractFieldName(FDetailFields, ref j);
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(MasterName ,"")==0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(DetailName ,"")==0)
              break;
            // A detail name is looked up only when its master resolved; an unresolved detail name
            // drops out, so the two lists can differ in length.
            if (AddFieldToList(MasterName, DataSource.DataSet, MasterFields))
              AddFieldToList(DetailName, this, DetailFields);
					}
				}
			}
    }
    /// <summary>
    /// Метод GetFieldDescNo Delphi
    /// </summary>
    public int 
    GetFieldDescNo(TField Field)
    {
      int Result = (int)(0);
      TFieldDesc FieldDesc;
      // A field without a descriptor raises field-not-found instead of returning 0.
      FieldDesc = GetFieldDesc(Field);
      if (FieldDesc != null)
			{
        Result = FieldDesc.FieldNo;
			}
      else 
			{
        throw new System.Exception(SysUtils.Format(
          Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts),"Devart.Dac.DAConsts:SFieldNotFound"), 
          new Object[] { (Object)(Field.FieldName) }));
			}
      return Result;
    }
    /// <summary>
    /// Метод GetFieldDesc Delphi
    /// </summary>
    public virtual TFieldDesc 
    GetFieldDesc([In] TField Field)
    {
      TFieldDesc Result = (TFieldDesc)(null);
      bool Res;
      int i;
      Result = null;
      // The store must exist and the field must be given.
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("FIRecordSet must be setted to this time", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 1776);
      if (Field == null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Field cannot be nil", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 1777);
      // A field of another data set trips the wrong-data-set assertion; a field with no data set
      // passes.
      if (!(System.Object.Equals(Field.DataSet, this)))
      {
        if (Field.DataSet != null)
          Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Wrong DataSet", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 1778);
      }
      // Store-backed fields map by position: FieldNo n is descriptor n-1.
      if (Field.FieldNo>0)
        Result = Data.Fields[Field.FieldNo-1];
      else 
        if (DefaultFields && Fields.Count==Data.Fields.Count)
			{
        i = Fields.IndexOf(Field);
        Result = Data.Fields[i];
			}
      else 
			{
        // Otherwise the search is by name, case-insensitive; calc and lookup fields match only
        // non-data descriptors, by Name or ActualName, and null comes back when nothing matches.
        int tmp_1 = 0;
        int tmp_2 = Data.Fields.Count-1;
        int i_1 = tmp_1;
        if (tmp_2>=i_1)
			  {
          tmp_2++;
          do
				  {
            TFieldDesc FieldDesc = Data.Fields[i_1];
            Res = Borland.Vcl.Units.SysUtils.SameText(Field.FieldName, FieldDesc.Name);
            if (Field.FieldKind != TFieldKind.fkData)
				    {
              if (TFieldDescKind.fdkData == FieldDesc.FieldDescKind)
                Res = false;
              else if (!Res)
                Res = Borland.Vcl.Units.SysUtils.SameText(Field.FieldName, FieldDesc.ActualName);
				    }
            if (Res)
				    {
              Result = FieldDesc;
              break;
				    }
            i_1++;
				  } while (i_1!=tmp_2);
			  }
			}
      return Result;
    }
    /// <summary>
    /// Метод GetFieldDesc Delphi
    /// </summary>
    public TFieldDesc 
    GetFieldDesc([In] String FieldName)
    {
      TFieldDesc Result = (TFieldDesc)(null);
      // Without a store a field-not-found error naming the field is raised; otherwise the store's
      // FieldByName decides.
      if (Data==null)
        throw new System.Exception(SysUtils.Format(
          Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts),"Devart.Dac.DAConsts:SFieldNotFound"), 
          new Object[] { (Object)(FieldName) }));
      Result = Data.FieldByName(FieldName);
      return Result;
    }
    /// <summary>
    /// Метод GetFieldDesc Delphi
    /// </summary>
    public virtual TFieldDesc 
    GetFieldDesc([In] int FieldNo)
    {
      TFieldDesc Result = (TFieldDesc)(null);
      int tmp;
      // Zero or negative numbers and a missing store give null instead of an error.
      tmp = Convert.ToInt32((Data==null || FieldNo<=0)?true:false);
      if (tmp!=0)
        Result = null;
      else
        Result = Data.Fields[FieldNo-1];
      return Result;
    }
    /// <summary>
    /// Метод GetFieldData Delphi
    /// </summary>
    public override bool 
    GetFieldData(int FieldNo, IntPtr Buffer)
    {
      bool Result = false;
      IntPtr RecBuf;
      TFieldDesc FieldDesc;
      bool Res;
      // True means the field holds a value; null fields and missing buffers give false.
      if (this.GetActiveRecBuf(out RecBuf))
			{
        if (Data==null)
          Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 1862);
        FieldDesc = GetFieldDesc(FieldNo);
        Data.GetField(FieldDesc, RecBuf, Buffer, true, out Res);
        Result = !(Res);
        // Descriptors with data type 27 are converted in place through InternalDataConvert, with
        // the same buffer as source and destination.
        if (Result && FieldDesc.DataType==27)
          Result = InternalDataConvert(FieldByNumber(FieldNo), Buffer, Buffer, true);
			}
      return Result;
    }
    /// <summary>
    /// Метод GetFieldData Delphi
    /// </summary>
    public override bool 
    GetFieldData(TField Field, IntPtr Buffer)
    {
      bool Result = false;
      IntPtr RecBuf;
      TFieldDesc FieldDesc;
      bool IsNull;
      int i;
      int c;
      IntPtr Src;
      IntPtr Offset;
      Result = false;
      if (this.GetActiveRecBuf(out RecBuf))
			{
        if (Data==null)
          Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 1893);
        // Store-backed fields read through their descriptor; calculated and lookup fields take the
        // state-dependent branch below.
        if (Field.FieldNo>0)
			  {
          FieldDesc = GetFieldDesc(Field.FieldNo);
          Data.GetField(FieldDesc, RecBuf, Buffer, true, out IsNull);
          Result = !(IsNull);
			  }
        else 
			  {
          // Calc and lookup fields are readable only in these states; any other state returns
          // false.
          switch (State)
				  {
            case TDataSetState.dsBrowse:
						case TDataSetState.dsEdit:
						case TDataSetState.dsInsert:
						case TDataSetState.dsCalcFields:
						case TDataSetState.dsFilter:
						case TDataSetState.dsBlockRead:
						{
                if (FCreateCalcFieldDescs)
					      {
                  FieldDesc = null;
                  int tmp_1;
                  tmp_1 = (FCalcFieldsMapping!=null?FCalcFieldsMapping.Length:0)-1;
                  c = tmp_1;
                  int tmp_2 = 0;
                  i = tmp_2;
                  if (c>=i)
						      {
                      c++;
                      do
							      {
                      if (System.Object.Equals((Object)(FCalcFieldsMapping[i].Field), (Object)(Field)))
								      {
                        FieldDesc = FCalcFieldsMapping[i].FieldDesc;
                        break;
								      }
                        i++;
							      } while (i!=c);
						      }
                  if (FieldDesc!=null)
                    Data.GetField(FieldDesc, RecBuf, Buffer, true, out IsNull);
                  else
                    Data.GetField(GetFieldDesc(Field), RecBuf, Buffer, true, out IsNull);
                  Result = !(IsNull);
					      }
                else 
					      {
                  // Without descriptors the flag byte at RecordSize + Offset says whether a value
                  // exists, and the DataSize bytes after it are copied only when a buffer was
                  // passed, so a zero Buffer just tests for null.
                  int tmp_3;
                  IntPtr tmp_4 = RecBuf;
                  tmp_3 = RecordSize+Field.Offset;
                  IntPtr tmp_6 = IntPtr.Zero;
                  if (System.IntPtr.Size == 4)
                    tmp_6 = (IntPtr)(tmp_4.ToInt32() + tmp_3);
                  else
                    tmp_6 = (IntPtr)(tmp_4.ToInt64() + tmp_3);
                  Offset = tmp_6;
                  Result = System.Runtime.InteropServices.Marshal.ReadByte(Offset) != 0;
                  if (Result && Buffer != IntPtr.Zero)
						      {
                    int tmp_7;
                    IntPtr tmp_8 = Offset;
                    tmp_7 = (int)1;
                    IntPtr tmp_10 = IntPtr.Zero;
                    if (System.IntPtr.Size == 4)
                      tmp_10 = (IntPtr)(tmp_8.ToInt32() + tmp_7);
                    else
                      tmp_10 = (IntPtr)(tmp_8.ToInt64() + tmp_7);
                    Src = tmp_10;
                    MemUtils.CopyBuffer(Src, Buffer, Field.DataSize);
						      }
					      }
                break;
						}
				  }
			  }
			}
      else 
        Result = false;
      return Result;
    }
    /// <summary>
    /// Метод GetFieldData Delphi
    /// </summary>
    public override bool 
    GetFieldData(TField Field, IntPtr Buffer, bool NativeFormat)
    {
      bool Result = false;
      // Wide strings with a buffer are always read in native format.
      if (Field.DataType==TFieldType.ftWideString && Buffer != IntPtr.Zero)
        Result = base.GetFieldData(Field, Buffer, true);
      else
        Result = base.GetFieldData(Field, Buffer, NativeFormat);
      return Result;
    }
    /// <summary>
    /// Метод GetBlob Delphi
    /// </summary>
    public TBlob 
    GetBlob([In] String FieldName)
    {
      TBlob Result = (TBlob)(null);
      TFieldDesc FieldDesc;
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 2299);
      // The store's FieldByName resolves the name before the blob is read.
      FieldDesc = Data.FieldByName(FieldName);
      Result = InternalGetBlob(FieldDesc);
      return Result;
    }
    /// <summary>
    /// Метод GetBlob Delphi
    /// </summary>
    public TBlob 
    GetBlob(TField Field)
    {
      TBlob Result = (TBlob)(null);
      TFieldDesc FieldDesc;
      int tmp;
      // Null for a null field, a closed data set or a field without a descriptor.
      tmp = Convert.ToInt32(Field!=null && Active);
      if (tmp!=0)
			{
        FieldDesc = GetFieldDesc(Field);
        if (FieldDesc!=null)
				{
          Result = InternalGetBlob(FieldDesc);
				}
        else
				  Result = null;
			}
      else
			  Result = null;
      return Result;
    }

    /// <summary>
    /// Метод Post Delphi
    /// </summary>
    public override void 
    Post()
    {
      // After the base post, dsSetKey is left for browse by hand, with link notifications before
      // and after the state change.
      base.Post();
      if (State==TDataSetState.dsSetKey)
			{
        DataEvent(TDataEvent.deCheckBrowseMode, null);
        SetState(TDataSetState.dsBrowse);
        DataEvent(TDataEvent.deDataSetChange, null);
			}
    }
    /// <summary>
    /// Метод Cancel Delphi
    /// </summary>
    public override void 
    Cancel()
    {
      // When the store has complex fields, a copy of the active buffer with added references is
      // kept during base.Cancel and released in finally.
      IntPtr SaveRecBuf = IntPtr.Zero;
      if (Data!=null)
			{
        if (State==TDataSetState.dsEdit || State==TDataSetState.dsInsert)
				{
          if (Data.HasComplexFields)
					{
            SaveRecBuf = AllocRecordBuffer();
            MemUtils.CopyBuffer(ActiveBuffer(), SaveRecBuf, FRecBufSize);
            Data.AddRefComplexFields(SaveRecBuf);
					}
				}
        try
				{
          base.Cancel();
				}
        finally
				{
          if (SaveRecBuf !=IntPtr.Zero)
					{
            Data.FreeComplexFields(SaveRecBuf, true);
            Marshal.FreeHGlobal(SaveRecBuf);
					}
				}
			}
    }
    /// <summary>
    /// Метод DeferredPost Delphi
    /// </summary>
    public void 
    DeferredPost()
    {
      TDataSetState tmp;
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 3048);
      // In cached-updates mode this does nothing.
      if (!(CachedUpdates))
			{
        UpdateRecord();
        tmp = State;
        if (tmp==TDataSetState.dsEdit||tmp==TDataSetState.dsInsert)
				{
          DataEvent(TDataEvent.deCheckBrowseMode, null);
          // Required fields are checked here; the first empty one gets focus and raises an error.
          CheckRequiredFields();
          UpdateCursorPos();
          // The record goes to the updater before the snapshot is taken, so an updater that throws
          // leaves no new snapshot.
          InternalDeferredPost();
          // The snapshot buffer is made once and reused by later deferred posts until insert,
          // edit, post or cancel frees it.
          if (OldDeferredPostBuf==IntPtr.Zero)
					{
            OldDeferredPostBuf = AllocRecordBuffer();
            Data.CreateComplexFields(OldDeferredPostBuf, false);
            int tmp_1;
            IntPtr tmp_2 = OldDeferredPostBuf;
            tmp_1 = FRecInfoOfs;
            IntPtr tmp_4 = IntPtr.Zero;
            if (System.IntPtr.Size == 4)
              tmp_4 = (IntPtr)(tmp_2.ToInt32() + tmp_1);
            else
              tmp_4 = (IntPtr)(tmp_2.ToInt64() + tmp_1);
            PRecInfo tmp_5;
            tmp_5 = (PRecInfo)(tmp_4);
            tmp_5.RefComplexFields = true;
					}
          // CopyRecordBuffer gives the snapshot its own complex fields; FInDeferredPost then makes
          // GetOldRecBuf return it for old values.
          this.CopyRecordBuffer(ActiveBuffer(), OldDeferredPostBuf);
          FInDeferredPost = true;
				}
			}
    }
    /// <summary>
    /// Метод GetBookmark Delphi
    /// </summary>
    public override IntPtr 
    GetBookmark()
    {
      IntPtr Result = (IntPtr)(IntPtr.Zero);
      // Bookmarks are BookmarkSize bytes from the unit's native buffer pool and go back to the
      // same pool through FreeBookmark.
      if (BookmarkAvailable())
			{
        Result = Devart.Dac.Units.MemDS.NativeBuffers().AllocHGlobal(BookmarkSize);
        GetBookmarkData(ActiveBuffer(), ref Result);
			}
      else
        Result = IntPtr.Zero;
      return Result;
    }
    /// <summary>
    /// Метод FreeBookmark Delphi
    /// </summary>
    public override void 
    FreeBookmark(ref IntPtr Bookmark)
    {
      Devart.Dac.Units.MemDS.NativeBuffers().FreeHGlobal(Bookmark);
    }
    /// <summary>
    /// Метод BookmarkValid Delphi
    /// </summary>
    public override bool 
    BookmarkValid([In] IntPtr Bookmark)
    {
      bool Result = false;
      // Without a store every bookmark is invalid.
      if (Data!=null)
        Result = Data.BookmarkValid((PRecBookmark)(Bookmark));
      else
        Result = false;
      return Result;
    }
    /// <summary>
    /// Метод CompareBookmarks Delphi
    /// </summary>
    public override int 
    CompareBookmarks([In] IntPtr Bookmark1, [In] IntPtr Bookmark2)
    {
      int Result = (int)(0);
      // Without a store bookmarks compare as equal.
      if (Data!=null)
        Result = Data.CompareBookmarks((PRecBookmark)(Bookmark1), (PRecBookmark)(Bookmark2));
      else
        Result = (int)(0);
      return Result;
    }
    /// <summary>
    /// Метод CreateBlobStream Delphi
    /// </summary>
    public override TStream 
    CreateBlobStream(TField Field, TBlobStreamMode Mode)
    {
      TStream Result = (TStream)(null);
      // The field is cast to TBlobField, so a field of another class throws InvalidCastException.
      Result = new TBlobStream((TBlobField)(Field), Mode);
      return Result;
    }
    /// <summary>
    /// Метод Locate Delphi
    /// </summary>
    public override bool 
    Locate([In] String KeyFields, [In] [Borland.Vcl.Variant] Object KeyValues, TLocateOptions Options)
    {
      bool Result = false;
      // BeforeScroll fires even when nothing is found; the centred resync and AfterScroll follow
      // only a match.
      DoBeforeScroll();
      // TLocateOptions are turned into the extended option set.
      Result = LocateRecord(KeyFields, KeyValues, Devart.Dac.Units.MemDS.LocateExOptions(Options), false);
      if (Result)
			{
        Resync(TResyncMode.rmCenter|TResyncMode.rmExact);
        DoAfterScroll();
      }
      return Result;
    }
    /// <summary>
    /// Метод Locate Delphi
    /// </summary>
    public bool 
    Locate([In] TField[] KeyFields, [In] [Borland.Vcl.Variant] Object KeyValues, TLocateOptions Options)
    {
      bool Result = false;
      DoBeforeScroll();
      Result = LocateRecord(KeyFields, KeyValues, Devart.Dac.Units.MemDS.LocateExOptions(Options), false);
      if (Result)
			{
        Resync(TResyncMode.rmCenter|TResyncMode.rmExact);
        DoAfterScroll();
      }
      return Result;
    }
    /// <summary>
    /// Метод LocateEx Delphi
    /// </summary>
    public bool 
    LocateEx([In] String KeyFields, [In] [Borland.Vcl.Variant] Object KeyValues, TLocateExOptions Options)
    {
      bool Result = false;
      DoBeforeScroll();
      Result = LocateRecord(KeyFields, KeyValues, Options, false);
      if (Result)
			{
        // With the unit-wide LocateExOldBehavior flag set, or the store at Bof or Eof, buffers
        // reload at the current position instead of centring.
        if (Devart.Dac.Units.MemDS.LocateExOldBehavior==true || Data.Eof || Data.Bof)
					{
            Resync(0);
					}
        else 
          Resync(TResyncMode.rmCenter|TResyncMode.rmExact);
        DoAfterScroll();
      }
      return Result;
    }
    /// <summary>
    /// Метод LocateEx Delphi
    /// </summary>
    public bool 
    LocateEx([In] TField[] KeyFields, [In] [Borland.Vcl.Variant] Object KeyValues, TLocateExOptions Options)
    {
      bool Result = false;
      DoBeforeScroll();
      Result = LocateRecord(KeyFields, KeyValues, Options, false);
      if (Result)
			{
        if (Devart.Dac.Units.MemDS.LocateExOldBehavior==true || Data.Eof || Data.Bof)
					{
            Resync(0);
					}
        else 
          Resync(TResyncMode.rmCenter|TResyncMode.rmExact);
        DoAfterScroll();
      }
      return Result;
    }
    /// <summary>
    /// Метод Lookup Delphi
    /// </summary>
    [return: Borland.Vcl.Variant]
    public override Object 
    Lookup([In] String KeyFields, [In] [Borland.Vcl.Variant] Object KeyValues, [In] String ResultFields)
    {
      Object Result = null;
      IntPtr Bookmark = IntPtr.Zero;
      TDataSetState SaveState = default(TDataSetState);
      // The result is Null unless a match is found.
      Result = Borland.Vcl.Units.Variants.Null();
      // On a filtered open data set the filter is re-evaluated first and the position restored by
      // bookmark, falling back to First when the bookmarked row is gone.
      if (Active && Filtered)
			{
        Bookmark = GetBookmark();
        try
				{
          Data.FilterUpdated();
          Resync(0);
          try
					{
            GotoBookmark(Bookmark);
					}
          catch (System.Exception)
					{
            First();
					}
				}
        finally
				{
          // The bookmark is returned to its pool even if refreshing fails.
          if (Bookmark !=IntPtr.Zero)
            FreeBookmark(ref Bookmark);
				}
			}
      // LocateRecord is called with empty options and SavePos true.
      if (LocateRecord(KeyFields, KeyValues, 0, true))
			{
        // The result fields are read in dsCalcFields after CalculateFields fills TempBuffer for
        // the located record.
        SaveState = SetTempState(TDataSetState.dsCalcFields);
        try
				{
          CalculateFields(TempBuffer());
          Result = get_FieldValues(ResultFields);
				}
        finally
				{
          RestoreState(TDataSetState.dsBrowse);
				}
			}
      return Result;
    }
    /// <summary>
    /// Метод UpdateStatus Delphi
    /// </summary>
    public override TUpdateStatus 
    UpdateStatus()
    {
      TUpdateStatus Result = (TUpdateStatus)(TUpdateStatus.usUnmodified);
      // Only in cached-updates mode on a non-empty set is the status read from TRecInfo, from the
      // calc buffer while calc fields are computed; otherwise it is unmodified.
      if (CachedUpdates && !(IsEmpty()))
			{
        int tmp;
        IntPtr SrcBuffer;
        PRecInfo RecInfo;
        if (State==TDataSetState.dsCalcFields)
          SrcBuffer = CalcBuffer;
        else 
          SrcBuffer = ActiveBuffer();
        tmp = FRecInfoOfs;
        PRecInfo tmp_1;
        IntPtr tmp_2 = SrcBuffer;
        IntPtr tmp_3 = IntPtr.Zero;
        if (System.IntPtr.Size == 4)
          tmp_3 = (IntPtr)(tmp_2.ToInt32() + tmp);
        else
          tmp_3 = (IntPtr)(tmp_2.ToInt64() + tmp);
        tmp_1 = (PRecInfo)(tmp_3);
        RecInfo = tmp_1;
        Result = RecInfo.UpdateStatus;
			}
      else
        Result = TUpdateStatus.usUnmodified;
      return Result;
    }
    /// <summary>
    /// Метод UpdateResult Delphi
    /// </summary>
    public TUpdateAction 
    UpdateResult()
    {
      TUpdateAction Result = (TUpdateAction)(TUpdateAction.uaFail);
      UpdateCursorPos();
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 4477);
      // urNone maps to uaApplied; other actions are cast to TUpdateAction by their numeric value.
      Result = (Data.GetUpdateResult()==TUpdateRecAction.urNone)?TUpdateAction.uaApplied:(TUpdateAction)(Data.GetUpdateResult());
      return Result;
    }
    /// <summary>
    /// Метод ApplyUpdates Delphi
    /// </summary>
    public virtual void 
    ApplyUpdates()
    {
      // Applies updated, inserted and deleted records.
      ApplyUpdates(TUpdateRecKinds.ukUpdate|TUpdateRecKinds.ukInsert|TUpdateRecKinds.ukDelete);
    }
    /// <summary>
    /// Метод ApplyUpdates Delphi
    /// </summary>
    public virtual void 
    ApplyUpdates([In] TUpdateRecKinds UpdateRecKinds)
    {
      // Pending edits are posted before the cached-mode check.
      CheckActive();
      FreeRefBuffers();
      if (State!=TDataSetState.dsBrowse)
        Post();
      CheckCachedUpdateMode();
      UpdateCursorPos();
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 4498);
      // Two scratch buffers are handed to the store for the run and FInCacheProcessing points old
      // and new value reads at them; the finally block frees both and reloads buffers even on
      // failure.
      NewCacheRecBuf = AllocRecordBuffer();
      OldCacheRecBuf = AllocRecordBuffer();
      FInCacheProcessing = true;
      try
			{
        Data.SetCacheRecBuf(NewCacheRecBuf, OldCacheRecBuf);
        Data.ApplyUpdates(UpdateRecKinds);
			}
      finally
			{
        FInCacheProcessing = false;
        FreeRecordBuffer(ref NewCacheRecBuf);
        FreeRecordBuffer(ref OldCacheRecBuf);
        Resync(0);
			}
    }
    /// <summary>
    /// Метод CommitUpdates Delphi
    /// </summary>
    public void 
    CommitUpdates()
    {
      // Same scratch-buffer setup as ApplyUpdates, but Resync runs after the finally, so it is
      // skipped when committing throws.
      CheckActive();
      CheckCachedUpdateMode();
      FreeRefBuffers();
      UpdateCursorPos();
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 4520);
      NewCacheRecBuf = AllocRecordBuffer();
      OldCacheRecBuf = AllocRecordBuffer();
      FInCacheProcessing = true;
      try
			{
        Data.SetCacheRecBuf(NewCacheRecBuf, OldCacheRecBuf);
        Data.CommitUpdates();
			}
      finally
			{
        FInCacheProcessing = false;
        FreeRecordBuffer(ref NewCacheRecBuf);
        FreeRecordBuffer(ref OldCacheRecBuf);
			}
      Resync(0);
    }
    /// <summary>
    /// Метод CancelUpdates Delphi
    /// </summary>
    public void 
    CancelUpdates()
    {
      // The current edit is cancelled before the cached-mode check, then the store discards its
      // cached changes and buffers reload.
      CheckActive();
      FreeRefBuffers();
      Cancel();
      CheckCachedUpdateMode();
      UpdateCursorPos();
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 4542);
      Data.CancelUpdates();
      Resync(0);
    }
    /// <summary>
    /// Метод RestoreUpdates Delphi
    /// </summary>
    public void 
    RestoreUpdates()
    {
      // Same order as CancelUpdates, with the store restoring updates instead.
      CheckActive();
      FreeRefBuffers();
      Cancel();
      CheckCachedUpdateMode();
      UpdateCursorPos();
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 4554);
      Data.RestoreUpdates();
      Resync(0);
    }
    /// <summary>
    /// Метод RevertRecord Delphi
    /// </summary>
    public void 
    RevertRecord()
    {
      TDataSetState tmp;
      CheckActive();
      // The active buffer drops its references first, then any edit, insert or key edit is
      // cancelled before only the current record is reverted.
      FreeRefComplexFields(ActiveBuffer(), true);
      tmp = State;
      if (tmp==TDataSetState.dsEdit||tmp==TDataSetState.dsInsert||tmp==TDataSetState.dsSetKey)
			{
        Cancel();
			}
      CheckCachedUpdateMode();
      UpdateCursorPos();
      if (Data==null)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Common\Source\MemDS.pas", 4567);
      Data.RevertRecord();
      Resync(0);
    }
    /// <summary>
    /// Метод SaveToXML Delphi
    /// </summary>
    public void 
    SaveToXML(TStream Destination)
    {
      // The service does the writing and is created on demand.
      CheckDataSetService();
      FDataSetService.SaveToXML(Destination);
    }
    /// <summary>
    /// Метод SaveToXML Delphi
    /// </summary>
    public void 
    SaveToXML([In] String FileName)
    {
      // Opens the file with mode 0xFFFF and frees the stream even if saving fails.
      TFileStream FS = new TFileStream(FileName, 0xFFFF);
      try
      {
        SaveToXML(FS);
      }
      finally
      {
        FS.Free();
      }
    }
    /// <summary>
    /// Метод SetRange Delphi
    /// </summary>
    public void 
    SetRange([In] Object[] StartValues, [In] Object[] EndValues, [DefaultParameterValue(false)] bool StartExlusive, [DefaultParameterValue(false)] bool EndExclusive)
    {
      int tmp;
      PRecInfo RecInfo;
      int tmp_1;
      PRecInfo RecInfo1;
      // Both bounds are filled through SetRangeBuffer, which clears each buffer and enters
      // dsSetKey; the exclusive flags go straight into each buffer's TRecInfo before ApplyRange
      // installs the filter.
      CheckBrowseMode();
      SetRangeBuffer(FRangeStartBuffer, StartValues, true);
      IntPtr tmp_2 = FRangeStartBuffer;
      tmp = FRecInfoOfs;
      IntPtr tmp_4 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_4 = (IntPtr)(tmp_2.ToInt32() + tmp);
      else
        tmp_4 = (IntPtr)(tmp_2.ToInt64() + tmp);
      RecInfo = (PRecInfo)(tmp_4);
      RecInfo.KeyExclusive = StartExlusive;
      SetRangeBuffer(FRangeEndBuffer, EndValues, true);
      IntPtr tmp_5 = FRangeEndBuffer;
      tmp_1 = FRecInfoOfs;
      IntPtr tmp_7 = IntPtr.Zero;
      if (System.IntPtr.Size == 4)
        tmp_7 = (IntPtr)(tmp_5.ToInt32() + tmp_1);
      else
        tmp_7 = (IntPtr)(tmp_5.ToInt64() + tmp_1);
      RecInfo1 = (PRecInfo)(tmp_7);
      RecInfo1.KeyExclusive = EndExclusive;
      ApplyRange();
    }
    /// <summary>
    /// Метод ApplyRange Delphi
    /// </summary>
    public void 
    ApplyRange()
    {
      bool tmp;
      // Outside dsSetKey nothing happens; Modified is captured before CheckBrowseMode ends the key
      // edit, and only a modified key edit installs RecordFilterRange, refilters and moves to the
      // first record.
      if (State==TDataSetState.dsSetKey)
			{
        tmp = Modified;
        CheckBrowseMode();
        if (tmp)
				{
          Data.set_FilterRangeFunc(RecordFilterRange);
          Data.FilterUpdated();
          Resync(0);
          First();
          FRanged = true;
				}
			}
    }
    /// <summary>
    /// Метод CancelRange Delphi
    /// </summary>
    public void 
    CancelRange()
    {
      // Unlike ResetRange, the bound buffers keep their values; only the callback is removed and
      // the rows reload.
      if (FRanged)
			{
        Data.set_FilterRangeFunc(null);
        Data.FilterUpdated();
        Resync(0);
        First();
        FRanged = false;
			}
    }
    /// <summary>
    /// Метод SetRangeStart Delphi
    /// </summary>
    public void 
    SetRangeStart()
    {
      // An empty value array clears the start bound and leaves the data set in dsSetKey for the
      // caller to assign key fields before ApplyRange.
      object[] tmp_1 = new object[0];
      SetRangeBuffer(FRangeStartBuffer, tmp_1, true);
    }
    /// <summary>
    /// Метод SetRangeEnd Delphi
    /// </summary>
    public void 
    SetRangeEnd()
    {
      object[] tmp_1 = new object[0];
      SetRangeBuffer(FRangeEndBuffer, tmp_1, true);
    }
    /// <summary>
    /// Метод EditRangeStart Delphi
    /// </summary>
    public void 
    EditRangeStart()
    {
      // Clear is false, so the current start bound values stay and can be edited.
      object[] tmp_1 = new object[0];
      SetRangeBuffer(FRangeStartBuffer, tmp_1, false);
    }
    /// <summary>
    /// Метод EditRangeEnd Delphi
    /// </summary>
    public void 
    EditRangeEnd()
    {
      object[] tmp_1 = new object[0];
      SetRangeBuffer(FRangeEndBuffer, tmp_1, false);
    }

    /// <summary>
    /// Метод IsSequenced Delphi
    /// </summary>
    public override bool 
    IsSequenced()
    {
      bool Result = false;

      // Always true, so record numbers are treated as positions.
      Result = true;
      
      return Result;
    }
    /// <summary>
    /// Getter and setter for Prepared. Метод property Prepared Delphi
    /// </summary>
    [Browsable(false)]
    public bool 
    Prepared
    {
      get
      {
        bool Result = false;
        Result = GetPrepared();
        return Result;
      }
      set
      {
        SetPrepared(value);
      }
    }
    /// <summary>
    /// Getter and setter for CachedUpdates. Метод property CachedUpdates Delphi
    /// </summary>
    [Browsable(false)]
    public bool 
    CachedUpdates
    {
      get
      {
        bool Result = false;
        Result = FCachedUpdates;
        return Result;
      }
      set
      {
        SetCachedUpdates(value);
      }
    }
    /// <summary>
    /// Метод property UpdatesPending Delphi
    /// </summary>
    [Browsable(false)]
    public bool 
    UpdatesPending
    {
      get
      {
        bool Result = false;
        Result = GetUpdatesPending();
        return Result;
      }
    }
    /// <summary>
    /// Getter and setter for LocalUpdate. Метод property LocalUpdate Delphi
    /// </summary>
    [Browsable(false)]
    public bool 
    LocalUpdate
    {
      get
      {
        bool Result = false;
        Result = FLocalUpdate;
        return Result;
      }
      set
      {
        SetLocalUpdate(value);
      }
    }

    /// <summary>
    /// Getter and setter for UpdateRecordTypes. Метод property UpdateRecordTypes Delphi
    /// </summary>
    [Browsable(false)]
    public TUpdateRecordTypes 
    UpdateRecordTypes
    {
      get
      {
        TUpdateRecordTypes Result = (TUpdateRecordTypes)(0);
        Result = GetUpdateRecordTypes();
        return Result;
      }
      set
      {
        SetUpdateRecordTypes(value);
      }
    }
    /// <summary>
    /// Getter and setter for SparseArrays. Метод property SparseArrays Delphi
    /// </summary>
    [Browsable(false)]
    public bool 
    SparseArrays
    {
      get
      {
        bool Result = false;
        Result = GetSparseArrays();
        return Result;
      }
      set
      {
        SetSparseArrays(value);
      }
    }

    /// <summary>
    /// Метод property Ranged Delphi
    /// </summary>
    [Browsable(false)]
    public bool 
    Ranged
    {
      get
      {
        bool Result = false;
        Result = FRanged;
        return Result;
      }
    }
    /// <summary>
    /// Getter and setter for KeyExclusive. Метод property KeyExclusive Delphi
    /// </summary>
    [Browsable(false)]
    public bool 
    KeyExclusive
    {
      get
      {
        bool Result = false;
        // Readable and writable only in dsSetKey.
        Result = GetKeyExclusive();
        return Result;
      }
      set
      {
        SetKeyExclusive(value);
      }
    }
    /// <summary>
    /// Getter and setter for LocalConstraints. Метод property LocalConstraints Delphi
    /// </summary>
    [Browsable(false)]
    public bool 
    LocalConstraints
    {
      get
      {
        bool Result = false;
        Result = FLocalConstraints;
        return Result;
      }
      set
      {
        // Takes effect at the next CreateFieldDef.
        FLocalConstraints = value;
      }
    }
    /// <summary>
    /// Getter and setter for OnUpdateError. Метод property OnUpdateError Delphi
    /// </summary>
      [Browsable(false)]
      public event TUpdateErrorEvent OnUpdateError
      {
          // Synchronized locks on the instance for each accessor; add replaces any handler rather
          // than chaining.
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
          {
              set_OnUpdateError(value);
          }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
          {
              // Remove clears the handler only when the given delegate is the current one.
              if ((object)get_OnUpdateError() == (object)value)
                  set_OnUpdateError(null);
          }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public TUpdateErrorEvent get_OnUpdateError()
      {
          TUpdateErrorEvent Result = default(TUpdateErrorEvent);
          Result = FOnUpdateError;
          return Result;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnUpdateError(TUpdateErrorEvent Value)
      {
          FOnUpdateError = Value;
      }



      /// <summary>
      /// Getter and setter for OnUpdateRecord. Метод property OnUpdateRecord Delphi
      /// </summary>
      [Browsable(false)]
      public event TUpdateRecordEvent OnUpdateRecord
      {
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
          {
              // Same single-handler rule as OnUpdateError.
              set_OnUpdateRecord(value);
          }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
          {
              if ((object)get_OnUpdateRecord() == (object)value)
                  set_OnUpdateRecord(null);
          }
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public TUpdateRecordEvent get_OnUpdateRecord()
      {
          TUpdateRecordEvent Result = default(TUpdateRecordEvent);
          Result = FOnUpdateRecord;
          return Result;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      public void set_OnUpdateRecord(TUpdateRecordEvent Value)
      {
          FOnUpdateRecord = Value;
      }

    /// <summary>
    /// Setter and getter for IndexFieldNames. Метод property IndexFieldNames Delphi
    /// </summary>
    [Browsable(false)]
    public String 
    IndexFieldNames
    {
      get
      {
        String Result = (String)(null);
        Result = FIndexFieldNames;
        return Result;
      }
      [param: In]
      set
      {
        // Goes through SetIndexFieldNames, which resorts an open data set.
        SetIndexFieldNames(value);
      }
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Returns a field def name that is not yet used under the parent (at the top level when it is empty)
    /// </summary>
    private String 
    GetUniqueFieldDefName(String ParentFieldName, String FieldName, int Index)
    {
      String Result;
      String Name;
      // Index 0 tries the bare name, and each retry appends _Index with the next number.
      if (Index == 0)
        Name = FieldName;
      else
        Name = FieldName+"_"+Borland.Vcl.Units.SysUtils.IntToStr(Index);
      // Appends _1, _2, and so on until the dotted name is free. For example, if A.X exists, the
      // result is X_1; a second top-level ID is ID_1.
      if (FieldDefs.IndexOf(ParentFieldName=="" ? Name : ParentFieldName+"."+Name) != -1)
        Result = GetUniqueFieldDefName(ParentFieldName, FieldName, Index+1);
      else
        Result = Name;
      return Result;
    }
    /// <summary>
    /// Creates child field defs for an object or array field def
    /// </summary>
    private void 
    CreateObjectFieldDefs(TObjectType ObjType, TFieldDef Parent)
    {
      TFieldDef FieldDef;
      TFieldType FieldType;
      TAttribute Attribute;
      ushort Size;
      int ItemCount;
      String Name;
      // Object type code 15 or sparse arrays give one child per attribute; otherwise each
      // attribute repeats for ObjType.Size elements, capped at MaxArrayItem, so size 3 with 2
      // attributes gives 6 child defs.
      if (ObjType.DataType == 15 || SparseArrays)
        ItemCount = 1;
      else
      {
        ItemCount = ObjType.Size;
        if (ItemCount > Devart.Dac.Units.MemData.MaxArrayItem)
          ItemCount = Devart.Dac.Units.MemData.MaxArrayItem;
      }
      for (int f = 0; f < ObjType.AttributeCount; f++)
      {
        for (int i = 0; i < ItemCount; i++)
        {
          Attribute = ObjType[f];
          FieldType = GetFieldType(Attribute.DataType);
          Size = 0;
          // Only string and wide-string children carry a size, the attribute length; the others
          // stay 0.
          if (FieldType == TFieldType.ftString || FieldType == TFieldType.ftWideString)
            Size = Attribute.Length;
          FieldDef = new TFieldDef((TCollection)(Parent.ChildDefs));
          // Children of code 15 take the attribute name; other children take GetObjectFieldDefName
          // by element index, such as 0 and 1.
          if (ObjType.DataType == 15)
            Name = Attribute.Name;
          else
            Name = GetObjectFieldDefName(Parent, i, ObjType);
          FieldDef.Name = GetUniqueFieldDefName(Parent.Name, Name, 0);
          FieldDef.DataType = FieldType;
          FieldDef.Size = Size;
          FieldDef.Required = false;
          // A read-only parent makes every child read-only.
          if ((Parent.Attributes & TFieldAttributes.faReadonly) != 0)
            FieldDef.Attributes = FieldDef.Attributes | TFieldAttributes.faReadonly;
          // Nested objects and arrays recurse with the new def as parent.
          if (FieldType == TFieldType.ftADT || FieldType == TFieldType.ftArray)
            CreateObjectFieldDefs(Attribute.ObjectType, FieldDef);
        }
      }
    }
    /// <summary>
    /// Turns array field defs into unnamed ADT field defs
    /// </summary>
    private static void 
    ConvertArrayDefsToADT(TFieldDefs FieldDefs)
    {
      // Recursive over child defs; each array def becomes an ADT with size 0 and the faUnNamed
      // marker that RestoreArrayDefs looks for.
      for (int i = 0; i < FieldDefs.Count; i++)
      {
        if (FieldDefs[i].DataType == TFieldType.ftArray)
        {
          FieldDefs[i].DataType = TFieldType.ftADT;
          FieldDefs[i].Size = 0;
          FieldDefs[i].Attributes = FieldDefs[i].Attributes | TFieldAttributes.faUnNamed;
        }
        if (FieldDefs[i].HasChildDefs())
          ConvertArrayDefsToADT(FieldDefs[i].ChildDefs);
      }
    }
    /// <summary>
    /// Turns unnamed ADT field defs back into array field defs
    /// </summary>
    private static void 
    RestoreArrayDefs(TFieldDefs FieldDefs)
    {
      for (int i = 0; i < FieldDefs.Count; i++)
      {
        // ADTs carrying faUnNamed are turned back into arrays and the marker is cleared.
        if (FieldDefs[i].DataType == TFieldType.ftADT && (FieldDefs[i].Attributes & TFieldAttributes.faUnNamed) != 0)
        {
          FieldDefs[i].DataType = TFieldType.ftArray;
          FieldDefs[i].Size = 0;
          FieldDefs[i].Attributes = FieldDefs[i].Attributes & ~TFieldAttributes.faUnNamed;
        }
        if (FieldDefs[i].HasChildDefs())
          RestoreArrayDefs(FieldDefs[i].ChildDefs);
      }
    }
    /// <summary>
    /// Raises an error for the first required data field that is empty
    /// </summary>
    private void 
    CheckRequiredFields()
    {
      TField Field;
      // Only required, writable data fields are checked; the first null one gets focus and raises
      // a field-required error, so later ones go unreported.
      for (int i = 0; i < Fields.Count; i++)
      {
        Field = Fields[i];
        if (Field.Required && !Field.ReadOnly && Field.FieldKind == TFieldKind.fkData && Field.IsNull)
        {
          Field.FocusControl();
          Borland.Vcl.Units.Db.DatabaseErrorFmt(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.Units.DBConsts),"Borland.Vcl.DBConsts:SFieldRequired"), new Object[] { (Object)(Field.DisplayName) }, null);
        }
      }
    }
    /// <summary>
    /// Copies a master field value into the linked detail field
    /// </summary>
    private void 
    CopyMasterFieldValue(TDataSet MasterDataSet, String MasterName, String DetailName)
    {
      TField MasterField;
      TField DetailField;
      // Names missing on either side, and read-only detail fields, are skipped.
      MasterField = MasterDataSet.FindField(MasterName);
      if (MasterField != null)
      {
        DetailField = FindField(DetailName);
        if (DetailField != null && !DetailField.ReadOnly)
        {
          // Largeint detail fields get Convert.ToInt64 of the master value; other fields use
          // Assign.
          if (DetailField is TLargeintField)
            (DetailField as TLargeintField).AsLargeInt = System.Convert.ToInt64(MasterField.Value);
          else
            DetailField.Assign(MasterField);
        }
      }
    }
    /// <summary>
    /// Prepares key field values and types for locating a record
    /// </summary>
    private void 
    PrepareLocateValues(ref eu Info)
    {
      Object Value;
      int i;
      int j;
      // Builds per-key value buffers and type codes in Info and reorders the keys so those
      // matching the leading index columns come first.
      Info.CalcKeyFields = false;
      Info.FieldCount = Info.KeyFields.Count;
      // Values is resized to FieldCount, keeping existing entries, and every entry is then set to
      // zero below.
      IntPtr[] NewValues = new IntPtr[Info.FieldCount > 0 ? Info.FieldCount : 0];
      if (Info.Values != null)
        System.Array.Copy(Info.Values, NewValues, System.Math.Min(Info.Values.Length, NewValues.Length));
      Info.Values = NewValues;
      for (i = 0; i < Info.FieldCount; i++)
      {
        Info.Values[i] = IntPtr.Zero;
        // Any calculated key descriptor sets CalcKeyFields.
        if ((Info.KeyFields[i] as TFieldDesc).FieldDescKind == TFieldDescKind.fdkCalculated)
          Info.CalcKeyFields = true;
      }
      Info.IndexedFieldCount = 0;
      // Index reuse is allowed only for an exact search on a TMemData: no partial key, no partial
      // compare and no nearest match.
      if (Data is TMemData && (Info.Options & TLocateExOptions.lxPartialKey) == 0
        && (Info.Options & TLocateExOptions.lxPartialCompare) == 0 && (Info.Options & TLocateExOptions.lxNearest) == 0)
      {
        TSortColumn[] IndexFields = (Data as TMemData).IndexFields;
        int Count = (IndexFields != null ? IndexFields.Length : 0);
        for (i = 0; i < Count; i++)
        {
          // Matching stops at the first index column whose case-insensitivity differs from the
          // option or that is not among the keys; IndexedFieldCount then counts the matching
          // prefix.
          if (((Data as TMemData).IndexFields[i].SortType == TSortType.stCaseInsensitive) ^ ((Info.Options & TLocateExOptions.lxCaseInsensitive) != 0))
            break;
          j = Info.KeyFields.IndexOf((Data as TMemData).IndexFields[i].FieldDesc);
          if (j <= -1)
            break;
          // A key found later in the list is swapped into the next prefix slot together with its
          // value. Example: keys B;A with index A;B swap A into slot 0, then B is already in slot
          // 1, giving IndexedFieldCount 2.
          if (Info.IndexedFieldCount != j)
          {
            Info.FieldDesc = Info.KeyFields[Info.IndexedFieldCount] as TFieldDesc;
            Info.KeyFields[Info.IndexedFieldCount] = Info.KeyFields[j];
            Info.KeyFields[j] = Info.FieldDesc;
            // A key value that is not an array is first wrapped into a variant array of FieldCount
            // slots so it can be swapped.
            if (!Variants.VarIsArray(Info.KeyValues))
            {
              Value = Info.KeyValues;
              Info.KeyValues = Variants.VarArrayCreate(new int[] { 0, Info.FieldCount-1 }, 12);
              Borland.Vcl.VariantHelper.set_Items(Info.KeyValues, new int[] { i }, Value);
              for (int k = 1; k < Info.FieldCount; k++)
                Borland.Vcl.VariantHelper.set_Items(Info.KeyValues, new int[] { k }, (Object)Variants.Unassigned());
            }
            Value = Borland.Vcl.VariantHelper.get_Items(Info.KeyValues, new int[] { Info.IndexedFieldCount });
            Borland.Vcl.VariantHelper.set_Items(Info.KeyValues, new int[] { Info.IndexedFieldCount }, (Object)Borland.Vcl.VariantHelper.get_Items(Info.KeyValues, new int[] { j }));
            Borland.Vcl.VariantHelper.set_Items(Info.KeyValues, new int[] { j }, Value);
          }
          Info.IndexedFieldCount = Info.IndexedFieldCount + 1;
        }
      }
      int[] NewTypes = new int[Info.FieldCount > 0 ? Info.FieldCount : 0];
      if (Info.Types != null)
        System.Array.Copy(Info.Types, NewTypes, System.Math.Min(Info.Types.Length, NewTypes.Length));
      Info.Types = NewTypes;
      // Each key's value is taken from the variant array by position, Null past its upper bound; a
      // scalar serves key 0 and the rest get Null.
      for (i = 0; i < Info.FieldCount; i++)
      {
        Value = Variants.Unassigned();
        if (Variants.VarIsArray(Info.KeyValues) && (Info.FieldCount > 1 || Variants.VarArrayHighBound(Info.KeyValues, 1) == 0))
        {
          if (i <= Variants.VarArrayHighBound(Info.KeyValues, 1))
            Value = Borland.Vcl.VariantHelper.get_Items(Info.KeyValues, new int[] { i });
          else
            Value = Variants.Null();
        }
        else
        {
          if (i == 0)
            Value = Info.KeyValues;
          else
            Value = Variants.Null();
        }
        // Keys in the index prefix convert with the field's own type, so strings are parsed; the
        // others convert without that parsing.
        CopyFieldValue(Value, out Info.Values[i], out Info.Types[i], Info.KeyFields[i] as TFieldDesc, (i < Info.IndexedFieldCount));
      }
    }
    /// <summary>
    /// Searches the sorted records between the first and last record numbers by bisection
    /// </summary>
    private bool 
    LocateIndexedRecord(ref eu Info)
    {
      int Cmp;
      int Last;
      int Middle;
      int First;
      bool Result = false;
      // An empty interval, FirstRecNo above LastRecNo, returns false at once.
      if (Info.FirstRecNo <= Info.LastRecNo)
      {
        First = Info.FirstRecNo;
        Last = Info.LastRecNo;
        // The ends are probed first: a result of 0 or below at First ends the search there, true
        // only for 0; likewise at Last for a result of 0 or above.
        Data.RecordNo = First;
        Cmp = djj(ref Info, this, true);
        if (Cmp <= 0)
          Result = Cmp == 0;
        else
        {
          Data.RecordNo = Last;
          Cmp = djj(ref Info, this, true);
          if (Cmp >= 0)
            Result = Cmp == 0;
          else
          {
            // Then bisection: First 1 and Last 9 probe 5; a negative result moves Last to 5, a
            // positive one First to 5, until a result is 0 or Last minus First reaches 1. The
            // store stays at the last probed record.
            do
            {
              Middle = (Last + First) / 2;
              Data.RecordNo = Middle;
              Cmp = djj(ref Info, this, true);
              if (Cmp < 0)
                Last = Middle;
              else if (Cmp > 0)
                First = Middle;
              else
              {
                Result = true;
                break;
              }
            } while (Last - First > 1);
          }
        }
      }
      return Result;
    }
    /// <summary>
    /// Adds the descriptors of the named key fields to the list
    /// </summary>
    private void 
    FillLocateFields(String KeyFields, TDAList List)
    {
      String FieldName;
      TFieldDesc FieldDesc;
      // Walks the semicolon-separated list from position 1; names the store does not know are left
      // out.
      int Pos = 1;
      while (true)
      {
        FieldName = Borland.Vcl.Units.Db.ExtractFieldName(KeyFields, ref Pos);
        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FieldName ,"")==0)
          break;
        FieldDesc = Data.FieldByName(FieldName);
        if (FieldDesc != null)
          List.Add(FieldDesc);
      }
    }
    /// <summary>
    /// Repositions the nested data set after its parent scrolled
    /// </summary>
    private void 
    ParentScrolled()
    {
      // Only a nested data set with a parent reacts; the parent's current bookmark bytes are
      // summed into Pos, 0 for an empty parent, to tell whether its row changed.
      if (FParentDataSet != null)
      {
        TMemDataSet Parent = FParentDataSet;
        int Pos = 0;
        if (!Parent.IsEmpty())
        {
          for (int i = 0; i < Parent.BookmarkSize; i++)
            Pos += Marshal.ReadByte(Parent.ActiveBuffer(), Parent.FBookmarkOfs + i);
        }
        // A different sum, or the first call with FLastParentPos 0, goes to the first record and
        // remembers Pos; the same sum keeps the position and only reloads the buffers.
        if (FLastParentPos == 0 || Pos != FLastParentPos)
        {
          First();
          FLastParentPos = Pos;
        }
        else
        {
          UpdateCursorPos();
          Resync(0);
        }
      }
    }

    #endregion

  }
}
