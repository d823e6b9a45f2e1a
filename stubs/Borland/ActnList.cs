// Stand-in for the Delphi for .NET VCL unit ActnList (Borland.Vcl.ActnList). 004 names only the unit class
// (as the owner of resource strings and unit initialisation), so it is empty.
namespace Borland.Vcl.Units
{
    public static class ActnList
    {
    }
}
