/*
 * Keeps a list of string keys paired with integer values, each stored as a TIntValueItem entry in
 * one TList. Add appends while the list is unsorted. After Sort sets FSorted, Add and IndexOf use
 * the binary search in Find, which expects keys in CompareOrdinal order and lets Add reject
 * duplicate keys. Insert and Delete never change FSorted, so callers that use them on a sorted
 * list must keep the order themselves. The dephelpers region passes the usual object services on
 * to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
	[TUnitNameAttribute("Devart.Dac.CRTypes")]
	public partial class TIntValueStringList : IDisposable
	{
		
		/// <summary>
		/// Set by Dispose so that a second call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		
		internal TList FCodeStrings;
		internal string GetKey(int Index)
		{
			string result = ((TIntValueItem)FCodeStrings.get_Items(Index)).Key;
			return result;
		}
		
		internal int GetValue(int Index)
		{
			int result = ((TIntValueItem)FCodeStrings.get_Items(Index)).Value;
			return result;
		}
		
		internal int GetCount()
		{
			int result = FCodeStrings.Count;
			return result;
		}
		
		/// <summary>
		/// Chooses between a linear scan and a binary search in IndexOf, and between appending and
		/// ordered insertion in Add; only Sort sets it to true.
		/// </summary>
		internal bool FSorted;
		

		public TIntValueStringList()
		{
			FCodeStrings = new TList();
			FSorted = false;
		}

		/// <summary>
		/// Clears the entries before freeing the backing TList; the Disposed_ flag makes repeated
		/// calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!(Disposed_))
			{
				Clear();
				FCodeStrings.Free();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Copies through Add, so if this list is sorted the entries go in in order and a duplicate
		/// key in Source throws. Passing the list itself copies nothing, because Clear empties it
		/// before the loop reads Count.
		/// </summary>
		public void Assign(TIntValueStringList Source)
		{
			Clear();
			for (int I = 0, stop = Source.Count - 1; I <= stop; I++)
                Add(Source[I], Source.get_Values(I));
		}
		
		/// <summary>
		/// Unsorted: the new item goes at the end and duplicate keys are accepted. Sorted: Find
		/// supplies the insertion point, for example keys a, c, e with S = d give index 2, and an
		/// existing key throws instead.
		/// </summary>
		public int Add(string S, int Code)
		{
			int result = 0;
			if (!(FSorted))
			{
				result = FCodeStrings.Count;
			}
			else if (Find(S, ref result))
				throw new System.Exception(("String \"" + S + "\" is already in the list."));
			Insert(result, S, Code);
			return result;
		}
		
		public void Insert(int Index, string Key, int Value)
		{
			TIntValueItem Instance = new TIntValueItem();
			Instance.Key = Key;
			Instance.Value = Value;
			FCodeStrings.Insert(Index, Instance);
		}
		
		public void Delete(int Index)
		{
			FCodeStrings.Delete(Index);
		}
		
		public void Clear()
		{
			FCodeStrings.Clear();
		}
		
		/// <summary>
		/// Binary search over ordinally sorted keys. On a match it keeps searching the lower half
		/// (H = I - 1, L = I), so Index ends at the first of several equal keys; with no match
		/// Index is the insertion point. Trace for keys a, c, e and Key d: I = 1 (c &lt; d) sets L
		/// = 2, then I = 2 (e &gt; d) sets H = 1, the loop ends, Index = 2 and the result is false.
		/// An empty list gives Index 0.
		/// </summary>
		public bool Find([In] string Key, ref int Index)
		{
			
			int L;
			int H;
			int I;
			int C;
			bool result = false;
			L = 0;
			H = FCodeStrings.Count - 1;
			if (L <= H)
			{
				do
				{
					I = (L + H) >> 1;
					C = string.CompareOrdinal(this[I], Key);
					if (C < 0)
					{
						L = I + 1;
					}
					else
					{
						H = I - 1;
						if (C == 0)
						{
							result = true;
							L = I;
						}
					}
				}
				while (L <= H);
			}
			Index = L;
			return result;
		}
		/// <summary>
		/// Returns the index of the requested key.
		/// </summary>
		/// <remarks>
		/// Returns the -1 if the requested key is not found.
		/// </remarks>
		public int IndexOf(string Key)
		{
			int result = 0;
			if (!(FSorted))
			{
				// Unsorted lists are scanned from the start, so the first of any duplicate keys is
				// returned.
				for (int I = 0, stop = Count - 1; I <= stop; I++)
				{
					if (string.CompareOrdinal(this[I], Key) == 0)
					{
						return I;
					}
				}
				result = -1;
			}
			else if (!(Find(Key, ref result)))
			{
				result = -1;
			}
			return result;
		}
		
		/// <summary>
		/// Sorts with CRTypes.CmpIntValueStrings and marks the list sorted; Find and Add depend on
		/// that order matching CompareOrdinal.
		/// </summary>
		public void Sort()
		{
			FCodeStrings.Sort(Devart.Dac.Units.CRTypes.CmpIntValueStrings);
			FSorted = true;
		}
		[System.Runtime.CompilerServices.IndexerName("Strings")]
		[Browsable(false)]
		public string this[int Index]
		{
			
			get
			{
				string result = GetKey(Index);
				return result;
			}
		}

        /// <summary>
        /// Returns the integer paired with the key at Index; the indexer above returns the key
        /// itself.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public int get_Values(int Index)
        {
            int result = GetValue(Index);
            return result;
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
        public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(4u)]
        public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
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
		/// Forces the static constructor of CRTypes to run before this type is first used.
		/// </summary>
		static TIntValueStringList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
		}
		
		#endregion
	}

    /// <summary>
    /// Holds one key/value entry; the list casts each TList item back to this struct to read Key or
    /// Value.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct TIntValueItem
	{
		
		public string Key;
		public int Value;

		static TIntValueItem()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
		}
	}
}
