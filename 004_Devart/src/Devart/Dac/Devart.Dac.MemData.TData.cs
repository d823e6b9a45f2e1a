/*
 * Holds the engine's field descriptions, turns them into a record layout, and reads and writes
 * field values in unmanaged record buffers. Subclasses supply record storage and navigation
 * through the abstract GetRecord, PutRecord and related methods. The layout is computed lazily:
 * any change to FFields clears FLayoutValid, and the size properties and GetNull/SetNull recompute
 * it through CheckLayout before use. GetField and PutField move values between the record and
 * dataset buffers via GetFieldData and PutFieldData. The variant methods produce .NET values, and
 * PutFieldAsVariant fills a temporary buffer that it passes to PutField. Values kept outside the
 * record are GCHandles to shared objects or FStringHeap buffers, and comparison and filtering rest
 * on the variant readers.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Base of the record engine: the field descriptions and the record layout, field access in
    /// record buffers, filters and the cached-update switches. Record storage and navigation are
    /// in TMemData.
    /// Record layout: the values of the data and cached fields one after another (DataSize
    /// bytes), then one null indicator byte per such field (RecordSize = DataSize +
    /// GetIndicatorSize()); calculated fields follow in CalcRecordSize bytes, each value preceded
    /// by its own null byte.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public abstract partial class TData : IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaClass : DelphiClassRef
        {
            public static MetaClass Instance;

            /// <summary>
            /// Creating the instance and then forcing TData's class constructor also brings up
            /// MemData, whose class constructor TData's static constructor runs.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TData).TypeHandle);
            }

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TData).TypeHandle;
            }

            /// <summary>
            /// TData is abstract; the metaclasses of the concrete record sets create them.
            /// </summary>
            public override object CreateInstance()
            {
                return null;
            }

            /// <summary>
            /// True for the data types whose values live outside the record (blobs, objects).
            /// </summary>
            public virtual bool IsComplexFieldType(ushort DataType)
            {
                return MemData.IsComplexFieldType(DataType);
            }
        }

        /// <summary>
        /// Owned field list; the constructor wires its FOnChanged to FieldsChanged.
        /// </summary>
        protected internal TFieldDescs FFields;
        /// <summary>
        /// FDataSize, FRecordSize and FCalcRecordSize hold only while FLayoutValid is true; the
        /// properties recompute them first.
        /// </summary>
        protected internal int FDataSize;
        protected internal int FRecordSize;
        protected internal int FCalcRecordSize;
        protected internal bool FLayoutValid;
        /// <summary>
        /// True when any data field keeps its value outside the record (a complex or ext type);
        /// CalcLayout sets it.
        /// </summary>
        protected internal bool FHasComplexFields;
        /// <summary>
        /// A closed or new TData is at both BOF and EOF; Open leaves BOF set and EOF clear.
        /// </summary>
        protected internal bool FBOF = true;
        protected internal bool FEOF = true;
        protected internal bool FActive;
        protected internal bool FPrepared;
        protected internal bool FCachedUpdates;
        protected internal bool FLocalUpdate;
        protected internal bool FSparseArrays;
        protected internal int FRecordCount;
        protected internal TFilterFunc FFilterFunc;
        protected internal TFilterFunc FFilterMDFunc;
        protected internal TFilterFunc FFilterRangeFunc;
        protected internal string FFilterText = "";
        protected internal TFilterExpression FFilterExpression;
        protected internal bool FFilterCaseInsensitive;
        protected internal bool FFilterNoPartialCompare;
        /// <summary>
        /// The default item types are unmodified, updated and appended.
        /// </summary>
        protected internal TItemTypes FFilterItemTypes = TItemTypes.isUnmodified | TItemTypes.isUpdated | TItemTypes.isAppended;
        /// <summary>
        /// Holds the buffers that ext-string and ext-bytes slots point to; Dispose frees the heap.
        /// </summary>
        protected internal TStringHeap FStringHeap;
        protected internal TOnModifyRecord FOnAppend;
        protected internal TOnModifyRecord FOnDelete;
        protected internal TOnModifyRecord FOnUpdate;
        protected internal TOnApplyRecord FOnApplyRecord;
        protected internal TOnModifyRecord FOnCacheChanged;
        protected internal TOnModifyRecord FOnCacheApplied;
        protected internal TOnModifyRecord FOnCacheCanceled;
        protected internal TOnGetCachedFields FOnGetCachedFields;
        protected internal TOnGetCachedBuffer FOnGetCachedBuffer;
        /// <summary>
        /// These two are set together by SetCacheRecBuf, and nothing else in this class writes
        /// them.
        /// </summary>
        protected internal IntPtr FNewCacheRecBuf;
        protected internal IntPtr FOldCacheRecBuf;
        protected internal bool Disposed_;

        /// <summary>
        /// MemData's class constructor runs before any TData code can use MemData's statics.
        /// </summary>
        static TData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
        }

        public TData()
        {
            FFields = new TFieldDescs();
            // Any change to the field list marks the layout stale, so the next size or null access
            // recomputes it.
            FFields.FOnChanged = FieldsChanged;
            FStringHeap = new TStringHeap();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Close runs first and Disposed_ is set last, so if Close, Clear or Free throws, a
                // later Dispose tries again.
                Close();
                FFields.Clear();
                FStringHeap.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }

        private void FieldsChanged()
        {
            // Only marks the layout stale; nothing is recomputed until CheckLayout runs.
            FLayoutValid = false;
        }

        #region Open, close, prepare

        protected internal virtual void InternalPrepare()
        {
        }

        protected internal virtual void InternalUnPrepare()
        {
        }

        protected internal virtual void InternalOpen(bool DisableInitFields = false)
        {
            // With DisableInitFields the existing descriptions are kept and only laid out again.
            if (!DisableInitFields)
                InitFields();
            else
                CalcLayout();
        }

        protected internal virtual void InternalClose()
        {
        }

        public virtual void Prepare()
        {
            if (!FPrepared)
            {
                // The flag is set only after InternalPrepare returns, so a prepare that throws
                // leaves the data unprepared and Prepare can be called again.
                InternalPrepare();
                FPrepared = true;
            }
        }

        public virtual void UnPrepare()
        {
            if (FPrepared)
            {
                // The flag is cleared before InternalUnPrepare, so the data counts as unprepared
                // even if that call throws.
                FPrepared = false;
                InternalUnPrepare();
            }
        }

        public virtual void Open()
        {
            if (!FActive)
            {
                // FActive is set only after InternalOpen succeeds, and an open always starts
                // before the first record.
                InternalOpen(false);
                FActive = true;
                FBOF = true;
                FEOF = false;
            }
        }

        public virtual void Close()
        {
            if (FActive)
            {
                // The finally resets the flags even when InternalClose throws; the exception still
                // reaches the caller.
                try
                {
                    InternalClose();
                }
                finally
                {
                    FActive = false;
                    FBOF = true;
                    FEOF = true;
                }
            }
        }

        public virtual void Reopen()
        {
            Close();
            Open();
        }

        public virtual bool IsFullReopen()
        {
            return true;
        }

        #endregion

        #region Fields and layout

        protected internal virtual void InternalInitFields()
        {
        }

        /// <summary>
        /// Describes the fields (InternalInitFields of the record set) and lays the record out.
        /// Without a source of its own, a TData keeps the descriptions it was given.
        /// </summary>
        public virtual void InitFields()
        {
            InternalInitFields();
            CalcLayout();
        }

        public virtual void ExplicitInitFields()
        {
            InitFields();
        }

        public virtual void ClearFields()
        {
            FFields.Clear();
        }

        public virtual bool FieldListDependsOnParams()
        {
            return false;
        }

        public virtual TFieldDesc.FieldDescKind2 GetFieldDescType()
        {
            return TFieldDesc.FieldDescKind2.Instance;
        }

        protected internal virtual string GetArrayFieldName(TObjectType ObjectType, int ItemIndex)
        {
            // Default child name for array item i: item 2 of field A becomes A[2].
            return "[" + ItemIndex.ToString() + "]";
        }

        /// <summary>
        /// Adds the parts of an object or array field after it as its child fields: an object's
        /// attributes, named Parent.Attribute, or an array's items (ObjectType.Size of them, at most
        /// MaxArrayItem, one with SparseArrays), named by GetArrayFieldName. Parts that are
        /// objects or arrays get their own children.
        /// </summary>
        protected internal virtual void InitObjectFields(TObjectType ObjectType, TFieldDesc Parent)
        {
            if (ObjectType == null)
                return;
            bool IsArray = ObjectType.DataType == MemData.dtArray;
            // An object gets one child per attribute with ItemCount 1. An array gets
            // ObjectType.Size children, capped at MaxArrayItem, so an array of size 3 yields A[0],
            // A[1] and A[2].
            int ItemCount = !IsArray || FSparseArrays ? 1 : Math.Min(ObjectType.Size, MemData.MaxArrayItem);
            for (int a = 0; a < ObjectType.AttributeCount; a++)
                for (int i = 0; i < ItemCount; i++)
                {
                    TAttribute Attr = ObjectType[a];
                    TFieldDesc Field = CreateFieldDesc();
                    Field.Name = Parent.Name + (IsArray ? GetArrayFieldName(ObjectType, i) : "." + Attr.Name);
                    Field.ActualName = Field.Name;
                    Field.DataType = Attr.DataType;
                    Field.SubDataType = Attr.SubDataType;
                    Field.Length = Attr.Length;
                    Field.Scale = Attr.Scale;
                    Field.Size = Attr.Size;
                    Field.Fixed = Attr.Fixed;
                    Field.ObjectType = Attr.ObjectType;
                    Field.ParentField = Parent;
                    // Numbers follow the current list length, so children get consecutive numbers,
                    // and a nested part's own children are numbered right after it, depth first.
                    Field.FieldNo = (ushort)(FFields.Count + 1);
                    FFields.Add(Field);
                    if (Attr.ObjectType != null)
                        InitObjectFields(Attr.ObjectType, Field);
                }
        }

        /// <summary>
        /// The object that holds a child field's value (the one of its top field, whose record slot
        /// keeps a handle to it) and the child's path in it, such as B.C or [2].
        /// </summary>
        private static TDBObject GetChildFieldObject(TFieldDesc Field, IntPtr RecBuf, out string Name)
        {
            TFieldDesc Root = Field;
            // Walks ParentField up to the top field, because only that field's record slot holds
            // the object handle; the child's own Offset is not read.
            while (Root.ParentField != null)
                Root = Root.ParentField;
            // Top field A and child A.B.C give B.C; child A[2] gives [2], since TrimStart removes
            // only dots.
            Name = Field.Name.Substring(Root.Name.Length).TrimStart('.');
            return MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Root.Offset)) as TDBObject;
        }

        /// <summary>
        /// A child field is null when its object is missing or the object's attribute is null.
        /// </summary>
        protected internal virtual bool GetChildFieldIsNull(TFieldDesc Field, IntPtr RecBuf)
        {
            string Name;
            TDBObject Obj = GetChildFieldObject(Field, RecBuf, out Name);
            return Obj == null || Obj.GetAttrIsNull(Name);
        }

        /// <summary>
        /// Writes a child field's value from the native buffer Source into its object; a zero
        /// Source makes it null.
        /// </summary>
        protected internal virtual void PutChildField(TFieldDesc Field, IntPtr RecBuf, IntPtr Source)
        {
            string Name;
            TDBObject Obj = GetChildFieldObject(Field, RecBuf, out Name);
            // When the top field holds no object, the write is dropped without any report.
            if (Obj != null)
                Obj.SetAttributeValue(Name, Source);
        }

        public TFieldDesc CreateFieldDesc()
        {
            // The description class comes from GetFieldDescType, so a subclass that overrides it
            // gets its own TFieldDesc kind.
            return (TFieldDesc)GetFieldDescType().CreateInstance();
        }

        /// <summary>
        /// Bytes of the null indicators at the end of a record: one per data or cached field.
        /// </summary>
        public virtual ushort GetIndicatorSize()
        {
            // For example, three data fields and one calculated field give 3.
            int n = 0;
            for (int i = 0; i < FFields.Count; i++)
                if (FFields[i].FieldDescKind != TFieldDescKind.fdkCalculated)
                    n++;
            return (ushort)n;
        }

        /// <summary>
        /// Bytes a value of the field takes in a record, from its data type and length.
        /// </summary>
        public virtual int GetFieldSize(TFieldDesc FieldDesc)
        {
            switch (FieldDesc.DataType)
            {
                // Worked sizes: a string of Length 10 takes 11 bytes for its terminator, a wide
                // string of Length 10 takes 22, and var-bytes of Length 100 take 102 for the
                // 2-byte length in front.
                case MemData.dtString:
                case MemData.dtGuid:
                    return FieldDesc.Length + 1;
                case MemData.dtWideString:
                    return (FieldDesc.Length + 1) * 2;
                case MemData.dtSmallint:
                case MemData.dtWord:
                case MemData.dtBoolean:
                    return 2;
                case MemData.dtInteger:
                    return 4;
                case MemData.dtBytes:
                    return FieldDesc.Length;
                case MemData.dtVarBytes:
                    return FieldDesc.Length + 2;
                case MemData.dtFMTBCD:
                    return 34;
                case MemData.dtSQLTimeStamp:
                    return 16;
                // Ext types keep only a heap pointer in the record, and complex types a GCHandle,
                // so both take IntPtr.Size.
                case MemData.dtExtString:
                case MemData.dtExtWideString:
                case MemData.dtExtVarBytes:
                    return IntPtr.Size;
            }
            if (MemData.IsComplexFieldType(FieldDesc.DataType))
                return IntPtr.Size;
            // Any other type takes 8 bytes, the width of the 64-bit reads GetFieldDataAsVariant
            // makes for floats, large integers, currency and dates.
            return 8;
        }

        /// <summary>
        /// Numbers the fields and computes Offset, DataSize, RecordSize and CalcRecordSize.
        /// </summary>
        public virtual void CalcLayout()
        {
            int Offset = 0;
            FHasComplexFields = false;
            // Data fields get consecutive offsets in list order. A FieldNo or Size already set is
            // kept; only zero numbers and non-positive sizes are filled in.
            for (int i = 0; i < FFields.Count; i++)
            {
                TFieldDesc FieldDesc = FFields[i];
                if (FieldDesc.FieldNo == 0)
                    FieldDesc.FieldNo = (ushort)(i + 1);
                if (FieldDesc.Size <= 0)
                    FieldDesc.Size = GetFieldSize(FieldDesc);
                if (FieldDesc.FieldDescKind != TFieldDescKind.fdkCalculated)
                {
                    FieldDesc.Offset = Offset;
                    Offset += FieldDesc.Size;
                    if (MemData.IsComplexFieldType(FieldDesc.DataType) || FieldDesc.DataType == MemData.dtExtString
                        || FieldDesc.DataType == MemData.dtExtWideString || FieldDesc.DataType == MemData.dtExtVarBytes)
                        FHasComplexFields = true;
                }
            }
            // Worked layout: an Integer (4 bytes), a String of Length 10 (11 bytes) and a
            // calculated Integer give DataSize 15, two indicator bytes and RecordSize 17.
            FDataSize = Offset;
            FRecordSize = FDataSize + GetIndicatorSize();
            int CalcOffset = 0;
            for (int i = 0; i < FFields.Count; i++)
            {
                TFieldDesc FieldDesc = FFields[i];
                if (FieldDesc.FieldDescKind == TFieldDescKind.fdkCalculated)
                {
                    // Each calculated value is preceded by its own null byte. The calculated
                    // Integer above gets Offset 18 with its null byte at 17, and CalcRecordSize
                    // becomes 5.
                    FieldDesc.Offset = FRecordSize + CalcOffset + 1;
                    CalcOffset += FieldDesc.Size + 1;
                }
            }
            FCalcRecordSize = CalcOffset;
            FLayoutValid = true;
        }

        private void CheckLayout()
        {
            if (!FLayoutValid)
                CalcLayout();
        }

        /// <summary>
        /// Index of the field's null byte in the indicator area, or -1 for a calculated field.
        /// </summary>
        protected internal int IndicatorIndex(TFieldDesc FieldDesc)
        {
            // Counts only the data fields before this one: in Integer, calculated, String, the
            // String gets 1. The match is by reference, so a description not in this list gives
            // -1.
            int n = 0;
            for (int i = 0; i < FFields.Count; i++)
            {
                if (FFields[i] == FieldDesc)
                    return FieldDesc.FieldDescKind == TFieldDescKind.fdkCalculated ? -1 : n;
                if (FFields[i].FieldDescKind != TFieldDescKind.fdkCalculated)
                    n++;
            }
            return -1;
        }

        public TFieldDescs Fields
        {
            get { return FFields; }
        }

        public int FieldCount
        {
            get { return FFields.Count; }
        }

        public int DataSize
        {
            get { CheckLayout(); return FDataSize; }
        }

        public int RecordSize
        {
            get { CheckLayout(); return FRecordSize; }
        }

        public int CalcRecordSize
        {
            get { CheckLayout(); return FCalcRecordSize; }
        }

        public bool HasComplexFields
        {
            get { CheckLayout(); return FHasComplexFields; }
        }

        public TFieldDesc FindField(string Name)
        {
            return FFields.FindField(Name);
        }

        public TFieldDesc FieldByName(string Name)
        {
            return FFields.FieldByName(Name);
        }

        public TFieldDesc FieldByNo(ushort FieldNo)
        {
            // FieldNo is matched first. Only when no description carries that number is it taken
            // as a 1-based position; otherwise the result is null.
            for (int i = 0; i < FFields.Count; i++)
                if (FFields[i].FieldNo == FieldNo)
                    return FFields[i];
            if (FieldNo >= 1 && FieldNo <= FFields.Count)
                return FFields[FieldNo - 1];
            return null;
        }

        #endregion

        #region Field values in record buffers

        protected internal static IntPtr OffsetPtr(IntPtr Ptr, int Offset)
        {
            // The sum goes through Int64, so it works for 32- and 64-bit addresses alike.
            return (IntPtr)(Ptr.ToInt64() + Offset);
        }

        public virtual bool GetNull(ushort FieldNo, IntPtr RecBuf)
        {
            TFieldDesc FieldDesc = FieldByNo(FieldNo);
            // The layout must be current because FDataSize locates the indicator area.
            CheckLayout();
            int Index = IndicatorIndex(FieldDesc);
            // A calculated field's null byte sits just before its value; a data field's is at
            // DataSize + index, for example 16 for the String in the layout above.
            if (Index < 0)
                return Marshal.ReadByte(RecBuf, FieldDesc.Offset - 1) != 0;
            return Marshal.ReadByte(RecBuf, FDataSize + Index) != 0;
        }

        public bool GetNull(TFieldDesc FieldDesc, IntPtr RecBuf)
        {
            return GetNull(FieldDesc.FieldNo, RecBuf);
        }

        public virtual void SetNull(ushort FieldNo, IntPtr RecBuf, bool Value)
        {
            TFieldDesc FieldDesc = FieldByNo(FieldNo);
            CheckLayout();
            int Index = IndicatorIndex(FieldDesc);
            if (Index < 0)
                Marshal.WriteByte(RecBuf, FieldDesc.Offset - 1, (byte)(Value ? 1 : 0));
            else
                Marshal.WriteByte(RecBuf, FDataSize + Index, (byte)(Value ? 1 : 0));
            // Making a field null releases an ext value's heap buffer. Complex objects stay in
            // their slot, and clearing null frees nothing.
            if (Value && !MemData.IsComplexFieldType(FieldDesc.DataType))
                FreeExtValue(FieldDesc, RecBuf);
        }

        public void SetNull(TFieldDesc FieldDesc, IntPtr RecBuf, bool Value)
        {
            SetNull(FieldDesc.FieldNo, RecBuf, Value);
        }

        /// <summary>
        /// Releases the heap buffer an ext-string or ext-bytes value points at.
        /// </summary>
        private void FreeExtValue(TFieldDesc FieldDesc, IntPtr RecBuf)
        {
            switch (FieldDesc.DataType)
            {
                case MemData.dtExtString:
                case MemData.dtExtWideString:
                case MemData.dtExtVarBytes:
                    IntPtr Slot = OffsetPtr(RecBuf, FieldDesc.Offset);
                    // The slot is zeroed after disposal, so the record no longer points at the
                    // released buffer.
                    FStringHeap.DisposeBuf(Marshal.ReadIntPtr(Slot));
                    Marshal.WriteIntPtr(Slot, IntPtr.Zero);
                    break;
            }
        }

        /// <summary>
        /// Copies a value from the record to Dest, in the form a dataset buffer holds it: strings
        /// zero-terminated, var-bytes with their 2-byte length, dates (a TDateTime in the record)
        /// with NeedConvert in the dataset's native form, other types as stored.
        /// </summary>
        public virtual void GetFieldData(TFieldDesc Field, IntPtr FieldBuf, IntPtr Dest, bool NeedConvert)
        {
            switch (Field.DataType)
            {
                case MemData.dtString:
                case MemData.dtGuid:
                {
                    // The length is cut to the field's capacity, so Size 11 holds at most 10
                    // characters plus the terminator and Dest needs Size bytes.
                    int L = Math.Min(MemUtils.StrLen(FieldBuf), Math.Max(Field.Size - 1, 0));
                    MemUtils.CopyBuffer(FieldBuf, Dest, L);
                    Marshal.WriteByte(Dest, L, 0);
                    break;
                }
                case MemData.dtWideString:
                {
                    // Size is in bytes, so Size 22 allows 10 wide characters and a 2-byte
                    // terminator.
                    int L = Math.Min(MemUtils.StrLenW(FieldBuf), Math.Max(Field.Size / 2 - 1, 0));
                    MemUtils.CopyBuffer(FieldBuf, Dest, L * 2);
                    Marshal.WriteInt16(Dest, L * 2, 0);
                    break;
                }
                case MemData.dtExtString:
                {
                    // The heap string is copied whole with no capacity limit, so Dest must fit its
                    // full length plus the terminator.
                    IntPtr Str = Marshal.ReadIntPtr(FieldBuf);
                    int L = MemUtils.StrLen(Str);
                    MemUtils.CopyBuffer(Str, Dest, L);
                    Marshal.WriteByte(Dest, L, 0);
                    break;
                }
                case MemData.dtExtWideString:
                {
                    IntPtr Str = Marshal.ReadIntPtr(FieldBuf);
                    int L = MemUtils.StrLenW(Str);
                    MemUtils.CopyBuffer(Str, Dest, L * 2);
                    Marshal.WriteInt16(Dest, L * 2, 0);
                    break;
                }
                case MemData.dtVarBytes:
                    // Copies the 2-byte length word and that many bytes after it.
                    MemUtils.CopyBuffer(FieldBuf, Dest, 2 + (ushort)Marshal.ReadInt16(FieldBuf));
                    break;
                case MemData.dtExtVarBytes:
                {
                    IntPtr Bytes = Marshal.ReadIntPtr(FieldBuf);
                    // A zero pointer reads as empty bytes: only a zero length word is written.
                    if (Bytes != IntPtr.Zero)
                        MemUtils.CopyBuffer(Bytes, Dest, 2 + (ushort)Marshal.ReadInt16(Bytes));
                    else
                        Marshal.WriteInt16(Dest, 0);
                    break;
                }
                case MemData.dtDate:
                case MemData.dtTime:
                case MemData.dtDateTime:
                    GetDateFromBuf(FieldBuf, Field, Dest, DateFormat(Field, NeedConvert));
                    break;
                default:
                    // Any other type is copied as Size raw bytes.
                    MemUtils.CopyBuffer(FieldBuf, Dest, Field.Size);
                    break;
            }
        }

        /// <summary>
        /// Stores a value given in dataset-buffer form into the record (see GetFieldData).
        /// </summary>
        public virtual void PutFieldData(TFieldDesc Field, IntPtr FieldBuf, IntPtr Source, bool NeedConvert, bool IsDatabaseValue = false)
        {
            switch (Field.DataType)
            {
                case MemData.dtString:
                case MemData.dtGuid:
                {
                    // The source is cut to the field, so 20 characters into Size 11 keep the first
                    // 10.
                    int L = Math.Min(MemUtils.StrLen(Source), Math.Max(Field.Size - 1, 0));
                    MemUtils.CopyBuffer(Source, FieldBuf, L);
                    Marshal.WriteByte(FieldBuf, L, 0);
                    break;
                }
                case MemData.dtWideString:
                {
                    int L = Math.Min(MemUtils.StrLenW(Source), Math.Max(Field.Size / 2 - 1, 0));
                    MemUtils.CopyBuffer(Source, FieldBuf, L * 2);
                    Marshal.WriteInt16(FieldBuf, L * 2, 0);
                    break;
                }
                case MemData.dtExtString:
                    // The old heap buffer is released before the one AllocStr returns is stored.
                    FStringHeap.DisposeBuf(Marshal.ReadIntPtr(FieldBuf));
                    Marshal.WriteIntPtr(FieldBuf, FStringHeap.AllocStr(Source, false, -1));
                    break;
                case MemData.dtExtWideString:
                    FStringHeap.DisposeBuf(Marshal.ReadIntPtr(FieldBuf));
                    Marshal.WriteIntPtr(FieldBuf, FStringHeap.AllocWideStr(Source, false, -1));
                    break;
                case MemData.dtVarBytes:
                {
                    // The stored length is capped at Size - 2, so 150 bytes into Size 102 keep
                    // 100; the length word is written before the data.
                    int L = Math.Min((ushort)Marshal.ReadInt16(Source), Field.Size - 2);
                    Marshal.WriteInt16(FieldBuf, (short)L);
                    MemUtils.CopyBuffer(OffsetPtr(Source, 2), OffsetPtr(FieldBuf, 2), L);
                    break;
                }
                case MemData.dtExtVarBytes:
                {
                    // Ext bytes take any length: a new buffer of length + 2 holds the length word
                    // and the data.
                    int L = (ushort)Marshal.ReadInt16(Source);
                    FStringHeap.DisposeBuf(Marshal.ReadIntPtr(FieldBuf));
                    IntPtr Bytes = FStringHeap.NewBuf(L + 2);
                    MemUtils.CopyBuffer(Source, Bytes, L + 2);
                    Marshal.WriteIntPtr(FieldBuf, Bytes);
                    break;
                }
                case MemData.dtDate:
                case MemData.dtTime:
                case MemData.dtDateTime:
                    PutDateToBuf(FieldBuf, Field, Source, DateFormat(Field, NeedConvert));
                    break;
                default:
                    MemUtils.CopyBuffer(Source, FieldBuf, Field.Size);
                    break;
            }
        }

        public virtual void GetField(ushort FieldNo, IntPtr RecBuf, IntPtr Dest, bool NeedConvert, out bool IsBlank)
        {
            TFieldDesc FieldDesc = FieldByNo(FieldNo);
            IsBlank = GetNull(FieldNo, RecBuf);
            // A zero Dest lets a caller ask for the null state only.
            if (!IsBlank && Dest != IntPtr.Zero)
                GetFieldData(FieldDesc, OffsetPtr(RecBuf, FieldDesc.Offset), Dest, NeedConvert);
        }

        public void GetField(TFieldDesc FieldDesc, IntPtr RecBuf, IntPtr Dest, bool NeedConvert, out bool IsBlank)
        {
            GetField(FieldDesc.FieldNo, RecBuf, Dest, NeedConvert, out IsBlank);
        }

        /// <summary>
        /// A zero Source makes the field null.
        /// </summary>
        public virtual void PutField(ushort FieldNo, IntPtr RecBuf, IntPtr Source, bool NeedConvert, bool IsDatabaseValue = false)
        {
            TFieldDesc FieldDesc = FieldByNo(FieldNo);
            if (Source == IntPtr.Zero)
                SetNull(FieldNo, RecBuf, true);
            else
            {
                // The value is stored before the null flag is cleared, so a conversion that throws
                // leaves the field's null state unchanged.
                PutFieldData(FieldDesc, OffsetPtr(RecBuf, FieldDesc.Offset), Source, NeedConvert, IsDatabaseValue);
                SetNull(FieldNo, RecBuf, false);
            }
        }

        public void PutField(TFieldDesc FieldDesc, IntPtr RecBuf, IntPtr Source, bool NeedConvert, bool IsDatabaseValue = false)
        {
            PutField(FieldDesc.FieldNo, RecBuf, Source, NeedConvert, IsDatabaseValue);
        }

        /// <summary>
        /// Field value as a .NET value (null when the field is null).
        /// </summary>
        public virtual void GetFieldDataAsVariant(TFieldDesc Field, IntPtr RecBuf, IntPtr FieldData, ref object Value)
        {
            switch (Field.DataType)
            {
                case MemData.dtString:
                case MemData.dtGuid:
                    Value = Marshal.PtrToStringAnsi(FieldData);
                    break;
                case MemData.dtExtString:
                    Value = Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(FieldData));
                    break;
                case MemData.dtWideString:
                    Value = Marshal.PtrToStringUni(FieldData);
                    break;
                case MemData.dtExtWideString:
                    Value = Marshal.PtrToStringUni(Marshal.ReadIntPtr(FieldData));
                    break;
                case MemData.dtSmallint:
                    Value = Marshal.ReadInt16(FieldData);
                    break;
                case MemData.dtWord:
                    Value = (ushort)Marshal.ReadInt16(FieldData);
                    break;
                case MemData.dtBoolean:
                    // Booleans take 2 bytes in the record, and any nonzero value is true.
                    Value = Marshal.ReadInt16(FieldData) != 0;
                    break;
                case MemData.dtInteger:
                    Value = Marshal.ReadInt32(FieldData);
                    break;
                case MemData.dtLargeint:
                    Value = Marshal.ReadInt64(FieldData);
                    break;
                case MemData.dtFloat:
                    Value = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FieldData));
                    break;
                case MemData.dtCurrency:
                case MemData.dtBCD:
                    // Currency and BCD are 64-bit integers scaled by 10000, so 123456 reads as
                    // 12.3456.
                    Value = (decimal)Marshal.ReadInt64(FieldData) / 10000m;
                    break;
                case MemData.dtDate:
                case MemData.dtTime:
                case MemData.dtDateTime:
                    // Dates are stored as TDateTime doubles and converted with FromOADate.
                    Value = DateTime.FromOADate(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(FieldData)));
                    break;
                case MemData.dtBytes:
                {
                    byte[] Bytes = new byte[Field.Length];
                    Marshal.Copy(FieldData, Bytes, 0, Bytes.Length);
                    Value = Bytes;
                    break;
                }
                case MemData.dtVarBytes:
                {
                    byte[] Bytes = new byte[(ushort)Marshal.ReadInt16(FieldData)];
                    Marshal.Copy(OffsetPtr(FieldData, 2), Bytes, 0, Bytes.Length);
                    Value = Bytes;
                    break;
                }
                default:
                    // Complex types give the object behind the handle; any other type gives null.
                    if (MemData.IsComplexFieldType(Field.DataType))
                        Value = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FieldData));
                    else
                        Value = null;
                    break;
            }
        }

        public void GetFieldAsVariant(ushort FieldNo, IntPtr RecBuf, out object Value)
        {
            TFieldDesc FieldDesc = FieldByNo(FieldNo);
            // A null field yields null without its slot being read.
            Value = null;
            if (!GetNull(FieldNo, RecBuf))
                GetFieldDataAsVariant(FieldDesc, RecBuf, OffsetPtr(RecBuf, FieldDesc.Offset), ref Value);
        }

        public void GetFieldAsVariant(TFieldDesc FieldDesc, IntPtr RecBuf, out object Value)
        {
            GetFieldAsVariant(FieldDesc.FieldNo, RecBuf, out Value);
        }

        /// <summary>
        /// Stores a .NET value; null or DBNull makes the field null.
        /// </summary>
        public virtual void PutFieldAsVariant(ushort FieldNo, IntPtr RecBuf, object Value, bool IsDatabaseValue = false)
        {
            TFieldDesc FieldDesc = FieldByNo(FieldNo);
            if (Value == null || Value is DBNull)
            {
                SetNull(FieldNo, RecBuf, true);
                return;
            }
            // The temporary buffer fits the largest form of the value: at least 8 bytes, plus a
            // length word, two bytes per character and a terminator. For example, Size 11 and
            // "abc" give 11 + 2 + 6 + 2 = 21 bytes.
            IntPtr Buf = MemUtils.AllocValueBuffer(Math.Max(FieldDesc.Size, 8) + 2 + 2 * (Convert.ToString(Value) ?? "").Length + 2);
            try
            {
                switch (FieldDesc.DataType)
                {
                    case MemData.dtString:
                    case MemData.dtGuid:
                    case MemData.dtExtString:
                        // ANSI text is written using the byte count of the system default
                        // encoding.
                        MemUtils.CopyBufferAnsi(Convert.ToString(Value), Buf, System.Text.Encoding.Default.GetByteCount(Convert.ToString(Value)));
                        break;
                    case MemData.dtWideString:
                    case MemData.dtExtWideString:
                        MemUtils.CopyBufferUni(Convert.ToString(Value), Buf, Convert.ToString(Value).Length * 2);
                        break;
                    case MemData.dtSmallint:
                    case MemData.dtWord:
                        Marshal.WriteInt16(Buf, (short)Convert.ToInt32(Value));
                        break;
                    case MemData.dtBoolean:
                        // True is stored as -1 and false as 0.
                        Marshal.WriteInt16(Buf, (short)(Convert.ToBoolean(Value) ? -1 : 0));
                        break;
                    case MemData.dtInteger:
                        Marshal.WriteInt32(Buf, Convert.ToInt32(Value));
                        break;
                    case MemData.dtLargeint:
                        Marshal.WriteInt64(Buf, Convert.ToInt64(Value));
                        break;
                    case MemData.dtFloat:
                        Marshal.WriteInt64(Buf, BitConverter.DoubleToInt64Bits(Convert.ToDouble(Value)));
                        break;
                    case MemData.dtCurrency:
                    case MemData.dtBCD:
                        // Decimals are scaled by 10000 and rounded, so 12.3456 is stored as
                        // 123456.
                        Marshal.WriteInt64(Buf, (long)Math.Round(Convert.ToDecimal(Value) * 10000m));
                        break;
                    case MemData.dtDate:
                    case MemData.dtTime:
                    case MemData.dtDateTime:
                    {
                        // A DateTime becomes its OLE automation date; any other value is taken as
                        // a TDateTime number.
                        double d = Value is DateTime ? ((DateTime)Value).ToOADate() : Convert.ToDouble(Value);
                        Marshal.WriteInt64(Buf, BitConverter.DoubleToInt64Bits(d));
                        break;
                    }
                    default:
                        // Types without a case here, such as bytes and blobs, throw, and finally
                        // still frees the buffer.
                        throw new NotSupportedException("PutFieldAsVariant: data type " + FieldDesc.DataType);
                }
                // NeedConvert is false because the buffer already holds the record form; PutField
                // then clears the null flag.
                PutField(FieldNo, RecBuf, Buf, false, IsDatabaseValue);
            }
            finally
            {
                MemUtils.FreeValueBuffer(Buf);
            }
        }

        /// <summary>
        /// Object (blob, cursor, object value) whose handle the record holds for the field.
        /// </summary>
        public TSharedObject GetObject(ushort FieldNo, IntPtr RecBuf)
        {
            TFieldDesc FieldDesc = FieldByNo(FieldNo);
            // The slot holds a GCHandle; the target is returned only when it is a TSharedObject,
            // otherwise null.
            return MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, FieldDesc.Offset)) as TSharedObject;
        }

        public TSharedObject GetObject(TFieldDesc FieldDesc, IntPtr RecBuf)
        {
            return GetObject(FieldDesc.FieldNo, RecBuf);
        }

        protected internal TSharedObject InternalGetObject(ushort FieldNo, IntPtr RecBuf)
        {
            return GetObject(FieldNo, RecBuf);
        }

        public void SetObject(ushort FieldNo, IntPtr RecBuf, TSharedObject Obj)
        {
            TFieldDesc FieldDesc = FieldByNo(FieldNo);
            IntPtr Slot = OffsetPtr(RecBuf, FieldDesc.Offset);
            TSharedObject Old = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Slot)) as TSharedObject;
            // AddRef on the new object comes before Free on the old one, so assigning the object
            // the slot already holds adds a reference before dropping one.
            if (Obj != null)
                Obj.AddRef();
            // A null Obj leaves a zero handle in the slot.
            Marshal.WriteIntPtr(Slot, Obj != null ? Obj.GCHandle : IntPtr.Zero);
            if (Old != null)
                Old.Free();
        }

        public uint GetBlobSize(ushort FieldNo, IntPtr RecBuf, bool FromRollback = false, bool TrueSize = false)
        {
            TBlob Blob = GetObject(FieldNo, RecBuf) as TBlob;
            // A slot without a blob reports size 0.
            return Blob != null ? Blob.Size : 0;
        }

        /// <summary>
        /// Unpacks a TDateTime value of the record into the form Format names: days since
        /// 1/1/0001 (dfDate) or milliseconds since midnight (dfTime), both 4 bytes, milliseconds
        /// since 1/1/0001 (dfMSecs) or the TDateTime itself (dfDateTime), both 8 bytes.
        /// </summary>
        public virtual void GetDateFromBuf(IntPtr Buf, TFieldDesc Field, IntPtr Date, TDateFormat Format)
        {
            double dt = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Buf));
            // Worked values: dt 1.25 gives Days 693595 and Time 21600000 (0.25 of a day). Because
            // Floor and the absolute fraction are used, dt -1.25 gives Days 693592 and Time
            // 21600000.
            long Days = (long)Math.Floor(dt) + 693594;
            long Time = (long)Math.Round(Math.Abs(dt - Math.Truncate(dt)) * 86400000.0);
            switch (Format)
            {
                case TDateFormat.dfDate:
                    Marshal.WriteInt32(Date, (int)Days);
                    break;
                case TDateFormat.dfTime:
                    Marshal.WriteInt32(Date, (int)Time);
                    break;
                case TDateFormat.dfMSecs:
                    // The day count times 86400000 plus Time, stored as a double; dt 1.25 gives
                    // 693595 * 86400000 + 21600000.
                    Marshal.WriteInt64(Date, BitConverter.DoubleToInt64Bits((double)(Days * 86400000L + Time)));
                    break;
                default:
                    Marshal.WriteInt64(Date, BitConverter.DoubleToInt64Bits(dt));
                    break;
            }
        }

        /// <summary>
        /// The form a date field takes in a dataset's buffer (NeedConvert) or the record's own.
        /// </summary>
        private static TDateFormat DateFormat(TFieldDesc Field, bool NeedConvert)
        {
            if (!NeedConvert)
                return TDateFormat.dfDateTime;
            // With conversion, dtDate maps to dfDate, dtTime to dfTime and dtDateTime to dfMSecs;
            // without it, the TDateTime is copied as it is.
            return Field.DataType == MemData.dtDate ? TDateFormat.dfDate : Field.DataType == MemData.dtTime ? TDateFormat.dfTime : TDateFormat.dfMSecs;
        }

        public virtual void PutDateToBuf(IntPtr Buf, TFieldDesc Field, IntPtr Date, TDateFormat Format)
        {
            double dt;
            switch (Format)
            {
                case TDateFormat.dfDate:
                    // Inverse of GetDateFromBuf: day numbers lose the same offset and times become
                    // a fraction of a day, so 21600000 gives 0.25.
                    dt = Marshal.ReadInt32(Date) - 693594;
                    break;
                case TDateFormat.dfTime:
                    dt = Marshal.ReadInt32(Date) / 86400000.0;
                    break;
                case TDateFormat.dfMSecs:
                {
                    double ms = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Date));
                    // Milliseconds are split into whole days and a remainder: 693595 * 86400000 +
                    // 21600000 gives Days 693595 and dt 1.25 again.
                    long Days = (long)Math.Floor(ms / 86400000.0);
                    dt = Days - 693594 + (ms - Days * 86400000.0) / 86400000.0;
                    break;
                }
                default:
                    dt = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Date));
                    break;
            }
            Marshal.WriteInt64(Buf, BitConverter.DoubleToInt64Bits(dt));
        }

        #endregion

        #region Complex fields

        /// <summary>
        /// Creates the objects a new record holds for its blob (WithBlob) and object fields.
        /// </summary>
        public virtual void CreateComplexFields(IntPtr RecBuf, bool WithBlob)
        {
            // Calculated fields are skipped because they have no object slot.
            for (int i = 0; i < FFields.Count; i++)
                if (FFields[i].FieldDescKind != TFieldDescKind.fdkCalculated)
                    CreateComplexField(RecBuf, i, WithBlob);
        }

        public virtual void CreateComplexField(IntPtr RecBuf, int FieldIndex, bool WithBlob)
        {
            TFieldDesc FieldDesc = FFields[FieldIndex];
            // A blob slot gets a new TBlob, Unicode for dtWideMemo, only with WithBlob; without it
            // the slot is left as it is.
            if (FieldDesc.IsBlob && WithBlob)
            {
                TBlob Blob = new TBlob(FieldDesc.DataType == MemData.dtWideMemo);
                Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, Blob.GCHandle);
            }
            else if (MemData.IsComplexFieldType(FieldDesc.DataType) && !FieldDesc.IsBlob)
                Marshal.WriteIntPtr(RecBuf, FieldDesc.Offset, IntPtr.Zero);
        }

        /// <summary>
        /// Releases the record's references to its objects and its heap strings.
        /// </summary>
        public virtual void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
        {
            for (int i = 0; i < FFields.Count; i++)
            {
                TFieldDesc FieldDesc = FFields[i];
                if (FieldDesc.FieldDescKind == TFieldDescKind.fdkCalculated)
                    continue;
                // Blobs are released only with WithBlob, other objects always; the slot is zeroed
                // before Free.
                if (MemData.IsComplexFieldType(FieldDesc.DataType) && (WithBlob || !FieldDesc.IsBlob))
                {
                    IntPtr Slot = OffsetPtr(RecBuf, FieldDesc.Offset);
                    TSharedObject Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Slot)) as TSharedObject;
                    Marshal.WriteIntPtr(Slot, IntPtr.Zero);
                    if (Obj != null)
                        Obj.Free();
                }
                else if (WithBlob)
                    FreeExtValue(FieldDesc, RecBuf);
            }
        }

        public virtual void AddRefComplexFields(IntPtr RecBuf)
        {
            for (int i = 0; i < FFields.Count; i++)
            {
                TFieldDesc FieldDesc = FFields[i];
                // Blobs are counted too; there is no WithBlob switch here.
                if (FieldDesc.FieldDescKind != TFieldDescKind.fdkCalculated && MemData.IsComplexFieldType(FieldDesc.DataType))
                {
                    TSharedObject Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, FieldDesc.Offset)) as TSharedObject;
                    if (Obj != null)
                        Obj.AddRef();
                }
            }
        }

        /// <summary>
        /// Gives Dest its own copies of the values Source holds outside the record: blobs
        /// (WithBlob) are cloned, other objects shared, heap strings copied.
        /// </summary>
        public virtual void CopyComplexFields(IntPtr Source, IntPtr Dest, bool WithBlob)
        {
            for (int i = 0; i < FFields.Count; i++)
            {
                TFieldDesc FieldDesc = FFields[i];
                // Only complex and ext fields are visited; calculated fields and inline values are
                // skipped.
                if (FieldDesc.FieldDescKind == TFieldDescKind.fdkCalculated || !(MemData.IsComplexFieldType(FieldDesc.DataType)
                    || FieldDesc.DataType == MemData.dtExtString || FieldDesc.DataType == MemData.dtExtWideString || FieldDesc.DataType == MemData.dtExtVarBytes))
                    continue;
                IntPtr Src = Marshal.ReadIntPtr(Source, FieldDesc.Offset);
                // Without WithBlob, a blob slot in Dest is left as it was.
                if (FieldDesc.IsBlob)
                {
                    if (WithBlob)
                    {
                        TBlob Blob = MemUtils.GetGCHandleTarget(Src) as TBlob;
                        // Dest gets the handle of a clone of the blob, or a zero handle when
                        // Source has none.
                        Marshal.WriteIntPtr(Dest, FieldDesc.Offset, Blob != null ? Blob.Clone().GCHandle : IntPtr.Zero);
                    }
                }
                else if (MemData.IsComplexFieldType(FieldDesc.DataType))
                {
                    TSharedObject Obj = MemUtils.GetGCHandleTarget(Src) as TSharedObject;
                    if (Obj != null)
                        Obj.AddRef();
                    // Non-blob objects are shared: they gain one reference, and Dest holds the
                    // same handle.
                    Marshal.WriteIntPtr(Dest, FieldDesc.Offset, Src);
                }
                else if (FieldDesc.DataType == MemData.dtExtString)
                    Marshal.WriteIntPtr(Dest, FieldDesc.Offset, Src != IntPtr.Zero ? FStringHeap.AllocStr(Src, false, -1) : IntPtr.Zero);
                else if (FieldDesc.DataType == MemData.dtExtWideString)
                    Marshal.WriteIntPtr(Dest, FieldDesc.Offset, Src != IntPtr.Zero ? FStringHeap.AllocWideStr(Src, false, -1) : IntPtr.Zero);
                else if (FieldDesc.DataType == MemData.dtExtVarBytes && Src != IntPtr.Zero)
                {
                    // The ext strings above get new heap copies for Dest, or stay zero. Ext bytes
                    // likewise get a new buffer of length + 2, and a zero pointer leaves Dest's
                    // slot untouched.
                    int L = (ushort)Marshal.ReadInt16(Src) + 2;
                    IntPtr Bytes = FStringHeap.NewBuf(L);
                    MemUtils.CopyBuffer(Src, Bytes, L);
                    Marshal.WriteIntPtr(Dest, FieldDesc.Offset, Bytes);
                }
            }
        }

        #endregion

        #region Records

        public void AllocRecBuf(out IntPtr RecBuf)
        {
            // The buffer holds the record and the calculated area; reading the properties
            // recomputes a stale layout first.
            RecBuf = MemUtils.AllocValueBuffer(RecordSize + CalcRecordSize);
        }

        public void FreeRecBuf(IntPtr RecBuf)
        {
            MemUtils.FreeValueBuffer(RecBuf);
        }

        /// <summary>
        /// Empties a record buffer: every field null, blobs created.
        /// </summary>
        public virtual void InitRecord(IntPtr RecBuf)
        {
            // Zeroing first leaves every slot, ext pointers included, at zero before SetNull runs;
            // every field, calculated ones too, is then flagged null.
            MemUtils.FillChar(RecBuf, RecordSize + CalcRecordSize, 0);
            for (int i = 0; i < FFields.Count; i++)
                SetNull(FFields[i].FieldNo, RecBuf, true);
        }

        public abstract void GetRecord(IntPtr RecBuf);
        public abstract void GetNextRecord(IntPtr RecBuf);
        public abstract void GetPriorRecord(IntPtr RecBuf);
        public abstract void PutRecord(IntPtr RecBuf);
        public abstract void AppendRecord(IntPtr RecBuf);
        public abstract void InsertRecord(IntPtr RecBuf);
        public abstract void UpdateRecord(IntPtr RecBuf);
        public abstract void DeleteRecord();

        public virtual void EditRecord(IntPtr RecBuf)
        {
        }

        public virtual void PostRecord(IntPtr RecBuf)
        {
            // By default, posting is just UpdateRecord.
            UpdateRecord(RecBuf);
        }

        public virtual void CancelRecord(IntPtr RecBuf)
        {
        }

        public virtual void SetToBegin()
        {
            FBOF = true;
            FEOF = false;
        }

        public virtual void SetToEnd()
        {
            FEOF = true;
            FBOF = false;
        }

        public virtual bool GetBOF()
        {
            return FBOF;
        }

        public virtual bool GetEOF()
        {
            return FEOF;
        }

        public bool Bof
        {
            get { return GetBOF(); }
        }

        public bool Eof
        {
            get { return GetEOF(); }
        }

        public virtual int GetRecordCount()
        {
            return FRecordCount;
        }

        public int RecordCount
        {
            get { return GetRecordCount(); }
        }

        public virtual int GetRecordNo()
        {
            return 0;
        }

        public virtual void SetRecordNo(int Value)
        {
        }

        public int RecordNo
        {
            get { return GetRecordNo(); }
            set { SetRecordNo(value); }
        }

        public virtual void GetBookmark(PRecBookmark Bookmark)
        {
        }

        public virtual void SetToBookmark(PRecBookmark Bookmark)
        {
        }

        public virtual bool BookmarkValid(PRecBookmark Bookmark)
        {
            return false;
        }

        public virtual int CompareBookmarks(PRecBookmark Bookmark1, PRecBookmark Bookmark2)
        {
            return 0;
        }

        public virtual bool NeedGetRecordAfterGotoBookmark()
        {
            return false;
        }

        public virtual TItemStatus GetUpdateStatus()
        {
            return TItemStatus.isUnmodified;
        }

        public virtual TUpdateRecAction GetUpdateResult()
        {
            return TUpdateRecAction.urNone;
        }

        public virtual void GetOldRecord(IntPtr RecBuf)
        {
            GetRecord(RecBuf);
        }

        #endregion

        #region Comparison

        /// <summary>
        /// Orders two values of a field: nulls first, strings by culture (case per Options),
        /// numbers and dates by value, anything else bytewise.
        /// </summary>
        public virtual int CompareFields(IntPtr RecBuf1, IntPtr RecBuf2, TFieldDesc FieldDesc, TCompareOptions Options)
        {
            bool Null1 = GetNull(FieldDesc.FieldNo, RecBuf1);
            bool Null2 = GetNull(FieldDesc.FieldNo, RecBuf2);
            int Result;
            // Null ordering: a null first value against a non-null second gives -1, and two nulls
            // give 0.
            if (Null1 || Null2)
                Result = Null1 == Null2 ? 0 : (Null1 ? -1 : 1);
            else
            {
                object V1, V2;
                GetFieldAsVariant(FieldDesc.FieldNo, RecBuf1, out V1);
                GetFieldAsVariant(FieldDesc.FieldNo, RecBuf2, out V2);
                Result = CompareValues(V1, V2, Options);
            }
            // The inversion applies only when exactly one side is null, so the order of non-null
            // values is unchanged.
            if ((Options & TCompareOptions.coInvertNullOrder) != 0 && (Null1 != Null2))
                Result = -Result;
            return Result;
        }

        /// <summary>
        /// Value of a buffer made for a data type code (the form locate and filter keys take):
        /// zero-terminated strings, 4-byte integers, doubles (dates included), currency.
        /// </summary>
        public static object ValueFromBuffer(IntPtr ValuePtr, int ValueType)
        {
            switch (ValueType)
            {
                case MemData.dtString:
                case MemData.dtExtString:
                case MemData.dtGuid:
                    return Marshal.PtrToStringAnsi(ValuePtr);
                case MemData.dtWideString:
                case MemData.dtExtWideString:
                case MemData.dtWideMemo:
                    return Marshal.PtrToStringUni(ValuePtr);
                // The bare codes 2 and 34 read 4-byte integers like the named integer types. Code
                // 24 reads the same 4 bytes unsigned, and 33 reads a 4-byte float widened to
                // double.
                case 2:
                case MemData.dtSmallint:
                case MemData.dtInteger:
                case MemData.dtWord:
                case 34:
                    return Marshal.ReadInt32(ValuePtr);
                case 24:
                    return (uint)Marshal.ReadInt32(ValuePtr);
                case MemData.dtFloat:
                case MemData.dtDate:
                case MemData.dtTime:
                case MemData.dtDateTime:
                    return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ValuePtr));
                case MemData.dtCurrency:
                    // Currency comes back as a double here, while dtBCD gives the scaled decimal;
                    // CompareValues compares such mixed types as decimals.
                    return BitConverter.Int64BitsToDouble(Marshal.ReadInt64(ValuePtr));
                case MemData.dtBoolean:
                    // A key Boolean is one byte, unlike the 2-byte record form.
                    return Marshal.ReadByte(ValuePtr) != 0;
                case MemData.dtLargeint:
                    return Marshal.ReadInt64(ValuePtr);
                case MemData.dtBCD:
                    return (decimal)Marshal.ReadInt64(ValuePtr) / 10000m;
                case 33:
                    return (double)BitConverter.ToSingle(BitConverter.GetBytes(Marshal.ReadInt32(ValuePtr)), 0);
                case MemData.dtBytes:
                case MemData.dtVarBytes:
                case MemData.dtExtVarBytes:
                {
                    // Every byte type comes with a 2-byte length in front.
                    byte[] Bytes = new byte[(ushort)Marshal.ReadInt16(ValuePtr)];
                    Marshal.Copy(OffsetPtr(ValuePtr, 2), Bytes, 0, Bytes.Length);
                    return Bytes;
                }
            }
            return null;
        }

        /// <summary>
        /// Orders a key value (a buffer of ValueType) against the field of a record: negative
        /// when the key is below. coPartialKey matches a string by prefix, coPartialCompare by
        /// containment.
        /// </summary>
        public virtual int CompareFieldValue(IntPtr ValuePtr, int ValueType, TFieldDesc FieldDesc, IntPtr RecBuf, TCompareOptions Options)
        {
            bool RecNull = GetNull(FieldDesc.FieldNo, RecBuf);
            // A null key equals a null field and sorts below any value; a null field sorts below
            // any non-null key.
            if (ValuePtr == IntPtr.Zero)
                return RecNull ? 0 : -1;
            if (RecNull)
                return 1;
            object Key = ValueFromBuffer(ValuePtr, ValueType);
            object Value;
            GetFieldAsVariant(FieldDesc.FieldNo, RecBuf, out Value);
            // Record dates become OLE doubles to match the double keys.
            if (Value is DateTime)
                Value = ((DateTime)Value).ToOADate();
            // Containment yields only 0 or 1, a match or not, never an order.
            if (Key is string && (Options & TCompareOptions.coPartialCompare) != 0)
                return Convert.ToString(Value).IndexOf((string)Key, (Options & TCompareOptions.coCaseInsensitive) != 0
                    ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture) >= 0 ? 0 : 1;
            if (Key is string && (Options & TCompareOptions.coPartialKey) != 0)
            {
                string S = Convert.ToString(Value);
                // Prefix match: the field value is cut to the key's length, so key ab against abc
                // compares ab with ab and gives 0.
                if (S.Length > ((string)Key).Length)
                    Value = S.Substring(0, ((string)Key).Length);
            }
            // coPartialKey is removed because the cut has already been made.
            return CompareValues(Key, Value, Options & ~TCompareOptions.coPartialKey);
        }

        public virtual int CompareFields(IntPtr RecBuf1, IntPtr RecBuf2, TSortColumn SortColumn)
        {
            // Case-insensitive and binary sort types map to compare options; any other sort type
            // gives culture-aware, case-sensitive comparison.
            TCompareOptions Options = 0;
            if (SortColumn.SortType == TSortType.stCaseInsensitive)
                Options |= TCompareOptions.coCaseInsensitive;
            else if (SortColumn.SortType == TSortType.stBinary)
                Options |= TCompareOptions.coOrdinalCompare;
            int Result = CompareFields(RecBuf1, RecBuf2, SortColumn.FieldDesc, Options);
            return SortColumn.DescendingOrder ? -Result : Result;
        }

        public static int CompareValues(object V1, object V2, TCompareOptions Options)
        {
            // If either side is a string, both are compared as strings, with null converting to
            // empty.
            if (V1 is string || V2 is string)
            {
                string S1 = Convert.ToString(V1), S2 = Convert.ToString(V2);
                // coPartialKey cuts the first string to the second's length, so abcd against ab
                // compares ab with ab.
                if ((Options & TCompareOptions.coPartialKey) != 0 && S2.Length < S1.Length)
                    S1 = S1.Substring(0, S2.Length);
                if ((Options & TCompareOptions.coOrdinalCompare) != 0)
                    return Math.Sign(string.CompareOrdinal(S1, S2));
                return Math.Sign(string.Compare(S1, S2, (Options & TCompareOptions.coCaseInsensitive) != 0
                    ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture));
            }
            if (V1 is byte[] && V2 is byte[])
            {
                byte[] B1 = (byte[])V1, B2 = (byte[])V2;
                // Bytes compare lexicographically and then by length, so {1,2} sorts below
                // {1,2,0}.
                for (int i = 0; i < Math.Min(B1.Length, B2.Length); i++)
                    if (B1[i] != B2[i])
                        return B1[i] < B2[i] ? -1 : 1;
                return Math.Sign(B1.Length - B2.Length);
            }
            // Same-type values use their own CompareTo. Mixed numbers, such as an int 5 and a
            // double 5.0, are compared as decimals and give 0.
            if (V1 is IComparable && V1.GetType() == V2.GetType())
                return Math.Sign(((IComparable)V1).CompareTo(V2));
            if (V1 is IConvertible && V2 is IConvertible)
                return Math.Sign(Convert.ToDecimal(V1).CompareTo(Convert.ToDecimal(V2)));
            // Values that fit none of these cases count as equal.
            return 0;
        }

        #endregion

        #region Filters

        public void set_FilterFunc(TFilterFunc Value)
        {
            FFilterFunc = Value;
        }

        public void set_FilterMDFunc(TFilterFunc Value)
        {
            FFilterMDFunc = Value;
        }

        public void set_FilterRangeFunc(TFilterFunc Value)
        {
            FFilterRangeFunc = Value;
        }

        public virtual void SetFilterText(string Value)
        {
            FFilterText = Value ?? "";
            // The text is stored before parsing, and blank text drops the expression. If Parse
            // throws, the new text is kept while the previous expression stays.
            FFilterExpression = FFilterText.Trim() == "" ? null : TFilterExpression.Parse(FFilterText, this);
        }

        public string FilterText
        {
            get { return FFilterText; }
            set { SetFilterText(value); }
        }

        public bool FilterCaseInsensitive
        {
            get { return FFilterCaseInsensitive; }
            set { FFilterCaseInsensitive = value; }
        }

        public bool FilterNoPartialCompare
        {
            get { return FFilterNoPartialCompare; }
            set { FFilterNoPartialCompare = value; }
        }

        public TItemTypes FilterItemTypes
        {
            get { return FFilterItemTypes; }
            set { FFilterItemTypes = value; }
        }

        public bool Filtered()
        {
            // Any one of the three functions or a parsed expression makes the data filtered.
            return FFilterFunc != null || FFilterMDFunc != null || FFilterRangeFunc != null || FFilterExpression != null;
        }

        /// <summary>
        /// True when the record passes the filter text and the filter functions.
        /// </summary>
        public bool FilterRecord(IntPtr RecBuf)
        {
            // The tests run in this order and stop at the first rejection, so later functions are
            // not called for that record.
            if (FFilterExpression != null && !FFilterExpression.Evaluate(RecBuf))
                return false;
            if (FFilterMDFunc != null && !FFilterMDFunc(RecBuf))
                return false;
            if (FFilterRangeFunc != null && !FFilterRangeFunc(RecBuf))
                return false;
            if (FFilterFunc != null && !FFilterFunc(RecBuf))
                return false;
            return true;
        }

        public virtual void FilterUpdated()
        {
        }

        #endregion

        #region Cached updates

        public bool CachedUpdates
        {
            get { return FCachedUpdates; }
            set { FCachedUpdates = value; }
        }

        public bool LocalUpdate
        {
            get { return FLocalUpdate; }
            set { FLocalUpdate = value; }
        }

        public bool SparseArrays
        {
            get { return FSparseArrays; }
            set { FSparseArrays = value; }
        }

        public bool Active
        {
            get { return FActive; }
            // Setting Active opens or closes, and each does nothing if the data is already in that
            // state.
            set { if (value) Open(); else Close(); }
        }

        public bool Prepared
        {
            get { return FPrepared; }
            // Unlike Prepare and UnPrepare, this setter only sets the flag and calls neither
            // InternalPrepare nor InternalUnPrepare.
            set { FPrepared = value; }
        }

        public TStringHeap StringHeap
        {
            get { return FStringHeap; }
        }

        public virtual bool UpdatesPending
        {
            get { return false; }
        }

        public virtual bool HasUpdatedOrDeletedRecords()
        {
            return false;
        }

        public IntPtr NewCacheRecBuf
        {
            get { return FNewCacheRecBuf; }
        }

        public TOnModifyRecord OnAppend
        {
            get { return FOnAppend; }
            set { FOnAppend = value; }
        }

        public void SetCacheRecBuf(IntPtr NewBuf, IntPtr OldBuf)
        {
            FNewCacheRecBuf = NewBuf;
            FOldCacheRecBuf = OldBuf;
        }

        public virtual void ApplyUpdates(TUpdateRecKinds UpdateRecKinds)
        {
        }

        public virtual void CommitUpdates()
        {
        }

        public virtual void CancelUpdates()
        {
        }

        public virtual void RestoreUpdates()
        {
        }

        public virtual void RevertRecord()
        {
        }

        public void set_OnDelete(TOnModifyRecord Value) { FOnDelete = Value; }
        public void set_OnUpdate(TOnModifyRecord Value) { FOnUpdate = Value; }
        public void set_OnApplyRecord(TOnApplyRecord Value) { FOnApplyRecord = Value; }
        public void set_OnCacheChanged(TOnModifyRecord Value) { FOnCacheChanged = Value; }
        public void set_OnCacheApplied(TOnModifyRecord Value) { FOnCacheApplied = Value; }
        public void set_OnCacheCanceled(TOnModifyRecord Value) { FOnCacheCanceled = Value; }
        public void set_OnGetCachedFields(TOnGetCachedFields Value) { FOnGetCachedFields = Value; }
        public void set_OnGetCachedBuffer(TOnGetCachedBuffer Value) { FOnGetCachedBuffer = Value; }

        #endregion

        protected internal virtual bool NeedConvertEOL()
        {
            return false;
        }
    }
}
