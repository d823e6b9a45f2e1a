using MyTableur.FW.Classe;
using System;
using System.Collections.Generic;

namespace MyTableur.FW.Interface
{
    /// <summary>
    /// Classe permettant de manipuler une plage ou une cellule de tableur (implmentation de 'IDisposable')
    /// </summary>
    public interface IMyRange : IDisposable
    {
        /// <summary>
        /// valeur(s) de la plage
        /// </summary>
        object Valeur { get; }
        
        /// <summary>
        /// adress au format 'A1:C1'
        /// </summary>
        string Adresse { get; }

        /// <summary>
        /// si la plage est un commentaire
        /// </summary>
        bool IsCelluleCommentaire { get; }

        /// <summary>
        /// fusionne la plage si elle contient plusieurs cellules
        /// </summary>
        void Merge();

        /// <summary>
        /// désfusionne la plage si elle contient plusieurs cellules
        /// </summary>
        void Unmerge();

        /// <summary>
        /// Création d'une vue détaillée
        /// </summary>
        /// <param name="isEnLigne">Gestion du drill en ligne</param>
        void Drill(bool isEnLigne);

        /// <summary>
        /// Supprime la vue détaillée actuelle
        /// </summary>
        void UnDrill();

        /// <summary>
        /// Retourne la plage voulue par rapport à sa position à partir de la plage actuelle
        /// </summary>
        /// <param name="decallageLigne">Décallage en ligne</param>
        /// <param name="decallageColonne">Décallage en colonne</param>
        /// <returns>The <see cref="IMyRange" />.</returns>
        IMyRange GetRange(int decallageLigne, int decallageColonne);

        /// <summary>
        /// Gets-the colonne.
        /// </summary>
        /// <value>The colonne.</value>
        int Colonne { get; }

        /// <summary>
        /// Gets-the ligne.
        /// </summary>
        /// <value>The ligne.</value>
        int Ligne { get; }

        /// <summary>
        /// Retourne si possible toutes les plages contenu dans la plage actuelle
        /// (peut produire une erreur si la plage contient des données fusionnés de différentes structures => retourne dans un 'IEnumerable' les plages de la plage actuelle en collection de ligne)
        /// </summary>
        /// <returns>The <see cref="IMyRange" />.</returns>
        IEnumerable<List<IMyRange>> GetRanges();

        /// <summary>
        /// Couleur d'arrière plan (si plage est multicouleur => retourne le première couleur trouvée)
        /// </summary>
        /// <returns>The <see cref="int" />.</returns>
        int GetBackgroundColor();

        /// <summary>
        /// Couleur de la police (si plage est multicouleur => retourne le première couleur trouvée)
        /// </summary>
        /// <returns>The <see cref="int" />.</returns>
        int GetForegroundColor();

        /// <summary>
        /// Retourne le nombre de ligne de la plage
        /// </summary>
        /// <returns>The <see cref="int" />.</returns>
        int GetNbLigne();

        /// <summary>
        /// Retourne toutes les valeurs contenu dans la plage
        /// </summary>
        /// <returns>The <see cref="object[]"/>.</returns>
        object[,] GetValeurs();

        /// <summary>
        /// Retourne le nombre de donnée de la plage
        /// </summary>
        /// <returns>The <see cref="int" />.</returns>
        int Count();
        
        /// <summary>
        /// Sélectionne la plage (fonctionnel seulement avec Excel)
        /// </summary>
        void Selectionner();

        /// <summary>
        /// Vérifie si la plage en cours et la plage donnée sont égals
        /// </summary>
        /// <param name="range">plage à comparer</param>
        /// <param name="message">message retourné</param>
        /// <returns>retourne vrai ou non</returns>
        bool Equals(IMyRange range, out string message);
    }
}
