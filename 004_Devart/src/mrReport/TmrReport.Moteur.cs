namespace mrReport
{
    using System;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using mrChampReport;
    using mrConstante;
    using mrMoteurDimension;

    /// <summary>
    /// The steps of a run around the dimension engine (fixed values, symbols, the row and column
    /// engines, the cross table), the formats, the sub-report link, and the SQL of a report.
    /// </summary>
    public partial class TmrReport
    {
        #region Formats and sub-reports
        /// <summary>
        /// Sets the cell formats of the theme aFormatType. The violet theme is the only one the
        /// tree holds: it is applied for fMyReport, and the other themes keep the formats as they
        /// are.
        /// </summary>
        internal void InitialiserFormat(mrFormatCellule.TmrFormatCellule[] aFormatArray, TFormatType aFormatType)
        {
            if (aFormatType == TFormatType.fMyReport)
                InitialiserFormatMyReportViolet(aFormatArray);
        }

        /// <summary>The formats of the default theme.</summary>
        public void InitialiserFormatParDefaut()
        {
            FFormatType = mrConstante.Units.mrConstante.cDefautFormat;
            InitialiserFormat(FmrFormatReportArray, FFormatType);
        }

        /// <summary>
        /// Makes this report a sub-report of aReportFinal (or a report of its own when
        /// aIsSousReport is false), with the table that shows it. aIsPropager hands the
        /// empty-sheet flag of the final report on.
        /// </summary>
        internal void DefinirSousReport(bool aIsSousReport, bool aIsPropager, TmrReport aReportFinal)
        {
            FIsSousReport = aIsSousReport;
            FmrReportFinal = aIsSousReport ? aReportFinal : null;
            // A sub-report is drawn as a table of the final report's model view.
            if (aIsSousReport && (FmrVisuelTable == null))
                FmrVisuelTable = new mrVisuelTable.TmrVisuelTable(this);
            if (aIsSousReport && aIsPropager && (aReportFinal != null))
                FIsVider = aReportFinal.FIsVider;
        }

        /// <summary>
        /// The features of the loaded report the web does not offer, one "- feature" line each:
        /// the permanent ones found while loading, when the sheet is the web one.
        /// </summary>
        internal string GererIncompatibilite(TStringList aslCommentaire, mrComponent.TGererErreurChargement aGererErreurChargement)
        {
            if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() != TTableurType.tWeb)
                return "";
            return FIncompatibiliteWebPermanente ?? "";
        }
        #endregion

        #region Preparing a run
        /// <summary>
        /// Sorts the fixed values of the checked dimension fields so that their comparer finds a
        /// value (ValeurFixerTriee) and its place in the user's order (ValeurFixerIndex).
        /// </summary>
        internal void PreparerFixer()
        {
            TmrChampReportList Liste = new TmrChampReportList();
            try
            {
                RemplirChampSelectList(Liste);
                for (int i = 0; i <= Liste.Count - 1; i++)
                {
                    TmrChampReport Champ = Liste[i];
                    if (Champ.ValeurFixer == null || Champ.ValeurFixer.Count == 0)
                        continue;
                    if (Champ.FValeurFixerTriee == null) Champ.FValeurFixerTriee = new TStringList();
                    if (Champ.FValeurFixerIndex == null) Champ.FValeurFixerIndex = new TStringList();
                    Champ.FValeurFixerTriee.Sorted = false;
                    Champ.FValeurFixerTriee.Clear();
                    Champ.FValeurFixerIndex.Clear();
                    Champ.FValeurFixerTriee.Assign(Champ.ValeurFixer);
                    Champ.FValeurFixerTriee.Sort();
                    for (int j = 0; j <= Champ.FValeurFixerTriee.Count - 1; j++)
                        Champ.FValeurFixerIndex.Add(SysUtils.IntToStr(Champ.ValeurFixer.IndexOf(Champ.FValeurFixerTriee.get_Strings(j))));
                    Champ.FValeurFixerTriee.Sorted = true;
                }
            }
            finally
            {
                Liste.Free();
            }
        }

        /// <summary>The symbol fields build their formula from their current thresholds.</summary>
        internal void MajOperateurSymbole()
        {
            TmrChampReportList Liste = new TmrChampReportList();
            try
            {
                RemplirChampSelectList(Liste);
                for (int i = 0; i <= Liste.Count - 1; i++)
                    if (Liste[i].IsSymbole)
                        Liste[i].GenererTexteFormuleSymbole();
            }
            finally
            {
                Liste.Free();
            }
        }

        /// <summary>
        /// Gives each indicator the list of dimensions its value is repeated over; how such a
        /// dimension is chosen is not in the tree, so the lists start empty.
        /// </summary>
        internal void InitialiserChampDupliqued()
        {
            for (int i = 0; i <= FmrChampIndicateurList.Count - 1; i++)
                if (FmrChampIndicateurList[i].mrDimensionDuplicanteList == null)
                    FmrChampIndicateurList[i].mrDimensionDuplicanteList = new TmrChampReportList();
        }
        #endregion

        #region Dimension engine
        /// <summary>
        /// Creates the row and column engines over the selected fields aChpSelectList, whose
        /// records hold the row dimensions, then the column dimensions, the indicators and the
        /// break fields.
        /// </summary>
        internal void CreerMoteurDimension(TmrChampReportList aChpSelectList)
        {
            TmrChampReportList Dimensions = new TmrChampReportList();
            TmrChampReportList Indicateurs = new TmrChampReportList();
            int CountLigne = 0;
            int CountColonne = 0;
            for (int i = 0; i <= aChpSelectList.Count - 1; i++)
            {
                TmrChampReport Champ = aChpSelectList[i];
                if (FmrChampLigneList.IndexOf(Champ) != -1) { Dimensions.Add(Champ); CountLigne++; }
                else if (FmrChampColonneList.IndexOf(Champ) != -1) { Dimensions.Add(Champ); CountColonne++; }
                else if (FmrChampIndicateurList.IndexOf(Champ) != -1 || FmrChampSeuilCouleurList.IndexOf(Champ) != -1) Indicateurs.Add(Champ);
            }
            FmrMoteurLigne = (TmrMoteurDimension)TmrMoteurDimension.MoteurDimensionFactory.Instance.CreateInstance(this, TMoteurType.mLigne, aChpSelectList);
            FmrMoteurColonne = (TmrMoteurDimension)TmrMoteurDimension.MoteurDimensionFactory.Instance.CreateInstance(this, TMoteurType.mColonne, aChpSelectList);
            foreach (TmrMoteurDimension Moteur in new TmrMoteurDimension[] { FmrMoteurLigne, FmrMoteurColonne })
            {
                // An engine keeps no record list of its own (TmrGroupe gives none to it): each gets
                // the list CreerTableauCroise fills.
                Moteur.mrEnregistrementList = new TmrEnregistrementList(aChpSelectList);
                for (int i = 0; i <= Dimensions.Count - 1; i++) Moteur.mrChampDimensionList.Add(Dimensions[i]);
                for (int i = 0; i <= Indicateurs.Count - 1; i++) Moteur.mrChampIndicateurList.Add(Indicateurs[i]);
                for (int i = 0; i <= FmrChampRuptureTrieeList.Count - 1; i++) Moteur.mrChampRuptureList.Add(FmrChampRuptureTrieeList[i]);
                Moteur.CountDimensionLigne = CountLigne;
                Moteur.CountDimensionColonne = CountColonne;
                Moteur.CountDimensionLigneVisible = CountLigne;
                Moteur.CountDimensionColonneVisible = CountColonne;
            }
            Dimensions.Free();
            Indicateurs.Free();
        }

        /// <summary>
        /// The cross table of the records aEnregistrementList: both engines group them and
        /// compute their totals, then give each group its place. Row labels fill the first
        /// columns, column labels (and the indicator names) the first rows, and each record puts
        /// its indicators at its row place and at its column place times the number of
        /// indicators.
        /// </summary>
        internal TmrTableauSimple CreerTableauCroise(TmrEnregistrementList aEnregistrementList)
        {
            TmrTableauSimple Result;
            TmrIndexList IndexCacherSousTotalLigneList = new TmrIndexList();
            TmrIndexList IndexCacherSousTotalColonneList = new TmrIndexList();
            TmrIndexList IndexTotalLigneList = new TmrIndexList();
            TmrIndexList IndexTotalColonneList = new TmrIndexList();
            try
            {
                bool IsAvecPodium = false;
                for (int i = 0; i <= FmrMoteurLigne.mrChampDimensionList.Count - 1; i++)
                    IsAvecPodium = IsAvecPodium || FmrMoteurLigne.mrChampDimensionList[i].IsPodium;
                foreach (TmrMoteurDimension Moteur in new TmrMoteurDimension[] { FmrMoteurLigne, FmrMoteurColonne })
                {
                    Moteur.ViderGroupe();
                    Moteur.mrEnregistrementList.Clear();
                    for (int i = 0; i <= aEnregistrementList.Count - 1; i++)
                        Moteur.mrEnregistrementList.Add(aEnregistrementList[i]);
                }
                FmrMoteurLigne.Demarrer(IsAvecPodium, IndexCacherSousTotalLigneList, IndexCacherSousTotalColonneList);
                FmrMoteurColonne.Demarrer(IsAvecPodium, IndexCacherSousTotalLigneList, IndexCacherSousTotalColonneList);
                FmrMoteurLigne.DonnerPlaceEnregistrement(IndexTotalLigneList, IndexTotalColonneList);
                FmrMoteurColonne.DonnerPlaceEnregistrement(IndexTotalLigneList, IndexTotalColonneList);
                int NbreIndicateur = FmrMoteurLigne.mrChampIndicateurList.Count;
                if (NbreIndicateur == 0) NbreIndicateur = 1;
                int LargeurLigne = FmrMoteurLigne.CountDimensionLigne;
                int HauteurColonne = FmrMoteurLigne.CountDimensionColonne + 1;
                // The records of the table, then the subtotals and totals the engines computed.
                TmrEnregistrementList Places = new TmrEnregistrementList();
                for (int i = 0; i <= aEnregistrementList.Count - 1; i++)
                    Places.Add(aEnregistrementList[i]);
                if (FmrEnregistrementSousTotauxList != null)
                    for (int i = 0; i <= FmrEnregistrementSousTotauxList.Count - 1; i++)
                        Places.Add(FmrEnregistrementSousTotauxList[i]);
                int NbreLigne = 1, NbreColonne = 1;
                for (int i = 0; i <= Places.Count - 1; i++)
                {
                    NbreLigne = System.Math.Max(NbreLigne, Places[i].PlaceLigne + 1);
                    NbreColonne = System.Math.Max(NbreColonne, Places[i].PlaceColonne + 1);
                }
                if (!FmrMoteurLigne.IsVide) NbreLigne = System.Math.Max(NbreLigne, FmrMoteurLigne.FPlaceLigneMax);
                if (!FmrMoteurColonne.IsVide) NbreColonne = System.Math.Max(NbreColonne, FmrMoteurColonne.FPlaceColonneMax);
                Result = new TmrTableauSimple(this, HauteurColonne + NbreLigne, LargeurLigne + NbreColonne * NbreIndicateur, FmrChampRuptureTrieeList.Count,
                    FSparklinePositionLigne, FSparklinePositionColonne, LargeurLigne, HauteurColonne, false);
                FmrMoteurLigne.PlacerValeurDimension(Result, 1, HauteurColonne, 0, 0, false, false);
                FmrMoteurColonne.PlacerValeurDimension(Result, NbreIndicateur, LargeurLigne, 0, 0, false, false);
                // The indicator names head each column of values.
                for (int c = 0; c <= NbreColonne - 1; c++)
                    for (int k = 0; k <= FmrMoteurLigne.mrChampIndicateurList.Count - 1; k++)
                        Result.Alimenter(HauteurColonne - 1, LargeurLigne + c * NbreIndicateur + k, FmrMoteurLigne.mrChampIndicateurList[k].GetLibelle(FmrLangue),
                            mrFormatCellule.TDispositionCelluleType.rnpColonneLibelle, null, FmrMoteurLigne.mrChampIndicateurList[k], FAlignementIndicateurTableau, false);
                for (int i = 0; i <= Places.Count - 1; i++)
                {
                    TmrEnregistrement Enregistrement = Places[i];
                    // An axis without dimension gives no place: its records all take the first.
                    int PlaceLigne = FmrMoteurLigne.IsVide ? 0 : Enregistrement.PlaceLigne;
                    int PlaceColonne = FmrMoteurColonne.IsVide ? 0 : Enregistrement.PlaceColonne;
                    for (int k = 0; k <= FmrMoteurLigne.mrChampIndicateurList.Count - 1; k++)
                    {
                        TmrChampReport Indicateur = FmrMoteurLigne.mrChampIndicateurList[k];
                        Result.Alimenter(HauteurColonne + PlaceLigne, LargeurLigne + PlaceColonne * NbreIndicateur + k,
                            Enregistrement[FmrMoteurLigne.mrChampDimensionList.Count + k],
                            (i < aEnregistrementList.Count) ? mrFormatCellule.TDispositionCelluleType.rnpIndicValeur : mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalCroise,
                            Enregistrement, Indicateur, FAlignementIndicateurTableau, true);
                    }
                }
                Places.Clear();
                Places.Free();
            }
            finally
            {
                IndexTotalColonneList.Liberer();
                IndexTotalLigneList.Liberer();
                IndexCacherSousTotalColonneList.Liberer();
                IndexCacherSousTotalLigneList.Liberer();
            }
            return Result;
        }

        /// <summary>
        /// The total by aAgregation of the field aChamp over the listing's records, asked of the
        /// database the way an indicator computed by the database is.
        /// </summary>
        internal static string CalculerAgregationBD(ref RecordListCapture h, [In] TmrReport Self, TmrChampReport aChamp, int aIndex, TAgregationType aAgregation)
        {
            TAgregationType Ancienne = aChamp.Agregation;
            try
            {
                aChamp.Agregation = aAgregation;
                return mrMoteurDimension.Units.mrMoteurDimension.CalculatriceAvanceeBD((mrProjet.TmrProjet)TComponentHelper.get_Owner(Self), h.Enregistrement, aChamp);
            }
            finally
            {
                aChamp.Agregation = Ancienne;
            }
        }
        #endregion

        #region Values read from the sheet
        // The web page sets the zone, prompt and podium values on the report before it runs,
        // as it does for the combos (TmrTableur.RecupererValeurDropDown): there is nothing to
        // read back from the cells.
        internal void RecupererValeurZoneFiltreZone(mrFormatCellule.TmrTableur aTableur, bool aIsFiltreWhere, mrFormatCellule.TmrRange aCellule)
        {
        }

        internal void RecupererValeurZoneChampCalcule(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrRange aCellule)
        {
        }

        internal void RecupererValeurZoneSymbole(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrRange aCellule)
        {
        }

        internal void RecupererValeurZoneAlerteWeb(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrRange aCellule)
        {
        }

        internal void RecupererValeurZonePodium(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrRange aCellule)
        {
        }

        // The prompt dialog is the host's; the report keeps the prompt filters' current values.
        internal static void DemanderInvite([In] TmrReport Self, ref CelluleCapture aCapture)
        {
        }
        #endregion

        #region Updating sheets
        /// <summary>
        /// Updates the reports of the sheet aSheet at the addresses aAdresseList ("A1" form): each
        /// report is loaded from its cell's comment and run as an update. A cancelled run ends the
        /// update of the workbook.
        /// </summary>
        internal static void MAJReportFeuille(ref SheetExportState aEtat, ReportContext Self, mrFormatCellule.TmrFeuille aSheet, TStringList aAdresseList)
        {
            for (int i = 0; i <= aAdresseList.Count - 1; i++)
            {
                int Ligne = 0, Colonne = 0;
                string Adresse = SysUtils.UpperCase(aAdresseList.get_Strings(i)).Replace("$", "");
                int p = 0;
                while (p < Adresse.Length && Adresse[p] >= 'A' && Adresse[p] <= 'Z')
                {
                    Colonne = Colonne * 26 + (Adresse[p] - 'A' + 1);
                    p++;
                }
                Ligne = SysUtils.StrToIntDef(Adresse.Substring(p), 0);
                if (Ligne == 0 || Colonne == 0)
                    continue;
                mrFormatCellule.TmrRange Cellule = aSheet.CreerRangeCase(aEtat.aTableur, Ligne, Colonne);
                string Texte = Cellule.GetCommentaire();
                if (!mrReport.Units.mrReport.IsCommentaireMyReport(Texte))
                    continue;
                TmrReport Report = new TmrReport(aEtat.aProjetOwner);
                try
                {
                    Report.IsVider = aEtat.aIsVider;
                    if (Report.ChargerViaCommentaire(aEtat.aTableur, Texte, false, false, null, null, null))
                        Report.Executer(aEtat.aTableur, Cellule, true, false);
                }
                finally
                {
                    Report.Liberer();
                }
                if (ClassGetIsAnnuled(Self))
                {
                    aEtat.IsTermine = true;
                    return;
                }
            }
        }

        /// <summary>Records the model the report comment aCommentaire reads as used.</summary>
        internal static void MarquerModeleUtile(ref SuppressionCapture aCapture, string aCommentaire)
        {
            TStringList slCommentaire = new TStringList();
            try
            {
                mrReport.Units.mrReport.InitialiserSLCommentaire(slCommentaire);
                slCommentaire.DelimitedText = mrReport.Units.mrReport.DecompresserCommentaire(aCommentaire ?? "");
                if (aCapture.ModeleUtileList == null)
                    aCapture.ModeleUtileList = new TStringList();
                string Modele = slCommentaire.get_Values(mrConstante.Units.mrConstante.cCleModele);
                if (Modele != "" && aCapture.ModeleUtileList.IndexOf(Modele) == -1)
                    aCapture.ModeleUtileList.Add(Modele);
            }
            finally
            {
                slCommentaire.Free();
            }
        }

        // Which stored models count as unused, and where they are removed from, is not in the
        // tree: nothing is deleted; the list of used models is released.
        internal static void SupprimerModeleNonUtile(ref SuppressionCapture aCapture)
        {
            if (aCapture.ModeleUtileList != null)
            {
                aCapture.ModeleUtileList.Free();
                aCapture.ModeleUtileList = null;
            }
        }
        #endregion

        #region SQL of a run
        /// <summary>
        /// The report's BI fields a query without a loaded model can read: those whose source
        /// fields all come from tables of aTableDisponibleList (any table when it is null), groups
        /// only with aIsAvecGroupe.
        /// </summary>
        public void RemplirChampBISsChargementZoomList(mrChampBI.TmrChampBIList aListe, mrTable.TmrTableList aTableDisponibleList, bool aIsAvecGroupe)
        {
            aListe.Clear();
            for (int i = 0; i <= FmrChampBIList.Count - 1; i++)
            {
                mrChampBI.TmrChampBI Champ = FmrChampBIList[i];
                if (Champ.IsGroupe && !aIsAvecGroupe)
                    continue;
                bool IsDisponible = true;
                if (aTableDisponibleList != null)
                {
                    mrChamp.TmrChampList Sources = new mrChamp.TmrChampList();
                    Champ.RemplirChampSourceUtilise(Sources, false, true);
                    for (int a = 0; a <= Sources.Count - 1; a++)
                        if ((TComponentHelper.get_Owner(Sources[a]) is mrTable.TmrTable) && aTableDisponibleList.IndexOf(TComponentHelper.get_Owner(Sources[a])) == -1)
                            IsDisponible = false;
                    Sources.Free();
                }
                if (IsDisponible)
                    aListe.Add(Champ);
            }
        }

        /// <summary>
        /// The query of a run over the model's loaded table: the selected fields (aggregated where
        /// they are), the report's and the user's filters, grouped by the plain fields when one is
        /// aggregated.
        /// </summary>
        public string SQLAvecChargement()
        {
            TmrChampReportList ChampList = new TmrChampReportList();
            try
            {
                RemplirChampSelectList(ChampList);
                InitialiserFiltreAttribut();
                ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = FmrModele;
                string Result = SelectSQL(ChampList, GetConnexion().IsAliasChamp);
                Result += "FROM \r\n\t" + FmrModele.NomTableSQLAvecDelim;
                if (GetConnexion().IsAS400())
                    Result += " " + FmrModele.GetAliasSQL();
                Result += "\r\n\r\n";
                Result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.Normal, null, true, null, null, mrFiltreWhere, ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrFiltreWhere, null);
                Result += GroupBySQL(ChampList);
                if (!string.IsNullOrEmpty(GetConnexion().SyntaxeSQL.ParametreFinRequete))
                    Result += " " + GetConnexion().SyntaxeSQL.ParametreFinRequete;
                ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = null;
                return Result;
            }
            finally
            {
                ChampList.Free();
            }
        }

        /// <summary>
        /// The query of a run over the source tables aTableDisponibleList: the fields aChpSelectList
        /// (in record order), FROM their tables joined as the model joins them, WHERE the model's,
        /// the report's and the user's filters, grouped by the plain fields when one is
        /// aggregated. The four flags are passed as false by every caller.
        /// </summary>
        public string SQLSansChargement(mrTable.TmrTableList aTableDisponibleList, TmrChampReportList aChpSelectList, bool aIsDistinct, bool aIsSansGroupBy, bool aIsSansWhere, bool aIsZoom)
        {
            mrChamp.TmrChampList ChampSourceList = new mrChamp.TmrChampList();
            mrJointure.TmrJointureList JointureList = new mrJointure.TmrJointureList();
            mrTable.TmrTableList TableList = new mrTable.TmrTableList();
            mrConnexion.TmrConnexion Connexion = (mrConnexion.TmrConnexion)TComponentHelper.get_Owner(FmrModele);
            try
            {
                InitialiserFiltreAttribut();
                ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = FmrModele;
                for (int i = 0; i <= aChpSelectList.Count - 1; i++)
                {
                    mrChamp.TmrChampList Sources = new mrChamp.TmrChampList();
                    aChpSelectList[i].RemplirChampSourceUtilise(Sources, false, true);
                    for (int a = 0; a <= Sources.Count - 1; a++)
                        if (ChampSourceList.IndexOf(Sources[a]) == -1)
                            ChampSourceList.Add(Sources[a]);
                    Sources.Free();
                }
                mrOwnerFiltre.TmrOwnerFiltre.ClassRemplirListeJointureIntelligente(Borland.Delphi.Units.System.GetMetaFromObject(this) as ReportContext, FmrModele, aTableDisponibleList, ChampSourceList, JointureList, TableList);
                string Result = SelectSQL(aChpSelectList, Connexion.IsAliasChamp);
                Result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererFROM(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.Normal, true, Connexion, ChampSourceList, JointureList);
                Result += mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.Normal, TableList, true, JointureList, FmrModele.mrFiltreWhere, mrFiltreWhere, ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrFiltreWhere, null);
                Result += GroupBySQL(aChpSelectList);
                if (!string.IsNullOrEmpty(Connexion.SyntaxeSQL.ParametreFinRequete))
                    Result += " " + Connexion.SyntaxeSQL.ParametreFinRequete;
                ((mrProjet.TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = null;
                return Result;
            }
            finally
            {
                TableList.Free();
                JointureList.Free();
                ChampSourceList.Free();
            }
        }

        private string SelectSQL(TmrChampReportList aChampList, bool aIsAliasChamp)
        {
            string Result = ((FEtatType == TReportType.etListing) && FIsDistinct) ? "SELECT DISTINCT \r\n" : "SELECT \r\n";
            for (int i = 0; i <= aChampList.Count - 1; i++)
            {
                aChampList[i].PlaceDansRequete = i;
                Result += "\t" + aChampList[i].FormuleSQL(true, false, 1, null, 0);
                if (aIsAliasChamp)
                    Result += " AS " + aChampList[i].AliasSQL;
                if (i != aChampList.Count - 1)
                    Result += ", ";
                Result += "\r\n";
            }
            return Result + "\r\n";
        }

        private static string GroupBySQL(TmrChampReportList aChampList)
        {
            bool IsAgrege = false;
            for (int i = 0; i <= aChampList.Count - 1; i++)
                IsAgrege = IsAgrege || (aChampList[i].Agregation != TAgregationType.aAucune);
            if (!IsAgrege)
                return "";
            string Result = "";
            for (int i = 0; i <= aChampList.Count - 1; i++)
                if (aChampList[i].Agregation == TAgregationType.aAucune)
                    Result += (Result == "" ? "\r\n\t" : ",\r\n\t") + aChampList[i].FormuleSQL(false, false, 1, null, 0);
            return Result == "" ? "" : "GROUP BY" + Result + "\r\n\r\n";
        }
        #endregion
    }
}
