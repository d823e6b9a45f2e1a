/*
 * Its static constructor calls InitializeParser, whose body is empty, so loading the class does
 * nothing.
 */
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.SQLiteDac.Units
{
  public sealed class LiteParserUni
  {
    static LiteParserUni()
    {
      InitializeParser();
    }

    public static void InitializeParser()
    {
    }
  }
}
