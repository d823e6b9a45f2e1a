/*
 * Merges two lists of report records, A and B, into one record list whose columns are A's fields
 * followed by B's. ClassFusionner sorts each side and cuts it into groups of records that compare
 * equal. It then walks both group lists together like a sorted merge, passing matched pairs or
 * unmatched single groups to ClassTraiterGroupe, which builds the combined records. Records are
 * then kept or dropped by ClassFiltrerEnregistrement according to the report's virtual links.
 * ClassAjouterValeurCorrespondanteLienVirtuel fills empty linked columns from their partners,
 * reading the Tag_Index values that ClassFusionner stores on each virtual link beforehand.
 */
namespace mrFusionMultiReport {
    
    [Borland.Delphi.TUnitNameAttribute("mrFusionMultiReport")]
    public partial class TmrFusionMultiReport {
        
        /// <summary>
        /// Returns true when the record should be dropped. The scan stops at the first virtual link
        /// whose two fields are both in aChpSelectList and whose values break that link's join
        /// rule. The rules are: simple join drops when the values differ; left join drops when they
        /// differ and the second is non-empty; right join drops when they differ and the first is
        /// non-empty; full join never drops. Example, left join: first 'X' with second '' is kept,
        /// while first 'X' with second 'Y' is dropped.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4)]
        internal static bool ClassFiltrerEnregistrement(FusionMultiReportRef Self, mrMoteurDimension.TmrEnregistrement aEnregistrement, mrChampReport.TmrChampReportList aChpSelectList, mrJointure.TmrLienVirtuelList aLienVirtuelList) {
            int i = 0;
            int IndexChp1 = 0;
            int IndexChp2 = 0;
            bool TrouveFiltrage = false;
            i = 0;
            int Loopie1 = 0;
            int Loopie1_Cond = (aLienVirtuelList.Count - 1);
            if (Loopie1_Cond >= Loopie1) {
                Loopie1_Cond++;
                do {
                    IndexChp1 = aChpSelectList.IndexOf(aLienVirtuelList[i].mrChamp1);
                    IndexChp2 = aChpSelectList.IndexOf(aLienVirtuelList[i].mrChamp2);
                    // Links with a field outside the select list are skipped. TrouveFiltrage then
                    // still holds false from the previous link, since a true value would already
                    // have ended the loop.
                    if (((IndexChp1 != -1) 
                                && (IndexChp2 != -1))) {
                        TrouveFiltrage = false;
                        if ((aLienVirtuelList[i].TypeJointure == mrConstante.TJointureType.tjSimple)) {
                            TrouveFiltrage = Borland.Delphi.Units.System.Cmp(aEnregistrement[IndexChp1], aEnregistrement[IndexChp2]) != 0;
                        }
                        else if ((aLienVirtuelList[i].TypeJointure == mrConstante.TJointureType.tjGauche)) {
                            TrouveFiltrage = ((Borland.Delphi.Units.System.Cmp(aEnregistrement[IndexChp1], aEnregistrement[IndexChp2]) != 0) 
                                        && (Borland.Delphi.Units.System.Cmp(aEnregistrement[IndexChp2], "") != 0));
                        }
                        else if ((aLienVirtuelList[i].TypeJointure == mrConstante.TJointureType.tjDroite)) {
                            TrouveFiltrage = ((Borland.Delphi.Units.System.Cmp(aEnregistrement[IndexChp1], aEnregistrement[IndexChp2]) != 0) 
                                        && (Borland.Delphi.Units.System.Cmp(aEnregistrement[IndexChp1], "") != 0));
                        }
                        else if ((aLienVirtuelList[i].TypeJointure == mrConstante.TJointureType.tjTotale)) {
                            TrouveFiltrage = false;
                        }
                    }
                    // One failing link is enough to drop the record, so the remaining links are
                    // not checked.
                    if ((TrouveFiltrage == true)) {
                        break;
                    }
                    i = (i 
                                + 1);
                } while (!(i == Loopie1_Cond));
            }
            return TrouveFiltrage;
        }
        
