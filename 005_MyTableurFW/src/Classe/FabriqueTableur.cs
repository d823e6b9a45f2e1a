using System;

namespace MyTableur.FW.Classe
{
    /// <summary>
    /// Fabrique de <see cref="TableurBase"/>.
    /// </summary>
    public static class FabriqueTableur
    {
        /// <summary>
        /// These delegates stay null until Initialiser is called, and the factory methods return
        /// null in that case.
        /// </summary>
        private static Func<TableurBase> _seConnecter; // Se connecter à une session Excel vierge
        private static Func<string, bool, TableurBase> _ouvrirClasseur; // Ouvrir une session Excel avec un classeur chargé

        /// <summary>
        /// Initialise les méthodes à implémenter par le <see cref="TableurBase" />
        /// </summary>
        /// <param name="seconnecter">Se connecter à une session Excel vierge, si null SeConnecter retourne null</param>
        /// <param name="ouvrirclasseur">Ouvrir une session Excel avec un classeur chargé, si null OuvrirClasseur retourne null</param>
        public static void Initialiser(Func<TableurBase> seconnecter, Func<string, bool,TableurBase> ouvrirclasseur)
        {
            // A later call replaces both delegates, and passing null turns the matching factory
            // method back into one that returns null.
            _seConnecter = seconnecter;
            _ouvrirClasseur = ouvrirclasseur;
        }

        /// <summary>
        /// Se connecter à une session Excel vierge
        /// </summary>
        /// <returns>Retourne la class TableurBase</returns>
        public static TableurBase SeConnecter()
        {
            // Any exception thrown by the registered delegate reaches the caller unchanged.
            return (_seConnecter != null) ? _seConnecter.Invoke() : null;
        }

        /// <summary>
        /// Ouvrir une session Excel avec un classeur chargé
        /// </summary>
        /// <param name="classeur">Nom du classeur</param>
        /// <param name="isvisible">Visible</param>
        /// <returns>Retourne la class TableurBase</returns>
        public static TableurBase OuvrirClasseur(string classeur, bool isvisible)
        {
            // The name and visibility flag are passed straight to the registered delegate without
            // any check here.
            return (_ouvrirClasseur != null) ? _ouvrirClasseur(classeur, isvisible) : null;
        }
    }
}
