namespace GalroVik.FW.Interface
{
    /// <summary>
    /// Paramètres d'un serveur SMTP
    /// </summary>
    public interface IServeurSMTP
    {
        /// <summary>
        /// Serveur SMTP
        /// </summary>
        string Serveur { get; }

        /// <summary>
        /// Port SMTP
        /// </summary>
        int Port { get; }

        /// <summary>
        /// Nom utilisateur
        /// </summary>
        string Utilisateur { get; }

        /// <summary>
        /// mot de passe clair,non crypté
        /// </summary>
        string MotDePasseClair { get; }

        /// <summary>
        /// Serveur nécessite chaine autentification
        /// </summary>
        bool IsAuthentification { get; }

        /// <summary>
        /// Serveur supporte TLS?
        /// </summary>
        bool IsTLS { get; }

        /// <summary>
        /// Email expediteur
        /// </summary>
        string Expediteur { get; }
    }
}
