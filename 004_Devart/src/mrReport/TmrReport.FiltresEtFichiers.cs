/*
 * Gathers report-level queries used by the designer and by spreadsheet updates: the last-load
 * timestamp, layout sizes and alignment checks, filter lookups, file load and save, pruning of
 * unused models, and process-wide flags with error reporting. Filter queries read the report's own
 * WHERE or HAVING filter and then, for a multi-report, recurse into each sub-report, so one
 * caller-owned list or count covers the whole tree. The Class* accessors read and write static
 * flags held in mrReport.Units.mrReport, so every report in the process shares them.
 * ClassMessageErreur reads the update-in-progress flag and can set the cancelled flag, which ties
 * user answers to later update steps. Command-line parameters 1 and 2 choose the update mode used
 * by SupprimerModeleInutile and the Maj workbook and worksheet checks.
 */
using System;
using System.IO;
using Borland.Delphi;
using Borland.Vcl;

namespace mrReport
{
	public partial class TmrReport : mrModele.TmrOwnerFormule
	{

        /// <summary>
        /// Builds the "last loaded" text for the report. aCapture starts with HasQueTempsReel true
        /// and is passed by ref through every HorodaterModele call, so any call can change it. If
        /// it is still true at the end, the current time is returned instead of a stored date.
        /// </summary>
        public string Horodater()
        {
            RealTimeCapture aCapture = new RealTimeCapture();
            aCapture.HasQueTempsReel = true;
            TDateTime dtMax;
            if (!IsMultiReport)
            {
                dtMax = HorodaterModele(ref aCapture, FmrModele, FIsHorodateMax);
            }
            else
            {
                // The dates are compared at their full precision, so the one shown keeps its seconds.
                dtMax = HorodaterModele(ref aCapture, FmrSousReportList[0].mrModele, FIsHorodateMax);
                // Index 0 has already seeded dtMax, so the loop starts at 1 and folds in each
                // remaining sub-report with Max or Min, depending on FIsHorodateMax. For example,
                // dates 45000.25 and 45002.5 with the max flag set give 45002.5.
                for (int i = 1, stop = FmrSousReportList.Count - 1; i <= stop; i++)
                    if (FIsHorodateMax)
                        dtMax = (TDateTime)(double)Math.Max((double)dtMax, (double)HorodaterModele(ref aCapture, FmrSousReportList[i].mrModele, FIsHorodateMax));
                    else
                        dtMax = (TDateTime)(double)Math.Min((double)dtMax, (double)HorodaterModele(ref aCapture, FmrSousReportList[i].mrModele, FIsHorodateMax));
            }

            // Order of checks: the real-time flag wins first; then a zero date means no load is
            // recorded and returns the "not defined" constant; otherwise the combined date is
            // formatted.
            if (aCapture.HasQueTempsReel)
                return Borland.Vcl.Units.SysUtils.DateTimeToStr(Borland.Vcl.Units.SysUtils.Now());
            else if (dtMax == (TDateTime)0.0)
                return mrConstante.Units.mrConstante.cDernierChargementNonDefini;
            else
                return Borland.Vcl.Units.SysUtils.DateTimeToStr(dtMax);
        }
        /// <summary>
        /// Delegates to the model's query list, passing this report's WHERE and HAVING filters and
        /// the model's virtual links, so the marking accounts for both filter levels.
        /// </summary>
        public override void MarquerRequeteUtile(mrChampBI.TmrChampBIList aChpSelectList)
        {
            FmrModele.mrRequeteList.MarquerRequeteUtile(aChpSelectList, FmrFiltreWhere, FmrFiltreHaving, FmrModele.mrLienVirtuelList);
        }

        /// <summary>
        /// True as soon as one indicator has IsCacherElement1; the loop breaks at the first hit. An
        /// empty list gives false.
        /// </summary>
        public bool HasCacherElement1()
        {
            bool Result = false;
            for (int i = 0, stop = FmrChampIndicateurList.Count - 1; i <= stop; i++)
                if (FmrChampIndicateurList[i].IsCacherElement1)
                {
                    Result = true;
                    break;
                }

            return Result;
        }

        /// <summary>
        /// Looks for a checked indicator shown as a symbol whose alert is not included in totals;
        /// it stops at the first such indicator.
        /// </summary>
        public bool HasSymboleSansSousTotal()
        {
            bool Result = false;
            for (int i = 0, stop = FmrChampIndicateurList.Count - 1; i <= stop; i++)
                if ((FmrChampIndicateurList[i].IsChecked && FmrChampIndicateurList[i].IsSymbole) && !FmrChampIndicateurList[i].IsAlerteInclureTotal)
                {
                    Result = true;
                    break;
                }

            return Result;
        }

