using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrReport
{
    /// <summary>A list of Report objects (TmrReport).</summary>
    [TUnitName("mrReport")]
    public partial class TmrReportList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrReport this[int Index] { get { return (TmrReport)base[Index]; } }

        /// <summary>The report named aNom, other than aReportExclu; null when none.</summary>
        public new TmrReport GetByNom(string aNom, mrComponent.TmrComponent aReportExclu, bool aIsCaseSensitive = true)
        {
            return (TmrReport)base.GetByNom(aNom, aReportExclu, aIsCaseSensitive);
        }

        /// <summary>
        /// A new list (the caller frees it, not its reports) of the reports in the order they are
        /// merged: by rank (CompareTrierReport), each next report being, where one exists, the
        /// first by rank that a virtual link of aLienVirtuelList ties to a report already placed.
        /// </summary>
        public TmrReportList Trier(mrJointure.TmrLienVirtuelList aLienVirtuelList)
        {
            TmrReportList Restant = new TmrReportList();
            for (int I = 0; I < Count; I++)
                Restant.Add(this[I]);
            Restant.Sort(delegate (object Item1, object Item2) { return mrReport.Units.mrReport.CompareTrierReport((TmrReport)Item1, (TmrReport)Item2); });
            TmrReportList Result = new TmrReportList();
            while (Restant.Count > 0)
            {
                int Choisi = 0;
                if (Result.Count > 0 && aLienVirtuelList != null)
                    for (int I = 0; I < Restant.Count; I++)
                        if (IsLie(aLienVirtuelList, Restant[I], Result)) { Choisi = I; break; }
                Result.Add(Restant[Choisi]);
                Restant.Delete(Choisi);
            }
            Restant.Free();
            return Result;
        }

        /// <summary>A link of aLienVirtuelList joins a field of aReport to a field of a report of aPlaces.</summary>
        private static bool IsLie(mrJointure.TmrLienVirtuelList aLienVirtuelList, TmrReport aReport, TmrReportList aPlaces)
        {
            for (int J = 0; J < aLienVirtuelList.Count; J++)
            {
                object Owner1 = aLienVirtuelList[J].mrChamp1 == null ? null : Borland.Vcl.TComponentHelper.get_Owner(aLienVirtuelList[J].mrChamp1);
                object Owner2 = aLienVirtuelList[J].mrChamp2 == null ? null : Borland.Vcl.TComponentHelper.get_Owner(aLienVirtuelList[J].mrChamp2);
                if (Owner1 == aReport && Owner2 is TmrReport && aPlaces.IndexOf(Owner2) != -1) return true;
                if (Owner2 == aReport && Owner1 is TmrReport && aPlaces.IndexOf(Owner1) != -1) return true;
            }
            return false;
        }

        /// <summary>The report placed at line aLigne and column aColonne of its page; null when none.</summary>
        public TmrReport get_ByLigneColonne(int aLigne, int aColonne)
        {
            for (int I = 0; I < Count; I++)
                if (this[I].PositionLigne == aLigne && this[I].PositionColonne == aColonne)
                    return this[I];
            return null;
        }
    }
}
