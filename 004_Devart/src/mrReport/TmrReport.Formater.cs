/*
 * Applies spreadsheet formatting, masks, alerts and named zones to a report already laid out on a
 * TmrTableur, whose top-left cell is given as a row and a column. FormaterListing, FormaterCellule
 * and FormaterJauge first copy the fields to show from the report's field lists into a temporary
 * TmrChampReportList. They then walk that list, select ranges through a field's or a format
 * entry's mrRange, and apply work to the selection. FormaterAlerte instead walks one of the
 * report's own field lists, chosen by FEtatType, and writes one alert caption formula per
 * displayed alert. Most format steps run only when FFormatage is fAffecter or fAffecterUneFois,
 * and failures are rethrown with a resource message naming the step.
 */
namespace mrReport
{
    using System;
    using System.Runtime.InteropServices;
    using mrCommun;
    using mrConstante;
    using mrChampReport;
    using mrFormatCellule;
    using mrFormatReportArray;
    using mrModele;
    using mrMoteurDimension;
    using mrProjet;
    using mrResourceString;
    public partial class TmrReport : mrModele.TmrOwnerFormule
    {
        /// <summary>
        /// Formats a listing whose table starts at (aLigneHaut, aColonneGauche). The steps run in
        /// order: optional caption row, body, named listing zone, grid on the total rows, zebra
        /// stripes, then per-column masks, formats, alerts, zones and total cells. The i-th shown
        /// field always maps to sheet column aColonneGauche + i, so the filtering order below sets
        /// the columns.
        /// </summary>
        public void FormaterListing(mrFormatCellule.TmrTableur aTableur, [In]mrMoteurDimension.TmrTableauSimple aTableau, int aLigneHaut, int aColonneGauche)
        {
            int i;
            // The temporary list only gathers fields from FmrChampListingList and is released by
            // the finally block at the end.
            mrChampReport.TmrChampReportList champAAfficherList = new mrChampReport.TmrChampReportList();
            int loopTo = FmrChampListingList.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                // A field becomes a column only when it is both checked and visible; hidden or
                // unchecked fields take no column, so later columns shift left.
                if (FmrChampListingList[i].IsChecked && FmrChampListingList[i].IsVisible)
                {
                    champAAfficherList.Add(FmrChampListingList[i]);
                }
            }

            try
            {
                int iLigneDebut;
                // iLigneDebut is the number of caption rows above the data, 1 or 0. Every body
                // range below starts at aLigneHaut + iLigneDebut and is shortened by the same
                // amount.
                if (FIsAfficheLibelleListing)
                {
                    iLigneDebut = 1;
                    // The caption row is formatted only in the two apply modes; in other modes it
                    // is left as is, but iLigneDebut stays 1 so the body still starts one row
                    // lower.
                    switch (FFormatage)
                    {
                        case mrConstante.TFormatageType.fAffecter:
                        case mrConstante.TFormatageType.fAffecterUneFois:
                            try
                            {
                                // Selects a single row that is one column wide per shown field;
                                // for example 4 fields with the top-left at row 3, column 2 select
                                // row 3, columns 2 to 5.
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhListingLibelle)].mrRange.SelectionnerRange(aTableur, aLigneHaut, aColonneGauche, 1, champAAfficherList.Count, true);
                            }
                            catch (mrCommun.ExceptionDetail e)
                            {
                                // An ExceptionDetail from the selection keeps its Detail and gets
                                // the out-of-bounds message in front of its own. Any other
                                // exception gets the same message with the original text as the
                                // detail.
                                var exception1 = e;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite + "\r" + "\n" + exception1.Message, exception1.Detail);
                            }
                            catch (Exception exception)
                            {
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite, exception.Message);
                            }

