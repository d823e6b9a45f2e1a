using System.Text.RegularExpressions;

namespace GalroVik.FW.Helper
{
    /// <summary>
    /// Lecture de valeurs dans un texte par expressions régulières
    /// </summary>
    public static class RegexHelper
    {
        /// <summary>
        /// Valeur de la ligne "cle=valeur" du contenu, vide si la clé n'y est pas
        /// </summary>
        public static string LireValeur(string cle, string contenu)
        {
            Match match = Regex.Match(contenu, "^" + Regex.Escape(cle) + "=([^\r\n]*)", RegexOptions.Multiline);
            return match.Success ? match.Groups[1].Value : string.Empty;
        }
    }
}