        public bool GetIsDecalageLibelleColonne()
        {
            // Only a table report can qualify; the outer !(... != ...) is an equality test. Case
            // 1: a checked visible column field exists and column labels are shown. Case 2: row
            // labels are shown, at least one checked visible row field exists, no checked visible
            // column field exists, and indicators are either aligned by row or have their label
            // hidden.
            bool Result = !(FEtatType != mrConstante.TReportType.etTableau) && ((FmrChampColonneList.HasCheckedVisible() && FIsAfficheLibelleColonne) || (FIsAfficheLibelleLigne && FmrChampLigneList.CountCheckedVisible() != 0 && !FmrChampColonneList.HasCheckedVisible() && (FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alLigne || !FIsAfficheLibelleIndicateur)));

            return Result;
        }

        public bool GetIsFiltreAutomatique()
        {
            // True only for a listing with automatic filtering on, where every sorted break field
            // is counted by CountRuptureFeuille (the two counts must be equal).
            bool Result = (EtatType == mrConstante.TReportType.etListing) && FmrChampRuptureTrieeList.Count == FmrChampRuptureTrieeList.CountRuptureFeuille && FIsFiltreAuto;

            return Result;
        }

        /// <summary>
        /// The loop stops at CountChecked()-2, so the last checked column field is never tested. If
        /// any earlier field is visible with drill up/down, one is added for that last level, and
        /// the total is capped at 8. Example: 4 checked fields, the first 3 all drillable, gives
        /// 3+1 = 4; 10 drillable gives 10, capped to 8. With 0 or 1 checked field the result is 0.
        /// </summary>
        public int CountDrillUpColonne()
        {
            int Result = 0;
            for (int j = 0, stop = FmrChampColonneList.CountChecked() - 2; j <= stop; j++)
                if (FmrChampColonneList.get_Checked(j).IsVisible && FmrChampColonneList.get_Checked(j).IsDrillUpDown)
                    Result++;

            if (Result > 0)
                Result++;

            Result = (int)Math.Min(Result, 8);
            return Result;
        }

        /// <summary>
        /// Same rule as CountDrillUpColonne applied to row fields: the last checked row is skipped
        /// in the loop, one is added when any drill level is found, and the result is capped at 8.
        /// </summary>
        public int CountDrillUpLigne()
        {
            int Result = 0;
            for (int j = 0, stop = FmrChampLigneList.CountChecked() - 2; j <= stop; j++)
                if (FmrChampLigneList.get_Checked(j).IsVisible && FmrChampLigneList.get_Checked(j).IsDrillUpDown)
                    Result++;

            if (Result > 0)
                Result++;

            Result = (int)Math.Min(Result, 8);
            return Result;
        }

        /// <summary>
        /// With indicators aligned in columns, each total row is multiplied by the number of
        /// checked, visible indicators that are not hidden by CacherElement1 in columns and are
        /// either not symbols or include their alert in totals. Example: 3 total rows and 2 such
        /// indicators give 6. With any other alignment the factor is 1.
        /// </summary>
        public int GetTailleTotalLigne()
        {
            int nbSym;
            if (FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alColonne)
            {
                nbSym = 0;
                for (int i = 0, stop = FmrChampIndicateurList.Count - 1; i <= stop; i++)
                    if ((FmrChampIndicateurList[i].IsChecked && FmrChampIndicateurList[i].IsVisible) && !FmrChampIndicateurList[i].IsUtiliseCacherElement1Colonne())
                        if (!FmrChampIndicateurList[i].IsSymbole || FmrChampIndicateurList[i].IsAlerteInclureTotal)
                            nbSym++;
            }
            else
            {
                nbSym = 1;
            }

            int Result = GetCountTotalLigne() * nbSym;
            return Result;

        }

        /// <summary>
        /// Mirror of GetTailleTotalLigne for columns. The per-indicator factor applies only when
        /// indicators are aligned by row, and it uses the row variant of the CacherElement1 test.
        /// </summary>
        public int GetTailleTotalColonne()
        {
            int nbSym;
            if (FAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alLigne)
            {
                nbSym = 0;
                for (int i = 0, stop = FmrChampIndicateurList.Count - 1; i <= stop; i++)
                    if ((FmrChampIndicateurList[i].IsChecked && FmrChampIndicateurList[i].IsVisible) && !FmrChampIndicateurList[i].IsUtiliseCacherElement1Ligne())
                        if (!FmrChampIndicateurList[i].IsSymbole || FmrChampIndicateurList[i].IsAlerteInclureTotal)
                            nbSym++;
            }
            else
            {
                nbSym = 1;
            }

            int Result = GetCountTotalColonne() * nbSym;
            return Result;
        }

