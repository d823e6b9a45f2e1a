/*
 * Plain key/value string pair that TStrValueStringList stores; its static constructor runs the
 * CRTypes unit type's initializer first.
 */
using System;
using Devart.Dac.Units;

namespace Devart.Dac
{
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
  public struct TStrValueItem
  {
    public System.String Key;
    public System.String Value;
    static TStrValueItem()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
    }
  }
}
