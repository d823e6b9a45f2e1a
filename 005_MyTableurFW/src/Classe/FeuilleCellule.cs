using System.Collections.Generic;
using MyTableur.FW.Interface;

namespace MyTableur.FW.Classe
{
    /// <summary>
    /// Ensembles des cellules utilisés dans Excel
    /// </summary>
    public class FeuilleCellule
    {
        private IMyWorksheet _worksheet;
        private List<IMyRange> _cellules;

        /// <summary>
        /// Constructeur
        /// </summary>
        public FeuilleCellule()
        {
            // The list is created once and has no public setter, so callers add ranges to this
            // same instance rather than replace it.
            _Cellules_(new List<IMyRange>());
        }

        /// <summary>
        /// La feuille
        /// </summary>
        public IMyWorksheet Worksheet
        {
            // Worksheet starts out null until a caller sets it.
            get { return _worksheet; }
            set { _worksheet = value; }
        }

        /// <summary>
        /// Liste des cellules utilisés dans la feuille
        /// </summary>
        public List<IMyRange> Cellules
        {
            get { return _cellules; }
        }

        private void _Cellules_(List<IMyRange> value)
        {
            _cellules = value;
        }
    }
}
