/*
 * Label control that paints its caption with extra offset copies to look raised, recessed or
 * shadowed. Paint fills the background unless Transparent, then passes the client rectangle and
 * DrawText flags built from Alignment to Draw3DText, which draws zero, one or two offset copies in
 * ShadowColor and ThreeDColor before the caption itself. Each style setter calls Invalidate only
 * when the value changes, so a change triggers a repaint and a repeated value does not.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace raltaLia
{
    [TUnitName("raltaLia")]
    public class TsiLabel : TLabel
    {
        static TsiLabel()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::raltaLia.Units.raltaLia).TypeHandle);
        }

        /// <summary>
        /// Values behind the published properties; the constructor sets the style, both depths and
        /// both colors, while the two flags start false.
        /// </summary>
        internal TTextStyle FTextStyle;
        internal TColor FShadowColor;
        internal TColor FThreeDColor;
        internal int FShadowDepth;
        internal int FWidthDepth;
        internal bool FShadowUp;
        internal bool FThreeDLeft;

        /// <summary>
        /// Every Set method follows this pattern: an equal value is ignored, any other is stored
        /// and the control is invalidated to request a repaint.
        /// </summary>
        internal void SetTextStyle(TTextStyle Value)
        {
            if (Value != FTextStyle)
            {
                FTextStyle = Value;
                this.Invalidate();
            }
        }

        internal void SetShadowColor(TColor Value)
        {
            if (Value != FShadowColor)
            {
                FShadowColor = Value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// No range check: zero gives no offset and a negative depth moves the copies the other
        /// way.
        /// </summary>
        internal void SetShadowDepth(int Value)
        {
            if (Value != FShadowDepth)
            {
                FShadowDepth = Value;
                this.Invalidate();
            }
        }

        internal void SetWidthDepth(int Value)
        {
            if (Value != FWidthDepth)
            {
                FWidthDepth = Value;
                this.Invalidate();
            }
        }

        internal void SetShadowUp(bool Value)
        {
            if (Value != FShadowUp)
            {
                FShadowUp = Value;
                this.Invalidate();
            }
        }

        internal void SetThreeDLeft(bool Value)
        {
            if (Value != FThreeDLeft)
            {
                FThreeDLeft = Value;
                this.Invalidate();
            }
        }

        internal void SetThreeDColor(TColor Value)
        {
            if (Value != FThreeDColor)
            {
                FThreeDColor = Value;
                this.Invalidate();
            }
        }

        internal void Draw3DText(TRect R, ushort Flags)
        {
            global::Borland.Vcl.TCanvas Canvas = base.Canvas;

            // Word wrap and hidden accelerator characters become DrawText flags here, so Paint
            // only passes tab and alignment flags.
            if (WordWrap)
            {
                Flags = (ushort)(Flags | global::Borland.Vcl.Units.Windows.DT_WORDBREAK);
            }

            if (!(ShowAccelChar))
            {
                Flags = (ushort)(Flags | global::Borland.Vcl.Units.Windows.DT_NOPREFIX);
            }

            Canvas.Font = Font;

            TColor OldColor;
            TColor NewColor;
            TRect R1;
            TTextStyle TextStyle_ = FTextStyle;

            if ((TextStyle_ == TTextStyle.tsRaised) || (TextStyle_ == TTextStyle.tsRecessed))
            {
                // Raised draws the first copy in ShadowColor and the second in ThreeDColor;
                // recessed swaps the two colors.
                if (FTextStyle == TTextStyle.tsRaised)
                {
                    OldColor = FShadowColor;
                    NewColor = FThreeDColor;
                }
                else
                {
                    OldColor = FThreeDColor;
                    NewColor = FShadowColor;
                }

                R1 = R;

                // First copy: moved right by ShadowDepth and up by the same amount when ShadowUp
                // is true, down otherwise.
                if (FShadowUp)
                {
                    Types.OffsetRect(ref R1, FShadowDepth, FShadowDepth * -1);
                }
                else
                {
                    Types.OffsetRect(ref R1, FShadowDepth, FShadowDepth);
                }

                base.Canvas.Font.Color = OldColor;
                // Caption?.Length ?? 0 passes a length of 0 when Caption is null.
                global::Borland.Vcl.Units.Windows.DrawText(Canvas.Handle, Caption, Caption?.Length ?? 0, ref R1, Flags);

                R1 = R;

                // Second copy: moved down by WidthDepth, and left when ThreeDLeft is false or
                // right when true. With the defaults (recessed, ShadowDepth 2, WidthDepth -1, both
                // flags false) the copies land at (2,2) in ThreeDColor and (1,-1) in ShadowColor,
                // then the caption at (0,0).
                if (!(FThreeDLeft))
                {
                    Types.OffsetRect(ref R1, -1 * FWidthDepth, FWidthDepth);
                }
                else
                {
                    Types.OffsetRect(ref R1, FWidthDepth, FWidthDepth);
                }

                Canvas.Font.Color = NewColor;
                global::Borland.Vcl.Units.Windows.DrawText(Canvas.Handle, Caption, Caption?.Length ?? 0, ref R1, Flags);
            }
            else if (FTextStyle == TTextStyle.tsShadow)
            {
                R1 = R;

                // Shadow style draws a single copy in ShadowColor; ShadowUp false gives offset
                // (ShadowDepth, -ShadowDepth) and true gives (ShadowDepth, ShadowDepth).
                if (!(FShadowUp))
                {
                    Types.OffsetRect(ref R1, FShadowDepth, -1 * FShadowDepth);
                }
                else
                {
                    Types.OffsetRect(ref R1, FShadowDepth, FShadowDepth);
                }

                Canvas.Font.Color = FShadowColor;
                global::Borland.Vcl.Units.Windows.DrawText(Canvas.Handle, Caption, Caption?.Length ?? 0, ref R1, Flags);
            }

            // The caption is drawn last so it lies over the copies; the canvas font color, changed
            // for the copies, is reset from Font, or set to a fixed constant when the control is
            // disabled.
            Canvas.Font.Color = base.Font.Color;
            if (!(Enabled))
            {
                Canvas.Font.Color = (TColor)(unchecked((int)(0xFF000011)));
            }
            global::Borland.Vcl.Units.Windows.DrawText(Canvas.Handle, Caption, Caption?.Length ?? 0, ref R, Flags);
        }

        protected internal override void Paint()
        {
            TCanvas Canvas = base.Canvas;

            // When Transparent, the background is left unpainted.
            if (!(Transparent))
            {
                Canvas.Brush.Color = Color;
                Canvas.Brush.Style = TBrushStyle.bsSolid ;
                Canvas.FillRect(ClientRect);
            }

            // A clear brush keeps text drawing from filling a background box behind each copy.
            Canvas.Brush.Style = TBrushStyle.bsClear;
            // Alignment's ordinal indexes TextAlignments to pick the alignment flag, combined with
            // tab expansion.
            Draw3DText(ClientRect, (ushort)(global::Borland.Vcl.Units.Windows.DT_EXPANDTABS | global::raltaLia.Units.raltaLia.TextAlignments[(int)(Alignment)]));
        }

        public TsiLabel(global::System.ComponentModel.Component AOwner) : base (AOwner)
        {
            // Defaults: recessed style, shadow depth 2, width depth -1; ShadowUp and ThreeDLeft
            // stay false.
            FTextStyle = TTextStyle.tsRecessed;
            FShadowDepth = 2;
            FShadowColor = (TColor)(unchecked((int)(0xFF000010)));
            FWidthDepth = -1;
            FThreeDColor = (TColor)(unchecked((int)(0xFF000014)));
        }

        /// <summary>
        /// Disposed_ ensures the base Destroy runs once even if Destroy is called again.
        /// </summary>
        public override void Destroy()
        {
            if (!(Disposed_))
            {
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// The numeric DefaultValue attributes on ShadowColor, ThreeDColor, ShadowDepth and
        /// WidthDepth equal the constructor's initial values, colors read as signed ints.
        /// </summary>
        [DefaultValue(-16777200)]
        [Browsable(true)]
        public TColor ShadowColor
        {
            get
            {
                TColor Result = FShadowColor;
                return Result;
            }
            set
            {
                // Property setters go through the Set methods so a real change repaints the label.
                SetShadowColor(value);
            }
        }

        [DefaultValue(-16777196)]
        [Browsable(true)]
        public TColor ThreeDColor
        {
            get
            {
                TColor Result = FThreeDColor;
                return Result;
            }
            set
            {
                SetThreeDColor(value);
            }
        }

        [DefaultValue(2)]
        [Browsable(true)]
        public int ShadowDepth
        {
            get
            {
                int Result = FShadowDepth;
                return Result;
            }
            set
            {
                SetShadowDepth(value);
            }
        }

        [DefaultValue(-1)]
        [Browsable(true)]
        public int WidthDepth
        {
            get
            {
                int Result = FWidthDepth;
                return Result;
            }
            set
            {
                SetWidthDepth(value);
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool ShadowUp
        {
            get
            {
                bool Result = FShadowUp;
                return Result;
            }
            set
            {
                SetShadowUp(value);
            }
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public bool ThreeDLeft
        {
            get
            {
                bool Result = FThreeDLeft;
                return Result;
            }
            set
            {
                SetThreeDLeft(value);
            }
        }

        [DefaultValue((short)2)]
        [Browsable(true)]
        public TTextStyle TextStyle
        {
            get
            {
                TTextStyle Result = FTextStyle;
                return Result;
            }
            set
            {
                SetTextStyle(value);
            }
        }

    }
}
