using GalroVik.FW.Interface;

namespace GalroVik.FW.Classe
{
    /// <summary>
    /// Contient un bool reussie et un string l'erreur générée
    /// </summary>
    public class RetourAvecErreur
    {
        private readonly bool succeeded;
        private readonly string errorMessage;

        /// <summary>
        /// Creation de l'objet
        /// </summary>
        /// <param name="reussie">Statut de fin</param>
        /// <param name="messageErreur">Message d'erreur eventuel</param>
        public RetourAvecErreur(bool reussie, string messageErreur)
        {
            succeeded = reussie;
            errorMessage = messageErreur;
        }

        /// <summary>
        /// Creation d'un objet Ok sans message d'erreur avec un statut true
        /// </summary>
        public static readonly RetourAvecErreur OperationReussie = new RetourAvecErreur(true, string.Empty);

        /// <summary>
        /// statut de fin
        /// </summary>
        public bool IsOperationReussie
        {
            get { return succeeded; }
        }

        /// <summary>
        /// message d'erreur
        /// </summary>
        public string MessageErreur
        {
            get { return errorMessage; }
        }
    }

    /// <summary>
    /// Contient un generique T retourné ainsi que la classe mere RetourAvecErreur
    /// </summary>
    /// <typeparam name="T">type du retour</typeparam>
    public class RetourAvecErreur<T> : RetourAvecErreur, IRetourAvecErreur<T>
    {
        private readonly T returnValue;

        /// <summary>
        /// Creation de l'objet
        /// </summary>
        /// <param name="retour">le resultat du traitement</param>
        /// <param name="reussie">true par défaut</param>
        /// <param name="messageErreur">null par défaut</param>
        public RetourAvecErreur(T retour, bool reussie = true, string messageErreur = null)
            : base(reussie, messageErreur)
        {
            returnValue = retour;
        }

        /// <summary>
        /// Creation de l'objet
        /// </summary>
        /// <param name="retour">le resultat du traitement</param>
        /// <param name="resultat">objet RetourAvecErreur</param>
        public RetourAvecErreur(T retour, RetourAvecErreur resultat)
            : base(resultat.IsOperationReussie, resultat.MessageErreur)
        {
            returnValue = retour;
        }

        /// <summary>
        /// Creation de l'objet
        /// </summary>
        /// <param name="messageErreur">Message d'erreur eventuel</param>
        public RetourAvecErreur(string messageErreur)
            : this(default(T), false, messageErreur)
        {
        }

        /// <summary>
        /// le resultat du traitement
        /// </summary>
        public T Retour
        {
            get { return returnValue; }
        }
    }
}
