using System;
using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;

namespace mrFormatCellule
{
    /// <summary>
    /// The in-memory workbook behind TmrTableur: sheets of cells (value, formula, comment, format,
    /// mask, alerts), named zones, a frozen counter and the copies of the sheets kept for Annuler.
    /// Rows and columns count from 1, as in a spreadsheet.
    /// </summary>
    public partial class TmrTableur
    {
        /// <summary>The last spreadsheet connected: the one ClassAnnuler restores.</summary>
        protected internal static TmrTableur FTableurEC;
        protected internal List<TmrFeuille> FFeuilleList = new List<TmrFeuille>();
        /// <summary>The copies made by SauvegarderFeuille, by sheet name.</summary>
        protected internal Dictionary<string, TmrFeuille> FSauvegardeList = new Dictionary<string, TmrFeuille>(StringComparer.OrdinalIgnoreCase);
        protected internal Dictionary<string, TmrRange> FZoneList = new Dictionary<string, TmrRange>(StringComparer.OrdinalIgnoreCase);
        protected internal TmrFeuille FFeuilleEC;
        protected internal int FLigneActive = 1;
        protected internal int FColonneActive = 1;
        protected internal int FCountFiger;
        protected internal bool FIsConnecte;
        /// <summary>The cell the current run started from (given to Effacer): its report is named there.</summary>
        protected internal int FLigneExecution = 1;
        protected internal int FColonneExecution = 1;

        /// <summary>The number of rows and columns a sheet holds.</summary>
        public const int cNbreLigneMax = 1048576;
        public const int cNbreColonneMax = 16384;
        public const string cNomFeuilleParDefaut = "Feuil1";

        /// <summary>Opens the workbook: it starts with one empty sheet, made the active one.</summary>
        public void SeConnecter(bool aIsVisible, bool aIsNouveauClasseur, string aNomFichier, int aHandle)
        {
            if (aIsNouveauClasseur || FFeuilleList.Count == 0)
            {
                FFeuilleList.Clear();
                FZoneList.Clear();
                FSauvegardeList.Clear();
                FFeuilleEC = AjouterFeuille(cNomFeuilleParDefaut);
                FLigneActive = 1;
                FColonneActive = 1;
            }
            FIsConnecte = true;
            FTableurEC = this;
        }

        public void SeDeconnecter()
        {
            FIsConnecte = false;
            FCountFiger = 0;
            if (FTableurEC == this)
                FTableurEC = null;
        }

        protected internal TmrFeuille AjouterFeuille(string aNom)
        {
            TmrFeuille Result = new TmrFeuille(aNom);
            Result.FTableur = this;
            FFeuilleList.Add(Result);
            return Result;
        }

        protected internal TmrFeuille GetFeuilleActive()
        {
            if (FFeuilleEC == null)
            {
                if (FFeuilleList.Count == 0)
                    AjouterFeuille(cNomFeuilleParDefaut);
                FFeuilleEC = FFeuilleList[0];
            }
            return FFeuilleEC;
        }

        // Freezing: screen updates are held while the count is positive.
        public void Figer() { FCountFiger++; }
        public void Defiger() { if (FCountFiger > 0) FCountFiger--; }
        public bool IsFiged() { return FCountFiger > 0; }

        /// <summary>The workbook is open and has a sheet to hold an active cell.</summary>
        public bool HasCelluleActive()
        {
            return FIsConnecte && GetFeuilleActive() != null && FLigneActive >= 1 && FColonneActive >= 1;
        }

        /// <summary>A new range on the active cell; the caller frees it.</summary>
        public TmrRange GetCelluleActive()
        {
            if (!HasCelluleActive())
                return null;
            TmrRange Result = (TmrRange)mrFormatCellule.Units.mrFormatCellule.mrClassRangeEC().CreateInstance();
            Result.SelectionnerRange(this, FLigneActive, FColonneActive, 1, 1, true);
            return Result;
        }

