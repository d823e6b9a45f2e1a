// Stand-in for the Delphi for .NET RTL unit SysConst: its unit class, which the converted code
// names only as the owner of resource-string keys (System.LoadResString(typeof(SysConst), key)).
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of SysConst (owner of the RTL's resource strings).</summary>
    [TUnitName("Borland.Vcl.SysConst")]
    public static partial class SysConst
    {
    }
}
