// TsiPropInfoList and ELanguageError of the translation suite, which the converted files use but
// do not hold. TsiPropInfoList lists the public properties of an object whose type kind is in a
// TTypeKinds filter; ELanguageError is the suite's error.
using System;
using System.Collections.Generic;
using System.Reflection;
using Borland.Delphi;
using Borland.Vcl;

namespace raltaLia
{
    /// <summary>
    /// Snapshot of an object's readable, non-indexed public instance properties whose type kind
    /// passes the filter, built once in the constructor; Count, the indexer and Find only read it,
    /// and Free empties it.
    /// </summary>
    public class TsiPropInfoList : MarshalByRefObject
    {
        private readonly List<MemberInfo> FList = new List<MemberInfo>();

        public TsiPropInfoList(object AObject, TTypeKinds Filter)
        {
            // A null object leaves the list empty: Count is 0 and Find returns null.
            if (AObject == null) return;
            Type t = AObject.GetType();
            var props = new List<PropertyInfo>(t.GetProperties(BindingFlags.Public | BindingFlags.Instance));
            // The converted classes write some properties as their accessor pair get_X()/set_X(V)
            // (the form Delphi for .NET compiles them to): such a pair counts as property X.
            foreach (MethodInfo g in t.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                // Real C# property accessors are marked special-name and are skipped here, so only
                // plain methods named get_X with no parameters and a non-void result count.
                if (!g.Name.StartsWith("get_") || g.IsSpecialName || g.GetParameters().Length != 0 || g.ReturnType == typeof(void)) continue;
                string name = g.Name.Substring(4);
                // A real property X wins over a get_X method, so no name is listed twice.
                if (t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance) != null) continue;
                // The setter must take exactly one parameter of the getter's return type; without
                // one the result is a read-only property whose SetValue throws.
                props.Add(new AccessorProperty(name, g, t.GetMethod("set_" + name, new Type[] { g.ReturnType })));
            }
            foreach (PropertyInfo p in props)
            {
                // Indexers and write-only properties are dropped before the type kind is looked
                // at.
                if (p.GetIndexParameters().Length != 0 || !p.CanRead) continue;
                int kind = (int)TTypeInfoHelper.Kind(TPropInfoHelper.PropType(p));
                // Filter is read as a 32-bit set with one bit per TTypeKind value: kind 5, for
                // example, is kept only when bit 5 (value 32) of Filter is set, and kinds from 32
                // up can never pass.
                if (kind < 32 && ((uint)Filter & (1u << kind)) != 0)
                    FList.Add(p);
            }
        }

        /// <summary>A property written as its accessor methods get_X/set_X.</summary>
        private sealed class AccessorProperty : PropertyInfo
        {
            private readonly string FName;
            private readonly MethodInfo FGetter, FSetter;

            public AccessorProperty(string Name, MethodInfo Getter, MethodInfo Setter)
            {
                FName = Name; FGetter = Getter; FSetter = Setter;
            }

            public override string Name { get { return FName; } }
            public override Type PropertyType { get { return FGetter.ReturnType; } }
            public override Type DeclaringType { get { return FGetter.DeclaringType; } }
            public override Type ReflectedType { get { return FGetter.ReflectedType; } }
            public override PropertyAttributes Attributes { get { return PropertyAttributes.None; } }
            public override bool CanRead { get { return true; } }
            public override bool CanWrite { get { return FSetter != null; } }
            public override MethodInfo[] GetAccessors(bool NonPublic) { return FSetter == null ? new[] { FGetter } : new[] { FGetter, FSetter }; }
            public override MethodInfo GetGetMethod(bool NonPublic) { return FGetter; }
            public override MethodInfo GetSetMethod(bool NonPublic) { return FSetter; }
            public override ParameterInfo[] GetIndexParameters() { return new ParameterInfo[0]; }
            public override object[] GetCustomAttributes(bool Inherit) { return FGetter.GetCustomAttributes(Inherit); }
            public override object[] GetCustomAttributes(Type AttributeType, bool Inherit) { return FGetter.GetCustomAttributes(AttributeType, Inherit); }
            public override bool IsDefined(Type AttributeType, bool Inherit) { return FGetter.IsDefined(AttributeType, Inherit); }

            public override object GetValue(object Obj, BindingFlags InvokeAttr, Binder Binder, object[] Index, System.Globalization.CultureInfo Culture)
            {
                // Index is ignored: the getter is always invoked with no arguments.
                return FGetter.Invoke(Obj, InvokeAttr, Binder, null, Culture);
            }

            public override void SetValue(object Obj, object Value, BindingFlags InvokeAttr, Binder Binder, object[] Index, System.Globalization.CultureInfo Culture)
            {
                if (FSetter == null) throw new ArgumentException("Property " + FName + " is read-only");
                FSetter.Invoke(Obj, InvokeAttr, Binder, new[] { Value }, Culture);
            }
        }

        public int Count { get { return FList.Count; } }

        /// <summary>
        /// Items keep collection order: reflected properties first, then the accessor pairs, minus
        /// those the filter dropped.
        /// </summary>
        public MemberInfo this[int Index] { get { return FList[Index]; } }

        /// <summary>The property named AName (case-insensitive), or null.</summary>
        public MemberInfo Find(string AName)
        {
            // Ordinal, case-insensitive, first match wins: Find("caption") returns a property
            // named Caption.
            foreach (MemberInfo m in FList)
                if (string.Equals(m.Name, AName, StringComparison.OrdinalIgnoreCase))
                    return m;
            return null;
        }

        /// <summary>
        /// Only empties the list; the object stays usable with Count 0.
        /// </summary>
        public void Free() { FList.Clear(); }
    }

    public class ELanguageError : Exception
    {
        public enum LanguageErrorKind { StringNotFound }

        public ELanguageError(string Msg) : base(Msg) { }

        /// <summary>An error whose message is Fmt formatted with Args (Delphi Format).</summary>
        public static ELanguageError CreateFmt(LanguageErrorKind Kind, string Fmt, object[] Args)
        {
            // Kind does not shape the message; the text is Fmt formatted with Args by the
            // Delphi-style Format.
            return new ELanguageError(Borland.Vcl.Units.SysUtils.Format(Fmt, Args));
        }
    }
}
