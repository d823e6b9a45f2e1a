/*
 * Wraps an EPPlus cell range behind the IMyRange interface so the spreadsheet layer can read
 * values, addresses and colours, merge cells, change row or column outline levels, and compare two
 * ranges. The wrapped range is set once by the constructor through SetRange, and every member
 * reads it through MyRange. GetRange builds a new wrapper on a shifted range that shares the same
 * MyTableurEPPlus. Equals walks value and style checks in turn, hands fill, font and border checks
 * to HelperEPPlus, and uses ValuesEqual for tolerant numeric and element-wise array comparison.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using MyExcelEPPlus.FW.Helper;
using MyTableur.FW;
using MyTableur.FW.Helper;
using MyTableur.FW.Interface;
using OfficeOpenXml;
using System.Windows;

namespace MyExcelEPPlus.FW.Classe
{
    public partial class MyRangeEPPlus : IMyRange, IDisposable
    {
        /// <summary>
        /// Owning spreadsheet, handed on unchanged to every range built by GetRange.
        /// </summary>
        private readonly MyTableurEPPlus tableur;
        /// <summary>
        /// The wrapped EPPlus range; only SetRange writes it, so it stays the one given to the
        /// constructor.
        /// </summary>
        private ExcelRangeBase range;

        public MyRangeEPPlus(MyTableurEPPlus tableur,
          ExcelRangeBase range)
        {
            this.tableur = tableur;
            SetRange(range);
        }

        public ExcelRangeBase MyRange
        {
            get
            {
                return range;
            }
        }

        private void SetRange(ExcelRangeBase nouveauRange)
        {
            range = nouveauRange;
        }

        #region IMyRange Members

        public object Valeur
        {
            get { return MyRange.Value; }
        }

        public String Adresse
        {
            get { return MyRange.Address; }
        }

        public bool IsCelluleCommentaire
        {
            get { return MyRange.Comment != null; }
        }

        public void Merge()
        {
            // Does nothing when no range is wrapped; otherwise sets the merge flag on the whole
            // range.
            if (MyRange != null)
                MyRange.Merge = true;
        }

        public void Unmerge()
        {
            if (MyRange != null)
                MyRange.Merge = false;
        }

        /// <summary>
        /// Groups the rows (en ligne) or the columns of the range one outline level deeper, so the
        /// detail can be collapsed; nested drills give nested levels.
        /// </summary>
        public void Drill(bool isEnLigne)
        {
            ChangerNiveauPlan(isEnLigne, 1);
        }

        /// <summary>
        /// Takes back one outline level from the rows the range spans, or from its columns when it
        /// spans a single row, as Drill gave it.
        /// </summary>
        public void UnDrill()
        {
            // For example, A1:C1 spans one row, so columns 1 to 3 each lose a level; A1:A4 makes
            // rows 1 to 4 lose one instead.
            ChangerNiveauPlan(MyRange.End.Row > Ligne, -1);
        }

        /// <summary>
        /// Walks each row index, or column index, from the range's start to its end and adds ecart
        /// to its outline level. The result is clamped at 0 so a level never goes negative: rows 3
        /// to 5 at levels 1, 0, 2 with ecart -1 become 0, 0, 1. Rows or columns outside the range
        /// are left unchanged.
        /// </summary>
        private void ChangerNiveauPlan(bool isEnLigne, int ecart)
        {
            for (var i = isEnLigne ? Ligne : Colonne; i <= (isEnLigne ? MyRange.End.Row : MyRange.End.Column); i++)
            {
                if (isEnLigne)
                    MyRange.Worksheet.Row(i).OutlineLevel = Math.Max(0, MyRange.Worksheet.Row(i).OutlineLevel + ecart);
                else
                    MyRange.Worksheet.Column(i).OutlineLevel = Math.Max(0, MyRange.Worksheet.Column(i).OutlineLevel + ecart);
            }
        }

        public IMyRange GetRange(int decallageLigne,
          int decallageColonne)
        {
            // Offset keeps the size and moves the start: B2:C3 shifted by (1, 0) gives B3:C4,
            // wrapped with the same tableur.
            return new MyRangeEPPlus(tableur, MyRange.Offset(decallageLigne, decallageColonne));
        }

        public int Colonne
        {
            get { return MyRange.Start.Column; }
        }

        public int Ligne
        {
            get { return MyRange.Start.Row; }
        }

        public IEnumerable<List<IMyRange>> GetRanges()
        {
            yield break;
        }

        public int GetBackgroundColor()
        {
            // Tint is truncated to an int before both the check and the conversion, so a tint such
            // as 0.4 reaches TableurHelper as 0.
            if ((-4105).Equals((int)MyRange.Style.Fill.BackgroundColor.Tint))
            {
                return 16777215;
            }
            // The Rgb string gets the constant prefix and is parsed as hexadecimal; text that is
            // not hex makes int.Parse throw a FormatException.
            return TableurHelper.ConvertExcelColorToWPF((int)MyRange.Style.Fill.BackgroundColor.Tint, int.Parse(MyApplicationConstantes.VALEUR_EXTENSION_HEXA + MyRange.Style.Fill.BackgroundColor.Rgb, NumberStyles.HexNumber));
        }

        public int GetForegroundColor()
        {
            // Same scheme as GetBackgroundColor, applied to the font colour's tint and Rgb.
            if ((-4105).Equals((int)MyRange.Style.Font.Color.Tint))
            {
                return 16777215;
            }
            return TableurHelper.ConvertExcelColorToWPF((int)MyRange.Style.Font.Color.Tint, int.Parse(MyApplicationConstantes.VALEUR_EXTENSION_HEXA + MyRange.Style.Font.Color.Rgb, NumberStyles.HexNumber));
        }

        /// <summary>
        /// The number of rows of the range: A2:A5 gives 4.
        /// </summary>
        public int GetNbLigne()
        {
            return MyRange.End.Row - Ligne + 1;
        }

        public object[,] GetValeurs()
        {
            // A multi-cell range's Value is an object[,]; any other value, such as a single cell's
            // content, makes the as cast give null.
            return MyRange.Value as object[,];
        }

        public int Count()
        {
            return MyRange.Count();
        }

        public void Selectionner()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Equality used by Equals for cell values: two nulls match and a single null does not.
        /// Floats and doubles match within 1e-06, decimals are compared after scaling, and arrays
        /// element by element. Anything else falls to Equals, which is type-sensitive, so a float 1
        /// and a double 1 do not match.
        /// </summary>
        private bool ValuesEqual(object premiereValeur, object secondeValeur)
        {
            if (null == secondeValeur && null == premiereValeur)
            {
                return true;
            }

            if (null == premiereValeur || null == secondeValeur)
            {
                return false;
            }

            if (premiereValeur is float && secondeValeur is float)
            {
                float premierFloat = (float)premiereValeur;
                float secondFloat = (float)secondeValeur;

                return Math.Abs(premierFloat - secondFloat) < 1e-06;
            }

            if (premiereValeur is double && secondeValeur is double)
            {
                double premierDouble = (double)premiereValeur;
                double secondDouble = (double)secondeValeur;

                return Math.Abs(premierDouble - secondDouble) < 1e-06;
            }

            if (premiereValeur is decimal && secondeValeur is decimal)
            {
                // Multiplying by 100000 and truncating keeps five decimal places: 1.234567 and
                // 1.234561 both become 123456 and match.
                decimal premierDecimal = Math.Truncate((decimal)premiereValeur * 100000m);
                decimal secondDecimal = Math.Truncate((decimal)secondeValeur * 100000m);

                return premierDecimal.Equals(secondDecimal);
            }

            var premierTableau = premiereValeur as object[,];
            var secondTableau = secondeValeur as object[,];
            if (premierTableau != null && secondTableau != null)
            {
                // Both dimensions must agree first; then Cast flattens each array in row-major
                // order and Zip pairs cells at the same position, each compared recursively.
                return premierTableau.GetLength(0) == secondTableau.GetLength(0)
                  && premierTableau.GetLength(1) == secondTableau.GetLength(1)
                  && premierTableau.Cast<object>().Zip(secondTableau.Cast<object>(), (a, b) => ValuesEqual(a, b)).All(x => x);
            }

            return premiereValeur.Equals(secondeValeur);
        }

        /// <summary>
        /// Checks run in a fixed order (value, fill, font, horizontal and vertical alignment,
        /// rotation, wrap, number mask, merge, borders) and stop at the first difference, so the
        /// message names only that one. A range of any other IMyRange type never matches.
        /// </summary>
        public bool Equals(IMyRange range,
          out string message)
        {
            // Only another MyRangeEPPlus can be compared, since the style checks below need its
            // EPPlus range.
            var autreRange = range as MyRangeEPPlus;

            if (null == autreRange)
            {
                message = MyApplicationConstantes.VALEUR_LES_MYRANGES_NE_CORRESPONDENT_PAS + Environment.NewLine;
                return false;
            }

            // Here && binds tighter than ||. A null value differs from a non-null one only when
            // this range is not merged, so a merged range with no value skips the value check. A
            // non-null value is always compared with ValuesEqual.
            if (!MyRange.Merge && null == Valeur && null != autreRange.Valeur || Valeur != null && !ValuesEqual(Valeur, range.Valeur))
            {
                message = MyApplicationConstantes.VALEUR_LES_MYRANGES_SONT_DIFFERENTS
                  + Valeur
                  + MyApplicationConstantes.VALEUR_ENTRE_VALEUR_LEFT
                  + autreRange.Valeur
                  + MyApplicationConstantes.VALEUR_DIFFERENTS_RIGHT + Environment.NewLine;
                return false;
            }

            if (!HelperEPPlus.ComparerRemplissage(MyRange.Style.Fill, autreRange.MyRange.Style.Fill))
            {
                message = MyApplicationConstantes.VALEUR_LES_REMPLISSAGES_SONT_DIFFERENTES + Environment.NewLine;
                return false;
            }

            if (!HelperEPPlus.ComparerPolices(MyRange.Style.Font, autreRange.MyRange.Style.Font))
            {
                message = MyApplicationConstantes.VALEUR_LES_POLICES_SONT_DIFFERENTES
                  + Environment.NewLine;
                return false;
            }

            if (MyRange.Style.HorizontalAlignment != autreRange.MyRange.Style.HorizontalAlignment)
            {
                message = MyApplicationConstantes.VALEUR_LES_ALIGNEMENTS_HORIZONTAUX_SONT_DIFFERENTS + Environment.NewLine;
                return false;
            }

            if (MyRange.Style.VerticalAlignment != autreRange.MyRange.Style.VerticalAlignment)
            {
                message = MyApplicationConstantes.VALEUR_LES_ALIGNEMENTS_VERTICAUX_SONT_DIFFERENTS
                  + Environment.NewLine;
                return false;
            }

            if (MyRange.Style.TextRotation != autreRange.MyRange.Style.TextRotation)
            {
                message = MyApplicationConstantes.VALEUR_LES_ROTATIONS_SONT_DIFFERENTES
                  + Environment.NewLine;
                return false;
            }

            if (MyRange.Style.WrapText != autreRange.MyRange.Style.WrapText)
            {
                message = MyApplicationConstantes.VALEUR_LE_RETOUR_A_LA_LIGNE_SONT_DIFFERENTS + Environment.NewLine;
                return false;
            }

            // Number formats compare as strings, so two masks with the same effect but different
            // text count as different.
            if (MyRange.Style.Numberformat.Format != autreRange.MyRange.Style.Numberformat.Format)
            {
                message = MyApplicationConstantes.VALEUR_LES_MASQUES_SONT_DIFFERENTS + Environment.NewLine;
                return false;
            }

            if (MyRange.Merge != autreRange.MyRange.Merge)
            {
                message = MyApplicationConstantes.VALEUR_LES_FUSIONS_SONT_DIFFERENTES + Environment.NewLine;
                return false;
            }

            if (!HelperEPPlus.ComparerBordure(MyRange.Style.Border, autreRange.MyRange.Style.Border))
            {
                message = MyApplicationConstantes.VALEUR_LES_BORDURES_SONT_DIFFERENTES + Environment.NewLine;
                return false;
            }

            message = MyApplicationConstantes.VALEUR_LES_MYRANGES_SONT_IDENTIQUES
              + Environment.NewLine;
            return true;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
