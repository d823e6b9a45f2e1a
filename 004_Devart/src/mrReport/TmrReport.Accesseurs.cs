/*
 * Holds the TmrReport accessors and small helpers that the rest of the report engine reads. These
 * are plain field-backed properties, indexed access to per-aggregation total flags and cell
 * formats, and queries that build a temporary field list with RemplirChampSelectList, test it and
 * free it. Setting the model goes through SetmrModele, which rebuilds mrChampBIList from the
 * model's BI fields minus those the owning project's user may not use in mrDossierDiffuse;
 * RetrouverChamp then searches only that filtered list. RemplirChampRuptureTrieeList puts the
 * checked break fields in the order that CountAfficherFiltreRuptureAlerte,
 * DonnerPremierChampRuptureChangeOccurence and DonnerAdresseRapport index by, so it must run
 * before them. Two static helpers rewrite the decimal separators of numeric text and pull a zone
 * name out of a "{Name:...}" tag.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System;
namespace mrReport
{
	public partial class TmrReport : mrModele.TmrOwnerFormule
	{
		/// <summary>
		/// Backing fields for PositionLigne, PositionColonne, Rang and Identifiant. They are
		/// protected internal, so code elsewhere in the assembly can write them directly without
		/// going through the properties.
		/// </summary>
		protected internal int FPositionLigne;
		protected internal int FPositionColonne;
		protected internal int FRang;
		/// <summary>
		/// May stay null. The Identifiant getter turns null into an empty string, so readers of the
		/// property get "" while code reading the field directly can still see null.
		/// </summary>
		protected internal string FIdentifiant;

		/// <summary>The report's place in its page (line, column), its rank among the reports merged, and its name in the web page.</summary>
		[System.ComponentModel.Browsable(false)] public int PositionLigne { get { return FPositionLigne; } set { FPositionLigne = value; } }
		[System.ComponentModel.Browsable(false)] public int PositionColonne { get { return FPositionColonne; } set { FPositionColonne = value; } }
		[System.ComponentModel.Browsable(false)] public int Rang { get { return FRang; } set { FRang = value; } }
		/// <summary>
		/// The null-coalescing getter means a report that was never given a name reads as "", not
		/// null; the setter stores null as given.
		/// </summary>
		[System.ComponentModel.Browsable(false)] public string Identifiant { get { return FIdentifiant ?? ""; } set { FIdentifiant = value; } }

		/// <summary>Whether the report breaks on fields (a checked break field).</summary>
		public bool GetHasRupture() { return FmrChampRuptureList.GetHasChecked(); }

		/// <summary>Whether the axis aType (lines, columns) keeps only fixed values.</summary>
		public bool IsFixer(global::mrMoteurDimension.TMoteurType aType) { return aType == global::mrMoteurDimension.TMoteurType.mLigne ? FIsFixerLigne : FIsFixerColonne; }

		/// <summary>The default size of the report's graph.</summary>
		public int GetDefautHauteurGraphique() { return global::mrConstante.Units.mrConstante.cDefautHauteurGrapheCommun; }
		/// <summary>
		/// Both defaults are shared constants, the same for every report, and are separate from the
		/// stored HauteurGraphe and LargeurGraphe values.
		/// </summary>
		public int GetDefautLargeurGraphique() { return global::mrConstante.Units.mrConstante.cDefautLargeurGrapheCommun; }

		/// <summary>The label of the total (sub-total of aOccurence) of the aggregation aAgregation, in the report's language.</summary>
		public string NomTotalI18N(global::mrConstante.TAgregationType aAgregation)
		{
		    // The report's Owner must be a TmrProjet, or the cast throws. The project's
		    // IsLangueActif and the report's own FmrLangue together choose the language of the
		    // label.
		    global::mrProjet.TmrProjet Projet = (global::mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(this);
		    return global::mrCommun.Units.mrCommun.NomTotal(aAgregation, Projet, Projet.IsLangueActif, FmrLangue);
		}

		/// <summary>
		/// Builds the same kind of label through NomSousTotal, then appends one space and
		/// aOccurence. For an occurrence "Nord" the result is the label, " " and "Nord"; an empty
		/// occurrence still leaves the trailing space.
		/// </summary>
		public string NomSousTotalI18N(global::mrConstante.TAgregationType aAgregation, string aOccurence)
		{
		    // Same owner requirement as NomTotalI18N: the owner must be a TmrProjet for the cast
		    // to succeed.
		    global::mrProjet.TmrProjet Projet = (global::mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(this);
		    return global::mrCommun.Units.mrCommun.NomSousTotal(aAgregation, Projet, Projet.IsLangueActif, FmrLangue) + " " + aOccurence;
		}

		/// <summary>Writes the step the report is running to the journal when the journal is on.</summary>
		public void QuandExecuter(object Sender, string aMessage)
		{
		    // The global switch is read on each call, so turning the journal on or off takes
		    // effect at the next step. Sender is not used, which lets the method serve as an event
		    // handler.
		    if (global::mrConstante.Units.mrConstante.GLOBAL_JOURNAL)
		        global::mrCommun.Units.mrCommun.Journal(aMessage, "", "", false);
		}

		/// <summary>The format of the cells of the disposition aDispositionCellule.</summary>
		public global::mrFormatCellule.TmrFormatCellule GetFormatReport(global::mrFormatCellule.TDispositionCelluleType aDispositionCellule) { return FmrFormatReportArray[(int)aDispositionCellule]; }

		/// <summary>Whether the lines (columns) show the total of the aggregation aAgregation (sub-total slots, value - 1).</summary>
		public bool GetTotalLigne(global::mrConstante.TAgregationType aAgregation) { return FTotalLigneArray[(int)aAgregation - 1]; }
		/// <summary>
		/// The total flags are indexed by the aggregation's ordinal minus one, so the aggregation
		/// with ordinal 1 uses slot 0. The getters and setters for lines and columns share this
		/// mapping, and the indexed accessors get_/set_TotalLigneArray and
		/// get_/set_TotalColonneArray go through them.
		/// </summary>
		public void SetTotalLigne(global::mrConstante.TAgregationType aAgregation, bool Value) { FTotalLigneArray[(int)aAgregation - 1] = Value; }
		public bool GetTotalColonne(global::mrConstante.TAgregationType aAgregation) { return FTotalColonneArray[(int)aAgregation - 1]; }
		public void SetTotalColonne(global::mrConstante.TAgregationType aAgregation, bool Value) { FTotalColonneArray[(int)aAgregation - 1] = Value; }

		/// <summary>How many totals the lines (columns) show.</summary>
		public int GetCountTotalLigne() { int Result = 0; foreach (bool b in FTotalLigneArray) if (b) Result++; return Result; }
		/// <summary>
		/// Counts the true slots of the column array the same way the line count does; for flags
		/// true, false, true the result is 2, and an all-false array gives 0.
		/// </summary>
		public int GetCountTotalColonne() { int Result = 0; foreach (bool b in FTotalColonneArray) if (b) Result++; return Result; }

		/// <summary>The report's WHERE and HAVING filter groups (report groups).</summary>
		public global::mrFiltreReport.TmrFiltreReportGroupe GetmrFiltreWhere() { return FmrFiltreWhere as global::mrFiltreReport.TmrFiltreReportGroupe; }
		/// <summary>
		/// The setters store any group, but the getters cast with as. When the field holds a filter
		/// of another type, the getter returns null, while CountAfficherFiltreRuptureAlerte, which
		/// reads the fields directly, still sees it.
		/// </summary>
		public void SetmrFiltreWhere(global::mrFiltreReport.TmrFiltreReportGroupe Value) { FmrFiltreWhere = Value; }
		public global::mrFiltreReport.TmrFiltreReportGroupe GetmrFiltreHaving() { return FmrFiltreHaving as global::mrFiltreReport.TmrFiltreReportGroupe; }
		public void SetmrFiltreHaving(global::mrFiltreReport.TmrFiltreReportGroupe Value) { FmrFiltreHaving = Value; }

		// The accessors of the report's fields that the other units read (the conversion left them out).
		[System.ComponentModel.Browsable(false)] public int DistanceHauteurRupture { get { return FDistanceHauteurRupture; } set { FDistanceHauteurRupture = value; } }
		/// <summary>
		/// The properties from here to mrSousReportList pass straight through to their fields with
		/// no checks. Browsable(false) hides them from design-time property grids.
		/// </summary>
		[System.ComponentModel.Browsable(false)] public int DistanceLargeurRupture { get { return FDistanceLargeurRupture; } set { FDistanceLargeurRupture = value; } }
		[System.ComponentModel.Browsable(false)] public string ErreurChargement { get { return FErreurChargement; } set { FErreurChargement = value; } }
		/// <summary>
		/// The setter replaces the list reference and does nothing with the list held before, so
		/// each caller decides who owns the list it passes.
		/// </summary>
		[System.ComponentModel.Browsable(false)] public global::Borland.Vcl.TStringList ErreurLogCenter { get { return FErreurLogCenter; } set { FErreurLogCenter = value; } }
		[System.ComponentModel.Browsable(false)] public bool HasZoneNomChamp { get { return FHasZoneNomChamp; } set { FHasZoneNomChamp = value; } }
		[System.ComponentModel.Browsable(false)] public bool IsAllAAfficher { get { return FIsAllAAfficher; } set { FIsAllAAfficher = value; } }
		[System.ComponentModel.Browsable(false)] public bool IsDetail { get { return FIsDetail; } set { FIsDetail = value; } }
		[System.ComponentModel.Browsable(false)] public bool IsDistinct { get { return FIsDistinct; } set { FIsDistinct = value; } }
		[System.ComponentModel.Browsable(false)] public bool IsEmptyAAfficher { get { return FIsEmptyAAfficher; } set { FIsEmptyAAfficher = value; } }
		[System.ComponentModel.Browsable(false)] public bool IsHorodate { get { return FIsHorodate; } set { FIsHorodate = value; } }
		[System.ComponentModel.Browsable(false)] public bool IsLangueUtilisateur { get { return FIsLangueUtilisateur; } set { FIsLangueUtilisateur = value; } }
		[System.ComponentModel.Browsable(false)] public bool IsMultiReport { get { return FIsMultiReport; } set { FIsMultiReport = value; } }
		[System.ComponentModel.Browsable(false)] public bool IsMultiReportFusionnerDetail { get { return FIsMultiReportFusionnerDetail; } set { FIsMultiReportFusionnerDetail = value; } }
		[System.ComponentModel.Browsable(false)] public bool IsSousReport { get { return FIsSousReport; } set { FIsSousReport = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrConstante.TPositionTotalType PositionTotalColonne { get { return FPositionTotalColonne; } set { FPositionTotalColonne = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrConstante.TPositionTotalType PositionTotalLigne { get { return FPositionTotalLigne; } set { FPositionTotalLigne = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrConstante.TPositionTotalType SparklinePositionColonne { get { return FSparklinePositionColonne; } set { FSparklinePositionColonne = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrConstante.TPositionTotalType SparklinePositionLigne { get { return FSparklinePositionLigne; } set { FSparklinePositionLigne = value; } }
		[System.ComponentModel.Browsable(false)] public string ValeurDefautCondition { get { return FValeurDefautCondition; } set { FValeurDefautCondition = value; } }
		/// <summary>
		/// Setting this swaps the whole list object. SetmrModele clears and refills whatever list
		/// is held here, so a list put here is emptied at the next model change.
		/// </summary>
		[System.ComponentModel.Browsable(false)] public global::mrChampBI.TmrChampBIList mrChampBIList { get { return FmrChampBIList; } set { FmrChampBIList = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrChampReport.TmrChampReportList mrChampCelluleList { get { return FmrChampCelluleList; } set { FmrChampCelluleList = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrChampReport.TmrChampReportList mrChampColonneList { get { return FmrChampColonneList; } set { FmrChampColonneList = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrChampReport.TmrChampReportList mrChampConditionList { get { return FmrChampConditionList; } set { FmrChampConditionList = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrChampReport.TmrChampReportList mrChampIndicateurList { get { return FmrChampIndicateurList; } set { FmrChampIndicateurList = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrChampReport.TmrChampReportList mrChampLigneList { get { return FmrChampLigneList; } set { FmrChampLigneList = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrChampReport.TmrChampReportList mrChampListingList { get { return FmrChampListingList; } set { FmrChampListingList = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrChampReport.TmrChampReportList mrChampRuptureList { get { return FmrChampRuptureList; } set { FmrChampRuptureList = value; } }
		/// <summary>
		/// RemplirChampRuptureTrieeList clears and refills whatever list this property holds.
		/// Several methods index it in step with a table's break values, so replacing it breaks
		/// that pairing until it is refilled.
		/// </summary>
		[System.ComponentModel.Browsable(false)] public global::mrChampReport.TmrChampReportList mrChampRuptureTrieeList { get { return FmrChampRuptureTrieeList; } set { FmrChampRuptureTrieeList = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrChampReport.TmrChampReportList mrChampSeuilCouleurList { get { return FmrChampSeuilCouleurList; } set { FmrChampSeuilCouleurList = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrChampReport.TmrChampReportList mrChampTrieeListingList { get { return FmrChampTrieeListingList; } set { FmrChampTrieeListingList = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrComponent.TmrLangue mrLangue { get { return FmrLangue; } set { FmrLangue = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrJointure.TmrLienVirtuelList mrLienVirtuelList { get { return FmrLienVirtuelList; } set { FmrLienVirtuelList = value; } }
		/// <summary>
		/// The report a multi-report's results end up in. This is a plain reference: setting it
		/// neither copies nor frees the report.
		/// </summary>
		[System.ComponentModel.Browsable(false)] public global::mrReport.TmrReport mrReportFinal { get { return FmrReportFinal; } set { FmrReportFinal = value; } }
		[System.ComponentModel.Browsable(false)] public global::mrReport.TmrReportList mrSousReportList { get { return FmrSousReportList; } set { FmrSousReportList = value; } }

		/// <summary>The kind of report (table, listing, cell, graph, ...).</summary>
		public void SetEtatType(global::mrConstante.TReportType Value) { FEtatType = Value; }
		/// <summary>
		/// Writes the field directly, with the same effect as the IsMultiReport setter.
		/// </summary>
		public void SetIsMultiReport(bool Value) { FIsMultiReport = Value; }
		/// <summary>
		/// The model the report reads, and the BI fields it offers (mrChampBIList, where the
		/// report's fields are found again by name): the model's, but those the session user's
		/// authorisation of the model in the report's shared folder forbids.
		/// </summary>
		public void SetmrModele(global::mrModele.TmrModele Value)
		{
			// The model is stored before the list is rebuilt. The list is cleared first, so a null
			// model leaves an empty list rather than the previous model's fields.
			FmrModele = Value;
			FmrChampBIList.Clear();
			if (Value == null)
				return;
			// The report's owner must be a TmrProjet. When the project has no user, Autorise stays
			// null and every BI field of the model is kept.
			global::mrUtilisateur.TmrUtilisateur Utilisateur = ((global::mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(this)).mrUtilisateur;
			// The authorisation looked up depends on FmrDossierDiffuse at this moment, so the
			// shared folder must be set before the model. Changing mrDossierDiffuse afterwards
			// does not refilter the list.
			global::mrModeleAutorise.TmrModeleAutorise Autorise = Utilisateur == null ? null : Utilisateur.mrModeleAutoriseList.ModeleAutorise(FmrDossierDiffuse, Value);
			// Kept fields stay in the model's order. For a model with fields A, B and C where B is
			// in the forbidden list, mrChampBIList becomes A, C.
			for (int i = 0; i < Value.mrChampBIList.Count; i++)
				if (Autorise == null || Autorise.mrChampInterditList.IndexOf(Value.mrChampBIList[i]) == -1)
					FmrChampBIList.Add(Value.mrChampBIList[i]);
		}
		/// <summary>
		/// The TypeGraphique getter reads through this method, while its setter writes
		/// FTypeGraphique directly.
		/// </summary>
		public global::mrConstante.TGraphiqueType GetTypeGraphique() { return FTypeGraphique; }
		/// <summary>The language the report is shown in; null: the user's (or none).</summary>
		public global::mrComponent.TmrLangue GetmrLangue() { return FmrLangue; }

		/// <summary>Adds aChamp to the fields a drill-down needs when it is checked (no check for duplicates, as the callers expect).</summary>
		private void AjouterChampZoom(ref BIChampCapture aCapture, global::mrChampReport.TmrChampReport aChamp)
		{
			// aCapture is passed by ref, so the field joins the caller's own result list. A null
			// or unchecked field is skipped, and a field added twice appears twice.
			if (aChamp != null && aChamp.IsChecked)
				aCapture.Result.Add(aChamp);
		}

		/// <summary>
		/// The number of summary cells shown beside the report: the active filters shown (where
		/// and having), the break fields of mrChampRuptureTrieeList and, with aIsAvecAlerte, the
		/// active alerts shown of the report's fields (the alert cells come after the others).
		/// </summary>
		public int CountAfficherFiltreRuptureAlerte(bool aIsAvecAlerte)
		{
			// Result adds up three kinds of summary cells: shown filters, break fields and,
			// optionally, shown alerts.
			int Result = 0;
			// The filters of both groups go into one temporary flat list through
			// GetmrFiltreRecursifList. The list is freed in finally, even when reading a filter
			// throws.
			global::mrFiltre.TmrFiltreList Filtres = new global::mrFiltre.TmrFiltreList();
			try
			{
				if (FmrFiltreWhere != null) FmrFiltreWhere.GetmrFiltreRecursifList(Filtres, true, false);
				if (FmrFiltreHaving != null) FmrFiltreHaving.GetmrFiltreRecursifList(Filtres, true, false);
				// Only report filters marked as shown count. Group entries or other filter kinds
				// in the flattened list add nothing.
				for (int i = 0; i < Filtres.Count; i++)
					if (Filtres[i] is global::mrFiltreReport.TmrFiltreReport && ((global::mrFiltreReport.TmrFiltreReport)Filtres[i]).IsAfficher)
						Result++;
			}
			finally
			{
				Filtres.Free();
			}
			// Every field of the sorted break list counts. That list holds only checked fields
			// once RemplirChampRuptureTrieeList has run, so the count matches the break settings
			// only after that call.
			if (FmrChampRuptureTrieeList != null)
				Result += FmrChampRuptureTrieeList.Count;
			if (aIsAvecAlerte)
			{
				global::mrChampReport.TmrChampReportList Champs = new global::mrChampReport.TmrChampReportList();
				try
				{
					// Alerts are read from the fields RemplirChampSelectList gives, and unchecked
					// ones are skipped, so an alert set on a field outside that list adds no cell.
					RemplirChampSelectList(Champs);
					for (int i = 0; i < Champs.Count; i++)
					{
						if (!Champs[i].IsChecked) continue;
						// Each of the three alerts adds one cell when it is both active and shown.
						// A checked field with alerts 1 and 3 active and shown, and alert 2 active
						// but hidden, adds 2.
						if (Champs[i].Alerte1.IsActif && Champs[i].Alerte1.IsAfficher) Result++;
						if (Champs[i].Alerte2.IsActif && Champs[i].Alerte2.IsAfficher) Result++;
						if (Champs[i].Alerte3.IsActif && Champs[i].Alerte3.IsAfficher) Result++;
					}
				}
				finally
				{
					Champs.Free();
				}
			}
			// For example, 2 shown filters, 3 break fields and 2 shown alerts give 7; with
			// aIsAvecAlerte false the same report gives 5.
			return Result;
		}

		/// <summary>
		/// The first break field (outermost first, as in mrChampRuptureTrieeList) whose value
		/// differs between the reports aAvant and aApres; the innermost when none differs.
		/// </summary>
		private global::mrChampReport.TmrChampReport DonnerPremierChampRuptureChangeOccurence(global::mrMoteurDimension.TmrTableauSimple aAvant, global::mrMoteurDimension.TmrTableauSimple aApres)
		{
			// i indexes both the sorted break list and the tables' break values, so
			// get_ValeurRupture(i) must follow the order of mrChampRuptureTrieeList. The
			// comparison is ordinal, so "nord" and "Nord" count as a change.
			for (int i = 0; i < FmrChampRuptureTrieeList.Count; i++)
				if (!string.Equals(aAvant.get_ValeurRupture(i), aApres.get_ValeurRupture(i), StringComparison.Ordinal))
					return FmrChampRuptureTrieeList[i];
			// Reached when every value is equal; this reads index Count - 1, so the list must hold
			// at least one field.
			return FmrChampRuptureTrieeList[FmrChampRuptureTrieeList.Count - 1];
		}

		/// <summary>
		/// The sheet a report split by sheet breaks goes to: the values of its sheet-break fields,
		/// separated by spaces, without the characters a sheet name cannot hold, at most 31 long.
		/// </summary>
		private static string DonnerAdresseRapport(TmrReport Self, global::mrMoteurDimension.TmrTableauSimple aTableau)
		{
			// Built from the table's break values. For sheet-break values "Nord" and "A/B", the
			// joined name is "Nord A/B" before cleaning.
			System.Text.StringBuilder Nom = new System.Text.StringBuilder();
			// Only sheet breaks join the name, but i runs over every break field, so the value
			// read at i stays paired with its own field.
			for (int i = 0; i < Self.FmrChampRuptureTrieeList.Count; i++)
				if (Self.FmrChampRuptureTrieeList[i].TypeRupture == global::mrConstante.TRuptureType.rFeuille)
				{
					if (Nom.Length > 0) Nom.Append(' ');
					Nom.Append(aTableau.get_ValeurRupture(i));
				}
			// The characters are removed after joining, so "Nord A/B" becomes "Nord AB". A value
			// made only of such characters leaves just its separating space.
			foreach (char c in new char[] { '[', ']', ':', '*', '?', '/', '\\' })
				Nom.Replace(c.ToString(), "");
			string Result = Nom.ToString().Trim();
			// Trimming comes before the cut, so a 40-character name keeps its first 31 characters,
			// which may end with a space.
			if (Result.Length > 31)
				Result = Result.Substring(0, 31);
			// An empty name becomes "_". This happens when there is no sheet break, or when the
			// values are only removed characters and spaces.
			return Result == "" ? "_" : Result;
		}

		/// <summary>
		/// The two field lists the homogeneous merge of a multi-report compares records on (set by
		/// TmrFusionMultiReport before each sort, read by its comparers).
		/// </summary>
		protected internal global::mrChampReport.TmrChampReportList FmrMultiReport_ChpList1;
		/// <summary>
		/// Plain references with no owner logic here. Their values matter only while a merge is
		/// sorting, and they are set again before each sort.
		/// </summary>
		protected internal global::mrChampReport.TmrChampReportList FmrMultiReport_ChpList2;
		[System.ComponentModel.Browsable(false)]
		public global::mrChampReport.TmrChampReportList mrMultiReport_ChpList1 { get { return FmrMultiReport_ChpList1; } set { FmrMultiReport_ChpList1 = value; } }
		[System.ComponentModel.Browsable(false)]
		public global::mrChampReport.TmrChampReportList mrMultiReport_ChpList2 { get { return FmrMultiReport_ChpList2; } set { FmrMultiReport_ChpList2 = value; } }

		/// <summary>
		/// Fills mrChampRuptureTrieeList with the checked break fields, outermost first: sheet
		/// breaks, then row breaks, then column breaks (each kind in the order of the break list).
		/// The records are sorted on this order and the placement of the reports follows it.
		/// </summary>
		public void RemplirChampRuptureTrieeList()
		{
			// Clearing first means repeated calls rebuild the list instead of appending
			// duplicates.
			FmrChampRuptureTrieeList.Clear();
			// The array fixes the nesting: sheet, then row, then column. Checked fields [Col1
			// column, F sheet, L row, Col2 column] give [F, L, Col1, Col2]; an unchecked field or
			// any other break kind is left out.
			global::mrConstante.TRuptureType[] Ordre = { global::mrConstante.TRuptureType.rFeuille, global::mrConstante.TRuptureType.rLigne, global::mrConstante.TRuptureType.rColonne };
			foreach (global::mrConstante.TRuptureType Type in Ordre)
				for (int i = 0; i < FmrChampRuptureList.Count; i++)
					if (FmrChampRuptureList[i].IsChecked && FmrChampRuptureList[i].TypeRupture == Type)
						FmrChampRuptureTrieeList.Add(FmrChampRuptureList[i]);
		}

		/// <summary>
		/// A SQL name no field of the report uses yet, for a calculated field of function
		/// aFonction: the function's name (without its prefix) followed by the first free number.
		/// </summary>
		public string NouveauNomSQL(global::mrConstante.TFonctionType aFonction)
		{
			// A new name must be free in all eight lists. A null list is skipped, so a report with
			// no listing list still gets a name.
			global::mrChampReport.TmrChampReportList[] Listes = { FmrChampLigneList, FmrChampColonneList, FmrChampIndicateurList, FmrChampListingList, FmrChampCelluleList, FmrChampRuptureList, FmrChampConditionList, FmrChampSeuilCouleurList };
			// The prefix is the enum value's name. A leading 'f' is dropped only when something
			// remains after it, so a value named fX gives the prefix X.
			string Prefixe = aFonction.ToString();
			if (Prefixe.Length > 1 && Prefixe[0] == 'f')
				Prefixe = Prefixe.Substring(1);
			// The counter starts at 1 and stops at the first free name. With X1 and X2 taken it
			// returns X3; with only X2 taken it returns X1.
			for (int n = 1; ; n++)
			{
				string Result = Prefixe + n.ToString();
				bool IsUtilise = false;
				foreach (global::mrChampReport.TmrChampReportList Liste in Listes)
				{
					if (Liste == null) continue;
					for (int i = 0; i < Liste.Count && !IsUtilise; i++)
						IsUtilise = Borland.Vcl.Units.SysUtils.SameText(Liste[i].FNomSQL, Result);
					// Once one list holds the name, the other lists are not scanned, and the next
					// number is tried.
					if (IsUtilise) break;
				}
				if (!IsUtilise)
					return Result;
			}
		}

		/// <summary>Calls aTest on the fields the report is built from (RemplirChampSelectList); true when one passes.</summary>
		private bool HasChampSelect(Func<global::mrChampReport.TmrChampReportList, bool> aTest)
		{
			// The temporary list belongs to this method. It is freed in finally after the test,
			// even when the test throws, so aTest must not keep a reference to it.
			global::mrChampReport.TmrChampReportList Liste = new global::mrChampReport.TmrChampReportList();
			try
			{
				RemplirChampSelectList(Liste);
				return aTest(Liste);
			}
			finally
			{
				Liste.Free();
			}
		}

		/// <summary>A calculated field of the report takes a value from a zone ("{name...}" in its formula).</summary>
		public bool HasChampCalculeAvecZone() { return HasChampSelect(l => l.HasCalculeAvecZone()); }
		/// <summary>A field of the report has a symbol whose bounds come from a zone.</summary>
		public bool HasSymboleBuilderAvecZone() { return HasChampSelect(l => l.HasSymboleBuilderAvecZone()); }
		/// <summary>A field of the report has a web alert whose bounds come from a zone.</summary>
		public bool HasAlerteWebAvecZone() { return HasChampSelect(l => l.HasAlerteWebAvecZone()); }
		/// <summary>A field of the report has a podium whose size comes from a zone.</summary>
		public bool HasPodiumAvecZone() { return HasChampSelect(l => l.HasPodiumAvecZone()); }

		/// <summary>A checked field of the report fixes its values from a zone (IsFixerSurZone).</summary>
		public bool HasChampFixerSurZone()
		{
			// Unlike the four zone tests above, which delegate to the list, this test looks at
			// each field and counts only checked ones that fix their values from a zone.
			return HasChampSelect(delegate (global::mrChampReport.TmrChampReportList l)
			{
				for (int i = 0; i < l.Count; i++)
					if (l[i].IsChecked && l[i].IsFixerSurZone)
						return true;
				return false;
			});
		}

		/// <summary>
		/// The date the data of aModele were loaded: the last good load of the warehouse (its
		/// last load when none was good). A model with no load date is read in real time and
		/// gives 0; a dated one clears aCapture.HasQueTempsReel.
		/// </summary>
		private TDateTime HorodaterModele(ref RealTimeCapture aCapture, global::mrModele.TmrModele aModele, bool aIsMax)
		{
			// With no model the result is 0 and the flag is left as it was.
			if (aModele == null)
				return (TDateTime)0.0;
			// The last good load is preferred. When it is 0, the last load of any outcome is used,
			// and 0 again means the model has no load date.
			TDateTime Result = aModele.DateDernierETLOK;
			if ((double)Result == 0.0)
				Result = aModele.DateDernierETL;
			// This only ever clears HasQueTempsReel and never sets it. The caller therefore sets
			// it before going over its models, and it stays set only when none of them had a date.
			if ((double)Result != 0.0)
				aCapture.HasQueTempsReel = false;
			return Result;
		}

		/// <summary>
		/// The field of row aIndex of a cell report: the checked indicators come first, then the
		/// checked colour-threshold fields.
		/// </summary>
		public global::mrChampReport.TmrChampReport GetChampIndicateur(int aIndex, global::mrChampReport.TmrChampReportList aIndicateurList, global::mrChampReport.TmrChampReportList aSeuilList)
		{
			// n counts the checked fields seen, starting before the first. With indicators [A
			// checked, B unchecked, C checked] and thresholds [D checked], index 0 gives A, 1
			// gives C, 2 gives D and 3 gives null.
			int n = -1;
			for (int i = 0; i < aIndicateurList.Count; i++)
				if (aIndicateurList[i].IsChecked && ++n == aIndex)
					return aIndicateurList[i];
			for (int i = 0; i < aSeuilList.Count; i++)
				if (aSeuilList[i].IsChecked && ++n == aIndex)
					return aSeuilList[i];
			// Also reached for a negative aIndex, since n starts at -1 and only grows.
			return null;
		}

		/// <summary>
		/// Writes 0 in the empty cells of aTableau whose field is one of the aggregated fields,
		/// checked and set to show zeros. Cells the table holds no object for (no record at all)
		/// are left as they are.
		/// </summary>
		private static void AppliquerAfficherZero(TmrReport Self, ref AggregatedFieldCapture o, global::mrMoteurDimension.TmrTableauSimple aTableau)
		{
			// A missing table or a missing aggregated-field list leaves everything untouched.
			if (aTableau == null || o.ChpAgregedList == null)
				return;
			// Scans every position of the grid as sized by GetHauteur(true) and GetLargeur(true).
			for (int i = 0; i < aTableau.GetHauteur(true); i++)
				for (int j = 0; j < aTableau.GetLargeur(true); j++)
				{
					global::mrMoteurDimension.TmrCellule Cellule = aTableau[i, j];
					// Skips cells with no object or no field, and any cell already holding text.
					// Only a null or "" value is filled, so an existing "0" or label stays.
					if (Cellule == null || Cellule.mrChamp == null || !string.IsNullOrEmpty(Cellule.Valeur))
						continue;
					// All three tests must pass. For example, a checked field set to show zeros
					// but missing from ChpAgregedList keeps its empty cell.
					if (Cellule.mrChamp.IsChecked && Cellule.mrChamp.IsAfficherZero && o.ChpAgregedList.IndexOf(Cellule.mrChamp) != -1)
						Cellule.Valeur = "0";
				}
		}

		/// <summary>
		/// The field of the report's model a comment names (a TRetrouverChamp): by its full name
		/// (groups and name), else by its name; null when none.
		/// </summary>
		public global::mrChamp.TmrChamp RetrouverChamp(string aNom)
		{
			// Searches mrChampBIList, which SetmrModele filtered, so a field forbidden to the user
			// is not found by either search and the result is null.
			global::mrChampBI.TmrChampBI Result = mrChampBIList.GetByNomComplet(aNom);
			if (Result == null)
				Result = mrChampBIList.GetByNom(aNom, true, true);
			return Result;
		}

		/// <summary>The listing shows a total row for aAgregation: a checked listing field uses it.</summary>
		public bool GetIsAfficherTotalListing(global::mrConstante.TAgregationType aAgregation)
		{
			// The field's own indexer tells whether it uses aAggregation. An unchecked field is
			// ignored even when it uses the aggregation.
			for (int i = 0; i < FmrChampListingList.Count; i++)
				if (FmrChampListingList[i].IsChecked && FmrChampListingList[i][aAgregation])
					return true;
			return false;
		}

		/// <summary>The number of total rows at the foot of the listing (one per aggregation shown).</summary>
		public int GetCountTotalListing()
		{
			int Result = 0;
			// Every aggregation from aSomme to aDerniere inclusive is tried, and each try is a
			// pass over the listing fields. Two aggregations used by any checked field give 2.
			for (global::mrConstante.TAgregationType k = global::mrConstante.TAgregationType.aSomme; k <= global::mrConstante.TAgregationType.aDerniere; k++)
				if (GetIsAfficherTotalListing(k))
					Result++;
			return Result;
		}

		/// <summary>
		/// The number of fields a record holds before its break values: the fields
		/// RemplirChampSelectList gives (break fields are not among them).
		/// </summary>
		public int GetCountChampHorsRupture()
		{
			// Builds, counts and frees a temporary list on each call; nothing is cached.
			global::mrChampReport.TmrChampReportList Liste = new global::mrChampReport.TmrChampReportList();
			try
			{
				RemplirChampSelectList(Liste);
				return Liste.Count;
			}
			finally
			{
				Liste.Free();
			}
		}

		/// <summary>
		/// Recomputed on every read, so a loop that reads it repeatedly rebuilds the field list
		/// each time.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int CountChampHorsRupture { get { return GetCountChampHorsRupture(); } }

		/// <summary>A condition report (zone of fields, combo box, list): it feeds the other reports' filters.</summary>
		public bool GetIsCondition()
		{
			// Only these three report types count; every other type returns false.
			return FEtatType == global::mrConstante.TReportType.etZoneChamp
				|| FEtatType == global::mrConstante.TReportType.etComboBox
				|| FEtatType == global::mrConstante.TReportType.etListe;
		}

		/// <summary>
		/// The indicator labels are placed above the column fields: the option is set and it has
		/// an effect (a table whose indicators, labelled, stand in columns).
		/// </summary>
		public bool GetIsPositionIndicateurAmontActif()
		{
			// All four conditions must hold. The option set on a table with indicator labels shown
			// but indicators aligned in lines gives false.
			return FIsPositionIndicateurAmont__
				&& FEtatType == global::mrConstante.TReportType.etTableau
				&& FIsAfficheLibelleIndicateur
				&& FAlignementIndicateurTableau == global::mrConstante.TAlignementIndicateurType.alColonne;
		}

		/// <summary>The indicator label row moves up among the column headers (there are column fields to pass).</summary>
		public bool GetIsDecalageIndicateurAmontColonne()
		{
			// Needs at least one checked, visible column field. With none, there is no shift even
			// when the option is active.
			return GetIsPositionIndicateurAmontActif() && FmrChampColonneList.CountCheckedVisible() > 0;
		}

		/// <summary>
		/// What the spreadsheet reports back once the report is written (a TSetProprieteReport):
		/// the names of its chart, zoom, pivot table and slicers, and the sparkline settings it
		/// drew with (null leaves them as they are). The combo list is the spreadsheet's own.
		/// </summary>
		public void SetProprieteReport(string aNomGraphe, string aConfigurationZoom, string aNomTCD, TStringList aNomSlicerList, object aSparklineProprieteLigne, object aSparklineProprieteColonne, TStringList aListeCombo)
		{
			// Null names become "", so later readers of these fields get a string.
			FNomGraphe = aNomGraphe ?? "";
			FConfigurationZoom = aConfigurationZoom ?? "";
			FNomTCD = aNomTCD ?? "";
			// A null list leaves the current slicer names as they are. Otherwise the report's own
			// list is created once and its content replaced by a copy of the given strings, so the
			// caller keeps its list.
			if (aNomSlicerList != null)
			{
				if (FNomSlicerList == null)
					FNomSlicerList = new TStringList();
				FNomSlicerList.Assign(aNomSlicerList);
			}
			// The sparkline settings are taken only when the object is a TmrSparkline; null or any
			// other type leaves the current setting in place.
			if (aSparklineProprieteLigne is TmrSparkline)
				FSparklineProprieteLigne = (TmrSparkline)aSparklineProprieteLigne;
			if (aSparklineProprieteColonne is TmrSparkline)
				FSparklineProprieteColonne = (TmrSparkline)aSparklineProprieteColonne;
		}
		/// <summary>The connexion of the report's model.</summary>
		public override global::mrConnexion.TmrConnexion GetConnexion() { return FmrModele == null ? null : Borland.Vcl.TComponentHelper.get_Owner(FmrModele) as global::mrConnexion.TmrConnexion; }

		/// <summary>
		/// Rewrites the decimal separators of a numeric text for the database, the spreadsheet or
		/// internal use. Text that is not purely numeric is returned as it came. Self is not read.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4)] 
		public static string ClassChangerSeparateurDecimal(TmrReport.ReportContext Self, string aTexte, mrConstante.TCalculType aCalculType, bool aIsFormule)
		{
			int Z = 0;
			int Y = 0;
			int x = 0;
			// Result starts as the input, so null or empty text comes back unchanged without any
			// scan.
			string Result = aTexte;
			if (!string.IsNullOrEmpty(Result))
			{
				Z = 1;
				Y = Result.Length;
				x = Z;
				if (Y >= x)
				{
					// Y is set one past the last position, so the do-while visits positions 1
					// through Length with a 1-based x, reading Result[x - 1].
					Y = (Y + 1);
					do
					{
						switch ((char)(byte)Result[x - 1])
						{
							 // Spaces, percent signs, commas and dots may appear in a number and
							 // let the scan go on.
							 case ' ' : 
							  break;
							 case '%' : 
							  break;
							 case ',' : 
							  break;
							 case '.' : 
							  break;
							 default : 
							  // Digits are the characters from '0' up to but not including ':'.
							  // Any other character that is neither separator returns the text
							  // untouched, so "12,5 %" goes on but "12 kg" returns at 'k'.
							  if ((((char)(byte)Result[x - 1]) < '0' || ((char)(byte)Result[x - 1]) >= ':') && (Result[x - 1].ToString() != mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator() && Result[x - 1] != mrMasque.Units.mrMasque.mrMasque_DecimalSeparator[0])) return Result; 
							  break;
						}
						x = (x + 1);
					}
					while (x != Y);
				}
				// Separators are rewritten for the target once the whole text has passed the scan.
				// Each StringReplace call has empty flags, so it replaces only the first
				// occurrence.
				switch (aCalculType) {
					 // For the database, comma, locale separator and mask separator all become
					 // '.', so "12,5" gives "12.5".
					 case mrConstante.TCalculType.cBDD : 
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ",", ".", default(Borland.Vcl.TReplaceFlags)); 
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), ".", default(Borland.Vcl.TReplaceFlags)); 
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, ".", default(Borland.Vcl.TReplaceFlags)); 
					  break;
					 case mrConstante.TCalculType.cTableur : 
					  // Spreadsheet formulas take '.' as the database does, while plain
					  // spreadsheet values take the locale separator instead.
					  if (aIsFormule) {
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ",", ".", default(Borland.Vcl.TReplaceFlags)); 
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), ".", default(Borland.Vcl.TReplaceFlags)); 
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, ".", default(Borland.Vcl.TReplaceFlags));
					  }
					  else {
						  // Comma, then dot, then the mask separator become the locale separator.
						  // Where the locale separator is ',', "12.5" gives "12,5".
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ",", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), default(Borland.Vcl.TReplaceFlags)); 
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ".", mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), default(Borland.Vcl.TReplaceFlags)); 
						  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), default(Borland.Vcl.TReplaceFlags));
					  }
					  break;
					 // For internal use every separator becomes the mask separator, the form the
					 // program's own masks read.
					 case mrConstante.TCalculType.cInterne : 
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ",", mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, default(Borland.Vcl.TReplaceFlags)); 
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, ".", mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, default(Borland.Vcl.TReplaceFlags)); 
					  Result = Borland.Vcl.Units.SysUtils.StringReplace(Result, mrCommun.Units.mrCommun.GetFormatSettingsDecimalSeparator(), mrMasque.Units.mrMasque.mrMasque_DecimalSeparator, default(Borland.Vcl.TReplaceFlags)); 
					  break;
				}
			}
			// Numeric text that matches no listed calculation type also comes back with its
			// separators unchanged.
			return Result;
		}
		
		/// <summary>
		/// Extracts the name from a "{Name:...}" zone tag. It returns "" when the tag or a closing
		/// brace is missing. Self is not read.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4)] 
		public static string ClassRecupererNomZone(TmrReport.ReportContext Self, string aZone)
		{
			int x = 0;
			int y = 0;
			int Z = 0;
			int Y = 0;
			string Result = "";
			Result = "";
			// Pos is 1-based, gives 0 when absent and matches case-sensitively. y is the first "}"
			// anywhere in the text.
			x = Borland.Delphi.Units.System.Pos("{Name:", aZone);
			y = Borland.Delphi.Units.System.Pos("}", aZone);
			// Both must be found; otherwise the result stays "".
			if ((x != 0) && (y != 0))
			{
				// For "{Name: Ventes}", x is 1 and y is 14, so MidStr takes 12 characters from
				// position 2: "Name: Ventes".
				Z = (x + 1);
				Y = (y - x - 1);
				// Trimming comes before the tag is removed, so a space after the colon can remain
				// at the start of the result.
				Result = Borland.Vcl.Units.SysUtils.StringReplace(Borland.Vcl.Units.SysUtils.Trim(Borland.Vcl.Units.StrUtils.MidStr(aZone, Z, Y)), "name:", "", (Borland.Vcl.TReplaceFlags)3);
			}
			return Result;
		}
		
		/// <summary>
		/// Read-only indexer, exposed to other languages under the name mrFormatReportArray. It
		/// uses the disposition's ordinal directly, with no minus one, unlike the total flags.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerNameAttribute("mrFormatReportArray"), 
		System.ComponentModel.BrowsableAttribute(false)] 
		public mrFormatCellule.TmrFormatCellule this[mrFormatCellule.TDispositionCelluleType aDispositionCellule]
		{
			get
			{
				// Returns the format object held in the array itself, so changes to it affect the
				// report's formats.
				mrFormatCellule.TmrFormatCellule Result = GetFormatReport(aDispositionCellule);
				return Result;
			}
			
		}
		
		/// <summary>
		/// SpecialName marks this and the three methods below as accessors of the indexed
		/// TotalLigneArray and TotalColonneArray properties. They delegate to the Get/Set methods,
		/// so the ordinal-minus-one rule holds.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_TotalLigneArray(mrConstante.TAgregationType aAgregation)
		{
			bool Result = GetTotalLigne(aAgregation);
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_TotalLigneArray(mrConstante.TAgregationType aAgregation,[System.Runtime.InteropServices.InAttribute] bool Value)
		{
			// Writes the line slot of aAgregation through SetTotalLigne.
			SetTotalLigne(aAgregation, Value);
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_TotalColonneArray(mrConstante.TAgregationType aAgregation)
		{
			bool Result = GetTotalColonne(aAgregation);
			return Result;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_TotalColonneArray(mrConstante.TAgregationType aAgregation,[System.Runtime.InteropServices.InAttribute] bool Value)
		{
			// Writes the column slot through SetTotalColonne; the line and column arrays are
			// independent.
			SetTotalColonne(aAgregation, Value);
		}
		
		/// <summary>
		/// Read-only: callers get the list itself and can change its content, but cannot replace
		/// it.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public Borland.Vcl.TStringList NomZoneListingList
		{
			get
			{
				Borland.Vcl.TStringList Result = default(Borland.Vcl.TStringList);
				Result = FNomZoneListingList;
				return Result;
			}
			
		}
		
		/// <summary>
		/// Counts the line array again on each read.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public int CountTotalLigne
		{
			get
			{
				int Result = 0;
				Result = GetCountTotalLigne();
				return Result;
			}
			
		}
		
		/// <summary>
		/// Counts the column array again on each read, independent of the line count.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public int CountTotalColonne
		{
			get
			{
				int Result = 0;
				Result = GetCountTotalColonne();
				return Result;
			}
			
		}
		
		/// <summary>
		/// The line and column engines are read-only here, while mrMoteurEC and mrSecondMoteur
		/// below can be replaced.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrMoteurDimension mrMoteurLigne
		{
			get
			{
				mrMoteurDimension.TmrMoteurDimension Result = FmrMoteurLigne;
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrMoteurDimension mrMoteurColonne
		{
			get
			{
				mrMoteurDimension.TmrMoteurDimension Result = FmrMoteurColonne;
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrMoteurDimension mrMoteurEC
		{
			get
			{
				mrMoteurDimension.TmrMoteurDimension Result = FmrMoteurEC;
				return Result;
			}
			// Stores the reference only; the engine held before is neither freed nor copied here.
			set
			{
				FmrMoteurEC = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrMoteurDimension mrSecondMoteur
		{
			get
			{
				mrMoteurDimension.TmrMoteurDimension Result = FmrSecondMoteur;
				return Result;
			}
			// The same plain-reference write as mrMoteurEC, with no ownership change.
			set
			{
				FmrSecondMoteur = value;
			}
		}
		
		/// <summary>
		/// Stores the podium setting as given, with no check on its value.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrChampReport.TPodium PodiumTri
		{
			get
			{
				mrChampReport.TPodium Result = FPodiumTri;
				return Result;
			}
			set
			{
				FPodiumTri = value;
			}
		}
		
		/// <summary>
		/// Both record lists are read-only references; their content can still be changed through
		/// them.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrEnregistrementList mrGlobaleEnregistrementList
		{
			get
			{
				mrMoteurDimension.TmrEnregistrementList Result = FmrGlobaleEnregistrementList;
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrEnregistrementList mrEnregistrementSousTotauxList
		{
			get
			{
				mrMoteurDimension.TmrEnregistrementList Result = FmrEnregistrementSousTotauxList;
				return Result;
			}
			
		}
		
		/// <summary>
		/// Plain flag with no link to NomZoneReport here; setting one does not change the other.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public bool HasZoneReport
		{
			get
			{
				bool Result = false;
				Result = FHasZoneReport;
				return Result;
			}
			set
			{
				FHasZoneReport = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public string NomZoneReport
		{
			get
			{
				string Result = "";
				Result = FNomZoneReport;
				return Result;
			}
			set
			{
				FNomZoneReport = value;
			}
		}
		
		/// <summary>
		/// The flag IsFixer returns for the mLigne axis.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public bool IsFixerLigne
		{
			get
			{
				bool Result = false;
				Result = FIsFixerLigne;
				return Result;
			}
			set
			{
				FIsFixerLigne = value;
			}
		}
		
		/// <summary>
		/// The flag IsFixer returns for every axis other than mLigne.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public bool IsFixerColonne
		{
			get
			{
				bool Result = false;
				Result = FIsFixerColonne;
				return Result;
			}
			set
			{
				FIsFixerColonne = value;
			}
		}
		
		/// <summary>
		/// Plain reference to the line's fixing node; the setter does not free the node held
		/// before.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrNoeudFixerV4 mrFixerLigne
		{
			get
			{
				mrMoteurDimension.TmrNoeudFixerV4 Result = FmrFixerLigne;
				return Result;
			}
			set
			{
				FmrFixerLigne = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(false)] 
		public mrMoteurDimension.TmrNoeudFixerV4 mrFixerColonne
		{
			get
			{
				mrMoteurDimension.TmrNoeudFixerV4 Result = FmrFixerColonne;
				return Result;
			}
			set
			{
				FmrFixerColonne = value;
			}
		}
		
		/// <summary>
		/// Stored as given, null included. The getter's "" start is overwritten by the field.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public string IncompatibiliteWebPermanente
		{
			get
			{
				string Result = "";
				Result = FIncompatibiliteWebPermanente;
				return Result;
			}
			set
			{
				FIncompatibiliteWebPermanente = value;
			}
		}
		
		/// <summary>
		/// Plain flag with no link to IncompatibiliteWebPermanente in this class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public bool IsIncompatibiliteDetectee
		{
			get
			{
				bool Result = false;
				Result = FIsIncompatibiliteDetectee;
				return Result;
			}
			set
			{
				FIsIncompatibiliteDetectee = value;
			}
		}
		
		/// <summary>
		/// The setter goes through SetIsLoaded, while the getter reads FIsLoaded.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)] 
		public bool IsLoaded
		{
			get
			{
				bool Result = false;
				Result = FIsLoaded;
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetIsLoaded(value);
			}
		}
		
		/// <summary>
		/// Browsable(true) from here on shows the properties in design-time grids. The setter goes
		/// through SetEtatType, which writes only FEtatType.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TReportType EtatType
		{
			get
			{
				mrConstante.TReportType Result = mrConstante.TReportType.EnTableau;
				Result = FEtatType;
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetEtatType(value);
			}
		}
		
		/// <summary>
		/// Read-only: the title list object stays the report's own, though its items can be edited.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrTitre.TmrTitreList mrTitreList
		{
			get
			{
				mrTitre.TmrTitreList Result = FmrTitreList;
				return Result;
			}
			
		}
		
		/// <summary>
		/// The setter goes through SetIsVider, while the getter reads FIsVider.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsVider
		{
			get
			{
				bool Result = false;
				Result = FIsVider;
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetIsVider(value);
			}
		}
		
		/// <summary>
		/// The setter rebuilds mrChampBIList through SetmrModele, so assigning mrDossierDiffuse
		/// must come first for the user's authorisation to apply.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrModele.TmrModele mrModele
		{
			get
			{
				mrModele.TmrModele Result = FmrModele;
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetmrModele(value);
			}
		}
		
		/// <summary>
		/// A plain write: changing the shared folder does not refilter mrChampBIList, which needs
		/// the model set again.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrDossierDiffuse.TmrDossierDiffuse mrDossierDiffuse
		{
			get
			{
				mrDossierDiffuse.TmrDossierDiffuse Result = FmrDossierDiffuse;
				return Result;
			}
			set
			{
				FmrDossierDiffuse = value;
			}
		}
		
		/// <summary>
		/// A separate string, not kept in step with mrDossierDiffuse by anything in this class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string NomDossierDiffuse
		{
			get
			{
				string Result = "";
				Result = FNomDossierDiffuse;
				return Result;
			}
			set
			{
				FNomDossierDiffuse = value;
			}
		}
		
		/// <summary>
		/// Goes through GetmrFiltreWhere, so it reads null when the stored filter is not a
		/// TmrFiltreReportGroupe.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrFiltreReport.TmrFiltreReportGroupe mrFiltreWhere
		{
			get
			{
				mrFiltreReport.TmrFiltreReportGroupe Result = GetmrFiltreWhere();
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetmrFiltreWhere(value);
			}
		}
		
		/// <summary>
		/// Same as mrFiltreWhere for the HAVING group, with the same as-cast on read.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrFiltreReport.TmrFiltreReportGroupe mrFiltreHaving
		{
			get
			{
				mrFiltreReport.TmrFiltreReportGroupe Result = GetmrFiltreHaving();
				return Result;
			}
			[param: System.Runtime.InteropServices.InAttribute] 
			set
			{
				SetmrFiltreHaving(value);
			}
		}
		
		/// <summary>
		/// The cell-report alignment; GetIsPositionIndicateurAmontActif reads only the table
		/// alignment below.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TAlignementIndicateurType AlignementIndicateurCellule
		{
			get
			{
				mrConstante.TAlignementIndicateurType Result = FAlignementIndicateurCellule;
				return Result;
			}
			set
			{
				FAlignementIndicateurCellule = value;
			}
		}
		
		/// <summary>
		/// The table alignment; only alColonne lets the upstream label option take effect.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TAlignementIndicateurType AlignementIndicateurTableau
		{
			get
			{
				mrConstante.TAlignementIndicateurType Result = FAlignementIndicateurTableau;
				return Result;
			}
			set
			{
				FAlignementIndicateurTableau = value;
			}
		}
		
		/// <summary>
		/// The raw option. Whether it has an effect is decided by GetIsPositionIndicateurAmontActif
		/// from this flag, the report type, label display and alignment.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsPositionIndicateurAmont__
		{
			get
			{
				bool Result = false;
				Result = FIsPositionIndicateurAmont__;
				return Result;
			}
			set
			{
				FIsPositionIndicateurAmont__ = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsComboDansRequete
		{
			get
			{
				bool Result = false;
				Result = FIsComboDansRequete;
				return Result;
			}
			set
			{
				FIsComboDansRequete = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficheLibelleLigne
		{
			get
			{
				bool Result = false;
				Result = FIsAfficheLibelleLigne;
				return Result;
			}
			set
			{
				FIsAfficheLibelleLigne = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficheLibelleColonne
		{
			get
			{
				bool Result = false;
				Result = FIsAfficheLibelleColonne;
				return Result;
			}
			set
			{
				FIsAfficheLibelleColonne = value;
			}
		}
		
		/// <summary>
		/// Also a condition of GetIsPositionIndicateurAmontActif: with indicator labels hidden, the
		/// upstream placement is off.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficheLibelleIndicateur
		{
			get
			{
				bool Result = false;
				Result = FIsAfficheLibelleIndicateur;
				return Result;
			}
			set
			{
				FIsAfficheLibelleIndicateur = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficheLibelleListing
		{
			get
			{
				bool Result = false;
				Result = FIsAfficheLibelleListing;
				return Result;
			}
			set
			{
				FIsAfficheLibelleListing = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsFormatZebre
		{
			get
			{
				bool Result = false;
				Result = FIsFormatZebre;
				return Result;
			}
			set
			{
				FIsFormatZebre = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsListeAvecMacro
		{
			get
			{
				bool Result = false;
				Result = FIsListeAvecMacro;
				return Result;
			}
			set
			{
				FIsListeAvecMacro = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsForcerCalcul
		{
			get
			{
				bool Result = false;
				Result = FIsForcerCalcul;
				return Result;
			}
			set
			{
				FIsForcerCalcul = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsImportClasseur
		{
			get
			{
				bool Result = false;
				Result = FIsImportClasseur;
				return Result;
			}
			set
			{
				FIsImportClasseur = value;
			}
		}
		
		/// <summary>
		/// SetProprieteReport also writes this field and turns null into "", while this setter
		/// stores null as given.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string NomGraphe
		{
			get
			{
				string Result = "";
				Result = FNomGraphe;
				return Result;
			}
			set
			{
				FNomGraphe = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsExecuterAvecGraphe
		{
			get
			{
				bool Result = false;
				Result = FIsExecuterAvecGraphe;
				return Result;
			}
			set
			{
				FIsExecuterAvecGraphe = value;
			}
		}
		
		/// <summary>
		/// Read-only and computed by GetIsExecuterAvecGrapheExecution on each read; it may differ
		/// from the stored IsExecuterAvecGraphe.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsExecuterAvecGrapheExecution
		{
			get
			{
				bool Result = false;
				Result = GetIsExecuterAvecGrapheExecution();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string TitreGraphe
		{
			get
			{
				string Result = "";
				Result = FTitreGraphe;
				return Result;
			}
			set
			{
				FTitreGraphe = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TAbscisseGrapheType AbscisseGraphe
		{
			get
			{
				mrConstante.TAbscisseGrapheType Result = FAbscisseGraphe;
				return Result;
			}
			set
			{
				FAbscisseGraphe = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGrapheSansSsTotaux
		{
			get
			{
				bool Result = false;
				Result = FIsGrapheSansSsTotaux;
				return Result;
			}
			set
			{
				FIsGrapheSansSsTotaux = value;
			}
		}
		
		/// <summary>
		/// The stored graph size, separate from the shared defaults given by
		/// GetDefautHauteurGraphique and GetDefautLargeurGraphique.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int HauteurGraphe
		{
			get
			{
				int Result = 0;
				Result = FHauteurGraphe;
				return Result;
			}
			set
			{
				FHauteurGraphe = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int LargeurGraphe
		{
			get
			{
				int Result = 0;
				Result = FLargeurGraphe;
				return Result;
			}
			set
			{
				FLargeurGraphe = value;
			}
		}
		
		/// <summary>
		/// The getter reads through GetTypeGraphique, while the setter writes FTypeGraphique
		/// directly.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TGraphiqueType TypeGraphique
		{
			get
			{
				mrConstante.TGraphiqueType Result = mrConstante.TGraphiqueType.Aucun;
				Result = GetTypeGraphique();
				return Result;
			}
			set
			{
				FTypeGraphique = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TGraphiqueSousType SousTypeGraphique
		{
			get
			{
				mrConstante.TGraphiqueSousType Result = mrConstante.TGraphiqueSousType.Standard;
				Result = FSousTypeGraphique;
				return Result;
			}
			set
			{
				FSousTypeGraphique = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGraphique3D
		{
			get
			{
				bool Result = false;
				Result = FIsGraphique3D;
				return Result;
			}
			set
			{
				FIsGraphique3D = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsLegende
		{
			get
			{
				bool Result = false;
				Result = FIsLegende;
				return Result;
			}
			set
			{
				FIsLegende = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAnimerGraphique
		{
			get
			{
				bool Result = false;
				Result = FIsAnimerGraphique;
				return Result;
			}
			set
			{
				FIsAnimerGraphique = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherMarqueurCourbe
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherMarqueurCourbe;
				return Result;
			}
			set
			{
				FIsAfficherMarqueurCourbe = value;
			}
		}
		
		/// <summary>
		/// The stored colour. CouleurFondGraphiqueHTML below is computed from a getter and has no
		/// setter.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public Borland.Vcl.TColor CouleurFondGraphique
		{
			get
			{
				Borland.Vcl.TColor Result = default(Borland.Vcl.TColor);
				Result = FCouleurFondGraphique;
				return Result;
			}
			set
			{
				FCouleurFondGraphique = value;
			}
		}
		
		/// <summary>
		/// Read-only: each read calls GetCouleurFondGraphiqueHTML.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurFondGraphiqueHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurFondGraphiqueHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherValeurGraphique
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherValeurGraphique;
				return Result;
			}
			set
			{
				FIsAfficherValeurGraphique = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherValeursCamembertPourcentage
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherValeursCamembertPourcentage;
				return Result;
			}
			set
			{
				FIsAfficherValeursCamembertPourcentage = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherLibellesCamembert
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherLibellesCamembert;
				return Result;
			}
			set
			{
				FIsAfficherLibellesCamembert = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherPourcentInfobulle
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherPourcentInfobulle;
				return Result;
			}
			set
			{
				FIsAfficherPourcentInfobulle = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TPositionLegendeType PositionLegende
		{
			get
			{
				mrConstante.TPositionLegendeType Result = mrConstante.TPositionLegendeType.Gauche;
				Result = FPositionLegende;
				return Result;
			}
			set
			{
				FPositionLegende = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherLibelleLegende
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherLibelleLegende;
				return Result;
			}
			set
			{
				FIsAfficherLibelleLegende = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherLibelleAbscisse
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherLibelleAbscisse;
				return Result;
			}
			set
			{
				FIsAfficherLibelleAbscisse = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherLibelleOrdonnee
		{
			get
			{
				bool Result = false;
				Result = FIsAfficherLibelleOrdonnee;
				return Result;
			}
			set
			{
				FIsAfficherLibelleOrdonnee = value;
			}
		}
		
		/// <summary>
		/// Stored as given, with no range check here, so zero or negative values pass through.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int NombreAbscisseAffiche
		{
			get
			{
				int Result = 0;
				Result = FNombreAbscisseAffiche;
				return Result;
			}
			set
			{
				FNombreAbscisseAffiche = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string LibelleValeurBasseJauge
		{
			get
			{
				string Result = "";
				Result = FLibelleValeurBasseJauge;
				return Result;
			}
			set
			{
				FLibelleValeurBasseJauge = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string LibelleValeurHauteJauge
		{
			get
			{
				string Result = "";
				Result = FLibelleValeurHauteJauge;
				return Result;
			}
			set
			{
				FLibelleValeurHauteJauge = value;
			}
		}
		
		/// <summary>
		/// The bounds are kept as strings, so an empty or non-numeric value is stored as it is.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string ValeurMinOrdonnee
		{
			get
			{
				string Result = "";
				Result = FValeurMinOrdonnee;
				return Result;
			}
			set
			{
				FValeurMinOrdonnee = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string ValeurMaxOrdonnee
		{
			get
			{
				string Result = "";
				Result = FValeurMaxOrdonnee;
				return Result;
			}
			set
			{
				FValeurMaxOrdonnee = value;
			}
		}
		
		/// <summary>
		/// Read-only: the colour list object stays the report's own.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrCouleur.TmrCouleurList CouleurList
		{
			get
			{
				mrCouleur.TmrCouleurList Result = FCouleurList;
				return Result;
			}
			
		}
		
		/// <summary>
		/// HauteurType and LargeurType hold the TDimensionGraphiqueType that goes with
		/// HauteurGraphe and LargeurGraphe.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TDimensionGraphiqueType HauteurType
		{
			get
			{
				mrConstante.TDimensionGraphiqueType Result = mrConstante.TDimensionGraphiqueType.Pixel;
				Result = FHauteurType;
				return Result;
			}
			set
			{
				FHauteurType = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public mrConstante.TDimensionGraphiqueType LargeurType
		{
			get
			{
				mrConstante.TDimensionGraphiqueType Result = mrConstante.TDimensionGraphiqueType.Pixel;
				Result = FLargeurType;
				return Result;
			}
			set
			{
				FLargeurType = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsCourbeCible
		{
			get
			{
				bool Result = false;
				Result = FIsCourbeCible;
				return Result;
			}
			set
			{
				FIsCourbeCible = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public Borland.Vcl.TColor CouleurCible
		{
			get
			{
				Borland.Vcl.TColor Result = default(Borland.Vcl.TColor);
				Result = FCouleurCible;
				return Result;
			}
			set
			{
				FCouleurCible = value;
			}
		}
		
		/// <summary>
		/// Read-only: it reads through GetCouleurCourbeCibleHTML, while CouleurCible above holds
		/// the stored colour.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurCibleHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurCourbeCibleHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string ValeurCible
		{
			get
			{
				string Result = "";
				Result = FValeurCible;
				return Result;
			}
			set
			{
				FValeurCible = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string LibelleCible
		{
			get
			{
				string Result = "";
				Result = FLibelleCible;
				return Result;
			}
			set
			{
				FLibelleCible = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGraphiqueRougeEtVert
		{
			get
			{
				bool Result = false;
				Result = FIsGraphiqueRougeEtVert;
				return Result;
			}
			set
			{
				FIsGraphiqueRougeEtVert = value;
			}
		}
		
		/// <summary>
		/// From here to the end, each property is read-only and calls its own getter on every read.
		/// Grids show these values but cannot change them.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsForcerMiseEchelle
		{
			get
			{
				bool Result = false;
				Result = GetIsForcerMiseEchelle();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsUtiliser3D
		{
			get
			{
				bool Result = false;
				Result = GetIsUtiliser3D();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsOmbrage
		{
			get
			{
				bool Result = false;
				Result = GetIsOmbrage();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int AlphaZoneTracage
		{
			get
			{
				int Result = 0;
				Result = GetAlphaZoneTracage();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurBordureHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurBordureHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurFondJaugeHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurFondJaugeHTML();
				return Result;
			}
			
		}
		
		/// <summary>
		/// Read-only value taken from GetTransparenceJauge on each read.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int TransparenceJauge
		{
			get
			{
				int Result = 0;
				Result = GetTransparenceJauge();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherValeurJauge
		{
			get
			{
				bool Result = false;
				Result = GetIsAfficherValeurJauge();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int PositionValeurJauge
		{
			get
			{
				int Result = 0;
				Result = GetPositionValeurJauge();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsAfficherBordurePoint
		{
			get
			{
				bool Result = false;
				Result = GetIsAfficherBordurePoint();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurBordurePointHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurBordurePointHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsPrendreEnCompteEpaisseur
		{
			get
			{
				bool Result = false;
				Result = GetIsPrendreEnCompteEpaisseur();
				return Result;
			}
			
		}
		
		/// <summary>
		/// Read-only value taken from GetEpaisseurBordurePoint on each read, with no stored field
		/// here.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int EpaisseurBordurePoint
		{
			get
			{
				int Result = 0;
				Result = GetEpaisseurBordurePoint();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsEffetSurvolPoint
		{
			get
			{
				bool Result = false;
				Result = GetIsEffetSurvolPoint();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int TransparenceSurvolPoint
		{
			get
			{
				int Result = 0;
				Result = GetTransparenceSurvolPoint();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGradientPoint
		{
			get
			{
				bool Result = false;
				Result = GetIsGradientPoint();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurFondPointValeurHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurFondPointValeurHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int TransparenceFondPointValeur
		{
			get
			{
				int Result = 0;
				Result = GetTransparenceFondPointValeur();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string EffetLegendeSurbrillance
		{
			get
			{
				string Result = "";
				Result = GetEffetLegendeSurbrillance();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int LegendeBordureAlpha
		{
			get
			{
				int Result = 0;
				Result = GetLegendeBordureAlpha();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsLegendeOmbrage
		{
			get
			{
				bool Result = false;
				Result = GetIsLegendeOmbrage();
				return Result;
			}
			
		}
		
		/// <summary>
		/// Read-only value recomputed by GetYLargeur on each read.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int YLargeur
		{
			get
			{
				int Result = 0;
				Result = GetYLargeur();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string TooltipCouleurFondHTML
		{
			get
			{
				string Result = "";
				Result = GetTooltipCouleurFondHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string TooltipCouleurBordureHTML
		{
			get
			{
				string Result = "";
				Result = GetTooltipCouleurBordureHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string TooltipCouleurTexteHTML
		{
			get
			{
				string Result = "";
				Result = GetTooltipCouleurTexteHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int TooltipTransparence
		{
			get
			{
				int Result = 0;
				Result = GetTooltipTransparence();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsTooltipOmbrage
		{
			get
			{
				bool Result = false;
				Result = GetIsTooltipOmbrage();
				return Result;
			}
			
		}
		
		/// <summary>
		/// IsGrilleVAlterned and IsGrilleHAlterned read through their own separate getters.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGrilleVAlterned
		{
			get
			{
				bool Result = false;
				Result = GetIsGrilleVAlterned();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsGrilleHAlterned
		{
			get
			{
				bool Result = false;
				Result = GetIsGrilleHAlterned();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsLignePointage
		{
			get
			{
				bool Result = false;
				Result = GetIsLignePointage();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public string CouleurLignePointageHTML
		{
			get
			{
				string Result = "";
				Result = GetCouleurLignePointageHTML();
				return Result;
			}
			
		}
		
		[System.ComponentModel.BrowsableAttribute(true)] 
		public bool IsBordureGrille
		{
			get
			{
				bool Result = false;
				Result = GetIsBordureGrille();
				return Result;
			}
			
		}
		
		/// <summary>
		/// The last read-only graph property; GetNbGraduationPrincipale supplies it on each read.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)] 
		public int NbGraduationPrincipale
		{
			get
			{
				int Result = 0;
				Result = GetNbGraduationPrincipale();
				return Result;
			}
			
		}
	}
}
