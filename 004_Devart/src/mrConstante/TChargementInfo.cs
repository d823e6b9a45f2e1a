namespace mrConstante
{
    /// <summary>
    /// Where an object is loaded from: the file Fichier, or a stream handed over by a server
    /// (IsStream; IsStreamVide when it brought nothing). Nom names the object when the file alone
    /// does not (a folder).
    /// </summary>
    public struct TChargementInfo
    {
        public string Fichier;
        public bool IsStream;
        public bool IsStreamVide;
        public string Nom;
    }
}

namespace mrConstante
{
    /// <summary>
    /// The slots of a report's array of cell formats that the drill buttons use: the labels of the
    /// lines and of the columns (see TDispositionCelluleType).
    /// </summary>
    public enum TTypeEmplacementFormatReport : byte
    {
        teFDrillUpLigne = mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle,
        teFDrillUpColonne = mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle,
    }
}
