/*
 * Provides two helpers that pick the smaller or the larger of two values held as strings,
 * comparing them by the field type they belong to, plus the shared CelluleErreur text. Each helper
 * parses both strings for the chosen type, compares them, and returns one of the inputs unchanged,
 * so callers keep the original formatting. The static constructor forces its dependencies'
 * initializers to run in the listed order and then clears CelluleErreur, so the field starts as an
 * empty string rather than null.
 */
using System;

using Borland.Delphi;

using mrChamp.Units;
using mrComponent.Units;
using mrConstante;
using mrConstante.Units;
using mrTable.Units;

namespace mrFiltre.Units {
    public sealed class mrFiltre {
        /// <summary>
        /// Static text shared by every caller; within this class only ResetErrorCell writes it,
        /// setting it to an empty string.
        /// </summary>
        public static string CelluleErreur;

        /// <summary>
        /// Runs once, on first use of this class: the listed type initializers finish in order, and
        /// then the error cell is reset.
        /// </summary>
        static mrFiltre() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StrUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            // mrChampBI in turn requests this class. If this initializer is already running on the
            // thread, that request returns at once, so code it triggers sees the statics here
            // still at their defaults.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrModeleFichier.Units.mrModeleFichier).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltreUtilisateur.Units.mrFiltreUtilisateur).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrOwnerFiltre.Units.mrOwnerFiltre).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrUtilisateur.Units.mrUtilisateur).TypeHandle);
            ResetErrorCell();
        }

        /// <summary>
        /// Returns whichever input is smaller under the rules of aChampType; on a tie it returns
        /// aValeur1.
        /// </summary>
        public static string CompareMin(string aValeur1, string aValeur2, TChampType aChampType) {
            string Result;
            // Stays null for any TChampType not handled below, so a caller passing another type
            // gets null, not an exception.
            Result = null;
            switch (aChampType) {
                case TChampType.ftmrTexte:
                case TChampType.ftmrBooleen:
                    {
                        // Booleans are compared as text, the same as Texte, so their order follows
                        // the spelling of the strings rather than a true/false value; a result of
                        // zero or below keeps aValeur1.
                        if (Borland.Delphi.Units.System.AnsiStrCompAlternate(aValeur1, aValeur2) <= 0)
                        {
                            Result = aValeur1;
                        }
                        else
                        {
                            Result = aValeur2;
                        }
                    }
                    break;
                case TChampType.ftmrNumerique:
                    {
                        // The values are compared as numbers, not text: for "10" and "9" the test
                        // finds 10 > 9, so "9" is returned. A string that StrToFloat cannot parse
                        // raises its conversion exception instead of falling back to null.
                        if (Borland.Vcl.Units.SysUtils.StrToFloat(aValeur1) <= Borland.Vcl.Units.SysUtils.StrToFloat(aValeur2))
                        {
                            Result = aValeur1;
                        }
                        else
                        {
                            Result = aValeur2;
                        }
                    }
                    break;
                case TChampType.ftmrDateTime:
                    {
                        // Parsing follows the date and time format settings in effect when the
                        // call runs; a string that does not match them raises an exception.
                        if (Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur1) <= Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur2))
                        {
                            Result = aValeur1;
                        }
                        else
                        {
                            Result = aValeur2;
                        }
                    }
                    break;
                case TChampType.ftmrDate:
                    {
                        if (Borland.Vcl.Units.SysUtils.StrToDate(aValeur1) <= Borland.Vcl.Units.SysUtils.StrToDate(aValeur2))
                        {
                            Result = aValeur1;
                        }
                        else
                        {
                            Result = aValeur2;
                        }
                    }
                    break;
                case TChampType.ftmrTime:
                    {
                        // Time-only values compare as times of day, so "23:00" counts as later
                        // than "01:00" whatever date they might belong to.
                        if (Borland.Vcl.Units.SysUtils.StrToTime(aValeur1) <= Borland.Vcl.Units.SysUtils.StrToTime(aValeur2))
                        {
                            Result = aValeur1;
                        }
                        else
                        {
                            Result = aValeur2;
                        }
                    }
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Mirror of CompareMin with the branches swapped: the larger input wins, and on a tie
        /// aValeur2 is returned. Example: the numeric values "5" and "5.0" are equal, so CompareMin
        /// returns "5" while CompareMax returns "5.0".
        /// </summary>
        public static string CompareMax(string aValeur1, string aValeur2, TChampType aChampType) {
            string Result;
            // Same default as CompareMin: the result is null when aChampType matches no branch.
            Result = null;
            switch (aChampType) {
                case TChampType.ftmrTexte:
                case TChampType.ftmrBooleen:
                    {
                        if (Borland.Delphi.Units.System.AnsiStrCompAlternate(aValeur1, aValeur2) <= 0)
                        {
                            Result = aValeur2;
                        }
                        else
                        {
                            Result = aValeur1;
                        }
                    }
                    break;
                case TChampType.ftmrNumerique:
                    {
                        // Uses the same <= test as CompareMin, so the same parse rules and
                        // exceptions apply; only the input returned differs.
                        if (Borland.Vcl.Units.SysUtils.StrToFloat(aValeur1) <= Borland.Vcl.Units.SysUtils.StrToFloat(aValeur2))
                        {
                            Result = aValeur2;
                        }
                        else
                        {
                            Result = aValeur1;
                        }
                    }
                    break;
                case TChampType.ftmrDateTime:
                    {
                        if (Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur1) <= Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur2))
                        {
                            Result = aValeur2;
                        }
                        else
                        {
                            Result = aValeur1;
                        }
                    }
                    break;
                case TChampType.ftmrDate:
                    {
                        if (Borland.Vcl.Units.SysUtils.StrToDate(aValeur1) <= Borland.Vcl.Units.SysUtils.StrToDate(aValeur2))
                        {
                            Result = aValeur2;
                        }
                        else
                        {
                            Result = aValeur1;
                        }
                    }
                    break;
                case TChampType.ftmrTime:
                    {
                        if (Borland.Vcl.Units.SysUtils.StrToTime(aValeur1) <= Borland.Vcl.Units.SysUtils.StrToTime(aValeur2))
                        {
                            Result = aValeur2;
                        }
                        else
                        {
                            Result = aValeur1;
                        }
                    }
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Sets the shared cell to an empty string; the static constructor calls it, so
        /// CelluleErreur starts as an empty string once this class is initialized.
        /// </summary>
        public static void ResetErrorCell() {
            CelluleErreur = "";
        }
    }
}
