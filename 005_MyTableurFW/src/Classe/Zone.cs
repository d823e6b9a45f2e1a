using MyTableur.FW.Interface;
using System;

namespace MyTableur.FW.Classe
{
    /// <summary>
    /// Structure représentant une Zone dans un fichier Excel
    /// </summary>
    public struct Zone
    {
        private readonly string nom;

        private readonly string range;

        private readonly string commentaire;

        /// <summary>
        /// Crée une instance de <see cref="Zone"/> structure représentant une Zone dans un fichier Excel
        /// </summary>
        /// <param name="nom">Nom de la zone</param>
        /// <param name="range">Range correspondant à la zone</param>
        /// <param name="commentaire">Commentaire de la zone</param>
        public Zone(string nom, string range, string commentaire)
            : this()
        {
            this.nom = nom;
            this.range = range;
            this.commentaire = commentaire;
        }

        /// <summary>
        /// Récupère le nom de la zone
        /// </summary>
        public String Nom
        {
            get
            {
                return this.nom;
            }
        }

        /// <summary>
        /// Récupère la range correspondant à la zone
        /// </summary>
        public String Range
        {
            get
            {
                return this.range;
            }
        }

        /// <summary>
        /// Récupère le commentaire de la zone
        /// </summary>
        public String Commentaire
        {
            get
            {
                return this.commentaire;
            }
        }
    }
}
