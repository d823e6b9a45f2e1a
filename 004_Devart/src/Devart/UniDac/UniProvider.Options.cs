/*
 * Describes the options one provider supports and keeps the option text a component carries. Each
 * TOption holds a name, the index it passes to SetProp, the class entries whose instances it
 * applies to, a default value, and an optional callback that replaces the SetProp call. The
 * subclasses turn text into a typed value (GetAsNative), a value back into text (GetAsString), and
 * list the accepted values for boolean and enum options. TOptionsList finds options by name.
 * TSpecificOptionsHolder owns the "Name=Value" lines in a TSpecificOptionsList and sets IsModified
 * whenever they change.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.UniDac
{
	/// <summary>
	/// A provider-specific option: its name, the property index it sets (SetProp) on objects of
	/// its internal classes, its default value and whether a connect string carries it.
	/// </summary>
	public partial class TOption
	{
		public partial class OptionClass
		{
			public static OptionClass _instance;
		}

		protected internal string FOptionName = "";
		protected internal int FInternalIndex;
		/// <summary>
		/// Starts as an empty array, so IsOptionOf returns false instead of throwing when the
		/// constructor is given null.
		/// </summary>
		protected internal __na21253d601aa31a4612b438b[] FInternalClasses = new __na21253d601aa31a4612b438b[0];
		protected internal object FDefaultValue;
		protected internal bool FIsUsedInConnectString;
		/// <summary>
		/// When set, Assign calls this instead of looking up SetProp.
		/// </summary>
		protected internal TOnAssignValue FOnAssignValue;

		public TOption()
		{
		}

		public TOption([In] string OptionName, int InternalIndex, __na21253d601aa31a4612b438b[] InternalClasses, [Variant] object DefaultValue,
			bool IsUsedInConnectString = false, TOnAssignValue OnAssignValue = null)
		{
			FOptionName = OptionName;
			FInternalIndex = InternalIndex;
			FInternalClasses = InternalClasses ?? FInternalClasses;
			// The default is stored as Variants.Unwrap returns it, and GetDefaultValue returns it
			// unchanged.
			FDefaultValue = Borland.Vcl.Units.Variants.Unwrap(DefaultValue);
			FIsUsedInConnectString = IsUsedInConnectString;
			FOnAssignValue = OnAssignValue;
		}

		public string OptionName { get { return FOptionName; } }
		public int InternalIndex { get { return FInternalIndex; } }
		public bool IsUsedInConnectString { get { return FIsUsedInConnectString; } }

		public object GetDefaultValue()
		{
			return FDefaultValue;
		}

		/// <summary>True when Obj is an instance of one of the option's internal classes.</summary>
		public bool IsOptionOf(object Obj)
		{
			foreach (__na21253d601aa31a4612b438b C in FInternalClasses)
			{
				// Null entries, and entries whose InstanceType is null, are skipped.
				// IsInstanceOfType also matches subclasses, and it is false for a null Obj.
				Type T = ReferenceEquals(C, null) ? null : C.InstanceType();
				if (T != null && T.IsInstanceOfType(Obj))
					return true;
			}
			return false;
		}

		/// <summary>Sets the option on Obj: through OnAssignValue when given, else Obj.SetProp(InternalIndex, Value).</summary>
		public void Assign(object Obj, [Variant] object Value)
		{
			// The return makes the callback the only assignment; SetProp is not also called.
			if (FOnAssignValue != null)
			{
				FOnAssignValue(Obj, Value);
				return;
			}
			// Looks for a public SetProp(int, object) by exact signature. An object without one is
			// left unchanged and no error is raised. An exception thrown inside SetProp comes back
			// wrapped in a TargetInvocationException.
			System.Reflection.MethodInfo SetProp = Obj.GetType().GetMethod("SetProp", new Type[] { typeof(int), typeof(object) });
			if (SetProp != null)
				SetProp.Invoke(Obj, new object[] { FInternalIndex, Value });
		}

		/// <summary>The value that the text of a specific option stands for.</summary>
		public virtual object GetAsNative([In] string Value)
		{
			return Value;
		}

		public virtual string GetAsString([Variant] object Value)
		{
			// InvariantCulture keeps the text independent of locale: 1.5 gives "1.5", never "1,5".
			// A null value gives "".
			return Convert.ToString(Borland.Vcl.Units.Variants.Unwrap(Value), System.Globalization.CultureInfo.InvariantCulture) ?? "";
		}

		/// <summary>Adds the values the option accepts, when it has a fixed set.</summary>
		public virtual void GetValuesList(TStrings List)
		{
		}
	}

	[TUnitName("Devart.UniDac.UniProvider")]
	public class TStringOption : TOption
	{
		public TStringOption([In] string OptionName, int InternalIndex, __na21253d601aa31a4612b438b[] InternalClasses, [Variant] object DefaultValue,
			bool IsUsedInConnectString = false, TOnAssignValue OnAssignValue = null)
			: base(OptionName, InternalIndex, InternalClasses, DefaultValue, IsUsedInConnectString, OnAssignValue)
		{
		}
	}

	[TUnitName("Devart.UniDac.UniProvider")]
	public class TIntegerOption : TOption
	{
		public TIntegerOption([In] string OptionName, int InternalIndex, __na21253d601aa31a4612b438b[] InternalClasses, [Variant] object DefaultValue,
			bool IsUsedInConnectString = false, TOnAssignValue OnAssignValue = null)
			: base(OptionName, InternalIndex, InternalClasses, DefaultValue, IsUsedInConnectString, OnAssignValue)
		{
		}

		public override object GetAsNative([In] string Value)
		{
			// The text is trimmed first, so " 42 " gives 42. Null is read as an empty string.
			return Borland.Vcl.Units.SysUtils.StrToInt((Value ?? "").Trim());
		}
	}

	[TUnitName("Devart.UniDac.UniProvider")]
	public class TBooleanOption : TOption
	{
		public TBooleanOption([In] string OptionName, int InternalIndex, __na21253d601aa31a4612b438b[] InternalClasses, [Variant] object DefaultValue,
			bool IsUsedInConnectString = false, TOnAssignValue OnAssignValue = null)
			: base(OptionName, InternalIndex, InternalClasses, DefaultValue, IsUsedInConnectString, OnAssignValue)
		{
		}

		public override object GetAsNative([In] string Value)
		{
			return Borland.Vcl.Units.SysUtils.StrToBool((Value ?? "").Trim());
		}

		public override string GetAsString([Variant] object Value)
		{
			// Convert.ToBoolean accepts the text "true" or "false" and numbers (nonzero is true),
			// so 1 gives "True". The two outputs match the entries added by GetValuesList.
			return Convert.ToBoolean(Borland.Vcl.Units.Variants.Unwrap(Value)) ? "True" : "False";
		}

		public override void GetValuesList(TStrings List)
		{
			List.Add("False");
			List.Add("True");
		}
	}

	/// <summary>An option whose values are the names of an enumeration.</summary>
	[TUnitName("Devart.UniDac.UniProvider")]
	public class TEnumeratorOption : TOption
	{
		protected internal Type FEnumType;

		public TEnumeratorOption([In] string OptionName, int InternalIndex, __na21253d601aa31a4612b438b[] InternalClasses, [Variant] object DefaultValue,
			Type EnumType, bool IsUsedInConnectString = false, TOnAssignValue OnAssignValue = null)
			: base(OptionName, InternalIndex, InternalClasses, DefaultValue, IsUsedInConnectString, OnAssignValue)
		{
			FEnumType = EnumType;
		}

		public override object GetAsNative([In] string Value)
		{
			string S = (Value ?? "").Trim();
			int I;
			// Numeric text is taken as the underlying value: "2" gives the member with value 2.
			// Enum.ToObject does not check that such a member exists.
			if (int.TryParse(S, out I))
				return Enum.ToObject(FEnumType, I);
			// a value may be named without the '_' that starts the enum's names
			string Name = Array.Find(Enum.GetNames(FEnumType), N => string.Equals(N.TrimStart('_'), S, StringComparison.OrdinalIgnoreCase));
			// The text is matched case-insensitively against each name with its leading
			// underscores removed, so a member "_Auto" is matched by "auto". When nothing matches,
			// Enum.Parse gets the raw text and throws ArgumentException if that is not a name
			// either.
			return Enum.Parse(FEnumType, Name ?? S, true);
		}

		public override string GetAsString([Variant] object Value)
		{
			object V = Borland.Vcl.Units.Variants.Unwrap(Value);
			// A value with no enum name falls back to its number as text. A null value gives "".
			return V == null ? "" : Enum.GetName(FEnumType, Enum.ToObject(FEnumType, V)) ?? Convert.ToString(V);
		}

		public override void GetValuesList(TStrings List)
		{
			// Names are listed as Enum.GetNames returns them, in order of value and with any
			// leading underscore, which GetAsNative also accepts.
			foreach (string Name in Enum.GetNames(FEnumType))
				List.Add(Name);
		}
	}

	/// <summary>The options of one provider and kind of object, found by name.</summary>
	public partial class TOptionsList
	{
		protected internal string FPrefix;

		public TOptionsList([In] string Prefix) : base()
		{
			FPrefix = Prefix;
		}

		public string Prefix { get { return FPrefix; } }

		public int Add(TOption Option)
		{
			// The option's name is stored as the list entry and the option itself as its object;
			// this is what the indexer and OptionByName read back.
			return AddObject(Option.OptionName, Option);
		}

		public new TOption this[int Index]
		{
			get { return (TOption)get_Objects(Index); }
		}

		public TOption OptionByName([In] string Name)
		{
			// This is a linear, case-insensitive search. With duplicate names, the first one added
			// wins; when nothing matches, the result is null.
			for (int i = 0; i < Count; i++)
				if (string.Equals(this[i].OptionName, Name, StringComparison.OrdinalIgnoreCase))
					return this[i];
			return null;
		}

		public void Dispose()
		{
			Clear();
		}
	}

	/// <summary>
	/// The "Name=Value" lines of a component's SpecificOptions. Its changes are reported to the
	/// owning holder, and GetProvider names the provider the options are meant for.
	/// </summary>
	[TUnitName("Devart.UniDac.UniProvider")]
	public class TSpecificOptionsList : TStringList
	{
		protected internal TGetUniProviderFunc FGetProviderFunc;

		public TSpecificOptionsList(TGetUniProviderFunc GetProviderFunc) : base()
		{
			FGetProviderFunc = GetProviderFunc;
		}

		public TUniProvider GetProvider()
		{
			// The delegate is called on every use and nothing is cached, so the provider can
			// change after the list is created.
			return FGetProviderFunc();
		}

		/// <summary>
		/// Reads and writes the "Name=Value" line for Name through get_Values and set_Values.
		/// </summary>
		public string this[string Name]
		{
			get { return get_Values(Name); }
			set { set_Values(Name, value); }
		}
	}

	/// <summary>Owns a component's SpecificOptions and tracks whether they changed since last applied.</summary>
	[TUnitName("Devart.UniDac.UniProvider")]
	public class TSpecificOptionsHolder : IDisposable
	{
		[CLSCompliant(false), ComVisible(false)]
		public class TSpecificOptionsHolderFake : DelphiClassRef
		{
			public static TSpecificOptionsHolderFake FTypeInfo;

			public TSpecificOptionsHolderFake()
			{
				FInstanceTypeHandle = typeof(TSpecificOptionsHolder).TypeHandle;
			}

			static TSpecificOptionsHolderFake()
			{
				// A single FTypeInfo instance is created the first time this class is used.
				FTypeInfo = new TSpecificOptionsHolderFake();
			}

			public virtual object CreateInstance(TGetUniProviderFunc GetUniProviderFunc)
			{
				return new TSpecificOptionsHolder(GetUniProviderFunc);
			}

			public virtual object CreateInstance(TUniConnection AOwner, TGetUniProviderFunc GetUniProviderFunc)
			{
				return CreateOf(AOwner, GetUniProviderFunc);
			}
		}

		protected internal TSpecificOptionsList FValues;
		protected internal bool FIsModified;

		public TSpecificOptionsHolder(TGetUniProviderFunc GetUniProviderFunc)
		{
			FValues = new TSpecificOptionsList(GetUniProviderFunc);
			// The changing handler does nothing here. Only the change handler affects state, by
			// setting FIsModified.
			FValues.OnChanging += ValuesChanging;
			FValues.OnChange += ValuesChanged;
		}

		public TSpecificOptionsList Values { get { return FValues; } }

		/// <summary>
		/// Any change to Values sets this to true. Nothing in this class sets it back, so callers
		/// clear it through this setter.
		/// </summary>
		public bool IsModified { get { return FIsModified; } set { FIsModified = value; } }

		protected internal virtual void ValuesChanging(object Sender)
		{
		}

		protected internal virtual void ValuesChanged(object Sender)
		{
			FIsModified = true;
		}

		public void Assign(TSpecificOptionsHolder Source)
		{
			// Copies only Source's lines. Source's IsModified is not copied.
			FValues.Assign(Source.Values);
		}

		public void Assign(TStrings Source)
		{
			FValues.Assign(Source);
		}

		public virtual void Dispose()
		{
			// Frees the option lines. Values must not be used after Dispose.
			TObjectHelper.Free(FValues);
		}

		public void Free()
		{
			Dispose();
		}
	}
}
