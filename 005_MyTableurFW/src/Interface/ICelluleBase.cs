namespace MyTableur.FW.Interface
{
    /// <summary>
    /// Contrat de base d'une cellule de tableur (implémenté par <see cref="MyTableur.FW.Classe.CelluleTableur" />)
    /// </summary>
    public interface ICelluleBase
    {
    }
}
