/*
 * Collection item that records a TField reference, an Old flag and an index for one parameter.
 * Each goes through a plain get/set property with no checks.
 */
namespace Devart.Dac
{
  using System.ComponentModel;
  using Borland.Delphi;
  using Borland.Vcl;

  [TUnitName("Devart.Dac.DBAccess")]
  public partial class TDAParamInfo : TCollectionItem
  {
    /// <summary>
    /// The constructor sets neither field, so both start at their CLR defaults: false and 0.
    /// </summary>
    protected internal bool FOld;
    protected internal int FParamIndex;
    public TDAParamInfo(TCollection Collection)
        :
          base(Collection)
    {
    }
    [Browsable(false)]
    public TField Field
    {
      get
      {
        TField result = FField;
        return result;
      }
      set
      {
        FField = value;
      }
    }
    [Browsable(false)]
    public bool Old
    {
      get
      {
        bool result = FOld;
        return result;
      }
      set
      {
        FOld = value;
      }
    }
    [Browsable(false)]
    public int ParamIndex
    {
      get
      {
        int result = FParamIndex;
        return result;
      }
      set
      {
        FParamIndex = value;
      }
    }
  }
}
