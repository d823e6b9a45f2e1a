/*
 * Extends TmrList into a typed list of TmrChamp with linear lookups by name, SQL name, database
 * description and label. Each lookup scans from index 0 and returns the first match, so the
 * earliest of any duplicates wins, and it returns null on an empty list or when nothing matches. A
 * nested factory, chained to TmrList's, creates empty lists.
 */
namespace mrChamp
{
	using System;
	using Borland.Delphi;
	using mrComponent;
	using System.Runtime.InteropServices;

    [TUnitName("mrChamp")]
    public partial class TmrChampList : TmrList
	{
        /// <summary>The field named aNom (with or without case); groups only with aIsAvecGroupe.</summary>
        public TmrChamp GetByNom(string aNom, bool aIsCaseSensitive, bool aIsAvecGroupe)
        {
            for (int I = 0; I < Count; I++)
            {
                // Groups are skipped before the name test. A group sharing its name with a later
                // plain field is therefore passed over, and the field is returned.
                if (this[I].IsGroupe && !aIsAvecGroupe) continue;
                // A case-sensitive search uses an ordinal comparison, so "Nom" and "nom" differ;
                // otherwise SameText treats them as equal.
                if (aIsCaseSensitive ? string.Equals(this[I].Nom, aNom, StringComparison.Ordinal) : Borland.Vcl.Units.SysUtils.SameText(this[I].Nom, aNom))
                    return this[I];
            }
            return null;
        }

        /// <summary>The field whose SQL name is aNomSQL (without case); null when none.</summary>
        public TmrChamp GetByNomSQL(string aNomSQL)
        {
            for (int I = 0; I < Count; I++)
                if (Borland.Vcl.Units.SysUtils.SameText(this[I].NomSQL, aNomSQL)) return this[I];
            return null;
        }

        /// <summary>The field whose description in the database (or name) is aNom; null when none.</summary>
        public TmrChamp GetByNomDescriptionBDD(string aNom)
        {
            for (int I = 0; I < Count; I++)
                if (Borland.Vcl.Units.SysUtils.SameText(this[I].GetDescriptionBDD(), aNom)) return this[I];
            return null;
        }

        /// <summary>The field whose label (in aLangue when languages are active) is aLibelle; null when none.</summary>
        public TmrChamp GetByLibelle(string aLibelle, bool aIsLangueActive, mrComponent.TmrLangue aLangue)
        {
            for (int I = 0; I < Count; I++)
            {
                // With languages off, the value compared is the field's Nom, and aLangue is not
                // used.
                string Libelle = aIsLangueActive ? this[I].GetLibelle(aLangue) : this[I].Nom;
                if (Borland.Vcl.Units.SysUtils.SameText(Libelle, aLibelle)) return this[I];
            }
            return null;
        }

        /// <summary>
        /// IndexerName makes the indexer's metadata name Items. The new modifier hides the base
        /// indexer with a read-only one, and the cast throws if an item is not a TmrChamp.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        [System.ComponentModel.BrowsableAttribute(false)]
        public new TmrChamp this[int Index] { get { return (TmrChamp)base[Index]; } }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ChampListFactory : TmrList.ListFactory
        {
            public static ChampListFactory Instance;
            public ChampListFactory()
            {
                FInstanceTypeHandle = typeof(TmrChampList).TypeHandle;
                // ListFactory's constructor runs first and sets TmrList's values, and these two
                // lines replace them.
                FClassParent = TmrList.ListFactory.Instance;
            }
            
            static ChampListFactory()
            {
                Instance = new TmrChampList.ChampListFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrChampList).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TmrChampList();
                return result;
            }
        }
	}
}
