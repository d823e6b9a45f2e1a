// Stand-in for the Delphi for .NET RTL unit SysConst: its unit class, which the converted code
// names as the owner of resource-string keys (System.LoadResString(typeof(SysConst), key)); the
// constants are the texts.
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of SysConst (owner of the RTL's resource strings).</summary>
    [TUnitName("Borland.Vcl.SysConst")]
    public static partial class SysConst
    {
        public const string SAbstractError = "Abstract method called";
    }
}