        public bool GetIsAlignedHorizontalPossible()
        {
            // Only cell reports qualify: indicators must be aligned in columns, or exactly one
            // cell field must be checked, in which case either direction is allowed.
            bool Result = FEtatType == mrConstante.TReportType.etCellule && (FAlignementIndicateurCellule == mrConstante.TAlignementIndicateurType.alColonne || FmrChampCelluleList.CountChecked() == 1);

            return Result;
        }

        public bool GetIsAlignedVerticalPossible()
        {
            // Counterpart of the horizontal test: row alignment, or a single checked cell field.
            bool Result = FEtatType == mrConstante.TReportType.etCellule && (FAlignementIndicateurCellule == mrConstante.TAlignementIndicateurType.alLigne || FmrChampCelluleList.CountChecked() == 1);

            return Result;
        }

        /// <summary>
        /// Checks this report's own WHERE or HAVING filter first. Only if that finds nothing and
        /// the report is a multi-report does it recurse into sub-reports, stopping at the first
        /// true.
        /// </summary>
        public bool HasCombo(bool aIsFiltreWhere, bool aIsJusteNouvelle, bool aIsJusteExistante)
        {
            bool result;
            if (aIsFiltreWhere)
                result = mrFiltreWhere.HasCombo_(aIsJusteNouvelle, aIsJusteExistante);
            else
                result = mrFiltreHaving.HasCombo_(aIsJusteNouvelle, aIsJusteExistante);

            if ((!result) && (FIsMultiReport))
                for (int i = 0, stop = FmrSousReportList.Count - 1; i <= stop; i++)
                {
                    result = FmrSousReportList[i].HasCombo(aIsFiltreWhere, aIsJusteNouvelle, aIsJusteExistante);
                    if (result)
                        break;
                }

            return result;
        }

        /// <summary>
        /// Same search order as HasCombo, applied to invite filters.
        /// </summary>
        public bool HasInvite(bool aIsFiltreWhere, bool aIsJusteNouvelle, bool aIsJusteExistante)
        {
            bool result;
            if (aIsFiltreWhere)
                result = mrFiltreWhere.HasInvite_(aIsJusteNouvelle, aIsJusteExistante);
            else
                result = mrFiltreHaving.HasInvite_(aIsJusteNouvelle, aIsJusteExistante);

            if ((!result) && (FIsMultiReport))
                for (int i = 0, stop = FmrSousReportList.Count - 1; i <= stop; i++)
                {
                    result = FmrSousReportList[i].HasInvite(aIsFiltreWhere, aIsJusteNouvelle, aIsJusteExistante);
                    if (result)
                        break;
                }

            return result;
        }

        /// <summary>
        /// Same search order as HasCombo for zone filters; zone checks take no new or existing
        /// restriction.
        /// </summary>
        public bool HasZone(bool aIsFiltreWhere)
        {
            bool result;
            if (aIsFiltreWhere)
                result = mrFiltreWhere.HasZone_();
            else
                result = mrFiltreHaving.HasZone_();

            if ((FIsMultiReport) && (!result))
                for (int i = 0, stop = FmrSousReportList.Count - 1; i <= stop; i++)
                {
                    result = FmrSousReportList[i].HasZone(aIsFiltreWhere);
                    if (result)
                        break;
                }

            return result;
        }

        /// <summary>
        /// Unlike the Has* methods, this does not stop early: it adds the own count to the
        /// recursive count of every sub-report, so nested multi-reports are summed at each level.
        /// </summary>
        public int CountComboNouvelle(bool aIsFiltreWhere)
        {
            int i, stop;
            int result;
            if (aIsFiltreWhere)
                result = mrFiltreWhere.CountComboNouvelle_();
            else
                result = mrFiltreHaving.CountComboNouvelle_();

            if (FIsMultiReport)
                for (i = 0, stop = FmrSousReportList.Count - 1; i <= stop; i++)
                    result += FmrSousReportList[i].CountComboNouvelle(aIsFiltreWhere);

            return result;
        }

        /// <summary>
        /// True when at least one title line is not empty; no titles gives false.
        /// </summary>
        public bool HasTitre()
        {
            bool Result = false;
            for (int i = 0, stop = FmrTitreList.Count - 1; i <= stop; i++)
                if (!FmrTitreList[i].IsVide)
                {
                    Result = true;
                    break;
                }

            return Result;
        }

