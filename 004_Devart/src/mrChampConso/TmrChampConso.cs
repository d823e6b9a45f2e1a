/*
 * A field whose values come from a list of source fields held in other tables of the model.
 * Charger fills that list from XML, and Liberer detaches this field from each source's destination
 * list before freeing it. When the field has neither mrChampSource nor Formule, the value getters
 * answer from stored text instead of the base computation. RafraichirValeurList merges the
 * sources' value lists into one and forwards their progress events, rescaled over the whole set
 * through FNoChamp.
 */
using System;
using System.Collections.Generic;
using mrChamp;
using System.ComponentModel;
using mrChampBI;
using mrModeleConso;
using mrCommun.Units;
using mrModele;
using mrConstante;
using mrComponent;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace mrChampConso
{
	[TUnitName("mrChampConso")]
	public class TmrChampConso: TmrChampBI
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal int FNoChamp;
		/// <summary>
		/// Created in both constructors, filled by Charger and freed in Liberer.
		/// </summary>
		protected internal global::mrChamp.TmrChampList FmrChampSourceList;

		public TmrChampConso(Component aOwner): base(aOwner)
		{
			FmrChampSourceList = new mrChamp.TmrChampList();
		}
		public TmrChampConso(Component aOwner, TmrList aList): base(aOwner, aList)
		{
			FmrChampSourceList = new mrChamp.TmrChampList();
		}

		public override void Liberer()
		{
			int I;
			// Removes this field from every source's destination list, so no source still points
			// to it once it is freed.
			for (I = 0; I != FmrChampSourceList.Count; I++)
				FmrChampSourceList[I].mrChampDestList.Remove(this);

			FmrChampSourceList.Free();

			base.Liberer();
		}

		public override void Charger(IXMLNode aXMLNode)
		{
		  base.Charger(aXMLNode);
		  // In a light model the source list stays empty, so RemplirChampSourceUtilise falls back
		  // to its base behaviour.
		  if (!((TmrModele)TComponentHelper.get_Owner(this)).IsLight)
		  {
			int I;
			string vNomSource, vTableieSource;
			for (I = 0; I != aXMLNode.ChildNodes["mrChampSourceList"].ChildNodes.Count; I++)
		    {
				// The mrTableSource attribute is compared with a table's Alias, and the node text
				// is compared with a field's NomSQL; an entry with no match is skipped without
				// error.
				vNomSource = Convert.ToString(aXMLNode.ChildNodes["mrChampSourceList"].ChildNodes[I]["mrTableSource"]);
				vTableieSource = aXMLNode.ChildNodes["mrChampSourceList"].ChildNodes[I].Text;
				for (int J = 0; J != ((TmrModele)TComponentHelper.get_Owner(this)).mrTableList.Count; J++)
				  if (((TmrModele)TComponentHelper.get_Owner(this)).mrTableList[J].Alias == vNomSource)
					for (int K = 0; K != ((TmrModele)TComponentHelper.get_Owner(this)).mrTableList[J].mrChampList.Count; K++)
				      if (((TmrModele)TComponentHelper.get_Owner(this)).mrTableList[J].mrChampList[K].NomSQL == vTableieSource)
					  {
				        FmrChampSourceList.Add(((TmrModele)TComponentHelper.get_Owner(this)).mrTableList[J].mrChampList[K]);
				        // Stops at the first matching field in this table only; the search over
				        // tables goes on, so several tables sharing an alias can each add a field.
				        break;
					  }
			}
		  }
		}

		protected internal override int GetTaille()
		{
			int result;
			int I;
			result = base.GetTaille();
			// For text fields the size widens to the largest source size: a base of 20 with
			// sources of 50 and 30 gives 50.
			if (FTypeChamp == TChampType.mrText)
			  for (I = 0; I != FmrChampSourceList.Count; I++)
				if (result < FmrChampSourceList[I].Taille)
				  result = FmrChampSourceList[I].Taille;
			return result;
		}
  
		public override bool GetValeurBooleen(TmrNoLigne aNoLigne)
		{
			bool result;
			// With no source field and no formula, the value is parsed from FValueTexte; StrToBool
			// falls back to false on unreadable text, while StrToDateTime and StrToFloat raise
			// instead.
			if ((mrChampSource == null) && (Formule == null))
				result = SysUtils.StrToBool(FValueTexte, false);
			else
				result = base.GetValeurBooleen(aNoLigne);
			return result;
		}

		public override TDateTime GetValeurDateTime(TmrNoLigne aNoLigne)
		{
			TDateTime result;
			if ((mrChampSource == null) && (Formule == null))
				result = SysUtils.StrToDateTime(FValueTexte);
			else
				result = base.GetValeurDateTime(aNoLigne);
			return result;
		}

		public override double GetValeurNumerique(TmrNoLigne aNoLigne)
		{
			double result;
			if ((mrChampSource == null) && (Formule == null))
				result = SysUtils.StrToFloat(FValueTexte);
			else
				result = base.GetValeurNumerique(aNoLigne);
			return result;
		}
  
		public override string GetValeurTexte(TmrNoLigne aNoLigne)
		{
			string result;
			// In the same case the text is always empty and the value counts as null, whatever
			// FValueTexte holds.
			if ((mrChampSource == null) && (Formule == null))
				result = "";
			else
				result = base.GetValeurTexte(aNoLigne);
			return result;
		}

		public override bool GetIsNull(TmrNoLigne aNoLigne)
		{
			bool result;
			if ((mrChampSource == null) && (Formule == null))
				result = true;
			else 
				result = base.GetIsNull(aNoLigne);
			return result;
		}
  
		public override bool GetValeurPrecedenteBooleen(TmrNoLigne aNoLigne)
		{
			bool result;
			// The previous-value getters follow the current-value ones but read
			// FValuePrecedenteTexte.
			if ((mrChampSource == null) && (Formule == null))
				result = SysUtils.StrToBool(FValuePrecedenteTexte, false);
			else
				result = base.GetValeurPrecedenteBooleen(aNoLigne);
			return result;
		}
  
		public override TDateTime GetValeurPrecedenteDateTime(TmrNoLigne aNoLigne)
		{
			TDateTime result;
			if ((mrChampSource == null) && (Formule == null))
				result = SysUtils.StrToDateTime(FValuePrecedenteTexte);
			else
				result = base.GetValeurPrecedenteDateTime(aNoLigne);
			return result;
		}
  
		public override double GetValeurPrecedenteNumerique(TmrNoLigne aNoLigne)
		{
			double result;
			if ((mrChampSource == null) && (Formule == null))
				result = SysUtils.StrToFloat(FValuePrecedenteTexte);
			else
				result = base.GetValeurPrecedenteNumerique(aNoLigne);
			return result;
		}

		public override string GetValeurPrecedenteTexte(TmrNoLigne aNoLigne)
		{
			string result;
			if ((mrChampSource == null) && (Formule == null))
				result = "";
			else
				result = base.GetValeurPrecedenteTexte(aNoLigne);
			return result;
		}

		public override bool GetIsPrecedentNull(TmrNoLigne aNoLigne)
		{
			bool result;
			if ((mrChampSource == null) && (Formule == null))
				result = true;
			else
				result = base.GetIsPrecedentNull(aNoLigne);
			return result;
		}

		public override void RemplirChampSourceUtilise(TmrChampList aChampList, bool aIsExclureAgreged, bool aIsPourTable)
		{
			int I;
			// With no sources, the base is called with aIsExclureAgreged forced to true. Otherwise
			// each source is added once, and in a TmrModeleConso only sources owned by the table
			// at NoTable are added.
			if (FmrChampSourceList.Count == 0)
				base.RemplirChampSourceUtilise(aChampList, true, aIsPourTable);
			else 
				for (I = 0; I != FmrChampSourceList.Count; I++)
				   if ((!(TComponentHelper.get_Owner(this) is TmrModeleConso)) || (object.Equals(TComponentHelper.get_Owner(FmrChampSourceList[I]), ((TmrModeleConso)TComponentHelper.get_Owner(this)).mrTableList[((TmrModeleConso)TComponentHelper.get_Owner(this)).NoTable])))
				     if (aChampList.IndexOf(FmrChampSourceList[I]) == -1)
					   aChampList.Add(FmrChampSourceList[I]);
		}

		public override bool RafraichirValeurList(TmrComponent aReport, string filtreSupp, bool aIsFiltrer1000, out string messageErreur)
		{
			bool result = true;
			// Source fields, and models loading in builder mode, use the base refresh instead of
			// merging.
			if (IsChampSource() || (((TmrModele)TComponentHelper.get_Owner(this)).IsChargement && mrCommun.Units.mrCommun.GetIsBuilderAndCo()))
				result = base.RafraichirValeurList(aReport, filtreSupp, aIsFiltrer1000, out messageErreur);
		  else {
			  string vMessageErreur;
			  int I;
			  messageErreur = "";
			  if (FValeurList == null)
				FValeurList = new TStringList();
			  else
				ValeurList.Clear();
			  switch (FTypeChamp)
			  {
				// Text and small-int lists are sorted and drop duplicates; other types keep every
				// source value in order, repeats included.
				case TChampType.mrText:
				case TChampType.mrSmallInt:
				  FValeurList.Sorted = true;
				  FValeurList.Duplicates = TDuplicates.dupIgnore;
				  break;
			  }
			  for (I = 0; I != FmrChampSourceList.Count; I++)
			  {
				FNoChamp = I;
				// Hooks the interceptor on each source so its progress reaches this field's
				// handler.
				FmrChampSourceList[I].set_OnRafraichirValeurList(IntercepterOnRafraichirValeurSourceList);
				if (!FmrChampSourceList[I].RafraichirValeurList(aReport, filtreSupp, aIsFiltrer1000, out vMessageErreur))
				{
				  // A failing source does not stop the loop: its values are still merged, and
				  // messageErreur keeps only the last failure's message.
				  result = false;
				  messageErreur = vMessageErreur;
				}
				for (int J = 0; J != FmrChampSourceList[I].ValeurList.Count; J++)
				  FValeurList.Add(FmrChampSourceList[I].ValeurList.get_Strings(J));
			  }
			}
			return result;
		}

		public void IntercepterOnRafraichirValeurSourceList(object Sender, int aPosition)
		{
			if (FOnRafraichirValeurList != null)
				FOnRafraichirValeurList(this, (int)(((double)aPosition + 100 * FNoChamp) / FmrChampSourceList.Count));
		}

		public void ViderFormule()
		{
			FTexteFormule = "";
		}
		[Browsable(true)]
		public TmrChampList mrChampSourceList
		{
		  get 
		  {
            // Returns the live list rather than a copy, so changes made through it alter this
            // field's sources.
            return FmrChampSourceList;
		  }
		}
	}
}
