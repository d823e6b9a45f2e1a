/*
 * Describes the fields of an in-memory record set and keeps them in a list that tells its owner
 * about every edit. TFieldDesc holds the attributes of one field. Its DataType setter goes through
 * the virtual SetDataType, and IsBlob and IsComplex classify the current type code through
 * MemData. FieldDescKind2 is a class reference whose CreateInstance builds a default TFieldDesc.
 * TFieldDescs wraps a List of descriptions, and each edit is followed by one FOnChanged call.
 * Items are freed only through Clear, or Free, which calls it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Description of one field of a TData: name, data type code, length and scale, and where the
    /// value sits in a record buffer (Offset; the null flag is the byte just before it).
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TFieldDesc : IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class FieldDescKind2 : DelphiClassRef
        {
            /// <summary>
            /// Shared class reference, created once by the static constructor below.
            /// </summary>
            public static FieldDescKind2 Instance;

            static FieldDescKind2()
            {
                Instance = new FieldDescKind2();
                // Runs TFieldDesc's static initialisation, if it has any, when this class
                // reference is first initialised.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFieldDesc).TypeHandle);
            }

            public FieldDescKind2()
            {
                // FInstanceTypeHandle comes from DelphiClassRef and records TFieldDesc as the type
                // this reference produces.
                FInstanceTypeHandle = typeof(TFieldDesc).TypeHandle;
            }

            public override object CreateInstance()
            {
                // Uses the parameterless constructor, so the new description has kind fdkData and
                // no record set class.
                return new TFieldDesc();
            }
        }

        protected internal string FName = "";
        protected internal string FActualName = "";
        protected internal ushort FDataType;
        protected internal ushort FSubDataType;
        protected internal int FLength;
        protected internal int FScale;
        protected internal int FPrecision;
        protected internal ushort FFieldNo;
        protected internal int FActualFieldNo;
        protected internal int FSize;
        protected internal int FOffset;
        protected internal bool FRequired;
        protected internal bool FReadOnly;
        protected internal bool FIsKey;
        protected internal bool FFixed;
        protected internal bool FHidden;
        protected internal bool FHiddenObject;
        protected internal bool FIsAutoIncrement;
        protected internal TFieldDesc FParentField;
        protected internal TObjectType FObjectType;
        protected internal TFieldDescKind FFieldDescKind;
        protected internal TData.MetaClass FRecordSetClass;
        /// <summary>
        /// Only set by Dispose; nothing else in this class reads it.
        /// </summary>
        protected internal bool Disposed_;

        public TFieldDesc()
        {
            // The RecordSetClass constructor chains here, so both constructors start with kind
            // fdkData.
            FFieldDescKind = TFieldDescKind.fdkData;
        }

        public TFieldDesc(TData.MetaClass RecordSetClass) : this()
        {
            FRecordSetClass = RecordSetClass;
        }

        public virtual void Dispose()
        {
            // Only marks the object; nothing is released, so calling it more than once has the
            // same effect as calling it once.
            Disposed_ = true;
        }

        public void Free()
        {
            // Delphi-style alias; TFieldDescs.Clear releases its items through this.
            Dispose();
        }

        /// <summary>
        /// Copies the description; the place in the record (Offset) is recomputed by the owner.
        /// </summary>
        public virtual void Assign(TFieldDesc FieldDesc)
        {
            // FOffset and FRecordSetClass are not assigned, so a reused target keeps its own
            // values for both.
            FName = FieldDesc.FName;
            FActualName = FieldDesc.FActualName;
            FDataType = FieldDesc.FDataType;
            FSubDataType = FieldDesc.FSubDataType;
            FLength = FieldDesc.FLength;
            FScale = FieldDesc.FScale;
            FPrecision = FieldDesc.FPrecision;
            FFieldNo = FieldDesc.FFieldNo;
            FActualFieldNo = FieldDesc.FActualFieldNo;
            FSize = FieldDesc.FSize;
            FRequired = FieldDesc.FRequired;
            FReadOnly = FieldDesc.FReadOnly;
            FIsKey = FieldDesc.FIsKey;
            FFixed = FieldDesc.FFixed;
            FHidden = FieldDesc.FHidden;
            FHiddenObject = FieldDesc.FHiddenObject;
            FIsAutoIncrement = FieldDesc.FIsAutoIncrement;
            // Reference copy: source and target end up pointing at the same parent TFieldDesc
            // object.
            FParentField = FieldDesc.FParentField;
            FObjectType = FieldDesc.FObjectType;
            FFieldDescKind = FieldDesc.FFieldDescKind;
        }

        public bool HasParent()
        {
            return FParentField != null;
        }

        public bool IsBlob
        {
            // Evaluated from FDataType on every read, so it follows later SetDataType calls.
            get { return MemData.IsBlobFieldType(FDataType); }
        }

        public bool IsComplex
        {
            get { return MemData.IsComplexFieldType(FDataType); }
        }

        public string Name { get { return FName; } set { FName = value; } }
        public string ActualName { get { return FActualName; } set { FActualName = value; } }
        /// <summary>
        /// Writes go through the virtual SetDataType so a subclass can react to a type change;
        /// reads return the field directly.
        /// </summary>
        public ushort DataType { get { return FDataType; } set { SetDataType(value); } }
        protected internal virtual void SetDataType(ushort Value) { FDataType = Value; }
        public ushort SubDataType { get { return FSubDataType; } set { FSubDataType = value; } }
        public int Length { get { return FLength; } set { FLength = value; } }
        public int Scale { get { return FScale; } set { FScale = value; } }
        public int Precision { get { return FPrecision; } set { FPrecision = value; } }
        public ushort FieldNo { get { return FFieldNo; } set { FFieldNo = value; } }
        public int ActualFieldNo { get { return FActualFieldNo; } set { FActualFieldNo = value; } }
        public int Size { get { return FSize; } set { FSize = value; } }
        public int Offset { get { return FOffset; } set { FOffset = value; } }
        public bool Required { get { return FRequired; } set { FRequired = value; } }
        public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; } }
        public bool IsKey { get { return FIsKey; } set { FIsKey = value; } }
        public bool Fixed { get { return FFixed; } set { FFixed = value; } }
        public bool Hidden { get { return FHidden; } set { FHidden = value; } }
        public bool HiddenObject { get { return FHiddenObject; } set { FHiddenObject = value; } }
        public bool IsAutoIncrement { get { return FIsAutoIncrement; } set { FIsAutoIncrement = value; } }
        public TFieldDesc ParentField { get { return FParentField; } set { FParentField = value; } }
        public TObjectType ObjectType { get { return FObjectType; } set { FObjectType = value; } }
        public TFieldDescKind FieldDescKind { get { return FFieldDescKind; } set { FFieldDescKind = value; } }
    }

    /// <summary>
    /// The field descriptions of a TData, in FieldNo order.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TFieldDescs
    {
        /// <summary>
        /// Delete, Remove and the indexer setter only drop or replace references; only Clear frees
        /// the items.
        /// </summary>
        protected internal List<TFieldDesc> FItems = new List<TFieldDesc>();
        /// <summary>
        /// Raised after the list changes, so the owner lays the record out again.
        /// </summary>
        internal Action FOnChanged;

        public int Count
        {
            get { return FItems.Count; }
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public TFieldDesc this[int Index]
        {
            get { return FItems[Index]; }
            // Replaces the slot without freeing the previous item, then raises the change.
            set { FItems[Index] = value; Changed(); }
        }

        public int Add(TFieldDesc Item)
        {
            FItems.Add(Item);
            Changed();
            // Index of the appended item: with three items already in the list this returns 3.
            return FItems.Count - 1;
        }

        public void Insert(int Index, TFieldDesc Item)
        {
            FItems.Insert(Index, Item);
            Changed();
        }

        public void Delete(int Index)
        {
            FItems.RemoveAt(Index);
            Changed();
        }

        public int IndexOf(TFieldDesc Item)
        {
            return FItems.IndexOf(Item);
        }

        public int Remove(TFieldDesc Item)
        {
            // Returns the former index, or -1 when the item is absent, in which case nothing is
            // deleted and no change is raised.
            int Result = FItems.IndexOf(Item);
            if (Result >= 0)
                Delete(Result);
            return Result;
        }

        public void Clear()
        {
            // Each non-null item is freed before the list is emptied, so a caller still holding
            // one sees Disposed_ set; one change notification follows.
            foreach (TFieldDesc Item in FItems)
                if (Item != null)
                    Item.Free();
            FItems.Clear();
            Changed();
        }

        public TFieldDesc FindField(string Name)
        {
            // Ordinal, case-insensitive match where the first in list order wins, so "id" finds a
            // field named "ID". Null slots are skipped, and null is returned if nothing matches.
            foreach (TFieldDesc Item in FItems)
                if (Item != null && string.Equals(Item.Name, Name, StringComparison.OrdinalIgnoreCase))
                    return Item;
            return null;
        }

        public TFieldDesc FieldByName(string Name)
        {
            TFieldDesc Result = FindField(Name);
            // Unlike FindField, a missing name is an error here.
            if (Result == null)
                throw new Exception(string.Format("Field '{0}' not found", Name));
            return Result;
        }

        public void Free()
        {
            // Frees every item through Clear and leaves the list empty but still usable.
            Clear();
        }

        private void Changed()
        {
            // With no handler subscribed, edits raise nothing.
            if (FOnChanged != null)
                FOnChanged();
        }
    }
}
