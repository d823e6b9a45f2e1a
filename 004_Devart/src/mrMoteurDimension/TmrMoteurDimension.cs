/*
 * Builds and lays out one axis of a cross table: a TmrMoteurDimension is the root group (level -1)
 * of either the row or the column dimensions, and it works with the report's engine for the other
 * axis, reached through GetmrMoteurFrere. Demarrer groups the records by dimension value, fills
 * sub-totals and the grand cross totals, and can rebuild once when a podium applies.
 * DonnerPlaceEnregistrement and the PlacerValeur methods then assign positions and write cells
 * into a TmrTableauSimple. Records hold row dimensions, then column dimensions, then indicators at
 * fixed column positions. The grand cross total record of each aggregation is shared by both
 * engines, so they create, clear and place it in step.
 */
using mrChamp;
using mrChampReport;
using mrConstante;
using mrFormatCellule;
using mrReport;
using Borland.Delphi;
using System;
using System.Runtime.InteropServices;
namespace mrMoteurDimension
{
    /// <summary>
    /// Moteur du tableau de type dimensions.
    /// </summary>
    [Borland.Delphi.TUnitName("mrMoteurDimension")]
    public class TmrMoteurDimension
        : TmrGroupe
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal int FCountDimensionColonne;
        /// <summary>
        /// Number of visible column dimensions; in this class it is only stored and exposed through
        /// CountDimensionColonneVisible.
        /// </summary>
        protected internal int FCountDimensionColonneVisible;
        /// <summary>
        /// Number of row dimensions. Row dimensions fill record columns 0 to FCountDimensionLigne -
        /// 1 and column dimensions follow them, which is why many indexes here add this count.
        /// </summary>
        protected internal int FCountDimensionLigne;
        protected internal int FCountDimensionLigneVisible;
        /// <summary>
        /// Axis of this engine, mLigne or mColonne. Many methods branch on it; any other value
        /// makes GetIsVide report empty and GetmrMoteurFrere return null.
        /// </summary>
        protected internal global::mrMoteurDimension.TMoteurType FType;
        /// <summary>
        /// Dimension fields in record-column order, row dimensions first and column dimensions
        /// after them, as CreerGroupe and ConvertirPourcent index it with FCountDimensionLigne as
        /// the column offset.
        /// </summary>
        protected internal global::mrChampReport.TmrChampReportList FmrChampDimensionList;
        /// <summary>
        /// Indicator fields; indicator f is read and written at record column FCountDimensionLigne
        /// + FCountDimensionColonne + f.
        /// </summary>
        protected internal global::mrChampReport.TmrChampReportList FmrChampIndicateurList;
        /// <summary>
        /// Break fields; when a cross total record is built, each one's current text is written at
        /// that field's own PlaceDansRequete column.
        /// </summary>
        protected internal global::mrChampReport.TmrChampReportList FmrChampRuptureList;
        /// <summary>
        /// Cross sub-total records per aggregation, at slot (byte)aggregation - 1. The constructor
        /// creates one list per slot, and ViderGroupe only clears them, so the lists stay non-null
        /// until Liberer.
        /// </summary>
        protected internal global::mrMoteurDimension.TmrEnregistrementList[] FmrSousTotalCroiseListArray;
        /// <summary>
        /// Grand cross total per aggregation, same slot scheme. Slots start null and
        /// CalculerTotalCroise fills them on demand; the same record object is also stored in the
        /// sibling engine's array, so both slots are always cleared together.
        /// </summary>
        protected internal global::mrMoteurDimension.TmrEnregistrement[] FmrTotalCroiseArray;

        /// <summary>
        /// Width of a record in columns: dimensions, then indicators, then break fields.
        /// CalculerTotalCroise sizes new cross total records with it.
        /// </summary>
        internal int GetCountChamp()
        {
            int Result;
            Result = FmrChampDimensionList.Count + FmrChampIndicateurList.Count + FmrChampRuptureList.Count;
            return Result;
        }

