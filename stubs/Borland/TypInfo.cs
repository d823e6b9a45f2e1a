// Stand-in for the Delphi for .NET RTL unit TypInfo, over .NET reflection: TTypeKind/TTypeKinds,
// TPropInfoHelper/TTypeInfoHelper (a property's type and its kind) in Borland.Vcl, and the unit
// class Borland.Vcl.Units.TypInfo (enumeration names and values, reading and writing properties).
using System;
using System.Reflection;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>Kind of a type, in Delphi's order (the ordinals are set bits in TTypeKinds).</summary>
    public enum TTypeKind : byte
    {
        tkUnknown, tkInteger, tkChar, tkEnumeration, tkFloat, tkString, tkSet, tkClass, tkMethod, tkWChar,
        tkLString, tkWString, tkVariant, tkArray, tkRecord, tkInterface, tkInt64, tkDynArray
    }

    /// <summary>Set of TTypeKind: bit n stands for the kind with ordinal n.</summary>
    [Flags]
    [TSetElementType(typeof(TTypeKind))]
    public enum TTypeKinds : uint
    {
        tkUnknown = 1, tkInteger = 2, tkChar = 4, tkEnumeration = 8, tkFloat = 16, tkString = 32, tkSet = 64,
        tkClass = 128, tkMethod = 256, tkWChar = 512, tkLString = 1024, tkWString = 2048, tkVariant = 4096,
        tkArray = 8192, tkRecord = 16384, tkInterface = 32768, tkInt64 = 65536, tkDynArray = 131072
    }

    /// <summary>The type of a property (Delphi PPropInfo.PropType).</summary>
    public static class TPropInfoHelper
    {
        public static Type PropType(MemberInfo Self)
        {
            PropertyInfo p = Self as PropertyInfo;
            if (p != null) return p.PropertyType;
            FieldInfo f = Self as FieldInfo;
            return f != null ? f.FieldType : null;
        }
    }

    /// <summary>The kind of a type (Delphi PTypeInfo.Kind).</summary>
    public static class TTypeInfoHelper
    {
        public static TTypeKind Kind(Type Self)
        {
            if (Self == null) return TTypeKind.tkUnknown;
            if (Self == typeof(string)) return TTypeKind.tkWString;
            if (Self == typeof(AnsiString)) return TTypeKind.tkLString;
            if (Self == typeof(char)) return TTypeKind.tkWChar;
            if (Self == typeof(AnsiChar)) return TTypeKind.tkChar;
            if (Self == typeof(long) || Self == typeof(ulong)) return TTypeKind.tkInt64;
            if (Self == typeof(int) || Self == typeof(uint) || Self == typeof(short) || Self == typeof(ushort) || Self == typeof(byte) || Self == typeof(sbyte))
                return TTypeKind.tkInteger;
            if (Self == typeof(double) || Self == typeof(float) || Self == typeof(decimal) || Self == typeof(Currency) || Self == typeof(TDateTime))
                return TTypeKind.tkFloat;
            if (Self == typeof(bool)) return TTypeKind.tkEnumeration;
            if (Self.IsEnum) return Self.IsDefined(typeof(FlagsAttribute), false) ? TTypeKind.tkSet : TTypeKind.tkEnumeration;
            if (typeof(Delegate).IsAssignableFrom(Self)) return TTypeKind.tkMethod;
            if (Self.IsArray) return TTypeKind.tkDynArray;
            if (Self.IsInterface) return TTypeKind.tkInterface;
            if (Self == typeof(object)) return TTypeKind.tkVariant;
            if (Self.IsValueType) return TTypeKind.tkRecord;
            return TTypeKind.tkClass;
        }
    }
}

namespace Borland.Vcl.Units
{
    using Borland.Vcl;

    /// <summary>Unit class of TypInfo.</summary>
    [TUnitName("Borland.Vcl.TypInfo")]
    public static partial class TypInfo
    {
        private const BindingFlags PropFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;

        /// <summary>Name of the value of the enumeration type with that ordinal.</summary>
        public static string GetEnumName(Type TypeInfo, int Value)
        {
            if (TypeInfo == null) return "";
            if (TypeInfo == typeof(bool)) return Value != 0 ? "True" : "False";
            if (!TypeInfo.IsEnum) return Value.ToString();
            string n = Enum.GetName(TypeInfo, Enum.ToObject(TypeInfo, Value));
            return n ?? Value.ToString();
        }

