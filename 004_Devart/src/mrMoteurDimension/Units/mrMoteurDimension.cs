/*
 * Holds static comparison callbacks and one SQL-evaluation routine for a reporting engine. Each
 * comparer follows the usual sort convention of returning a negative number, zero or a positive
 * number, and orders records (TmrEnregistrement), groups (TmrGroupe) or index entries by their
 * dimension values, sort indicators, break fields, podium rules or stored placements. The record
 * comparers reach their settings through the report held in the first item's FReport, and several
 * walk the fields recursively, moving to the next field only on a tie. CalculatriceAvanceeBD
 * computes one indicator for one record. It copies that record's dimension values into filters on
 * a temporary report, builds a SELECT with BuildSqlChargement or BuildSqlMultiRequete through a
 * shared CalculatriceContexte, runs it, and returns the first column of the first row as text.
 */
using mrMoteurDimension;
using mrMoteurDimension.Units;
using mrChampBI.Units;
using mrChampReport.Units;
using mrConstante.Units;
using mrFormatCellule.Units;
using mrFusion.Units;
using mrJointure.Units;
using mrOwnerFiltre.Units;
using mrProjet.Units;
using mrProjetWeb.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using mrChamp.Units;
using mrCommun.Units;
using mrConnection.Units;
using mrConnexion.Units;
using mrFiltre.Units;
using mrFiltreReport.Units;
using mrGenerateurSQL.Units;
using mrModele.Units;
using mrReport.Units;
using mrResourceString.Units;
using mrTable.Units;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using mrComponent.Units;
using mrFormule.Units;
using mrUtilisateur.Units;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace mrMoteurDimension.Units
{
    public sealed class mrMoteurDimension
    {
        /// <summary>
        /// Public static counters shared by all callers, each starting at zero.
        /// </summary>
        public static int nbConstructeurEnregistrement = 0;
        public static int nbDestructeurEnregistrement = 0;
        public static int nbLibererEnregistrement = 0;

        /// <summary>
        /// Ordinal, case-sensitive equality in which null counts as an empty string, so null and ""
        /// are equal.
        /// </summary>
        private static bool IsChaineEgale(string aChaine1, string aChaine2)
        {
            return string.CompareOrdinal(aChaine1 ?? "", aChaine2 ?? "") == 0;
        }

        /// <summary>
        /// Returns the VCL owner of a component, and callers cast it to the type they expect: a
        /// report, connection, project or table.
        /// </summary>
        private static object GetOwner(System.ComponentModel.Component aComposant)
        {
            return Borland.Vcl.TComponentHelper.get_Owner(aComposant);
        }

        /// <summary>
        /// Entry point for grouping order, starting at level 0. The first pass runs on the current
        /// engine's own axis only when that engine (mrMoteurEC) is not empty; otherwise the walk
        /// starts on the other axis.
        /// </summary>
        public static int CompareEnregistrementRegroupement(object Item1, object Item2)
        {
            var result = CompareEnregistrementRegroupementRecursif((TmrEnregistrement)Item1, (TmrEnregistrement)Item2, 0, !((mrReport.TmrReport)((TmrEnregistrement)Item1).FReport).mrMoteurEC.GetIsVide());
            return result;
        }

        /// <summary>
        /// Walks the dimension fields one level at a time. FmrChampDimensionList holds the line
        /// dimensions first and then the column dimensions, so a column level is offset by
        /// FCountDimensionLigne. For example, with 2 line and 3 column dimensions, an mColonne
        /// engine on its first pass at aNiveau 1 reads field 3 and may go on until level 2.
        /// </summary>
        public static int CompareEnregistrementRegroupementRecursif(TmrEnregistrement Item1, TmrEnregistrement Item2, int aNiveau, bool aIsPremiereRecursion)
        {
            TmrMoteurDimension mrMoteur = ((mrReport.TmrReport)Item1.FReport).mrMoteurEC;
            var indexChamp = 0;
            int toNiveau = 0;
            mrChampReport.TmrChampReport mrChamp = null;
            switch (mrMoteur.FType)
            {
                case TMoteurType.mLigne:
                    {
                        // On the first pass a line engine compares its own line dimensions; on the
                        // second pass it switches to the column dimensions.
                        if (aIsPremiereRecursion)
                        {
                            indexChamp = aNiveau;
                            toNiveau = mrMoteur.FCountDimensionLigne - 1;
                            mrChamp = mrMoteur.FmrChampDimensionList[indexChamp];
                        }
                        else
                        {
                            indexChamp = aNiveau + mrMoteur.FCountDimensionLigne;
                            toNiveau = mrMoteur.FCountDimensionColonne - 1;
                            mrChamp = mrMoteur.FmrChampDimensionList[indexChamp];
                        }
                        break;
                    }
                case TMoteurType.mColonne:
                    {
                        // For a column engine the roles are swapped: columns first, then lines.
                        if (aIsPremiereRecursion)
                        {
                            indexChamp = aNiveau + mrMoteur.FCountDimensionLigne;
                            toNiveau = mrMoteur.FCountDimensionColonne - 1;
                            mrChamp = mrMoteur.FmrChampDimensionList[indexChamp];
                        }
                        else
                        {
                            indexChamp = aNiveau;
                            toNiveau = mrMoteur.FCountDimensionLigne - 1;
                            mrChamp = mrMoteur.FmrChampDimensionList[indexChamp];
                        }
                        break;
                    }
            }
            // Record values are indexed in the same order as the dimension list, so indexChamp
            // selects both the field and the value.
            var result = mrChamp.CompareValeur(Item1[indexChamp], Item2[indexChamp]);
            if (result == 0)
            {
                // A tie moves on to the next level of the same axis. Once the last level ties on
                // the first pass, the comparison restarts at level 0 on the other axis, but only
                // if the second engine has dimensions.
                if (aNiveau < toNiveau) result = CompareEnregistrementRegroupementRecursif(Item1, Item2, aNiveau + 1, aIsPremiereRecursion);
                else if (aIsPremiereRecursion && !((mrReport.TmrReport)Item1.FReport).mrSecondMoteur.GetIsVide())
                {
                    result = CompareEnregistrementRegroupementRecursif(Item1, Item2, 0, false);
                }
            }
            return result;
        }

        /// <summary>
        /// Orders records by the sort indicator of the current engine's last dimension field. The
        /// indicator value is read at the indicator's PlaceDansRequete and compared as a number.
        /// </summary>
        public static int CompareEnregistrementTriIndicateur(TmrEnregistrement Item1, TmrEnregistrement Item2)
        {
            var mrChampTri = ((mrReport.TmrReport)Item1.FReport).mrMoteurEC.FmrChampDimensionList[((mrReport.TmrReport)Item1.FReport).mrMoteurEC.FmrChampDimensionList.Count - 1];
            var result = 0;
            var index = mrChampTri.IndicateurTri.PlaceDansRequete;
            var isAutre1 = false;
            var isAutre2 = false;

            // When the podium has an "other" bucket, records whose value equals its label are
            // flagged so that they sort last.
            if (mrChampTri.IsPodium)
            {
                if (mrChampTri.Podium.IsAutre)
                {
                    isAutre1 = IsChaineEgale((string)Item1[index], mrChampTri.Podium.LibelleAutre);
                    isAutre2 = IsChaineEgale((string)Item2[index], mrChampTri.Podium.LibelleAutre);
                }
            }
            // A record in the "other" bucket follows any record that is not, whichever sort
            // direction applies. When both records are in it, or neither is, the ordinary
            // comparison decides.
            if (isAutre1 && !isAutre2)
            {
                result = 1;
            }
            else if (isAutre2 && !isAutre1)
            {
                result = -1;
            }
            else if (mrChampTri.Tri == mrConstante.TTriType.tCroissant)
            {
                result = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.AggregateInfo.Aucun, Item1[index], Item2[index], mrConstante.TChampType.ftmrNumerique, false);
            }
            else if (mrChampTri.Tri == mrConstante.TTriType.tDecroissant)
            {
                // A descending sort swaps the operands and passes true as the last argument.
                result = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.AggregateInfo.Aucun, Item2[index], Item1[index], mrConstante.TChampType.ftmrNumerique, true);
            }
            else
            {
                // If the field has no sort direction, every pair counts as equal.
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// The group version of the indicator sort. It uses the dimension at the first group's
        /// level, takes the podium label from each group's occurrence string, and reads the value
        /// from slot 6 of the sub-total array, typed by the indicator's return type.
        /// </summary>
        public static int CompareGroupeTriIndicateur(object Item1, object Item2)
        {
            mrChampReport.TmrChampReport mrChampTri;
            int index;
            var groupe1 = (TmrGroupe)Item1;
            var groupe2 = (TmrGroupe)Item2;
            var result = 0;
            var isAutre1 = false;
            var isAutre2 = false;
            mrChampTri = groupe1.GetChampDimension(groupe1.FNiveau);
            index = mrChampTri.IndicateurTri.PlaceDansRequete;

            if (mrChampTri.IsPodium)
            {
                if (mrChampTri.Podium.IsAutre)
                {
                    isAutre1 = IsChaineEgale(groupe1.FOccurence, mrChampTri.Podium.LibelleAutre);
                    isAutre2 = IsChaineEgale(groupe2.FOccurence, mrChampTri.Podium.LibelleAutre);
                }
            }
            // As for records, the podium "other" group is pushed after the rest.
            if (isAutre1 && !isAutre2)
            {
                result = 1;
            }
            else if (isAutre2 && !isAutre1)
            {
                result = -1;
            }
            else if (mrChampTri.Tri == mrConstante.TTriType.tCroissant)
            {
                result = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.AggregateInfo.Aucun, groupe1.FmrSousTotalArray[6][index], groupe2.FmrSousTotalArray[6][index], mrChampTri.IndicateurTri.TypeChampRetour, false);
            }
            else if (mrChampTri.Tri == mrConstante.TTriType.tDecroissant)
            {
                result = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.AggregateInfo.Aucun, groupe2.FmrSousTotalArray[6][index], groupe1.FmrSousTotalArray[6][index], mrChampTri.IndicateurTri.TypeChampRetour, true);
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Case-insensitive alphabetical order of occurrences (Delphi CompareText). Groups whose
        /// level equals FCountDimensionLigne are compared directly. For groups at other levels, the
        /// parent chains are compared first and their own occurrences break the tie, so the whole
        /// path decides the order.
        /// </summary>
        public static int CompareGroupeTriSimpleCroissant(object Item1, object Item2)
        {
            var Groupe1 = (TmrGroupe)Item1;
            var Groupe2 = (TmrGroupe)Item2;
            int result;
            if (Groupe1.FMoteur.FCountDimensionLigne == Groupe1.FNiveau)
            {
                result = Borland.Vcl.Units.SysUtils.CompareText(Groupe1.FOccurence, Groupe2.FOccurence);
            }
            else
            {
                // The recursion climbs both parent chains together, which assumes both groups sit
                // at the same level.
                result = CompareGroupeTriSimpleCroissant(Groupe1.FmrGroupeParent, Groupe2.FmrGroupeParent);
                if (result == 0) result = Borland.Vcl.Units.SysUtils.CompareText(Groupe1.FOccurence, Groupe2.FOccurence);
            }
            return result;
        }

        /// <summary>
        /// Orders records by the report's sorted break fields, starting with the first one. The
        /// list must hold at least one field, because index 0 is always read.
        /// </summary>
        public static int CompareEnregistrementRupture(object Item1, object Item2)
        {
            var result = CompareEnregistrementRuptureRecursif((TmrEnregistrement)Item1, (TmrEnregistrement)Item2, 0);
            return result;
        }

        /// <summary>
        /// Break values are stored after the non-break values, so the value for break field aIndex
        /// sits at CountChampHorsRupture + aIndex. For example, with 4 non-break fields, break
        /// field 1 is read from position 5.
        /// </summary>
        public static int CompareEnregistrementRuptureRecursif(TmrEnregistrement Item1, TmrEnregistrement Item2, int aIndex)
        {
            mrReport.TmrReport report = (mrReport.TmrReport)Item1.FReport;
            var result = 0;
            var aCount = report.CountChampHorsRupture;
            var mrChamp = report.mrChampRuptureTrieeList[aIndex];
            var count = report.mrChampRuptureTrieeList.Count;
            // A break field with no sort direction is skipped. If it is the last field, the
            // records count as equal.
            if (mrChamp.Tri == mrConstante.TTriType.Aucun)
            {
                if (aIndex < count - 1) result = CompareEnregistrementRuptureRecursif(Item1, Item2, aIndex + 1);
                else result = 0;
            }
            else
            {
                result = mrChamp.CompareValeur(Item1[aCount + aIndex], Item2[aCount + aIndex]);
                if (result == 0)
                {
                    if (aIndex < count - 1) result = CompareEnregistrementRuptureRecursif(Item1, Item2, aIndex + 1);
                }
            }
            return result;
        }

        /// <summary>
        /// Orders records when several queries are merged, using the record list's own select
        /// fields.
        /// </summary>
        public static int CompareEnregistrementFusionMultiRequete(object Item1, object Item2)
        {
            var result = CompareEnregistrementFusionMultiRequeteRecursif((TmrEnregistrement)Item1, (TmrEnregistrement)Item2, 0, ((TmrEnregistrement)Item1).mrEnregistrementList.mrChampSelectList);
            return result;
        }

        /// <summary>
        /// The position compared is aIndex minus the number of break fields, wrapped to the end
        /// when negative. With 2 break fields and 5 select fields, aIndex 0 to 4 maps to fields 3,
        /// 4, 0, 1 and 2, so the trailing fields are compared first.
        /// </summary>
        public static int CompareEnregistrementFusionMultiRequeteRecursif(TmrEnregistrement Item1, TmrEnregistrement Item2, int aIndex, mrChampReport.TmrChampReportList aChpSelectList)
        {
            var RuptureNbr = aIndex - ((mrReport.TmrReport)Item1.FReport).mrChampRuptureTrieeList.Count;
            if (RuptureNbr < 0) RuptureNbr += aChpSelectList.Count;
            int result;
            // Fields for which IsNeededMR is false are skipped; reaching the last index that way
            // gives equality.
            if (!aChpSelectList[RuptureNbr].IsNeededMR())
            {
                if (aIndex == aChpSelectList.Count - 1) result = 0;
                else result = CompareEnregistrementFusionMultiRequeteRecursif(Item1, Item2, aIndex + 1, aChpSelectList);
            }
            else
            {
                // The operands are passed as Item2, Item1. The field type comes from the record's
                // select list, while the sort direction comes from aChpSelectList; both are the
                // same list when the call comes from the entry point.
                var result_S = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.AggregateInfo.Aucun,  Item2[Convert.ToInt32(RuptureNbr)],  Item1[Convert.ToInt32(RuptureNbr)], ((TmrEnregistrement)Item1).mrEnregistrementList.mrChampSelectList[RuptureNbr].TypeChampRetour, aChpSelectList[RuptureNbr].Tri == mrConstante.TTriType.tDecroissant);
                // The sign of result_S is reversed for an ascending field and kept for a
                // descending one. For example, result_S = 1 gives -1 when ascending and 1 when
                // descending.
                if (result_S > 0)
                {
                    result = Borland.Vcl.Units.Math.IfThen(!(aChpSelectList[RuptureNbr].Tri == mrConstante.TTriType.tDecroissant), -1, 1);
                }
                else if (result_S < 0)
                {
                    result = Borland.Vcl.Units.Math.IfThen(!(aChpSelectList[RuptureNbr].Tri == mrConstante.TTriType.tDecroissant), 1, -1);
                }
                else if (aIndex == aChpSelectList.Count - 1) result = 0;
                else result = CompareEnregistrementFusionMultiRequeteRecursif(Item1, Item2, aIndex + 1, aChpSelectList);
            }
            return result;
        }

        /// <summary>
        /// Compares only the columns aggregated by average, in select order, and the first non-zero
        /// result wins. An empty select list, or a list with no average column, gives 0.
        /// </summary>
        public static int CompareEnregistrementReagregation(object Item1, object Item2)
        {
            int loubound;
            int highbound;
            mrChampReport.TmrChampReportList mrChp;
            int result;
            var enregistrement1 = (TmrEnregistrement)Item1;
            var enregistrement2 = (TmrEnregistrement)Item2;
            mrChp = enregistrement1.mrEnregistrementList.mrChampSelectList;
            result = 0;
            loubound = 0;
            highbound = mrChp.Count - 1;
            if (highbound >= loubound)
            {
                highbound++;
                for (int i = loubound; i != highbound; i++)
                {
                    if (object.Equals(mrChp[i].Agregation, mrConstante.TAgregationType.aMoyenne))
                    {
                        // Compares with the field's TypeChamp rather than its return type.
                        result = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.AggregateInfo.Aucun, enregistrement1[i], enregistrement2[i], mrChp[i].TypeChamp, false);
                        if (result != 0) break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Orders listing rows by the report's sorted listing fields, starting with the first one.
        /// </summary>
        public static int CompareEnregistrementListing(object Item1, object Item2)
        {
            var result = CompareEnregistrementListingRecursif((TmrEnregistrement)Item1, (TmrEnregistrement)Item2, 0);
            return result;
        }

        /// <summary>
        /// Each field's value is read at its PlaceDansRequete. Fields with no sort direction are
        /// skipped, and a tie moves on to the next field until the last.
        /// </summary>
        public static int CompareEnregistrementListingRecursif(TmrEnregistrement Item1, TmrEnregistrement Item2, int aIndex)
        {
            var mrChamp = ((mrReport.TmrReport)Item1.FReport).mrChampTrieeListingList[aIndex];
            var count = ((mrReport.TmrReport)Item1.FReport).mrChampTrieeListingList.Count;
            int result;
            if (mrChamp.Tri == mrConstante.TTriType.Aucun)
            {
                result = aIndex == count - 1 ? 0 : CompareEnregistrementListingRecursif(Item1, Item2, aIndex + 1);
            }
            else
            {
                // The same swapped-operand pattern as the merge comparer: result_S is reversed for
                // ascending fields and kept for descending ones.
                var result_S = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.AggregateInfo.Aucun,  Item2[mrChamp.PlaceDansRequete],  Item1[mrChamp.PlaceDansRequete], mrChamp.TypeChampRetour, mrChamp.Tri == mrConstante.TTriType.tDecroissant);
                if (result_S > 0)
                {
                    result = Borland.Vcl.Units.Math.IfThen(!(mrChamp.Tri == mrConstante.TTriType.tDecroissant), -1, 1);
                }
                else if (result_S < 0)
                {
                    result = Borland.Vcl.Units.Math.IfThen(!(mrChamp.Tri == mrConstante.TTriType.tDecroissant), 1, -1);
                }
                else if (aIndex == count - 1) result = 0;
                else result = CompareEnregistrementListingRecursif(Item1, Item2, aIndex + 1);
            }
            return result;
        }

        /// <summary>
        /// Orders by stored line placement, returned as the signed difference. For example, places
        /// 7 and 3 give 4; sorting relies only on the sign.
        /// </summary>
        public static int CompareEnregistrementPlaceLigne(object Item1, object Item2)
        {
            var result = ((TmrEnregistrement)Item1).FPlaceLigne - ((TmrEnregistrement)Item2).FPlaceLigne;
            return result;
        }

        /// <summary>
        /// Orders by stored column placement, also as a signed difference.
        /// </summary>
        public static int CompareEnregistrementPlaceColonne(object Item1, object Item2)
        {
            var result = ((TmrEnregistrement)Item1).FPlaceColonne - ((TmrEnregistrement)Item2).FPlaceColonne;
            return result;
        }

        /// <summary>
        /// Compares groups by the line placement of the first record in each list. The same group
        /// gives 0, and a group with no records sorts after one with records. Two different empty
        /// groups give 1, because Item1 is tested first.
        /// </summary>
        public static int CompareGroupePlaceLigneMin(TmrGroupe Item1, TmrGroupe Item2)
        {
            int result;
            if (object.Equals(Item1, Item2))
            {
                result = 0;
            }
            else if (Item1.FmrEnregistrementList.Count == 0)
            {
                result = 1;
            }
            else if (Item2.FmrEnregistrementList.Count == 0)
            {
                result = -1;
            }
            else
            {
                result = Item1.FmrEnregistrementList[0].FPlaceLigne - Item2.FmrEnregistrementList[0].FPlaceLigne;
            }
            return result;
        }

        /// <summary>
        /// The column counterpart of CompareGroupePlaceLigneMin, with the same rules for identical
        /// and empty groups.
        /// </summary>
        public static int CompareGroupePlaceColonneMin(TmrGroupe Item1, TmrGroupe Item2)
        {
            int result;
            if (object.Equals(Item1, Item2))
            {
                result = 0;
            }
            else if (Item1.FmrEnregistrementList.Count == 0)
            {
                result = 1;
            }
            else if (Item2.FmrEnregistrementList.Count == 0)
            {
                result = -1;
            }
            else
            {
                result = Item1.FmrEnregistrementList[0].FPlaceColonne - Item2.FmrEnregistrementList[0].FPlaceColonne;
            }
            return result;
        }

        /// <summary>
        /// Line placement first, then column placement to break ties.
        /// </summary>
        public static int CompareGroupePlaceLigneColonneMin(object Item1, object Item2)
        {
            int result = CompareGroupePlaceLigneMin((TmrGroupe)Item1, (TmrGroupe)Item2);
            if (result == 0) result = CompareGroupePlaceColonneMin((TmrGroupe)Item1, (TmrGroupe)Item2);
            return result;
        }

        /// <summary>
        /// Orders by Index, then by indicator when the Index values are equal. An entry without an
        /// indicator sorts after one that has one, two different indicators are ordered by
        /// PlaceDansRequete, and the same indicator on both sides gives 0.
        /// </summary>
        public static int CompareIndex(object Item1, object Item2)
        {
            var result = ((TmrIndex)Item1).Index - ((TmrIndex)Item2).Index;
            if (result == 0)
            {
                if (!object.Equals(((TmrIndex)Item1).mrIndicateur, ((TmrIndex)Item2).mrIndicateur))
                {
                    if (((TmrIndex)Item1).mrIndicateur == null)
                    {
                        result = 1;
                    }
                    else if (((TmrIndex)Item2).mrIndicateur == null)
                    {
                        result = -1;
                    }
                    else
                    {
                        result = ((TmrIndex)Item1).mrIndicateur.PlaceDansRequete - ((TmrIndex)Item2).mrIndicateur.PlaceDansRequete;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Orders groups by their integer Tag, as a signed difference.
        /// </summary>
        public static int CompareGroupeTag(object Item1, object Item2)
        {
            var result = ((TmrGroupe)Item1).Tag - ((TmrGroupe)Item2).Tag;
            return result;
        }

        /// <summary>
        /// Orders groups by the report's podium indicator, read from slot 6 of each group's
        /// sub-total array. The sHaut flag is passed to the comparison, and the result is negated
        /// only when the direction is sBas.
        /// </summary>
        public static int CompareGroupeTriPodium(object Item1, object Item2)
        {
            var Groupe1 = (TmrGroupe)Item1;
            int result;
            var Groupe2 = (TmrGroupe)Item2;
            var Podium = ((mrReport.TmrReport)Groupe1.FmrReport).PodiumTri;
            result = mrChampReport.TmrChampReport.ClassCompareValeur(mrChampReport.TmrChampReport.AggregateInfo.Aucun, Groupe1.FmrSousTotalArray[6][Podium.Indicateur.PlaceDansRequete], Groupe2.FmrSousTotalArray[6][Podium.Indicateur.PlaceDansRequete], Podium.Indicateur.TypeChampRetour, Podium.Sens == mrConstante.TSensType.sHaut);
            if (object.Equals(Podium.Sens, mrConstante.TSensType.sBas))
            {
                result = -(result);
            }
            return result;
        }

        /// <summary>
        /// Lets the dimension field at the first group's level compare the two groups' occurrence
        /// values, so the field's own comparison rules apply.
        /// </summary>
        public static int CompareGroupeOccurence(object Item1, object Item2)
        {
            var Groupe1 = (TmrGroupe)Item1;
            var Groupe2 = (TmrGroupe)Item2;
            var Champ = Groupe1.GetChampDimension(Groupe1.FNiveau);
            var result = Champ.CompareValeur(Groupe1.FOccurence, Groupe2.FOccurence);
            return result;
        }

        /// <summary>
        /// Turns the record's values into WHERE filters on the temporary report. Each selected
        /// field that is not an indicator, and is not the target indicator, becomes a one-value
        /// filter, unless its value equals cAll, in which case that field is left unfiltered.
        /// </summary>
        internal static void AjouterFiltresValeurs(ref CalculatriceContexte aContexte)
        {
            int loubound = 0;
            var highbound = aContexte.ChpSelectList.Count - 1;
            if (highbound >= loubound)
            {
                highbound++;
                do
                {
                    if (!object.Equals(aContexte.ChpSelectList[loubound].Fonction, mrConstante.TFonctionType.fIndicateur) && !object.Equals(aContexte.ChpSelectList[loubound], aContexte.aChampIndic))
                    {
                        if (!IsChaineEgale(aContexte.aEnregistrement[aContexte.ChpSelectList[loubound].PlaceDansRequete], mrConstante.Units.mrConstante.cAll))
                        {
                            mrFiltre.TmrFiltre Filtre;
                            // The filter is owned by ReportFiltre, added to its WHERE group, and
                            // given that group as its parent, so freeing the temporary report also
                            // covers it.
                            Filtre = new mrFiltreReport.TmrFiltreReport(aContexte.ReportFiltre);
                            aContexte.ReportFiltre.mrFiltreWhere.mrFiltreList.Add(Filtre);
                            Filtre.mrGroupeParent = aContexte.ReportFiltre.mrFiltreWhere;
                            Filtre.mrChamp = aContexte.ChpSelectList[loubound];
                            Filtre.Valeur1.Clear();
                            // An empty or null value is stored as cEmpty rather than as an empty
                            // string.
                            if (!IsChaineEgale(aContexte.aEnregistrement[aContexte.ChpSelectList[loubound].PlaceDansRequete], ""))
                            {
                                Filtre.Valeur1.Add(aContexte.aEnregistrement[aContexte.ChpSelectList[loubound].PlaceDansRequete]);
                            }
                            else
                            {
                                Filtre.Valeur1.Add(mrConstante.Units.mrConstante.cEmpty);
                            }
                        }
                    }
                    loubound++;
                }
                while (loubound != highbound);
            }
        }

        /// <summary>
        /// Builds the single-table query: the indicator formula, an optional alias, the model's
        /// table, and a WHERE clause combining the report's filters, the user's filters and the
        /// record-value filters. The caller sets the indicator's PlaceDansRequete to 0 before
        /// calling.
        /// </summary>
        internal static string BuildSqlChargement(ref CalculatriceContexte aContexte)
        {
            var result = "SELECT " + aContexte.aChampIndic.FormuleSQL(true, false, 1, null, 0);
            // Whether to alias is decided by the project's mrConnDW connection here, whereas the
            // multi-query builder asks the model's owner connection.
            if (aContexte.aProjet.mrConnDW.IsAliasChamp)
            {
                result = result + " AS " + aContexte.aChampIndic.AliasSQL;
            }
            result = result + " " + "\r" + "\n" + "FROM " + aContexte.Report.mrModele.NomTableSQL(true);
            result = result + " " + mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.Normal, null, true, null, null, aContexte.Report.mrFiltreWhere, aContexte.aProjet.mrUtilisateur.mrFiltreWhere, aContexte.ReportFiltre.mrFiltreWhere);
            mrConnexion.TSyntaxeSQL mrSyntaxeSQL;
            mrSyntaxeSQL = ((mrConnexion.TmrConnexion)GetOwner(aContexte.Report.mrModele)).SyntaxeSQL;
            // A connection-specific end-of-query parameter is appended only when it is non-empty.
            if (!IsChaineEgale(mrSyntaxeSQL.ParametreFinRequete, ""))
            {
                result = result + " " + ((mrConnexion.TmrConnexion)GetOwner(aContexte.Report.mrModele)).SyntaxeSQL.ParametreFinRequete;
            }
            return result;
        }

        /// <summary>
        /// Builds the query for a model with joins. It gathers every source field needed by the
        /// selected fields and by the filters, derives the joins and the tables used, and then
        /// writes SELECT, FROM and WHERE from them.
        /// </summary>
        internal static string BuildSqlMultiRequete(ref CalculatriceContexte aContexte)
        {
            int loubound;
            int highbound;
            mrChamp.TmrChampList mrChampSource;
            mrChamp.TmrChampList mrChampList;
            mrChampList = new mrChamp.TmrChampList();
            mrTable.TmrTableList mrTableList;
            // A multi-query model only looks at the query holding the indicator; otherwise every
            // table of the model is a candidate.
            if (!aContexte.Report.mrModele.IsMultiRequete)
            {
                mrTableList = aContexte.Report.mrModele.mrTableList;
            }
            else
            {
                mrTableList = aContexte.Report.RetrouverRequete(aContexte.aChampIndic);
            }
            highbound = aContexte.ChpSelectList.Count - 1;
            loubound = 0;
            if (highbound >= loubound)
            {
                highbound++;
                do
                {
                    // Every selected field adds the source fields it uses, with no table check at
                    // this step.
                    aContexte.ChpSelectList[loubound].RemplirChampSourceUtilise(mrChampList, true, true);
                    loubound++;
                }
                while (loubound != highbound);
            }
            mrChampSource = new mrChamp.TmrChampList();
            ((mrFiltre.TmrFiltreGroupe)aContexte.Report.mrFiltreWhere).GetChampSourceUtiliseList(null, mrChampSource);
            highbound = mrChampSource.Count - 1;
            loubound = 0;
            if (highbound >= loubound)
            {
                highbound++;
                do
                {
                    // Source fields from the report's filter are added only if their owning table
                    // is among the candidate tables and they are not already in the list. The same
                    // rule is repeated below for the model's filter and the user's filter.
                    if (mrTableList.IndexOf(GetOwner(mrChampSource[loubound])) != -1 && mrChampList.IndexOf(mrChampSource[loubound]) == -1)
                    {
                        mrChampList.Add(mrChampSource[loubound]);
                    }
                    loubound++;
                }
                while (loubound != highbound);
            }
            // Each temporary source list is freed before the next filter is read into a new one.
            mrChampSource.Free();
            
            mrChampSource = new mrChamp.TmrChampList();
            aContexte.Report.mrModele.mrFiltreWhere.GetChampSourceUtiliseList(null, mrChampSource);
            highbound = mrChampSource.Count - 1;
            loubound = 0;
            if (highbound >= loubound)
            {
                highbound++;
                do
                {
                    if (mrTableList.IndexOf(GetOwner(mrChampSource[loubound])) != -1 && mrChampList.IndexOf(mrChampSource[loubound]) == -1)
                    {
                        mrChampList.Add(mrChampSource[loubound]);
                    }
                    loubound++;
                }
                while (loubound != highbound);
            }
            mrChampSource.Free();
            
            mrChampSource = new mrChamp.TmrChampList();
            ((mrProjet.TmrProjet)GetOwner(aContexte.Report)).mrUtilisateur.mrFiltreWhere.GetChampSourceUtiliseList(null, mrChampSource);
            highbound = mrChampSource.Count - 1;
            loubound = 0;
            if (highbound >= loubound)
            {
                highbound++;
                do
                {
                    if (mrTableList.IndexOf(GetOwner(mrChampSource[loubound])) != -1 && mrChampList.IndexOf(mrChampSource[loubound]) == -1)
                    {
                        mrChampList.Add(mrChampSource[loubound]);
                    }
                    loubound++;
                }
                while (loubound != highbound);
            }
            mrChampSource.Free();

            var mrJointureList = new mrJointure.TmrJointureList();
            var mrTableListUtiliseResult = new mrTable.TmrTableList();
            // Computes the joins needed to connect the tables of the collected fields and returns
            // the tables actually used. Both lists feed the FROM and WHERE clauses below.
            mrOwnerFiltre.TmrOwnerFiltre.ClassRemplirListeJointureIntelligente(Borland.Delphi.Units.System.GetMetaFromObject(aContexte.Report) as mrReport.TmrReport.ReportContext, aContexte.Report.mrModele, mrTableList, mrChampList, mrJointureList, mrTableListUtiliseResult);
            var result = "SELECT " + aContexte.aChampIndic.FormuleSQL(true, false, 1, null, 0);
            if (((mrConnexion.TmrConnexion)GetOwner(aContexte.Report.mrModele)).IsAliasChamp)
            {
                result = result + " AS " + aContexte.aChampIndic.AliasSQL;
            }
            result = result + " " + "\r" + "\n";
            result = result + mrGenerateurSQL.TmrGenerateurSQL.ClassGenererFROM(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.Normal, true, ((mrConnexion.TmrConnexion)GetOwner(aContexte.Report.mrModele)), mrChampList, mrJointureList) + " " + "\r" + "\n";
            // This WHERE clause also gets the used tables, the joins and the model's own filter,
            // none of which the single-table builder passes.
            result = result + mrGenerateurSQL.TmrGenerateurSQL.ClassGenererWHERE(mrGenerateurSQL.TmrGenerateurSQL.SqlClauseKind.Normal, mrTableListUtiliseResult, true, mrJointureList, aContexte.Report.mrModele.mrFiltreWhere, aContexte.Report.mrFiltreWhere, aContexte.aProjet.mrUtilisateur.mrFiltreWhere, aContexte.ReportFiltre.mrFiltreWhere);
            mrConnexion.TSyntaxeSQL mrSyntaxeSQL;
            mrSyntaxeSQL = ((mrConnexion.TmrConnexion)GetOwner(aContexte.Report.mrModele)).SyntaxeSQL;
            if (!IsChaineEgale(mrSyntaxeSQL.ParametreFinRequete, ""))
            {
                result = result + " " + ((mrConnexion.TmrConnexion)GetOwner(aContexte.Report.mrModele)).SyntaxeSQL.ParametreFinRequete;
            }
            // The three working lists are freed once the SQL text has been built, because only the
            // string is returned.
            mrTableListUtiliseResult.Free();
            mrChampList.Free();
            mrJointureList.Free();
            return result;
        }

        /// <summary>
        /// Bundles the inputs shared by CalculatriceAvanceeBD and its helpers. It is passed by ref,
        /// so each helper works on the caller's instance rather than on a copy of the struct.
        /// </summary>
        internal struct CalculatriceContexte
        {
            public mrChampReport.TmrChampReport aChampIndic;
            public TmrEnregistrement aEnregistrement;
            public mrProjet.TmrProjet aProjet;
            public mrReport.TmrReport Report;
            public mrChampReport.TmrChampReportList ChpSelectList;
            public mrReport.TmrReport ReportFiltre;
        }

        /// <summary>
        /// Computes one indicator for one record directly in the database and returns it as text,
        /// or "" when the query fails.
        /// </summary>
        public static string CalculatriceAvanceeBD(mrProjet.TmrProjet aProjet, TmrEnregistrement aEnregistrement, mrChampReport.TmrChampReport aChampIndic)
        {
            CalculatriceContexte contexte = default;

            contexte.aChampIndic = aChampIndic;
            contexte.aEnregistrement = aEnregistrement;
            contexte.aProjet = aProjet;
            // The report is taken to be the indicator field's owner.
            contexte.Report = (mrReport.TmrReport)GetOwner(contexte.aChampIndic);
            contexte.ChpSelectList = new mrChampReport.TmrChampReportList();
            contexte.Report.RemplirChampSelectList(contexte.ChpSelectList);
            // The user's current model is set to the report's model for the duration of the call
            // and cleared again in the finally block.
            contexte.aProjet.mrUtilisateur.mrModeleEC = contexte.Report.mrModele;
            // Removes every indicator except the target one. The loop runs backwards so that
            // Delete does not shift entries that have not yet been visited.
            for (var i = contexte.ChpSelectList.Count - 1; i >= 0; i--)
            {
                if (object.Equals(contexte.ChpSelectList[i].Fonction, mrConstante.TFonctionType.fIndicateur) && !object.Equals(contexte.ChpSelectList[i], contexte.aChampIndic))
                {
                    contexte.ChpSelectList.Delete(i);
                }
            }
            // A throwaway report that carries only the record-value filters, sharing the source
            // report's folder and model. It is released in the finally block.
            contexte.ReportFiltre = new mrReport.TmrReport(contexte.aProjet);
            contexte.ReportFiltre.mrDossierDiffuse = contexte.Report.mrDossierDiffuse;
            contexte.ReportFiltre.mrModele = contexte.Report.mrModele;
            AjouterFiltresValeurs(ref contexte);
            Borland.Vcl.TDataSet DataSet = null;
            mrConnexion.TmrConnexion connexion = default;
            string Result;
            bool IsConnectionOpened;
            IsConnectionOpened = false;
            mrConnection.TmrQuery mrQuery = default;
            try
            {
                connexion = contexte.Report.GetConnexion();
                mrQuery = connexion.mrConnectionSource.CreerQuery();
                // The connection is opened only if it was closed; the flag records this so that
                // the call closes only what it opened.
                IsConnectionOpened = connexion.mrConnectionSource.IsConnected();
                if (!IsConnectionOpened) { connexion.mrConnectionSource.Open(); }
                
                // The indicator's position is set to 0 while the SQL is built and then restored to
                // its original value.
                var AppelOption = contexte.aChampIndic.PlaceDansRequete;
                contexte.aChampIndic.PlaceDansRequete = 0;
                string Requete;
                // Loading-type models use the single-table builder; all others use the join-aware
                // builder.
                if (contexte.Report.mrModele.IsChargement) Requete = BuildSqlChargement(ref contexte);
                else Requete = BuildSqlMultiRequete(ref contexte);
                contexte.aChampIndic.PlaceDansRequete = AppelOption;
                
                try
                {
                    mrQuery.SetSQL(Requete);
                    DataSet = mrQuery.DataSet();
                    DataSet.Open();
                    DataSet.First();
                    // Only the first column of the first row is returned.
                    Result = DataSet.Fields[0].AsString;
                }
                catch (System.Exception E)
                {
                    // A query error is reported through mrShowMessageTest and turned into an empty
                    // result instead of being thrown.
                    mrCommun.Units.mrCommun.mrShowMessageTest(E.Message, false);
                    Result = "";
                }
            }
            finally
            {
                // Clean-up runs whether or not an error occurred, and nulls are checked for
                // anything that may not have been created.
                contexte.aProjet.mrUtilisateur.mrModeleEC = null;
                ((mrReport.TmrReport)contexte.ReportFiltre).Liberer();
                contexte.ChpSelectList.Free();
                if(DataSet != null) DataSet.Close();
                if(mrQuery != null) mrQuery.Free();
                // The connection is closed only if this call opened it and the connection says it
                // should be closed.
                if(connexion != null && ! IsConnectionOpened && connexion.IsDoitFermerConnexion()) connexion.FermerConnexion();
            }
            return Result;
        }

    }
}
