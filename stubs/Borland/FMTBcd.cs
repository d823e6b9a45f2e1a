// Stand-in for the Delphi for .NET unit Borland.Vcl.FMTBcd: the TBcd record (binary-coded decimal of up
// to 64 digits: Precision, SignSpecialPlaces = sign bit 0x80 and the scale in the low 6 bits, and the
// digits two a byte, high nibble first) and the unit functions that convert it to and from text,
// numbers and variants. Written from the callers in 004.
using System;
using System.Globalization;
using System.Text;
using Borland.Delphi;

namespace Borland.Vcl
{
    [Serializable]
    public struct TBcd
    {
        public byte Precision;
        public byte SignSpecialPlaces;
        public byte[] Fraction;

        public const int SizeOf = 34;

        /// <summary>Gives the record its own 32-byte digit array (as a new record has).</summary>
        public void __Initialize__() { Fraction = new byte[32]; }

        /// <summary>Unshares the digit array after the record was copied by assignment.</summary>
        public void daz()
        {
            byte[] f = new byte[32];
            if (Fraction != null) Array.Copy(Fraction, f, global::System.Math.Min(Fraction.Length, 32));
            Fraction = f;
        }

        public void dba() { daz(); }

        public byte this[int Index]
        {
            get { return Fraction == null ? (byte)0 : Fraction[Index]; }
            set { if (Fraction == null) Fraction = new byte[32]; Fraction[Index] = value; }
        }

        public bool Negative { get { return (SignSpecialPlaces & 0x80) != 0; } }
        public int Scale { get { return SignSpecialPlaces & 0x3F; } }

        public int Digit(int Index)
        {
            byte b = this[Index / 2];
            return Index % 2 == 0 ? b >> 4 : b & 0x0F;
        }

        /// <summary>Drops leading zeros of the integer part and trailing zeros of the fraction.</summary>
        public void Normalize()
        {
            this = Units.FMTBcd.Make(Units.FMTBcd.DigitsOf(this), Scale, Negative, true);
        }

        /// <summary>Keeps at most 64 digits, rounding the fraction away when there are more.</summary>
        public void EnforcePrecision()
        {
            if (Precision > 64) Precision = 64;
            if (Scale > Precision) SignSpecialPlaces = (byte)((SignSpecialPlaces & 0xC0) | Precision);
        }

        /// <summary>Fixes the sign of zero: a zero value is never negative.</summary>
        public void SetStates()
        {
            string d = Units.FMTBcd.DigitsOf(this);
            if (d.Trim('0') == "") SignSpecialPlaces &= 0x7F;
        }

        public static byte[] ToBytes(TBcd Value)
        {
            byte[] r = new byte[SizeOf];
            r[0] = Value.Precision;
            r[1] = Value.SignSpecialPlaces;
            if (Value.Fraction != null) Array.Copy(Value.Fraction, 0, r, 2, global::System.Math.Min(32, Value.Fraction.Length));
            return r;
        }

        public static TBcd FromBytes(byte[] Value)
        {
            TBcd r = new TBcd();
            r.__Initialize__();
            if (Value == null || Value.Length < 2) return r;
            r.Precision = Value[0];
            r.SignSpecialPlaces = Value[1];
            Array.Copy(Value, 2, r.Fraction, 0, global::System.Math.Min(32, Value.Length - 2));
            return r;
        }

        public override string ToString() { return Units.FMTBcd.BcdToStr(this); }

        public static TBcd operator *(TBcd A, double B) { return Units.FMTBcd.Scaled(A, B, true); }
        public static TBcd operator /(TBcd A, double B) { return Units.FMTBcd.Scaled(A, B, false); }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of FMTBcd: TBcd conversions.</summary>
    [TUnitName("Borland.Vcl.FMTBcd")]
    public static class FMTBcd
    {
        /// <summary>The variant type code of a TBcd held in a variant.</summary>
        public const int varFMTBcd = 0x0111;

        /// <summary>
        /// This stub always returns the fixed code varFMTBcd. In Delphi, VarFMTBcd returns the type
        /// code that the BCD custom variant type was given when it was registered.
        /// </summary>
        public static int VarFMTBcd() { return varFMTBcd; }

        /// <summary>All Precision digits of Value as text (no sign, no separator).</summary>
        internal static string DigitsOf(TBcd Value)
        {
            StringBuilder sb = new StringBuilder(Value.Precision);
            for (int i = 0; i < Value.Precision && i < 64; i++) sb.Append((char)('0' + Value.Digit(i)));
            return sb.ToString();
        }

