/*
 * Answers questions about the report filters of a group and of all its sub-groups, such as whether
 * it has combo, prompt or zone filters, how many new combos there are, and which filters sit on a
 * given field. Every query starts from the parameterless Filtres, which gathers the whole group
 * tree and keeps only TmrFiltreReport items. The overload then narrows that list by choice type
 * and by the active, new and existing flags. The public methods return a count or a boolean, or
 * append the matches to a caller's list.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrFiltreReport
{
    /// <summary>A group of a report's filters (combo, prompt and zone filters among them).</summary>
    [TUnitName("mrFiltreReport")]
    public partial class TmrFiltreReportGroupe : mrFiltre.TmrFiltreGroupe
    {
        public TmrFiltreReportGroupe(Component aOwner) : base(aOwner) { }

        public TmrFiltreReportGroupe(Component aOwner, mrFiltre.TmrFiltreGroupe aGroupeParent, string aNom)
            : base(aOwner, aGroupeParent, aNom) { }

        protected internal bool FIsNot;

        /// <summary>Whether the group's condition is negated.</summary>
        public bool IsNot { get { return FIsNot; } set { FIsNot = value; } }

        /// <summary>The report filters of the group and of its sub-groups.</summary>
        private System.Collections.Generic.List<TmrFiltreReport> Filtres()
        {
            mrFiltre.TmrFiltreList Liste = new mrFiltre.TmrFiltreList();
            // Non-report filters also come back in this list; they are dropped by the type test
            // below, so callers only ever see TmrFiltreReport items.
            GetmrFiltreRecursifList(Liste, false, false);
            System.Collections.Generic.List<TmrFiltreReport> Result = new System.Collections.Generic.List<TmrFiltreReport>();
            for (int I = 0; I < Liste.Count; I++)
                if (Liste[I] is TmrFiltreReport) Result.Add((TmrFiltreReport)Liste[I]);
            Liste.Clear();
            return Result;
        }

        /// <summary>
        /// The filters whose value is chosen as aChoix (a list, a prompt, a zone): active ones only
        /// with aIsJusteActif, the new ones only with aIsJusteNouvelle, the existing ones only with
        /// aIsJusteExistante.
        /// </summary>
        private System.Collections.Generic.List<TmrFiltreReport> Filtres(mrConstante.TChoixType aChoix, bool aIsJusteActif, bool aIsJusteNouvelle, bool aIsJusteExistante)
        {
            System.Collections.Generic.List<TmrFiltreReport> Result = new System.Collections.Generic.List<TmrFiltreReport>();
            foreach (TmrFiltreReport Filtre in Filtres())
            {
                // Each test is applied on its own: with aIsJusteNouvelle and aIsJusteExistante
                // both true no filter passes, and with both false new and existing filters are
                // kept alike.
                if (Filtre.FChoix != aChoix) continue;
                if (aIsJusteActif && !Filtre.IsActif) continue;
                if (aIsJusteNouvelle && !Filtre.IsNouvelle) continue;
                if (aIsJusteExistante && Filtre.IsNouvelle) continue;
                Result.Add(Filtre);
            }
            return Result;
        }

        /// <summary>
        /// These checks pass false for aIsJusteActif, so inactive filters count too; for example, a
        /// single inactive new combo makes HasCombo_(true, false) true and CountComboNouvelle_()
        /// return 1.
        /// </summary>
        public bool HasCombo_(bool aIsJusteNouvelle, bool aIsJusteExistante) { return Filtres(mrConstante.TChoixType.cListe, false, aIsJusteNouvelle, aIsJusteExistante).Count > 0; }
        public bool HasInvite_(bool aIsJusteNouvelle, bool aIsJusteExistante) { return Filtres(mrConstante.TChoixType.cInvite, false, aIsJusteNouvelle, aIsJusteExistante).Count > 0; }
        public bool HasZone_() { return Filtres(mrConstante.TChoixType.cZone, false, false, false).Count > 0; }
        public int CountComboNouvelle_() { return Filtres(mrConstante.TChoixType.cListe, false, true, false).Count; }

        /// <summary>
        /// Appends to aListe without clearing it, so calls made on several groups add up in one
        /// list.
        /// </summary>
        public void GetmrFiltreComboList_(TmrFiltreReportList aListe, bool aIsJusteActif, bool aIsJusteNouvelle, bool aIsJusteExistante)
        {
            foreach (TmrFiltreReport Filtre in Filtres(mrConstante.TChoixType.cListe, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante)) aListe.Add(Filtre);
        }

        public void GetmrFiltreInviteList_(TmrFiltreReportList aListe, bool aIsJusteActif, bool aIsJusteNouvelle, bool aIsJusteExistante)
        {
            foreach (TmrFiltreReport Filtre in Filtres(mrConstante.TChoixType.cInvite, aIsJusteActif, aIsJusteNouvelle, aIsJusteExistante)) aListe.Add(Filtre);
        }

        public void GetmrFiltreZoneList_(TmrFiltreReportList aListe, bool aIsJusteActif)
        {
            // Zone filters are never split into new and existing ones; only the active flag
            // narrows them.
            foreach (TmrFiltreReport Filtre in Filtres(mrConstante.TChoixType.cZone, aIsJusteActif, false, false)) aListe.Add(Filtre);
        }

        /// <summary>Adds to aListe the filters on the field aChamp (active ones only with aIsJusteActif).</summary>
        public void GetmrFiltreSurChampList(mrComponent.TmrList aListe, mrChamp.TmrChamp aChamp, bool aIsJusteActif)
        {
            // object.Equals is true when both are null, so a null aChamp matches the filters that
            // have no field.
            foreach (TmrFiltreReport Filtre in Filtres())
                if (object.Equals(Filtre.FmrChamp, aChamp) && (!aIsJusteActif || Filtre.IsActif))
                    aListe.Add(Filtre);
        }
    }
}