        /// <summary>
        /// Appends to the caller's list rather than creating one, so aListe must already exist. Own
        /// filter entries come first, then each sub-report's entries in order, recursively.
        /// </summary>
        public void RemplirFiltreComboList(bool aIsFiltreWhere, mrFiltreReport.TmrFiltreReportList aListe, bool aIsJusteActif, bool aIsJusteNouvelle, bool aIsJusteExistante)
        {
            int i, stop;
            if (aIsFiltreWhere)
                mrFiltreWhere.GetmrFiltreComboList_(aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
            else
                mrFiltreHaving.GetmrFiltreComboList_(aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);

            if (FIsMultiReport)
                for (i = 0, stop = FmrSousReportList.Count - 1; i <= stop; i++)
                    FmrSousReportList[i].RemplirFiltreComboList(aIsFiltreWhere, aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
        }

        /// <summary>
        /// Appends invite filters into aListe with the same ordering and recursion as
        /// RemplirFiltreComboList.
        /// </summary>
        public void RemplirFiltreInviteList(bool aIsFiltreWhere, mrFiltreReport.TmrFiltreReportList aListe, bool aIsJusteActif, bool aIsJusteNouvelle, bool aIsJusteExistante)
        {
            int i, stop;
            if (aIsFiltreWhere)
                mrFiltreWhere.GetmrFiltreInviteList_(aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
            else
                mrFiltreHaving.GetmrFiltreInviteList_(aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);

            if (FIsMultiReport)
                for (i = 0, stop = FmrSousReportList.Count - 1; i <= stop; i++)
                    FmrSousReportList[i].RemplirFiltreInviteList(aIsFiltreWhere, aListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante);
        }

        /// <summary>
        /// Appends zone filters into aListe with the same ordering and recursion; only the
        /// active-only flag applies.
        /// </summary>
        public void RemplirFiltreZoneList(bool aIsFiltreWhere, mrFiltreReport.TmrFiltreReportList aListe, bool aIsJusteActif)
        {
            int i, stop;
            if (aIsFiltreWhere)
                mrFiltreWhere.GetmrFiltreZoneList_(aListe, aIsJusteActif);
            else
                mrFiltreHaving.GetmrFiltreZoneList_(aListe, aIsJusteActif);

            if (FIsMultiReport)
                for (i = 0, stop = FmrSousReportList.Count - 1; i <= stop; i++)
                    FmrSousReportList[i].RemplirFiltreZoneList(aIsFiltreWhere, aListe, aIsJusteActif);
        }

        /// <summary>
        /// Tells whether the condition named aNom is referenced by this report. Title reports
        /// always give false. Active zone, combo and invite filters from both WHERE and HAVING,
        /// including those of sub-reports, are gathered into one list and matched first; only if
        /// none match are the formulas of the field list for the report type searched.
        /// </summary>
        public bool IsUtiliseCondition(string aNom)
        {
            bool result = false;
            if (FEtatType != mrConstante.TReportType.etTitre)
            {
                mrFiltreReport.TmrFiltreReportList temp1;
                mrChampReport.TmrChampReportList temp2 = null;
                temp1 = new mrFiltreReport.TmrFiltreReportList();
                RemplirFiltreZoneList(true, temp1, true);
                RemplirFiltreZoneList(false, temp1, true);
                RemplirFiltreComboList(true, temp1, true, false, false);
                RemplirFiltreComboList(false, temp1, true, false, false);
                RemplirFiltreInviteList(true, temp1, true, false, false);
                RemplirFiltreInviteList(false, temp1, true, false, false);
                // The !result test in the loop condition ends the scan at the first match.
                for (int i = 0, stop = temp1.Count - 1; i <= stop && !result; i++)
                {
                    switch (temp1[i].Choix)
                    {
                        case mrConstante.TChoixType.cZone:
                            // Names are compared ordinally, with null on either side treated as
                            // empty, so a null aNom matches an empty first operand.
                            if (string.CompareOrdinal(temp1[i].Zone1 ?? "", aNom ?? "") == 0)
                                result = true;
                            else if ((temp1[i].Operateur >= mrConstante.TFiltreOperateurType.frSuperieur) && (temp1[i].Operateur <= mrConstante.TFiltreOperateurType.frCompris) && string.CompareOrdinal(temp1[i].Zone2 ?? "", aNom ?? "") == 0)
                                result = true;
                            break;
                        case mrConstante.TChoixType.cListe:
                            if (string.CompareOrdinal(temp1[i].Liste1 ?? "", aNom ?? "") == 0)
                                result = true;
                            else if ((temp1[i].Operateur >= mrConstante.TFiltreOperateurType.frSuperieur) && (temp1[i].Operateur <= mrConstante.TFiltreOperateurType.frCompris) && string.CompareOrdinal(temp1[i].Zone2 ?? "", aNom ?? "") == 0)
                                result = true;
                            break;
                        case mrConstante.TChoixType.cInvite:
                            if (string.CompareOrdinal(temp1[i].Invite1 ?? "", aNom ?? "") == 0)
                                result = true;
                            else if ((temp1[i].Operateur >= mrConstante.TFiltreOperateurType.frSuperieur) && (temp1[i].Operateur <= mrConstante.TFiltreOperateurType.frCompris) && string.CompareOrdinal(temp1[i].Invite2 ?? "", aNom ?? "") == 0)
                                result = true;
                            break;
                    }
                }
                // Fallback: look for aNom among zones used inside calculated field formulas.
                if (!result)
                {
                    // Chart, pie, gauge and table reports share the indicator list; zone, combo
                    // and list reports use the condition-field list.
                    switch (FEtatType)
                    {
                        case mrConstante.TReportType.etTableau:
                        case mrConstante.TReportType.etCamembert:
                        case mrConstante.TReportType.etGraphique:
                        case mrConstante.TReportType.etJauge:
                            temp2 = FmrChampIndicateurList;
                            break;
                        case mrConstante.TReportType.etListing:
                            temp2 = FmrChampListingList;
                            break;
                        case mrConstante.TReportType.etCellule:
                            temp2 = FmrChampCelluleList;
                            break;
                        case mrConstante.TReportType.etZoneLibre:
                        case mrConstante.TReportType.etZoneChamp:
                        case mrConstante.TReportType.etComboBox:
                        case mrConstante.TReportType.etListe:
                            temp2 = FmrChampConditionList;
                            break;
                    }
                    // Only fields calculated with zones are searched; each zone named in the
                    // formula is compared, and the first match ends both loops.
                    for (int i = 0, stop = temp2.Count - 1; i <= stop && !result; i++)
                        if (temp2[i].IsCalculeAvecZone())
                            for (int j = 0, stop_2 = temp2[i].CountZoneDansFormule() - 1; j <= stop_2 && !result; j++)
                                if (string.CompareOrdinal(temp2[i].get_ZoneDsFormule(j) ?? "", aNom ?? "") == 0)
                                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the report from a saved file. The whole text is read, optionally uncompressed,
        /// split into a string list prepared by InitialiserSLCommentaire, and passed to Charger
        /// with FmrReportFinal. The finally block frees both the list and the reader even when
        /// Charger throws.
        /// </summary>
        public void LoadFromFile(string aFile)
        {
            StreamReader _file = mrCommun.Units.mrCommun.GetReader(aFile);
            TStringList temp1;
            string temp2;
            temp1 = new TStringList();
            temp2 = "";
            try
            {
                mrReport.Units.mrReport.InitialiserSLCommentaire(temp1);
                while (!mrCommun.Units.mrCommun.GetReaderIsEOF(_file))
                {
                    string line = _file.ReadLine();
                    // ReadLine drops each line terminator, so every line is put back with "\n".
                    // Example: lines "a" and "b" become "a\nb\n".
                    temp2 = string.Concat(temp2, line, "\n");
                }
                // For compressed content, every "\n\n" pair in the joined text is turned into
                // "\r\n" before decompression.
                if (mrCommun.Units.mrCommun.IsCommentaireCompressed(temp2))
                    temp2 = Borland.Vcl.Units.SysUtils.StringReplace(temp2, "\n\n", "\r\n", (TReplaceFlags)(1 << (int)TReplaceFlag.rfReplaceAll));
                temp1.DelimitedText = mrReport.Units.mrReport.DecompresserCommentaire(temp2);
                Charger(null, temp1, true, false, FmrReportFinal, null, null);
            }
            finally
            {
                temp1.Free();
                Borland.Delphi.TObjectHelper.Free(_file);
            }
        }

        /// <summary>
        /// Writes the report's commentary text as one WriteLine, with "\n" turned into "\r\n". The
        /// owner must be a TmrProjet, since its IsUnicode flag picks the writer encoding and the
        /// cast fails for any other owner.
        /// </summary>
        public void SaveToFile(string aFile )
        {
            StreamWriter _file = mrCommun.Units.mrCommun.GetWriter(aFile, false, ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsUnicode);
            try
            {
                _file.WriteLine(Borland.Vcl.Units.SysUtils.StringReplace(Commentaire(1, 1, 1, 1, "", false, false, true), "\n", "\r\n", (TReplaceFlags)(1 << (int)TReplaceFlag.rfReplaceAll)));
            }
            finally
            {
                Borland.Delphi.TObjectHelper.Free(_file);
            }
        }

        /// <summary>
        /// Marks the models referenced by report comments in the spreadsheet as used, then removes
        /// the others through SupprimerModeleNonUtile, with one capture object (holding
        /// aUtilisateur) shared across all calls. Command-line parameter 1 picks which report
        /// ranges are read. With no active cell, an error is shown and nothing is removed.
        /// </summary>
        public void SupprimerModeleInutile(mrFormatCellule.TmrTableur aTableur, mrUtilisateur.TmrUtilisateur aUtilisateur)
        {
            SuppressionCapture aCapture = new SuppressionCapture();
            aCapture.aUtilisateur = aUtilisateur;
            System.String Cel;
            mrFormatCellule.TmrRangeList Ranges;

            Cel = Borland.Delphi.Units.System.ParamStr(1);
            if ((UAccueil.Units.UAccueil.fAccueil != null))
                UAccueil.Units.UAccueil.fAccueil.ChangerLabel(mrResourceString.Units.mrResourceString.rs_MarquerModeleUtile);
            if (!aTableur.HasCelluleActive())
            {
                // Only Excel and OpenOffice get a message; for any other spreadsheet type the
                // method still returns without pruning.
                switch (mrFormatCellule.Units.mrFormatCellule.QuelTableur())
                {
                    case mrConstante.TTableurType.tExcel:
                        ClassMessageErreur(ReportContext.Instance, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveXL);
                        break;

                    case mrConstante.TTableurType.tOpenOffice:
                        ClassMessageErreur(ReportContext.Instance, mrResourceString.Units.mrResourceString.rs_ExecutionImpossiblePasCelluleActiveOOo);
                        break;
                }
                return;
            }
            // Selected-report mode: Zoom or Graphe, or Maj with fewer than 2 parameters while a
            // report is selected in the sheet.
            System.Boolean IsMajReportSelectionne = (Borland.Vcl.Units.SysUtils.SameText(Cel, "Zoom")
                        || Borland.Vcl.Units.SysUtils.SameText(Cel, "Graphe")
                        || ((Borland.Vcl.Units.SysUtils.SameText(Cel, "Maj") && (Borland.Delphi.Units.System.ParamCount() < 2)) && aTableur.IsReportSelected()));
            System.Boolean IsMajZoomGraphe = (Borland.Vcl.Units.SysUtils.SameText(Cel, "Zoom") || Borland.Vcl.Units.SysUtils.SameText(Cel, "Graphe"));
            // Current-sheet mode applies only to a manual Maj run whose second parameter is
            // Worksheet; otherwise the whole workbook is read.
            System.Boolean IsReportFeuilleEC = (Borland.Vcl.Units.SysUtils.SameText(Cel, "Maj") && !mrCommun.Units.mrCommun.mrIsMajAuto && ClassGetIsMajWorksheet(ReportContext.Instance));
            Ranges = new mrFormatCellule.TmrRangeList();
            try
            {
                if (IsMajReportSelectionne)
                {
                    aTableur.GetRangeCommentaireReportSelected(Ranges);
                    for (int i = 0, stop = Ranges.Count - 1; i <= stop; i++)
                    {
                        MarquerModeleUtile(ref aCapture, Ranges[i].GetCommentaire());
                        // Zoom and Graphe mark only the first selected range; Maj marks all of
                        // them.
                        if (IsMajZoomGraphe)
                            break;
                    }
                }
                else
                {
                    if (IsReportFeuilleEC)
                        aTableur.GetRangeCommentaireReportFeuilleEC(Ranges);
                    else
                        aTableur.GetRangeCommentaireReportClasseur(Ranges);
                    for (int i = 0, stop = Ranges.Count - 1; i <= stop; i++)
                        MarquerModeleUtile(ref aCapture, Ranges[i].GetCommentaire());
                }
                // Runs only after every range has been marked, since removal relies on the marks
                // gathered in aCapture.
                SupprimerModeleNonUtile(ref aCapture);
            }
            finally
            {
                // Ranges is released even when marking or removal throws.
                Ranges.Liberer();
            }
        }

        /// <summary>
        /// Extra header rows: 1 for the timestamp, 1 for the additional-field mention, so the
        /// result is 0, 1 or 2.
        /// </summary>
        public int GetAjoutHauteurHorodateEtMention()
        {
            int result = IsHorodate ? 1 : 0;
            if (IsAfficherMentionChampSupplementaire())
                result++;

            return result;
        }

        /// <summary>
        /// The mention applies only when its flag is set and the report is a table, listing or cell
        /// report with at least one unchecked or invisible field in the lists it uses; every other
        /// type gives false.
        /// </summary>
        public bool IsAfficherMentionChampSupplementaire()
        {
            if (!FIsMentionnerChampSupplementaire)
                return false;
            else
            {
                switch (FEtatType)
                {
                    case mrConstante.TReportType.etTableau:
                        return FmrChampLigneList.HasUnchekedOuInvisible() || FmrChampColonneList.HasUnchekedOuInvisible() || FmrChampIndicateurList.HasUnchekedOuInvisible() || FmrChampRuptureList.HasUnchekedOuInvisible();

                    case mrConstante.TReportType.etListing:
                        return FmrChampListingList.HasUnchekedOuInvisible() || FmrChampRuptureList.HasUnchekedOuInvisible();

                    case mrConstante.TReportType.etCellule:
                        return FmrChampCelluleList.HasUnchekedOuInvisible() || FmrChampRuptureList.HasUnchekedOuInvisible();

                    case mrConstante.TReportType.etZoneLibre:
                        return false;

                    case mrConstante.TReportType.etZoneChamp:
                        return false;

                    case mrConstante.TReportType.etComboBox:
                        return false;

                    case mrConstante.TReportType.etListe:
                        return false;

                    case mrConstante.TReportType.etCamembert:
                        return false;

                    case mrConstante.TReportType.etGraphique:
                        return false;

                    case mrConstante.TReportType.etTitre:
                        return false;

                    case mrConstante.TReportType.etJauge:
                        return false;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// The Class* getters and setters ignore Self and read or write process-wide statics, so a
        /// change made through one report is seen by all.
        /// </summary>
        static public bool ClassGetIsAfficherTableur(ReportContext Self)
        {
            return mrReport.Units.mrReport.mrReport_IsAfficherTableur;
        }

        static public bool ClassGetIsConnecterTableur(ReportContext Self)
        {
            return mrReport.Units.mrReport.mrReport_IsConnecterTableur;
        }

        static public bool ClassGetIsSauvegarde(ReportContext Self)
        {
            return mrReport.Units.mrReport.mrReport_IsSauvegarde;
        }

        static public bool ClassGetIsMajEnCours(ReportContext Self)
        {
            return mrReport.Units.mrReport.mrReport_IsMajEnCours;
        }

        static public bool ClassGetIsAnnuled(ReportContext Self)
        {
            return mrReport.Units.mrReport.mrReport_IsAnnuled;
        }

        static public bool ClassGetIsMajWorkbook(ReportContext Self)
        {
            // Both parameters are compared with SameText, so "maj" and "WORKBOOK" also match; a
            // missing second parameter fails the test.
            return ((Borland.Vcl.Units.SysUtils.SameText(Borland.Delphi.Units.System.ParamStr(1), "Maj")) && (Borland.Vcl.Units.SysUtils.SameText(Borland.Delphi.Units.System.ParamStr(2), "Workbook")));
        }

        static public bool ClassGetIsMajWorksheet(ReportContext Self)
        {
            return ((Borland.Vcl.Units.SysUtils.SameText(Borland.Delphi.Units.System.ParamStr(1), "Maj")) && (Borland.Vcl.Units.SysUtils.SameText(Borland.Delphi.Units.System.ParamStr(2), "Worksheet")));
        }

        /// <summary>
        /// Returns, as comma text, the OpenOffice style names of active alerts 1 to 3 on each
        /// checked field, in field order. Only table, listing and cell reports contribute; other
        /// types give an empty text.
        /// </summary>
        public string OOoStyleNameList()
        {
            mrChampReport.TmrChampReportList champList;
            TStringList result;
            string commaText;
            result = new TStringList();
            try
            {
                switch (FEtatType)
                {
                    case mrConstante.TReportType.etTableau:
                        champList = FmrChampIndicateurList;
                        break;
                    case mrConstante.TReportType.etListing:
                        champList = FmrChampListingList;
                        break;
                    case mrConstante.TReportType.etCellule:
                        champList = FmrChampCelluleList;
                        break;
                    default:
                        champList = null;
                        break;
                }
                // A null list makes stop -1, so the loop body never runs.
                for (int i = 0, stop = champList == null ? -1 : champList.Count - 1; i <= stop; i++)
                    if (champList[i].IsChecked)
                    {
                        if (champList[i].Alerte1.IsActif)
                            result.Add(champList[i].Alerte1.OOoStyleName);
                        if (champList[i].Alerte2.IsActif)
                            result.Add(champList[i].Alerte2.OOoStyleName);
                        if (champList[i].Alerte3.IsActif)
                            result.Add(champList[i].Alerte3.OOoStyleName);
                    }
            }
            finally
            {
                // CommaText is read inside finally, before Free, so the text survives the list
                // being freed.
                commaText = result.CommaText;
                result.Free();
            }
            return commaText;
        }

        static public void ClassSetIsAfficherTableur(ReportContext Self, bool aIsAfficher)
        {
            mrReport.Units.mrReport.mrReport_IsAfficherTableur = aIsAfficher;
        }

        static public void ClassSetIsConnecterTableur(ReportContext Self, bool aIsConnecter)
        {
            mrReport.Units.mrReport.mrReport_IsConnecterTableur = aIsConnecter;
        }

        static public void ClassSetIsSauvegarde(ReportContext Self, bool aIsSauvegarde)
        {
            mrReport.Units.mrReport.mrReport_IsSauvegarde = aIsSauvegarde;
        }

        static public void ClassSetIsMajEnCours(ReportContext Self, bool aIsMajEnCours)
        {
            mrReport.Units.mrReport.mrReport_IsMajEnCours = aIsMajEnCours;
        }

        static public void ClassSetIsAnnuled(ReportContext Self, bool aIsAnnuled)
        {
            mrReport.Units.mrReport.mrReport_IsAnnuled = aIsAnnuled;
        }

        /// <summary>
        /// Reports an error according to the run mode. In messenger mode it throws, using
        /// ExceptionDetail when a detail text is given. In SDK web mode it writes to the journal.
        /// Otherwise it shows a dialog. During an update the dialog offers Yes/No and appends the
        /// "continue?" prompt.
        /// </summary>
        static public void ClassMessageErreur(ReportContext Self, string Msg, string aTexteDetail="", bool  aIsBug=true)
        {
            TMsgDlgButtons Buttons;
            if (ClassGetIsMajEnCours(Self))
            {
                Buttons = (TMsgDlgButtons)((1 << (int)TMsgDlgBtn.mbYes) | (1 << (int)TMsgDlgBtn.mbNo));
                // Pos gives 0 when the prompt is absent, case-insensitively, so it is never
                // appended twice.
                if (Borland.Delphi.Units.System.Pos(Borland.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_VVContinuer), Borland.Vcl.Units.SysUtils.LowerCase(Msg)) == 0)
                    Msg = Msg + '\r' + '\n' + mrResourceString.Units.mrResourceString.rs_VVContinuer;
            }
            else
                Buttons = (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK);
            if (mrCommun.Units.mrCommun.GetIsMessengerAndCo())
            {
                if (string.IsNullOrEmpty(aTexteDetail))
                    throw new Exception(Msg);
                else
                    throw new mrCommun.ExceptionDetail(Msg, aTexteDetail);
            }
            else if (mrCommun.Units.mrCommun.mrCommun_IsSDK && ((mrFormatCellule.Units.mrFormatCellule.QuelTableur()) == mrConstante.TTableurType.tWeb))
            {
                mrCommun.Units.mrCommun.Journal(Msg);
                if (!string.IsNullOrEmpty(aTexteDetail))
                    mrCommun.Units.mrCommun.Journal(aTexteDetail);
            }
            else
            {
                int i;
                if (string.IsNullOrEmpty(aTexteDetail))
                    i = mrCommun.Units.mrCommun.mrMessageDlg(Msg, TMsgDlgType.mtInformation, Buttons, 0);
                else
                    i = mrCommun.Units.mrCommun.mrMessageDlg(Msg, TMsgDlgType.mtInformation, Buttons, 0, aTexteDetail, "");
                // Only Cancel or No sets the shared cancelled flag, which later update steps can
                // read through ClassGetIsAnnuled; OK or Yes leave it unchanged.
                if ((i == Borland.Vcl.Units.Controls.mrCancel) || (i == Borland.Vcl.Units.Controls.mrNo))
                    ClassSetIsAnnuled(Self, true);
            }
        }

    }
}
