/*
 * Merges and formats the column-header band of a report, one header level per call. It reads one
 * row of aTableauSimple and groups neighbouring cells that share both placement and value into
 * runs. Each run of value columns is merged, may be given a drill-up, and is then passed on to the
 * next header level by a recursive call that covers only that run's columns. Subtotal and total
 * runs are merged down through the remaining header levels, then formatted. Their column offsets
 * are added to aIndexSsTotalColonne or aIndexTotalColonne.
 */
using Borland.Delphi;
using mrConstante;
using mrModele;
using mrFormatCellule;
using mrMoteurDimension;

namespace mrReport
{
	public partial class TmrReport : TmrOwnerFormule
	{
		/// <summary>
		/// aColonneFin is exclusive. aIndexChamp + aDecalageLibelle picks the row of aTableauSimple
		/// and, added to aLigne0, the row on the sheet. Column offsets are added to aColonne0.
		/// </summary>
		public void MergerColonne(TmrTableur aTableur, TmrIndexList aIndexTotalColonne, TmrIndexList aIndexSsTotalColonne, mrMoteurDimension.TmrTableauSimple aTableauSimple, int aIndexChamp, int aColonneDebut, int aColonneFin, int aLigne0, int aColonne0, int aDecalageLibelle, bool aIsMergerPourDeVrai, bool aIsAppliquerDrillColonne)
		{
			int i = 0;
			int j = 0;
			int k = 0;
			bool lPremiere = false;
			bool lNepasAjusterDrillUpDown = false;
			bool lTeteColonneExisteSparkline = false;
			// k marks the first column of the current run. It moves to i + 1 each time a run is
			// closed.
			k = aColonneDebut;
			lTeteColonneExisteSparkline = false;
			lNepasAjusterDrillUpDown = GetIsDecalageIndicateurAmontColonne();
			for (i = k; i <= aColonneFin - 1; i++)
			{
				// A run ends at the last column, at a null cell on either side, or where placement
				// or value changes. The first test short-circuits, so i + 1 is never read past the
				// range. Example with values A, A, B in columns 0 to 2 and aColonneFin 3: at i = 1
				// the next cell differs, so run 0..1 closes and k becomes 2. At i = 2 the last
				// column closes run 2..2.
				if ((i == aColonneFin - 1) || (((aTableauSimple[aIndexChamp + aDecalageLibelle, i] == null) || (aTableauSimple[aIndexChamp + aDecalageLibelle, i + 1] == null)) || ((aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement != aTableauSimple[aIndexChamp + aDecalageLibelle, i + 1].Emplacement) || (string.CompareOrdinal(aTableauSimple[aIndexChamp + aDecalageLibelle, i].Valeur, aTableauSimple[aIndexChamp + aDecalageLibelle, i + 1].Valeur) != 0))))
				{
					if (aTableauSimple[aIndexChamp + aDecalageLibelle, i] != null)
					{
						// Set once a non-null header cell is found at this level. It decides
						// whether the level-skip recursion at the end runs.
						lTeteColonneExisteSparkline = true;
						switch (aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement)
						{
							case TDispositionCelluleType.rnpColonneValeur:
								// When the indicator is not placed upstream and this level is past
								// the visible column fields, the run is skipped.
								if (! GetIsPositionIndicateurAmontActif() && (aIndexChamp >= FmrChampColonneList.CountCheckedVisible()))
								{
									break;
								}
								lPremiere = false;
								// Only runs wider than one column are merged. lPremiere records
								// that the range is already selected, so it is not selected again.
								if (aIsMergerPourDeVrai && (FIsFusion && (k < i)))
								{
									FmrFormatReportArray[(int)aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement].mrRange.SelectionnerRange(aTableur, aLigne0 + aIndexChamp + aDecalageLibelle, aColonne0 + k, 1, i - k + 1, true);
									lPremiere = true;
									FmrFormatReportArray[(int)aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement].mrRange.Merger(aTableur);
								}
								if (aIndexChamp > FmrChampColonneList.CountCheckedVisible() - 1)
								{
									break;
								}
								// When the indicator is placed upstream the levels are shifted by
								// one, so the drill flag of the previous field is checked instead
								// of the current one.
								if ((aIsMergerPourDeVrai && ! lNepasAjusterDrillUpDown && FmrChampColonneList.get_CheckedVisible(aIndexChamp).IsDrillUpDown && (aIndexChamp < FmrChampColonneList.CountCheckedVisible() - 1)) || (lNepasAjusterDrillUpDown && ((aIndexChamp > 0) && (FmrChampColonneList.get_CheckedVisible(aIndexChamp - 1).IsDrillUpDown && ((aIndexChamp - 1) < FmrChampColonneList.CountCheckedVisible() - 1)))))
								{
									if (! lPremiere)
									{
										FmrFormatReportArray[(int)aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement].mrRange.SelectionnerRange(aTableur, aLigne0 + aIndexChamp + aDecalageLibelle, aColonne0 + k, 1, i - k + 1, true);
									}
									if (aIsAppliquerDrillColonne)
									{
										FmrFormatReportArray[(int)aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement].mrRange.DrillUp(false);
									}
								}
								// Recursion stops at the last visible field (unless the indicator
								// shifts levels). It also stops when the run is a single column
								// and its field has no drill.
								if ((! lNepasAjusterDrillUpDown && (aIndexChamp >= FmrChampColonneList.CountCheckedVisible() - 1) || ((k >= i) && (! FmrChampColonneList.get_CheckedVisible(aIndexChamp).IsDrillUpDown))))
								{
									break;
								}
								// The next level is limited to this run: columns k to i, passed
								// with i + 1 as the exclusive end.
								MergerColonne(aTableur, aIndexTotalColonne, aIndexSsTotalColonne, aTableauSimple, aIndexChamp + 1, k, i + 1, aLigne0, aColonne0, aDecalageLibelle, aIsMergerPourDeVrai, aIsAppliquerDrillColonne);
								break;
							case TDispositionCelluleType.rnpColonneSsTotal:
							case TDispositionCelluleType.rnpColonneTotal:
								if (aIsMergerPourDeVrai)
								{
									if (FIsAfficheLibelleIndicateur && (FAlignementIndicateurTableau == TAlignementIndicateurType.alColonne /* cliTete in the source: indicator labels in the column headers */))
									{
										if (GetIsPositionIndicateurAmontActif() || (FmrChampColonneList.CountCheckedVisible() == 0))
										{
											// The block spans the current level down to the last
											// field level, plus one extra row for the indicator
											// label when the indicator is upstream or there are no
											// column fields.
											FmrFormatReportArray[(int)aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement].mrRange.SelectionnerRange(aTableur, aLigne0 + aIndexChamp + aDecalageLibelle, aColonne0 + k, FmrChampColonneList.CountCheckedVisible() - aIndexChamp + 1, i - k + 1, true);
										}
										else
										{
											FmrFormatReportArray[(int)aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement].mrRange.SelectionnerRange(aTableur, aLigne0 + aIndexChamp + aDecalageLibelle, aColonne0 + k, FmrChampColonneList.CountCheckedVisible() - aIndexChamp, i - k + 1, true);
										}
									}
									else
									{
										FmrFormatReportArray[(int)aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement].mrRange.SelectionnerRange(aTableur, aLigne0 + aIndexChamp + aDecalageLibelle, aColonne0 + k, FmrChampColonneList.CountCheckedVisible() - aIndexChamp, i - k + 1, true);
									}
									if (FIsFusion)
									{
										FmrFormatReportArray[(int)aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement].mrRange.Merger(aTableur);
									}
									if (FIsAfficheLibelleIndicateur && (FAlignementIndicateurTableau == TAlignementIndicateurType.alColonne /* cliTete in the source: indicator labels in the column headers */))
									{
										// The range is reselected one row taller, so the
										// formatting below also covers the indicator label row.
										FmrFormatReportArray[(int)aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement].mrRange.SelectionnerRange(aTableur, aLigne0 + aIndexChamp + aDecalageLibelle, aColonne0 + k, FmrChampColonneList.CountCheckedVisible() - aIndexChamp + 1, i - k + 1, true);
									}
									switch (FFormatage)
									{
										case TFormatageType.fAffecter:
										case TFormatageType.fAffecterUneFois:
											// Formats are not applied to the range when the
											// spreadsheet type is tWeb.
											if (global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() != TTableurType.tWeb)
											{
												FmrFormatReportArray[(int)aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement].mrRange.AffecterFormatALaRange(aTableur, FmrFormatReportArray[(int)aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement], FIsAffecterMasque, false, true);
											}
											break;
									}
								}
								// Every column of the run, k to i inclusive, is recorded once per
								// closed run.
								if (aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement == TDispositionCelluleType.rnpColonneSsTotal)
								{
									for (j = k; j <= i; j++)
									{
										aIndexSsTotalColonne.Add(new TmrIndex(j));
									}
								}
								else
								{
									if (aTableauSimple[aIndexChamp + aDecalageLibelle, i].Emplacement == TDispositionCelluleType.rnpColonneTotal)
									{
										for (j = k; j <= i; j++)
										{
											aIndexTotalColonne.Add(new TmrIndex(j));
										}
									}
								}
								break;
							// Indicator subtotal placements only record their columns. Nothing is
							// merged or formatted for them.
							case TDispositionCelluleType.rnpIndicSsTotalLigne:
							case TDispositionCelluleType.rnpIndicSsTotalCroise:
							case TDispositionCelluleType.rnpIndicTotalSsTotalColonne:
								for (j = k; j <= i; j++)
								{
									aIndexSsTotalColonne.Add(new TmrIndex(j));
								}
								break;
							case TDispositionCelluleType.rnpIndicTotalLigne:
							case TDispositionCelluleType.rnpIndicTotalSsTotalLigne:
							case TDispositionCelluleType.rnpIndicTotalCroise:
								for (j = k; j <= i; j++)
								{
									aIndexTotalColonne.Add(new TmrIndex(j));
								}
								break;
						}
					}
					k = i + 1;
				}
			}
			// When every cell at this level is null and the sparkline is placed at the head, the
			// same column range moves down one level.
			if (! lTeteColonneExisteSparkline)
			{
				if (FSparklinePositionColonne == TPositionTotalType.ptTete)
				{
					MergerColonne(aTableur, aIndexTotalColonne, aIndexSsTotalColonne, aTableauSimple, aIndexChamp + 1, aColonneDebut, aColonneFin, aLigne0, aColonne0, aDecalageLibelle, aIsMergerPourDeVrai, aIsAppliquerDrillColonne);
				}
			}
		}
	}
}
