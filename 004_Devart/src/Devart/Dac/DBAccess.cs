/*
 * Manages a dataset's list of SQL conditions and folds the enabled ones into its query text.
 * TDAConditions stores TDACondition objects in a TDAObjectList, and GetWhereSQL joins the
 * qualifying ones into one AND expression. Enable applies that expression by restoring the owner's
 * saved base SQL and calling the owner's AddWhere. While the collection is enabled, each Add,
 * Delete and Clear, and each change to a condition's Value or Enabled, calls Enable again, so the
 * owner's SQL follows the list. Disable puts the base SQL back and forgets it.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Dac
{
	[TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TDAConditions : IDisposable
	{
		
		protected internal bool Disposed_;
		
		/// <summary>
		/// Owns its conditions: TDAObjectList frees an item when it is deleted or cleared, so a
		/// held TDACondition reference is dead after Delete, Remove or Clear.
		/// </summary>
		internal TDAObjectList FConditions;
		/// <summary>
		/// Holds the owner SQL text saved by the first Enable; the WHERE part is added to this text
		/// rather than to SQL that already carries an earlier one.
		/// </summary>
		internal string FBaseSQL;
		internal bool FEnabled;
		/// <summary>
		/// Holds the WHERE text last applied; Enable checks the new WhereSQL against it to skip a
		/// rewrite and reopen when nothing changed.
		/// </summary>
		internal string FCurrentEnabledText;
		/// <summary>
		/// Out-of-range indexes yield null instead of throwing, so the indexer can be probed
		/// without an exception.
		/// </summary>
		internal TDACondition GetItem(int Index)
		{
			TDACondition result;
			if (Index < 0 || Index >= FConditions.Count)
			{
				result = null;
			}
			else
				result = FConditions[Index] as TDACondition;
			return result;
		}
		
		internal int GetCount()
		{
			int result = FConditions.Count;
			return result;
		}
		
		/// <summary>
		/// Wraps each qualifying condition in parentheses and follows it with CR LF, AND, CR LF,
		/// then cuts the last 7 characters, which are exactly that trailing separator. Example: one
		/// condition x=1 builds (x=1) plus the separator, 12 characters, cut to 5, giving (x=1).
		/// When nothing qualifies the text stays empty and newLen is clamped to 0.
		/// </summary>
		internal string GetWhereSQL()
		{
			int I;
			int N;
			string result = "";
			N = Count - 1;
			if (N >= 0)
			{
				for (I = 0; I <= N; I++)
				{
					// A condition contributes only if it is flagged enabled and its Value passes
					// the check against the empty string.
					if (this[I].FEnabled && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this[I].FValue, "") != 0)
						result = (result + "(" + this[I].Value + ")" + "\r\n" + "AND" + "\r\n");
				}
				int newLen = ((result?.Length ?? 0) - 7);
				if (newLen < 0)
					newLen = 0;
				if (result == null)
					result = string.Empty;
				if (newLen > result.Length)
					result = result.PadRight(newLen);
				else
					result = result.Substring(0, newLen);
			}
			return result;
		}
		
		/// <summary>
		/// Puts the owner's SQL text back to the saved FBaseSQL; Enable and Disable both call it
		/// before the owner is reopened.
		/// </summary>
		internal void RestoreBaseSQL()
		{
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FOwner.SQL.Text, FBaseSQL) != 0)
				FOwner.SQL.Text = FBaseSQL;
		}
		

		/// <summary>
		/// Starts disabled with no saved base SQL; the owner's SQL is left alone until Enable is
		/// called.
		/// </summary>
		public TDAConditions(TCustomDADataSet AOwner)
		{
			FOwner = AOwner;
			FConditions = new TDAObjectList();
			FBaseSQL = "";
			FEnabled = false;
			FCurrentEnabledText = "";
		}

		public virtual void Dispose()
		{
			if (!(Disposed_))
			{
				FConditions.Free();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Looks up a name case-insensitively with SameText and returns the first match or -1; null
		/// slots are skipped, and the check on Name at entry decides whether the scan runs at all.
		/// </summary>
		public int IndexOf([In] string Name)
		{
			int I;
			int result = -1;
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Name, "") != 0)
			{
				for (I = 0; I <= Count - 1; I++)
				{
					if (this[I] != null && Borland.Vcl.Units.SysUtils.SameText(this[I].FName, Name))
					{
						result = I;
						break;
					}
				}
			}
			return result;
		}
		
		public TDACondition Find([In] string Name)
		{
			TDACondition result;
			int i = IndexOf(Name);
			if (i >= 0)
			{
				result = this[i];
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		/// <summary>
		/// Works like Find, but an unknown name raises an exception whose formatted
		/// SConditionNotFound message includes the name.
		/// </summary>
		public TDACondition Get([In] string Name)
		{
			TDACondition result = Find(Name);
			if (result == null)
				throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SConditionNotFound"), new object[] {Name}));
			return result;
		}
		
		/// <summary>
		/// Reuses an existing condition of the same name by writing its FValue and FEnabled fields
		/// directly, which bypasses the setters; the Enable call below then reapplies the whole
		/// list once if the collection is enabled.
		/// </summary>
		public TDACondition Add([In] string Name, [In] string Value, [DefaultParameterValue(true)] bool Enabled)
		{
			TDACondition result = Find(Name);
			if (result == null)
			{
				result = new TDACondition(this, Name, Value, Enabled);
				FConditions.Add(result);
			}
			else
			{
				result.FValue = Value;
				result.FEnabled = Enabled;
			}
			if (FEnabled)
				Enable();
			return result;
		}
		
		/// <summary>
		/// Adds under the empty name, which goes through the same Find lookup as a named call.
		/// </summary>
		public TDACondition Add([In] string Value, [DefaultParameterValue(true)] bool Enabled)
		{
			TDACondition result = Add("", Value, Enabled);
			return result;
		}
		
		/// <summary>
		/// Out-of-range indexes are ignored, so Remove with an unknown name (IndexOf gives -1) does
		/// nothing.
		/// </summary>
		public void Delete(int Index)
		{
			if (Index >= 0 && Index < FConditions.Count)
			{
				FConditions.Delete(Index);
				if (FEnabled)
					Enable();
			}
		}
		
		public void Remove([In] string Name)
		{
			Delete(IndexOf(Name));
		}
		
		public void Clear()
		{
			FConditions.Clear();
			if (FEnabled)
				Enable();
		}
		
		/// <summary>
		/// A is read before the SQL is touched, so a dataset that was open is opened again through
		/// Open at the end. The rewrite is skipped when the collection is already enabled and
		/// WhereSQL matches FCurrentEnabledText; FEnabled is set in every case.
		/// </summary>
		public void Enable()
		{
			bool A;
			string CurrentWhere;
			CurrentWhere = WhereSQL;
			if (!(FEnabled) || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(CurrentWhere, FCurrentEnabledText) != 0)
			{
				FCurrentEnabledText = CurrentWhere;
				A = FOwner.Active;
				// The first enable captures the owner's SQL as the base. Later ones restore that
				// base first, so the new WHERE is applied to the base text and not to the previous
				// result.
				if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FBaseSQL, "") == 0)
					FBaseSQL = FOwner.SQL.Text;
				else
					RestoreBaseSQL();
				if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(CurrentWhere, "") != 0)
					FOwner.AddWhere(CurrentWhere);
				if (A)
					FOwner.Open();
			}
			FEnabled = true;
		}
		
		/// <summary>
		/// Clearing FBaseSQL makes the next Enable capture the owner's SQL again, including any
		/// edits made while disabled.
		/// </summary>
		public void Disable()
		{
			if (FEnabled)
			{
				bool A = FOwner.Active;
				RestoreBaseSQL();
				FBaseSQL = "";
				FEnabled = false;
				FCurrentEnabledText = "";
				if (A)
					FOwner.Open();
			}
		}
		[Browsable(false)]
		public int Count
		{
			
			get
			{
				int result = GetCount();
				return result;
			}
		}
		[System.Runtime.CompilerServices.IndexerName("Condition")]
		[Browsable(false)]
		public TDACondition this[int Index]
		{
			
			get
			{
				TDACondition result = GetItem(Index);
				return result;
			}
		}
		[Browsable(false)]
		public bool Enabled
		{
			
			get
			{
				bool result = FEnabled;
				return result;
			}
		}
		[Browsable(false)]
		public string WhereSQL
		{
			
			get
			{
				string result = GetWhereSQL();
				return result;
			}
		}
		
		#region dephelpers

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(4u)]
        public static string ClassName(MetaClass Self)
        {
			return TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self)
        {
			return TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(4u)]
        public static System.Type ClassInfo(MetaClass Self)
        {
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(4u)]
        public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass)
        {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the DBAccess static constructor to run before this class is first used.
		/// </summary>
		static TDAConditions()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
		}
		
		#endregion
	}

	[TUnitNameAttribute("Devart.Dac.DBAccess")]
	public partial class TDACondition
	{
		/// <summary>
		/// Points to the collection that owns this condition; the setters call back into it to
		/// reapply the WHERE text.
		/// </summary>
		internal TDAConditions FOwner;
		internal string FName;
		internal string FValue;
		internal bool FEnabled;
		/// <summary>
		/// Acts only when the value changes, then reapplies the owner's conditions if the owner is
		/// enabled; a disabled owner just stores the new value.
		/// </summary>
		internal void SetValue([In] string Value)
		{
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FValue, Value) != 0)
			{
				FValue = Value;
				if (FOwner.Enabled)
					FOwner.Enable();
			}
		}
		
		/// <summary>
		/// Follows the same pattern as SetValue: flipping the flag while the owner is enabled
		/// rewrites the owner's SQL at once.
		/// </summary>
		internal void SetEnabled(bool Value)
		{
			if (FEnabled != Value)
			{
				FEnabled = Value;
				if (FOwner.Enabled)
					FOwner.Enable();
			}
		}
		

		public TDACondition(TDAConditions AOwner, [In] string AName, [In] string AValue, bool AEnabled)
		{
			FOwner = AOwner;
			FName = AName;
			FValue = AValue;
			FEnabled = AEnabled;
		}
		
		/// <summary>
		/// Goes through the Enabled setter so the owner is updated; Disable below does the same.
		/// </summary>
		public void Enable()
		{
			Enabled = true;
		}
		
		public void Disable()
		{
			Enabled = false;
		}
		[Browsable(false)]
		public string Name
		{
			
			get
			{
				string result = FName;
				return result;
			}
		}
		[Browsable(false)]
		public string Value
		{
			
			get
			{
				string result = FValue;
				return result;
			}
			
			[param: In]
			set
			{
				SetValue(value);
			}
		}
		[Browsable(false)]
		public bool Enabled
		{
			
			get
			{
				bool result = FEnabled;
				return result;
			}
			
			set
			{
				SetEnabled(value);
			}
		}
		
		#region dephelpers

		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(4u)]
        public static string ClassName(MetaClass Self)
        {
			return TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(4u)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(MetaClass Self)
        {
			return TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(4u)]
        public static System.Type ClassInfo(MetaClass Self)
        {
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(4u)]
        public static bool InheritsFrom(MetaClass Self, __na21253d601aa31a4612b438b AClass)
        {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(4u)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TDACondition()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
		}
		
		#endregion
	}
}
