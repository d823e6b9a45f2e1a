namespace Devart.Dac
{
  using Borland.Delphi;

  /// <summary>
  /// Adds no members. It exists so the access layer has its own type map class.
  /// </summary>
  [TUnitName("Devart.Dac.DBAccess")]
  public partial class TDAFieldTypeMap : TFieldTypeMap
  {
  }
}
