// Stand-in for the Delphi for .NET VCL unit Graphics (Borland.Vcl.Graphics): TColor, TFont,
// TFontStyles, TFontCharset, TBrush, TCanvas, TPicture, TIcon and the unit function ColorToRGB.
// Only the members that 004 calls. Text is measured and drawn with System.Drawing (libgdiplus
// under Mono) on an off-screen bitmap; a canvas is reached from its Handle by TCanvas.FromHandle.
using System.Collections.Generic;

namespace Borland.Vcl
{
    /// <summary>A colour: 0x00BBGGRR, or a system colour 0xFF0000nn (nn a COLOR_* index).</summary>
    public enum TColor : int
    {
        clBlack = 0x000000,
        clMaroon = 0x000080,
        clGreen = 0x008000,
        clNavy = 0x800000,
        clGray = 0x808080,
        clSilver = 0xC0C0C0,
        clRed = 0x0000FF,
        clBlue = 0xFF0000,
        clWhite = 0xFFFFFF,
        clNone = 0x1FFFFFFF,
        clDefault = 0x20000000,
        clWindow = unchecked((int)0xFF000005),
        clWindowText = unchecked((int)0xFF000008),
        clBtnFace = unchecked((int)0xFF00000F),
        clBtnShadow = unchecked((int)0xFF000010),
        clGrayText = unchecked((int)0xFF000011),
        clBtnHighlight = unchecked((int)0xFF000014),
    }

    public enum TFontStyle : byte { fsBold, fsItalic, fsUnderline, fsStrikeOut }

    [global::System.Flags]
    public enum TFontStyles : byte { fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8 }

    /// <summary>A Windows character set number (0 ANSI, 1 DEFAULT, 204 RUSSIAN ...).</summary>
    public enum TFontCharset : byte { }

    public enum TBrushStyle : byte { bsSolid, bsClear, bsHorizontal, bsVertical, bsFDiagonal, bsBDiagonal, bsCross, bsDiagCross }

    public class TFont : global::System.MarshalByRefObject
    {
        private string FName = "Tahoma";
        private int FSize = 8;
        public TColor Color = TColor.clWindowText;
        public TFontCharset Charset = (TFontCharset)1;
        public TFontStyles Style;

        public string Name { get { return FName; } set { FName = value; } }
        public int Size { get { return FSize; } set { FSize = value; } }
        /// <summary>Negative height in pixels at 96 dpi, as Delphi gives it.</summary>
        public int Height { get { return -(FSize * 96 + 36) / 72; } set { FSize = -(value * 72 - 48) / 96; } }

        public void Assign(TFont Source)
        {
            if (Source == null) return;
            FName = Source.FName; FSize = Source.FSize; Color = Source.Color;
            Charset = Source.Charset; Style = Source.Style;
        }

        internal global::System.Drawing.Font ToDrawingFont()
        {
            var st = global::System.Drawing.FontStyle.Regular;
            if ((Style & TFontStyles.fsBold) != 0) st |= global::System.Drawing.FontStyle.Bold;
            if ((Style & TFontStyles.fsItalic) != 0) st |= global::System.Drawing.FontStyle.Italic;
            if ((Style & TFontStyles.fsUnderline) != 0) st |= global::System.Drawing.FontStyle.Underline;
            if ((Style & TFontStyles.fsStrikeOut) != 0) st |= global::System.Drawing.FontStyle.Strikeout;
            return new global::System.Drawing.Font(FName, FSize <= 0 ? 8 : FSize, st, global::System.Drawing.GraphicsUnit.Point);
        }
    }

    public class TBrush : global::System.MarshalByRefObject
    {
        public TColor Color = TColor.clWhite;
        public TBrushStyle Style = TBrushStyle.bsSolid;
    }

    public class TIcon : global::System.MarshalByRefObject
    {
        public global::System.IntPtr Handle;
    }

    public class TPicture : global::System.MarshalByRefObject
    {
        private TIcon FIcon;
        public TIcon Icon { get { if (FIcon == null) FIcon = new TIcon(); return FIcon; } set { FIcon = value; } }
    }

    /// <summary>
    /// A drawing surface over an off-screen System.Drawing bitmap. Handle stands for the
    /// device context that the Windows unit functions (DrawText, GetTextExtentPoint) receive.
    /// </summary>
    public class TCanvas : global::System.MarshalByRefObject
    {
        private static readonly Dictionary<global::System.IntPtr, TCanvas> Canvases = new Dictionary<global::System.IntPtr, TCanvas>();
        private static int LastHandle;
        private readonly TFont FFont = new TFont();
        private global::System.IntPtr FHandle;
        private global::System.Drawing.Bitmap FBitmap;
        private global::System.Drawing.Graphics FGraphics;

        public TBrush Brush = new TBrush();

        public TCanvas() { }

        public TFont Font { get { return FFont; } set { FFont.Assign(value); } }

        public global::System.IntPtr Handle
        {
            get
            {
                if (FHandle == global::System.IntPtr.Zero)
                    lock (Canvases)
                    {
                        // Handles are small sequence numbers held in Canvases, not Windows device
                        // contexts as in the VCL, so only FromHandle can turn one back into a
                        // canvas.
                        FHandle = new global::System.IntPtr(++LastHandle);
                        Canvases[FHandle] = this;
                    }
                return FHandle;
            }
            set
            {
                lock (Canvases)
                {
                    if (FHandle != global::System.IntPtr.Zero) Canvases.Remove(FHandle);
                    FHandle = value;
                    if (value != global::System.IntPtr.Zero) Canvases[value] = this;
                }
            }
        }

