// Stand-in for the Delphi for .NET RTL unit Math: the unit class Borland.Vcl.Units.Math with the
// functions the converted code calls, and the TRoundToRange type.
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>Power of ten that RoundTo rounds to.</summary>
    public enum TRoundToRange : sbyte { }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of Math.</summary>
    [TUnitName("Borland.Vcl.Math")]
    public static partial class Math
    {
        public static int Min(int A, int B) { return A < B ? A : B; }
        public static long Min(long A, long B) { return A < B ? A : B; }
        public static double Min(double A, double B) { return A < B ? A : B; }
        public static int Max(int A, int B) { return A > B ? A : B; }
        public static long Max(long A, long B) { return A > B ? A : B; }
        public static double Max(double A, double B) { return A > B ? A : B; }

        public static int IfThen(bool AValue, int ATrue, int AFalse = 0) { return AValue ? ATrue : AFalse; }
        public static double IfThen(bool AValue, double ATrue, double AFalse = 0) { return AValue ? ATrue : AFalse; }

        /// <summary>Base raised to a whole exponent (negative exponents give the reciprocal).</summary>
        public static double IntPower(double Base, int Exponent)
        {
            double r = 1, b = Base;
            long e = Exponent < 0 ? -(long)Exponent : Exponent;
            while (e > 0)
            {
                if ((e & 1) != 0) r *= b;
                b *= b;
                e >>= 1;
            }
            return Exponent < 0 ? 1 / r : r;
        }

        /// <summary>Base raised to Exponent: IntPower for a whole exponent, else Exp(Exponent * Ln(Base)).</summary>
        public static double Power(double Base, double Exponent)
        {
            if (Exponent == 0) return 1;
            if (Base == 0 && Exponent > 0) return 0;
            if (global::System.Math.Truncate(Exponent) == Exponent && global::System.Math.Abs(Exponent) <= int.MaxValue) return IntPower(Base, (int)Exponent);
            return global::System.Math.Exp(Exponent * global::System.Math.Log(Base));
        }

        /// <summary>-1, 0 or 1 as A is less than, equal to or greater than B.</summary>
        public static int CompareValue(int A, int B) { return A < B ? -1 : A > B ? 1 : 0; }
        public static int CompareValue(double A, double B) { return A < B ? -1 : A > B ? 1 : 0; }

        public static int Ceil(double X) { return (int)global::System.Math.Ceiling(X); }
        public static int Floor(double X) { return (int)global::System.Math.Floor(X); }

        public static int Sign(double X) { return X < 0 ? -1 : X > 0 ? 1 : 0; }
        public static int Sign(int X) { return X < 0 ? -1 : X > 0 ? 1 : 0; }
    }
}
