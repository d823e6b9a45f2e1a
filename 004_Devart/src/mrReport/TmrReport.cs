/*
 * Applies one fixed style scheme to a report's cell formats. For each cell disposition from
 * rnpLigneValeur up to, but not including, rnpSparklineLigne, it takes the format stored at that
 * disposition's index and sets its alignment, font, fill, border and edit mask. Some settings are
 * written the same way for every disposition. The others are chosen by separate switches, and a
 * disposition missing from a switch keeps whatever value that attribute already had. Edit masks
 * are looked up by their native mask constant in the shared mrMasqueList.
 */
using TColor = Borland.Vcl.TColor;
using TFontStyles = Borland.Vcl.TFontStyles;
using TmrFormatCellule = mrFormatCellule.TmrFormatCellule;
using TDispositionCelluleType = mrFormatCellule.TDispositionCelluleType;
using TAlignementHorzType = mrConstante.TAlignementHorzType;
using TAlignementVertType = mrConstante.TAlignementVertType;
using TOrientationType = mrConstante.TOrientationType;
using TEpaisseurBordureType = mrConstante.TEpaisseurBordureType;

namespace mrReport
{
    /* ------- TmrReport Declaration ------- */

    public partial class TmrReport : mrModele.TmrOwnerFormule
    {
        /// <summary>
        /// Named colour constants used by several switches below, so the same value is applied
        /// wherever a switch names clWhite or clWindow.
        /// </summary>
        private const TColor clWhite = (TColor)16777215;
        private const TColor clWindow = unchecked((TColor)(-16777211));

        /// <summary>
        /// Font style values cast from raw integers. StyleNormal and StyleGras are the only two
        /// styles this method assigns.
        /// </summary>
        private const TFontStyles StyleNormal = (TFontStyles)0;
        private const TFontStyles StyleGras = (TFontStyles)1;

        /// <summary>
        /// The argument's length must exceed the highest disposition value visited, because each
        /// disposition is used directly as an array index. A shorter array raises
        /// IndexOutOfRangeException partway through, leaving the earlier entries already modified.
        /// Nothing is returned.
        /// </summary>
        internal void InitialiserFormatMyReportViolet(TmrFormatCellule[] aFormatArray)
        {
            TmrFormatCellule format;
            TDispositionCelluleType disposition;

            // Array.Clone makes a new array holding the same element values as the argument. From
            // here on, every read goes through that new array rather than the caller's.
            aFormatArray = (TmrFormatCellule[])aFormatArray.Clone();

            // The walk starts at rnpLigneValeur. Each later disposition, up to the stop value, is
            // reached by the increment at the bottom of the loop.
            disposition = TDispositionCelluleType.rnpLigneValeur;

            // A do-while runs its body before testing, so rnpLigneValeur is always processed, even
            // before the stop value is compared.
            do
            {
                // The enum value is cast straight to int to pick the array slot, so the enum's
                // numeric order defines which slot belongs to which disposition.
                format = aFormatArray[(int)disposition];
                // Every visited format is marked active, whatever its disposition.
                format.IsActif = true;

                // Les atributs d alignement
                switch (disposition)
                {
                    // Label, row and value positions are left-aligned. Column totals and the
                    // listing label are centred. Every indicator value or total is right-aligned.
                    // Listing rows and rnpCellule get ahStandard.
                    case TDispositionCelluleType.rnpLigneValeur:
                    case TDispositionCelluleType.rnpLigneSsTotal:
                    case TDispositionCelluleType.rnpLigneTotal:
                    case TDispositionCelluleType.rnpLigneLibelle:
                    case TDispositionCelluleType.rnpColonneValeur:
                    case TDispositionCelluleType.rnpColonneLibelle:
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        format.AlignementHorizontal = TAlignementHorzType.ahGauche;
                        break;
                    case TDispositionCelluleType.rnpColonneSsTotal:
                    case TDispositionCelluleType.rnpColonneTotal:
                    case TDispositionCelluleType.rnpLibelleListing:
                        format.AlignementHorizontal = TAlignementHorzType.ahCentre;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        format.AlignementHorizontal = TAlignementHorzType.ahDroite;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                    case TDispositionCelluleType.rnpLigne2Listing:
                    case TDispositionCelluleType.rnpCellule:
                        format.AlignementHorizontal = TAlignementHorzType.ahStandard;
                        break;
                }
                // Vertical centring, horizontal orientation and a zero orientation angle are
                // applied to every visited disposition, outside any switch.
                format.AlignementVertical = TAlignementVertType.avCentre;
                format.Orientation = TOrientationType.oHorizontale;
                format.DegreOrientation = 0;

                // Les attributs de police
                format.Police.Name = "Arial";
                // The font name and size are set unconditionally, but colour and style are
                // switched. rnpCellule appears in neither switch, so it keeps its previous font
                // colour and style.
                switch (disposition)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                    case TDispositionCelluleType.rnpLigneLibelle:
                    case TDispositionCelluleType.rnpColonneLibelle:
                    case TDispositionCelluleType.rnpIndicValeur:
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        // Dispositions in this group share one text colour value with each other.
                        format.Police.Color = (TColor)7826015;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                    case TDispositionCelluleType.rnpLigneTotal:
                    case TDispositionCelluleType.rnpColonneValeur:
                    case TDispositionCelluleType.rnpColonneSsTotal:
                    case TDispositionCelluleType.rnpColonneTotal:
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                    case TDispositionCelluleType.rnpLibelleListing:
                        // Text drawn in clWhite: the matching fill switch below gives most of
                        // these dispositions a non-white background.
                        format.Police.Color = clWhite;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                    case TDispositionCelluleType.rnpLigne2Listing:
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        // The listing rows and both break-filter dispositions share this text
                        // colour.
                        format.Police.Color = (TColor)10852761;
                        break;
                }

                // Every visited disposition gets size 8, set before the style switch so only the
                // style varies.
                format.Police.Size = 8;
                // Sub-totals, totals, column values, the listing label and the break-filter label
                // are bold through StyleGras. Labels, plain indicator values, listing rows and the
                // break-filter value are StyleNormal.
                switch (disposition)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                    case TDispositionCelluleType.rnpLigneSsTotal:
                    case TDispositionCelluleType.rnpLigneTotal:
                    case TDispositionCelluleType.rnpColonneValeur:
                    case TDispositionCelluleType.rnpColonneSsTotal:
                    case TDispositionCelluleType.rnpColonneTotal:
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                    case TDispositionCelluleType.rnpLibelleListing:
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                        format.Police.Style = StyleGras;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                    case TDispositionCelluleType.rnpColonneLibelle:
                    case TDispositionCelluleType.rnpIndicValeur:
                    case TDispositionCelluleType.rnpLigne1Listing:
                    case TDispositionCelluleType.rnpLigne2Listing:
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        format.Police.Style = StyleNormal;
                        break;
                }

