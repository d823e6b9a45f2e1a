using MyTableur.FW.MyEnum;
using System;
using System.Drawing;

namespace MyTableur.FW.Interface
{
    /// <summary>
    /// Représente les caractéristiques d'un format de cellule
    /// </summary>
    public interface IFormat
    {
        /// <summary>
        /// Nom de la police à utiliser
        /// </summary>
        string FontName { get; }

        /// <summary>
        /// Couleur d'arrière plan
        /// </summary>
        Nullable<Color> BackColor { get; }

        /// <summary>
        /// Couleur de la police
        /// </summary>
        Nullable<Color> ForeColor { get; }

        /// <summary>
        /// Couleur de la bordure
        /// </summary>
        Nullable<Color> BorderColor { get; }

        /// <summary>
        /// Gestion de la police en italic
        /// </summary>
        Nullable<bool> IsItalic { get; }

        /// <summary>
        /// Gestion du soulignement
        /// </summary>
        Nullable<bool> IsSouligne { get; }

        /// <summary>
        /// Geston de la police en gras
        /// </summary>
        Nullable<bool> IsGras { get; }

        /// <summary>
        /// Différence de taille de police 
        /// </summary>
        Nullable<int> Size { get; }

        /// <summary>
        /// Gestion de la bordure
        /// </summary>
        Nullable<bool> IsBordureActive { get; }

        /// <summary>
        /// Police barrée
        /// </summary>
        Nullable<bool> IsBarre { get; }

        /// <summary>
        /// Alignement verticale dans la cellule
        /// </summary>
        Nullable<EnumAlignementVertical> Vert { get; }

        /// <summary>
        /// Alignement horizontale dans la cellule
        /// </summary>
        Nullable<EnumAlignementHorizontal> Horz { get; }

        /// <summary>
        /// Degré de l'orientation
        /// </summary>
        Nullable<int> Degre { get; }

        /// <summary>
        /// Type d'Orientation
        /// </summary>
        Nullable<EnumOrientation> Orientation { get; }

        /// <summary>
        /// Renvoi à la ligne dans la cellule ?
        /// </summary>
        Nullable<bool> RenvoiL { get; }

        /// <summary>
        /// Bordure Horizontale Interne (si une deuxième cellule est au dessus)
        /// </summary>
        Nullable<EnumEpaisseurBordure> BordIH { get; }

        /// <summary>
        /// Bordure Verticale Interne (si une deuxième cellule est à gauche)
        /// </summary>
        Nullable<EnumEpaisseurBordure> BordIV { get; }

        /// <summary>
        /// Bordure de droite
        /// </summary>
        Nullable<EnumEpaisseurBordure> BordD { get; }

        /// <summary>
        /// Bordure de gauche
        /// </summary>
        Nullable<EnumEpaisseurBordure> BordG { get; }

        /// <summary>
        /// Bordure du bas
        /// </summary>
        Nullable<EnumEpaisseurBordure> BordB { get; }

        /// <summary>
        /// Bordure du haut
        /// </summary>
        Nullable<EnumEpaisseurBordure> BordH { get; }

        /// <summary>
        /// Format de type ligne
        /// </summary>
        Nullable<bool> IsLigne { get; }

        /// <summary>
        /// Format de type Colonne
        /// </summary>
        Nullable<bool> IsColonne { get; }

        /// <summary>
        /// Format de type Indicateur
        /// </summary>
        Nullable<bool> IsIndicateur { get; }

        /// <summary>
        /// Format de type total ligne
        /// </summary>
        Nullable<bool> IsTotalLigne { get; }

        /// <summary>
        /// Format de type total colonne
        /// </summary>
        Nullable<bool> IsTotalColonne { get; }
    }
}
