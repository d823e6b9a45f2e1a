// Stand-in for the Delphi for .NET RTL unit Variants. A Delphi Variant is held here as a plain
// .NET object: null is Unassigned, DBNull.Value is Null, variant arrays are System.Array. The unit
// gives Variant (a boxed value, built by the option tables), VariantAttribute (marks object
// parameters that carry variants), VariantHelper/OleVariantHelper (conversions), VarTypes (type
// codes) and the unit class Borland.Vcl.Units.Variants.
using System;
using System.Globalization;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>Marks an object parameter or field that carries a Delphi Variant ([Variant] binds here: Variant is no attribute).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class VariantAttribute : Attribute { }

    /// <summary>Marks an object parameter or field that carries a Delphi OleVariant.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class OleVariantAttribute : Attribute { }

    /// <summary>
    /// A Delphi Variant value: Value is the boxed value (null for Unassigned, DBNull for Null). It
    /// converts implicitly to the simple types with Delphi's variant conversions (VarAsType).
    /// </summary>
    public struct Variant : IConvertible
    {
        public readonly object Value;
        public Variant(object Value) { this.Value = Borland.Vcl.Units.Variants.Unwrap(Value); }
        public Variant(bool Value) { this.Value = Value; }
        public Variant(string Value) { this.Value = Value; }
        public Variant(sbyte Value) { this.Value = Value; }
        public Variant(int Value) { this.Value = Value; }
        public Variant(double Value) { this.Value = Value; }

        private object As(int VarType) { return Borland.Vcl.Units.Variants.VarAsType(Value, VarType); }

        public static implicit operator string(Variant V) { return (string)V.As(VarTypes.varString); }
        public static implicit operator bool(Variant V) { return (bool)V.As(VarTypes.varBoolean); }
        public static implicit operator sbyte(Variant V) { return (sbyte)V.As(VarTypes.varShortInt); }
        public static implicit operator byte(Variant V) { return (byte)V.As(VarTypes.varByte); }
        public static implicit operator short(Variant V) { return (short)V.As(VarTypes.varSmallint); }
        public static implicit operator ushort(Variant V) { return (ushort)V.As(VarTypes.varWord); }
        public static implicit operator int(Variant V) { return (int)V.As(VarTypes.varInteger); }
        public static implicit operator uint(Variant V) { return (uint)V.As(VarTypes.varLongWord); }
        public static implicit operator long(Variant V) { return (long)V.As(VarTypes.varInt64); }
        public static implicit operator ulong(Variant V) { return (ulong)V.As(VarTypes.varUInt64); }
        public static implicit operator float(Variant V) { return (float)V.As(VarTypes.varSingle); }
        public static implicit operator double(Variant V) { return (double)V.As(VarTypes.varDouble); }
        public static implicit operator decimal(Variant V) { return (decimal)V.As(VarTypes.varCurrency); }
        public static implicit operator Currency(Variant V) { return new Currency((decimal)V.As(VarTypes.varCurrency)); }
        public static implicit operator char(Variant V) { string s = V; return string.IsNullOrEmpty(s) ? '\0' : s[0]; }
        public static implicit operator DateTime(Variant V) { return (DateTime)V.As(VarTypes.varDate); }
        public static implicit operator TDateTime(Variant V) { return Borland.Vcl.Units.Variants.VarToDateTime(V.Value); }
        public static implicit operator AnsiString(Variant V)
        {
            if (V.Value is AnsiString) return (AnsiString)V.Value;
            if (V.Value is byte[]) return new AnsiString((byte[])V.Value);
            string s = V;
            return s;
        }

        public override string ToString() { return Borland.Vcl.Units.Variants.VarToStr(Value); }
        public override bool Equals(object obj) { return Equals(Value, Borland.Vcl.Units.Variants.Unwrap(obj)); }
        public override int GetHashCode() { return Value == null ? 0 : Value.GetHashCode(); }

        // IConvertible, so that Convert.ToXxx accepts a Variant that was stored as an object.
        public TypeCode GetTypeCode() { IConvertible c = Value as IConvertible; return c == null ? TypeCode.Object : c.GetTypeCode(); }
        bool IConvertible.ToBoolean(IFormatProvider provider) { return this; }
        char IConvertible.ToChar(IFormatProvider provider) { return this; }
        sbyte IConvertible.ToSByte(IFormatProvider provider) { return this; }
        byte IConvertible.ToByte(IFormatProvider provider) { return this; }
        short IConvertible.ToInt16(IFormatProvider provider) { return this; }
        ushort IConvertible.ToUInt16(IFormatProvider provider) { return this; }
        int IConvertible.ToInt32(IFormatProvider provider) { return this; }
        uint IConvertible.ToUInt32(IFormatProvider provider) { return this; }
        long IConvertible.ToInt64(IFormatProvider provider) { return this; }
        ulong IConvertible.ToUInt64(IFormatProvider provider) { return this; }
        float IConvertible.ToSingle(IFormatProvider provider) { return this; }
        double IConvertible.ToDouble(IFormatProvider provider) { return this; }
        decimal IConvertible.ToDecimal(IFormatProvider provider) { return this; }
        DateTime IConvertible.ToDateTime(IFormatProvider provider) { return this; }
        string IConvertible.ToString(IFormatProvider provider) { return this; }
        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            if (conversionType == typeof(object) || conversionType == typeof(Variant)) return conversionType == typeof(object) ? Value : this;
            return Convert.ChangeType(Value, conversionType, provider);
        }
    }

    /// <summary>Delphi variant type codes (VarType results).</summary>
    public static class VarTypes
    {
        public const int varEmpty = 0x0000;
        public const int varNull = 0x0001;
        public const int varSmallint = 0x0002;
        public const int varInteger = 0x0003;
        public const int varSingle = 0x0004;
        public const int varDouble = 0x0005;
        public const int varCurrency = 0x0006;
        public const int varDate = 0x0007;
        public const int varOleStr = 0x0008;
        public const int varDispatch = 0x0009;
        public const int varError = 0x000A;
        public const int varBoolean = 0x000B;
        public const int varVariant = 0x000C;
        public const int varUnknown = 0x000D;
        public const int varDecimal = 0x000E;
        public const int varShortInt = 0x0010;
        public const int varByte = 0x0011;
        public const int varWord = 0x0012;
        public const int varLongWord = 0x0013;
        public const int varInt64 = 0x0014;
        public const int varUInt64 = 0x0015;
        public const int varChar = 0x0016;
        public const int varDateTime = 0x0017;
        public const int varObject = 0x0049;
        public const int varString = 0x0100;
        public const int varTypeMask = 0x0FFF;
        public const int varArray = 0x2000;
    }

    /// <summary>Conversions between .NET values and Delphi Variants (the implicit operators of Variant).</summary>
    public static class VariantHelper
    {
        /// <summary>A Variant read as the type its target needs (the Variant converts implicitly).</summary>
        public static Variant op_Implicit(object Value) { return new Variant(Value); }
        public static Variant op_Implicit(Variant Value) { return Value; }

        public static object op_Implicit(bool Value) { return Value; }
        public static object op_Implicit(string Value) { return Value; }
        public static object op_Implicit(char Value) { return Value.ToString(); }
        public static object op_Implicit(int Value) { return Value; }
        public static object op_Implicit(long Value) { return Value; }
        public static object op_Implicit(short Value) { return Value; }
        public static object op_Implicit(sbyte Value) { return Value; }
        public static object op_Implicit(byte Value) { return Value; }
        public static object op_Implicit(ushort Value) { return Value; }
        public static object op_Implicit(uint Value) { return Value; }
        public static object op_Implicit(double Value) { return Value; }
        public static object op_Implicit(float Value) { return Value; }
        public static object op_Implicit(decimal Value) { return Value; }
        public static object op_Implicit(Currency Value) { return Value.ToDecimal(); }
        /// <summary>A date variant (varDate) holds a System.DateTime.</summary>
        public static object op_Implicit(TDateTime Value) { return Value.ToDateTime(); }
        public static object op_Implicit(DateTime Value) { return Value; }

        /// <summary>Element of a variant array at the indices.</summary>
        public static object get_Items(object Self, int[] Indices)
        {
            Array a = Borland.Vcl.Units.Variants.Unwrap(Self) as Array;
            if (a == null) throw new Borland.Vcl.Units.Variants.EVariantError("Variant is not an array");
            return a.GetValue(Indices);
        }

        public static void set_Items(object Self, int[] Indices, object Value)
        {
            Array a = Borland.Vcl.Units.Variants.Unwrap(Self) as Array;
            if (a == null) throw new Borland.Vcl.Units.Variants.EVariantError("Variant is not an array");
            a.SetValue(Borland.Vcl.Units.Variants.Unwrap(Value), Indices);
        }
    }

    /// <summary>Conversions between .NET values and OleVariants.</summary>
    public static class OleVariantHelper
    {
        public static Variant op_Implicit(object Value) { return new Variant(Value); }
        public static Variant op_Implicit(Variant Value) { return Value; }
        public static object op_Implicit(string Value) { return Value; }
        public static object op_Implicit(int Value) { return Value; }
        public static object op_Implicit(bool Value) { return Value; }
        public static object op_Implicit(double Value) { return Value; }
        public static object op_Implicit(TDateTime Value) { return Value.ToDateTime(); }
    }
}

