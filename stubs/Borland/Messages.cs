// Stand-in for the Delphi for .NET unit Borland.Vcl.Messages (named as a resource owner only).
namespace Borland.Vcl.Units
{
    /// <summary>Unit class of Messages.</summary>
    public static class Messages
    {
        public const int WM_USER = 0x400;
    }
}
