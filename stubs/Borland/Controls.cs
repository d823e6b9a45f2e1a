// Stand-in for the Delphi for .NET VCL unit Controls (Borland.Vcl.Controls): TControl,
// TWinControl, TGraphicControl, TCustomListControl, TImageList, TSizeConstraints, TModalResult,
// TCursor, TBiDiMode and the mr* constants of the unit class. Only the members that 004 calls.
// A control keeps its state in fields; a form that is shown (TCustomForm.ShowModal) builds
// System.Windows.Forms controls from it through CreateNative and reads the input back.
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TModalResult : int
    {
        mrNone = 0, mrOk = 1, mrCancel = 2, mrAbort = 3, mrRetry = 4, mrIgnore = 5,
        mrYes = 6, mrNo = 7, mrAll = 8, mrNoToAll = 9, mrYesToAll = 10,
    }

    public enum TCursor : short
    {
        crDefault = 0, crNone = -1, crArrow = -2, crCross = -3, crIBeam = -4, crHourGlass = -11,
        crSQLWait = -17, crNo = -18, crAppStart = -19, crHelp = -20, crHandPoint = -21,
    }

    public enum TBiDiMode : byte { bdLeftToRight, bdRightToLeft, bdRightToLeftNoAlign, bdRightToLeftReadingOnly }

    /// <summary>A size limit in pixels; 0 means no limit.</summary>
    public enum TConstraintSize : int { }

    public class TSizeConstraints : global::System.MarshalByRefObject
    {
        public TConstraintSize MaxWidth;
        public TConstraintSize MaxHeight;
        public TConstraintSize MinWidth;
        public TConstraintSize MinHeight;
    }

    public class TControl : Component
    {
        internal int FLeft, FTop, FWidth, FHeight;
        internal string FText = "";
        internal TWinControl FParent;
        private TFont FFont;
        private readonly TSizeConstraints FConstraints = new TSizeConstraints();
        protected internal bool Disposed_;

        public TControl(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        public string Name
        {
            get { return TComponentHelper.get_Name(this); }
            set { TComponentHelper.SetName(this, value); }
        }

        public int Left { get { return FLeft; } set { SetBounds(value, FTop, FWidth, FHeight); } }
        public int Top { get { return FTop; } set { SetBounds(FLeft, value, FWidth, FHeight); } }
        public int Width { get { AdjustSize(); return FWidth; } set { SetBounds(FLeft, FTop, value, FHeight); } }
        public int Height { get { AdjustSize(); return FHeight; } set { SetBounds(FLeft, FTop, FWidth, value); } }

        public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            FLeft = ALeft; FTop = ATop; FWidth = AWidth; FHeight = AHeight;
        }

        /// <summary>Recomputes the size of a control that sizes itself (an auto-sized label).</summary>
        protected internal virtual void AdjustSize() { }

        public TRect BoundsRect
        {
            get { return global::Borland.Vcl.Units.Types.Rect(Left, Top, Left + Width, Top + Height); }
            set { SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top); }
        }

        public virtual int ClientWidth { get { return Width; } set { Width = value; } }
        public virtual int ClientHeight { get { return Height; } set { Height = value; } }
        public TRect ClientRect { get { return global::Borland.Vcl.Units.Types.Rect(0, 0, ClientWidth, ClientHeight); } }

        public TWinControl Parent
        {
            get { return FParent; }
            set
            {
                if (FParent == value) return;
                if (FParent != null) FParent.FControls.Remove(this);
                FParent = value;
                if (value != null) value.FControls.Add(this);
            }
        }

        public TFont Font
        {
            get
            {
                if (FFont == null)
                {
                    FFont = new TFont();
                    if (FParent != null && ParentFont) FFont.Assign(FParent.Font);
                }
                return FFont;
            }
            set { Font.Assign(value); ParentFont = false; }
        }

        public bool ParentFont { get; set; } = true;
        public TColor Color { get; set; } = TColor.clBtnFace;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;

        /// <summary>Makes the control visible (Visible := True); a form is drawn on screen only by ShowModal.</summary>
        public void Show() { Visible = true; }

        /// <summary>Makes the control invisible (Visible := False).</summary>
        public void Hide() { Visible = false; }
        public string Hint { get; set; } = "";
        public THelpContext HelpContext { get; set; }
        public TBiDiMode BiDiMode { get; set; }
        public TSizeConstraints Constraints { get { return FConstraints; } }

        public bool UseRightToLeftAlignment()
        {
            return BiDiMode == TBiDiMode.bdRightToLeft;
        }

        /// <summary>DT_RTLREADING when the text reads right to left, else 0.</summary>
        public int DrawTextBiDiModeFlagsReadingOnly()
        {
            return BiDiMode != TBiDiMode.bdLeftToRight && BiDiMode != TBiDiMode.bdRightToLeftNoAlign ? 0x20000 : 0;
        }

        /// <summary>Asks for a repaint; a control is painted only in a shown form, which repaints itself.</summary>
        public virtual void Invalidate() { }

        /// <summary>The System.Windows.Forms control that shows this one, or null if none does.</summary>
        protected internal virtual global::System.Windows.Forms.Control CreateNative() { return null; }

        /// <summary>Takes back what the user changed in the native control.</summary>
        protected internal virtual void ReadNative(global::System.Windows.Forms.Control Native) { }

        public virtual void Destroy()
        {
            Parent = null;
            Dispose();
        }

        public void Free()
        {
            Destroy();
        }

        /// <summary>Class reference of a control class (Delphi TControlClass): creates one with an owner.</summary>
        public class ControlClassRef : global::Borland.Delphi.DelphiClassRef
        {
            public ControlClassRef(global::System.Type AType) : base(AType) { }

            public virtual object CreateInstance(Component AOwner) { return CreateOf(AOwner); }
        }
    }

    public class TWinControl : TControl
    {
        internal readonly List<TControl> FControls = new List<TControl>();

        public TWinControl(Component AOwner) : base(AOwner) { }

        public int ControlCount { get { return FControls.Count; } }
        public TControl get_Controls(int Index) { return FControls[Index]; }

        public override void Destroy()
        {
            foreach (var c in FControls.ToArray()) c.Parent = null;
            base.Destroy();
        }
    }

    public class TGraphicControl : TControl
    {
        private TCanvas FCanvas;

        public TGraphicControl(Component AOwner) : base(AOwner) { }

        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null) { FCanvas = new TCanvas(); FCanvas.Font = Font; }
                return FCanvas;
            }
        }

        /// <summary>Draws the control on its canvas.</summary>
        protected internal virtual void Paint() { }

        public override void Destroy()
        {
            if (FCanvas != null) FCanvas.Free();
            base.Destroy();
        }
    }

    public class TCustomListControl : TWinControl
    {
        public TCustomListControl(Component AOwner) : base(AOwner) { }

        public virtual int ItemIndex { get; set; } = -1;
    }

    /// <summary>
    /// Image list of a form. Its images come from the form designer, which 004 does not have,
    /// and no code adds one: it holds none, so Draw draws nothing.
    /// </summary>
    public class TImageList : Component
    {
        public TImageList(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public int Width { get; set; } = 16;
        public int Height { get; set; } = 16;

        public void Draw(TCanvas Canvas, int X, int Y, int Index, bool Enabled) { }
    }
}

namespace Borland.Vcl.Units
{
    public static class Controls
    {
        public const int mrNone = 0;
        public const int mrOk = 1;
        public const int mrCancel = 2;
        public const int mrAbort = 3;
        public const int mrRetry = 4;
        public const int mrIgnore = 5;
        public const int mrYes = 6;
        public const int mrNo = 7;
        public const int mrAll = 8;
        public const int mrNoToAll = 9;
        public const int mrYesToAll = 10;
    }
}
