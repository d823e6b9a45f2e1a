using System.Linq;

namespace GalroVik.FW.Extension
{
    /// <summary>
    /// Extension de n'importe quel objet
    /// </summary>
    public static class ObjetExtension
    {
        /// <summary>
        /// Vrai si l'objet est null
        /// </summary>
        public static bool IsNull<T>(this T objet) where T : class
        {
            return objet == null;
        }

        /// <summary>
        /// Vrai si la valeur fait partie de la liste
        /// </summary>
        public static bool IsIn<T>(this T valeur, params T[] liste)
        {
            return liste.Contains(valeur);
        }
    }
}
