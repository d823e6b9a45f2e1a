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
