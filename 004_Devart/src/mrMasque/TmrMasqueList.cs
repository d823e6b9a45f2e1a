using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrMasque
{
    /// <summary>The display masks known to the program, by their native text.</summary>
    [TUnitName("mrMasque")]
    public partial class TmrMasqueList : Borland.Vcl.TList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new TmrMasque this[int Index] { get { return (TmrMasque)base[Index]; } }

        /// <summary>The mask whose native text is aMasqueNatif; null when none.</summary>
        public TmrMasque GetByMasqueNatif(string aMasqueNatif)
        {
            for (int I = 0; I < Count; I++)
                if (string.Equals(this[I].MasqueNatif, aMasqueNatif, StringComparison.Ordinal))
                    return this[I];
            return null;
        }

        /// <summary>Frees the masks and empties the list.</summary>
        public void Liberer()
        {
            Clear();
        }
    }
}