        /// <summary>A TBcd of the digits (the last Scale of them after the separator).</summary>
        internal static TBcd Make(string Digits, int Scale, bool Negative, bool Trim)
        {
            if (Trim)
            {
                int intLen = Digits.Length - Scale;
                int lead = 0;
                while (lead < intLen - 1 && Digits[lead] == '0') lead++;
                Digits = Digits.Substring(lead);
                while (Scale > 0 && Digits[Digits.Length - 1] == '0') { Digits = Digits.Substring(0, Digits.Length - 1); Scale--; }
            }
            if (Digits.Length == 0) { Digits = "0"; Scale = 0; }
            if (Digits.Length > 64) throw new EDatabaseError(DBConsts.SBcdOverflow);
            TBcd r = new TBcd();
            r.__Initialize__();
            r.Precision = (byte)Digits.Length;
            bool zero = Digits.Trim('0') == "";
            r.SignSpecialPlaces = (byte)((Negative && !zero ? 0x80 : 0) | Scale);
            for (int i = 0; i < Digits.Length; i++)
            {
                int d = Digits[i] - '0';
                if (i % 2 == 0) r.Fraction[i / 2] = (byte)(d << 4); else r.Fraction[i / 2] |= (byte)d;
            }
            return r;
        }

        /// <summary>
        /// A times (or divided by) B: exact for a power of ten (the digits stay, the scale moves),
        /// else in decimal arithmetic.
        /// </summary>
        internal static TBcd Scaled(TBcd A, double B, bool Multiply)
        {
            double lg = global::System.Math.Log10(global::System.Math.Abs(B));
            int k = (int)global::System.Math.Round(lg);
            if (B != 0 && global::System.Math.Pow(10, k) == global::System.Math.Abs(B) && k >= 0)
            {
                string digits = DigitsOf(A);
                int scale = A.Scale;
                bool neg = A.Negative != (B < 0);
                if (Multiply)
                {
                    if (scale >= k) scale -= k;
                    else { digits += new string('0', k - scale); scale = 0; }
                }
                else
                {
                    scale += k;
                    if (digits.Length <= scale) digits = new string('0', scale - digits.Length + 1) + digits;
                    while (scale > 63) { digits = digits.Substring(0, digits.Length - 1); scale--; }
                }
                return Make(digits, scale, neg, true);
            }
            decimal a = decimal.Parse(InvariantText(A), NumberStyles.Float, CultureInfo.InvariantCulture);
            decimal r = Multiply ? a * (decimal)B : a / (decimal)B;
            return StrToBcd(r.ToString(CultureInfo.InvariantCulture).Replace(".", DecimalSeparator()));
        }

        public static TBcd NullBcd()
        {
            TBcd r = new TBcd();
            r.__Initialize__();
            return r;
        }

        private static string DecimalSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        /// <summary>Reads a number written with '.' or the current decimal separator (and an optional exponent).</summary>
        public static bool TryStrToBcd(string AValue, ref TBcd Bcd)
        {
            string s = (AValue ?? "").Trim();
            if (s == "") return false;
            bool neg = false;
            if (s[0] == '-' || s[0] == '+') { neg = s[0] == '-'; s = s.Substring(1); }
            int exp = 0;
            int e = s.IndexOfAny(new char[] { 'e', 'E' });
            if (e >= 0)
            {
                if (!int.TryParse(s.Substring(e + 1), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out exp)) return false;
                s = s.Substring(0, e);
            }
            string sep = DecimalSeparator();
            int p = s.IndexOf(sep, StringComparison.Ordinal);
            int sepLen = sep.Length;
            if (p < 0) { p = s.IndexOf('.'); sepLen = 1; }
            string intPart = p < 0 ? s : s.Substring(0, p);
            string fracPart = p < 0 ? "" : s.Substring(p + sepLen);
            if (intPart == "" && fracPart == "") return false;
            foreach (char c in intPart + fracPart) if (c < '0' || c > '9') return false;
            string digits = intPart + fracPart;
            int scale = fracPart.Length - exp;
            if (scale < 0) { digits += new string('0', -scale); scale = 0; }
            if (digits.Length < scale) digits = new string('0', scale - digits.Length) + digits;
            if (digits.Length - scale == 0) { digits = "0" + digits; }
            while (scale > 63) { digits = digits.Substring(0, digits.Length - 1); scale--; }
            try { Bcd = Make(digits, scale, neg, true); }
            catch (EDatabaseError) { return false; }
            return true;
        }

        public static TBcd StrToBcd(string AValue)
        {
            TBcd r = NullBcd();
            if (!TryStrToBcd(AValue, ref r))
                throw new EConvertError(SysUtils.Format("'%s' is not a valid BCD value", new object[] { AValue }));
            return r;
        }