                // Les propiétés des cellules en tant que tel
                switch (disposition)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                        // Background fill groups: the same numeric colour is shared by every
                        // disposition listed in a group. rnpColonneLibelle, rnpLigneLibelle and
                        // both break-filter entries get clWindow, and rnpCellule is not listed, so
                        // its fill is unchanged.
                        format.CouleurFond = (TColor)14935013;
                        break;
                    case TDispositionCelluleType.rnpLigneSsTotal:
                    case TDispositionCelluleType.rnpColonneValeur:
                    case TDispositionCelluleType.rnpColonneSsTotal:
                    case TDispositionCelluleType.rnpColonneTotal:
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                        format.CouleurFond = (TColor)11701504;
                        break;
                    case TDispositionCelluleType.rnpLigneTotal:
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                        format.CouleurFond = (TColor)9071872;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                    case TDispositionCelluleType.rnpColonneLibelle:
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        // These four dispositions get clWindow instead of a fixed colour value.
                        format.CouleurFond = clWindow;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                    case TDispositionCelluleType.rnpLigne2Listing:
                        format.CouleurFond = clWhite;
                        break;
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                        // Row sub-totals and row totals for indicators share this fill. Column
                        // totals and crossed totals fall in the earlier groups instead.
                        format.CouleurFond = (TColor)14266907;
                        break;
                    case TDispositionCelluleType.rnpLibelleListing:
                        format.CouleurFond = (TColor)11767040;
                        break;
                    case TDispositionCelluleType.rnpLigne1Listing:
                        format.CouleurFond = (TColor)15985643;
                        break;
                }