namespace Borland.Vcl.Units
{
    using Borland.Vcl;

    /// <summary>Unit class of Variants.</summary>
    [TUnitName("Borland.Vcl.Variants")]
    public static partial class Variants
    {
        public class EVariantError : Exception
        {
            public EVariantError(string Message) : base(Message) { }
        }

        public const int varEmpty = VarTypes.varEmpty;
        public const int varNull = VarTypes.varNull;
        public const int varSmallint = VarTypes.varSmallint;
        public const int varInteger = VarTypes.varInteger;
        public const int varSingle = VarTypes.varSingle;
        public const int varDouble = VarTypes.varDouble;
        public const int varCurrency = VarTypes.varCurrency;
        public const int varDate = VarTypes.varDate;
        public const int varByte = VarTypes.varByte;
        public const int varWord = VarTypes.varWord;

        /// <summary>The value a Variant wrapper holds, or V itself.</summary>
        internal static object Unwrap(object V)
        {
            return V is Variant ? ((Variant)V).Value : V;
        }

        public static object Null() { return DBNull.Value; }
        public static object Unassigned() { return null; }

        private static int ElementVarType(Type T)
        {
            if (T == typeof(object)) return VarTypes.varVariant;
            if (T == typeof(short)) return varSmallint;
            if (T == typeof(int)) return varInteger;
            if (T == typeof(float)) return varSingle;
            if (T == typeof(double)) return varDouble;
            if (T == typeof(decimal) || T == typeof(Currency)) return varCurrency;
            if (T == typeof(DateTime) || T == typeof(TDateTime)) return varDate;
            if (T == typeof(string) || T == typeof(char)) return VarTypes.varString;
            if (T == typeof(bool)) return VarTypes.varBoolean;
            if (T == typeof(sbyte)) return VarTypes.varShortInt;
            if (T == typeof(byte)) return varByte;
            if (T == typeof(ushort)) return varWord;
            if (T == typeof(uint)) return VarTypes.varLongWord;
            if (T == typeof(long)) return VarTypes.varInt64;
            if (T == typeof(ulong)) return VarTypes.varUInt64;
            if (T.IsEnum) return ElementVarType(Enum.GetUnderlyingType(T));
            if (T == typeof(TBcd)) return FMTBcd.varFMTBcd;
            if (T == typeof(TSQLTimeStamp)) return SqlTimSt.varSQLTimeStamp;
            return VarTypes.varObject;
        }

