/*
 * Keeps key/value string pairs in a TList of boxed TStrValueItem structs, read back by position
 * through the Strings indexer and get_Values. An unsorted list appends in Add and scans linearly
 * in IndexOf. After Sort, Add inserts at the position Find reports and refuses a key already
 * present, and IndexOf uses Find's binary search. Insert and Delete do not check order, so callers
 * of Insert on a sorted list must keep keys in ordinal order.
 */
using System;
using Devart.Dac.Units;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
  [Borland.Delphi.TUnitName("Devart.Dac.CRTypes")]
  public partial class TStrValueStringList : System.IDisposable
  {
    internal TList FStrValueStrings;
    /// <summary>
    /// Set only by Sort and never cleared, not even by Clear, so a list that was once sorted keeps
    /// sorted insertion after being emptied.
    /// </summary>
    internal bool FSorted;
    protected internal bool Disposed_;
    internal string GetKey(int Index)
    {
      string Result = ((TStrValueItem)FStrValueStrings[Index]).Key;
      return Result;
    }

    internal string GetValue(int Index)
    {
      string Result = ((TStrValueItem)FStrValueStrings[Index]).Value;
      return Result;
    }

    internal int GetCount()
    {
      int Result = FStrValueStrings.Count;
      return Result;
    }

    public TStrValueStringList()
    {
      FStrValueStrings = new TList();
      FSorted = false;
    }

    /// <summary>
    /// Disposed_ makes a second call do nothing.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        Clear();
        FStrValueStrings.Free();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Copies pairs in the source's order through Add. When this list is sorted, each pair lands in
    /// key order, and a key repeated in Source throws midway, leaving a partial copy.
    /// </summary>
    public void Assign(TStrValueStringList Source)
    {
      Clear();
      int SourceCount = Source.Count;
      for (int I = 0; I < SourceCount; I++)
      {
        Add(Source[I], Source.get_Values(I));
      }
    }

    public int Add(string Key, string Value)
    {
      int Result = 0;
      if (!FSorted)
      {
        Result = FStrValueStrings.Count;
      }
      else if (Find(Key, ref Result))
      {
        throw new System.Exception(System.String.Concat(System.String.Concat("String \"", Key), "\" is already in the list."));
      }
      Insert(Result, Key, Value);
      return Result;
    }

    public void Insert(int Index, string Key, string Value)
    {
      TStrValueItem StrValue;
      StrValue.Key = Key;
      StrValue.Value = Value;
      FStrValueStrings.Insert(Index, StrValue);
    }

    public void Delete(int Index)
    {
      FStrValueStrings.Delete(Index);
    }

    public void Clear()
    {
      FStrValueStrings.Clear();
    }

    /// <summary>
    /// Binary search with ordinal comparison that keeps moving left after a hit, so Index ends at
    /// the first matching key, or at the insertion point when none matches. Example with keys a, c,
    /// e and Key d: Pos 1 finds c below d so L becomes 2, and Pos 2 finds e above d so H becomes 1.
    /// The loop then stops with Index 2 and false. An empty list yields Index 0.
    /// </summary>
    public bool Find([System.Runtime.InteropServices.In] System.String Key, ref int Index)
    {
      int Pos, L, H, C;
      bool Result = false;
      L = 0;
      H = FStrValueStrings.Count - 1;
      if (L <= H)
      {
        do
        {
          Pos = (L + H)>> 1;
          C = System.String.CompareOrdinal(this[Pos], Key);
          if (C < 0)
          {
            L = Pos + 1;
          }
          else
          {
            H = Pos - 1;
            if (C == 0)
            {
              Result = true;
              L = Pos;
            }
          }
        }
        while (!(L > H));
      }
      Index = L;
      return Result;
    }

    /// <summary>
    /// Returns the first position of Key, or -1; unsorted lists are scanned from the start and
    /// sorted ones use Find.
    /// </summary>
    public int IndexOf(string Key)
    {
      int Result = 0;
      if (!FSorted)
      {
        int ItemCount = Count;
        for (int I = 0; I < ItemCount; I++)
        {
          if (System.String.CompareOrdinal(this[I], Key) == 0)
          {
            return I;
          }
        }
        Result = -1;
      }
      else if (!Find(Key, ref Result))
      {
        Result = -1;
      }
      return Result;
    }

    /// <summary>
    /// Orders the items with CmpStrValueStrings; Find and sorted Add assume that the resulting
    /// order is ordinal by key.
    /// </summary>
    public void Sort()
    {
      FStrValueStrings.Sort(new TListSortCompare(Devart.Dac.Units.CRTypes.CmpStrValueStrings));
      FSorted = true;
    }

    [System.Runtime.CompilerServices.IndexerName("Strings")]
    [System.ComponentModel.Browsable(false)]
    public string this[int Index]
    {
      get{return GetKey(Index);}
    }

    public string get_Values(int Index)
    {
      string result;
      result = GetValue(Index);
      return result;
    }

    [System.ComponentModel.Browsable(false)]
    public int Count
    {
      get{return GetCount();}
    }

    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

    public TMetaClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.String ClassName(TStrValueStringList.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassName(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(TStrValueStringList.MetaClass Self, [System.Runtime.InteropServices.In] System.String Name
    )
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static TMetaClass ClassParent(TStrValueStringList.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(TStrValueStringList.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(TStrValueStringList.MetaClass Self, TMetaClass AClass
    )
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TStrValueStringList.MetaClass Self, [System.Runtime.InteropServices.In] System.String AName
    )
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.String MethodName(TStrValueStringList.MetaClass Self, System.Reflection.MemberInfo ACode
    )
    {
      return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName
    )
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref System.Object Message
    )
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Makes the CRTypes unit type initialize before this class is first used.
    /// </summary>
    static TStrValueStringList()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
    }
  }
}
