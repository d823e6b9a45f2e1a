/*
 * Supplies the host's implementations of the spreadsheet interfaces: FormatCellule for IFormat,
 * AlerteClassique for IAlerteClassique and Alerte for IAlerte. They are plain settable property
 * bags with no logic of their own, which Program builds and hands to CelluleTableur. Creer is the
 * one helper and gives a ready cell format that callers then adjust, as Program does to turn a
 * font dark red.
 */
using System.Drawing;
using MyTableur.FW.Interface;
using MyTableur.FW.MyEnum;

namespace Start
{
    /// <summary>
    /// Format de cellule remis par l'hôte au tableur (l'hôte implémente <see cref="IFormat" />)
    /// </summary>
    public sealed class FormatCellule : IFormat
    {
        /// <summary>
        /// Every property is nullable, so a format can leave any aspect unset; Creer itself leaves
        /// the inner borders, orientation, wrapping, the active-border flag and the row, column,
        /// indicator and total flags null.
        /// </summary>
        public string FontName { get; set; }
        public Color? BackColor { get; set; }
        public Color? ForeColor { get; set; }
        public Color? BorderColor { get; set; }
        public bool? IsItalic { get; set; }
        public bool? IsSouligne { get; set; }
        public bool? IsGras { get; set; }
        public int? Size { get; set; }
        public bool? IsBordureActive { get; set; }
        public bool? IsBarre { get; set; }
        public EnumAlignementVertical? Vert { get; set; }
        public EnumAlignementHorizontal? Horz { get; set; }
        public int? Degre { get; set; }
        public EnumOrientation? Orientation { get; set; }
        public bool? RenvoiL { get; set; }
        public EnumEpaisseurBordure? BordIH { get; set; }
        public EnumEpaisseurBordure? BordIV { get; set; }
        public EnumEpaisseurBordure? BordD { get; set; }
        public EnumEpaisseurBordure? BordG { get; set; }
        public EnumEpaisseurBordure? BordB { get; set; }
        public EnumEpaisseurBordure? BordH { get; set; }
        public bool? IsLigne { get; set; }
        public bool? IsColonne { get; set; }
        public bool? IsIndicateur { get; set; }
        public bool? IsTotalLigne { get; set; }
        public bool? IsTotalColonne { get; set; }

        /// <summary>
        /// Format plein d'une cellule : police, bordures fines, alignement
        /// </summary>
        public static FormatCellule Creer(bool isGras, Color? fond, EnumAlignementHorizontal horz)
        {
            // Arial 10 in black, no italic, underline or strike, angle 0, vertically centred, with
            // fine black borders on all four outer sides; fond may be null, which leaves BackColor
            // null too.
            return new FormatCellule
            {
                FontName = "Arial", Size = 10, ForeColor = Color.Black, BackColor = fond, IsGras = isGras,
                IsItalic = false, IsSouligne = false, IsBarre = false, Degre = 0, Horz = horz, Vert = EnumAlignementVertical.Centre,
                BorderColor = Color.Black, BordG = EnumEpaisseurBordure.Fine, BordD = EnumEpaisseurBordure.Fine,
                BordB = EnumEpaisseurBordure.Fine, BordH = EnumEpaisseurBordure.Fine
            };
        }
    }

    /// <summary>
    /// Alerte standard remise par l'hôte (<see cref="IAlerteClassique" />)
    /// </summary>
    public sealed class AlerteClassique : IAlerteClassique
    {
        public string Valeur1 { get; set; }
        public string Valeur2 { get; set; }
        public EnumOperateurTableur OperateurTableur { get; set; }
        public IFormat Format { get; set; }
        public bool IsAlerte { get; set; }
    }

    /// <summary>
    /// Alerte d'une cellule remise par l'hôte (<see cref="IAlerte" />)
    /// </summary>
    public sealed class Alerte : IAlerte
    {
        /// <summary>
        /// FormatAvanced is a plain int, and Alerte3 may stay null, as it does in
        /// Program.CreerAlerte.
        /// </summary>
        public bool IsAlerteAvanced { get; set; }
        public bool IsAlerte { get; set; }
        public EnumAlerteAvanced TypeAlerteAvancee { get; set; }
        public int FormatAvanced { get; set; }
        public string Detail1 { get; set; }
        public string Detail2 { get; set; }
        public IAlerteClassique Alerte1 { get; set; }
        public IAlerteClassique Alerte2 { get; set; }
        public IAlerteClassique Alerte3 { get; set; }
    }
}
