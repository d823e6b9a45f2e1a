/*
 * Keeps TColumnInfo entries in a TList and owns them: Clear frees each entry before it empties the
 * list.
 */
namespace Devart.Dac
{
  using System.ComponentModel;
  using Borland.Delphi;
  using Borland.Vcl;

  [TUnitName("Devart.Dac.CRAccess")]
  public partial class TColumnsInfo : TList
  {
    /// <summary>
    /// Uses as, so a slot holding any other kind of object reads back as null.
    /// </summary>
    internal TColumnInfo GetItem(int Index)
    {
      TColumnInfo result = base[Index] as TColumnInfo;
      return result;
    }
    public override void Clear()
    {
      for (int I = 0, stop = Count - 1; I <= stop; I++)
      {
        this[I].Free();
      }
      base.Clear();
    }
    [Browsable(false)]
    [System.Runtime.CompilerServices.IndexerName("Items")]
    public TColumnInfo this[int Index]
    {
      get
      {
        TColumnInfo result = GetItem(Index);
        return result;
      }
    }
  }
}
