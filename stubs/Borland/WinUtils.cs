// Stand-in for the Delphi for .NET unit Borland.Vcl.WinUtils: the module handle of this assembly and
// the wrapper of a window handle (whose class reference is in
// 004_Devart/src/Borland/Vcl/WindowHandleWrapper_Metaclasses.cs).
using System;
using System.Windows.Forms;

namespace Borland.Vcl
{
    /// <summary>A window handle seen as an IWin32Window.</summary>
    internal partial class WindowHandleWrapper : IWin32Window
    {
        private readonly int FHandle;

        public WindowHandleWrapper(int Handle) { FHandle = Handle; }

        public IntPtr Handle { get { return new IntPtr(FHandle); } }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of WinUtils.</summary>
    public static class WinUtils
    {
        private static int FHInstance;

        /// <summary>The module handle of this assembly (GetModuleFileName gives its path).</summary>
        public static int HInstance()
        {
            if (FHInstance == 0) FHInstance = Windows.NewHandle(typeof(WinUtils).Assembly);
            return FHInstance;
        }
    }
}