        /// <summary>Ordinal of the enumeration value called Name (any case); -1 when there is none.</summary>
        public static int GetEnumValue(Type TypeInfo, string Name)
        {
            if (TypeInfo == null || string.IsNullOrEmpty(Name)) return -1;
            if (TypeInfo == typeof(bool))
                return SysUtils.SameText(Name, "True") ? 1 : SysUtils.SameText(Name, "False") ? 0 : -1;
            if (!TypeInfo.IsEnum) return -1;
            foreach (string n in Enum.GetNames(TypeInfo))
                if (SysUtils.SameText(n, Name.Trim()))
                    return Convert.ToInt32(Enum.Parse(TypeInfo, n));
            return -1;
        }

        /// <summary>The public property Name of the class (any case), or null.</summary>
        public static MemberInfo GetPropInfo(Type AClass, string PropName)
        {
            if (AClass == null || string.IsNullOrEmpty(PropName)) return null;
            try { return AClass.GetProperty(PropName, PropFlags); }
            catch (AmbiguousMatchException)
            {
                // a property redeclared in a descendant: the most derived one
                for (Type t = AClass; t != null; t = t.BaseType)
                {
                    PropertyInfo p = t.GetProperty(PropName, PropFlags | BindingFlags.DeclaredOnly);
                    if (p != null) return p;
                }
                return null;
            }
        }

        /// <summary>The property of the class, limited to the kinds AKinds (an empty set allows any kind).</summary>
        public static MemberInfo GetPropInfo(Type AClass, string PropName, TTypeKinds AKinds)
        {
            MemberInfo p = GetPropInfo(AClass, PropName);
            if (p == null || AKinds == 0) return p;
            TTypeKind k = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(p));
            return ((uint)AKinds & (1u << (int)k)) != 0 ? p : null;
        }

        /// <summary>The property of an instance (or of the class, when Instance is a Type).</summary>
        public static MemberInfo GetPropInfo(object Instance, string PropName)
        {
            return GetPropInfo(ClassOf(Instance), PropName);
        }

        public static MemberInfo GetPropInfo(object Instance, string PropName, TTypeKinds AKinds)
        {
            return GetPropInfo(ClassOf(Instance), PropName, AKinds);
        }

        private static Type ClassOf(object Instance)
        {
            if (Instance == null) return null;
            Type t = Instance as Type;
            if (t != null) return t;
            __na21253d601aa31a4612b438b c = Instance as __na21253d601aa31a4612b438b;
            return c != null ? c.InstanceType() : Instance.GetType();
        }

        private static PropertyInfo Prop(MemberInfo PropInfo)
        {
            PropertyInfo p = PropInfo as PropertyInfo;
            if (p == null) throw new ArgumentException("Property information expected", "PropInfo");
            return p;
        }

        /// <summary>Ordinal value of an integer, character, enumeration or boolean property.</summary>
        public static int GetOrdProp(object Instance, MemberInfo PropInfo)
        {
            object v = Prop(PropInfo).GetValue(Instance, null);
            if (v == null) return 0;
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is char) return (char)v;
            return unchecked((int)Convert.ToInt64(v));
        }

        public static void SetOrdProp(object Instance, MemberInfo PropInfo, int Value)
        {
            PropertyInfo p = Prop(PropInfo);
            Type t = p.PropertyType;
            object v;
            if (t.IsEnum) v = Enum.ToObject(t, Value);
            else if (t == typeof(bool)) v = Value != 0;
            else if (t == typeof(char)) v = (char)Value;
            else v = Convert.ChangeType(Value, t);
            p.SetValue(Instance, v, null);
        }

        public static void SetOrdProp(object Instance, MemberInfo PropInfo, long Value) { SetOrdProp(Instance, PropInfo, unchecked((int)Value)); }

        public static string GetStrProp(object Instance, MemberInfo PropInfo)
        {
            object v = Prop(PropInfo).GetValue(Instance, null);
            return v == null ? "" : v is AnsiString ? ((AnsiString)v).ToString() : v.ToString();
        }

        public static void SetStrProp(object Instance, MemberInfo PropInfo, string Value)
        {
            PropertyInfo p = Prop(PropInfo);
            if (p.PropertyType == typeof(AnsiString)) p.SetValue(Instance, new AnsiString(Borland.Delphi.Units.System.ToAnsiText(Value)), null);
            else p.SetValue(Instance, Value, null);
        }

        public static void SetWideStrProp(object Instance, MemberInfo PropInfo, string Value) { SetStrProp(Instance, PropInfo, Value); }

        public static void SetObjectProp(object Instance, MemberInfo PropInfo, object Value)
        {
            Prop(PropInfo).SetValue(Instance, Value, null);
        }
    }
}
