using OfficeOpenXml;

using System.Collections.Generic;
using System.Linq;

using MyTableur.FW.Interface;

namespace MyExcelEPPlus.FW.Classe
{
    #region MyWorksheetEPPlus CLASS

    /// <summary>
    /// Classe MyWorksheetEPPlus : classe qui associe un ExcelWorksheet et un MyTableurEPPlus
    /// </summary>
    /// <remarks>Implémente l'interface IMyWorksheet</remarks>
    /// <remarks>Correspond à un onglet d'un fichier Excel</remarks>
    public class MyWorksheetEPPlus : IMyWorksheet
    {
        #region CHAMPS PRIVES

        /// <summary>
        /// <para>Champ privé : Tableur</para>
        /// </summary>
        private readonly MyTableurEPPlus maTableur;
        /// <summary>
        /// <para>Champ privé : Worksheet</para>
        /// </summary>
        private readonly ExcelWorksheet monSheet;

        #endregion

        /// <summary>
        /// <para>Constructeur de la classe MyWorksheetEPPlus</para>
        /// <para>Instancie une classe MyWorksheetEPPlus grâce à un <see cref="ExcelWorksheet" />, et un <see cref="MyTableurEPPlus" />.</para>
        /// </summary>
        /// <param name="ws">C'est l'onglet</param>
        /// <param name="tableur">C'est le tableur</param>
        public MyWorksheetEPPlus(ExcelWorksheet ws, MyTableurEPPlus tableur)
        {
            // Both values are kept as given with no null check; a null sheet only fails later,
            // when a range is requested.
            this.monSheet = ws;
            this.maTableur = tableur;
        }

        /// <summary>
        /// Comme son nom l'indique : récupère l'ExcelWorksheet contenu dans la classe, c'est l'onglet courant.
        /// </summary>
        /// <returns>Onglet courant</returns>
        internal ExcelWorksheet GetWorksheet() => this.monSheet;

        #region METHODES

        /// <summary>
        /// <para>Méthode Activer : permet d'activer une cellule en particulier</para>
        /// </summary>
        public void Activer()
        {
            // Always throws; callers through IMyWorksheet must not rely on this member.
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// <para>Méthode GetRange : retourne une plage de cellule (MyRangeEPPlus) d'après son index de colonne et de ligne</para>
        /// </summary>
        public IMyRange GetRange(int column, int row)
        {
            // EPPlus indexes cells as [row, column], so the arguments are swapped here relative to
            // this method's (column, row) order.
            return new MyRangeEPPlus(this.maTableur, this.monSheet.Cells[row, column]);
        }

        /// <summary>
        /// <para>Méthode GetUsedRange : retourne toutes les plages (MyRangeEPPlus) utilisées, sous forme d'un MyRangeEPPlus lui aussi</para>
        /// </summary>
        public IMyRange GetUsedRange()
        {
            // Dimension gives the used cells; an empty sheet has none, so the whole range is kept.
            return new MyRangeEPPlus(this.maTableur, this.monSheet.Dimension == null ? this.monSheet.Cells : this.monSheet.Cells[this.monSheet.Dimension.Address]);
        }

        /// <summary>
        /// <para>Méthode GetUsedRanges : retourne toutes les plages (MyRangeEPPlus) utilisées, mais séparément (pas toutes dans un seul MyRangeEPPlus)</para>
        /// </summary>
        public IEnumerable<IMyRange> GetUsedRanges()
        {
            // Enumerating Cells yields one range per stored cell, so each element wraps a single
            // cell; the query runs lazily on every enumeration.
            return from a in this.monSheet.Cells
                   select new MyRangeEPPlus(this.maTableur, a);
        }

        #endregion
    }

    #endregion
}