                // Border colour: most value and total dispositions get clWhite. The labels, the
                // second listing row and the break filters share one value. rnpIndicValeur alone
                // gets its own value, and rnpCellule is not listed.
                switch (disposition)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                    case TDispositionCelluleType.rnpLigneSsTotal:
                    case TDispositionCelluleType.rnpLigneTotal:
                    case TDispositionCelluleType.rnpColonneValeur:
                    case TDispositionCelluleType.rnpColonneSsTotal:
                    case TDispositionCelluleType.rnpColonneTotal:
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                    case TDispositionCelluleType.rnpLibelleListing:
                    case TDispositionCelluleType.rnpLigne1Listing:
                        // The border colour is set here even for dispositions whose borders the
                        // last switch turns off. The colour is just stored alongside
                        // IsBordureActive.
                        format.CouleurBordure = clWhite;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                    case TDispositionCelluleType.rnpColonneLibelle:
                    case TDispositionCelluleType.rnpLigne2Listing:
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        format.CouleurBordure = (TColor)8014176;
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                        format.CouleurBordure = (TColor)12829635;
                        break;
                }

                // Le masque d édition de la cellule
                switch (disposition)
                {
                    // Three mask families: standard, text and decimal numeric. Each is found with
                    // GetByMasqueNatif by its constant. Every disposition in the loop's range that
                    // is named elsewhere in this method also appears in this switch.
                    case TDispositionCelluleType.rnpLigneValeur:
                    case TDispositionCelluleType.rnpLigneSsTotal:
                    case TDispositionCelluleType.rnpLigneTotal:
                    case TDispositionCelluleType.rnpColonneValeur:
                    case TDispositionCelluleType.rnpColonneSsTotal:
                    case TDispositionCelluleType.rnpColonneTotal:
                    case TDispositionCelluleType.rnpLibelleListing:
                    case TDispositionCelluleType.rnpLigne1Listing:
                    case TDispositionCelluleType.rnpLigne2Listing:
                        // The format receives the result of Clone() on the looked-up standard
                        // mask, not the looked-up entry itself.
                        format.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueStandard).Clone();
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                    case TDispositionCelluleType.rnpColonneLibelle:
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        // Label and break-filter dispositions receive the text mask's Clone()
                        // result.
                        format.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueTexte).Clone();
                        break;
                    case TDispositionCelluleType.rnpIndicValeur:
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                    case TDispositionCelluleType.rnpCellule:
                        // Every indicator disposition and rnpCellule receive the decimal numeric
                        // mask's Clone() result.
                        format.mrMasque = mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal).Clone();
                        break;
                }

                // Attribut des bordures de la cellule BorderStyle
                TEpaisseurBordureType? epaisseur = null;
                // The thickness is held in a nullable value, so a disposition not named in either
                // group leaves all six border properties as they were instead of being forced to
                // one value.
                switch (disposition)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                    case TDispositionCelluleType.rnpLigneSsTotal:
                    case TDispositionCelluleType.rnpLigneTotal:
                    case TDispositionCelluleType.rnpColonneValeur:
                    case TDispositionCelluleType.rnpColonneSsTotal:
                    case TDispositionCelluleType.rnpColonneTotal:
                    case TDispositionCelluleType.rnpIndicValeur:
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                    case TDispositionCelluleType.rnpLibelleListing:
                    case TDispositionCelluleType.rnpLigne1Listing:
                    case TDispositionCelluleType.rnpLigne2Listing:
                        // Value, total, indicator and listing dispositions get epbFine on every
                        // side.
                        epaisseur = TEpaisseurBordureType.epbFine;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                    case TDispositionCelluleType.rnpColonneLibelle:
                    case TDispositionCelluleType.rnpCellule:
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        // Label, rnpCellule and break-filter dispositions get epbAucune on every
                        // side.
                        epaisseur = TEpaisseurBordureType.epbAucune;
                        break;
                }
                // The thickness is written only when a case matched. For example, rnpIndicValeur
                // matches the epbFine group, so all six properties become epbFine, while a
                // disposition absent from both groups skips this block.
                if (epaisseur.HasValue)
                {
                    // One thickness goes to all four outer edges and both inner separators, so no
                    // side can differ after this method.
                    format.BordureHaut              = epaisseur.Value;
                    format.BordureInterneHorizontal = epaisseur.Value;
                    format.BordureBas               = epaisseur.Value;
                    format.BordureGauche            = epaisseur.Value;
                    format.BordureInterneVertical   = epaisseur.Value;
                    format.BordureDroite            = epaisseur.Value;
                }

                // Border activation is decided separately from thickness. rnpLigne2Listing gets
                // epbFine above but is switched off here, while rnpLigne1Listing keeps its borders
                // on.
                switch (disposition)
                {
                    case TDispositionCelluleType.rnpLigneValeur:
                    case TDispositionCelluleType.rnpLigneSsTotal:
                    case TDispositionCelluleType.rnpLigneTotal:
                    case TDispositionCelluleType.rnpColonneValeur:
                    case TDispositionCelluleType.rnpColonneSsTotal:
                    case TDispositionCelluleType.rnpColonneTotal:
                    case TDispositionCelluleType.rnpIndicValeur:
                    case TDispositionCelluleType.rnpIndicSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicSsTotalCroise:
                    case TDispositionCelluleType.rnpIndicTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
                    case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
                    case TDispositionCelluleType.rnpIndicTotalCroise:
                    case TDispositionCelluleType.rnpLibelleListing:
                    case TDispositionCelluleType.rnpLigne1Listing:
                        // Every disposition that is switched on here also received epbFine in the
                        // thickness switch.
                        format.IsBordureActive = true;
                        break;
                    case TDispositionCelluleType.rnpLigneLibelle:
                    case TDispositionCelluleType.rnpColonneLibelle:
                    case TDispositionCelluleType.rnpLigne2Listing:
                    case TDispositionCelluleType.rnpCellule:
                    case TDispositionCelluleType.rnpLibelleFiltreRupture:
                    case TDispositionCelluleType.rnpValeurFiltreRupture:
                        // Every disposition that is switched off here also received epbAucune,
                        // except rnpLigne2Listing, which keeps epbFine with borders inactive.
                        format.IsBordureActive = false;
                        break;
                }

                // Casting to byte and adding one gives an int, which is narrowed back to byte
                // before being cast to the enum, so the loop steps through consecutive underlying
                // values. For example, underlying value 3 becomes 4. The loop ends as soon as the
                // result equals rnpSparklineLigne, which itself is never formatted.
                disposition = (TDispositionCelluleType)(byte)((byte)disposition + 1);

            } while (disposition != TDispositionCelluleType.rnpSparklineLigne);
        }
    }
}
