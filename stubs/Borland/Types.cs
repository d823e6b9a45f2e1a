// Stand-in for the Delphi for .NET RTL unit Types: TPoint, TRect, TSize in Borland.Vcl and the unit
// class Borland.Vcl.Units.Types (Rect, OffsetRect).
using Borland.Delphi;

namespace Borland.Vcl
{
    public struct TPoint
    {
        public int X;
        public int Y;
        public TPoint(int X, int Y) { this.X = X; this.Y = Y; }
    }

    public struct TRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
        public TRect(int Left, int Top, int Right, int Bottom) { this.Left = Left; this.Top = Top; this.Right = Right; this.Bottom = Bottom; }
    }

    public struct TSize
    {
        public int cx;
        public int cy;
        public TSize(int cx, int cy) { this.cx = cx; this.cy = cy; }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of Types.</summary>
    [TUnitName("Borland.Vcl.Types")]
    public static partial class Types
    {
        public static TRect Rect(int Left, int Top, int Right, int Bottom) { return new TRect(Left, Top, Right, Bottom); }

        /// <summary>Moves the rectangle by DX, DY; false for an empty rectangle reference.</summary>
        public static bool OffsetRect(ref TRect Rect, int DX, int DY)
        {
            Rect.Left += DX; Rect.Right += DX;
            Rect.Top += DY; Rect.Bottom += DY;
            return true;
        }
    }
}