        /// <summary>
        /// Expects aEnregistrementList to be already sorted by
        /// CompareEnregistrementFusionMultiReportHomogene. Each run of adjacent records that
        /// compare equal becomes one TmrGroupe, in list order. Example: keys A, A, B give two
        /// groups, holding two records and one record. An empty input returns an empty group list.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4)]
        internal static mrMoteurDimension.TmrGroupeList ClassRegrouperEnregistrementList(FusionMultiReportRef Self, mrReport.TmrReport aReport, mrMoteurDimension.TmrEnregistrementList aEnregistrementList, mrChampReport.TmrChampReportList aChpList) {
            int i = 0;
            mrMoteurDimension.TmrGroupe FLastGroupe = default(mrMoteurDimension.TmrGroupe);
            int Loopie1_Cond = 0;
            mrMoteurDimension.TmrGroupeList Result = new mrMoteurDimension.TmrGroupeList();
            if ((aEnregistrementList.Count > 0)) {
                // The first record always opens the first group, so the loop starts at index 1 and
                // compares each record with the one before it.
                FLastGroupe = new mrMoteurDimension.TmrGroupe(aReport, null, 0, "", null, aChpList);
                Result.Add(FLastGroupe);
                FLastGroupe.mrEnregistrementList.Add(aEnregistrementList[0]);
                i = 1;
                int Loopie1 = 1;
                Loopie1_Cond = (aEnregistrementList.Count - 1);
                if (Loopie1_Cond >= Loopie1) {
                    Loopie1_Cond++;
                    do {
                        // A new group starts only where neighbours differ. Equal records that are
                        // not adjacent would land in separate groups, which is why the list must
                        // be sorted first.
                        if ((mrFusionMultiReport.Units.mrFusionMultiReport.CompareEnregistrementFusionMultiReportHomogene(aEnregistrementList[(i - 1)], aEnregistrementList[i]) != 0)) {
                            FLastGroupe = new mrMoteurDimension.TmrGroupe(aReport, null, 0, "", null, aChpList);
                            Result.Add(FLastGroupe);
                        }
                        FLastGroupe.mrEnregistrementList.Add(aEnregistrementList[i]);
                        i = (i 
                                    + 1);
                    } while (!(i == Loopie1_Cond));
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Appends combined records to tempo, each sized for aChpList.Count + bChpList.Count
        /// columns; aListe is only passed to the record constructor. Which columns are filled
        /// depends on the case: A only, B only, A and B in separate records, or, in detail-merge
        /// mode, one record per A-B pair.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4)]
        internal static void ClassTraiterGroupe(FusionMultiReportRef Self, mrReport.TmrReport aReport, mrMoteurDimension.TmrEnregistrementList aListe, mrMoteurDimension.TmrEnregistrementList tempo, mrMoteurDimension.TmrGroupe aGroupe, mrMoteurDimension.TmrGroupe bGroupe, mrChampReport.TmrChampReportList aChpList, mrChampReport.TmrChampReportList bChpList) {
            int i = 0;
            mrMoteurDimension.TmrEnregistrement FEnregistrement = default(mrMoteurDimension.TmrEnregistrement);
            int j = 0;
            int k = 0;
            int l = 0;
            int Loopie1_Cond = 0;
            int Loopie2_Cond = 0;
            mrMoteurDimension.TmrEnregistrementList EnregListEtudeA = default(mrMoteurDimension.TmrEnregistrementList);
            mrMoteurDimension.TmrEnregistrementList EnregListEtudeB = default(mrMoteurDimension.TmrEnregistrementList);
            // Unmatched A group: one record per A record, with A values in columns 0 to
            // aChpList.Count-1. B columns are left as created.
            if ((bGroupe == null)) {
                j = 0;
                int Loopie1 = 0;
                Loopie1_Cond = (aGroupe.mrEnregistrementList.Count - 1);
                if (Loopie1_Cond >= Loopie1) {
                    Loopie1_Cond++;
                    do {
                        FEnregistrement = new mrMoteurDimension.TmrEnregistrement((aChpList.Count + bChpList.Count), aListe, aReport, true);
                        tempo.Add(FEnregistrement);
                        i = 0;
                        int Loopie2 = 0;
                        Loopie2_Cond = (aChpList.Count - 1);
                        if (Loopie2_Cond >= Loopie2) {
                            Loopie2_Cond++;
                            do {
                                FEnregistrement.AffecterValeur(i, aGroupe.mrEnregistrementList[j], -1);
                                i = (i + 1);
                            } while (!(i == Loopie2_Cond));
                        }
                        j = (j + 1);
                    } while (!(j == Loopie1_Cond));
                }
            }
            else if ((aGroupe == null)) {
                k = 0;
                int Loopie1 = 0;
                Loopie1_Cond = (bGroupe.mrEnregistrementList.Count - 1);
                if (Loopie1_Cond >= Loopie1) {
                    Loopie1_Cond++;
                    do {
                        FEnregistrement = new mrMoteurDimension.TmrEnregistrement((aChpList.Count + bChpList.Count), aListe, aReport, true);
                        tempo.Add(FEnregistrement);
                        i = 0;
                        int Loopie2 = 0;
                        Loopie2_Cond = (bChpList.Count - 1);
                        if (Loopie2_Cond >= Loopie2) {
                            Loopie2_Cond++;
                            do {
                                FEnregistrement.AffecterValeur((i + aChpList.Count), bGroupe.mrEnregistrementList[k], i);
                                i = (i + 1);
                            } while (!(i == Loopie2_Cond));
                        }
                        k = (k + 1);
                    } while (!(k == Loopie1_Cond));
                }
            }
            else if ((!(aReport.IsMultiReportFusionnerDetail))) {
                j = 0;
                int Loopie1 = 0;
                Loopie1_Cond = (aGroupe.mrEnregistrementList.Count - 1);
                if (Loopie1_Cond >= Loopie1) {
                    Loopie1_Cond++;
                    do {
                        FEnregistrement = new mrMoteurDimension.TmrEnregistrement((aChpList.Count + bChpList.Count), aListe, aReport, true);
                        tempo.Add(FEnregistrement);
                        i = 0;
                        int Loopie2 = 0;
                        Loopie2_Cond = (aChpList.Count - 1);
                        if (Loopie2_Cond >= Loopie2) {
                            Loopie2_Cond++;
                            do {
                                FEnregistrement.AffecterValeur(i, aGroupe.mrEnregistrementList[j], -1);
                                i = (i + 1);
                            } while (!(i == Loopie2_Cond));
                        }
                        ClassAjouterValeurCorrespondanteLienVirtuel(Self, FEnregistrement, aReport.mrLienVirtuelList);
                        j = (j + 1);
                    } while (!(j == Loopie1_Cond));
                }
                k = 0;
                Loopie1_Cond = (bGroupe.mrEnregistrementList.Count - 1);
                // Loopie1 is still 0 here, so the same empty-group guard applies to the B pass.
                if (Loopie1_Cond >= Loopie1) {
                    Loopie1_Cond++;
                    do {
                        FEnregistrement = new mrMoteurDimension.TmrEnregistrement((aChpList.Count + bChpList.Count), aListe, aReport, true);
                        tempo.Add(FEnregistrement);
                        i = 0;
                        int Loopie2 = 0;
                        Loopie2_Cond = (bChpList.Count - 1);
                        if (Loopie2_Cond >= Loopie2) {
                            Loopie2_Cond++;
                            do {
                                FEnregistrement.AffecterValeur((i + aChpList.Count), bGroupe.mrEnregistrementList[k], i);
                                i = (i + 1);
                            } while (!(i == Loopie2_Cond));
                        }
                        ClassAjouterValeurCorrespondanteLienVirtuel(Self, FEnregistrement, aReport.mrLienVirtuelList);
                        k = (k + 1);
                    } while (!(k == Loopie1_Cond));
                }
            }
            else {
                EnregListEtudeA = new mrMoteurDimension.TmrEnregistrementList(tempo.mrChampSelectList);
                EnregListEtudeB = new mrMoteurDimension.TmrEnregistrementList(tempo.mrChampSelectList);
                j = 0;
                int Loopie1 = 0;
                Loopie1_Cond = (aGroupe.mrEnregistrementList.Count - 1);
                if (Loopie1_Cond >= Loopie1) {
                    Loopie1_Cond++;
                    do {
                        k = 0;
                        int Loopie2 = 0;
                        Loopie2_Cond = (bGroupe.mrEnregistrementList.Count - 1);
                        if (Loopie2_Cond >= Loopie2) {
                            Loopie2_Cond++;
                            do {
                                FEnregistrement = new mrMoteurDimension.TmrEnregistrement((aChpList.Count + bChpList.Count), aListe, aReport, true);
                                tempo.Add(FEnregistrement);
                                // Registration happens before filling. For each j, k = 0 comes
                                // first, and the whole j = 0 row comes first, so
                                // EnregListEtudeA[j] and EnregListEtudeB[k] already exist when
                                // they are read below.
                                if ((k == 0)) {
                                    EnregListEtudeA.Add(FEnregistrement);
                                }
                                if ((j == 0)) {
                                    EnregListEtudeB.Add(FEnregistrement);
                                }
                                l = 0;
                                int Loopie3 = 0;
                                int Loopie3_Cond = (aChpList.Count - 1);
                                if (Loopie3_Cond >= Loopie3) {
                                    Loopie3_Cond++;
                                    do {
                                        FEnregistrement.AffecterValeur(l, aGroupe.mrEnregistrementList[j], -1);
                                        // A columns repeat for every B partner after the first, so
                                        // they are duplicates when k != 0. Example with 2 A and 3
                                        // B records: record (1, 2) has its A columns marked as
                                        // duplicates of record (1, 0) and its B columns as
                                        // duplicates of record (0, 2).
                                        FEnregistrement.set_IsDupliqued(l, (k != 0));
                                        if (FEnregistrement.get_IsDupliqued(l)) {
                                            FEnregistrement.set_mrEnregistrementOriginal(l, EnregListEtudeA[j]);
                                        }
                                        if (FEnregistrement.get_IsDupliqued(l)) {
                                            // The field itself is flagged as soon as any record
                                            // holds a duplicated value in it.
                                            aChpList[l].HasDuplicata = true;
                                        }
                                        l = (l + 1);
                                    } while (!(l == Loopie3_Cond));
                                }
                                l = 0;
                                Loopie3_Cond = (bChpList.Count - 1);
                                if (Loopie3_Cond >= Loopie3) {
                                    Loopie3_Cond++;
                                    do {
                                        FEnregistrement.AffecterValeur((l + aChpList.Count), bGroupe.mrEnregistrementList[k], l);
                                        // B columns repeat for every A partner after the first, so
                                        // they are duplicates when j != 0.
                                        FEnregistrement.set_IsDupliqued((l + aChpList.Count), (j != 0));
                                        if (FEnregistrement.get_IsDupliqued((l + aChpList.Count))) {
                                            FEnregistrement.set_mrEnregistrementOriginal((l + aChpList.Count), EnregListEtudeB[k]);
                                        }
                                        if (FEnregistrement.get_IsDupliqued((l + aChpList.Count))) {
                                            bChpList[l].HasDuplicata = true;
                                        }
                                        l = (l + 1);
                                    } while (!(l == Loopie3_Cond));
                                }
                                k = (k + 1);
                            } while (!(k == Loopie2_Cond));
                        }
                        j = (j + 1);
                    } while (!(j == Loopie1_Cond));
                }
                // The two tracking lists are needed only while this call builds the cross product.
                EnregListEtudeA.Free();
                EnregListEtudeB.Free();
            }
        }
        
        /// <summary>
        /// Fills empty columns across virtual links within one record. For each link whose
        /// Tag_Index1 and Tag_Index2 are both set, an empty side takes the value of the non-empty
        /// side. Passes repeat until one makes no copy, so values travel along chains of links.
        /// Example: links X-Y and Y-Z with only Z filled. The first pass copies Z to Y, the second
        /// copies Y to X, and the third changes nothing and ends the loop.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4)]
        internal static void ClassAjouterValeurCorrespondanteLienVirtuel(FusionMultiReportRef Self, mrMoteurDimension.TmrEnregistrement aEnregistrement, mrJointure.TmrLienVirtuelList aLienVirtuelList) {
            int i = 0;
            bool FaireBoucle = false;
            int Loopie1_Cond = 0;
            do {
                FaireBoucle = false;
                i = 0;
                int Loopie1 = 0;
                Loopie1_Cond = (aLienVirtuelList.Count - 1);
                if (Loopie1_Cond >= Loopie1) {
                    Loopie1_Cond++;
                    do {
                        if (((aLienVirtuelList[i].Tag_Index1 != -1) 
                                    && (aLienVirtuelList[i].Tag_Index2 != -1))) {
                            // When both sides are empty, or both are filled, nothing is copied for
                            // that link.
                            if (((Borland.Delphi.Units.System.Cmp(aEnregistrement[aLienVirtuelList[i].Tag_Index1], "") == 0) 
                                        && (Borland.Delphi.Units.System.Cmp(aEnregistrement[aLienVirtuelList[i].Tag_Index2], "") != 0))) {
                                FaireBoucle = true;
                                aEnregistrement.AffecterValeur(aLienVirtuelList[i].Tag_Index1, aEnregistrement, aLienVirtuelList[i].Tag_Index2);
                            }
                            if (((Borland.Delphi.Units.System.Cmp(aEnregistrement[aLienVirtuelList[i].Tag_Index1], "") != 0) 
                                        && (Borland.Delphi.Units.System.Cmp(aEnregistrement[aLienVirtuelList[i].Tag_Index2], "") == 0))) {
                                FaireBoucle = true;
                                aEnregistrement.AffecterValeur(aLienVirtuelList[i].Tag_Index2, aEnregistrement, aLienVirtuelList[i].Tag_Index1);
                            }
                        }
                        i = (i + 1);
                    } while (!(i == Loopie1_Cond));
                }
            } while (FaireBoucle);
        }
        
        /// <summary>
        /// Entry point. Returns a new list whose columns are A's fields followed by B's. aList and
        /// bList are sorted in place, and aReport's virtual links get their Tag_Index values
        /// rewritten for the combined columns. After the call, mrMultiReport_ChpList1 and 2 are
        /// left as aChpList and bChpList.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4)]
        public static mrMoteurDimension.TmrEnregistrementList ClassFusionner(FusionMultiReportRef Self, mrMoteurDimension.TmrEnregistrementList aList, mrMoteurDimension.TmrEnregistrementList bList, mrChampReport.TmrChampReportList aChpList, mrChampReport.TmrChampReportList bChpList, mrReport.TmrReport aReport) {
            int i = 0;
            int ii = 0;
            int j = 0;
            int Comparaison = 0;
            mrMoteurDimension.TmrEnregistrementList EnregEtudeA = default(mrMoteurDimension.TmrEnregistrementList);
            mrMoteurDimension.TmrEnregistrementList Result = default(mrMoteurDimension.TmrEnregistrementList);
            i = 0;
            ii = 0;
            int Loopie1 = 0;
            int Loopie1_Cond = 0;
            mrChampReport.TmrChampReportList ListeChp = new mrChampReport.TmrChampReportList();
            int Loopie2 = 0;
            int Loopie2_Cond = 0;
            mrMoteurDimension.TmrEnregistrementList EnregListA_reel = default(mrMoteurDimension.TmrEnregistrementList);
            mrMoteurDimension.TmrGroupeList ListeGroupeA = default(mrMoteurDimension.TmrGroupeList);
            mrMoteurDimension.TmrGroupeList ListeGroupeB = default(mrMoteurDimension.TmrGroupeList);
            // ListeChp is the combined column order for both working lists: A fields at 0 to
            // aChpList.Count-1, with B fields after them.
            Loopie2_Cond = (aChpList.Count - 1);
            if (Loopie2_Cond >= Loopie2) {
                Loopie2_Cond++;
                do {
                    ListeChp.Add(aChpList[i]);
                    i = (i + 1);
                } while (!(i == Loopie2_Cond));
            }
            i = 0;
            Loopie1_Cond = (bChpList.Count - 1);
            if (Loopie1_Cond >= Loopie2) {
                Loopie1_Cond++;
                do {
                    ListeChp.Add(bChpList[i]);
                    i = (i + 1);
                } while (!(i == Loopie1_Cond));
            }
            EnregEtudeA = new mrMoteurDimension.TmrEnregistrementList(ListeChp);
            Result = new mrMoteurDimension.TmrEnregistrementList(ListeChp);
            i = 0;
            // Tag_Index1/2 become each link field's position in the combined columns, or -1 when
            // the field is missing. ClassAjouterValeurCorrespondanteLienVirtuel skips any link
            // with a -1.
            Loopie1_Cond = (aReport.mrLienVirtuelList.Count - 1);
            if (Loopie1_Cond >= Loopie1) {
                Loopie1_Cond++;
                do {
                    aReport.mrLienVirtuelList[i].Tag_Index1 = Result.mrChampSelectList.IndexOf(aReport.mrLienVirtuelList[i].mrChamp1);
                    aReport.mrLienVirtuelList[i].Tag_Index2 = Result.mrChampSelectList.IndexOf(aReport.mrLienVirtuelList[i].mrChamp2);
                    i = (i + 1);
                } while (!(i == Loopie1_Cond));
            }
            ListeChp.Free();
            // Each side is sorted and grouped while ChpList1 is set to its own fields and ChpList2
            // to the other side's. The assignments are swapped for B and then restored before the
            // merge compares groups across the two sides.
            aReport.mrMultiReport_ChpList1 = aChpList;
            aReport.mrMultiReport_ChpList2 = bChpList;
            aList.Sort(mrFusionMultiReport.Units.mrFusionMultiReport.CompareEnregistrementFusionMultiReportHomogene);
            ListeGroupeA = ClassRegrouperEnregistrementList(Self, aReport, aList, aChpList);
            aReport.mrMultiReport_ChpList1 = bChpList;
            aReport.mrMultiReport_ChpList2 = aChpList;
            bList.Sort(mrFusionMultiReport.Units.mrFusionMultiReport.CompareEnregistrementFusionMultiReportHomogene);
            ListeGroupeB = ClassRegrouperEnregistrementList(Self, aReport, bList, bChpList);
            aReport.mrMultiReport_ChpList1 = aChpList;
            aReport.mrMultiReport_ChpList2 = bChpList;
            try {
                // Two-pointer merge over the sorted group lists. Example with A keys [1, 3] and B
                // keys [2, 3], when CompareGroupeFusionMultiReport orders 1 before 2 before 3: 1
                // goes alone from A, 2 alone from B, and the two 3 groups together. Once one side
                // runs out, the rest of the other side goes through as unmatched because
                // Comparaison is fixed at 1 or -1.
                while ((ii < ListeGroupeA.Count)
                            || (j < ListeGroupeB.Count)) {
                    if (((ii <= (ListeGroupeA.Count - 1)) 
                                && (j <= (ListeGroupeB.Count - 1)))) {
                        Comparaison = mrFusionMultiReport.Units.mrFusionMultiReport.CompareGroupeFusionMultiReport(ListeGroupeA[ii], ListeGroupeB[j]);
                    }
                    else if ((j <= (ListeGroupeB.Count - 1))) {
                        Comparaison = 1;
                    }
                    else {
                        Comparaison = -1;
                    }
                    if ((Comparaison == 0)) {
                        // Under GLOBAL_TEST these checks only report an index past the end of its
                        // list; they do not stop the merge.
                        if ((mrConstante.Units.mrConstante.GLOBAL_TEST == true)) {
                            if ((ii > (ListeGroupeA.Count - 1))) {
                                mrCommun.Units.mrCommun.mrShowMessageTest("IndexA trop grand", false);
                            }
                            if ((j > (ListeGroupeB.Count - 1))) {
                                mrCommun.Units.mrCommun.mrShowMessageTest("IndexB trop grand", false);
                            }
                        }
                        // Records are built into EnregEtudeA, not Result. Result is only handed to
                        // the record constructor here, and it receives records after filtering.
                        ClassTraiterGroupe(Self, aReport, Result, EnregEtudeA, ListeGroupeA[ii], ListeGroupeB[j], aChpList, bChpList);
                        ii = (ii + 1);
                        j = (j + 1);
                    }
                    else if ((Comparaison < 0)) {
                        if ((mrConstante.Units.mrConstante.GLOBAL_TEST == true)) {
                            if ((ii > (ListeGroupeA.Count - 1))) {
                                mrCommun.Units.mrCommun.mrShowMessageTest("IndexA trop grand", false);
                            }
                        }
                        // A group with no partner is passed with null on the other side, which
                        // selects a one-sided branch of ClassTraiterGroupe.
                        ClassTraiterGroupe(Self, aReport, Result, EnregEtudeA, ListeGroupeA[ii], null, aChpList, bChpList);
                        ii = (ii + 1);
                    }
                    else {
                        if ((mrConstante.Units.mrConstante.GLOBAL_TEST == true)) {
                            if ((j > (ListeGroupeB.Count - 1))) {
                                mrCommun.Units.mrCommun.mrShowMessageTest("IndexB trop grand", false);
                            }
                        }
                        ClassTraiterGroupe(Self, aReport, Result, EnregEtudeA, null, ListeGroupeB[j], aChpList, bChpList);
                        j = (j + 1);
                    }
                }
                // Records that ClassFiltrerEnregistrement rejects go to EnregListA_reel, which is
                // passed to Liberer afterwards; the rest are added to Result.
                EnregListA_reel = new mrMoteurDimension.TmrEnregistrementList(EnregEtudeA.mrChampSelectList);
                i = 0;
                Loopie2_Cond = (EnregEtudeA.Count - 1);
                if (Loopie2_Cond >= Loopie2) {
                    Loopie2_Cond++;
                    do {
                        if (!(ClassFiltrerEnregistrement(Self, EnregEtudeA[i], EnregEtudeA.mrChampSelectList, aReport.mrLienVirtuelList))) {
                            Result.Add(EnregEtudeA[i]);
                        }
                        else {
                            EnregListA_reel.Add(EnregEtudeA[i]);
                        }
                        i = (i + 1);
                    } while (!(i == Loopie2_Cond));
                }
                EnregEtudeA.Free();
                EnregListA_reel.Liberer();
                ii = 0;
                // Link propagation runs again on every kept record. This also covers records from
                // unmatched groups and from the detail branch, which ClassTraiterGroupe did not
                // propagate.
                Loopie1_Cond = (Result.Count - 1);
                if (Loopie1_Cond >= Loopie2) {
                    Loopie1_Cond++;
                    do {
                        ClassAjouterValeurCorrespondanteLienVirtuel(Self, Result[ii], aReport.mrLienVirtuelList);
                        ii = (ii + 1);
                    } while (!(ii == Loopie1_Cond));
                }
            }
            finally {
                // The group lists are passed to Liberer even when the merge throws; Result is
                // returned to the caller.
                ListeGroupeA.Liberer();
                ListeGroupeB.Liberer();
            }
            return Result;
        }
        
        /// <summary>
        /// Instance and class services from here on delegate to Borland.Delphi.TObjectHelper. Class
        /// methods receive a FusionMultiReportRef as Self and cast it to DelphiClassRef.
        /// </summary>
        public void Free() {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.DelphiClassRef))]
        public Borland.Delphi.DelphiClassRef ClassType() {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static string ClassName(FusionMultiReportRef Self) {
            return Borland.Delphi.TObjectHelper.ClassName(((Borland.Delphi.DelphiClassRef)(Self)));
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static bool ClassNameIs(FusionMultiReportRef Self, [System.Runtime.InteropServices.InAttribute()] string Name) {
            return Borland.Delphi.TObjectHelper.ClassNameIs(((Borland.Delphi.DelphiClassRef)(Self)), Name);
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.DelphiClassRef))]
        public static Borland.Delphi.DelphiClassRef ClassParent(FusionMultiReportRef Self) {
            return Borland.Delphi.TObjectHelper.ClassParent(((Borland.Delphi.DelphiClassRef)(Self)));
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static System.Type ClassInfo(FusionMultiReportRef Self) {
            return Borland.Delphi.TObjectHelper.ClassInfo(((Borland.Delphi.DelphiClassRef)(Self)));
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static bool InheritsFrom(FusionMultiReportRef Self, Borland.Delphi.DelphiClassRef AClass) {
            return Borland.Delphi.TObjectHelper.InheritsFrom(((Borland.Delphi.DelphiClassRef)(Self)), AClass);
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(FusionMultiReportRef Self, [System.Runtime.InteropServices.InAttribute()] string AName) {
            return Borland.Delphi.TObjectHelper.MethodAddress(((Borland.Delphi.DelphiClassRef)(Self)), AName);
        }
        
        [Borland.Delphi.TMethodAttribute(4)]
        public static string MethodName(FusionMultiReportRef Self, System.Reflection.MemberInfo ACode) {
            return Borland.Delphi.TObjectHelper.MethodName(((Borland.Delphi.DelphiClassRef)(Self)), ACode);
        }
        
        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName) {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Runs the mrFusionMultiReport unit initializer before this class is used; the record and
        /// group comparisons called above live in that unit.
        /// </summary>
        static TmrFusionMultiReport() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFusionMultiReport.Units.mrFusionMultiReport).TypeHandle);
        }
    }
}
