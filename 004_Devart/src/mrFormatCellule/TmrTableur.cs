/*
 * Holds the spreadsheet component and the objects a report's cells are described with: ranges and
 * their list, sheets, cell formats, and alerts that each carry a format. A cell format bundles a
 * font, alignments, orientation, colours, border thicknesses, a mask and a range. Its range comes
 * from the class reference that mrClassRangeEC returns, so the concrete range type is decided
 * there and not here. Clone on a format or an alert gives a copy that shares no font, range, mask
 * or format with the original. The Liberer of a format only drops references, while the range
 * list's Liberer releases each range.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrFormatCellule
{
    /// <summary>
    /// A spreadsheet the reports are written into. The engine in use (mrClassTableurEC) is the web
    /// one (mrRangeWeb.TmrTableurWeb), which keeps the sheets in memory.
    /// </summary>
    [TUnitName("mrFormatCellule")]
    public partial class TmrTableur : mrComponent.TmrComponent
    {
        public TmrTableur(Component aOwner) : base(aOwner) { }

        /// <summary>
        /// Forces the unit class's static constructor to run first, so any static state it sets up
        /// exists before a spreadsheet is created.
        /// </summary>
        static TmrTableur()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFormatCellule.Units.mrFormatCellule).TypeHandle);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TmrTableurClassRef : mrComponent.TmrComponent.bun
        {
            public TmrTableurClassRef()
            {
                // This class reference creates TmrTableur instances; the next line ties it to its
                // parent class reference.
                FInstanceTypeHandle = typeof(TmrTableur).TypeHandle;
                FClassParent = mrComponent.TmrComponent.bun.fwh;
            }
        }
    }

    /// <summary>A rectangle of cells of a sheet, with the format it is given.</summary>
    [TUnitName("mrFormatCellule")]
    public partial class TmrRange
    {
        public TmrRange() { }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TmrRangeFactory : DelphiClassRef
        {
            public TmrRangeFactory()
            {
                // This reference creates plain TmrRange instances; the range a format actually
                // gets comes from whatever reference mrClassRangeEC returns.
                FInstanceTypeHandle = typeof(TmrRange).TypeHandle;
            }
        }
    }

    /// <summary>A list of ranges.</summary>
    [TUnitName("mrFormatCellule")]
    public partial class TmrRangeList : TList
    {
        /// <summary>
        /// Hides TList's untyped indexer with a read-only typed one. The cast raises
        /// InvalidCastException when an entry is not a TmrRange, and a null entry stays null.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new TmrRange this[int Index] { get { return (TmrRange)base[Index]; } }

        /// <summary>
        /// Releases every non-null range and then empties the list, which stays usable. Clear comes
        /// after the loop so Count stays fixed while the list is walked.
        /// </summary>
        public void Liberer()
        {
            for (int i = 0; i < Count; i++)
                if (this[i] != null) this[i].Liberer();
            Clear();
        }
    }

    /// <summary>A sheet of a spreadsheet.</summary>
    [TUnitName("mrFormatCellule")]
    public partial class TmrFeuille
    {
        protected internal string FNom;

        public TmrFeuille(string aNom)
        {
            // A null name is stored as an empty text, so Nom never returns null.
            FNom = aNom ?? "";
        }

        public string Nom { get { return FNom; } }

        public void Liberer()
        {
        }
    }

    /// <summary>The format of a kind of cell of a report: its mask and the range it is applied to.</summary>
    [TUnitName("mrFormatCellule")]
    public partial class TmrFormatCellule
    {
        protected internal mrMasque.TmrMasque FmrMasque;
        protected internal TmrRange FmrRange;
        protected internal Borland.Vcl.TFont FPolice;
        protected internal mrConstante.TAlignementHorzType FAlignementHorizontal;
        protected internal mrConstante.TAlignementVertType FAlignementVertical;
        protected internal mrConstante.TOrientationType FOrientation;
        protected internal int FDegreOrientation;
        protected internal TColor FCouleurFond;
        protected internal TColor FCouleurBordure;
        protected internal bool FIsActif;
        protected internal bool FIsBordureActive;
        protected internal mrConstante.TEpaisseurBordureType FBordureHaut, FBordureBas, FBordureGauche, FBordureDroite, FBordureInterneHorizontal, FBordureInterneVertical;

        /// <summary>
        /// Starts active, white-filled with black borders and a font of its own. Every other field
        /// keeps its default: alignments, orientation and border thicknesses at their zero value,
        /// borders inactive, no mask.
        /// </summary>
        public TmrFormatCellule()
        {
            FPolice = new Borland.Vcl.TFont();
            // The cast raises if the reference from mrClassRangeEC builds anything other than a
            // TmrRange.
            FmrRange = (TmrRange)mrFormatCellule.Units.mrFormatCellule.mrClassRangeEC().CreateInstance();
            FCouleurFond = TColor.clWhite;
            FCouleurBordure = TColor.clBlack;
            FIsActif = true;
        }

        public mrMasque.TmrMasque mrMasque { get { return FmrMasque; } set { FmrMasque = value; } }
        /// <summary>The range of the sheet the format is applied to.</summary>
        public TmrRange mrRange { get { return FmrRange; } set { FmrRange = value; } }
        public Borland.Vcl.TFont Police { get { return FPolice; } }
        public mrConstante.TAlignementHorzType AlignementHorizontal { get { return FAlignementHorizontal; } set { FAlignementHorizontal = value; } }
        public mrConstante.TAlignementVertType AlignementVertical { get { return FAlignementVertical; } set { FAlignementVertical = value; } }
        public mrConstante.TOrientationType Orientation { get { return FOrientation; } set { FOrientation = value; } }
        public int DegreOrientation { get { return FDegreOrientation; } set { FDegreOrientation = value; } }
        public TColor CouleurFond { get { return FCouleurFond; } set { FCouleurFond = value; } }
        public TColor CouleurBordure { get { return FCouleurBordure; } set { FCouleurBordure = value; } }
        public bool IsActif { get { return FIsActif; } set { FIsActif = value; } }
        public bool IsBordureActive { get { return FIsBordureActive; } set { FIsBordureActive = value; } }
        public mrConstante.TEpaisseurBordureType BordureHaut { get { return FBordureHaut; } set { FBordureHaut = value; } }
        public mrConstante.TEpaisseurBordureType BordureBas { get { return FBordureBas; } set { FBordureBas = value; } }
        public mrConstante.TEpaisseurBordureType BordureGauche { get { return FBordureGauche; } set { FBordureGauche = value; } }
        public mrConstante.TEpaisseurBordureType BordureDroite { get { return FBordureDroite; } set { FBordureDroite = value; } }
        public mrConstante.TEpaisseurBordureType BordureInterneHorizontal { get { return FBordureInterneHorizontal; } set { FBordureInterneHorizontal = value; } }
        public mrConstante.TEpaisseurBordureType BordureInterneVertical { get { return FBordureInterneVertical; } set { FBordureInterneVertical = value; } }

        /// <summary>A copy of the format (its range is a new one).</summary>
        public TmrFormatCellule Clone()
        {
            // MemberwiseClone copies every field, references included, so the font, range and mask
            // would be shared. The lines after replace each of them with an object the copy owns,
            // while the enums, colours and flags are plain copies.
            TmrFormatCellule Result = (TmrFormatCellule)MemberwiseClone();
            Result.FPolice = new Borland.Vcl.TFont();
            // Assign copies the settings into the new font, so later changes to either font leave
            // the other alone.
            Result.FPolice.Assign(FPolice);
            Result.FmrRange = (TmrRange)mrFormatCellule.Units.mrFormatCellule.mrClassRangeEC().CreateInstance();
            Result.FmrMasque = FmrMasque == null ? null : FmrMasque.Clone();
            return Result;
        }

        /// <summary>
        /// Reads the format from a report's comment: "IsActif,CouleurFond,AlignementHorizontal,
        /// AlignementVertical,MasqueNatif" (the missing items keep their value).
        /// </summary>
        public void ChargerViaCommentaire(TmrTableur aTableur, string aCommentaire)
        {
            // CommaText splits the comment into items, and a quoted item may hold a comma; a null
            // comment gives no items and leaves the format unchanged. For "0,255,1" the format
            // becomes inactive, takes the background colour value 255 and the horizontal alignment
            // of ordinal 1, and keeps its vertical alignment and mask.
            TStringList Liste = new TStringList();
            Liste.CommaText = aCommentaire ?? "";
            // Each item is parsed with the current value as its default, so an item that does not
            // convert, such as "abc" for a colour, keeps the old value instead of raising.
            if (Liste.Count > 0) FIsActif = Borland.Vcl.Units.SysUtils.StrToBoolDef(Liste.get_Strings(0), FIsActif);
            if (Liste.Count > 1) FCouleurFond = (TColor)Borland.Vcl.Units.SysUtils.StrToIntDef(Liste.get_Strings(1), (int)FCouleurFond);
            if (Liste.Count > 2) FAlignementHorizontal = (mrConstante.TAlignementHorzType)Borland.Vcl.Units.SysUtils.StrToIntDef(Liste.get_Strings(2), (int)FAlignementHorizontal);
            if (Liste.Count > 3) FAlignementVertical = (mrConstante.TAlignementVertType)Borland.Vcl.Units.SysUtils.StrToIntDef(Liste.get_Strings(3), (int)FAlignementVertical);
            // The fifth item is looked up only when the global mask list exists; the lookup's
            // result then replaces the current mask.
            if (Liste.Count > 4 && global::mrMasque.Units.mrMasque.mrMasqueList != null)
                FmrMasque = global::mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(Liste.get_Strings(4));
            Liste.Free();
        }

        /// <summary>
        /// Drops the references to the range and the mask without releasing them; the font and the
        /// other settings stay as they are.
        /// </summary>
        public void Liberer()
        {
            FmrRange = null;
            FmrMasque = null;
        }
    }

    /// <summary>An alert (or symbol) of an indicator: an operator, one or two values, whether it is active.</summary>
    [TUnitName("mrFormatCellule")]
    public partial class TmrAlerte
    {
        protected internal Component FmrChamp;
        protected internal bool FIsSymbole;
        protected internal mrConstante.TOperateurAlerte FOperateur;
        protected internal string FValeur1;
        protected internal string FValeur2;
        protected internal string FValeurNum1;
        protected internal string FValeurNum2;
        protected internal bool FIsActif;
        protected internal bool FIsAfficher;
        protected internal TmrFormatCellule FFormat;
        protected internal string FOOoStyleName;

        /// <summary>
        /// Every text starts empty, so no text property returns null. The alert starts shown and
        /// inactive, with a format of its own that Clone and Liberer manage.
        /// </summary>
        public TmrAlerte(Component aChamp, bool aIsSymbole)
        {
            FmrChamp = aChamp;
            FIsSymbole = aIsSymbole;
            FValeur1 = "";
            FValeur2 = "";
            FValeurNum1 = "";
            FValeurNum2 = "";
            FIsAfficher = true;
            FFormat = new TmrFormatCellule();
            FOOoStyleName = "";
        }

        public mrConstante.TOperateurAlerte Operateur { get { return FOperateur; } set { FOperateur = value; } }
        /// <summary>The bounds as the user wrote them (formulas allowed).</summary>
        public string Valeur1 { get { return FValeur1; } set { FValeur1 = value ?? ""; } }
        public string Valeur2 { get { return FValeur2; } set { FValeur2 = value ?? ""; } }
        /// <summary>The bounds as compared with the cells' values.</summary>
        public string ValeurNum1 { get { return FValeurNum1; } set { FValeurNum1 = value ?? ""; } }
        public string ValeurNum2 { get { return FValeurNum2; } set { FValeurNum2 = value ?? ""; } }
        public bool IsActif { get { return FIsActif; } set { FIsActif = value; } }
        public bool IsAfficher { get { return FIsAfficher; } set { FIsAfficher = value; } }
        /// <summary>The format of the cells the alert holds for.</summary>
        public TmrFormatCellule Format { get { return FFormat; } set { FFormat = value; } }
        public string OOoStyleName { get { return FOOoStyleName; } set { FOOoStyleName = value ?? ""; } }

        /// <summary>A copy of the alert for the field aChamp.</summary>
        public TmrAlerte Clone(Component aChamp)
        {
            // MemberwiseClone shares the format reference, so the copy is pointed at aChamp and
            // given a cloned format. The texts can stay shared because strings are immutable.
            TmrAlerte Result = (TmrAlerte)MemberwiseClone();
            Result.FmrChamp = aChamp;
            Result.FFormat = FFormat.Clone();
            return Result;
        }

        public void Liberer()
        {
            // The null check makes a second call do nothing; the format's Liberer only drops its
            // range and mask.
            if (FFormat != null) { FFormat.Liberer(); FFormat = null; }
        }
    }
}
