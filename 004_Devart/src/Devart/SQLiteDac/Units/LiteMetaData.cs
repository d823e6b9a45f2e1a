using Devart.Dac.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Delphi;

namespace Devart.SQLiteDac.Units
{
}
