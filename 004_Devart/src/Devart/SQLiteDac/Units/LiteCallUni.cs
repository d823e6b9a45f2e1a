using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.SQLiteDac.Units
{
}
