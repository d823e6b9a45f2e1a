/*
 * Builds the SQL text for a report's drill-down query and gathers the report's field lists by
 * report type for those queries, for a tree view and for selection. SQLZoomAvecChargement reads
 * only the model's own table, while SQLZoomSansChargement resolves source fields, collects their
 * tables, computes joins and emits FROM and WHERE clauses. Both methods set the owning project's
 * user mrModeleEC to this report's model while the SQL is built and set it back to null before
 * returning. Both also call InitialiserFiltreAttribut before WHERE generation, so filters whose
 * choice is an attribute already hold values when the clause is written. RecupererValeur reads
 * values from the active spreadsheet cell for zone-bound features.
 */
#pragma warning disable 1591

namespace mrReport
{
	using System;
	using Borland.Vcl;
	using mrChamp;
	using mrChampBI;
	using mrChampReport;
	using mrConnexion;
	using mrConstante;
	using mrFiltre;
	using mrFiltreReport;
	using mrFormatCellule;
	using mrGenerateurSQL;
	using mrJointure;
	using mrProjet;
	using mrTable;

	#region class TmrReport
	public partial class TmrReport : mrModele.TmrOwnerFormule
	{

		#region récupérer SQL
		/// <summary>
		/// Builds a query with one column per non-group BI field, reading from the model's single
		/// table. The WHERE clause combines only the report's and the user's WHERE filters; no join
		/// or table list is passed.
		/// </summary>
		public string SQLZoomAvecChargement()
		{
			int i;
			TmrChampBIList lChampBIList;

			// RemplirChampBISansGroupeList clears this new list before filling it, so it holds
			// only fields whose IsGroupe is false.
			lChampBIList = new TmrChampBIList();
			this.RemplirChampBISansGroupeList(lChampBIList);
			// Attribute filters must be replaced by values before ClassGenererWHERE reads the
			// filters below.
			this.InitialiserFiltreAttribut();

			((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = this.FmrModele;

			// Columns are joined with ", " after every column but the last, one per line; with
			// fields A and B the text becomes "SELECT \r\n\tA, \r\n\tB\r\n".
			string lResult = "SELECT " + '\r' + '\n';
			for (i = 0; i <= lChampBIList.Count - 1; i++)
			{
				// Records the column's zero-based position in the select list before its formula
				// is written.
				lChampBIList[i].PlaceDansRequete = i;
				lResult += '\t' + lChampBIList[i].FormuleSQL(false, false, 1, (TCompterCachedEntre)null, 0);
				// The alias decision comes from the project's DW connection here, whereas
				// SQLZoomSansChargement asks the connection that owns the model.
				if (((TmrProjet)TComponentHelper.get_Owner(this)).mrConnDW.IsAliasChamp)
					lResult += " AS " + lChampBIList[i].AliasSQL;

				if (i != lChampBIList.Count - 1)
					lResult += ", ";
				lResult += "\r\n";
			}
			lResult += "\r\n";
			lResult += "FROM " + '\r' + '\n' + '\t' + this.FmrModele.NomTableSQLAvecDelim;
			// On AS400 connections the model's SQL alias follows the table name, separated by a
			// space.
			if (this.GetConnexion().IsAS400())
				lResult += ' ' + this.FmrModele.GetAliasSQL();

			lResult += "\r\n\r\n";
			lResult += TmrGenerateurSQL.ClassGenererWHERE(TmrGenerateurSQL.SqlClauseKind.Zoom, null, true, null, null, this.mrFiltreWhere, ((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrFiltreWhere, null);
			// Any connection-specific trailing text is appended after a space, and only when it is
			// non-empty.
			if (!string.IsNullOrEmpty(this.GetConnexion().SyntaxeSQL.ParametreFinRequete))
				lResult += ' ' + this.GetConnexion().SyntaxeSQL.ParametreFinRequete;

			((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = null;
			lChampBIList.Free();
			return lResult;
		}

		/// <summary>
		/// Builds the query over the tables in aTableDisponibleList. It re-points virtual links,
		/// gathers source fields, adds linked fields of their tables, computes joins, then writes
		/// SELECT, FROM and WHERE in that order.
		/// </summary>
		public string SQLZoomSansChargement(TmrTableList aTableDisponibleList)
		{
			int i, a;
			TmrTableList tableList;
			TmrChampList lChampList;
			TmrJointureList lJointureList;
			TmrTableList lTableList1;
			string lResult;

			// Virtual links are reassigned to the available tables first, so the source fields
			// gathered next refer to those tables.
			this.FmrModele.ReaffecterChampDansLienVirtuel(aTableDisponibleList, this.FmrChampBIList);

			lJointureList = new TmrJointureList();
			lChampList = new TmrChampList();
			// This call sets mrModeleEC and then clears it in its own finally block, which is why
			// the model is assigned again right after it.
			this.RemplirChampSourceSsChargementZoomList(lChampList, aTableDisponibleList);

			((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = this.FmrModele;

			// Filled by the join computation below and then passed to WHERE generation.
			lTableList1 = new TmrTableList();

			this.InitialiserFiltreAttribut();

			tableList = new TmrTableList();
			// Collects each distinct table that owns a selected field. A field not owned by a
			// TmrTable is cast to TmrChampBI, and the tables of its source fields are used
			// instead. For example, field F of table T1 plus calculated field C using T2.X gives
			// {T1, T2}.
			for (i = 0; i <= lChampList.Count - 1; i++)
			{
				if (TComponentHelper.get_Owner(lChampList[i]) is TmrTable)
				{
					if (tableList.IndexOf(TComponentHelper.get_Owner(lChampList[i])) == -1)
						tableList.Add(TComponentHelper.get_Owner(lChampList[i]));
				}
				else
				{
					TmrChampList LChampSourceList = new TmrChampList();
					((TmrChampBI)lChampList[i]).RemplirChampSourceUtilise(LChampSourceList, false, true);
					for (a = 0; a <= LChampSourceList.Count - 1; a++)
					{
						if ((TComponentHelper.get_Owner(LChampSourceList[a]) is TmrTable) && (tableList.IndexOf(TComponentHelper.get_Owner(LChampSourceList[a])) == -1))
							tableList.Add(TComponentHelper.get_Owner(LChampSourceList[a]));
					}
					LChampSourceList.Free();
				}
			}

			// Every field of those tables that has at least one destination in mrChampDestList
			// joins the select list once, even if the report did not request it.
			for (i = 0; i <= tableList.Count - 1; i++)
			{
				for (a = 0; a <= tableList[i].mrChampList.Count - 1; a++)
				{
					if (tableList[i].mrChampList[a].mrChampDestList.Count > 0)
					{
						if (lChampList.IndexOf(tableList[i].mrChampList[a]) == -1)
							lChampList.Add(tableList[i].mrChampList[a]);
					}
				}
			}

			tableList.Free();

			// The joins need the complete field list, so this call must follow both loops above.
			// It fills lJointureList and lTableList1.
			mrOwnerFiltre.TmrOwnerFiltre.ClassRemplirListeJointureIntelligente(Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrReport.ReportContext, this.FmrModele, aTableDisponibleList, lChampList, lJointureList, lTableList1);

			lResult = "SELECT " + '\r' + '\n';
			for (i = 0; i <= lChampList.Count - 1; i++)
			{
				lChampList[i].PlaceDansRequete = i;
				lResult += '\t' + lChampList[i].FormuleSQL(false, false, 1, null, 0);
				// The alias and the trailing query text come from the connection that owns the
				// model.
				if (((TmrConnexion)TComponentHelper.get_Owner(this.FmrModele)).IsAliasChamp)
					lResult += " AS " + lChampList[i].AliasSQL;

				if (i != lChampList.Count - 1)
					lResult += ", ";

				lResult += "\r\n";
			}

			lResult += "\r\n";
			// FROM is derived from the fields and joins. WHERE then receives the joined tables,
			// the joins, and the model's, report's and user's WHERE filters.
			lResult += TmrGenerateurSQL.ClassGenererFROM(TmrGenerateurSQL.SqlClauseKind.Zoom, true, (TmrConnexion)TComponentHelper.get_Owner(this.FmrModele), lChampList, lJointureList);
			lResult += TmrGenerateurSQL.ClassGenererWHERE(TmrGenerateurSQL.SqlClauseKind.Zoom, lTableList1, true, lJointureList, this.FmrModele.mrFiltreWhere, this.mrFiltreWhere, ((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrFiltreWhere, null);
			if (!string.IsNullOrEmpty(((TmrConnexion)TComponentHelper.get_Owner(this.FmrModele)).SyntaxeSQL.ParametreFinRequete))
				lResult += ' ' + ((TmrConnexion)TComponentHelper.get_Owner(this.FmrModele)).SyntaxeSQL.ParametreFinRequete;

			lJointureList.Free();
			((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = null;
			lTableList1.Free();
			lChampList.Free();

			return lResult;
		}
		#endregion

		#region ListExploitation
		#region récupérer liste de champ
		#region récupérer liste de champ de l\'indicateur
		/// <summary>
		/// Returns the table list of the first query that is marked IsUtile and contains the
		/// indicator, or the model's full table list when none matches. Virtual links stay assigned
		/// to the last query examined.
		/// </summary>
		public TmrTableList RetrouverRequete(TmrChampReport aChampIndicateur)
		{
			int i;
			TmrTableList lTableList;

			lTableList = this.FmrModele.mrTableList;

			for (i = 0; i <= this.FmrModele.mrRequeteList.Count - 1; i++)
			{
				if (this.FmrModele.mrRequeteList[i].IsUtile)
				{
					// Links are reassigned for each useful query before IsDansRequete tests it,
					// and the loop stops at the first match.
					this.FmrModele.ReaffecterChampDansLienVirtuel(this.FmrModele.mrRequeteList[i].mrTableList, this.FmrChampBIList);
					if (aChampIndicateur.IsDansRequete(this.FmrModele.mrRequeteList[i].mrTableList))
					{
						lTableList = this.FmrModele.mrRequeteList[i].mrTableList;
						break;
					}
				}
			}
			return lTableList;
		}
		#endregion

		#region  champ utilisé pour le zoom
		#region mode \'avec chargement d\'une liste de valeurs\' : InitialiserFiltreAttribut
		/// <summary>
		/// Gathers filters recursively from the user's WHERE and HAVING, then from the report's
		/// WHERE and HAVING. It clears IsAttributUtiliseVide on each filter and replaces filters
		/// whose choice is an attribute with values.
		/// </summary>
		public void InitialiserFiltreAttribut()
		{
			TmrFiltre lmrFiltre;

			TmrFiltreList FiltreList = new TmrFiltreList();
			try
			{
				((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrFiltreWhere.GetmrFiltreRecursifList(FiltreList, true, false);
				((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrFiltreHaving.GetmrFiltreRecursifList(FiltreList, true, false);
				this.mrFiltreWhere.GetmrFiltreRecursifList(FiltreList, true, false);
				this.mrFiltreHaving.GetmrFiltreRecursifList(FiltreList, true, false);
				for (int i = 0; i <= FiltreList.Count - 1; i++)
				{
					lmrFiltre = (TmrFiltre)FiltreList[i];
					// The flag is reset before replacement;
					// IsUtiliseAttributVideOuListeMultipleSansValeur reads it afterwards.
					lmrFiltre.IsAttributUtiliseVide = false;
					if (lmrFiltre.Choix == TChoixType.cAttribut)
						lmrFiltre.RemplacerAttributParValeur();
				}
			}
			finally
			{
				// The temporary list is freed even if a replacement throws.
				FiltreList.Free();
			}
		}
		#endregion

		/// <summary>
		/// Scans the same four filter sources in the same order as InitialiserFiltreAttribut and
		/// stops at the first match. It returns false when no filter matches.
		/// </summary>
		public bool IsUtiliseAttributVideOuListeMultipleSansValeur()
		{
			TmrFiltre lmrFiltre;
			bool lResult = false;

			TmrFiltreList FiltreList = new TmrFiltreList();
			try
			{
				((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrFiltreWhere.GetmrFiltreRecursifList(FiltreList, true, false);
				((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrFiltreHaving.GetmrFiltreRecursifList(FiltreList, true, false);
				this.mrFiltreWhere.GetmrFiltreRecursifList(FiltreList, true, false);
				this.mrFiltreHaving.GetmrFiltreRecursifList(FiltreList, true, false);
				for (int i = 0; i <= FiltreList.Count - 1; i++)
				{
					lmrFiltre = (TmrFiltre)FiltreList[i];
					// A filter flagged as using an empty attribute is tested first, so it can end
					// the scan before a later prompt filter sets FIsVider.
					if (lmrFiltre.IsAttributUtiliseVide)
					{
						lResult = true;
						break;
					}
					else if ((lmrFiltre.Choix == TChoixType.cInvite) && (lmrFiltre.Valeur1.Count == 0))
					{
						// A prompt filter with no Valeur1 entries also sets FIsVider to true;
						// nothing here resets it to false.
						this.FIsVider = true;
						lResult = true;
						break;
					}
				}
			}
			finally
			{
				FiltreList.Free();
			}
			return lResult;
		}
		#endregion
		#endregion

		#region récupérer modele
		public override mrModele.TmrModele GetModele()
		{
			mrModele.TmrModele lResult = this.FmrModele;
			return lResult;
		}
		#endregion

		#region récupérer liste des champ
		#region Dans TmrChampBI
		#region \'en fonction du type d\'état\'
		/// <summary>
		/// Appends to aListe without clearing it. Tables, pie charts, charts and gauges give
		/// indicators; listings give listing fields; cells give cell fields. The three condition
		/// types give condition fields, and any other type adds nothing.
		/// </summary>
		public override void GetChampBIList(TmrChampBIList aListe)
		{
			TmrChampBIList lmrChampList;
			int i;

			switch (this.FEtatType)
			{
				case TReportType.etTableau:
				case TReportType.etCamembert:
				case TReportType.etGraphique:
				case TReportType.etJauge:
					lmrChampList = this.FmrChampIndicateurList;
					break;
				case TReportType.etListing:
					lmrChampList = this.FmrChampListingList;
					break;
				case TReportType.etCellule:
					lmrChampList = this.FmrChampCelluleList;
					break;
				case TReportType.etZoneChamp:
				case TReportType.etComboBox:
				case TReportType.etListe:
					lmrChampList = this.FmrChampConditionList;
					break;
				default:
					return;
			}
			for (i = 0; i <= lmrChampList.Count - 1; i++)
				aListe.Add(lmrChampList[i]);

			// Gauges also append their colour-threshold fields after the indicators.
			if (this.FEtatType == TReportType.etJauge)
			{
				for (i = 0; i <= this.FmrChampSeuilCouleurList.Count - 1; i++)
					aListe.Add(this.FmrChampSeuilCouleurList[i]);
			}
		}
		#endregion
		#endregion

		#region champReport ayant un indicateur en classement
		/// <summary>
		/// Appends row fields and then column fields whose IndicateurTri equals aChampIndicateur.
		/// It does not clear the list or check for duplicates, and with object.Equals a null
		/// indicator matches fields that have no sort indicator.
		/// </summary>
		public void ChampReportAyantIndicateurDansClassementList(TmrChampReportList aChampReportList, TmrChampReport aChampIndicateur)
		{
			int i;

			for (i = 0; i <= this.FmrChampLigneList.Count - 1; i++)
			{
				if (object.Equals(this.FmrChampLigneList[i].IndicateurTri, aChampIndicateur))
					aChampReportList.Add(this.FmrChampLigneList[i]);
			}

			for (i = 0; i <= this.FmrChampColonneList.Count - 1; i++)
			{
				if (object.Equals(this.FmrChampColonneList[i].IndicateurTri, aChampIndicateur))
					aChampReportList.Add(this.FmrChampColonneList[i]);
			}
		}
		#endregion

		#region champReport ayant un indicateur dans le podium
		/// <summary>
		/// Same search as the sort-indicator version, but only fields with IsPodium set have their
		/// Podium read and compared.
		/// </summary>
		public void ChampReportAyantIndicateurDansPodiumList(TmrChampReportList aChampReportList, TmrChampReport aChampIndicateur)
		{
			int i;
			TPodium lPodium;

			for (i = 0; i <= this.FmrChampLigneList.Count - 1; i++)
			{
				if (this.FmrChampLigneList[i].IsPodium)
				{
					lPodium = this.FmrChampLigneList[i].Podium;
					if (object.Equals(lPodium.Indicateur, aChampIndicateur))
						aChampReportList.Add(this.FmrChampLigneList[i]);
				}
			}

			for (i = 0; i <= this.FmrChampColonneList.Count - 1; i++)
			{
				if (this.FmrChampColonneList[i].IsPodium)
				{
					if (object.Equals(this.FmrChampColonneList[i].Podium.Indicateur, aChampIndicateur))
						aChampReportList.Add(this.FmrChampColonneList[i]);
				}
			}
		}
		#endregion

		#region tvChampSource
		#region  RemplirtvChampSource
		/// <summary>
		/// A single report delegates to FmrChampBIList. For a multi-report, the tree is cleared and
		/// gets one root per sub-report, with that sub-report as the node data. Each root gets a
		/// child for every checked, non-symbol listing field, with its image from the field's
		/// ImageIndex.
		/// </summary>
		public void RemplirtvChampSource(TTreeView atv)
		{
			if (!this.FIsMultiReport)
			{
				this.FmrChampBIList.RemplirTreeView(atv, false, this.GetmrLangue());
			}
			else
			{
				int i;
				int a;
				TTreeNode lNode;
				TTreeNode lNodeSsReport;
				// BeginUpdate is paired with EndUpdate in finally, so the tree is redrawn once
				// even if filling fails.
				atv.Items.BeginUpdate();
				try
				{
					atv.Items.Clear();
					for (i = 0; i <= this.FmrSousReportList.Count - 1; i++)
					{
						lNodeSsReport = atv.Items.AddChildObject(null, this.FmrSousReportList[i].Nom, this.FmrSousReportList[i]);
						for (a = 0; a <= this.FmrSousReportList[i].mrChampListingList.Count - 1; a++)
						{
							if (this.FmrSousReportList[i].mrChampListingList[a].IsChecked)
							{
								if (!this.FmrSousReportList[i].mrChampListingList[a].IsSymbole)
								{
									lNode = atv.Items.AddChildObject(lNodeSsReport, this.FmrSousReportList[i].mrChampListingList[a].Libelle, this.FmrSousReportList[i].mrChampListingList[a]);
									lNode.ImageIndex = ((TmrChampBI)this.FmrSousReportList[i].mrChampListingList[a]).ImageIndex();
									lNode.SelectedIndex = ((TmrChampBI)this.FmrSousReportList[i].mrChampListingList[a]).ImageIndex();
								}
							}
						}
					}
				}
				finally
				{
					atv.Items.EndUpdate();
				}
			}
		}
		#endregion

		#region Dans TmrChampReport
		#region RemplirChampSelectList
		/// <summary>
		/// Appends only checked fields, chosen by report type. Pie charts skip column fields. The
		/// condition types add up to three conditions in the fixed order memorised, plain, sorted,
		/// skipping any that are absent. Other types add nothing in the switch.
		/// </summary>
		public void RemplirChampSelectList(TmrChampReportList aListe)
		{
			int i;

			switch (this.FEtatType)
			{
				case TReportType.etTableau:
				case TReportType.etCamembert:
				case TReportType.etGraphique:
					for (i = 0; i <= this.FmrChampLigneList.Count - 1; i++)
					{
						if (this.FmrChampLigneList[i].IsChecked)
							aListe.Add(this.FmrChampLigneList[i]);
					}

					if (this.FEtatType != TReportType.etCamembert)
					{
						for (i = 0; i <= this.FmrChampColonneList.Count - 1; i++)
						{
							if (this.FmrChampColonneList[i].IsChecked)
								aListe.Add(this.FmrChampColonneList[i]);
						}
					}

					for (i = 0; i <= this.FmrChampIndicateurList.Count - 1; i++)
					{
						if (this.FmrChampIndicateurList[i].IsChecked)
							aListe.Add(this.FmrChampIndicateurList[i]);
					}
					break;
				case TReportType.etListing:
					for (i = 0; i <= this.FmrChampListingList.Count - 1; i++)
					{
						if (this.FmrChampListingList[i].IsChecked)
							aListe.Add(this.FmrChampListingList[i]);
					}
					break;
				case TReportType.etCellule:
					for (i = 0; i <= this.FmrChampCelluleList.Count - 1; i++)
					{
						if (this.FmrChampCelluleList[i].IsChecked)
							aListe.Add(this.FmrChampCelluleList[i]);
					}
					break;
				case TReportType.etZoneChamp:
				case TReportType.etComboBox:
				case TReportType.etListe:
					if (this.FmrChampConditionList.GetConditionByFonction(TFonctionType.fConditionMemorise) != null)
						aListe.Add(this.FmrChampConditionList.GetConditionByFonction(TFonctionType.fConditionMemorise));

					if (this.FmrChampConditionList.GetConditionByFonction(TFonctionType.fCondition) != null)
						aListe.Add(this.FmrChampConditionList.GetConditionByFonction(TFonctionType.fCondition));

					if (this.FmrChampConditionList.GetConditionByFonction(TFonctionType.fConditionTri) != null)
						aListe.Add(this.FmrChampConditionList.GetConditionByFonction(TFonctionType.fConditionTri));

					break;
				case TReportType.etJauge:
					for (i = 0; i <= this.FmrChampIndicateurList.Count - 1; i++)
					{
						if (this.FmrChampIndicateurList[i].IsChecked)
							aListe.Add(this.FmrChampIndicateurList[i]);
					}

					for (i = 0; i <= this.FmrChampSeuilCouleurList.Count - 1; i++)
					{
						if (this.FmrChampSeuilCouleurList[i].IsChecked)
							aListe.Add(this.FmrChampSeuilCouleurList[i]);
					}
					break;
			}

			// Sorted break fields are appended for every report type, with no IsChecked test.
			for (i = 0; i <= this.FmrChampRuptureTrieeList.Count - 1; i++)
				aListe.Add(this.FmrChampRuptureTrieeList[i]);
		}
		#endregion
		#endregion

		#region dans TmrSousReport
		#region  RemplirChampSousReportList
		/// <summary>
		/// Appends each sub-report's selected fields in sub-report order, each sub-report applying
		/// its own report type.
		/// </summary>
		public void RemplirChampSousReportList(TmrChampReportList aListe)
		{
			for (int i = 0; i <= this.FmrSousReportList.Count - 1; i++)
				this.FmrSousReportList[i].RemplirChampSelectList(aListe);
		}
		#endregion
		#endregion
		#endregion

		#region récupérer valeur
		/// <summary>
		/// Reads values tied to the active spreadsheet cell. The active cell is fetched only when
		/// at least one zone-bound feature exists. The reads run in a fixed order, with the true
		/// variant before the false one for combos, prompts and zones, and the range is released in
		/// finally.
		/// </summary>
		public void RecupererValeur(TmrTableur aTableur)
		{
			#region Variables
			TmrRange lRange;
			#endregion

			if (this.HasChampCalculeAvecZone() || this.HasCombo(true, false, true) || this.HasCombo(false, false, true) ||
				this.HasInvite(true, false, true) || this.HasInvite(false, false, true) || this.HasZone(true) || this.HasZone(false) ||
				this.HasChampFixerSurZone() || this.HasSymboleBuilderAvecZone() || this.HasAlerteWebAvecZone() || this.HasPodiumAvecZone())
			{
				lRange = aTableur.GetCelluleActive();
				try
				{
					if (this.HasChampCalculeAvecZone())
						this.RecupererValeurZoneChampCalcule(aTableur, lRange);

					if (this.HasSymboleBuilderAvecZone())
						this.RecupererValeurZoneSymbole(aTableur, lRange);

					if (this.HasAlerteWebAvecZone())
						this.RecupererValeurZoneAlerteWeb(aTableur, lRange);

					if (this.HasCombo(true, false, true))
						aTableur.RecupererValeurDropDown(this, true);

					if (this.HasCombo(false, false, true))
						aTableur.RecupererValeurDropDown(this, false);

					if (this.HasInvite(true, false, true))
						aTableur.RecupererValeurInvite(this, true);

					if (this.HasInvite(false, false, true))
						aTableur.RecupererValeurInvite(this, false);

					if (this.HasZone(true))
						this.RecupererValeurZoneFiltreZone(aTableur, true, lRange); //ParZone

					if (this.HasZone(false))
						this.RecupererValeurZoneFiltreZone(aTableur, false, lRange); //ParZone

					if (this.HasChampFixerSurZone())
						aTableur.RecupererValeurZoneChampFixerSurZone(this);

					if (this.HasPodiumAvecZone())
						this.RecupererValeurZonePodium(aTableur, lRange);
				}
				finally
				{
					lRange.Liberer();
				}
			}
		}
		#endregion

		#region mode \'avec chargement d\'une liste de valeurs\'
		#region Dans TmrReport: récupérer champ BI sans groupe
		/// <summary>
		/// Clears aListe first, then keeps the fields whose IsGroupe is false, in FmrChampBIList
		/// order.
		/// </summary>
		public void RemplirChampBISansGroupeList(TmrChampBIList aListe)
		{
			int i;

			aListe.Clear();

			for (i = 0; i <= this.FmrChampBIList.Count - 1; i++)
			{
				if (!this.FmrChampBIList[i].IsGroupe)
					aListe.Add(this.FmrChampBIList[i]);
			}
		}
		#endregion
		#endregion

		#region mode \'sans chargement d\'une liste de valeurs\'
		/// <summary>
		/// Expands the BI fields chosen for this mode into database fields. A cBDD field is added
		/// as it is, with no duplicate check. Any other field is replaced by its source fields,
		/// each added only if absent; [A (cBDD), C using X and Y] gives [A, X, Y].
		/// </summary>
		public void RemplirChampSourceSsChargementZoomList(TmrChampList aListe, TmrTableList aTableDisponibleList)
		{
			int i;
			TmrChampList lChampSourceList;
			int a;

			TmrChampBIList lChampBIList = new TmrChampBIList();
			this.RemplirChampBISsChargementZoomList(lChampBIList, aTableDisponibleList, false);
			aListe.Clear();
			((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = this.FmrModele;
			// mrModeleEC is set only while source fields are resolved, and the finally block
			// clears it and frees the BI list on every exit.
			try
			{
				for (i = 0; i <= lChampBIList.Count - 1; i++)
				{
					if (lChampBIList[i].CalculType == TCalculType.cBDD)
						aListe.Add(lChampBIList[i]);
					else
					{
						lChampSourceList = new TmrChampList();
						lChampBIList[i].RemplirChampSourceUtilise(lChampSourceList, false, false);
						for (a = 0; a <= lChampSourceList.Count - 1; a++)
						{
							if (aListe.IndexOf(lChampSourceList[a]) == -1)
								aListe.Add(lChampSourceList[a]);
						}
						lChampSourceList.Free();
					}
				}
			}
			finally
			{
				lChampBIList.Free();
				((TmrProjet)TComponentHelper.get_Owner(this)).mrUtilisateur.mrModeleEC = null;
			}
		}
		#endregion
		#endregion

		#region Recuperer ChampUtilises pour le zoom
		/// <summary>
		/// Returns a new list that the caller must free. Tables contribute row, column and
		/// indicator fields, listings their listing fields and cells their cell fields. Every type
		/// then adds break fields and the fields of the report's WHERE filters that are
		/// TmrFiltreReport.
		/// </summary>
		public TmrChampBIList ChampUtilisePourZoomList()
		{
			int i;
			TmrFiltreList lFiltreList;

			BIChampCapture lCapture;
			// The capture is a local struct passed by ref, so each AjouterChampZoom call adds to
			// the same Result list.
			lCapture.Result = new TmrChampBIList();

			switch (this.FEtatType)
			{
				case TReportType.etTableau:
					for (i = 0; i <= this.FmrChampLigneList.Count - 1; i++)
						this.AjouterChampZoom(ref lCapture, this.FmrChampLigneList[i]);

					for (i = 0; i <= this.FmrChampColonneList.Count - 1; i++)
						this.AjouterChampZoom(ref lCapture, this.FmrChampColonneList[i]);

					for (i = 0; i <= this.FmrChampIndicateurList.Count - 1; i++)
						this.AjouterChampZoom(ref lCapture, this.FmrChampIndicateurList[i]);
					break;
				case TReportType.etListing:
					for (i = 0; i <= this.FmrChampListingList.Count - 1; i++)
						this.AjouterChampZoom(ref lCapture, this.FmrChampListingList[i]);
					break;
				case TReportType.etCellule:
					for (i = 0; i <= this.FmrChampCelluleList.Count - 1; i++)
						this.AjouterChampZoom(ref lCapture, this.FmrChampCelluleList[i]);
					break;
			}

			for (i = 0; i <= this.FmrChampRuptureList.Count - 1; i++)
				this.AjouterChampZoom(ref lCapture, this.FmrChampRuptureList[i]);

			lFiltreList = new TmrFiltreList();
			this.mrFiltreWhere.GetmrFiltreRecursifList(lFiltreList, true, false);
			for (i = 0; i <= lFiltreList.Count - 1; i++)
			{
				// Filter fields are added only when not already present; filters of other classes
				// are ignored.
				if ((lFiltreList[i] is TmrFiltreReport) && 
					lCapture.Result.IndexOf(((TmrFiltreReport)lFiltreList[i]).mrChamp) == -1)
					lCapture.Result.Add(((TmrFiltreReport)lFiltreList[i]).mrChamp);
			}
			lFiltreList.Free();

			return lCapture.Result;
		}
		#endregion
		#endregion
	}
	#endregion
}
#pragma warning restore 1591