        private static Type TypeOfVarType(int VarType)
        {
            switch (VarType & VarTypes.varTypeMask)
            {
                case varSmallint: return typeof(short);
                case varInteger: return typeof(int);
                case varSingle: return typeof(float);
                case varDouble: return typeof(double);
                case varCurrency: return typeof(decimal);
                case varDate: return typeof(DateTime);
                case VarTypes.varOleStr:
                case VarTypes.varString:
                case 0x0102: return typeof(string);
                case VarTypes.varBoolean: return typeof(bool);
                case VarTypes.varShortInt: return typeof(sbyte);
                case varByte: return typeof(byte);
                case varWord: return typeof(ushort);
                case VarTypes.varLongWord: return typeof(uint);
                case VarTypes.varInt64: return typeof(long);
                case VarTypes.varUInt64: return typeof(ulong);
                default: return typeof(object);
            }
        }

        /// <summary>The variant type code of V (VarTypes.varArray or'ed with the element type for arrays).</summary>
        public static int VarType(object V)
        {
            V = Unwrap(V);
            if (V == null) return varEmpty;
            if (V is DBNull) return varNull;
            Array a = V as Array;
            if (a != null) return VarTypes.varArray | ElementVarType(a.GetType().GetElementType());
            return ElementVarType(V.GetType());
        }

        public static bool VarIsNull(object V) { return Unwrap(V) is DBNull; }
        public static bool VarIsEmpty(object V) { return Unwrap(V) == null; }
        public static bool VarIsClear(object V) { return Unwrap(V) == null; }
        public static bool VarIsArray(object V) { return Unwrap(V) is Array; }
        public static bool VarIsStr(object V) { V = Unwrap(V); return V is string || V is char || V is AnsiString; }
        public static void VarClear(ref object V) { V = null; }

