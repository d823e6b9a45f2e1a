using System;
using OraNetUni.Units;
using Borland.Delphi;
using Borland.Vcl;

namespace OraNetUni
{
  /// <summary>
  /// A list of OCIErrorItem entries. The indexer reads the list's own storage (FItems is never
  /// filled). If an entry is not an OCIErrorItem, the indexer returns null.
  /// </summary>
  internal class OCIErrorItemList : Devart.Dac.TDAObjectList
  {
    internal Devart.Dac.TDAObjectList FItems;
    internal OCIErrorItem GetItem(int Index)
    {
      OCIErrorItem Result = base[Index] as OCIErrorItem;
      return Result;
    }

    [System.Runtime.CompilerServices.IndexerName("Items")]
    [System.ComponentModel.Browsable(false)]
    public OCIErrorItem this[int Index]
    {
      get{return GetItem(Index);}
    }

    static OCIErrorItemList()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::OraNetUni.Units.OraNetUni).TypeHandle);
    }

    public OCIErrorItemList() : base()
    {
    }
  }
}
