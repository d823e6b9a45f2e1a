using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.ConditionalFormatting;
using OfficeOpenXml.Style;
using MyTableur.FW.Interface;
using MyTableur.FW.Helper;

namespace MyExcelEPPlus.FW.Classe
{
    #region MyRangeEPPlus CLASS

    /// <summary>
    /// <para>Classe MyRangeEPPlus : classe associée à MyRange</para>
    /// </summary>
    /// <remarks>Implémente l'interface IMyRange</remarks>
    /// <remarks>Elle est associée à MyRange, qui elle-même est associée à ExcelRange</remarks>
    /// <remarks>C'est en quelque sorte notre plage de cellule</remarks>
    public partial class MyRangeEPPlus : IMyRange, IDisposable
    {
        #region METHODES

        /// <summary>
        /// <para>Méthode SeparerEnMesPlagesCellulesAvecLibelleParColonne : retourne une liste de liste de plages, en séparant d'après les colonnes</para>
        /// <para>Exemple : séparation de toutes les plages du fichier entier d'après Header_Value et Record_1_Bestattungsart</para>
        /// </summary>
        /// <returns>Liste de liste de plages</returns>
        public IEnumerable<List<IMyRange>> SeparerEnMesPlagesCellulesAvecLibelleParColonne()
        {
            // Count() enumerates the range once; the loop below enumerates it again.
            var nbCellules = this.MyRange.Count();
            // An address like "A1:C4" gives ["A1","C4"]. With no colon the single cell serves as
            // both ends. An address holding "!" would put the sheet name first.
            string[] plageTab = this.MyRange.Address.Split(new char[] { '!', ':' });
            string colName = plageTab[0];
            string plageName = plageTab.Length > 1 ? plageTab[1] : colName;

            int colIndex1 = TableurHelper.GetNumeroColonne(TableurHelper.GetLettreColonne(colName));
            int colIndex2 = TableurHelper.GetNumeroColonne(TableurHelper.GetLettreColonne(plageName));
            // For A1:C4, columns A to C give 3 columns.
            int nbColonnes = colIndex2 - colIndex1 + 1;

            // nbLignes is computed but not used by the loop below.
            int nbLignes = nbCellules / nbColonnes;

            var c = 0;

            var liste = new List<IMyRange>();
            foreach (var plage in this.MyRange)
            {
                //Au bout d'un x nombre de cellules on crée une liste qu'on passera ligne par ligne
                if (c == nbColonnes)
                {
                    c = 0;
                    yield return liste;
                    liste = new List<IMyRange>();
                }
                liste.Add(new MyRangeEPPlus(this.tableur, plage));
                c++;
            }
            // A short final group is still returned, but an empty range yields nothing.
            if (c != 0)
                yield return liste;

        }

        #endregion


    }

    #endregion
}
