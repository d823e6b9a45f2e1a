using MyTableur.FW.Interface;

namespace MyTableur.FW.Classe
{
    /// <summary>
    /// Une cellule d'un tableur
    /// </summary>
    public sealed class CelluleTableur : ICelluleBase
    {
        /// <summary>
        /// Only the constructor assigns this field; it may hold null if null was passed in.
        /// </summary>
        private string _masque;
        private IFormat _format;
        private object _valeur;
        private int _rowspan;
        private int _colspan;
        private bool _isdrill;
        private bool _isfusion;
        private IAlerte _alerte;

        /// <summary>
        /// Construit la cellule d'un tableur
        /// </summary>
        public CelluleTableur(IFormat format, object valeur, string masque, IAlerte iAlerte)
        {
            // A new cell spans exactly one row and one column; callers widen it afterwards through
            // the public setters.
            this.RowSpan = 1;
            this.ColumnSpan = 1;
            // Format, value, mask and alert are stored as given, with no null check, and have no
            // public setter, so they stay fixed after construction.
            this._Format_(format);
            this._Valeur_(valeur);
            this._Masque_(masque);
            this._Alerte_(iAlerte);
        }

        /// <summary>
        /// Le masque de formatage des données
        /// </summary>
        public string Masque
        {
            get { return _masque; }
        }

        private void _Masque_(string value)
        {
            _masque = value;
        }

        /// <summary>
        /// Le format de la cellule
        /// </summary>
        public IFormat Format
        {
            get { return _format; }
        }

        private void _Format_(IFormat value)
        {
            _format = value;
        }

        /// <summary>
        /// La valeur de la cellule
        /// </summary>
        public object Valeur
        {
            get { return _valeur; }
        }

        private void _Valeur_(object value)
        {
            _valeur = value;
        }

        /// <summary>
        /// Le nombre de lignes que la cellule occupe dans la vue.
        /// </summary>
        public int RowSpan
        {
            // No check is made here, so zero or a negative span is stored as given.
            get { return _rowspan; }
            set { _rowspan = value; }
        }

        /// <summary>
        /// Le nombre de colonnes que la cellule occupe dans la vue.
        /// </summary>
        public int ColumnSpan
        {
            get { return _colspan; }
            set { _colspan = value; }
        }

        /// <summary>
        /// La cellule est une cellule de détail
        /// </summary>
        public bool IsDrill
        {
            get { return _isdrill; }
            set { _isdrill = value; }
        }

	    /// <summary>
        /// La cellule fait partie d'une fusion de cellules
        /// </summary>
        public bool IsFusion
        {
            // This flag is independent of RowSpan and ColumnSpan; setting one never updates the
            // other.
            get { return _isfusion; }
            set { _isfusion = value; }
        }

	    /// <summary>
        /// L'alerte sur la cellule de type : <see cref="IAlerte" />
        /// </summary>
        public IAlerte Alerte
        {
            get { return _alerte; }
        }

        private void _Alerte_(IAlerte value)
        {
            _alerte = value;
        }

    }
}
