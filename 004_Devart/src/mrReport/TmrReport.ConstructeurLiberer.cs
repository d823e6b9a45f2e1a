/*
 * Builds, frees and resets a TmrReport, the report object whose settings start from the default
 * constants in mrConstante. The constructor creates the root WHERE and HAVING filter groups, the
 * field lists, the row and column fixer nodes, one cell format per disposition value and several
 * string lists, then sets the remaining options. Liberer releases those members and calls the base
 * Liberer last. Supprimer removes the report's traces from its final report's virtual links and
 * deletes the field lists, nulling them so a later Liberer skips them. Vider empties the content
 * but keeps the list objects, so the same report can be filled again.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
namespace mrReport
{
    /// <summary>
    /// UnitName
    ///  mrReport 
    /// </summary>
    public partial class TmrReport : mrModele.TmrOwnerFormule
    {
        /// <summary>
        /// Passes owner, list and name to the base constructor, then gives every member shown here
        /// its starting value; the field lists and format slots created here are the objects that
        /// Liberer, Supprimer and Vider later work on.
        /// </summary>
        public TmrReport(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) :base(aOwner, aList, aNom)
        {
          // Seven flags each for row and column totals, and 25 format slots indexed by the integer
          // value of TDispositionCelluleType, so every disposition value the loop further down
          // visits must be below 25.
          FTotalLigneArray = new bool[7] ;
          FTotalColonneArray = new bool[7] ;
          FmrFormatReportArray = new mrFormatCellule.TmrFormatCellule[25] ;
          FEtatType = mrConstante.TReportType.etTableau;
          FIsVider = false;
          // Any existing WHERE filter is released before a new root group is assigned through the
          // mrFiltreWhere property; the HAVING filter below follows the same release-then-replace
          // pattern.
          if (FmrFiltreWhere != null) FmrFiltreWhere.Liberer();
          mrFormatCellule.TDispositionCelluleType dispositionCellule;
          
          // The root group gets this report as first argument, null as second and the name
          // "Racine"; Vider later empties this same group instead of creating a new one.
          mrFiltreWhere = new mrFiltreReport.TmrFiltreReportGroupe( this, null, "Racine");
          if (FmrFiltreHaving != null) FmrFiltreHaving.Liberer();
          
          mrFiltreHaving = new mrFiltreReport.TmrFiltreReportGroupe( this, null, "Racine");
          // The handler is stored in a unit-level member, not on this instance, so each report
          // constructed replaces the handler set by the previous one.
          mrReport.Units.mrReport.mrReport_OnExecuter = QuandExecuter;
          FIsHorodate = mrConstante.Units.mrConstante.cDefautIsHorodate;
          FIsHorodateMax = mrConstante.Units.mrConstante.cDefautIsHorodateMax;
          FIsAutoFit = mrConstante.Units.mrConstante.cDefautIsAutoFit;
          FIsAutoFitLigne = mrConstante.Units.mrConstante.cDefautIsAutoFitLigne;
          FIsListeAvecMacro = mrConstante.Units.mrConstante.cDefautIsListeAvecMacro;
          FIsForcerCalcul = mrConstante.Units.mrConstante.cDefautIsForcerCalcul;
          FNombreLignePourComboBox = mrConstante.Units.mrConstante.cDefautNombreLignePourCombobox;
          FFormatage = mrConstante.Units.mrConstante.cDefautFormatage;
          FIsAffecterMasque = mrConstante.Units.mrConstante.cDefautIsAffecterMasque;
          FIsMajValeurAuto = mrConstante.Units.mrConstante.cDefautIsMajValeurAuto;
          FNbreLigneMaxFormatZebre = mrConstante.Units.mrConstante.cDefautNbreLigneMaxFormatZebre;
          FIsAfficheLibelleLigne = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleLigne;
          FIsAfficheLibelleColonne = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleColonne;
          FIsAfficheLibelleIndicateur = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleIndicateur;
          FAlignementIndicateurTableau = mrConstante.Units.mrConstante.cDefautAlignementIndicateurTableau;
          FIsPositionIndicateurAmont__ = mrConstante.Units.mrConstante.cDefautIsPositionIndicateurAmont;
          FIsFusion = mrConstante.Units.mrConstante.cDefautIsFusion;
          FPositionTotalLigne = mrConstante.Units.mrConstante.cDefautPositionTotalLigne;
          FPositionTotalColonne = mrConstante.Units.mrConstante.cDefautPositionTotalColonne;
          FHasZoneReport = mrConstante.Units.mrConstante.cDefautHasZoneReport;
          FIsAfficheLibelleListing = mrConstante.Units.mrConstante.cDefautIsAfficheLibelleListing;
          FIsDistinct = mrConstante.Units.mrConstante.cDefautListingIsDistinct;
          FIsFiltreAuto = mrConstante.Units.mrConstante.cDefautIsFiltreAuto;
          FIsFormatZebre = mrConstante.Units.mrConstante.cDefautIsFormatZebre;
          FIsCreerZoneListing = mrConstante.Units.mrConstante.cDefautIsCreerZoneListing;
          FNomZoneListing = "";
          FIsAllAAfficher = mrConstante.Units.mrConstante.cDefautIsAllAAfficher;
          FIsAjoutSupprLigne = mrConstante.Units.mrConstante.cDefautIsAjoutSupprLigne;
          FIsAjoutSupprColonne = mrConstante.Units.mrConstante.cDefautIsAjoutSupprColonne;
          FIsConditionZoneChampVisible = mrConstante.Units.mrConstante.cDefautIsConditionZoneChampVisible;
          FAlignementIndicateurCellule = mrConstante.Units.mrConstante.cDefautAlignementIndicateurCellule;
          FNomGraphe = "";
          FIsExecuterAvecGraphe = mrConstante.Units.mrConstante.cDefautIsExecuterAvecGraphe;
          FTitreGraphe = mrConstante.Units.mrConstante.cDefautTitreGraphe;
          FAbscisseGraphe = mrConstante.Units.mrConstante.cDefautAbscisseGraphe;
          FIsGrapheSansSsTotaux = mrConstante.Units.mrConstante.cDefautIsGrapheSansSsTotaux;
          FHauteurGraphe = mrConstante.Units.mrConstante.cDefautHauteurGrapheCommun;
          FLargeurGraphe = mrConstante.Units.mrConstante.cDefautLargeurGrapheCommun;
          // The default chart type depends on the spreadsheet type reported by QuelTableur: tWeb
          // takes the web default, any other value takes the general default.
          if (( object.Equals(mrFormatCellule.Units.mrFormatCellule.QuelTableur(), mrConstante.TTableurType.tWeb) ))
          {
            FTypeGraphique = mrConstante.Units.mrConstante.cDefautTypeGraphiqueWeb;
          }

          else
          {
            FTypeGraphique = mrConstante.Units.mrConstante.cDefautTypeGraphique;
          }

          FSousTypeGraphique = mrConstante.Units.mrConstante.cDefautSousTypeGraphique;
          FIsGraphique3D = mrConstante.Units.mrConstante.cDefautIsGraphique3D;
          FIsLegende = mrConstante.Units.mrConstante.cDefautIsLegende;
          // Row and column fixer nodes are built with this report, a localized label from the
          // resource strings and 0; Vider resets them and Liberer releases them.
          FmrFixerLigne = new mrMoteurDimension.TmrNoeudFixerV4( this, mrResourceString.Units.mrResourceString.rs_Ligne, 0);
          FmrFixerColonne = new mrMoteurDimension.TmrNoeudFixerV4( this, mrResourceString.Units.mrResourceString.rs_Colonne, 0);
          FNomZoneListingList = new TStringList();
          FmrChampBIList = new mrChampBI.TmrChampBIList();
          FmrChampLigneList = new mrChampReport.TmrChampReportList();
          FmrChampColonneList = new mrChampReport.TmrChampReportList();
          FmrChampIndicateurList = new mrChampReport.TmrChampReportList();
          FmrChampListingList = new mrChampReport.TmrChampReportList();
          FmrChampCelluleList = new mrChampReport.TmrChampReportList();
          FmrChampConditionList = new mrChampReport.TmrChampReportList();
          FmrChampSeuilCouleurList = new mrChampReport.TmrChampReportList();
          FmrChampRuptureList = new mrChampReport.TmrChampReportList();
          FmrChampRuptureTrieeList = new mrChampReport.TmrChampReportList();
          FIsComboDansRequete = true;
          FDispositionFiltreRupture = mrConstante.Units.mrConstante.cDefautDispositionFiltreRupture;
          FIsLangueUtilisateur = mrConstante.Units.mrConstante.cDefautIsLangueUtilisateur;
          FmrLangue = null;
          // The title list starts with one entry labelled by rs_Aucune with empty text, so it is
          // never empty after construction.
          FmrTitreList = new mrTitre.TmrTitreList();
          ((mrTitre.TmrTitreList) FmrTitreList).AddTitre( this, mrResourceString.Units.mrResourceString.rs_Aucune, "");
          FIsMaitre = mrConstante.Units.mrConstante.cDefautIsMaitre;
          FNomFeuilleDetailList = new TStringList();
          FIsDetail = mrConstante.Units.mrConstante.cDefautIsDetail;
          FmrVisuelTable = null;
          FIsMultiReport = mrConstante.Units.mrConstante.cDefautIsMultiReport;
          FmrSousReportList = new mrReport.TmrReportList();
          FmrLienVirtuelList = new mrJointure.TmrLienVirtuelList();
          FIsSousReport = mrConstante.Units.mrConstante.cDefautIsSousReport;
          FmrReportFinal = null;
          FIsMultiReportFusionnerDetail = mrConstante.Units.mrConstante.cDefautIsMultiReportFusionnerDetail;
          FIsNouveauLienSimple = mrConstante.Units.mrConstante.cDefautIsNouveauLienSimple;
          // Fills the format slots from rnpLigneValeur through rnpSparklineColonne inclusive; the
          // do-while runs its body before testing, so at least the first slot is always created.
          dispositionCellule = mrFormatCellule.TDispositionCelluleType.rnpLigneValeur;
          do
          {
            FmrFormatReportArray[(int)dispositionCellule]  = new mrFormatCellule.TmrFormatCellule();
            // The step goes through a byte cast because enum values have no increment of their own
            // here; the slot index is the enum's integer value.
            dispositionCellule = (mrFormatCellule.TDispositionCelluleType)(byte)( dispositionCellule + 1 );
          }

          while (dispositionCellule <= mrFormatCellule.TDispositionCelluleType.rnpSparklineColonne);
          FHasTCD = mrConstante.Units.mrConstante.cDefautHasTCD;
          FIsTCDACote = mrConstante.Units.mrConstante.cDefautIsTCDAcote;
          FHasZoneNomChamp = mrConstante.Units.mrConstante.cDefautHasZoneNomChamp;
          FNomTCD = "";
          FNomSlicerList = new TStringList();
          FSparklinePositionColonne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
          FSparklinePositionLigne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
          FSparklineProprieteLigne = new TmrSparkline();
          FSparklineProprieteColonne = new TmrSparkline();
          FValeurSelectionned = new TStringList();
          FDistanceLargeurRupture = mrConstante.Units.mrConstante.cDefautDistanceLargeurRupture;
          FDistanceHauteurRupture = mrConstante.Units.mrConstante.cDefautDistanceHauteurRupture;
          FAlignementHorizontal = mrConstante.Units.mrConstante.cDefautAlignementHorizontal;
          FAlignementVertical = mrConstante.Units.mrConstante.cDefautAlignementVertical;
          FErreurChargement = "";
          FHauteurListe = mrConstante.Units.mrConstante.cDefautHauteurListe;
          FLargeurListe = mrConstante.Units.mrConstante.cDefautLargeurListe;
          FTypageCondition = mrConstante.Units.mrConstante.cDefautTypageCondition;
          FIsAfficherBoutonMAJ = mrConstante.Units.mrConstante.cDefautIsAfficherBoutonMAJ;
          FIsAfficherBoutonExport = mrConstante.Units.mrConstante.cDefautIsAfficherBoutonExport;
          FIsModeAvance = mrConstante.Units.mrConstante.cDefautIsModeAvance;
          FMargin = mrConstante.Units.mrConstante.cDefautReportMargin;
          FPaddingCase = mrConstante.Units.mrConstante.cDefautPaddingCase;
          FStyleCSS = "";
          FStyleCelluleCSS = "";
          FIsMasquerBordureReport = mrConstante.Units.mrConstante.cDefautIsMasquerBordureReport;
          FIsAnimerGraphique = mrConstante.Units.mrConstante.cDefautIsAnimerGraphique;
          FIsAfficherBordureGraphiqueExt = mrConstante.Units.mrConstante.cDefautIsAfficherBordureGraphiqueExt;
          FIsAfficherBordureGraphiqueInt = mrConstante.Units.mrConstante.cDefautIsAfficherBordureGraphiqueInt;
          FIsAfficherBordureGraphiqueSeries = mrConstante.Units.mrConstante.cDefautIsAfficherBordureGraphiqueSeries;
          FIsAfficherMarqueurCourbe = mrConstante.Units.mrConstante.cDefautIsAfficherMarqueurCourbe;
          FCouleurBordureSerie = mrConstante.Units.mrConstante.cDefautCouleurBordureSerie;
          FCouleurFondGraphique = mrConstante.Units.mrConstante.cDefautCouleurFondGraphique;
          FIsAfficherValeurGraphique = mrConstante.Units.mrConstante.cDefautIsAfficherValeurGraphique;
          FIsAfficherValeursCamembertPourcentage = mrConstante.Units.mrConstante.cDefautIsAfficherValeursCamembertPourcentage;
          FIsAfficherLibellesCamembert =mrConstante.Units.mrConstante.cDefautIsAfficherLibellesCamembert;
          FIsAfficherPourcentInfobulle = mrConstante.Units.mrConstante.cDefautIsAfficherPourcentInfobulle;
          FPositionLegende = mrConstante.Units.mrConstante.cDefautPositionLegende;
          FIsAfficherLibelleLegende = mrConstante.Units.mrConstante.cDefautIsAfficherLibelleLegende;
          FIsAfficherLibelleAbscisse = mrConstante.Units.mrConstante.cDefautIsAfficherLibelleAbscisse;
          FIsAfficherLibelleOrdonnee = mrConstante.Units.mrConstante.cDefautIsAfficherLibelleOrdonnee;
          FNombreAbscisseAffiche = mrConstante.Units.mrConstante.cDefautNombreAbscisseAffiche;
          FLibelleValeurBasseJauge = "";
          FLibelleValeurHauteJauge = "";
          FValeurMinOrdonnee = mrConstante.Units.mrConstante.cDefautValeurMinOrdonnee;
          FValeurMaxOrdonnee = mrConstante.Units.mrConstante.cDefautValeurMaxOrdonnee;
          FCouleurList = new mrCouleur.TmrCouleurList();
          FHauteurType = mrConstante.Units.mrConstante.cDefautHauteurType;
          FLargeurType = mrConstante.Units.mrConstante.cDefautLargeurType;
          FIsCourbeCible = mrConstante.Units.mrConstante.cDefautIsCourbeCible;
          FValeurCible = mrConstante.Units.mrConstante.cDefautValeurCible;
          FLibelleCible = mrConstante.Units.mrConstante.cDefautLibelleCible;
          FCouleurCible = mrConstante.Units.mrConstante.cDefautCouleurCible;
          FIsGraphiqueRougeEtVert = mrConstante.Units.mrConstante.cDefautIsGraphiqueRougeEtVert;
          FFormatType = mrConstante.Units.mrConstante.cDefautFormat;
          FIsReduireCommentaire = mrConstante.Units.mrConstante.cDefautIsReduireCommentaire;
          FIsCompresserCommentaire = mrConstante.Units.mrConstante.cDefautIsCompresserCommentaire;
          FErreurLogCenter = new TStringList();
        }
        
        /// <summary>
        /// Releases the report's owned members, then the base object; the field lists checked for
        /// null are exactly those Supprimer sets to null, so calling Liberer after Supprimer skips
        /// them.
        /// </summary>
        public override void Liberer()
        {
          // Plain containers are released with Free, while report objects are released through
          // their own Liberer, which can cascade to the items they hold.
          FNomZoneListingList.Free();
          FmrChampBIList.Free();
          if (FmrChampLigneList != null) this.FmrChampLigneList.Liberer();
          if (FmrChampColonneList != null) this.FmrChampColonneList.Liberer();
          if (FmrChampIndicateurList != null) this.FmrChampIndicateurList.Liberer();
          if (FmrChampListingList != null) this.FmrChampListingList.Liberer();
          if (FmrChampCelluleList != null) this.FmrChampCelluleList.Liberer();
          if (FmrChampConditionList != null) this.FmrChampConditionList.Liberer();
          if (FmrChampSeuilCouleurList != null) this.FmrChampSeuilCouleurList.Liberer();
          if (FmrChampRuptureList != null) this.FmrChampRuptureList.Liberer();
          if (FmrLienVirtuelList != null) this.FmrLienVirtuelList.Liberer();
          // The sorted rupture list is released with Free rather than Liberer, and Vider only
          // clears it, unlike the other field lists.
          FmrChampRuptureTrieeList.Free();
          FmrFixerLigne.Liberer();
          FmrFixerColonne.Liberer();
          mrFormatCellule.TDispositionCelluleType dispositionCellule;
          
          // Walks the format slots downward from rnpSparklineColonne, releasing each format object
          // created by the constructor.
          dispositionCellule = mrFormatCellule.TDispositionCelluleType.rnpSparklineColonne;
          
          do
          {
            FmrFormatReportArray[(int)dispositionCellule].Liberer();
            // The loop ends once subtracting one from the lowest value wraps, through the byte
            // cast, to a number above rnpSparklineColonne, which makes the while test false.
            dispositionCellule = (mrFormatCellule.TDispositionCelluleType)(byte)( dispositionCellule - 1 );
            
            
            
          }

          while (dispositionCellule <= mrFormatCellule.TDispositionCelluleType.rnpSparklineColonne);
          FNomSlicerList.Free();
          if (FSparklineProprieteLigne != null) FSparklineProprieteLigne.Liberer();
          if (FSparklineProprieteColonne != null) FSparklineProprieteColonne.Liberer();
          FValeurSelectionned.Free();
          // Sub-reports are released through the list's Liberer; Vider frees them one by one
          // instead when asked to clear multi-report content.
          FmrSousReportList.Liberer();
          // The comment object is not created by the constructor, so it is freed only when
          // something has assigned it.
          if (!(( FCommentaire == null)))
          {
            FCommentaire.Free();
          }

          FmrTitreList.Liberer();
          FNomFeuilleDetailList.Free();
          
          // The base release comes last so that members of this class are gone before the
          // inherited state they may rely on.
          base.Liberer();
        }
        
        /// <summary>
        /// Deletes the report's content objects rather than only freeing them, and also removes
        /// virtual links in the final report that point at fields owned by this report.
        /// </summary>
        public override void Supprimer()
        {
          int index;
          if (FmrReportFinal != null)
          {
            // Walks the final report's link list from the end, so that Delete(index) only shifts
            // entries already visited; with three links, deleting index 2 then index 0 leaves
            // index 1 unaffected.
            for (index = FmrReportFinal.mrLienVirtuelList.Count - 1; (index >= 0); index--)
            {
              // A link is removed when either of its two fields has this report as owner, so links
              // joining this report to another report go as well.
              if (( object.Equals(TComponentHelper.get_Owner(FmrReportFinal.mrLienVirtuelList[index].mrChamp1), this) || object.Equals(TComponentHelper.get_Owner(FmrReportFinal.mrLienVirtuelList[index].mrChamp2), this) ))
              {
                // Each matching link is first deleted through its own Supprimer and only then
                // taken out of the list.
                FmrReportFinal.mrLienVirtuelList[index].Supprimer();
                FmrReportFinal.mrLienVirtuelList.Delete(index);
              }

            }
            
          }

          // Each field list is deleted and its reference set to null; Liberer's null checks rely
          // on this, and Vider must not run afterwards because it uses these lists without
          // checking.
          FmrChampLigneList.Supprimer();
          FmrChampLigneList = null;
          FmrChampColonneList.Supprimer();
          FmrChampColonneList = null;
          FmrChampIndicateurList.Supprimer();
          FmrChampIndicateurList = null;
          FmrChampListingList.Supprimer();
          FmrChampListingList = null;
          FmrChampCelluleList.Supprimer();
          FmrChampCelluleList = null;
          FmrChampConditionList.Supprimer();
          FmrChampConditionList = null;
          FmrChampSeuilCouleurList.Supprimer();
          FmrChampSeuilCouleurList = null;
          FmrChampRuptureList.Supprimer();
          FmrChampRuptureList = null;
          // The inherited deletion runs only after the links and field lists are gone.
          base.Supprimer();
        }
        
        /// <summary>
        /// Resets the report to an empty state and keeps the list objects for reuse.
        /// aIsViderMultiReport also frees the sub-reports. aIsViderTitre blanks the title texts.
        /// Vider les objets du rapport sans les supprimer de la liste
        /// En attendant qu'il y ait une solution pour MyReportDotNet
        /// pour charger la description du rapport une seule fois au chargement de l'application
        /// et generer autant de fois le rapport désiré au fur et à mesure
        /// (one copy: TmrReport.10.cs held the same body, step for step, and is merged here.)
        /// </summary>
        /// <param name="aIsViderMultiReport">Indique s'il faut aussi vider les Multi Report</param>
        /// <param name="aIsViderTitre">Indique s'il faut aussi vider les Titres</param>
        public void Vider(bool aIsViderMultiReport, bool aIsViderTitre)
        {
          // Empties the root WHERE and HAVING groups in place; the groups themselves stay attached
          // to the report.
          mrFiltreWhere.Vider();
          mrFiltreHaving.Vider();
          FmrChampLigneList.Vider(true);
          FmrChampColonneList.Vider(true);
          FmrChampIndicateurList.Vider(true);
          FmrChampListingList.Vider(true);
          FmrChampCelluleList.Vider(true);
          FmrChampConditionList.Vider(true);
          FmrChampSeuilCouleurList.Vider(true);
          // Every field list is emptied with true except the rupture list, which is emptied with
          // false.
          FmrChampRuptureList.Vider(false);
          // The sorted rupture list is only cleared, matching its Free in Liberer rather than a
          // Liberer call.
          FmrChampRuptureTrieeList.Clear();
          FmrFixerLigne.Vider();
          FmrFixerColonne.Vider();
          // Fixing of rows and columns and the master/detail roles are turned off, and the detail
          // sheet names cleared, whatever the defaults were at construction.
          FIsFixerLigne = false;
          FIsFixerColonne = false;
          FIsMaitre = false;
          FNomFeuilleDetailList.Clear();
          FIsDetail = false;
          mrFormatCellule.TDispositionCelluleType dispositionCellule;
          int index;
          // Only when asked, multi-report mode is switched off through its setter and each
          // sub-report is released from the last to the first before the list is cleared.
          if (aIsViderMultiReport)
          {
            SetIsMultiReport( false);
            for (index = FmrSousReportList.Count - 1; (index >= 0); index--)
            {
              FmrSousReportList[index].Liberer();
            }

            FmrSousReportList.Clear();
          }

          // Only when asked, each title keeps its entry but gets empty text, so the count of
          // titles, including the first one added by the constructor, is unchanged.
          if (aIsViderTitre)
          {
            for (index = 0; (index <= (FmrTitreList.Count - 1)); index++)
            {
              FmrTitreList[index].Titre = "";
            }

          }

          // Sparkline settings may be null, so their cell ranges are emptied only when present;
          // the settings objects themselves are kept.
          if (FSparklineProprieteLigne != null)
          {
            FSparklineProprieteLigne.FormatCellule.mrRange.Vider();
          }

          if (FSparklineProprieteColonne != null)
          {
            FSparklineProprieteColonne.FormatCellule.mrRange.Vider();
          }

          // Empties the range of each format slot from rnpLigneValeur upward and stops before
          // rnpSparklineLigne, so that value and any after it are not touched here; the format
          // objects themselves are kept for the next fill.
          dispositionCellule = mrFormatCellule.TDispositionCelluleType.rnpLigneValeur;
          do
          {
            FmrFormatReportArray[(int)dispositionCellule].mrRange.Vider();
            dispositionCellule = (mrFormatCellule.TDispositionCelluleType)(byte)( dispositionCellule + 1 );
          }

          while (dispositionCellule != mrFormatCellule.TDispositionCelluleType.rnpSparklineLigne);
        }
    }

    
}
