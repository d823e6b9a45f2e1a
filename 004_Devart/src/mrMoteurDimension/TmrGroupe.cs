/*
 * Builds a tree of dimension groups for one axis (rows or columns) of a cross-tab report, fills
 * each group's subtotal records, gives groups and records grid positions along the axis, and
 * writes labels and values into a table. Each group keeps its value (FOccurence), its depth
 * (FNiveau), its detail records, its child groups and one subtotal record per aggregation. Its
 * engine FMoteur, itself a TmrGroupe at the root, supplies the axis type, the dimension counts and
 * the sibling engine of the crossing axis, which many methods call so that crossed totals line up.
 * The methods depend on each other's output: PlacerValeurSousTotaux reads the positions that
 * DonnerPlaceEnregistrement and the DonnerPlace*MoteurFrere methods set, and the subtotal slots
 * that CalculerSousTotal creates. The static ClassCalculer* routines aggregate text values, either
 * over detail records or over the subtotals of child groups.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrMoteurDimension
{
	[TUnitName("mrMoteurDimension")]
	public partial class TmrGroupe
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal global::mrMoteurDimension.TmrMoteurDimension FMoteur;
		/// <summary>
		/// The owning report, cast from the constructor's owner. It supplies the shared subtotal
		/// record list, the total flags, the fixed-value trees, the cell alignment and the subtotal
		/// labels.
		/// </summary>
		protected internal global::mrReport.TmrReport FmrReport;

		/// <summary>
		/// Value of the dimension at FNiveau that this group's records share. GetByOccurence,
		/// DonnerOccurence and the subtotal records all identify a group by this text.
		/// </summary>
		protected internal string FOccurence;
		/// <summary>
		/// Depth in the tree; each child is built with FNiveau + 1. Levels below the engine's own
		/// dimension count belong to its axis, and deeper levels belong to the crossing axis (see
		/// IsMemeNatureQueMoteur).
		/// </summary>
		protected internal int FNiveau;
		/// <summary>
		/// Detail records of this group. The constructor skips it when the instance is the engine
		/// itself, so code reached on the engine must not depend on it.
		/// </summary>
		protected internal mrMoteurDimension.TmrEnregistrementList FmrEnregistrementList;
		protected internal TmrGroupeList FmrGroupeList;
		/// <summary>
		/// One subtotal record per aggregation, indexed by the aggregation's ordinal minus one.
		/// Every slot stays null until CalculerSousTotal creates it, and callers that index a slot
		/// directly need it to exist.
		/// </summary>
		protected internal TmrEnregistrement[] FmrSousTotalArray;
		/// <summary>
		/// Parent group, or null at the root. The ancestor walks stop at level 0, and
		/// GetGroupePrecedent stops at null.
		/// </summary>
		protected internal TmrGroupe FmrGroupeParent;
		protected internal mrChampReport.TmrChampReportList FmrChampSelectList;
		/// <summary>
		/// Copied from the report's IsVider when the group is built, and not refreshed afterwards.
		/// </summary>
		protected internal bool FIsVider;
		/// <summary>
		/// First and last positions this group covers on a row axis, set by
		/// DonnerPlaceEnregistrement. DonnerOccurence uses the range to find the child that holds a
		/// given record.
		/// </summary>
		protected internal int FPlaceLigneMin;
		protected internal int FPlaceLigneMax;
		/// <summary>
		/// Same range as the row pair, used when the engine is a column engine.
		/// </summary>
		protected internal int FPlaceColonneMin;
		protected internal int FPlaceColonneMax;
		/// <summary>
		/// Scratch ordinal. CalculerSousTotauxCroises stores each collected group's index here, so
		/// that the CompareGroupeTag sort can bring back the collection order after a sort by key.
		/// </summary>
		public int Tag;

		/// <summary>
		/// Maps a tree level to a field of the engine's dimension list. A row engine indexes the
		/// list by level directly. A column engine finds its own dimensions after the
		/// FCountDimensionLigne row dimensions and maps deeper levels back to the row dimensions:
		/// with 2 row and 3 column dimensions, level 1 gives index 1 + 2 = 3 and level 4 gives
		/// index 4 - 3 = 1. Any other engine type gives null.
		/// </summary>
		protected internal mrChampReport.TmrChampReport GetChampDimension(int aNiveau)
		{
			mrChampReport.TmrChampReport result = default;
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne:
					result = FMoteur.FmrChampDimensionList[aNiveau];
					break;
				case TMoteurType.mColonne:
					if ((aNiveau < FMoteur.FCountDimensionColonne))
					{
						result = FMoteur.FmrChampDimensionList[aNiveau + FMoteur.FCountDimensionLigne];
					}
					else
					{
						result = FMoteur.FmrChampDimensionList[aNiveau - FMoteur.FCountDimensionColonne];
					}
					break;
				default:
					result = null;
					break;
			}
			return result;
		}

		/// <summary>
		/// Decides whether this group shows a subtotal for aAgreg. A group on the crossing axis
		/// needs its dimension to request aAgreg and must not be at the last overall level. The
		/// last own-axis level defers to the engine's total flag. Other own-axis levels need the
		/// dimension flag plus either the report's total flag for this axis or an empty sibling
		/// engine.
		/// </summary>
		protected internal bool GetIsSousTotalAAfficher(mrConstante.TAgregationType aAgreg)
		{
			bool result = default;
			if (!IsMemeNatureQueMoteur())
			{
				// With 2 row and 2 column dimensions the last overall level is 3; since 3 + 1 is
				// not below 4, that level never shows a subtotal here.
				result = (FNiveau + 1 < (FMoteur.FCountDimensionLigne + FMoteur.FCountDimensionColonne)) && GetChampDimension(FNiveau)[aAgreg];
			}
			else if (IsDernierMemeNatureMoteur())
			{
				result = FMoteur.GetIsTotalAAfficher(aAgreg);
			}
			else
			{
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne:
						result = GetChampDimension(FNiveau)[aAgreg] && (((mrReport.TmrReport)FmrReport).get_TotalLigneArray(aAgreg) || FMoteur.GetmrMoteurFrere().GetIsVide());
						break;
					case TMoteurType.mColonne:
						result = GetChampDimension(FNiveau)[aAgreg] && (((mrReport.TmrReport)FmrReport).get_TotalColonneArray(aAgreg) || FMoteur.GetmrMoteurFrere().GetIsVide());
						break;
					default:
						result = false;
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// A crossed subtotal is shown only when both the row dimension and the column dimension
		/// request aAgreg.
		/// </summary>
		protected internal static bool ClassGetIsSousTotalCroiseAAfficher(TmrGroupeClass Self, mrChampReport.TmrChampReport aChpLigne, mrChampReport.TmrChampReport aChpColonne, mrConstante.TAgregationType aAgreg)
		{
			bool result = aChpLigne[aAgreg] && aChpColonne[aAgreg];
			return result;
		}

		/// <summary>
		/// True while this level still belongs to the engine's own axis, that is, while it is below
		/// the engine's dimension count for that axis. With 2 row dimensions, a row engine's levels
		/// 0 and 1 are its own and levels 2 and up are column levels.
		/// </summary>
		protected internal bool IsMemeNatureQueMoteur()
		{
			bool result = default;
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne:
					result = (FNiveau < FMoteur.FCountDimensionLigne);
					break;
				case TMoteurType.mColonne:
					result = (FNiveau < FMoteur.FCountDimensionColonne);
					break;
				default:
					result = false;
					break;
			}
			return result;
		}

		/// <summary>
		/// True only at the deepest own-axis level (count minus one). Many methods treat this level
		/// as the leaf, where records and totals receive their position.
		/// </summary>
		protected internal bool IsDernierMemeNatureMoteur()
		{
			bool result = default;
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne:
					result = (FNiveau == FMoteur.FCountDimensionLigne - 1);
					break;
				case TMoteurType.mColonne:
					result = (FNiveau == FMoteur.FCountDimensionColonne - 1);
					break;
				default:
					result = false;
					break;
			}
			return result;
		}

		/// <summary>
		/// True one level above the deepest own-axis level (count minus two). With 3 row
		/// dimensions, a row engine answers true at level 1.
		/// </summary>
		protected internal bool IsAvantDernierMemeNatureMoteur()
		{
			bool result = default;
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne:
					result = (FNiveau == FMoteur.FCountDimensionLigne - 2);
					break;
				case TMoteurType.mColonne:
					result = (FNiveau == FMoteur.FCountDimensionColonne - 2);
					break;
				default:
					result = false;
					break;
			}
			return result;
		}

		/// <summary>
		/// Builds crossed subtotals where row dimension aChpLigne meets column dimension
		/// aChpColonne, for aAgreg. Going down the tree, every group whose dimension is aChpColonne
		/// is added to the shared aGroupeList and not descended further. When the walk comes back
		/// up to a group whose dimension is aChpLigne, the groups collected below it are merged by
		/// equal keys, and one crossed record is made per merged set. aGroupeList is cleared at the
		/// end, so each aChpLigne group sees only its own descendants.
		/// </summary>
		protected internal void CalculerSousTotauxCroises(mrChampReport.TmrChampReport aChpLigne, mrChampReport.TmrChampReport aChpColonne, mrConstante.TAgregationType aAgreg, TmrGroupeList aGroupeList, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
		{
			int i;
			int j;
			TmrEnregistrement xEnregistrement;
			TmrGroupe xGroupe;
			mrChampReport.TmrChampReport xChpAComparer = GetChampDimension(FNiveau);
			// Sets the dimension field's current value to this group's value. The sibling engine's
			// GetPlaceLigneSsTotal later reads aChpLigne's value this way to find the matching row
			// group.
			xChpAComparer.SetValeurTexte(FOccurence);
			if (object.Equals(xChpAComparer, aChpColonne))
			{
				aGroupeList.Add(this);
			}
			else
			{
				for (i = 0; i <= FmrGroupeList.Count - 1; i++)
				{
					FmrGroupeList[i].CalculerSousTotauxCroises(aChpLigne, aChpColonne, aAgreg, aGroupeList, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
				}
			}
			// Runs after the recursion above, so by now aGroupeList holds every aChpColonne group
			// under this one. At least one group is needed, since element 0 is read without a
			// check.
			if (object.Equals(xChpAComparer, aChpLigne))
			{
				for (i = 0; i <= aGroupeList.Count - 1; i++)
				{
					// Records the collection order before the sort by key, so that
					// CompareGroupeTag can bring it back inside each merged set.
					aGroupeList[i].Tag = i;
				}
				// Sorting by key puts equal keys next to each other. The loop below then starts a
				// new merged set whenever two neighbours differ: keys A, B, A sort to A, A, B and
				// give the sets {A, A} and {B}.
				aGroupeList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareGroupeTriSimpleCroissant));
				TmrGroupeList xListeColonne = new TmrGroupeList();
				// Helper group that holds one merged set. It is created at level 0 with an empty
				// value and only carries FmrGroupeList, and the finally block releases it.
				TmrGroupe xGroupeColonne = new TmrGroupe(FmrReport, FMoteur, 0, "", this, FmrChampSelectList);
				xListeColonne.Add(xGroupeColonne);
				xGroupeColonne.FmrGroupeList.Add(aGroupeList[0]);
				try
				{
					for (i = 1; i <= aGroupeList.Count - 1; i++)
					{
						if (mrMoteurDimension.Units.mrMoteurDimension.CompareGroupeTriSimpleCroissant(aGroupeList[i], aGroupeList[i - 1]) != 0)
						{
							xGroupeColonne = new TmrGroupe(FmrReport, FMoteur, 0, "", this, FmrChampSelectList);
							xListeColonne.Add(xGroupeColonne);
						}
						xGroupeColonne.FmrGroupeList.Add(aGroupeList[i]);
					}
					for (i = 0; i <= xListeColonne.Count - 1; i++)
					{
						for (j = 0; j <= xListeColonne.Count - 1; j++)
						{
							// Restores the collection order in every merged set. The sort is
							// repeated on each pass of the outer loop.
							xListeColonne[j].FmrGroupeList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareGroupeTag));
						}
						// The crossed record is registered both in the engine's crossed list for
						// aAgreg and in the report's subtotal record list.
						xEnregistrement = new TmrEnregistrement(FMoteur.GetCountChamp(), ((mrReport.TmrReport)FmrReport).mrEnregistrementSousTotauxList, FmrReport, true);
						// The column position comes from the aAgreg subtotal of the set's first
						// group, so that subtotal must already exist and be placed. The row
						// position comes from the sibling engine's subtotal for aChpLigne.
						xEnregistrement.FPlaceColonne = xListeColonne[i].FmrGroupeList[0].FmrSousTotalArray[(int)aAgreg - 1].FPlaceColonne;
						xEnregistrement.FPlaceLigne = FMoteur.GetmrMoteurFrere().GetPlaceLigneSsTotal(aChpLigne, aAgreg);
						xEnregistrement.FIsSousTotalCroiseAfficher = (aChpLigne[aAgreg] && aChpColonne[aAgreg]);
						FMoteur.FmrSousTotalCroiseListArray[(int)aAgreg - 1].Add(xEnregistrement);
						((mrReport.TmrReport)FmrReport).mrEnregistrementSousTotauxList.Add(xEnregistrement);
						// Every row dimension starts at cAll. This group's value and each
						// ancestor's value up to level 0 then overwrite their own levels, so only
						// the dimensions above and at aChpLigne keep a concrete value.
						for (j = 0; j <= FMoteur.FCountDimensionLigne - 1; j++)
						{
							xEnregistrement.AffecterValeur(j, mrConstante.Units.mrConstante.cAll);
						}
						xEnregistrement.AffecterValeur(FNiveau, FOccurence);
						xGroupe = this;
						while (xGroupe.FNiveau > 0)
						{
							xGroupe = xGroupe.FmrGroupeParent;
							xEnregistrement.AffecterValeur(xGroupe.FNiveau, xGroupe.FOccurence);
						}
						// The column dimension values are copied from the first group's subtotal,
						// which already carries the column path.
						for (j = FMoteur.FCountDimensionLigne; j <= FMoteur.FmrChampDimensionList.Count - 1; j++)
						{
							xEnregistrement.AffecterValeur(j, xListeColonne[i].FmrGroupeList[0].FmrSousTotalArray[(int)aAgreg - 1][j]);
						}
						// Rupture fields take their current values, which are the same for every
						// record built in this pass.
						for (j = 0; j <= FMoteur.FmrChampRuptureList.Count - 1; j++)
						{
							xEnregistrement.AffecterValeur(FMoteur.FmrChampRuptureList[j].PlaceDansRequete, FMoteur.FmrChampRuptureList[j].GetValeurTexte(null));
						}
						// A multi-report gathers the detail records of every group in the merged
						// set into a temporary list. Otherwise this group's own detail list is
						// passed. In both cases Calculer works with aIsMoyenneUtiliseGroupe true,
						// so aggregations run over the merged set's subtotals when that set is not
						// empty.
						if (((mrReport.TmrReport)FmrReport).IsMultiReport)
						{
							TmrEnregistrementList xEnregistrementList = new TmrEnregistrementList(FmrEnregistrementList.FmrChampSelectList);
							CollecterEnregistrements(xEnregistrementList, xListeColonne[i].FmrGroupeList);
							Calculer(xEnregistrement, FMoteur.FmrChampIndicateurList, xListeColonne[i].FmrGroupeList, xEnregistrementList, true, null, aAgreg, ClassGetIsSousTotalCroiseAAfficher(ClassType() as TmrGroupeClass, aChpLigne, aChpColonne, aAgreg), false, false, true, true, true, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
							xEnregistrementList.Free();
						}
						else
						{
							Calculer(xEnregistrement, FMoteur.FmrChampIndicateurList, xListeColonne[i].FmrGroupeList, FmrEnregistrementList, true, null, aAgreg, ClassGetIsSousTotalCroiseAAfficher(ClassType() as TmrGroupeClass, aChpLigne, aChpColonne, aAgreg), false, false, true, true, true, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
						}
					}
				}
				finally
				{
					// Runs even when a calculation throws. It releases the helper groups and their
					// lists, and empties aGroupeList for the next aChpLigne group.
					for (i = 0; i <= xListeColonne.Count - 1; i++)
					{
						xListeColonne[i].FmrEnregistrementList.Free();
						xListeColonne[i].FmrGroupeList.Free();
						xListeColonne[i].Free();
					}
					xListeColonne.Free();
					aGroupeList.Clear();
				}
			}
		}

		/// <summary>
		/// Splits this group's records into children at the next level. In the normal case a new
		/// child starts each time the next dimension's value changes between consecutive records,
		/// so the records must already be sorted by that value. When the report fixes the values of
		/// the axis the children belong to, one child is made per node of the fixed-value tree, in
		/// the tree's order, and each record goes to the child whose node matches its value.
		/// </summary>
		protected internal void CreerGroupeEnfant(TmrNoeudFixerV4 aNoeudFixerV4)
		{
			TmrGroupe xGroupe = default;
			int i;
			int xIndex;
			mrChampReport.TmrChampReport xChpDimension;
			mrConstante.TTriType xTri;
			int xIndexIndicDim = FMoteur.FmrChampDimensionList.IndexOf(GetChampDimension(FNiveau + 1));
			// Takes the fixed branch when an inner own-axis level (whose children stay on this
			// axis) has this axis fixed, or when a deepest own-axis or crossing-axis level (whose
			// children are on the crossing axis) has the crossing axis fixed.
			if ((!IsMemeNatureQueMoteur() || IsDernierMemeNatureMoteur() || !((mrReport.TmrReport)FmrReport).IsFixer(FMoteur.FType))
				&& ((IsMemeNatureQueMoteur() && !IsDernierMemeNatureMoteur()) || !((mrReport.TmrReport)FmrReport).IsFixer((FMoteur.FType == TMoteurType.mLigne) ? TMoteurType.mColonne : TMoteurType.mLigne)))
			{
				for (i = 0; i <= FmrEnregistrementList.Count - 1; i++)
				{
					// Index 0 always creates a group, so xGroupe is set before the first Add
					// below.
					if ((i == 0) || (CompareTexte(FmrEnregistrementList[i - 1][xIndexIndicDim], FmrEnregistrementList[i][xIndexIndicDim]) != 0))
					{
						xGroupe = new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, FmrEnregistrementList[i][xIndexIndicDim], this, FmrChampSelectList);
						FmrGroupeList.Add(xGroupe);
					}
					xGroupe.FmrEnregistrementList.Add(FmrEnregistrementList[i]);
				}
				xChpDimension = FMoteur.FmrChampDimensionList[xIndexIndicDim];
				xTri = xChpDimension.Tri;
				// For an alphabetic or custom sort that shows empty elements, each fixed value
				// with no group is inserted at its own index. With fixed values X, Y, Z and data
				// holding only Y, X goes in at 0 and Z at 2, which gives X, Y, Z.
				if (((xTri == mrConstante.TTriType.tAlphaCroissant) || (xTri == mrConstante.TTriType.tAlphaDecroissant) || (xTri == mrConstante.TTriType.tPersonnalise)) && xChpDimension.IsAfficherElementSansValeur)
				{
					for (i = 0; i <= xChpDimension.ValeurFixer.Count - 1; i++)
					{
						if (FmrGroupeList.GetByOccurence(xChpDimension.ValeurFixer[i]) == null)
						{
							FmrGroupeList.Insert(i, new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, xChpDimension.ValeurFixer[i], this, FmrChampSelectList));
						}
					}
				}
				// A group with no records gets a single cAucuneValeur child, so the levels below
				// always have at least one child.
				if (FmrGroupeList.Count == 0)
				{
					FmrGroupeList.Add(new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, mrConstante.Units.mrConstante.cAucuneValeur, this, FmrChampSelectList));
				}
				// Recursion continues while the children are not among the last three levels, or
				// the last two when the sibling engine is empty. With 4 dimensions, level 0 always
				// recurses and level 1 recurses only when the sibling engine is empty.
				if (FNiveau < FMoteur.FmrChampDimensionList.Count - 3 || FNiveau < FMoteur.FmrChampDimensionList.Count - 2 && FMoteur.GetmrMoteurFrere().GetIsVide())
				{
					for (i = 0; i <= FmrGroupeList.Count - 1; i++)
					{
						FmrGroupeList[i].CreerGroupeEnfant(null);
					}
				}
			}
			else
			{
				// At the deepest own-axis level the children belong to the crossing axis, so the
				// crossing axis's fixed tree from the report replaces the node passed in. A row
				// engine takes the column tree.
				if (IsDernierMemeNatureMoteur())
				{
					if (FMoteur.FType == TMoteurType.mLigne)
					{
						aNoeudFixerV4 = ((mrReport.TmrReport)FmrReport).mrFixerColonne;
					}
					else
					{
						aNoeudFixerV4 = ((mrReport.TmrReport)FmrReport).mrFixerLigne;
					}
				}
				// Children follow the tree's node order. Because of this, child i and node i match
				// in the recursion below.
				for (i = 0; i <= aNoeudFixerV4.mrNoeudFixerV4List.Count - 1; i++)
				{
					FmrGroupeList.Add(new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, aNoeudFixerV4.mrNoeudFixerV4List[i].Texte, this, FmrChampSelectList));
				}
				if (FmrGroupeList.Count > 0)
				{
					for (i = 0; i <= FmrEnregistrementList.Count - 1; i++)
					{
						// A record whose value is not in the fixed tree (IndexOf gives -1) is
						// placed in no child.
						xIndex = aNoeudFixerV4.IndexOf(FmrEnregistrementList[i][xIndexIndicDim]);
						if (xIndex != -1)
						{
							FmrGroupeList[xIndex].FmrEnregistrementList.Add(FmrEnregistrementList[i]);
						}
					}
				}
				if ((FNiveau < FMoteur.FmrChampDimensionList.Count - 3) || ((FNiveau < FMoteur.FmrChampDimensionList.Count - 2) && FMoteur.GetmrMoteurFrere().GetIsVide()))
				{
					for (i = 0; i <= FmrGroupeList.Count - 1; i++)
					{
						FmrGroupeList[i].CreerGroupeEnfant(aNoeudFixerV4.FmrNoeudFixerV4List[i]);
					}
				}
			}
		}

		/// <summary>
		/// Fills the subtotal records of this group and then, depth first, of every descendant. The
		/// loop covers every aggregation from aSomme up to, but not including, aAucuneAgreg, and
		/// computes only those that GetIsSousTotalAAfficher shows.
		/// </summary>
		protected internal virtual void AlimenterSousTotalArray(mrChampReport.TmrChampReport aChpIndic, bool aIsForcerCalcul, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
		{
			int i;
			mrConstante.TTriType xTri;
			mrConstante.TAgregationType xAgreg = mrConstante.TAgregationType.aSomme;
			do
			{
				if (GetIsSousTotalAAfficher(xAgreg))
				{
					CalculerSousTotal(xAgreg, aChpIndic, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
				}
				xAgreg++;
			} while (xAgreg != mrConstante.TAgregationType.aAucuneAgreg);
			// A dimension sorted by value that names a sort indicator also gets an aDefaut
			// subtotal of that indicator. aDefaut makes CalculerIndicateur use the indicator's own
			// aggregation.
			if (IsMemeNatureQueMoteur())
			{
				xTri = GetChampDimension(FNiveau).Tri;
				if (((xTri == mrConstante.TTriType.tValeurCroissant) || (xTri == mrConstante.TTriType.tValeurDecroissant)) && GetChampDimension(FNiveau).IndicateurTri != null)
				{
					CalculerSousTotal(mrConstante.TAgregationType.aDefaut, GetChampDimension(FNiveau).IndicateurTri, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
				}
			}
			// A percentage podium on this dimension, or on the next one while it is still on this
			// axis, needs an aPourcentage subtotal of the podium's indicator. CalculerPodium later
			// ranks groups by subtotal slot 6.
			if (IsMemeNatureQueMoteur())
			{
				if (GetChampDimension(FNiveau).IsPodium)
				{
					if (GetChampDimension(FNiveau).Podium.PodiumType == mrConstante.TPodiumType.sPourcentage)
					{
						CalculerSousTotal(mrConstante.TAgregationType.aPourcentage, GetChampDimension(FNiveau).Podium.Indicateur, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
					}
				}
				if (!IsDernierMemeNatureMoteur() && GetChampDimension(FNiveau + 1).IsPodium)
				{
					if (GetChampDimension(FNiveau + 1).Podium.PodiumType == mrConstante.TPodiumType.sPourcentage)
					{
						CalculerSousTotal(mrConstante.TAgregationType.aPourcentage, GetChampDimension(FNiveau + 1).Podium.Indicateur, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
					}
				}
			}
			for (i = 0; i <= FmrGroupeList.Count - 1; i++)
			{
				FmrGroupeList[i].AlimenterSousTotalArray(aChpIndic, aIsForcerCalcul, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
			}
		}

		/// <summary>
		/// Creates the subtotal record for aAgreg once, and computes it when it is new or when
		/// aIsForcerCalcul is set. With aIsRecursif the children are done first, so their results
		/// exist before this level.
		/// </summary>
		protected internal void CalculerSousTotal(mrConstante.TAgregationType aAgreg, mrChampReport.TmrChampReport aChpIndic, bool aIsForcerCalcul, bool aIsRecursif, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
		{
			TmrGroupe xGroupe;
			int i;
			if (aIsRecursif)
			{
				for (i = 0; i <= FmrGroupeList.Count - 1; i++)
				{
					FmrGroupeList[i].CalculerSousTotal(aAgreg, aChpIndic, aIsForcerCalcul, aIsRecursif, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
				}
			}
			// An existing record is left unchanged unless aIsForcerCalcul is set. In that case the
			// ancestor and rupture values below are written again before the new computation.
			if (aIsForcerCalcul || FmrSousTotalArray[(int)aAgreg - 1] == null)
			{
				// A new record starts with every dimension at cAll, and then this group's value is
				// written at its dimension's query position.
				if (FmrSousTotalArray[(int)aAgreg - 1] == null)
				{
					FmrSousTotalArray[(int)aAgreg - 1] = new TmrEnregistrement(FMoteur.GetCountChamp(), ((mrReport.TmrReport)FmrReport).mrEnregistrementSousTotauxList, FmrReport, true);
					((mrReport.TmrReport)FmrReport).mrEnregistrementSousTotauxList.Add(FmrSousTotalArray[(int)aAgreg - 1]);
					for (i = 0; i <= FMoteur.FmrChampDimensionList.Count - 1; i++)
					{
						FmrSousTotalArray[(int)aAgreg - 1].AffecterValeur(i, mrConstante.Units.mrConstante.cAll);
					}
					FmrSousTotalArray[(int)aAgreg - 1].AffecterValeur(GetChampDimension(FNiveau).PlaceDansRequete, FOccurence);
				}
				// Each ancestor writes its value at its own dimension's position, up to level 0.
				xGroupe = this;
				while (xGroupe.FNiveau > 0)
				{
					xGroupe = xGroupe.FmrGroupeParent;
					FmrSousTotalArray[(int)aAgreg - 1].AffecterValeur(xGroupe.GetChampDimension(xGroupe.FNiveau).PlaceDansRequete, xGroupe.FOccurence);
				}
				for (i = 0; i <= FMoteur.FmrChampRuptureList.Count - 1; i++)
				{
					FmrSousTotalArray[(int)aAgreg - 1].AffecterValeur(FMoteur.FmrChampRuptureList[i].PlaceDansRequete, FMoteur.FmrChampRuptureList[i].GetValeurTexte(null));
				}
				// aIsMoyenneUtiliseGroupe is false here, so CalculerIndicateur aggregates this
				// group's detail records, not the subtotals of its children.
				Calculer(FmrSousTotalArray[(int)aAgreg - 1], FMoteur.FmrChampIndicateurList, FmrGroupeList, FmrEnregistrementList, false, aChpIndic, aAgreg, GetIsSousTotalAAfficher(aAgreg), true, aIsForcerCalcul, true, aIsForcerCalcul, false, aIndexCacherSousTotalLigneList, aIndexCacherSousTotalColonneList);
			}
		}

		/// <summary>
		/// Searches this engine's tree, normally the sibling engine, for the group whose dimension
		/// is aChpDimension and whose value is that field's current value, and returns the row
		/// position of its aAgreg subtotal, or -1 when no group matches. Levels still on this axis
		/// try every child until one answers. On the crossing axis only the child matching the next
		/// dimension's current value is followed, so that value must have been set with
		/// SetValeurTexte beforehand. At least one child is needed at every level the search
		/// passes.
		/// </summary>
		protected internal int GetPlaceLigneSsTotal(mrChampReport.TmrChampReport aChpDimension, mrConstante.TAgregationType aAgreg)
		{
			int result = - 1;
			TmrGroupe xGroupe;
			int i;
			mrChampReport.TmrChampReport xChampAComparer = GetChampDimension(FNiveau + 1);
			// When the children carry aChpDimension, the group is looked up directly by the
			// field's current value, and its aAgreg subtotal must exist.
			if ((object.Equals(xChampAComparer, aChpDimension)))
			{
				xGroupe = FmrGroupeList.GetByOccurence(aChpDimension.GetValeurTexte(null));
				if (xGroupe != null)
				{
					result = xGroupe.FmrSousTotalArray[(int)aAgreg - 1].FPlaceLigne;
				}
			}
			else if (FmrGroupeList[0].IsMemeNatureQueMoteur())
			{
				// Stops at the first child that gives a position other than -1.
				for (i = 0; i <= FmrGroupeList.Count - 1; i++)
				{
					result = FmrGroupeList[i].GetPlaceLigneSsTotal(aChpDimension, aAgreg);
					if (result != (- 1))
					{
						break;
					}
				}
			}
			else
			{
				// On the crossing axis the path is set by the next dimension's current value, not
				// by scanning every child.
				xGroupe = FmrGroupeList.GetByOccurence(xChampAComparer.GetValeurTexte(null));
				if (xGroupe != null)
				{
					result = xGroupe.GetPlaceLigneSsTotal(aChpDimension, aAgreg);
				}
			}
			return result;
		}

		/// <summary>
		/// Same search as GetPlaceLigneSsTotal, but returns the column position of the matching
		/// subtotal.
		/// </summary>
		protected internal int GetPlaceColonneSsTotal(mrChampReport.TmrChampReport aChpDimension, mrConstante.TAgregationType aAgreg)
		{
			int result = - 1;
			TmrGroupe xGroupe;
			int i;
			mrChampReport.TmrChampReport xChampAComparer = GetChampDimension(FNiveau + 1);
			if ((object.Equals(xChampAComparer, aChpDimension)))
			{
				xGroupe = FmrGroupeList.GetByOccurence(aChpDimension.GetValeurTexte(null));
				if (xGroupe != null)
				{
					result = xGroupe.FmrSousTotalArray[(int)aAgreg - 1].FPlaceColonne;
				}
			}
			else if (FmrGroupeList[0].IsMemeNatureQueMoteur())
			{
				for (i = 0; i <= FmrGroupeList.Count - 1; i++)
				{
					result = FmrGroupeList[i].GetPlaceColonneSsTotal(aChpDimension, aAgreg);
					if (result != (- 1))
					{
						break;
					}
				}
			}
			else
			{
				xGroupe = FmrGroupeList.GetByOccurence(xChampAComparer.GetValeurTexte(null));
				if (xGroupe != null)
				{
					result = xGroupe.GetPlaceColonneSsTotal(aChpDimension, aAgreg);
				}
			}
			return result;
		}

		/// <summary>
		/// Gives positions along this engine's axis in a depth-first walk and returns the next free
		/// position. At each group the order is: head subtotals, then children, then, at the
		/// deepest own-axis level, one position for the records and subtotals, then foot subtotals.
		/// Example for a row engine with 2 row dimensions and a Sum head subtotal at level 0,
		/// starting at 5: the subtotal takes 5, the two leaf children take 6 and 7, the walk
		/// returns 8, and the level 0 group spans 6 to 7.
		/// </summary>
		protected internal int DonnerPlaceEnregistrement(int aPlaceCurseur, TmrIndexList aIndexTotalLigneList, TmrIndexList aIndexTotalColonneList)
		{
			mrConstante.TAgregationType xAgreg;
			int xPlaceCurseur = aPlaceCurseur;
			int i;
			mrChampReport.TmrChampReport xChpDim = GetChampDimension(FNiveau);
			// Sets the field's current value, which the sibling engine's
			// DonnerPlaceSousTotalMoteurFrere reads to follow the matching branch.
			xChpDim.SetValeurTexte(FOccurence);
			// Head subtotals exist only on own-axis levels above the deepest one whose dimension
			// puts its subtotals at the top.
			if (IsMemeNatureQueMoteur() && !IsDernierMemeNatureMoteur() && (xChpDim.PositionSousTotal == mrConstante.TPositionTotalType.ptTete))
			{
				xAgreg = mrConstante.TAgregationType.aSomme;
				do
				{
					if (GetIsSousTotalAAfficher(xAgreg))
					{
						switch (FMoteur.FType)
						{
							case TMoteurType.mLigne:
								FmrSousTotalArray[(int)xAgreg - 1].FPlaceLigne = xPlaceCurseur;
								break;
							case TMoteurType.mColonne:
								FmrSousTotalArray[(int)xAgreg - 1].FPlaceColonne = xPlaceCurseur;
								break;
						}
					}
					// The cursor moves forward for every aggregation the dimension requests, even
					// one this group does not show, so that every group at this level uses the
					// same number of positions. The sibling engine is given the same position for
					// its crossed subtotal.
					if (xChpDim[xAgreg])
					{
						FMoteur.GetmrMoteurFrere().DonnerPlaceSousTotalMoteurFrere(xPlaceCurseur, xAgreg, xChpDim, aIndexTotalLigneList, aIndexTotalColonneList);
						xPlaceCurseur++;
					}
					xAgreg++;
				} while (xAgreg != mrConstante.TAgregationType.aAucuneAgreg);
			}
			// The group's range starts after its head subtotals.
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne:
					FPlaceLigneMin = xPlaceCurseur;
					break;
				case TMoteurType.mColonne:
					FPlaceColonneMin = xPlaceCurseur;
					break;
			}
			for (i = 0; i <= FmrGroupeList.Count - 1; i++)
			{
				xPlaceCurseur = FmrGroupeList[i].DonnerPlaceEnregistrement(xPlaceCurseur, aIndexTotalLigneList, aIndexTotalColonneList);
			}
			// The range end depends on the level. The deepest own-axis level ends at the cursor,
			// which is its own single position. Inner own-axis levels end at cursor - 1 because
			// their children have already moved past it. Crossing-axis levels end at the cursor
			// because they do not move it forward.
			if (IsDernierMemeNatureMoteur())
			{
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne:
						FPlaceLigneMax = xPlaceCurseur;
						break;
					case TMoteurType.mColonne:
						FPlaceColonneMax = xPlaceCurseur;
						break;
				}
			}
			else if (IsMemeNatureQueMoteur())
			{
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne:
						FPlaceLigneMax = xPlaceCurseur - 1;
						break;
					case TMoteurType.mColonne:
						FPlaceColonneMax = xPlaceCurseur - 1;
						break;
				}
			}
			else
			{
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne:
						FPlaceLigneMax = xPlaceCurseur;
						break;
					case TMoteurType.mColonne:
						FPlaceColonneMax = xPlaceCurseur;
						break;
				}
			}
			// At the deepest own-axis level, every detail record and every shown subtotal takes
			// the same position, and the cursor then moves forward by one.
			if (IsDernierMemeNatureMoteur())
			{
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne:
						for (i = 0; i <= FmrEnregistrementList.Count - 1; i++)
						{
							FmrEnregistrementList[i].FPlaceLigne = xPlaceCurseur;
						}
						xAgreg = mrConstante.TAgregationType.aSomme;
						do
						{
							if (GetIsSousTotalAAfficher(xAgreg))
							{
								FmrSousTotalArray[(int)xAgreg - 1].FPlaceLigne = xPlaceCurseur;
							}
							xAgreg++;
						} while (xAgreg != mrConstante.TAgregationType.aAucuneAgreg);
						break;
					case TMoteurType.mColonne:
						for (i = 0; i <= FmrEnregistrementList.Count - 1; i++)
						{
							FmrEnregistrementList[i].FPlaceColonne = xPlaceCurseur;
						}
						xAgreg = mrConstante.TAgregationType.aSomme;
						do
						{
							if (GetIsSousTotalAAfficher(xAgreg))
							{
								FmrSousTotalArray[(int)xAgreg - 1].FPlaceColonne = xPlaceCurseur;
							}
							xAgreg++;
						} while (xAgreg != mrConstante.TAgregationType.aAucuneAgreg);
						break;
				}
				xPlaceCurseur++;
			}
			else if (!IsMemeNatureQueMoteur())
			{
				// A crossing-axis group shares the position of the deepest own-axis ancestor above
				// it for its shown subtotals, and does not move the cursor.
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne:
						xAgreg = mrConstante.TAgregationType.aSomme;
						do
						{
							if (GetIsSousTotalAAfficher(xAgreg))
							{
								FmrSousTotalArray[(int)xAgreg - 1].FPlaceLigne = xPlaceCurseur;
							}
							xAgreg++;
						} while (xAgreg != mrConstante.TAgregationType.aAucuneAgreg);
						break;
					case TMoteurType.mColonne:
						xAgreg = mrConstante.TAgregationType.aSomme;
						do
						{
							if (GetIsSousTotalAAfficher(xAgreg))
							{
								FmrSousTotalArray[(int)xAgreg - 1].FPlaceColonne = xPlaceCurseur;
							}
							xAgreg++;
						} while (xAgreg != mrConstante.TAgregationType.aAucuneAgreg);
						break;
				}
			}
			// Foot subtotals follow the children and use the same rules as the head subtotals.
			if (IsMemeNatureQueMoteur() && !IsDernierMemeNatureMoteur() && (xChpDim.PositionSousTotal == mrConstante.TPositionTotalType.ptPied))
			{
				xAgreg = mrConstante.TAgregationType.aSomme;
				do
				{
					if (GetIsSousTotalAAfficher(xAgreg))
					{
						switch (FMoteur.FType)
						{
							case TMoteurType.mLigne:
								FmrSousTotalArray[(int)xAgreg - 1].FPlaceLigne = xPlaceCurseur;
								break;
							case TMoteurType.mColonne:
								FmrSousTotalArray[(int)xAgreg - 1].FPlaceColonne = xPlaceCurseur;
								break;
						}
					}
					if (xChpDim[xAgreg])
					{
						FMoteur.GetmrMoteurFrere().DonnerPlaceSousTotalMoteurFrere(xPlaceCurseur, xAgreg, xChpDim, aIndexTotalLigneList, aIndexTotalColonneList);
						xPlaceCurseur++;
					}
					xAgreg++;
				} while (xAgreg != mrConstante.TAgregationType.aAucuneAgreg);
			}
			return xPlaceCurseur;
		}

		/// <summary>
		/// Gives this engine's subtotals the position of a grand total of the crossing axis. A row
		/// engine sets FPlaceColonne and a column engine sets FPlaceLigne, for every shown aAgreg
		/// subtotal from this group down to the deepest own-axis level.
		/// </summary>
		protected internal void DonnerPlaceTotalMoteurFrere(int aPlaceCurseur, mrConstante.TAgregationType aAgreg)
		{
			int i;
			if (GetIsSousTotalAAfficher(aAgreg))
			{
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne:
						FmrSousTotalArray[(int)aAgreg - 1].FPlaceColonne = aPlaceCurseur;
						break;
					case TMoteurType.mColonne:
						FmrSousTotalArray[(int)aAgreg - 1].FPlaceLigne = aPlaceCurseur;
						break;
				}
			}
			if (!IsDernierMemeNatureMoteur())
			{
				for (i = 0; i <= FmrGroupeList.Count - 1; i++)
				{
					FmrGroupeList[i].DonnerPlaceTotalMoteurFrere(aPlaceCurseur, aAgreg);
				}
			}
		}

		/// <summary>
		/// Called on the sibling engine while DonnerPlaceEnregistrement gives positions. It finds
		/// the groups whose dimension is aChampDim and gives their shown aAgreg subtotal the
		/// crossed position, as a column on a row engine or a row on a column engine. Own-axis
		/// children are all visited. On the crossing axis only the child whose value equals the
		/// next dimension's current value is followed. A group at a level short of aChampDim must
		/// have at least one child.
		/// </summary>
		protected internal void DonnerPlaceSousTotalMoteurFrere(int aPlaceCurseur, mrConstante.TAgregationType aAgreg, mrChampReport.TmrChampReport aChampDim, TmrIndexList aIndexTotalLigneList, TmrIndexList aIndexTotalColonneList)
		{
			TmrGroupe xGroupe;
			int i;
			if (object.Equals(GetChampDimension(FNiveau), aChampDim))
			{
				if (GetIsSousTotalAAfficher(aAgreg))
				{
					switch (FMoteur.FType)
					{
						case TMoteurType.mLigne:
							FmrSousTotalArray[(int)aAgreg - 1].FPlaceColonne = aPlaceCurseur;
							break;
						case TMoteurType.mColonne:
							FmrSousTotalArray[(int)aAgreg - 1].FPlaceLigne = aPlaceCurseur;
							break;
					}
				}
			}
			else if (FmrGroupeList[0].IsMemeNatureQueMoteur())
			{
				for (i = 0; i <= FmrGroupeList.Count - 1; i++)
				{
					FmrGroupeList[i].DonnerPlaceSousTotalMoteurFrere(aPlaceCurseur, aAgreg, aChampDim, aIndexTotalLigneList, aIndexTotalColonneList);
				}
			}
			else
			{
				xGroupe = FmrGroupeList.GetByOccurence(GetChampDimension(FNiveau + 1).GetValeurTexte(null));
				if (xGroupe != null)
				{
					xGroupe.DonnerPlaceSousTotalMoteurFrere(aPlaceCurseur, aAgreg, aChampDim, aIndexTotalLigneList, aIndexTotalColonneList);
				}
			}
		}

		/// <summary>
		/// Writes dimension labels into aTableau along this engine's axis and returns the next free
		/// position. Above the deepest own-axis level, the children are laid out first and this
		/// group's value then fills every position they used. At the deepest own-axis level the
		/// value fills aNbreIndicateur positions. Example with 2 indicators: two leaf children fill
		/// 0-1 and 2-3, and their parent's value is written at 0 to 3.
		/// </summary>
		protected internal int PlacerValeurDimension(TmrTableauSimple aTableau, int aNbreIndicateur, int aPlaceCurseurInitiale, int aDecalageLibelleColonne, int aDecalageIndicateurAmont)
		{
			int i;
			int xPlaceDebut;
			TableauLayoutState xEtat = new TableauLayoutState();
			xEtat.aDecalageIndicateurAmont = aDecalageIndicateurAmont;
			xEtat.aDecalageLibelleColonne = aDecalageLibelleColonne;
			xEtat.aNbreIndicateur = aNbreIndicateur;
			xEtat.aTableau = aTableau;
			xEtat.Result = aPlaceCurseurInitiale;
			// Subtotal labels at the head come before the children's positions, and labels at the
			// foot come after them.
			PlacerLibellesSousTotaux(ref xEtat, this, mrConstante.TPositionTotalType.ptTete);
			if (!IsDernierMemeNatureMoteur())
			{
				xPlaceDebut = xEtat.Result;
				for (i = 0; i <= FmrGroupeList.Count - 1; i++)
				{
					xEtat.Result = FmrGroupeList[i].PlacerValeurDimension(xEtat.aTableau, xEtat.aNbreIndicateur, xEtat.Result, xEtat.aDecalageLibelleColonne, xEtat.aDecalageIndicateurAmont);
				}
				// Row engines write at (position, level + indicator offset). Column engines write
				// at (level + label offset + indicator offset, position).
				for (i = xPlaceDebut; i <= xEtat.Result - 1; i++)
				{
					switch (FMoteur.FType)
					{
						case TMoteurType.mLigne:
							xEtat.aTableau.Alimenter(i, FNiveau + xEtat.aDecalageIndicateurAmont, FOccurence, mrFormatCellule.TDispositionCelluleType.rnpLigneValeur, null, GetChampDimension(FNiveau), ((mrReport.TmrReport)FmrReport).AlignementIndicateurTableau, true);
							break;
						case TMoteurType.mColonne:
							xEtat.aTableau.Alimenter(FNiveau + xEtat.aDecalageLibelleColonne + xEtat.aDecalageIndicateurAmont, i, FOccurence, mrFormatCellule.TDispositionCelluleType.rnpColonneValeur, null, GetChampDimension(FNiveau), ((mrReport.TmrReport)FmrReport).AlignementIndicateurTableau, true);
							break;
					}
				}
			}
			else
			{
				for (i = 0; i <= xEtat.aNbreIndicateur - 1; i++)
				{
					switch (FMoteur.FType)
					{
						case TMoteurType.mLigne:
							xEtat.aTableau.Alimenter(i + xEtat.Result, FNiveau + xEtat.aDecalageIndicateurAmont, FOccurence, mrFormatCellule.TDispositionCelluleType.rnpLigneValeur, null, GetChampDimension(FNiveau), ((mrReport.TmrReport)FmrReport).AlignementIndicateurTableau, true);
							break;
						case TMoteurType.mColonne:
							xEtat.aTableau.Alimenter(FNiveau + xEtat.aDecalageLibelleColonne + xEtat.aDecalageIndicateurAmont, i + xEtat.Result, FOccurence, mrFormatCellule.TDispositionCelluleType.rnpColonneValeur, null, GetChampDimension(FNiveau), ((mrReport.TmrReport)FmrReport).AlignementIndicateurTableau, true);
							break;
					}
				}
				xEtat.Result = xEtat.Result + xEtat.aNbreIndicateur;
			}
			PlacerLibellesSousTotaux(ref xEtat, this, mrConstante.TPositionTotalType.ptPied);
			return xEtat.Result;
		}

		/// <summary>
		/// Sorts every existing subtotal record of this subtree into two lists. Records whose
		/// aggregation is aIndicAgregation or aPourcentage, and that GetIsReference matches against
		/// the first entry of aEnregistrementRefList, join that list. All others go to
		/// aEnregistrementTraitList. aEnregistrementRefList must already hold at least one record.
		/// </summary>
		protected internal void RecupererEnregistrementRefList(mrConstante.TAgregationType aIndicAgregation, TmrEnregistrementList aEnregistrementTraitList, TmrEnregistrementList aEnregistrementRefList)
		{
			int i;
			mrConstante.TAgregationType xAgreg = mrConstante.TAgregationType.aSomme;
			do
			{
				if (FmrSousTotalArray[(int)xAgreg - 1] != null)
				{
					if (((xAgreg == aIndicAgregation) || (xAgreg == mrConstante.TAgregationType.aPourcentage)) && FmrSousTotalArray[(int)xAgreg - 1].GetIsReference(aEnregistrementRefList[0]))
					{
						aEnregistrementRefList.Add(FmrSousTotalArray[(int)xAgreg - 1]);
					}
					else
					{
						aEnregistrementTraitList.Add(FmrSousTotalArray[(int)xAgreg - 1]);
					}
				}
				xAgreg++;
			} while (xAgreg != mrConstante.TAgregationType.aAucuneAgreg);
			for (i = 0; i <= FmrGroupeList.Count - 1; i++)
			{
				FmrGroupeList[i].RecupererEnregistrementRefList(aIndicAgregation, aEnregistrementTraitList, aEnregistrementRefList);
			}
		}

		/// <summary>
		/// Applies an indicator operation to the detail records of the groups at the operation's
		/// reference dimension. xVerticale chooses between the row reference and the column
		/// reference, and also the sort direction that gives the records their display order first.
		/// </summary>
		protected internal void Operer(mrChampReport.TmrChampReport aIndic, mrChampReport.TOperationIndicateur aOperation)
		{
			int i;
			mrChampReport.TmrChampReport xChpOperCalcul;
			bool xVerticale;
			// A row engine works vertically when the sibling engine is empty. A column engine
			// works vertically when the sibling engine is not empty.
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne:
					xVerticale = FMoteur.GetmrMoteurFrere().GetIsVide();
					break;
				case TMoteurType.mColonne:
					xVerticale = !FMoteur.GetmrMoteurFrere().GetIsVide();
					break;
				default:
					xVerticale = false;
					break;
			}
			if (xVerticale)
			{
				xChpOperCalcul = aOperation.ReferenceLigne;
			}
			else
			{
				xChpOperCalcul = aOperation.ReferenceColonne;
			}
			// A null reference applies at the deepest own-axis level. Otherwise the walk goes down
			// until the level whose dimension is the reference.
			if ((xChpOperCalcul == null && IsDernierMemeNatureMoteur()) || object.Equals(xChpOperCalcul, GetChampDimension(FNiveau)))
			{
				if (xVerticale)
				{
					FmrEnregistrementList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementPlaceLigne));
				}
				else
				{
					FmrEnregistrementList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementPlaceColonne));
				}
				FmrEnregistrementList.Operer(aIndic, aOperation);
			}
			else
			{
				for (i = 0; i <= FmrGroupeList.Count - 1; i++)
				{
					FmrGroupeList[i].Operer(aIndic, aOperation);
				}
			}
		}

		/// <summary>
		/// Adds to aIndexList the cell index of the first detail record of chosen groups, computed
		/// as position × aCountIndicateur + aIndexIndic + aDecalage. For example, FPlaceLigne 3, 2
		/// indicators, indicator 1 and offset 4 give 3 × 2 + 1 + 4 = 11. Above aChpDimension every
		/// child is searched. At aChpDimension, and below it once the argument becomes null, only
		/// the first child is followed down to a leaf.
		/// </summary>
		protected internal virtual void AddPremierEnregistrementList(TmrIndexList aIndexList, mrChampReport.TmrChampReport aChpDimension, int aCountIndicateur, int aIndexIndic, int aDecalage)
		{
			int i;
			if (IsDernierMemeNatureMoteur())
			{
				switch (FMoteur.FType)
				{
					case TMoteurType.mLigne:
						if (FmrEnregistrementList.Count > 0)
						{
							aIndexList.Add(new TmrIndex(FmrEnregistrementList[0].FPlaceLigne * aCountIndicateur + aIndexIndic + aDecalage));
						}
						break;
					case TMoteurType.mColonne:
						if (FmrEnregistrementList.Count > 0)
						{
							aIndexList.Add(new TmrIndex(FmrEnregistrementList[0].FPlaceColonne * aCountIndicateur + aIndexIndic + aDecalage));
						}
						break;
				}
			}
			else if (aChpDimension == null)
			{
				if (FmrGroupeList.Count > 0)
				{
					FmrGroupeList[0].AddPremierEnregistrementList(aIndexList, null, aCountIndicateur, aIndexIndic, aDecalage);
				}
			}
			else if (object.Equals(aChpDimension, GetChampDimension(FNiveau)))
			{
				if (FmrGroupeList.Count > 0)
				{
					FmrGroupeList[0].AddPremierEnregistrementList(aIndexList, null, aCountIndicateur, aIndexIndic, aDecalage);
				}
			}
			else
			{
				for (i = 0; i <= FmrGroupeList.Count - 1; i++)
				{
					FmrGroupeList[i].AddPremierEnregistrementList(aIndexList, aChpDimension, aCountIndicateur, aIndexIndic, aDecalage);
				}
			}
		}

		/// <summary>
		/// Tells whether this level is at or below the reference dimension of a cumulative
		/// operation on the axis the cumul runs along. Any mode other than aCumul gives false. At
		/// the deepest own-axis level, only a null reference on the crossing axis counts. Other
		/// levels compare FNiveau with the reference's index in the dimension list, shifted to this
		/// engine's numbering.
		/// </summary>
		protected internal bool IsCumulCalculSommeDernierElement(mrChampReport.TOperationIndicateur aOperation)
		{
			bool result = default;
			if (aOperation.Mode != mrConstante.TOperationIndicateurType.aCumul)
			{
				result = false;
			}
			else
			{
				if (IsDernierMemeNatureMoteur())
				{
					if (FMoteur.FType == TMoteurType.mLigne)
					{
						result = ((aOperation.IsReferenceColonne) && (aOperation.ReferenceColonne == null));
					}
					else
					{
						result = ((aOperation.IsReferenceLigne) && (aOperation.ReferenceLigne == null));
					}
				}
				else
				{
					if (!IsMemeNatureQueMoteur())
					{
						if (FMoteur.FType == TMoteurType.mLigne)
						{
							result = aOperation.IsReferenceColonne;
							if ((result && (aOperation.ReferenceColonne != null)))
							{
								// For a row engine, crossing-axis levels line up with the list
								// index. For example, level 3 against a column reference at index
								// 2 gives true.
								result = (FNiveau >= FMoteur.FmrChampDimensionList.IndexOf(aOperation.ReferenceColonne));
							}
						}
						else
						{
							result = aOperation.IsReferenceLigne;
							if ((result && (aOperation.ReferenceLigne != null)))
							{
								// For a column engine, row levels sit FCountDimensionColonne above
								// the list index. With 3 column dimensions, level 4 becomes 1 and
								// is compared with the row reference's index.
								result = (FNiveau - FMoteur.FCountDimensionColonne >= FMoteur.FmrChampDimensionList.IndexOf(aOperation.ReferenceLigne));
							}
						}
					}
					else
					{
						if (FMoteur.FType == TMoteurType.mLigne)
						{
							result = aOperation.IsReferenceLigne;
							if ((result && (aOperation.ReferenceLigne != null)))
							{
								result = (FNiveau >= FMoteur.FmrChampDimensionList.IndexOf(aOperation.ReferenceLigne));
							}
						}
						else
						{
							result = aOperation.IsReferenceColonne;
							if ((result && (aOperation.ReferenceColonne != null)))
							{
								// For a column engine, column references in the list come after
								// the row dimensions. A column reference at index 3 with 2 row
								// dimensions becomes level 1.
								result = (FNiveau >= FMoteur.FmrChampDimensionList.IndexOf(aOperation.ReferenceColonne) - FMoteur.FCountDimensionLigne);
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Duplicate filtering is on only in a multi-report, for an indicator whose source field
		/// has duplicates, at a level above the last dimension, and when the next level's dimension
		/// is one of the indicator's duplicating dimensions.
		/// </summary>
		protected internal bool IsFiltrerDupliqued(mrChampReport.TmrChampReport aIndicateur)
		{
			bool result;
			if (!((mrReport.TmrReport)FmrReport).IsMultiReport)
			{
				result = false;
			}
			else if (aIndicateur.mrChampSource == null)
			{
				result = false;
			}
			else if (!((mrChampReport.TmrChampReport)aIndicateur.mrChampSource).HasDuplicata)
			{
				result = false;
			}
			else if (FNiveau >= FMoteur.FmrChampDimensionList.Count - 1)
			{
				result = false;
			}
			else
			{
				result = aIndicateur.mrDimensionDuplicanteList.IndexOf(GetChampDimension(FNiveau + 1)) != - 1;
			}
			return result;
		}

		/// <summary>
		/// Returns the group just before this one at the same level, or null at the root or at
		/// level aIndexChpArret. The previous sibling is used when there is one. Otherwise the
		/// parent's previous group is found recursively and its last child is taken, so the search
		/// crosses parent boundaries. For example, a first child under P2 gets the last child of
		/// P1.
		/// </summary>
		protected internal TmrGroupe GetGroupePrecedent(int aIndexChpArret, TmrEnregistrement aEnregistrementReference, bool aIsAligned)
		{
			TmrGroupe result = default;
			if (FmrGroupeParent == null)
			{
				result = null;
			}
			else if (FNiveau == aIndexChpArret)
			{
				result = null;
			}
			else if (!(IsMemeNatureQueMoteur()) && (aIsAligned))
			{
				// On the crossing axis with aIsAligned, the previous parent's child is taken by
				// the value that aEnregistrementReference holds for this dimension, not by order.
				// The result is null when that parent has no such value.
				result = FmrGroupeParent.GetGroupePrecedent(aIndexChpArret, aEnregistrementReference, aIsAligned);
				if (result != null)
				{
					result = result.FmrGroupeList.GetByOccurence(aEnregistrementReference[GetChampDimension(FNiveau).PlaceDansRequete]);
				}
			}
			else if (FmrGroupeParent.FmrGroupeList.IndexOf(this) != 0)
			{
				result = FmrGroupeParent.FmrGroupeList[FmrGroupeParent.FmrGroupeList.IndexOf(this) - 1];
			}
			else
			{
				result = FmrGroupeParent.GetGroupePrecedent(aIndexChpArret, aEnregistrementReference, aIsAligned);
				if (result != null)
				{
					result = result.FmrGroupeList[result.FmrGroupeList.Count - 1];
				}
			}
			return result;
		}

		/// <summary>
		/// aOwner must be a TmrReport, since it is cast to one twice. The engine, a
		/// TmrMoteurDimension derived from this class, gets no detail list. Every group gets an
		/// empty child list and seven subtotal slots.
		/// </summary>
		public TmrGroupe(mrOwnerFiltre.TmrOwnerFiltre aOwner, TmrMoteurDimension aMoteur, int aNiveau, string aOccurence, TmrGroupe aGroupeParent, mrChampReport.TmrChampReportList aChpSelectList)
		{
			FmrSousTotalArray = new TmrEnregistrement[7];
			FmrReport = (global::mrReport.TmrReport)aOwner;
			FmrChampSelectList = aChpSelectList;
			FIsVider = ((mrReport.TmrReport)aOwner).IsVider;
			if (!(this is TmrMoteurDimension))
			{
				FmrEnregistrementList = new TmrEnregistrementList(FmrChampSelectList);
			}
			FmrGroupeList = new TmrGroupeList();
			mrConstante.TAgregationType xAgreg = mrConstante.TAgregationType.aSomme;
			do
			{
				FmrSousTotalArray[(int)xAgreg - 1] = null;
				xAgreg++;
			} while (xAgreg != mrConstante.TAgregationType.aAucuneAgreg);
			FNiveau = aNiveau;
			FOccurence = aOccurence;
			FmrGroupeParent = aGroupeParent;
			FMoteur = aMoteur;
		}

		/// <summary>
		/// Releases the detail list when this instance has one, then the children through the group
		/// list's Liberer, then this object.
		/// </summary>
		public virtual void Liberer()
		{
			if (!(this is TmrMoteurDimension))
			{
				FmrEnregistrementList.Free();
			}
			FmrGroupeList.Liberer();
			Free();
		}

		/// <summary>
		/// Sorts the children by indicator value when the next dimension asks for a sort by value
		/// and names its indicator. It recurses while the children are above the deepest own-axis
		/// level: with 3 row dimensions, a row engine's level 0 recurses into level 1, and level 1
		/// does not recurse further.
		/// </summary>
		public void TrierSuivantIndicateur()
		{
			int i;
			mrConstante.TTriType xTri = GetChampDimension(FNiveau + 1).Tri;
			if (((xTri == mrConstante.TTriType.tValeurCroissant) || (xTri == mrConstante.TTriType.tValeurDecroissant)) && GetChampDimension(FNiveau + 1).IndicateurTri != null)
			{
				FmrGroupeList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareGroupeTriIndicateur));
			}
			if (((FMoteur.FType == TMoteurType.mLigne) && FNiveau + 1 != FMoteur.FCountDimensionLigne - 1) || ((FMoteur.FType == TMoteurType.mColonne) && FNiveau + 1 != FMoteur.FCountDimensionColonne - 1))
			{
				for (i = 0; i <= FmrGroupeList.Count - 1; i++)
				{
					FmrGroupeList[i].TrierSuivantIndicateur();
				}
			}
		}

		/// <summary>
		/// Writes the values of every shown subtotal into the table, children first. The cell style
		/// depends on the level: a subtotal of the crossing axis, the total of the deepest own-axis
		/// level, or a subtotal within this axis.
		/// </summary>
		public virtual void PlacerValeurSousTotaux(TmrTableauSimple TableauSimple, mrChampReport.TmrChampReport aIndicateur, int aIndexIndicateur, int aDecalageHauteur, int aDecalageLargeur)
		{
			int j;
			mrConstante.TAgregationType xAgreg;
			for (j = 0; j <= FmrGroupeList.Count - 1; j++)
			{
				FmrGroupeList[j].PlacerValeurSousTotaux(TableauSimple, aIndicateur, aIndexIndicateur, aDecalageHauteur, aDecalageLargeur);
			}
			// Indicator values sit in the record after every dimension value, starting at index
			// xCount.
			int xCount = FMoteur.FCountDimensionLigne + FMoteur.FCountDimensionColonne;
			mrFormatCellule.TDispositionCelluleType xDispositionCellule;
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne:
					if (!IsMemeNatureQueMoteur())
					{
						xDispositionCellule = mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalLigne;
					}
					else if (IsDernierMemeNatureMoteur())
					{
						xDispositionCellule = mrFormatCellule.TDispositionCelluleType.rnpIndicTotalLigne;
					}
					else
					{
						xDispositionCellule = mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalLigne;
					}
					break;
				case TMoteurType.mColonne:
					if (!IsMemeNatureQueMoteur())
					{
						xDispositionCellule = mrFormatCellule.TDispositionCelluleType.rnpIndicSsTotalColonne;
					}
					else if (IsDernierMemeNatureMoteur())
					{
						xDispositionCellule = mrFormatCellule.TDispositionCelluleType.rnpIndicTotalColonne;
					}
					else
					{
						xDispositionCellule = mrFormatCellule.TDispositionCelluleType.rnpIndicTotalSsTotalColonne;
					}
					break;
				default:
					xDispositionCellule = mrFormatCellule.TDispositionCelluleType.rnpLigneValeur;
					break;
			}
			// Hidden indicators are counted in xNbIndicTotaux so that visible ones fill cells side
			// by side. The count starts again for each aggregation.
			int xNbIndicTotaux = 0;
			mrConstante.TAlignementIndicateurType xAlignementIndicateurTableau = ((mrReport.TmrReport)FmrReport).AlignementIndicateurTableau;
			xAgreg = mrConstante.TAgregationType.aSomme;
			do
			{
				if ((FmrSousTotalArray[(int)xAgreg - 1] != null) && GetIsSousTotalAAfficher(xAgreg))
				{
					if (aIndicateur == null)
					{
						xNbIndicTotaux = 0;
						for (j = 0; j <= FMoteur.FmrChampIndicateurList.Count - 1; j++)
						{
							if (!FMoteur.FmrChampIndicateurList[j].IsVisible)
							{
								xNbIndicTotaux++;
							}
							else
							{
								// Row = header height + FPlaceLigne × visible row indicators, plus
								// the packed indicator index when indicators are aligned by row;
								// the column is built the same way. For example, header 2,
								// FPlaceLigne 3, 2 visible indicators, alLigne and j = 1 after one
								// hidden indicator give 2 + 6 + 0 = 8.
								TableauSimple.Alimenter(TableauSimple.GetHauteurColonne(true) + FmrSousTotalArray[(int)xAgreg - 1].FPlaceLigne * TableauSimple.CountIndicateurEnLigneVisible + Borland.Vcl.Units.Math.IfThen((xAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alLigne), j - xNbIndicTotaux, 0), TableauSimple.GetLargeurLigne(true) + FmrSousTotalArray[(int)xAgreg - 1].FPlaceColonne * TableauSimple.CountIndicateurEnColonneVisible + Borland.Vcl.Units.Math.IfThen((xAlignementIndicateurTableau == mrConstante.TAlignementIndicateurType.alColonne), j - xNbIndicTotaux, 0), FmrSousTotalArray[(int)xAgreg - 1][xCount + j], xDispositionCellule, FmrSousTotalArray[(int)xAgreg - 1], FMoteur.FmrChampIndicateurList[j], xAlignementIndicateurTableau, true);
							}
						}
					}
					else
					{
						// For a single indicator, the caller's offsets replace the multiplication
						// by the number of indicators.
						TableauSimple.Alimenter(aDecalageHauteur + TableauSimple.GetHauteurColonne(true) + FmrSousTotalArray[(int)xAgreg - 1].FPlaceLigne, aDecalageLargeur + TableauSimple.GetLargeurLigne(true) + FmrSousTotalArray[(int)xAgreg - 1].FPlaceColonne, FmrSousTotalArray[(int)xAgreg - 1][xCount + aIndexIndicateur], xDispositionCellule, FmrSousTotalArray[(int)xAgreg - 1], aIndicateur, xAlignementIndicateurTableau, true);
					}
				}
				xAgreg++;
			} while (xAgreg != mrConstante.TAgregationType.aAucuneAgreg);
		}

		/// <summary>
		/// Counts the cells this group uses along its axis. The deepest own-axis level counts
		/// aCountIndic. An inner level adds its children's counts and then aCountIndic per subtotal
		/// of its dimension: two leaves, 3 indicators and 1 subtotal give 3 + 3 + 3 = 9.
		/// Crossing-axis levels count 0.
		/// </summary>
		public int CountValeur(int aCountIndic)
		{
			int result = 0;
			int i;
			if (IsMemeNatureQueMoteur())
			{
				if (IsDernierMemeNatureMoteur())
				{
					result = aCountIndic;
				}
				else
				{
					for (i = 0; i <= FmrGroupeList.Count - 1; i++)
					{
						result = result + FmrGroupeList[i].CountValeur(aCountIndic);
					}
					// An engine with no counted children still counts 1. When its sibling engine
					// is not empty, it then adds the report's grand totals of the crossing axis,
					// times aCountIndic.
					if ((this is TmrMoteurDimension) && result == 0)
					{
						result = 1;
					}
					if (!(this is TmrMoteurDimension))
					{
						result = result + GetChampDimension(FNiveau).CountSousTotal * aCountIndic;
					}
					else if (!((TmrMoteurDimension)this).GetIsVide())
					{
						switch (((TmrMoteurDimension)this).FType)
						{
							case TMoteurType.mLigne:
								result = result + ((mrReport.TmrReport)FmrReport).CountTotalColonne * aCountIndic;
								break;
							case TMoteurType.mColonne:
								result = result + ((mrReport.TmrReport)FmrReport).CountTotalLigne * aCountIndic;
								break;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Sends one record down the tree and creates a group the first time a value is seen, so
		/// the records need not arrive sorted. The record's value for the next level is read at
		/// that dimension's index in the list, which follows the mapping of
		/// GetChampDimension(FNiveau + 1).
		/// </summary>
		public void AjouterEnregistrement(TmrEnregistrement aEnregistrement)
		{
			TmrGroupe xGroupe;
			int xIndexIndicDim = default;
			if (!(this is TmrMoteurDimension))
			{
				FmrEnregistrementList.Add(aEnregistrement);
			}
			// With 2 row and 3 column dimensions, a column engine reads index FNiveau + 3 at its
			// inner levels, index 0 at its deepest level, and index FNiveau + 1 - 3 on the row
			// levels.
			switch (FMoteur.FType)
			{
				case TMoteurType.mLigne:
					xIndexIndicDim = FNiveau + 1;
					break;
				case TMoteurType.mColonne:
					if (!IsMemeNatureQueMoteur())
					{
						xIndexIndicDim = FNiveau + 1 - FMoteur.CountDimensionColonne;
					}
					else
					{
						if (IsDernierMemeNatureMoteur())
						{
							xIndexIndicDim = 0;
						}
						else
						{
							xIndexIndicDim = FNiveau + 1 + FMoteur.CountDimensionLigne;
						}
					}
					break;
			}
			// Groups above the last two levels are found or created by value, and recursion
			// continues. At the level before the last, a new leaf child per record is added only
			// when this group already has children and neither engine is empty.
			if (FNiveau < FMoteur.FmrChampDimensionList.Count - 2)
			{
				xGroupe = FmrGroupeList.GetByOccurence(aEnregistrement[xIndexIndicDim]);
				if (xGroupe == null)
				{
					xGroupe = new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, aEnregistrement[xIndexIndicDim], this, FmrChampSelectList);
					FmrGroupeList.Add(xGroupe);
				}
				xGroupe.AjouterEnregistrement(aEnregistrement);
			}
			else
			{
				if (FmrGroupeList.Count > 0 && !FMoteur.GetIsVide() && !FMoteur.GetmrMoteurFrere().GetIsVide())
				{
					xGroupe = new TmrGroupe(FmrReport, FMoteur, FNiveau + 1, aEnregistrement[xIndexIndicDim], this, FmrChampSelectList);
					xGroupe.FmrEnregistrementList.Add(aEnregistrement);
					FmrGroupeList.Add(xGroupe);
				}
			}
		}

		/// <summary>
		/// Returns the value at level aNiveau of the group whose position range holds
		/// aEnregistrement's position on this axis. It goes down one child per level and gives an
		/// empty string when no child's range holds the position. The ranges come from
		/// DonnerPlaceEnregistrement.
		/// </summary>
		public string DonnerOccurence(int aNiveau, TmrEnregistrement aEnregistrement)
		{
			int i;
			string result = "";
			for (i = 0; i <= FmrGroupeList.Count - 1; i++)
			{
				if (((FMoteur.FType == TMoteurType.mLigne) && FmrGroupeList[i].FPlaceLigneMin <= aEnregistrement.FPlaceLigne && (FmrGroupeList[i].FPlaceLigneMax >= aEnregistrement.FPlaceLigne)) || ((FMoteur.FType == TMoteurType.mColonne) && FmrGroupeList[i].FPlaceColonneMin <= aEnregistrement.FPlaceColonne && (FmrGroupeList[i].FPlaceColonneMax >= aEnregistrement.FPlaceColonne)))
				{
					if (aNiveau == FNiveau + 1)
					{
						result = FmrGroupeList[i].FOccurence;
						break;
					}
					else
					{
						result = FmrGroupeList[i].DonnerOccurence(aNiveau, aEnregistrement);
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Sorts the children with CompareGroupeOccurence at every level of the subtree.
		/// </summary>
		public void TrierListeGroupe()
		{
			int i;
			FmrGroupeList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareGroupeOccurence));
			for (i = 0; i <= FmrGroupeList.Count - 1; i++)
			{
				FmrGroupeList[i].TrierListeGroupe();
			}
		}

		/// <summary>
		/// Parses aValeur with StrToFloat into aResultat and returns true on success. A null or
		/// empty string, or a failed parse, returns false and leaves aResultat as it was, which
		/// CalculerPodium relies on for its zero defaults.
		/// </summary>
		public static bool ClassTryConvertir(TmrGroupeClass Self, string aValeur, ref double aResultat, mrConstante.TChampType aTypeChamp)
		{
			bool result;
			if (CompareTexte(aValeur, "") == 0)
			{
				result = false;
			}
			else
			{
				try
				{
					aResultat = Borland.Vcl.Units.SysUtils.StrToFloat(aValeur);
					result = true;
				}
				catch (Exception xException)
				{
					// The exception is stored in LastError and then cleared at once, so a failed
					// parse leaves no error set.
					Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
					result = false;
					Borland.Delphi.Units.System.LastError = null;
				}
			}
			return result;
		}

		/// <summary>
		/// Sums the numeric text at aIndex over the detail records. Empty values are skipped. A
		/// value that fails to parse, or a sum that VerifierDepassement rejects, is caught for that
		/// record only, and the running sum keeps its last value. When no value counted, the result
		/// is an empty string rather than 0. Example: "2", "", "x", "3.5" give 5.5.
		/// </summary>
		public static void ClassCalculerSomme(TmrGroupeClass Self, TmrEnregistrement aEnregistrement, TmrEnregistrementList aEnregistrementList, int aIndex, mrConstante.TChampType aTypeChamp, bool aIsFiltrerDupliqued)
		{
			int i;
			int j;
			double xResultat = 0.0;
			bool xIsData = false;
			if (aIsFiltrerDupliqued == false)
			{
				for (j = 0; j <= aEnregistrementList.Count - 1; j++)
				{
					try
					{
						if (CompareTexte(aEnregistrementList[j][aIndex], "") != 0)
						{
							xResultat = VerifierDepassement(xResultat + Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[j][aIndex]));
							xIsData = true;
						}
					}
					catch (Exception xException)
					{
						Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
						Borland.Delphi.Units.System.LastError = null;
					}
				}
			}
			else
			{
				// Duplicate filtering counts each source record once. The first pass keeps every
				// record that is not a duplicate and lists it.
				TmrEnregistrementList xEnregUnitList = new TmrEnregistrementList(aEnregistrementList.mrChampSelectList);
				for (i = 0; i <= aEnregistrementList.Count - 1; i++)
				{
					if (!(aEnregistrementList[i].get_IsDupliqued(aIndex)))
					{
						try
						{
							xEnregUnitList.Add(aEnregistrementList[i]);
							if (CompareTexte(aEnregistrementList[i][aIndex], "") != 0)
							{
								xResultat = VerifierDepassement(xResultat + Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[i][aIndex]));
								xIsData = true;
							}
						}
						catch (Exception xException)
						{
							Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
							Borland.Delphi.Units.System.LastError = null;
						}
					}
				}
				for (j = 0; j <= aEnregistrementList.Count - 1; j++)
				{
					// The second pass counts a duplicate only when its source record from
					// get_mrEnregistrementOriginal is not listed yet, and then lists that source.
					// The duplicate's own value is added. Two duplicates of one unlisted source
					// count once.
					if ((aEnregistrementList[j].get_IsDupliqued(aIndex)) && xEnregUnitList.IndexOf(aEnregistrementList[j].get_mrEnregistrementOriginal(aIndex)) == - 1)
					{
						try
						{
							xEnregUnitList.Add(aEnregistrementList[j].get_mrEnregistrementOriginal(aIndex));
							if (CompareTexte(aEnregistrementList[j][aIndex], "") != 0)
							{
								xResultat = VerifierDepassement(xResultat + Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[j][aIndex]));
								xIsData = true;
							}
						}
						catch (Exception xException)
						{
							Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
							Borland.Delphi.Units.System.LastError = null;
						}
					}
				}
				xEnregUnitList.Free();
			}
			if (xIsData == false)
			{
				aEnregistrement.AffecterValeur(aIndex, "");
			}
			else
			{
				aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.FloatToStr(xResultat));
			}
		}

		/// <summary>
		/// Averages the numeric text at aIndex over the detail records, with the same skipping and
		/// duplicate filtering as the sum. Example: "2", "4", "" give 3. With no value counted, the
		/// result is an empty string.
		/// </summary>
		public static void ClassCalculerMoyenne(TmrGroupeClass Self, TmrEnregistrement aEnregistrement, TmrEnregistrementList aEnregistrementList, int aIndex, mrConstante.TChampType aTypeChamp, bool aIsFiltrerDupliqued)
		{
			int i;
			int j;
			double xResultat = 0.0;
			// Despite its name, this counts the values added to the sum and is the divisor of the
			// average.
			int xIndexIndicDim = 0;
			if (aIsFiltrerDupliqued == false)
			{
				for (j = 0; j <= aEnregistrementList.Count - 1; j++)
				{
					try
					{
						if (CompareTexte(aEnregistrementList[j][aIndex], "") != 0)
						{
							xResultat = VerifierDepassement(xResultat + Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[j][aIndex]));
							xIndexIndicDim++;
						}
					}
					catch (Exception xException)
					{
						Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
						Borland.Delphi.Units.System.LastError = null;
					}
				}
			}
			else
			{
				TmrEnregistrementList xEnregUnitList = new TmrEnregistrementList(aEnregistrementList.mrChampSelectList);
				for (i = 0; i <= aEnregistrementList.Count - 1; i++)
				{
					if (!(aEnregistrementList[i].get_IsDupliqued(aIndex)))
					{
						try
						{
							xEnregUnitList.Add(aEnregistrementList[i]);
							if (CompareTexte(aEnregistrementList[i][aIndex], "") != 0)
							{
								xResultat = VerifierDepassement(xResultat + Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[i][aIndex]));
								xIndexIndicDim++;
							}
						}
						catch (Exception xException)
						{
							Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
							Borland.Delphi.Units.System.LastError = null;
						}
					}
				}
				for (j = 0; j <= aEnregistrementList.Count - 1; j++)
				{
					if ((aEnregistrementList[j].get_IsDupliqued(aIndex)) && xEnregUnitList.IndexOf(aEnregistrementList[j].get_mrEnregistrementOriginal(aIndex)) == - 1)
					{
						try
						{
							xEnregUnitList.Add(aEnregistrementList[j].get_mrEnregistrementOriginal(aIndex));
							if (CompareTexte(aEnregistrementList[j][aIndex], "") != 0)
							{
								xResultat = VerifierDepassement(xResultat + Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[j][aIndex]));
								xIndexIndicDim++;
							}
						}
						catch (Exception xException)
						{
							Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
							Borland.Delphi.Units.System.LastError = null;
						}
					}
				}
				xEnregUnitList.Free();
			}
			if (xIndexIndicDim > 0)
			{
				aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.FloatToStr(VerifierDepassement(xResultat / xIndexIndicDim)));
			}
			else
			{
				aEnregistrement.AffecterValeur(aIndex, "");
			}
		}

		/// <summary>
		/// Counts the non-empty values at aIndex that parse as the field's type. Numeric, date,
		/// time and date-time values must parse to count, and other types count any non-empty
		/// value. Duplicates are filtered as in the sum, and a zero count gives an empty string.
		/// </summary>
		public static void ClassCalculerNombreDe(TmrGroupeClass Self, TmrEnregistrement aEnregistrement, TmrEnregistrementList aEnregistrementList, int aIndex, mrConstante.TChampType aTypeChamp, bool aIsFiltrerDupliqued)
		{
			int i;
			int j;
			int xResultat = 0;
			if (aIsFiltrerDupliqued == false)
			{
				for (j = 0; j <= aEnregistrementList.Count - 1; j++)
				{
					try
					{
						if (CompareTexte(aEnregistrementList[j][aIndex], "") != 0)
						{
							// The parse results are thrown away. The parse only checks the value,
							// and a failure goes to the catch before the count is increased.
							switch (aTypeChamp)
							{
								case mrConstante.TChampType.ftmrNumerique:
									Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[j][aIndex]);
									break;
								case mrConstante.TChampType.ftmrDateTime:
									Borland.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[j][aIndex]);
									break;
								case mrConstante.TChampType.ftmrDate:
									Borland.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[j][aIndex]);
									break;
								case mrConstante.TChampType.ftmrTime:
									Borland.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[j][aIndex]);
									break;
							}
							xResultat++;
						}
					}
					catch (Exception xException)
					{
						Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
						Borland.Delphi.Units.System.LastError = null;
					}
				}
			}
			else
			{
				TmrEnregistrementList xEnregUnitList = new TmrEnregistrementList(aEnregistrementList.mrChampSelectList);
				for (i = 0; i <= aEnregistrementList.Count - 1; i++)
				{
					if (!(aEnregistrementList[i].get_IsDupliqued(aIndex)))
					{
						try
						{
							xEnregUnitList.Add(aEnregistrementList[i]);
							if (CompareTexte(aEnregistrementList[i][aIndex], "") != 0)
							{
								switch (aTypeChamp)
								{
									case mrConstante.TChampType.ftmrNumerique:
										Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[i][aIndex]);
										break;
									case mrConstante.TChampType.ftmrDateTime:
										Borland.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[i][aIndex]);
										break;
									case mrConstante.TChampType.ftmrDate:
										Borland.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[i][aIndex]);
										break;
									case mrConstante.TChampType.ftmrTime:
										Borland.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[i][aIndex]);
										break;
								}
								xResultat++;
							}
						}
						catch (Exception xException)
						{
							Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
							Borland.Delphi.Units.System.LastError = null;
						}
					}
				}
				for (j = 0; j <= aEnregistrementList.Count - 1; j++)
				{
					if ((aEnregistrementList[j].get_IsDupliqued(aIndex)) && xEnregUnitList.IndexOf(aEnregistrementList[j].get_mrEnregistrementOriginal(aIndex)) == - 1)
					{
						try
						{
							xEnregUnitList.Add(aEnregistrementList[j].get_mrEnregistrementOriginal(aIndex));
							if (CompareTexte(aEnregistrementList[j][aIndex], "") != 0)
							{
								switch (aTypeChamp)
								{
									case mrConstante.TChampType.ftmrNumerique:
										Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[j][aIndex]);
										break;
									case mrConstante.TChampType.ftmrDateTime:
										Borland.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[j][aIndex]);
										break;
									case mrConstante.TChampType.ftmrDate:
										Borland.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[j][aIndex]);
										break;
									case mrConstante.TChampType.ftmrTime:
										Borland.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[j][aIndex]);
										break;
								}
								xResultat++;
							}
						}
						catch (Exception xException)
						{
							Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
							Borland.Delphi.Units.System.LastError = null;
						}
					}
				}
				xEnregUnitList.Free();
			}
			if (xResultat > 0)
			{
				aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.IntToStr(xResultat));
			}
			else
			{
				aEnregistrement.AffecterValeur(aIndex, "");
			}
		}

		/// <summary>
		/// Finds the largest value at aIndex over the detail records. The first loop looks for a
		/// starting value, and the second compares the remaining records with it. Text and boolean
		/// fields take the first record's value as it is, even when empty, and use CompareMax.
		/// Other types skip empty or unparsable values and compare them as doubles, with dates as
		/// their TDateTime numbers, before formatting them back by type. If no starting value is
		/// found, nothing is written. Example: "", "5", "x", "9", "7" give 9.
		/// </summary>
		public static void ClassCalculerMaximum(TmrGroupeClass Self, TmrEnregistrement aEnregistrement, TmrEnregistrementList aEnregistrementList, int aIndex, mrConstante.TChampType aTypeChamp)
		{
			string xChaineMax = default;
			bool xData;
			int i = 0;
			int j;
			double xMax = 0.0;
			do
			{
				xData = true;
				try
				{
					if ((aTypeChamp == mrConstante.TChampType.ftmrTexte) || (aTypeChamp == mrConstante.TChampType.ftmrBooleen))
					{
						xChaineMax = aEnregistrementList[i][aIndex];
					}
					else if (CompareTexte(aEnregistrementList[i][aIndex], "") == 0)
					{
						xData = false;
						i++;
					}
					else
					{
						switch (aTypeChamp)
						{
							case mrConstante.TChampType.ftmrNumerique:
								xMax = Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[i][aIndex]);
								break;
							case mrConstante.TChampType.ftmrDateTime:
								xMax = (double)Borland.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[i][aIndex]);
								break;
							case mrConstante.TChampType.ftmrDate:
								xMax = (double)Borland.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[i][aIndex]);
								break;
							case mrConstante.TChampType.ftmrTime:
								xMax = (double)Borland.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[i][aIndex]);
								break;
						}
					}
				}
				catch (Exception xException)
				{
					Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
					xData = false;
					i++;
					Borland.Delphi.Units.System.LastError = null;
				}
			} while (!xData && (i < aEnregistrementList.Count));
			// Comparison resumes after the record that gave the starting value, and values that
			// fail to parse are ignored one by one.
			if (xData)
			{
				for (j = i + 1; j <= aEnregistrementList.Count - 1; j++)
				{
					try
					{
						if ((aTypeChamp == mrConstante.TChampType.ftmrTexte) || (aTypeChamp == mrConstante.TChampType.ftmrBooleen))
						{
							xChaineMax = mrFiltre.Units.mrFiltre.CompareMax(xChaineMax, aEnregistrementList[j][aIndex], aTypeChamp);
						}
						else if (CompareTexte(aEnregistrementList[j][aIndex], "") != 0)
						{
							switch (aTypeChamp)
							{
								case mrConstante.TChampType.ftmrNumerique:
									xMax = Borland.Vcl.Units.Math.Max(xMax, Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[j][aIndex]));
									break;
								case mrConstante.TChampType.ftmrDateTime:
									xMax = Borland.Vcl.Units.Math.Max(xMax, (double)Borland.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[j][aIndex]));
									break;
								case mrConstante.TChampType.ftmrDate:
									xMax = Borland.Vcl.Units.Math.Max(xMax, (double)Borland.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[j][aIndex]));
									break;
								case mrConstante.TChampType.ftmrTime:
									xMax = Borland.Vcl.Units.Math.Max(xMax, (double)Borland.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[j][aIndex]));
									break;
							}
						}
					}
					catch (Exception xException)
					{
						Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
						Borland.Delphi.Units.System.LastError = null;
					}
				}
				switch (aTypeChamp)
				{
					case mrConstante.TChampType.ftmrTexte:
					case mrConstante.TChampType.ftmrBooleen:
						aEnregistrement.AffecterValeur(aIndex, xChaineMax);
						break;
					case mrConstante.TChampType.ftmrNumerique:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.FloatToStr(xMax));
						break;
					case mrConstante.TChampType.ftmrDateTime:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.DateTimeToStr((TDateTime)(xMax)));
						break;
					case mrConstante.TChampType.ftmrDate:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.DateToStr((TDateTime)(xMax)));
						break;
					case mrConstante.TChampType.ftmrTime:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.TimeToStr((TDateTime)(xMax)));
						break;
				}
			}
		}

		/// <summary>
		/// Same scheme as the maximum, keeping the smallest value with CompareMin and Math.Min.
		/// Example: "", "5", "x", "9", "3" give 3.
		/// </summary>
		public static void ClassCalculerMinimum(TmrGroupeClass Self, TmrEnregistrement aEnregistrement, TmrEnregistrementList aEnregistrementList, int aIndex, mrConstante.TChampType aTypeChamp)
		{
			string xChaineMin = default;
			bool xData;
			int i = 0;
			int j;
			double xMin = 0.0;
			do
			{
				xData = true;
				try
				{
					if ((aTypeChamp == mrConstante.TChampType.ftmrTexte) || (aTypeChamp == mrConstante.TChampType.ftmrBooleen))
					{
						xChaineMin = aEnregistrementList[i][aIndex];
					}
					else if (CompareTexte(aEnregistrementList[i][aIndex], "") == 0)
					{
						xData = false;
						i++;
					}
					else
					{
						switch (aTypeChamp)
						{
							case mrConstante.TChampType.ftmrNumerique:
								xMin = Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[i][aIndex]);
								break;
							case mrConstante.TChampType.ftmrDateTime:
								xMin = (double)Borland.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[i][aIndex]);
								break;
							case mrConstante.TChampType.ftmrDate:
								xMin = (double)Borland.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[i][aIndex]);
								break;
							case mrConstante.TChampType.ftmrTime:
								xMin = (double)Borland.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[i][aIndex]);
								break;
						}
					}
				}
				catch (Exception xException)
				{
					Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
					xData = false;
					i++;
					Borland.Delphi.Units.System.LastError = null;
				}
			} while (!xData && (i < aEnregistrementList.Count));
			if (xData)
			{
				for (j = i + 1; j <= aEnregistrementList.Count - 1; j++)
				{
					try
					{
						if ((aTypeChamp == mrConstante.TChampType.ftmrTexte) || (aTypeChamp == mrConstante.TChampType.ftmrBooleen))
						{
							xChaineMin = mrFiltre.Units.mrFiltre.CompareMin(xChaineMin, aEnregistrementList[j][aIndex], aTypeChamp);
						}
						else if (CompareTexte(aEnregistrementList[j][aIndex], "") != 0)
						{
							switch (aTypeChamp)
							{
								case mrConstante.TChampType.ftmrNumerique:
									xMin = Borland.Vcl.Units.Math.Min(xMin, Borland.Vcl.Units.SysUtils.StrToFloat(aEnregistrementList[j][aIndex]));
									break;
								case mrConstante.TChampType.ftmrDateTime:
									xMin = Borland.Vcl.Units.Math.Min(xMin, (double)Borland.Vcl.Units.SysUtils.StrToDateTime(aEnregistrementList[j][aIndex]));
									break;
								case mrConstante.TChampType.ftmrDate:
									xMin = Borland.Vcl.Units.Math.Min(xMin, (double)Borland.Vcl.Units.SysUtils.StrToDate(aEnregistrementList[j][aIndex]));
									break;
								case mrConstante.TChampType.ftmrTime:
									xMin = Borland.Vcl.Units.Math.Min(xMin, (double)Borland.Vcl.Units.SysUtils.StrToTime(aEnregistrementList[j][aIndex]));
									break;
							}
						}
					}
					catch (Exception xException)
					{
						Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
						Borland.Delphi.Units.System.LastError = null;
					}
				}
				switch (aTypeChamp)
				{
					case mrConstante.TChampType.ftmrTexte:
					case mrConstante.TChampType.ftmrBooleen:
						aEnregistrement.AffecterValeur(aIndex, xChaineMin);
						break;
					case mrConstante.TChampType.ftmrNumerique:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.FloatToStr(xMin));
						break;
					case mrConstante.TChampType.ftmrDateTime:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.DateTimeToStr((TDateTime)(xMin)));
						break;
					case mrConstante.TChampType.ftmrDate:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.DateToStr((TDateTime)(xMin)));
						break;
					case mrConstante.TChampType.ftmrTime:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.TimeToStr((TDateTime)(xMin)));
						break;
				}
			}
		}

		/// <summary>
		/// Sums the aAgreg subtotals of the child groups, so every group in aGroupeList needs that
		/// slot. xNb counts empty or unparsable subtotals, and the result is empty only when every
		/// subtotal was. Example: "10", "", "5" give 15.
		/// </summary>
		public static void ClassCalculerSomme(TmrGroupeClass Self, TmrEnregistrement aEnregistrement, TmrGroupeList aGroupeList, int aIndex, mrConstante.TAgregationType aAgreg, mrConstante.TChampType aTypeChamp)
		{
			int i;
			int xNb = 0;
			double xTotal = 0.0;
			for (i = 0; i <= aGroupeList.Count - 1; i++)
			{
				try
				{
					if (CompareTexte(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex], "") == 0)
					{
						xNb++;
					}
					else
					{
						xTotal = VerifierDepassement(xTotal + Borland.Vcl.Units.SysUtils.StrToFloat(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]));
					}
				}
				catch (Exception xException)
				{
					Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
					xNb++;
					Borland.Delphi.Units.System.LastError = null;
				}
			}
			if (aGroupeList.Count > xNb)
			{
				aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.FloatToStr(xTotal));
			}
			else
			{
				aEnregistrement.AffecterValeur(aIndex, "");
			}
		}

		/// <summary>
		/// Weighted average of the children's averages. Each child's subtotal is multiplied by the
		/// number of its detail records that hold a value at aIndex, which gives the same result as
		/// averaging every detail value. Example: a child with average 2 over 3 values and one with
		/// 5 over 1 value give (6 + 5) / 4 = 2.75.
		/// </summary>
		public static void ClassCalculerMoyenne(TmrGroupeClass Self, TmrEnregistrement aEnregistrement, TmrGroupeList aGroupeList, int aIndex, mrConstante.TAgregationType aAgreg, mrConstante.TChampType aTypeChamp)
		{
			int i;
			int j;
			int xNb;
			bool xData;
			int xCount = 0;
			double xTotalGroupe = 0.0;
			for (i = 0; i <= aGroupeList.Count - 1; i++)
			{
				xData = true;
				try
				{
					if (CompareTexte(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex], "") == 0)
					{
						xData = false;
					}
					else
					{
						Borland.Vcl.Units.SysUtils.StrToFloat(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]);
					}
				}
				catch (Exception xException)
				{
					Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
					xData = false;
					Borland.Delphi.Units.System.LastError = null;
				}
				// Children whose subtotal is empty or unparsable add neither a total nor a weight.
				if (xData)
				{
					xNb = 0;
					// The weight comes from the detail records: empty or unparsable values are
					// subtracted from the record count.
					for (j = 0; j <= aGroupeList[i].FmrEnregistrementList.Count - 1; j++)
					{
						try
						{
							if (CompareTexte(aGroupeList[i].FmrEnregistrementList[j][aIndex], "") == 0)
							{
								xNb++;
							}
							else
							{
								Borland.Vcl.Units.SysUtils.StrToFloat(aGroupeList[i].FmrEnregistrementList[j][aIndex]);
							}
						}
						catch (Exception xException)
						{
							Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
							xNb++;
							Borland.Delphi.Units.System.LastError = null;
						}
					}
					xTotalGroupe = VerifierDepassement(xTotalGroupe + (aGroupeList[i].FmrEnregistrementList.Count - xNb) * Borland.Vcl.Units.SysUtils.StrToFloat(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]));
					xCount = xCount + aGroupeList[i].FmrEnregistrementList.Count - xNb;
				}
			}
			if (xCount > 0)
			{
				aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.FloatToStr(VerifierDepassement(xTotalGroupe / xCount)));
			}
			else
			{
				aEnregistrement.AffecterValeur(aIndex, "");
			}
		}

		/// <summary>
		/// Totals the children's counts: subtotals "3" and "4" give 7. The result is empty only
		/// when every child's subtotal is empty or unparsable.
		/// </summary>
		public static void ClassCalculerNombreDe(TmrGroupeClass Self, TmrEnregistrement aEnregistrement, TmrGroupeList aGroupeList, int aIndex, mrConstante.TAgregationType aAgreg)
		{
			int i;
			int xNb = 0;
			double xTotal = 0.0;
			for (i = 0; i <= aGroupeList.Count - 1; i++)
			{
				try
				{
					if (CompareTexte(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex], "") == 0)
					{
						xNb++;
					}
					else
					{
						xTotal = VerifierDepassement(xTotal + Borland.Vcl.Units.SysUtils.StrToFloat(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]));
					}
				}
				catch (Exception xException)
				{
					Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
					xNb++;
					Borland.Delphi.Units.System.LastError = null;
				}
			}
			if (aGroupeList.Count > xNb)
			{
				aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.FloatToStr(xTotal));
			}
			else
			{
				aEnregistrement.AffecterValeur(aIndex, "");
			}
		}

		/// <summary>
		/// Largest of the children's aAgreg subtotals, with the same start-then-compare scheme as
		/// the detail version. Nothing is written when no child gives a usable value.
		/// </summary>
		public static void ClassCalculerMaximum(TmrGroupeClass Self, TmrEnregistrement aEnregistrement, TmrGroupeList aGroupeList, int aIndex, mrConstante.TAgregationType aAgreg, mrConstante.TChampType aTypeChamp)
		{
			string xChaineMax = default;
			bool xData;
			int i = 0;
			int j;
			double xMax = 0.0;
			do
			{
				xData = true;
				try
				{
					if ((aTypeChamp == mrConstante.TChampType.ftmrTexte) || (aTypeChamp == mrConstante.TChampType.ftmrBooleen))
					{
						xChaineMax = aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex];
					}
					else if (CompareTexte(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex], "") == 0)
					{
						xData = false;
						i++;
					}
					else
					{
						switch (aTypeChamp)
						{
							case mrConstante.TChampType.ftmrNumerique:
								xMax = Borland.Vcl.Units.SysUtils.StrToFloat(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]);
								break;
							case mrConstante.TChampType.ftmrDateTime:
								xMax = (double)Borland.Vcl.Units.SysUtils.StrToDateTime(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]);
								break;
							case mrConstante.TChampType.ftmrDate:
								xMax = (double)Borland.Vcl.Units.SysUtils.StrToDate(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]);
								break;
							case mrConstante.TChampType.ftmrTime:
								xMax = (double)Borland.Vcl.Units.SysUtils.StrToTime(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]);
								break;
						}
					}
				}
				catch (Exception xException)
				{
					Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
					xData = false;
					i++;
					Borland.Delphi.Units.System.LastError = null;
				}
			} while (!xData && (i < aGroupeList.Count));
			if (xData)
			{
				for (j = i + 1; j <= aGroupeList.Count - 1; j++)
				{
					try
					{
						if ((aTypeChamp == mrConstante.TChampType.ftmrTexte) || (aTypeChamp == mrConstante.TChampType.ftmrBooleen))
						{
							xChaineMax = mrFiltre.Units.mrFiltre.CompareMax(xChaineMax, aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex], aTypeChamp);
						}
						else if (CompareTexte(aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex], "") != 0)
						{
							switch (aTypeChamp)
							{
								case mrConstante.TChampType.ftmrNumerique:
									xMax = Borland.Vcl.Units.Math.Max(xMax, Borland.Vcl.Units.SysUtils.StrToFloat(aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex]));
									break;
								case mrConstante.TChampType.ftmrDateTime:
									xMax = Borland.Vcl.Units.Math.Max(xMax, (double)Borland.Vcl.Units.SysUtils.StrToDateTime(aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex]));
									break;
								case mrConstante.TChampType.ftmrDate:
									xMax = Borland.Vcl.Units.Math.Max(xMax, (double)Borland.Vcl.Units.SysUtils.StrToDate(aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex]));
									break;
								case mrConstante.TChampType.ftmrTime:
									xMax = Borland.Vcl.Units.Math.Max(xMax, (double)Borland.Vcl.Units.SysUtils.StrToTime(aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex]));
									break;
							}
						}
					}
					catch (Exception xException)
					{
						Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
						Borland.Delphi.Units.System.LastError = null;
					}
				}
				switch (aTypeChamp)
				{
					case mrConstante.TChampType.ftmrTexte:
					case mrConstante.TChampType.ftmrBooleen:
						aEnregistrement.AffecterValeur(aIndex, xChaineMax);
						break;
					case mrConstante.TChampType.ftmrNumerique:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.FloatToStr(xMax));
						break;
					case mrConstante.TChampType.ftmrDateTime:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.DateTimeToStr((TDateTime)(xMax)));
						break;
					case mrConstante.TChampType.ftmrDate:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.DateToStr((TDateTime)(xMax)));
						break;
					case mrConstante.TChampType.ftmrTime:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.TimeToStr((TDateTime)(xMax)));
						break;
				}
			}
		}

		/// <summary>
		/// Smallest of the children's aAgreg subtotals, following the same scheme as the maximum.
		/// </summary>
		public static void ClassCalculerMinimum(TmrGroupeClass Self, TmrEnregistrement aEnregistrement, TmrGroupeList aGroupeList, int aIndex, mrConstante.TAgregationType aAgreg, mrConstante.TChampType aTypeChamp)
		{
			string xChaineMin = default;
			bool xData;
			int i = 0;
			int j;
			double xMin = 0.0;
			do
			{
				xData = true;
				try
				{
					if ((aTypeChamp == mrConstante.TChampType.ftmrTexte) || (aTypeChamp == mrConstante.TChampType.ftmrBooleen))
					{
						xChaineMin = aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex];
					}
					else if (CompareTexte(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex], "") == 0)
					{
						xData = false;
						i++;
					}
					else
					{
						switch (aTypeChamp)
						{
							case mrConstante.TChampType.ftmrNumerique:
								xMin = Borland.Vcl.Units.SysUtils.StrToFloat(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]);
								break;
							case mrConstante.TChampType.ftmrDateTime:
								xMin = (double)Borland.Vcl.Units.SysUtils.StrToDateTime(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]);
								break;
							case mrConstante.TChampType.ftmrDate:
								xMin = (double)Borland.Vcl.Units.SysUtils.StrToDate(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]);
								break;
							case mrConstante.TChampType.ftmrTime:
								xMin = (double)Borland.Vcl.Units.SysUtils.StrToTime(aGroupeList[i].FmrSousTotalArray[(int)aAgreg - 1][aIndex]);
								break;
						}
					}
				}
				catch (Exception xException)
				{
					Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
					xData = false;
					i++;
					Borland.Delphi.Units.System.LastError = null;
				}
			} while (!xData && (i < aGroupeList.Count));
			if (xData)
			{
				for (j = i + 1; j <= aGroupeList.Count - 1; j++)
				{
					try
					{
						if ((aTypeChamp == mrConstante.TChampType.ftmrTexte) || (aTypeChamp == mrConstante.TChampType.ftmrBooleen))
						{
							xChaineMin = mrFiltre.Units.mrFiltre.CompareMin(xChaineMin, aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex], aTypeChamp);
						}
						else if (CompareTexte(aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex], "") != 0)
						{
							switch (aTypeChamp)
							{
								case mrConstante.TChampType.ftmrNumerique:
									xMin = Borland.Vcl.Units.Math.Min(xMin, Borland.Vcl.Units.SysUtils.StrToFloat(aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex]));
									break;
								case mrConstante.TChampType.ftmrDateTime:
									xMin = Borland.Vcl.Units.Math.Min(xMin, (double)Borland.Vcl.Units.SysUtils.StrToDateTime(aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex]));
									break;
								case mrConstante.TChampType.ftmrDate:
									xMin = Borland.Vcl.Units.Math.Min(xMin, (double)Borland.Vcl.Units.SysUtils.StrToDate(aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex]));
									break;
								case mrConstante.TChampType.ftmrTime:
									xMin = Borland.Vcl.Units.Math.Min(xMin, (double)Borland.Vcl.Units.SysUtils.StrToTime(aGroupeList[j].FmrSousTotalArray[(int)aAgreg - 1][aIndex]));
									break;
							}
						}
					}
					catch (Exception xException)
					{
						Borland.Delphi.Units.System.LastError = (xException is RuntimeWrappedException) ? ((RuntimeWrappedException)xException).WrappedException : xException;
						Borland.Delphi.Units.System.LastError = null;
					}
				}
				switch (aTypeChamp)
				{
					case mrConstante.TChampType.ftmrTexte:
					case mrConstante.TChampType.ftmrBooleen:
						aEnregistrement.AffecterValeur(aIndex, xChaineMin);
						break;
					case mrConstante.TChampType.ftmrNumerique:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.FloatToStr(xMin));
						break;
					case mrConstante.TChampType.ftmrDateTime:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.DateTimeToStr((TDateTime)(xMin)));
						break;
					case mrConstante.TChampType.ftmrDate:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.DateToStr((TDateTime)(xMin)));
						break;
					case mrConstante.TChampType.ftmrTime:
						aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.TimeToStr((TDateTime)(xMin)));
						break;
				}
			}
		}

		/// <summary>
		/// Decides whether the difference or variation of aIndicateur applies at this level: true
		/// only when FNiveau is strictly past the reference's level. The reference level is the
		/// query position of the reference field. A missing row reference gives -1, so every level
		/// applies, and a missing column reference gives the last row dimension.
		/// </summary>
		public bool IsCalculerOperation(mrChampReport.TmrChampReport aIndicateur)
		{
			bool result;
			int xIndexMin;
			if (aIndicateur.DifferenceVariation.IsReferenceLigne)
			{
				if (aIndicateur.DifferenceVariation.ReferenceLigne != null)
				{
					xIndexMin = aIndicateur.DifferenceVariation.ReferenceLigne.PlaceDansRequete;
				}
				else
				{
					xIndexMin = - 1;
				}
			}
			else
			{
				if (aIndicateur.DifferenceVariation.ReferenceColonne != null)
				{
					xIndexMin = aIndicateur.DifferenceVariation.ReferenceColonne.PlaceDansRequete;
				}
				else
				{
					xIndexMin = FMoteur.FCountDimensionLigne - 1;
				}
			}
			// A column engine's levels are numbered from its own first dimension. Column
			// references lose the row count and row references gain the column count: with 2 row
			// dimensions, a column reference at position 3 becomes 1, so levels 2 and up apply.
			if (FMoteur.FType == TMoteurType.mColonne)
			{
				if (aIndicateur.DifferenceVariation.IsReferenceColonne)
				{
					xIndexMin = xIndexMin - FMoteur.FCountDimensionLigne;
				}
				else
				{
					xIndexMin = xIndexMin + FMoteur.FCountDimensionColonne;
				}
			}
			// The comparison is strict, so the reference level itself does not apply.
			result = FNiveau > xIndexMin;
			return result;
		}

		/// <summary>
		/// Fills aEnregistrement's indicator values, which sit after the dimension values at index
		/// dimension count + i. The first pass computes the indicators that IsIndicateurCalculBD
		/// rejects, by aggregation. The second pass evaluates the others through
		/// AffecterValeurIndicateur, which loads values from the first pass, so the two passes must
		/// stay in this order.
		/// </summary>
		public void Calculer(TmrEnregistrement aEnregistrement, mrChampReport.TmrChampReportList aChampIndicateurList, TmrGroupeList aGroupeList, TmrEnregistrementList aDetailEnregistrementList, bool aIsMoyenneUtiliseGroupe, mrChampReport.TmrChampReport aChpIndic, mrConstante.TAgregationType aAgreg, bool aIsAAfficher, bool aIsVerifierSousTotalFait, bool aIsForcerCalcul, bool aIsGererCumul, bool aIsGererVariationDifference, bool aIsCalculSousTotalCroise, TmrIndexList aIndexCacherSousTotalLigneList, TmrIndexList aIndexCacherSousTotalColonneList)
		{
			int i;
			int xIndex;
			DimensionCalcState xEtat = new DimensionCalcState();
			xEtat.aIndexCacherSousTotalColonneList = aIndexCacherSousTotalColonneList;
			xEtat.aIndexCacherSousTotalLigneList = aIndexCacherSousTotalLigneList;
			xEtat.aIsCalculSousTotalCroise = aIsCalculSousTotalCroise;
			xEtat.aIsGererVariationDifference = aIsGererVariationDifference;
			xEtat.aIsGererCumul = aIsGererCumul;
			xEtat.aIsForcerCalcul = aIsForcerCalcul;
			xEtat.aIsVerifierSousTotalFait = aIsVerifierSousTotalFait;
			xEtat.aIsAAfficher = aIsAAfficher;
			xEtat.aAgreg = aAgreg;
			xEtat.aChpIndic = aChpIndic;
			xEtat.aIsMoyenneUtiliseGroupe = aIsMoyenneUtiliseGroupe;
			xEtat.aDetailEnregistrementList = aDetailEnregistrementList;
			xEtat.aGroupeList = aGroupeList;
			xEtat.aChampIndicateurList = aChampIndicateurList;
			xEtat.aEnregistrement = aEnregistrement;
			xEtat.IsCalculTotalInferieurFait = false;
			// With aChpIndic set, only that indicator is computed, unless the product is the SDK,
			// where every indicator is computed.
			for (i = 0; i <= xEtat.aChampIndicateurList.Count - 1; i++)
			{
				if (xEtat.aChpIndic == null || object.Equals(xEtat.aChampIndicateurList[i], xEtat.aChpIndic) || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pSDK)
				{
					if (!IsIndicateurCalculBD(xEtat.aChampIndicateurList[i]))
					{
						xIndex = FMoteur.FmrChampDimensionList.Count + i;
						CalculerIndicateur(this, ref xEtat, xEtat.aChampIndicateurList[i], xIndex);
						// After its first-pass calculation, an indicator's Formule object is
						// released and its reference cleared.
						if (xEtat.aChampIndicateurList[i].Formule != null)
						{
							xEtat.aChampIndicateurList[i].Formule.Liberer();
							xEtat.aChampIndicateurList[i].Formule = null;
						}
					}
				}
			}
			for (i = 0; i <= xEtat.aChampIndicateurList.Count - 1; i++)
			{
				if (xEtat.aChpIndic == null || object.Equals(xEtat.aChampIndicateurList[i], xEtat.aChpIndic) || mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pSDK)
				{
					if (IsIndicateurCalculBD(xEtat.aChampIndicateurList[i]))
					{
						xIndex = FMoteur.FmrChampDimensionList.Count + i;
						AffecterValeurIndicateur(this, ref xEtat, xEtat.aChampIndicateurList[i], xIndex);
					}
				}
			}
		}

		/// <summary>
		/// Joins the values from the root down to this group with " . ", for example "A . B . C".
		/// </summary>
		public string Debug()
		{
			string result = FOccurence;
			if (FmrGroupeParent != null)
			{
				result = FmrGroupeParent.Debug() + " . " + result;
			}
			return result;
		}

		/// <summary>
		/// Gives the group's detail records, which are null for the engine itself.
		/// </summary>
		[Browsable(false)]
		public TmrEnregistrementList mrEnregistrementList
		{
			get
			{
				TmrEnregistrementList result = FmrEnregistrementList;
				return result;
			}
		}

		/// <summary>
		/// This member and those that follow forward to TObjectHelper of the Borland.Delphi
		/// runtime, with Self as the class reference for the static ones.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasTypeAttribute(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TmrGroupeClass Self)
		{
			return TObjectHelper.ClassName((DelphiClassRef)Self);
		}

		public static bool ClassNameIs(TmrGroupeClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((DelphiClassRef)Self, Name);
		}

		[return: TAliasTypeAttribute(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(TmrGroupeClass Self)
		{
			return TObjectHelper.ClassParent((DelphiClassRef)Self);
		}

		public static Type ClassInfo(TmrGroupeClass Self)
		{
			return TObjectHelper.ClassInfo((DelphiClassRef)Self);
		}

		public static bool InheritsFrom(TmrGroupeClass Self, DelphiClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((DelphiClassRef)Self, AClass);
		}

		public static MemberInfo MethodAddress(TmrGroupeClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((DelphiClassRef)Self, AName);
		}

		public static string MethodName(TmrGroupeClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((DelphiClassRef)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the static initialisation of mrMoteurDimension.Units.mrMoteurDimension, whose
		/// comparers and calculator this class calls, before this class is used.
		/// </summary>
		static TmrGroupe()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrMoteurDimension.Units.mrMoteurDimension).TypeHandle);
		}

		/// <summary>
		/// Ordinal comparison in which null counts as an empty string, so every empty-value test
		/// above also catches null.
		/// </summary>
		private static int CompareTexte(string aTexte1, string aTexte2)
		{
			return string.CompareOrdinal(aTexte1 ?? "", aTexte2 ?? "");
		}

		/// <summary>
		/// Throws OverflowException for a NaN or infinite result. Callers inside a try lose only
		/// the value being added, and the running total keeps its previous value.
		/// </summary>
		private static double VerifierDepassement(double aValeur)
		{
			if (double.IsNaN(aValeur) || double.IsInfinity(aValeur))
			{
				throw new OverflowException();
			}
			return aValeur;
		}

		/// <summary>
		/// Appends the detail records of every group, in the groups' order, to aEnregistrementList.
		/// </summary>
		private static void CollecterEnregistrements(TmrEnregistrementList aEnregistrementList, TmrGroupeList aGroupeList)
		{
			int i;
			int j;
			for (j = 0; j <= aGroupeList.Count - 1; j++)
			{
				for (i = 0; i <= aGroupeList[j].FmrEnregistrementList.Count - 1; i++)
				{
					aEnregistrementList.Add(aGroupeList[j].FmrEnregistrementList[i]);
				}
			}
		}

		/// <summary>
		/// Writes subtotal labels (NomSousTotalI18N of the aggregation and the value) for a group
		/// above the deepest own-axis level whose dimension puts subtotals at aPosition. Each
		/// requested aggregation takes one cell per indicator: 2 aggregations and 3 indicators move
		/// aEtat.Result forward by 6.
		/// </summary>
		private static void PlacerLibellesSousTotaux([In] ref TableauLayoutState aEtat, [In] TmrGroupe Self, mrConstante.TPositionTotalType aPosition)
		{
			int j;
			mrConstante.TAgregationType xAgreg;
			if (!Self.IsDernierMemeNatureMoteur() && (Self.GetChampDimension(Self.FNiveau).PositionSousTotal == aPosition))
			{
				xAgreg = mrConstante.TAgregationType.aSomme;
				do
				{
					if (Self.GetChampDimension(Self.FNiveau)[xAgreg])
					{
						for (j = 0; j <= aEtat.aNbreIndicateur - 1; j++)
						{
							switch (Self.FMoteur.FType)
							{
								case TMoteurType.mLigne:
									aEtat.aTableau.Alimenter(aEtat.Result, Self.FNiveau + aEtat.aDecalageIndicateurAmont, ((mrReport.TmrReport)Self.FmrReport).NomSousTotalI18N(xAgreg, Self.FOccurence), mrFormatCellule.TDispositionCelluleType.rnpLigneSsTotal, null, Self.GetChampDimension(Self.FNiveau), ((mrReport.TmrReport)Self.FmrReport).AlignementIndicateurTableau, true);
									break;
								case TMoteurType.mColonne:
									aEtat.aTableau.Alimenter(Self.FNiveau + aEtat.aDecalageLibelleColonne + aEtat.aDecalageIndicateurAmont, aEtat.Result, ((mrReport.TmrReport)Self.FmrReport).NomSousTotalI18N(xAgreg, Self.FOccurence), mrFormatCellule.TDispositionCelluleType.rnpColonneSsTotal, null, Self.GetChampDimension(Self.FNiveau), ((mrReport.TmrReport)Self.FmrReport).AlignementIndicateurTableau, true);
									break;
							}
							aEtat.Result = aEtat.Result + 1;
						}
					}
					xAgreg++;
				} while (xAgreg != mrConstante.TAgregationType.aAucuneAgreg);
			}
		}

		/// <summary>
		/// Value of an indicator that the engine does not aggregate itself. The result is empty
		/// when the engine's FIsVider is set, or when the indicator is not the one asked for, is
		/// not used for sorting, is not a percentage and the subtotal is not shown. A group with
		/// exactly one record and no children copies that record's value. Otherwise the database
		/// calculator is called, which needs a connection and throws without one.
		/// </summary>
		private static string CalculerValeurIndicateur([In] ref DimensionCalcState aEtat, [In] TmrGroupe Self, mrChampReport.TmrChampReport aIndicateur)
		{
			string result;
			if (Self.FMoteur.FIsVider || (!object.Equals(aIndicateur, aEtat.aChpIndic)) && !aIndicateur.IsUsedTriSurIndicateur() && (aIndicateur.Pourcentage.Mode != mrConstante.TOperationIndicateurType.aPourcentage) && !aEtat.aIsAAfficher)
			{
				result = "";
			}
			else if (Self.FmrEnregistrementList.Count == 1 && Self.FmrGroupeList.Count == 0)
			{
				result = Self.FmrEnregistrementList[0][aIndicateur.PlaceDansRequete];
			}
			else
			{
				if (((mrReport.TmrReport)Self.FmrReport).GetConnexion() == null)
				{
					throw new Exception("Calcul impossible car aucune connexion n'est définie");
				}
				result = mrMoteurDimension.Units.mrMoteurDimension.CalculatriceAvanceeBD((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(Self.FmrReport), aEtat.aEnregistrement, aIndicateur);
			}
			return result;
		}

		/// <summary>
		/// Computes, into aEtat.aEnregistrement at aIndex, the value of the indicator aIndicateur
		/// for this group by the aggregation in force (the one asked for, else the indicator's
		/// own): from the detail records, or from the subgroups when the average uses them. A
		/// distinct count, or a value the engine does not hold, is asked of the database.
		/// </summary>
		private static void CalculerIndicateur([In] TmrGroupe Self, ref DimensionCalcState aEtat, mrChampReport.TmrChampReport aIndicateur, int aIndex)
		{
			TmrGroupe.TmrGroupeClass Classe = (TmrGroupe.TmrGroupeClass)mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance;
			aEtat.Agregation = (aEtat.aAgreg == mrConstante.TAgregationType.aDefaut) ? aIndicateur.Agregation : aEtat.aAgreg;
			// A null or empty group list falls back to the detail records even when a calculation
			// by group is asked for, so a group without children still aggregates its records.
			bool IsParGroupe = aEtat.aIsMoyenneUtiliseGroupe && (aEtat.aGroupeList != null) && (aEtat.aGroupeList.Count > 0);
			// Calculations over crossed subtotals pass their own detail list. Otherwise the
			// group's records are used.
			TmrEnregistrementList Detail = (aEtat.aDetailEnregistrementList != null) ? aEtat.aDetailEnregistrementList : Self.FmrEnregistrementList;
			bool IsFiltrerDupliqued = Self.IsFiltrerDupliqued(aIndicateur);
			switch (aEtat.Agregation)
			{
				case mrConstante.TAgregationType.aSomme:
					if (IsParGroupe) TmrGroupe.ClassCalculerSomme(Classe, aEtat.aEnregistrement, aEtat.aGroupeList, aIndex, aEtat.Agregation, aIndicateur.TypeChampRetour);
					else TmrGroupe.ClassCalculerSomme(Classe, aEtat.aEnregistrement, Detail, aIndex, aIndicateur.TypeChampRetour, IsFiltrerDupliqued);
					break;
				case mrConstante.TAgregationType.aMoyenne:
					if (IsParGroupe) TmrGroupe.ClassCalculerMoyenne(Classe, aEtat.aEnregistrement, aEtat.aGroupeList, aIndex, aEtat.Agregation, aIndicateur.TypeChampRetour);
					else TmrGroupe.ClassCalculerMoyenne(Classe, aEtat.aEnregistrement, Detail, aIndex, aIndicateur.TypeChampRetour, IsFiltrerDupliqued);
					break;
				case mrConstante.TAgregationType.aNombreDe:
					if (IsParGroupe) TmrGroupe.ClassCalculerNombreDe(Classe, aEtat.aEnregistrement, aEtat.aGroupeList, aIndex, aEtat.Agregation);
					else TmrGroupe.ClassCalculerNombreDe(Classe, aEtat.aEnregistrement, Detail, aIndex, aIndicateur.TypeChampRetour, IsFiltrerDupliqued);
					break;
				case mrConstante.TAgregationType.aMaximum:
					if (IsParGroupe) TmrGroupe.ClassCalculerMaximum(Classe, aEtat.aEnregistrement, aEtat.aGroupeList, aIndex, aEtat.Agregation, aIndicateur.TypeChampRetour);
					else TmrGroupe.ClassCalculerMaximum(Classe, aEtat.aEnregistrement, Detail, aIndex, aIndicateur.TypeChampRetour);
					break;
				case mrConstante.TAgregationType.aMinimum:
					if (IsParGroupe) TmrGroupe.ClassCalculerMinimum(Classe, aEtat.aEnregistrement, aEtat.aGroupeList, aIndex, aEtat.Agregation, aIndicateur.TypeChampRetour);
					else TmrGroupe.ClassCalculerMinimum(Classe, aEtat.aEnregistrement, Detail, aIndex, aIndicateur.TypeChampRetour);
					break;
				default:
					// Aggregations not handled above, such as a distinct count, go to
					// CalculerValeurIndicateur.
					aEtat.aEnregistrement.AffecterValeur(aIndex, CalculerValeurIndicateur(ref aEtat, Self, aIndicateur));
					break;
			}
		}

		/// <summary>
		/// Keeps, under this group and in each subgroup, only the podium of the next dimension
		/// when it asks for one: the subgroups are sorted by the podium's indicator, the first
		/// ones are kept (a count, the values at or beyond a value, or the share of the total up
		/// to a percentage), and the records of the others are relabelled "other" or dropped.
		/// Returns true when a group was removed, so that the caller rebuilds its groups.
		/// </summary>
		protected internal bool CalculerPodium()
		{
			bool Result = false;
			int i;
			int Niveau = FNiveau + 1;
			int CountMemeNature = (FMoteur.FType == TMoteurType.mLigne) ? FMoteur.FCountDimensionLigne : FMoteur.FCountDimensionColonne;
			// Stops when there are no children or when the children are on the crossing axis,
			// since a podium is applied only within this axis.
			if (FmrGroupeList.Count == 0 || Niveau >= CountMemeNature)
				return false;
			mrChampReport.TmrChampReport ChpDim = GetChampDimension(Niveau);
			if (ChpDim != null && ChpDim.IsPodium && ChpDim.Podium.Indicateur != null && !ChpDim.Podium.IsAllValues)
			{
				mrChampReport.TPodium Podium = ChpDim.Podium;
				((mrReport.TmrReport)FmrReport).PodiumTri = Podium;
				FmrGroupeList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareGroupeTriPodium));
				int Index = Podium.Indicateur.PlaceDansRequete;
				int Garder = FmrGroupeList.Count;
				double Seuil = 0;
				switch (Podium.PodiumType)
				{
					case mrConstante.TPodiumType.sCount:
						// A count keeps that many groups: "3" with 5 groups keeps 3. An unparsable
						// count keeps every group.
						Garder = System.Math.Min(FmrGroupeList.Count, Borland.Vcl.Units.SysUtils.StrToIntDef(Podium.Valeur, FmrGroupeList.Count));
						break;
					case mrConstante.TPodiumType.sValue:
						// Keeps the leading groups whose slot 6 subtotal is at or beyond the
						// threshold (at or above for sHaut, otherwise at or below), and stops at
						// the first that fails. With a threshold of 100 and values 300, 150, 90,
						// 200, two groups are kept. An unparsable value counts as 0.
						ClassTryConvertir((TmrGroupeClass)mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, Podium.Valeur, ref Seuil, mrConstante.TChampType.ftmrNumerique);
						Garder = 0;
						for (i = 0; i <= FmrGroupeList.Count - 1; i++)
						{
							double Valeur = 0;
							ClassTryConvertir((TmrGroupeClass)mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, FmrGroupeList[i].FmrSousTotalArray[6][Index], ref Valeur, mrConstante.TChampType.ftmrNumerique);
							if ((Podium.Sens == mrConstante.TSensType.sHaut) ? Valeur >= Seuil : Valeur <= Seuil)
								Garder = i + 1;
							else
								break;
						}
						break;
					case mrConstante.TPodiumType.sPourcentage:
						// Adds groups while the share already counted is below the threshold:
						// values 50, 30, 20 with 60 keep two, because the shares are 0% and 50%,
						// then 80% stops the loop. A zero total keeps none.
						ClassTryConvertir((TmrGroupeClass)mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, Podium.Valeur, ref Seuil, mrConstante.TChampType.ftmrNumerique);
						double Total = 0, Cumul = 0;
						for (i = 0; i <= FmrGroupeList.Count - 1; i++)
						{
							double Valeur = 0;
							ClassTryConvertir((TmrGroupeClass)mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, FmrGroupeList[i].FmrSousTotalArray[6][Index], ref Valeur, mrConstante.TChampType.ftmrNumerique);
							Total += Valeur;
						}
						Garder = 0;
						for (i = 0; i <= FmrGroupeList.Count - 1 && Total != 0; i++)
						{
							double Valeur = 0;
							ClassTryConvertir((TmrGroupeClass)mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, FmrGroupeList[i].FmrSousTotalArray[6][Index], ref Valeur, mrConstante.TChampType.ftmrNumerique);
							if (Cumul / Total * 100 >= Seuil)
								break;
							Cumul += Valeur;
							Garder = i + 1;
						}
						break;
				}
				if (Garder < FmrGroupeList.Count)
				{
					OtherGroupCapture Capture = new OtherGroupCapture();
					Capture.PodiumTri = Podium;
					Capture.ChpDimSuivant = ChpDim;
					Capture.GroupeAutre = new TmrGroupe(FmrReport, FMoteur, Niveau, Podium.LibelleAutre, this, FmrChampSelectList);
					// Removes from the end so that the indices of the groups kept stay valid.
					for (i = FmrGroupeList.Count - 1; i >= Garder; i--)
						SupprimerGroupe(this, ref Capture, FmrGroupeList[i]);
					// The relabelled records are grouped again when the caller rebuilds.
					Capture.GroupeAutre.FmrEnregistrementList.Clear();
					// The temporary group is emptied before Liberer, so the relabelled records are
					// not freed with it.
					Capture.GroupeAutre.Liberer();
					Result = true;
				}
			}
			// The recursive call comes first in the expression, so every remaining child is
			// processed even when Result is already true.
			for (i = 0; i <= FmrGroupeList.Count - 1; i++)
				Result = FmrGroupeList[i].CalculerPodium() || Result;
			return Result;
		}

		/// <summary>
		/// True only for indicators that allow a formula, have IsCalculTotalBD set, and are not
		/// symbols calculated internally.
		/// </summary>
		private static bool IsIndicateurCalculBD(mrChampReport.TmrChampReport aIndicateur)
		{
			bool result;
			if (((aIndicateur.IsSymbole) && (aIndicateur.CalculSymboleType() == mrConstante.TCalculType.cInterne)) || !aIndicateur.IsFormulePossible() || !aIndicateur.IsCalculTotalBD)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Evaluates aIndicateur for aEtat.aEnregistrement. Every indicator without a possible
		/// formula is first loaded with the record's computed value, then aIndicateur is read at a
		/// new line number and formatted by its return type. A null value gives an empty string.
		/// </summary>
		private static bool AffecterValeurIndicateur([In] TmrGroupe Self, [In] ref DimensionCalcState aEtat, mrChampReport.TmrChampReport aIndicateur, int aIndex)
		{
			bool result = default;
			int i;
			aEtat.aChampIndicateurList.AffecterNoLigne(0);
			aEtat.NoLigne = new mrChamp.TmrNoLigne();
			aEtat.NoLigne.Incrementer();
			try
			{
				for (i = 0; i <= aEtat.aChampIndicateurList.Count - 1; i++)
				{
					if (!(aEtat.aChampIndicateurList[i].IsFormulePossible()))
					{
						aEtat.aChampIndicateurList[i].SetValeurTexte(aEtat.aEnregistrement[Self.FMoteur.FmrChampDimensionList.Count + i]);
					}
				}
				if (aIndicateur.GetIsNull(aEtat.NoLigne))
				{
					aEtat.aEnregistrement.AffecterValeur(aIndex, "");
				}
				else
				{
					switch (aIndicateur.TypeChampRetour)
					{
						case mrConstante.TChampType.ftmrTexte:
							aEtat.aEnregistrement.AffecterValeur(aIndex, aIndicateur.GetValeurTexte(aEtat.NoLigne));
							break;
						case mrConstante.TChampType.ftmrBooleen:
							aEtat.aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.BoolToStr(aIndicateur.GetValeurBooleen(aEtat.NoLigne), false));
							break;
						case mrConstante.TChampType.ftmrNumerique:
							aEtat.aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.FloatToStr(aIndicateur.GetValeurNumerique(aEtat.NoLigne)));
							break;
						case mrConstante.TChampType.ftmrDateTime:
							aEtat.aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.DateTimeToStr(aIndicateur.GetValeurDateTime(aEtat.NoLigne)));
							break;
						case mrConstante.TChampType.ftmrDate:
							aEtat.aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.DateToStr(aIndicateur.GetValeurDateTime(aEtat.NoLigne)));
							break;
						case mrConstante.TChampType.ftmrTime:
							aEtat.aEnregistrement.AffecterValeur(aIndex, Borland.Vcl.Units.SysUtils.TimeToStr(aIndicateur.GetValeurDateTime(aEtat.NoLigne)));
							break;
					}
				}
			}
			finally
			{
				// The line number object is released even when the evaluation throws.
				aEtat.NoLigne.Liberer();
			}
			return result;
		}

		/// <summary>
		/// Takes the record out of the report's global list and the engine's list before releasing
		/// it, so neither list keeps a released record.
		/// </summary>
		private static void SupprimerEnregistrement([In] TmrGroupe Self, TmrEnregistrement aEnregistrement)
		{
			((mrReport.TmrReport)Self.FmrReport).mrGlobaleEnregistrementList.Remove(aEnregistrement);
			Self.FMoteur.mrEnregistrementList.Remove(aEnregistrement);
			aEnregistrement.Liberer();
		}

		/// <summary>
		/// Empties a group removed by the podium, starting from its last record. With IsAutre, each
		/// record takes LibelleAutre as the value of the podium's dimension and is parked in the
		/// "other" group. Otherwise it is deleted. The group is then detached from this group and
		/// released.
		/// </summary>
		private static void SupprimerGroupe([In] TmrGroupe Self, [In] ref OtherGroupCapture aCapture, TmrGroupe aGroupe)
		{
			int i;
			for (i = aGroupe.FmrEnregistrementList.Count - 1; i >= 0; i--)
			{
				TmrEnregistrement xEnreg = aGroupe.FmrEnregistrementList[i];
				if (aCapture.PodiumTri.IsAutre)
				{
					xEnreg.AffecterValeur(aCapture.ChpDimSuivant.PlaceDansRequete, aCapture.PodiumTri.LibelleAutre);
					aCapture.GroupeAutre.FmrEnregistrementList.Add(xEnreg);
				}
				else
				{
					SupprimerEnregistrement(Self, xEnreg);
				}
			}
			Self.FmrGroupeList.Remove(aGroupe);
			aGroupe.Liberer();
		}

		/// <summary>
		/// Merges aListe into its first record, and aListe must not be empty. A clone aggregates
		/// the whole list with each indicator's own aggregation over the detail records. Records 1
		/// to n-1 are then deleted from the report and the engine, and every value of the clone is
		/// copied into record 0.
		/// </summary>
		private static void FusionnerEnregistrements([In] TmrGroupe Self, TmrEnregistrementList aListe)
		{
			int i;
			int j;
			TmrEnregistrement xEnreg2 = aListe[0].Clone(aListe);
			TmrGroupeList xListeGroupe = new TmrGroupeList();
			// The aggregate is computed before the deletions because it reads every record in
			// aListe. With aIsAAfficher false and no indicator named, the indicators that go to
			// CalculerValeurIndicateur come out empty unless they are used for sorting or are
			// percentages.
			Self.Calculer(xEnreg2, Self.FMoteur.FmrChampIndicateurList, xListeGroupe, aListe, false, null, mrConstante.TAgregationType.aDefaut, false, false, true, false, false, false, null, null);
			xListeGroupe.Liberer();
			for (i = aListe.Count - 1; i >= 1; i--)
			{
				SupprimerEnregistrement(Self, aListe[i]);
			}
			// Copies every value of the clone into the kept record, and the clone is released
			// afterwards.
			for (j = 0; j <= xEnreg2.Taille() - 1; j++)
			{
				aListe[0].AffecterValeur(j, xEnreg2, - 1);
			}
			xEnreg2.Liberer();
		}
	}
}
