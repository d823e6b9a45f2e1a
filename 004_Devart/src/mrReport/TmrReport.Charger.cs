/*
 * Rebuilds a TmrReport from a list of key=value settings (aslCommentaire) that describes a saved
 * report. Charger first empties the report with Vider. It then checks the project and version,
 * loads the titles, and resolves the diffusion folder and the model. Next come the general flags,
 * each sub-report (loaded through ChargerViaCommentaire with this report as its final report) and
 * the settings for the report type. Field lists, ruptures, where and having filters and cell
 * formats follow, and any web incompatibilities are reported last. Field loading goes through the
 * helpers ChargerChampReportViaSlTemp and CompleterInformation, which share one DrillFlagsState
 * passed by reference. The order matters: line, column and indicator fields exist before
 * indicators resolve names against them, and a filter group is read before the filters that name
 * it as parent.
 */
namespace mrReport
{
    using System;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using mrModele;

    public partial class TmrReport : TmrOwnerFormule
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal global::mrConstante.TAbscisseGrapheType FAbscisseGraphe;
        protected internal global::mrConstante.TAlignementHorzType FAlignementHorizontal;
        protected internal global::mrConstante.TAlignementIndicateurType FAlignementIndicateurCellule;
        protected internal global::mrConstante.TAlignementIndicateurType FAlignementIndicateurTableau;
        protected internal global::mrConstante.TAlignementVertType FAlignementVertical;
        /// <summary>
        /// Comment lines kept with the report; it is not touched by Charger.
        /// </summary>
        protected internal global::Borland.Vcl.TStringList FCommentaire;
        protected internal string FConfigurationZoom;
        protected internal global::Borland.Vcl.TColor FCouleurBordureSerie;
        protected internal global::Borland.Vcl.TColor FCouleurCible;
        protected internal global::Borland.Vcl.TColor FCouleurFondGraphique;
        protected internal global::mrCouleur.TmrCouleurList FCouleurList;
        protected internal global::mrConstante.TDispositionFiltreRupture FDispositionFiltreRupture;
        protected internal int FDistanceHauteurRupture;
        protected internal int FDistanceLargeurRupture;
        /// <summary>
        /// Cleared at the start of Charger. It then holds the last load message: a missing folder
        /// or model, a web failure while loading virtual links, or the gathered web incompatibility
        /// text.
        /// </summary>
        protected internal string FErreurChargement;
        protected internal global::Borland.Vcl.TStringList FErreurLogCenter;
        protected internal global::mrConstante.TReportType FEtatType;
        protected internal global::mrConstante.TFormatType FFormatType;
        protected internal global::mrConstante.TFormatageType FFormatage;
        protected internal bool FHasTCD;
        protected internal bool FHasZoneNomChamp;
        protected internal bool FHasZoneReport;
        protected internal int FHauteurGraphe;
        protected internal int FHauteurGrapheRupture;
        protected internal int FHauteurListe;
        protected internal global::mrConstante.TDimensionGraphiqueType FHauteurType;
        /// <summary>
        /// Cleared at the start of Charger. Through the IncompatibiliteWebPermanente property, one
        /// "- " line is appended for each new report filter found on the web, so two such filters
        /// give two lines.
        /// </summary>
        protected internal string FIncompatibiliteWebPermanente;
        protected internal bool FIsAffecterMasque;
        protected internal bool FIsAfficheLibelleColonne;
        protected internal bool FIsAfficheLibelleIndicateur;
        protected internal bool FIsAfficheLibelleLigne;
        protected internal bool FIsAfficheLibelleListing;
        protected internal bool FIsAfficherBordureGraphiqueExt;
        protected internal bool FIsAfficherBordureGraphiqueInt;
        protected internal bool FIsAfficherBordureGraphiqueSeries;
        protected internal bool FIsAfficherBoutonExport;
        protected internal bool FIsAfficherBoutonMAJ;
        protected internal bool FIsAfficherLibelleAbscisse;
        protected internal bool FIsAfficherLibelleLegende;
        protected internal bool FIsAfficherLibelleOrdonnee;
        protected internal bool FIsAfficherLibellesCamembert;
        protected internal bool FIsAfficherMarqueurCourbe;
        protected internal bool FIsAfficherPourcentInfobulle;
        protected internal bool FIsAfficherValeurGraphique;
        protected internal bool FIsAfficherValeursCamembertPourcentage;
        protected internal bool FIsAjoutSupprColonne;
        protected internal bool FIsAjoutSupprLigne;
        protected internal bool FIsAllAAfficher;
        protected internal bool FIsAnimerGraphique;
        protected internal bool FIsAutoFit;
        protected internal bool FIsAutoFitLigne;
        protected internal bool FIsAutoriserViewer;
        protected internal bool FIsChampCelluleChangeTableau;
        protected internal bool FIsComboDansRequete;
        protected internal bool FIsCompresserCommentaire;
        protected internal bool FIsConditionZoneChampVisible;
        protected internal bool FIsCourbeCible;
        protected internal bool FIsCreatedByViewer;
        protected internal bool FIsCreerZoneListing;
        protected internal bool FIsDetail;
        protected internal bool FIsDistinct;
        protected internal bool FIsEcrireTableauParColonne;
        protected internal bool FIsEmptyAAfficher;
        protected internal bool FIsExecuterAvecGraphe;
        protected internal bool FIsFiltreAuto;
        protected internal bool FIsFixerColonne;
        protected internal bool FIsFixerLigne;
        protected internal bool FIsForcerCalcul;
        protected internal bool FIsFormatZebre;
        protected internal bool FIsFusion;
        protected internal bool FIsGrapheSansSsTotaux;
        protected internal bool FIsGraphique3D;
        protected internal bool FIsGraphiqueRougeEtVert;
        protected internal bool FIsHorodate;
        protected internal bool FIsHorodateMax;
        protected internal bool FIsImportClasseur;
        protected internal bool FIsIncompatibiliteDetectee;
        protected internal bool FIsLangueUtilisateur;
        protected internal bool FIsLegende;
        protected internal bool FIsLienACreer;
        protected internal bool FIsListeAvecMacro;
        /// <summary>
        /// Not set by Charger; it only records whether the report counts as loaded elsewhere.
        /// </summary>
        protected internal bool FIsLoaded;
        /// <summary>
        /// Read from cCleIsMaitre, but forced back to false when the report is a multi-report.
        /// </summary>
        protected internal bool FIsMaitre;
        protected internal bool FIsMajValeurAuto;
        protected internal bool FIsMasquerBordureReport;
        protected internal bool FIsMentionnerChampSupplementaire;
        protected internal bool FIsModeAvance;
        protected internal bool FIsMultiReport;
        protected internal bool FIsMultiReportFusionnerDetail;
        protected internal bool FIsNouveauLienSimple;
        /// <summary>
        /// The two trailing underscores are part of the name. It is read only for table reports,
        /// and an empty key gives cDefautIsPositionIndicateurAmont.
        /// </summary>
        protected internal bool FIsPositionIndicateurAmont__;
        protected internal bool FIsReduireCommentaire;
        protected internal bool FIsSousReport;
        /// <summary>
        /// Together with FHasTCD and FNomTCD, it is set only when a listing report's comment holds
        /// the cCleHasTCD key. Otherwise it keeps the value left by Vider.
        /// </summary>
        protected internal bool FIsTCDACote;
        protected internal bool FIsVider;
        protected internal int FLargeurGraphe;
        protected internal int FLargeurGrapheRupture;
        protected internal int FLargeurListe;
        protected internal global::mrConstante.TDimensionGraphiqueType FLargeurType;
        protected internal string FLibelleCible;
        protected internal string FLibelleValeurBasseJauge;
        protected internal string FLibelleValeurHauteJauge;
        protected internal int FMargin;
        protected internal int FNbreLigneMaxFormatZebre;
        protected internal string FNomDossierDiffuse;
        /// <summary>
        /// Filled from cCleNomFeuilleDetailList only when FIsMaitre is read as true, and cleared
        /// otherwise.
        /// </summary>
        protected internal global::Borland.Vcl.TStringList FNomFeuilleDetailList;
        protected internal string FNomGraphe;
        protected internal global::Borland.Vcl.TStringList FNomSlicerList;
        protected internal string FNomTCD;
        protected internal string FNomZoneListing;
        /// <summary>
        /// For listings, first filled from cCleNomZoneListingList when zones are created per field.
        /// Then each listing field's NomZoneListing is appended to it after the fields are loaded.
        /// </summary>
        protected internal global::Borland.Vcl.TStringList FNomZoneListingList;
        protected internal string FNomZoneReport;
        protected internal int FNombreAbscisseAffiche;
        protected internal int FNombreLignePourComboBox;
        protected internal int FPaddingCase;
        protected internal global::mrChampReport.TPodium FPodiumTri;
        protected internal global::mrConstante.TPositionLegendeType FPositionLegende;
        protected internal global::mrConstante.TPositionTotalType FPositionTotalColonne;
        protected internal global::mrConstante.TPositionTotalType FPositionTotalLigne;
        protected internal global::mrConstante.TGraphiqueSousType FSousTypeGraphique;
        protected internal global::mrConstante.TPositionTotalType FSparklinePositionColonne;
        protected internal global::mrConstante.TPositionTotalType FSparklinePositionLigne;
        protected internal TmrSparkline FSparklineProprieteColonne;
        protected internal TmrSparkline FSparklineProprieteLigne;
        protected internal string FStyleCSS;
        protected internal string FStyleCelluleCSS;
        protected internal string FTitreGraphe;
        /// <summary>
        /// One flag per aggregation type, indexed by the type's ordinal minus one. Charger clears
        /// every entry from aSomme to aoMEDIAN, then sets true each one named in cCleTotalLigne.
        /// </summary>
        protected internal bool[] FTotalColonneArray;
        /// <summary>
        /// Same layout as FTotalLigneArray, filled from cCleTotalColonne.
        /// </summary>
        protected internal bool[] FTotalLigneArray;
        protected internal global::mrConstante.TChampType FTypageCondition;
        protected internal global::mrConstante.TGraphiqueType FTypeGraphique;
        protected internal string FValeurCible;
        protected internal string FValeurDefautAffiche;
        protected internal string FValeurDefautCondition;
        protected internal string FValeurDefautConditionInter;
        protected internal string FValeurMaxOrdonnee;
        protected internal string FValeurMinOrdonnee;
        protected internal global::Borland.Vcl.TStringList FValeurSelectionned;
        protected internal global::mrChampBI.TmrChampBIList FmrChampBIList;
        protected internal global::mrChampReport.TmrChampReportList FmrChampCelluleList;
        protected internal global::mrChampReport.TmrChampReportList FmrChampColonneList;
        protected internal global::mrChampReport.TmrChampReportList FmrChampConditionList;
        protected internal global::mrChampReport.TmrChampReportList FmrChampIndicateurList;
        protected internal global::mrChampReport.TmrChampReportList FmrChampLigneList;
        protected internal global::mrChampReport.TmrChampReportList FmrChampListingList;
        protected internal global::mrChampReport.TmrChampReportList FmrChampRuptureList;
        protected internal global::mrChampReport.TmrChampReportList FmrChampRuptureTrieeList;
        protected internal global::mrChampReport.TmrChampReportList FmrChampSeuilCouleurList;
        protected internal global::mrChampReport.TmrChampReportList FmrChampTrieeListingList;
        /// <summary>
        /// Resolved by name from the owner project's diffusion folder list. It stays null when the
        /// comment names no folder, or when the folder is not found and the load goes on.
        /// </summary>
        protected internal global::mrDossierDiffuse.TmrDossierDiffuse FmrDossierDiffuse;
        protected internal global::mrMoteurDimension.TmrEnregistrementList FmrEnregistrementSousTotauxList;
        /// <summary>
        /// Loaded only when the cCleFixerColonne key is present; FIsFixerColonne records that
        /// presence.
        /// </summary>
        protected internal global::mrMoteurDimension.TmrNoeudFixerV4 FmrFixerColonne;
        /// <summary>
        /// Loaded only when the cCleFixerLigne key is present, even if its value is empty;
        /// FIsFixerLigne records that presence.
        /// </summary>
        protected internal global::mrMoteurDimension.TmrNoeudFixerV4 FmrFixerLigne;
        protected internal global::mrFormatCellule.TmrFormatCellule[] FmrFormatReportArray;
        protected internal global::mrMoteurDimension.TmrEnregistrementList FmrGlobaleEnregistrementList;
        /// <summary>
        /// Null when the project has no active languages or the report follows the user's language.
        /// Otherwise it is looked up by the id stored under cCleLangueEC.
        /// </summary>
        protected internal global::mrComponent.TmrLangue FmrLangue;
        protected internal global::mrJointure.TmrLienVirtuelList FmrLienVirtuelList;
        /// <summary>
        /// Set through SetmrModele. It is null for title reports, for multi-reports without a
        /// folder, and for free zones with no model name or in Center mode. It is also null when
        /// the model cannot be found in the folder.
        /// </summary>
        protected internal global::mrModele.TmrModele FmrModele;
        protected internal global::mrMoteurDimension.TmrMoteurDimension FmrMoteurColonne;
        protected internal global::mrMoteurDimension.TmrMoteurDimension FmrMoteurEC;
        protected internal global::mrMoteurDimension.TmrMoteurDimension FmrMoteurLigne;
        protected internal global::mrReport.TmrReport FmrReportFinal;
        protected internal global::mrMoteurDimension.TmrMoteurDimension FmrSecondMoteur;
        /// <summary>
        /// Emptied, then filled with one TmrReport per cCleSousReport&lt;n&gt; key when the report
        /// is a multi-report. Each entry is added to the list before its own load runs.
        /// </summary>
        protected internal global::mrReport.TmrReportList FmrSousReportList;
        /// <summary>
        /// Emptied, then rebuilt from cCleTitleList entries. Any "None" language entry is folded
        /// into the cAucune entry and then removed, so the list ends up holding a cAucune title.
        /// </summary>
        protected internal global::mrTitre.TmrTitreList FmrTitreList;
        protected internal global::mrVisuelTable.TmrVisuelTable FmrVisuelTable;