        /// <summary>The value as text with the current decimal separator.</summary>
        public static string BcdToStr(TBcd Bcd)
        {
            string digits = DigitsOf(Bcd);
            int scale = global::System.Math.Min(Bcd.Scale, digits.Length);
            string intPart = digits.Substring(0, digits.Length - scale).TrimStart('0');
            string frac = digits.Substring(digits.Length - scale).TrimEnd('0');
            if (intPart == "") intPart = "0";
            string r = frac == "" ? intPart : intPart + DecimalSeparator() + frac;
            return Bcd.Negative && (intPart != "0" || frac != "") ? "-" + r : r;
        }

        private static string InvariantText(TBcd Bcd)
        {
            return BcdToStr(Bcd).Replace(DecimalSeparator(), ".");
        }

        public static double BcdToDouble(TBcd Bcd) { return double.Parse(InvariantText(Bcd), CultureInfo.InvariantCulture); }

        public static TBcd DoubleToBcd(double Value)
        {
            TBcd r = NullBcd();
            TryStrToBcd(Value.ToString("R", CultureInfo.InvariantCulture).Replace(".", DecimalSeparator()), ref r);
            return r;
        }

        public static TBcd IntegerToBcd(int Value) { return StrToBcd(Value.ToString(CultureInfo.InvariantCulture)); }

        public static bool CurrToBCD(Currency Curr, ref TBcd BCD, int Precision = 32, int Decimals = 4)
        {
            TBcd v = StrToBcd(Curr.ToDecimal().ToString(CultureInfo.InvariantCulture).Replace(".", DecimalSeparator()));
            return NormalizeBcd(v, ref BCD, (ushort)Precision, (ushort)Decimals);
        }

        public static bool BCDToCurr(TBcd BCD, ref Currency Curr)
        {
            decimal d;
            if (!decimal.TryParse(InvariantText(BCD), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return false;
            Curr = new Currency(d);
            return true;
        }

        public static bool IsBcdNegative(TBcd Bcd) { return Bcd.Negative && DigitsOf(Bcd).Trim('0') != ""; }

        public static int BcdScale(TBcd Bcd) { return Bcd.Scale; }

        public static int BcdPrecision(TBcd Bcd) { return DigitsOf(Bcd).TrimStart('0').Length; }

        /// <summary>
        /// Out is In with Precision digits of which Places after the separator: the fraction is rounded
        /// half away from zero; false when the integer part does not fit.
        /// </summary>
        public static bool NormalizeBcd(TBcd InBcd, ref TBcd OutBcd, ushort Precision, ushort Places)
        {
            string digits = DigitsOf(InBcd);
            int scale = global::System.Math.Min(InBcd.Scale, digits.Length);
            string intPart = digits.Substring(0, digits.Length - scale).TrimStart('0');
            string frac = digits.Substring(digits.Length - scale);
            bool roundUp = false;
            if (frac.Length > Places)
            {
                roundUp = frac[Places] >= '5';
                frac = frac.Substring(0, Places);
            }
            else frac = frac.PadRight(Places, '0');
            string all = intPart + frac;
            if (roundUp)
            {
                char[] c = all.ToCharArray();
                int i = c.Length - 1;
                while (i >= 0 && c[i] == '9') { c[i] = '0'; i--; }
                if (i >= 0) { c[i]++; all = new string(c); } else all = "1" + new string(c);
            }
            int intLen = all.Length - Places;
            if (intLen > Precision - Places || Precision > 64) return false;
            all = all.PadLeft(Precision, '0');
            OutBcd = Make(all, Places, InBcd.Negative, false);
            return true;
        }

        /// <summary>A TBcd from a variant: a TBcd, a number or text.</summary>
        public static TBcd VarToBcd(object AValue)
        {
            object v = AValue is Variant ? ((Variant)AValue).Value : AValue;
            if (v is TBcd) { TBcd b = (TBcd)v; b.daz(); return b; }
            if (v == null || v is DBNull) return NullBcd();
            if (v is string) return StrToBcd((string)v);
            if (v is Currency) return StrToBcd(((Currency)v).ToDecimal().ToString(CultureInfo.InvariantCulture).Replace(".", DecimalSeparator()));
            if (v is decimal) return StrToBcd(((decimal)v).ToString(CultureInfo.InvariantCulture).Replace(".", DecimalSeparator()));
            if (v is double || v is float) return DoubleToBcd(Convert.ToDouble(v, CultureInfo.InvariantCulture));
            return StrToBcd(Convert.ToString(v, CultureInfo.InvariantCulture).Replace(".", DecimalSeparator()));
        }

        public static object VarFMTBcdCreate(TBcd ABcd) { ABcd.daz(); return ABcd; }
        public static void VarFMTBcdCreate(ref object ADest, TBcd ABcd) { ADest = VarFMTBcdCreate(ABcd); }
        public static object VarFMTBcdCreate(string AValue, ushort Precision, ushort Scale)
        {
            TBcd r = NullBcd();
            NormalizeBcd(StrToBcd(AValue), ref r, Precision, Scale);
            return r;
        }
    }
}
