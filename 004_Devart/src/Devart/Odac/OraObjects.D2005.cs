/*
 * Wraps one native OCI object instance, either an object type or a collection, and reads and
 * writes its attributes by path names such as "ADDR.CITY" or "ITEMS[2].NAME". It converts between
 * OCI storage (OCIDate, 22-byte OCINumber, OCIString, raw binary float and double, LOB locators,
 * timestamp and interval handles) and managed values. The instance pointer and null-indicator
 * pointer live in small unmanaged cells, so OCI calls can write into them directly. Typed getters
 * and setters look up the attribute's type and then call GetAttribute, which walks the path to the
 * value and indicator addresses; setters ask it to append missing collection elements and clear
 * null indicators on the way. Attributes that are objects, collections, LOBs, timestamps or
 * intervals are exposed as child wrappers cached in FObjects, which WriteLobs, ReadLobs and
 * ResetInstance walk later.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac {

    /// <summary>
    /// A base class for both TOraObject (Oracle Objects - OBJECT and REF) and TOraArray (Oracle arrays - VARRAY and TABLE) types.
    /// </summary>
    /// <remarks>The declaration for TOraObject: <p><c>
    /// TOraObject = class(TDBObject).
    /// </c></p></remarks>
    [TUnitNameAttribute("Devart.Odac.OraObjects")]
    public partial class TOraObject : TDBObject {
        /// <summary>
        /// Data type codes compared against TAttribute.DataType, TAttribute.SubDataType and
        /// TOraType.DataType. Several range tests depend on their order: dtObject through dtTable
        /// (15 to 18) are the complex kinds, dtArray through dtTable (17 to 18) the collections,
        /// and dtBlob through dtCFile (102 to 105) the LOB and file kinds.
        /// </summary>
        private const ushort dtString = 1;
        private const ushort dtInteger = 4;
        private const ushort dtFloat = 5;
        private const ushort dtDate = 8;
        private const ushort dtLargeint = 11;
        private const ushort dtObject = 15;
        private const ushort dtReference = 16;
        private const ushort dtArray = 17;
        private const ushort dtTable = 18;
        private const ushort dtWideString = 25;
        private const ushort dtBlob = 102;
        private const ushort dtClob = 103;
        private const ushort dtBFile = 104;
        private const ushort dtCFile = 105;
        private const ushort dtTimeStamp = 109;
        private const ushort dtTimeStampTZ = 110;
        private const ushort dtTimeStampLTZ = 111;
        private const ushort dtIntervalYM = 112;
        private const ushort dtIntervalDS = 113;
        /// <summary>
        /// dtBFloat and dtBDouble are only tested as the SubDataType of a numeric attribute. They
        /// select raw 4-byte float or 8-byte double storage instead of an OCINumber.
        /// </summary>
        private const ushort dtBFloat = 118;
        private const ushort dtBDouble = 119;
        private const ushort dtWideMemo = 123;

        /// <summary>
        /// Type descriptor whose attribute list gives each attribute's offset, indicator offset,
        /// size and data type; set only through SetObjectType.
        /// </summary>
        internal TOraType FObjectType;
        /// <summary>
        /// Service context for OCI calls; FOCIEnv is derived from it in SetOCISvcCtx and must
        /// change together with it.
        /// </summary>
        internal IntPtr FSvcCtx;
        internal IntPtr FOCIEnv;
        /// <summary>
        /// Passed to OraCall.OraError in Check and to the OCI string helpers in SetAttribute, so
        /// names and error text use the session's character width.
        /// </summary>
        internal bool FUnicodeEnv;
        /// <summary>
        /// True only when this wrapper created the instance through AllocNewObject, or a caller set
        /// it through NativeInstance; FreeObject calls OCIObjectFree only in that case.
        /// </summary>
        internal bool FNativeInstance;
        /// <summary>
        /// Sparse list of child wrappers, indexed by AttributeNo - 1 for object attributes or by
        /// element index for collection elements; stays null until GetCachedChild first runs.
        /// </summary>
        internal TList FObjects;
        /// <summary>
        /// Set to true by the constructor, so CheckAlloc allocates an instance on first access
        /// instead of raising.
        /// </summary>
        internal bool FAutoCreate;
        /// <summary>
        /// Parent wrapper for a child created by GetChildObject; when set, AllocObject asks the
        /// parent for storage through ChildAlloc instead of creating a new instance.
        /// </summary>
        internal TOraObject FOwner;
        /// <summary>
        /// Error handle for every OCI call; the constructor and SetOCISvcCtx fall back to the
        /// global OraCall.hOCIError handle.
        /// </summary>
        internal IntPtr FOCIError;
        /// <summary>
        /// Address of an unmanaged pointer-sized cell that holds the instance pointer.
        /// OCIObjectGetInd is given this kind of address so it can store its result without a
        /// managed temporary.
        /// </summary>
        protected internal IntPtr FInstancePtr;
        /// <summary>
        /// Same kind of cell for the pointer to the instance's null-indicator structure; its first
        /// Int16 is the whole object's null flag.
        /// </summary>
        protected internal IntPtr FIndicatorPtr;
        /// <summary>
        /// Set by CacheObject; blocks the object-cache calls through CheckNotCached and keeps
        /// FreeObject from freeing the instance.
        /// </summary>
        protected internal bool FCached;
        
        /// <summary>
        /// A zero error handle is replaced by the global one first, because the OCIAttrGet call
        /// below needs a valid handle to report into.
        /// </summary>
        internal void SetOCISvcCtx(IntPtr Value) {
            if ( FOCIError == (IntPtr)System.IntPtr.Zero )
                FOCIError = OraCall.hOCIError;
            // Setting the same context again does nothing. A new context resets the Unicode flag;
            // a zero context leaves FOCIEnv as it was and FUnicodeEnv false.
            if ( Value != FSvcCtx ) {
                FSvcCtx = Value;
                FUnicodeEnv = false;
                if ( FSvcCtx != (IntPtr)System.IntPtr.Zero ) {
                    // OCIAttrGet writes the environment handle through a pointer, so a temporary
                    // unmanaged slot is used. The finally block copies it back into FOCIEnv even
                    // when Check raises.
                    IntPtr EnvPtr = MemUtils.OrdinalToPtr(out FOCIEnv);
                    try {
                        Check(OraCall.OCIAttrGet1(FSvcCtx, OraCall.OCI_HTYPE_SVCCTX, 
                                                  EnvPtr, System.IntPtr.Zero, 
                                                  OraCall.OCI_ATTR_ENV, FOCIError));
                    }
                    finally {
                        MemUtils.PtrToOrdinal(EnvPtr, out FOCIEnv);
                    }
                    // Recomputed for every new context, because string attributes and names are
                    // encoded according to this flag.
                    FUnicodeEnv = OraCall.IsUnicodeEnv(FOCIEnv, FOCIError);
                }
            }
        }

        /// <summary>
        /// A different type means a different memory layout, so the current instance and all child
        /// wrappers are freed first. Passing the same reference does nothing.
        /// </summary>
        internal void SetObjectType(TOraType Value) {
            if ( !System.Object.Equals(Value, FObjectType) ) {
                FreeObject(true);
                base.SetObjectType(Value);
                FObjectType = Value;
                // The object adopts the type's session; a null type keeps the existing context.
                if ( Value != null )
                    OCISvcCtx = Value.FSvcCtx;
            }
        }

        /// <summary>
        /// Frees the current instance first, and that clears the indicator cell. The next
        /// CheckAlloc then finds a zero indicator, and for a top-level object AllocObject fetches
        /// the indicator of the new instance with OCIObjectGetInd.
        /// </summary>
        internal void SetInstance(IntPtr Value) {
            if ( Value != FInstance ) {
                FreeObject(true);
                FInstance = Value;
            }
        }

        /// <summary>
        /// The FInstance property reads and writes through this cell, so the instance pointer is
        /// always the value stored at FInstancePtr.
        /// </summary>
        internal IntPtr GetFInstance() {
            IntPtr result;

            result = System.Runtime.InteropServices.Marshal.ReadIntPtr( FInstancePtr );
            return result;
        }

        internal void SetFInstance( IntPtr Value ) {
            System.Runtime.InteropServices.Marshal.WriteIntPtr( FInstancePtr, Value );
        }

        internal IntPtr GetFIndicator() {
            IntPtr result;

            result = System.Runtime.InteropServices.Marshal.ReadIntPtr( FIndicatorPtr );
            return result;
        }

        internal void SetFIndicator( IntPtr Value ) {
            System.Runtime.InteropServices.Marshal.WriteIntPtr( FIndicatorPtr, Value );
        }

        /// <summary>
        /// Only dtDate attributes are accepted. The OCIDate structure is copied out of the
        /// attribute's storage address. The null indicator is not consulted here; GetAsDateTime
        /// checks nullness before calling this method.
        /// </summary>
        internal OCIDate GetAsOCIDate(string Name) {
            OCIDate result;
            TAttribute Attr;
            IntPtr Value = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;

            Attr = ObjectType.AttributeByName(Name);
            switch ( Attr.DataType ) {
                case dtDate:
                    GetAttribute(Name, ref Value, ref Ind, ref Indicator, false, false);
                    // Value is the in-memory address of the attribute found by GetAttribute; no
                    // allocation takes place on this read path.
                    result = (OCIDate)System.Runtime.InteropServices.Marshal.PtrToStructure( Value, typeof( OCIDate ) );
                    break;
                default:
                    throw new Borland.Delphi.EConvertError("Cannot convert type to OCIDate");
            }
            return result;
        }

        /// <summary>
        /// GetAttribute is called with AutoAlloc and MakeNotNull, so missing collection elements on
        /// the path are appended and every null indicator along the path is cleared before the
        /// structure is written in place.
        /// </summary>
        internal void SetAsOCIDate(string Name, OCIDate Value) {
            TAttribute Attr;
            IntPtr Attribute = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;

            Attr = ObjectType.AttributeByName(Name);
            switch ( Attr.DataType ) {
                case dtDate:
                    GetAttribute(Name, ref Attribute, ref Ind, ref Indicator, true, true);
                    if ( Attribute == (IntPtr)System.IntPtr.Zero )
                        Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 2300);
                    System.Runtime.InteropServices.Marshal.StructureToPtr( Value, Attribute, false );
                    break;
                default:
                    throw new Borland.Delphi.EConvertError("Cannot convert type to OCIDate");
            }
        }

        /// <summary>
        /// Accepts the three numeric codes, because integer, float and large-integer attributes are
        /// all stored as OCINumber unless SubDataType says otherwise.
        /// </summary>
        internal OCINumber GetAsOCINumber(string Name) {
            OCINumber result = new OCINumber();
            TAttribute Attr;
            IntPtr Value = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;

            result.__Initialize__();
            Attr = ObjectType.AttributeByName(Name);
            switch ( Attr.DataType ) {
                case dtInteger:
                case dtFloat:
                case dtLargeint:
                    GetAttribute(Name, ref Value, ref Ind, ref Indicator, false, false);
                    // An OCINumber is a fixed 22-byte buffer, so the bytes are copied raw without
                    // any conversion.
                    System.Runtime.InteropServices.Marshal.Copy( Value, result.OCINumberPart, 0, 22 );
                    break;
                default:
                    throw new Borland.Delphi.EConvertError("Cannot convert type to OCINumber");
            }
            return result;
        }

        /// <summary>
        /// Writes the 22 bytes of Value over the attribute's storage after GetAttribute has
        /// allocated the path and marked it not-null.
        /// </summary>
        internal void SetAsOCINumber(string Name, [In] OCINumber Value) {
            TAttribute Attr;
            IntPtr Attribute = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;

            Attr = ObjectType.AttributeByName(Name);
            switch ( Attr.DataType ) {
                case dtInteger:
                case dtFloat:
                case dtLargeint:
                    GetAttribute(Name, ref Attribute, ref Ind, ref Indicator, true, true);
                    if ( Attribute == (IntPtr)System.IntPtr.Zero )
                        Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 2347);
                    System.Runtime.InteropServices.Marshal.Copy( Value.OCINumberPart, 0, Attribute, 22 );
                    break;
                default:
                    throw new Borland.Delphi.EConvertError("Cannot convert type to OCINumber");
            }
        }

        /// <summary>
        /// Returns the OCIString handle stored in the attribute slot, not text; callers read the
        /// text with OraCall.OCIStringPtr and FOCIEnv.
        /// </summary>
        internal IntPtr GetAsOCIString(string Name) {
            IntPtr result;
            TAttribute Attr;
            IntPtr Value = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;

            Attr = ObjectType.AttributeByName(Name);
            switch ( Attr.DataType ) {
                case dtString:
                case dtWideString:
                    GetAttribute(Name, ref Value, ref Ind, ref Indicator, false, false);
                    // A string attribute's storage holds a pointer to an OCIString, so one pointer
                    // read yields the handle.
                    result = System.Runtime.InteropServices.Marshal.ReadIntPtr( Value );
                    break;
                default:
                    throw new Borland.Delphi.EConvertError("Cannot convert type to OCIString");
            }
            return result;
        }

        /// <summary>
        /// Copies the contents of an existing OCIString handle into the attribute.
        /// </summary>
        internal void SetAsOCIString(string Name, IntPtr Value) {
            TAttribute Attr;
            IntPtr Attribute = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;

            Attr = ObjectType.AttributeByName(Name);
            switch ( Attr.DataType ) {
                case dtString:
                case dtWideString:
                    GetAttribute(Name, ref Attribute, ref Ind, ref Indicator, true, true);
                    // Attribute is the address of the slot that holds the OCIString pointer. That
                    // is the form OCIStringAssign takes for its target, so it can allocate or
                    // resize the string there.
                    Check(OraCall.OCIStringAssign(FOCIEnv, FOCIError, 
                                                  Value, Attribute));
                    break;
                default:
                    throw new Borland.Delphi.EConvertError("Cannot convert type to OCIString");
            }
        }

        /// <summary>
        /// A null attribute yields 0. Otherwise the date part and the time of day are encoded
        /// separately and then combined into one TDateTime.
        /// </summary>
        internal TDateTime GetAsDateTime(string Name) {
            TDateTime result;

            if ( !this[Name] ) {
                OCIDate Date = get_AttrAsOCIDate(Name);
                result = SysUtils.EncodeDate( (ushort)Date.OCIDateYYYY, (ushort)Date.OCIDateMM, (ushort)Date.OCIDateDD );
                TDateTime Time = SysUtils.EncodeTime( (ushort)Date.OCIDateTime.OCITimeHH, (ushort)Date.OCIDateTime.OCITimeMI, (ushort)Date.OCIDateTime.OCITimeSS, (ushort)0 );
                // TDateTime keeps the time of day as a positive fraction even for dates before its
                // zero day, so for negative day numbers the fraction is subtracted. Example:
                // 1899-12-29 06:00 encodes to date -1 and time 0.25, giving -1.25.
                if ( result < (TDateTime)0 )
                    result = (TDateTime)(result - Time);
                else
                    result = (TDateTime)(result + Time);
            } else
                result = (TDateTime)0;
            return result;
        }

        /// <summary>
        /// Milliseconds are decoded and then dropped, because OCIDate stores whole seconds only.
        /// </summary>
        internal void SetAsDateTime(string Name, TDateTime Value) {
            ushort Year = 0, Month = 0, Day = 0;
            ushort Hour = 0, Minute = 0, Second = 0, MSec = 0;

            SysUtils.DecodeDate(Value, ref Year, ref Month, ref Day);
            SysUtils.DecodeTime(Value, ref Hour, ref Minute, ref Second, ref MSec);
            OCIDate Date = new OCIDate();
            // The year is narrowed to Int16 and the other fields to Byte, matching the OCIDate
            // layout.
            Date.OCIDateYYYY = (System.Int16)Year;
            Date.OCIDateMM = (System.Byte)Month;
            Date.OCIDateDD = (System.Byte)Day;
            Date.OCIDateTime.OCITimeHH = (System.Byte)Hour;
            Date.OCIDateTime.OCITimeMI = (System.Byte)Minute;
            Date.OCIDateTime.OCITimeSS = (System.Byte)Second;
            set_AttrAsOCIDate(Name, Date);
        }

        /// <summary>
        /// Returns 0 for a null attribute. Otherwise SubDataType chooses how the stored bytes are
        /// read. A non-numeric attribute raises EConvertError; its message names OCINumber.
        /// </summary>
        internal double GetAsFloat(string Name) {
            double result = 0;
            TAttribute Attr;
            IntPtr Value = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;
            byte[] f;

            if ( !this[Name] ) {
                Attr = ObjectType.AttributeByName(Name);
                switch ( Attr.DataType ) {
                    case dtInteger:
                    case dtFloat:
                    case dtLargeint:
                        GetAttribute(Name, ref Value, ref Ind, ref Indicator, false, false);
                        // dtBFloat reads 4 raw bytes as a float and widens it to double; dtBDouble
                        // reads 8 bytes as the double's bit pattern.
                        switch ( Attr.SubDataType ) {
                            case dtBFloat:
                                f = new byte[ 4 ];
                                System.Runtime.InteropServices.Marshal.Copy( Value, f, 0, 4 );
                                result = System.BitConverter.ToSingle( f, 0 );
                                break;
                            case dtBDouble:
                                result = System.BitConverter.Int64BitsToDouble( System.Runtime.InteropServices.Marshal.ReadInt64( Value ) );
                                break;
                            default:
                                // Plain NUMBER storage is converted by OCI into an 8-byte double.
                                Check(OraCall.OCINumberToReal(FOCIError, Value, 
                                                              8, ref result));
                                break;
                        }
                        break;
                    default:
                        throw new Borland.Delphi.EConvertError("Cannot convert type to OCINumber");
                }
            } else
                result = 0;
            return result;
        }

        /// <summary>
        /// Storage is chosen by SubDataType as in GetAsFloat. The path is created and marked
        /// not-null before writing.
        /// </summary>
        internal void SetAsFloat(string Name, double Value) {
            TAttribute Attr;
            IntPtr Attribute = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;
            byte[] bytes;

            Attr = ObjectType.AttributeByName(Name);
            switch ( Attr.DataType ) {
                case dtInteger:
                case dtFloat:
                case dtLargeint:
                    GetAttribute(Name, ref Attribute, ref Ind, ref Indicator, true, true);
                    if ( Attribute == (IntPtr)System.IntPtr.Zero )
                        Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 2490);
                    switch ( Attr.SubDataType ) {
                        case dtBFloat:
                            float floatResult;
                            floatResult = (float)Value;
                            // Narrowing to float turns values beyond its range into infinity, for
                            // example 1e39. Such values, and NaN, raise OverflowException instead
                            // of being stored.
                            if ( float.IsInfinity( floatResult ) || float.IsNaN( floatResult ) )
                                throw new System.OverflowException();
                            bytes = System.BitConverter.GetBytes( floatResult );
                            System.Runtime.InteropServices.Marshal.Copy( bytes, 0, Attribute, 4 );
                            break;
                        case dtBDouble:
                            System.Runtime.InteropServices.Marshal.WriteInt64( Attribute, System.BitConverter.DoubleToInt64Bits( Value ) );
                            break;
                        // Any other subtype is converted to an OCINumber by OCI from an 8-byte
                        // double.
                        default:
                            Check(OraCall.OCINumberFromReal(FOCIError, ref Value, 
                                                            8, Attribute));
                            break;
                    }
                    break;
                default:
                    throw new Borland.Delphi.EConvertError("Cannot convert type to OCINumber");
            }
        }

        /// <summary>
        /// Like GetAsFloat, but binary float and double values are rounded to the nearest integer
        /// and NUMBER storage is read as a 4-byte signed integer. A null attribute gives 0.
        /// </summary>
        internal int GetAsInteger(string Name) {
            int result;
            TAttribute Attr;
            IntPtr Value = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            long i = 0;
            short Ind = 0;
            byte[] f;

            if ( !this[Name] ) {
                Attr = ObjectType.AttributeByName(Name);
                switch ( Attr.DataType ) {
                    case dtInteger:
                    case dtFloat:
                    case dtLargeint:
                        GetAttribute(Name, ref Value, ref Ind, ref Indicator, false, false);
                        switch ( Attr.SubDataType ) {
                            case dtBFloat:
                                f = new byte[ 4 ];
                                System.Runtime.InteropServices.Marshal.Copy( Value, f, 0, 4 );
                                // Rounding goes through the runtime's Round to a 64-bit value and
                                // is then narrowed to int.
                                result = (int)Borland.Delphi.Units.System.Round( System.BitConverter.ToSingle( f, 0 ) );
                                break;
                            case dtBDouble:
                                result = (int)Borland.Delphi.Units.System.Round( System.BitConverter.Int64BitsToDouble( System.Runtime.InteropServices.Marshal.ReadInt64( Value ) ) );
                                break;
                            default:
                                // OCI writes a 4-byte signed result into the long i, which is then
                                // narrowed to int.
                                Check(OraCall.OCINumberToInt(FOCIError, Value, 
                                                             4, OraCall.OCI_NUMBER_SIGNED, ref i));
                                result = (int)i;
                                break;
                        }
                        break;
                    default:
                        throw new Borland.Delphi.EConvertError("Cannot convert type to OCINumber");
                }
            } else
                result = 0;
            return result;
        }

        /// <summary>
        /// For BFLOAT storage the int passes through double into float. Integers beyond 2^24 in
        /// magnitude become the nearest float; for example 16777217 is stored as 16777216.
        /// </summary>
        internal void SetAsInteger(string Name, int Value) {
            TAttribute Attr;
            IntPtr Attribute = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;
            double dblResult;
            float floatResult;
            long i;
            byte[] bytes;

            Attr = ObjectType.AttributeByName(Name);
            switch ( Attr.DataType ) {
                case dtInteger:
                case dtFloat:
                case dtLargeint:
                    GetAttribute(Name, ref Attribute, ref Ind, ref Indicator, true, true);
                    if ( Attribute == (IntPtr)System.IntPtr.Zero )
                        Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 2567);
                    switch ( Attr.SubDataType ) {
                        case dtBFloat:
                            dblResult = (double)Value;
                            floatResult = (float)dblResult;
                            if ( float.IsInfinity( floatResult ) )
                                throw new System.OverflowException();
                            bytes = System.BitConverter.GetBytes( floatResult );
                            System.Runtime.InteropServices.Marshal.Copy( bytes, 0, Attribute, 4 );
                            break;
                        case dtBDouble:
                            System.Runtime.InteropServices.Marshal.WriteInt64( Attribute, System.BitConverter.DoubleToInt64Bits( (double)Value ) );
                            break;
                        default:
                            // Widened to long because the OCINumberFromInt wrapper takes a
                            // reference to a long; only 4 bytes are declared as the source length.
                            i = Value;
                            Check(OraCall.OCINumberFromInt(FOCIError, ref i, 4, 
                                                           OraCall.OCI_NUMBER_SIGNED, Attribute));
                            break;
                    }
                    break;
                default:
                    throw new Borland.Delphi.EConvertError("Cannot convert type to OCINumber");
            }
        }

        /// <summary>
        /// Same flow as GetAsInteger, but the result stays 64-bit and NUMBER storage is read with
        /// an 8-byte length.
        /// </summary>
        internal long GetAsLargeInt(string Name) {
            long result;
            TAttribute Attr;
            IntPtr Value = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            long i = 0;
            short Ind = 0;
            byte[] f;

            if ( !this[Name] ) {
                Attr = ObjectType.AttributeByName(Name);
                switch ( Attr.DataType ) {
                    case dtInteger:
                    case dtFloat:
                    case dtLargeint:
                        GetAttribute(Name, ref Value, ref Ind, ref Indicator, false, false);
                        switch ( Attr.SubDataType ) {
                            case dtBFloat:
                                f = new byte[ 4 ];
                                System.Runtime.InteropServices.Marshal.Copy( Value, f, 0, 4 );
                                result = Borland.Delphi.Units.System.Round( System.BitConverter.ToSingle( f, 0 ) );
                                break;
                            case dtBDouble:
                                result = Borland.Delphi.Units.System.Round( System.BitConverter.Int64BitsToDouble( System.Runtime.InteropServices.Marshal.ReadInt64( Value ) ) );
                                break;
                            default:
                                // An 8-byte signed conversion, so values outside the int range are
                                // kept.
                                Check(OraCall.OCINumberToInt(FOCIError, Value, 
                                                             8, OraCall.OCI_NUMBER_SIGNED, ref i));
                                result = i;
                                break;
                        }
                        break;
                    default:
                        throw new Borland.Delphi.EConvertError("Cannot convert type to OCINumber");
                }
            } else
                result = 0;
            return result;
        }

        /// <summary>
        /// Mirrors SetAsInteger with 64-bit input; Value itself is passed by reference to
        /// OCINumberFromInt with an 8-byte length.
        /// </summary>
        internal void SetAsLargeInt(string Name, long Value) {
            TAttribute Attr;
            IntPtr Attribute = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;
            float floatResult;
            byte[] bytes;

            Attr = ObjectType.AttributeByName(Name);
            switch ( Attr.DataType ) {
                case dtInteger:
                case dtFloat:
                case dtLargeint:
                    GetAttribute(Name, ref Attribute, ref Ind, ref Indicator, true, true);
                    if ( Attribute == (IntPtr)System.IntPtr.Zero )
                        Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 2645);
                    switch ( Attr.SubDataType ) {
                        case dtBFloat:
                            // The long goes through double into float; large values lose low-order
                            // digits.
                            floatResult = (float)(double)Value;
                            if ( float.IsInfinity( floatResult ) )
                                throw new System.OverflowException();
                            bytes = System.BitConverter.GetBytes( floatResult );
                            System.Runtime.InteropServices.Marshal.Copy( bytes, 0, Attribute, 4 );
                            break;
                        case dtBDouble:
                            System.Runtime.InteropServices.Marshal.WriteInt64( Attribute, System.BitConverter.DoubleToInt64Bits( (double)Value ) );
                            break;
                        default:
                            Check(OraCall.OCINumberFromInt(FOCIError, ref Value, 8, 
                                                           OraCall.OCI_NUMBER_SIGNED, Attribute));
                            break;
                    }
                    break;
                default:
                    throw new Borland.Delphi.EConvertError("Cannot convert type to OCINumber");
            }
        }

        /// <summary>
        /// String access always goes through the wide-string path, whatever the attribute's
        /// character type.
        /// </summary>
        internal string GetAsString(string Name) {
            string result;

            result = get_AttrAsWideString(Name);
            return result;
        }

        internal void SetAsString(string Name, [In] string Value) {
            set_AttrAsWideString(Name, Value);
        }

        /// <summary>
        /// A null attribute returns an AnsiString whose Data is null. Character attributes are read
        /// as ANSI bytes and wide ones as UTF-16. Any other type leaves the freshly created result
        /// unchanged.
        /// </summary>
        internal Borland.Delphi.AnsiString GetAsAnsiString(string Name) {
            Borland.Delphi.AnsiString result = new Borland.Delphi.AnsiString();
            TAttribute Attr;
            IntPtr oraString;

            // The OCIString handle is fetched before the type switch, so a non-string attribute
            // raises EConvertError from GetAsOCIString and never reaches the default case.
            if ( !this[Name] ) {
                oraString = get_AttrAsOCIString(Name);
                Attr = ObjectType.AttributeByName(Name);
                switch ( Attr.DataType ) {
                    case dtString:
                        result.Data = Borland.Delphi.Units.System.ToAnsiText( Marshal.PtrToStringAnsi(OraCall.OCIStringPtr(FOCIEnv, oraString)) );
                        break;
                    case dtWideString:
                        result.Data = Borland.Delphi.Units.System.ToAnsiText( Marshal.PtrToStringUni(OraCall.OCIStringPtr(FOCIEnv, oraString)) );
                        break;
                    default:
                        break;
                }
            }
            else
                result.Data = null;
            return result;
        }

        /// <summary>
        /// An ANSI value goes into a dtString attribute through a temporary unmanaged copy. A
        /// dtWideString attribute is converted and handed to the wide setter.
        /// </summary>
        internal void SetAsAnsiString(string Name, [In] Borland.Delphi.AnsiString Value) {
            TAttribute Attr;
            IntPtr tmpOCIStr, Attribute = System.IntPtr.Zero;
            short Ind = 0;
            int st;
            IntPtr Indicator = System.IntPtr.Zero;

            Attr = ObjectType.AttributeByName(Name);
            switch ( Attr.DataType ) {
                case dtString:
                    GetAttribute(Name, ref Attribute, ref Ind, ref Indicator, true, true);
                    if ( Attribute == (IntPtr)System.IntPtr.Zero )
                        Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 2726);
                    // The temporary copy must stay alive until OCIStringAssignText has copied it.
                    tmpOCIStr = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.FromAnsiText( Value.Data ));
                    // The OCIString is resized to length + 1 and then assigned exactly length
                    // bytes. Example: "abc" resizes to 4 and assigns 3. The assign step runs only
                    // if the resize succeeded.
                    st = OraCall.OCIStringResize(FOCIEnv, FOCIError, (uint)(((Value.Data != null) ? Value.Data.Length : 0) + 1), Attribute);
                    if ( st == OraCall.OCI_SUCCESS )
                        st = OraCall.OCIStringAssignText(FOCIEnv, FOCIError, 
                                                         tmpOCIStr, (uint)((Value.Data != null) ? Value.Data.Length : 0), Attribute);
                    // Freed before Check, so the temporary is released even when one of the OCI
                    // calls failed.
                    MemUtils.FreeString(tmpOCIStr);
                    Check(st);
                    break;
                case dtWideString:
                    set_AttrAsWideString(Name, Borland.Delphi.Units.System.FromAnsiText( Value.Data ));
                    break;
                default:
                    throw new Borland.Delphi.EConvertError("Cannot convert type to OCIString");
            }
        }

        /// <summary>
        /// A null attribute returns an empty string, unlike GetAsAnsiString, which returns null
        /// Data. A non-string type still fails in GetAsOCIString with EConvertError.
        /// </summary>
        internal string GetAsWideString(string Name) {
            string result = null;
            TAttribute Attr;
            IntPtr oraString;

            if ( !this[Name] ) {
                oraString = get_AttrAsOCIString(Name);
                Attr = ObjectType.AttributeByName(Name);
                switch ( Attr.DataType ) {
                    case dtString:
                        result = System.Runtime.InteropServices.Marshal.PtrToStringAnsi( OraCall.OCIStringPtr(FOCIEnv, oraString) );
                        break;
                    case dtWideString:
                        result = System.Runtime.InteropServices.Marshal.PtrToStringUni( OraCall.OCIStringPtr(FOCIEnv, oraString) );
                        break;
                    default:
                        break;
                }
            }
            else
                result = "";
            return result;
        }

        /// <summary>
        /// A dtString attribute is routed through SetAsAnsiString. A dtWideString attribute
        /// receives the UTF-16 text directly.
        /// </summary>
        internal void SetAsWideString(string Name, [In] string Value) {
            TAttribute Attr;
            IntPtr Attribute = System.IntPtr.Zero, oraString;
            short Ind = 0;
            int st;
            IntPtr Indicator = System.IntPtr.Zero;
            Borland.Delphi.AnsiString AnsiValue;

            Attr = ObjectType.AttributeByName(Name);
            switch ( Attr.DataType ) {
                case dtString:
                    AnsiValue = new Borland.Delphi.AnsiString();
                    AnsiValue.Data = Borland.Delphi.Units.System.ToAnsiText( Value );
                    set_AttrAsAnsiString(Name, AnsiValue);
                    break;
                case dtWideString:
                    GetAttribute(Name, ref Attribute, ref Ind, ref Indicator, true, true);
                    if ( Attribute == (IntPtr)System.IntPtr.Zero )
                        Borland.Delphi.Units.System.AssertFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 2774);
                    // OCIStringAssignText is given a byte length of two bytes per character, so
                    // "abc" is 6 bytes. The unmanaged copy is freed before Check, as in
                    // SetAsAnsiString.
                    oraString = Marshal.StringToHGlobalUni(Value);
                    st = OraCall.OCIStringAssignText(FOCIEnv, FOCIError, 
                                                     oraString, (uint)(((Value != null) ? Value.Length : 0)*2), Attribute);
                    MemUtils.FreeString(oraString);
                    Check(st);
                    break;
                default:
                    throw new Borland.Delphi.EConvertError("Cannot convert type to OCIString");
            }
        }

        /// <summary>
        /// Resolves a child wrapper by path. The text before the first dot is resolved on this
        /// object with GetAsObject and the rest on that child, so "ADDR.CITY" becomes
        /// GetAsObject("ADDR").GetComplexAttribute("CITY").
        /// </summary>
        internal TSharedObject GetComplexAttribute([In] string Name) {
            TSharedObject result;
            TAttribute Attr;
            int i, n, Index;

            // Pos and Copy are 1-based and Pos returns 0 when the text is absent. That is why i >
            // 0 means a dot was found and the tail starts at i + 1.
            i = Borland.Delphi.Units.System.Pos(".", Name);
            if ( i > 0 )
                result = GetAsObject(Borland.Delphi.Units.System.Copy(Name, 1, (i - 1))).GetComplexAttribute(Borland.Delphi.Units.System.Copy(Name, (i + 1), (((Name != null) ? Name.Length : 0) - i)));
            else {
                // Without a dot, the instance is made to exist first (allocating if AutoCreate is
                // set), because the child wrapper reads attribute storage.
                CheckAlloc(true);
                Attr = ObjectType.AttributeByName(Name);
                Index = -1;
                // A name starting with "[" selects a collection element. For "[3]" the closing
                // bracket is at 3, and Copy(Name, 2, 1) gives the index 3. A missing "]" raises an
                // error.
                n = Borland.Delphi.Units.System.Pos("[", Name);
                if ( n == 1 ) {
                    i = Borland.Delphi.Units.System.Pos("]", Name);
                    if ( i > 0 )
                        Index = SysUtils.StrToInt( Borland.Delphi.Units.System.Copy( Name, 2, i - 2 ) );
                    else
                        OraError.RaiseError( "Invalid attribute name" );
                }
                result = GetChildObject(Attr, Index);
            }
            return result;
        }

        /// <summary>
        /// Each typed accessor below raises EConvertError when the child is of another kind, or
        /// when GetChildObject returns null for a scalar attribute.
        /// </summary>
        internal TOraObject GetAsObject(string Name) {
            TOraObject result;
            TSharedObject Obj;

            Obj = GetComplexAttribute(Name);
            if ( Obj is TOraObject )
                result = Obj as TOraObject;
            else
                throw new Borland.Delphi.EConvertError("Cannot convert type to Object");
            return result;
        }

        internal TOraArray GetAsArray(string Name) {
            TOraArray result;
            TSharedObject Obj;

            Obj = GetComplexAttribute(Name);
            if ( Obj is TOraArray )
                result = Obj as TOraArray;
            else
                throw new Borland.Delphi.EConvertError("Cannot convert type to Array");
            return result;
        }

        internal TOraLob GetAsLob(string Name) {
            TOraLob result;
            TSharedObject Obj;

            Obj = GetComplexAttribute(Name);
            if ( Obj is TOraLob )
                result = Obj as TOraLob;
            else
                throw new Borland.Delphi.EConvertError("Cannot convert type to Lob");
            return result;
        }

        internal TOraTimeStamp GetAsOraTimeStamp(string Name) {
            TOraTimeStamp result;
            TSharedObject Obj;

            Obj = GetComplexAttribute(Name);
            if ( Obj is TOraTimeStamp )
                result = Obj as TOraTimeStamp;
            else
                throw new Borland.Delphi.EConvertError("Cannot convert type to TimeStamp");
            return result;
        }

        internal TOraInterval GetAsOraInterval(string Name) {
            TOraInterval result;
            TSharedObject Obj;

            Obj = GetComplexAttribute(Name);
            if ( Obj is TOraInterval )
                result = Obj as TOraInterval;
            else
                throw new Borland.Delphi.EConvertError("Cannot convert type to Interval");
            return result;
        }

        /// <summary>
        /// Raises an exception that corresponds to the OCI error code (if Status is not OCI_SUCCESS)
        /// </summary>
        /// <param name="Status">OCI error code</param>
        /// <remarks>See also OraError RaiseError method which is the straightforward way to raise your application exceptions.</remarks>
        protected internal void Check(int Status) {
            // Any status other than OCI_SUCCESS is turned into an exception by OraCall.OraError,
            // using the error handle and the Unicode flag of this object.
            if ( Status != OraCall.OCI_SUCCESS )
                OraCall.OraError(Status, FUnicodeEnv, FOCIError);
        }

        /// <summary>
        /// Raises when no type is set, because allocation needs the type descriptor.
        /// </summary>
        protected internal virtual void CheckType() {
            if ( FObjectType == null )
                OraError.RaiseError(Borland.Delphi.Units.System.LoadResString(typeof( Devart.Odac.Units.OraConsts ), "Devart.Odac.OraConsts:SNoObjectType"));
        }

        protected internal void CheckSession() {
            if ( FSvcCtx == (IntPtr)System.IntPtr.Zero )
                OraError.RaiseError(Borland.Delphi.Units.System.LoadResString(typeof( Devart.Odac.Units.OraConsts ), "Devart.Odac.OraConsts:SNoOCISvcCtx"));
        }

        /// <summary>
        /// Runs when either the instance or the indicator is missing. With AutoCreate set,
        /// AllocObject fills them in. It raises only if the instance is still zero; a missing
        /// indicator alone is tolerated.
        /// </summary>
        protected internal void CheckAlloc( [DefaultParameterValue(true)] bool RaiseException ) {
            if ( FInstance == (IntPtr)System.IntPtr.Zero || FIndicator == (IntPtr)System.IntPtr.Zero ) {
                if ( FAutoCreate )
                    AllocObject();
                if ( (RaiseException) && FInstance == (IntPtr)System.IntPtr.Zero )
                    OraError.RaiseError( Borland.Delphi.Units.System.LoadResString(typeof( Devart.Odac.Units.OraConsts ), "Devart.Odac.OraConsts:SObjectNotAllocated") );
            }
        }

        /// <summary>
        /// Guards the object-cache operations once CacheObject has been called.
        /// </summary>
        protected internal void CheckNotCached() {
            if ( FCached )
                OraError.RaiseError(Borland.Delphi.Units.System.LoadResString(typeof( Devart.Odac.Units.OraConsts ), "Devart.Odac.OraConsts:SObjectIsCached"));
        }

        /// <summary>
        /// Creates a new value instance in the object cache for the session's duration.
        /// </summary>
        protected internal void AllocNewObject() {
            ushort tc;
            IntPtr tmpPtr = System.IntPtr.Zero;

            // Object types pass their own type code; every collection uses the named-collection
            // code.
            if ( FObjectType.DataType == dtObject )
                tc = (ushort)FObjectType.FTypeCode;
            else
                tc = OraCall.OCI_TYPECODE_NAMEDCOLLECTION;
            // The null table argument and the value flag of 1 request a standalone value instance.
            // The indicator is not fetched here; AllocObject does that afterwards.
            Check(OraCall.OCIObjectNew(FOCIEnv, FOCIError, FSvcCtx, 
                                       tc, FObjectType.hType, (IntPtr)System.IntPtr.Zero, OraCall.OCI_DURATION_SESSION, 1, 
                                       ref tmpPtr));
            FInstance = tmpPtr;
            // Marks the instance as created here, so FreeObject releases it with OCIObjectFree.
            FNativeInstance = true;
        }

        /// <summary>
        /// Frees every cached child wrapper, removing them from the front, and then drops the list
        /// itself. The next GetCachedChild starts a new list.
        /// </summary>
        protected internal void FreeObjects() {
            if ( FObjects != null ) {
                while ( FObjects.Count > 0 ) {
                    (FObjects.get_Items(0) as TSharedObject).Free();
                    FObjects.Delete(0);
                }
                FObjects.Free();
                FObjects = null;
            }
        }

        /// <summary>
        /// Returns an unmanaged buffer of Attr.Size bytes holding the attribute in flat form.
        /// IsBlank reports the null state. NativeBuffer is always false, and the caller owns the
        /// buffer on success.
        /// </summary>
        protected internal override void GetAttributeValue([In] string Name, out IntPtr AttrBuf, out bool IsBlank, out bool NativeBuffer) {
            int n;
            TAttribute Attr;
            IntPtr OCIStr;
            IntPtr Buffer;

            IsBlank = this[Name];
            Attr = ObjectType.AttributeByName(Name);
            // A blank attribute returns no buffer unless it is an object, reference, collection,
            // LOB, file or wide memo. Those kinds still get a wrapper handle. Example: a blank
            // dtTimeStamp (109) lies outside both ranges and is not 123, so it returns zero.
            if ( IsBlank && (Attr.DataType < dtObject || Attr.DataType > dtTable && (Attr.DataType < dtBlob || Attr.DataType > dtCFile && Attr.DataType != dtWideMemo)) ) {
                AttrBuf = (IntPtr)System.IntPtr.Zero;
                NativeBuffer = false;
                return ;
            }
            // Allocated before the switch; the catch below frees it if any conversion raises.
            AttrBuf = Marshal.AllocHGlobal(Attr.Size);
            NativeBuffer = false;
            try {
                switch ( Attr.DataType ) {
                    // At most Attr.Length bytes are copied, then a zero byte is written at offset
                    // n. A string without a text buffer yields an empty C string.
                    case dtString:
                        OCIStr = get_AttrAsOCIString(Name);
                        n = (int)OraCall.OCIStringSize(FOCIEnv, OCIStr);
                        Buffer = OraCall.OCIStringPtr(FOCIEnv, OCIStr);
                        if ( Buffer != (IntPtr)System.IntPtr.Zero ) {
                            if ( n > Attr.Length )
                                n = Attr.Length;
                            MemUtils.CopyBuffer(Buffer, AttrBuf, n);
                            System.Runtime.InteropServices.Marshal.WriteByte( AttrBuf, n, (byte)0 );
                        } else
                            System.Runtime.InteropServices.Marshal.WriteByte( AttrBuf, (byte)0 );
                        break;
                    // Attr.Length is counted in characters, so the limit is doubled to bytes and
                    // the terminator is a zero Int16.
                    case dtWideString:
                        OCIStr = get_AttrAsOCIString(Name);
                        n = (int)OraCall.OCIStringSize(FOCIEnv, OCIStr);
                        Buffer = OraCall.OCIStringPtr(FOCIEnv, OCIStr);
                        if ( Buffer != (IntPtr)System.IntPtr.Zero ) {
                            if ( n > (Attr.Length*sizeof(System.Char)) )
                                n = (Attr.Length*sizeof(System.Char));
                            MemUtils.CopyBuffer(Buffer, AttrBuf, n);
                            System.Runtime.InteropServices.Marshal.WriteInt16( AttrBuf, n, (short)0 );
                        } else
                            System.Runtime.InteropServices.Marshal.WriteInt16( AttrBuf, (short)0 );
                        break;
                    case dtInteger:
                        System.Runtime.InteropServices.Marshal.WriteInt32( AttrBuf, get_AttrAsInteger(Name) );
                        break;
                    case dtLargeint:
                        System.Runtime.InteropServices.Marshal.WriteInt64( AttrBuf, get_AttrAsLargeInt(Name) );
                        break;
                    case dtFloat:
                        System.Runtime.InteropServices.Marshal.WriteInt64( AttrBuf, System.BitConverter.DoubleToInt64Bits( get_AttrAsFloat(Name) ) );
                        break;
                    // Dates and floats are stored as the 8-byte bit pattern of a double; a date is
                    // its TDateTime value.
                    case dtDate:
                        System.Runtime.InteropServices.Marshal.WriteInt64( AttrBuf, System.BitConverter.DoubleToInt64Bits( (System.Double)get_AttrAsDateTime(Name) ) );
                        break;
                    // Complex kinds store a GCHandle of the child wrapper rather than data, so the
                    // receiver can recover the managed object from the buffer.
                    case dtObject:
                    case dtReference:
                    case dtArray:
                    case dtTable:
                        System.Runtime.InteropServices.Marshal.WriteIntPtr( AttrBuf, get_AttrAsObject(Name).GCHandle );
                        break;
                    // LOB, file and wide-memo attributes also store their TOraLob wrapper's
                    // handle.
                    case dtBlob:
                    case dtClob:
                    case dtBFile:
                    case dtCFile:
                    case dtWideMemo:
                        System.Runtime.InteropServices.Marshal.WriteIntPtr( AttrBuf, get_AttrAsLob(Name).GCHandle );
                        break;
                    // Timestamps and intervals go through their own wrapper getters; a null one
                    // never reaches here because of the blank test above.
                    case dtTimeStamp:
                    case dtTimeStampTZ:
                    case dtTimeStampLTZ:
                        System.Runtime.InteropServices.Marshal.WriteIntPtr( AttrBuf, GetAsOraTimeStamp(Name).GCHandle );
                        break;
                    case dtIntervalYM:
                    case dtIntervalDS:
                        System.Runtime.InteropServices.Marshal.WriteIntPtr( AttrBuf, GetAsOraInterval(Name).GCHandle );
                        break;
                    default:
                        Borland.Delphi.Units.System.AssertFailed(Borland.Delphi.Units.System.LoadResString(typeof( Devart.Dac.Units.DAConsts ), "Devart.Dac.DAConsts:SUnknownDataType"), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 2153);
                        break;
                }
            }
            catch ( System.Exception E ) {
                // A non-Exception throw object arrives wrapped in RuntimeWrappedException; the
                // inner object is unwrapped before being recorded as LastError.
                System.Object ExceptionObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : (System.Object)E;
                Borland.Delphi.Units.System.LastError = ExceptionObject;
                // The buffer is released before rethrowing, so a failed call hands nothing back to
                // the caller.
                Marshal.FreeHGlobal(AttrBuf);
                throw ;
            }
        }

        /// <summary>
        /// Stores a flat buffer into the attribute. A zero Source means "set null", though LOB and
        /// file attributes decide nullness from their wrapper's content.
        /// </summary>
        protected internal override void SetAttributeValue([In] string Name, IntPtr Source) {
            TAttribute Attr;
            TOraFile LobFile;
            Borland.Delphi.AnsiString AnsiValue;

            Attr = ObjectType.AttributeByName(Name);
            // A LOB counts as null only when its wrapper holds 0 bytes.
            if ( Source == (IntPtr)System.IntPtr.Zero ) {
                switch ( Attr.DataType ) {
                    case dtBlob:
                    case dtClob:
                    case dtWideMemo:
                        this[Name] = (get_AttrAsLob(Name).Size == 0);
                        break;
                    // A file attribute is null only when both its directory and file name are
                    // empty.
                    case dtBFile:
                    case dtCFile:
                        LobFile = get_AttrAsLob(Name) as TOraFile;
                        this[Name] = string.IsNullOrEmpty(LobFile.FileDir) && string.IsNullOrEmpty(LobFile.FileName);
                        break;
                    default:
                        this[Name] = true;
                        break;
                }
            } else
                switch ( Attr.DataType ) {
                    // The buffer is read as a null-terminated ANSI string and stored through the
                    // ANSI setter.
                    case dtString:
                        AnsiValue = new Borland.Delphi.AnsiString();
                        AnsiValue.Data = Borland.Delphi.Units.System.ToAnsiText( System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Source) );
                        set_AttrAsAnsiString(Name, AnsiValue);
                        break;
                    case dtWideString:
                        set_AttrAsWideString(Name, System.Runtime.InteropServices.Marshal.PtrToStringUni( Source ));
                        break;
                    case dtInteger:
                        set_AttrAsInteger(Name, System.Runtime.InteropServices.Marshal.ReadInt32( Source ));
                        break;
                    case dtLargeint:
                        set_AttrAsLargeInt(Name, System.Runtime.InteropServices.Marshal.ReadInt64( Source ));
                        break;
                    case dtFloat:
                        set_AttrAsFloat(Name, System.BitConverter.Int64BitsToDouble( System.Runtime.InteropServices.Marshal.ReadInt64( Source ) ));
                        break;
                    // The incoming 8 bytes are read as a double, rounded, and treated as a
                    // millisecond count. That count becomes a timestamp and then a TDateTime
                    // before being written as an OCIDate.
                    case dtDate:
                        set_AttrAsDateTime(Name, MemUtils.TimeStampToDateTime( SysUtils.MSecsToTimeStamp(Borland.Delphi.Units.System.Round(System.BitConverter.Int64BitsToDouble(System.Runtime.InteropServices.Marshal.ReadInt64(Source)))) ));
                        break;
                    // LOB content is already held by the child wrapper, so nothing is copied from
                    // the buffer.
                    case dtBlob:
                    case dtClob:
                    case dtWideMemo:
                        break;
                    // A file's nullness follows whether its wrapper reports a size of 0.
                    case dtBFile:
                    case dtCFile:
                        this[Name] = (get_AttrAsLob(Name).Size == 0);
                        break;
                    // Objects, references, collections, timestamps and intervals are not accepted
                    // from a buffer and raise an unknown data type error.
                    default:
                        OraError.RaiseError(Borland.Delphi.Units.System.LoadResString(typeof( Devart.Dac.Units.DAConsts ), "Devart.Dac.DAConsts:SUnknownDataType"));
                        break;
                }
        }

        /// <summary>
        /// Walks to the attribute without allocating.
        /// </summary>
        protected internal override bool GetAttrIsNull([In] string Name) {
            bool result;
            IntPtr Value = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;

            GetAttribute(Name, ref Value, ref Ind, ref Indicator, false, false);
            // Any non-zero indicator counts as null. GetAttribute also reports -1 when a parent on
            // the path is null or a collection element does not exist.
            result = Ind != 0;
            return result;
        }

        /// <summary>
        /// Marking null writes -1 into the attribute's indicator only when the path resolves to
        /// one.
        /// </summary>
        protected internal void SetAttrIsNull([In] string Name, bool Value) {
            IntPtr Attribute = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;

            // Marking not-null walks the path with AutoAlloc and MakeNotNull, which creates
            // missing elements and clears every indicator on the way.
            if ( Value ) {
                GetAttribute(Name, ref Attribute, ref Ind, ref Indicator, false, false);
                if ( Indicator != (IntPtr)System.IntPtr.Zero )
                    System.Runtime.InteropServices.Marshal.WriteInt16( Indicator, (short)-1 );
            } else
                GetAttribute(Name, ref Attribute, ref Ind, ref Indicator, true, true);
        }

        /// <summary>
        /// Walks a path of names and [index] parts from the top instance and returns the
        /// attribute's value address in Value, its indicator address in Indicator, and its
        /// indicator value in Ind. Each loop pass consumes one segment. With AutoAlloc, missing
        /// collection elements and pointer-held objects are created; with MakeNotNull, the
        /// indicators on the path are cleared.
        /// </summary>
        protected internal void GetAttribute(string Name, ref IntPtr Value, ref short Ind, ref IntPtr Indicator, [DefaultParameterValue(false)] bool AutoAlloc, [DefaultParameterValue(false)] bool MakeNotNull) {
            string S;
            int i, n, CloseBracket, Index, Len = 0, Exists = 0;
            IntPtr tmpPtr, nullPtr, Buffer;
            bool OK, Trimmed;
            TAttribute Attr;
            TOraObject Obj;

            // Also raises when no instance can be obtained.
            CheckAlloc(true);
            // Names are matched in upper case; the bracket and dot syntax is not affected.
            Name = CRFunctions._UpperCase(Name);
            // The walk starts at the top instance and its indicator structure, and SubObject
            // tracks the type of the current level.
            Value = FInstance;
            Indicator = FIndicator;
            TOraType SubObject = ObjectType;
            // MakeNotNull clears the top-level null flag first. Otherwise OK starts from the
            // object's own null state and records whether every level so far is non-null.
            if ( MakeNotNull ) {
                System.Runtime.InteropServices.Marshal.WriteInt16( FIndicator, (short)0 );
                OK = true;
            } else
                OK = !IsNull;
            // Leading spaces of each remaining segment are dropped before splitting.
            do {
                Name = SysUtils.TrimLeft( Name );
                i = Borland.Delphi.Units.System.Pos(".", Name);
                n = Borland.Delphi.Units.System.Pos("[", Name);
                // An index segment. For "[2].NAME" the closing bracket is at 3 and Index is 2. The
                // character after it is a dot, so the cut moves to 4 and Name becomes "NAME".
                // Name[CloseBracket] is 0-based and so looks at the character just after "]".
                if ( n == 1 ) {
                    CloseBracket = Borland.Delphi.Units.System.Pos("]", Name);
                    if ( CloseBracket > 0 )
                        Index = SysUtils.StrToInt( Borland.Delphi.Units.System.Copy( Name, 2, CloseBracket - 2 ) );
                    else {
                        OraError.RaiseError( "Invalid attribute name" );
                        Index = -1;
                    }
                    if ( (CloseBracket + 1 <= ((Name != null) ? Name.Length : 0)) && (Name[CloseBracket] == '.') )
                        CloseBracket = CloseBracket + 1;
                    Name = Borland.Delphi.Units.System.Copy(Name, CloseBracket + 1, ((Name != null) ? Name.Length : 0));
                    // A collection type describes its element type as attribute 0.
                    Attr = SubObject[0];
                    if ( Attr == null )
                        OraError.RaiseError( "Invalid attribute name" );
                    // Appends null elements from the current size up to Index. Example: size 2 and
                    // Index 4 appends elements 2, 3 and 4, giving size 5.
                    if ( AutoAlloc ) {
                        Check(OraCall.OCICollSize(FOCIEnv, FOCIError, Value, ref Len));
                        for ( int k = Len; k <= Index; k++ ) {
                            switch ( Attr.DataType ) {
                                case dtDate:
                                    Buffer = Devart.Odac.Units.OraObjects.NullOCIDate;
                                    break;
                                case dtInteger:
                                case dtFloat:
                                case dtLargeint:
                                    Buffer = Devart.Odac.Units.OraObjects.NullOCINumber;
                                    break;
                                case dtString:
                                case dtWideString:
                                    Buffer = Devart.Odac.Units.OraObjects.NullOCIString;
                                    break;
                                case dtObject:
                                    // An object element needs a scratch buffer of the element
                                    // type's DataSize. OCICollAppend copies it, so the buffer is
                                    // freed right after the append.
                                    Buffer = Marshal.AllocHGlobal((int)((TOraType)Attr.ObjectType).DataSize);
                                    break;
                                default:
                                    Buffer = (IntPtr)System.IntPtr.Zero;
                                    Borland.Delphi.Units.System.AssertFailed(Borland.Delphi.Units.System.LoadResString(typeof( Devart.Dac.Units.DAConsts ), "Devart.Dac.DAConsts:SUnknownDataType"), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 1754);
                                    break;
                            }
                            // Every appended element gets the shared null indicator structure, so
                            // new elements start out null.
                            Check(OraCall.OCICollAppend(FOCIEnv, FOCIError, Buffer, 
                                                        Devart.Odac.Units.OraObjects.NullIndStruct, Value));
                            if ( Attr.DataType == dtObject )
                                Marshal.FreeHGlobal(Buffer);
                        }
                    }
                    Check(OraCall.OCICollGetElem(FOCIEnv, FOCIError, Value, 
                                                 Index, ref Exists, ref Value, ref Indicator));
                    // For an existing element, its indicator is either cleared (MakeNotNull) or
                    // read.
                    if ( Exists == 1 )
                        if ( MakeNotNull ) {
                            Ind = 0;
                            System.Runtime.InteropServices.Marshal.WriteInt16( Indicator, Ind );
                        } else
                            Ind = System.Runtime.InteropServices.Marshal.ReadInt16( Indicator );
                    else {
                        // A missing element ends the walk with Ind -1 and zero addresses, which
                        // callers treat as null.
                        Ind = -1;
                        Value = (IntPtr)System.IntPtr.Zero;
                        Indicator = (IntPtr)System.IntPtr.Zero;
                        break;
                    }
                    // The walk descends into the element type only if more path follows.
                    if ( !string.IsNullOrEmpty(Name) )
                        SubObject = (TOraType)Attr.ObjectType;
                } else {
                    // The segment ends at the first dot if it comes before any bracket, otherwise
                    // at the bracket. So "A.B[1]" gives S = "A" with the rest "B[1]", and "B[1]"
                    // gives S = "B" with the rest "[1]".
                    if ( i > 0 && (i < n || n == 0) ) {
                        S = Borland.Delphi.Units.System.Copy(Name, 1, i - 1);
                        Name = Borland.Delphi.Units.System.Copy(Name, i + 1, ((Name != null) ? Name.Length : 0));
                    } else {
                        if ( n > 0 ) {
                            S = Borland.Delphi.Units.System.Copy(Name, 1, n - 1);
                            Name = Borland.Delphi.Units.System.Copy(Name, n, ((Name != null) ? Name.Length : 0));
                        }
                        else {
                            S = Name;
                            Name = "";
                        }
                    }
                    // An unknown name raises; attribute lookup is relative to the type of the
                    // current level.
                    Attr = SubObject.FindAttribute( S );
                    if ( Attr == null )
                        OraError.RaiseError( "Invalid attribute name" );
                    // Both the value and the indicator move by the attribute's offsets within the
                    // current instance and indicator structure.
                    Value = CRFunctions.PtrOffset(Value, Attr.Offset);
                    Indicator = CRFunctions.PtrOffset(Indicator, Attr.IndicatorOffset);
                    // While every level so far is non-null, this attribute's indicator is read.
                    // Under MakeNotNull a non-zero one is cleared and the walk continues as
                    // non-null.
                    if ( OK ) {
                        Ind = System.Runtime.InteropServices.Marshal.ReadInt16( Indicator );
                        // Trimmed records that this attribute was null on entry; for pointer-held
                        // objects below it means no instance exists yet.
                        Trimmed = Ind != 0;
                        if ( MakeNotNull && Trimmed ) {
                            Ind = 0;
                            System.Runtime.InteropServices.Marshal.WriteInt16( Indicator, Ind );
                            OK = true;
                        } else
                            OK = !Trimmed;
                    } else {
                        Ind = -1;
                        Trimmed = false;
                    }
                    // Attributes with their own type need extra work; scalar attributes end the
                    // segment here.
                    if ( Attr.ObjectType != null ) {
                        SubObject = (TOraType)Attr.ObjectType;
                        // Collections and non-final object types are held through a pointer in the
                        // parent's storage. A final object type is embedded inline, so Value
                        // already points at its data and its indicators stay in the same
                        // structure.
                        if ( (SubObject.DataType >= dtArray && SubObject.DataType <= dtTable) || !SubObject.FFinal ) {
                            if ( Value != (IntPtr)System.IntPtr.Zero ) {
                                // Follows the pointer stored in the attribute slot to the separate
                                // instance.
                                tmpPtr = System.Runtime.InteropServices.Marshal.ReadIntPtr( Value );
                                if ( SubObject.DataType == dtObject ) {
                                    Obj = null;
                                    if ( Trimmed ) {
                                        // A null pointer-held object under AutoAlloc gets a cached
                                        // child wrapper, which allocates an instance if it has
                                        // none. The instance pointer is written back into the
                                        // parent's slot.
                                        if ( AutoAlloc ) {
                                            Obj = GetChildObject(Attr, -1) as TOraObject;
                                            if ( Obj.FInstance == (IntPtr)System.IntPtr.Zero )
                                                Obj.AllocNewObject();
                                            tmpPtr = Obj.FInstance;
                                            System.Runtime.InteropServices.Marshal.WriteIntPtr( Value, tmpPtr );
                                        } else
                                            tmpPtr = (IntPtr)System.IntPtr.Zero;
                                    }
                                    // A pointer-held object has its own indicator structure,
                                    // fetched with OCIObjectGetInd.
                                    if ( tmpPtr != (IntPtr)System.IntPtr.Zero ) {
                                        // If a child wrapper exists, the indicator pointer is
                                        // written straight into that child's indicator cell, so
                                        // the child and this walk share it. Otherwise a temporary
                                        // slot is used and copied into Indicator.
                                        if ( Obj != null )
                                            nullPtr = Obj.FIndicatorPtr;
                                        else
                                            nullPtr = MemUtils.OrdinalToPtr(out Indicator);
                                        try {
                                            Check(OraCall.OCIObjectGetInd(FOCIEnv, FOCIError, 
                                                                          tmpPtr, nullPtr));
                                        }
                                        finally {
                                            if ( Obj != null )
                                                Indicator = System.Runtime.InteropServices.Marshal.ReadIntPtr( nullPtr );
                                            else
                                                MemUtils.PtrToOrdinal(nullPtr, out Indicator);
                                        }
                                        // The nested object's own top null flag is cleared as well
                                        // when making the path not-null.
                                        if ( MakeNotNull )
                                            System.Runtime.InteropServices.Marshal.WriteInt16( Indicator, (short)0 );
                                    } else
                                        Indicator = (IntPtr)System.IntPtr.Zero;
                                }
                                Value = tmpPtr;
                            }
                        }
                        // A zero address means nothing exists below this point, so the walk stops
                        // and the caller gets zero addresses.
                        if ( Value == (IntPtr)System.IntPtr.Zero )
                            break;
                    }
                }
            } while ( i != 0 || (n != 0 && !string.IsNullOrEmpty(Name)) );
        }

        /// <summary>
        /// Writes Value with indicator Ind at a path. Collection index parts are handled with
        /// collection calls. Consecutive dotted names go to OCIObjectSetAttr, which takes them as
        /// one array of names together with the current instance, indicator structure and type
        /// descriptor.
        /// </summary>
        protected internal unsafe void SetAttribute(string Name, IntPtr Value, short Ind) {
            // Fixed arrays bound a dotted run to 31 names; SArrayPtr holds one 4-byte length per
            // name, 31 × 4 = 124 bytes.
            TAttribute[] AttrArray = new TAttribute[31];
            TOraType[] TypeArray = new TOraType[30];
            string[] SArray = new string[31];
            int i, n, Len = 0, Index, Count, Done, NameLen = 0, Exists = 0;
            IntPtr Obj, NewElem, SArrayPtr, TDOPtr;
            IntPtr NewIndicator = System.IntPtr.Zero;
            IntPtr MasterIndicator;
            IntPtr TDO;
            TObjectType SubObject;
            TAttribute Attr;

            CheckAlloc(true);
            Name = CRFunctions._UpperCase(Name);
            Obj = FInstance;
            MasterIndicator = FIndicator;
            TDO = ObjectType.TDO;
            SubObject = ObjectType;
            // Freed in the outer finally, whatever the path or error.
            SArrayPtr = Marshal.AllocHGlobal(124);
            try {
                do {
                    Name = SysUtils.TrimLeft( Name );
                    n = Borland.Delphi.Units.System.Pos("[", Name);
                    // Index parts are parsed as in GetAttribute, and missing elements up to Index
                    // are always appended as nulls, since writing needs the element to exist.
                    if ( n == 1 ) {
                        i = Borland.Delphi.Units.System.Pos("]", Name);
                        if ( i > 0 )
                            Index = SysUtils.StrToInt( Borland.Delphi.Units.System.Copy( Name, 2, i - 2 ) );
                        else {
                            OraError.RaiseError( "Invalid attribute name" );
                            Index = -1;
                        }
                        if ( (i + 1 <= ((Name != null) ? Name.Length : 0)) && (Name[i] == '.') )
                            i = i + 1;
                        Name = Borland.Delphi.Units.System.Copy(Name, i + 1, ((Name != null) ? Name.Length : 0));
                        Attr = SubObject[0];
                        if ( Attr == null )
                            OraError.RaiseError( "Invalid attribute name" );
                        // Current element count; the loop below appends from there up to and
                        // including Index.
                        Check(OraCall.OCICollSize(FOCIEnv, FOCIError, Obj, 
                                                  ref Len));
                        for ( int k = Len; k <= Index; k++ ) {
                            switch ( Attr.DataType ) {
                                case dtDate:
                                    NewElem = Devart.Odac.Units.OraObjects.NullOCIDate;
                                    break;
                                case dtInteger:
                                case dtFloat:
                                case dtLargeint:
                                    NewElem = Devart.Odac.Units.OraObjects.NullOCINumber;
                                    break;
                                case dtString:
                                case dtWideString:
                                    NewElem = Devart.Odac.Units.OraObjects.NullOCIString;
                                    break;
                                case dtObject:
                                    NewElem = Marshal.AllocHGlobal((int)((TOraType)Attr.ObjectType).DataSize);
                                    break;
                                default:
                                    NewElem = (IntPtr)System.IntPtr.Zero;
                                    Borland.Delphi.Units.System.AssertFailed(Borland.Delphi.Units.System.LoadResString(typeof( Devart.Dac.Units.DAConsts ), "Devart.Dac.DAConsts:SUnknownDataType"), "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 1950);
                                    break;
                            }
                            Check(OraCall.OCICollAppend(FOCIEnv, FOCIError, NewElem, 
                                                        Devart.Odac.Units.OraObjects.NullIndStruct, Obj));
                            if ( Attr.DataType == dtObject )
                                Marshal.FreeHGlobal(NewElem);
                        }
                        // The index part ends the path, so the whole element is assigned.
                        if ( string.IsNullOrEmpty(Name) ) {
                            // With no Value supplied, the element's existing content is fetched
                            // and the pointer stored in it is taken as the value to reassign.
                            if ( Value == (IntPtr)System.IntPtr.Zero ) {
                                Check(OraCall.OCICollGetElem(FOCIEnv, FOCIError, Obj, 
                                                             Index, ref Exists, ref Value, ref NewIndicator));
                                Value = Marshal.ReadIntPtr( Value );
                            }
                            // A temporary Int16 indicator carries Ind into OCICollAssignElem and
                            // is freed in the finally block.
                            NewIndicator = Marshal.AllocHGlobal(2);
                            Marshal.WriteInt16( NewIndicator, Ind );
                            try {
                                Check(OraCall.OCICollAssignElem(FOCIEnv, 
                                                                FOCIError, Index, Value, NewIndicator, Obj));
                            }
                            finally {
                                Marshal.FreeHGlobal(NewIndicator);
                            }
                        } else {
                            // More path follows the index. A non-null write clears the current
                            // level's null flag, then Obj and MasterIndicator move to the element.
                            if ( Ind == 0 )
                                System.Runtime.InteropServices.Marshal.WriteInt16( MasterIndicator, (short)0 );
                            Check(OraCall.OCICollGetElem(FOCIEnv, FOCIError, Obj, 
                                                         Index, ref Exists, ref Obj, ref MasterIndicator));
                            // The next level's type is the element type, so the following name
                            // lookups and the type descriptor refer to it.
                            SubObject = SubObject[0].ObjectType;
                            TDO = (SubObject as TOraType).TDO;
                        }
                    } else {
                        // Collects consecutive names up to the next index part; Count is how many
                        // names are gathered.
                        Count = 0;
                        do {
                            i = Borland.Delphi.Units.System.Pos(".", Name);
                            n = Borland.Delphi.Units.System.Pos("[", Name);
                            // Same splitting rule as GetAttribute: cut at a dot if it precedes any
                            // bracket, otherwise at the bracket.
                            if ( (i > 0) && (i < n || n == 0) ) {
                                SArray[Count] = Borland.Delphi.Units.System.Copy(Name, 1, i - 1);
                                Name = Borland.Delphi.Units.System.Copy(Name, i + 1, ((Name != null) ? Name.Length : 0));
                            } else {
                                if ( n > 0 ) {
                                    SArray[Count] = Borland.Delphi.Units.System.Copy(Name, 1, n - 1);
                                    Name = Borland.Delphi.Units.System.Copy(Name, n, ((Name != null) ? Name.Length : 0));
                                } else
                                    SArray[Count] = Name;
                            }
                            Attr = SubObject.FindAttribute( SArray[Count] );
                            AttrArray[Count] = Attr;
                            if ( Attr == null )
                                OraError.RaiseError( "Invalid attribute name" );
                            // TypeArray[k] keeps the type reached after name k; the loop below
                            // uses it to find non-final levels.
                            if ( !string.IsNullOrEmpty(Name) )
                                SubObject = Attr.ObjectType;
                            TypeArray[Count] = SubObject as TOraType;
                            ++Count;
                        } while ( i != 0 && (i <= n || n == 0) );
                        // TDOPtr receives one OCI-encoded string pointer per name, allocated with
                        // StringToHGlobalOCI; NameLen returns the encoded length.
                        TDOPtr = Marshal.AllocHGlobal(31*sizeof(IntPtr));
                        for ( int k = 0; k <= Count - 1; k++ ) {
                            Marshal.WriteIntPtr( TDOPtr, k*sizeof(IntPtr), OraCall.StringToHGlobalOCI(SArray[k], ref NameLen, FUnicodeEnv) );
                            // k << 2 is k × 4, the byte offset of the k-th Int32 length.
                            Marshal.WriteInt32( SArrayPtr, k << 2, NameLen );
                        }
                        try {
                            // When an index part follows, the named collection attribute is
                            // touched with OCIObjectSetAttr. OCIObjectGetAttr then returns its
                            // address and type descriptor, so the next pass can index into the
                            // collection.
                            if ( n > 0 ) {
                                Check(OraCall.OCIObjectSetAttr(FOCIEnv, FOCIError, 
                                                               Obj, MasterIndicator, TDO, TDOPtr, 
                                                               SArrayPtr, (uint)Count, (IntPtr)System.IntPtr.Zero, 0, 
                                                               0, (IntPtr)System.IntPtr.Zero, (IntPtr)System.IntPtr.Zero));
                                // OCIObjectGetAttr writes the address and descriptor through
                                // pointers, so temporary slots are copied back into Obj and TDO.
                                IntPtr objPtr = MemUtils.OrdinalToPtr(out Obj);
                                IntPtr TDOPtr1 = MemUtils.OrdinalToPtr(out TDO);
                                try {
                                    Check(OraCall.OCIObjectGetAttr(FOCIEnv, FOCIError, 
                                                                   Obj, MasterIndicator, TDO, TDOPtr, 
                                                                   SArrayPtr, (uint)Count, (IntPtr)System.IntPtr.Zero, 0, 
                                                                   (IntPtr)System.IntPtr.Zero, (IntPtr)System.IntPtr.Zero, objPtr, 
                                                                   TDOPtr1));
                                }
                                finally {
                                    MemUtils.PtrToOrdinal(objPtr, out Obj);
                                    MemUtils.PtrToOrdinal(TDOPtr1, out TDO);
                                }
                                // The returned address is the slot holding the collection pointer,
                                // so one more read yields the collection itself.
                                Obj = Marshal.ReadIntPtr( Obj );
                            } else {
                                // Done counts the names already descended through; each
                                // OCIObjectSetAttr call covers only the names from Done to the
                                // current level.
                                Done = 0;
                                // For a non-null write through several names, every non-final
                                // intermediate level must be entered on its own, because OCI holds
                                // those objects by pointer with separate indicator structures.
                                if ( Count > 1 && Ind == 0 ) {
                                    for ( int k = 1; k <= Count - 1; k++ ) {
                                        // OK is true when the intermediate attribute was null in
                                        // its parent's indicator structure.
                                        bool OK = !TypeArray[k - 1].FFinal && System.Runtime.InteropServices.Marshal.ReadInt16( MasterIndicator, AttrArray[k - 1].IndicatorOffset ) == -1;
                                        Check(OraCall.OCIObjectSetAttr(FOCIEnv, 
                                                                       FOCIError, Obj, MasterIndicator, TDO, CRFunctions.PtrOffset(TDOPtr, Done*sizeof(IntPtr)), 
                                                                       CRFunctions.PtrOffset(SArrayPtr, Done*sizeof(System.Int32)), (uint)(k - Done), (IntPtr)System.IntPtr.Zero, 0, 
                                                                       0, (IntPtr)System.IntPtr.Zero, (IntPtr)System.IntPtr.Zero));
                                        // After setting through to a non-final level, its instance
                                        // and indicator structure are fetched so the walk can
                                        // continue from them.
                                        if ( !TypeArray[k - 1].FFinal ) {
                                            IntPtr NewMasterInd, NewObj;
                                            short NewInd;
                                            IntPtr indPtr = MemUtils.OrdinalToPtr(out NewMasterInd);
                                            IntPtr IndPtr = MemUtils.OrdinalToPtr(out NewInd);
                                            IntPtr objPtr = MemUtils.OrdinalToPtr(out NewObj);
                                            try {
                                                Check(OraCall.OCIObjectGetAttr(FOCIEnv, FOCIError, 
                                                                               Obj, MasterIndicator, TDO, CRFunctions.PtrOffset(TDOPtr, Done*sizeof(IntPtr)), 
                                                                               CRFunctions.PtrOffset(SArrayPtr, Done*sizeof(System.Int32)), (uint)(k - Done), (IntPtr)System.IntPtr.Zero, 0, 
                                                                               IndPtr, indPtr, objPtr, (IntPtr)System.IntPtr.Zero));
                                            }
                                            finally {
                                                MemUtils.PtrToOrdinal(objPtr, out NewObj);
                                                MemUtils.PtrToOrdinal(IndPtr, out NewInd);
                                                MemUtils.PtrToOrdinal(indPtr, out NewMasterInd);
                                            }
                                            // A nested object that was null gets every indicator
                                            // byte set to 0xFF, so each Int16 attribute indicator
                                            // reads -1. Its own top flag is then cleared, leaving
                                            // the object non-null with null attributes.
                                            if ( NewInd == -1 || OK ) {
                                                MemUtils.FillChar(NewMasterInd, TypeArray[k - 1].IndicatorSize, 255);
                                                System.Runtime.InteropServices.Marshal.WriteInt16( NewMasterInd, (short)0 );
                                            }
                                            // Later calls start from the nested instance, its
                                            // indicators and its type descriptor.
                                            Obj = NewObj;
                                            MasterIndicator = NewMasterInd;
                                            TDO = TypeArray[k - 1].TDO;
                                            Done = k;
                                        }
                                    }
                                }
                                // The final call writes Value and Ind for the remaining names.
                                Check(OraCall.OCIObjectSetAttr(FOCIEnv, FOCIError, 
                                                               Obj, MasterIndicator, TDO, CRFunctions.PtrOffset(TDOPtr, Done*sizeof(IntPtr)), 
                                                               CRFunctions.PtrOffset(SArrayPtr, Done*sizeof(System.Int32)), 
                                                               (uint)(Count - Done), (IntPtr)System.IntPtr.Zero, 0, 
                                                               Ind, (IntPtr)System.IntPtr.Zero, Value));
                            }
                        }
                        finally {
                            // Every encoded name is freed before TDOPtr itself, even when an OCI
                            // call raised.
                            for ( int k = 0; k <= Count - 1; k++ )
                                OraCall.FreeStringOCI(Marshal.ReadIntPtr( TDOPtr, k*sizeof(IntPtr) ), FUnicodeEnv);
                            Marshal.FreeHGlobal(TDOPtr);
                        }
                    }
                } while ( n != 0 && !string.IsNullOrEmpty(Name) );
            }
            finally {
                Marshal.FreeHGlobal(SArrayPtr);
            }
            // A non-null write also clears the null flag of the last instance reached;
            // MasterIndicator is moved by the collection descent and by the non-final path above.
            if ( Ind == 0 )
                Marshal.WriteInt16( MasterIndicator, (short)0 );
        }

        /// <summary>
        /// An opaque type has no indicator structure, so it is null exactly when no instance
        /// exists.
        /// </summary>
        protected internal virtual bool GetIsNull() {
            bool result;
            short Ind;

            if ( ObjectType != null && ObjectType.FTypeCode == OraCall.OCI_TYPECODE_OPAQUE ) {
                result = FInstance == (IntPtr)System.IntPtr.Zero;
                return result;
            }
            // Child wrappers and objects that already have an instance are allocated or given an
            // indicator first. An unowned empty object is not allocated just to be tested.
            if ( ObjectType != null )
                if ( FOwner != null || FInstance != (IntPtr)System.IntPtr.Zero )
                    CheckAlloc(true);
            // The first Int16 of the indicator structure is the whole object's null flag; a
            // missing indicator counts as null.
            if ( FIndicator != (IntPtr)System.IntPtr.Zero ) {
                Ind = System.Runtime.InteropServices.Marshal.ReadInt16( FIndicator );
                result = Ind != 0;
            } else
                result = true;
            return result;
        }

        /// <summary>
        /// Writes -1 or 0 into the top null flag. Without an indicator the call does nothing.
        /// </summary>
        protected internal virtual void SetIsNull(bool Value) {
            if ( FOwner != null )
                CheckAlloc(true);
            // For a child wrapper the CheckAlloc above has already obtained the indicator from the
            // parent through ChildAlloc.
            if ( FIndicator != (IntPtr)System.IntPtr.Zero )
                if ( Value )
                    System.Runtime.InteropServices.Marshal.WriteInt16( FIndicator, (short)-1 );
                else
                    System.Runtime.InteropServices.Marshal.WriteInt16( FIndicator, (short)0 );
        }

        protected internal virtual IntPtr GetIndicatorPtr() {
            IntPtr result;

            result = FIndicatorPtr;
            return result;
        }

        /// <summary>
        /// Returns the cached wrapper for an attribute, or for element ArrayIndex when it is not
        /// -1, creating it on first use. Scalar attributes give null.
        /// </summary>
        protected internal TSharedObject GetChildObject(TAttribute Attr, [DefaultParameterValue(-1)] int ArrayIndex) {
            TSharedObject Obj;
            int i;
            IntPtr Attribute = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;
            string S;

            // The cache slot is AttributeNo - 1 for attributes and the element index for elements.
            // S is the path text used to find the storage, such as "NAME" or "[3]".
            if ( ArrayIndex == -1 ) {
                S = Attr.Name;
                i = Attr.AttributeNo - 1;
            } else {
                S = "[" + SysUtils.IntToStr(ArrayIndex) + "]";
                i = ArrayIndex;
            }
            switch ( Attr.DataType ) {
                case dtObject:
                case dtReference:
                case dtArray:
                case dtTable:
                    // A cached wrapper is returned as is; the storage is not re-read.
                    Obj = GetCachedChild(this, i);
                    if ( Obj != null )
                        break;
                    switch ( Attr.DataType ) {
                        case dtObject:
                            Obj = new TOraObject((TOraType)(Attr.ObjectType));
                            break;
                        // A reference wrapper is loaded with the OCIRef pointer from storage, or
                        // zero if the path has none, and pinned when it is not null.
                        case dtReference:
                            Obj = new TOraRef((TOraType)(Attr.ObjectType));
                            GetAttribute(S, ref Attribute, ref Ind, ref Indicator, false, false);
                            if ( Attribute == (IntPtr)System.IntPtr.Zero )
                                ((TOraRef)Obj).OCIRef = (IntPtr)System.IntPtr.Zero;
                            else
                                ((TOraRef)Obj).OCIRef = System.Runtime.InteropServices.Marshal.ReadIntPtr(Attribute);
                            if ( !((TOraRef)Obj).IsNull )
                                ((TOraRef)Obj).Pin();
                            break;
                        case dtArray:
                            Obj = new TOraArray((TOraType)(Attr.ObjectType));
                            break;
                        case dtTable:
                            Obj = new TOraNestTable((TOraType)(Attr.ObjectType));
                            break;
                        default:
                            throw new Borland.Delphi.EConvertError("Cannot convert type to Object");
                    }
                    ((TOraObject)Obj).FOwner = this;
                    ((TOraObject)Obj).OCISvcCtx = FSvcCtx;
                    // Children share this object's session and keep it as owner. Their instance is
                    // filled in lazily when CheckAlloc reaches AllocObject and then ChildAlloc.
                    StoreCachedChild(this, Obj, i);
                    // Only embedded objects are marked not-null right away, through SetAttrIsNull,
                    // which allocates their storage on the path.
                    if ( Attr.DataType != dtObject )
                        break;
                    SetAttrIsNull(Attr.Name, false);
                    break;
                case dtBlob:
                case dtClob:
                case dtWideMemo:
                    // LOB children are also cached by slot.
                    Obj = GetCachedChild(this, i);
                    if ( Obj != null )
                        break;
                    // CLOB and wide-memo attributes become character LOBs flagged as Unicode.
                    switch ( Attr.DataType ) {
                        case dtBlob:
                            Obj = new TOraLob(FSvcCtx);
                            ((TOraLob)Obj).LobType = TLobType.ltBlob;
                            break;
                        case dtClob:
                        case dtWideMemo:
                            Obj = new TOraLob(FSvcCtx);
                            ((TOraLob)Obj).LobType = TLobType.ltClob;
                            ((TOraLob)Obj).IsUnicode = true;
                            break;
                        default:
                            throw new Borland.Delphi.EConvertError("Cannot convert type to Lob");
                    }
                    switch ( Attr.DataType ) {
                        case dtClob:
                        case dtWideMemo:
                            ((TOraLob)Obj).IsUnicode = true;
                            break;
                    }
                    // The locator is read and the content loaded only when the attribute is not
                    // null.
                    GetAttribute(S, ref Attribute, ref Ind, ref Indicator, false, false);
                    if ( Ind == 0 ) {
                        ((TOraLob)Obj).OCILobLocator = System.Runtime.InteropServices.Marshal.ReadIntPtr(Attribute);
                        ((TOraLob)Obj).ReadLob();
                    }
                    StoreCachedChild(this, Obj, i);
                    break;
                case dtBFile:
                case dtCFile:
                    Obj = GetCachedChild(this, i);
                    if ( Obj != null )
                        break;
                    // A file wrapper gets its locator even when null. Content is read only for a
                    // non-null file, between Open and Close.
                    Obj = new TOraFile(FSvcCtx);
                    GetAttribute(S, ref Attribute, ref Ind, ref Indicator, false, false);
                    ((TOraFile)Obj).OCILobLocator = System.Runtime.InteropServices.Marshal.ReadIntPtr(Attribute);
                    if ( Ind == 0 ) {
                        ((TOraFile)Obj).Open();
                        ((TOraFile)Obj).ReadLob();
                        ((TOraFile)Obj).Close();
                    }
                    StoreCachedChild(this, Obj, i);
                    break;
                case dtTimeStamp:
                case dtTimeStampTZ:
                case dtTimeStampLTZ:
                    Obj = GetCachedChild(this, i);
                    if ( Obj != null )
                        break;
                    // Timestamp and interval wrappers take the handle from storage and mirror the
                    // attribute's null state.
                    Obj = new TOraTimeStamp(Attr.DataType);
                    GetAttribute(S, ref Attribute, ref Ind, ref Indicator, false, false);
                    ((TOraTimeStamp)Obj).OCIDateTime = System.Runtime.InteropServices.Marshal.ReadIntPtr(Attribute);
                    ((TOraTimeStamp)Obj).IsNull = (Ind != 0);
                    StoreCachedChild(this, Obj, i);
                    break;
                case dtIntervalYM:
                case dtIntervalDS:
                    Obj = GetCachedChild(this, i);
                    if ( Obj != null )
                        break;
                    Obj = new TOraInterval(Attr.DataType);
                    GetAttribute(S, ref Attribute, ref Ind, ref Indicator, false, false);
                    ((TOraInterval)Obj).OCIInterval = System.Runtime.InteropServices.Marshal.ReadIntPtr(Attribute);
                    ((TOraInterval)Obj).IsNull = (Ind != 0);
                    StoreCachedChild(this, Obj, i);
                    break;
                // Scalar attributes have no wrapper; the GetAs... accessors turn this null into
                // EConvertError.
                default:
                    Obj = null;
                    break;
            }
            return Obj;
        }

        /// <summary>
        /// Called by a child wrapper's AllocObject. It finds the child's slot, locates that
        /// attribute with AutoAlloc, and hands the child its storage address and indicator.
        /// </summary>
        protected internal virtual void ChildAlloc(TOraObject Child) {
            IntPtr Attribute = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;
            short Ind = 0;
            for ( int i = 0; i <= FObjects.Count - 1; i++ ) {
                if ( System.Object.Equals(Child, FObjects.get_Items(i)) ) {
                    // The slot index is taken to match the attribute position. Instance goes
                    // through SetInstance, which clears the child's previous pointers before
                    // storing the new address.
                    GetAttribute(ObjectType[i].Name, ref Attribute, ref Ind, ref Indicator, true, false);
                    Child.Instance = Attribute;
                    Child.Indicator = Indicator;
                }
            }
        }

        /// <summary>
        /// Creates a new REF object in the cache and fills it with a reference to this instance;
        /// returns the REF pointer.
        /// </summary>
        protected internal virtual IntPtr GetOCIRef() {
            IntPtr result = (IntPtr)System.IntPtr.Zero;
            CheckAlloc(true);
            Check(OraCall.OCIObjectNew(FOCIEnv, FOCIError, FSvcCtx, 
                                       OraCall.OCI_TYPECODE_REF, FObjectType.hType, (IntPtr)System.IntPtr.Zero, OraCall.OCI_DURATION_DEFAULT, 1, 
                                       ref result));
            // The instance must be a cache object that can be referenced; OCI reports otherwise
            // through Check.
            Check(OraCall.OCIObjectGetObjectRef(FOCIEnv, FOCIError, 
                                                FInstance, result));
            return result;
        }

        /// <summary>
        /// The instance and indicator are always accessed through their unmanaged cells, so code
        /// holding the cell address sees every change.
        /// </summary>
        protected internal IntPtr FInstance {
            get {
                IntPtr result;
                result = GetFInstance();
                return result;
            }
            set {
                SetFInstance(value);
            }
        }

        protected internal IntPtr FIndicator {
            get {
                IntPtr result;
                result = GetFIndicator();
                return result;
            }
            set {
                SetFIndicator(value);
            }
        }

        /// <summary>
        /// Pass null to create an untyped object; a type and session can be given later.
        /// </summary>
        public unsafe TOraObject( [DefaultParameterValue(null)] TOraType ObjectType ){
            FOCIError = OraCall.hOCIError;
            // Both cells are allocated and zeroed before SetObjectType, because that call runs
            // FreeObject, which reads and writes them.
            FInstancePtr = System.Runtime.InteropServices.Marshal.AllocHGlobal( sizeof( System.IntPtr ) );
            Marshal.WriteIntPtr( FInstancePtr, System.IntPtr.Zero );
            FIndicatorPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal( sizeof( System.IntPtr ) );
            Marshal.WriteIntPtr( FIndicatorPtr, System.IntPtr.Zero );
            // AutoCreate is switched on only after the type is set.
            SetObjectType(ObjectType);
            FAutoCreate = true;
        }

        /// <summary>
        /// Frees a TOraObject instance.
        /// </summary>
        public override void Dispose() {
            // Disposed_ makes a second call do nothing.
            if ( !Disposed_ ) {
                if ( FObjectType != null )
                    FObjectType.Release();
                // The instance and children are freed before the cells, because FreeObject still
                // reads and writes through them.
                FreeObject(true);
                FreeObjects();
                Marshal.FreeHGlobal( FInstancePtr );
                Marshal.FreeHGlobal( FIndicatorPtr );
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Allocates the memory for the Oracle Object.
        /// </summary>
        public virtual void AllocObject() {
            // A top-level object creates its own instance, while a child gets storage from its
            // owner. Both need a type and a session, or an error is raised.
            CheckType();
            CheckSession();
            // For a top-level object, an existing instance is kept and only its indicator is
            // fetched; the indicator cell is written directly by OCIObjectGetInd.
            if ( FOwner == null ) {
               bool JustAlloc;

               if ( FInstance == (IntPtr)System.IntPtr.Zero ) {
                   AllocNewObject();
                   JustAlloc = true;
               }
               else
                   JustAlloc = false;
                // Fetched whenever the indicator is missing, also for an instance supplied from
                // outside.
                if ( FIndicator == (IntPtr)System.IntPtr.Zero && FInstance != (IntPtr)System.IntPtr.Zero )
                    Check(OraCall.OCIObjectGetInd(FOCIEnv, FOCIError, 
                                                  FInstance, FIndicatorPtr));
                // Only a newly created object instance starts as null; collections and supplied
                // instances keep their indicator.
                if ( FObjectType.DataType == dtObject && JustAlloc )
                    System.Runtime.InteropServices.Marshal.WriteInt16( FIndicator, (short)-1 );
            }
            else
                FOwner.ChildAlloc(this);
        }

        /// <summary>
        /// Allocates the temporary instance for the specified type. Used with the supplied session.
        /// </summary>
        /// <param name="SvcCtx">Session temporary instance. Must be allocated at first.</param>
        public void AllocObject(IntPtr SvcCtx) {
            OCISvcCtx = SvcCtx;
            AllocObject();
        }

        /// <summary>
        /// Allocates the temporary instance for the specified type.
        /// </summary>
        /// <param name="TypeName">Type name to create new instance from.</param>
        public virtual void AllocObject(string TypeName) {
            // An empty TypeName keeps the current type. A named type is built on the current
            // session, so the session must be set first.
            CheckSession();
            if ( !string.IsNullOrEmpty(TypeName) ) {
                // Release is called right after the type is attached; Dispose releases FObjectType
                // again.
                SetObjectType(new TOraType(FSvcCtx, TypeName));
                ObjectType.Release();
            }
            AllocObject();
        }

        /// <summary>
        /// Allocates the temporary instance for the specified type. Used with the supplied session.
        /// </summary>
        /// <param name="SvcCtx">Session temporary instance. Must be allocated at first.</param>
        /// <param name="TypeName">Type name to create new instance from.</param>
        public virtual void AllocObject(IntPtr SvcCtx, string TypeName) {
            OCISvcCtx = SvcCtx;
            AllocObject(TypeName);
        }

        /// <summary>
        /// Frees the memory allocated by the TOraObject unit.
        /// </summary>
        /// <param name="FreeChild">When true, the child objects created for the attributes are freed too.</param>
        /// <remarks>
        /// <p>Use this method to dispose the object when it is no more needed. The corresponding method for the objects is TOraObject.AllocObject.</p>
        /// </remarks>
        public virtual void FreeObject( [DefaultParameterValue(true)] bool FreeChild ) {
            // OCIObjectFree is called only for instances created here that are not cached and
            // whose type is still valid. The pointers are cleared in every case.
            if ( FNativeInstance && FInstance != (IntPtr)System.IntPtr.Zero ) {
                if ( !FCached && FObjectType.Valid )
                    OraCall.OCIObjectFree(FOCIEnv, FOCIError, 
                                          FInstance, OraCall.OCI_OBJECTFREE_FORCE);
                FInstance = (IntPtr)System.IntPtr.Zero;
                FIndicator = (IntPtr)System.IntPtr.Zero;
                FNativeInstance = false;
            } else {
                FInstance = (IntPtr)System.IntPtr.Zero;
                FIndicator = (IntPtr)System.IntPtr.Zero;
            }
            // ResetInstance passes false so its child wrappers survive to be re-pointed.
            if ( FreeChild )
                FreeObjects();
        }

        /// <summary>
        /// Setting ObjectType to null frees the instance and all children through SetObjectType.
        /// </summary>
        public virtual void Disconnect() {
            ObjectType = null;
        }

        /// <summary>
        /// Same as AllocObject
        /// </summary>
        public void CreateObject(IntPtr SvcCtx, string TypeName) {
            // Takes the same path as AllocObject(SvcCtx, TypeName).
            AllocObject(SvcCtx, TypeName);
        }

        /// <summary>
        /// Marks TOraObject.Instance as cached, so FreeObject does not free it in the object cache.
        /// </summary>
        public void CacheObject() {
            // After this, Lock, Flush, Refresh, the Mark calls, Exists and IsLocked raise, and
            // FreeObject no longer frees the instance.
            FCached = true;
        }

        /// <summary>
        /// Locks the instance in the cache.
        /// </summary>
        public void Lock() {
            // The cache calls below all need an instance, and raise for a cached object, before
            // delegating to the matching OCI function.
            CheckAlloc(true);
            CheckNotCached();
            Check(OraCall.OCIObjectLock(FOCIEnv, FOCIError, 
                                        FInstance));
        }

        /// <summary>
        /// Flushes a modified object.
        /// </summary>
        public void Flush() {
            // Same checks as Lock.
            CheckAlloc(true);
            CheckNotCached();
            Check(OraCall.OCIObjectFlush(FOCIEnv, FOCIError, 
                                         FInstance));
        }

        /// <summary>
        /// Re-loads the object from the object cache.
        /// </summary>
        public void Refresh() {
            // Same checks as Lock.
            CheckAlloc(true);
            CheckNotCached();
            Check(OraCall.OCIObjectRefresh(FOCIEnv, FOCIError, 
                                           FInstance));
        }

        /// <summary>
        /// Call MarkDelete to delete an object stored in the object cache.
        /// </summary>
        public void MarkDelete() {
            // Same checks as Lock.
            CheckAlloc(true);
            CheckNotCached();
            Check(OraCall.OCIObjectMarkDelete(FOCIEnv, FOCIError, 
                                              FInstance));
        }

        /// <summary>
        /// Call MarkUpdate to mark an object stored in the object cache as updated.
        /// </summary>
        public void MarkUpdate() {
            CheckAlloc(true);
            CheckNotCached();
            Check(OraCall.OCIObjectMarkUpdate(FOCIEnv, FOCIError, 
                                              FInstance));
        }

        /// <summary>
        /// Call Unmark to unmark an object in the object cache.
        /// </summary>
        public void Unmark() {
            CheckAlloc(true);
            CheckNotCached();
            Check(OraCall.OCIObjectUnmark(FOCIEnv, FOCIError, 
                                          FInstance));
        }

        public void WriteLobs() {
            TSharedObject obj;
            TAttribute Attr;
            IntPtr Attribute = System.IntPtr.Zero;
            short Ind = 0;
            IntPtr Indicator = System.IntPtr.Zero;

            // Does nothing when OraCall.OCIVersion is below 8100 or no child wrappers exist.
            if ( OraCall.OCIVersion >= 8100 )
                if ( FObjects != null ) {
                    for ( int n = 0; n <= FObjects.Count - 1; n++ ) {
                        obj = FObjects.get_Items(n) as TSharedObject;
                        if ( obj != null ) {
                            // Collections describe every element with attribute 0, while objects
                            // use the attribute at the child's slot position.
                            if ( FObjectType.DataType >= dtArray && FObjectType.DataType <= dtTable )
                                Attr = FObjectType[0];
                            else
                                Attr = FObjectType[n];
                            switch ( Attr.DataType ) {
                                case dtBlob:
                                case dtClob:
                                case dtWideMemo:
                                    // Only non-null LOB attributes are written; a null one is left
                                    // untouched.
                                    GetAttribute(Attr.Name, ref Attribute, ref Ind, ref Indicator, false, false);
                                    if ( Ind == 0 ) {
                                        // Content goes into a new temporary LOB of the matching
                                        // kind. Its locator is then stored back with indicator 0,
                                        // into "[n]" for a collection element or the attribute
                                        // name for an object.
                                        if ( Attr.DataType == dtBlob )
                                            ((TOraLob)obj).CreateTemporary(TLobType.ltBlob);
                                        else
                                            ((TOraLob)obj).CreateTemporary(TLobType.ltClob);
                                        ((TOraLob)obj).WriteLob();
                                        if ( FObjectType.DataType >= dtArray && FObjectType.DataType <= dtTable )
                                            SetAttribute("[" + SysUtils.IntToStr(n) + "]", ((TOraLob)obj).OCILobLocator, 0);
                                        else
                                            SetAttribute(Attr.Name, ((TOraLob)obj).OCILobLocator, 0);
                                    }
                                    break;
                                // Nested object wrappers write their own LOBs recursively.
                                case dtObject:
                                    ((TOraObject)obj).WriteLobs();
                                    break;
                            }
                        }
                    }
                }
        }

        public void ReadLobs() {
            TSharedObject obj;
            TAttribute Attr;
            IntPtr Attribute = System.IntPtr.Zero;
            short Ind = 0;
            IntPtr Indicator = System.IntPtr.Zero;

            // Reloads LOB wrappers from the current storage; same version and slot rules as
            // WriteLobs.
            if ( OraCall.OCIVersion >= 8100 )
                if ( FObjects != null ) {
                    for ( int n = 0; n <= FObjects.Count - 1; n++ ) {
                        obj = FObjects.get_Items(n) as TSharedObject;
                        if ( obj != null ) {
                            if ( FObjectType.DataType >= dtArray && FObjectType.DataType <= dtTable )
                                Attr = FObjectType[0];
                            else
                                Attr = FObjectType[n];
                            switch ( Attr.DataType ) {
                                case dtBlob:
                                case dtClob:
                                case dtWideMemo:
                                    GetAttribute(Attr.Name, ref Attribute, ref Ind, ref Indicator, false, false);
                                    if ( Ind == 0 ) {
                                        // The attribute storage holds the locator pointer. The
                                        // wrapper is switched to it if it changed and then
                                        // re-read; a null attribute frees the wrapper's content
                                        // instead.
                                        Attribute = System.Runtime.InteropServices.Marshal.ReadIntPtr( Attribute );
                                        if ( ((TOraLob)obj).OCILobLocator != Attribute )
                                            ((TOraLob)obj).OCILobLocator = Attribute;
                                        ((TOraLob)obj).ReadLob();
                                    } else
                                        ((TOraLob)obj).FreeLob();
                                    break;
                                case dtObject:
                                    ((TOraObject)obj).ReadLobs();
                                    break;
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// Moves this wrapper onto other instance memory while keeping its child wrappers. Children
        /// are re-pointed rather than rebuilt, and nothing happens if the instance is unchanged.
        /// </summary>
        public void ResetInstance(IntPtr NewInstance, IntPtr NewIndicator) {
            TSharedObject obj;
            TAttribute Attr;
            IntPtr Attribute = System.IntPtr.Zero;
            short Ind = 0;
            IntPtr Indicator = System.IntPtr.Zero;

            if ( NewInstance != Instance ) {
                // FreeObject(false) releases the old instance but keeps the children.
                FreeObject(false);
                FInstance = NewInstance;
                FIndicator = NewIndicator;
                if ( FObjects != null ) {
                    for ( int n = 0; n <= FObjects.Count - 1; n++ ) {
                        obj = FObjects.get_Items(n) as TSharedObject;
                        if ( obj != null ) {
                            // Slot-to-attribute mapping as in WriteLobs.
                            if ( FObjectType.DataType >= dtArray && FObjectType.DataType <= dtTable )
                                Attr = FObjectType[0];
                            else
                                Attr = FObjectType[n];
                            // The child's address is found again in the new memory, without
                            // allocating.
                            GetAttribute(Attr.Name, ref Attribute, ref Ind, ref Indicator, false, false);
                            switch ( Attr.DataType ) {
                                // LOB children receive the attribute address found in the new
                                // memory.
                                case dtBlob:
                                case dtClob:
                                case dtWideMemo:
                                    ((TOraLob)obj).OCILobLocator = Attribute;
                                    break;
                                // Nested object children reset recursively to the sub-address and
                                // indicator. Other child kinds are left as they are.
                                case dtObject:
                                    ((TOraObject)obj).ResetInstance(Attribute, Indicator);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OCI sets i to 1 when the object exists; any other value gives false.
        /// </summary>
        public bool Exists() {
            bool result;
            int i = 0;

            CheckAlloc(true);
            CheckNotCached();
            Check(OraCall.OCIObjectExists(FOCIEnv, FOCIError, 
                                          FInstance, ref i));
            result = (i == 1);
            return result;
        }

        public bool IsLocked() {
            bool result;
            int i = 0;

            CheckAlloc(true);
            CheckNotCached();
            Check(OraCall.OCIObjectIsLocked(FOCIEnv, FOCIError, 
                                            FInstance, ref i));
            result = (i == 1);
            return result;
        }

        /// <summary>
        /// Unlike Exists and IsLocked, a cached object is allowed here.
        /// </summary>
        public bool IsDirty() {
            bool result;
            int i = 0;

            CheckAlloc(true);
            Check(OraCall.OCIObjectIsDirty(FOCIEnv, FOCIError, 
                                           FInstance, ref i));
            result = (i == 1);
            return result;
        }

        /// <summary>
        /// Copies the instance of another TOraObject into this object.
        /// </summary>
        /// <param name="Source">The object to copy from.</param>
        public virtual void Assign(TOraObject Source) {
            // Copies Source's instance and indicators into this one with OCIObjectCopy. A source
            // without an instance leaves this object unchanged.
            CheckSession();
            CheckAlloc(true);
            if ( Source.Instance != (IntPtr)System.IntPtr.Zero ) {
                Check(OraCall.OCIObjectCopy(FOCIEnv, FOCIError, 
                                            FSvcCtx, Source.Instance, Source.Indicator, Instance, 
                                            Indicator, FObjectType.hType, OraCall.OCI_DURATION_SESSION, 0));
                // When OraCall.OCIVersion is at least 9000, the copy is followed by an extra walk
                // over nested objects and nested tables.
                if ( OraCall.OCIVersion >= 9000 )
                    OraObjectAssign(Source.Instance, Instance, ObjectType);
            }
        }

        /// <summary>
        /// Walks the attributes of OType and recurses into nested objects and nested tables. Other
        /// attributes, and either address being zero, are skipped.
        /// </summary>
        public void OraObjectAssign(IntPtr Source, IntPtr Dest, TOraType OType) {
            TAttribute Attr;

            if ( Source != (IntPtr)System.IntPtr.Zero && Dest != (IntPtr)System.IntPtr.Zero ) {
                for ( int n = 0; n <= OType.AttributeCount - 1; n++ ) {
                    Attr = OType[n];
                    if ( Attr.ObjectType != null ) {
                        switch ( Attr.DataType ) {
                            case dtObject:
                                // A final object type is embedded, so both sides are reached by
                                // offset; otherwise each side's slot holds a pointer to follow.
                                if ( ((TOraType)Attr.ObjectType).FFinal ) {
                                    OraObjectAssign(CRFunctions.PtrOffset(Source, Attr.Offset), CRFunctions.PtrOffset(Dest, Attr.Offset), (TOraType)Attr.ObjectType);
                                    break;
                                }
                                OraObjectAssign(System.Runtime.InteropServices.Marshal.ReadIntPtr( Source, Attr.Offset ), System.Runtime.InteropServices.Marshal.ReadIntPtr( Dest, Attr.Offset ), (TOraType)Attr.ObjectType);
                                break;
                            // A nested table attribute holds a pointer to the collection, so both
                            // pointers are read before copying elements.
                            case dtTable:
                                NestTableAssign(System.Runtime.InteropServices.Marshal.ReadIntPtr( Source, Attr.Offset ), System.Runtime.InteropServices.Marshal.ReadIntPtr( Dest, Attr.Offset ), (TOraType)Attr.ObjectType);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies elements from Source to Dest by index, then walks object attributes inside each
        /// element. Only element types that are objects or collections are handled; other element
        /// types do nothing.
        /// </summary>
        public void NestTableAssign(IntPtr Source, IntPtr Dest, TOraType OType) {
            int i, TableSize = 0, IndexEx;
            TAttribute Attr;
            IntPtr SourceElem = System.IntPtr.Zero, DestElem = System.IntPtr.Zero, Indicator = System.IntPtr.Zero;

            if ( Source != (IntPtr)System.IntPtr.Zero && Dest != (IntPtr)System.IntPtr.Zero ) {
                switch ( OType[0].DataType ) {
                    case dtObject:
                    case dtArray:
                    case dtTable:
                        // IndexEx receives the exists flag from OCICollGetElem; copying stops at
                        // the first missing element.
                        IndexEx = 1;
                        Check(OraCall.OCITableSize(FOCIEnv, OraCall.hOCIError, 
                                                   Source, ref TableSize));
                        for ( int n = 1; n <= TableSize; n++ ) {
                            Check(OraCall.OCICollGetElem(FOCIEnv, OraCall.hOCIError, 
                                                         Source, n - 1, ref IndexEx, ref SourceElem, 
                                                         ref Indicator));
                            // Stops at the first index that does not exist in Source.
                            if ( IndexEx != 1 )
                                break;
                            Check(OraCall.OCICollAssignElem(FOCIEnv, OraCall.hOCIError, 
                                                            n - 1, SourceElem, Indicator, Dest));
                            i = 1;
                            // The destination element is fetched again so nested object attributes
                            // can be walked on both sides.
                            Check(OraCall.OCICollGetElem(FOCIEnv, OraCall.hOCIError, 
                                                         Dest, n - 1, ref i, ref DestElem, ref Indicator));
                            // Offsets are taken from OType's own attribute list and applied to
                            // each element's address.
                            for ( i = 0; i <= OType.AttributeCount - 1; i++ ) {
                                Attr = OType[i];
                                if ( Attr.DataType == dtObject )
                                    OraObjectAssign(CRFunctions.PtrOffset(SourceElem, Attr.Offset), CRFunctions.PtrOffset(DestElem, Attr.Offset), (TOraType)Attr.ObjectType);
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// AttrIsNull[Name] reads or sets an attribute's null state by path.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.CompilerServices.IndexerName("AttrIsNull")]
        public bool this[[In] string Name] {
            get {
                bool result;
                result = GetAttrIsNull(Name);
                return result;
            }
            set {
                SetAttrIsNull(Name, value);
            }
        }

        /// <summary>
        /// The get_/set_ pairs below give the typed attribute access its public names; each
        /// delegates to the matching GetAs/SetAs method.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public OCIDate get_AttrAsOCIDate(string Name) {
            OCIDate result;
            result = GetAsOCIDate(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AttrAsOCIDate(string Name, OCIDate Value) {
            SetAsOCIDate(Name, Value);
        }

        /// <summary>
        /// The result is initialized, replaced by the value from GetAsOCINumber, and then Assign is
        /// called on it before returning.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public OCINumber get_AttrAsOCINumber(string Name) {
            OCINumber result = new OCINumber();
            result.__Initialize__();
            result = GetAsOCINumber(Name);
            result.Assign();
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AttrAsOCINumber(string Name, [In] OCINumber Value) {
            SetAsOCINumber(Name, Value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public IntPtr get_AttrAsOCIString(string Name) {
            IntPtr result;
            result = GetAsOCIString(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AttrAsOCIString(string Name, IntPtr Value) {
            SetAsOCIString(Name, Value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public TDateTime get_AttrAsDateTime(string Name) {
            TDateTime result;
            result = GetAsDateTime(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AttrAsDateTime(string Name, TDateTime Value) {
            SetAsDateTime(Name, Value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public double get_AttrAsFloat(string Name) {
            double result;
            result = GetAsFloat(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AttrAsFloat(string Name, double Value) {
            SetAsFloat(Name, Value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public int get_AttrAsInteger(string Name) {
            int result;
            result = GetAsInteger(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AttrAsInteger(string Name, int Value) {
            SetAsInteger(Name, Value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public long get_AttrAsLargeInt(string Name) {
            long result;
            result = GetAsLargeInt(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AttrAsLargeInt(string Name, long Value) {
            SetAsLargeInt(Name, Value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string get_AttrAsString(string Name) {
            string result;
            result = GetAsString(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AttrAsString(string Name, [In] string Value) {
            SetAsString(Name, Value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Delphi.AnsiString get_AttrAsAnsiString(string Name) {
            Borland.Delphi.AnsiString result;
            result = GetAsAnsiString(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AttrAsAnsiString(string Name, [In] Borland.Delphi.AnsiString Value) {
            SetAsAnsiString(Name, Value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string get_AttrAsWideString(string Name) {
            string result;
            result = GetAsWideString(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AttrAsWideString(string Name, [In] string Value) {
            SetAsWideString(Name, Value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public TOraObject get_AttrAsObject(string Name) {
            TOraObject result;
            result = GetAsObject(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public TOraArray get_AttrAsArray(string Name) {
            TOraArray result;
            result = GetAsArray(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public TOraLob get_AttrAsLob(string Name) {
            TOraLob result;
            result = GetAsLob(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public TOraTimeStamp get_AttrAsTimeStamp(string Name) {
            TOraTimeStamp result;
            result = GetAsOraTimeStamp(Name);
            return result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public TOraInterval get_AttrAsInterval(string Name) {
            TOraInterval result;
            result = GetAsOraInterval(Name);
            return result;
        }
        /// <summary>
        /// Assigning a type goes through SetObjectType, so a different type frees the instance and
        /// children.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public TOraType ObjectType {
            get {
                TOraType result;
                result = FObjectType;
                return result;
            }
            set {
                SetObjectType(value);
            }
        }

        /// <summary>
        /// Setting a context goes through SetOCISvcCtx, which also refreshes the environment handle
        /// and the Unicode flag.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public IntPtr OCISvcCtx {
            get {
                IntPtr result;
                result = FSvcCtx;
                return result;
            }
            set {
                SetOCISvcCtx(value);
            }
        }

        /// <summary>
        /// Replaces the error handle used by later calls; nothing else is reset.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public IntPtr OCIError {
            get {
                IntPtr result;
                result = FOCIError;
                return result;
            }
            set {
                FOCIError = value;
            }
        }

        /// <summary>
        /// Setting Instance frees the current instance first, unlike FInstance, which only writes
        /// the cell.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public IntPtr Instance {
            get {
                IntPtr result;
                result = GetFInstance();
                return result;
            }
            set {
                SetInstance(value);
            }
        }

        /// <summary>
        /// Writes the indicator cell directly, without freeing anything.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public IntPtr Indicator {
            get {
                IntPtr result;
                result = GetFIndicator();
                return result;
            }
            set {
                SetFIndicator(value);
            }
        }

        /// <summary>
        /// Address of the instance cell itself, for code that lets OCI write the instance pointer.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public IntPtr InstancePtr {
            get {
                IntPtr result;
                result = FInstancePtr;
                return result;
            }
        }

        /// <summary>
        /// Virtual accessor, so derived classes can return another indicator address.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public IntPtr IndicatorPtr {
            get {
                IntPtr result;
                result = GetIndicatorPtr();
                return result;
            }
        }

        /// <summary>
        /// The get path may allocate through CheckAlloc; see GetIsNull.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool IsNull {
            get {
                bool result;
                result = GetIsNull();
                return result;
            }
            set {
                SetIsNull(value);
            }
        }

        /// <summary>
        /// When false, CheckAlloc raises instead of allocating a missing instance.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool AutoCreate {
            get {
                bool result;
                result = FAutoCreate;
                return result;
            }
            set {
                FAutoCreate = value;
            }
        }

        /// <summary>
        /// Setting true makes FreeObject free the instance with OCIObjectFree.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public bool NativeInstance {
            get {
                bool result;
                result = FNativeInstance;
                return result;
            }
            set {
                FNativeInstance = value;
            }
        }

        /// <summary>
        /// Runs the OraObjects unit's class constructor first, so the shared null element buffers
        /// and indicator used by GetAttribute and SetAttribute are ready.
        /// </summary>
        static TOraObject() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraObjects).TypeHandle);
        }

        /// <summary>
        /// Creates the cache list on first use; an index past its end gives null.
        /// </summary>
        private static TSharedObject GetCachedChild([In] TOraObject Self, int Index) {
            TSharedObject result;

            if ( Self.FObjects == null )
                Self.FObjects = new TList();
            // Slots can hold null gaps left by StoreCachedChild.
            if ( Index < Self.FObjects.Count )
                result = Self.FObjects.get_Items(Index) as TSharedObject;
            else
                result = null;
            return result;
        }

        /// <summary>
        /// Pads the list with nulls up to Index before storing. Example: with Count 1 and Index 3,
        /// three nulls are added, giving Count 4, and slot 3 receives Obj.
        /// </summary>
        private static void StoreCachedChild([In] TOraObject Self, TSharedObject Obj, int Index) {
            while ( Index >= Self.FObjects.Count )
                Self.FObjects.Add(null);
            Self.FObjects.set_Items(Index, Obj);
        }
    }
}
