using GalroVik.FW.MyEnum;

namespace GalroVik.FW.Interface
{
    /// <summary>
    /// Service d'affichage des boites de dialogue
    /// </summary>
    public interface IMessageBoxService
    {
        /// <summary>
        /// Affiche une fenetre d'erreur  dont le cadre est rouge
        /// </summary>
        /// <param name="message">Message  afficher</param>
        /// <param name="caption">Description " en petit"</param>
        void ShowError(string message, string caption = null);

        /// <summary>
        /// Affiche une fenetre d'information dont le cadre est bleu
        /// </summary>
        /// <param name="message">Message  afficher</param>
        /// <param name="caption">Description " en petit"</param>
        void ShowInformation(string message, string caption = null);

        /// <summary>
        /// Affiche une fenetre de danger dont le cadre est jaune
        /// </summary>
        /// <param name="message">Message  afficher</param>
        /// <param name="caption">Description " en petit"</param>
        void ShowWarning(string message, string caption = null);

        /// <summary>
        /// Affiche une fenetre avec Oui et non dont le cadre est rouge
        /// </summary>
        /// <param name="message">Message  afficher</param>
        /// <param name="icon">Couleur du cadre de la fenetre </param>
        /// <param name="caption">Description " en petit"</param>
        /// <returns>Bouton clique oui/non</returns>
        CustomDialogResults ShowYesNo(string message, CustomDialogIcons icon, string caption = null);

        /// <summary>
        /// Affiche une fenetre avec un champs de saisie, OK et annulé
        /// </summary>
        /// <param name="label">Libelle du champs de saisie</param>
        /// <param name="caption">Description petit</param>
        /// <param name="valeurdefaut">Valeur par defaut</param>
        /// <param name="valeursaisie">Valeur sortie</param>
        /// <returns></returns>
        CustomDialogResults ShowInputDialog(string label, string caption, string valeurdefaut, out string valeursaisie);

        /// <summary>
        /// Affiche une fenetre avec Oui, non, annuler dont le cadre est rouge
        /// </summary>
        /// <param name="message">Message  afficher</param>
        /// <param name="icon">Couleur du cadre de la fenetre </param>
        /// <param name="caption">Description " en petit"</param>
        /// <returns>Bouton clique oui,non,ou annulé</returns>
        CustomDialogResults ShowYesNoCancel(string message, CustomDialogIcons icon, string caption = null);

        /// <summary>
        /// Affiche une fenetre avec OK Annuler dont le cadre est rouge
        /// </summary>
        /// <param name="message">Message  afficher</param>
        /// <param name="icon">Couleur du cadre de la fenetre </param>
        /// <param name="caption">Description " en petit"</param>
        /// <returns>Bouton clique OK  ou annulé</returns>
        CustomDialogResults ShowOkCancel(string message, CustomDialogIcons icon, string caption = null);

        /// <summary>
        /// Affiche une fenetre de sauvegarde de fichier
        /// </summary>
        /// <param name="extension">Extension donné au fichier</param>
        /// <param name="filter">Filtre"</param>
        /// <param name="filename">Chemin complet du fichier sans extension</param>
        /// <returns>Bouton clique OK  ou annulé</returns>
        CustomDialogResults ShowSaveFileDialog(string extension, string filter, out string filename);

        /// <summary>
        /// Affiche la fenetre d'ouverture de fichier
        /// </summary>
        /// <param name="extension">Extension donné au fichier</param>
        /// <param name="filter">Filtre"</param>
        /// <param name="filename">Chemin complet du fichier sans extension</param>
        /// <returns>Bouton clique OK  ou annulé</returns>
        CustomDialogResults ShowOpenFileDialog(string extension, string filter, out string filename);

        /// <summary>
        /// Affiche une fenetre avec Oui et non dont le cadre est rouge et dont la couleur de fond est rouge figé
        /// </summary>
        /// <param name="message">Message  afficher</param>
        /// <param name="icon">Couleur du cadre de la fenetre </param>
        /// <param name="caption">Description " en petit"</param>
        /// <returns>Bouton clique oui/non</returns>
        CustomDialogResults ShowMyYesNo(string message, CustomDialogIcons icon, string caption = null);
    }
}
