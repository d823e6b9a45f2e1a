using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrDossierDiffuse
{
    /// <summary>The folders of a project shared with users, each with the models it offers.</summary>
    [TUnitName("mrDossierDiffuse")]
    public partial class TmrDossierDiffuseList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrDossierDiffuse this[int Index] { get { return (TmrDossierDiffuse)base[Index]; } }

        /// <summary>The item named aNom other than aObjetExclu; null when none.</summary>
        public new TmrDossierDiffuse GetByNom(string aNom, mrComponent.TmrComponent aObjetExclu, bool aIsCaseSensitive = true)
        {
            return (TmrDossierDiffuse)base.GetByNom(aNom, aObjetExclu, aIsCaseSensitive);
        }

        /// <summary>Whether a shared folder offers the model aModele.</summary>
        public bool HasModele(mrModele.TmrModele aModele)
        {
            for (int I = 0; I < Count; I++)
                if (this[I].mrModeleList != null && this[I].mrModeleList.IndexOf(aModele) != -1)
                    return true;
            return false;
        }
    }
}
