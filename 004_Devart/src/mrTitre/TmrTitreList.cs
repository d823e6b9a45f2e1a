using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrTitre
{
    /// <summary>A list of Titre objects (TmrTitre).</summary>
    [TUnitName("mrTitre")]
    public partial class TmrTitreList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrTitre this[int Index] { get { return (TmrTitre)base[Index]; } }

        /// <summary>The title for the language aIdLangue; null when there is none.</summary>
        public TmrTitre get_ByIdLangue(string aIdLangue)
        {
            for (int I = 0; I < Count; I++)
                if (string.Equals(this[I].IdLangue, aIdLangue ?? "", StringComparison.Ordinal))
                    return this[I];
            return null;
        }

        /// <summary>Adds the title aTitre for the language aIdLangue, owned by aOwner.</summary>
        public TmrTitre AddTitre(Component aOwner, string aIdLangue, string aTitre)
        {
            TmrTitre Result = new TmrTitre(aOwner, this);
            Result.IdLangue = aIdLangue ?? "";
            Result.Titre = aTitre ?? "";
            Add(Result);
            return Result;
        }
    }
}
