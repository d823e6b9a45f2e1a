using System;
using Borland.Delphi;
using Borland.Vcl;

namespace mrFormule.Units
{
    /// <summary>
    /// Unit mrFormule: the helpers the formulas share, and the number format the formulas read
    /// texts with when mrFormule_IsUtiliseFormatSettings is set.
    /// </summary>
    public sealed class mrFormule
    {
        public static TFormatSettings mrFormule_FormatSettings;
        public static bool mrFormule_IsUtiliseFormatSettings;

        /// <summary>The name of a value type as the formula messages show it.</summary>
        public static string NomChampType(mrConstante.TChampType aTypeChamp)
        {
            string Result;
            switch (aTypeChamp)
            {
                case mrConstante.TChampType.ftmrBooleen: Result = mrResourceString.Units.mrResourceString.rs_Booleen; break;
                case mrConstante.TChampType.ftmrNumerique: Result = mrResourceString.Units.mrResourceString.rs_Numerique; break;
                case mrConstante.TChampType.ftmrDateTime: Result = mrResourceString.Units.mrResourceString.rs_DateHeure; break;
                case mrConstante.TChampType.ftmrDate: Result = mrResourceString.Units.mrResourceString.rs_Date; break;
                case mrConstante.TChampType.ftmrTime: Result = mrResourceString.Units.mrResourceString.rs_Heure; break;
                default: Result = mrResourceString.Units.mrResourceString.rs_Texte; break;
            }
            return Result;
        }

        /// <summary>
        /// aTexte without the blanks around it and without parentheses that enclose the whole of
        /// it, however many: "((a + b))" gives "a + b", "(a) + (b)" stays as it is.
        /// </summary>
        public static string OterParentheseInutile(string aTexte)
        {
            string Result = (aTexte ?? "").Trim();
            while (Result.Length >= 2 && Result[0] == '(' && Result[Result.Length - 1] == ')')
            {
                int Niveau = 0;
                bool IsEnglobe = true;
                bool IsDansTexte = false;
                for (int I = 0; I < Result.Length - 1; I++)
                {
                    char C = Result[I];
                    if (C == '"') IsDansTexte = !IsDansTexte;
                    if (IsDansTexte) continue;
                    if (C == '(') Niveau++;
                    else if (C == ')') Niveau--;
                    if (Niveau == 0) { IsEnglobe = false; break; }
                }
                if (!IsEnglobe) break;
                Result = Result.Substring(1, Result.Length - 2).Trim();
            }
            return Result;
        }

        /// <summary>
        /// aValeur rounded to 10^aDigit (0: a whole number, -2: two decimals), halves away from
        /// zero: 2.5 gives 3 and -2.5 gives -3.
        /// </summary>
        public static double MyRoundTo(double aValeur, TRoundToRange aDigit)
        {
            int Digit = (int)aDigit;
            double Facteur = System.Math.Pow(10, -Digit);
            double Result = System.Math.Round(aValeur * Facteur, MidpointRounding.AwayFromZero) / Facteur;
            return Result;
        }

        /// <summary>
        /// aValeur cut to 10^aDigit, toward zero: (1234.567, -2) gives 1234.56; the cut is made in
        /// decimal so that 0.29 stays 0.29.
        /// </summary>
        public static double MyTruncTo(double aValeur, TRoundToRange aDigit)
        {
            decimal Facteur = (decimal)System.Math.Pow(10, -(int)aDigit);
            double Result = (double)(decimal.Truncate((decimal)aValeur * Facteur) / Facteur);
            return Result;
        }

        /// <summary>
        /// For each character of aTexte, whether it stands outside every text "...", field [...] and
        /// parenthesis: where an operator or a ';' parts the elements of a formula. Raises when a
        /// text, a bracket or a parenthesis is left open, or is closed without being opened.
        /// </summary>
        public static bool[] PositionNiveauZero(string aTexte)
        {
            bool[] Result = new bool[aTexte.Length];
            int Niveau = 0;
            bool IsDansTexte = false;
            bool IsDansCrochet = false;
            for (int I = 0; I < aTexte.Length; I++)
            {
                char C = aTexte[I];
                if (IsDansTexte)
                    IsDansTexte = C != '"';
                else if (IsDansCrochet)
                    IsDansCrochet = C != ']';
                else if (C == '"')
                    IsDansTexte = true;
                else if (C == '[')
                    IsDansCrochet = true;
                else if (C == ']')
                    throw new Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_CrochetOuvIntrouvable, new object[] { aTexte }));
                else if (C == '(')
                    Niveau++;
                else if (C == ')')
                {
                    if (--Niveau < 0)
                        throw new Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ErrFormuleIncorrecte, new object[] { aTexte }));
                }
                else
                    Result[I] = Niveau == 0;
            }
            if (IsDansTexte)
                throw new Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChaineTexteNonValide, new object[] { aTexte }));
            if (IsDansCrochet)
                throw new Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_CrochetFerIntrouvable, new object[] { aTexte }));
            if (Niveau > 0)
                throw new Exception(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ParentheseFerIntrouvable, new object[] { aTexte }));
            return Result;
        }

        /// <summary>How many characters of aTexte are among aCaracteres.</summary>
        public static int CountCaractere(string aTexte, char[] aCaracteres)
        {
            int Result = 0;
            foreach (char C in aTexte ?? "")
                if (Array.IndexOf(aCaracteres, C) >= 0) Result++;
            return Result;
        }

        static mrFormule()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            Borland.Vcl.Units.SysUtils.GetLocaleFormatSettings(System.Globalization.CultureInfo.CurrentCulture.LCID, ref mrFormule_FormatSettings);
            mrFormule_IsUtiliseFormatSettings = false;
        }
    }
}
