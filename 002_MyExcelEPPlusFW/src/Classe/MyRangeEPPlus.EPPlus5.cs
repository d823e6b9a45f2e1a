/*
 * Wraps one EPPlus range and its worksheet behind the IMyRange interface: cell bounds, value and
 * formula, borders, alignment, fill colour, font, conditional fills, merging, moving a column and
 * splitting the cells into rows. The constructor stores the worksheet and range, and almost every
 * member reads or writes that stored range directly. Address, AddressCell and Move re-target the
 * stored range in place, so every later call acts on the new cells. Enumeration, Groupeter and
 * FillArray wrap single cells in new instances that share the same worksheet field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MyTableur.FW.Helper;
using MyTableur.FW.Interface;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Drawing;

namespace MyExcelEPPlus.FW.Classe
{
    public class MyRangeEPPlus : MyTableur.FW.Interface.IMyRange, IDisposable
    {
        /// <summary>
        /// Used for conditional formatting and FillArray, while other members reach the sheet
        /// through MyRange.Worksheet.
        /// </summary>
        private ExcelWorksheet Worksheet;
        private ExcelRangeBase MyRange;
        private bool disposedValue;

        public bool HasFormula
        {
            // A null or empty formula string both count as no formula.
            get { return !string.IsNullOrEmpty(MyRange.Formula); }
        }

        public object Value
        {
            // Every assignment also autofits the range's columns, so repeated writes pay that cost
            // each time.
            set { MyRange.Value = value; MyRange.AutoFitColumns(); }
        }

        public string Formula
        {
            get { return this.MyRange.Formula; }
            set { this.MyRange.Formula = value; }
        }

        public int ColonneDebut { get { return this.MyRange.Start.Column; } }
        public int ColonneFin { get { return this.MyRange.End.Column; } }
        public int LigneDebut { get { return this.MyRange.Start.Row; } }
        public int LigneFin { get { return this.MyRange.End.Row; } }

        public bool Bordured
        {
            set
            {
                // False only resets the four border styles to None and leaves any border colours
                // as they were.
                if (value == true)
                {
                    this.MyRange.Style.Border.Right.Style = ExcelBorderStyle.Thin;
                    this.MyRange.Style.Border.Left.Style = ExcelBorderStyle.Thin;
                    this.MyRange.Style.Border.Top.Style = ExcelBorderStyle.Thin;
                    this.MyRange.Style.Border.Bottom.Style = ExcelBorderStyle.Thin;

                    this.MyRange.Style.Border.Right.Color.SetColor(Color.Black);
                    this.MyRange.Style.Border.Left.Color.SetColor(Color.Black);
                    this.MyRange.Style.Border.Top.Color.SetColor(Color.Black);
                    this.MyRange.Style.Border.Bottom.Color.SetColor(Color.Black);
                }
                else
                {
                    this.MyRange.Style.Border.Right.Style = ExcelBorderStyle.None;
                    this.MyRange.Style.Border.Left.Style = ExcelBorderStyle.None;
                    this.MyRange.Style.Border.Top.Style = ExcelBorderStyle.None;
                    this.MyRange.Style.Border.Bottom.Style = ExcelBorderStyle.None;
                }
            }
        }

        public fonts Font
        {
            get;set;
        }

        public int ColumnWidth
        {
            set
            {
                // Sets the width of the whole worksheet column holding the range's first column,
                // not just the range's own cells.
                MyRange.Worksheet.Column(MyRange.Start.Column).Width = Convert.ToDouble(value);
            }
        }

        public MyRangeEPPlus(ExcelWorksheet Worksheet, ExcelRangeBase MyRange)
        {
            this.Worksheet = Worksheet;
            this.MyRange = MyRange;
            // The font wrapper is built once here from the range passed in.
            this.Font = new fonts(MyRange.Style.Font);
        }

        public float GetColumnWidth
        {
            get { return (float)MyRange.Worksheet.Column(MyRange.Start.Column).Width; }
        }

        public void ConditionGreaterZeroBackGreen()
        {
            // Adds a greater-than rule over the range's address; only the fill colour is set on
            // the rule's style.
            this.Worksheet.ConditionalFormatting.AddGreaterThan(new ExcelAddress(this.MyRange.Address)).Style.Fill.BackgroundColor.Color = System.Drawing.Color.LightGreen;
        }

        public void ConditionGreaterZeroBackOrange()
        {
            this.Worksheet.ConditionalFormatting.AddGreaterThan(new ExcelAddress(this.MyRange.Address)).Style.Fill.BackgroundColor.Color = System.Drawing.Color.Orange;
        }

        public void ConditionLessZeroBackGreen()
        {
            this.Worksheet.ConditionalFormatting.AddLessThan(new ExcelAddress(this.MyRange.Address)).Style.Fill.BackgroundColor.Color = System.Drawing.Color.LightGreen;
        }

        public void ConditionLessZeroBackRed()
        {
            this.Worksheet.ConditionalFormatting.AddLessThan(new ExcelAddress(this.MyRange.Address)).Style.Fill.BackgroundColor.Color = System.Drawing.Color.LightCoral;
        }

        /// <summary>
        /// The body is empty, so calling this changes nothing.
        /// </summary>
        public void cutCell()
        {
        }

        public void CenterHorizontal()
        {
            this.MyRange.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
        }

        public void CenterVertical()
        {
            this.MyRange.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
        }

        public string GetLettreRangeStart
        {
            // Goes through the interface method GetLettreColonne, while the end letter is computed
            // from the end column with TableurHelper.
            get { return ((MyTableur.FW.Interface.IMyRange)this).GetLettreColonne(); }
        }

        public string GetLettreRangeEnd
        {
            get { return TableurHelper.GetLettreColonne(MyRange.End.Column); }
        }

        public IMyRange MergeCell
        {
            set
            {
                // Est-ce une plage qui n'a pas été fusionné auparavant ?
                if (MyRange.Merge == false)
                {
                    if (value.ColonneDebut == value.ColonneFin)
                    {
                        if (value.LigneDebut < value.LigneFin)
                        {
                            // Gets one single-cell range per row of value, from its last row up to
                            // its first.
                            System.Collections.Generic.List<ExcelRangeBase> merge = this.GetAddressMergeCells(MyRange, value);
                            if (MyRange.Merge == false)
                            {
                                for (int i = 0; i < merge.Count; i++)
                                {
                                    // Given the guards above, the columns are equal and LigneDebut
                                    // is less than LigneFin, so this always sets Merge to true.
                                    merge[i].Merge = value.ColonneDebut != value.ColonneFin || value.LigneDebut != value.LigneFin;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void WrapText()
        {
            this.MyRange.Style.WrapText = true;
        }

        /// <summary>
        /// A new worksheet wrapper is created on every access.
        /// </summary>
        public IMyWorkSheet Sheet { get { return new MyWorkSheetEPPlus(this.MyRange.Worksheet); } }

        public void Ecart(int columnStart, int rowStart, int columnCount, int rowCount)
        {
            // The cast needs MyRange to be an ExcelRange at runtime; otherwise it throws
            // InvalidCastException.
            Helper.CleanExcelHelper.Ecart((ExcelRange)MyRange, columnStart, rowStart, columnCount, rowCount);
        }

        public void Move(string adrStart, string adrEnd)
        {
            var sheet = ((IMyWorkSheet)Sheet).GetSheet;
            int numeroColonneDestStart = TableurHelper.GetAdressNumeroColonne(adrStart);
            int numeroColonneDestEnd = TableurHelper.GetAdressNumeroColonne(adrEnd);

            ExcelRange range = ((ExcelWorksheet)sheet).Cells[adrStart];

            // Narrows the stored range to its first column over the same rows, so only that column
            // is moved and the wrapper keeps that address afterwards.
            this.MyRange.Address = string.Format("{0}{1}:{0}{2}", this.GetLettreRangeStart, this.LigneDebut, this.LigneFin);

            int numeroColonneSourceStart = TableurHelper.GetAdressNumeroColonne(this.MyRange.Address);
            ((ExcelWorksheet)sheet).Cells[range.Address].Insert(eShiftTypeInsert.Right);
            this.MyRange.Copy(((ExcelWorksheet)sheet).Cells[range.Address]);
            ((ExcelWorksheet)sheet).Column(numeroColonneSourceStart).Delete();
        }

        /// <summary>
        /// Lazily yields lists of cell wrappers, one list per row's worth of cells, in the order
        /// the range enumerates its cells.
        /// </summary>
        public IEnumerable<List<IMyRange>> Groupeter(int colByRow)
        {
            int count = MyRange.Count();
            // Splitting on '!' and ':' assumes an address of the form "C1:F98" with no sheet
            // prefix; a prefixed address shifts the parts read below, and a single cell is both ends.
            string[] rangeDelimiteur = this.MyRange.Address.Split(new char[] { '!', ':' });
            string rangeStart = rangeDelimiteur[0];
            string rangeEnd = rangeDelimiteur[rangeDelimiteur.Length - 1];

            int colStart = TableurHelper.GetNumeroColonne(TableurHelper.GetLettreColonne(rangeStart)); // C1
            int colEnd = TableurHelper.GetNumeroColonne(TableurHelper.GetLettreColonne(rangeEnd)); // F98
            // Cells per list is the column count, e.g. start column 3 and end column 6 give 4
            // cells per list.
            int counter = colEnd - colStart + 1;
            int totalRows = count / counter;
            int tabcount = 0;

            List<IMyRange> tab = new List<IMyRange>();

            foreach (ExcelRangeBase cell in MyRange)
            {
                // Est-ce que l'on a atteint le nombre de colonne pour faire une ligne
                if (tabcount == counter)
                {
                    tabcount = 0;
                    yield return tab;
                    tab = new List<IMyRange>();
                }

                tab.Add(new MyRangeEPPlus(Worksheet, cell));
                tabcount++;
            }

            // Est-ce que on a encore des éléments à retourner
            if (tabcount > 0) { yield return tab; }
        }

        public void AddressCell(string address)
        {
            // Re-targets this wrapper to the given address on its current sheet.
            this.MyRange = ((OfficeOpenXml.ExcelWorksheet)this.Sheet.GetSheet)
                    .Cells[address];         
        }

        public string Address
        {
            get { return this.MyRange.Address; }

            set { this.MyRange.Address = value; }
        }

        public int NumeroColonne
        {
            get { return MyRange.Start.Column; }
        }

        public string HexadecimalColor
        {
            get
            {
                var fillColor = MyRange.Style.Fill.BackgroundColor;
                return fillColor.Rgb;
            }
            set
            {
                // Expects at least eight hex digits and ignores the first two, e.g. "FF336699"
                // gives r 51, g 102, b 153; a shorter string throws ArgumentOutOfRangeException
                // and a non-hex one throws FormatException.
                var r = System.Convert.ToInt32(value.Substring(2, 2), 16);
                var g = System.Convert.ToInt32(value.Substring(4, 2), 16);
                var b = System.Convert.ToInt32(value.Substring(6, 2), 16);
                var color = Color.FromArgb(r, g, b);
                // A solid pattern is set before the background colour so that the colour is
                // applied.
                MyRange.Style.Fill.PatternType = ExcelFillStyle.Solid;
                MyRange.Style.Fill.BackgroundColor.SetColor(color);
            }
        }

        string IMyRange.FillArray
        {
            // Joins every cell value with '|'; null values become empty strings between the
            // separators.
            get { return string.Join("|", MyRange.Cast<ExcelRangeBase>().Select(r => r.Value).ToArray()); }

            set
            {
                var currentCell = this.MyRange;
                // Each '|'-separated piece goes into its own column, moving one column right each
                // time.
                string[] valeurs = value.Split(new[] { '|' });

                foreach (var valeur in valeurs)
                {
                    int rowEnd = currentCell.End.Row;
                    int columnEnd = currentCell.End.Column + 1;
                    int row = currentCell.Start.Row;
                    int column = currentCell.Start.Column;
                    var cell = Worksheet.Cells[row, column];
                    cell.Value = valeur;
                    // Row count passed is the end row minus the start row, e.g. rows 2 to 4 give
                    // 2.
                    Helper.CleanExcelHelper.Ecart((ExcelRange)currentCell, column + 1, currentCell.Start.Row, 1, (rowEnd - row));
                    // Slides the window one column right over the same rows, e.g. B2:B4 becomes
                    // C2:C4.
                    currentCell = Worksheet.Cells[row, column + 1, rowEnd, columnEnd];
                }
            }
        }

        public class fonts : IFont
        {
            ExcelFont MyRangeFont;

            public fonts(ExcelFont MyRangeFont)
            {
                this.MyRangeFont = MyRangeFont;
            }

            public bool Italic
            {
                set { this.MyRangeFont.Italic = value; }
            }

            public string Name
            {
                set { this.MyRangeFont.Name = value; }
            }

            public float Size
            {
                set
                {
                    int a = (int)Convert.ToDecimal(value);
                    // The size is truncated to a whole number, so 10.5 becomes 10.
                    this.MyRangeFont.Size = a;
                }
            }
        }

        private System.Collections.Generic.List<ExcelRangeBase> GetAddressMergeCells(ExcelRangeBase rangeBase, IMyRange value)
        {
            System.Collections.Generic.List<ExcelRangeBase> tab = new System.Collections.Generic.List<ExcelRangeBase>();

            for (int i = value.LigneFin; i >= value.LigneDebut; i--)
            {
                // Cells are taken from value's sheet but in this range's column letter, one row at
                // a time.
                tab.Add(((ExcelWorksheet)value.Sheet.GetSheet).Cells[string.Format("{0}{1}", ((MyTableur.FW.Interface.IMyRange)this).GetLettreColonne(), i)]);            
            }

            return tab;
        }


        public IEnumerator<IMyRange> GetEnumerator()
        {
            // Each cell is wrapped in a new instance that shares this instance's worksheet.
            foreach (var item in this.MyRange)
            {
                yield return new MyRangeEPPlus(Worksheet, item);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            foreach (var item in this.MyRange)
            {
                yield return new MyRangeEPPlus(Worksheet, item);
            }
        }

        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls harmless, since the range is disposed only
            // once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.MyRange.Dispose();
                }

                disposedValue = true;
            }
        }

        void IDisposable.Dispose()
        {
            // Reachable only through an IDisposable reference, because the method is implemented
            // explicitly.
            Dispose(true);
        }
    }
}
