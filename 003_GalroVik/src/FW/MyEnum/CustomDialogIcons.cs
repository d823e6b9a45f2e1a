using System;

namespace GalroVik.FW.MyEnum
{
    /// <summary>
    /// Type d'icone à afficher
    /// </summary>
    public enum CustomDialogIcons
    {
        /// <summary>
        /// Icon and frame style for a dialog; None shows no icon.
        /// </summary>
        None,
        Information,
        Question,
        Exclamation,
        Stop,
        Warning
    }
}