        /// <summary>
        /// Returns the report's engine for the other axis: the column engine for a row engine and
        /// the reverse. Any other type yields null, so callers that dereference the result assume a
        /// row or column engine.
        /// </summary>
        internal TmrMoteurDimension GetmrMoteurFrere()
        {
            TmrMoteurDimension Result;
            switch (FType)
            {
                case TMoteurType.mLigne:
                    Result = (FmrReport as TmrReport).mrMoteurColonne;
                    break;
                case TMoteurType.mColonne:
                    Result = (FmrReport as TmrReport).mrMoteurLigne;
                    break;
                default:
                    Result = null;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// An axis with no dimension is empty: a row engine with FCountDimensionLigne = 0 or a
        /// column engine with FCountDimensionColonne = 0. Empty engines skip grouping, totals and
        /// layout in Demarrer, DonnerPlaceEnregistrement and PlacerValeurDimension.
        /// </summary>
        internal bool GetIsVide()
        {
            bool Result;
            switch (FType)
            {
                case TMoteurType.mLigne:
                    Result = FCountDimensionLigne == 0;
                    break;
                case TMoteurType.mColonne:
                    Result = FCountDimensionColonne == 0;
                    break;
                default:
                    Result = true;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// A total of aggregation aAgreg is shown only when the report enables it for this axis
        /// (TotalLigneArray for rows, TotalColonneArray for columns) and the sibling axis has at
        /// least one dimension, since without one there is nothing to total across.
        /// </summary>
        internal bool GetIsTotalAAfficher(TAgregationType aAgreg)
        {
            bool Result;
            switch (FType)
            {
                case TMoteurType.mLigne:
                    int AfficheLigne;
                    if ((FmrReport as TmrReport).get_TotalLigneArray(aAgreg)
                            && !GetmrMoteurFrere().GetIsVide())
                    {
                        AfficheLigne = 1;
                    }
                    else
                    {
                        AfficheLigne = 0;
                    }
                    Result = AfficheLigne != 0;
                    break;
                case TMoteurType.mColonne:
                    int AfficheColonne;
                    if ((FmrReport as TmrReport).get_TotalColonneArray(aAgreg)
                            && !GetmrMoteurFrere().GetIsVide())
                    {
                        AfficheColonne = 1;
                    }
                    else
                    {
                        AfficheColonne = 0;
                    }
                    Result = AfficheColonne != 0;
                    break;
                default:
                    Result = false;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Decides whether the shared grand cross total of aAgreg is shown. For a row engine with
        /// both report flags on it is shown unless both axes are empty; with only the column flag
        /// on it is shown only when the column engine is empty; with the column flag off it needs
        /// the row flag on and this row engine empty with a non-empty sibling. A column engine
        /// shows it when the row flag is on and either the column flag is on or the row engine is
        /// empty.
        /// </summary>
        internal bool GetIsTotalCroiseAAfficher(TAgregationType aAgreg)
        {
            bool Result;
            switch (FType)
            {
                case TMoteurType.mLigne:
                    int AfficheLigne;
                    // && binds tighter than ||, so this reads (both empty) || ((column flag off ||
                    // (row flag off && sibling non-empty)) && (row flag off || this non-empty));
                    // any regrouping of the operators changes which totals appear.
                    if (GetIsVide() && GetmrMoteurFrere().GetIsVide()
                        || (!(FmrReport as TmrReport).get_TotalColonneArray(aAgreg)
                            || !(FmrReport as TmrReport).get_TotalLigneArray(aAgreg)
                                && !GetmrMoteurFrere().GetIsVide())
                        && (!(FmrReport as TmrReport).get_TotalLigneArray(aAgreg)
                            || !GetIsVide()))
                    {
                        AfficheLigne = 0;
                    }
                    else
                    {
                        AfficheLigne = 1;
                    }
                    Result = AfficheLigne != 0;
                    break;
                case TMoteurType.mColonne:
                    int AfficheColonne;
                    // Parsed as (row flag off) || (column flag off && sibling non-empty); hiding
                    // wins whenever either part holds.
                    if (!(FmrReport as TmrReport).get_TotalLigneArray(aAgreg)
                        || !(FmrReport as TmrReport).get_TotalColonneArray(aAgreg)
                            && !GetmrMoteurFrere().GetIsVide())
                    {
                        AfficheColonne = 0;
                    }
                    else
                    {
                        AfficheColonne = 1;
                    }
                    Result = AfficheColonne != 0;
                    break;
                default:
                    Result = false;
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Builds the first level of groups under this root, one per distinct value of the axis's
        /// first dimension, and hands each group its records; child levels are then built by each
        /// group when more dimensions exist. Two paths: grouping from the sorted data, or a fixed
        /// layout taken from the report's fixer tree.
        /// </summary>
        internal void CreerGroupe()
        {
            int j                            = 0;
            int l                            = 0;
            int i                            = 0;
            int m                            = 0;
            int n                            = 0;
            int k                            = 0;
            mrMoteurDimension.TmrNoeudFixerV4 Fixer;
            int iEnregistrement                           = 0;
            TmrGroupe Groupe                 = null;
            mrChampReport.TmrChampReport Champ = null;
            iEnregistrement = 0;
            // Column of the first dimension of this axis in a record: 0 for rows,
            // FCountDimensionLigne for columns, since column dimensions follow the row ones.
            if (FType == TMoteurType.mLigne)
            {
                iEnregistrement = 0;
            }
            else
            {
                iEnregistrement = FCountDimensionLigne;
            }
            // Data-driven path, used when the report has no fixed layout for this axis.
            if (!(FmrReport as TmrReport).IsFixer(FType))
            {
                // Sorting brings records with equal grouping values next to each other, which the
                // single pass below relies on to open one group per run of equal values.
                FmrEnregistrementList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementRegroupement));
                if (FmrEnregistrementList.Count > 0)
                {
                    Groupe = new TmrGroupe(FmrReport, this, 0, FmrEnregistrementList[0][iEnregistrement], this, FmrChampSelectList);
                    FmrGroupeList.Add(Groupe);
                    Groupe.FmrEnregistrementList.Add(FmrEnregistrementList[0]);
                    j = 1;
                    l = FmrEnregistrementList.Count - 1;
                    for (i = j; i <= l; i++)
                    {
                        // A new group starts each time the value differs ordinally from the
                        // previous record's. Example: values A, A, B gives group A with two
                        // records, then group B with one; the Groupe variable carries the current
                        // group between iterations.
                        if (string.CompareOrdinal(FmrEnregistrementList[i - 1][iEnregistrement], FmrEnregistrementList[i][iEnregistrement]) != 0)
                        {
                            Groupe = new TmrGroupe(FmrReport, this, 0, FmrEnregistrementList[i][iEnregistrement], this, FmrChampSelectList);
                            FmrGroupeList.Add(Groupe);
                        }
                        Groupe.FmrEnregistrementList.Add(FmrEnregistrementList[i]);
                    }
                }
                // First dimension field of this axis, looked up at the same offset as
                // iEnregistrement.
                switch (FType)
                {
                    case TMoteurType.mLigne:
                        Champ = FmrChampDimensionList[0];
                        break;
                    case TMoteurType.mColonne:
                        Champ = FmrChampDimensionList[FCountDimensionLigne];
                        break;
                    default:
                        Champ = null;
                        break;
                }
                // When the sort mode lies in [tcSousTotaux, tcAvecSansValeurParAgreg) and elements
                // without values are to be shown, every preset value without a group gets an empty
                // group inserted at its own index m.
                if (Champ.Tri >= TTriType.tcSousTotaux && Champ.Tri < TTriType.tcAvecSansValeurParAgreg
                        && Champ.IsAfficherElementSansValeur)
                {
                    k = 0;
                    n = Champ.ValeurFixer.Count - 1;
                    for (m = k; m <= n; m++)
                    {
                        if (FmrGroupeList.GetByOccurence(Champ.ValeurFixer.get_Strings(m)) == null)
                        {
                            // Example: preset values A, B, C with groups A, C found in data; B is
                            // missing at m = 1, so the list becomes A, B, C. Values already
                            // present are left where they are.
                            FmrGroupeList.Insert(m, new TmrGroupe(FmrReport, this, 0, Champ.ValeurFixer.get_Strings(m), this, FmrChampSelectList));
                        }
                    }
                }
                // An axis with no record still gets one group labelled cAucuneValeur, so the
                // layout code always has at least one group to place.
                if (FmrGroupeList.Count == 0)
                {
                    FmrGroupeList.Add(new TmrGroupe(FmrReport, this, 0, mrConstante.Units.mrConstante.cAucuneValeur, this, FmrChampSelectList));
                }
                // The test is on the whole dimension list, which holds row and column fields
                // together.
                if (FmrChampDimensionList.Count > 1)
                {
                    for (i = 0; i <= FmrGroupeList.Count - 1; i++)
                    {
                        FmrGroupeList[i].CreerGroupeEnfant(null);
                    }
                }
            }
            else
            {
                // Fixed-layout path: groups mirror the report's fixer nodes for this axis instead
                // of the data.
                if (FType == TMoteurType.mLigne)
                {
                    Fixer = (FmrReport as TmrReport).mrFixerLigne;
                }
                else
                {
                    Fixer = (FmrReport as TmrReport).mrFixerColonne;
                }
                // Group i is created for node i, so group and node indexes match; the dispatch and
                // the child creation below both depend on that.
                for (i = 0; i <= Fixer.mrNoeudFixerV4List.Count - 1; i++)
                {
                    FmrGroupeList.Add(new TmrGroupe(FmrReport, this, 0, Fixer.mrNoeudFixerV4List[i].Texte, this, FmrChampSelectList));
                }
                for (i = 0; i <= FmrEnregistrementList.Count - 1; i++)
                {
                    // A record whose value is not found in the fixer (IndexOf gives -1) joins no
                    // group and so does not appear in this axis.
                    j = Fixer.IndexOf(FmrEnregistrementList[i][iEnregistrement]);
                    if (j != -1)
                    {
                        FmrGroupeList[j].FmrEnregistrementList.Add(FmrEnregistrementList[i]);
                    }
                }
                if (FmrChampDimensionList.Count > 1)
                {
                    for (i = 0; i <= FmrGroupeList.Count - 1; i++)
                    {
                        // Each group builds its children from the fixer node at the same index.
                        FmrGroupeList[i].CreerGroupeEnfant(Fixer.FmrNoeudFixerV4List[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Called on the sibling engine when the other axis reserves a place for one of its totals.
        /// It passes the place to every group, records it in the index list of the other axis (a
        /// row engine receives column places, a column engine row places), and stamps the shared
        /// cross total with it.
        /// </summary>
        internal void DonnerPlaceTotalMoteurFrere(int aPlaceCurseur, TAgregationType aAgreg, TmrIndexList aIndexTotalLigneList, TmrIndexList aIndexTotalColonneList)
        {
            int n                   = 0;
            int p                   = 0;
            int i                   = 0;
            if (!GetIsVide())
            {
                n = 0;
                p = FmrGroupeList.Count - 1;
                for (i = n; i <= p; i++)
                {
                    FmrGroupeList[i].DonnerPlaceTotalMoteurFrere(aPlaceCurseur, aAgreg);
                }
            }
            // Only the list matching the other axis gets the index; a null list is skipped.
            switch (FType)
            {
                case TMoteurType.mLigne:
                    if (aIndexTotalColonneList != null)
                    {
                        aIndexTotalColonneList.Add(new TmrIndex(aPlaceCurseur));
                    }
                    break;
                case TMoteurType.mColonne:
                    if (aIndexTotalLigneList != null)
                    {
                        aIndexTotalLigneList.Add(new TmrIndex(aPlaceCurseur));
                    }
                    break;
            }
            // The shared cross total exists only once CalculerTotalCroise has run for aAgreg; if
            // it exists, its column (row engine) or row (column engine) place is set here, and the
            // other coordinate is set by the engine on the other side.
            if (FmrTotalCroiseArray[(byte)aAgreg - 1] != null)
            {
                switch (FType)
                {
                    case TMoteurType.mLigne:
                        FmrTotalCroiseArray[(byte)aAgreg - 1].FPlaceColonne = aPlaceCurseur;
                        break;
                    case TMoteurType.mColonne:
                        FmrTotalCroiseArray[(byte)aAgreg - 1].FPlaceLigne = aPlaceCurseur;
                        break;
                }
            }
        }

        /// <summary>
        /// Records a sub-total place of the other axis and pushes it down the groups. On an empty
        /// axis it is passed only to the group whose occurrence matches the current text of the
        /// next-level dimension field, if such a group exists.
        /// </summary>
        internal void DonnerPlaceSousTotalMoteurFrere(int aPlaceCurseur, TAgregationType aAgreg, TmrChampReport aChampDim, TmrIndexList aIndexTotalLigneList, TmrIndexList aIndexTotalColonneList)
        {
            int n = 0;
            int p = 0;
            int i = 0;
            TmrGroupe Groupe;
            // For this root engine FMoteur is the engine itself, as set in the constructor, so
            // this is the engine's own axis.
            switch (FMoteur.FType)
            {
                case TMoteurType.mLigne:
                    if (aIndexTotalColonneList != null)
                    {
                        aIndexTotalColonneList.Add(new TmrIndex(aPlaceCurseur));
                    }
                    break;
                case TMoteurType.mColonne:
                    if (aIndexTotalLigneList != null)
                    {
                        aIndexTotalLigneList.Add(new TmrIndex(aPlaceCurseur));
                    }
                    break;
            }
            if (!GetIsVide())
            {
                n = 0;
                p = FmrGroupeList.Count - 1;
                for (i = n; i <= p; i++)
                {
                    FmrGroupeList[i].DonnerPlaceSousTotalMoteurFrere(aPlaceCurseur, aAgreg, aChampDim, aIndexTotalLigneList, aIndexTotalColonneList);
                }
            }
            else
            {
                // FNiveau is -1 at the root, so FNiveau + 1 selects the first dimension of the
                // axis.
                Groupe = FmrGroupeList.GetByOccurence(GetChampDimension(FNiveau + 1).GetValeurTexte(null));
                if (Groupe != null)
                {
                    Groupe.DonnerPlaceSousTotalMoteurFrere(aPlaceCurseur, aAgreg, aChampDim, aIndexTotalLigneList, aIndexTotalColonneList);
                }
            }
        }

        /// <summary>
        /// Creates an engine for axis aType as a root group: level -1, empty occurrence, no parent,
        /// and FMoteur pointing to itself so shared group code can reach the engine.
        /// </summary>
        public TmrMoteurDimension(mrOwnerFiltre.TmrOwnerFiltre aOwner, TMoteurType aType, TmrChampReportList aChpSelectList)
            : base(aOwner, null, -1, "", null, aChpSelectList)
        {
            // Seven slots per aggregation array, indexed by (byte)aggregation - 1.
            FmrSousTotalCroiseListArray = new TmrEnregistrementList[7];
            FmrTotalCroiseArray = new TmrEnregistrement[7];
            FNiveau = -1;
            FOccurence = "";
            FmrGroupeParent = null;
            FMoteur = this;
            FmrChampDimensionList = new TmrChampReportList();
            FmrChampIndicateurList = new TmrChampReportList();
            FmrChampRuptureList = new TmrChampReportList();
            // Creates one cross sub-total list per aggregation from aSomme up to but not including
            // aNbreAgregat; cross totals stay null until first computed.
            TAgregationType iType = TAgregationType.aSomme;
            do
            {
                FmrSousTotalCroiseListArray[(byte)iType - 1] = new TmrEnregistrementList(aChpSelectList);
                iType++;
            }
            while (iType != TAgregationType.aNbreAgregat);
            FType = aType;
        }

        /// <summary>
        /// Frees the field lists and the cross sub-total lists, then the inherited group state.
        /// Cross totals are only unreferenced, in this engine and in the sibling, because the same
        /// record is also held by the report's sub-total record list.
        /// </summary>
        public override void Liberer()
        {
            FmrChampDimensionList.Free();
            FmrChampIndicateurList.Free();
            FmrChampRuptureList.Free();
            TAgregationType iType = TAgregationType.aSomme;
            do
            {
                FmrSousTotalCroiseListArray[(byte)iType - 1].Free();
                // Both references are cleared so the sibling does not keep a record that this
                // engine no longer tracks.
                if (FmrTotalCroiseArray[(byte)iType - 1] != null)
                {
                    FmrTotalCroiseArray[(byte)iType - 1] = null;
                    GetmrMoteurFrere().FmrTotalCroiseArray[(byte)iType - 1] = null;
                }
                iType++;
            }
            while (iType != TAgregationType.aNbreAgregat);
            base.Liberer();
        }

        /// <summary>
        /// Resets grouping so Demarrer can run again: groups are emptied, sub-totals dropped, cross
        /// sub-total lists cleared, and shared cross totals unreferenced on both engines, so the
        /// next CalculerTotalCroise creates fresh records.
        /// </summary>
        public void ViderGroupe()
        {
            TAgregationType aAgreg = TAgregationType.aSomme;
            FmrGroupeList.Vider();
            do
            {
                FmrSousTotalArray[(byte)aAgreg - 1] = null;
                aAgreg++;
            }
            while (aAgreg != TAgregationType.aNbreAgregat);
            aAgreg = TAgregationType.aSomme;
            do
            {
                // Lists are cleared rather than freed because the constructor created them once
                // and later code indexes them without null checks.
                FmrSousTotalCroiseListArray[(byte)aAgreg - 1].Clear();
                if (FmrTotalCroiseArray[(byte)aAgreg - 1] != null)
                {
                    FmrTotalCroiseArray[(byte)aAgreg - 1] = null;
                    GetmrMoteurFrere().FmrTotalCroiseArray[(byte)aAgreg - 1] = null;
                }
                aAgreg++;
            }
            while (aAgreg != TAgregationType.aNbreAgregat);
        }

        /// <summary>
        /// Entry point for one axis: groups the records, computes totals and then either sorts
        /// groups by indicator or, when a podium changes the data, rebuilds from scratch once
        /// without the podium.
        /// </summary>
        public void Demarrer(bool aIsAvecPodium, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
        {
            // An axis without dimensions does nothing here, so the report's current-engine
            // references are not updated either.
            if (!GetIsVide())
            {
                (FmrReport as TmrReport).mrMoteurEC = this;
                (FmrReport as TmrReport).mrSecondMoteur = GetmrMoteurFrere();
                CreerGroupe();
                // Passing no indicator and no forcing computes all totals in their normal mode.
                AlimenterSousTotalArray(null, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
                // CalculerPodium runs only when a podium is requested; a true result triggers the
                // rebuild below.
                if (aIsAvecPodium && CalculerPodium())
                {
                    // Groups and the report's sub-total records are dropped so the rebuild does
                    // not add to stale totals.
                    ViderGroupe();
                    (FmrReport as TmrReport).mrEnregistrementSousTotauxList.Vider();
                    // ViderGroupe on the column engine also unreferences the shared cross totals,
                    // so the row engine is cleared and rebuilt first, before this engine restarts.
                    if (FType == TMoteurType.mColonne)
                    {
                        GetmrMoteurFrere().ViderGroupe();
                        GetmrMoteurFrere().Demarrer(false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
                    }
                    // false stops a second podium pass, so the recursion ends after one rebuild.
                    Demarrer(false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
                }
                else
                {
                    // Indicator sorting runs only on the path without rebuild; the rebuilt call
                    // reaches it through its own else branch.
                    TrierSuivantIndicateur();
                }
            }
        }

        /// <summary>
        /// Computes this engine's cross totals for each aggregation to display, the podium
        /// percentage base if needed, then lets every group fill its own sub-totals with the same
        /// arguments.
        /// </summary>
        protected internal override void AlimenterSousTotalArray(TmrChampReport aChpIndic, bool aIsForcerCalcul, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
        {
            TAgregationType iType = TAgregationType.aSomme;
            int n                 = 0;
            int p                 = 0;
            int i                 = 0;
            if (!GetIsVide())
            {
                // Not forcing, or a row engine, or a forced column engine whose row sibling is
                // empty: in forced mode with both axes non-empty, the shared cross total is
                // recomputed from the row engine only.
                if (!aIsForcerCalcul || FType == TMoteurType.mLigne
                    || aIsForcerCalcul && FType == TMoteurType.mColonne && GetmrMoteurFrere().GetIsVide())
                {
                    iType = TAgregationType.aSomme;
                    do
                    {
                        if (GetIsTotalCroiseAAfficher(iType))
                        {
                            CalculerTotalCroise(iType, aChpIndic, aIsForcerCalcul, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
                        }
                        iType++;
                    }
                    while (iType != TAgregationType.aNbreAgregat);
                }
            }
            // A percentage podium on the first dimension needs the aDefaut cross total of the
            // podium indicator as its base.
            if (!GetIsVide()
                    && GetChampDimension(0).IsPodium)
            {
                if (GetChampDimension(0).Podium.PodiumType == TPodiumType.sPourcentage)
                {
                    CalculerTotalCroise(TAgregationType.aDefaut, GetChampDimension(0).Podium.Indicateur, aIsForcerCalcul, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
                }
            }
            n = 0;
            p = FmrGroupeList.Count - 1;
            // Runs even for an empty axis, over whatever groups exist.
            for (i = n; i <= p; i++)
            {
                FmrGroupeList[i].AlimenterSousTotalArray(aChpIndic, aIsForcerCalcul, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
            }
        }

        /// <summary>
        /// Reorders groups by indicator value where the next-level dimension asks for it, then
        /// descends through child levels.
        /// </summary>
        public void TrierSuivantIndicateur()
        {
            int n = 0;
            int p = 0;
            int i = 0;
            if (!GetIsVide())
            {
                // Only sort modes in [tcIndicCroissant, tcSousTotaux) with a sort indicator set
                // use the indicator comparer.
                if (GetChampDimension(FNiveau + 1).Tri >= TTriType.tcIndicCroissant
                    && GetChampDimension(FNiveau + 1).Tri < TTriType.tcSousTotaux
                    && GetChampDimension(FNiveau + 1).IndicateurTri != null)
                {
                    FmrGroupeList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareGroupeTriIndicateur));
                }
                // The axis is non-empty here, so this means two or more dimensions; with one
                // dimension there are no child levels to sort.
                if (FType == TMoteurType.mLigne && FCountDimensionLigne - 1 != 0 || FType == TMoteurType.mColonne && FCountDimensionColonne - 1 != 0)
                {
                    n = 0;
                    p = FmrGroupeList.Count - 1;
                    for (i = n; i <= p; i++)
                    {
                        FmrGroupeList[i].TrierSuivantIndicateur();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces each percentage indicator's values by ratios against a reference total. For
        /// each such indicator it builds a reference template record, forces the needed sub-totals
        /// and cross totals for the reference indicator, splits total records into reference and
        /// to-convert lists, then divides detail, total and reference values in that order.
        /// </summary>
        public void ConvertirPourcent(TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
        {
            int j                   = 0;
            TmrEnregistrementList RefList = null;
            TmrEnregistrementList TraitList = null;
            TAgregationType e       = TAgregationType.aSomme;
            TAgregationType Agreg   = TAgregationType.aSomme;
            int f                   = 0;
            int iRef                = 0;
            int k                   = 0;
            int l                   = 0;
            double d                = 0;
            TOperationIndicateur O = default(TOperationIndicateur);
            TmrEnregistrement Ligne = null;
            TmrChampReport IndicRef      = null;
            TmrChampReport ChpLigne      = null;
            TmrChampReport ChpColonne    = null;
            for (f = 0; f <= FmrChampIndicateurList.Count - 1; f++)
            {
                if (FmrChampIndicateurList[f].Pourcentage.Mode == TOperationIndicateurType.aPourcentage)
                {
                    O = FmrChampIndicateurList[f].Pourcentage;
                    // j is the column being converted; iRef is the column of the divisor, the
                    // reference indicator's column or j itself.
                    j = FCountDimensionLigne + FCountDimensionColonne + f;
                    if (O.IsReferenceIndicateur)
                    {
                        iRef = FCountDimensionLigne + FCountDimensionColonne + FmrChampIndicateurList.IndexOf(O.ReferenceIndicateur);
                    }
                    else
                    {
                        iRef = j;
                    }
                    Agreg = FmrChampIndicateurList[f].Agregation;
                    // Template of the reference row: dimensions set to cAll mark the levels
                    // totalled over; the template is matched against total records through
                    // GetIsReference and GetReference.
                    Ligne = new TmrEnregistrement(FmrChampDimensionList.Count + FmrChampIndicateurList.Count + FmrChampRuptureList.Count, null, FmrReport, true);
                    // With a row reference, every row dimension becomes cAll when no field is
                    // named; otherwise only the dimensions after the named field do.
                    if (O.IsReferenceLigne)
                    {
                        if (O.ReferenceLigne == null)
                        {
                            for (k = 0; k <= FCountDimensionLigne - 1; k++)
                            {
                                Ligne.AffecterValeur(k, mrConstante.Units.mrConstante.cAll);
                            }
                        }
                        else
                        {
                            // Example: three row dimensions with the reference field at index 1
                            // gives l = 2, so only column 2 becomes cAll and the template keeps
                            // the first two levels.
                            l = FmrChampDimensionList.IndexOf(O.ReferenceLigne) + 1;
                            for (k = FCountDimensionLigne - 1; k >= l; k--)
                            {
                                Ligne.AffecterValeur(k, mrConstante.Units.mrConstante.cAll);
                            }
                        }
                    }
                    // Same rule for the column dimensions, which occupy columns
                    // FCountDimensionLigne to FCountDimensionLigne + FCountDimensionColonne - 1.
                    if (O.IsReferenceColonne)
                    {
                        if (O.ReferenceColonne == null)
                        {
                            for (k = FCountDimensionLigne; k <= FCountDimensionColonne + FCountDimensionLigne - 1; k++)
                            {
                                Ligne.AffecterValeur(k, mrConstante.Units.mrConstante.cAll);
                            }
                        }
                        else
                        {
                            l = FmrChampDimensionList.IndexOf(O.ReferenceColonne) + 1;
                            // This loop starts from the full column count, like the row branch
                            // and the null-reference branch.
                            for (k = FCountDimensionColonne + FCountDimensionLigne - 1; k >= l; k--)
                            {
                                Ligne.AffecterValeur(k, mrConstante.Units.mrConstante.cAll);
                            }
                        }
                    }
                    // Without a separate reference indicator the indicator is its own reference.
                    IndicRef = FmrChampIndicateurList[f].Pourcentage.ReferenceIndicateur;
                    if (IndicRef == null)
                    {
                        IndicRef = FmrChampIndicateurList[f];
                    }
                    // Forces aDefaut sub-totals of the reference indicator on both axes and the
                    // shared cross total, so every record the template can match has a value
                    // before any division.
                    for (k = 0; k <= FmrGroupeList.Count - 1; k++)
                    {
                        FmrGroupeList[k].CalculerSousTotal(TAgregationType.aDefaut, IndicRef, true, true, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
                    }
                    for (k = 0; k <= GetmrMoteurFrere().FmrGroupeList.Count - 1; k++)
                    {
                        GetmrMoteurFrere().FmrGroupeList[k].CalculerSousTotal(TAgregationType.aDefaut, IndicRef, true, true, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
                    }
                    CalculerTotalCroise(TAgregationType.aDefaut, IndicRef, true, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
                    if (FmrChampIndicateurList[f].Pourcentage.IsReferenceLigne)
                    {
                        ChpLigne = FmrChampIndicateurList[f].Pourcentage.ReferenceLigne;
                    }
                    else
                    {
                        ChpLigne = null;
                    }
                    if (FmrChampIndicateurList[f].Pourcentage.IsReferenceColonne)
                    {
                        ChpColonne = FmrChampIndicateurList[f].Pourcentage.ReferenceColonne;
                    }
                    else
                    {
                        ChpColonne = null;
                    }
                    // The reference fields are passed as forced fields, so cross sub-totals are
                    // computed at those levels even when the fields do not request them.
                    CalculerSousTotauxCroises(true, ChpLigne, ChpColonne);
                    TraitList = new TmrEnregistrementList(FmrChampSelectList);
                    RefList = new TmrEnregistrementList(FmrChampSelectList);
                    RefList.Add(Ligne);
                    // RefList[0] is the template; shared cross totals that pass the mask and match
                    // it are added as references, every other cross total goes to the list to
                    // convert.
                    e = TAgregationType.aSomme;
                    do
                    {
                        if (FmrTotalCroiseArray[(byte)e - 1] != null)
                        {
                            int Masque;
                            if (e >= TAgregationType.aNbreAgregat)
                            {
                                Masque = 0;
                            }
                            else
                            {
                                // Non-zero when e equals the indicator's aggregation or e's
                                // ordinal is 7 (bit 128). Example: Agreg ordinal 1 gives mask 130;
                                // e ordinal 1 gives 130 & 2 = 2 and may be a reference, e ordinal
                                // 2 gives 130 & 4 = 0 and goes to TraitList.
                                Masque = (128 | (1 << (byte)Agreg)) & (1 << (byte)e);
                            }
                            if (Masque != 0 && FmrTotalCroiseArray[(byte)e - 1].GetIsReference(RefList[0]))
                            {
                                RefList.Add(FmrTotalCroiseArray[(byte)e - 1]);
                            }
                            else
                            {
                                TraitList.Add(FmrTotalCroiseArray[(byte)e - 1]);
                            }
                        }
                        e++;
                    }
                    while (e != TAgregationType.aNbreAgregat);
                    // Both engines add their cross sub-totals to the same two lists, using the
                    // same mask and template.
                    RecupererEnregistrementRefList(Agreg, TraitList, RefList);
                    GetmrMoteurFrere().RecupererEnregistrementRefList(Agreg, TraitList, RefList);
                    // Detail records: each non-empty value is divided by the iRef value of its
                    // matching reference record; no match, a non-numeric value, or a NaN or
                    // infinite result (such as division by zero) leaves the cell empty.
                    for (k = 0; k <= FmrEnregistrementList.Count - 1; k++)
                    {
                        if (!string.IsNullOrEmpty(FmrEnregistrementList[k][j]))
                        {
                            Ligne = RefList.GetReference(FmrEnregistrementList[k]);
                            if (Ligne != null)
                            {
                                try
                                {
                                    // Example: value 25 with reference 200 gives 0.125, stored
                                    // back as text with FloatToStr.
                                    d = Borland.Vcl.Units.SysUtils.StrToFloat(FmrEnregistrementList[k][j]) / Borland.Vcl.Units.SysUtils.StrToFloat(Ligne[iRef]);
                                    if (double.IsNaN(d) || double.IsInfinity(d))
                                    {
                                        FmrEnregistrementList[k].AffecterValeur(j, "");
                                    }
                                    else
                                    {
                                        FmrEnregistrementList[k].AffecterValeur(j, Borland.Vcl.Units.SysUtils.FloatToStr(d));
                                    }
                                }
                                catch
                                {
                                    FmrEnregistrementList[k].AffecterValeur(j, "");
                                }
                            }
                            else
                            {
                                FmrEnregistrementList[k].AffecterValeur(j, "");
                            }
                        }
                    }
                    // Total records that are not references are converted the same way as detail
                    // records.
                    for (k = 0; k <= TraitList.Count - 1; k++)
                    {
                        if (!string.IsNullOrEmpty(TraitList[k][j]))
                        {
                            Ligne = RefList.GetReference(TraitList[k]);
                            if (Ligne != null)
                            {
                                try
                                {
                                    d = Borland.Vcl.Units.SysUtils.StrToFloat(TraitList[k][j]) / Borland.Vcl.Units.SysUtils.StrToFloat(Ligne[iRef]);
                                    if (double.IsNaN(d) || double.IsInfinity(d))
                                    {
                                        TraitList[k].AffecterValeur(j, "");
                                    }
                                    else
                                    {
                                        TraitList[k].AffecterValeur(j, Borland.Vcl.Units.SysUtils.FloatToStr(d));
                                    }
                                }
                                catch
                                {
                                    TraitList[k].AffecterValeur(j, "");
                                }
                            }
                            else
                            {
                                TraitList[k].AffecterValeur(j, "");
                            }
                        }
                    }
                    // References are converted last because the earlier loops read their iRef
                    // values as divisors. When iRef equals j a reference ends as 1; converting it
                    // first would change the divisors.
                    for (k = 0; k <= RefList.Count - 1; k++)
                    {
                        if (!string.IsNullOrEmpty(RefList[k][j]))
                        {
                            try
                            {
                                d = Borland.Vcl.Units.SysUtils.StrToFloat(RefList[k][j]) / Borland.Vcl.Units.SysUtils.StrToFloat(RefList[k][iRef]);
                                if (double.IsNaN(d) || double.IsInfinity(d))
                                {
                                    RefList[k].AffecterValeur(j, "");
                                }
                                else
                                {
                                    RefList[k].AffecterValeur(j, Borland.Vcl.Units.SysUtils.FloatToStr(d));
                                }
                            }
                            catch
                            {
                                RefList[k].AffecterValeur(j, "");
                            }
                        }
                    }
                    // Only the template was created by this method, so it is released explicitly
                    // before its list is freed.
                    TraitList.Free();
                    RefList[0].Liberer();
                    RefList.Free();
                }
            }
        }

        /// <summary>
        /// Applies an indicator operation: when the sibling axis is empty and no reference field
        /// applies, directly on this engine's record list sorted by place, otherwise by delegating
        /// to each group.
        /// </summary>
        public void Operer(TmrChampReport aIndic, TOperationIndicateur aOperation)
        {
            int n                   = 0;
            int p                   = 0;
            bool IsLigne;
            TmrChampReport ChpReference;
            // A row engine treats the operation as row-wise only when the column axis is empty; a
            // column engine does so when the row axis is not empty. This choice selects the
            // reference field and the sort order below.
            switch (FType)
            {
                case TMoteurType.mLigne:
                    IsLigne = GetmrMoteurFrere().GetIsVide();
                    break;
                case TMoteurType.mColonne:
                    IsLigne = !GetmrMoteurFrere().GetIsVide();
                    break;
                default:
                    IsLigne = false;
                    break;
            }
            if (IsLigne)
            {
                ChpReference = aOperation.ReferenceLigne;
            }
            else
            {
                ChpReference = aOperation.ReferenceColonne;
            }
            // Sorting by row or column place gives the flat record list the order the operation
            // runs in.
            if (GetmrMoteurFrere().GetIsVide() && ChpReference == null)
            {
                if (IsLigne)
                {
                    FmrEnregistrementList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementPlaceLigne));
                }
                else
                {
                    FmrEnregistrementList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementPlaceColonne));
                }
                FmrEnregistrementList.Operer(aIndic, aOperation);
            }
            else
            {
                n = FmrGroupeList.Count - 1;
                for (p = 0; p <= n; p++)
                {
                    FmrGroupeList[p].Operer(aIndic, aOperation);
                }
            }
        }

        /// <summary>
        /// Adds this engine's cross sub-totals to the reference or to-convert list of
        /// ConvertirPourcent, after the groups have added theirs. aEnregistrementRefList must
        /// already hold the template at index 0, since each record is compared with it.
        /// </summary>
        public void RecupererEnregistrementRefList(TAgregationType aIndicAgregation, TmrEnregistrementList aEnregistrementTraitList, TmrEnregistrementList aEnregistrementRefList)
        {
            int i      = 0;
            int n      = 0;
            int p      = 0;
            TAgregationType e = TAgregationType.aSomme;
            n = 0;
            p = FmrGroupeList.Count - 1;
            for (i = n; i <= p; i++)
            {
                FmrGroupeList[i].RecupererEnregistrementRefList(aIndicAgregation, aEnregistrementTraitList, aEnregistrementRefList);
            }
            e = TAgregationType.aSomme;
            do
            {
                n = 0;
                p = FmrSousTotalCroiseListArray[(byte)e - 1].Count - 1;
                for (i = n; i <= p; i++)
                {
                    // Same mask as in ConvertirPourcent: only the indicator's own aggregation, or
                    // ordinal 7, may count as a reference; the rest are converted.
                    if ((e < TAgregationType.aNbreAgregat ? (128 | (1 << (byte)aIndicAgregation)) & (1 << (byte)e) : 0) != 0
                        && FmrSousTotalCroiseListArray[(byte)e - 1][i].GetIsReference(aEnregistrementRefList[0]))
                    {
                        aEnregistrementRefList.Add(FmrSousTotalCroiseListArray[(byte)e - 1][i]);
                    }
                    else
                    {
                        aEnregistrementTraitList.Add(FmrSousTotalCroiseListArray[(byte)e - 1][i]);
                    }
                }
                e++;
            }
            while (e != TAgregationType.aNbreAgregat);
        }

        /// <summary>
        /// Writes sub-total cells: groups first, then this engine's displayed cross sub-totals,
        /// then, for a row engine, the grand cross totals. With no indicator all visible indicators
        /// are written; otherwise only aIndicateur, shifted by the two offsets.
        /// </summary>
        public override void PlacerValeurSousTotaux(TmrTableauSimple TableauSimple, TmrChampReport aIndicateur, int aIndexIndicateur, int aDecalageHauteur, int aDecalageLargeur)
        {
            TAgregationType e = TAgregationType.aSomme;
            int i = 0;
            int k = 0;
            int j = 0;
            TAlignementIndicateurType O = TAlignementIndicateurType.alLigne;
            for (i = 0; i <= FmrGroupeList.Count - 1; i++)
            {
                FmrGroupeList[i].PlacerValeurSousTotaux(TableauSimple, aIndicateur, aIndexIndicateur, aDecalageHauteur, aDecalageLargeur);
            }
            j = 0;
            O = (FmrReport as TmrReport).AlignementIndicateurTableau;
            e = TAgregationType.aSomme;
            do
            {
                for (i = 0; i <= FmrSousTotalCroiseListArray[(byte)e - 1].Count - 1; i++)
                {
                    if (FmrSousTotalCroiseListArray[(byte)e - 1][i].FIsSousTotalCroiseAfficher)
                    {
                        // j counts hidden indicators met so far, so k - j is the visible index of
                        // indicator k along the alignment axis.
                        if (aIndicateur == null)
                        {
                            j = 0;
                            for (k = 0; k <= FmrChampIndicateurList.Count - 1; k++)
                            {
                                if (!FmrChampIndicateurList[k].IsVisible)
                                {
                                    j += 1;
                                }
                                else
                                {
                                    // Row = header height + PlaceLigne × visible indicators per
                                    // row + offset when aligned in rows; column works the same
                                    // way. Example: indicators hidden, visible, visible, row
                                    // alignment, 2 per row, PlaceLigne 3: the second indicator
                                    // lands at header + 6, the third at header + 7.
                                    TableauSimple.Alimenter(TableauSimple.GetHauteurColonne(true) + FmrSousTotalCroiseListArray[(byte)e - 1][i].PlaceLigne * TableauSimple.CountIndicateurEnLigneVisible + Borland.Vcl.Units.Math.IfThen(O == TAlignementIndicateurType.alLigne, k - j, 0), TableauSimple.GetLargeurLigne(true) + FmrSousTotalCroiseListArray[(byte)e - 1][i].PlaceColonne * TableauSimple.CountIndicateurEnColonneVisible + Borland.Vcl.Units.Math.IfThen(O == TAlignementIndicateurType.alColonne, k - j, 0), FmrSousTotalCroiseListArray[(byte)e - 1][i][FCountDimensionLigne + FCountDimensionColonne + k], TDispositionCelluleType.rnpIndicSsTotalCroise, FmrSousTotalCroiseListArray[(byte)e - 1][i], FmrChampIndicateurList[k], O, true);
                                }
                            }
                        }
                        else
                        {
                            // In single-indicator mode the record's place is used unscaled and the
                            // caller's offsets supply the indicator position.
                            TableauSimple.Alimenter(aDecalageHauteur + TableauSimple.GetHauteurColonne(true) + FmrSousTotalCroiseListArray[(byte)e - 1][i].PlaceLigne, aDecalageLargeur + TableauSimple.GetLargeurLigne(true) + FmrSousTotalCroiseListArray[(byte)e - 1][i].PlaceColonne, FmrSousTotalCroiseListArray[(byte)e - 1][i][FCountDimensionLigne + FCountDimensionColonne + aIndexIndicateur], TDispositionCelluleType.rnpIndicSsTotalCroise, FmrSousTotalCroiseListArray[(byte)e - 1][i], aIndicateur, O, true);
                        }
                    }
                }
                e++;
            }
            while (e != TAgregationType.aNbreAgregat);
            j = 0;
            // The grand cross totals are shared with the column engine, so only the row engine
            // writes them, once.
            if (FType == TMoteurType.mLigne)
            {
                e = TAgregationType.aSomme;
                do
                {
                    if (GetIsTotalCroiseAAfficher(e))
                    {
                        if (aIndicateur == null)
                        {
                            j = 0;
                            for (k = 0; k <= FmrChampIndicateurList.Count - 1; k++)
                            {
                                if (!FmrChampIndicateurList[k].IsVisible)
                                {
                                    j += 1;
                                }
                                else
                                {
                                    TableauSimple.Alimenter(TableauSimple.GetHauteurColonne(true) + FmrTotalCroiseArray[(byte)e - 1].PlaceLigne * TableauSimple.CountIndicateurEnLigneVisible + Borland.Vcl.Units.Math.IfThen(O == TAlignementIndicateurType.alLigne, k - j, 0), TableauSimple.GetLargeurLigne(true) + FmrTotalCroiseArray[(byte)e - 1].PlaceColonne * TableauSimple.CountIndicateurEnColonneVisible + Borland.Vcl.Units.Math.IfThen(O == TAlignementIndicateurType.alColonne, k - j, 0), FmrTotalCroiseArray[(byte)e - 1][FCountDimensionLigne + FCountDimensionColonne + k], TDispositionCelluleType.rnpIndicTotalCroise, FmrTotalCroiseArray[(byte)e - 1], FmrChampIndicateurList[k], O, true);
                                }
                            }
                        }
                        else
                        {
                            TableauSimple.Alimenter(aDecalageHauteur + TableauSimple.GetHauteurColonne(true) + FmrTotalCroiseArray[(byte)e - 1].PlaceLigne, aDecalageLargeur + TableauSimple.GetLargeurLigne(true) + FmrTotalCroiseArray[(byte)e - 1].PlaceColonne, FmrTotalCroiseArray[(byte)e - 1][FCountDimensionLigne + FCountDimensionColonne + aIndexIndicateur], TDispositionCelluleType.rnpIndicTotalCroise, FmrTotalCroiseArray[(byte)e - 1], aIndicateur, O, true);
                        }
                    }
                    e++;
                }
                while (e != TAgregationType.aNbreAgregat);
            }
        }

        /// <summary>
        /// Computes cross sub-totals for every pair of a row dimension and a column dimension, last
        /// ones excluded, and every aggregation the two fields request or, with aIsJusteDefaut,
        /// aDefaut only. A forced field counts as requesting every aggregation.
        /// </summary>
        public void CalculerSousTotauxCroises(bool aIsJusteDefaut, TmrChampReport aForcerLigne, TmrChampReport aForcerColonne)
        {
            TAgregationType e = TAgregationType.aSomme;
            int i = 0;
            int k = 0;
            int g = 0;
            TmrGroupeList GroupeList = new TmrGroupeList();
            // Example: three row and two column dimensions give pairs (0,0) and (1,0); with a
            // single dimension on either axis no pair exists.
            for (i = 0; i <= FCountDimensionLigne - 2; i++)
            {
                for (k = 0; k <= FCountDimensionColonne - 2; k++)
                {
                    e = TAgregationType.aSomme;
                    do
                    {
                        if (!aIsJusteDefaut || e == TAgregationType.aDefaut)
                        {
                            // The dimension field's indexer reports whether that aggregation is
                            // enabled for it.
                            if (mrChampDimensionList[i][e]
                                || object.Equals(mrChampDimensionList[i], aForcerLigne))
                            {
                                if (mrChampDimensionList[FCountDimensionLigne + k][e]
                                    || object.Equals(mrChampDimensionList[FCountDimensionLigne + k], aForcerColonne))
                                {
                                    for (g = 0; g <= FmrGroupeList.Count - 1; g++)
                                    {
                                        FmrGroupeList[g].CalculerSousTotauxCroises(mrChampDimensionList[i], mrChampDimensionList[FCountDimensionLigne + k], e, GroupeList, null, null);
                                    }
                                }
                            }
                        }
                        e++;
                    }
                    while (e != TAgregationType.aNbreAgregat);
                }
            }
            // The scratch group list shared by all group calls is released once at the end.
            GroupeList.Liberer();
        }

        /// <summary>
        /// Numbers the places along this axis: head totals of the other axis, then every group in
        /// order, then foot totals. Each total place goes to the sibling engine, which records it
        /// and stamps the shared cross total; FPlace…Min and FPlace…Max bound the group places.
        /// </summary>
        public void DonnerPlaceEnregistrement(TmrIndexList aIndexTotalLigneList, TmrIndexList aIndexTotalColonneList)
        {
            int n               = 0;
            TAgregationType e   = TAgregationType.aSomme;
            int i               = 0;
            int p               = 0;
            if (!GetIsVide())
            {
                n = 0;
                switch (FType)
                {
                    case TMoteurType.mLigne:
                        // The row engine reserves rows for the column engine's totals, read from
                        // PositionTotalColonne and TotalColonneArray; the column engine does the
                        // mirror work.
                        if ((FmrReport as TmrReport).PositionTotalColonne == TPositionTotalType.ptTete)
                        {
                            e = TAgregationType.aSomme;
                            do
                            {
                                if ((FmrReport as TmrReport).get_TotalColonneArray(e))
                                {
                                    GetmrMoteurFrere().DonnerPlaceTotalMoteurFrere(n, e, aIndexTotalLigneList, aIndexTotalColonneList);
                                    n += 1;
                                }
                                e++;
                            }
                            while (e != TAgregationType.aNbreAgregat);
                        }
                        break;
                    case TMoteurType.mColonne:
                        if ((FmrReport as TmrReport).PositionTotalLigne == TPositionTotalType.ptTete)
                        {
                            e = TAgregationType.aSomme;
                            do
                            {
                                if ((FmrReport as TmrReport).get_TotalLigneArray(e))
                                {
                                    GetmrMoteurFrere().DonnerPlaceTotalMoteurFrere(n, e, aIndexTotalLigneList, aIndexTotalColonneList);
                                    n += 1;
                                }
                                e++;
                            }
                            while (e != TAgregationType.aNbreAgregat);
                        }
                        break;
                }
                // Example: two enabled aggregations at the head take places 0 and 1, so groups
                // start at 2.
                switch (FType)
                {
                    case TMoteurType.mLigne:
                        FPlaceLigneMin = n;
                        break;
                    case TMoteurType.mColonne:
                        FPlaceColonneMin = n;
                        break;
                }
                p = FmrGroupeList.Count - 1;
                for (i = 0; i <= p; i++)
                {
                    // Each group numbers its own records from n and returns the next free place,
                    // so calls must run in list order.
                    n = FmrGroupeList[i].DonnerPlaceEnregistrement(n, aIndexTotalLigneList, aIndexTotalColonneList);
                }
                switch (FType)
                {
                    case TMoteurType.mLigne:
                        // n is now the first place after the groups, which is also where foot
                        // totals begin.
                        FPlaceLigneMax = n;
                        break;
                    case TMoteurType.mColonne:
                        FPlaceColonneMax = n;
                        break;
                }
                switch (FType)
                {
                    case TMoteurType.mLigne:
                        if ((FmrReport as TmrReport).PositionTotalColonne == TPositionTotalType.ptPied)
                        {
                            e = TAgregationType.aSomme;
                            do
                            {
                                if ((FmrReport as TmrReport).get_TotalColonneArray(e))
                                {
                                    GetmrMoteurFrere().DonnerPlaceTotalMoteurFrere(n, e, aIndexTotalLigneList, aIndexTotalColonneList);
                                    n += 1;
                                }
                                e++;
                            }
                            while (e != TAgregationType.aNbreAgregat);
                        }
                        break;
                    case TMoteurType.mColonne:
                        if ((FmrReport as TmrReport).PositionTotalLigne == TPositionTotalType.ptPied)
                        {
                            e = TAgregationType.aSomme;
                            do
                            {
                                if ((FmrReport as TmrReport).get_TotalLigneArray(e))
                                {
                                    GetmrMoteurFrere().DonnerPlaceTotalMoteurFrere(n, e, aIndexTotalLigneList, aIndexTotalColonneList);
                                    n += 1;
                                }
                                e++;
                            }
                            while (e != TAgregationType.aNbreAgregat);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes dimension labels along this axis in display order: sparkline label at the head,
        /// totals at the head, each group, totals at the foot, sparkline label at the foot. The
        /// cursor is threaded through SparklineLayoutState so each step starts where the previous
        /// one ended.
        /// </summary>
        public void PlacerValeurDimension(TmrTableauSimple aTableau, int aNbreIndicateur, int aPlaceCurseurInitiale, int aDecalageLibelleColonne, int aDecalageIndicateurAmont, bool aIsAjouterSparklineEnTete, bool aIsAjouterSparklineEnPied)
        {
            int n = 0;
            int p = 0;
            int i = 0;
            SparklineLayoutState Etat = new SparklineLayoutState();
            Etat.aIsAjouterSparklineEnPied = aIsAjouterSparklineEnPied;
            Etat.aIsAjouterSparklineEnTete = aIsAjouterSparklineEnTete;
            Etat.aDecalageLibelleColonne = aDecalageLibelleColonne;
            Etat.aTableau = aTableau;
            if (!GetIsVide())
            {
                Etat.PlaceCurseur = aPlaceCurseurInitiale;
                // At the head the sparkline label goes one place before the initial cursor, so the
                // cursor comes back unchanged.
                PlacerLibelleSparkline(this, ref Etat, TPositionTotalType.ptTete);
                if (FType == TMoteurType.mLigne && (FmrReport as TmrReport).PositionTotalColonne == TPositionTotalType.ptTete
                    || FType == TMoteurType.mColonne && (FmrReport as TmrReport).PositionTotalLigne == TPositionTotalType.ptTete)
                {
                    Etat.PlaceCurseur = PlacerValeurDimensionTotal(aTableau, aNbreIndicateur, Etat.PlaceCurseur, aDecalageLibelleColonne, aDecalageIndicateurAmont);
                }
                n = 0;
                p = FmrGroupeList.Count - 1;
                for (i = n; i <= p; i++)
                {
                    Etat.PlaceCurseur = FmrGroupeList[i].PlacerValeurDimension(aTableau, aNbreIndicateur, Etat.PlaceCurseur, aDecalageLibelleColonne, aDecalageIndicateurAmont);
                }
                if (FType == TMoteurType.mLigne && (FmrReport as TmrReport).PositionTotalColonne == TPositionTotalType.ptPied
                    || FType == TMoteurType.mColonne && (FmrReport as TmrReport).PositionTotalLigne == TPositionTotalType.ptPied)
                {
                    Etat.PlaceCurseur = PlacerValeurDimensionTotal(aTableau, aNbreIndicateur, Etat.PlaceCurseur, aDecalageLibelleColonne, aDecalageIndicateurAmont);
                }
                PlacerLibelleSparkline(this, ref Etat, TPositionTotalType.ptPied);
            }
        }

        /// <summary>
        /// Writes total labels for every enabled aggregation, one place per indicator, and returns
        /// the place after the last. Row totals follow TotalColonneArray and column totals
        /// TotalLigneArray, as in DonnerPlaceEnregistrement.
        /// </summary>
        public int PlacerValeurDimensionTotal(TmrTableauSimple aTableau, int aNbreIndicateur, int aPlaceCurseur, int aDecalageLibelleColonne, int aDecalageIndicateurAmont)
        {
            int Result    = 0;
            TAgregationType Agreg = TAgregationType.aSomme;
            int j         = 0;
            int k         = 0;
            Result = aPlaceCurseur;
            switch (FType)
            {
                case TMoteurType.mLigne:
                    Agreg = TAgregationType.aSomme;
                    do
                    {
                        if ((FmrReport as TmrReport).get_TotalColonneArray(Agreg))
                        {
                            for (j = 0; j <= aNbreIndicateur - 1; j++)
                            {
                                // Writes the label into dimension cells up to and including the
                                // first visible one. Example: hidden, visible, visible gives
                                // labels in cells 0 and 1.
                                for (k = 0; k <= FCountDimensionLigne - 1; k++)
                                {
                                    aTableau.Alimenter(Result, k + aDecalageIndicateurAmont, (FmrReport as TmrReport).NomTotalI18N(Agreg), TDispositionCelluleType.rnpLigneTotal, null, null, (FmrReport as TmrReport).AlignementIndicateurTableau, true);
                                    if (FmrChampDimensionList[k].IsVisible)
                                    {
                                        break;
                                    }
                                }
                                // Each indicator takes one place per aggregation, so two
                                // aggregations and three indicators advance the cursor by six.
                                Result += 1;
                            }
                        }
                        Agreg++;
                    }
                    while (Agreg != TAgregationType.aNbreAgregat);
                    break;
                case TMoteurType.mColonne:
                    Agreg = TAgregationType.aSomme;
                    do
                    {
                        if ((FmrReport as TmrReport).get_TotalLigneArray(Agreg))
                        {
                            for (j = 0; j <= aNbreIndicateur - 1; j++)
                            {
                                // Column labels are written in the rows after
                                // aDecalageLibelleColonne, at the current column.
                                for (k = 0; k <= FCountDimensionColonne - 1; k++)
                                {
                                    aTableau.Alimenter(aDecalageLibelleColonne + k + aDecalageIndicateurAmont, Result, (FmrReport as TmrReport).NomTotalI18N(Agreg), TDispositionCelluleType.rnpColonneTotal, null, null, (FmrReport as TmrReport).AlignementIndicateurTableau, true);
                                    if (FmrChampDimensionList[k + FCountDimensionLigne].IsVisible)
                                    {
                                        break;
                                    }
                                }
                                Result += 1;
                            }
                        }
                        Agreg++;
                    }
                    while (Agreg != TAgregationType.aNbreAgregat);
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Creates the shared grand cross total of aAgreg if needed and computes it; an existing
        /// one is recomputed only when forced.
        /// </summary>
        public void CalculerTotalCroise(TAgregationType aAgreg, TmrChampReport aChpIndic, bool aIsForcerCalcul, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
        {
            int i = 0;
            int p = 0;
            int k = 0;
            if (aIsForcerCalcul || FmrTotalCroiseArray[(byte)aAgreg - 1] == null)
            {
                if (FmrTotalCroiseArray[(byte)aAgreg - 1] == null)
                {
                    // The new record joins the report's sub-total list and is stored in both
                    // engines, so both see the same object.
                    FmrTotalCroiseArray[(byte)aAgreg - 1] = new TmrEnregistrement(GetCountChamp(), (FmrReport as TmrReport).mrEnregistrementSousTotauxList, FmrReport, true);
                    GetmrMoteurFrere().FmrTotalCroiseArray[(byte)aAgreg - 1] = FmrTotalCroiseArray[(byte)aAgreg - 1];
                    (FmrReport as TmrReport).mrEnregistrementSousTotauxList.Add(FmrTotalCroiseArray[(byte)aAgreg - 1]);
                    i = 0;
                    p = FmrChampDimensionList.Count - 1;
                    // cAll in every dimension column marks the record as totalled over both axes.
                    for (k = i; k <= p; k++)
                    {
                        FmrTotalCroiseArray[(byte)aAgreg - 1].AffecterValeur(k, mrConstante.Units.mrConstante.cAll);
                    }
                    i = 0;
                    p = FmrChampRuptureList.Count - 1;
                    for (k = i; k <= p; k++)
                    {
                        // Break fields keep their current value so the total stays within the
                        // current break.
                        FmrTotalCroiseArray[(byte)aAgreg - 1].AffecterValeur(FmrChampRuptureList[k].PlaceDansRequete, FmrChampRuptureList[k].GetValeurTexte(null));
                    }
                }
                // The display flag from GetIsTotalCroiseAAfficher is passed along, and
                // aIsForcerCalcul fills three of the forcing arguments.
                Calculer(FmrTotalCroiseArray[(byte)aAgreg - 1], FmrChampIndicateurList, FmrGroupeList, FmrEnregistrementList, false, aChpIndic, aAgreg, GetIsTotalCroiseAAfficher(aAgreg), true, aIsForcerCalcul, aIsForcerCalcul, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
            }
        }

        /// <summary>
        /// With a dimension field, every group adds its first-record indexes; without one, only the
        /// first group does, when there is one.
        /// </summary>
        protected internal override void AddPremierEnregistrementList(TmrIndexList aIndexList, TmrChampReport aChpDimension, int aCountIndicateur, int aIndexIndic, int aDecalage)
        {
            int i        = 0;
            int p        = 0;
            int k        = 0;
            if (aChpDimension != null)
            {
                i = 0;
                p = FmrGroupeList.Count - 1;
                for (k = i; k <= p; k++)
                {
                    FmrGroupeList[k].AddPremierEnregistrementList(aIndexList, aChpDimension, aCountIndicateur, aIndexIndic, aDecalage);
                }
            }
            else if (FmrGroupeList.Count > 0)
            {
                FmrGroupeList[0].AddPremierEnregistrementList(aIndexList, aChpDimension, aCountIndicateur, aIndexIndic, aDecalage);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public int CountDimensionLigne
        {
            get
            {
                return FCountDimensionLigne;
            }
            set
            {
                FCountDimensionLigne = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public int CountDimensionColonne
        {
            get
            {
                return FCountDimensionColonne;
            }
            set
            {
                FCountDimensionColonne = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public TmrEnregistrementList mrEnregistrementList
        {
            get
            {
                return FmrEnregistrementList;
            }
            set
            {
                FmrEnregistrementList = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public TmrChampReportList mrChampIndicateurList
        {
            get
            {
                return FmrChampIndicateurList;
            }
            set
            {
                FmrChampIndicateurList = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public TmrChampReportList mrChampRuptureList
        {
            get
            {
                return FmrChampRuptureList;
            }
            set
            {
                FmrChampRuptureList = value;
            }
        }
        /// <summary>
        /// Computed on each read from the axis's dimension count; there is no setter.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsVide
        {
            get
            {
                return GetIsVide();
            }
        }
        [System.ComponentModel.Browsable(true)]
        public TmrGroupeList mrGroupeList
        {
            get
            {
                return FmrGroupeList;
            }
            set
            {
                FmrGroupeList = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public TmrChampReportList mrChampDimensionList
        {
            get
            {
                return FmrChampDimensionList;
            }
            set
            {
                FmrChampDimensionList = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public int CountDimensionLigneVisible
        {
            get
            {
                return FCountDimensionLigneVisible;
            }
            set
            {
                FCountDimensionLigneVisible = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public int CountDimensionColonneVisible
        {
            get
            {
                return FCountDimensionColonneVisible;
            }
            set
            {
                FCountDimensionColonneVisible = value;
            }
        }
        /// <summary>
        /// Runs the static constructor of the mrMoteurDimension unit class before this type is
        /// used, so the unit's static state, such as what the comparers use, exists first.
        /// </summary>
        static TmrMoteurDimension()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrMoteurDimension.Units.mrMoteurDimension).TypeHandle);
        }
        /// <summary>
        /// Writes the sparkline label across the dimension cells when the requested position is
        /// enabled and matches the report's sparkline position for this axis. At the head the
        /// cursor goes back one place before writing, and after writing it always moves forward
        /// one.
        /// </summary>
        static private void PlacerLibelleSparkline(TmrMoteurDimension Self, ref SparklineLayoutState aEtat, TPositionTotalType aPosition)
        {
            if (aPosition == TPositionTotalType.ptTete && aEtat.aIsAjouterSparklineEnTete || aPosition == TPositionTotalType.ptPied && aEtat.aIsAjouterSparklineEnPied)
            {
                int i = 0;
                switch (Self.FType)
                {
                    case TMoteurType.mLigne:
                        if ((Self.FmrReport as TmrReport).SparklinePositionColonne != aPosition)
                        {
                            break;
                        }
                        // Example: cursor 5 at the head writes at 4 and ends at 5; at the foot it
                        // writes at 5 and ends at 6.
                        if (aPosition == TPositionTotalType.ptTete)
                        {
                            aEtat.PlaceCurseur = aEtat.PlaceCurseur - 1;
                        }
                        for (i = 0; i <= Self.FCountDimensionLigne - 1; i++)
                        {
                            aEtat.aTableau.Alimenter(aEtat.PlaceCurseur, i, mrResourceString.Units.mrResourceString.rs_Sparklines, TDispositionCelluleType.rnpLigneTotal, null, null, (Self.FmrReport as TmrReport).AlignementIndicateurTableau, true);
                        }
                        aEtat.PlaceCurseur = aEtat.PlaceCurseur + 1;
                        break;
                    case TMoteurType.mColonne:
                        if ((Self.FmrReport as TmrReport).SparklinePositionLigne != aPosition)
                        {
                            break;
                        }
                        if (aPosition == TPositionTotalType.ptTete)
                        {
                            aEtat.PlaceCurseur = aEtat.PlaceCurseur - 1;
                        }
                        for (i = 0; i <= Self.FCountDimensionColonne - 1; i++)
                        {
                            aEtat.aTableau.Alimenter(aEtat.aDecalageLibelleColonne + i, aEtat.PlaceCurseur, mrResourceString.Units.mrResourceString.rs_Sparklines, TDispositionCelluleType.rnpColonneTotal, null, null, (Self.FmrReport as TmrReport).AlignementIndicateurTableau, true);
                        }
                        aEtat.PlaceCurseur = aEtat.PlaceCurseur + 1;
                        break;
                }
            }
        }
        /// <summary>
        /// Class reference for TmrMoteurDimension: a singleton whose CreateInstance builds an
        /// engine, linked to the TmrGroupe class reference as its parent.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MoteurDimensionFactory
            : TmrGroupe.TmrGroupeClass
        {
            static public new MoteurDimensionFactory Instance;
            public MoteurDimensionFactory()
            {
                FInstanceTypeHandle = typeof(TmrMoteurDimension).TypeHandle;
                FClassParent = TmrGroupe.TmrGroupeClass.Instance;
            }
            /// <summary>
            /// Creates the singleton, then makes sure TmrMoteurDimension's static constructor has
            /// run.
            /// </summary>
            static MoteurDimensionFactory()
            {
                Instance = new MoteurDimensionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrMoteurDimension).TypeHandle);
            }
            public override object CreateInstance(mrOwnerFiltre.TmrOwnerFiltre aOwner, TMoteurType aType, TmrChampReportList aChpSelectList)
            {
                return new TmrMoteurDimension(aOwner, aType, aChpSelectList);
            }
        }
    }
}
