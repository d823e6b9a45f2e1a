#region using

using System;

#endregion

namespace GalroVik.FW.Interface
{
    /// <summary>
    /// Représente un resultat soit de bonne execution par remplissage du <see cref="Retour">retour</see> 
    /// soit errone par remplissage du <see cref="MessageErreur">message d'erreur</see>
    /// </summary>
    /// <typeparam name="T">Type de retour</typeparam>
    public interface IRetourAvecErreur<out T>
    {
        #region Membres de IRetourAvecErreur<T>

        /// <summary>
        /// Retour du type demandé
        /// </summary>
        T Retour { get; }

        /// <summary>
        /// Est-ce que l'operation s'est bien passée
        /// </summary>
        bool IsOperationReussie { get; }

        /// <summary>
        /// Message d'erreur
        /// </summary>
        string MessageErreur { get; }

        #endregion
    }
}
