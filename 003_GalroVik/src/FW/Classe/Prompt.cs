using GalroVik.FW.MyEnum;
using GalroVik.FW.Interface;

namespace GalroVik.FW.Classe
{
    /// <summary>
    /// Helper pour l'affichage des messageBox
    /// </summary>
    public static class Prompt
    {
        /// <summary>
        /// Stays null until Initialiser is called, so every Show method throws
        /// NullReferenceException before that.
        /// </summary>
        private static IMessageBoxService MessageBoxService;

        /// <summary>
        /// Initalissation du service
        /// </summary>
        /// <param name="messageboxservice"></param>
        public static void Initialiser(IMessageBoxService messageboxservice)
        {
            MessageBoxService = messageboxservice;
        }

        /// <summary>
        /// Affiche le message avec l'icone d'information
        /// </summary>
        /// <param name="message">Le message à afficher</param>
        /// <param name="caption">Le titre de boite de dialogue</param>
        public static void ShowInformation(string message, string caption = null)
        {
            MessageBoxService.ShowInformation(message, caption);
        }

        /// <summary>
        /// Affiche le message avec l'icone d'erreur
        /// </summary>
        /// <param name="message">Le message à afficher</param>
        /// <param name="caption">Le titre de boite de dialogue</param>
        public static void ShowError(string message, string caption = null)
        {
            MessageBoxService.ShowError(message, caption);
        }

        /// <summary>
        /// Affiche le message avec l'icone d'alerte
        /// </summary>
        /// <param name="message">Le message à afficher</param>
        /// <param name="caption">Le titre de boite de dialogue</param>
        public static void ShowWarning(string message, string caption = null)
        {
            MessageBoxService.ShowWarning(message, caption);
        }

        /// <summary>
        /// Affiche la boite de dialogue d'interrogation avec les choix Oui/Non
        /// </summary>
        /// <param name="message">Le message à afficher</param>
        /// <param name="icon">L'icone</param>
        /// <param name="caption">Le titre de boite de dialogue</param>
        /// <returns></returns>
        public static CustomDialogResults ShowYesNo(string message, CustomDialogIcons icon, string caption = null)
        {
            return MessageBoxService.ShowYesNo(message, icon, caption);
        }

        /// <summary>
        /// Affiche la boite de dialogue d'interrogation avec les choix Oui/Non/Cancel
        /// </summary>
        /// <param name="message">Le message à afficher</param>
        /// <param name="icon">L'icone</param>
        /// <param name="caption">Le titre de boite de dialogue</param>
        /// <returns></returns>
        public static CustomDialogResults ShowYesNoCancel(string message, CustomDialogIcons icon, string caption = null)
        {
            return MessageBoxService.ShowYesNoCancel(message, icon, caption);
        }

        /// <summary>
        /// Affiche la boite de dialogue d'interrogation avec les choix Ok/Cancel
        /// </summary>
        /// <param name="message">Le message à afficher</param>
        /// <param name="icon">L'icone</param>
        /// <param name="caption">Le titre de boite de dialogue</param>
        /// <returns></returns>
        public static CustomDialogResults ShowOkCancel(string message, CustomDialogIcons icon, string caption = null)
        {
            return MessageBoxService.ShowOkCancel(message, icon, caption);
        }

        /// <summary>
        /// Affiche une boite de saisie
        /// </summary>
        /// <param name="label">Le libellé</param>
        /// <param name="caption">Le titre de boite de dialogue</param>
        /// <param name="valeurdefaut">La valeur par défaut</param>
        /// <param name="valeursaisie">La valeur saisie par l'utilisateur</param>
        /// <returns></returns>
        public static CustomDialogResults ShowInputDialog(string label, string caption, string valeurdefaut, out string valeursaisie)
        {
            return MessageBoxService.ShowInputDialog(label, caption, valeurdefaut, out valeursaisie);
        }

        /// <summary>
        /// Affiche la boite du dialogue de sauvegardfe de fichier
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="extension"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static CustomDialogResults ShowSaveFileDialog(string extension, string filter, out string filename)
        {
            return MessageBoxService.ShowSaveFileDialog(extension, filter, out filename);
        }

        /// <summary>
        /// Affiche le dialogue du choix du fichier à ouvrir
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="extension"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static CustomDialogResults ShowOpenFileDialog(string extension, string filter, out string filename)
        {
            return MessageBoxService.ShowOpenFileDialog(extension, filter, out filename);
        }

        /// <summary>
        /// Affiche la boite ce dialogue de type Yesno
        /// </summary>
        /// <param name="message">Le message à afficher</param>
        /// <param name="icon">L'icone</param>
        /// <param name="caption">Le titre de boite de dialogue</param>
        /// <returns></returns>
        public static CustomDialogResults ShowMyYesNo(string message, CustomDialogIcons icon, string caption = null)
        {
            return MessageBoxService.ShowMyYesNo(message, icon, caption);
        }
    }
}
