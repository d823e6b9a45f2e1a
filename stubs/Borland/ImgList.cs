// Stand-in for the Delphi for .NET VCL unit ImgList (Borland.Vcl.ImgList). 004 names only the unit class
// (as the owner of resource strings and unit initialisation), so it is empty.
namespace Borland.Vcl.Units
{
    public static class ImgList
    {
    }
}
