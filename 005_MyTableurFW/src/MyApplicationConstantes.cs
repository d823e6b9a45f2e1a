/*
 * Holds the French texts that a spreadsheet range comparison reports, one constant per compared
 * aspect (values, fill, font, alignments, rotation, wrapping, number mask, merges, borders), plus
 * the hexadecimal colour prefix.
 */
namespace MyTableur.FW
{
    /// <summary>
    /// Constantes de l'application tableur (textes des comparaisons de plages)
    /// </summary>
    public static class MyApplicationConstantes
    {
        /// <summary>
        /// Préfixe d'une couleur hexadécimale lue dans le tableur : une couleur vide se lit 0
        /// </summary>
        public const string VALEUR_EXTENSION_HEXA = "0";

        /// <summary>
        /// Unlike the texts below, it names no compared aspect.
        /// </summary>
        public const string VALEUR_LES_MYRANGES_NE_CORRESPONDENT_PAS = "Les plages ne correspondent pas";
        /// <summary>
        /// Read in order with the next two constants around two values, these give a text such as
        /// Les plages sont différentes : 'A' &lt;&gt; 'B'.
        /// </summary>
        public const string VALEUR_LES_MYRANGES_SONT_DIFFERENTS = "Les plages sont différentes : '";
        public const string VALEUR_ENTRE_VALEUR_LEFT = "' <> '";
        public const string VALEUR_DIFFERENTS_RIGHT = "'";
        public const string VALEUR_LES_REMPLISSAGES_SONT_DIFFERENTES = "Les remplissages sont différents";
        public const string VALEUR_LES_POLICES_SONT_DIFFERENTES = "Les polices sont différentes";
        public const string VALEUR_LES_ALIGNEMENTS_HORIZONTAUX_SONT_DIFFERENTS = "Les alignements horizontaux sont différents";
        public const string VALEUR_LES_ALIGNEMENTS_VERTICAUX_SONT_DIFFERENTS = "Les alignements verticaux sont différents";
        public const string VALEUR_LES_ROTATIONS_SONT_DIFFERENTES = "Les rotations sont différentes";
        public const string VALEUR_LE_RETOUR_A_LA_LIGNE_SONT_DIFFERENTS = "Les retours à la ligne sont différents";
        public const string VALEUR_LES_MASQUES_SONT_DIFFERENTS = "Les masques sont différents";
        public const string VALEUR_LES_FUSIONS_SONT_DIFFERENTES = "Les fusions sont différentes";
        public const string VALEUR_LES_BORDURES_SONT_DIFFERENTES = "Les bordures sont différentes";
        /// <summary>
        /// The one message for a match; every other comparison text here names a mismatch.
        /// </summary>
        public const string VALEUR_LES_MYRANGES_SONT_IDENTIQUES = "Les plages sont identiques";
    }
}
