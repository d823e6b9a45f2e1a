/*
 * Holds the typed collections behind a translation store, plus a settings object for a test mode.
 * TsiStringsCollection keeps rows made of an ID and a list of per-language Values. Sort picks
 * SortByID or SortByLang from SortID and hands it to TsiSortCollection.Sort, which runs QuickSort
 * between BeginUpdate and EndUpdate. Once sorted, Add(string) uses FindID to insert at the ordered
 * position, and the GetTranslation methods binary-search on the same key. Each nested factory
 * fills its static singleton field in its static constructor and then forces the matching class
 * constructor to run.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using static raltaLia.Units.raltaLia;

namespace raltaLia
{
	public partial class TsiExtendedItems : TCollection
	{
		/// <summary>
		/// The "as" cast gives null when the stored item is not a TsiExtendedItem, so callers of
		/// the indexer may get null rather than an exception.
		/// </summary>
		internal TsiExtendedItem GetItems(int Index)
		{
			return GetItem(Index) as TsiExtendedItem;
		}
		
		internal void SetItems([In] int Index, [In] TsiExtendedItem Value)
		{
			SetItem(Index, Value);
		}
		
		/// <summary>
		/// Reports the component handed to the constructor as the owner, instead of the base
		/// collection's own lookup.
		/// </summary>
		protected override MarshalByRefObject GetOwner()
		{
			return FOwner;
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class ExtendedItemsFactory : TCollection.CollectionFactoryBase
		{
			public ExtendedItemsFactory()
			{
				// The type handle and the parent factory set here are what the class-reference
				// machinery reads for this collection type.
				FInstanceTypeHandle = typeof(TsiExtendedItems).TypeHandle;
				FClassParent = Borland.Vcl.TCollection.CollectionFactoryBase.collectionFactory;
			}
			
		    public virtual Object CreateInstance(TsiExtendedItem.ExtendedItemClassRef ItemClass, Component AOwner)
			{
				return new TsiExtendedItems(ItemClass, AOwner);
			}
			
			static ExtendedItemsFactory()
			{
				// Keeps the single factory instance in a static field, then makes sure the
				// collection's own static constructor has run.
				extendedItemsFactory = new ExtendedItemsFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TsiExtendedItems).TypeHandle);
			}
		}
		
		public TsiExtendedItems(TsiExtendedItem.ExtendedItemClassRef ItemClass, Component AOwner) : base(ItemClass)
		{
			FOwner = AOwner;
		}
		
		public TsiExtendedItem Add()
		{
			return base.Add() as TsiExtendedItem;
		}
		
		/// <summary>
		/// Linear scan that returns the first item whose Identifier compares equal with
		/// siCompareText, and null when there is no match or the collection is empty.
		/// </summary>
		public TsiExtendedItem Find([In] string Identifier)
		{
			int i;
			TsiExtendedItem Result = null;
			for (i = 0; i < Count; i++)
			{
				if (siCompareText(Identifier, this[i].Identifier) == 0)
				{
					Result = this[i];
					break;
				}
			}
			return Result;
		}
		
		[BrowsableAttribute(false), IndexerName("Items")]
		public TsiExtendedItem this[int Index]
		{
			get
			{
				return GetItems(Index);
			}
			set
			{
				SetItems(Index, value);
			}
		}

		static TsiExtendedItems()
		{
			// Forces the unit-level class constructor to run before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
		}
	}
	
	public partial class TTestModeInfo : MarshalByRefObject, IPersistent
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class TestModeInfoFactory : DelphiClassRef
		{
			public TestModeInfoFactory()
			{
				FInstanceTypeHandle = typeof(TTestModeInfo).TypeHandle;
			}
			
		    public virtual Object CreateInstance()
			{
				return new TTestModeInfo();
			}
			
			static TestModeInfoFactory()
			{
				testModeInfoFactory = new TestModeInfoFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TTestModeInfo).TypeHandle);
			}
		}
		
		public TTestModeInfo()
		{
			// The padding and percent defaults set here match the DefaultValue attributes on the
			// properties below.
			TPersistentHelper.Create(this);
			FActive = false;
			FPaddingChar = '*';
			FExpandCharsPercent = 100;
			FExpandWidthPercent = 100;
			FKind = TTestModeKind.tmkExpandWidth;
		}
		
		[DefaultValueAttribute((short)0), BrowsableAttribute(true)]
		public bool Active
		{
			get
			{
				return FActive;
			}
			set
			{
				FActive = value;
			}
		}

		[DefaultValueAttribute((short)0), BrowsableAttribute(true)]
		public TTestModeKind Kind
		{
			get
			{
				return FKind;
			}
			set
			{
				FKind = value;
			}
		}

		[DefaultValueAttribute(100), BrowsableAttribute(true)]
		public int ExpandWidthPercent
		{
			get
			{
				return FExpandWidthPercent;
			}
			set
			{
				FExpandWidthPercent = value;
			}
		}

		[DefaultValueAttribute(100), BrowsableAttribute(true)]
		public int ExpandCharsPercent
		{
			get
			{
				return FExpandCharsPercent;
			}
			set
			{
				FExpandCharsPercent = value;
			}
		}

		[DefaultValueAttribute('*'), BrowsableAttribute(true)]
		public char PaddingChar
		{
			get
			{
				return FPaddingChar;
			}
			set
			{
				FPaddingChar = value;
			}
		}

		/// <summary>
		/// Each persistence member delegates to TPersistentHelper, and each explicit IPersistent
		/// member forwards to the virtual one, so subclass overrides also apply when called through
		/// the interface.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}
		
		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
		    this.AssignTo(Dest);
		}
		
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void IPersistent.DefineProperties(TFiler Filer)
		{
		    this.DefineProperties(Filer);
		}
		
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TPersistentHelper.GetOwner(this);
		}
		
		MarshalByRefObject IPersistent.GetOwner()
		{
		    return this.GetOwner();
		}
		
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		{
			return TPersistentHelper.GetNamePath(this);
		}
		
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// These class-level helpers take the factory as Self, not an instance, and forward it to
		/// TObjectHelper.
		/// </summary>
		public static string ClassName(TestModeInfoFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(TestModeInfoFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasType(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(TestModeInfoFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		public static Type ClassInfo(TestModeInfoFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(TestModeInfoFactory Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static System.Reflection.MemberInfo MethodAddress(TestModeInfoFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(TestModeInfoFactory Self, System.Reflection.MemberInfo ACode)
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
		
		static TTestModeInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
		}
	}
	
	public partial class TsiStringsCollection : TsiSortCollection
	{
		internal TsiStringsCollectionItem GetItems(int Index)
		{
			return GetItem(Index) as TsiStringsCollectionItem;
		}
		
		internal void SetItems([In] int Index, [In] TsiStringsCollectionItem Value)
		{
			SetItem(Index, Value);
		}
		
		protected override MarshalByRefObject GetOwner()
		{
			return FOwner;
		}
		
		protected internal int SortByID(TCollectionItem Item1, TCollectionItem Item2)
		{
			int Result=0;
			// Orders rows by their raw ID field; SortID 0 selects this comparer.
			Result = siCompareText((Item1 as TsiStringsCollectionItem).FID, (Item2 as TsiStringsCollectionItem).FID);
			return Result;
		}
		
		/// <summary>
		/// SortID is a 1-based column into Values; with SortID 0 every pair compares equal, so
		/// sorting leaves the order unspecified.
		/// </summary>
		protected internal int SortByLang(TCollectionItem Item1, TCollectionItem Item2)
		{
			int Result;
			string StrTemp1 = null, StrTemp2 = null;
			if (SortID == 0)
				Result = 0;
			else
			{
				// A row with fewer than SortID values compares as null, e.g. SortID 2 against a
				// row holding one value.
				if ((Item1 as TsiStringsCollectionItem).Values.Count >= SortID)
					StrTemp1 = (Item1 as TsiStringsCollectionItem).Values[SortID - 1];
				if ((Item2 as TsiStringsCollectionItem).Values.Count >= SortID)
					StrTemp2 = (Item2 as TsiStringsCollectionItem).Values[SortID - 1];
				// For an owner used from C++, values are unescaped before comparing, which matches
				// how GetTranslationByLang compares during its search.
				if ((FOwner as TsiCustomLang).UsedInCPP)
					Result = siCompareStr(StrEscapedToString(StrTemp1), StrEscapedToString(StrTemp2));
				else Result = siCompareStr(StrTemp1, StrTemp2);
			}
			return Result;
		}
		
		/// <summary>
		/// Binary search on ID: true plus the match position on a hit, otherwise false with Index
		/// set to the insertion point. For example, IDs a, c, e and "d" give i=1 (c&lt;d, L=2),
		/// then i=2 (e&gt;d, H=1), so Index is 2.
		/// </summary>
		protected internal bool FindID([In] string ATextID, ref int Index)
		{
			int i, L, H, C;
			bool Result = false;
			L = 0;
			H = Count - 1;
			if (L <= H)
			{
				do
				{
					i = (L + H) >> 1;
					C = siCompareText(this[i].FID, ATextID);
					if (C < 0)
						L = i + 1;
					else
					{
						H = i - 1;
						if (C == 0)
						{
							Result = true;
							L = i;
							break;
						}
					}
				}
				while (L <= H);
			}
			Index = L;
			return Result;
		}
		
		public TsiStringsCollection(TsiStringsCollectionItem.StringsCollectionItemClassRef ItemClass, Component AOwner) : base(ItemClass)
		{
			FOwner = AOwner;
			SortID = 0;
			FSorted = false;
		}
		
		public TsiStringsCollectionItem Add()
		{
			return base.Add() as TsiStringsCollectionItem;
		}
		
		public TsiStringsCollectionItem Add([In] string ATextID)
		{
			TsiStringsCollectionItem Result;
			int Index=0;
			// When unsorted, the row is appended and duplicate IDs are allowed; when sorted, an
			// existing ID returns its row, otherwise the new row is moved to FindID's index to
			// keep the order.
			if (!FSorted)
			{
				Result = Add();
				Result.ID = ATextID;
			}
			else
			{
				if (FindID(ATextID, ref Index))
					Result = this[Index];
				else
				{
					Result = Add();
					Result.ID = ATextID;
					Result.Index = Index;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Needs rows sorted by ID; RetLang is a 1-based index into Values, and the result is ""
		/// when the ID is absent.
		/// </summary>
		public string GetTranslationByID([In] string ID, [In] int RetLang)
		{
			int i, DiffR, L, H;
			string Result = "";
			L = 0;
			H = Count - 1;
			if (Count != 0)
			{
				try
				{	
					// L moves to i rather than i+1, so once L==i the loop would repeat forever;
					// the L==i branch instead checks the neighbour i+1 and stops. For IDs a, b, c
					// and "c": i=1 sets L=1, then i=1 again, so row 2 is tested with SameText.
					while (true)
					{
						i = (H + L) / 2;
						DiffR = siCompareText(this[i].ID, ID);
						if (DiffR == 0)
						{
							Result = this[i].Values[RetLang - 1];
							break;
						}
						
						if (DiffR < 0)
						{
							if (L == i)
							{
								if ((i + 1) >= Count)
									break;
								else 
								{
									if (Borland.Vcl.Units.SysUtils.SameText(this[i + 1].ID, ID))
										Result = this[i + 1].Values[RetLang - 1];
									break;
								}
							}
							L = i;
						}
						else if (DiffR > 0)
							H = i;
							
						if (L >= H)
							break;
					}
				}
				finally
				{
					// The conversion sits in finally, so any non-empty result is turned from UTF-8
					// into the language's charset when the owner stores text as UTF-8.
					if (!string.IsNullOrEmpty(Result))
					{	
						if ((FOwner as TsiCustomLang).FStoreAsUTF8)
							Result = Borland.Delphi.Units.System.StrPas(siUTF8ToAnsi(Result, (FOwner as TsiCustomLang).GetCharsetForLanguage(RetLang)).Data);
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Searches the SortID column, so the rows must have been sorted by SortByLang with that
		/// same SortID; when nothing matches, LangValue itself is returned.
		/// </summary>
		public string GetTranslationByLang([In] string LangValue, [In] int RetLang)
		{
			int i, DiffR, L, H;
			string Result = LangValue;
			bool AtEnd = false;
			L = 0;
			H = Count - 1;
			if (Count != 0)
			{
				try
				{	
					while (true)
					{
						i = (H + L) / 2;
						if ((FOwner as TsiCustomLang).UsedInCPP)
							DiffR = siCompareStr(StrEscapedToString(this[i].Values[SortID - 1]), LangValue);
						else DiffR = siCompareStr(this[i].Values[SortID - 1], LangValue);
						if (DiffR == 0)
						{
							Result = this[i].Values[RetLang - 1];
							// An empty translation may be replaced by generated test text; see
							// CheckforTestMode.
							Result = CheckforTestMode(RetLang, Result, i);
							break;
						}
						
						if (DiffR < 0)
						{
							if (L == i)
							{
								if ((i + 1) >= Count)
								{
									// AtEnd marks a search that ran past the last row, and it
									// keeps the returned LangValue from being unescaped below; on
									// other misses LangValue still passes through
									// StrEscapedToString.
									AtEnd = true;
									break;
								}
								
								if ((FOwner as TsiCustomLang).UsedInCPP)
									DiffR = siCompareStr(StrEscapedToString(this[i + 1].Values[SortID - 1]), LangValue);
								else DiffR = siCompareStr(this[i + 1].Values[SortID - 1], LangValue);
								if (DiffR != 0) break;
								Result = this[i + 1].Values[RetLang - 1];
								Result = CheckforTestMode(RetLang, Result, i + 1);
								break;
							}
							L = i;
						}
						else if (DiffR > 0)
							H = i;
							
						if (L >= H)
							break;
					}
					if (!AtEnd && (FOwner as TsiCustomLang).UsedInCPP)
						Result = StrEscapedToString(Result);
				}
				finally
				{
					if (!string.IsNullOrEmpty(Result))
					{
						if ((FOwner as TsiCustomLang).FStoreAsUTF8)
							Result = Borland.Delphi.Units.System.StrPas(siUTF8ToAnsi(Result, (FOwner as TsiCustomLang).GetCharsetForLanguage(RetLang)).Data);
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Same search as GetTranslationByLang, but a miss yields "" and no test-mode text is
		/// substituted.
		/// </summary>
		public string GetTranslationByLang2([In] string LangValue, [In] int RetLang)
		{
			int i, DiffR, L, H;
			string Result = "";
			bool AtEnd = false;
			L = 0;
			H = Count - 1;
			if (Count != 0)
			{
				try
				{	
					while (true)
					{
						i = (H + L) / 2;
						if ((FOwner as TsiCustomLang).UsedInCPP)
							DiffR = siCompareStr(StrEscapedToString(this[i].Values[SortID - 1]), LangValue);
						else DiffR = siCompareStr(this[i].Values[SortID - 1], LangValue);
						if (DiffR == 0)
						{
							Result = this[i].Values[RetLang - 1];
							break;
						}
						
						if (DiffR < 0)
						{
							if (L == i)
							{
								if ((i + 1) >= Count)
								{
									AtEnd = true;
									break;
								}
								
								if ((FOwner as TsiCustomLang).UsedInCPP)
									DiffR = siCompareStr(StrEscapedToString(this[i + 1].Values[SortID - 1]), LangValue);
								else DiffR = siCompareStr(this[i + 1].Values[SortID - 1], LangValue);
								if (DiffR == 0) 
									Result = this[i + 1].Values[RetLang - 1];
								break;
							}
							L = i;
						}
						else if (DiffR > 0)
							H = i;
							
						if (L >= H)
							break;
					}
					if (!AtEnd && (FOwner as TsiCustomLang).UsedInCPP)
						Result = StrEscapedToString(Result);
				}
				finally
				{
					if (!string.IsNullOrEmpty(Result))
					{
						if ((FOwner as TsiCustomLang).FStoreAsUTF8)
							Result = Borland.Delphi.Units.System.StrPas(siUTF8ToAnsi(Result, (FOwner as TsiCustomLang).GetCharsetForLanguage(RetLang)).Data);
					}
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Linear scan that works whether or not the rows are sorted; returns -1 when no ID
		/// matches.
		/// </summary>
		public int GetIDIndex([In] string TextID)
		{
			int i;
			int Result = -1;
			for (i = 0; i < Count; i++)
			{
				if (siCompareText(TextID, this[i].ID) == 0) {
					Result = i;
					break;
				}
			}
			return Result;
		}
		
		public void Sort([In, DefaultParameterValue(false)] bool ForceSort)
		{
			// Once FSorted is true, a call without ForceSort does nothing, so re-sorting after a
			// SortID change must pass ForceSort.
			if (!FSorted || ForceSort) {
				if (SortID == 0)
					Sort(new TsiItemSortCompare(SortByID));
				else Sort(new TsiItemSortCompare(SortByLang));
				FSorted = true;
			}
		}
		
		[BrowsableAttribute(false), IndexerName("Items")]
		public TsiStringsCollectionItem this[int Index]
		{
			get
			{
				return GetItems(Index);
			}
			set
			{
				SetItems(Index, value);
			}
		}

		static TsiStringsCollection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
		}

		/// <summary>
		/// When the owner's dispatcher has test mode active, the translation is empty and RetLang
		/// is past the first language, returns text built from the row's first value instead.
		/// </summary>
		private string CheckforTestMode(int RetLang, string Result, int AIndex)
		{
			TsiCustomLang LParentLang = this.FOwner as TsiCustomLang;
			if (LParentLang != null && LParentLang.FLangDispatcher != null &&
				LParentLang.FLangDispatcher.TestModeInfo.Active &&
				string.IsNullOrEmpty(Result) && RetLang > 1)
			{
				Result = LParentLang.CreateTestFromString(this[AIndex].Values[0]);
			}
			return Result;
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class StringsCollectionFactory : TsiSortCollection.SortCollectionFactory
		{
			public StringsCollectionFactory()
			{
				FInstanceTypeHandle = typeof(TsiStringsCollection).TypeHandle;
				FClassParent = TsiSortCollection.SortCollectionFactory.sortCollectionFactory;
			}
			
		    public virtual Object CreateInstance(TsiStringsCollectionItem.StringsCollectionItemClassRef ItemClass, Component AOwner)
			{
				return new TsiStringsCollection(ItemClass, AOwner);
			}
			
			static StringsCollectionFactory()
			{
				stringsCollectionFactory = new StringsCollectionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TsiStringsCollection).TypeHandle);
			}
		}

	}
	
	public partial class TsiSortCollection : TCollection
	{
		/// <summary>
		/// Quicksort with the middle item as pivot. p holds the item itself, not its position, so
		/// it stays valid while items move. The loop sorts the left part by recursion and carries
		/// on with the right part by setting L=i.
		/// </summary>
		protected internal virtual void QuickSort(int L, int R, TsiItemSortCompare Compare)
		{
			int i, j;
			TCollectionItem p;
			do
			{
				i = L;
				j = R;
				p = GetItem((L + R) >> 1);
				do
				{
					while (Compare.Invoke(GetItem(i), p) < 0)
						i++;
					while (Compare.Invoke(GetItem(j), p) > 0)
						j--;
					if (i <= j)
					{
						TCollectionItem Item1, Item2;
						Item1 = GetItem(i);
						Item2 = GetItem(j);
						// Setting Index moves an item. Moving Item1 to j shifts the items in
						// between left by one, and then moving Item2 to i shifts them back, so the
						// net effect is that the two items swap places.
						Item1.Index = j;
						Item2.Index = i;
						i++;
						j--;
					}
				}
				while (i <= j);
				if (L < j) 
					QuickSort(L, j, Compare);
				L = i;
			}
			while (i < R);
		}
		
		protected internal void Sort(TsiItemSortCompare Compare)
		{
			// The Count guard matters because QuickSort reads its middle item before any bounds
			// check; with zero items it would ask for index -1.
			if (Count > 0)
			{
				// BeginUpdate and EndUpdate wrap the many index moves of one sort, and finally
				// makes sure EndUpdate runs even if a comparer throws.
				BeginUpdate();
				try
				{
					QuickSort(0, Count - 1, Compare);
				}
				finally
				{
					EndUpdate();
				}
			}
		}
		
		static TsiSortCollection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(raltaLia.Units.raltaLia).TypeHandle);
		}
		
		[ComVisible(false), CLSCompliant(false)]
		public partial class SortCollectionFactory : TCollection.CollectionFactoryBase
		{
			public SortCollectionFactory()
			{
				FInstanceTypeHandle = typeof(TsiSortCollection).TypeHandle;
				FClassParent = Borland.Vcl.TCollection.CollectionFactoryBase.collectionFactory;
			}
			
		    /// <summary>
		    /// Builds the base sortable collection from an item class alone; the string
		    /// collection's factory adds an owner parameter.
		    /// </summary>
		    public override Object CreateInstance([Borland.Delphi.TAliasType(typeof(TCollectionItem.CollectionItemClassRef))] TCollectionItem.CollectionItemClassRef ItemClass)
			{
				return new TsiSortCollection(ItemClass);
			}
			
			static SortCollectionFactory()
			{
				// Creates the singleton that StringsCollectionFactory uses as its parent factory.
				sortCollectionFactory = new SortCollectionFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TsiSortCollection).TypeHandle);
			}
		}
		
		public TsiSortCollection([Borland.Delphi.TAliasType(typeof(TCollectionItem.CollectionItemClassRef))] TCollectionItem.CollectionItemClassRef ItemClass) : base(ItemClass)
		{
		}
	}
}
