/*
 * Holds the fields of a report and answers questions about the whole set. It offers typed lookups
 * by position, name, label or slicer, counts and ranks among checked, visible or
 * checked-and-visible fields, and yes/no tests over field settings. Most methods are linear scans
 * through the typed indexer, which casts each base item to TmrChampReport. Tri, Agregation and
 * Rupture fold the list into one shared setting, and StateAgregation folds it into a three-state
 * checkbox value. CreerFormule and DetruireFormule pair up to build and free the parsed formulas
 * held on the fields.
 */
using mrChampBI;
using mrConstante;
using mrChampReport.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace mrChampReport
{
	[TUnitNameAttribute("mrChampReport")]
	public class TmrChampReportList : TmrChampBIList
	{
		/// <summary>Starts every field again at row aNoLigne: no previous value is kept before it.</summary>
		public void AffecterNoLigne(int aNoLigne)
		{
		    // aNoLigne is not read: the loop only clears FValuePrecedenteTexte on every field.
		    for (int I = 0; I < Count; I++)
		        this[I].FValuePrecedenteTexte = "";
		}

		/// <summary>Takes back, in every field, the value of the row just dropped.</summary>
		public void Annuler(mrChamp.TmrNoLigne aNoLigne)
		{
		    for (int I = 0; I < Count; I++)
		        this[I].Annuler(aNoLigne);
		}

		/// <summary>Parses the formula of every field computed by the program (cInterne).</summary>
		public void CreerFormule()
		{
		    for (int I = 0; I < Count; I++)
		    {
		        TmrChampReport Champ = this[I];
		        // A formula is built only once per field, because a non-null Formule is skipped.
		        // After DetruireFormule sets Formule back to null, the next call builds it again.
		        if (Champ.CalculType == mrConstante.TCalculType.cInterne && Champ.Formule == null && Champ.TexteFormule != "")
		            Champ.Formule = mrFormule.TmrFormule.ClassConstruireFormule(mrFormule.TmrFormule.ClassFactoryBase.RootInstance, Champ, Champ.TexteFormule, true);
		    }
		}

		/// <summary>Frees the formulas CreerFormule built.</summary>
		public void DetruireFormule()
		{
		    for (int I = 0; I < Count; I++)
		    {
		        if (this[I].Formule != null)
		        {
		            this[I].Formule.Liberer();
		            // Setting Formule to null after Liberer lets CreerFormule see the field as
		            // needing a formula again, and keeps a freed formula from being freed a second
		            // time.
		            this[I].Formule = null;
		        }
		    }
		}

		/// <summary>Puts in aListe the fields that are sorted, in their sort order (NoOrdreTri).</summary>
		public void GetChampTriList(TmrChampReportList aListe)
		{
		    // aListe is emptied before this list is read, so passing this same list would leave it
		    // empty.
		    aListe.Clear();
		    System.Collections.Generic.List<TmrChampReport> Tries = new System.Collections.Generic.List<TmrChampReport>();
		    for (int I = 0; I < Count; I++)
		        if (this[I].Tri != mrConstante.TTriType.tAucun)
		            Tries.Add(this[I]);
		    // List.Sort is not stable, so fields with the same NoOrdreTri can come out in any
		    // order relative to each other.
		    Tries.Sort(delegate (TmrChampReport a, TmrChampReport b) { return a.NoOrdreTri.CompareTo(b.NoOrdreTri); });
		    foreach (TmrChampReport Champ in Tries)
		        aListe.Add(Champ);
		}
 
		
		/// <summary>
		/// Unlike HasFixerSansAjout, this test ignores IsChecked, so an unchecked field with
		/// tFixeSansAjout also makes it true.
		/// </summary>
		internal bool GetIsExisteFixerSansAjout()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].Tri == TTriType.tFixeSansAjout)
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		internal bool GetHasChecked()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsChecked)
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		internal int GetCountRuptureFeuille()
		{
			int i=0;
			int result = 0;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				// Reads the backing fields FFonction and FTypeRupture directly, not the Fonction
				// and TypeRupture properties.
				if((this[i].FFonction == TFonctionType.fRupture) && (this[i].FTypeRupture == TRuptureType.rFeuille))
				{
					result++;
				}
			}
			return result;
		}
		
        /// <summary>
        /// Returns the aIndex-th checked field, counting from zero, or null when there are fewer
        /// checked fields. For example, if fields 0, 2 and 3 are checked, aIndex 1 gives field 2.
        /// </summary>
        internal TmrChampReport GetChecked(int aIndex)
		{
			int i=0;
			TmrChampReport result = null;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsChecked)
				{
					if(aIndex == 0)
					{
						result = this[i];
						break;
					}
					else
					{
						// Each checked field passed over uses up one step of aIndex, so the match
						// is the one reached when aIndex hits zero.
						aIndex -= 1;
					}
				}
			}
			return result;
		}
		
        internal TmrChampReport GetVisible(int aIndex)
		{
			int i=0;
			TmrChampReport result = null;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsVisible)
				{
					if(aIndex == 0)
					{
						result = this[i];
						break;
					}
					else
					{
						aIndex -= 1;
					}
				}
			}
			return result;
		}
		
        internal TmrChampReport GetCheckedVisible(int aIndex)
		{
			int i=0;
			TmrChampReport result = null;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if((this[i].IsChecked) && (this[i].IsVisible))
				{
					if(aIndex == 0)
					{
						result = this[i];
						break;
					}
					else
					{
						aIndex -= 1;
					}
				}
			}
			return result;
		}
		
		internal bool GetIsAvecTriFixer()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsChecked)
				{
					switch (this[i].Tri)
					{
						// Only checked fields count, and tFixeSansAjout is not one of the cases.
						// The break leaves only the switch, so the loop keeps going, but result
						// stays true.
						case TTriType.tFixeApres : case TTriType.tFixeAvant : case TTriType.tFixeAvecAjout : { result = true;
							break; } 
					}
				}
				
			}
			return result;
		}
		
        protected internal new TmrChampReport GetItem(int Index)
		{
			// The double cast through object turns the base item into a TmrChampReport; an item of
			// another type throws InvalidCastException.
			TmrChampReport result = (TmrChampReport)(object)base[Index];
			return result;
		}
		
        /// <summary>
        /// Gives the Tri shared by all fields. It returns (TTriType)255 when the list is empty or
        /// when any field differs from the first. For example, [tAucun, tAucun] gives tAucun, while
        /// [tAucun, tFixeAvant] gives 255.
        /// </summary>
        public TTriType Tri()
		{
			int i=0;
			TTriType result = TTriType.tPas;
			if(Count == 0)
			{
				result = (TTriType)255;
			}
			else
			{
				result = this[0].Tri;
				if(Count > 1)
				{
					for(i = 1; i <= (int)(Count - 1); i++)
					{
						if(result != this[i].Tri)
						{
							result = (TTriType)255;
							break;
						}
					}
				}
			}
			return result;
		}
		
        /// <summary>
        /// Same folding as Tri, applied to Agregation: the common value, or (TAgregationType)255
        /// when the list is empty or the values are mixed.
        /// </summary>
        public TAgregationType Agregation()
		{
			int i=0;
			TAgregationType result = TAgregationType.aDate;
			if(Count == 0)
			{
				result = (TAgregationType)255;
			}
			else
			{
				result = this[0].Agregation;
				if(Count > 1)
				{
					for(i = 1; i <= (int)(Count - 1); i++)
					{
						if(result != this[i].Agregation)
						{
							result = (TAgregationType)255;
							break;
						}
					}
				}
			}
			return result;
		}
		
        /// <summary>
        /// Same folding, applied to TypeRupture.
        /// </summary>
        public TRuptureType Rupture()
		{
			int i=0;
			TRuptureType result = TRuptureType.rPas;
			if(Count == 0)
			{
				result = (TRuptureType)255;
			}
			else
			{
				result = this[0].TypeRupture;
				if(Count > 1)
				{
					for(i = 1; i <= (int)(Count - 1); i++)
					{
						if(result != this[i].TypeRupture)
						{
							result = (TRuptureType)255;
							break;
						}
					}
				}
			}
			return result;
		}
		
        public TCheckBoxState StateAgregation(TAgregationType aAgregation)
		{
			int i=0;
			TCheckBoxState result = TCheckBoxState.cbUnchecked;
			if(Count == 0)
			{
				return result;
			}
			// FSousTotalArray is indexed from zero while the enum value is shifted by one, so
			// aAgregation 1 reads slot 0.
			if(this[0].FSousTotalArray[(Byte)aAgregation - 1])
			{
				result = TCheckBoxState.cbChecked;
			}
			else
			{
				result = TCheckBoxState.cbUnchecked;
			}
			if(Count > 1)
			{
				for(i = 1; i <= (int)(Count - 1); i++)
				{
					// Each field is compared with the first. If any field differs, the state is
					// cbGrayed, so a mixed list gives a grayed box.
					if(this[i].FSousTotalArray[(Byte)aAgregation - 1] != this[0].FSousTotalArray[(Byte)aAgregation - 1])
					{
						result = TCheckBoxState.cbGrayed;
						break;
					}
				}
			}
			return result;
		}
		
        /// <summary>
        /// Gives the rank of aChampReport among checked fields by counting the checked fields
        /// before it. The target itself need not be checked. For example, the fields checked,
        /// unchecked, checked, then the target give 2. It returns -1 when the field is not in the
        /// list.
        /// </summary>
        public int IndexCheckedOf(TmrChampReport aChampReport)
		{
			int i=0;
			int result = 0;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i] == aChampReport)
				{
					return result;
				}
				if(this[i].IsChecked)
				{
					result += 1;
				}
			}
			result = - 1;
			return result;
		}
		
        /// <summary>
        /// Same count as IndexCheckedOf, but only fields whose IsCheckedVisible is true are
        /// counted.
        /// </summary>
        public int IndexCheckedVisibleOf(TmrChampReport aChampReport)
		{
			int i=0;
			int result = 0;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i] == aChampReport)
				{
					return result;
				}
				if(this[i].IsCheckedVisible)
				{
					result += 1;
				}
			}
			result = - 1;
			return result;
		}
		
        /// <summary>
        /// Counts the checked fields that come before the first visible field. It returns -1 when
        /// no field is visible.
        /// </summary>
        public int IndexVisibleDansChecked()
		{
			int i=0;
			int result = 0;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsVisible)
				{
					return result;
				}
				if(this[i].IsChecked)
				{
					result += 1;
				}
			}
			result = - 1;
			return result;
		}
		
        public TmrChampReport GetByNom(String aNom)
		{
			// Uses the base lookup with both flags set to true and casts the result to the report
			// field type.
			TmrChampReport result = (TmrChampReport)GetByNom(aNom, true, true);
			return result;
		}
		
        public TmrChampReport GetByLibelle(String aLibelle)
		{
			int i=0;
			TmrChampReport result = null;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				// String.Compare with no options is culture-aware and case-sensitive.
				if(System.String.Compare(this[i].Libelle, aLibelle) == 0)
				{
					result = this[i];
					break;
				}
			}
			return result;
		}
		
        /// <summary>
        /// Tries aLibelleDefaut first, then the default followed by 2, 3 and so on, until
        /// GetByLibelle finds no field with that label. For example, with "Total" and "Total2"
        /// taken, it returns "Total3".
        /// </summary>
        public String NouveauLibelle(String aLibelleDefaut)
		{
			int i=0;
			String result = "";
			do
			{
				result = aLibelleDefaut;
				i++;
				if(i > 1)
				{
					result += SysUtils.IntToStr(i);
				}
			}
			while(!(GetByLibelle(result) == null));
			return result;
		}
		
        public bool HasCalculeAvecZone()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsCalculeAvecZone())
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasSymbole()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if((this[i].IsChecked) && (this[i].IsSymbole))
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasSymboleBuilderAvecZone()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsSymboleBuilderAvecZone())
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasAlerteWebAvecZone()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsAlerteWebAvecZone())
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasAgregation(SetOfAgregationType aSetOfAgregation)
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				// Agregation is used as a bit position in the set. Value 3 tests mask 8, and
				// values of 8 or more never match.
				if((this[i].IsChecked) && ((Int32)this[i].Agregation < 8 ? ((Int32)aSetOfAgregation & (int)(System.Math.Pow(2,(int)this[i].Agregation)))!=0 : false))
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasCalculByMyReport()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsFormulePossible())
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasCalculTotalBD()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				// All three conditions must hold: the field is checked, IsCalculTotalBD is set,
				// and it is computed by the database (cBDD).
				if((this[i].IsChecked) && (this[i].IsCalculTotalBD) && (this[i].CalculType == TCalculType.cBDD))
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasPodiumAvecZone()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsPodiumAvecZone())
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasFixerSansAjout()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if((this[i].IsChecked) && (this[i].Tri == TTriType.tFixeSansAjout))
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
        public bool HasRupture(TRuptureType aRupture)
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if((this[i].IsChecked) && (this[i].TypeRupture == aRupture))
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasChampDateVisible()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if((this[i].IsChecked) && (this[i].IsVisible))
				{
					switch (this[i].TypeChampRetour)
					{
						// Only checked and visible fields count, and only when their return type
						// is a date, a time or both.
						case TChampType.ctDate : case TChampType.ctHeure : case TChampType.ctDateHeure : { result = true;
							break; } 
					}
				}
				
			}
			return result;
		}
		
		public bool HasCheckedVisible()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if((this[i].IsChecked) && (this[i].IsVisible))
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasCheckedInvisible()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if((this[i].IsChecked) && (!this[i].IsVisible))
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasUnchekedOuInvisible()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				// True as soon as one field is unchecked or hidden, which is the negation of every
				// field being both checked and visible.
				if((!this[i].IsChecked) || (!this[i].IsVisible))
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public bool HasAfficherZero()
		{
			int i=0;
			bool result = false;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if((this[i].IsChecked) && (this[i].IsAfficherZero))
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		public int GetCountChampZoneListing()
		{
			int i=0;
			int result = 0;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].HasZoneListing)
				{
					result += 1;
				}
			}
			return result;
		}
		
        public TmrChampReport GetBySlicer(String aNomSlicer)
		{
			int i=0;
			TmrChampReport result = null;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				// Fields without IsAjouterSlicer are skipped even when their NomSlicer matches.
				if(this[i].IsAjouterSlicer && System.String.Compare(this[i].NomSlicer, aNomSlicer) == 0)
				{
					result = this[i];
					break;
				}
			}
			return result;
		}
		
        /// <summary>
        /// Returns the first field whose Fonction equals aFonction, or null when none does.
        /// </summary>
        public TmrChampReport GetConditionByFonction(TFonctionType aFonction)
		{
			int i=0;
			TmrChampReport result = null;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].Fonction == aFonction)
				{
					result = this[i];
					break;
				}
			}
			return result;
		}
		
        public int CountChecked()
		{
			int i=0;
			int result = 0;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsChecked)
				{
					result += 1;
				}
			}
			return result;
		}
		
		public int CountVisible()
		{
			int i=0;
			int result = 0;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if(this[i].IsVisible)
				{
					result += 1;
				}
			}
			return result;
		}
		
		public int CountCheckedVisible()
		{
			int i=0;
			int result = 0;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				if((this[i].IsChecked) && (this[i].IsVisible))
				{
					result += 1;
				}
			}
			return result;
		}
		
        /// <summary>
        /// Counts the hidden fields among the first aIndexChampChecked checked fields.
        /// aIndexChampChecked must not exceed CountChecked, because get_Checked returns null past
        /// the last checked field.
        /// </summary>
        public int CountCheckedInvisibleAvant(int aIndexChampChecked)
		{
			int i=0;
			int result = 0;
			for(i = 0; i <= (int)(aIndexChampChecked - 1); i++)
			{
				if(get_Checked(i).IsVisible == false)
				{
					result += 1;
				}
			}
			return result;
		}
		
        /// <summary>
        /// True only when the field at aRang is checked and no field after it is checked. The scan
        /// runs from the end of the list back to aRang + 1.
        /// </summary>
        public bool IsDernierChecked(int aRang)
		{
			int i=0;
			bool result = false;
			result = this[aRang].IsChecked;
			for(i = (int)(Count - 1); i >= aRang + 1; i--)
			{
				if((this[i].IsChecked) && (i != aRang))
				{
					result = false;
					break;
				}
			}
			return result;
		}
		
        /// <summary>
        /// Gives the signed number of counted fields from aChp, inclusive, up to bChp, exclusive. A
        /// field is counted when it is checked and not masked, and also visible when
        /// aIsUniquementVisible is set. When aChp comes after bChp, the order is swapped and the
        /// result negated. For example, with positions 0 to 3, three counted fields at 0 to 2, aChp
        /// at 0 and bChp at 3, the result is 3, and the reversed call gives -3.
        /// </summary>
        public int Ecart(TmrChampReport aChp, TmrChampReport bChp, bool aIsUniquementVisible)
		{
			int i=0;
			int result = 0;
			if(aChp == bChp)
			{
				result = 0;
			}
			else if(base.IndexOf(aChp) > base.IndexOf(bChp))
			{
				result = - Ecart(bChp, aChp, aIsUniquementVisible);
			}
			else
			{
				result = 0;
				// The loop stops on bChp, so bChp must be in the list after aChp, or the index
				// runs past the end.
				for(i = base.IndexOf(aChp); this[i] != bChp; i++)
				{
					if((this[i].IsMasqued == false) && (this[i].IsChecked == true))
					{
						if((aIsUniquementVisible == false) || (this[i].IsVisible))
						{
							result += 1;
						}
					}
				}
			}
			return result;
		}
		
        /// <summary>
        /// Clears IsMasqued on every field, which makes all checked fields count again in Ecart.
        /// </summary>
        public void SetIsNotMasqued()
		{
			int i=0;
			for(i = 0; i <= (int)(Count - 1); i++)
			{
				this[i].IsMasqued = false;
			}
		}
		
        /// <summary>
        /// Hides the base indexer with one that returns TmrChampReport, so every scan in this class
        /// reads typed fields.
        /// </summary>
        [IndexerName("Items")]
		[Browsable(false)]
		public new TmrChampReport this[int Index]
		{
			get
			{
				TmrChampReport result = (TmrChampReport)GetItem(Index);
				return result;
			}
		}
		
		[SpecialName]
        public TmrChampReport get_Checked(int aIndex)
        {
		    TmrChampReport result = (TmrChampReport)GetChecked(aIndex);
		    return result;
	    }
	    
        
		[SpecialName]
        public TmrChampReport get_Visible(int aIndex)
        {
		    TmrChampReport result = (TmrChampReport)GetVisible(aIndex);
		    return result;
	    }
	    
        
		[SpecialName]
        public TmrChampReport get_CheckedVisible(int aIndex)
        {
		    TmrChampReport result = (TmrChampReport)GetCheckedVisible(aIndex);
		    return result;
	    }
	    
        
		
		[Browsable(false)]
		public bool IsExisteFixerSansAjout
		{
			get
			{
				bool result = GetIsExisteFixerSansAjout();
				return result;
			}
		}
		
		[Browsable(false)]
		public bool HasChecked
		{
			get
			{
				bool result = GetHasChecked();
				return result;
			}
		}
		
		[Browsable(false)]
		public int CountRuptureFeuille
		{
			get
			{
				int result = GetCountRuptureFeuille();
				return result;
			}
		}
		
		[Browsable(false)]
		public bool IsAvecTriFixer
		{
			get
			{
				bool result = GetIsAvecTriFixer();
				return result;
			}
		}
		
        /// <summary>
        /// Runs the class constructor of the mrChampReport unit type before this class is first
        /// used, so that unit's static setup is done first.
        /// </summary>
        static TmrChampReportList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrChampReport.Units.mrChampReport).TypeHandle);
		}
		
        public TmrChampReportList()
		{
		}
		
	}
	
}
