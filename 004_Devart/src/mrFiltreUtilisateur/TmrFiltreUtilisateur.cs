using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrFiltreUtilisateur
{
    /// <summary>
    /// A filter of a user (the rows the user may see), kept in the user's filter groups; it is
    /// written against a model's fields, which must be found again once the models are loaded.
    /// </summary>
    [TUnitName("mrFiltreUtilisateur")]
    public partial class TmrFiltreUtilisateur : mrFiltre.TmrFiltre
    {
        protected internal bool FIsCharged;

        public TmrFiltreUtilisateur(Component aOwner) : base(aOwner) { }

        /// <summary>Whether the filter's field was found when the filter was loaded.</summary>
        public bool IsCharged { get { return FIsCharged; } set { FIsCharged = value; } }

        /// <summary>
        /// Checks that the filter's field was found while loading: a filter without field or text
        /// applies to nothing and is switched off.
        /// </summary>
        public void VerifierChargement()
        {
            FIsCharged = FmrChamp != null || !string.IsNullOrEmpty(FTexte);
            if (!FIsCharged)
                FIsActif = false;
        }
    }
}
