/*
 * Orders a report field's values and records which other fields this field refers to.
 * ClassCompareValeur compares two value strings under a field type. It puts cAll values first,
 * parses numeric and date or time values, and falls back to comparing them as text when parsing
 * fails. CompareValeur picks the order from FTri: it either delegates to ClassCompareValeur or
 * ranks values by their place in FValeurFixerTriee and FValeurFixerIndex, and it pushes the
 * podium's LibelleAutre value last. InitialiserIsUsedTriSurIndicateur computes and caches a flag
 * from the owning report's fields, and IsUsedTriSurIndicateur only reads that cache.
 */
using System;
using mrConstante;
using mrReport;
using mrChampBI;
using Borland.Delphi;

namespace mrChampReport
{
	public partial class TmrChampReport : mrChampBI.TmrChampBI
	{
		/// <summary>
		/// Returns -1, 0 or 1 for aValeur1 against aValeur2, and the sign of
		/// __n5c13c701d68c16d38d30a747 decides text and boolean order. aIsDecroissant flips only
		/// the cAll cases. CompareValeur swaps the arguments for descending order and passes true,
		/// so a cAll value still comes first. For example, Item1 = cAll and Item2 = "x" arrive as
		/// aValeur2 = cAll, give 1, and are then negated to -1.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4)]
		public static int ClassCompareValeur(AggregateInfo Self, string aValeur1, string aValeur2, mrConstante.TChampType aChampType, bool aIsDecroissant)
		{
			double delta = default;
			int result = default;
			// Two cAll values tie, and a single cAll value sorts before any other value before the
			// direction is applied.
			if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, mrConstante.Units.mrConstante.cAll) == 0) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur2, mrConstante.Units.mrConstante.cAll) == 0))
			{
				result = 0;
			}
			else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, mrConstante.Units.mrConstante.cAll) == 0)
			{
				result = -1;
				if (aIsDecroissant)
					result = -result;
			}
			else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur2, mrConstante.Units.mrConstante.cAll) == 0)
			{
				result = 1;
				if (aIsDecroissant)
					result = -result;
			}
			else
			{
				// res holds aValeur2 minus aValeur1, so a positive difference means aValeur1 is
				// the smaller value.
				double res = default;
				switch (aChampType)
				{
					case mrConstante.TChampType.ftmrTexte:
						{
							if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, aValeur2) > 0)
								result = 1;
							else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, aValeur2) < 0)
								result = -1;
							else
								result = 0;
							break;
						}
					// Boolean values are ordered as strings, exactly like text.
					case mrConstante.TChampType.ftmrBooleen:
						{
							if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, aValeur2) > 0)
								result = 1;
							else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, aValeur2) < 0)
								result = -1;
							else
								result = 0;
							break;
						}
					case mrConstante.TChampType.ftmrNumerique:
						{
							// An empty string sorts before a non-empty one, and two empty strings
							// tie. The standalone StrToFloat calls only check that the non-empty
							// value parses. A parse failure raises an exception, and the catch
							// then compares the values as text.
							try{
								if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur2, "") == 0)
								{
									if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, "") == 0)
										result = 0;
									else
									{
										Borland.Vcl.Units.SysUtils.StrToFloat(aValeur1);
										result = 1;
									}
								}
								else
								{
									Borland.Vcl.Units.SysUtils.StrToFloat(aValeur2);
									if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, "") == 0)
										result = -1;
									else
									{
										// A NaN or infinite difference becomes an
										// OverflowException, so it also falls back to text.
										// Example: "2" against "10" gives res = 8, so the result
										// is -1 and "2" sorts first.
										res = (!double.IsNaN(delta = Borland.Vcl.Units.SysUtils.StrToFloat(aValeur2) - Borland.Vcl.Units.SysUtils.StrToFloat(aValeur1)) && !double.IsInfinity(delta)) ? delta : throw new OverflowException();
										if (res > 0f)
											result = -1;
										else if (res < 0f)
											result = 1;
										else
											result = 0;
									}
								}
							}
							catch (Exception e)
							{
								// Unwraps an object thrown that is not an Exception. It is stored
								// in LastError while the text fallback runs, and LastError is
								// cleared afterwards.
								object e1 = (e is System.Runtime.CompilerServices.RuntimeWrappedException wrappedException ? wrappedException.WrappedException : (object)e);
								Borland.Delphi.Units.System.LastError = e1;
								
									// Retrying as ftmrTexte cannot recurse again, because the text
									// branch does no parsing.
									result = ClassCompareValeur(Self, aValeur1, aValeur2, mrConstante.TChampType.ftmrTexte, aIsDecroissant);
								
								Borland.Delphi.Units.System.LastError = null;
							}
							break;
						}
					// Date-time, date and time values follow the numeric pattern with their own
					// parser. Empty values sort first, and values that fail to parse are compared
					// as text.
					case mrConstante.TChampType.ftmrDateTime:
						{
							try{
								if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur2, "") == 0)
								{
									if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, "") == 0)
										result = 0;
									else
									{
										Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur1);
										result = 1;
									}
								}
								else
								{
									Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur2);
									if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, "") == 0)
										result = -1;
									else
									{
										res = Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur2) - Borland.Vcl.Units.SysUtils.StrToDateTime(aValeur1);
										if (res > (double)0)
											result = -1;
										else if (res < (double)0)
											result = 1;
										else
											result = 0;
									}
								}
							}
							catch (Exception e)
							{
								object e1 = (e is System.Runtime.CompilerServices.RuntimeWrappedException wrappedException ? wrappedException.WrappedException : (object)e);
								Borland.Delphi.Units.System.LastError = e1;
								
									result = ClassCompareValeur(Self, aValeur1, aValeur2, mrConstante.TChampType.ftmrTexte, aIsDecroissant);
								
								Borland.Delphi.Units.System.LastError = null;
							}
							break;
						}
					case mrConstante.TChampType.ftmrDate:
						{
							try{
								if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur2, "") == 0)
								{
									if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, "") == 0)
										result = 0;

									else
									{
										Borland.Vcl.Units.SysUtils.StrToDate(aValeur1);
										result = 1;
									}
								}
								else
								{
									Borland.Vcl.Units.SysUtils.StrToDate(aValeur2);
									if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, "") == 0)
										result = -1;
									else
									{
										res = Borland.Vcl.Units.SysUtils.StrToDate(aValeur2) - Borland.Vcl.Units.SysUtils.StrToDate(aValeur1);
										if (res > (double)0)
											result = -1;
										else if (res < (double)0)
											result = 1;
										else
											result = 0;
									}
								}
							}
							catch (Exception e)
							{
								object e1 = (e is System.Runtime.CompilerServices.RuntimeWrappedException wrappedException ? wrappedException.WrappedException : (object)e);
								Borland.Delphi.Units.System.LastError = e1;
								
									result = ClassCompareValeur(Self, aValeur1, aValeur2, mrConstante.TChampType.ftmrTexte, aIsDecroissant);
								
								Borland.Delphi.Units.System.LastError = null;
							}
							break;
						}
					case mrConstante.TChampType.ftmrTime:
						{
							try{
								if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur2, "") == 0)
								{
									if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, "") == 0)
										result = 0;
									else
									{
										Borland.Vcl.Units.SysUtils.StrToTime(aValeur1);
										result = 1;
									}
								}
								else
								{
									Borland.Vcl.Units.SysUtils.StrToTime(aValeur2);
									if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur1, "") == 0)
										result = -1;
									else
									{
										res = Borland.Vcl.Units.SysUtils.StrToTime(aValeur2) - Borland.Vcl.Units.SysUtils.StrToTime(aValeur1);
										if (res > (double)0)
											result = -1;
										else if (res < (double)0)
											result = 1;
										else
											result = 0;
									}
								}
							}
							catch (Exception e)
							{
								object e1 = (e is System.Runtime.CompilerServices.RuntimeWrappedException wrappedException ? wrappedException.WrappedException : (object)e);
								Borland.Delphi.Units.System.LastError = e1;
								
									result = ClassCompareValeur(Self, aValeur1, aValeur2, mrConstante.TChampType.ftmrTexte, aIsDecroissant);
								
								Borland.Delphi.Units.System.LastError = null;
							}
							break;
						}
					// Any other field type makes every pair tie.
					default:
						{
							result = 0;
							break;
						}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Comparer for sorting this field's values according to FTri and FTypeChamp. It returns
		/// -1, 0 or 1.
		/// </summary>
		public int CompareValeur(string Item1, string Item2)
		{
			int i1 = default, i2 = default;
			int Result;
			// When the podium has an "other" entry, the LibelleAutre value sorts after every other
			// value whatever FTri is. Two LibelleAutre values fall through to the normal order.
			if ((this.FIsPodium) && (this.FPodium.IsAutre))
			{
				if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Item1, this.FPodium.LibelleAutre) == 0) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Item2, this.FPodium.LibelleAutre) != 0))
				{
					return 1;
				}
				else if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Item2, this.FPodium.LibelleAutre) == 0) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Item1, this.FPodium.LibelleAutre) != 0))
				{
					return -1;
				}
			}
			switch (this.FTri)
			{
				case mrConstante.TTriType.tCroissant:
					{
						Result = ClassCompareValeur(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as AggregateInfo, Item1, Item2, this.FTypeChamp, false);
						break;
					}
				case mrConstante.TTriType.tDecroissant:
					{
						// Descending order swaps the items instead of negating the result.
						// ClassCompareValeur explains why true is still passed.
						Result = ClassCompareValeur(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as AggregateInfo, Item2, Item1, this.FTypeChamp, true);
						break;
					}
				// Both count orders rank a value by the integer that FValeurFixerIndex holds at
				// the position where FValeurFixerTriee finds it. A value that is not found gets -1
				// and sorts before every listed value. Example: a value with index 2 against an
				// unlisted value gives 1. Two unlisted values follow the helper's order, and two
				// listed values with equal indexes tie.
				case mrConstante.TTriType.tDescCompte:
				case mrConstante.TTriType.tCroissCompte:
					{
						if (!(this.FValeurFixerTriee.Find(Item1, ref i1)))
							i1 = -1;
						else
							i1 = Borland.Vcl.Units.SysUtils.StrToInt(this.FValeurFixerIndex.get_Strings(i1));
						if (!(this.FValeurFixerTriee.Find(Item2, ref i2)))
							i2 = -1;
						else
							i2 = Borland.Vcl.Units.SysUtils.StrToInt(this.FValeurFixerIndex.get_Strings(i2));
						if (i1 < i2)
							Result = -1;
						else if (i1 > i2)
							Result = 1;
						else if ((i1 == -1) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Item1, Item2) < 0))
							Result = -1;
						else if ((i1 == -1) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Item1, Item2) > 0))
							Result = 1;
						else
							Result = 0;
						break;
					}
				// Uses the same lookup, but unlisted values go after all listed ones; for example,
				// i1 = -1 and i2 = 0 give 1. Unlisted values keep the helper's order among
				// themselves.
				case mrConstante.TTriType.tFixeAjoutFin:
					{
						if (!(this.FValeurFixerTriee.Find(Item1, ref i1)))
							i1 = -1;
						else
							i1 = Borland.Vcl.Units.SysUtils.StrToInt(this.FValeurFixerIndex.get_Strings(i1));
						if (!(this.FValeurFixerTriee.Find(Item2, ref i2)))
							i2 = -1;
						else
							i2 = Borland.Vcl.Units.SysUtils.StrToInt(this.FValeurFixerIndex.get_Strings(i2));
						if ((i1 == -1) && (i2 != -1))
							Result = 1;
						else if ((i1 != -1) && (i2 == -1))
							Result = -1;
						else if (i1 < i2)
							Result = -1;
						else if (i1 > i2)
							Result = 1;
						else if ((i1 == -1) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Item1, Item2) < 0))
							Result = -1;
						else if ((i1 == -1) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Item1, Item2) > 0))
							Result = 1;
						else
							Result = 0;
						break;
					}
				default:
					{
						Result = 0;
						break;
					}
			}
			return Result;
		}
		
		/// <summary>
		/// Returns the cached FIsUsedTriSurIndicateur flag that InitialiserIsUsedTriSurIndicateur
		/// computes. It scans nothing itself.
		/// </summary>
		public bool IsUsedTriSurIndicateur()
		{
			bool result = this.FIsUsedTriSurIndicateur;
			return result;
		}
		/// <summary>
		/// Sets the flag when a checked line field, or failing that a checked column field, names
		/// this field as IndicateurTri with a Tri from tCroissant to tDecroissant in enum order.
		/// The scan stops at the first match. The owner must be a TmrReport, otherwise the cast
		/// throws.
		/// </summary>
		public void InitialiserIsUsedTriSurIndicateur()
		{
			// The flag is reset first so that a field no longer used for sorting ends up false.
			this.FIsUsedTriSurIndicateur = false;
			var r = (mrReport.TmrReport)Borland.Vcl.TComponentHelper.get_Owner(this);
			for (int i = 0, last = r.mrChampLigneList.Count - 1; i <= last; i++)
				if ((object.Equals(r.mrChampLigneList[i].IndicateurTri, this)) && (r.mrChampLigneList[i].IsChecked))
					if (mrConstante.TTriType.tCroissant <= r.mrChampLigneList[i].Tri && r.mrChampLigneList[i].Tri <= mrConstante.TTriType.tDecroissant)
					{
						this.FIsUsedTriSurIndicateur = true;
						break;
					}
			if (!(this.FIsUsedTriSurIndicateur))
			{
				// Column fields are scanned only when no line field matched.
				for (int j = 0, lastColonne = r.mrChampColonneList.Count - 1; j <= lastColonne; j++)
					if ((object.Equals(r.mrChampColonneList[j].IndicateurTri, this)) && (r.mrChampColonneList[j].IsChecked))
						if (mrConstante.TTriType.tCroissant <= r.mrChampColonneList[j].Tri && r.mrChampColonneList[j].Tri <= mrConstante.TTriType.tDecroissant)
						{
							this.FIsUsedTriSurIndicateur = true;
							break;
						}
			}
		}
		
		/// <summary>
		/// Stores the field as the line reference of the percentage settings. Nothing is validated
		/// or recomputed here.
		/// </summary>
		public void SetAffichageReferenceLigne(mrChampReport.TmrChampReport aChpLigne)
		{
			this.FPourcentage.ReferenceLigne = aChpLigne;
		}
		
		public void SetAffichageReferenceColonne(mrChampReport.TmrChampReport aChpColonne)
		{
			this.FPourcentage.ReferenceColonne = aChpColonne;
		}
		
		public void SetAffichageReferenceIndicateur(mrChampReport.TmrChampReport aChpIndicateur)
		{
			this.FPourcentage.ReferenceIndicateur = aChpIndicateur;
		}
		
		/// <summary>
		/// Same pattern for the cumulative settings: the reference is stored as given.
		/// </summary>
		public void SetCumulReferenceLigne(mrChampReport.TmrChampReport aChpLigne)
		{
			this.FCumul.ReferenceLigne = aChpLigne;
		}
		
		public void SetCumulReferenceColonne(mrChampReport.TmrChampReport aChpColonne)
		{
			this.FCumul.ReferenceColonne = aChpColonne;
		}
		
		/// <summary>
		/// Same pattern for the difference and variation settings.
		/// </summary>
		public void SetDifferenceVariationReferenceLigne(mrChampReport.TmrChampReport aChpLigne)
		{
			this.FDifferenceVariation.ReferenceLigne = aChpLigne;
		}
		
		public void SetDifferenceVariationReferenceColonne(mrChampReport.TmrChampReport aChpColonne)
		{
			this.FDifferenceVariation.ReferenceColonne = aChpColonne;
		}
	}
}
