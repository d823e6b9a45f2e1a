/*
 * Its static constructor calls InitializeErrors, whose body is empty, so loading the class does
 * nothing.
 */
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.SQLiteDac.Units
{
  public sealed class LiteErrorUni
  {
    static LiteErrorUni()
    {
      InitializeErrors();
    }

    public static void InitializeErrors()
    {
    }
  }
}