        /// <summary>Makes the active sheet the current one again (its active cell is kept).</summary>
        public void ActiverFeuilleEC()
        {
            FFeuilleEC = GetFeuilleActive();
        }

        /// <summary>Activates the sheet of aCellule and makes its first cell the active one.</summary>
        public void ActiverFeuille(TmrRange aCellule)
        {
            if (aCellule == null || aCellule.FFeuille == null)
                return;
            FFeuilleEC = aCellule.FFeuille;
            FLigneActive = aCellule.GetIndexLigne();
            FColonneActive = aCellule.GetIndexColonne();
        }

        public void ActiverFeuille(TmrFeuille aFeuille)
        {
            if (aFeuille != null && FFeuilleList.Contains(aFeuille))
                FFeuilleEC = aFeuille;
        }

        /// <summary>The cells hold values, not live formulas: there is nothing to recompute.</summary>
        public void ForcerCalcul()
        {
        }

        public TmrFeuille GetFeuilleEC()
        {
            return GetFeuilleActive();
        }

        /// <summary>The sheet named aNom, or null.</summary>
        public TmrFeuille GetFeuille(string aNom)
        {
            foreach (TmrFeuille vFeuille in FFeuilleList)
                if (string.Equals(vFeuille.FNom, aNom, StringComparison.OrdinalIgnoreCase))
                    return vFeuille;
            return null;
        }

