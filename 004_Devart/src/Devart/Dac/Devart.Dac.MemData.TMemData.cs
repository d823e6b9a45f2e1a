/*
 * Keeps a dataset's records in unmanaged items drawn from the blocks of a block manager, and
 * provides cursor moves, bookmarks, editing, cached updates, filtering and sorting over them. The
 * items form a doubly linked list. Navigation walks that list and skips the items OmitRecord
 * hides, while FRecordCount holds the number of visible items and each edit keeps it in step.
 * Under cached updates the first change copies the original record into the item's Rollback item,
 * which ApplyUpdates hands to the apply handler and which CommitUpdates or CancelUpdates then drop
 * or restore. TBlockManager hands out items of header size plus RecordSize bytes and releases a
 * block when its last used item comes back, so RecordSize must reach it through CheckBlockMan
 * before any item is allocated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// The record engine: records live in unmanaged items (a TItemHeader then the record) kept in
    /// a doubly linked list between FirstItem and LastItem; CurrentItem is the cursor (zero at BOF
    /// and EOF). Items come from the blocks of BlockMan. With cached updates a changed item keeps
    /// its original record in Rollback until the changes are committed or cancelled; deleted items
    /// stay in the list, hidden by FilterItemTypes.
    /// </summary>
    public partial class TMemData : TData
    {
        /// <summary>
        /// Supplies the memory of every item and rollback copy; CheckBlockMan copies this dataset's
        /// RecordSize into it before each allocation.
        /// </summary>
        protected internal TBlockManager BlockMan;
        /// <summary>
        /// FirstItem and LastItem are the two ends of the item list, and both are zero when there
        /// are no records.
        /// </summary>
        protected internal PItemHeader FirstItem;
        protected internal PItemHeader LastItem;
        /// <summary>
        /// Zero means the cursor is on no item; FBOF and FEOF then tell whether it sits before the
        /// first record or after the last.
        /// </summary>
        protected internal PItemHeader CurrentItem;
        /// <summary>
        /// Filled by SetIndexFieldNames and read by CompareRecords; while it is empty, SortItems
        /// leaves the list order unchanged.
        /// </summary>
        protected internal TSortColumns FIndexFields;
        /// <summary>
        /// The sort text is kept so that InternalOpen can parse it again once the field descriptors
        /// exist.
        /// </summary>
        protected internal string FIndexFieldNames = "";
        /// <summary>
        /// Raised by every FreeData call. A bookmark taken in an earlier iteration then finds its
        /// record by Order rather than by address, because the old item addresses no longer point
        /// into the list.
        /// </summary>
        protected internal int FRefreshIteration;

        public TMemData() : base()
        {
            BlockMan = new TBlockManager();
            FIndexFields = new TSortColumns();
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                base.Dispose();
                // FreeData runs before the blocks are freed, so the objects and strings the
                // records hold are released while their items can still be read.
                FreeData();
                FIndexFields.Free();
                BlockMan.Free();
            }
        }

        #region Items

        /// <summary>
        /// The record bytes start right after the header, so the header size is the offset: an item
        /// at address A with a header of H bytes has its record at A + H.
        /// </summary>
        protected internal static unsafe IntPtr ItemRecBuf(PItemHeader Item)
        {
            return (IntPtr)Item + sizeof(TItemHeader);
        }

        protected internal void CheckBlockMan()
        {
            // AllocItem uses this size both for the stride between items in a new block and for
            // zeroing a record, so it must match the current field layout.
            BlockMan.RecordSize = RecordSize;
        }

        protected internal PItemHeader NewItem()
        {
            PItemHeader Item;
            CheckBlockMan();
            // AllocItem has already zeroed the record part and set the item's Block and Flag; the
            // remaining header fields are set here.
            BlockMan.AllocItem(out Item);
            Item.Prev = IntPtr.Zero;
            Item.Next = IntPtr.Zero;
            Item.Rollback = IntPtr.Zero;
            // Every item starts unmodified; AddRecord marks it isAppended afterwards when updates
            // are cached.
            Item.Status = TItemStatus.isUnmodified;
            Item.UpdateResult = TUpdateRecAction.urNone;
            Item.FilterResult = TItemFilterState.fsNotChecked;
            return Item;
        }

        /// <summary>
        /// Frees an item with the objects and strings its record holds.
        /// </summary>
        protected internal void DisposeItem(PItemHeader Item)
        {
            // The rollback copy holds references of its own, taken by TakeRollbackRefs, so its
            // contents are freed separately before its item goes back to the block manager.
            if (Item.Rollback != IntPtr.Zero)
            {
                FreeComplexFields(ItemRecBuf(Item.Rollback), true);
                BlockMan.FreeItem(Item.Rollback);
                Item.Rollback = IntPtr.Zero;
            }
            FreeComplexFields(ItemRecBuf(Item), true);
            BlockMan.FreeItem(Item);
        }

        /// <summary>
        /// Makes the references a copied record holds its own: objects get one more reference,
        /// heap values are copied.
        /// </summary>
        protected internal void TakeRecordRefs(IntPtr RecBuf)
        {
            // Called after a raw byte copy into an item. Once it runs, the source buffer and the
            // item each own their values, and freeing one leaves the other intact. Calculated
            // fields are skipped.
            for (int i = 0; i < FFields.Count; i++)
                if (FFields[i].FieldDescKind != TFieldDescKind.fdkCalculated)
                    TakeFieldRef(FFields[i], RecBuf);
        }

        protected internal void TakeFieldRef(TFieldDesc FieldDesc, IntPtr RecBuf)
        {
            // Only fields whose slot holds a pointer need work; the byte copy has already carried
            // plain values.
            if (MemData.IsComplexFieldType(FieldDesc.DataType) || FieldDesc.DataType == MemData.dtExtString
                || FieldDesc.DataType == MemData.dtExtWideString || FieldDesc.DataType == MemData.dtExtVarBytes)
            {
                // The slot holds a GC handle for complex types, or a pointer into the string heap
                // for the external string and byte kinds.
                IntPtr Value = Marshal.ReadIntPtr(RecBuf, FieldDesc.Offset);
                if (MemData.IsComplexFieldType(FieldDesc.DataType))
                {
                    // Complex values are shared rather than copied: the object gains one more
                    // reference, and a zero or dead handle yields no object and is skipped.
                    TSharedObject Obj = MemUtils.GetGCHandleTarget(Value) as TSharedObject;
                    if (Obj != null)
                        Obj.AddRef();
                }
                else if (Value != IntPtr.Zero && FieldDesc.DataType == MemData.dtExtString)
                    Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, FStringHeap.AllocStr(Value, false, -1));
                else if (Value != IntPtr.Zero && FieldDesc.DataType == MemData.dtExtWideString)
                    Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, FStringHeap.AllocWideStr(Value, false, -1));
                else if (Value != IntPtr.Zero && FieldDesc.DataType == MemData.dtExtVarBytes)
                {
                    // A var-bytes value starts with a 16-bit length, read as unsigned, followed by
                    // the data. The copy takes the 2-byte prefix as well, so a length of 10 gives
                    // a 12-byte buffer.
                    int L = (ushort)Marshal.ReadInt16(Value) + 2;
                    IntPtr Bytes = FStringHeap.NewBuf(L);
                    MemUtils.CopyBuffer(Value, Bytes, L);
                    Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, Bytes);
                }
            }
        }

        /// <summary>
        /// Like TakeRecordRefs for the original record kept by cached updates: each blob is
        /// copied as it was before the edit in progress.
        /// </summary>
        protected internal void TakeRollbackRefs(IntPtr RecBuf)
        {
            // Blobs come first. Each blob slot is given the handle of the blob's CloneRollback
            // result, or zero when there is no blob, so the original record does not keep the blob
            // object the item goes on editing.
            for (int i = 0; i < FFields.Count; i++)
            {
                TFieldDesc FieldDesc = FFields[i];
                if (FieldDesc.FieldDescKind != TFieldDescKind.fdkCalculated && FieldDesc.IsBlob)
                {
                    TBlob Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, FieldDesc.Offset)) as TBlob;
                    Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, Blob != null ? Blob.CloneRollback().GCHandle : IntPtr.Zero);
                }
            }
            // Every other data field takes its own reference, as in TakeRecordRefs.
            for (int i = 0; i < FFields.Count; i++)
            {
                TFieldDesc FieldDesc = FFields[i];
                if (FieldDesc.FieldDescKind != TFieldDescKind.fdkCalculated && !FieldDesc.IsBlob)
                    TakeFieldRef(FieldDesc, RecBuf);
            }
        }

        /// <summary>
        /// Ends the rollback of the record's blobs: the edited values stay.
        /// </summary>
        protected internal void CommitBlobs(IntPtr RecBuf)
        {
            // After this, the blob's current contents are its base state; a later CancelRecord no
            // longer rolls back to what came before. Blobs that cannot roll back are left as they
            // are.
            for (int i = 0; i < FFields.Count; i++)
            {
                TFieldDesc FieldDesc = FFields[i];
                if (FieldDesc.FieldDescKind != TFieldDescKind.fdkCalculated && FieldDesc.IsBlob)
                {
                    TBlob Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, FieldDesc.Offset)) as TBlob;
                    if (Blob != null && Blob.CanRollback())
                        Blob.Commit();
                }
            }
        }

        protected internal void LinkItemBefore(PItemHeader Item, PItemHeader Before)
        {
            // A zero Before appends the item at the tail; when the list is empty, the item also
            // becomes the head. Order is not set here: callers either renumber or set it
            // themselves.
            if (Before == IntPtr.Zero)
            {
                Item.Prev = LastItem;
                Item.Next = IntPtr.Zero;
                if (LastItem != IntPtr.Zero)
                    LastItem.Next = Item;
                else
                    FirstItem = Item;
                LastItem = Item;
            }
            else
            {
                // Otherwise the item goes between Before.Prev and Before, and it becomes the head
                // when Before was the first item.
                Item.Next = Before;
                Item.Prev = Before.Prev;
                if (Before.Prev != IntPtr.Zero)
                    {
                        PItemHeader Link = Before.Prev;
                        Link.Next = Item;
                    }
                else
                    FirstItem = Item;
                Before.Prev = Item;
            }
        }

        /// <summary>
        /// Only the list links change. CurrentItem is left as it is, so callers move the cursor
        /// themselves before or after unlinking.
        /// </summary>
        protected internal void UnlinkItem(PItemHeader Item)
        {
            if (Item.Prev != IntPtr.Zero)
                {
                    PItemHeader Link = Item.Prev;
                    Link.Next = Item.Next;
                }
            else
                FirstItem = Item.Next;
            if (Item.Next != IntPtr.Zero)
                {
                    PItemHeader Link = Item.Next;
                    Link.Prev = Item.Prev;
                }
            else
                LastItem = Item.Prev;
            // The cleared links leave the detached item pointing nowhere, so it can be freed or
            // relinked without dragging its old neighbours along.
            Item.Prev = IntPtr.Zero;
            Item.Next = IntPtr.Zero;
        }

        /// <summary>
        /// Numbers the items 1, 2, ... in list order.
        /// </summary>
        protected internal void ReorderItems()
        {
            // Orders run 1..n with no gaps, which AddRecord's shifting and the Order-based
            // bookmark lookup after a reload rely on. For example, three items are numbered 1, 2
            // and 3.
            int Order = 0;
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
                Item.Order = ++Order;
        }

        /// <summary>
        /// Frees every item and block.
        /// </summary>
        public virtual void FreeData()
        {
            // Only the contents that records and rollback copies own are freed item by item. The
            // item memory itself goes all at once in BlockMan.FreeAll, so no FreeItem calls are
            // needed.
            PItemHeader Item = FirstItem;
            while (Item != IntPtr.Zero)
            {
                PItemHeader Next = Item.Next;
                if (Item.Rollback != IntPtr.Zero)
                    FreeComplexFields(ItemRecBuf(Item.Rollback), true);
                FreeComplexFields(ItemRecBuf(Item), true);
                Item = Next;
            }
            BlockMan.FreeAll();
            // The string heap holds the external string and byte copies of all records, so it can
            // be cleared in one step once no record refers to it.
            FStringHeap.Clear();
            FirstItem = IntPtr.Zero;
            LastItem = IntPtr.Zero;
            CurrentItem = IntPtr.Zero;
            FRecordCount = 0;
            // Moves bookmarks taken before this point onto the Order lookup, because the item
            // addresses they hold are now freed.
            FRefreshIteration++;
        }

        /// <summary>
        /// Sets the data back to empty after FreeData: no items, before the first record.
        /// </summary>
        public virtual void InitData()
        {
            FirstItem = IntPtr.Zero;
            LastItem = IntPtr.Zero;
            CurrentItem = IntPtr.Zero;
            FRecordCount = 0;
            // BOF and EOF both set is the empty state.
            FBOF = true;
            FEOF = true;
        }

        public void ClearItemsOmittedStatus()
        {
            // Forces OmitRecord to run the filter again the next time it visits each item.
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
                Item.FilterResult = TItemFilterState.fsNotChecked;
        }

        /// <summary>
        /// True when the item is hidden: its update status is not among FilterItemTypes or a
        /// filter rejects its record. The filter result is kept until the filters change.
        /// </summary>
        protected internal virtual bool OmitRecord(PItemHeader Item)
        {
            // The item's Status ordinal picks a bit of the type set; a status with ordinal 2, for
            // example, tests bit value 4. Items whose status is excluded are hidden without ever
            // reaching the filter.
            if ((FFilterItemTypes & (TItemTypes)(1 << (int)Item.Status)) == 0)
                return true;
            // With no active filter, only the status decides, and FilterResult is left untouched.
            if (!Filtered())
                return false;
            // The first visit runs FilterRecord and stores the outcome; later visits reuse it
            // until ClearItemsOmittedStatus or PutRecord resets it.
            if (Item.FilterResult == TItemFilterState.fsNotChecked)
                Item.FilterResult = FilterRecord(ItemRecBuf(Item)) ? TItemFilterState.fsNotOmitted : TItemFilterState.fsOmitted;
            return Item.FilterResult == TItemFilterState.fsOmitted;
        }

        /// <summary>
        /// Counts the visible items of a freshly fetched run that starts at Item.
        /// </summary>
        protected internal virtual void InitFetchedItems(PItemHeader Item, bool NoData, bool FetchBack)
        {
            // Walks from Item to the end of the list, or towards its start when FetchBack is set,
            // and adds each visible item to FRecordCount.
            while (Item != IntPtr.Zero)
            {
                // Freshly fetched records have never been filtered, so any stored result is
                // dropped before the check.
                Item.FilterResult = TItemFilterState.fsNotChecked;
                if (!OmitRecord(Item))
                    FRecordCount++;
                Item = FetchBack ? Item.Prev : Item.Next;
            }
        }

        /// <summary>
        /// A full pass through OmitRecord. It rebuilds FRecordCount after bulk changes, where
        /// counting step by step would be error-prone.
        /// </summary>
        protected internal int CountVisible()
        {
            int n = 0;
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
                if (!OmitRecord(Item))
                    n++;
            return n;
        }

        /// <summary>
        /// Refreshes the cached calculated fields of the items From..To (all items when both are
        /// zero) through the OnGetCachedBuffer handler.
        /// </summary>
        public void UpdateCachedBuffer(PItemHeader FromItem, PItemHeader ToItem)
        {
            // Without a handler there is nothing to refresh.
            if (FOnGetCachedBuffer == null)
                return;
            // A zero FromItem starts at the head. A zero ToItem never matches a list item, so the
            // walk then runs to the end; otherwise ToItem is the last item refreshed.
            PItemHeader Item = FromItem != IntPtr.Zero ? FromItem : FirstItem;
            while (Item != IntPtr.Zero)
            {
                FOnGetCachedBuffer(ItemRecBuf(Item), IntPtr.Zero);
                if (Item == ToItem)
                    break;
                Item = Item.Next;
            }
        }

        #endregion

        #region Open and close

        protected internal override void InternalOpen(bool DisableInitFields = false)
        {
            base.InternalOpen(DisableInitFields);
            // RecordSize is known once the base open has run, so the block manager receives it
            // here, before any record is fetched.
            CheckBlockMan();
            FirstItem = IntPtr.Zero;
            LastItem = IntPtr.Zero;
            CurrentItem = IntPtr.Zero;
            FRecordCount = 0;
            // A sort set before opening is parsed now that FieldByName can find the fields;
            // SetIndexFieldNames only sorts while the dataset is active.
            if (FIndexFieldNames != "")
                SetIndexFieldNames(FIndexFieldNames);
        }

        protected internal override void InternalClose()
        {
            // The records and their references go before the base close takes down the fields they
            // depend on.
            FreeData();
            base.InternalClose();
        }

        #endregion

        #region Navigation

        public override void SetToBegin()
        {
            // With no current item and BOF set, the next GetNextRecord starts at FirstItem.
            CurrentItem = IntPtr.Zero;
            FBOF = true;
            FEOF = false;
        }

        public override void SetToEnd()
        {
            CurrentItem = IntPtr.Zero;
            FEOF = true;
            FBOF = false;
        }

        public override void GetRecord(IntPtr RecBuf)
        {
            // Copies raw bytes only, so the buffer shares references with the item rather than
            // owning them.
            if (CurrentItem != IntPtr.Zero && RecBuf != IntPtr.Zero)
                MemUtils.CopyBuffer(ItemRecBuf(CurrentItem), RecBuf, RecordSize);
        }

        public override void GetNextRecord(IntPtr RecBuf)
        {
            // At EOF the call does nothing, and the cursor stays after the last record.
            if (FEOF)
                return;
            // From BOF the walk starts at the head. With no current item and BOF clear, there is
            // no next item, and the cursor ends at EOF.
            PItemHeader Item = CurrentItem == IntPtr.Zero ? (FBOF ? FirstItem : (PItemHeader)IntPtr.Zero) : CurrentItem.Next;
            while (Item != IntPtr.Zero && OmitRecord(Item))
                Item = Item.Next;
            if (Item == IntPtr.Zero)
            {
                FEOF = true;
                // Stepping from BOF when no item is visible clears BOF, so an empty or fully
                // hidden set ends with only EOF set.
                if (CurrentItem == IntPtr.Zero)
                    FBOF = false;
                CurrentItem = IntPtr.Zero;
                return;
            }
            CurrentItem = Item;
            FBOF = false;
            FEOF = false;
            // A zero buffer only moves the cursor.
            if (RecBuf != IntPtr.Zero)
                GetRecord(RecBuf);
        }

        public override void GetPriorRecord(IntPtr RecBuf)
        {
            if (FBOF)
                return;
            // The mirror of GetNextRecord: from EOF the walk starts at LastItem, and it skips
            // hidden items towards the head.
            PItemHeader Item = CurrentItem == IntPtr.Zero ? (FEOF ? LastItem : (PItemHeader)IntPtr.Zero) : CurrentItem.Prev;
            while (Item != IntPtr.Zero && OmitRecord(Item))
                Item = Item.Prev;
            if (Item == IntPtr.Zero)
            {
                FBOF = true;
                // Stepping back from EOF when no item is visible leaves only BOF set.
                if (CurrentItem == IntPtr.Zero)
                    FEOF = false;
                CurrentItem = IntPtr.Zero;
                return;
            }
            CurrentItem = Item;
            FBOF = false;
            FEOF = false;
            if (RecBuf != IntPtr.Zero)
                GetRecord(RecBuf);
        }

        public override int GetRecordCount()
        {
            // Kept up to date by the edits, fetches and recounts rather than counted here.
            return FRecordCount;
        }

        /// <summary>
        /// Position (from 1) of the current record among the visible ones; 0 at BOF or EOF.
        /// </summary>
        public override int GetRecordNo()
        {
            if (CurrentItem == IntPtr.Zero)
                return 0;
            // Counts visible items up to the current one. With A hidden, B and C visible and C
            // current, the result is 2; if the current item is itself hidden, the result is the
            // number of visible items before it.
            int n = 0;
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
            {
                if (!OmitRecord(Item))
                    n++;
                if (Item == CurrentItem)
                    return n;
            }
            // The current item was not found in the list.
            return 0;
        }

        public override void SetRecordNo(int Value)
        {
            int n = 0;
            // A Value of 1 selects the first visible item. A Value of zero, a negative Value or a
            // Value past the visible count matches nothing and leaves the cursor unchanged.
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
                if (!OmitRecord(Item) && ++n == Value)
                {
                    CurrentItem = Item;
                    FBOF = false;
                    FEOF = false;
                    return;
                }
        }

        public override void GetBookmark(PRecBookmark Bookmark)
        {
            // Stores the iteration, the address and the Order. At BOF or EOF the Order is -1,
            // which ReorderItems never assigns, so such a bookmark finds no item.
            Bookmark.RefreshIteration = FRefreshIteration;
            Bookmark.Item = CurrentItem;
            Bookmark.Order = CurrentItem != IntPtr.Zero ? CurrentItem.Order : -1;
        }

        /// <summary>
        /// Finds the bookmarked item: by address while the data was not reloaded, by Order after.
        /// </summary>
        protected internal PItemHeader FindBookmarkItem(PRecBookmark Bookmark)
        {
            PItemHeader Wanted = Bookmark.Item;
            // Even within the same iteration the list is walked, so an address that is no longer
            // linked, such as one of a removed record, yields zero instead of a freed item.
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
            {
                if (Bookmark.RefreshIteration == FRefreshIteration ? Item == Wanted : Item.Order == Bookmark.Order)
                    return Item;
            }
            return IntPtr.Zero;
        }

        public override void SetToBookmark(PRecBookmark Bookmark)
        {
            PItemHeader Item = FindBookmarkItem(Bookmark);
            // An unknown bookmark leaves the cursor where it is. A found item becomes current even
            // if it is hidden; BookmarkValid is the check that also tests visibility.
            if (Item != IntPtr.Zero)
            {
                CurrentItem = Item;
                FBOF = false;
                FEOF = false;
            }
        }

        public override bool BookmarkValid(PRecBookmark Bookmark)
        {
            if ((IntPtr)Bookmark == IntPtr.Zero)
                return false;
            PItemHeader Item = FindBookmarkItem(Bookmark);
            return Item != IntPtr.Zero && !OmitRecord(Item);
        }

        public override int CompareBookmarks(PRecBookmark Bookmark1, PRecBookmark Bookmark2)
        {
            bool Null1 = (IntPtr)Bookmark1 == IntPtr.Zero, Null2 = (IntPtr)Bookmark2 == IntPtr.Zero;
            // A null bookmark sorts before any other, and two null bookmarks are equal.
            if (Null1 || Null2)
                return Null1 == Null2 ? 0 : (Null1 ? -1 : 1);
            PItemHeader Item1 = FindBookmarkItem(Bookmark1), Item2 = FindBookmarkItem(Bookmark2);
            // Two bookmarks that both find no item also compare as equal here.
            if (Item1 == Item2)
                return 0;
            // Whichever item comes first in list order is the smaller one. A bookmark that finds
            // no item is never met in the walk, so it sorts after one that is found.
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
            {
                if (Item == Item1)
                    return -1;
                if (Item == Item2)
                    return 1;
            }
            return 0;
        }

        #endregion

        #region Editing

        public override TItemStatus GetUpdateStatus()
        {
            return CurrentItem != IntPtr.Zero ? CurrentItem.Status : TItemStatus.isUnmodified;
        }

        public override TUpdateRecAction GetUpdateResult()
        {
            return CurrentItem != IntPtr.Zero ? CurrentItem.UpdateResult : TUpdateRecAction.urNone;
        }

        public override void GetOldRecord(IntPtr RecBuf)
        {
            if (CurrentItem == IntPtr.Zero)
                return;
            // Without a rollback copy the current record is the original. Raw bytes are copied,
            // and no references are taken.
            PItemHeader Item = CurrentItem.Rollback != IntPtr.Zero ? CurrentItem.Rollback : CurrentItem;
            MemUtils.CopyBuffer(ItemRecBuf(Item), RecBuf, RecordSize);
        }

        /// <summary>
        /// Writes a record buffer into the current item, taking its own references before the
        /// item's old ones are dropped (the buffer may hold the same blob).
        /// </summary>
        public override void PutRecord(IntPtr RecBuf)
        {
            if (CurrentItem == IntPtr.Zero)
                return;
            IntPtr Dest = ItemRecBuf(CurrentItem);
            // The old bytes are saved to a temporary buffer so their references can be dropped
            // only after the new ones are taken. If the buffer and the item hold the same blob,
            // its count goes up before it goes down and never reaches zero.
            IntPtr Old = MemUtils.AllocValueBuffer(RecordSize);
            MemUtils.CopyBuffer(Dest, Old, RecordSize);
            MemUtils.CopyBuffer(RecBuf, Dest, RecordSize);
            TakeRecordRefs(Dest);
            FreeComplexFields(Old, true);
            MemUtils.FreeValueBuffer(Old);
            // New values may change the filter outcome, so the stored result is dropped.
            CurrentItem.FilterResult = TItemFilterState.fsNotChecked;
        }

        /// <summary>
        /// Called for a new record when no updates are cached (the dataset writes it to its
        /// source through OnAppend).
        /// </summary>
        protected internal virtual void InternalAppend(IntPtr RecBuf)
        {
            // Without a handler, nothing is written to a source.
            if (FOnAppend != null)
                FOnAppend();
        }

        protected internal virtual void InternalUpdate(IntPtr RecBuf)
        {
            if (FOnUpdate != null)
                FOnUpdate();
        }

        protected internal virtual void InternalDelete()
        {
            if (FOnDelete != null)
                FOnDelete();
        }

        protected internal void DoCacheChanged()
        {
            // Raised after each cached edit, deletion or revert.
            if (FOnCacheChanged != null)
                FOnCacheChanged();
        }

        /// <summary>
        /// Adds a record before the current one (at the end when at EOF, at the start when at
        /// BOF) and makes it current.
        /// </summary>
        public override void InsertRecord(IntPtr RecBuf)
        {
            PItemHeader Before;
            // At BOF the new record goes before the head, or at the tail when the list is empty.
            // At EOF, Before stays zero and the record is appended.
            if (CurrentItem != IntPtr.Zero)
                Before = CurrentItem;
            else if (FBOF)
                Before = FirstItem;
            else
                Before = IntPtr.Zero;
            AddRecord(RecBuf, Before);
        }

        public override void AppendRecord(IntPtr RecBuf)
        {
            AddRecord(RecBuf, IntPtr.Zero);
        }

        protected internal void AddRecord(IntPtr RecBuf, PItemHeader Before)
        {
            // Without cached or local updates the source is written first, before any item exists.
            if (!FCachedUpdates && !FLocalUpdate)
                InternalAppend(RecBuf);
            PItemHeader Item = NewItem();
            IntPtr Dest = ItemRecBuf(Item);
            MemUtils.CopyBuffer(RecBuf, Dest, RecordSize);
            // The item takes references of its own, and the caller's buffer keeps its own.
            TakeRecordRefs(Dest);
            // The blob edits made while composing the new record become the record's base state.
            CommitBlobs(Dest);
            if (FCachedUpdates)
                Item.Status = TItemStatus.isAppended;
            LinkItemBefore(Item, Before);
            // The new item takes the previous item's Order plus one, and every later item shifts
            // up by one. Inserting between Orders 3 and 4 gives the new item 4 and moves the old 4
            // to 5.
            Item.Order = Item.Prev != IntPtr.Zero ? Item.Prev.Order + 1 : 1;
            for (PItemHeader Next = Item.Next; Next != IntPtr.Zero; Next = Next.Next)
                Next.Order = Next.Order + 1;
            CurrentItem = Item;
            FBOF = false;
            FEOF = false;
            // The record counts only if it passes the status types and the filter.
            if (!OmitRecord(Item))
                FRecordCount++;
            if (FCachedUpdates)
                DoCacheChanged();
        }

        /// <summary>
        /// Writes the edited record into the current item; with cached updates the first change
        /// keeps the original record for CancelUpdates and ApplyUpdates.
        /// </summary>
        public override void UpdateRecord(IntPtr RecBuf)
        {
            if (CurrentItem == IntPtr.Zero)
                return;
            if (!FCachedUpdates && !FLocalUpdate)
                InternalUpdate(RecBuf);
            // an applied change is the server's row now: its edit is an update of that row, its delete a delete
            if (FCachedUpdates && CurrentItem.UpdateResult == TUpdateRecAction.urApplied)
                CommitItem(CurrentItem);
            // Only the first change of an unmodified item stores the original. Updated items
            // already have one, and appended items need none because reverting removes them.
            if (FCachedUpdates && CurrentItem.Status == TItemStatus.isUnmodified)
            {
                PItemHeader Rollback = NewItem();
                MemUtils.CopyBuffer(ItemRecBuf(CurrentItem), ItemRecBuf(Rollback), RecordSize);
                TakeRollbackRefs(ItemRecBuf(Rollback));
                CurrentItem.Rollback = Rollback;
                CurrentItem.Status = TItemStatus.isUpdated;
            }
            // Visibility is compared before and after the write. A change that makes the record
            // fail the filter lowers the count by one, and a change that makes it pass raises it
            // by one.
            bool WasVisible = !OmitRecord(CurrentItem);
            PutRecord(RecBuf);
            CommitBlobs(ItemRecBuf(CurrentItem));
            if (FCachedUpdates)
                CurrentItem.UpdateResult = TUpdateRecAction.urNone;
            if (WasVisible != !OmitRecord(CurrentItem))
                FRecordCount += WasVisible ? -1 : 1;
            if (FCachedUpdates)
                DoCacheChanged();
        }

        public override void PostRecord(IntPtr RecBuf)
        {
            UpdateRecord(RecBuf);
        }

        /// <summary>
        /// Puts back the item's values into the edited buffer.
        /// </summary>
        public override void CancelRecord(IntPtr RecBuf)
        {
            // Blob changes held in the edit buffer are undone first; then GetRecord overwrites the
            // buffer with the item's bytes.
            for (int i = 0; i < FFields.Count; i++)
            {
                TFieldDesc FieldDesc = FFields[i];
                if (FieldDesc.FieldDescKind != TFieldDescKind.fdkCalculated && FieldDesc.IsBlob)
                {
                    TBlob Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, FieldDesc.Offset)) as TBlob;
                    if (Blob != null && Blob.CanRollback())
                        Blob.Cancel();
                }
            }
            GetRecord(RecBuf);
        }

        /// <summary>
        /// Removes the current record; with cached updates a stored record is only marked deleted
        /// (hidden until the changes are committed or cancelled).
        /// </summary>
        public override void DeleteRecord()
        {
            PItemHeader Item = CurrentItem;
            if (Item == IntPtr.Zero)
                return;
            bool WasVisible = !OmitRecord(Item);
            // The successor is read before the item may be unlinked and freed.
            PItemHeader Next = Item.Next;
            if (!FCachedUpdates && !FLocalUpdate)
                InternalDelete();
            if (FCachedUpdates && Item.UpdateResult == TUpdateRecAction.urApplied)
                CommitItem(Item);
            // Items still only appended are removed outright. Other items become isDeleted and
            // stay in the list, and they keep an original copy, taken now unless an earlier update
            // already stored one.
            if (FCachedUpdates && Item.Status != TItemStatus.isAppended)
            {
                if (Item.Rollback == IntPtr.Zero)
                {
                    PItemHeader Rollback = NewItem();
                    MemUtils.CopyBuffer(ItemRecBuf(Item), ItemRecBuf(Rollback), RecordSize);
                    TakeRollbackRefs(ItemRecBuf(Rollback));
                    Item.Rollback = Rollback;
                }
                Item.Status = TItemStatus.isDeleted;
                // A pending deletion has no apply result yet.
                Item.UpdateResult = TUpdateRecAction.urNone;
            }
            else
            {
                // Without cached updates, or for an appended item, the item leaves the list and
                // its memory is freed.
                UnlinkItem(Item);
                DisposeItem(Item);
            }
            if (WasVisible)
                FRecordCount--;
            // The cursor moves to the next visible item, so a deleted item that stays hidden in
            // the list is skipped.
            while (Next != IntPtr.Zero && OmitRecord(Next))
                Next = Next.Next;
            CurrentItem = Next;
            // With no visible item after it, the cursor ends at EOF.
            if (Next == IntPtr.Zero)
            {
                FEOF = true;
                FBOF = false;
            }
            if (FCachedUpdates)
                DoCacheChanged();
        }

        #endregion

        #region Cached updates

        public override bool HasUpdatedOrDeletedRecords()
        {
            // Appended items do not count; only updates and deletions of stored records do.
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
                if (Item.Status == TItemStatus.isUpdated || Item.Status == TItemStatus.isDeleted)
                    return true;
            return false;
        }

        /// <summary>
        /// Takes the current record out of the data without writing anything (the record was
        /// removed at its source already).
        /// </summary>
        public void RemoveRecord()
        {
            // Unlike DeleteRecord, this runs no handler and changes no status. The cursor goes to
            // the next linked item, even one that is hidden.
            PItemHeader Item = CurrentItem;
            if (Item == IntPtr.Zero)
                return;
            bool WasVisible = !OmitRecord(Item);
            PItemHeader Next = Item.Next;
            UnlinkItem(Item);
            DisposeItem(Item);
            if (WasVisible)
                FRecordCount--;
            CurrentItem = Next;
            if (Next == IntPtr.Zero)
            {
                FEOF = true;
                FBOF = false;
            }
        }

        public override bool UpdatesPending
        {
            get
            {
                // Changes already applied but not yet committed are not pending.
                for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
                    if (Item.Status != TItemStatus.isUnmodified && Item.UpdateResult != TUpdateRecAction.urApplied)
                        return true;
                return false;
            }
        }

        private static TUpdateRecKind StatusToKind(TItemStatus Status)
        {
            // isUnmodified also maps to an update, but ApplyUpdates never passes unmodified items
            // here.
            switch (Status)
            {
                case TItemStatus.isAppended:
                    return TUpdateRecKind.ukInsert;
                case TItemStatus.isDeleted:
                    return TUpdateRecKind.ukDelete;
                default:
                    return TUpdateRecKind.ukUpdate;
            }
        }

        /// <summary>
        /// Hands each cached change to OnApplyRecord, in list order, with the new and the old
        /// record in the cache buffers. The handler's action is kept as the item's UpdateResult;
        /// urAbort stops, urRetry applies the item again.
        /// </summary>
        public override void ApplyUpdates(TUpdateRecKinds UpdateRecKinds)
        {
            // The items are gathered before any handler runs. Each kind tests its own bit of
            // UpdateRecKinds; for example, only the delete bit selects deleted items.
            List<PItemHeader> Items = new List<PItemHeader>();
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
                if (Item.Status != TItemStatus.isUnmodified && Item.UpdateResult != TUpdateRecAction.urApplied
                    && (UpdateRecKinds & (TUpdateRecKinds)(1 << (int)StatusToKind(Item.Status))) != 0)
                    Items.Add(Item);
            // The cursor is restored in the finally block even when a handler throws.
            PItemHeader SaveItem = CurrentItem;
            try
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    PItemHeader Item = Items[i];
                    TUpdateRecAction Action;
                    do
                    {
                        // The item is made current so the handler can read its status and result
                        // through the cursor methods.
                        CurrentItem = Item;
                        if (FNewCacheRecBuf != IntPtr.Zero)
                            MemUtils.CopyBuffer(ItemRecBuf(Item), FNewCacheRecBuf, RecordSize);
                        if (FOldCacheRecBuf != IntPtr.Zero)
                            MemUtils.CopyBuffer(ItemRecBuf(Item.Rollback != IntPtr.Zero ? Item.Rollback : Item), FOldCacheRecBuf, RecordSize);
                        // Without a handler, every change counts as applied. The last argument is
                        // true only for the final item.
                        Action = TUpdateRecAction.urApplied;
                        if (FOnApplyRecord != null)
                            FOnApplyRecord(StatusToKind(Item.Status), ref Action, i == Items.Count - 1);
                    } while (Action == TUpdateRecAction.urRetry);
                    // On success, the handler's view of the new record is copied back into the
                    // item as raw bytes.
                    if (Action == TUpdateRecAction.urApplied && FNewCacheRecBuf != IntPtr.Zero)
                        MemUtils.CopyBuffer(FNewCacheRecBuf, ItemRecBuf(Item), RecordSize);
                    Item.UpdateResult = Action;
                    // An abort stops the loop, and the items after this one keep the result they
                    // had.
                    if (Action == TUpdateRecAction.urAbort)
                        break;
                }
            }
            finally
            {
                CurrentItem = SaveItem;
            }
        }

        /// <summary>
        /// Makes the applied changes (all changes when none was applied through ApplyUpdates)
        /// the stored data: deleted items go, the others lose their original record.
        /// </summary>
        public override void CommitUpdates()
        {
            // When at least one change was applied, only applied changes commit. With three
            // changes and one applied, only that one commits and the other two stay pending.
            bool AnyApplied = false;
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
                if (Item.Status != TItemStatus.isUnmodified && Item.UpdateResult == TUpdateRecAction.urApplied)
                    AnyApplied = true;
            PItemHeader Current = FirstItem;
            while (Current != IntPtr.Zero)
            {
                PItemHeader Next = Current.Next;
                if (Current.Status != TItemStatus.isUnmodified && (!AnyApplied || Current.UpdateResult == TUpdateRecAction.urApplied))
                {
                    if (Current.Status == TItemStatus.isDeleted)
                    {
                        // The cursor is cleared when it points at an item about to be freed.
                        if (CurrentItem == Current)
                            CurrentItem = IntPtr.Zero;
                        UnlinkItem(Current);
                        DisposeItem(Current);
                    }
                    else
                        CommitItem(Current);
                }
                Current = Next;
            }
            // Removals leave gaps in Order, and removed deletions could change the count, so both
            // are rebuilt.
            ReorderItems();
            FRecordCount = CountVisible();
            if (FOnCacheApplied != null)
                FOnCacheApplied();
        }

        /// <summary>
        /// Makes the item's change its stored record: it loses its original record.
        /// </summary>
        private void CommitItem(PItemHeader Item)
        {
            // The original copy goes with its own references, and the item keeps its current
            // record.
            if (Item.Rollback != IntPtr.Zero)
            {
                FreeComplexFields(ItemRecBuf(Item.Rollback), true);
                BlockMan.FreeItem(Item.Rollback);
                Item.Rollback = IntPtr.Zero;
            }
            Item.Status = TItemStatus.isUnmodified;
            Item.UpdateResult = TUpdateRecAction.urNone;
        }

        /// <summary>
        /// Restores the item to the record it had before the cached changes.
        /// </summary>
        protected internal void RevertItem(PItemHeader Item)
        {
            // An appended record has no original, so it leaves the list. The cursor moves to its
            // successor first, which is zero when it was the last item.
            if (Item.Status == TItemStatus.isAppended)
            {
                if (CurrentItem == Item)
                    CurrentItem = Item.Next;
                UnlinkItem(Item);
                DisposeItem(Item);
                return;
            }
            if (Item.Rollback != IntPtr.Zero)
            {
                PItemHeader Rollback = Item.Rollback;
                // The current record's references are released, and then the original's bytes are
                // moved in. Those references now belong to the item, so the rollback item is
                // returned with FreeItem only and its contents are not freed.
                FreeComplexFields(ItemRecBuf(Item), true);
                MemUtils.CopyBuffer(ItemRecBuf(Rollback), ItemRecBuf(Item), RecordSize);
                BlockMan.FreeItem(Rollback);
                Item.Rollback = IntPtr.Zero;
            }
            Item.Status = TItemStatus.isUnmodified;
            Item.UpdateResult = TUpdateRecAction.urNone;
            // Restored values must be filtered again.
            Item.FilterResult = TItemFilterState.fsNotChecked;
        }

        public override void CancelUpdates()
        {
            // told while the changes are still there: the updater lets the locks they hold go
            if (FOnCacheCanceled != null)
                FOnCacheCanceled();
            // The successor is read before RevertItem may unlink the item.
            PItemHeader Item = FirstItem;
            while (Item != IntPtr.Zero)
            {
                PItemHeader Next = Item.Next;
                if (Item.Status != TItemStatus.isUnmodified)
                    RevertItem(Item);
                Item = Next;
            }
            ReorderItems();
            FRecordCount = CountVisible();
            // When reverting removed the item under the cursor and no successor remained, the
            // cursor goes to BOF.
            if (CurrentItem == IntPtr.Zero)
                SetToBegin();
        }

        public override void RevertRecord()
        {
            // Only a changed current record can be reverted.
            if (CurrentItem == IntPtr.Zero || CurrentItem.Status == TItemStatus.isUnmodified)
                return;
            RevertItem(CurrentItem);
            ReorderItems();
            FRecordCount = CountVisible();
            DoCacheChanged();
        }

        /// <summary>
        /// Marks the applied changes as not applied, so ApplyUpdates sends them again.
        /// </summary>
        public override void RestoreUpdates()
        {
            // Status and the original copies stay in place; only the results are cleared.
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
                if (Item.Status != TItemStatus.isUnmodified)
                    Item.UpdateResult = TUpdateRecAction.urNone;
        }

        #endregion

        #region Filter and sort

        public override void FilterUpdated()
        {
            // Every item is filtered again, the count is rebuilt, and a cursor on a record that is
            // now hidden goes back to BOF.
            ClearItemsOmittedStatus();
            FRecordCount = CountVisible();
            if (CurrentItem != IntPtr.Zero && OmitRecord(CurrentItem))
                SetToBegin();
        }

        public TSortColumns IndexFields
        {
            get { return FIndexFields; }
        }

        protected internal virtual void SetSortDefaults(TSortColumn SortColumn)
        {
            // The default is ascending and case-sensitive; a derived class can change it per
            // column.
            SortColumn.SortType = TSortType.stCaseSensitive;
            SortColumn.DescendingOrder = false;
        }

        /// <summary>
        /// Sorts by a list like "Name DESC; Id": field names separated by ';' or ',', each
        /// optionally followed by ASC, DESC, CIS (case-insensitive) or BIN (binary).
        /// </summary>
        public virtual void SetIndexFieldNames(string Value)
        {
            // A null value is taken as empty, which clears the sort.
            FIndexFieldNames = Value ?? "";
            FIndexFields.Clear();
            // For example, "Name DESC; Id" gives Name descending and Id ascending with the default
            // comparison.
            foreach (string Part in FIndexFieldNames.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] Words = Part.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (Words.Length == 0)
                    continue;
                // Quotes and square brackets around a name are stripped, so [Name] and "Name" both
                // look up Name.
                string FieldName = Words[0].Trim('"', '[', ']');
                TFieldDesc FieldDesc = FieldByName(FieldName);
                TSortColumn SortColumn = new TSortColumn();
                SortColumn.FieldDesc = FieldDesc;
                SetSortDefaults(SortColumn);
                for (int i = 1; i < Words.Length; i++)
                {
                    // Modifiers are matched without regard to case. Unknown words are ignored, and
                    // when two modifiers conflict, the later one wins.
                    string Word = Words[i].ToUpperInvariant();
                    if (Word == "DESC")
                        SortColumn.DescendingOrder = true;
                    else if (Word == "ASC")
                        SortColumn.DescendingOrder = false;
                    else if (Word == "CIS")
                        SortColumn.SortType = TSortType.stCaseInsensitive;
                    else if (Word == "CS")
                        SortColumn.SortType = TSortType.stCaseSensitive;
                    else if (Word == "BIN")
                        SortColumn.SortType = TSortType.stBinary;
                }
                FIndexFields.Add(SortColumn);
            }
            // A closed dataset is sorted at the next open through InternalOpen.
            if (FActive)
                SortItems();
        }

        public int CompareRecords(IntPtr RecBuf1, IntPtr RecBuf2)
        {
            // The first column that differs decides. Two records with equal Name values are
            // compared by Id next.
            for (int i = 0; i < FIndexFields.Count; i++)
            {
                int Result = CompareFields(RecBuf1, RecBuf2, FIndexFields[i]);
                if (Result != 0)
                    return Result;
            }
            return 0;
        }

        /// <summary>
        /// Reorders the items by IndexFields (a stable sort: equal records keep their order).
        /// </summary>
        public virtual void SortItems()
        {
            // Without sort columns, or with no items, the list stays as it is.
            if (FIndexFields.Count == 0 || FirstItem == IntPtr.Zero)
                return;
            List<PItemHeader> Items = new List<PItemHeader>();
            for (PItemHeader Item = FirstItem; Item != IntPtr.Zero; Item = Item.Next)
                Items.Add(Item);
            // OrderBy is a stable sort, which keeps equal records in their previous order.
            List<PItemHeader> Sorted = Items.OrderBy(Item => Item, Comparer<PItemHeader>.Create(
                (A, B) => CompareRecords(ItemRecBuf(A), ItemRecBuf(B)))).ToList();
            // The list is rebuilt by appending the items in sorted order. CurrentItem is not
            // touched, so the cursor stays on the same record at its new position.
            FirstItem = IntPtr.Zero;
            LastItem = IntPtr.Zero;
            foreach (PItemHeader Item in Sorted)
                LinkItemBefore(Item, IntPtr.Zero);
            ReorderItems();
        }

        #endregion
    }

    public partial class TSortColumn
    {
        public TFieldDesc FieldDesc;
        public bool DescendingOrder;
        public TSortType SortType;

        public TSortColumn()
        {
        }

        public void Free()
        {
        }
    }

    public partial class TSortColumns
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new TSortColumn this[int Index]
        {
            // Items are stored untyped in the base list and cast on read.
            get { return (TSortColumn)base[Index]; }
            set { base[Index] = value; }
        }

        /// <summary>
        /// The columns as an array (the form the dataset reads them in).
        /// </summary>
        public static implicit operator TSortColumn[](TSortColumns Value)
        {
            // A null collection converts to null; otherwise the array holds the same column
            // objects.
            if (Value == null)
                return null;
            TSortColumn[] Result = new TSortColumn[Value.Count];
            for (int i = 0; i < Result.Length; i++)
                Result[i] = Value[i];
            return Result;
        }
    }

    /// <summary>
    /// Allocates the blocks of items of a TMemData and keeps the unused items in a free list.
    /// </summary>
    public partial class TBlockManager
    {
        /// <summary>
        /// Blocks are doubly linked, with the newest at the head.
        /// </summary>
        public PBlockHeader FirstBlock;
        /// <summary>
        /// The free items of all blocks are chained through their header Prev and Next links, the
        /// same links used in the record list.
        /// </summary>
        public PItemHeader FirstFree;
        /// <summary>
        /// The number of items in each block that AllocItem allocates.
        /// </summary>
        public ushort DefaultItemCount = 25;
        /// <summary>
        /// The number of record bytes after each item header, set by TMemData.CheckBlockMan.
        /// </summary>
        public int RecordSize;
        protected internal bool Disposed_;

        public TBlockManager()
        {
        }

        protected internal unsafe int ItemSize
        {
            // For example, a header of H bytes and a RecordSize of 40 give items of H + 40 bytes.
            get { return sizeof(TItemHeader) + RecordSize; }
        }

        /// <summary>
        /// Allocates a block of ItemCount items and links it at the head of the block list; the
        /// items are left for the caller to set up.
        /// </summary>
        public unsafe void AllocBlock(out PBlockHeader Block, ushort ItemCount)
        {
            // One block header followed by the items, so 25 items of 64 bytes take the header size
            // plus 1600 bytes.
            int Size = sizeof(TBlockHeader) + ItemCount * ItemSize;
            Block = MemUtils.AllocValueBuffer(Size);
            Block.ItemCount = ItemCount;
            Block.UsedItems = 0;
            Block.Prev = IntPtr.Zero;
            Block.Next = FirstBlock;
            if (FirstBlock != IntPtr.Zero)
                FirstBlock.Prev = Block;
            FirstBlock = Block;
        }

        public void FreeBlock(PBlockHeader Block)
        {
            // The block leaves the block list first.
            if (Block.Prev != IntPtr.Zero)
                {
                    PBlockHeader Link = Block.Prev;
                    Link.Next = Block.Next;
                }
            else
                FirstBlock = Block.Next;
            if (Block.Next != IntPtr.Zero)
                {
                    PBlockHeader Link = Block.Next;
                    Link.Prev = Block.Prev;
                }
            // Free items of this block leave the free list with it.
            PItemHeader Item = FirstFree;
            // The whole free list is scanned, so the cost grows with the number of free items
            // across all blocks.
            while (Item != IntPtr.Zero)
            {
                PItemHeader Next = Item.Next;
                if (Item.Block == Block)
                {
                    if (Item.Prev != IntPtr.Zero)
                        {
                            PItemHeader Link = Item.Prev;
                            Link.Next = Item.Next;
                        }
                    else
                        FirstFree = Item.Next;
                    if (Item.Next != IntPtr.Zero)
                        {
                            PItemHeader Link = Item.Next;
                            Link.Prev = Item.Prev;
                        }
                }
                Item = Next;
            }
            // The memory goes only after no free-list link points into it.
            MemUtils.FreeValueBuffer(Block);
        }

        /// <summary>
        /// Takes an item from the free list, allocating a new block when it is empty.
        /// </summary>
        public unsafe void AllocItem(out PItemHeader Item)
        {
            if (FirstFree == IntPtr.Zero)
            {
                PBlockHeader Block;
                AllocBlock(out Block, DefaultItemCount);
                // The items follow the block header, one ItemSize apart. Each is pushed onto the
                // head of the free list, so the block's last item is handed out first.
                IntPtr P = (IntPtr)Block + sizeof(TBlockHeader);
                for (int i = 0; i < Block.ItemCount; i++)
                {
                    PItemHeader Free = P;
                    Free.Block = Block;
                    Free.Flag = 221;
                    Free.Prev = IntPtr.Zero;
                    Free.Next = FirstFree;
                    if (FirstFree != IntPtr.Zero)
                        FirstFree.Prev = Free;
                    FirstFree = Free;
                    P = P + ItemSize;
                }
            }
            // The head of the free list is taken, and the new head's back link is cleared.
            Item = FirstFree;
            FirstFree = Item.Next;
            if (FirstFree != IntPtr.Zero)
                FirstFree.Prev = IntPtr.Zero;
            Item.Prev = IntPtr.Zero;
            Item.Next = IntPtr.Zero;
            Item.Flag = 238;
            PBlockHeader Owner = Item.Block;
            // The block counts its used items so that FreeItem can tell when it is empty.
            Owner.UsedItems = (ushort)(Owner.UsedItems + 1);
            // A zeroed record holds no handles or heap pointers, which the field code reads as an
            // empty value.
            MemUtils.FillChar(TMemData.ItemRecBuf(Item), RecordSize, 0);
        }

        /// <summary>
        /// Returns an item to the free list; a block whose items are all free is released.
        /// </summary>
        public void FreeItem(PItemHeader Item)
        {
            PBlockHeader Block = Item.Block;
            Item.Flag = 221;
            // A returned item keeps no link to a rollback copy.
            Item.Rollback = IntPtr.Zero;
            Item.Prev = IntPtr.Zero;
            Item.Next = FirstFree;
            if (FirstFree != IntPtr.Zero)
                FirstFree.Prev = Item;
            FirstFree = Item;
            // When the last used item of a block returns, the block is released. FreeBlock also
            // takes this item and its siblings off the free list again.
            Block.UsedItems = (ushort)(Block.UsedItems - 1);
            if (Block.UsedItems == 0)
                FreeBlock(Block);
        }

        public void FreeAll()
        {
            // Blocks are freed without visiting their items, so the references records hold must
            // be released first, as FreeData does.
            while (FirstBlock != IntPtr.Zero)
            {
                PBlockHeader Next = FirstBlock.Next;
                MemUtils.FreeValueBuffer(FirstBlock);
                FirstBlock = Next;
            }
            FirstFree = IntPtr.Zero;
        }

        public virtual void Dispose()
        {
            // Disposed_ makes a second call do nothing.
            if (!Disposed_)
            {
                FreeAll();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }
    }
}
