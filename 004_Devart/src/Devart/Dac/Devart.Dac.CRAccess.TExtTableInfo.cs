/*
 * Groups five string fields with one byte Flag; LayoutKind.Auto leaves the field order to the
 * runtime.
 */
namespace Devart.Dac
{
  using System.Runtime.InteropServices;
  using Borland.Delphi;

  [StructLayout(LayoutKind.Auto)]
  public struct TExtTableInfo
  {
    public string Table;
    public string Schema;
    public string Catalog;
    public string DBLink;
    public string Synonym;
    public byte Flag;
  }
}
