namespace FenneVio.Wrapper.BI.MyEnum
{
    /// <summary>
    /// Différents types de champ
    /// </summary>
    public enum EnumChamp
    {
        /// <summary>
        /// Champ de type texte
        /// </summary>
        Texte,
        /// <summary>
        /// Champ de type entier
        /// </summary>
        Entier,
        /// <summary>
        /// Champ de type décimal
        /// </summary>
        Decimal,
        /// <summary>
        /// Champ de type date
        /// </summary>
        Date,
        /// <summary>
        /// Champ de type heure
        /// </summary>
        Heure,
        /// <summary>
        /// Champ de type date et heure
        /// </summary>
        DateHeure,
        /// <summary>
        /// Champ de type booléen
        /// </summary>
        Booleen
    }
}
