// Stand-in for the Delphi for .NET runtime unit System (Borland.Delphi): the class-reference
// (metaclass) machinery, the compiler attributes, TObjectHelper, TDateTime, AnsiString, AnsiChar,
// Currency, EConvertError, and the unit class Borland.Delphi.Units.System with the runtime functions
// that the converted code calls (plain and obfuscated names alike). Written from the callers in 004.
// Note: a namespace Borland.Delphi.System exists (Namespaces.cs), so code inside Borland.Delphi
// writes global::System where a bare System would bind to it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace Borland.Delphi
{
    /// <summary>Kind of a converted Delphi method, as recorded by TMethodAttribute.</summary>
    public enum MethodKind : uint
    {
        mkProcedure, mkFunction, mkConstructor, mkDestructor, mkClassProcedure, mkClassFunction,
        mkClassConstructor, mkOperatorOverload, mkSafeProcedure, mkSafeFunction, mkLocal
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TUnitNameAttribute : Attribute
    {
        public readonly string UnitName;
        public TUnitNameAttribute(string UnitName) { this.UnitName = UnitName; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TMethodAttribute : Attribute
    {
        public readonly uint Kind;
        public TMethodAttribute(uint Kind) { this.Kind = Kind; }
        public TMethodAttribute(int Kind) { this.Kind = (uint)Kind; }
        public TMethodAttribute(MethodKind Kind) { this.Kind = (uint)Kind; }
    }

    /// <summary>Gives a constructor the Delphi name it had (a named constructor such as CreateByName).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TIdentifierAttribute : Attribute
    {
        public readonly string Identifier;
        public TIdentifierAttribute(string Identifier) { this.Identifier = Identifier; }
    }

    /// <summary>Marks a constant as the key of a resource string (see System.LoadResString).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TResourceKeyStringAttribute : Attribute
    {
        public TResourceKeyStringAttribute() { }
    }

    /// <summary>Records the Delphi type an item stands for (class references, sets).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TAliasTypeAttribute : Attribute
    {
        public readonly Type AliasType;
        public TAliasTypeAttribute(Type AliasType) { this.AliasType = AliasType; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TSetElementTypeAttribute : Attribute
    {
        public readonly Type ElementType;
        public TSetElementTypeAttribute(Type ElementType) { this.ElementType = ElementType; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TClassRefAttribute : Attribute
    {
        public readonly Type InstanceType;
        public TClassRefAttribute(Type InstanceType) { this.InstanceType = InstanceType; }
    }

    /// <summary>Marks a TDateTime that holds a date only.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TDateAttribute : Attribute { }

    /// <summary>Marks a TDateTime that holds a time only.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TTimeAttribute : Attribute { }

    /// <summary>Marks an object parameter that carries an interface reference.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class IInterfaceAttribute : Attribute { }

    /// <summary>Base of the marker types that make a Delphi "type X = type Y" distinct.</summary>
    public class TUniqueTypeModifier
    {
    }

    /// <summary>Base of the alias classes that name the class-reference type they stand for.</summary>
    public class TAliasTypeBase
    {
    }

    /// <summary>Unit finalization routine, registered through System.AddFinalizeHandler and its aliases.</summary>
    public delegate void _FinalizeHandler();

    /// <summary>
    /// Root class reference (Delphi "class of TObject"). A class reference names the type it
    /// creates (FInstanceTypeHandle) and its parent class reference (FClassParent); derived
    /// metaclasses override CreateInstance as virtual constructors. Two references are equal when
    /// they name the same type.
    /// </summary>
    public class __na21253d601aa31a4612b438b
    {
        public RuntimeTypeHandle FInstanceTypeHandle;
        public __na21253d601aa31a4612b438b FClassParent;

        public __na21253d601aa31a4612b438b() { }

        /// <summary>The type whose instances this class reference creates.</summary>
        public Type InstanceType()
        {
            return FInstanceTypeHandle.Value == IntPtr.Zero ? null : Type.GetTypeFromHandle(FInstanceTypeHandle);
        }

        /// <summary>Creates an instance of InstanceType through its constructor that takes Args.</summary>
        protected internal object CreateOf(params object[] Args)
        {
            Type t = InstanceType();
            if (t == null)
                throw new InvalidOperationException("Class reference without an instance type");
            return Activator.CreateInstance(t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance,
                null, Args, null);
        }

        public virtual object CreateInstance() { return CreateOf(); }

        public static bool operator ==(__na21253d601aa31a4612b438b A, __na21253d601aa31a4612b438b B)
        {
            if (ReferenceEquals(A, B)) return true;
            if (ReferenceEquals(A, null) || ReferenceEquals(B, null)) return false;
            return A.FInstanceTypeHandle.Value != IntPtr.Zero && A.FInstanceTypeHandle.Equals(B.FInstanceTypeHandle);
        }

        public static bool operator !=(__na21253d601aa31a4612b438b A, __na21253d601aa31a4612b438b B) { return !(A == B); }

        public override bool Equals(object obj) { return this == (obj as __na21253d601aa31a4612b438b); }

        public override int GetHashCode()
        {
            return FInstanceTypeHandle.Value == IntPtr.Zero ? RuntimeHelpers.GetHashCode(this) : FInstanceTypeHandle.GetHashCode();
        }

        public override string ToString()
        {
            Type t = InstanceType();
            return t == null ? base.ToString() : t.Name;
        }
    }

    /// <summary>Delphi TClass: a class reference with Create.</summary>
    public class TClass : __na21253d601aa31a4612b438b
    {
        public virtual object Create() { return CreateInstance(); }
    }

    /// <summary>Class reference type written as __TClass in the converted code.</summary>
    public class __TClass : TClass
    {
    }

    /// <summary>Class reference type written as TMetaClass in the converted code.</summary>
    public class TMetaClass : __TClass
    {
    }

    /// <summary>
    /// The class reference most metaclasses derive from; TObjectHelper.ClassType returns it.
    /// The overloads of CreateInstance are the virtual constructors that the metaclasses override.
    /// </summary>
    public partial class DelphiClassRef : TMetaClass
    {
        public DelphiClassRef() { }

        public DelphiClassRef(Type AType)
        {
            if (AType != null)
                FInstanceTypeHandle = AType.TypeHandle;
        }

        public virtual object CreateInstance(bool IsUnicode) { return CreateOf(IsUnicode); }
        public virtual object CreateInstance(IntPtr ASvcCtx) { return CreateOf(ASvcCtx); }
        public virtual object CreateInstance(ushort DataType) { return CreateOf(DataType); }
    }

    /// <summary>Delphi's string functions on .NET strings (a null string is the empty string).</summary>
    public static class StringHelper
    {
        public static int Length(string S) { return S == null ? 0 : S.Length; }
    }

    /// <summary>Delphi's TObject methods for any .NET object and for class references.</summary>
    public static class TObjectHelper
    {
        private static readonly Dictionary<Type, __na21253d601aa31a4612b438b> FDeclared = new Dictionary<Type, __na21253d601aa31a4612b438b>();
        private static readonly Dictionary<Type, DelphiClassRef> FGeneric = new Dictionary<Type, DelphiClassRef>();

        /// <summary>
        /// The class reference declared for exactly AType: a nested metaclass of AType whose
        /// FInstanceTypeHandle names AType. A static field of the metaclass's own type that holds
        /// such an instance (the shared instance the code uses) is preferred. Null when none.
        /// </summary>
        internal static __na21253d601aa31a4612b438b DeclaredClassRef(Type AType)
        {
            if (AType == null) return null;
            lock (FDeclared)
            {
                __na21253d601aa31a4612b438b result;
                if (FDeclared.TryGetValue(AType, out result)) return result;
                result = null;
                const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic;
                foreach (Type nested in AType.GetNestedTypes(all))
                {
                    if (nested.IsAbstract || nested.IsGenericTypeDefinition || !typeof(__na21253d601aa31a4612b438b).IsAssignableFrom(nested))
                        continue;
                    foreach (FieldInfo f in nested.GetFields(all | BindingFlags.Static))
                    {
                        if (!typeof(__na21253d601aa31a4612b438b).IsAssignableFrom(f.FieldType)) continue;
                        __na21253d601aa31a4612b438b v = null;
                        try { v = f.GetValue(null) as __na21253d601aa31a4612b438b; } catch (Exception) { }
                        if (v != null && v.FInstanceTypeHandle.Equals(AType.TypeHandle)) { result = v; break; }
                    }
                    if (result == null && nested.GetConstructor(BindingFlags.Instance | all, null, Type.EmptyTypes, null) != null)
                    {
                        __na21253d601aa31a4612b438b v = null;
                        try { v = (__na21253d601aa31a4612b438b)Activator.CreateInstance(nested, true); } catch (Exception) { }
                        if (v != null && v.FInstanceTypeHandle.Equals(AType.TypeHandle)) result = v;
                    }
                    if (result != null) break;
                }
                FDeclared[AType] = result;
                return result;
            }
        }

        /// <summary>A plain class reference for AType (used when no metaclass is declared for it).</summary>
        internal static DelphiClassRef GenericClassRef(Type AType)
        {
            if (AType == null) return null;
            lock (FGeneric)
            {
                DelphiClassRef result;
                if (!FGeneric.TryGetValue(AType, out result))
                {
                    result = new DelphiClassRef(AType);
                    FGeneric[AType] = result;
                }
                return result;
            }
        }

        /// <summary>The class reference of AType as a DelphiClassRef: the declared one if it is one.</summary>
        internal static DelphiClassRef ClassRefOfType(Type AType)
        {
            return DeclaredClassRef(AType) as DelphiClassRef ?? GenericClassRef(AType);
        }

        public static DelphiClassRef ClassType(object Self)
        {
            return Self == null ? null : ClassRefOfType(Self.GetType());
        }

        public static string ClassName(__na21253d601aa31a4612b438b Self)
        {
            Type t = Self == null ? null : Self.InstanceType();
            return t == null ? "" : t.Name;
        }

        public static string ClassName(object Self)
        {
            if (Self is __na21253d601aa31a4612b438b) return ClassName((__na21253d601aa31a4612b438b)Self);
            return Self == null ? "" : Self.GetType().Name;
        }

        public static bool ClassNameIs(__na21253d601aa31a4612b438b Self, string Name)
        {
            return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase);
        }

        public static bool ClassNameIs(object Self, string Name)
        {
            return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase);
        }

        public static DelphiClassRef ClassParent(__na21253d601aa31a4612b438b Self)
        {
            if (Self == null) return null;
            if (!ReferenceEquals(Self.FClassParent, null))
            {
                DelphiClassRef parent = Self.FClassParent as DelphiClassRef;
                return parent ?? GenericClassRef(Self.FClassParent.InstanceType());
            }
            Type t = Self.InstanceType();
            return t == null || t.BaseType == null ? null : ClassRefOfType(t.BaseType);
        }

        public static Type ClassInfo(__na21253d601aa31a4612b438b Self)
        {
            return Self == null ? null : Self.InstanceType();
        }

        public static Type ClassInfo(object Self)
        {
            if (Self is __na21253d601aa31a4612b438b) return ClassInfo((__na21253d601aa31a4612b438b)Self);
            return Self == null ? null : Self.GetType();
        }

        public static bool InheritsFrom(__na21253d601aa31a4612b438b Self, __na21253d601aa31a4612b438b AClass)
        {
            if (Self == null || AClass == null) return false;
            Type t = Self.InstanceType(), a = AClass.InstanceType();
            return t != null && a != null && a.IsAssignableFrom(t);
        }

        private const BindingFlags MethodFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance
            | BindingFlags.Static | BindingFlags.IgnoreCase | BindingFlags.FlattenHierarchy;

        public static MemberInfo MethodAddress(__na21253d601aa31a4612b438b Self, string AName)
        {
            Type t = Self == null ? null : Self.InstanceType();
            if (t == null || string.IsNullOrEmpty(AName)) return null;
            foreach (MethodInfo m in t.GetMethods(MethodFlags))
                if (string.Equals(m.Name, AName, StringComparison.OrdinalIgnoreCase))
                    return m;
            return null;
        }

        public static MemberInfo MethodAddress(object Self, string AName)
        {
            if (Self is __na21253d601aa31a4612b438b) return MethodAddress((__na21253d601aa31a4612b438b)Self, AName);
            return Self == null ? null : MethodAddress(ClassType(Self), AName);
        }

        public static string MethodName(__na21253d601aa31a4612b438b Self, MemberInfo ACode)
        {
            return ACode == null ? "" : ACode.Name;
        }

        /// <summary>The value of the field AName of Self (Delphi returns the field's address).</summary>
        public static object FieldAddress(object Self, string AName)
        {
            if (Self == null || string.IsNullOrEmpty(AName)) return null;
            for (Type t = Self.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(AName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(Self);
            }
            return null;
        }

        /// <summary>
        /// Delphi's message dispatch. No class here declares message handlers, so the message goes
        /// to TObject's default handler, which leaves it untouched.
        /// </summary>
        public static void Dispatch(object Self, ref object Message)
        {
        }

        /// <summary>Delphi Free: disposes the object when it holds resources.</summary>
        public static void Free(object Self)
        {
            IDisposable d = Self as IDisposable;
            if (d != null) d.Dispose();
        }
    }

    /// <summary>Static helpers on types, reached as Delphi._TObject.</summary>
    public static class Delphi
    {
        public static class _TObject
        {
            public static string ClassName(Type AType) { return AType == null ? "" : AType.Name; }
        }
    }

    /// <summary>Delphi TDateTime: days since 1899-12-30 with the time of day as the fraction (OLE date).</summary>
    [Serializable]
    public struct TDateTime : IComparable, IFormattable
    {
        public double Value;

        public TDateTime(double Value) { this.Value = Value; }

        public TDateTime(DateTime Value) { this.Value = Value.ToOADate(); }

        public static implicit operator double(TDateTime D) { return D.Value; }
        public static implicit operator TDateTime(double D) { return new TDateTime(D); }
        public static explicit operator DateTime(TDateTime D) { return D.ToDateTime(); }
        public static explicit operator TDateTime(DateTime D) { return new TDateTime(D); }

        /// <summary>Whole days, truncated toward zero (Delphi Trunc).</summary>
        public static long op_Trunc(TDateTime D) { return (long)Math.Truncate(D.Value); }

        public DateTime ToDateTime() { return DateTime.FromOADate(Value); }

        public int CompareTo(object obj)
        {
            if (obj is TDateTime) return Value.CompareTo(((TDateTime)obj).Value);
            if (obj is double) return Value.CompareTo((double)obj);
            if (obj is DateTime) return Value.CompareTo(((DateTime)obj).ToOADate());
            return obj == null ? 1 : Value.CompareTo(Convert.ToDouble(obj));
        }

        public override string ToString() { return Borland.Vcl.Units.SysUtils.DateTimeToStr(this); }

        public string ToString(string format, IFormatProvider provider)
        {
            return format == null ? ToString() : Borland.Vcl.Units.SysUtils.FormatDateTime(format, this);
        }
    }

    /// <summary>Delphi Currency: a fixed-point number with four decimals, stored as a 64-bit integer.</summary>
    [Serializable]
    public struct Currency : IComparable
    {
        public long FValue; // the value times 10000

        internal static Currency FromScaled(long Scaled) { Currency c; c.FValue = Scaled; return c; }

        public Currency(decimal Value) { FValue = (long)decimal.Round(Value * 10000m, MidpointRounding.ToEven); }
        public Currency(double Value) { FValue = (long)Math.Round(Value * 10000.0, MidpointRounding.ToEven); }

        public decimal ToDecimal() { return FValue / 10000m; }
        public double ToDouble() { return FValue / 10000.0; }

        public static implicit operator Currency(int V) { return FromScaled(V * 10000L); }
        public static implicit operator Currency(long V) { return FromScaled(V * 10000L); }
        public static implicit operator Currency(decimal V) { return new Currency(V); }
        public static explicit operator Currency(double V) { return new Currency(V); }
        public static implicit operator decimal(Currency C) { return C.ToDecimal(); }
        public static implicit operator double(Currency C) { return C.ToDouble(); }
        public static explicit operator long(Currency C) { return (long)Math.Round(C.ToDouble(), MidpointRounding.ToEven); }
        public static explicit operator int(Currency C) { return (int)(long)C; }

        public static bool operator ==(Currency A, Currency B) { return A.FValue == B.FValue; }
        public static bool operator !=(Currency A, Currency B) { return A.FValue != B.FValue; }
        public static bool operator <(Currency A, Currency B) { return A.FValue < B.FValue; }
        public static bool operator >(Currency A, Currency B) { return A.FValue > B.FValue; }
        public static bool operator <=(Currency A, Currency B) { return A.FValue <= B.FValue; }
        public static bool operator >=(Currency A, Currency B) { return A.FValue >= B.FValue; }
        public static Currency operator +(Currency A, Currency B) { return FromScaled(A.FValue + B.FValue); }
        public static Currency operator -(Currency A, Currency B) { return FromScaled(A.FValue - B.FValue); }
        public static Currency operator -(Currency A) { return FromScaled(-A.FValue); }
        public static Currency operator *(Currency A, Currency B) { return new Currency(A.ToDecimal() * B.ToDecimal()); }
        public static Currency operator /(Currency A, Currency B) { return new Currency(A.ToDecimal() / B.ToDecimal()); }
        public override bool Equals(object obj) { return obj is Currency && ((Currency)obj).FValue == FValue; }
        public override int GetHashCode() { return FValue.GetHashCode(); }

        public int CompareTo(object obj)
        {
            if (obj is Currency) return FValue.CompareTo(((Currency)obj).FValue);
            return ToDecimal().CompareTo(Convert.ToDecimal(obj));
        }

        public override string ToString() { return ToDecimal().ToString(global::System.Globalization.CultureInfo.CurrentCulture); }
    }

    /// <summary>Delphi AnsiString: single-byte text held as bytes (one byte a character).</summary>
    [Serializable]
    public struct AnsiString
    {
        public byte[] Data;

        public AnsiString(byte[] Data) { this.Data = Data; }

        public int Length { get { return Data == null ? 0 : Data.Length; } }

        public static implicit operator string(AnsiString S) { return Borland.Delphi.Units.System.FromAnsiText(S.Data); }
        public static implicit operator AnsiString(string S) { return new AnsiString(Borland.Delphi.Units.System.ToAnsiText(S)); }

        public override string ToString() { return Borland.Delphi.Units.System.FromAnsiText(Data); }
    }

    /// <summary>Delphi AnsiChar: a single-byte character.</summary>
    [Serializable]
    public struct AnsiChar : IComparable
    {
        public byte Value;

        public AnsiChar(byte Value) { this.Value = Value; }

        public static explicit operator AnsiChar(char C) { return new AnsiChar(Borland.Delphi.Units.System.CharToAnsiByte(C)); }
        public static explicit operator AnsiChar(byte B) { return new AnsiChar(B); }
        public static explicit operator AnsiChar(int B) { return new AnsiChar(unchecked((byte)B)); }
        public static explicit operator AnsiChar(sbyte B) { return new AnsiChar(unchecked((byte)B)); }
        public static explicit operator byte(AnsiChar C) { return C.Value; }
        public static explicit operator char(AnsiChar C) { return Borland.Delphi.Units.System.AnsiCharToChar(C); }
        public static explicit operator int(AnsiChar C) { return C.Value; }
        public static bool operator ==(AnsiChar A, AnsiChar B) { return A.Value == B.Value; }
        public static bool operator !=(AnsiChar A, AnsiChar B) { return A.Value != B.Value; }
        public override bool Equals(object obj) { return obj is AnsiChar && ((AnsiChar)obj).Value == Value; }
        public override int GetHashCode() { return Value; }
        public int CompareTo(object obj) { return Value.CompareTo(((AnsiChar)obj).Value); }
        public override string ToString() { return ((char)this).ToString(); }
    }

    /// <summary>Delphi LongBool: a 32-bit Windows BOOL, true when not zero.</summary>
    [Serializable]
    public struct LongBool
    {
        public int Value;

        public LongBool(int Value) { this.Value = Value; }

        public static explicit operator LongBool(int V) { return new LongBool(V); }
        public static explicit operator int(LongBool B) { return B.Value; }
        public static implicit operator LongBool(bool V) { return new LongBool(V ? -1 : 0); }
        public static implicit operator bool(LongBool B) { return B.Value != 0; }
        public static bool operator ==(LongBool A, LongBool B) { return (A.Value != 0) == (B.Value != 0); }
        public static bool operator !=(LongBool A, LongBool B) { return !(A == B); }
        public override bool Equals(object obj) { return obj is LongBool && this == (LongBool)obj; }
        public override int GetHashCode() { return Value != 0 ? 1 : 0; }
    }

    /// <summary>Raised when a string does not convert to the type asked for (SysUtils in Delphi).</summary>
    public class EConvertError : Exception
    {
        public EConvertError() { }
        public EConvertError(string Message) : base(Message) { }
        public EConvertError(string Message, Exception InnerException) : base(Message, InnerException) { }
    }

    /// <summary>Raised by a failed Assert.</summary>
    public class EAssertionFailed : Exception
    {
        public EAssertionFailed() { }
        public EAssertionFailed(string Message) : base(Message) { }
        public EAssertionFailed(string Message, Exception InnerException) : base(Message, InnerException) { }
    }
}

namespace Borland.Delphi.Units
{
    using Borland.Delphi;
    using Encoding = global::System.Text.Encoding;
    using Type = global::System.Type;
    using Exception = global::System.Exception;
    using IntPtr = global::System.IntPtr;
    using RuntimeTypeHandle = global::System.RuntimeTypeHandle;

    /// <summary>Unit class of the Delphi System unit: strings, class references, assertions, finalization.</summary>
    [TUnitName("Borland.Delphi.System")]
    public static partial class System
    {
        /// <summary>The exception object being handled, set by the converted except blocks.</summary>
        public static object LastError;
        /// <summary>The exception object being handled (another name the converted except blocks use).</summary>
        public static object __n27183e02080b4dd4d85181a9;
        /// <summary>The exception object being acquired by an except block.</summary>
        public static object EAcquireException;

        /// <summary>Resource string of the unit (see LoadResString).</summary>
        public const string SInvalidFilename = "Invalid file name";

        // ---------------------------------------------------------------- string comparison

        /// <summary>Delphi string comparison (=, &lt;, &gt;): ordinal, a null string is empty.</summary>
        public static int __n5c13c701d68c16d38d30a747(string S1, string S2)
        {
            return global::System.Math.Sign(string.CompareOrdinal(S1 ?? "", S2 ?? ""));
        }

        public static int CompareStr(string S1, string S2) { return __n5c13c701d68c16d38d30a747(S1, S2); }
        public static int CompareStrings(string S1, string S2) { return __n5c13c701d68c16d38d30a747(S1, S2); }
        public static int WStrCmp(string S1, string S2) { return __n5c13c701d68c16d38d30a747(S1, S2); }
        public static int StrCompare(string S1, string S2) { return __n5c13c701d68c16d38d30a747(S1, S2); }
        public static int StringCompare(string S1, string S2) { return __n5c13c701d68c16d38d30a747(S1, S2); }
        public static int Cmp(string S1, string S2) { return __n5c13c701d68c16d38d30a747(S1, S2); }

        /// <summary>Locale comparison, case-sensitive (Delphi AnsiStrComp).</summary>
        public static int AnsiStrCompAlternate(string S1, string S2)
        {
            return global::System.Math.Sign(string.Compare(S1 ?? "", S2 ?? "", global::System.StringComparison.CurrentCulture));
        }

        /// <summary>Byte-wise comparison of two single-byte strings.</summary>
        public static int AnsiCompare(byte[] S1, byte[] S2)
        {
            int l1 = S1 == null ? 0 : S1.Length, l2 = S2 == null ? 0 : S2.Length;
            for (int i = 0; i < l1 && i < l2; i++)
                if (S1[i] != S2[i]) return S1[i] < S2[i] ? -1 : 1;
            return l1.CompareTo(l2);
        }

        // ---------------------------------------------------------------- string routines (1-based)

        /// <summary>1-based position of SubStr in S, 0 when absent or empty.</summary>
        public static int Pos(string SubStr, string S)
        {
            if (string.IsNullOrEmpty(SubStr) || string.IsNullOrEmpty(S)) return 0;
            return S.IndexOf(SubStr, global::System.StringComparison.Ordinal) + 1;
        }

        public static int Pos(char SubStr, string S)
        {
            return string.IsNullOrEmpty(S) ? 0 : S.IndexOf(SubStr) + 1;
        }

        /// <summary>Count characters of S from the 1-based Index, clipped to the string.</summary>
        public static string Copy(string S, int Index, int Count)
        {
            if (S == null) return "";
            if (Index < 1) Index = 1;
            if (Index > S.Length || Count <= 0) return "";
            if (Count > S.Length - Index + 1) Count = S.Length - Index + 1;
            return S.Substring(Index - 1, Count);
        }

        public static string Copy(string S, int Index) { return Copy(S, Index, int.MaxValue); }

        public static string __n96faef23f3f411bd0cf79c45(string S, int Index, int Count) { return Copy(S, Index, Count); }

        /// <summary>Removes Count characters from S at the 1-based Index.</summary>
        public static void Delete(ref string S, int Index, int Count)
        {
            if (S == null || Index < 1 || Index > S.Length || Count <= 0) return;
            if (Count > S.Length - Index + 1) Count = S.Length - Index + 1;
            S = S.Remove(Index - 1, Count);
        }

        public static void __n69a0037439630d3c9fbaef53(ref string S, int Index, int Count) { Delete(ref S, Index, Count); }

        /// <summary>Inserts Source into S at the 1-based Index (appends when past the end).</summary>
        public static void Insert(string Source, ref string S, int Index)
        {
            if (string.IsNullOrEmpty(Source)) return;
            if (S == null) S = "";
            if (Index < 1) Index = 1;
            if (Index > S.Length + 1) Index = S.Length + 1;
            S = S.Insert(Index - 1, Source);
        }

        public static void __n82cadd7a30a501b551c24b94(string Source, ref string S, int Index) { Insert(Source, ref S, Index); }

        /// <summary>Sets the character at the 0-based Index of S (string element assignment).</summary>
        public static void __ncafe2d68e7e29d260da0ace1(ref string S, int Index, char C)
        {
            if (S == null || Index < 0 || Index >= S.Length) throw new global::System.IndexOutOfRangeException();
            char[] a = S.ToCharArray();
            a[Index] = C;
            S = new string(a);
        }

        /// <summary>Count characters of the array from Start, as a string.</summary>
        public static string __n9f8204a02822eba8753911a9(char[] A, int Start, int Count)
        {
            if (A == null) return "";
            if (Start < 0) Start = 0;
            if (Count > A.Length - Start) Count = A.Length - Start;
            return Count <= 0 ? "" : new string(A, Start, Count);
        }

        /// <summary>Delphi Val for an integer: the value, and in Code 0 or the 1-based position of the first bad character.</summary>
        public static int __ndd13dd50ccc03bb80af9f485(string S, ref int Code)
        {
            S = S ?? "";
            int i = 0, n = S.Length;
            while (i < n && S[i] == ' ') i++;
            bool neg = false;
            if (i < n && (S[i] == '+' || S[i] == '-')) { neg = S[i] == '-'; i++; }
            bool hex = false;
            if (i < n && S[i] == '$') { hex = true; i++; }
            else if (i + 1 < n && S[i] == '0' && (S[i + 1] == 'x' || S[i + 1] == 'X')) { hex = true; i += 2; }
            long v = 0;
            int start = i;
            for (; i < n; i++)
            {
                int d = HexDigit(S[i]);
                if (d < 0 || (!hex && d > 9)) break;
                v = v * (hex ? 16 : 10) + d;
                if (v > (long)int.MaxValue + 1) break;
            }
            if (i < n || i == start || (!neg && v > int.MaxValue) || v > (long)int.MaxValue + 1)
            {
                Code = i + 1;
                return 0;
            }
            Code = 0;
            return (int)(neg ? -v : v);
        }

        private static int HexDigit(char c)
        {
            if (c >= '0' && c <= '9') return c - '0';
            if (c >= 'a' && c <= 'f') return c - 'a' + 10;
            if (c >= 'A' && c <= 'F') return c - 'A' + 10;
            return -1;
        }

        public static string CharToString(char C) { return C.ToString(); }
        public static string __n52585a4b315c98648166f32b(char C) { return C.ToString(); }
        public static char Chr(int B) { return (char)B; }

        public static string StringOfChar(char C, int Count) { return Count <= 0 ? "" : new string(C, Count); }

        // ---------------------------------------------------------------- single-byte text

        /// <summary>The ANSI code page of the system (Delphi's default single-byte encoding).</summary>
        public static Encoding AnsiEncoding { get { return Encoding.Default; } }

        public static byte[] ToAnsiText(string S) { return string.IsNullOrEmpty(S) ? new byte[0] : AnsiEncoding.GetBytes(S); }
        public static byte[] ToAnsiText(byte[] S) { return S ?? new byte[0]; }
        public static byte[] ArrayToAnsiText(byte[] A) { return A == null ? new byte[0] : (byte[])A.Clone(); }
        public static byte[] ArrayToAnsiText(char[] A) { return A == null ? new byte[0] : AnsiEncoding.GetBytes(A); }

        /// <summary>Single-byte text as a string, up to its first zero byte.</summary>
        public static string FromAnsiText(byte[] A)
        {
            if (A == null || A.Length == 0) return "";
            int n = global::System.Array.IndexOf(A, (byte)0);
            return AnsiEncoding.GetString(A, 0, n < 0 ? A.Length : n);
        }

        public static string FromAnsiText(AnsiString A) { return FromAnsiText(A.Data); }
        public static string AnsiTextToString(byte[] A) { return FromAnsiText(A); }
        public static string AnsiBytesToString(byte[] A) { return FromAnsiText(A); }
        public static string BytesToAnsiString(byte[] A) { return FromAnsiText(A); }
        public static string BytesToString(byte[] A) { return FromAnsiText(A); }
        public static string RawByteString(byte[] A) { return FromAnsiText(A); }
        public static string StrPas(byte[] A) { return FromAnsiText(A); }
        public static string __n295aa26e710f203661a48328(byte[] A) { return FromAnsiText(A); }
        public static string ToUnicodeText(byte[] A) { return FromAnsiText(A); }
        public static string ToUnicodeText(AnsiString A) { return FromAnsiText(A.Data); }
        public static string ToWideText(byte[] A) { return FromAnsiText(A); }
        public static string ToWideText(AnsiString A) { return FromAnsiText(A.Data); }

        /// <summary>Text held as UTF-8 bytes, read as a string.</summary>
        public static string RawByteStringPCharUTF8(byte[] A)
        {
            if (A == null) return "";
            int n = global::System.Array.IndexOf(A, (byte)0);
            return Encoding.UTF8.GetString(A, 0, n < 0 ? A.Length : n);
        }

        /// <summary>Delphi StringOf: bytes decoded with the default single-byte encoding.</summary>
        public static string StringOf(byte[] Bytes) { return Bytes == null ? "" : AnsiEncoding.GetString(Bytes); }

        public static byte[] BytesOf(string S) { return ToAnsiText(S); }
        public static byte[] BytesOf(AnsiString S) { return S.Data == null ? new byte[0] : (byte[])S.Data.Clone(); }
        public static byte[] BytesOf(byte[] S) { return S == null ? new byte[0] : (byte[])S.Clone(); }

        public static byte[] AnsiConcat(byte[] A, byte[] B)
        {
            int la = A == null ? 0 : A.Length, lb = B == null ? 0 : B.Length;
            byte[] r = new byte[la + lb];
            if (la > 0) global::System.Buffer.BlockCopy(A, 0, r, 0, la);
            if (lb > 0) global::System.Buffer.BlockCopy(B, 0, r, la, lb);
            return r;
        }

        public static byte[] AnsiFromChar(AnsiChar C) { return new byte[] { C.Value }; }

        /// <summary>Count bytes of A from the 1-based Index, clipped.</summary>
        public static byte[] AnsiCopy(byte[] A, int Index, int Count)
        {
            if (A == null) return new byte[0];
            if (Index < 1) Index = 1;
            if (Index > A.Length || Count <= 0) return new byte[0];
            if (Count > A.Length - Index + 1) Count = A.Length - Index + 1;
            byte[] r = new byte[Count];
            global::System.Buffer.BlockCopy(A, Index - 1, r, 0, Count);
            return r;
        }

        public static char AnsiCharToChar(AnsiChar C)
        {
            return AnsiEncoding.GetChars(new byte[] { C.Value })[0];
        }

        internal static byte CharToAnsiByte(char C)
        {
            if (C < 128) return (byte)C;
            byte[] b = AnsiEncoding.GetBytes(new char[] { C });
            return b.Length > 0 ? b[0] : (byte)'?';
        }

        public static AnsiString UTF8Encode(string S) { return new AnsiString(Encoding.UTF8.GetBytes(S ?? "")); }
        public static string UTF8Decode(AnsiString S) { return S.Data == null ? "" : Encoding.UTF8.GetString(S.Data); }
        public static AnsiString AnsiToUtf8(AnsiString S) { return UTF8Encode(FromAnsiText(S.Data)); }
        public static AnsiString Utf8ToAnsi(AnsiString S) { return new AnsiString(ToAnsiText(UTF8Decode(S))); }

        // ---------------------------------------------------------------- resource strings

        private static readonly global::System.Collections.Generic.Dictionary<string, global::System.Resources.ResourceManager> FResourceManagers =
            new global::System.Collections.Generic.Dictionary<string, global::System.Resources.ResourceManager>();

        /// <summary>
        /// The resource string Key ("Unit:Name") of the unit AUnit: read from the unit's resources
        /// in its assembly (a .resources named after the unit or the unit class). Where the assembly
        /// holds no such resource the key itself is returned.
        /// </summary>
        public static string LoadResString(Type AUnit, string Key)
        {
            if (string.IsNullOrEmpty(Key)) return "";
            int colon = Key.IndexOf(':');
            string unit = colon > 0 ? Key.Substring(0, colon) : (AUnit != null ? AUnit.FullName : "");
            string name = colon > 0 ? Key.Substring(colon + 1) : Key;
            global::System.Reflection.Assembly asm = AUnit != null ? AUnit.Assembly : typeof(System).Assembly;
            foreach (string baseName in new string[] { unit, AUnit != null ? AUnit.FullName : null })
            {
                if (string.IsNullOrEmpty(baseName)) continue;
                global::System.Resources.ResourceManager rm = ResourceManagerFor(asm, baseName);
                if (rm == null) continue;
                try
                {
                    string s = rm.GetString(Key) ?? rm.GetString(name);
                    if (s != null) return s;
                }
                catch (global::System.Resources.MissingManifestResourceException) { }
            }
            // No resources: the unit class may hold the text itself, as a constant named after the key.
            if (AUnit != null)
            {
                FieldInfo f = AUnit.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                string text = f != null ? f.GetValue(null) as string : null;
                if (!string.IsNullOrEmpty(text) && text != Key) return text;
            }
            return Key;
        }

        private static global::System.Resources.ResourceManager ResourceManagerFor(global::System.Reflection.Assembly Asm, string BaseName)
        {
            string k = Asm.FullName + "|" + BaseName;
            lock (FResourceManagers)
            {
                global::System.Resources.ResourceManager rm;
                if (!FResourceManagers.TryGetValue(k, out rm))
                {
                    rm = null;
                    foreach (string res in Asm.GetManifestResourceNames())
                        if (string.Equals(res, BaseName + ".resources", global::System.StringComparison.OrdinalIgnoreCase))
                            rm = new global::System.Resources.ResourceManager(res.Substring(0, res.Length - ".resources".Length), Asm);
                    FResourceManagers[k] = rm;
                }
                return rm;
            }
        }

        public static string LoadResourceString(Type AUnit, string Key) { return LoadResString(AUnit, Key); }
        public static string Trm(Type AUnit, string Key) { return LoadResString(AUnit, Key); }
        public static string __n1ed976cf218efd4876055e6d(Type AUnit, string Key) { return LoadResString(AUnit, Key); }

        // ---------------------------------------------------------------- class references

        /// <summary>The class reference declared for the object's class or, failing that, its nearest ancestor's.</summary>
        public static __na21253d601aa31a4612b438b GetMetaFromObject(object Obj)
        {
            if (Obj == null) return null;
            if (Obj is __na21253d601aa31a4612b438b) return (__na21253d601aa31a4612b438b)Obj;
            return ClassRefOfHandle(Obj is RuntimeTypeHandle ? Type.GetTypeFromHandle((RuntimeTypeHandle)Obj) : Obj.GetType());
        }

        private static __na21253d601aa31a4612b438b ClassRefOfHandle(Type T)
        {
            for (Type t = T; t != null; t = t.BaseType)
            {
                __na21253d601aa31a4612b438b r = TObjectHelper.DeclaredClassRef(t);
                if (!ReferenceEquals(r, null)) return r;
            }
            return TObjectHelper.GenericClassRef(T);
        }

        public static __na21253d601aa31a4612b438b __nef0726f7190bd53527b35cfc(object Obj) { return GetMetaFromObject(Obj); }
        public static __na21253d601aa31a4612b438b ClassOf(object Obj) { return GetMetaFromObject(Obj); }
        public static __na21253d601aa31a4612b438b GetClassRef(object Obj) { return GetMetaFromObject(Obj); }
        public static __na21253d601aa31a4612b438b GetMetaClass(object Obj) { return GetMetaFromObject(Obj); }
        public static __na21253d601aa31a4612b438b TypeOf(object Obj) { return GetMetaFromObject(Obj); }
        public static __na21253d601aa31a4612b438b GetClassReference(object Obj) { return GetMetaFromObject(Obj); }
        public static __na21253d601aa31a4612b438b GetClassType(object Obj) { return GetMetaFromObject(Obj); }
        public static __na21253d601aa31a4612b438b ClassRefOf(object Obj) { return GetMetaFromObject(Obj); }

        /// <summary>The class reference of the type with handle H.</summary>
        public static __na21253d601aa31a4612b438b ClassFromHandle(RuntimeTypeHandle H) { return ClassRefOfHandle(Type.GetTypeFromHandle(H)); }
        public static __na21253d601aa31a4612b438b ClassRefOf(RuntimeTypeHandle H) { return ClassFromHandle(H); }
        public static __na21253d601aa31a4612b438b GetClassRef(RuntimeTypeHandle H) { return ClassFromHandle(H); }
        public static __na21253d601aa31a4612b438b __nd4cd7ea24a2e75b168225417(RuntimeTypeHandle H) { return ClassFromHandle(H); }

        // ---------------------------------------------------------------- assertions

        /// <summary>A failed assertion: raises EAssertionFailed with the message, file and line.</summary>
        public static void __na9e2653a6652c9751c5e0669(string Message, string FileName, int LineNumber)
        {
            throw new EAssertionFailed(string.Format("{0} ({1}, line {2})",
                string.IsNullOrEmpty(Message) ? "Assertion failure" : Message, FileName, LineNumber));
        }

        public static void AssertionFailed(string Message, string FileName, int LineNumber) { __na9e2653a6652c9751c5e0669(Message, FileName, LineNumber); }
        public static void AssertFailed(string Message, string FileName, int LineNumber) { __na9e2653a6652c9751c5e0669(Message, FileName, LineNumber); }
        public static void AssertFailure(string Message, string FileName, int LineNumber) { __na9e2653a6652c9751c5e0669(Message, FileName, LineNumber); }
        public static void AssertError(string Message, string FileName, int LineNumber) { __na9e2653a6652c9751c5e0669(Message, FileName, LineNumber); }
        public static void _Assert(string Message, string FileName, int LineNumber) { __na9e2653a6652c9751c5e0669(Message, FileName, LineNumber); }
        public static void RaiseAssertion(string Message, string FileName, int LineNumber) { __na9e2653a6652c9751c5e0669(Message, FileName, LineNumber); }
        public static void Assert(string Message, string FileName, int LineNumber) { __na9e2653a6652c9751c5e0669(Message, FileName, LineNumber); }

        public static void Assert(bool Condition)
        {
            if (!Condition) throw new EAssertionFailed("Assertion failure");
        }

        public static void Assert(bool Condition, string Message)
        {
            if (!Condition) throw new EAssertionFailed(Message);
        }

        // ---------------------------------------------------------------- unit finalization

        private static readonly global::System.Collections.Generic.List<_FinalizeHandler> FFinalizers = new global::System.Collections.Generic.List<_FinalizeHandler>();
        private static bool FFinalizing;

        /// <summary>Registers a unit finalization; they run once, last registered first, when the process ends.</summary>
        public static void __na72c6c8fc57917a5275fac75(_FinalizeHandler Handler)
        {
            if (Handler == null) return;
            lock (FFinalizers)
            {
                if (FFinalizers.Count == 0)
                    global::System.AppDomain.CurrentDomain.ProcessExit += delegate { RunFinalizers(); };
                FFinalizers.Add(Handler);
            }
        }

        /// <summary>Runs the registered unit finalizations, last registered first, once each.</summary>
        internal static void RunFinalizers()
        {
            while (true)
            {
                _FinalizeHandler h;
                lock (FFinalizers)
                {
                    if (FFinalizers.Count == 0) return;
                    FFinalizing = true;
                    h = FFinalizers[FFinalizers.Count - 1];
                    FFinalizers.RemoveAt(FFinalizers.Count - 1);
                }
                try { h(); } catch (Exception) { }
            }
        }

        public static void AddExitProc(_FinalizeHandler Handler) { __na72c6c8fc57917a5275fac75(Handler); }
        public static void _AddExitProc(_FinalizeHandler Handler) { __na72c6c8fc57917a5275fac75(Handler); }
        public static void AddExitProcAlternate(_FinalizeHandler Handler) { __na72c6c8fc57917a5275fac75(Handler); }
        public static void AddFinalizeHandler(_FinalizeHandler Handler) { __na72c6c8fc57917a5275fac75(Handler); }
        public static void AddFinalizationHandler(_FinalizeHandler Handler) { __na72c6c8fc57917a5275fac75(Handler); }
        public static void RegisterFinalization(_FinalizeHandler Handler) { __na72c6c8fc57917a5275fac75(Handler); }
        public static void AddFinalizer(_FinalizeHandler Handler) { __na72c6c8fc57917a5275fac75(Handler); }

        // ---------------------------------------------------------------- numbers

        public static double Frac(double X) { return X - global::System.Math.Truncate(X); }
        public static double Int(double X) { return global::System.Math.Truncate(X); }
        public static long Trunc(double X) { return (long)global::System.Math.Truncate(X); }

        /// <summary>Delphi Round: to the nearest integer, halves to even.</summary>
        public static long Round(double X) { return (long)global::System.Math.Round(X, global::System.MidpointRounding.ToEven); }

        /// <summary>Double to a whole number (Delphi Comp), rounded as Round.</summary>
        public static long ToComp(double X) { return Round(X); }
        public static long __nc995c433d07adee8dfab3c3e(double X) { return Round(X); }

        private static readonly global::System.Random FRandom = new global::System.Random();

        public static double Random() { lock (FRandom) return FRandom.NextDouble(); }
        public static int Random(int Range) { lock (FRandom) return Range <= 0 ? 0 : FRandom.Next(Range); }

        /// <summary>
        /// Re-packs a set held as bits: element e sits at bit (e - SrcLow) in a set of SrcSize
        /// bytes and goes to bit (e - DstLow) in a set of DstSize bytes.
        /// </summary>
        public static ulong ConvertSet(ulong Value, int SrcSize, int SrcLow, int DstSize, int DstLow)
        {
            int shift = SrcLow - DstLow;
            ulong v = shift >= 0 ? (shift >= 64 ? 0 : Value << shift) : (-shift >= 64 ? 0 : Value >> -shift);
            if (DstSize < 8) v &= (1UL << (DstSize * 8)) - 1;
            return v;
        }

        // ---------------------------------------------------------------- program

        /// <summary>Command-line parameter Index; 0 is the program's path.</summary>
        public static string ParamStr(int Index)
        {
            string[] args = global::System.Environment.GetCommandLineArgs();
            return Index >= 0 && Index < args.Length ? args[Index] : "";
        }

        public static int ParamCount() { return global::System.Environment.GetCommandLineArgs().Length - 1; }

        /// <summary>True when this code runs as a library loaded by another program.</summary>
        public static bool IsLibrary()
        {
            global::System.Reflection.Assembly entry = global::System.Reflection.Assembly.GetEntryAssembly();
            return entry != typeof(System).Assembly;
        }

        /// <summary>The exception being handled, as the except blocks recorded it.</summary>
        public static object ExceptObject() { return __n27183e02080b4dd4d85181a9 ?? LastError ?? EAcquireException; }
    }
}
