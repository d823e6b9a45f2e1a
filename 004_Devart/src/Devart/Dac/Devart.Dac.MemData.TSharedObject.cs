/*
 * Provides the in-memory value objects of the data layer. TSharedObject is a reference-counted
 * base whose GC handle is created on first use and freed in Dispose. TBlob keeps its bytes in a
 * TCRBlobData, and its changing members (Size setter, Write, Clear, Truncate) call SaveToRollback
 * first; so after EnableRollback the first change takes a snapshot, which stays until Commit or
 * Cancel ends the edit. TDAList is a list of objects. TObjectType numbers the TAttribute entries
 * it owns, and TDBObject is a value typed by one of them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Reference-counted object that record buffers hold through a GC handle. Free drops one
    /// reference; the last one disposes the object.
    /// </summary>
    public partial class TSharedObject
    {
        /// <summary>
        /// Starts at 1, so the creator already holds one reference; each AddRef needs a matching
        /// Release or Free.
        /// </summary>
        protected internal int FRefCount = 1;
        /// <summary>
        /// Zero until the GCHandle getter is first read; Dispose frees it and sets it back to zero.
        /// </summary>
        protected internal IntPtr FGCHandle;
        /// <summary>
        /// Not set by TSharedObject.Dispose itself; subclasses such as TBlob set it so that their
        /// own cleanup runs only once.
        /// </summary>
        protected internal bool Disposed_;

        public TSharedObject()
        {
        }

        public int RefCount
        {
            get { return FRefCount; }
        }

        /// <summary>
        /// Handle a record buffer stores for this object (MemUtils.GetGCHandleTarget resolves it).
        /// </summary>
        public IntPtr GCHandle
        {
            get
            {
                // The handle is allocated lazily on first read, and the same handle is then
                // returned on every read until Dispose clears it.
                if (FGCHandle == IntPtr.Zero)
                    FGCHandle = MemUtils.AllocGCHandle(this);
                return FGCHandle;
            }
        }

        public void AddRef()
        {
            FRefCount++;
        }

        /// <summary>
        /// Dispose runs when the count reaches zero or less. Example: a new object (1), AddRef (2),
        /// Release (1), Release (0), then Dispose.
        /// </summary>
        public void Release()
        {
            FRefCount--;
            if (FRefCount <= 0)
                Dispose();
        }

        /// <summary>
        /// Free only drops one reference, so the object survives while other holders still have
        /// references.
        /// </summary>
        public void Free()
        {
            Release();
        }

        public DelphiClassRef ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Overrides call this base to free the handle; the zero check makes a second call leave
        /// the handle alone.
        /// </summary>
        public virtual void Dispose()
        {
            if (FGCHandle != IntPtr.Zero)
            {
                MemUtils.FreeGCHandle(FGCHandle);
                FGCHandle = IntPtr.Zero;
            }
        }
    }

    /// <summary>
    /// Blob value: its bytes (text in the client's ANSI code page, or UTF-16 when IsUnicode) in
    /// the pieces of a TCRBlobData. While rollback is enabled, the value before the first change
    /// is kept until Commit or Cancel.
    /// </summary>
    public partial class TBlob
    {
        /// <summary>
        /// FData is the current value; FRollback is the snapshot taken before the first change of
        /// an edit, and it is null when no edit is in progress.
        /// </summary>
        protected internal TCRBlobData FData;
        protected internal TCRBlobData FRollback;
        protected internal bool FIsUnicode;
        protected internal bool FRollbackEnabled;

        public TBlob() : this(false)
        {
        }

        public TBlob(bool IsUnicode)
        {
            FIsUnicode = IsUnicode;
            FData = new TCRBlobData();
        }

        /// <summary>
        /// Releases what the blob holds on the server (a locator or a stream) when the
        /// connection goes away; the in-memory blob holds nothing.
        /// </summary>
        public virtual void Disconnect()
        {
        }

        /// <summary>
        /// Frees the current data and any snapshot, then the base frees the GC handle; Disposed_
        /// makes later calls do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FData.Free();
                if (FRollback != null)
                    FRollback.Free();
                FRollback = null;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Self is not used; the piece comes from TCRBlobData's allocator and replaces whatever
        /// Piece held before.
        /// </summary>
        public static void AllocPiece(TBlobClass Self, ref PPieceHeader Piece, int Size)
        {
            TCRBlobData.AllocPiece(TCRBlobData.CRBlobDataClass.Instance, out Piece, Size);
        }

        /// <summary>
        /// The piece refers to FData; Cancel replaces FData with the snapshot, so pieces taken
        /// before it belong to the data that Cancel dropped.
        /// </summary>
        public PPieceHeader FirstPiece()
        {
            return FData.FFirstPiece;
        }

        /// <summary>
        /// The piece members work on FData directly and do not call SaveToRollback, so edits made
        /// through them are not covered by Cancel.
        /// </summary>
        public void AppendPiece(PPieceHeader Piece)
        {
            FData.AppendPiece(Piece);
        }

        public void DeletePiece(PPieceHeader Piece)
        {
            FData.DeletePiece(Piece);
        }

        public void FreePiece(PPieceHeader Piece)
        {
            FData.FreePiece(Piece);
        }

        public void CompressPiece(ref PPieceHeader Piece)
        {
            FData.CompressPiece(ref Piece);
        }

        public void ReallocPiece(ref PPieceHeader Piece, int Size)
        {
            FData.ReallocPiece(ref Piece, Size);
        }

        public int PieceSize
        {
            get { return FData.FPieceSize; }
            set { FData.FPieceSize = value; }
        }

        public void Defrag()
        {
            FData.Defrag();
        }

        public bool IsUnicode
        {
            get { return FIsUnicode; }
            set { FIsUnicode = value; }
        }

        /// <summary>
        /// Virtual so a subclass can report a size that the in-memory data does not hold; Size and
        /// AsBytes read through it.
        /// </summary>
        protected internal virtual uint GetSize()
        {
            return FData.GetSize();
        }

        public uint Size
        {
            get { return GetSize(); }
            // The snapshot is taken before resizing, so Cancel restores the old length as well.
            set { SaveToRollback(); FData.SetSize(value); }
        }

        public bool IsEmpty()
        {
            return FData.IsEmpty();
        }

        /// <summary>
        /// Reading never takes a snapshot.
        /// </summary>
        public virtual uint Read(uint Position, uint Count, IntPtr Dest)
        {
            return FData.Read(Position, Count, Dest);
        }

        public virtual void Write(uint Position, uint Count, IntPtr Source)
        {
            // The snapshot must come before the write; otherwise the copy would already hold the
            // new bytes.
            SaveToRollback();
            FData.Write(Position, Count, Source);
        }

        public virtual void Clear()
        {
            SaveToRollback();
            FData.Clear();
        }

        /// <summary>Shrinks each piece of the data to its used size.</summary>
        public void Compress()
        {
            FData.Compress();
        }

        public virtual void Truncate(uint NewSize)
        {
            SaveToRollback();
            FData.Truncate(NewSize);
        }

        public byte[] AsBytes
        {
            get
            {
                // The length comes from Size, which may be overridden, while the bytes are read
                // from FData directly.
                uint L = Size;
                byte[] Result = new byte[L];
                // An empty blob gives an empty array without allocating native memory.
                if (L > 0)
                {
                    IntPtr Buf = Marshal.AllocHGlobal((int)L);
                    try
                    {
                        FData.Read(0, L, Buf);
                        Marshal.Copy(Buf, Result, 0, (int)L);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(Buf);
                    }
                }
                return Result;
            }
            set
            {
                // Clear takes the snapshot once, and the write below goes straight to FData. A
                // null or empty array leaves the blob cleared.
                Clear();
                if (value != null && value.Length > 0)
                {
                    IntPtr Buf = Marshal.AllocHGlobal(value.Length);
                    try
                    {
                        Marshal.Copy(value, 0, Buf, value.Length);
                        FData.Write(0, (uint)value.Length, Buf);
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(Buf);
                    }
                }
            }
        }

        public AnsiString AsAnsiString
        {
            get
            {
                // Unicode data is decoded as UTF-16 and re-encoded in Encoding.Default. Example:
                // bytes 41 00 42 00 give "AB", which comes back as 41 42.
                if (FIsUnicode)
                    return new AnsiString(System.Text.Encoding.Default.GetBytes(System.Text.Encoding.Unicode.GetString(AsBytes)));
                return new AnsiString(AsBytes);
            }
            set
            {
                // Null data is treated as empty, which clears the blob.
                byte[] Bytes = value.Data ?? new byte[0];
                AsBytes = FIsUnicode ? System.Text.Encoding.Unicode.GetBytes(System.Text.Encoding.Default.GetString(Bytes)) : Bytes;
            }
        }

        public string AsWideString
        {
            get
            {
                byte[] Bytes = AsBytes;
                // The code page used depends on FIsUnicode, so changing IsUnicode does not convert
                // bytes already stored.
                return FIsUnicode ? System.Text.Encoding.Unicode.GetString(Bytes) : System.Text.Encoding.Default.GetString(Bytes);
            }
            set
            {
                // A null string is stored as an empty blob.
                string S = value ?? "";
                AsBytes = FIsUnicode ? System.Text.Encoding.Unicode.GetBytes(S) : System.Text.Encoding.Default.GetBytes(S);
            }
        }

        public string AsString
        {
            get { return AsWideString; }
            set { AsWideString = value; }
        }

        /// <summary>
        /// From now on the value before the first change is kept until Commit or Cancel.
        /// </summary>
        public void EnableRollback()
        {
            FRollbackEnabled = true;
        }

        private void SaveToRollback()
        {
            // Only the first change after EnableRollback copies the data; later changes keep that
            // copy, so Cancel returns to the value from before the whole edit.
            if (FRollbackEnabled && FRollback == null)
            {
                FRollback = new TCRBlobData();
                FData.CopyTo(FRollback);
            }
        }

        public bool CanRollback()
        {
            return FRollback != null;
        }

        /// <summary>
        /// Keeps the current data, discards the snapshot, and turns rollback off; the next edit
        /// needs another EnableRollback.
        /// </summary>
        public void Commit()
        {
            if (FRollback != null)
            {
                FRollback.Free();
                FRollback = null;
            }
            FRollbackEnabled = false;
        }

        /// <summary>
        /// Swaps the snapshot in and frees the current data. If nothing changed since
        /// EnableRollback, FData stays as it is; either way rollback is turned off.
        /// </summary>
        public void Cancel()
        {
            if (FRollback != null)
            {
                FData.Free();
                FData = FRollback;
                FRollback = null;
            }
            FRollbackEnabled = false;
        }

        /// <summary>
        /// A new blob with the value before the edit in progress (the current value when there is
        /// none).
        /// </summary>
        public TBlob CloneRollback()
        {
            // The runtime type must have a constructor taking one bool, or CreateInstance throws.
            // The clone starts with rollback off.
            TBlob Result = (TBlob)Activator.CreateInstance(GetType(), new object[] { FIsUnicode });
            (FRollback ?? FData).CopyTo(Result.FData);
            return Result;
        }

        /// <summary>
        /// Takes a copy of Source's content.
        /// </summary>
        public void Assign(TBlob Source)
        {
            // Goes through the AsBytes setter, so this blob's rollback snapshot is taken; Source
            // is read using its own Size.
            AsBytes = Source.AsBytes;
        }

        public TBlob Clone()
        {
            // Copies the current data and not the snapshot; it needs the same one-bool constructor
            // as CloneRollback.
            TBlob Result = (TBlob)Activator.CreateInstance(GetType(), new object[] { FIsUnicode });
            FData.CopyTo(Result.FData);
            return Result;
        }
    }

    /// <summary>
    /// List of objects (Delphi TList over the MemUtils unit).
    /// </summary>
    public partial class TDAList
    {
        protected internal List<object> FList = new List<object>();
        protected internal bool Disposed_;

        public TDAList()
        {
        }

        public int Count
        {
            get { return FList.Count; }
            // Shrinking removes items from the end, and growing pads with nulls. Example: with 3
            // items, Count = 5 adds two nulls, and Count = 1 then removes four.
            set
            {
                while (FList.Count > value)
                    FList.RemoveAt(FList.Count - 1);
                while (FList.Count < value)
                    FList.Add(null);
            }
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public object this[int Index]
        {
            get { return FList[Index]; }
            set { FList[Index] = value; }
        }

        /// <summary>
        /// Returns the index of the new item, which is the last index.
        /// </summary>
        public int Add(object Item)
        {
            FList.Add(Item);
            return FList.Count - 1;
        }

        public void Insert(int Index, object Item)
        {
            FList.Insert(Index, Item);
        }

        /// <summary>
        /// Virtual; Remove goes through it, so an override also applies to removal by item.
        /// </summary>
        public virtual void Delete(int Index)
        {
            FList.RemoveAt(Index);
        }

        public virtual void Clear()
        {
            FList.Clear();
        }

        public int IndexOf(object Item)
        {
            return FList.IndexOf(Item);
        }

        /// <summary>
        /// Removes only the first match and returns its former index, or -1 when Item is not in the
        /// list.
        /// </summary>
        public int Remove(object Item)
        {
            int Result = FList.IndexOf(Item);
            if (Result >= 0)
                Delete(Result);
            return Result;
        }

        public void Move(int CurIndex, int NewIndex)
        {
            // NewIndex counts in the list after the removal. Example: [a,b,c] with Move(0,2) gives
            // [b,c], then [b,c,a].
            object Item = FList[CurIndex];
            FList.RemoveAt(CurIndex);
            FList.Insert(NewIndex, Item);
        }

        public void Exchange(int Index1, int Index2)
        {
            object Item = FList[Index1];
            FList[Index1] = FList[Index2];
            FList[Index2] = Item;
        }

        public void Sort(Comparison<object> Compare)
        {
            // List.Sort is not stable, so items that compare equal may change their order.
            FList.Sort(Compare);
        }

        /// <summary>
        /// Clears once through the virtual Clear; the base Clear only drops references and does not
        /// dispose the items.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Clear();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }
    }

    /// <summary>
    /// Type of an object, array or table field: its attributes and the size of its value.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TObjectType : TSharedObject
    {
        /// <summary>
        /// Class record of TObjectType. Its static constructor creates the single Instance and then
        /// forces TObjectType's static constructor to run; CreateInstance returns a new
        /// TObjectType, and FClassParent links to TSharedObject's record.
        /// </summary>
        [System.CLSCompliant(false)]
        public class ObjectTypePrototypeBase : TSharedObject.TSharedObjectClass
        {
            public static new ObjectTypePrototypeBase Instance;

            static ObjectTypePrototypeBase()
            {
                Instance = new ObjectTypePrototypeBase();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TObjectType).TypeHandle);
            }

            public ObjectTypePrototypeBase()
            {
                FInstanceTypeHandle = typeof(TObjectType).TypeHandle;
                FClassParent = TSharedObject.TSharedObjectClass.Instance;
            }

            public override object CreateInstance()
            {
                return new TObjectType();
            }
        }

        protected internal string FName = "";
        protected internal ushort FDataType;
        protected internal int FSize;
        protected internal List<TAttribute> FAttributes = new List<TAttribute>();

        public TObjectType()
        {
        }

        public string Name { get { return FName; } set { FName = value; } }
        public ushort DataType { get { return FDataType; } set { FDataType = value; } }
        public int Size { get { return FSize; } set { FSize = value; } }

        public int AttributeCount
        {
            get { return FAttributes.Count; }
        }

        public TAttribute GetAttributes(int Index)
        {
            return FAttributes[Index];
        }

        [System.Runtime.CompilerServices.IndexerName("Attributes")]
        public TAttribute this[int Index]
        {
            get { return FAttributes[Index]; }
        }

        /// <summary>
        /// Linear search by ordinal case-insensitive name, returning the first match or null.
        /// Example: "NAME" finds an attribute named "Name".
        /// </summary>
        public TAttribute FindAttribute(string Name)
        {
            foreach (TAttribute Attr in FAttributes)
                if (string.Equals(Attr.Name, Name, StringComparison.OrdinalIgnoreCase))
                    return Attr;
            return null;
        }

        /// <summary>
        /// Same as FindAttribute, except that a missing name throws instead of returning null.
        /// </summary>
        public TAttribute AttributeByName(string Name)
        {
            TAttribute Result = FindAttribute(Name);
            if (Result == null)
                throw new Exception(string.Format("Attribute '{0}' not found", Name));
            return Result;
        }

        /// <summary>
        /// Removed attributes keep their FOwner and FAttributeNo.
        /// </summary>
        public void ClearAttributes()
        {
            FAttributes.Clear();
        }

        /// <summary>
        /// Sets the owner and a 1-based number in order of addition: the first gets 1, the third 3.
        /// After ClearAttributes the numbering starts again at 1, and adding the same attribute
        /// twice lists it twice.
        /// </summary>
        public void AddAttribute(TAttribute Attribute)
        {
            Attribute.FOwner = this;
            Attribute.FAttributeNo = FAttributes.Count + 1;
            FAttributes.Add(Attribute);
        }
    }

    [TUnitName("Devart.Dac.MemData")]
    public partial class TAttribute
    {
        protected internal string FName = "";
        protected internal ushort FDataType;
        protected internal ushort FLength;
        protected internal int FScale;
        protected internal int FSize;
        protected internal int FDataSize;
        protected internal int FOffset;
        protected internal int FAttributeNo;
        /// <summary>
        /// FOwner is the type the attribute belongs to, set by AddAttribute; FObjectType is set
        /// only through the ObjectType property.
        /// </summary>
        protected internal TObjectType FObjectType;
        protected internal TObjectType FOwner;

        public TAttribute()
        {
        }

        public string Name { get { return FName; } set { FName = value; } }
        public ushort DataType { get { return FDataType; } set { FDataType = value; } }
        public ushort Length { get { return FLength; } set { FLength = value; } }
        public int Scale { get { return FScale; } set { FScale = value; } }
        public int Size { get { return FSize; } set { FSize = value; } }
        public int DataSize { get { return FDataSize; } set { FDataSize = value; } }
        public int Offset { get { return FOffset; } set { FOffset = value; } }
        public int AttributeNo { get { return FAttributeNo; } set { FAttributeNo = value; } }
        public TObjectType ObjectType { get { return FObjectType; } set { FObjectType = value; } }
        public TObjectType Owner { get { return FOwner; } set { FOwner = value; } }
        public ushort SubDataType;
        public bool Fixed;
    }

    /// <summary>
    /// Value of an object field, of type ObjectType.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TDBObject : TSharedObject
    {
        /// <summary>
        /// Class record of TDBObject, built the same way as TObjectType's: a static Instance, the
        /// type's static constructor forced to run, and CreateInstance returning a new TDBObject.
        /// </summary>
        [System.CLSCompliant(false)]
        public class DBObjectPrototypeBase : TSharedObject.TSharedObjectClass
        {
            public static new DBObjectPrototypeBase Instance;

            static DBObjectPrototypeBase()
            {
                Instance = new DBObjectPrototypeBase();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBObject).TypeHandle);
            }

            public DBObjectPrototypeBase()
            {
                FInstanceTypeHandle = typeof(TDBObject).TypeHandle;
                FClassParent = TSharedObject.TSharedObjectClass.Instance;
            }

            public override object CreateInstance()
            {
                return new TDBObject();
            }
        }

        protected internal TObjectType FObjectType;

        public TDBObject()
        {
        }

        public TObjectType ObjectType
        {
            get { return FObjectType; }
        }

        /// <summary>
        /// ObjectType is read-only, so this virtual setter is the only place in the shown code
        /// where FObjectType changes.
        /// </summary>
        protected internal virtual void SetObjectType(TObjectType Value)
        {
            FObjectType = Value;
        }

        /// <summary>
        /// The value of an attribute (Name: a path such as B.C or [2]) in a native buffer, and
        /// whether it is null. The providers' objects hold the values; a plain one holds none.
        /// </summary>
        protected internal virtual void GetAttributeValue(string Name, out IntPtr AttrBuf, out bool IsBlank, out bool NativeBuffer)
        {
            AttrBuf = IntPtr.Zero;
            IsBlank = true;
            NativeBuffer = true;
        }

        /// <summary>
        /// Writes an attribute from the native buffer Source; a zero Source makes it null.
        /// </summary>
        protected internal virtual void SetAttributeValue(string Name, IntPtr Source)
        {
        }

        /// <summary>
        /// Null means IsBlank from GetAttributeValue; the buffer and NativeBuffer are ignored, and
        /// the base GetAttributeValue reports every attribute as blank.
        /// </summary>
        protected internal virtual bool GetAttrIsNull(string Name)
        {
            IntPtr AttrBuf;
            bool IsBlank, NativeBuffer;
            GetAttributeValue(Name, out AttrBuf, out IsBlank, out NativeBuffer);
            return IsBlank;
        }
    }
}
