using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    /// <summary>
    /// The state of TMemDataSet that its methods use and its file does not declare: the record
    /// engine (Data), the layout of its record buffers, cached-update and master/detail state.
    /// </summary>
    public partial class TMemDataSet
    {
        /// <summary>
        /// Calculated or lookup field and the field description that keeps its value.
        /// </summary>
        protected internal struct TCalcFieldDescMapping
        {
            public TField Field;
            public TFieldDesc FieldDesc;
        }

        /// <summary>
        /// Master field value buffer of a local master/detail link.
        /// </summary>
        protected internal struct TLocalMDLink
        {
            public TField MasterField;
            public TFieldDesc DetailFieldDesc;
            public IntPtr Buffer;
            public bool NativeBuffer;
            public int FieldType;
            public object Value;
        }

        protected internal TData Data;
        protected internal TDataSetService FDataSetService;
        protected internal TDADetailDataLink FDataLink;
        protected internal TTimer FDetailRefreshTimer;
        protected internal TMemDataSet FParentDataSet;

        protected internal int FRecInfoOfs;
        protected internal int FBookmarkOfs;
        protected internal int FRecBufSize;
        protected internal bool FNeedAddRef;
        protected internal bool FCreateCalcFieldDescs;
        protected internal bool FCacheCalcFields;
        protected internal TCalcFieldDescMapping[] FCalcFieldsMapping;

        protected internal bool FCachedUpdates;
        protected internal bool FLocalUpdate;
        protected internal bool FLocalConstraints;
        protected internal bool FNumberRange;
        protected internal TUpdateRecordTypes FUpdateRecordTypes;
        protected internal bool FInCacheProcessing;
        protected internal bool FInDeferredPost;
        protected internal bool FInEditing;
        protected internal bool FInInserting;
        protected internal bool FInSettingDefaultExpressionValues;
        protected internal IntPtr FOldRecBuf;
        protected internal IntPtr NewCacheRecBuf;
        protected internal IntPtr OldCacheRecBuf;
        protected internal IntPtr OldDeferredPostBuf;
        protected internal IntPtr FFilterBuffer;
        protected internal string FIndexFieldNames = "";

        protected internal bool FRanged;
        protected internal IntPtr FRangeStartBuffer;
        protected internal IntPtr FRangeEndBuffer;
        protected internal IntPtr FRangeCurrentBuffer;

        protected internal string FMasterFields = "";
        protected internal string FDetailFields = "";
        protected internal int FDetailDelay;
        protected internal int FLastParentPos;
        protected internal TLocalMDLink[] FLocalMDLinks;

        protected internal TUpdateErrorEvent FOnUpdateError;
        protected internal TUpdateRecordEvent FOnUpdateRecord;
        protected internal bool Disposed_;

        /// <summary>
        /// Compares the key values prepared in Info with the current record of Data, field by
        /// field (only the indexed ones when IndexedOnly): negative when the key is below the
        /// record, in the index's order.
        /// </summary>
        protected internal static int djj(ref eu Info, TMemDataSet Self, bool IndexedOnly)
        {
            TData Data = Self.Data;
            IntPtr RecBuf;
            Data.AllocRecBuf(out RecBuf);
            try
            {
                Data.GetRecord(RecBuf);
                TCompareOptions Options = 0;
                if ((Info.Options & TLocateExOptions.lxCaseInsensitive) != 0)
                    Options |= TCompareOptions.coCaseInsensitive;
                if ((Info.Options & TLocateExOptions.lxPartialKey) != 0)
                    Options |= TCompareOptions.coPartialKey;
                if ((Info.Options & TLocateExOptions.lxPartialCompare) != 0)
                    Options |= TCompareOptions.coPartialCompare;
                int Count = IndexedOnly ? Info.IndexedFieldCount : Info.FieldCount;
                for (int i = 0; i < Count; i++)
                {
                    TFieldDesc FieldDesc = (TFieldDesc)Info.KeyFields[i];
                    TCompareOptions FieldOptions = Options;
                    if (i < Count - 1)
                        FieldOptions &= ~(TCompareOptions.coPartialKey | TCompareOptions.coPartialCompare);
                    int Cmp = Data.CompareFieldValue(Info.Values[i], Info.Types[i], FieldDesc, RecBuf, FieldOptions);
                    if (Cmp != 0)
                    {
                        TMemData MemData = Data as TMemData;
                        if (i < Info.IndexedFieldCount && MemData != null && i < MemData.IndexFields.Count && MemData.IndexFields[i].DescendingOrder)
                            Cmp = -Cmp;
                        return Cmp;
                    }
                }
                return 0;
            }
            finally
            {
                Data.FreeRecBuf(RecBuf);
            }
        }

        /// <summary>
        /// Moves Data to the first record whose key fields (FieldList, of TFieldDesc) hold
        /// KeyValues: by bisection over the sorted records when the keys are the leading index
        /// fields, by a scan otherwise. When nothing is found and SavePos is set, the position
        /// is put back.
        /// </summary>
        protected internal virtual bool InternalLocateRecord(TDAList FieldList, [Borland.Vcl.Variant] object KeyValues, TLocateExOptions Options, bool SavePos)
        {
            eu Info = new eu();
            Info.KeyFields = FieldList;
            Info.KeyValues = KeyValues;
            Info.Options = Options;
            IntPtr SaveBookmark = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TRecBookmark)));
            try
            {
                PRecBookmark Bookmark = (PRecBookmark)SaveBookmark;
                Data.GetBookmark(Bookmark);
                bool WasBof = Data.Bof, WasEof = Data.Eof;
                PrepareLocateValues(ref Info);
                bool Result = false;
                if (Info.IndexedFieldCount == Info.FieldCount && Info.FieldCount > 0 && !Info.CalcKeyFields && Data.RecordCount > 0)
                {
                    Info.FirstRecNo = 1;
                    Info.LastRecNo = Data.RecordCount;
                    Result = LocateIndexedRecord(ref Info);
                    if (Result)
                    {
                        // Several records may hold the key: the first of them is the one found.
                        while (Data.RecordNo > 1)
                        {
                            int RecNo = Data.RecordNo;
                            Data.RecordNo = RecNo - 1;
                            if (djj(ref Info, this, false) != 0)
                            {
                                Data.RecordNo = RecNo;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Data.SetToBegin();
                    while (true)
                    {
                        Data.GetNextRecord(IntPtr.Zero);
                        if (Data.Eof)
                            break;
                        if (djj(ref Info, this, false) == 0)
                        {
                            Result = true;
                            break;
                        }
                    }
                }
                if (!Result && SavePos)
                {
                    if (WasBof)
                        Data.SetToBegin();
                    else if (WasEof)
                        Data.SetToEnd();
                    else
                        Data.SetToBookmark(Bookmark);
                }
                return Result;
            }
            finally
            {
                Marshal.FreeHGlobal(SaveBookmark);
                if (Info.Values != null)
                    foreach (IntPtr Value in Info.Values)
                        if (Value != IntPtr.Zero)
                            Marshal.FreeHGlobal(Value);
            }
        }

        /// <summary>
        /// Takes the master's current values of the linked fields; true when they changed.
        /// </summary>
        protected internal virtual bool SetLocalMDLinks()
        {
            TLocalMDLink[] Links = new TLocalMDLink[0];
            if (IsConnectedToMaster() && Data != null)
            {
                TDataSet Master = MasterSource.DataSet;
                string[] MasterNames = FMasterFields.Split(';');
                string[] DetailNames = FDetailFields.Split(';');
                int n = Math.Min(MasterNames.Length, DetailNames.Length);
                Links = new TLocalMDLink[n];
                for (int i = 0; i < n; i++)
                {
                    Links[i].MasterField = Master.FieldByName(MasterNames[i].Trim());
                    Links[i].DetailFieldDesc = Data.FieldByName(DetailNames[i].Trim());
                    Links[i].Value = Master.Active && !Links[i].MasterField.IsNull ? Links[i].MasterField.Value : null;
                    if (Links[i].Value == null)
                    {
                        Links[i].Buffer = IntPtr.Zero;
                        Links[i].FieldType = Links[i].DetailFieldDesc.DataType;
                    }
                    else
                        CopyFieldValue(Links[i].Value, out Links[i].Buffer, out Links[i].FieldType, Links[i].DetailFieldDesc, true);
                }
            }
            bool Changed = FLocalMDLinks == null || FLocalMDLinks.Length != Links.Length;
            for (int i = 0; !Changed && i < Links.Length; i++)
                Changed = !Equals(Links[i].Value, FLocalMDLinks[i].Value);
            if (FLocalMDLinks != null)
                foreach (TLocalMDLink Link in FLocalMDLinks)
                    if (!Link.NativeBuffer && Link.Buffer != IntPtr.Zero)
                        Marshal.FreeHGlobal(Link.Buffer);
            FLocalMDLinks = Links;
            return Changed;
        }

        /// <summary>
        /// Filter of a local master/detail link: the record's detail fields hold the master's
        /// values.
        /// </summary>
        protected internal bool LocalDetailFilter(IntPtr RecBuf)
        {
            if (FLocalMDLinks == null)
                return true;
            foreach (TLocalMDLink Link in FLocalMDLinks)
            {
                if (Link.Buffer == IntPtr.Zero)
                {
                    if (!Data.GetNull(Link.DetailFieldDesc, RecBuf))
                        return false;
                }
                else if (Data.CompareFieldValue(Link.Buffer, Link.FieldType, Link.DetailFieldDesc, RecBuf, 0) != 0)
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Link of a detail dataset to its master's data source: a change of the master record
    /// refreshes the detail.
    /// </summary>
    [TUnitName("Devart.Dac.MemDS")]
    public partial class TDADetailDataLink : TDataLink
    {
        protected internal TMemDataSet FDataSet;

        public TDADetailDataLink(TMemDataSet DataSet) : base()
        {
            FDataSet = DataSet;
        }

        public TMemDataSet DataSet
        {
            get { return FDataSet; }
        }

        /// <summary>The master opened or moved to another record: an open detail follows it.</summary>
        protected internal override void ActiveChanged()
        {
            if (FDataSet.Active)
                FDataSet.MasterRecordChanged();
        }

        protected internal override void RecordChanged(TField Field)
        {
            if (Field == null && FDataSet.Active)
                FDataSet.MasterRecordChanged();
        }

        /// <summary>The master leaves its record: a detail in Edit or Insert is posted first.</summary>
        protected internal override void CheckBrowseMode()
        {
            if (FDataSet.Active)
                FDataSet.CheckBrowseMode();
        }
    }
}
