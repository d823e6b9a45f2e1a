using System;
using Borland.Delphi;

namespace mrMasque
{
    /// <summary>
    /// A display mask: its native (stored, neutral) text and its local text (as the user's
    /// regional settings show it). The factory's class methods translate between the two and
    /// load the masks the user defined.
    /// </summary>
    public partial class TmrMasque
    {
        protected internal string FMasqueNatif;
        protected internal string FMasqueLocal;

        public TmrMasque(string aMasqueNatif, string aMasqueLocal)
        {
            FMasqueNatif = aMasqueNatif ?? "";
            FMasqueLocal = aMasqueLocal ?? "";
        }

        public string MasqueNatif { get { return FMasqueNatif; } set { FMasqueNatif = value ?? ""; } }
        public string MasqueLocal { get { return FMasqueLocal; } set { FMasqueLocal = value ?? ""; } }

        /// <summary>A copy of the mask, of the same class.</summary>
        public TmrMasque Clone()
        {
            MasqueFactory ClassRef = TObjectHelper.ClassType(this) as MasqueFactory;
            TmrMasque Result = ClassRef != null
                ? (TmrMasque)ClassRef.CreateInstance(FMasqueNatif, FMasqueLocal)
                : new TmrMasque(FMasqueNatif, FMasqueLocal);
            return Result;
        }

        /// <summary>A mask of the class Self with the native and local texts given.</summary>
        public static TmrMasque ClassCreerMasque(MasqueFactory Self, string aMasqueNatif, string aMasqueLocal)
        {
            return (TmrMasque)Self.CreateInstance(aMasqueNatif, aMasqueLocal);
        }

        /// <summary>Loads the user's display masks for the spreadsheet aTableur (null: none).</summary>
        public static void ClassChargerMasqueAffichage(MasqueFactory Self, object aTableur)
        {
            Self.InterneClassChargerMasqueAffichage(aTableur);
        }

        /// <summary>
        /// Adds to the list of masks the masks every field needs (standard, text, decimal number,
        /// dates and times) that the user's masks do not hold, each with its local text.
        /// </summary>
        public static void ddc(MasqueFactory Self)
        {
            string[] Natifs = new string[] {
                mrConstante.Units.mrConstante.cMasqueStandard, mrConstante.Units.mrConstante.cMasqueTexte,
                mrConstante.Units.mrConstante.cMasqueNumeriqueDecimal, mrConstante.Units.mrConstante.cMasqueDateCourte,
                mrConstante.Units.mrConstante.cMasqueDateLongue, mrConstante.Units.mrConstante.cMasqueDateHeure,
                mrConstante.Units.mrConstante.cMasqueHeureCourte, mrConstante.Units.mrConstante.cMasqueHeureLongue };
            foreach (string Natif in Natifs)
            {
                if (mrMasque.Units.mrMasque.mrMasqueList.GetByMasqueNatif(Natif) == null)
                    mrMasque.Units.mrMasque.mrMasqueList.Add(ClassCreerMasque(Self, Natif, Self.InterneClassTraduireNatifLocal(null, Natif)));
            }
        }
    }
}
