// Stand-in for the Delphi for .NET VCL unit ActnCtrls (Borland.Vcl.ActnCtrls). 004 names only the unit class
// (its initialisation is run before the units that use it), so it is empty.
namespace Borland.Vcl.Units
{
    public static class ActnCtrls
    {
    }
}
