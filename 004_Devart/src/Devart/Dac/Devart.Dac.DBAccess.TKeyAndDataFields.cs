/*
 * Pairs two TCRFieldDesc arrays, KeyFieldDescs and DataFieldDescs; both are null until assigned.
 */
namespace Devart.Dac
{
  using System.Runtime.InteropServices;
  using Borland.Delphi;

  public partial struct TKeyAndDataFields
  {
    public TCRFieldDesc[] KeyFieldDescs;
    public TCRFieldDesc[] DataFieldDescs;
  }
}