        /// <summary>
        /// Activates the sheet named by aAdresse ("Feuille" or "Feuille!cellule"); with aIsCreer the
        /// sheet is added when missing, otherwise a missing sheet is an error.
        /// </summary>
        public void SelectionnerFeuille(string aAdresse, bool aIsCreer)
        {
            string vNom = aAdresse ?? "";
            int vPos = vNom.IndexOf('!');
            if (vPos >= 0)
                vNom = vNom.Substring(0, vPos);
            vNom = vNom.Trim('\'');
            TmrFeuille vFeuille = GetFeuille(vNom);
            if (vFeuille == null)
            {
                if (!aIsCreer)
                    throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FeuilleInexistante, new object[] { vNom }), "");
                vFeuille = AjouterFeuille(vNom);
            }
            FFeuilleEC = vFeuille;
        }

        /// <summary>Keeps a copy of aFeuille so that ClassAnnuler can put it back.</summary>
        public void SauvegarderFeuille(TmrFeuille aFeuille, bool aIsVider)
        {
            if (aFeuille == null)
                return;
            if (aIsVider || !FSauvegardeList.ContainsKey(aFeuille.FNom))
                FSauvegardeList[aFeuille.FNom] = aFeuille.Copier();
        }

        /// <summary>Drops the copies kept for Annuler (the project's run is over).</summary>
        public void SupprimerSheetSauvegarde(mrProjet.TmrProjet aProjet)
        {
            FSauvegardeList.Clear();
        }

        /// <summary>Puts back the sheets saved by SauvegarderFeuille.</summary>
        protected internal void Annuler()
        {
            foreach (KeyValuePair<string, TmrFeuille> vPaire in FSauvegardeList)
            {
                TmrFeuille vFeuille = GetFeuille(vPaire.Key);
                if (vFeuille != null)
                    vFeuille.Restaurer(vPaire.Value);
            }
            FSauvegardeList.Clear();
        }

        /// <summary>Names aRange aNom (a name given twice moves to the new range).</summary>
        public void CreerZone(TmrRange aRange, string aNom)
        {
            if (aRange == null || string.IsNullOrEmpty(aNom))
                return;
            FZoneList[aNom] = aRange.Copier();
        }

        /// <summary>
        /// Empties the place of the report at aCellule before it is written again and returns a
        /// new range on the cell the report starts from (the caller frees it). On an update the
        /// area emptied is the zone the previous run left on that cell, and aMaxLigne rows by
        /// aMaxColonne columns when they are known (not -1).
        /// </summary>
        public TmrRange Effacer(TmrRange aCellule, bool aIsMAJ, bool aHasRupture, bool aIsAvecGraphe, bool aIsJauge, bool aIsRupture, bool aIsVider, global::mrChampReport.TmrChampReportList aChampListingList, TSetProprieteReport aSetProprieteReport, bool aIsAjoutSupprLigne, bool aIsAjoutSupprColonne, int aMaxLigne, int aMaxColonne)
        {
            TmrRange Result = (TmrRange)mrFormatCellule.Units.mrFormatCellule.mrClassRangeEC().CreateInstance();
            TmrFeuille vFeuille = aCellule.FFeuille ?? GetFeuilleActive();
            int vLigne = aCellule.GetIndexLigne();
            int vColonne = aCellule.GetIndexColonne();
            FLigneExecution = vLigne;
            FColonneExecution = vColonne;
            if (aIsMAJ)
            {
                TmrRange vZone = vFeuille.GetZoneDepuis(vLigne, vColonne);
                if (vZone != null)
                    vFeuille.Effacer(vLigne, vColonne, vZone.GetHauteur(), vZone.GetLargeur(), false);
                if (aMaxLigne > 0 && aMaxColonne > 0)
                    vFeuille.Effacer(vLigne, vColonne, aMaxLigne, aMaxColonne, false);
            }
            FFeuilleEC = vFeuille;
            Result.SelectionnerRange(this, vLigne, vColonne, 1, 1, true);
            return Result;
        }

        /// <summary>
        /// The web page shows the combos itself (a new combo is a web incompatibility, turned off
        /// when the report loads): nothing is written in the lines Executer leaves for them.
        /// </summary>
        public bool AfficherCombo(global::mrReport.TmrReport aReport, int aColonne, int aLigne, bool aIsMAJ)
        {
            return true;
        }

        /// <summary>
        /// Writes the cells of aTableau from (aLigne, aColonne) on the current sheet and makes
        /// aRangeReport the area written (added to it when the report is one of several).
        /// </summary>
        public bool Ecrire(global::mrReport.TmrReport aReport, global::mrMoteurDimension.TmrTableauSimple aTableau, int aLigne, int aColonne, TmrRange aRangeReport, bool aIsPremier, bool aIsPremiereLigne, bool aIsPremiereColonne)
        {
            if (aTableau == null)
                return false;
            int vHauteur = aTableau.GetHauteur(true);
            int vLargeur = aTableau.GetLargeur(true);
            if (aLigne < 1 || aColonne < 1 || aLigne + vHauteur - 1 > cNbreLigneMax || aColonne + vLargeur - 1 > cNbreColonneMax)
                return false;
            TmrFeuille vFeuille = GetFeuilleActive();
            for (int i = 0; i < vHauteur; i++)
                for (int j = 0; j < vLargeur; j++)
                {
                    global::mrMoteurDimension.TmrCellule vCellule = aTableau[i, j];
                    TmrCelluleFeuille vCase = vFeuille.GetCase(aLigne + i, aColonne + j, true);
                    vCase.Valeur = vCellule == null ? "" : vCellule.Valeur;
                    vCase.Formule = "";
                }
            if (aRangeReport != null && vHauteur > 0 && vLargeur > 0)
            {
                aRangeReport.FFeuille = vFeuille;
                aRangeReport.SelectionnerRange(this, aLigne, aColonne, vHauteur, vLargeur, aIsPremier);
            }
            // The cell the run started from holds the report's definition (its comment, which the
            // sheet's reports are found and updated by) and names the zone of the report, from
            // that cell down to the last block written (the area Effacer empties on an update), by
            // the report's zone name or else by the cell's address.
            string vNomZone = string.IsNullOrEmpty(aReport.NomZoneReport) ? vFeuille.FNom + "!" + TmrFeuille.Adresse(FLigneExecution, FColonneExecution) : aReport.NomZoneReport;
            int vBas = aLigne + vHauteur - 1;
            int vDroite = aColonne + vLargeur - 1;
            TmrRange vZone;
            if (aIsPremier)
                vFeuille.GetCase(FLigneExecution, FColonneExecution, true).Commentaire = aReport.Commentaire(FLigneExecution, FColonneExecution, vHauteur, vLargeur, TmrFeuille.Adresse(FLigneExecution, FColonneExecution), false, false, false);
            else if (FZoneList.TryGetValue(vNomZone, out vZone) && vZone.FFeuille == vFeuille)
            {
                vBas = Math.Max(vBas, vZone.GetIndexLigne() + vZone.GetHauteur() - 1);
                vDroite = Math.Max(vDroite, vZone.GetIndexColonne() + vZone.GetLargeur() - 1);
            }
            vZone = vFeuille.CreerRangeCase(this, FLigneExecution, FColonneExecution);
            vZone.SelectionnerRange(this, FLigneExecution, FColonneExecution, Math.Max(1, vBas - FLigneExecution + 1), Math.Max(1, vDroite - FColonneExecution + 1), true);
            CreerZone(vZone, vNomZone);
            return true;
        }

        /// <summary>The web page draws the charts from the report: the sheet holds none.</summary>
        public void Graphe(global::mrReport.TmrReport aReport, bool aIsMAJ, TmrRange aRangeReport, bool aIsZoom)
        {
        }

        /// <summary>
        /// The web page sets the combo, prompt and fixed-zone values on the report's filters
        /// before it runs: there is nothing to read back from the cells.
        /// </summary>
        public void RecupererValeurDropDown(global::mrReport.TmrReport aReport, bool aIsFiltreWhere)
        {
        }

        public void RecupererValeurInvite(global::mrReport.TmrReport aReport, bool aIsFiltreWhere)
        {
        }

        public void RecupererValeurZoneChampFixerSurZone(global::mrReport.TmrReport aReport)
        {
        }

        /// <summary>Fills aListe with "sheet=address,address" for the reports (commented cells) of aFeuille.</summary>
        public void GetAdresseReportDUneFeuille(TStringList aListe, TmrFeuille aFeuille)
        {
            if (aFeuille == null)
                return;
            TStringList vAdresses = new TStringList();
            foreach (KeyValuePair<long, TmrCelluleFeuille> vPaire in aFeuille.FCaseList)
                if (!string.IsNullOrEmpty(vPaire.Value.Commentaire))
                    vAdresses.Add(TmrFeuille.Adresse(TmrFeuille.LigneDeCle(vPaire.Key), TmrFeuille.ColonneDeCle(vPaire.Key)));
            aListe.set_Values(aFeuille.FNom, vAdresses.CommaText);
            vAdresses.Free();
        }

        /// <summary>The report cells (cells with a comment) inside the current selection.</summary>
        public void GetRangeCommentaireReportSelected(TmrRangeList aRangeList)
        {
            TmrFeuille vFeuille = GetFeuilleActive();
            TmrCelluleFeuille vCase = vFeuille.GetCase(FLigneActive, FColonneActive, false);
            if (vCase != null && !string.IsNullOrEmpty(vCase.Commentaire))
                aRangeList.Add(vFeuille.CreerRangeCase(this, FLigneActive, FColonneActive));
        }

        public void GetRangeCommentaireReportFeuilleEC(TmrRangeList aRangeList)
        {
            GetFeuilleActive().RemplirRangeCommentaire(this, aRangeList);
        }

        public void GetRangeCommentaireReportClasseur(TmrRangeList aRangeList)
        {
            foreach (TmrFeuille vFeuille in FFeuilleList)
                vFeuille.RemplirRangeCommentaire(this, aRangeList);
        }

        /// <summary>The active cell holds a report.</summary>
        public bool IsReportSelected()
        {
            if (!HasCelluleActive())
                return false;
            TmrCelluleFeuille vCase = GetFeuilleActive().GetCase(FLigneActive, FColonneActive, false);
            return vCase != null && !string.IsNullOrEmpty(vCase.Commentaire);
        }

        public partial class TmrTableurClassRef
        {
            /// <summary>Puts back the sheets the current spreadsheet saved before a run that failed.</summary>
            public void ClassAnnuler()
            {
                if (FTableurEC != null)
                    FTableurEC.Annuler();
            }

            /// <summary>
            /// The text written in the summary cell of an alert: the field's label, the operator and
            /// the bounds (both for a range). The disposition puts the label above or beside.
            /// </summary>
            public string ClassSyntaxerAlerte(mrProjet.TmrProjet aProjet, mrComponent.TmrLangue aLangue, TmrAlerte aAlerte, mrConstante.TDispositionFiltreRupture aDisposition, string aLibelle)
            {
                string vCondition;
                switch (aAlerte.Operateur)
                {
                    case mrConstante.TOperateurAlerte.opaEgalA: vCondition = "= " + aAlerte.Valeur1; break;
                    case mrConstante.TOperateurAlerte.opaDifferentDe: vCondition = "<> " + aAlerte.Valeur1; break;
                    case mrConstante.TOperateurAlerte.opaSuperieurA: vCondition = "> " + aAlerte.Valeur1; break;
                    case mrConstante.TOperateurAlerte.opaSuperieurOuEgalA: vCondition = ">= " + aAlerte.Valeur1; break;
                    case mrConstante.TOperateurAlerte.opaInferieurA: vCondition = "< " + aAlerte.Valeur1; break;
                    case mrConstante.TOperateurAlerte.opaInferieurOuEgalA: vCondition = "<= " + aAlerte.Valeur1; break;
                    case mrConstante.TOperateurAlerte.opaComprisEntre:
                    case mrConstante.TOperateurAlerte.aAEntreComprise: vCondition = "[" + aAlerte.Valeur1 + " ; " + aAlerte.Valeur2 + "]"; break;
                    case mrConstante.TOperateurAlerte.opaNonComprisEntre:
                    case mrConstante.TOperateurAlerte.aAEntreExclue: vCondition = "<> [" + aAlerte.Valeur1 + " ; " + aAlerte.Valeur2 + "]"; break;
                    default: vCondition = aAlerte.Valeur1; break;
                }
                if (aDisposition == mrConstante.TDispositionFiltreRupture.dfrLibelleSurValeur)
                    return aLibelle + "\n" + vCondition;
                return aLibelle + " " + vCondition;
            }
        }
    }

    /// <summary>One cell of a sheet.</summary>
    public class TmrCelluleFeuille
    {
        public string Valeur = "";
        public string Formule = "";
        public string Commentaire = "";
        public TmrFormatCellule Format;
        public global::mrMasque.TmrMasque Masque;
        public TmrAlerte[] AlerteList;
        public mrConstante.TAlerte2007Type Alerte2007;
        public string Alerte2007_Detail1 = "";
        public string Alerte2007_Detail2 = "";
        public int Alerte2007_Format;
        public bool IsAlerte2007;
        public bool IsGrille;
        /// <summary>The merged area this cell belongs to (null when not merged).</summary>
        public int[] Fusion;

        public TmrCelluleFeuille Copier()
        {
            TmrCelluleFeuille Result = (TmrCelluleFeuille)MemberwiseClone();
            if (AlerteList != null) Result.AlerteList = (TmrAlerte[])AlerteList.Clone();
            return Result;
        }
    }

    public partial class TmrFeuille
    {
        protected internal TmrTableur FTableur;
        protected internal Dictionary<long, TmrCelluleFeuille> FCaseList = new Dictionary<long, TmrCelluleFeuille>();
        /// <summary>The groups (drills) of the sheet: rows or columns, first, last, level, closed.</summary>
        protected internal List<int[]> FDrillList = new List<int[]>();

        protected internal static long Cle(int aLigne, int aColonne) { return ((long)aLigne << 20) | (uint)aColonne; }
        protected internal static int LigneDeCle(long aCle) { return (int)(aCle >> 20); }
        protected internal static int ColonneDeCle(long aCle) { return (int)(aCle & 0xFFFFF); }

        /// <summary>The A1 address of a cell.</summary>
        public static string Adresse(int aLigne, int aColonne)
        {
            string vColonne = "";
            for (int c = aColonne; c > 0; c = (c - 1) / 26)
                vColonne = (char)('A' + (c - 1) % 26) + vColonne;
            return vColonne + aLigne.ToString();
        }

        public TmrCelluleFeuille GetCase(int aLigne, int aColonne, bool aIsCreer)
        {
            TmrCelluleFeuille Result;
            if (!FCaseList.TryGetValue(Cle(aLigne, aColonne), out Result) && aIsCreer)
            {
                Result = new TmrCelluleFeuille();
                FCaseList[Cle(aLigne, aColonne)] = Result;
            }
            return Result;
        }

        /// <summary>Empties the cells of an area (their format too unless aIsGarderFormat).</summary>
        public void Effacer(int aLigne, int aColonne, int aHauteur, int aLargeur, bool aIsGarderFormat)
        {
            for (int i = aLigne; i < aLigne + aHauteur; i++)
                for (int j = aColonne; j < aColonne + aLargeur; j++)
                {
                    if (aIsGarderFormat)
                    {
                        TmrCelluleFeuille vCase = GetCase(i, j, false);
                        if (vCase != null) { vCase.Valeur = ""; vCase.Formule = ""; vCase.Commentaire = ""; }
                    }
                    else
                        FCaseList.Remove(Cle(i, j));
                }
        }

        /// <summary>The named zone (if any) whose first cell is (aLigne, aColonne).</summary>
        public TmrRange GetZoneDepuis(int aLigne, int aColonne)
        {
            if (FTableur == null)
                return null;
            foreach (TmrRange vZone in FTableur.FZoneList.Values)
                if (vZone.FFeuille == this && vZone.GetIndexLigne() == aLigne && vZone.GetIndexColonne() == aColonne)
                    return vZone;
            return null;
        }

        public TmrRange CreerRangeCase(TmrTableur aTableur, int aLigne, int aColonne)
        {
            TmrRange Result = (TmrRange)mrFormatCellule.Units.mrFormatCellule.mrClassRangeEC().CreateInstance();
            Result.FFeuille = this;
            Result.SelectionnerRange(aTableur, aLigne, aColonne, 1, 1, true);
            return Result;
        }

        public void RemplirRangeCommentaire(TmrTableur aTableur, TmrRangeList aRangeList)
        {
            List<long> vCles = new List<long>();
            foreach (KeyValuePair<long, TmrCelluleFeuille> vPaire in FCaseList)
                if (!string.IsNullOrEmpty(vPaire.Value.Commentaire))
                    vCles.Add(vPaire.Key);
            vCles.Sort();
            foreach (long vCle in vCles)
                aRangeList.Add(CreerRangeCase(aTableur, LigneDeCle(vCle), ColonneDeCle(vCle)));
        }

        /// <summary>A copy of the cells (for Annuler).</summary>
        public TmrFeuille Copier()
        {
            TmrFeuille Result = new TmrFeuille(FNom);
            foreach (KeyValuePair<long, TmrCelluleFeuille> vPaire in FCaseList)
                Result.FCaseList[vPaire.Key] = vPaire.Value.Copier();
            foreach (int[] vDrill in FDrillList)
                Result.FDrillList.Add((int[])vDrill.Clone());
            return Result;
        }

        public void Restaurer(TmrFeuille aCopie)
        {
            FCaseList = aCopie.Copier().FCaseList;
            FDrillList = aCopie.Copier().FDrillList;
        }
    }

    public partial class TmrRange
    {
        protected internal TmrFeuille FFeuille;
        /// <summary>The rectangles of the selection: first row, first column, height, width.</summary>
        protected internal List<int[]> FRectList = new List<int[]>();

        protected internal TmrRange Copier()
        {
            TmrRange Result = (TmrRange)MemberwiseClone();
            Result.FRectList = new List<int[]>();
            foreach (int[] r in FRectList)
                Result.FRectList.Add((int[])r.Clone());
            return Result;
        }

        /// <summary>
        /// Selects aHauteur rows by aLargeur columns from (aLigne, aColonne) on the current sheet of
        /// aTableur; with aIsNouvelle the selection starts again, otherwise the area is added to it.
        /// An area outside the sheet is an error.
        /// </summary>
        public void SelectionnerRange(TmrTableur aTableur, int aLigne, int aColonne, int aHauteur, int aLargeur, bool aIsNouvelle)
        {
            if (aLigne < 1 || aColonne < 1 || aHauteur < 1 || aLargeur < 1
                || aLigne + aHauteur - 1 > TmrTableur.cNbreLigneMax || aColonne + aLargeur - 1 > TmrTableur.cNbreColonneMax)
                throw new mrCommun.ExceptionDetail(TmrFeuille.Adresse(Math.Max(aLigne, 1), Math.Max(aColonne, 1)) + " (" + aHauteur.ToString() + " x " + aLargeur.ToString() + ")", "");
            if (aIsNouvelle || FFeuille == null)
            {
                FRectList.Clear();
                if (aTableur != null)
                    FFeuille = aTableur.GetFeuilleActive();
            }
            FRectList.Add(new int[] { aLigne, aColonne, aHauteur, aLargeur });
        }

        public int GetIndexLigne() { return FRectList.Count == 0 ? 0 : FRectList[0][0]; }
        public int GetIndexColonne() { return FRectList.Count == 0 ? 0 : FRectList[0][1]; }
        public int GetHauteur() { return FRectList.Count == 0 ? 0 : FRectList[0][2]; }
        public int GetLargeur() { return FRectList.Count == 0 ? 0 : FRectList[0][3]; }

        /// <summary>The comment of the first cell.</summary>
        public string GetCommentaire()
        {
            if (FFeuille == null || FRectList.Count == 0)
                return "";
            TmrCelluleFeuille vCase = FFeuille.GetCase(GetIndexLigne(), GetIndexColonne(), false);
            return vCase == null ? "" : vCase.Commentaire;
        }

        /// <summary>Calls aAction on every cell of the selection (created when missing).</summary>
        protected internal void PourChaqueCase(Action<TmrCelluleFeuille> aAction)
        {
            if (FFeuille == null)
                return;
            foreach (int[] r in FRectList)
                for (int i = r[0]; i < r[0] + r[2]; i++)
                    for (int j = r[1]; j < r[1] + r[3]; j++)
                        aAction(FFeuille.GetCase(i, j, true));
        }

        /// <summary>
        /// Gives the selected cells aFormat: its mask with aIsAffecterMasque, its borders with
        /// aIsAffecterBordure, its colours, font and alignment with aIsAffecterFond.
        /// </summary>
        public void AffecterFormatALaRange(TmrTableur aTableur, TmrFormatCellule aFormat, bool aIsAffecterMasque, bool aIsAffecterBordure, bool aIsAffecterFond)
        {
            if (aFormat == null || !aFormat.IsActif)
                return;
            PourChaqueCase(delegate (TmrCelluleFeuille c)
            {
                if (aIsAffecterFond || aIsAffecterBordure)
                    c.Format = aFormat;
                if (aIsAffecterMasque)
                    c.Masque = aFormat.mrMasque;
            });
        }

        /// <summary>Writes aFormule (a text or a formula) in the selected cells.</summary>
        public void AffecterFormule(string aFormule, bool aIsLocale)
        {
            PourChaqueCase(delegate (TmrCelluleFeuille c)
            {
                c.Formule = aFormule ?? "";
                c.Valeur = aFormule ?? "";
            });
        }

        public void AffecterMasque(TmrTableur aTableur, global::mrMasque.TmrMasque aMasque)
        {
            PourChaqueCase(delegate (TmrCelluleFeuille c) { c.Masque = aMasque; });
        }

        /// <summary>Attaches the three alerts of a field to the selected cells.</summary>
        public void AffecterAlerte(TmrTableur aTableur, TmrAlerte aAlerte1, TmrAlerte aAlerte2, TmrAlerte aAlerte3)
        {
            PourChaqueCase(delegate (TmrCelluleFeuille c) { c.AlerteList = new TmrAlerte[] { aAlerte1, aAlerte2, aAlerte3 }; });
        }

        /// <summary>Attaches a conditional format (highlight rule, its two details and the format number).</summary>
        public void AffecterAlerte2007(TmrTableur aTableur, mrConstante.TAlerte2007Type aAlerte, string aDetail1, string aDetail2, int aFormat)
        {
            PourChaqueCase(delegate (TmrCelluleFeuille c)
            {
                c.IsAlerte2007 = true;
                c.Alerte2007 = aAlerte;
                c.Alerte2007_Detail1 = aDetail1 ?? "";
                c.Alerte2007_Detail2 = aDetail2 ?? "";
                c.Alerte2007_Format = aFormat;
            });
        }

        /// <summary>Merges each rectangle of the selection into one cell.</summary>
        public void Merger(TmrTableur aTableur)
        {
            if (FFeuille == null)
                return;
            foreach (int[] r in FRectList)
            {
                int[] vFusion = (int[])r.Clone();
                for (int i = r[0]; i < r[0] + r[2]; i++)
                    for (int j = r[1]; j < r[1] + r[3]; j++)
                        FFeuille.GetCase(i, j, true).Fusion = vFusion;
            }
        }

        /// <summary>Draws the grid (all borders) on the selected cells.</summary>
        public void AffecterGrilleALaRange()
        {
            PourChaqueCase(delegate (TmrCelluleFeuille c) { c.IsGrille = true; });
        }

        /// <summary>Groups the selected rows (aIsLigne) or columns one level deeper.</summary>
        public void DrillUp(bool aIsLigne)
        {
            if (FFeuille == null)
                return;
            foreach (int[] r in FRectList)
            {
                int vNiveau = 1;
                foreach (int[] d in FFeuille.FDrillList)
                    if ((d[0] == 1) == aIsLigne && d[1] <= (aIsLigne ? r[0] : r[1]) && d[2] >= (aIsLigne ? r[0] + r[2] - 1 : r[1] + r[3] - 1))
                        vNiveau = Math.Max(vNiveau, d[3] + 1);
                FFeuille.FDrillList.Add(aIsLigne
                    ? new int[] { 1, r[0], r[0] + r[2] - 1, vNiveau, 0 }
                    : new int[] { 0, r[1], r[1] + r[3] - 1, vNiveau, 0 });
            }
        }

        /// <summary>Closes the row (aIsLigne) or column groups of the sheet deeper than aNiveau.</summary>
        public void FermerDrill(bool aIsLigne, int aNiveau)
        {
            if (FFeuille == null)
                return;
            foreach (int[] d in FFeuille.FDrillList)
                if ((d[0] == 1) == aIsLigne)
                    d[4] = d[3] > aNiveau ? 1 : 0;
        }

        /// <summary>Forgets the selection.</summary>
        public void Vider()
        {
            FRectList.Clear();
        }

        public void Liberer()
        {
            FRectList.Clear();
            FFeuille = null;
            mrFormatCellule.Units.mrFormatCellule.mrFormatCellule_CountLibererRange++;
        }
    }
}