        /// <summary>The variant as a string: empty for Unassigned and Null, numbers and dates with the global settings.</summary>
        public static string VarToStr(object V)
        {
            V = Unwrap(V);
            if (V == null || V is DBNull) return "";
            if (V is string) return (string)V;
            if (V is bool) return SysUtils.BoolToStr((bool)V, true);
            if (V is double || V is float) return SysUtils.FloatToStr(Convert.ToDouble(V, CultureInfo.InvariantCulture));
            if (V is decimal) return SysUtils.CurrToStr(new Currency((decimal)V));
            if (V is Currency) return SysUtils.CurrToStr((Currency)V);
            if (V is DateTime) return SysUtils.DateTimeToStr(new TDateTime((DateTime)V));
            if (V is TDateTime) return SysUtils.DateTimeToStr((TDateTime)V);
            if (V is AnsiString) return ((AnsiString)V).ToString();
            if (V is IConvertible) return Convert.ToString(V, CultureInfo.InvariantCulture);
            return V.ToString();
        }

        public static string VarToWideStr(object V) { return VarToStr(V); }

        public static TDateTime VarToDateTime(object V)
        {
            V = Unwrap(V);
            if (V is DateTime) return new TDateTime((DateTime)V);
            if (V is TDateTime) return (TDateTime)V;
            if (V is string) return SysUtils.StrToDateTime((string)V);
            if (V == null || V is DBNull) throw new EVariantError("Could not convert variant of type (Null) into type (Date)");
            return new TDateTime(Convert.ToDouble(V, CultureInfo.InvariantCulture));
        }

        /// <summary>V converted to the variant type VarType.</summary>
        public static object VarAsType(object V, int VarType)
        {
            V = Unwrap(V);
            int t = VarType & VarTypes.varTypeMask;
            if (t == varEmpty) return null;
            if (t == varNull) return DBNull.Value;
            if (t == VarTypes.varVariant) return V;
            Type target = TypeOfVarType(t);
            if (V == null) // Unassigned converts to the empty value of the type
                return target == typeof(string) ? "" : target == typeof(DateTime) ? new DateTime(1899, 12, 30) : target.IsValueType ? Activator.CreateInstance(target) : null;
            if (V is DBNull)
                throw new EVariantError(string.Format("Could not convert variant of type (Null) into type ({0})", target.Name));
            if (target == typeof(string)) return VarToStr(V);
            if (target == typeof(DateTime)) return VarToDateTime(V).ToDateTime();
            if (target == typeof(bool) && V is string) return SysUtils.StrToBool((string)V);
            if (V is string && target != typeof(object))
                V = SysUtils.StrToFloat((string)V);
            if (V is TDateTime) V = ((TDateTime)V).Value;
            if (V is DateTime) V = ((DateTime)V).ToOADate();
            if (V is Currency) V = ((Currency)V).ToDecimal();
            try
            {
                if (target != typeof(bool) && target != typeof(object) && target != typeof(float) && target != typeof(double) && target != typeof(decimal) && (V is double || V is float || V is decimal))
                    V = global::System.Math.Round(Convert.ToDecimal(V, CultureInfo.InvariantCulture), MidpointRounding.ToEven);
                return target == typeof(object) ? V : Convert.ChangeType(V, target, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                if (e is InvalidCastException || e is FormatException || e is OverflowException)
                    throw new EVariantError(string.Format("Could not convert variant of type ({0}) into type ({1})", V.GetType().Name, target.Name));
                throw;
            }
        }

        /// <summary>A variant array: Bounds holds low and high bound of each dimension.</summary>
        public static object VarArrayCreate(int[] Bounds, int VarType)
        {
            if (Bounds == null || Bounds.Length == 0 || Bounds.Length % 2 != 0) throw new EVariantError("Bad variant array bounds");
            int dims = Bounds.Length / 2;
            int[] lengths = new int[dims], lows = new int[dims];
            for (int i = 0; i < dims; i++)
            {
                lows[i] = Bounds[2 * i];
                lengths[i] = Bounds[2 * i + 1] - Bounds[2 * i] + 1;
                if (lengths[i] < 0) throw new EVariantError("Bad variant array bounds");
            }
            return Array.CreateInstance(TypeOfVarType(VarType), lengths, lows);
        }

        /// <summary>High bound of the 1-based dimension Dim.</summary>
        public static int VarArrayHighBound(object A, int Dim) { return AsArray(A).GetUpperBound(Dim - 1); }
        /// <summary>
        /// A Dim that is out of range raises the IndexOutOfRangeException of Array.GetLowerBound
        /// here, and of GetUpperBound in VarArrayHighBound, not an EVariantError.
        /// </summary>
        public static int VarArrayLowBound(object A, int Dim) { return AsArray(A).GetLowerBound(Dim - 1); }
        public static object VarArrayGet(object A, int[] Indices) { return AsArray(A).GetValue(Indices); }

        private static Array AsArray(object A)
        {
            Array a = Unwrap(A) as Array;
            if (a == null) throw new EVariantError("Variant is not an array");
            return a;
        }
    }
}
