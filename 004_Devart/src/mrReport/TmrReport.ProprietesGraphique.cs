/*
 * Holds the chart, gauge and tooltip display settings of a report, a few state setters and the
 * constructor that gives every field its starting value. The setters do more than store: the
 * emptying flag is copied to sub-reports of a multi-report, marking the report as loaded frees its
 * comment object, and the timestamp flag is forced off for gauge reports. Most getters here read
 * no field and return a constant, so every report instance gets the same answer. The constructor
 * builds the two root filter groups, the field and title lists and the cell format array, then
 * assigns defaults from the shared constant units. It also registers the new instance's
 * QuandExecuter as the unit-level execution handler.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using mrChampReport;
using mrChampBI;
using mrConstante;
using mrFormatCellule;
using mrFiltreReport;
using mrModele;
using mrMoteurDimension;
using mrTitre;
using mrCouleur;
using static mrCommun.Units.mrCommun;
using static mrConstante.Units.mrConstante;
using static mrFormatCellule.Units.mrFormatCellule;
using static mrResourceString.Units.mrResourceString;

namespace mrReport
{
	#region SOMMAIRE
	/// <summary>
	/// Classe TmrReport
	/// <p> Permet de définir un report.</p>
	/// </summary>
	#endregion
	[TUnitName("mrReport")]
	public partial class TmrReport : TmrOwnerFormule
	{
		/// <summary>
		/// Stores the flag, then, only for a multi-report, copies it to each sub-report through its
		/// IsVider property. The loop skips an empty list, because Count 0 gives stop -1, which is
		/// below index 0.
		/// </summary>
		internal void SetIsVider([In] bool Value)
		{
			FIsVider = Value;
			if (FIsMultiReport)
			{
				int index = 0;
				int stop = FmrSousReportList.Count - 1;
				if (stop >= index)
				{
					// Turns the inclusive last index into an exclusive bound for the do-while
					// test. Example: Count 3 gives stop 2, then 3, so indexes 0, 1 and 2 are
					// visited.
					stop++;
					do
					{
						FmrSousReportList[index].IsVider = this.FIsVider;
						index++;
					}
					while (index != stop);
				}
			}
		}
		/// <summary>
		/// Only a true value touches the comment. Setting the flag back to false does not rebuild a
		/// comment that was already freed.
		/// </summary>
		internal void SetIsLoaded([In] bool Value)
		{
			FIsLoaded = Value;
			if (Value)
			{
				FCommentaire.Free();
				// Clearing the reference after Free leaves later code a null to test instead of a
				// freed object. The constructor also starts this field at null.
				FCommentaire = null;
			}
		}
		/// <summary>
		/// Converts the stored chart background colour with CouleurToHTML. The two getters that
		/// follow do the same for the target curve colour and the series border colour.
		/// </summary>
		internal string GetCouleurFondGraphiqueHTML()
		{
			string Result = CouleurToHTML(FCouleurFondGraphique);
			return Result;
		}
		internal string GetCouleurCourbeCibleHTML()
		{
			string Result = CouleurToHTML(FCouleurCible);
			return Result;
		}
		internal string GetCouleurBordureSerieHTML()
		{
			string Result = CouleurToHTML(FCouleurBordureSerie);
			return Result;
		}
		/// <summary>
		/// Returns true only when running with a chart was requested and the report is a table. For
		/// any other report type the flag is ignored and the result is false.
		/// </summary>
		internal bool GetIsExecuterAvecGrapheExecution()
		{
			bool Result = FIsExecuterAvecGraphe && (FEtatType == TReportType.etTableau);
			return Result;
		}
		/// <summary>
		/// The report type is checked when the setter is called. For a gauge the incoming value is
		/// dropped and the field is set to false.
		/// </summary>
		internal void SetIsHorodate([In] bool Value)
		{
			if (EtatType == TReportType.etJauge)
			{
				FIsHorodate = false;
			}
			else
			{
				FIsHorodate = Value;
			}
		}
		/// <summary>
		/// From here on, most getters return a literal instead of a field, so the setting cannot
		/// differ between reports. Changing a literal changes the output of every report that reads
		/// it.
		/// </summary>
		internal bool GetIsForcerMiseEchelle()
		{
			bool Result = true;
			return Result;
		}
		internal bool GetIsUtiliser3D()
		{
			bool Result = false;
			return Result;
		}
		internal bool GetIsOmbrage()
		{
			bool Result = false;
			return Result;
		}
		internal int GetAlphaZoneTracage()
		{
			int Result = 0;
			return Result;
		}
		/// <summary>
		/// The colour getters below return fixed HTML colour strings in the same "#rrggbb" form
		/// that CouleurToHTML produces for the stored colours.
		/// </summary>
		internal string GetCouleurBordureHTML()
		{
			string Result = "#d4d1d0";
			return Result;
		}
		internal string GetCouleurFondJaugeHTML()
		{
			string Result = "#ffffff";
			return Result;
		}
		/// <summary>
		/// Gauge transparency is a fixed integer, like the hover and value-background
		/// transparencies further down.
		/// </summary>
		internal int GetTransparenceJauge()
		{
			int Result = 80;
			return Result;
		}
		internal bool GetIsAfficherValeurJauge()
		{
			bool Result = true;
			return Result;
		}
		internal int GetPositionValeurJauge()
		{
			int Result = 0;
			return Result;
		}
		internal bool GetIsAfficherBordurePoint()
		{
			bool Result = true;
			return Result;
		}
		internal string GetCouleurBordurePointHTML()
		{
			string Result = "#ffffff";
			return Result;
		}
		/// <summary>
		/// One of the few computed flags in this group: line thickness is taken into account only
		/// when the chart type is gAire. Every other type gives false.
		/// </summary>
		internal bool GetIsPrendreEnCompteEpaisseur()
		{
			bool Result = FTypeGraphique == TGraphiqueType.gAire;
			return Result;
		}
		internal int GetEpaisseurBordurePoint()
		{
			int Result = 0;
			return Result;
		}
		internal bool GetIsEffetSurvolPoint()
		{
			bool Result = true;
			return Result;
		}
		internal int GetTransparenceSurvolPoint()
		{
			int Result = 80;
			return Result;
		}
		internal bool GetIsGradientPoint()
		{
			bool Result = false;
			return Result;
		}
		internal string GetCouleurFondPointValeurHTML()
		{
			string Result = "#ffffff";
			return Result;
		}
		internal int GetTransparenceFondPointValeur()
		{
			int Result = 80;
			return Result;
		}
		internal string GetEffetLegendeSurbrillance()
		{
			string Result = "fadeout";
			return Result;
		}
		internal int GetLegendeBordureAlpha()
		{
			int Result = 0;
			return Result;
		}
		internal bool GetIsLegendeOmbrage()
		{
			bool Result = false;
			return Result;
		}
		/// <summary>
		/// Fixed width value of 15, independent of the report's own chart width and height fields.
		/// </summary>
		internal int GetYLargeur()
		{
			int Result = 15;
			return Result;
		}
		internal string GetTooltipCouleurFondHTML()
		{
			string Result = "#5f6a77";
			return Result;
		}
		internal string GetTooltipCouleurBordureHTML()
		{
			string Result = "#5f6a77";
			return Result;
		}
		internal string GetTooltipCouleurTexteHTML()
		{
			string Result = "#ffffff";
			return Result;
		}
		/// <summary>
		/// Tooltip transparency is fixed at 90, slightly above the 80 used for the gauge and the
		/// point hover.
		/// </summary>
		internal int GetTooltipTransparence()
		{
			int Result = 90;
			return Result;
		}
		internal bool GetIsTooltipOmbrage()
		{
			bool Result = false;
			return Result;
		}
		internal bool GetIsGrilleVAlterned()
		{
			bool Result = false;
			return Result;
		}
		internal bool GetIsGrilleHAlterned()
		{
			bool Result = false;
			return Result;
		}
		internal bool GetIsLignePointage()
		{
			bool Result = true;
			return Result;
		}
		internal string GetCouleurLignePointageHTML()
		{
			string Result = "#5f6a77";
			return Result;
		}
		internal bool GetIsBordureGrille()
		{
			bool Result = false;
			return Result;
		}
		internal int GetNbGraduationPrincipale()
		{
			int Result = 0;
			return Result;
		}
		internal int GetNbGraduationSecondaire()
		{
			int Result = 0;
			return Result;
		}
		internal bool GetIsJaugeBordure()
		{
			bool Result = false;
			return Result;
		}
		internal string GetCouleurPivotHTML()
		{
			string Result = "#5f6a77";
			return Result;
		}
		internal int GetLargeurAiguilleJauge()
		{
			int Result = 0;
			return Result;
		}
		internal string GetAiguilleJaugeCouleurFondHTML()
		{
			string Result = "#5f6a77";
			return Result;
		}
		internal string GetAiguilleJaugeCouleurBordureHTML()
		{
			string Result = "#5f6a77";
			return Result;
		}
		internal int GetTaillePivot()
		{
			int Result = 6;
			return Result;
		}
		/// <summary>
		/// The only getter here with a fractional result, a fixed 0.75.
		/// </summary>
		internal double GetEpaisseurJauge()
		{
			double Result = 0.75;
			return Result;
		}
		/// <summary>
		/// The visual table, when one is attached, is given the new name as its title before the
		/// base setter stores it. When no table is attached, only the base setter runs.
		/// </summary>
		protected internal override void SetNom([In] string Value)
		{
			if (FmrVisuelTable != null) 
			{
				FmrVisuelTable.DefinirTitre(Value);
			}
			base.SetNom(Value);
		}
		/// <summary>
		/// Builds a report as a table with default options. It allocates every list and helper
		/// object that the other methods index or iterate without first checking for null.
		/// </summary>
		public TmrReport(Component aOwner)
			: base(aOwner)
		{
			// Both total arrays get 7 flags and the format array gets 25 slots. The format slots
			// stay empty until the loop further down fills them.
			FTotalLigneArray = new bool[7];
			FTotalColonneArray = new bool[7];
			FmrFormatReportArray = new TmrFormatCellule[25];
			FEtatType = TReportType.etTableau;
			FIsVider = false;
			// Any filter group already present is released before a new root group named "Racine"
			// replaces it. The new group is assigned through the mrFiltreWhere property, not the
			// field.
			if (FmrFiltreWhere != null) 
			{
				FmrFiltreWhere.Liberer();
			}
			mrFiltreWhere = new TmrFiltreReportGroupe(this, null, "Racine");
			if (FmrFiltreHaving != null) 
			{
				FmrFiltreHaving.Liberer();
			}
			// The HAVING filter follows the same release-then-replace pattern as the WHERE filter.
			mrFiltreHaving = new TmrFiltreReportGroupe(this, null, "Racine");
			// A single unit-level handler is overwritten here. After several reports are built, it
			// points to the QuandExecuter of the last one constructed.
			Units.mrReport.mrReport_OnExecuter = new TExecuter(this.QuandExecuter);
			FIsHorodate = cDefautIsHorodate;
			FIsHorodateMax = cDefautIsHorodateMax;
			FIsAutoFit = cDefautIsAutoFit;
			FIsAutoFitLigne = cDefautIsAutoFitLigne;
			FIsListeAvecMacro = cDefautIsListeAvecMacro;
			FIsForcerCalcul = cDefautIsForcerCalcul;
			FNombreLignePourComboBox = cDefautNombreLignePourCombobox;
			FFormatage = cDefautFormatage;
			FIsAffecterMasque = cDefautIsAffecterMasque;
			FIsMajValeurAuto = cDefautIsMajValeurAuto;
			FNbreLigneMaxFormatZebre = cDefautNbreLigneMaxFormatZebre;
			FIsAutoriserViewer = cDefautIsAutoriserViewer;
			FIsMentionnerChampSupplementaire = cDefautIsMentionnerChampSupplementaire;
			FIsAfficheLibelleLigne = cDefautIsAfficheLibelleLigne;
			FIsAfficheLibelleColonne = cDefautIsAfficheLibelleColonne;
			FIsAfficheLibelleIndicateur = cDefautIsAfficheLibelleIndicateur;
			FAlignementIndicateurTableau = cDefautAlignementIndicateurTableau;
			FIsPositionIndicateurAmont__ = cDefautIsPositionIndicateurAmont;
			FIsFusion = cDefautIsFusion;
			FPositionTotalLigne = cDefautPositionTotalLigne;
			FPositionTotalColonne = cDefautPositionTotalColonne;
			FHasZoneReport = cDefautHasZoneReport;
			FIsAfficheLibelleListing = cDefautIsAfficheLibelleListing;
			FIsDistinct = cDefautListingIsDistinct;
			FIsFiltreAuto = cDefautIsFiltreAuto;
			FIsFormatZebre = cDefautIsFormatZebre;
			FIsCreerZoneListing = cDefautIsCreerZoneListing;
			// Names of generated objects start as empty strings, not null. The graph, pivot table
			// and listing zone names are set the same way.
			FNomZoneListing = "";
			FIsAllAAfficher = cDefautIsAllAAfficher;
			FIsEmptyAAfficher = cDefautIsEmptyAAfficher;
			FIsAjoutSupprLigne = cDefautIsAjoutSupprLigne;
			FIsAjoutSupprColonne = cDefautIsAjoutSupprColonne;
			FIsConditionZoneChampVisible = cDefautIsConditionZoneChampVisible;
			FIsChampCelluleChangeTableau = cDefautIsChampCelluleChangeTableau;
			FAlignementIndicateurCellule = cDefautAlignementIndicateurCellule;
			FNomGraphe = "";
			FIsExecuterAvecGraphe = cDefautIsExecuterAvecGraphe;
			FTitreGraphe = cDefautTitreGraphe;
			FAbscisseGraphe = cDefautAbscisseGraphe;
			FIsGrapheSansSsTotaux = cDefautIsGrapheSansSsTotaux;
			FHauteurGraphe = cDefautHauteurGrapheCommun;
			FLargeurGraphe = cDefautLargeurGrapheCommun;
			// The default chart type depends on the spreadsheet target that QuelTableur reports.
			// The web target gets its own default.
			if (QuelTableur() == TTableurType.tWeb)
			{
				FTypeGraphique = cDefautTypeGraphiqueWeb;
			}
			else
			{
				FTypeGraphique = cDefautTypeGraphique;
			}
			FSousTypeGraphique = cDefautSousTypeGraphique;
			FIsGraphique3D = cDefautIsGraphique3D;
			FIsLegende = cDefautIsLegende;
			// Line and column freezing nodes are created with the row and column resource labels
			// and a starting value of 0.
			FmrFixerLigne = new TmrNoeudFixerV4(this, rs_Ligne, 0);
			FmrFixerColonne = new TmrNoeudFixerV4(this, rs_Colonne, 0);
			FNomZoneListingList = new TStringList();
			FmrChampBIList = new TmrChampBIList();
			FmrChampLigneList = new TmrChampReportList();
			FmrChampColonneList = new TmrChampReportList();
			FmrChampIndicateurList = new TmrChampReportList();
			FmrChampListingList = new TmrChampReportList();
			FmrChampCelluleList = new TmrChampReportList();
			FmrChampConditionList = new TmrChampReportList();
			FmrChampSeuilCouleurList = new TmrChampReportList();
			FmrChampRuptureList = new TmrChampReportList();
			FmrChampRuptureTrieeList = new TmrChampReportList();
			FIsComboDansRequete = true;
			FDispositionFiltreRupture = cDefautDispositionFiltreRupture;
			FIsLangueUtilisateur = cDefautIsLangueUtilisateur;
			FmrLangue = null;
			FmrTitreList = new TmrTitreList();
			// The title list starts with one entry built from cAucune and an empty text.
			FmrTitreList.AddTitre(this, cAucune, "");
			FIsMaitre = cDefautIsMaitre;
			FNomFeuilleDetailList = new TStringList();
			FIsDetail = cDefautIsDetail;
			// No visual table is attached yet, so SetNom only forwards the name until one is set.
			FmrVisuelTable = null;
			FIsMultiReport = cDefautIsMultiReport;
			// Created empty, so SetIsVider's copy loop has nothing to visit until sub-reports are
			// added.
			FmrSousReportList = new TmrReportList();
			FmrLienVirtuelList = new mrJointure.TmrLienVirtuelList();
			FIsSousReport = cDefautIsSousReport;
			FmrReportFinal = null;
			FIsMultiReportFusionnerDetail = cDefautIsMultiReportFusionnerDetail;
			FIsNouveauLienSimple = cDefautIsNouveauLienSimple;
			// Fills each format slot from the ordinal of rnpLigneValeur up to the last index, 24.
			// The do-while runs its body before the test, so at least that first slot is always
			// filled.
			TDispositionCelluleType disposition = TDispositionCelluleType.rnpLigneValeur;
			do
			{
				// Each slot gets its own TmrFormatCellule instance.
				FmrFormatReportArray[(int) disposition] = new TmrFormatCellule();
				disposition = (TDispositionCelluleType) ((int) disposition + 1);
			}
			while ((int) disposition < FmrFormatReportArray.Length);
			FHasTCD = cDefautHasTCD;
			FIsTCDACote = cDefautIsTCDAcote;
			FHasZoneNomChamp = cDefautHasZoneNomChamp;
			FNomTCD = "";
			FNomSlicerList = new TStringList();
			FSparklinePositionColonne = cDefautSparklinePosition;
			FSparklinePositionLigne = cDefautSparklinePosition;
			FSparklineProprieteLigne = new TmrSparkline();
			FSparklineProprieteColonne = new TmrSparkline();
			FValeurSelectionned = new TStringList();
			FDistanceLargeurRupture = cDefautDistanceLargeurRupture;
			FDistanceHauteurRupture = cDefautDistanceHauteurRupture;
			FAlignementHorizontal = cDefautAlignementHorizontal;
			FAlignementVertical = cDefautAlignementVertical;
			FErreurChargement = "";
			FHauteurListe = cDefautHauteurListe;
			FLargeurListe = cDefautLargeurListe;
			FTypageCondition = cDefautTypageCondition;
			FIsAfficherBoutonMAJ = cDefautIsAfficherBoutonMAJ;
			FIsAfficherBoutonExport = cDefautIsAfficherBoutonExport;
			FIsModeAvance = cDefautIsModeAvance;
			FMargin = cDefautReportMargin;
			FPaddingCase = cDefautPaddingCase;
			FStyleCSS = "";
			FStyleCelluleCSS = "";
			FIsMasquerBordureReport = cDefautIsMasquerBordureReport;
			// The default condition value is cAll, while the intermediate default condition starts
			// as an empty string.
			FValeurDefautCondition = cAll;
			FValeurDefautConditionInter = "";
			FIsAnimerGraphique = cDefautIsAnimerGraphique;
			FIsAfficherBordureGraphiqueExt = cDefautIsAfficherBordureGraphiqueExt;
			FIsAfficherBordureGraphiqueInt = cDefautIsAfficherBordureGraphiqueInt;
			FIsAfficherBordureGraphiqueSeries = cDefautIsAfficherBordureGraphiqueSeries;
			FIsAfficherMarqueurCourbe = cDefautIsAfficherMarqueurCourbe;
			FCouleurBordureSerie = cDefautCouleurBordureSerie;
			FCouleurFondGraphique = cDefautCouleurFondGraphique;
			FIsAfficherValeurGraphique = cDefautIsAfficherValeurGraphique;
			FIsAfficherValeursCamembertPourcentage = cDefautIsAfficherValeursCamembertPourcentage;
			FIsAfficherLibellesCamembert = cDefautIsAfficherLibellesCamembert;
			FIsAfficherPourcentInfobulle = cDefautIsAfficherPourcentInfobulle;
			FPositionLegende = cDefautPositionLegende;
			FIsAfficherLibelleLegende = cDefautIsAfficherLibelleLegende;
			FIsAfficherLibelleAbscisse = cDefautIsAfficherLibelleAbscisse;
			FIsAfficherLibelleOrdonnee = cDefautIsAfficherLibelleOrdonnee;
			FNombreAbscisseAffiche = cDefautNombreAbscisseAffiche;
			FLibelleValeurBasseJauge = "";
			FLibelleValeurHauteJauge = "";
			FValeurMinOrdonnee = cDefautValeurMinOrdonnee;
			FValeurMaxOrdonnee = cDefautValeurMaxOrdonnee;
			// Chart colours start as an empty colour list. The target curve colour and the series
			// border colour are plain fields set from defaults just below.
			FCouleurList = new TmrCouleurList();
			FHauteurType = cDefautHauteurType;
			FLargeurType = cDefautLargeurType;
			FIsCourbeCible = cDefautIsCourbeCible;
			FValeurCible = cDefautValeurCible;
			FLibelleCible = cDefautLibelleCible;
			FCouleurCible = cDefautCouleurCible;
			FIsGraphiqueRougeEtVert = cDefautIsGraphiqueRougeEtVert;
			FFormatType = cDefautFormat;
			FIsReduireCommentaire = cDefautIsReduireCommentaire;
			FIsCompresserCommentaire = cDefautIsCompresserCommentaire;
			FIsImportClasseur = cDefautIsImportClasseur;
			// Set directly, not through SetIsLoaded, so nothing is freed during construction. The
			// comment stays null until it is assigned elsewhere.
			FIsLoaded = false;
			FCommentaire = null;
			// The error log list is created last. It starts empty, like the other string lists
			// made here.
			FErreurLogCenter = new TStringList();
		}
	}
}
