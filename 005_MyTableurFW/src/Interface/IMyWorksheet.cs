using MyTableur.FW.Classe;
using System.Collections.Generic;

namespace MyTableur.FW.Interface
{
    /// <summary>
    /// Classe permettant de manipuler une feuille de calcul du tableur
    /// </summary>
    public interface IMyWorksheet
    {
        /// <summary>
        /// Active la feuille de calcul
        /// </summary>
        void Activer();

        /// <summary>
        /// Retourne une plage à partir des deux positions données
        /// </summary>
        /// <param name="column">numéro de la colonne</param>
        /// <param name="row">numéro de la ligne</param>
        /// <returns>The <see cref="IMyRange"/>.</returns>
        IMyRange GetRange(int column, int row);

        /// <summary>
        /// Retourne la plage de la feuille de calcul exploitée
        /// </summary>
        /// <returns>The <see cref="IMyRange"/>.</returns>
        IMyRange GetUsedRange();

        /// <summary>
        /// Retourne toutes le plages exploitées dans la feuille de calcul
        /// </summary>
        IEnumerable<IMyRange> GetUsedRanges();
    }
}