        /// <summary>
        /// Loads the report from aslCommentaire. It returns true only after the whole comment has
        /// been read, and false on every early exit (declined project check, wrong format, missing
        /// folder or model handled by a callback, or the spreadsheet type cut-off). aIsZapperModele
        /// lets loading go on without the folder or model. aGererErreurChargement turns those
        /// failures into a callback plus a false result. aRemplacerModele is offered the model and
        /// folder names before an exception is thrown. aReportFinal is non-null when this report is
        /// loaded as a sub-report.
        /// </summary>
        public bool Charger(mrFormatCellule.TmrTableur aTableur, TStringList aslCommentaire, bool aIsAvecAvertissement, bool aIsZapperModele, TmrReport aReportFinal, mrComponent.TGererErreurChargement aGererErreurChargement, TRemplacerModele aRemplacerModele)
        {
            bool Result;
            TStringList slTemp;
            mrTitre.TmrTitre titre;
            TStringList slTemp2;
            mrFormatCellule.TDispositionCelluleType NUsage;
            TmrReport tmrSousReport;
            string _commentaire;
            int i;
            Exception x;
            mrFiltre.TmrFiltreGeneral filtre;
            mrFiltre.TmrFiltreList filtreList;
            // Shared by reference with ChargerChampReportViaSlTemp and CompleterInformation. It
            // carries the loop index, the spreadsheet, the error callback, the drill flags, the
            // per-field zone flag and the gathered incompatibility text.
            DrillFlagsState state = default(DrillFlagsState);

            // Filled before anything else so the field helpers called later can reach the
            // spreadsheet and the error callback.
            state.aGererErreurChargement = aGererErreurChargement;
            state.aTableur = aTableur;
            Result = false;
            // Reused for every delimited list read below and freed in the finally block, so every
            // early return also frees it.
            slTemp = new TStringList();
            // All load messages and the incompatibility state are reset, so nothing from a
            // previous load remains.
            FErreurChargement = "";
            state.incompatibiliteWeb = "";
            this.FIncompatibiliteWebPermanente = "";
            FIsIncompatibiliteDetectee = false;
            // Empties the report before any key is read. A field that is set only when its key is
            // present keeps the value it had after Vider.
            Vider(true, true);

            try
            {
                // Short-circuit order makes the confirmation dialog appear only outside the SDK,
                // with the builder preference on, warnings requested, a project name in the
                // comment that differs from the owner's name. Answering No stops the load with
                // false. The owner is cast to both TmrProjetBuilder and TmrProjet here.
                if ((!mrCommun.Units.mrCommun.mrCommun_IsSDK)
                    && (((mrProjetBuilder.TmrProjetBuilder)(object)TComponentHelper.get_Owner(this)).mrPreferenceBuilder.IsAfficherReportAppartientPasProjet)
                    && (aIsAvecAvertissement)
                    && (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleProjet), "") != 0)
                    && (SysUtils.CompareStr(((mrProjet.TmrProjet)(object)TComponentHelper.get_Owner(this)).Nom, aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleProjet)) != 0)
                    && (mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChargementMauvaisProjet, new Object[] {
                ((mrProjet.TmrProjet)(object)TComponentHelper.get_Owner(this)).Nom
            }), TMsgDlgType.mtConfirmation, (TMsgDlgButtons)((1 << (int)TMsgDlgBtn.mbYes) | (1 << (int)TMsgDlgBtn.mbNo)), 0) == Controls.mrNo))
                {
                    return Result;
                }

                // Warns when the first five characters of the stored version sort after those of
                // the running version in a character-by-character comparison. For example, running
                // "2.3.1" against a stored "2.4.0" shows the message. The builder flag is set
                // before the dialog, so the warning is shown once per builder.
                if ((!mrCommun.Units.mrCommun.mrCommun_IsSDK)
                    && (aIsAvecAvertissement)
                    && (!((mrProjetBuilder.TmrProjetBuilder)(object)TComponentHelper.get_Owner(this)).IsAvertissementVersionReportDejaFait)
                    && (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleVersion), "") != 0)
                    && (SysUtils.CompareStr(StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5), StrUtils.LeftStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleVersion), 5)) < 0))
                {
                    ((mrProjetBuilder.TmrProjetBuilder)(object)TComponentHelper.get_Owner(this)).IsAvertissementVersionReportDejaFait = true;
                    mrCommun.Units.mrCommun.mrMessageDlg(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ReportCreeVersionSuperieure, new Object[] {
                                    StrUtils.LeftStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleVersion), 5),
                                    StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5)
                                }), TMsgDlgType.mtInformation, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), 0);
                }

                // Lists in the comment are split on line feeds, with '*' as the quote character;
                // every DelimitedText read below relies on this setup.
                slTemp.Delimiter = '\n';
                slTemp.QuoteChar = '*';
                // A comment that is not in the expected report format ends the load with false
                // before any state other than the reset above is changed.
                if (!mrReport.Units.mrReport.IsCommentaireMyReport(aslCommentaire))
                {
                    return Result;
                }

                // The report type is set first because the model decision, the type-specific
                // blocks and the field-list loading below all branch on it.
                this.SetEtatType((mrConstante.TReportType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TReportType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleEtatType))));
                FmrTitreList.Vider(false);
                slTemp.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTitreList);
                // Each title entry is loaded and added, then checked at once. If a "None" language
                // title exists, its text moves into the cAucune entry, created when absent, and
                // the "None" entry is deleted. So at most one "None" entry is present at any time.
                for (state.i = 0; state.i <= slTemp.Count - 1; state.i++)
                {
                    titre = new mrTitre.TmrTitre(this, FmrTitreList);
                    titre.ChargerViaCommentaire(slTemp.get_Strings(state.i));
                    FmrTitreList.Add(titre);
                    if (FmrTitreList.get_ByIdLangue("None") != null)
                    {
                        // When no entry with the literal id "Aucune" exists, the "None" text is
                        // what fills cAucune.
                        if (FmrTitreList.get_ByIdLangue("Aucune") == null)
                        {
                            if (FmrTitreList.get_ByIdLangue(mrConstante.Units.mrConstante.cAucune) != null)
                            {
                                FmrTitreList.get_ByIdLangue(mrConstante.Units.mrConstante.cAucune).Titre = FmrTitreList.get_ByIdLangue("None").Titre;
                            }
                            else
                            {
                                FmrTitreList.AddTitre(this, mrConstante.Units.mrConstante.cAucune, FmrTitreList.get_ByIdLangue("None").Titre);
                            }
                        }
                        else if (FmrTitreList.get_ByIdLangue(mrConstante.Units.mrConstante.cAucune) != null)
                        {
                            // When an "Aucune" entry exists, cAucune takes the text of the entry
                            // whose id is rs_Aucune instead of the "None" text.
                            FmrTitreList.get_ByIdLangue(mrConstante.Units.mrConstante.cAucune).Titre = FmrTitreList.get_ByIdLangue(mrResourceString.Units.mrResourceString.rs_Aucune).Titre;
                        }
                        else
                        {
                            FmrTitreList.AddTitre(this, mrConstante.Units.mrConstante.cAucune, FmrTitreList.get_ByIdLangue(mrResourceString.Units.mrResourceString.rs_Aucune).Titre);
                        }

                        FmrTitreList.Delete(FmrTitreList.IndexOf(FmrTitreList.get_ByIdLangue("None")));
                    }
                }

                // Makes sure a cAucune title exists. It takes the older single-title key cCleTitre
                // when that is filled, and an empty title otherwise.
                if (FmrTitreList.get_ByIdLangue(mrConstante.Units.mrConstante.cAucune) == null)
                {
                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTitre), "") != 0)
                    {
                        FmrTitreList.AddTitre(this, mrConstante.Units.mrConstante.cAucune, aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTitre));
                    }
                    else
                    {
                        FmrTitreList.AddTitre(this, mrConstante.Units.mrConstante.cAucune, "");
                    }
                }

                // Every field list and the sub-report list is emptied before the folder checks, so
                // even a load that stops early leaves no fields from a previous load.
                FmrChampLigneList.Vider(false);
                FmrChampColonneList.Vider(false);
                FmrChampIndicateurList.Vider(false);
                FmrChampListingList.Vider(false);
                FmrChampCelluleList.Vider(false);
                FmrChampConditionList.Vider(false);
                FmrChampSeuilCouleurList.Vider(false);
                FmrChampRuptureList.Vider(false);
                FmrSousReportList.Vider(false);
                // A project with no diffusion folder at all fails the load with an exception. It
                // is not caught here, so after slTemp is freed it reaches the caller.
                if (((mrProjet.TmrProjet)(object)TComponentHelper.get_Owner(this)).mrDossierDiffuseList.Count == 0)
                {
                    throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_DroitUtilisateurInsuffisantPourDossierEtModele, new Object[] {
                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
            }));
                }

                // An empty folder key means no folder; any other value must match a folder of the
                // owner project by name.
                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier), "") != 0)
                {
                    FmrDossierDiffuse = ((mrProjet.TmrProjet)(object)TComponentHelper.get_Owner(this)).mrDossierDiffuseList.GetByNom(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier), null);
                    if (FmrDossierDiffuse == null
                        && !aIsZapperModele)
                    {
                        // The message has two lines: the folder is not allowed, then a hint naming
                        // the model and folder to check. The callback below receives the same
                        // text.
                        FErreurChargement = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_DossierNonAutorise, new Object[] {
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                        }) + "\r" + "\n" + SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VerifierModeleExisteDansDossier, new Object[] {
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                        });
                        if (aGererErreurChargement != null)
                        {
                            aGererErreurChargement(this, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_DossierNonAutorise, new Object[] {
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                            }) + "\r" + "\n" + SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VerifierModeleExisteDansDossier, new Object[] {
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                            }));
                            return Result;
                        }

                        // With the SDK on the web, a missing folder ends the load with false and
                        // only FErreurChargement set.
                        if ((mrCommun.Units.mrCommun.mrCommun_IsSDK)
                            && (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb))
                        {
                            return Result;
                        }

                        // With a replacement callback, the load goes on after it with no folder.
                        // Without one, the two parts of the message are thrown as an
                        // ExceptionDetail.
                        if (aRemplacerModele != null)
                        {
                            aRemplacerModele(this, aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier));
                        }
                        else
                        {
                            throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_DossierNonAutorise, new Object[] {
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                            }), SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VerifierModeleExisteDansDossier, new Object[] {
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                            }));
                        }
                    }
                }
                else
                {
                    FmrDossierDiffuse = null;
                }

                // By operator precedence the report gets no model in three cases. The first is no
                // folder with the multi-report key set (read straight from the comment, before
                // SetIsMultiReport). The second is a title report. The third is a free zone with
                // an empty model key or running in Center mode.
                if ((FmrDossierDiffuse == null)
                    && (SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsMultiReport), mrConstante.Units.mrConstante.cDefautIsMultiReport))
                    || ((FEtatType == mrConstante.TReportType.etTitre)
                        || ((FEtatType == mrConstante.TReportType.etZoneLibre)
                            && ((SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele), "") == 0)
                                || mrCommun.Units.mrCommun.GetIsCenter()))))
                {
                    this.SetmrModele(null);
                }
                else
                {
                    if (FmrDossierDiffuse != null)
                    {
                        // The model is looked up by its tree name inside the resolved folder;
                        // without a folder there is nothing to look in.
                        this.SetmrModele(FmrDossierDiffuse.GetModeleByNomArbre(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele)));
                    }
                    else
                    {
                        this.SetmrModele(null);
                    }

                    // A missing model follows the same order as a missing folder: set the message,
                    // use the callback and return false, then stop in Center mode, then offer the
                    // replacement callback or throw.
                    if ((FmrModele == null)
                        && !aIsZapperModele)
                    {
                        FErreurChargement = SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ModeleNonAutorise, new Object[] {
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele)
                        }) + "\r" + "\n" + SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VerifierModeleExisteDansDossier, new Object[] {
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                            aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                        });
                        if (mrCommun.Units.mrCommun.GetIsCenter())
                        {
                            // In Center mode a fixed sentence is added asking the user to
                            // disconnect and reconnect so the project is reloaded.
                            FErreurChargement = FErreurChargement + "\r" + "\n" + "Veuillez également vous décconnecter, puis vous reconnecter afin de recharger le projet.";
                        }

                        if (aGererErreurChargement != null)
                        {
                            aGererErreurChargement(this, FErreurChargement);
                            return Result;
                        }

                        // Center mode without a callback still ends with false instead of
                        // throwing.
                        if (mrCommun.Units.mrCommun.GetIsCenter())
                        {
                            return Result;
                        }

                        if (aRemplacerModele != null)
                        {
                            aRemplacerModele(this, aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier));
                        }
                        else
                        {
                            throw new mrCommun.ExceptionDetail(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ModeleNonAutorise, new Object[] {
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele)
                            }), SysUtils.Format(mrResourceString.Units.mrResourceString.rs_VerifierModeleExisteDansDossier, new Object[] {
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele),
                                aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDossier)
                            }));
                        }
                    }
                }

                // Each flag falls back to its cDefaut constant. This happens when the key is
                // missing, because a missing name reads as an empty value, and also when the value
                // is not a valid boolean or integer.
                this.SetIsHorodate(SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsHorodate), mrConstante.Units.mrConstante.cDefautIsHorodate));
                FIsHorodateMax = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsHorodateMax), mrConstante.Units.mrConstante.cDefautIsHorodateMax);
                FIsAutoFit = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAutoFit), mrConstante.Units.mrConstante.cDefautIsAutoFit);
                FIsAutoFitLigne = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAutoFitLigne), mrConstante.Units.mrConstante.cDefautIsAutoFitLigne);
                FIsListeAvecMacro = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsListeAvecMacro), mrConstante.Units.mrConstante.cDefautIsListeAvecMacro);
                FIsForcerCalcul = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsForcerCalcul), mrConstante.Units.mrConstante.cDefautIsForcerCalcul);
                FNombreLignePourComboBox = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNombreLignePourCombobox), mrConstante.Units.mrConstante.cDefautNombreLignePourCombobox);
                FIsAutoriserViewer = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAutoriserViewer), mrConstante.Units.mrConstante.cDefautIsAutoriserViewer);
                FIsCreatedByViewer = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsCreatedByViewer), mrConstante.Units.mrConstante.cDefautIsCreatedByViewer);
                FIsMentionnerChampSupplementaire = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsMentionnerChampSupplementaire), mrConstante.Units.mrConstante.cDefautIsMentionnerChampSupplementaire);
                // The stored boolean is turned into the formatting enum: true gives fAffecter and
                // false gives fNePasAffecter.
                if (SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAFormater), mrConstante.Units.mrConstante.cDefautIsAFormater))
                {
                    FFormatage = mrConstante.TFormatageType.fAffecter;
                }
                else
                {
                    FFormatage = mrConstante.TFormatageType.fNePasAffecter;
                }

                FIsAffecterMasque = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAffecterMasque), mrConstante.Units.mrConstante.cDefautIsAffecterMasque);
                FIsMajValeurAuto = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsMajValeurAuto), mrConstante.Units.mrConstante.cDefautIsMajValeurAuto);
                FNbreLigneMaxFormatZebre = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNbreLigneMaxFormatZebre), mrConstante.Units.mrConstante.cDefautNbreLigneMaxFormatZebre);
                FIsAjoutSupprLigne = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAjoutSupprLigne), mrConstante.Units.mrConstante.cDefautIsAjoutSupprLigne);
                FIsAjoutSupprColonne = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAjoutSupprColonne), mrConstante.Units.mrConstante.cDefautIsAjoutSupprColonne);
                // An empty key gives the default disposition; any other value must be an enum name
                // of TDispositionFiltreRupture.
                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDispositionFiltreRupture), "") != 0)
                {
                    FDispositionFiltreRupture = (mrConstante.TDispositionFiltreRupture)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TDispositionFiltreRupture), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDispositionFiltreRupture)));
                }
                else
                {
                    FDispositionFiltreRupture = mrConstante.Units.mrConstante.cDefautDispositionFiltreRupture;
                }

                // Language settings apply only when the owner project has active languages.
                // Otherwise both the user-language flag and the fixed language are cleared,
                // whatever the comment holds.
                if (!((mrProjet.TmrProjet)(object)TComponentHelper.get_Owner(this)).IsLangueActif)
                {
                    FIsLangueUtilisateur = false;
                    FmrLangue = null;
                }
                else
                {
                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsLangueUtilisateur), "") == 0)
                    {
                        FIsLangueUtilisateur = mrConstante.Units.mrConstante.cDefautIsLangueUtilisateur;
                    }
                    else
                    {
                        FIsLangueUtilisateur = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsLangueUtilisateur), mrConstante.Units.mrConstante.cDefautIsLangueUtilisateur);
                    }

                    // Following the user's language and holding a fixed language exclude each
                    // other. FmrLangue is looked up only when the user-language flag is false.
                    if (FIsLangueUtilisateur)
                    {
                        FmrLangue = null;
                    }
                    else
                    {
                        FmrLangue = ((mrProjet.TmrProjet)(object)TComponentHelper.get_Owner(this)).mrLangueList.GetById(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLangueEC), null);
                    }
                }

                FIsReduireCommentaire = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsReduireCommentaire), mrConstante.Units.mrConstante.cDefautIsReduireCommentaire);
                FIsCompresserCommentaire = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsCompresserCommentaire), mrConstante.Units.mrConstante.cDefautIsCompresserCommentaire);
                FIsMaitre = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsMaitre), mrConstante.Units.mrConstante.cDefautIsMaitre);
                // Detail sheet names are kept only for a master report, read as comma text, for
                // example "Feuil2,Feuil3" gives two names.
                if (FIsMaitre)
                {
                    FNomFeuilleDetailList.CommaText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNomFeuilleDetailList);
                }
                else
                {
                    FNomFeuilleDetailList.Clear();
                }

                FIsDetail = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsDetail), mrConstante.Units.mrConstante.cDefautIsDetail);
                // A non-empty zone key both turns the zone on and gives its name, passed through
                // Syntaxer with 0. When the key is missing, the flag takes its default and the
                // name keeps its value from Vider.
                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasZoneReport), "") != 0)
                {
                    FHasZoneReport = true;
                    FNomZoneReport = mrCommun.Units.mrCommun.Syntaxer(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasZoneReport), 0);
                }
                else
                {
                    FHasZoneReport = mrConstante.Units.mrConstante.cDefautHasZoneReport;
                }

                this.SetIsMultiReport(SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsMultiReport), mrConstante.Units.mrConstante.cDefautIsMultiReport));
                // A multi-report is never a master. Its sub-reports are stored under numbered keys
                // starting at 0, and reading stops at the first empty key. For example, keys 0, 1
                // and 3 load only two sub-reports.
                if (FIsMultiReport)
                {
                    FIsMaitre = false;
                    state.i = 0;
                    while (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousReport + SysUtils.IntToStr(state.i)), "") != 0)
                    {
                        // The sub-report is created with the same owner and added to the list
                        // before it is loaded, so it remains in the list even if its load fails or
                        // returns early.
                        tmrSousReport = new TmrReport(TComponentHelper.get_Owner(this), FmrSousReportList, "");
                        FmrSousReportList.Add(tmrSousReport);
                        _commentaire = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousReport + SysUtils.IntToStr(state.i));
                        // Stored sub-report comments carry "#10" markers in place of line breaks.
                        // A compressed comment gets CR LF back and is then decompressed; a plain
                        // one gets LF back.
                        if (mrCommun.Units.mrCommun.IsCommentaireCompressed(_commentaire))
                        {
                            _commentaire = SysUtils.StringReplace(_commentaire, "#10", "\r\n", (TReplaceFlags)(1 << (int)TReplaceFlag.rfReplaceAll));
                            _commentaire = mrReport.Units.mrReport.DecompresserCommentaire(_commentaire);
                        }
                        else
                        {
                            _commentaire = SysUtils.StringReplace(_commentaire, "#10", "\n", (TReplaceFlags)(1 << (int)TReplaceFlag.rfReplaceAll));
                        }

                        // The sub-report is loaded with this report as its final report and with
                        // the same flags and callbacks. Its default formats are set right after
                        // its load.
                        tmrSousReport.ChargerViaCommentaire(aTableur, _commentaire, false, aIsZapperModele, this, aGererErreurChargement, aRemplacerModele);
                        tmrSousReport.InitialiserFormatParDefaut();
                        ++state.i;
                    }

                    // Virtual links are loaded only once the sub-report list is filled, with
                    // RetrouverChamp passed as the delegate that resolves fields by name.
                    try
                    {
                        FmrLienVirtuelList.ChargerViaCommentaire(this, new mrJointure.TRetrouverChamp(RetrouverChamp), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLienVirtuelList));
                    }
                    catch (Exception E)
                    {
                        // On the web, a link error is kept in FErreurChargement and loading
                        // continues; in any other spreadsheet the exception is rethrown.
                        x = E;
                        if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)
                        {
                            FErreurChargement = x.Message;
                        }
                        else
                        {
                            throw;
                        }
                    }

                    // These two settings are read only for multi-reports; for other reports they
                    // keep their values from Vider.
                    FIsNouveauLienSimple = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsNouveauLienSimple), mrConstante.Units.mrConstante.cDefautIsNouveauLienSimple);
                    FIsMultiReportFusionnerDetail = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsMultiReportFusionnerDetail), mrConstante.Units.mrConstante.cDefautIsMultiReportFusionnerDetail);
                }

                FIsSousReport = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsSousReport), mrConstante.Units.mrConstante.cDefautIsSousReport);
                // Every report takes the name its comment gives. The sub-report flag holds only
                // when a final report was passed in. A standalone load clears it.
                this.SetNom(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNom));
                if (FIsSousReport)
                {
                    if (aReportFinal != null)
                    {
                        DefinirSousReport(FIsSousReport, false, aReportFinal);
                        // The visual table settings are read only in this sub-report case, after
                        // DefinirSousReport has tied the report to aReportFinal.
                        FmrVisuelTable.ChargerViaCommentaire(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleVisuelTable));
                    }
                    else
                    {
                        FIsSousReport = false;
                    }
                }

                // Chart settings are read for every report type, not only for charts. Height and
                // width use StrToInt, so a non-numeric value raises an exception. Only an empty
                // key falls back to GetDefautHauteurGraphique or GetDefautLargeurGraphique.
                FNomGraphe = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNomGraphe);
                FIsExecuterAvecGraphe = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsExecuterAvecGraphe), mrConstante.Units.mrConstante.cDefautIsExecuterAvecGraphe);
                FIsGrapheSansSsTotaux = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsGrapheSansSsTotaux), mrConstante.Units.mrConstante.cDefautIsGrapheSansSsTotaux);
                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurGraphe), "") != 0)
                {
                    FHauteurGraphe = SysUtils.StrToInt(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurGraphe));
                }
                else
                {
                    FHauteurGraphe = GetDefautHauteurGraphique();
                }

                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurGraphe), "") != 0)
                {
                    FLargeurGraphe = SysUtils.StrToInt(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurGraphe));
                }
                else
                {
                    FLargeurGraphe = GetDefautLargeurGraphique();
                }

                FTitreGraphe = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTitreGraphe);
                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAbscisseGraphe), "") == 0)
                {
                    FAbscisseGraphe = mrConstante.Units.mrConstante.cDefautAbscisseGraphe;
                }
                else
                {
                    FAbscisseGraphe = (mrConstante.TAbscisseGrapheType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TAbscisseGrapheType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAbscisseGraphe)));
                }

                // Outside the chart branch below, the chart type changes only when its key is
                // filled; otherwise it keeps its value from Vider.
                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTypeGraphique), "") != 0)
                {
                    FTypeGraphique = (mrConstante.TGraphiqueType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TGraphiqueType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTypeGraphique)));
                }

                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousTypeGraphique), "") == 0)
                {
                    FSousTypeGraphique = mrConstante.Units.mrConstante.cDefautSousTypeGraphique;
                }
                else
                {
                    FSousTypeGraphique = (mrConstante.TGraphiqueSousType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TGraphiqueSousType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousTypeGraphique)));
                }

                FIsGraphique3D = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsGraphique3D), mrConstante.Units.mrConstante.cDefautIsGraphique3D);
                FIsLegende = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsLegende), mrConstante.Units.mrConstante.cDefautIsLegende);
                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementHorizontal), "") == 0)
                {
                    FAlignementHorizontal = mrConstante.Units.mrConstante.cDefautAlignementHorizontal;
                }
                else
                {
                    FAlignementHorizontal = (mrConstante.TAlignementHorzType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TAlignementHorzType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementHorizontal)));
                }

                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementVertical), "") == 0)
                {
                    FAlignementVertical = mrConstante.Units.mrConstante.cDefautAlignementVertical;
                }
                else
                {
                    FAlignementVertical = (mrConstante.TAlignementVertType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TAlignementVertType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementVertical)));
                }

                // An empty key and an invalid number both end on cDefautHauteurListe: the first
                // through the branch, the second through StrToIntDef.
                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurListe), "") == 0)
                {
                    FHauteurListe = mrConstante.Units.mrConstante.cDefautHauteurListe;
                }
                else
                {
                    FHauteurListe = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurListe), mrConstante.Units.mrConstante.cDefautHauteurListe);
                }

                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurListe), "") == 0)
                {
                    FLargeurListe = mrConstante.Units.mrConstante.cDefautLargeurListe;
                }
                else
                {
                    FLargeurListe = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurListe), mrConstante.Units.mrConstante.cDefautLargeurListe);
                }

                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTypageCondition), "") == 0)
                {
                    FTypageCondition = mrConstante.Units.mrConstante.cDefautTypageCondition;
                }
                else
                {
                    FTypageCondition = (mrConstante.TChampType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TChampType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTypageCondition)));
                }

                FIsModeAvance = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsModeAvance), mrConstante.Units.mrConstante.cDefautIsModeAvance);
                FIsAfficherBoutonMAJ = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherBoutonMAJ), mrConstante.Units.mrConstante.cDefautIsAfficherBoutonMAJ);
                FIsAfficherBoutonExport = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherBoutonExport), mrConstante.Units.mrConstante.cDefautIsAfficherBoutonExport);
                FMargin = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleReportMargin), mrConstante.Units.mrConstante.cDefautReportMargin);
                FPaddingCase = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cClePaddingCase), mrConstante.Units.mrConstante.cDefautPaddingCase);
                FStyleCSS = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleStyleCSS);
                FStyleCelluleCSS = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleStyleCelluleCSS);
                FIsMasquerBordureReport = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsMasquerBordureReport), mrConstante.Units.mrConstante.cDefautIsMasquerBordureReport);
                // Settings that apply to a single report type are read in this chain of branches.
                // Types not named here (title, combo box, list, free zone) read none of these
                // extra keys.
                mrConstante.TReportType tempCaseVariable = FEtatType;
                if (tempCaseVariable == mrConstante.TReportType.etTableau)
                {
                    FIsAfficheLibelleLigne = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleLigne), mrConstante.Units.mrConstante.cDefautIsAfficheLibelleLigne);
                    FIsAfficheLibelleColonne = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleColonne), mrConstante.Units.mrConstante.cDefautIsAfficheLibelleColonne);
                    FIsAfficheLibelleIndicateur = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleIndicateur), mrConstante.Units.mrConstante.cDefautIsAfficheLibelleIndicateur);
                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementIndicateurTableau), "") == 0)
                    {
                        FAlignementIndicateurTableau = mrConstante.Units.mrConstante.cDefautAlignementIndicateurTableau;
                    }
                    else
                    {
                        FAlignementIndicateurTableau = (mrConstante.TAlignementIndicateurType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TAlignementIndicateurType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementIndicateurTableau)));
                    }

                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsPositionIndicateurAmont), "") == 0)
                    {
                        FIsPositionIndicateurAmont__ = mrConstante.Units.mrConstante.cDefautIsPositionIndicateurAmont;
                    }
                    else
                    {
                        FIsPositionIndicateurAmont__ = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsPositionIndicateurAmont), mrConstante.Units.mrConstante.cDefautIsPositionIndicateurAmont);
                    }

                    FIsFusion = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsFusion), mrConstante.Units.mrConstante.cDefautIsFusion);
                    // A drill count of "" or "0" means no drill on that axis, and any other value,
                    // such as "2", turns it on. Both flags are kept in state for the field
                    // helpers.
                    state.HasDrillLigne = !((SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCountDrillUpLigne), "") == 0)
                               || (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCountDrillUpLigne), "0") == 0));
                    state.HasDrillColonne = !((SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCountDrillUpColonne), "") == 0)
                               || (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCountDrillUpColonne), "0") == 0));
                    // Totals are listed as enum names in comma text. For example,
                    // "aSomme,aoMEDIAN" clears every flag and then sets the two entries for those
                    // types. A name outside TAgregationType is not skipped here.
                    slTemp2 = new TStringList();
                    slTemp2.CommaText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTotalLigne);
                    for (byte _for = (byte)mrConstante.TAgregationType.aSomme; _for <= (byte)mrConstante.TAgregationType.aoMEDIAN; _for++)
                    {
                        FTotalLigneArray[_for - 1] = false;
                    }

                    for (i = 0; i <= slTemp2.Count - 1; i++)
                    {
                        FTotalLigneArray[((byte)TypInfo.GetEnumValue(typeof(mrConstante.TAgregationType), slTemp2.get_Strings(i))) - 1] = true;
                    }

                    // Unlike most enum keys, the total positions are parsed with no empty-value
                    // fallback.
                    FPositionTotalLigne = (mrConstante.TPositionTotalType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cClePositionTotalLigne)));
                    slTemp2.Clear();
                    slTemp2.CommaText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTotalColonne);
                    for (byte _for = (byte)mrConstante.TAgregationType.aSomme; _for <= (byte)mrConstante.TAgregationType.aoMEDIAN; _for++)
                    {
                        FTotalColonneArray[_for - 1] = false;
                    }

                    for (i = 0; i <= slTemp2.Count - 1; i++)
                    {
                        FTotalColonneArray[((byte)TypInfo.GetEnumValue(typeof(mrConstante.TAgregationType), slTemp2.get_Strings(i))) - 1] = true;
                    }

                    slTemp2.Free();
                    FPositionTotalColonne = (mrConstante.TPositionTotalType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cClePositionTotalColonne)));
                    // Both sparkline positions start from cDefautSparklinePosition and are
                    // replaced only by filled keys.
                    FSparklinePositionLigne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
                    FSparklinePositionColonne = mrConstante.Units.mrConstante.cDefautSparklinePosition;
                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSparklinePositionLigne), "") != 0)
                    {
                        FSparklinePositionLigne = (mrConstante.TPositionTotalType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSparklinePositionLigne)));
                    }

                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSparklinePositionColonne), "") != 0)
                    {
                        FSparklinePositionColonne = (mrConstante.TPositionTotalType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TPositionTotalType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSparklinePositionColonne)));
                    }

                    // Tables and charts both read their colour list; other report types leave
                    // FCouleurList as it stood after Vider.
                    FCouleurList.ChargerViaCommentaire(this, aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCouleurList));
                }
                else if (tempCaseVariable == mrConstante.TReportType.etListing)
                {
                    // Listing flags. state.IsCreerZoneParChamp is not a field but is kept in state
                    // for the field helpers, and it decides whether zone names are read from the
                    // comment.
                    FIsAfficheLibelleListing = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleListing), mrConstante.Units.mrConstante.cDefautIsAfficheLibelleListing);
                    FIsFiltreAuto = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsFiltreAuto), mrConstante.Units.mrConstante.cDefautIsFiltreAuto);
                    FIsDistinct = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsDistinct), mrConstante.Units.mrConstante.cDefautListingIsDistinct);
                    FIsFormatZebre = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsFormatZebre), mrConstante.Units.mrConstante.cDefautIsFormatZebre);
                    state.IsCreerZoneParChamp = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsCreerZoneParChamp), mrConstante.Units.mrConstante.cDefautIsCreerZoneParChamp);
                    FIsCreerZoneListing = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsCreerZoneListing), mrConstante.Units.mrConstante.cDefautIsCreerZoneListing);
                    FIsLienACreer = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsLienACreer), mrConstante.Units.mrConstante.cDefautIsLienACreer);
                    FIsEcrireTableauParColonne = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleEcritureParColonne), mrConstante.Units.mrConstante.cDefautEcritureParColonne);
                    FIsAllAAfficher = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAllAAfficher), mrConstante.Units.mrConstante.cDefautIsAllAAfficher);
                    if (state.IsCreerZoneParChamp)
                    {
                        FNomZoneListingList.CommaText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNomZoneListingList);
                    }

                    // A listing zone name is kept only when zone creation is on; otherwise it is
                    // cleared.
                    if (FIsCreerZoneListing)
                    {
                        FNomZoneListing = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNomZoneListing);
                    }
                    else
                    {
                        FNomZoneListing = "";
                    }

                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasZoneNomChamp), "") != 0)
                    {
                        FHasZoneNomChamp = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasZoneNomChamp), mrConstante.Units.mrConstante.cDefautHasZoneNomChamp);
                    }

                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasTCD), "") != 0)
                    {
                        FHasTCD = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHasTCD), mrConstante.Units.mrConstante.cDefautHasTCD);
                        FIsTCDACote = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsTCDACote), mrConstante.Units.mrConstante.cDefautIsTCDAcote);
                        FNomTCD = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNomTCD);
                    }
                }
                else if (tempCaseVariable == mrConstante.TReportType.etCellule)
                {
                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementIndicateurCellule), "") == 0)
                    {
                        FAlignementIndicateurCellule = mrConstante.Units.mrConstante.cDefautAlignementIndicateurCellule;
                    }
                    else
                    {
                        FAlignementIndicateurCellule = (mrConstante.TAlignementIndicateurType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TAlignementIndicateurType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleAlignementIndicateurCellule)));
                    }
                }
                else if ((tempCaseVariable == mrConstante.TReportType.etCamembert)
                    || (tempCaseVariable == mrConstante.TReportType.etGraphique)
                    || (tempCaseVariable == mrConstante.TReportType.etJauge))
                {
                    // Chart, pie and gauge reports read size and type again. Here the chart type
                    // is parsed with no empty check, unlike the general read above.
                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurGraphe), "") != 0)
                    {
                        FHauteurGraphe = SysUtils.StrToInt(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurGraphe));
                    }
                    else
                    {
                        FHauteurGraphe = GetDefautHauteurGraphique();
                    }

                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurGraphe), "") != 0)
                    {
                        FLargeurGraphe = SysUtils.StrToInt(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurGraphe));
                    }
                    else
                    {
                        FLargeurGraphe = GetDefautLargeurGraphique();
                    }

                    FTypeGraphique = (mrConstante.TGraphiqueType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TGraphiqueType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleTypeGraphique)));
                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousTypeGraphique), "") == 0)
                    {
                        FSousTypeGraphique = mrConstante.Units.mrConstante.cDefautSousTypeGraphique;
                    }
                    else
                    {
                        FSousTypeGraphique = (mrConstante.TGraphiqueSousType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TGraphiqueSousType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleSousTypeGraphique)));
                    }

                    FIsGraphique3D = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsGraphique3D), mrConstante.Units.mrConstante.cDefautIsGraphique3D);
                    FIsLegende = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsLegende), mrConstante.Units.mrConstante.cDefautIsLegende);
                    FIsAnimerGraphique = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAnimerGraphique), mrConstante.Units.mrConstante.cDefautIsAnimerGraphique);
                    FIsAfficherBordureGraphiqueExt = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherBordureGraphiqueExt), mrConstante.Units.mrConstante.cDefautIsAfficherBordureGraphiqueExt);
                    FIsAfficherBordureGraphiqueInt = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherBordureGraphiqueInt), mrConstante.Units.mrConstante.cDefautIsAfficherBordureGraphiqueInt);
                    FIsAfficherBordureGraphiqueSeries = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherBordureGraphiqueSeries), mrConstante.Units.mrConstante.cDefautIsAfficherBordureGraphiqueSeries);
                    FIsAfficherMarqueurCourbe = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherMarqueurCourbe), mrConstante.Units.mrConstante.cDefautIsAfficherMarqueurCourbe);
                    // Colours are stored as integers and cast to TColor. A missing or non-numeric
                    // value gives the default colour.
                    FCouleurBordureSerie = (TColor)(SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCouleurBordureSerie), (int)mrConstante.Units.mrConstante.cDefautCouleurBordureSerie));
                    FCouleurFondGraphique = (TColor)(SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCouleurFondGraphique), (int)mrConstante.Units.mrConstante.cDefautCouleurFondGraphique));
                    FIsAfficherValeurGraphique = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherValeurGraphique), mrConstante.Units.mrConstante.cDefautIsAfficherValeurGraphique);
                    FIsAfficherLibellesCamembert = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherLibellesCamembert), mrConstante.Units.mrConstante.cDefautIsAfficherLibellesCamembert);
                    // When the pie-percentage key is missing, it follows the show-values flag,
                    // while the tooltip percentage below takes the opposite. For example, values
                    // shown and both keys missing gives pie percent true and tooltip percent
                    // false.
                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherValeursCamembertPourcentage), "") == 0)
                    {
                        FIsAfficherValeursCamembertPourcentage = FIsAfficherValeurGraphique;
                    }
                    else
                    {
                        FIsAfficherValeursCamembertPourcentage = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherValeursCamembertPourcentage), mrConstante.Units.mrConstante.cDefautIsAfficherValeursCamembertPourcentage);
                    }

                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherPourcentInfobulle), "") == 0)
                    {
                        FIsAfficherPourcentInfobulle = !FIsAfficherValeurGraphique;
                    }
                    else
                    {
                        FIsAfficherPourcentInfobulle = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherPourcentInfobulle), mrConstante.Units.mrConstante.cDefautIsAfficherPourcentInfobulle);
                    }

                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cClePositionLegende), "") == 0)
                    {
                        FPositionLegende = mrConstante.Units.mrConstante.cDefautPositionLegende;
                    }
                    else
                    {
                        FPositionLegende = (mrConstante.TPositionLegendeType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TPositionLegendeType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cClePositionLegende)));
                    }

                    FIsAfficherLibelleLegende = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherLibelleLegende), mrConstante.Units.mrConstante.cDefautIsAfficherLibelleLegende);
                    FIsAfficherLibelleAbscisse = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherLibelleAbscisse), mrConstante.Units.mrConstante.cDefautIsAfficherLibelleAbscisse);
                    FIsAfficherLibelleOrdonnee = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAfficherLibelleOrdonnee), mrConstante.Units.mrConstante.cDefautIsAfficherLibelleOrdonnee);
                    FNombreAbscisseAffiche = SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleNombreAbscisseAffiche), mrConstante.Units.mrConstante.cDefautNombreAbscisseAffiche);
                    FLibelleValeurBasseJauge = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLibelleValeurBasseJauge);
                    FLibelleValeurHauteJauge = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLibelleValeurHauteJauge);
                    FValeurMinOrdonnee = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurMinOrdonnee);
                    FValeurMaxOrdonnee = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurMaxOrdonnee);
                    FCouleurList.ChargerViaCommentaire(this, aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCouleurList));
                    // Size types change only when their key is filled; otherwise they keep their
                    // value from Vider.
                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurType), "") != 0)
                    {
                        FHauteurType = (mrConstante.TDimensionGraphiqueType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TDimensionGraphiqueType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleHauteurType)));
                    }

                    if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurType), "") != 0)
                    {
                        FLargeurType = (mrConstante.TDimensionGraphiqueType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TDimensionGraphiqueType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLargeurType)));
                    }

                    FIsCourbeCible = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsCourbeCible), mrConstante.Units.mrConstante.cDefautIsCourbeCible);
                    FValeurCible = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurCible);
                    FLibelleCible = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleLibelleCible);
                    FCouleurCible = (TColor)(SysUtils.StrToIntDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleCouleurCible), (int)mrConstante.Units.mrConstante.cDefautCouleurCible));
                    FIsGraphiqueRougeEtVert = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsGraphiqueRougeEtVert), mrConstante.Units.mrConstante.cDefautIsGraphiqueRougeEtVert);
                }
                else if (tempCaseVariable == mrConstante.TReportType.etZoneChamp)
                {
                    FIsConditionZoneChampVisible = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsConditionZoneChampVisible), mrConstante.Units.mrConstante.cDefautIsConditionZoneChampVisible);
                }

                // Rupture distances use StrToInt, so only an empty key falls back to its default,
                // and a non-numeric value raises an exception.
                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDistanceLargeurRupture), "") != 0)
                {
                    FDistanceLargeurRupture = SysUtils.StrToInt(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDistanceLargeurRupture));
                }
                else
                {
                    FDistanceLargeurRupture = mrConstante.Units.mrConstante.cDefautDistanceLargeurRupture;
                }

                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDistanceHauteurRupture), "") != 0)
                {
                    FDistanceHauteurRupture = SysUtils.StrToInt(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleDistanceHauteurRupture));
                }
                else
                {
                    FDistanceHauteurRupture = mrConstante.Units.mrConstante.cDefautDistanceHauteurRupture;
                }

                // Indicator, line and column fields are all loaded before any cross-reference is
                // resolved, because indicators point by name into all three lists. Gauges also
                // load their threshold colour fields.
                mrConstante.TReportType tempCaseVariable2 = this.EtatType;
                if ((tempCaseVariable2 == mrConstante.TReportType.etTableau)
                    || (tempCaseVariable2 == mrConstante.TReportType.etCamembert)
                    || (tempCaseVariable2 == mrConstante.TReportType.etGraphique)
                    || (tempCaseVariable2 == mrConstante.TReportType.etJauge))
                {
                    slTemp.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampIndicateurList);
                    ChargerChampReportViaSlTemp(this, ref state, slTemp);
                    slTemp.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampLigneList);
                    ChargerChampReportViaSlTemp(this, ref state, slTemp);
                    slTemp.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampColonneList);
                    ChargerChampReportViaSlTemp(this, ref state, slTemp);
                    if (this.EtatType == mrConstante.TReportType.etJauge)
                    {
                        slTemp.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampCouleurSeuilList);
                        ChargerChampReportViaSlTemp(this, ref state, slTemp);
                    }

                    // Percentage, running-total and variation settings each name a line, column or
                    // indicator field. Each non-empty name is turned into a field reference
                    // through GetByNom on the matching list.
                    for (state.i = 0; state.i <= FmrChampIndicateurList.Count - 1; state.i++)
                    {
                        if (SysUtils.CompareStr(FmrChampIndicateurList[state.i].Pourcentage.NomChampLigne, "") != 0)
                        {
                            FmrChampIndicateurList[state.i].SetAffichageReferenceLigne(FmrChampLigneList.GetByNom(FmrChampIndicateurList[state.i].Pourcentage.NomChampLigne));
                        }

                        if (SysUtils.CompareStr(FmrChampIndicateurList[state.i].Pourcentage.NomChampColonne, "") != 0)
                        {
                            FmrChampIndicateurList[state.i].SetAffichageReferenceColonne(FmrChampColonneList.GetByNom(FmrChampIndicateurList[state.i].Pourcentage.NomChampColonne));
                        }

                        if (SysUtils.CompareStr(FmrChampIndicateurList[state.i].Pourcentage.NomChampIndicateur, "") != 0)
                        {
                            FmrChampIndicateurList[state.i].SetAffichageReferenceIndicateur(FmrChampIndicateurList.GetByNom(FmrChampIndicateurList[state.i].Pourcentage.NomChampIndicateur));
                        }

                        if (SysUtils.CompareStr(FmrChampIndicateurList[state.i].Cumul.NomChampLigne, "") != 0)
                        {
                            FmrChampIndicateurList[state.i].SetCumulReferenceLigne(FmrChampLigneList.GetByNom(FmrChampIndicateurList[state.i].Cumul.NomChampLigne));
                        }

                        if (SysUtils.CompareStr(FmrChampIndicateurList[state.i].Cumul.NomChampColonne, "") != 0)
                        {
                            FmrChampIndicateurList[state.i].SetCumulReferenceColonne(FmrChampColonneList.GetByNom(FmrChampIndicateurList[state.i].Cumul.NomChampColonne));
                        }

                        if (SysUtils.CompareStr(FmrChampIndicateurList[state.i].DifferenceVariation.NomChampLigne, "") != 0)
                        {
                            FmrChampIndicateurList[state.i].SetDifferenceVariationReferenceLigne(FmrChampLigneList.GetByNom(FmrChampIndicateurList[state.i].DifferenceVariation.NomChampLigne));
                        }

                        if (SysUtils.CompareStr(FmrChampIndicateurList[state.i].DifferenceVariation.NomChampColonne, "") != 0)
                        {
                            FmrChampIndicateurList[state.i].SetDifferenceVariationReferenceColonne(FmrChampColonneList.GetByNom(FmrChampIndicateurList[state.i].DifferenceVariation.NomChampColonne));
                        }
                    }

                    // Once references are set, each indicator is completed through
                    // CompleterInformation, which gets the shared state and the list that holds
                    // the field.
                    for (state.i = 0; state.i <= mrChampIndicateurList.Count - 1; state.i++)
                    {
                        CompleterInformation(this, ref state, mrChampIndicateurList[state.i], mrChampIndicateurList);
                    }
                }
                else if (tempCaseVariable2 == mrConstante.TReportType.etListing)
                {
                    slTemp.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampListingList);
                    ChargerChampReportViaSlTemp(this, ref state, slTemp);
                    // Each listing field is completed, and its zone name is appended to
                    // FNomZoneListingList after any names read from the comment earlier.
                    for (state.i = 0; state.i <= mrChampListingList.Count - 1; state.i++)
                    {
                        CompleterInformation(this, ref state, mrChampListingList[state.i], mrChampListingList);
                        FNomZoneListingList.Add(mrChampListingList[state.i].NomZoneListing);
                    }
                }
                else if (tempCaseVariable2 == mrConstante.TReportType.etCellule)
                {
                    slTemp.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampCelluleList);
                    ChargerChampReportViaSlTemp(this, ref state, slTemp);
                    for (state.i = 0; state.i <= mrChampCelluleList.Count - 1; state.i++)
                    {
                        CompleterInformation(this, ref state, mrChampCelluleList[state.i], mrChampCelluleList);
                    }
                }
                else if ((tempCaseVariable2 == mrConstante.TReportType.etZoneLibre)
                    || (tempCaseVariable2 == mrConstante.TReportType.etZoneChamp)
                    || (tempCaseVariable2 == mrConstante.TReportType.etComboBox)
                    || (tempCaseVariable2 == mrConstante.TReportType.etListe))
                {
                    // Free zones load no condition fields, and field zones do not read the default
                    // condition values. Combo boxes and lists do both.
                    if (this.EtatType != mrConstante.TReportType.etZoneLibre)
                    {
                        slTemp.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampConditionList);
                        ChargerChampReportViaSlTemp(this, ref state, slTemp);
                    }

                    if (this.EtatType != mrConstante.TReportType.etZoneChamp)
                    {
                        FValeurDefautConditionInter = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurDefautConditionInter);
                        FValeurDefautCondition = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurDefautCondition);
                        FValeurDefautAffiche = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleValeurDefautAffiche);
                    }

                    mrConstante.TReportType tempCaseVariable3 = this.EtatType;
                    if ((tempCaseVariable3 == mrConstante.TReportType.etListe)
                        || (tempCaseVariable3 == mrConstante.TReportType.etComboBox))
                    {
                        // Combo boxes and lists use cDefautCondIsAllAAfficher as their fallback,
                        // not the listing default used above.
                        FIsAllAAfficher = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsAllAAfficher), mrConstante.Units.mrConstante.cDefautCondIsAllAAfficher);
                        FIsEmptyAAfficher = SysUtils.StrToBoolDef(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleIsEmptyAAfficher), mrConstante.Units.mrConstante.cDefautIsEmptyAAfficher);
                    }
                }

                // In the Builder product, chart and pie reports become tables after their fields
                // are loaded. The field is assigned directly rather than through SetEtatType.
                if (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pBuilder)
                {
                    if ((FEtatType == mrConstante.TReportType.etGraphique)
                        || (FEtatType == mrConstante.TReportType.etCamembert))
                    {
                        FEtatType = mrConstante.TReportType.etTableau;
                    }
                }

                // Outside the web, a type whose ordinal is at least 3 and either below 9 or equal
                // to etTitre stops here. The result is still false, and ruptures, filters, formats
                // and incompatibility reporting are skipped.
                if ((mrFormatCellule.Units.mrFormatCellule.QuelTableur() != mrConstante.TTableurType.tWeb)
                    && ((byte)FEtatType >= 3)
                    && (((byte)FEtatType < 9) || (FEtatType == mrConstante.TReportType.etTitre)))
                {
                    return Result;
                }

                slTemp.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleChampRuptureList);
                ChargerChampReportViaSlTemp(this, ref state, slTemp);
                // The fixed lines and columns are detected by whether the key exists, not by its
                // value. For example, a "FixerLigne=" style entry with an empty value still turns
                // fixing on.
                FIsFixerLigne = !(aslCommentaire.IndexOfName(mrConstante.Units.mrConstante.cCleFixerLigne) == -1);
                if (FIsFixerLigne)
                {
                    FmrFixerLigne.ChargerViaCommentaire(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFixerLigne));
                }

                FIsFixerColonne = !(aslCommentaire.IndexOfName(mrConstante.Units.mrConstante.cCleFixerColonne) == -1);
                if (FIsFixerColonne)
                {
                    FmrFixerColonne.ChargerViaCommentaire(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFixerColonne));
                }

                // The where filter tree is rebuilt from scratch: the old root group is released
                // and cleared before any entry is read.
                slTemp.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFiltreList);
                ((mrFiltre.TmrFiltreGroupe)mrFiltreWhere).Liberer();
                mrFiltreWhere = null;
                filtreList = new mrFiltre.TmrFiltreList();
                slTemp2 = new TStringList();
                for (state.i = 0; state.i <= slTemp.Count - 1; state.i++)
                {
                    // Each entry is comma text whose first item names the filter class.
                    // "TmrFiltreGroupe" and "TmrFiltreReportGroupe" both give a report group, and
                    // any other unknown name aborts the load with an exception.
                    slTemp2.CommaText = slTemp.get_Strings(state.i);
                    if (SysUtils.SameText(slTemp2.get_Strings(0), "TmrFiltre"))
                    {
                        filtre = new mrFiltre.TmrFiltre(this);
                    }
                    else if (SysUtils.SameText(slTemp2.get_Strings(0), "TmrFiltreGroupe"))
                    {
                        filtre = new mrFiltreReport.TmrFiltreReportGroupe(this);
                    }
                    else if (SysUtils.SameText(slTemp2.get_Strings(0), "TmrFiltreReportGroupe"))
                    {
                        filtre = new mrFiltreReport.TmrFiltreReportGroupe(this);
                    }
                    else if (SysUtils.SameText(slTemp2.get_Strings(0), "TmrFiltreReport"))
                    {
                        filtre = new mrFiltreReport.TmrFiltreReport(this);
                    }
                    else
                    {
                        throw new Exception("Type de filtre non reconnu : " + slTemp2.get_Strings(0));
                    }

                    // The filter joins the temporary list before its parent is looked up, so
                    // GetGroupeByNom can only find groups loaded earlier. A parent must appear
                    // before its children.
                    filtreList.Add(filtre);
                    filtre.ChargerViaCommentaire(this.FmrModele, slTemp.get_Strings(state.i));
                    filtre.mrGroupeParent = filtreList.GetGroupeByNom(slTemp2.get_Values(mrConstante.Units.mrConstante.cCleGroupeParent));
                    if (filtre.mrGroupeParent != null)
                    {
                        filtre.mrGroupeParent.mrFiltreList.Add(filtre);
                    }

                    // With a model loaded, a plain filter whose field could not be resolved is
                    // detached from its parent and the list, then deleted.
                    if ((filtre is mrFiltre.TmrFiltre)
                        && (((mrFiltre.TmrFiltre)(filtre)).mrChamp == null)
                        && (FmrModele != null))
                    {
                        if (filtre.mrGroupeParent != null)
                        {
                            filtre.mrGroupeParent.mrFiltreList.Remove(filtre);
                        }

                        filtreList.Remove(filtre);
                        filtre.Supprimer();
                    }

                    // On the web, a new report filter is recorded as a permanent incompatibility,
                    // with a list or prompt wording depending on its choice type. It is
                    // deactivated unless the report comes from a workbook import.
                    if ((mrFormatCellule.Units.mrFormatCellule.QuelTableur() == mrConstante.TTableurType.tWeb)
                        && (filtre is mrFiltreReport.TmrFiltreReport)
                        && ((mrFiltreReport.TmrFiltreReport)(filtre)).IsNouvelle)
                    {
                        if (((mrFiltreReport.TmrFiltreReport)(filtre)).Choix == mrConstante.TChoixType.cListe)
                        {
                            IncompatibiliteWebPermanente = IncompatibiliteWebPermanente + "- " + mrResourceString.Units.mrResourceString.rs_FonctionnaliteFiltreNouvelleListe + "\r" + "\n";
                        }
                        else
                        {
                            IncompatibiliteWebPermanente = IncompatibiliteWebPermanente + "- " + mrResourceString.Units.mrResourceString.rs_FonctionnaliteFiltreNouvelleInvite + "\r" + "\n";
                        }

                        IsIncompatibiliteDetectee = true;
                        if (!IsImportClasseur)
                        {
                            ((mrFiltreReport.TmrFiltreReport)(filtre)).IsActif = false;
                        }
                    }

                    // The first entry is taken as the root of the where tree and cast to a report
                    // group.
                    if (state.i == 0)
                    {
                        mrFiltreWhere = (mrFiltreReport.TmrFiltreReportGroupe)(filtre);
                    }
                }

                // A comment with no where entries gets an empty root group named "Racine", so
                // mrFiltreWhere is set before MAJ is called.
                if (mrFiltreWhere == null)
                {
                    mrFiltreWhere = new mrFiltreReport.TmrFiltreReportGroupe(this, (mrFiltre.TmrFiltreGroupe)null, "Racine");
                }

                mrFiltreWhere.MAJ(true);
                // The having tree is rebuilt the same way and reuses the temporary filter list and
                // slTemp2 after clearing them.
                slTemp.DelimitedText = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFiltreHaving);
                ((mrFiltre.TmrFiltreGroupe)mrFiltreHaving).Liberer();
                mrFiltreHaving = null;
                filtreList.Clear();
                slTemp2.Clear();
                for (state.i = 0; state.i <= slTemp.Count - 1; state.i++)
                {
                    slTemp2.CommaText = slTemp.get_Strings(state.i);
                    if (SysUtils.SameText(slTemp2.get_Strings(0), "TmrFiltre"))
                    {
                        filtre = new mrFiltre.TmrFiltre(this);
                    }
                    else if (SysUtils.SameText(slTemp2.get_Strings(0), "TmrFiltreGroupe"))
                    {
                        filtre = new mrFiltreReport.TmrFiltreReportGroupe(this);
                    }
                    else if (SysUtils.SameText(slTemp2.get_Strings(0), "TmrFiltreReportGroupe"))
                    {
                        filtre = new mrFiltreReport.TmrFiltreReportGroupe(this);
                    }
                    else if (SysUtils.SameText(slTemp2.get_Strings(0), "TmrFiltreReport"))
                    {
                        filtre = new mrFiltreReport.TmrFiltreReport(this);
                    }
                    else
                    {
                        throw new Exception("Type de filtre non reconnu : " + slTemp2.get_Strings(0));
                    }

                    filtreList.Add(filtre);
                    filtre.ChargerViaCommentaire(this.FmrModele, slTemp.get_Strings(state.i));
                    filtre.mrGroupeParent = filtreList.GetGroupeByNom(slTemp2.get_Values(mrConstante.Units.mrConstante.cCleGroupeParent));
                    if (filtre.mrGroupeParent != null)
                    {
                        filtre.mrGroupeParent.mrFiltreList.Add(filtre);
                    }

                    // In the having tree, a plain filter with no resolved field is deleted whether
                    // or not a model is loaded. There is no web check here.
                    if ((filtre is mrFiltre.TmrFiltre)
                        && (((mrFiltre.TmrFiltre)(filtre)).mrChamp == null))
                    {
                        filtre.Supprimer();
                    }

                    if (state.i == 0)
                    {
                        mrFiltreHaving = (mrFiltreReport.TmrFiltreReportGroupe)(filtre);
                    }
                }

                // The temporary filter list and slTemp2 are freed only after both trees are built,
                // since both loops use them.
                slTemp2.Free();
                filtreList.Free();
                if (mrFiltreHaving == null)
                {
                    mrFiltreHaving = new mrFiltreReport.TmrFiltreReportGroupe(this, (mrFiltre.TmrFiltreGroupe)null, "Racine");
                }

                mrFiltreHaving.MAJ(true);
                if (SysUtils.CompareStr(aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFormatType), "") != 0)
                {
                    FFormatType = (mrConstante.TFormatType)((byte)TypInfo.GetEnumValue(typeof(mrConstante.TFormatType), aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleFormatType)));
                }
                else
                {
                    FFormatType = mrConstante.Units.mrConstante.cDefautFormat;
                }

                // Formats are reset for the chosen format type before any stored cell format is
                // read, so a usage with no stored settings keeps the reset values.
                InitialiserFormat(FmrFormatReportArray, FFormatType);
                // Each cell usage from rnpLigneValeur up to, but not including, rnpSparklineLigne
                // reads its settings from the key named after its enum value. For example,
                // rnpLigneValeur reads the "rnpLigneValeur" key.
                for (NUsage = mrFormatCellule.TDispositionCelluleType.rnpLigneValeur; NUsage < mrFormatCellule.TDispositionCelluleType.rnpSparklineLigne; NUsage++)
                {
                    if ((mrReport.Units.mrReport.IsCommentaireMyReport(aslCommentaire))
                        || (NUsage != mrFormatCellule.TDispositionCelluleType.rnpLigneLibelle)
                            && (NUsage != mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle))
                    {
                        FmrFormatReportArray[(byte)NUsage].ChargerViaCommentaire(aTableur, aslCommentaire.get_Values(TypInfo.GetEnumName(typeof(mrFormatCellule.TDispositionCelluleType), (int)NUsage)));
                    }
                }

                FConfigurationZoom = aslCommentaire.get_Values(mrConstante.Units.mrConstante.cCleConfigurationZoom);
                // The sorted rupture list is built only now, after the rupture fields have been
                // loaded above.
                RemplirChampRuptureTrieeList();
                // Success is recorded before incompatibilities are checked, so reported
                // incompatibilities never turn the result into false.
                Result = true;
                // Text gathered in state by the field helpers is joined with what
                // GererIncompatibilite returns for the whole comment.
                state.incompatibiliteWeb = state.incompatibiliteWeb + GererIncompatibilite(aslCommentaire, aGererErreurChargement);
                if ((!mrCommun.Units.mrCommun.mrCommun_IsSDK)
                    && (SysUtils.CompareStr(state.incompatibiliteWeb, "") != 0))
                {
                    // Outside the SDK, any incompatibility text becomes the load message. It is
                    // sent to the callback when one is given, or otherwise shown through
                    // ClassMessageErreur with the report name. Both use the current page name as
                    // the format argument.
                    FErreurChargement = state.incompatibiliteWeb;
                    if (aGererErreurChargement != null)
                    {
                        aGererErreurChargement(this, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FonctionnaliteIncompatible + "\r" + "\n" + "\r" + "\n" + state.incompatibiliteWeb, new Object[] {
                            mrEditeur.Units.mrEditeur.GetNomPage()
                        }));
                    }
                    else
                    {
                        ClassMessageErreur(TObjectHelper.ClassType(this) as ReportContext, SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FonctionnaliteIncompatible + "\r" + "\n" + "\r" + "\n" + state.incompatibiliteWeb, new Object[] {
                                mrEditeur.Units.mrEditeur.GetNomPage()
                            }), Nom, false);
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the early returns and exceptions, so the shared
                // list is always freed.
                slTemp.Free();
            }

            return Result;
        }
    }
}
