using System.Globalization;
using System.Resources;
using System.Threading;

namespace GalroVik
{
    /// <summary>
    /// Fonctions générales de la traduction : le gestionnaire des ressources et la culture choisie
    /// </summary>
    public static class FctGene
    {
        private static readonly ResourceManager _RessourceManager = new ResourceManager("GalroVik.src.Ressources.Traduction", typeof(FctGene).Assembly);

        private static CultureInfo _CultureInfo;

        /// <summary>
        /// Retient la culture des textes et rend le gestionnaire des ressources
        /// </summary>
        public static ResourceManager RessourceManager(CultureInfo ci)
        {
            _CultureInfo = ci;
            return _RessourceManager;
        }

        /// <summary>
        /// Gestionnaire des ressources de traduction (une ressource par langue)
        /// </summary>
        public static ResourceManager RessourceManager()
        {
            return _RessourceManager;
        }

        /// <summary>
        /// Culture choisie, à défaut celle de l'interface du thread
        /// </summary>
        public static CultureInfo CultureInfoCourante()
        {
            return _CultureInfo ?? Thread.CurrentThread.CurrentUICulture;
        }
    }
}
