using System;
using System.ComponentModel;
using Borland.Delphi;

namespace mrUtilisateur
{
    /// <summary>The users and groups of a project.</summary>
    [TUnitName("mrUtilisateur")]
    public partial class TmrUtilisateurList : mrComponent.TmrList
    {
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [Browsable(false)]
        public new TmrUtilisateur this[int Index] { get { return (TmrUtilisateur)base[Index]; } }

        /// <summary>The item named aNom other than aObjetExclu; null when none.</summary>
        public new TmrUtilisateur GetByNom(string aNom, mrComponent.TmrComponent aObjetExclu, bool aIsCaseSensitive = true)
        {
            return (TmrUtilisateur)base.GetByNom(aNom, aObjetExclu, aIsCaseSensitive);
        }

        /// <summary>A list of the same users (the users themselves are shared).</summary>
        public TmrUtilisateurList Clone()
        {
            TmrUtilisateurList Result = new TmrUtilisateurList();
            for (int I = 0; I < Count; I++)
                Result.Add(this[I]);
            return Result;
        }

        /// <summary>Takes out of each user's authorised models those that no longer exist.</summary>
        public void NettoyerModeleAutoriseList()
        {
            for (int I = 0; I < Count; I++)
                this[I].NettoyerModeleAutoriseList();
        }
    }
}
