using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrDossier
{
    /// <summary>A list of Dossier objects (TmrDossier).</summary>
    [TUnitName("mrDossier")]
    public partial class TmrDossierList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrDossier this[int Index] { get { return (TmrDossier)base[Index]; } }

        /// <summary>The item named aNom other than aObjetExclu; null when none.</summary>
        public new TmrDossier GetByNom(string aNom, mrComponent.TmrComponent aObjetExclu, bool aIsCaseSensitive = true)
        {
            return (TmrDossier)base.GetByNom(aNom, aObjetExclu, aIsCaseSensitive);
        }
    }
}