                            try
                            {
                                // The same caption format entry supplies both the range and the
                                // format; its mask is applied with it only when FIsAffecterMasque
                                // is set.
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhListingLibelle)].mrRange.AffecterFormatALaRange(aTableur, FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhListingLibelle)], FIsAffecterMasque, false, true);
                            }
                            catch (Exception exception2)
                            {
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatListingLibelle, exception2.Message);
                            }
                            break;
                    } //== end of switch
                }
                else
                {
                    iLigneDebut = 0;
                }

                // Body formatting also runs only in the two apply modes and is independent of
                // whether a caption row was shown.
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        try
                        {
                            // The body height is GetHauteur(false) minus iLigneDebut, so the table
                            // height counts the caption row. Example: height 10 with a caption at
                            // row 3 gives rows 4 to 12, which is 9 rows, total rows included.
                            FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhListing)].mrRange.SelectionnerRange(aTableur, aLigneHaut + iLigneDebut, aColonneGauche, aTableau.GetHauteur(false) - iLigneDebut, champAAfficherList.Count, true);
                        }
                        catch (mrCommun.ExceptionDetail e)
                        {
                            var exception3 = e;
                            throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite + "\r" + "\n" + exception3.Message, exception3.Detail);
                        }
                        catch (Exception exception)
                        {
                            throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrReportHorsLimite, exception.Message);
                        }

                        try
                        {
                            // With FIsAffecterMasque set, the listing mask is applied to the whole
                            // body here; per-column masks later are applied only where a field's
                            // mask differs from this one.
                            FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhListing)].mrRange.AffecterFormatALaRange(aTableur, FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhListing)], FIsAffecterMasque, false, true);
                        }
                        catch (Exception exception4)
                        {
                            throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatListing, exception4.Message);
                        }
                        break;
                } //== end of switch

                //---Declaration nom pour créer la zone nommé Listing------------------
                if (FIsCreerZoneListing)
                {
                    int iLigne = aLigneHaut;
                    int iHauteur = aTableau.GetHauteur(false);
                    // Example: aLigneHaut 3, height 10, caption shown, HasZoneNomChamp false and 2
                    // total rows give a zone starting at row 4 with a height of 10 - 1 - 2 = 7,
                    // which is rows 4 to 10.
                    if ((!HasZoneNomChamp) && FIsAfficheLibelleListing)
                    {
                        iLigne++;
                        iHauteur--;
                    }
                    iHauteur = iHauteur - GetCountTotalListing();
                    FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhListing)].mrRange.SelectionnerRange(aTableur, iLigne, aColonneGauche, iHauteur, champAAfficherList.Count, true);
                    // The zone is built from the range just selected on the listing format entry
                    // and takes the name FNomZoneListing as it is.
                    aTableur.CreerZone(FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhListing)].mrRange, FNomZoneListing);
                }

                //---Affectation du format grille si rupture somme ---------------------
                switch (FFormatage)
                {
                    case mrConstante.TFormatageType.fAffecter:
                    case mrConstante.TFormatageType.fAffecterUneFois:
                        // Total rows are the last GetCountTotalListing rows of the table. Example:
                        // aLigneHaut 3, height 10 and 2 totals put them at rows 11 and 12. The
                        // grid is applied through the caption format entry's range.
                        if (GetCountTotalListing() > 0)
                        {
                            FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhListingLibelle)].mrRange.SelectionnerRange(aTableur, aLigneHaut + aTableau.GetHauteur(false) - GetCountTotalListing(), aColonneGauche, GetCountTotalListing(), champAAfficherList.Count, true);
                            FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhListingLibelle)].mrRange.AffecterGrilleALaRange();
                        }
                        break;
                } //== end of switch

                //---Formatage des lignes zebre------------------------------------------
                try
                {
                    switch (FFormatage)
                    {
                        case mrConstante.TFormatageType.fAffecter:
                        case mrConstante.TFormatageType.fAffecterUneFois:
                            // Stripes are drawn only for tables of more than 2 rows and at most
                            // FNbreLigneMaxFormatZebre rows, both counted with the caption row
                            // included.
                            if (FIsFormatZebre && aTableau.GetHauteur(false) > 2 && aTableau.GetHauteur(false) <= FNbreLigneMaxFormatZebre)
                            {
                                // Stripe count is the floor of the data height over 2, and stripe
                                // i sits at aLigneHaut + iLigneDebut + 2i - 1, so every second
                                // data row is striped, starting with the second one. Example: top
                                // row 3, caption shown, height 10 gives 4 stripes at rows 5, 7, 9
                                // and 11.
                                int loopTo1 = (int)Math.Truncate((double)(aTableau.GetHauteur(false) - iLigneDebut) / 2);
                                for (i = 1; i <= loopTo1; i++)
                                {
                                    // The last argument is true only for the first stripe; the
                                    // single format call after the loop works on whatever range
                                    // these calls leave on the zebra entry.
                                    FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhZebre)].mrRange
                                              .SelectionnerRange(aTableur, aLigneHaut + iLigneDebut + (i << 1) - 1,
                                                                 aColonneGauche, 1, champAAfficherList.Count, i == 1);
                                }
                                // The zebra format is applied without the mask (third argument
                                // false), so stripes never change number masks.
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhZebre)].mrRange.AffecterFormatALaRange(aTableur, FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhZebre)], false, false, true);
                            }

                            break;
                    } //== end of switch
                }
                catch (Exception exception5)
                {
                    // Any failure while building or formatting the stripes, whatever its type, is
                    // reported with the zebra error message and the original text as the detail.
                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatListingZebre, exception5.Message);
                }

                //--- Formatage des champs ----------------------------------------
                int iNomZoneListingIndex = 0;
                int loopTo2 = champAAfficherList.Count - 1;
                for (i = 0; i <= loopTo2; i++)
                {
                    // A column gets its own mask only when masks are enabled and its native mask
                    // differs from the listing body's mask.
                    bool isMasque = FIsAffecterMasque && champAAfficherList[i].mrFormatCellule.mrMasque.MasqueNatif != FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhListing)].mrMasque.MasqueNatif;
                    // A column gets its own format only in an apply mode and when the field's cell
                    // format is active.
                    bool isFormat = (FFormatage == mrConstante.TFormatageType.fAffecter || FFormatage == mrConstante.TFormatageType.fAffecterUneFois) && champAAfficherList[i].mrFormatCellule.IsActif;
                    // A field column is selected only if it needs a mask, a format, an alert, a
                    // 2007 alert or a named zone. The 2007 alert and zone steps below are reached
                    // only through this test.
                    if (isMasque || isFormat || champAAfficherList[i].IsAlerteActive || champAAfficherList[i].IsAlerte2007 || champAAfficherList[i].HasZoneListing)
                    {
                        // Selects the field's whole data column below the caption, total rows
                        // included; the mask, format and included-total alerts act on this range.
                        champAAfficherList[i].mrFormatCellule.mrRange.SelectionnerRange(aTableur, aLigneHaut + iLigneDebut, aColonneGauche + i, aTableau.GetHauteur(false) - iLigneDebut, 1, true);

                        //--- Masque -------
                        if (isMasque)
                        {
                            champAAfficherList[i].mrFormatCellule.mrRange.AffecterMasque(aTableur, champAAfficherList[i].mrFormatCellule.mrMasque);
                        }

                        //--- Format ------
                        if (isFormat)
                        {
                            champAAfficherList[i].mrFormatCellule.mrRange.AffecterFormatALaRange(aTableur, champAAfficherList[i].mrFormatCellule, false, false, true);
                        }

                        //--- Alerte ------
                        if (champAAfficherList[i].IsAlerteActive)
                        {
                            try
                            {
                                // With IsAlerteInclureTotal the alert uses the full column
                                // selected above; otherwise the column is reselected to stop just
                                // above the total rows. Example: height 10, caption 1 and 2 totals
                                // give 7 rows.
                                if (champAAfficherList[i].IsAlerteInclureTotal)
                                {
                                    champAAfficherList[i].mrFormatCellule.mrRange.AffecterAlerte(aTableur, champAAfficherList[i].Alerte1, champAAfficherList[i].Alerte2, champAAfficherList[i].Alerte3);
                                }
                                else
                                {
                                    champAAfficherList[i].mrFormatCellule.mrRange.SelectionnerRange(aTableur, aLigneHaut + iLigneDebut, aColonneGauche + i, aTableau.GetHauteur(false) - iLigneDebut - GetCountTotalListing(), 1, true);
                                    champAAfficherList[i].mrFormatCellule.mrRange.AffecterAlerte(aTableur, champAAfficherList[i].Alerte1, champAAfficherList[i].Alerte2, champAAfficherList[i].Alerte3);
                                }
                            }
                            catch (mrCommun.ExceptionDetail e)
                            {
                                var exception6 = e;
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatAlerte + "\r" + "\n" + exception6.Message, exception6.Detail);
                            }
                            catch (Exception exception)
                            {
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatAlerte, exception.Message);
                            }
                        }

                        // Classic alerts above run in every formatting mode, while 2007 alerts run
                        // only in the two apply modes.
                        switch (FFormatage)
                        {
                            case mrConstante.TFormatageType.fAffecter:
                            case mrConstante.TFormatageType.fAffecterUneFois:
                                if (champAAfficherList[i].IsAlerte2007)
                                {
                                    // Same choice as for classic alerts: include the total rows,
                                    // or reselect the column without them before applying.
                                    if (champAAfficherList[i].IsAlerte2007InclureTotal)
                                    {
                                        champAAfficherList[i].mrFormatCellule.mrRange.AffecterAlerte2007(aTableur, champAAfficherList[i].Alerte2007, champAAfficherList[i].Alerte2007_Detail1, champAAfficherList[i].Alerte2007_Detail2, champAAfficherList[i].Alerte2007_Format);
                                    }
                                    else
                                    {
                                        champAAfficherList[i].mrFormatCellule.mrRange.SelectionnerRange(aTableur, aLigneHaut + iLigneDebut, aColonneGauche + i, aTableau.GetHauteur(false) - iLigneDebut - GetCountTotalListing(), 1, true);
                                        champAAfficherList[i].mrFormatCellule.mrRange.AffecterAlerte2007(aTableur, champAAfficherList[i].Alerte2007, champAAfficherList[i].Alerte2007_Detail1, champAAfficherList[i].Alerte2007_Detail2, champAAfficherList[i].Alerte2007_Format);
                                    }
                                }
                                break;
                        } //== end of switch

                        // The per-field zone leaves out the caption and total rows. Its name is
                        // passed through Syntaxer with the maximum zone name length before the
                        // zone is created.
                        if (champAAfficherList[i].HasZoneListing)
                        {
                            champAAfficherList[i].mrFormatCellule.mrRange.SelectionnerRange(aTableur, aLigneHaut + iLigneDebut, aColonneGauche + i, aTableau.GetHauteur(false) - iLigneDebut - GetCountTotalListing(), 1, true);
                            aTableur.CreerZone(champAAfficherList[i].mrFormatCellule.mrRange, mrCommun.Units.mrCommun.Syntaxer(FNomZoneListingList[iNomZoneListingIndex], mrConstante.Units.mrConstante.cTailleNomZoneMax));
                            iNomZoneListingIndex++;
                        }
                    }

                    //---Zone TotalGeneral
                    if (champAAfficherList[i].CalculType == mrConstante.TCalculType.cTableur)
                    {
                        champAAfficherList[i].mrFormatCellule.mrRange.SelectionnerRange(aTableur, aLigneHaut + iLigneDebut, aColonneGauche + i, aTableau.GetHauteur(false) - iLigneDebut - GetCountTotalListing(), 1, true);

                        int j = 0;
                        // j is the row offset of aggregation k inside the total block. It advances
                        // for every aggregation the listing shows totals for, whether or not this
                        // field uses it, so an aggregation lands on the same row in every column.
                        for (mrConstante.TAgregationType k = mrConstante.TAgregationType.aSomme; k <= mrConstante.TAgregationType.aDerniere; k++)
                        {
                            // Example: totals shown for sum and average, and this field uses only
                            // average. Sum is not selected and j becomes 1, so the average cell is
                            // selected one row under the first total row.
                            if (champAAfficherList[i][k])
                            {
                                champAAfficherList[i].mrFormatCellule.mrRange.SelectionnerRange(aTableur, aLigneHaut + aTableau.GetHauteur(false) - GetCountTotalListing() + j, aColonneGauche + i, 1, 1, false);
                            }
                            if (GetIsAfficherTotalListing(k))
                            {
                                j += 1;
                            }
                        }
                    }
                }
            }

            finally
            {
                // Runs on success and on every rethrown error, so the temporary list built above
                // is released either way.
                champAAfficherList.Free();
            } //== end of try-finally
        }

        /// <summary>
        /// Formats a cell report where the checked fields repeat across the table, by column or by
        /// row depending on FAlignementIndicateurCellule. Each repetition gets the field's mask,
        /// and then the format and alerts are applied once per field.
        /// </summary>
        public void FormaterCellule(mrFormatCellule.TmrTableur aTableur, [In]mrMoteurDimension.TmrTableauSimple aTableau, int aLigneHaut, int aColonneGauche)
        {
            int i;
            mrChampReport.TmrChampReportList champAAfficherList = new mrChampReport.TmrChampReportList();
            try
            {
                int count = 0;
                int loopTo = FmrChampCelluleList.Count - 1;
                for (i = count; i <= loopTo; i++)
                {
                    // Unlike the listing, only IsChecked is tested here; visibility is ignored.
                    if (FmrChampCelluleList[i].IsChecked)
                    {
                        champAAfficherList.Add(FmrChampCelluleList[i]);
                    }
                }

                try
                {
                    int j;
                    int k;
                    int loopTo1 = champAAfficherList.Count - 1;
                    for (i = 0; i <= loopTo1; i++)
                    {
                        switch (FAlignementIndicateurCellule)
                        {
                            case mrConstante.TAlignementIndicateurType.alColonne: // Colonne
                                // Fields repeat across columns: field i gets columns
                                // aColonneGauche + i + j*count at full height. Example: 3 fields
                                // and width 7 give 2 cycles, so field 1 gets offsets 1 and 4, and
                                // the seventh column gets none from the integer division.
                                int loopTo2 = (aTableau.GetLargeur(false) / champAAfficherList.Count) - 1;
                                for (j = 0; j <= loopTo2; j++)
                                {
                                    // The division by the field count only runs inside the
                                    // per-field loop, so an empty list never reaches it.
                                    champAAfficherList[i].mrFormatCellule.mrRange.SelectionnerRange(aTableur, aLigneHaut, aColonneGauche + i + ((int)(j * champAAfficherList.Count)), aTableau.GetHauteur(false), 1, true);
                                    if (FIsAffecterMasque)
                                    {
                                        champAAfficherList[i].mrFormatCellule.mrRange.AffecterMasque(aTableur, champAAfficherList[i].mrFormatCellule.mrMasque);
                                    }
                                }
                                break;

                            case mrConstante.TAlignementIndicateurType.alLigne:
                                // Fields repeat down the rows the same way: field i gets rows
                                // aLigneHaut + i + k*count, each spanning the full width. Example:
                                // 2 fields and height 5 give 2 cycles, and the fifth row is left
                                // out.
                                int loopTo3 = (aTableau.GetHauteur(false) / champAAfficherList.Count) - 1;
                                for (k = 0; k <= loopTo3; k++)
                                {
                                    champAAfficherList[i].mrFormatCellule.mrRange.SelectionnerRange(aTableur, aLigneHaut + i + ((int)(k * champAAfficherList.Count)), aColonneGauche, 1, aTableau.GetLargeur(false), true);
                                    if (FIsAffecterMasque)
                                    {
                                        champAAfficherList[i].mrFormatCellule.mrRange.AffecterMasque(aTableur, champAAfficherList[i].mrFormatCellule.mrMasque);
                                    }
                                }
                                break;
                        } //== end of switch

                        try
                        {
                            // The field format is applied whenever it is active, whatever
                            // FFormatage is, with the mask only if FIsAffecterMasque is set.
                            if (champAAfficherList[i].mrFormatCellule.IsActif)
                            {
                                champAAfficherList[i].mrFormatCellule.mrRange.AffecterFormatALaRange(aTableur, champAAfficherList[i].mrFormatCellule, FIsAffecterMasque, false, true);
                            }
                        }
                        catch (Exception exception)
                        {
                            throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatAlerte, exception.Message);
                        }

                        if (champAAfficherList[i].IsAlerteActive)
                        {
                            try
                            {
                                champAAfficherList[i].mrFormatCellule.mrRange.AffecterAlerte(aTableur, champAAfficherList[i].Alerte1, champAAfficherList[i].Alerte2, champAAfficherList[i].Alerte3);
                            }
                            catch (Exception exception1)
                            {
                                throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatAlerte, exception1.Message);
                            }
                        }

                        // As in the listing, 2007 alerts are applied only in the two apply modes.
                        switch (FFormatage)
                        {
                            case mrConstante.TFormatageType.fAffecter:
                            case mrConstante.TFormatageType.fAffecterUneFois:
                                if (champAAfficherList[i].IsAlerte2007)
                                {
                                    champAAfficherList[i].mrFormatCellule.mrRange.AffecterAlerte2007(aTableur, champAAfficherList[i].Alerte2007, champAAfficherList[i].Alerte2007_Detail1, champAAfficherList[i].Alerte2007_Detail2, champAAfficherList[i].Alerte2007_Format);
                                }
                                break;
                        } //== end of switch
                    }
                }
                catch (mrCommun.ExceptionDetail e)
                {
                    // An ExceptionDetail from any field keeps its Detail and gets the cell-report
                    // message in front; any other failure becomes a plain Exception carrying the
                    // same message followed by the original text.
                    var exception3 = e;
                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatCelluleReport + "\r" + "\n" + exception3.Message, exception3.Detail);
                }
                catch (Exception exception2)
                {
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrFormatCelluleReport + "\r" + "\n" + exception2.Message);
                }
            }

            finally
            {
                // Releases the temporary field list whether formatting succeeded or threw.
                champAAfficherList.Free();
            } //== end of try-finally
        }

        /// <summary>
        /// Formats a gauge as one cell per field in a single column at aColonneGauche: checked
        /// indicator fields first, then the checked and visible threshold-colour fields. Example: 2
        /// indicators and 1 threshold with the top at row 5 use rows 5, 6 and 7.
        /// </summary>
        public void FormaterJauge(mrFormatCellule.TmrTableur aTableur, [In]mrMoteurDimension.TmrTableauSimple aTableau, int aLigneHaut, int aColonneGauche)
        {
            int i;
            mrChampReport.TmrChampReportList champAAfficherList = new mrChampReport.TmrChampReportList();
            try
            {
                int count = 0;
                int loopTo = FmrChampIndicateurList.Count - 1;
                for (i = count; i <= loopTo; i++)
                {
                    if (FmrChampIndicateurList[i].IsChecked)
                    {
                        champAAfficherList.Add(FmrChampIndicateurList[i]);
                    }
                }
                count = 0;
                int loopTo1 = FmrChampSeuilCouleurList.Count - 1;
                for (i = count; i <= loopTo1; i++)
                {
                    // Threshold-colour fields also need IsVisible, while indicator fields only
                    // need IsChecked; their order in the list sets their rows.
                    if (FmrChampSeuilCouleurList[i].IsChecked && FmrChampSeuilCouleurList[i].IsVisible)
                    {
                        champAAfficherList.Add(FmrChampSeuilCouleurList[i]);
                    }
                }

                try
                {
                    int loopTo2 = champAAfficherList.Count - 1;
                    for (i = 0; i <= loopTo2; i++)
                    {
                        champAAfficherList[i].mrFormatCellule.mrRange.SelectionnerRange(aTableur, aLigneHaut + i, aColonneGauche, 1, 1, true);
                        // Only fields whose Fonction is fIndicateur get a mask, and only when
                        // FIsAffecterMasque is set; nothing else is formatted here.
                        if (champAAfficherList[i].Fonction == mrConstante.TFonctionType.fIndicateur && FIsAffecterMasque)
                        {
                            champAAfficherList[i].mrFormatCellule.mrRange.AffecterMasque(aTableur, champAAfficherList[i].mrFormatCellule.mrMasque);
                        }
                    }
                }
                catch (mrCommun.ExceptionDetail e)
                {
                    // Errors are wrapped the same way as in FormaterCellule: ExceptionDetail keeps
                    // its Detail, and any other failure becomes a plain Exception with the message
                    // prefixed.
                    var exception1 = e;
                    throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrFormatCelluleReport + "\r" + "\n" + exception1.Message, exception1.Detail);
                }
                catch (Exception exception)
                {
                    throw new Exception(mrResourceString.Units.mrResourceString.rs_ErrFormatCelluleReport + "\r" + "\n" + exception.Message);
                }
            }

            finally
            {
                champAAfficherList.Free();
            } //== end of try-finally
        }

        /// <summary>
        /// Writes alert captions as formulas, one cell per alert that is both active and displayed
        /// on a checked field, with up to three per field. Cells are counted from aRange, skipping
        /// the first CountAfficherFiltreRuptureAlerte(false) cells.
        /// </summary>
        public void FormaterAlerte(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrRange aRange, mrConstante.TDispositionFiltreRupture aDisposition)
        {
            int i;
            mrChampReport.TmrChampReportList champAAfficherList = null;
            // iOffsetCellule starts past the cells already counted by
            // CountAfficherFiltreRuptureAlerte(false) and grows by one for each written alert
            // cell, not for each field.
            int iOffsetCellule = CountAfficherFiltreRuptureAlerte(false);
            int iLigne = aRange.GetIndexLigne();
            int iColonne = aRange.GetIndexColonne();
            // Picks the report's own field list, not a copy, so nothing is freed here; tableau and
            // gauge reports both use the indicator list.
            switch (FEtatType)
            {
                case mrConstante.TReportType.etTableau: //Tableau Simple ou Croisé ou Hétérogène
                    champAAfficherList = FmrChampIndicateurList;
                    break;

                case mrConstante.TReportType.etListing: //Listing
                    champAAfficherList = FmrChampListingList;
                    break;

                case mrConstante.TReportType.etCellule: //Cellule
                    champAAfficherList = FmrChampCelluleList;
                    break;

                case mrConstante.TReportType.etJauge: //Jauge
                    champAAfficherList = FmrChampIndicateurList;
                    break;
            } //== end of switch

            switch (aDisposition)
            {
                // In this disposition the captions run to the right along row iLigne. Example: a
                // starting offset of 2 and a field showing alerts 1 and 3 from row 4, column 1
                // give cells (4,3) and (4,4).
                case mrConstante.TDispositionFiltreRupture.dfrLibelleSurValeur: //LibAlerte1 sur Alerte1
                    int loopTo = champAAfficherList.Count - 1;
                    for (i = 0; i <= loopTo; i++)
                    {
                        if (champAAfficherList[i].IsChecked)
                        {
                            if (champAAfficherList[i].Alerte1.IsActif && champAAfficherList[i].Alerte1.IsAfficher)
                            {
                                // Each alert cell goes through the same steps: select one cell,
                                // apply the alert's own format only in the apply modes, then
                                // always write the formula built by ClassSyntaxerAlerte of the
                                // TmrTableur class.
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.SelectionnerRange(aTableur, iLigne, iColonne + iOffsetCellule, 1, 1, true);
                                switch (FFormatage)
                                {
                                    case mrConstante.TFormatageType.fAffecter:
                                    case mrConstante.TFormatageType.fAffecterUneFois:
                                        FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormatALaRange(aTableur, champAAfficherList[i].Alerte1.Format, true, true, true);
                                        break;
                                } //== end of switch
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormule((Borland.Delphi.TObjectHelper.ClassType(aTableur) as mrFormatCellule.TmrTableur.TmrTableurClassRef).ClassSyntaxerAlerte((mrProjet.TmrProjet)(object)GetOwner(), GetmrLangue(), champAAfficherList[i].Alerte1, aDisposition, champAAfficherList[i].Libelle), true);
                                iOffsetCellule++; //'On affichage pas sur champ suivant mais cellule suivante
                            }
                            if (champAAfficherList[i].Alerte2.IsActif && champAAfficherList[i].Alerte2.IsAfficher)
                            {
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.SelectionnerRange(aTableur, iLigne, iColonne + iOffsetCellule, 1, 1, true);
                                switch (FFormatage)
                                {
                                    case mrConstante.TFormatageType.fAffecter:
                                    case mrConstante.TFormatageType.fAffecterUneFois:
                                        FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormatALaRange(aTableur, champAAfficherList[i].Alerte2.Format, true, true, true);
                                        break;
                                } //== end of switch
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormule((Borland.Delphi.TObjectHelper.ClassType(aTableur) as mrFormatCellule.TmrTableur.TmrTableurClassRef).ClassSyntaxerAlerte((mrProjet.TmrProjet)(object)GetOwner(), GetmrLangue(), champAAfficherList[i].Alerte2, aDisposition, champAAfficherList[i].Libelle), true);
                                iOffsetCellule++;
                            }
                            if (champAAfficherList[i].Alerte3.IsActif && champAAfficherList[i].Alerte3.IsAfficher)
                            {
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.SelectionnerRange(aTableur, iLigne, iColonne + iOffsetCellule, 1, 1, true);
                                switch (FFormatage)
                                {
                                    case mrConstante.TFormatageType.fAffecter:
                                    case mrConstante.TFormatageType.fAffecterUneFois:
                                        FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormatALaRange(aTableur, champAAfficherList[i].Alerte3.Format, true, true, true);
                                        break;
                                } //== end of switch
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormule((Borland.Delphi.TObjectHelper.ClassType(aTableur) as mrFormatCellule.TmrTableur.TmrTableurClassRef).ClassSyntaxerAlerte((mrProjet.TmrProjet)(object)GetOwner(), GetmrLangue(), champAAfficherList[i].Alerte3, aDisposition, champAAfficherList[i].Libelle), true);
                                iOffsetCellule++;
                            }
                        }
                    }
                    break;

                // In this disposition and the next, the captions run down column iColonne from row
                // iLigne plus the offset. The code of the two cases is identical and differs only
                // in the aDisposition value passed to ClassSyntaxerAlerte.
                case mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur2Cellules: //LibAlerte1 à gauche de Alerte1
                    int loopTo1 = champAAfficherList.Count - 1;
                    for (i = 0; i <= loopTo1; i++)
                    {
                        if (champAAfficherList[i].IsChecked)
                        {
                            if (champAAfficherList[i].Alerte1.IsActif && champAAfficherList[i].Alerte1.IsAfficher)
                            {
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.SelectionnerRange(aTableur, iLigne + iOffsetCellule, iColonne, 1, 1, true);
                                switch (FFormatage)
                                {
                                    case mrConstante.TFormatageType.fAffecter:
                                    case mrConstante.TFormatageType.fAffecterUneFois:
                                        FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormatALaRange(aTableur, champAAfficherList[i].Alerte1.Format, true, true, true);
                                        break;
                                } //== end of switch
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormule((Borland.Delphi.TObjectHelper.ClassType(aTableur) as mrFormatCellule.TmrTableur.TmrTableurClassRef).ClassSyntaxerAlerte((mrProjet.TmrProjet)(object)GetOwner(), GetmrLangue(), champAAfficherList[i].Alerte1, aDisposition, champAAfficherList[i].Libelle), true);
                                iOffsetCellule++; //'On affichage pas sur champ suivant mais cellule suivante
                            }
                            if (champAAfficherList[i].Alerte2.IsActif && champAAfficherList[i].Alerte2.IsAfficher)
                            {
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.SelectionnerRange(aTableur, iLigne + iOffsetCellule, iColonne, 1, 1, true);
                                switch (FFormatage)
                                {
                                    case mrConstante.TFormatageType.fAffecter:
                                    case mrConstante.TFormatageType.fAffecterUneFois:
                                        FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormatALaRange(aTableur, champAAfficherList[i].Alerte2.Format, true, true, true);
                                        break;
                                } //== end of switch
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormule((Borland.Delphi.TObjectHelper.ClassType(aTableur) as mrFormatCellule.TmrTableur.TmrTableurClassRef).ClassSyntaxerAlerte((mrProjet.TmrProjet)(object)GetOwner(), GetmrLangue(), champAAfficherList[i].Alerte2, aDisposition, champAAfficherList[i].Libelle), true);
                                iOffsetCellule++;
                            }
                            if (champAAfficherList[i].Alerte3.IsActif && champAAfficherList[i].Alerte3.IsAfficher)
                            {
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.SelectionnerRange(aTableur, iLigne + iOffsetCellule, iColonne, 1, 1, true);
                                switch (FFormatage)
                                {
                                    case mrConstante.TFormatageType.fAffecter:
                                    case mrConstante.TFormatageType.fAffecterUneFois:
                                        FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormatALaRange(aTableur, champAAfficherList[i].Alerte3.Format, true, true, true);
                                        break;
                                } //== end of switch
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormule((Borland.Delphi.TObjectHelper.ClassType(aTableur) as mrFormatCellule.TmrTableur.TmrTableurClassRef).ClassSyntaxerAlerte((mrProjet.TmrProjet)(object)GetOwner(), GetmrLangue(), champAAfficherList[i].Alerte3, aDisposition, champAAfficherList[i].Libelle), true);
                                iOffsetCellule++;
                            }
                        }
                    }
                    break;

                // Example: with a starting offset of 1 and one field showing alerts 1 and 2, the
                // formulas go into rows iLigne + 1 and iLigne + 2 of column iColonne.
                case mrConstante.TDispositionFiltreRupture.dfrLibelleGaucheValeur1Cellule: //Libelle alerte + valeur sur une cellule
                    int loopTo2 = champAAfficherList.Count - 1;
                    for (i = 0; i <= loopTo2; i++)
                    {
                        if (champAAfficherList[i].IsChecked)
                        {
                            if (champAAfficherList[i].Alerte1.IsActif && champAAfficherList[i].Alerte1.IsAfficher)
                            {
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.SelectionnerRange(aTableur, iLigne + iOffsetCellule, iColonne, 1, 1, true);
                                switch (FFormatage)
                                {
                                    case mrConstante.TFormatageType.fAffecter:
                                    case mrConstante.TFormatageType.fAffecterUneFois:
                                        FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormatALaRange(aTableur, champAAfficherList[i].Alerte1.Format, true, true, true);
                                        break;
                                } //== end of switch
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormule((Borland.Delphi.TObjectHelper.ClassType(aTableur) as mrFormatCellule.TmrTableur.TmrTableurClassRef).ClassSyntaxerAlerte((mrProjet.TmrProjet)(object)GetOwner(), GetmrLangue(), champAAfficherList[i].Alerte1, aDisposition, champAAfficherList[i].Libelle), true);
                                iOffsetCellule++; //'On affichage pas sur champ suivant mais cellule suivante
                            }
                            if (champAAfficherList[i].Alerte2.IsActif && champAAfficherList[i].Alerte2.IsAfficher)
                            {
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.SelectionnerRange(aTableur, iLigne + iOffsetCellule, iColonne, 1, 1, true);
                                switch (FFormatage)
                                {
                                    case mrConstante.TFormatageType.fAffecter:
                                    case mrConstante.TFormatageType.fAffecterUneFois:
                                        FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormatALaRange(aTableur, champAAfficherList[i].Alerte2.Format, true, true, true);
                                        break;
                                } //== end of switch
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormule((Borland.Delphi.TObjectHelper.ClassType(aTableur) as mrFormatCellule.TmrTableur.TmrTableurClassRef).ClassSyntaxerAlerte((mrProjet.TmrProjet)(object)GetOwner(), GetmrLangue(), champAAfficherList[i].Alerte2, aDisposition, champAAfficherList[i].Libelle), true);
                                iOffsetCellule++;
                            }
                            if (champAAfficherList[i].Alerte3.IsActif && champAAfficherList[i].Alerte3.IsAfficher)
                            {
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.SelectionnerRange(aTableur, iLigne + iOffsetCellule, iColonne, 1, 1, true);
                                switch (FFormatage)
                                {
                                    case mrConstante.TFormatageType.fAffecter:
                                    case mrConstante.TFormatageType.fAffecterUneFois:
                                        FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormatALaRange(aTableur, champAAfficherList[i].Alerte3.Format, true, true, true);
                                        break;
                                } //== end of switch
                                FmrFormatReportArray[Convert.ToInt32(mrFormatReportArray.TmrFormatIndice.fhFiltreSommaireGauche)].mrRange.AffecterFormule((Borland.Delphi.TObjectHelper.ClassType(aTableur) as mrFormatCellule.TmrTableur.TmrTableurClassRef).ClassSyntaxerAlerte((mrProjet.TmrProjet)(object)GetOwner(), GetmrLangue(), champAAfficherList[i].Alerte3, aDisposition, champAAfficherList[i].Libelle), true);
                                iOffsetCellule++;
                            }
                        }
                    }
                    break;
            } //== end of switch
        }
    }
}
