namespace FenneVio.Wrapper.BI.MyEnum
{
    /// <summary>
    /// Différents types de tri
    /// </summary>
    public enum EnumTri
    {
        /// <summary>
        /// Pas de tri
        /// </summary>
        Aucun,
        /// <summary>
        /// Tri croissant
        /// </summary>
        Croissant,
        /// <summary>
        /// Tri décroissant
        /// </summary>
        Decroissant,
        /// <summary>
        /// Tri "fixe valeur"
        /// </summary>
        FixeValeur,
        /// <summary>
        /// Tri croissant ou décroissant en fonction d'un indicateur automatique
        /// </summary>
        Indicateur,
        /// <summary>
        /// Tri croissant ou décroissant en fonction d'une autre zone
        /// </summary>
        FixeZone,
    }
}