        /// <summary>The canvas whose Handle is H, or null.</summary>
        public static TCanvas FromHandle(global::System.IntPtr H)
        {
            lock (Canvases)
            {
                TCanvas c;
                return Canvases.TryGetValue(H, out c) ? c : null;
            }
        }

        private global::System.Drawing.Graphics Surface
        {
            get
            {
                if (FGraphics == null)
                {
                    // Drawing goes to a private 1024 x 768 bitmap that is never shown, unlike the
                    // VCL, whose canvas draws on the window or device its handle belongs to.
                    FBitmap = new global::System.Drawing.Bitmap(1024, 768);
                    FGraphics = global::System.Drawing.Graphics.FromImage(FBitmap);
                }
                return FGraphics;
            }
        }

        /// <summary>Size in pixels of S in the canvas font, on one line.</summary>
        public TSize TextExtent(string S)
        {
            TSize r;
            using (var f = FFont.ToDrawingFont())
            {
                var fmt = global::System.Drawing.StringFormat.GenericTypographic;
                var sz = Surface.MeasureString(string.IsNullOrEmpty(S) ? " " : S, f, int.MaxValue, fmt);
                r.cx = string.IsNullOrEmpty(S) ? 0 : (int)global::System.Math.Ceiling(sz.Width);
                r.cy = (int)global::System.Math.Ceiling(f.GetHeight(Surface));
            }
            return r;
        }

        public int TextWidth(string S) { return TextExtent(S).cx; }
        public int TextHeight(string S) { return TextExtent(S).cy; }

        /// <summary>Size of Text wrapped to MaxWidth pixels (MaxWidth 0: no wrapping).</summary>
        public TSize TextExtentWrapped(string Text, int MaxWidth)
        {
            TSize r;
            using (var f = FFont.ToDrawingFont())
            {
                var sz = MaxWidth > 0 ? Surface.MeasureString(Text ?? "", f, MaxWidth) : Surface.MeasureString(Text ?? "", f);
                r.cx = (int)global::System.Math.Ceiling(sz.Width);
                r.cy = (int)global::System.Math.Ceiling(sz.Height);
            }
            return r;
        }

        /// <summary>
        /// Text is drawn with no background, whereas the VCL's TextOut fills behind the text with
        /// the brush colour unless Brush.Style is bsClear, and also advances the pen position.
        /// </summary>
        public void TextOut(int X, int Y, string Text)
        {
            using (var f = FFont.ToDrawingFont())
            using (var b = new global::System.Drawing.SolidBrush(global::Borland.Vcl.Units.Graphics.ToDrawingColor(FFont.Color)))
                Surface.DrawString(Text ?? "", f, b, X, Y);
        }

        public void FillRect(TRect Rect)
        {
            if (Brush.Style == TBrushStyle.bsClear) return;
            // Every style but bsClear is filled as one solid colour, so hatch styles such as
            // bsCross come out plain, unlike the VCL, which draws the hatch pattern.
            using (var b = new global::System.Drawing.SolidBrush(global::Borland.Vcl.Units.Graphics.ToDrawingColor(Brush.Color)))
                Surface.FillRectangle(b, Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top);
        }

        public void Free()
        {
            Handle = global::System.IntPtr.Zero;
            if (FGraphics != null) { FGraphics.Dispose(); FBitmap.Dispose(); FGraphics = null; }
        }
    }
}

namespace Borland.Vcl.Units
{
    using Borland.Vcl;

    public static class Graphics
    {
        private static readonly global::System.Drawing.KnownColor[] SysColors =
        {
            global::System.Drawing.KnownColor.ScrollBar, global::System.Drawing.KnownColor.Desktop,
            global::System.Drawing.KnownColor.ActiveCaption, global::System.Drawing.KnownColor.InactiveCaption,
            global::System.Drawing.KnownColor.Menu, global::System.Drawing.KnownColor.Window,
            global::System.Drawing.KnownColor.WindowFrame, global::System.Drawing.KnownColor.MenuText,
            global::System.Drawing.KnownColor.WindowText, global::System.Drawing.KnownColor.ActiveCaptionText,
            global::System.Drawing.KnownColor.ActiveBorder, global::System.Drawing.KnownColor.InactiveBorder,
            global::System.Drawing.KnownColor.AppWorkspace, global::System.Drawing.KnownColor.Highlight,
            global::System.Drawing.KnownColor.HighlightText, global::System.Drawing.KnownColor.Control,
            global::System.Drawing.KnownColor.ControlDark, global::System.Drawing.KnownColor.GrayText,
            global::System.Drawing.KnownColor.ControlText, global::System.Drawing.KnownColor.InactiveCaptionText,
            global::System.Drawing.KnownColor.ControlLightLight,
        };

        /// <summary>The 0x00BBGGRR value of Color; system colours are resolved.</summary>
        public static int ColorToRGB(TColor Color)
        {
            int c = (int)Color;
            if (c < 0)
            {
                int i = c & 0xFF;
                if (i >= SysColors.Length) return 0;
                var k = global::System.Drawing.Color.FromKnownColor(SysColors[i]);
                return k.R | (k.G << 8) | (k.B << 16);
            }
            return c;
        }

        internal static global::System.Drawing.Color ToDrawingColor(TColor Color)
        {
            int c = ColorToRGB(Color);
            return global::System.Drawing.Color.FromArgb(c & 0xFF, (c >> 8) & 0xFF, (c >> 16) & 0xFF);
        }
    }
}
