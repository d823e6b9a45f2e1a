/*
 * Groups three bool fields and one int; LayoutKind.Auto leaves the field order to the runtime.
 */
namespace Devart.Dac
{
  using System.Runtime.InteropServices;
  using Borland.Delphi;

  [StructLayout(LayoutKind.Auto)]
  public struct TQuickOpenInfo
  {
    public bool OldActive;
    public bool OldDebug;
    public bool OldFetchAll;
    public int OldFetchRows;
  }
}
