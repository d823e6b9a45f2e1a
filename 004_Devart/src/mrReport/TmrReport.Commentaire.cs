/*
 * Turns a report's settings into the comment text that describes it, and reads such text back.
 * Commentaire writes one key=value item per setting into a string list, in a fixed order that
 * begins with the signature, and calls itself on each sub-report. It then joins the list as
 * delimited text and compresses it when the report's compression flag is set.
 * ChargerViaCommentaire decompresses and splits that text and hands the list to Charger. Both
 * prepare their list with InitialiserSLCommentaire, so the text one side joins is the text the
 * other side splits.
 */
namespace mrReport
{
    using System;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;

    /// <summary>
    /// The comment of a report (its definition as key:value items, the form Charger reads),
    /// the loading of its fields, and the steps Executer runs around the dimension engine.
    /// </summary>
    public partial class TmrReport
    {
        /// <summary>
        /// Loads the report from the text of its comment, compressed or not: the text is split
        /// the way Charger reads it, then Charger runs with the same arguments.
        /// </summary>
        public bool ChargerViaCommentaire(mrFormatCellule.TmrTableur aTableur, string aCommentaire, bool aIsAvecAvertissement, bool aIsZapperModele, TmrReport aReportFinal, mrComponent.TGererErreurChargement aGererErreurChargement, TRemplacerModele aRemplacerModele)
        {
            // Result is set only inside the try; if Charger raises, the finally block frees the
            // list and the exception leaves the method without a result.
            bool Result;
            // The list is created before the try, so the finally block can always free it, and no
            // partly built object is left behind.
            TStringList slCommentaire = new TStringList();
            try
            {
                // This is the same preparation Commentaire gives its list before writing, so the
                // item separators and quoting used here match those used when the text was joined.
                mrReport.Units.mrReport.InitialiserSLCommentaire(slCommentaire);
                // A null comment is read as the empty string. Assigning DelimitedText clears the
                // list and splits the text into its "key=value" items, so nothing from a previous
                // parse remains. An empty comment gives an empty list, and every key Charger asks
                // for then reads as "".
                slCommentaire.DelimitedText = mrReport.Units.mrReport.DecompresserCommentaire(aCommentaire ?? "");
                // Every argument goes to Charger unchanged, and this method's result is Charger's
                // result.
                Result = Charger(aTableur, slCommentaire, aIsAvecAvertissement, aIsZapperModele, aReportFinal, aGererErreurChargement, aRemplacerModele);
            }
            finally
            {
                // The list is freed even when decompression, parsing or Charger raises.
                slCommentaire.Free();
            }
            return Result;
        }

