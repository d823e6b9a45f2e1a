namespace MyTableur.FW.MyEnum
{
    /// <summary>
    /// Les différents formats possibles pour les alertes
    /// </summary>
    public enum EnumFormatAlerte : int
    {
        /// <summary>
        /// Fond rouge avec le texte rouge foncé
        /// </summary>
        RemplissageRougeClairTexteRougeFonce,

        /// <summary>
        /// Fond jaune avec le texte jaune foncé
        /// </summary>
        RemplissageJauneTexteJauneFonce,

        /// <summary>
        /// Fond vert avec le texte verte foncé
        /// </summary>
        RemplissageVertTexteVertFonce,
 
        /// <summary>
        /// Fond rouge
        /// </summary>
        RemplissageRougeClair,

        /// <summary>
        /// Texte rouge
        /// </summary>
        TexteRouge,

        /// <summary>
        /// Contour texte en rouge
        /// </summary>
        BordureRouge
    }
}
