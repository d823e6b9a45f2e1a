/*
 * Turns a report's generated records into display tables. CreerReport prepares the fields, builds
 * the global record list and, for cross-table, chart and gauge types, the dimension engines. When
 * break fields exist it sorts the records, splits them into groups of equal break values and
 * builds one TmrTableauSimple per group; otherwise it builds a single table from the whole list.
 * Each table comes from CreerTableauCroise, CreerListing, CreerCellule or CreerJauge according to
 * the report type. The builders share instance state such as FmrGlobaleEnregistrementList,
 * FmrChampRuptureTrieeList and FmrEnregistrementSousTotauxList, and CreerReport releases the
 * engines and closes the connection in its finally block.
 */
namespace mrReport
{
	using mrCommun;
	using mrConstante;
	using mrMoteurDimension;
	using System;

	public partial class TmrReport : mrModele.TmrOwnerFormule
	{
		/// <summary>
		/// Returns one table per break group, or null when generation was cancelled.
		/// aIsSupprimerObjet decides whether the sub-totals list and the global record list are
		/// freed once the tables are built.
		/// </summary>
		public mrMoteurDimension.TmrTableauSimple[] CreerReport(
			bool aIsSupprimerObjet)
		{
			int b;
			int c;
			mrMoteurDimension.TmrEnregistrementListList e;
			mrMoteurDimension.TmrTableauSimple[] result;
			mrMoteurDimension.TmrEnregistrementList l;
			mrMoteurDimension.TmrEnregistrementList m;
			mrChampReport.TmrChampReportList n;
			AggregatedFieldCapture o = default(AggregatedFieldCapture);
			int s;
			int t;
			// Both are cleared before the try, so the finally block and the cancel path never see
			// a record list left over from an earlier call.
			result = null;
			FmrGlobaleEnregistrementList = null;
			PreparerFixer();
			MajOperateurSymbole();
			InitialiserChampDupliqued();
			// n holds the selected fields. It is passed to every record list created below and is
			// freed in the finally block.
			n = new mrChampReport.TmrChampReportList();
			RemplirChampSelectList(n);
			try
			{
				FmrGlobaleEnregistrementList = mrGenerateurEnregistrementList.TmrGenerateurEnregistrementList.ClassGenererEnregistrementList(
					mrGenerateurEnregistrementList.TmrGenerateurEnregistrementList.ClassHandle.Instance, this, true);

				// Returning here still runs the finally block, so the formulas, engines and
				// connection are released on cancel as well.
				if (ClassGetIsAnnuled(Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrReport.ReportContext))
				{
					return null;
				}

				if (n.HasCalculByMyReport())
				{
					n.CreerFormule();
				}

				if (mrReport.Units.mrReport.mrReport_OnExecuter != null)
				{
					mrReport.Units.mrReport.mrReport_OnExecuter(this, mrResourceString.Units.mrResourceString.rs_CreationReport);
				}
				// Records hold the non-break fields first, then the break fields, so break value c
				// sits at column s + c. For example, with 3 non-break fields and 2 break fields,
				// the break values are in columns 3 and 4.
				s = GetCountChampHorsRupture();
				t = FmrChampRuptureTrieeList.Count;
				try
				{
					// Only these four types need the dimension engine. An ExceptionDetail keeps
					// its Detail under the prefixed message, while any other exception is rethrown
					// as a plain System.Exception carrying the prefixed message.
					switch (EtatType)
					{
						case mrConstante.TReportType.etTableau: case mrConstante.TReportType.etCamembert: case mrConstante.TReportType.etGraphique: case mrConstante.TReportType.etJauge:
							CreerMoteurDimension(n);
							break;
					}
				}
				catch (mrCommun.ExceptionDetail ed)
				{
					throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationMoteur + "\r\n" + ed.Message, ed.Detail);
				}
				catch (System.Exception ex)
				{
					throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationMoteur + "\r\n" + ex.Message);
				}
				// With break fields the records are grouped, and each group produces its own
				// table.
				if (t > 0)
				{
					try
					{
						// The sort puts records with equal break values next to each other, which
						// the grouping loop below depends on.
						FmrGlobaleEnregistrementList.Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementRupture));
					}
					catch (System.Exception ex)
					{
						throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrTriGlobaleEnregistrementList, ex.Message);
					}
					// The first group is created even when the list is empty, so e, and therefore
					// result, always has at least one entry.
					e = new mrMoteurDimension.TmrEnregistrementListList();
					l = new mrMoteurDimension.TmrEnregistrementList(n);
					e.Add(l);
					if (FmrGlobaleEnregistrementList.Count > 0) l.Add(FmrGlobaleEnregistrementList[0]);
					// A new group starts whenever two neighbouring records compare unequal. For
					// example, keys A, A, B give the groups [A, A] and [B].
					for (b = 1; b <= FmrGlobaleEnregistrementList.Count - 1; b++)
					{
						if (mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementRupture(FmrGlobaleEnregistrementList[b - 1], FmrGlobaleEnregistrementList[b]) != 0)
						{
							l = new mrMoteurDimension.TmrEnregistrementList(n);
							e.Add(l);
						}
						l.Add(FmrGlobaleEnregistrementList[b]);
					}
					result = new mrMoteurDimension.TmrTableauSimple[e.Count];
					for (b = 0; b <= e.Count - 1; b++)
					{
						// For listings, a temporary list of sort fields is filled for each group,
						// and the group is sorted only if that list is non-empty. The finally
						// block frees it even if the sort throws.
						if (FEtatType == mrConstante.TReportType.etListing)
						{
							FmrChampTrieeListingList = new mrChampReport.TmrChampReportList();
							try
							{
								FmrChampListingList.GetChampTriList(FmrChampTrieeListingList);
								if (FmrChampTrieeListingList.Count > 0)
								{
									e[b].Sort(new Borland.Vcl.TListSortCompare(mrMoteurDimension.Units.mrMoteurDimension.CompareEnregistrementListing));
								}
							}
							finally
							{
								FmrChampTrieeListingList.Free();
								FmrChampTrieeListingList = null;
							}
						}
						// Each break field's text is set to the current group's value, or to ""
						// when the group is empty.
						for (c = 0; c <= FmrChampRuptureTrieeList.Count - 1; c++)
						{
							if (e[b].Count > 0) FmrChampRuptureTrieeList[c].SetValeurTexte(e[b][0][s + c]);
							else FmrChampRuptureTrieeList[c].SetValeurTexte("");
						}
						// Each group gets a fresh sub-totals list, stored in
						// FmrEnregistrementSousTotauxList while its table is built.
						m = new mrMoteurDimension.TmrEnregistrementList(n);
						FmrEnregistrementSousTotauxList = m;
						switch (FEtatType)
						{
							case mrConstante.TReportType.etTableau: case mrConstante.TReportType.etCamembert: case mrConstante.TReportType.etGraphique:
								try
								{
									result[b] = CreerTableauCroise(e[b]);
								}
								catch (mrCommun.ExceptionDetail ed)
								{
									throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise + "\r\n" + ed.Message, ed.Detail);
								}
								catch (System.Exception ex)
								{
									throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise + "\r\n" + ex.Message);
								}
								break;
							case mrConstante.TReportType.etListing:
								try
								{
									result[b] = CreerListing(e[b]);
								}
								catch (mrCommun.ExceptionDetail ed)
								{
									throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationListing + "\r\n" + ed.Message, ed.Detail);
								}
								catch (System.Exception ex)
								{
									throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationListing + "\r\n" + ex.Message);
								}
								break;
							case mrConstante.TReportType.etCellule:
								try
								{
									result[b] = CreerCellule(e[b]);
								}
								catch (mrCommun.ExceptionDetail ed)
								{
									throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationCellule + "\r\n" + ed.Message, ed.Detail);
								}
								catch (System.Exception ex)
								{
									throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationCellule + "\r\n" + ex.Message);
								}
								break;
							// Gauge failures are reported with the cross-table error message.
							case mrConstante.TReportType.etJauge:
								try
								{
									result[b] = CreerJauge(e[b]);
								}
								catch (mrCommun.ExceptionDetail ed)
								{
									throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise + "\r\n" + ed.Message, ed.Detail);
								}
								catch (System.Exception ex)
								{
									throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise + "\r\n" + ex.Message);
								}
								break;
						}
						if (aIsSupprimerObjet) m.Liberer();
						// Break values are stored on the table by index. A missing or empty value,
						// or an empty group, becomes the "_Empty_" marker.
						if (result[b] != null)
						{
							for (c = 0; c <= FmrChampRuptureTrieeList.Count - 1; c++)
							{
								if (e[b].Count > 0 && !string.IsNullOrEmpty(e[b][0][s + c]))
								{
									result[b].set_ValeurRupture(c, e[b][0][s + c]);
								}
								else
								{
									result[b].set_ValeurRupture(c, "_Empty_");
								}
							}
						}
					}
					// Only the group lists and their container are freed here, and
					// FmrGlobaleEnregistrementList is left as it is.
					for (b = 0; b <= e.Count - 1; b++)
					{
						e[b].Free();
					}
					e.Free();
				}
				else
				{
					// Without break fields there is exactly one table, built from the whole global
					// list with the same dispatch as the grouped path.
					result = new mrMoteurDimension.TmrTableauSimple[1];
					m = new mrMoteurDimension.TmrEnregistrementList(n);
					FmrEnregistrementSousTotauxList = m;
					switch (FEtatType)
					{
						case mrConstante.TReportType.etTableau: case mrConstante.TReportType.etCamembert: case mrConstante.TReportType.etGraphique:
							try
							{
								result[0] = CreerTableauCroise(FmrGlobaleEnregistrementList);
							}
							catch (mrCommun.ExceptionDetail ed)
							{
								throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise + "\r\n" + ed.Message, ed.Detail);
							}
							catch (System.Exception ex)
							{
								throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise + "\r\n" + ex.Message);
							}
							break;
						case mrConstante.TReportType.etJauge:
							try
							{
								result[0] = CreerJauge(FmrGlobaleEnregistrementList);
							}
							catch (mrCommun.ExceptionDetail ed)
							{
								throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise + "\r\n" + ed.Message, ed.Detail);
							}
							catch (System.Exception ex)
							{
								throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationTableauCroise + "\r\n" + ex.Message);
							}
							break;
						case mrConstante.TReportType.etListing:
							try
							{
								result[0] = CreerListing(FmrGlobaleEnregistrementList);
							}
							catch (mrCommun.ExceptionDetail ed)
							{
								throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationListing + "\r\n" + ed.Message, ed.Detail);
							}
							catch (System.Exception ex)
							{
								throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationListing + "\r\n" + ex.Message);
							}
							break;
						case mrConstante.TReportType.etCellule:
							try
							{
								result[0] = CreerCellule(FmrGlobaleEnregistrementList);
							}
							catch (mrCommun.ExceptionDetail ed)
							{
								throw new mrCommun.ExceptionDetail(mrResourceString.Units.mrResourceString.rs_ErrCreationCellule + "\r\n" + ed.Message, ed.Detail);
							}
							catch (System.Exception ex)
							{
								throw new System.Exception(mrResourceString.Units.mrResourceString.rs_ErrCreationCellule + "\r\n" + ex.Message);
							}
							break;
					}
					if (aIsSupprimerObjet) m.Liberer();
				}
				// Picks the field list whose zero-display setting governs the result, by report
				// type. Types not listed get null.
				switch (FEtatType)
				{
					case mrConstante.TReportType.etTableau: case mrConstante.TReportType.etCamembert: case mrConstante.TReportType.etGraphique: case mrConstante.TReportType.etJauge:
						o.ChpAgregedList = FmrChampIndicateurList;
						break;
					case mrConstante.TReportType.etListing:
						o.ChpAgregedList = FmrChampListingList;
						break;
					case mrConstante.TReportType.etCellule:
						o.ChpAgregedList = FmrChampCelluleList;
						break;
					case mrConstante.TReportType.etZoneChamp: case mrConstante.TReportType.etComboBox: case mrConstante.TReportType.etListe:
						o.ChpAgregedList = FmrChampConditionList;
						break;
					default:
						o.ChpAgregedList = null;
						break;
				}
				if (o.ChpAgregedList.HasAfficherZero())
				{
					// The length guard means a null result applies nothing. Otherwise every table
					// in result, one per group, is processed.
					for (c = 0; c < (result != null ? result.Length : 0); c++)
					{
						AppliquerAfficherZero(this, ref o, result[c]);
					}
				}
			}
			finally
			{
				// The cleanup runs on success, on cancel and on exception. Engines are released
				// only for the types that build them, and the global list is freed only when
				// aIsSupprimerObjet is set; otherwise it stays in FmrGlobaleEnregistrementList.
				n.DetruireFormule();
				n.Free();
				switch (EtatType)
				{
					case mrConstante.TReportType.etTableau: case mrConstante.TReportType.etCamembert: case mrConstante.TReportType.etGraphique: case mrConstante.TReportType.etJauge:
						if (FmrMoteurLigne != null)
						{
							FmrMoteurLigne.Liberer();
							FmrMoteurLigne = null;
						}
						if (FmrMoteurColonne != null)
						{
							FmrMoteurColonne.Liberer();
							FmrMoteurColonne = null;
						}
						break;
				}
				if (aIsSupprimerObjet && FmrGlobaleEnregistrementList != null)
				{
					FmrGlobaleEnregistrementList.Liberer();
					FmrGlobaleEnregistrementList = null;
				}
				if (GetConnexion() != null) GetConnexion().FermerConnexion();
			}
			return result;
		}
		/// <summary>
		/// Outside the pPage product, builds a one-column table with one row per indicator or
		/// threshold value, read from the first record only, so the list must hold at least one
		/// record. In pPage it delegates to CreerTableauCroise.
		/// </summary>
		public mrMoteurDimension.TmrTableauSimple CreerJauge(
			mrMoteurDimension.TmrEnregistrementList aEnregistrementList)
		{
			mrChampReport.TmrChampReport a;
			int b;
			int f;
			int j;
			int k;
			mrMoteurDimension.TmrTableauSimple result;
			if (mrProjet.Units.mrProjet.QuelProduit != mrConstante.TProduitType.pPage)
			{
				f = FmrChampIndicateurList.CountChecked() + FmrChampSeuilCouleurList.CountCheckedVisible();
				result = new mrMoteurDimension.TmrTableauSimple(
					this, f, 1, FmrChampRuptureTrieeList.Count, mrConstante.TPositionTotalType.ptAucun, mrConstante.TPositionTotalType.ptAucun, 0, 0, false);
				k = 0;
				b = 0;
				// j spans every checked indicator and threshold field, including hidden ones,
				// because column b of the record follows that full order.
				j = FmrChampIndicateurList.CountChecked() + FmrChampSeuilCouleurList.CountChecked() - 1;
				if (b <= j)
				{
					do
					{
						a = GetChampIndicateur(
							b, FmrChampIndicateurList, FmrChampSeuilCouleurList);
						// A hidden field that is not an fIndicateur gets no row, and k counts
						// these skips so rows stay contiguous. For example, with visible, hidden,
						// visible fields, the third one (b = 2, k = 1) lands on row 1.
						if (a.IsVisible || a.Fonction == mrConstante.TFonctionType.fIndicateur)
						{
							result.Alimenter(
								b - k, 0, aEnregistrementList[0][b], mrFormatCellule.TDispositionCelluleType.rnpCellule, aEnregistrementList[0], a, FAlignementIndicateurCellule, true);
						}
						else
						{
							++k;
						}
						++b;
					}
					while (!(b == (j + 1)));
				}
			}
			else
			{
				result = CreerTableauCroise(aEnregistrementList);
			}
			return result;
		}
		/// <summary>
		/// Lays out the checked listing fields as columns and the records as rows. For each
		/// aggregation type used by any checked field it appends one totals record to
		/// aEnregistrementList itself, so the caller's list grows. Hidden checked columns are then
		/// masked.
		/// </summary>
		public mrMoteurDimension.TmrTableauSimple CreerListing(
			mrMoteurDimension.TmrEnregistrementList aEnregistrementList)
		{
			mrMoteurDimension.TmrIndexList aj;
			mrMoteurDimension.TmrIndexList ak;
			RecordListCapture h = default(RecordListCapture);
			mrMoteurDimension.TmrTableauSimple result;
			mrConstante.TAgregationType c;
			mrMoteurDimension.TmrEnregistrementList i;
			int m;
			int p;
			int q;
			bool[] r;
			int t;
			int u;
			int u0;
			int v;
			int v0;
			int w;
			int x;
			int y;
			int y0;
			int z0;
			int aa0;
			h.aEnregistrementList = aEnregistrementList;
			// r holds one flag per aggregation type, indexed by the type's integer value minus
			// one. The loops below step c from aSomme up to the value r.Length.
			r = new bool[7];
			h.ChpCheckedList = new mrChampReport.TmrChampReportList();
			p = 0;
			v = FmrChampListingList.Count - 1;
			if (p <= v)
			{
				do
				{
					if (FmrChampListingList[p].IsChecked)
					{
						h.ChpCheckedList.Add(FmrChampListingList[p]);
					}
					p++;
				}
				while (!(p == (v + 1)));
			}
			c = mrConstante.TAgregationType.aSomme;
			do
			{
				r[(int) c - 1] = false;
				c++;
			}
			while ((int) c <= r.Length);
			c = mrConstante.TAgregationType.aSomme;
			// A flag is raised as soon as one checked field uses that aggregation, and the break
			// stops the scan early.
			do
			{
				y = 0;
				w = h.ChpCheckedList.Count - 1;
				if (y <= w)
				{
					do
					{
						if (h.ChpCheckedList[y][c])
						{
							r[(int) c - 1] = true;
							break;
						}
						else
						{
							y++;
						}
					}
					while (!(y == (w + 1)));
				}
				c++;
			}
			while ((int) c <= r.Length);
			p = 0;
			x = FmrChampListingList.Count - 1;
			if (p <= x)
			{
				do
				{
					// Internally calculated symbols are computed on the global record list, not on
					// aEnregistrementList.
					if (FmrChampListingList[p].IsChecked && FmrChampListingList[p].IsSymbole && (FmrChampListingList[p].CalculSymboleType() == mrConstante.TCalculType.cInterne))
					{
						FmrGlobaleEnregistrementList.CalculerSymbole(FmrChampListingList[p]);
					}
					p++;
				}
				while (!(p == (x + 1)));
			}
			i = new mrMoteurDimension.TmrEnregistrementList(h.aEnregistrementList.mrChampSelectList);
			c = mrConstante.TAgregationType.aSomme;
			do
			{
				// A totals record is made only for aggregation types actually used, and only when
				// there is at least one record to copy its size and break values from.
				if (r[(int) c - 1] && h.aEnregistrementList.Count > 0)
				{
					h.Enregistrement = new mrMoteurDimension.TmrEnregistrement(h.aEnregistrementList[0].Taille(), h.aEnregistrementList, this, true);
					i.Add(h.Enregistrement);
					q = 0;
					u = FmrChampRuptureTrieeList.Count - 1;
					if (q <= u)
					{
						do
						{
							// Break values sit right after the checked fields in each record, and
							// the totals record copies them from the first record.
							h.Enregistrement[h.ChpCheckedList.Count + q] = h.aEnregistrementList[0][h.ChpCheckedList.Count + q];
							q++;
						}
						while (!(q == (u + 1)));
					}
					p = 0;
					t = h.ChpCheckedList.Count - 1;
					if (p <= t)
					{
						do
						{
							if (h.ChpCheckedList[p][c])
							{
								// Fields whose total comes from the database take a database
								// aggregate (cBDD) or their current text value instead of being
								// computed over the rows.
								if (h.ChpCheckedList[p].IsCalcule(false) && h.ChpCheckedList[p].IsCalculTotalBD)
								{
									if (h.ChpCheckedList[p].CalculType == mrConstante.TCalculType.cBDD)
									{
										h.Enregistrement[p] = CalculerAgregationBD(
											ref h, this, h.ChpCheckedList[p], p, c);
									}
									else
									{
										h.Enregistrement[p] = h.ChpCheckedList[p].GetValeurTexte(null);
									}
								}
								else if ((c == mrConstante.TAgregationType.aSomme) || (c == mrConstante.TAgregationType.aDefaut && h.ChpCheckedList[p].Agregation == mrConstante.TAgregationType.aSomme))
								{
									mrMoteurDimension.TmrGroupe.ClassCalculerSomme((mrMoteurDimension.TmrGroupe.TmrGroupeClass) mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, h.Enregistrement, h.aEnregistrementList, p, h.ChpCheckedList[p].TypeChampRetour, true);
								}
								else if ((c == mrConstante.TAgregationType.aMoyenne) || (c == mrConstante.TAgregationType.aDefaut && h.ChpCheckedList[p].Agregation == mrConstante.TAgregationType.aMoyenne))
								{
									mrMoteurDimension.TmrGroupe.ClassCalculerMoyenne((mrMoteurDimension.TmrGroupe.TmrGroupeClass) mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, h.Enregistrement, h.aEnregistrementList, p, h.ChpCheckedList[p].TypeChampRetour, true);
								}
								else if ((c == mrConstante.TAgregationType.aNombreDe) || (c == mrConstante.TAgregationType.aDefaut && h.ChpCheckedList[p].Agregation == mrConstante.TAgregationType.aNombreDe))
								{
									mrMoteurDimension.TmrGroupe.ClassCalculerNombreDe((mrMoteurDimension.TmrGroupe.TmrGroupeClass) mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, h.Enregistrement, h.aEnregistrementList, p, h.ChpCheckedList[p].TypeChampRetour, true);
								}
								else if ((c == mrConstante.TAgregationType.aNombreDeSansDoublon) || (c == mrConstante.TAgregationType.aDefaut && h.ChpCheckedList[p].Agregation == mrConstante.TAgregationType.aNombreDeSansDoublon))
								{
									// A distinct count is always computed through
									// CalculerAgregationBD with aNombreDeSansDoublon, even when
									// reached through aDefaut.
									h.Enregistrement[p] = CalculerAgregationBD(
										ref h, this, h.ChpCheckedList[p], p, mrConstante.TAgregationType.aNombreDeSansDoublon);
								}
								else if ((c == mrConstante.TAgregationType.aMaximum) || (c == mrConstante.TAgregationType.aDefaut && h.ChpCheckedList[p].Agregation == mrConstante.TAgregationType.aMaximum))
								{
									mrMoteurDimension.TmrGroupe.ClassCalculerMaximum((mrMoteurDimension.TmrGroupe.TmrGroupeClass) mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, h.Enregistrement, h.aEnregistrementList, p, h.ChpCheckedList[p].TypeChampRetour);
								}
								else if ((c == mrConstante.TAgregationType.aMinimum) || (c == mrConstante.TAgregationType.aDefaut && h.ChpCheckedList[p].Agregation == mrConstante.TAgregationType.aMinimum))
								{
									mrMoteurDimension.TmrGroupe.ClassCalculerMinimum((mrMoteurDimension.TmrGroupe.TmrGroupeClass) mrMoteurDimension.TmrMoteurDimension.MoteurDimensionFactory.Instance, h.Enregistrement, h.aEnregistrementList, p, h.ChpCheckedList[p].TypeChampRetour);
								}
							}
							p++;
						}
						while (!(p == (t + 1)));
					}
				}
				c++;
			}
			while ((int) c <= r.Length);
			y = 0;
			y0 = i.Count - 1;
			if (y <= y0)
			{
				do
				{
					// Totals records are appended after the data, in aggregation-type order, so
					// they appear as the last rows of the table.
					h.aEnregistrementList.Add(i[y]);
					y++;
				}
				while (!(y == (y0 + 1)));
			}
			i.Free();
			// m is the row offset: 1 when a label header row takes row 0, otherwise 0.
			if (FIsAfficheLibelleListing)
			{
				m = 1;
			}
			else
			{
				m = 0;
			}
			// The row count includes the appended totals records and the optional header row.
			result = new mrMoteurDimension.TmrTableauSimple(
				this, h.aEnregistrementList.Count + m, h.ChpCheckedList.Count, FmrChampRuptureTrieeList.Count, mrConstante.TPositionTotalType.ptAucun, mrConstante.TPositionTotalType.ptAucun, 0, 0, FIsEcrireTableauParColonne);
			if (FIsAfficheLibelleListing)
			{
				p = 0;
				u0 = h.ChpCheckedList.Count - 1;
				if (p <= u0)
				{
					do
					{
						result.Alimenter(0, p, h.ChpCheckedList[p].Libelle, mrFormatCellule.TDispositionCelluleType.rnpLibelleListing, null, h.ChpCheckedList[p], mrConstante.TAlignementIndicateurType.alColonne, true);
						p++;
					}
					while (!(p == (u0 + 1)));
				}
			}
			p = 0;
			// m follows p plus the header offset, so table row m shows record p.
			while (p <= h.aEnregistrementList.Count - 1)
			{
				v0 = 0;
				z0 = h.ChpCheckedList.Count - 1;
				if (v0 <= z0)
				{
					do
					{
						if (!FIsFormatZebre)
						{
							result.Alimenter(m, v0, h.aEnregistrementList[p][v0], mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing, h.aEnregistrementList[p], h.ChpCheckedList[v0], mrConstante.TAlignementIndicateurType.alColonne, true);
						}
						else
						{
							// Zebra striping alternates on the table row m, except in the pPage
							// SDK case, which alternates on the record index p. With a header the
							// two differ: the first data row has m = 1 (Ligne2) but p = 0
							// (Ligne1).
							if (mrProjet.Units.mrProjet.QuelProduit != mrConstante.TProduitType.pPage || !mrCommun.Units.mrCommun.mrCommun_IsSDK)
							{
								switch (m % 2)
								{
									case 0:
										result.Alimenter(m, v0, h.aEnregistrementList[p][v0], mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing, h.aEnregistrementList[p], h.ChpCheckedList[v0], mrConstante.TAlignementIndicateurType.alColonne, true);
										break;
									case 1:
										result.Alimenter(m, v0, h.aEnregistrementList[p][v0], mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing, h.aEnregistrementList[p], h.ChpCheckedList[v0], mrConstante.TAlignementIndicateurType.alColonne, true);
										break;
								}
							}
							else
							{
								switch (p % 2)
								{
									case 0:
										result.Alimenter(m, v0, h.aEnregistrementList[p][v0], mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing, h.aEnregistrementList[p], h.ChpCheckedList[v0], mrConstante.TAlignementIndicateurType.alColonne, true);
										break;
									case 1:
										result.Alimenter(m, v0, h.aEnregistrementList[p][v0], mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing, h.aEnregistrementList[p], h.ChpCheckedList[v0], mrConstante.TAlignementIndicateurType.alColonne, true);
										break;
								}
							}
						}
						v0++;
					}
					while (!(v0 == (z0 + 1)));
				}
				p++;
				m++;
			}
			h.ChpCheckedList.Free();
			// The indices of hidden checked fields go into aj and are flagged IsMasqued, then
			// CacherElement is called with the empty ak list for the other dimension.
			if (FmrChampListingList.HasCheckedInvisible())
			{
				aj = new mrMoteurDimension.TmrIndexList();
				ak = new mrMoteurDimension.TmrIndexList();
				v0 = 0;
				aa0 = FmrChampListingList.CountChecked() - 1;
				if (v0 <= aa0)
				{
					do
					{
						if (!FmrChampListingList.get_Checked(v0).IsVisible)
						{
							aj.Add(new mrMoteurDimension.TmrIndex(v0));
							FmrChampListingList.get_Checked(v0).IsMasqued = true;
						}
						v0++;
					}
					while (!(v0 == (aa0 + 1)));
				}
				result.CacherElement(ak, aj);
				aj.Liberer();
				ak.Liberer();
			}
			return result;
		}
		/// <summary>
		/// Lays out the checked cell fields from the first record in one row (alColonne), in one
		/// column (alLigne), or in a single cell for any other alignment. Because one dimension is
		/// 1, a + i walks the fields in order. For example, 3 checked fields with alLigne fill rows
		/// 0, 1 and 2 at column 0. The list must hold at least one record.
		/// </summary>
		public mrMoteurDimension.TmrTableauSimple CreerCellule(
			mrMoteurDimension.TmrEnregistrementList aEnregistrementList)
		{
			int a;
			int b;
			int c;
			int d;
			int i;
			int j;
			mrMoteurDimension.TmrTableauSimple result;
			switch (FAlignementIndicateurCellule)
			{
				case mrConstante.TAlignementIndicateurType.alColonne:
					d = 1;
					b = FmrChampCelluleList.CountChecked();
					break;
				case mrConstante.TAlignementIndicateurType.alLigne:
					d = FmrChampCelluleList.CountChecked();
					b = 1;
					break;
				default:
					d = 1;
					b = 1;
					break;
			}
			result = new mrMoteurDimension.TmrTableauSimple(
				this, d, b, FmrChampRuptureTrieeList.Count, mrConstante.TPositionTotalType.ptAucun, mrConstante.TPositionTotalType.ptAucun, 0, 0, false);
			a = 0;
			c = d - 1;
			if (a <= c)
			{
				do
				{
					i = 0;
					j = b - 1;
					if (i <= j)
					{
						do
						{
							result.Alimenter(
								a, i, aEnregistrementList[0][a + i], mrFormatCellule.TDispositionCelluleType.rnpCellule, aEnregistrementList[0], FmrChampCelluleList.get_Checked(a + i), FAlignementIndicateurCellule, true);
							i++;
						}
						while (!(i == (j + 1)));
					}
					a++;
				}
				while (!(a == (c + 1)));
			}
			return result;
		}
	}
}
