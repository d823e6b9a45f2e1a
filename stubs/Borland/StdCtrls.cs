// Stand-in for the Delphi for .NET VCL unit StdCtrls (Borland.Vcl.StdCtrls): TLabel, TEdit,
// TButton, TMemo, TComboBox, TCustomListBox, TCheckBoxState, TOwnerDrawState, TTextLayout and
// the (empty) unit class. Only the members that 004 calls. A label sizes itself to its caption
// like the VCL one (AutoSize); a shown form gets a System.Windows.Forms control for each.
using System.ComponentModel;
using WF = System.Windows.Forms;

namespace Borland.Vcl
{
    public enum TCheckBoxState : byte { cbUnchecked, cbChecked, cbGrayed }

    [global::System.Flags]
    public enum TOwnerDrawState : ushort
    {
        odSelected = 1, odGrayed = 2, odDisabled = 4, odChecked = 8, odFocused = 16, odDefault = 32,
        odHotLight = 64, odInactive = 128, odNoAccel = 256, odNoFocusRect = 512, odReserved1 = 1024,
        odReserved2 = 2048, odComboBoxEdit = 4096,
    }

    public enum TTextLayout : byte { tlTop, tlCenter, tlBottom }

    public class TLabel : TGraphicControl
    {
        public TLabel(Component AOwner) : base(AOwner)
        {
            FWidth = 65;
            FHeight = 13;
        }

        public string Caption { get { return FText; } set { FText = value ?? ""; } }
        public bool AutoSize { get; set; } = true;
        public bool WordWrap { get; set; }
        public bool ShowAccelChar { get; set; } = true;
        public bool Transparent { get; set; }
        public TAlignment Alignment { get; set; }
        public TTextLayout Layout { get; set; }

        /// <summary>
        /// With AutoSize the label takes the size of its caption, wrapped (WordWrap) at
        /// Constraints.MaxWidth, or else at its width.
        /// </summary>
        protected internal override void AdjustSize()
        {
            if (!AutoSize) return;
            Canvas.Font = Font;
            TSize s;
            if (WordWrap)
            {
                int max = (int)Constraints.MaxWidth > 0 ? (int)Constraints.MaxWidth : FWidth;
                s = Canvas.TextExtentWrapped(Caption, max);
            }
            else
                s = Canvas.TextExtent(Caption);
            FWidth = s.cx;
            FHeight = global::System.Math.Max(s.cy, Canvas.TextHeight("W"));
        }

        protected internal override void Paint()
        {
            var c = Canvas;
            if (!Transparent)
            {
                c.Brush.Color = Color;
                c.Brush.Style = TBrushStyle.bsSolid;
                c.FillRect(ClientRect);
            }
            // The caption is drawn as it stands from the top-left corner. Alignment, Layout and
            // ShowAccelChar are kept but not used in painting, whereas the VCL label positions its
            // text by them and shows '&' as an underline under the next character.
            c.TextOut(0, 0, Caption);
        }

        protected internal override WF.Control CreateNative()
        {
            return new WF.Label { Text = Caption, AutoSize = false, Font = Font.ToDrawingFont() };
        }
    }

    public class TEdit : TWinControl
    {
        public TEdit(Component AOwner) : base(AOwner)
        {
            FWidth = 121;
            FHeight = 21;
            Color = TColor.clWindow;
        }

        public string Text { get { return FText; } set { FText = value ?? ""; } }
        public int MaxLength { get; set; }
        public bool ReadOnly { get; set; }
        public char PasswordChar { get; set; }
        /// <summary>
        /// SelectAll only sets this flag, and the native text box selects its text when it is
        /// created. The VCL edit selects the text at once.
        /// </summary>
        private bool FSelectAll;

        /// <summary>Selects the whole text when the edit is shown.</summary>
        public void SelectAll() { FSelectAll = true; }

        protected internal override WF.Control CreateNative()
        {
            var t = new WF.TextBox { Text = Text, ReadOnly = ReadOnly, Font = Font.ToDrawingFont() };
            if (MaxLength > 0) t.MaxLength = MaxLength;
            if (PasswordChar != '\0') t.PasswordChar = PasswordChar;
            t.BackColor = global::Borland.Vcl.Units.Graphics.ToDrawingColor(Color);
            if (FSelectAll) t.SelectAll();
            return t;
        }

        protected internal override void ReadNative(WF.Control Native)
        {
            FText = Native.Text;
        }
    }

    public class TMemo : TWinControl
    {
        public TMemo(Component AOwner) : base(AOwner) { }

        public string Text { get { return FText; } set { FText = value ?? ""; } }
        public bool WordWrap { get; set; } = true;

        protected internal override WF.Control CreateNative()
        {
            return new WF.TextBox { Multiline = true, WordWrap = WordWrap, Text = Text, Font = Font.ToDrawingFont() };
        }

        protected internal override void ReadNative(WF.Control Native)
        {
            FText = Native.Text;
        }
    }

    public class TButton : TWinControl
    {
        public TButton(Component AOwner) : base(AOwner)
        {
            FWidth = 75;
            FHeight = 25;
        }

        public string Caption { get { return FText; } set { FText = value ?? ""; } }
        public TModalResult ModalResult { get; set; }
        public bool Default { get; set; }
        public bool Cancel { get; set; }

        protected internal override WF.Control CreateNative()
        {
            return new WF.Button { Text = Caption, Font = Font.ToDrawingFont() };
        }
    }

    public class TComboBox : TCustomListControl
    {
        private readonly TStringList FItems = new TStringList();

        public TComboBox(Component AOwner) : base(AOwner) { }

        public TStrings Items { get { return FItems; } }

        public void AddItem(string Item, object AObject)
        {
            FItems.AddObject(Item, AObject);
        }

        public override int ItemIndex
        {
            get { return base.ItemIndex < FItems.Count ? base.ItemIndex : -1; }
            set { base.ItemIndex = value; }
        }
    }

    public class TCustomListBox : TCustomListControl
    {
        private readonly TStringList FItems = new TStringList();
        private TCanvas FCanvas;

        public TCustomListBox(Component AOwner) : base(AOwner) { }

        public TStrings Items { get { return FItems; } }

        public TCanvas Canvas
        {
            get
            {
                if (FCanvas == null) { FCanvas = new TCanvas(); FCanvas.Font = Font; }
                return FCanvas;
            }
        }

        public override void Destroy()
        {
            if (FCanvas != null) FCanvas.Free();
            base.Destroy();
        }
    }
}

namespace Borland.Vcl.Units
{
    public static class StdCtrls
    {
    }
}
