/*
 * Holds the values of one composite row in a single unmanaged buffer laid out by its row type, and
 * moves them in and out as variants, typed shared objects or the parenthesised row literal. The
 * buffer holds ObjectType.Size bytes of attribute slots followed by one null-flag byte per
 * attribute, where 255 means null and 0 means set. Attribute reads and writes resolve their name
 * through GetAttribute, which accepts dotted paths into nested rows and returns the attribute
 * together with the buffer of the row that owns it. Some slots hold pointers to separately
 * allocated strings and others hold GC handles of shared objects. So CreateComplexFields must
 * follow allocation, FreeComplexFields must precede release, and changing RowType releases the old
 * buffer first. AsString writes and parses the literal attribute by attribute, reusing the variant
 * setters.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Devart.PgDac.Units;

namespace Devart.PgDac
{
    [TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgRow : TDBObject
    {
        /// <summary>
        /// Unmanaged row buffer. It is IntPtr.Zero until CheckAlloc allocates it, and again after
        /// FreeBuffer. The row frees it together with the strings and shared objects its slots
        /// refer to.
        /// </summary>
        internal IntPtr FBuffer;
        /// <summary>
        /// The row counts as null when it has no type, no buffer, no attributes, or no attribute
        /// whose null flag is clear. The scan stops at the first set attribute, so one non-null
        /// attribute makes the result false.
        /// </summary>
        internal bool GetIsNull()
        {
            int AttrIndex;
            TAttribute Attr;
            bool Result_ = true;
            if ((ObjectType != null) && (FBuffer != IntPtr.Zero))
            {
                int tmp1 = 0;
                AttrIndex = ObjectType.AttributeCount - 1;
                int tmp2 = tmp1;
                if (AttrIndex >= tmp2)
                {
                    AttrIndex++;
                    do
                    {
                        Attr = ObjectType[tmp2];
                        if (!GetAttrIsNull(Attr.Name))
                        {
                            Result_ = false;
                            break;
                        };
                        tmp2++;
                    }
                    while (tmp2 != AttrIndex);
                }
            }
            return Result_;
        }
        /// <summary>
        /// A null attribute gives an AnsiString with null Data. Otherwise the value is read with
        /// AllowObject false, so complex types arrive in their text form before conversion to the
        /// string.
        /// </summary>
        internal AnsiString GetAsAnsiString(string Name)
        {
            AnsiString Result_ = new AnsiString();
            if (!(this[Name]))
                Result_ = VariantHelper.op_Implicit(AttrValueEx(Name, false));
            else
                Result_.Data = null;
            return Result_;
        }

        /// <summary>
        /// Unlike the ANSI getter, a null attribute yields an empty string here. Callers of the
        /// wide and AttrAsString accessors therefore cannot tell null from empty and need the
        /// AttrIsNull indexer for that.
        /// </summary>
        internal string GetAsWideString(string Name)
        {
            string Result_ = null;
            if (!(this[Name]))
                Result_ = VariantHelper.op_Implicit(AttrValueEx(Name, false));
            else
                Result_ = "";
            return Result_;
        }

        /// <summary>
        /// AttrAsString is routed through the wide-string accessor, so it returns exactly what
        /// AttrAsWideString returns.
        /// </summary>
        internal string GetAttrAsString(string Name)
        {
            string Result_ = get_AttrAsWideString(Name);
            return Result_;
        }

        /// <summary>
        /// Both string setters pass a string variant to SetAttrValue, which converts it to the
        /// attribute's own storage type or throws when it cannot.
        /// </summary>
        internal void SetAsAnsiString(string Name, [In] AnsiString Value)
        {
            set_AttrValue(Name, (object)VariantHelper.op_Implicit(Value));
        }

        internal void SetAsWideString(string Name, [In] string Value)
        {
            set_AttrValue(Name, (object)VariantHelper.op_Implicit(Value));
        }

        internal void SetAttrAsString(string Name, [In] string Value)
        {
            set_AttrAsWideString(Name, Value);
        }

        /// <summary>
        /// The setters and object accessors call this before GetAttribute, which reads
        /// ObjectType.AttributeCount without checking ObjectType for null.
        /// </summary>
        protected internal void CheckRowType()
        {
            if (ObjectType == null)
                throw new System.Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(PgDac.Units.PgConstsUni), "Devart.PgDac.PgConstsUni:SRowTypeNotSet"));
        }

        /// <summary>
        /// Allocation is lazy and only happens when there is no buffer yet and a row type is set,
        /// so a row without a type stays unallocated. CreateComplexFields must follow AllocBuffer,
        /// because the freshly zeroed slots hold no shared objects yet.
        /// </summary>
        protected internal void CheckAlloc()
        {
            if ((FBuffer == IntPtr.Zero) && (RowType != null))
            {
                AllocBuffer();
                CreateComplexFields();
            }
        }

        /// <summary>
        /// Resolves a possibly nested attribute name. The upper-cased name is consumed one segment
        /// at a time, where a segment ends at the first '.' or '['. A leading bracketed group is
        /// looked up as the segment ELEMENT. AttrObjectBuf starts at this row's buffer and moves
        /// into a nested row's buffer each time a type-15 attribute is passed through. The result
        /// is null when a segment has no match or when an attribute that still has a dotted
        /// remainder is not of type 15 to 18.
        /// </summary>
        protected internal TAttribute GetAttribute([In] string Name, out IntPtr AttrObjectBuf)
        {
            int i;
            int p;
            TObjectType CurObjectType;
            TAttribute Result_ = null;
            string s;
            int i1, p1;
            // Example: 'addr.city' becomes 'ADDR.CITY'. The first pass takes ADDR, which must be
            // of type 15 to 18, and keeps CITY. The second pass finds CITY with no dot left, and
            // the loop ends.
            String Str_ = MemUtils.AnsiUpperCase(Name);
            TPgRow Row = this;
            CurObjectType = Row.ObjectType;
            AttrObjectBuf = FBuffer;
            bool loop_expr;
            do
            {
                Str_ = SysUtils.TrimLeft(Str_);
                i1 = Borland.Delphi.Units.System.Pos(".", Str_);
                p1 = Borland.Delphi.Units.System.Pos("[", Str_);
                // A segment that starts with '[' needs a closing ']', and without one the lookup
                // ends with null. A dot right after the ']' is dropped together with the group.
                if (p1 == 1)
                {
                    i = Borland.Delphi.Units.System.Pos("]", Str_);
                    if (i == 0)
                    {
                        Result_ = null;
                        break;
                    }
                    if ((i + 1 <= Str_.Length) && (Str_[i + 1 - 1] == '.'))
                        i++;
                    s = "ELEMENT";
                    Str_ = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str_, i + 1, Str_.Length);
                }
                else if ((i1 > 0) && ((i1 < p1) || (p1 == 0)))
                {
                    s = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str_, 1, i1 - 1);
                    Str_ = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str_, i1 + 1, Str_.Length);
                }
                else if (p1 > 0)
                {
                    s = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str_, 1, p1 - 1);
                    Str_ = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Str_, p1, Str_.Length);
                }
                else
                    s = Str_;
                // Attributes are scanned in declaration order, and the first whose upper-cased
                // name matches the upper-cased segment is taken, so the lookup ignores case.
                Result_ = null;
                int tmp1 = 0;
                p = CurObjectType.AttributeCount - 1;
                int tmp2 = tmp1;
                if (p >= tmp2)
                {
                    p++;
                    do
                    {
                        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(CRFunctions._UpperCase(CurObjectType[tmp2].Name), s) == 0)
                        {
                            Result_ = CurObjectType[tmp2];
                            break;
                        };
                        tmp2++;
                    }
                    while (tmp2 != p);
                }
                // When a dot was found, only types 15 to 18 may be descended into. When no dot
                // remains, any type is accepted. A missing attribute ends the lookup with null.
                if ((Result_ != null) && (((Result_.DataType >= 15) && (Result_.DataType < 19)) || ((i1 == 0))))
                {
                }
                else
                {
                    Result_ = null;
                    break;
                }
                bool tmp3;
                // The walk finishes when no dot was found and either no '[' was found or nothing
                // is left after it. Otherwise the next pass searches the matched attribute's
                // object type.
                if (!((((i1 != 0) || ((p1 != 0) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Str_, "") != 0))))))
                    tmp3 = true;
                else
                    tmp3 = false;
                loop_expr = tmp3;
                if (!(loop_expr))
                {
                    CurObjectType = Result_.ObjectType;
                    // Only a type-15 attribute switches buffers: its slot holds the GC handle of a
                    // nested TPgRow, whose own buffer owns the deeper attributes. For types 16 to
                    // 18 only the object type changes.
                    if (Result_.DataType == 15)
                    {
                        AttrObjectBuf = CRFunctions.PtrOffset(AttrObjectBuf, Result_.Offset);
                        Row = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(AttrObjectBuf)) as TPgRow;
                        AttrObjectBuf = Row.FBuffer;
                    }
                }
            }
            while (!(loop_expr));
            return Result_;
        }

        /// <summary>
        /// Returns a pointer to the attribute's slot and whether the attribute is null, read from
        /// the flag byte at ObjectType.Size + AttributeNo - 1 of the owning buffer. NativeBuffer is
        /// always true. With no buffer the attribute counts as blank and AttrBuf is zero, so reads
        /// on an unallocated row yield null instead of touching memory.
        /// </summary>
        protected internal override void GetAttributeValue([In] string Name, out IntPtr AttrBuf, out bool IsBlank, out bool NativeBuffer)
        {
            NativeBuffer = true;
            if (FBuffer == IntPtr.Zero)
            {
                AttrBuf = IntPtr.Zero;
                IsBlank = true;
            }
            else
            {
                CheckRowType();
                TAttribute Attr = GetAttribute(Name, out AttrBuf);
                // AttributeNo is 1-based, so the first attribute's flag sits right after the data
                // area. With a Size of 40, the flags start at offset 40.
                byte bl = (byte)Marshal.ReadByte(AttrBuf, ObjectType.Size + Attr.AttributeNo - 1);
                IsBlank = (bl == 255);
                AttrBuf = CRFunctions.PtrOffset(AttrBuf, Attr.Offset);
            };
        }
        /// <summary>
        /// Copies a value in its raw source form into the attribute's slot and clears the null
        /// flag. A zero Source marks the attribute null, except that blob types 13, 14 and 30
        /// become null only when their blob is empty. Pointer-string types 20 and 26 get a fresh
        /// unmanaged copy after the old one is freed. Types 6, 7 and 8 are converted to a TDateTime
        /// double. Any other type is copied byte for byte, Attr.Size bytes.
        /// </summary>
        protected internal override void SetAttributeValue([In] string Name, IntPtr Source)
        {
            CheckRowType();
            TAttribute Attr;
            int i;
            IntPtr AttrBuf;
            Attr = GetAttribute(Name, out AttrBuf);
            IntPtr p;
            TDateTime TempDateTime;
            TTimeStamp TempTimeStamp;
            if (Source == IntPtr.Zero)
            {
                ushort tmp1 = Attr.DataType;
                // GetAsObject is given the attribute's own type, so its type check passes here and
                // the blob's Size decides the null flag.
                if (((tmp1 >= 13) && (tmp1 <= 14)) || (tmp1 == 30))
                    this[Name] = ((GetAsObject(Name, tmp1) as TBlob).Size == 0);
                else
                    this[Name] = true;
            }
            else
            {
                switch (Attr.DataType)
                {
                    case 20:
                        p = CRFunctions.PtrOffset(AttrBuf, Attr.Offset);
                        IntPtr tmp2 = Marshal.ReadIntPtr(p);
                        if (tmp2 != IntPtr.Zero)
                            Marshal.FreeHGlobal(tmp2);
                        if (Source != IntPtr.Zero)
                        {
                            // The copy is capped at Attr.Length characters plus one byte. A
                            // 5-character source with a Length of 10 allocates and copies 6 bytes,
                            // terminator included.
                            i = Borland.Vcl.Units.Math.Min(MemUtils.StrLen(Source), (int)(Attr.Length)) + 1;
                            tmp2 = Marshal.AllocHGlobal(i);
                            MemUtils.CopyBuffer(Source, tmp2, i);
                        }
                        else
                            tmp2 = IntPtr.Zero;
                        // The slot keeps only the pointer. The next write, Assign and
                        // FreeComplexFields free it.
                        Marshal.WriteIntPtr(p, tmp2);
                        break;
                    case 26:
                        p = CRFunctions.PtrOffset(AttrBuf, Attr.Offset);
                        tmp2 = Marshal.ReadIntPtr(p);
                        if (tmp2 != IntPtr.Zero)
                            Marshal.FreeHGlobal(tmp2);
                        if (Source != IntPtr.Zero)
                        {
                            // Same as the ANSI case, but in two-byte characters: 3 characters with
                            // a larger Length give (3 + 1) << 1 = 8 bytes.
                            i = (Borland.Vcl.Units.Math.Min(MemUtils.StrLenW(Source), (int)(Attr.Length)) + 1) << 1;
                            tmp2 = Marshal.AllocHGlobal(i);
                            MemUtils.CopyBuffer(Source, tmp2, i);
                        }
                        else
                            tmp2 = IntPtr.Zero;
                        Marshal.WriteIntPtr(p, tmp2);
                        break;
                    case 8:
                        // Type 8 reads a double from Source and passes it through MSecsToTimeStamp
                        // and TimeStampToDateTime before storing it as a TDateTime double.
                        TempDateTime = MemUtils.TimeStampToDateTime(SysUtils.MSecsToTimeStamp(Borland.Delphi.Units.System.__nc995c433d07adee8dfab3c3e(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source)))));
                        Marshal.WriteInt64(CRFunctions.PtrOffset(AttrBuf, Attr.Offset), BitConverter.DoubleToInt64Bits((double)(TempDateTime)));
                        break;
                    case 6:
                        // Type 6 reads a 32-bit value as the timestamp's date part, with the time
                        // part zero.
                        TempTimeStamp.Date = Marshal.ReadInt32(Source);
                        TempTimeStamp.Time = 0;
                        TempDateTime = MemUtils.TimeStampToDateTime(TempTimeStamp);
                        Marshal.WriteInt64(CRFunctions.PtrOffset(AttrBuf, Attr.Offset), BitConverter.DoubleToInt64Bits((double)(TempDateTime)));
                        break;
                    case 7:
                        // Type 7 reads a 32-bit value as the time part and pairs it with a fixed
                        // date before conversion.
                        TempTimeStamp.Date = 693594;
                        TempTimeStamp.Time = Marshal.ReadInt32(Source);
                        TempDateTime = MemUtils.TimeStampToDateTime(TempTimeStamp);
                        Marshal.WriteInt64(CRFunctions.PtrOffset(AttrBuf, Attr.Offset), BitConverter.DoubleToInt64Bits((double)(TempDateTime)));
                        break;
                    default:
                        MemUtils.CopyBuffer(Source, CRFunctions.PtrOffset(AttrBuf, Attr.Offset), Attr.Size);
                        break;
                };
                // Every write that reaches this point clears the null flag, including the date and
                // pointer-string cases.
                Marshal.WriteByte(AttrBuf, ObjectType.Size + Attr.AttributeNo - 1, 0);
            }
        }

        /// <summary>
        /// Null when the flag byte is 255, or when the row has no buffer yet.
        /// </summary>
        protected internal override bool GetAttrIsNull([In] string Name)
        {
            bool Result_;
            IntPtr AttrBuf;
            bool NativeBuffer;
            GetAttributeValue(Name, out AttrBuf, out Result_, out NativeBuffer);
            return Result_;
        }

        /// <summary>
        /// Writes 255 or 0 into the attribute's flag byte. With no buffer the call only resolves
        /// the name and changes nothing. Setting a blob-type attribute to null also clears the blob
        /// object in its slot, so its content is gone and not just hidden.
        /// </summary>
        protected internal void SetAttrIsNull([In] string Name, bool Value)
        {
            CheckRowType();
            TAttribute Attr;
            byte bl;
            TBlob Blob;
            IntPtr AttrBuf;
            Attr = GetAttribute(Name, out AttrBuf);
            if (Value)
                bl = 255;
            else
                bl = 0;
            if (FBuffer != IntPtr.Zero)
            {
                Marshal.WriteByte(AttrBuf, ObjectType.Size + Attr.AttributeNo - 1, bl);
                if (Value && TPgSQLRecordSet.PgSQLRecordSetClass.fon.IsBlobFieldType(Attr.DataType))
                {
                    AttrBuf = CRFunctions.PtrOffset(AttrBuf, Attr.Offset);
                    Blob = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(AttrBuf)) as TBlob;
                    if (Blob != null)
                        Blob.Clear();
                }
            }
        }

        /// <summary>
        /// Requires RowType, whose BufferSize gives the allocation size. Data bytes are zeroed and
        /// every flag is set to 255, so a new row starts with all attributes null.
        /// </summary>
        protected internal void AllocBuffer()
        {
            FBuffer = Marshal.AllocHGlobal(RowType.BufferSize);
            MemUtils.FillChar(FBuffer, ObjectType.Size, 0);
            MemUtils.FillChar(CRFunctions.PtrOffset(FBuffer, ObjectType.Size), ObjectType.AttributeCount, 255);
        }

        /// <summary>
        /// Slot-owned strings and shared objects are released before the buffer itself, because
        /// FreeComplexFields reads their pointers from it. Resetting FBuffer makes a repeated call
        /// do nothing.
        /// </summary>
        protected internal void FreeBuffer()
        {
            if (FBuffer != IntPtr.Zero)
            {
                FreeComplexFields();
                Marshal.FreeHGlobal(FBuffer);
                FBuffer = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Backs the Buffer property, so reading Buffer allocates the row when it has a type.
        /// </summary>
        protected internal IntPtr GetBuffer()
        {
            CheckAlloc();
            IntPtr Result_ = FBuffer;
            return Result_;
        }
        /// <summary>
        /// Hands each attribute's offset and type information, with this row's buffer, to
        /// TPgSQLRecordSet.InternalCreateComplexField. After this, SetAttrValue, Assign and
        /// FreeComplexFields dereference the GC handles found in the complex-type slots.
        /// </summary>
        protected internal void CreateComplexFields()
        {
            TAttribute Attr;
            int loop_var;
            int tmp1 = 0;
            int i = ObjectType.AttributeCount - 1;
            int tmp2 = tmp1;
            if (i >= tmp2)
            {
                i++;
                loop_var = tmp2;
                do
                {
                    Attr = ObjectType[loop_var];
                    TPgSQLRecordSet.InternalCreateComplexField(TPgSQLRecordSet.PgSQLRecordSetClass.fon, FBuffer, null, true, Attr.Offset, Attr.DataType, Attr.SubDataType, Attr.ObjectType, null, true);
                    loop_var++;
                }
                while (loop_var != i);
            }
        }

        /// <summary>
        /// Walks the current ObjectType, so it must run before the type changes. Shared objects in
        /// the listed complex types are released with Free, and the separately allocated strings of
        /// types 20 and 26 are freed. Other slots live inside the buffer and need nothing.
        /// </summary>
        protected internal void FreeComplexFields()
        {
            TAttribute Attr;
            int loop_var;
            int tmp1 = 0;
            int i = ObjectType.AttributeCount - 1;
            int tmp2 = tmp1;
            if (i >= tmp2)
            {
                i++;
                loop_var = tmp2;
                do
                {
                    Attr = ObjectType[loop_var];
                    TSharedObject SharedObject;
                    IntPtr Ptr;
                    switch (Attr.DataType)
                    {
                        case 13:
                        case 14:
                        case 15:
                        case 30:
                        case 32:
                        case 108:
                        case 109:
                        case 110:
                        case 111:
                        case 112:
                        case 115:
                        case 116:
                        case 117:
                        case 118:
                        case 119:
                        case 120:
                            SharedObject = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FBuffer, Attr.Offset)) as TSharedObject;
                            SharedObject.Free();
                            break;
                        case 20:
                        case 26:
                            Ptr = Marshal.ReadIntPtr(FBuffer, Attr.Offset);
                            if (Ptr != IntPtr.Zero)
                                Marshal.FreeHGlobal(Ptr);
                            break;
                    };
                    loop_var++;
                }
                while (loop_var != i);
            }
        }

        /// <summary>
        /// Null when the object type is not a TPgRowType.
        /// </summary>
        protected internal TPgRowType GetRowType()
        {
            TPgRowType Result_ = ObjectType as TPgRowType;
            return Result_;
        }

        /// <summary>
        /// A different type frees the old buffer first, because FreeComplexFields needs the old
        /// layout. No new buffer is allocated here; CheckAlloc or the Buffer property does that
        /// later. Assigning the same type keeps the buffer and its values.
        /// </summary>
        protected internal void SetRowType(TPgRowType Value)
        {
            if (!(object.Equals(Value, ObjectType)))
            {
                FreeBuffer();
                SetObjectType(Value);
            }
        }

        /// <summary>
        /// AllowObject is true here, so complex attributes come back as their shared objects, not
        /// as text.
        /// </summary>
        protected internal object GetAttrValue([In] string Name)
        {
            object Result_ = AttrValueEx(Name, true);
            return Result_;
        }

        /// <summary>
        /// Converts a variant into the attribute's storage. A Null or Empty variant only sets the
        /// null flag. Complex types are assigned through the shared object's AsString or text
        /// setters. Scalars other than dates and times are staged in a temporary unmanaged buffer
        /// and copied in by SetAttributeValue.
        /// </summary>
        protected internal void SetAttrValue([In] string Name, [In] object Value)
        {
            TAttribute Attr;
            IntPtr AttrBuf;
            TSharedObject SharedObject;
            long Val_Int;
            TBcd Val_BCD = new TBcd();
            IntPtr TempBuf;
            CheckRowType();
            // A Null or Empty variant goes through the AttrIsNull indexer, which also clears the
            // content of a blob attribute.
            if (Variants.VarIsNull(Value) || Variants.VarIsEmpty(Value))
                this[Name] = true;
            else
            {
                Attr = GetAttribute(Name, out AttrBuf);
                // Complex attributes keep their existing shared object and assign only its text
                // form, so other holders of that object see the new value.
                if (TPgSQLRecordSet.PgSQLRecordSetClass.fon.IsComplexFieldType(Attr.DataType))
                {
                    AttrBuf = CRFunctions.PtrOffset(AttrBuf, Attr.Offset);
                    SharedObject = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(AttrBuf)) as TSharedObject;
                    switch (Attr.DataType)
                    {
                        case 13:
                        case 14:
                        case 30:
                        case 108:
                            if ((SharedObject as TBlob).IsUnicode)
                                (SharedObject as TBlob).AsWideString = VariantHelper.op_Implicit(Value);
                            else
                                (SharedObject as TBlob).AsAnsiString = VariantHelper.op_Implicit(Value);
                            break;
                        case 109:
                        case 110:
                        case 111:
                            (SharedObject as TCustomPgTimeStamp).AsString = VariantHelper.op_Implicit(Value);
                            break;
                        case 112:
                            (SharedObject as TPgInterval).AsString = VariantHelper.op_Implicit(Value);
                            break;
                        case 115:
                        case 116:
                        case 117:
                        case 118:
                        case 119:
                        case 120:
                            (SharedObject as TPgGeometric).AsString = VariantHelper.op_Implicit(Value);
                            break;
                        case 15:
                            (SharedObject as TPgRow).AsString = VariantHelper.op_Implicit(Value);
                            break;
                        default:
                            throw new EConvertError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                    };
                    // The flag is cleared only after the text setter has succeeded, so a failed
                    // conversion leaves the null state unchanged.
                    this[Name] = false;
                }
                else
                {
                    switch (Attr.DataType)
                    {
                        // String types 1 and 20 need no staging buffer. They are converted into a
                        // temporary ANSI copy below and passed to SetAttributeValue directly.
                        case 1:
                        case 20:
                        case 6:
                        case 7:
                        case 8:
                            // Nor do dates and times, which are written straight into their slot.
                            AttrBuf = IntPtr.Zero;
                            break;
                        default:
                            // Of the remaining types, 25 and 26 are also passed as a temporary
                            // copy. Every other type stages its bytes in an Attr.Size buffer.
                            if ((Attr.DataType < 25) || (Attr.DataType >= 27))
                                AttrBuf = Marshal.AllocHGlobal(Attr.Size);
                            else
                                AttrBuf = IntPtr.Zero;
                            break;
                    };
                    try
                    {
                        switch (Attr.DataType)
                        {
                            case 1:
                            case 20:
                                AnsiString TempAnsi = VariantHelper.op_Implicit(Value);
                                // The temporary copy is freed right after SetAttributeValue, which
                                // copies Attr.Size bytes into the slot for type 1 and makes a new
                                // allocation for type 20.
                                TempBuf = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.__n295aa26e710f203661a48328(TempAnsi.Data));
                                try
                                {
                                    SetAttributeValue(Name, TempBuf);
                                }
                                finally
                                {
                                    Marshal.FreeHGlobal(TempBuf);
                                }
                                break;
                            case 3:
                                Marshal.WriteInt16(AttrBuf, (short)VariantHelper.op_Implicit(Value));
                                break;
                            case 4:
                                Marshal.WriteInt32(AttrBuf, VariantHelper.op_Implicit(Value));
                                break;
                            case 5:
                                Marshal.WriteInt64(AttrBuf, BitConverter.DoubleToInt64Bits(VariantHelper.op_Implicit(Value)));
                                break;
                            case 6:
                            case 7:
                            case 8:
                                // Date and time values are written straight into the slot as a
                                // TDateTime double, the form that AttrValueEx reads back.
                                GetAttribute(Name, out TempBuf);
                                Marshal.WriteInt64(CRFunctions.PtrOffset(TempBuf, Attr.Offset), BitConverter.DoubleToInt64Bits((double)VariantHelper.op_Implicit(Value)));
                                Marshal.WriteByte(TempBuf, ObjectType.Size + Attr.AttributeNo - 1, 0);
                                break;
                            case 10:
                                // The converted value is narrowed to one byte, and AttrValueEx
                                // reads any non-zero byte back as true.
                                Marshal.WriteByte(AttrBuf, (byte)(VariantHelper.op_Implicit(Value)));
                                break;
                            case 11:
                                Val_Int = VariantHelper.op_Implicit(Value);
                                Marshal.WriteInt64(AttrBuf, Val_Int);
                                break;
                            case 12:
                            case 27:
                                // Stored as an OLE currency Int64 scaled by 10000, so 1.5 is
                                // written as 15000.
                                Marshal.WriteInt64(AttrBuf, decimal.ToOACurrency(VariantHelper.op_Implicit(Value)));
                                break;
                            case 25:
                            case 26:
                                // Types 25 and 26 travel through a temporary Unicode copy, freed
                                // after SetAttributeValue has copied from it.
                                TempBuf = Marshal.StringToHGlobalUni(VariantHelper.op_Implicit(Value));
                                try
                                {
                                    SetAttributeValue(Name, TempBuf);
                                }
                                finally
                                {
                                    Marshal.FreeHGlobal(TempBuf);
                                }
                                break;
                            case 28:
                                // The conversion path depends on the variant's type code. Codes 2,
                                // 3, 16, 17 and 18 go through IntegerToBcd, and 19 and 20 through
                                // an Int64 and its decimal text. Codes 4 to 6 use DoubleToBcd,
                                // strings use StrToBcd, and FMTBcd variants are taken directly;
                                // anything else throws.
                                switch (Variants.VarType(Value))
                                {
                                    case 2:
                                    case 3:
                                    case 16:
                                    case 17:
                                    case 18:
                                        Val_BCD = FMTBcd.IntegerToBcd(VariantHelper.op_Implicit(Value));
                                        Val_BCD.daz();
                                        break;
                                    case 19:
                                    case 20:
                                        Val_Int = VariantHelper.op_Implicit(Value);
                                        Val_BCD = FMTBcd.StrToBcd(SysUtils.IntToStr(Val_Int));
                                        Val_BCD.daz();
                                        break;
                                    case 4:
                                    case 5:
                                    case 6:
                                        Val_BCD = FMTBcd.DoubleToBcd(VariantHelper.op_Implicit(Value));
                                        Val_BCD.daz();
                                        break;
                                    default:
                                        if (Variants.VarIsStr(Value))
                                        {
                                            Val_BCD = FMTBcd.StrToBcd(VariantHelper.op_Implicit(Value));
                                            Val_BCD.daz();
                                        }
                                        else
                                            if (Variants.VarType(Value) == FMTBcd.VarFMTBcd())
                                        {
                                            Val_BCD = FMTBcd.VarToBcd(Value);
                                            Val_BCD.daz();
                                        }
                                        else
                                            throw new EConvertError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                                        break;
                                };
                                // The BCD fills 34 bytes of the staged buffer, the same count
                                // AttrValueEx reads back.
                                Marshal.Copy(TBcd.ToBytes(Val_BCD), 0, AttrBuf, 34);
                                break;
                            default:
                                // Any other type throws after its staging buffer may already be
                                // allocated; the finally block below still frees it.
                                throw new EConvertError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                        };
                        // AttrBuf is still zero here for the string, date and time types, already
                        // written above. Only staged scalars are copied now, and the staging
                        // buffer is freed in the finally block even when conversion throws.
                        if (AttrBuf != IntPtr.Zero)
                            SetAttributeValue(Name, AttrBuf);
                    }
                    finally
                    {
                        if (AttrBuf != IntPtr.Zero)
                            Marshal.FreeHGlobal(AttrBuf);
                    };
                };
            };
        }

        /// <summary>
        /// Returns the shared object held in a complex slot, after checking that the attribute's
        /// type equals DataType exactly; any other type throws EConvertError. No reference is
        /// added, so changes made through the returned object change the row's value directly.
        /// </summary>
        protected internal TSharedObject GetAsObject([In] string Name, ushort DataType)
        {
            CheckRowType();
            TAttribute Attr;
            TSharedObject SharedObject;
            IntPtr AttrBuf;
            Attr = GetAttribute(Name, out AttrBuf);
            if (Attr.DataType != DataType)
                throw new EConvertError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            IntPtr p = CRFunctions.PtrOffset(AttrBuf, Attr.Offset);
            SharedObject = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(p)) as TSharedObject;
            return SharedObject;
        }

        /// <summary>
        /// Stores Value itself instead of copying it. The old object is released with Free, the
        /// slot takes Value's GC handle, and Value gains a reference that FreeComplexFields later
        /// balances with Free. Passing the object already held only clears the null flag.
        /// </summary>
        protected internal void SetAsObject([In] string Name, ushort DataType, TSharedObject Value)
        {
            CheckRowType();
            TAttribute Attr;
            TSharedObject SharedObject;
            IntPtr AttrBuf;
            Attr = GetAttribute(Name, out AttrBuf);
            if (Attr.DataType != DataType)
                throw new EConvertError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
            IntPtr Ptr = CRFunctions.PtrOffset(AttrBuf, Attr.Offset);
            SharedObject = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Ptr)) as TSharedObject;
            if (!(object.Equals(Value, SharedObject)))
            {
                SharedObject.Free();
                Marshal.WriteIntPtr(Ptr, Value.GCHandle);
                Value.AddRef();
            };
            this[Name] = false;
        }

        /// <summary>
        /// Each typed accessor passes the type its object kind is stored under. For example,
        /// GetAsPgDate on an attribute not of type 109 throws EConvertError before the cast.
        /// </summary>
        protected internal TPgDate GetAsPgDate([In] string Name)
        {
            TPgDate Result_ = (TPgDate)(GetAsObject(Name, 109));
            return Result_;
        }

        protected internal void SetAsPgDate([In] string Name, TPgDate Value)
        {
            SetAsObject(Name, 109, Value);
        }

        protected internal TPgTime GetAsPgTime([In] string Name)
        {
            TPgTime Result_ = (TPgTime)(GetAsObject(Name, 110));
            return Result_;
        }

        protected internal void SetAsPgTime([In] string Name, TPgTime Value)
        {
            SetAsObject(Name, 110, Value);
        }

        protected internal TPgTimeStamp GetAsPgTimeStamp([In] string Name)
        {
            TPgTimeStamp Result_ = (TPgTimeStamp)(GetAsObject(Name, 111));
            return Result_;
        }

        protected internal void SetAsPgTimeStamp([In] string Name, TPgTimeStamp Value)
        {
            SetAsObject(Name, 111, Value);
        }

        protected internal TPgInterval GetAsPgInterval([In] string Name)
        {
            TPgInterval Result_ = (TPgInterval)(GetAsObject(Name, 112));
            return Result_;
        }

        protected internal void SetAsPgInterval([In] string Name, TPgInterval Value)
        {
            SetAsObject(Name, 112, Value);
        }

        protected internal TPgSQLLargeObject GetAsPgLargeObject([In] string Name)
        {
            TPgSQLLargeObject Result_ = (TPgSQLLargeObject)(GetAsObject(Name, 108));
            return Result_;
        }

        protected internal void SetAsPgLargeObject([In] string Name, TPgSQLLargeObject Value)
        {
            SetAsObject(Name, 108, Value);
        }

        protected internal TPgPoint GetAsPgPoint([In] string Name)
        {
            TPgPoint Result_ = (TPgPoint)(GetAsObject(Name, 115));
            return Result_;
        }

        protected internal void SetAsPgPoint([In] string Name, TPgPoint Value)
        {
            SetAsObject(Name, 115, Value);
        }

        protected internal TPgLSeg GetAsPgLSeg([In] string Name)
        {
            TPgLSeg Result_ = (TPgLSeg)(GetAsObject(Name, 116));
            return Result_;
        }

        protected internal void SetAsPgLSeg([In] string Name, TPgLSeg Value)
        {
            SetAsObject(Name, 116, Value);
        }

        protected internal TPgBox GetAsPgBox([In] string Name)
        {
            TPgBox Result_ = (TPgBox)(GetAsObject(Name, 117));
            return Result_;
        }

        protected internal void SetAsPgBox([In] string Name, TPgBox Value)
        {
            SetAsObject(Name, 117, Value);
        }

        protected internal TPgPath GetAsPgPath([In] string Name)
        {
            TPgPath Result_ = (TPgPath)(GetAsObject(Name, 118));
            return Result_;
        }

        protected internal void SetAsPgPath([In] string Name, TPgPath Value)
        {
            SetAsObject(Name, 118, Value);
        }

        protected internal TPgPolygon GetAsPgPolygon([In] string Name)
        {
            TPgPolygon Result_ = (TPgPolygon)(GetAsObject(Name, 119));
            return Result_;
        }

        protected internal void SetAsPgPolygon([In] string Name, TPgPolygon Value)
        {
            SetAsObject(Name, 119, Value);
        }

        protected internal TPgCircle GetAsPgCircle([In] string Name)
        {
            TPgCircle Result_ = (TPgCircle)(GetAsObject(Name, 120));
            return Result_;
        }

        protected internal void SetAsPgCircle([In] string Name, TPgCircle Value)
        {
            SetAsObject(Name, 120, Value);
        }

        protected internal TPgCursor GetAsPgCursor([In] string Name)
        {
            TPgCursor Result_ = (TPgCursor)(GetAsObject(Name, 32));
            return Result_;
        }

        protected internal void SetAsPgCursor([In] string Name, TPgCursor Value)
        {
            SetAsObject(Name, 32, Value);
        }

        protected internal TPgRow GetAsPgRow([In] string Name)
        {
            TPgRow Result_ = (TPgRow)(GetAsObject(Name, 15));
            return Result_;
        }

        protected internal void SetAsPgRow([In] string Name, TPgRow Value)
        {
            SetAsObject(Name, 15, Value);
        }
        #region RowUtils

        /// <summary>
        /// An empty value needs quotes so that it prints as "" and stays distinct from a null,
        /// which prints as nothing. Otherwise any space, double quote, parenthesis, comma or
        /// backslash requires quoting.
        /// </summary>
        private static bool NeedsQuoting([In] string Value)
        {
            int p;
            int i;
            bool Result_;
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, "") == 0)
                Result_ = true;
            else
            {
                Result_ = false;
                int tmp1 = 1;
                i = Value.Length;
                int tmp2 = tmp1;
                if (i >= tmp2)
                {
                    i++;
                    do
                    {
                        switch (Value[tmp2 - 1])
                        {
                            case ' ':
                            case '"':
                            case '(':
                            case ')':
                            case ',':
                            case '\\':
                                Result_ = true;
                                break;
                        };
                        if (Result_)
                            break;
                        tmp2++;
                    }
                    while (tmp2 != i);
                }
            };
            return Result_;
        }

        /// <summary>
        /// Escapes each backslash and double quote with a preceding backslash, and copies the runs
        /// between them with single Append calls. last_add is the 1-based start of the run not yet
        /// written. Example: a"b contains a quote, so it is written as "a\"b" including the outer
        /// quotes.
        /// </summary>
        private static void AppendQuotedValue([In] string Value, System.Text.StringBuilder sb)
        {
            char ch;
            int i, p, last_add;
            bool nb = NeedsQuoting(Value);
            if (nb)
                sb.Append('"');
            last_add = 1;
            int tmp1 = 1;
            p = Value?.Length ?? 0;
            int tmp2 = tmp1;
            if (p >= tmp2)
            {
                p++;
                do
                {
                    ch = Value[tmp2 - 1];
                    if ((ch == '\\') || (ch == '"'))
                    {
                        // Flush the run before the special character, then write the character
                        // escaped.
                        sb.Append(Value, last_add - 1, tmp2 - last_add);
                        sb.Append('\\');
                        sb.Append(ch);
                        last_add = tmp2 + 1;
                    }
                    tmp2++;
                }
                while (tmp2 != p);
            }
            // Writes the tail after the last special character, or the whole value when there was
            // none.
            sb.Append(Value, last_add - 1, (Value?.Length ?? 0) - last_add + 1);
            if (nb)
                sb.Append('"');
        }
        /// <summary>
        /// Shared by SetAsString and CheckParsePosition for every malformed literal.
        /// </summary>
        private static void ThrowInvalidRowString()
        {
            throw new EConvertError("Invalid ROW string");
        }

        /// <summary>
        /// Positions are 1-based. A position past the end means the literal ended before it was
        /// complete.
        /// </summary>
        /// <summary>
        /// Frame of SetAsString shared with its nested CheckParsePosition.
        /// </summary>
        private struct RowParseState
        {
            public string Value;
            public int p;
        }

        /// <summary>
        /// Throws when the parse position has run past the end, that is, when the literal ended
        /// before its closing parenthesis. For "(a" of length 2, position 3 fails. A null Value
        /// counts as length zero.
        /// </summary>
        private static void CheckParsePosition([In] ref RowParseState v)
        {
            int i = v.p;
            string str_6 = v.Value;
            if (i > (str_6?.Length ?? 0))
                ThrowInvalidRowString();
        }

        #endregion RowUtils
        static TPgRow()
        {
            //Initialization of used units
            RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
        }

        /// <summary>
        /// With a type, the row is allocated and its complex fields are created at once. With null,
        /// no buffer exists until a type is set and the buffer is requested.
        /// </summary>
        public TPgRow([DefaultParameterValue(null)] TPgRowType RowType)
        {
            SetRowType(RowType);
            CheckAlloc();
        }

        /// <summary>
        /// Frees the buffer and everything its slots own before the base disposal. The Disposed_
        /// flag makes later calls do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!(Disposed_))
            {
                FreeBuffer();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Copies all values from a row of the same object type. Source with no buffer frees this
        /// buffer. Otherwise the null flags are copied as one block, and each attribute is then
        /// copied; cursors and large objects are shared.
        /// </summary>
        public void Assign(TPgRow Source)
        {
            // A mismatched type reaches an assertion-failure call. The copy below relies on both
            // rows sharing this row's layout.
            if (!(object.Equals(Source.ObjectType, ObjectType)))
                Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgObjects.pas", 3167);
            if (Source.FBuffer == IntPtr.Zero)
                FreeBuffer();
            else
            {
                TAttribute Attr;
                int i, loop_var;
                IntPtr Ptr1, Ptr2, SourcePtr, TempPtr;
                // GetBuffer allocates this row and creates its complex fields if needed, so the
                // target shared objects exist before values are assigned into them.
                IntPtr buf = this.GetBuffer();
                // All null flags are copied as one AttributeCount-byte block taken from just past
                // the data area.
                MemUtils.CopyBuffer(CRFunctions.PtrOffset(Source.FBuffer, ObjectType.Size), CRFunctions.PtrOffset(FBuffer, ObjectType.Size), ObjectType.AttributeCount);
                int tmp1 = 0;
                loop_var = ObjectType.AttributeCount - 1;
                int tmp2 = tmp1;
                if (loop_var >= tmp2)
                {
                    loop_var++;
                    do
                    {
                        Attr = ObjectType[tmp2];
                        Ptr1 = CRFunctions.PtrOffset(Source.FBuffer, Attr.Offset);
                        SourcePtr = Marshal.ReadIntPtr(Ptr1);
                        Ptr2 = CRFunctions.PtrOffset(buf, Attr.Offset);
                        TempPtr = Marshal.ReadIntPtr(Ptr2);
                        switch (Attr.DataType)
                        {
                            // Pointer strings are duplicated at their full source length, without
                            // the Attr.Length cap that SetAttributeValue applies.
                            case 20:
                                if (TempPtr != IntPtr.Zero)
                                    Marshal.FreeHGlobal(TempPtr);
                                if (SourcePtr != IntPtr.Zero)
                                {
                                    i = MemUtils.StrLen(SourcePtr) + 1;
                                    TempPtr = Marshal.AllocHGlobal(i);
                                    MemUtils.CopyBuffer(SourcePtr, TempPtr, i);
                                }
                                else
                                    TempPtr = IntPtr.Zero;
                                Marshal.WriteIntPtr(Ptr2, TempPtr);
                                break;
                            case 26:
                                if (TempPtr != IntPtr.Zero)
                                    Marshal.FreeHGlobal(TempPtr);
                                if (SourcePtr != IntPtr.Zero)
                                {
                                    i = (MemUtils.StrLenW(SourcePtr) + 1) << 1;
                                    TempPtr = Marshal.AllocHGlobal(i);
                                    MemUtils.CopyBuffer(SourcePtr, TempPtr, i);
                                }
                                else
                                    TempPtr = IntPtr.Zero;
                                Marshal.WriteIntPtr(Ptr2, TempPtr);
                                break;
                            // Value-like objects are copied into the target's own object, so the
                            // two rows keep independent objects.
                            case 109:
                            case 110:
                            case 111:
                                (MemUtils.GetGCHandleTarget(TempPtr) as TCustomPgTimeStamp).Assign(MemUtils.GetGCHandleTarget(SourcePtr) as TCustomPgTimeStamp);
                                break;
                            case 112:
                                (MemUtils.GetGCHandleTarget(TempPtr) as TPgInterval).Assign(MemUtils.GetGCHandleTarget(SourcePtr) as TPgInterval);
                                break;
                            case 115:
                            case 116:
                            case 117:
                            case 118:
                            case 119:
                            case 120:
                                (MemUtils.GetGCHandleTarget(TempPtr) as TPgGeometric).Assign(MemUtils.GetGCHandleTarget(SourcePtr) as TPgGeometric);
                                break;
                            case 15:
                                (MemUtils.GetGCHandleTarget(TempPtr) as TPgRow).Assign(MemUtils.GetGCHandleTarget(SourcePtr) as TPgRow);
                                break;
                            case 13:
                            case 14:
                            case 30:
                                (MemUtils.GetGCHandleTarget(TempPtr) as TBlob).Assign(MemUtils.GetGCHandleTarget(SourcePtr) as TBlob);
                                break;
                            case 32:
                            case 108:
                                // Cursors and large objects are shared the same way SetAsObject
                                // stores them: the target's own object is released and the
                                // source's object gains a reference.
                                if (SourcePtr != TempPtr)
                                {
                                    (MemUtils.GetGCHandleTarget(TempPtr) as TSharedObject).Free();
                                    Marshal.WriteIntPtr(Ptr2, SourcePtr);
                                    (MemUtils.GetGCHandleTarget(SourcePtr) as TSharedObject).AddRef();
                                }
                                break;
                            // Inline types are copied byte for byte, Attr.Size bytes.
                            default:
                                MemUtils.CopyBuffer(Ptr1, Ptr2, Attr.Size);
                                break;
                        };
                        tmp2++;
                    }
                    while (tmp2 != loop_var);
                }
            };
        }

        /// <summary>
        /// Reads an attribute as a variant. A set null flag gives Variants.Null. Strings, numbers,
        /// dates, currency and BCD are read back in the form the setters wrote them. Complex types
        /// give either the shared object itself, when AllowObject is true, or their text form.
        /// Unreadable types throw EConvertError.
        /// </summary>
        public object AttrValueEx([In] string Name, bool AllowObject)
        {
            byte[] BCDBuffer = null;
            object Result_ = default(object);
            TAttribute Attr;
            TSharedObject SharedObject;
            bool IsBlank, NativeBuffer;
            IntPtr AttrBuf;
            GetAttributeValue(Name, out AttrBuf, out IsBlank, out NativeBuffer);
            if (IsBlank)
                Result_ = Variants.Null();
            else
            {
                // The type is looked up by the whole name through AttributeByName, while the slot
                // itself was located through GetAttribute above.
                Attr = ObjectType.AttributeByName(Name);
                switch (Attr.DataType)
                {
                    // Types 1 and 25 keep the string inside the slot, whereas types 20 and 26 keep
                    // a pointer to it and are dereferenced first.
                    case 1:
                        Result_ = VariantHelper.op_Implicit(Marshal.PtrToStringAnsi(AttrBuf));
                        break;
                    case 25:
                        Result_ = VariantHelper.op_Implicit(Marshal.PtrToStringUni(AttrBuf));
                        break;
                    case 3:
                        Result_ = VariantHelper.op_Implicit(Marshal.ReadInt16(AttrBuf));
                        break;
                    case 4:
                        Result_ = VariantHelper.op_Implicit(Marshal.ReadInt32(AttrBuf));
                        break;
                    case 5:
                        Result_ = VariantHelper.op_Implicit(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(AttrBuf)));
                        break;
                    case 6:
                    case 7:
                    case 8:
                        // Types 6, 7 and 8 are all stored as a TDateTime double, so they read back
                        // the same way.
                        Result_ = VariantHelper.op_Implicit((TDateTime)(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(AttrBuf))));
                        break;
                    case 10:
                        Result_ = VariantHelper.op_Implicit(Marshal.ReadByte(AttrBuf) != 0);
                        break;
                    case 11:
                        Result_ = VariantHelper.op_Implicit(Marshal.ReadInt64(AttrBuf));
                        break;
                    case 12:
                    case 27:
                        // Inverse of the currency write, so 15000 reads back as 1.5.
                        Result_ = VariantHelper.op_Implicit(decimal.FromOACurrency(Marshal.ReadInt64(AttrBuf)));
                        break;
                    case 28:
                        BCDBuffer = new byte[34];
                        Marshal.Copy(AttrBuf, BCDBuffer, 0, 34);
                        FMTBcd.VarFMTBcdCreate(ref Result_, TBcd.FromBytes(BCDBuffer));
                        break;
                    case 20:
                        Result_ = VariantHelper.op_Implicit(Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(AttrBuf)));
                        break;
                    case 26:
                        Result_ = VariantHelper.op_Implicit(Marshal.PtrToStringUni(Marshal.ReadIntPtr(AttrBuf)));
                        break;
                    default:
                        if (TPgSQLRecordSet.PgSQLRecordSetClass.fon.IsComplexFieldType(Attr.DataType))
                        {
                            SharedObject = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(AttrBuf)) as TSharedObject;
                            // With AllowObject set, the caller gets the row's own object, not a
                            // copy.
                            if (AllowObject)
                                Result_ = SharedObject;
                            else
                                switch (Attr.DataType)
                                {
                                    case 13:
                                    case 14:
                                    case 30:
                                    case 108:
                                        // Blobs read as wide or ANSI text depending on IsUnicode.
                                        // A cursor reads as its cursor name, and a nested row
                                        // reads as its own row literal, recursively.
                                        if ((SharedObject as TBlob).IsUnicode)
                                            Result_ = VariantHelper.op_Implicit((SharedObject as TBlob).AsWideString);
                                        else
                                            Result_ = VariantHelper.op_Implicit((SharedObject as TBlob).AsAnsiString);
                                        break;
                                    case 109:
                                    case 110:
                                    case 111:
                                        Result_ = VariantHelper.op_Implicit((SharedObject as TCustomPgTimeStamp).AsString);
                                        break;
                                    case 112:
                                        Result_ = VariantHelper.op_Implicit((SharedObject as TPgInterval).AsString);
                                        break;
                                    case 115:
                                    case 116:
                                    case 117:
                                    case 118:
                                    case 119:
                                    case 120:
                                        Result_ = VariantHelper.op_Implicit((SharedObject as TPgGeometric).AsString);
                                        break;
                                    case 32:
                                        Result_ = VariantHelper.op_Implicit((SharedObject as TPgRefCursor).CursorName);
                                        break;
                                    case 15:
                                        Result_ = VariantHelper.op_Implicit((SharedObject as TPgRow).AsString);
                                        break;
                                    default:
                                        throw new EConvertError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                                }
                        }
                        else
                            throw new EConvertError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotConvertType"));
                        break;
                };
            };
            return Result_;
        }

        [BrowsableAttribute(false)]
        public TPgRowType RowType { get { TPgRowType Result_ = GetRowType(); return Result_; } set { SetRowType(value); } }

        [BrowsableAttribute(false)]
        public IntPtr Buffer { get { IntPtr Result_ = GetBuffer(); return Result_; } }

        /// <summary>
        /// Builds the row literal: values in attribute order between parentheses, separated by
        /// commas, with nothing written for a null attribute. Each non-null value goes through
        /// TPgTextConverter.ValueToText and Utf8Decode before quoting. Example: value texts 1, null
        /// and a b give (1,,"a b"). A row without a type gives an empty string.
        /// </summary>
        protected internal string GetAsString()
        {
            string Result_;
            TAttribute Attr;
            int loop_var;
            StringBuilder sb;
            object TempVar;
            if (ObjectType == null)
                Result_ = "";
            else
            {
                sb = new StringBuilder(1024);
                try
                {
                    sb.Append('(');
                    int tmp1 = 0;
                    int i = ObjectType.AttributeCount - 1;
                    int tmp2 = tmp1;
                    if (i >= tmp2)
                    {
                        i++;
                        do
                        {
                            // A comma goes before every attribute but the first, null ones
                            // included, so field positions stay aligned with the attributes
                            // SetAsString assigns.
                            if (tmp2 > 0)
                                sb.Append(',');
                            Attr = ObjectType[tmp2];
                            TempVar = get_AttrValue(Attr.Name);
                            if (!(Variants.VarIsNull(TempVar)))
                            {
                                AnsiString TempStr = TPgTextConverter.ValueToText(TPgTextConverter.TextValueKind.foq, TempVar, Attr.DataType, Attr.SubDataType, true, false, false, false);
                                string TempStr1 = CRFunctions.Utf8Decode(TempStr);
                                AppendQuotedValue(TempStr1, sb);
                            }
                            tmp2++;
                        }
                        while (tmp2 != i);
                    }
                    sb.Append(')');
                    Result_ = sb.ToString();
                }
                finally
                {
                    TObjectHelper.Free(sb);
                }
            };
            return Result_;
        }

        /// <summary>
        /// Parses a row literal and assigns the attributes in order through the variant setter, so
        /// SetAttrValue converts each field's text to the attribute's type. A field with no
        /// characters becomes null, while "" gives an empty string. Attributes left without a field
        /// become null, and surplus fields or trailing text throw. Assignments happen as fields are
        /// read, so a failure leaves the earlier attributes already changed.
        /// </summary>
        protected internal void SetAsString([In] string Value)
        {
            RowParseState v = new RowParseState();
            TAttribute Attr;
            int i, p, p2;
            bool InQuote;
            string b = default(string);
            v.Value = Value;
            // Only an empty string on a row without a type is ignored. A non-empty string without
            // a type throws in CheckRowType, and a type with no attributes skips parsing entirely.
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(v.Value, "") != 0) || (ObjectType != null))
            {
                CheckRowType();
                if (ObjectType.AttributeCount != 0)
                {
                    // Positions are 1-based, and the first character after the leading blanks must
                    // be '('.
                    v.p = 1;
                    PgObjectsUni.ScanBlanks(v.Value, ref v.p);
                    CheckParsePosition(ref v);
                    if (v.Value[v.p - 1] != '(')
                        ThrowInvalidRowString();
                    v.p++;
                    CheckParsePosition(ref v);
                    // Parser state: tmp1 counts the attributes already assigned, tmp3 is true
                    // inside double quotes, p2 is where the current field began, p is where the
                    // text not yet appended to b begins, and b collects the field's unescaped
                    // text.
                    int tmp1 = 0;
                    Attr = null;
                    int tmp2;
                    bool tmp3 = false;
                    bool RowClosed = false;
                    p2 = v.p;
                    p = v.p;
                    // Example: for (1,"a""b",) with three attributes, the first gets 1, the second
                    // a"b through the doubled quote, and the third null because its field is
                    // empty.
                    while (true)
                    {
                        // A new field starts here, and a field beyond the last attribute is an
                        // error.
                        if (Attr == null)
                        {
                            if (tmp1 == ObjectType.AttributeCount)
                                ThrowInvalidRowString();
                            Attr = ObjectType[tmp1];
                            tmp3 = false;
                            p2 = v.p;
                            p = v.p;
                        };
                        switch (v.Value[v.p - 1])
                        {
                            case '"':
                                // A quote may not be the last character, because at least the
                                // closing parenthesis must follow it.
                                if (v.p >= v.Value.Length)
                                    ThrowInvalidRowString();
                                if (tmp3)
                                {
                                    // Inside quotes, a quote followed by another quote appends one
                                    // quote and skips the second. Any other quote ends the quoted
                                    // part.
                                    if (v.Value[v.p + 1 - 1] != '"')
                                    {
                                        b = b + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(v.Value, p, v.p - p);
                                        p = v.p + 1;
                                        tmp3 = false;
                                    }
                                    else
                                    {
                                        b = b + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(v.Value, p, v.p - p) + "\"";
                                        v.p++;
                                        p = v.p + 1;
                                    }
                                }
                                else
                                {
                                    b = b + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(v.Value, p, v.p - p);
                                    tmp3 = true;
                                    p = v.p + 1;
                                }
                                break;
                            case ',':
                            case ')':
                                // Commas and parentheses inside quotes are ordinary text and end
                                // nothing.
                                if (!(tmp3))
                                {
                                    // Only a field with no characters between its separators is
                                    // null. In (1,,x) the middle attribute gets null, while in
                                    // (1,"",x) it gets an empty string.
                                    if (v.p == p2)
                                        this[Attr.Name] = true;
                                    else
                                    {
                                        b = b + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(v.Value, p, v.p - p);
                                        set_AttrValue(Attr.Name, (object)VariantHelper.op_Implicit(b));
                                    }
                                    tmp1++;
                                    Attr = null;
                                    b = "";
                                    if (v.Value[v.p - 1] == ')')
                                    {
                                        v.p++;
                                        RowClosed = true;
                                    }
                                }
                                break;
                            // A backslash, inside or outside quotes, makes the next character
                            // literal. The run before it is flushed, the backslash is skipped, and
                            // the run restarts at the escaped character, which the loop's own
                            // increment then steps past unexamined.
                            case '\\':
                                b = b + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(v.Value, p, v.p - p);
                                v.p++;
                                p = v.p;
                                break;
                        };
                        if (RowClosed)
                            break;
                        v.p++;
                        CheckParsePosition(ref v);
                    }
                    // Only blanks may follow the closing parenthesis.
                    PgObjectsUni.ScanBlanks(v.Value, ref v.p);
                    if (v.p <= v.Value.Length)
                        ThrowInvalidRowString();
                    // Attributes after the last field read are set to null, so (1) on a
                    // three-attribute row leaves the other two null.
                    int tmp4 = tmp1;
                    int i1 = ObjectType.AttributeCount - 1;
                    tmp2 = tmp4;
                    if (i1 >= tmp2)
                    {
                        i1 = i1 + 1;
                        do
                        {
                            Attr = ObjectType[tmp2];
                            this[Attr.Name] = true;
                            tmp2 = tmp2 + 1;
                        }
                        while (tmp2 != i1);
                    }
                }
            };
        }

        [BrowsableAttribute(false)]
        public string AsString { get { string Result_ = GetAsString(); return Result_; } set { SetAsString(value); } }

        /// <summary>
        /// Reading reports the null flag. Writing sets it, and setting a blob attribute to null
        /// also clears the blob.
        /// </summary>
        [IndexerName("AttrIsNull"), BrowsableAttribute(false)]
        public bool this[[In] string Name] { get { bool Result_ = GetAttrIsNull(Name); return Result_; } set { SetAttrIsNull(Name, value); } }

        /// <summary>
        /// The variant accessors return complex attributes as their shared objects, and on write
        /// they accept text for them.
        /// </summary>
        [SpecialName]
        public object get_AttrValue([In] string Name)
        {
            object Result_ = GetAttrValue(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrValue([In] string Name, [In] object Value)
        {
            SetAttrValue(Name, Value);
        }

        [SpecialName]
        public string get_AttrAsString(string Name)
        {
            string Result_ = GetAttrAsString(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsString(string Name, [In] string Value)
        {
            SetAttrAsString(Name, Value);
        }

        [SpecialName]
        public AnsiString get_AttrAsAnsiString(string Name)
        {
            AnsiString Result_ = GetAsAnsiString(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsAnsiString(string Name, [In] AnsiString Value)
        {
            SetAsAnsiString(Name, Value);
        }

        [SpecialName]
        public string get_AttrAsWideString(string Name)
        {
            string Result_ = GetAsWideString(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsWideString(string Name, [In] string Value)
        {
            SetAsWideString(Name, Value);
        }

        [SpecialName]
        public TPgDate get_AttrAsPgDate([In] string Name)
        {
            TPgDate Result_ = GetAsPgDate(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgDate([In] string Name, TPgDate Value)
        {
            SetAsPgDate(Name, Value);
        }

        [SpecialName]
        public TPgTime get_AttrAsPgTime([In] string Name)
        {
            TPgTime Result_ = GetAsPgTime(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgTime([In] string Name, TPgTime Value)
        {
            SetAsPgTime(Name, Value);
        }

        [SpecialName]
        public TPgTimeStamp get_AttrAsPgTimeStamp([In] string Name)
        {
            TPgTimeStamp Result_ = GetAsPgTimeStamp(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgTimeStamp([In] string Name, TPgTimeStamp Value)
        {
            SetAsPgTimeStamp(Name, Value);
        }

        [SpecialName]
        public TPgInterval get_AttrAsPgInterval([In] string Name)
        {
            TPgInterval Result_ = GetAsPgInterval(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgInterval([In] string Name, TPgInterval Value)
        {
            SetAsPgInterval(Name, Value);
        }

        [SpecialName]
        public TPgSQLLargeObject get_AttrAsPgLargeObject([In] string Name)
        {
            TPgSQLLargeObject Result_ = GetAsPgLargeObject(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgLargeObject([In] string Name, TPgSQLLargeObject Value)
        {
            SetAsPgLargeObject(Name, Value);
        }

        [SpecialName]
        public TPgPoint get_AttrAsPgPoint([In] string Name)
        {
            TPgPoint Result_ = GetAsPgPoint(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgPoint([In] string Name, TPgPoint Value)
        {
            SetAsPgPoint(Name, Value);
        }

        [SpecialName]
        public TPgLSeg get_AttrAsPgLSeg([In] string Name)
        {
            TPgLSeg Result_ = GetAsPgLSeg(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgLSeg([In] string Name, TPgLSeg Value)
        {
            SetAsPgLSeg(Name, Value);
        }

        [SpecialName]
        public TPgBox get_AttrAsPgBox([In] string Name)
        {
            TPgBox Result_ = GetAsPgBox(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgBox([In] string Name, TPgBox Value)
        {
            SetAsPgBox(Name, Value);
        }

        [SpecialName]
        public TPgPath get_AttrAsPgPath([In] string Name)
        {
            TPgPath Result_ = GetAsPgPath(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgPath([In] string Name, TPgPath Value)
        {
            SetAsPgPath(Name, Value);
        }

        [SpecialName]
        public TPgPolygon get_AttrAsPgPolygon([In] string Name)
        {
            TPgPolygon Result_ = GetAsPgPolygon(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgPolygon([In] string Name, TPgPolygon Value)
        {
            SetAsPgPolygon(Name, Value);
        }

        [SpecialName]
        public TPgCircle get_AttrAsPgCircle([In] string Name)
        {
            TPgCircle Result_ = GetAsPgCircle(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgCircle([In] string Name, TPgCircle Value)
        {
            SetAsPgCircle(Name, Value);
        }

        [SpecialName]
        public TPgCursor get_AttrAsPgCursor([In] string Name)
        {
            TPgCursor Result_ = GetAsPgCursor(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgCursor([In] string Name, TPgCursor Value)
        {
            SetAsPgCursor(Name, Value);
        }

        [SpecialName]
        public TPgRow get_AttrAsPgRow([In] string Name)
        {
            TPgRow Result_ = GetAsPgRow(Name);
            return Result_;
        }

        [SpecialName]
        public void set_AttrAsPgRow([In] string Name, TPgRow Value)
        {
            SetAsPgRow(Name, Value);
        }

        [BrowsableAttribute(false)]
        public bool IsNull { get { bool Result_ = GetIsNull(); return Result_; } }
    }
}
