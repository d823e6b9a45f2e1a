/*
 * Keeps a list of error records and converts floating-point values to and from an ordered 4- or
 * 8-byte layout. OCIErrorItemList returns its stored entries as OCIErrorItem records, each
 * carrying an index, a code, a message and an object name and owner. OCIBinaryFloat and
 * OCIBinaryDouble reverse the byte order of the IEEE value so the sign and exponent byte comes
 * first. A non-negative value then gets its high bit set, and a negative value has every bit
 * inverted. The item classes also carry TObject-style members that forward to TObjectHelper.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;
using System.Reflection;
using Borland.Vcl;
using Borland.Delphi;
using MemUtils=Devart.Dac.Units.MemUtils;
namespace OraNet
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// Error list that owns its items; the indexer reads the list's own storage (FItems is never
    /// filled).
    /// </summary>
    internal class OCIErrorItemList : Devart.Dac.TDAObjectList
    {
        #region Fields
        
        internal Devart.Dac.TDAObjectList FItems;
        
        #endregion Fields
        
        
        #region Methods
        
        /// <summary>
        /// The stored item is cast with as, so an entry that is not an OCIErrorItem comes back as
        /// null instead of throwing.
        /// </summary>
        internal OCIErrorItem GetItem([In] int Index)
        {
            OCIErrorItem result = default(OCIErrorItem);
            result = base[Index] as OCIErrorItem;
            return result;
        }
        #endregion Methods
        
        #region Properties
        
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public OCIErrorItem this[int Index]
        {
            // Read-only: entries can be read through this indexer but not replaced.
            get
            {
                OCIErrorItem result = default(OCIErrorItem);
                result = GetItem(Index);
                return result;
            }
        }
        #endregion Properties
    }
    
    internal partial class OCIErrorItem
    {
        #region Fields
        
        /// <summary>
        /// FIndex, FCode, FMessage, FObjectName and FObjectOwner are set once by the constructor
        /// and have no setters in this class.
        /// </summary>
        internal int FIndex;
        internal int FCode;
        internal string FMessage;
        internal string FObjectName;
        internal string FObjectOwner;
        #endregion Fields
        
        #region Constructors & Destructors
        
        public OCIErrorItem(int Index, int Code, [In] string Message, [In] string ObjectName, [In] string
        ObjectOwner)
        {
            // Every argument is stored as given, with no checks, so any of the strings may be
            // null.
            FIndex = Index;
            this.FCode = Code;
            this.FMessage = Message;
            FObjectName = ObjectName;
            FObjectOwner = ObjectOwner;
        }
        #endregion Constructors & Destructors
        
        #region Methods
        
        /// <summary>
        /// Free and the members after it give this class a TObject-style API by forwarding to
        /// TObjectHelper. Instance members pass this, and the static TMethod members work on the
        /// Self they are given.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static String ClassName(bvi Self)
        {
            String result = default;
            result = TObjectHelper.ClassName(Self);
            return result;
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(bvi Self, [In] string Name)
        {
            // The comparison rules for Name are entirely those of TObjectHelper.ClassNameIs.
            bool result = default(bool);
            result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(bvi Self)
        {
            __na21253d601aa31a4612b438b result = default(__na21253d601aa31a4612b438b);
            result = TObjectHelper.ClassParent(Self);
            return result;
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(bvi Self)
        {
            Type result = default(Type);
            result = TObjectHelper.ClassInfo(Self);
            return result;
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(bvi Self, __na21253d601aa31a4612b438b AClass)
        {
            bool result = default(bool);
            result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(bvi Self, [In] string AName)
        {
            // Yields a reflection MemberInfo for AName rather than a raw code address. MethodName
            // maps such a MemberInfo back to a name.
            MemberInfo result = default(MemberInfo);
            result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [TMethod(4u)]
        public static String MethodName(bvi Self, MemberInfo ACode)
        {
            String result = default;
            result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        public object FieldAddress([In] string AName)
        {
            object result = default(object);
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        public void Dispatch(ref object Message)
        {
            // Message is passed by ref, so a replacement made by TObjectHelper.Dispatch is seen by
            // the caller.
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion Methods
    }
    
    internal partial class OCIBinaryFloat
    {
        /// <summary>
        /// Converts 4-byte array internal Oracle format to <see cref="System.Single"/> value
        /// </summary>
        [TMethod(4u)]
        public static float ToSingle(bvy Self, [In] byte[] Bytes)
        {
            // If the first byte's high bit is set, the value is non-negative: that bit is cleared
            // and the bytes are reversed. If the high bit is clear, the value is negative: every
            // byte is inverted as it is reversed. Bytes needs at least 4 elements; extra elements
            // are ignored.
            float result = default(float);
            byte[] buff = null;
            // Array.Resize on a null reference creates a new zero-filled 4-byte array.
            Array.Resize(ref buff, 4);
            // Example: BF 80 00 00 takes this branch and is rebuilt as 00 00 80 3F, which
            // BitConverter reads as 1.0f.
            if ( (Bytes[1 - 1] & 128) != 0 )
                {
                    buff[4 - 1] = (byte)(Bytes[1 - 1] & 0x7F);
                    buff[3 - 1] = Bytes[2 - 1];
                    buff[2 - 1] = Bytes[3 - 1];
                    buff[1 - 1] = Bytes[4 - 1];
                }
            else
                {
                    // Example: 40 7F FF FF is inverted and reversed to 00 00 80 BF, which is
                    // -1.0f.
                    buff[4 - 1] = (byte)~Bytes[1 - 1];
                    buff[3 - 1] = (byte)~Bytes[2 - 1];
                    buff[2 - 1] = (byte)~Bytes[3 - 1];
                    buff[1 - 1] = (byte)~Bytes[4 - 1];
                }
            // The reversal puts the sign and exponent byte last, the order BitConverter uses on
            // little-endian hosts.
            result = BitConverter.ToSingle(buff, 0);
            return result;
        }
        
        /// <summary>
        /// Converts <see cref="System.Single"/> value to 4-byte array of internal Oracle representation
        /// </summary>
        [TMethod(4u)]
        public static byte[] FromSingle(bvy Self, float Value)
        {
            byte[] result = default;
            result = new byte[] {(byte)0, (byte)0, (byte)0, (byte)0};
            // On a little-endian host, src[3] holds the sign bit tested below.
            byte[] src = BitConverter.GetBytes(Value);
            // Positive values and +0 keep their bits and gain a set high bit: 1.0f (00 00 80 3F)
            // becomes BF 80 00 00, and +0 becomes 80 00 00 00. For non-NaN values, this makes
            // unsigned byte-by-byte comparison of the results follow numeric order.
            if ( (src[4-1] & 128) == 0 )
                {
                    result[1 - 1] = (byte)(src[4-1] | 128);
                    result[2 - 1] = src[3-1];
                    result[3 - 1] = src[2-1];
                    result[4 - 1] = src[1-1];
                }
            else
                {
                    // Negative values and -0 have every byte inverted, which also clears the high
                    // bit: -1.0f becomes 40 7F FF FF, and -0 becomes 7F FF FF FF, just below +0.
                    result[1 - 1] = (byte)~src[4-1];
                    result[2 - 1] = (byte)~src[3-1];
                    result[3 - 1] = (byte)~src[2-1];
                    result[4 - 1] = (byte)~src[1-1];
                }
            return result;
        }
        
        #region Methods
        
        /// <summary>
        /// The same TObjectHelper forwarding members as in OCIErrorItem, with Self typed bvy in the
        /// static ones.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static String ClassName(bvy Self)
        {
            String result = default;
            result = TObjectHelper.ClassName(Self);
            return result;
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(bvy Self, [In] string Name)
        {
            bool result = default(bool);
            result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(bvy Self)
        {
            __na21253d601aa31a4612b438b result = default(__na21253d601aa31a4612b438b);
            result = TObjectHelper.ClassParent(Self);
            return result;
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(bvy Self)
        {
            Type result = default(Type);
            result = TObjectHelper.ClassInfo(Self);
            return result;
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(bvy Self, __na21253d601aa31a4612b438b AClass)
        {
            bool result = default(bool);
            result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(bvy Self, [In] string AName)
        {
            MemberInfo result = default(MemberInfo);
            result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [TMethod(4u)]
        public static String MethodName(bvy Self, MemberInfo ACode)
        {
            String result = default;
            result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        public object FieldAddress([In] string AName)
        {
            object result = default(object);
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion Methods
    }
    
    internal partial class OCIBinaryDouble
    {
        /// <summary>
        /// Converts 8-byte array internal Oracle format to <see cref="System.Double"/> value
        /// </summary>
        [TMethod(4u)]
        public static double ToDouble(bvz Self, [In] byte[] Bytes)
        {
            // Uses the same scheme as ToSingle over 8 bytes. A set high bit in the first byte is
            // cleared and the bytes are reversed; a clear high bit means every byte is inverted
            // and reversed. Bytes needs at least 8 elements.
            double result = default(double);
            byte[] buff = null;
            Array.Resize(ref buff, 8);
            // Example: BF F0 00 00 00 00 00 00 takes this branch and becomes 00 00 00 00 00 00 F0
            // 3F, which reads as 1.0.
            if ( (Bytes[1 - 1] & 128) != 0 )
                {
                    buff[8 - 1] = (byte)(Bytes[1 - 1] & 0x7F);
                    buff[7 - 1] = Bytes[2 - 1];
                    buff[6 - 1] = Bytes[3 - 1];
                    buff[5 - 1] = Bytes[4 - 1];
                    buff[4 - 1] = Bytes[5 - 1];
                    buff[3 - 1] = Bytes[6 - 1];
                    buff[2 - 1] = Bytes[7 - 1];
                    buff[1 - 1] = Bytes[8 - 1];
                }
            else
                {
                    // Example: 40 0F FF FF FF FF FF FF is inverted back to 00 00 00 00 00 00 F0
                    // BF, which reads as -1.0.
                    buff[8 - 1] = (byte)~Bytes[1 - 1];
                    buff[7 - 1] = (byte)~Bytes[2 - 1];
                    buff[6 - 1] = (byte)~Bytes[3 - 1];
                    buff[5 - 1] = (byte)~Bytes[4 - 1];
                    buff[4 - 1] = (byte)~Bytes[5 - 1];
                    buff[3 - 1] = (byte)~Bytes[6 - 1];
                    buff[2 - 1] = (byte)~Bytes[7 - 1];
                    buff[1 - 1] = (byte)~Bytes[8 - 1];
                }
            result = BitConverter.ToDouble(buff, 0);
            return result;
        }
        
        /// <summary>
        /// Converts <see cref="System.Double"/> value to 8-byte array of internal Oracle representation
        /// </summary>
        [TMethod(4u)]
        public static byte[] FromDouble(bvz Self, double Value)
        {
            byte[] result = default;
            result = new byte[] {(byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0};
            // On a little-endian host, src[7] holds the sign bit tested below.
            byte[] src = BitConverter.GetBytes(Value);
            // Non-negative values, including +0, are reversed with the high bit set, so 1.0 gives
            // BF F0 00 00 00 00 00 00.
            if ( (src[8-1] & 128) == 0 )
                {
                    result[1 - 1] = (byte)(src[8-1] | 128);
                    result[2 - 1] = src[7-1];
                    result[3 - 1] = src[6-1];
                    result[4 - 1] = src[5-1];
                    result[5 - 1] = src[4-1];
                    result[6 - 1] = src[3-1];
                    result[7 - 1] = src[2-1];
                    result[8 - 1] = src[1-1];
                }
            else
                {
                    // Negative values are inverted byte by byte, so -1.0 gives 40 0F FF FF FF FF
                    // FF FF, which sorts below every non-negative encoding.
                    result[1 - 1] = (byte)~src[8-1];
                    result[2 - 1] = (byte)~src[7-1];
                    result[3 - 1] = (byte)~src[6-1];
                    result[4 - 1] = (byte)~src[5-1];
                    result[5 - 1] = (byte)~src[4-1];
                    result[6 - 1] = (byte)~src[3-1];
                    result[7 - 1] = (byte)~src[2-1];
                    result[8 - 1] = (byte)~src[1-1];
                }
            return result;
        }
        
        #region Methods
        
        /// <summary>
        /// The same TObjectHelper forwarding members as in OCIErrorItem, with Self typed bvz in the
        /// static ones.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static String ClassName(bvz Self)
        {
            String result = default;
            result = TObjectHelper.ClassName(Self);
            return result;
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(bvz Self, [In] string Name)
        {
            bool result = default(bool);
            result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        
        [TMethod(4u)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(bvz Self)
        {
            __na21253d601aa31a4612b438b result = default(__na21253d601aa31a4612b438b);
            result = TObjectHelper.ClassParent(Self);
            return result;
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(bvz Self)
        {
            Type result = default(Type);
            result = TObjectHelper.ClassInfo(Self);
            return result;
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(bvz Self, __na21253d601aa31a4612b438b AClass)
        {
            bool result = default(bool);
            result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(bvz Self, [In] string AName)
        {
            MemberInfo result = default(MemberInfo);
            result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [TMethod(4u)]
        public static String MethodName(bvz Self, MemberInfo ACode)
        {
            String result = default;
            result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        public object FieldAddress([In] string AName)
        {
            object result = default(object);
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion Methods
    }
}