        /// <summary>
        /// The comment of the report: the signature, then every key Charger reads with the value
        /// the report holds (booleans and numbers as text, enums by name, lists in their own
        /// delimited forms, sub-reports with their line breaks as "#10"). With the compression
        /// flag the text is compressed. The position arguments place the report on a sheet,
        /// which the comment does not hold; aIsFichier marks a comment written to a file.
        /// </summary>
        public string Commentaire(int aLigne, int aColonne, int aHauteur, int aLargeur, string aAdresse, bool aIsSousReport, bool aIsReduire, bool aIsFichier)
        {
            string Result;
            int i;
            // The loop variable that walks the kinds of cell layout whose formats are written.
            mrFormatCellule.TDispositionCelluleType NUsage;
            // The loop variable that walks the aggregation kinds, once for row totals and once for
            // column totals.
            mrConstante.TAgregationType Agregation;
            // slCommentaire collects the items of the final text. slTemp joins the titles, and
            // slTemp2 is reused for each comma-joined list, so it is cleared before every reuse.
            TStringList slCommentaire = new TStringList();
            TStringList slTemp = new TStringList();
            TStringList slTemp2 = new TStringList();
            try
            {
                // This is the same preparation ChargerViaCommentaire applies, so the joined text
                // splits back into exactly these items.
                mrReport.Units.mrReport.InitialiserSLCommentaire(slCommentaire);
                // The titles are joined with a line feed between items, and DelimitedText puts '*'
                // around any item it has to quote. The whole joined string is then stored as the
                // value of a single key.
                slTemp.Delimiter = '\n';
                slTemp.QuoteChar = '*';
                // The signature is a bare item with no '=' and comes first. Every set_Values below
                // either replaces an existing key or appends a new one at the end, so the items
                // follow the order of these calls.
                slCommentaire.Add(mrConstante.Units.mrConstante.cCleMyReport);
                // The version is always written, and its text comes from GetVersion.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleVersion, mrConstante.Units.mrConstante.GetVersion());
                // The project name is written only when the report's owner is a project; otherwise
                // the key is absent and reads back as "".
                if (TComponentHelper.get_Owner(this) is mrProjet.TmrProjet)
                    slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleProjet, ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).Nom);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleNom, this.Nom);
                // Enums are stored by their identifier rather than their ordinal, through RTTI, so
                // Charger must map the name back to the value.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleEtatType, TypInfo.GetEnumName(typeof(mrConstante.TReportType), (int)FEtatType));
                // A title with neither language nor text holds nothing (and an empty item would
                // not survive the delimited text), so it is left out.
                for (i = 0; i <= FmrTitreList.Count - 1; i++)
                    if (FmrTitreList[i].Commentaire() != "")
                        slTemp.Add(FmrTitreList[i].Commentaire());
                // Assigning an empty value through the Values setter of a TStrings deletes the
                // item. When every title is empty, the joined text is "", so the key does not
                // appear in the comment at all.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleTitreList, slTemp.DelimitedText);
                // The dossier, model and language references are written only when they are set.
                // The model is identified by its tree name and the language by its Id.
                if (FmrDossierDiffuse != null)
                    slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleDossier, FmrDossierDiffuse.Nom);
                if (FmrModele != null)
                    slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleModele, FmrModele.NomArbre(""));
                if (FmrLangue != null)
                    slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleLangueEC, FmrLangue.Id);
                // Only fAffecter gives "True"; every other formatting value writes "False".
                // Passing true to BoolToStr writes "True"/"False" rather than "-1"/"0".
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAFormater, SysUtils.BoolToStr(FFormatage == mrConstante.TFormatageType.fAffecter, true));
                // The detail sheet names are written as comma text, and only for a master report.
                if (FIsMaitre)
                    slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleNomFeuilleDetailList, FNomFeuilleDetailList.CommaText);
                // Under this key the comment holds the zone's name rather than a boolean, and it
                // is written only when the report has a zone.
                if (FHasZoneReport)
                    slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleHasZoneReport, FNomZoneReport);
                // Sub-reports are stored whole under cCleSousReport0, 1, ... with their line
                // breaks written "#10", as Charger expects.
                for (i = 0; i <= FmrSousReportList.Count - 1; i++)
                    slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleSousReport + SysUtils.IntToStr(i),
                        SysUtils.StringReplace(SysUtils.StringReplace(FmrSousReportList[i].Commentaire(aLigne, aColonne, aHauteur, aLargeur, aAdresse, true, aIsReduire, aIsFichier), "\r\n", "#10", (TReplaceFlags)(1 << (int)TReplaceFlag.rfReplaceAll)), "\n", "#10", (TReplaceFlags)(1 << (int)TReplaceFlag.rfReplaceAll)));
                // Virtual links are written as "field1=field2" pairs in comma text. For example,
                // links between A and B and between C and D give "A=B,C=D".
                slTemp2.Clear();
                for (i = 0; i <= FmrLienVirtuelList.Count - 1; i++)
                    slTemp2.Add(FmrLienVirtuelList[i].mrChamp1.Nom + "=" + FmrLienVirtuelList[i].mrChamp2.Nom);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleLienVirtuelList, slTemp2.CommaText);
                // The table a sub-report is shown in is written only for a sub-report.
                if (FIsSousReport)
                    slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleVisuelTable, FmrVisuelTable.Commentaire());
                slTemp2.Clear();
                // The total arrays are indexed by ordinal minus one, so the loop runs from aSomme
                // to aoMEDIAN and reads the slot for each kind. If only aSomme and aoMEDIAN are
                // set, the value is "aSomme,aoMEDIAN". With none set, the value is "" and the key
                // is dropped.
                for (Agregation = mrConstante.TAgregationType.aSomme; Agregation <= mrConstante.TAgregationType.aoMEDIAN; Agregation++)
                    if (FTotalLigneArray[(byte)Agregation - 1])
                        slTemp2.Add(TypInfo.GetEnumName(typeof(mrConstante.TAgregationType), (int)Agregation));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleTotalLigne, slTemp2.CommaText);
                slTemp2.Clear();
                // This is the same walk as for the row totals, read from the column total array.
                for (Agregation = mrConstante.TAgregationType.aSomme; Agregation <= mrConstante.TAgregationType.aoMEDIAN; Agregation++)
                    if (FTotalColonneArray[(byte)Agregation - 1])
                        slTemp2.Add(TypInfo.GetEnumName(typeof(mrConstante.TAgregationType), (int)Agregation));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleTotalColonne, slTemp2.CommaText);
                slTemp2.Clear();
                // Each colour entry writes its own Commentaire text as one comma item.
                for (i = 0; i <= FCouleurList.Count - 1; i++)
                    slTemp2.Add(FCouleurList[i].Commentaire());
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleCouleurList, slTemp2.CommaText);
                // A zone per listing field: Charger rebuilds the list of zone names from the
                // fields, so only the flag is written.
                for (i = 0; i <= FmrChampListingList.Count - 1; i++)
                    if (FmrChampListingList[i].NomZoneListing != "")
                        slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsCreerZoneParChamp, SysUtils.BoolToStr(true, true));
                // The fixed row and fixed column settings are written only when their flags are
                // on.
                if (FIsFixerLigne)
                    slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleFixerLigne, FmrFixerLigne.Commentaire());
                if (FIsFixerColonne)
                    slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleFixerColonne, FmrFixerColonne.Commentaire());
                // The WHERE filters and the HAVING filters are stored under separate keys, each
                // serialized by CommentaireFiltre.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleFiltreList, CommentaireFiltre(mrFiltreWhere));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleFiltreHaving, CommentaireFiltre(mrFiltreHaving));
                // The field lists, one item per field (see CommentaireChamp).
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleChampIndicateurList, CommentaireChampList(FmrChampIndicateurList));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleChampLigneList, CommentaireChampList(FmrChampLigneList));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleChampColonneList, CommentaireChampList(FmrChampColonneList));
                // The colour-threshold fields are stored under the cCleChampCouleurSeuilList key.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleChampCouleurSeuilList, CommentaireChampList(FmrChampSeuilCouleurList));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleChampListingList, CommentaireChampList(FmrChampListingList));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleChampCelluleList, CommentaireChampList(FmrChampCelluleList));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleChampConditionList, CommentaireChampList(FmrChampConditionList));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleChampRuptureList, CommentaireChampList(FmrChampRuptureList));
                // Each layout kind from rnpLigneValeur up to, but not including, rnpSparklineLigne
                // is written under its own enum name as the key. Its format is taken from the
                // array at that kind's ordinal. Kinds from rnpSparklineLigne on are not written.
                for (NUsage = mrFormatCellule.TDispositionCelluleType.rnpLigneValeur; NUsage < mrFormatCellule.TDispositionCelluleType.rnpSparklineLigne; NUsage++)
                    slCommentaire.set_Values(TypInfo.GetEnumName(typeof(mrFormatCellule.TDispositionCelluleType), (int)NUsage), CommentaireFormat(FmrFormatReportArray[(byte)NUsage]));
                // From here each boolean is written as "True" or "False". Such a value is never
                // empty, so these keys are always present.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsHorodateMax, SysUtils.BoolToStr(FIsHorodateMax, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAutoFit, SysUtils.BoolToStr(FIsAutoFit, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAutoFitLigne, SysUtils.BoolToStr(FIsAutoFitLigne, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsListeAvecMacro, SysUtils.BoolToStr(FIsListeAvecMacro, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsForcerCalcul, SysUtils.BoolToStr(FIsForcerCalcul, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAutoriserViewer, SysUtils.BoolToStr(FIsAutoriserViewer, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsCreatedByViewer, SysUtils.BoolToStr(FIsCreatedByViewer, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsMentionnerChampSupplementaire, SysUtils.BoolToStr(FIsMentionnerChampSupplementaire, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAffecterMasque, SysUtils.BoolToStr(FIsAffecterMasque, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsMajValeurAuto, SysUtils.BoolToStr(FIsMajValeurAuto, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAjoutSupprLigne, SysUtils.BoolToStr(FIsAjoutSupprLigne, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAjoutSupprColonne, SysUtils.BoolToStr(FIsAjoutSupprColonne, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsLangueUtilisateur, SysUtils.BoolToStr(FIsLangueUtilisateur, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsReduireCommentaire, SysUtils.BoolToStr(FIsReduireCommentaire, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsCompresserCommentaire, SysUtils.BoolToStr(FIsCompresserCommentaire, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsMaitre, SysUtils.BoolToStr(FIsMaitre, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsDetail, SysUtils.BoolToStr(FIsDetail, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsNouveauLienSimple, SysUtils.BoolToStr(FIsNouveauLienSimple, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsMultiReportFusionnerDetail, SysUtils.BoolToStr(FIsMultiReportFusionnerDetail, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsSousReport, SysUtils.BoolToStr(FIsSousReport, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsExecuterAvecGraphe, SysUtils.BoolToStr(FIsExecuterAvecGraphe, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsGrapheSansSsTotaux, SysUtils.BoolToStr(FIsGrapheSansSsTotaux, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsGraphique3D, SysUtils.BoolToStr(FIsGraphique3D, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsLegende, SysUtils.BoolToStr(FIsLegende, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsModeAvance, SysUtils.BoolToStr(FIsModeAvance, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherBoutonMAJ, SysUtils.BoolToStr(FIsAfficherBoutonMAJ, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherBoutonExport, SysUtils.BoolToStr(FIsAfficherBoutonExport, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsMasquerBordureReport, SysUtils.BoolToStr(FIsMasquerBordureReport, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleLigne, SysUtils.BoolToStr(FIsAfficheLibelleLigne, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleColonne, SysUtils.BoolToStr(FIsAfficheLibelleColonne, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleIndicateur, SysUtils.BoolToStr(FIsAfficheLibelleIndicateur, true));
                // The value is read from the field FIsPositionIndicateurAmont__.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsPositionIndicateurAmont, SysUtils.BoolToStr(FIsPositionIndicateurAmont__, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsFusion, SysUtils.BoolToStr(FIsFusion, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficheLibelleListing, SysUtils.BoolToStr(FIsAfficheLibelleListing, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsFiltreAuto, SysUtils.BoolToStr(FIsFiltreAuto, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsDistinct, SysUtils.BoolToStr(FIsDistinct, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsFormatZebre, SysUtils.BoolToStr(FIsFormatZebre, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsCreerZoneListing, SysUtils.BoolToStr(FIsCreerZoneListing, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsLienACreer, SysUtils.BoolToStr(FIsLienACreer, true));
                // The key cCleEcritureParColonne holds the flag FIsEcrireTableauParColonne.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleEcritureParColonne, SysUtils.BoolToStr(FIsEcrireTableauParColonne, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAllAAfficher, SysUtils.BoolToStr(FIsAllAAfficher, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleHasZoneNomChamp, SysUtils.BoolToStr(FHasZoneNomChamp, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleHasTCD, SysUtils.BoolToStr(FHasTCD, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsTCDACote, SysUtils.BoolToStr(FIsTCDACote, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAnimerGraphique, SysUtils.BoolToStr(FIsAnimerGraphique, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherBordureGraphiqueExt, SysUtils.BoolToStr(FIsAfficherBordureGraphiqueExt, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherBordureGraphiqueInt, SysUtils.BoolToStr(FIsAfficherBordureGraphiqueInt, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherBordureGraphiqueSeries, SysUtils.BoolToStr(FIsAfficherBordureGraphiqueSeries, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherMarqueurCourbe, SysUtils.BoolToStr(FIsAfficherMarqueurCourbe, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherValeurGraphique, SysUtils.BoolToStr(FIsAfficherValeurGraphique, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherLibellesCamembert, SysUtils.BoolToStr(FIsAfficherLibellesCamembert, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherValeursCamembertPourcentage, SysUtils.BoolToStr(FIsAfficherValeursCamembertPourcentage, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherPourcentInfobulle, SysUtils.BoolToStr(FIsAfficherPourcentInfobulle, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherLibelleLegende, SysUtils.BoolToStr(FIsAfficherLibelleLegende, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherLibelleAbscisse, SysUtils.BoolToStr(FIsAfficherLibelleAbscisse, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsAfficherLibelleOrdonnee, SysUtils.BoolToStr(FIsAfficherLibelleOrdonnee, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsCourbeCible, SysUtils.BoolToStr(FIsCourbeCible, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsGraphiqueRougeEtVert, SysUtils.BoolToStr(FIsGraphiqueRougeEtVert, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsConditionZoneChampVisible, SysUtils.BoolToStr(FIsConditionZoneChampVisible, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsEmptyAAfficher, SysUtils.BoolToStr(FIsEmptyAAfficher, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsHorodate, SysUtils.BoolToStr(FIsHorodate, true));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleIsMultiReport, SysUtils.BoolToStr(FIsMultiReport, true));
                // Colours are written as their integer value in decimal text.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleCouleurBordureSerie, SysUtils.IntToStr((int)FCouleurBordureSerie));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleCouleurFondGraphique, SysUtils.IntToStr((int)FCouleurFondGraphique));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleCouleurCible, SysUtils.IntToStr((int)FCouleurCible));
                // The counts and sizes are written as decimal text, so a value of 0 still yields a
                // key.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleNombreLignePourCombobox, SysUtils.IntToStr(FNombreLignePourComboBox));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleNbreLigneMaxFormatZebre, SysUtils.IntToStr(FNbreLigneMaxFormatZebre));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleHauteurGraphe, SysUtils.IntToStr(FHauteurGraphe));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleLargeurGraphe, SysUtils.IntToStr(FLargeurGraphe));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleHauteurListe, SysUtils.IntToStr(FHauteurListe));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleLargeurListe, SysUtils.IntToStr(FLargeurListe));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleReportMargin, SysUtils.IntToStr(FMargin));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cClePaddingCase, SysUtils.IntToStr(FPaddingCase));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleNombreAbscisseAffiche, SysUtils.IntToStr(FNombreAbscisseAffiche));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleDistanceLargeurRupture, SysUtils.IntToStr(FDistanceLargeurRupture));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleDistanceHauteurRupture, SysUtils.IntToStr(FDistanceHauteurRupture));
                // This enum and the ones that follow are written by name through RTTI.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleDispositionFiltreRupture, TypInfo.GetEnumName(typeof(mrConstante.TDispositionFiltreRupture), (int)FDispositionFiltreRupture));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleAbscisseGraphe, TypInfo.GetEnumName(typeof(mrConstante.TAbscisseGrapheType), (int)FAbscisseGraphe));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleTypeGraphique, TypInfo.GetEnumName(typeof(mrConstante.TGraphiqueType), (int)FTypeGraphique));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleSousTypeGraphique, TypInfo.GetEnumName(typeof(mrConstante.TGraphiqueSousType), (int)FSousTypeGraphique));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleAlignementHorizontal, TypInfo.GetEnumName(typeof(mrConstante.TAlignementHorzType), (int)FAlignementHorizontal));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleAlignementVertical, TypInfo.GetEnumName(typeof(mrConstante.TAlignementVertType), (int)FAlignementVertical));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleTypageCondition, TypInfo.GetEnumName(typeof(mrConstante.TChampType), (int)FTypageCondition));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleAlignementIndicateurTableau, TypInfo.GetEnumName(typeof(mrConstante.TAlignementIndicateurType), (int)FAlignementIndicateurTableau));
                // Four settings share the TPositionTotalType names: the row and column total
                // positions and the row and column sparkline positions.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cClePositionTotalLigne, TypInfo.GetEnumName(typeof(mrConstante.TPositionTotalType), (int)FPositionTotalLigne));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cClePositionTotalColonne, TypInfo.GetEnumName(typeof(mrConstante.TPositionTotalType), (int)FPositionTotalColonne));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleSparklinePositionLigne, TypInfo.GetEnumName(typeof(mrConstante.TPositionTotalType), (int)FSparklinePositionLigne));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleSparklinePositionColonne, TypInfo.GetEnumName(typeof(mrConstante.TPositionTotalType), (int)FSparklinePositionColonne));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleAlignementIndicateurCellule, TypInfo.GetEnumName(typeof(mrConstante.TAlignementIndicateurType), (int)FAlignementIndicateurCellule));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cClePositionLegende, TypInfo.GetEnumName(typeof(mrConstante.TPositionLegendeType), (int)FPositionLegende));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleHauteurType, TypInfo.GetEnumName(typeof(mrConstante.TDimensionGraphiqueType), (int)FHauteurType));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleLargeurType, TypInfo.GetEnumName(typeof(mrConstante.TDimensionGraphiqueType), (int)FLargeurType));
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleFormatType, TypInfo.GetEnumName(typeof(mrConstante.TFormatType), (int)FFormatType));
                // Text settings are stored as they are. An empty one removes its key, so Charger
                // reads "" for it.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleNomGraphe, FNomGraphe);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleTitreGraphe, FTitreGraphe);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleStyleCSS, FStyleCSS);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleStyleCelluleCSS, FStyleCelluleCSS);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleNomZoneListing, FNomZoneListing);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleNomTCD, FNomTCD);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleLibelleValeurBasseJauge, FLibelleValeurBasseJauge);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleLibelleValeurHauteJauge, FLibelleValeurHauteJauge);
                // The ordinate bounds and the target value are kept as text, not converted to
                // numbers.
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleValeurMinOrdonnee, FValeurMinOrdonnee);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleValeurMaxOrdonnee, FValeurMaxOrdonnee);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleValeurCible, FValeurCible);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleLibelleCible, FLibelleCible);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleValeurDefautConditionInter, FValeurDefautConditionInter);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleValeurDefautCondition, FValeurDefautCondition);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleValeurDefautAffiche, FValeurDefautAffiche);
                slCommentaire.set_Values(mrConstante.Units.mrConstante.cCleConfigurationZoom, FConfigurationZoom);
                // The list is joined as one delimited string, with each item quoted as the
                // preparation at the start requires.
                Result = slCommentaire.DelimitedText;
                // Compression is applied last, to the whole joined text. Each sub-report's text
                // was already compressed or not according to that sub-report's own flag.
                if (FIsCompresserCommentaire)
                    Result = mrReport.Units.mrReport.CompresserCommentaire(Result);
            }
            finally
            {
                // The lists are freed in the finally block in the reverse order of their creation,
                // even if a step above raised.
                slTemp2.Free();
                slTemp.Free();
                slCommentaire.Free();
            }
            return Result;
        }
    }
}
