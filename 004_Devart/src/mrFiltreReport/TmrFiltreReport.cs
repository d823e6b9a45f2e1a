/*
 * Turns a report filter into SQL and back into its saved settings, and into the text shown for the
 * filter. ChargerViaCommentaire reads a comma-separated key=value string and Commentaire writes
 * one back, after which the F* fields, FChoix and FOperateur steer SQL, IsBonPourSQL,
 * ResultatFiltre and GetTexteAfficher. When a zone filter's first value holds ";" or a ".." range,
 * SQL builds a temporary group of simple filters through InterpreterFiltreSurZone, takes that
 * group's SQL and releases the group. Most members reach the owning TmrReport, and through its
 * owner the TmrProjet, by casting Owner, so the filter must be owned by a report for them to work.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrConstante;
using mrConstante.Units;
using static mrConstante.Units.mrConstante;
using mrFormatCellule.Units;
using mrChamp;
using mrChampBI;
using mrChampReport;
using mrFiltre;
using mrComponent;
using mrModele;
using mrOwnerFiltre;
using mrProjet;
using mrReport;
using mrFiltreReport;
using mrFiltreReport.Units;

namespace mrFiltreReport
{
	[TUnitName("mrFiltreReport")]
	public partial class TmrFiltreReport : TmrFiltre
	{
		// The spreadsheet's combo box and cell of the filter (variants; left out by the conversion).
		protected internal object _Combo;
		protected internal object _Cellule;

		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal string FInvite1;
		protected internal string FInvite2;
		protected internal bool FIsAfficher;
		protected internal bool FIsAll;
		protected internal bool FIsDefinirNombreMaxValeur;
		protected internal bool FIsNouvelle;
		/// <summary>
		/// Set only on the child filters built by InterpreterFiltreSurZone, so that IsBonPourSQL
		/// skips its test on the position of the previous filter for them; it has no property, and
		/// neither Clone nor Commentaire carries it.
		/// </summary>
		protected internal bool FIsSauterTestPrecedent;
		protected internal string FListe1;
		protected internal string FListe2;
		/// <summary>
		/// Saved by Commentaire only when FIsDefinirNombreMaxValeur is on and the value differs
		/// from cDefautNombreMaxValeur; ChargerViaCommentaire reads it back only for cInvite
		/// filters and falls back to the default when the key is missing or is not an integer.
		/// </summary>
		protected internal int FNombreMaxValeur;
		protected internal string FValeur1ParDefaut;
		protected internal string FValeur2ParDefaut;
		protected internal string FZone1;
		protected internal string FZone2;

		[Browsable(true)]
		public bool IsNouvelle
		{
			get
			{
				bool result = default;
				result = FIsNouvelle;
				return result;
			}
			set
			{
				FIsNouvelle = value;
			}
		}
		/// <summary>
		/// Goes through SetLibelle and GetLibelle, so the text lands either in the name or in the
		/// translation list, depending on the project's language state.
		/// </summary>
		[Browsable(true)]
		public string Libelle
		{
			get
			{
				string result = default;
				result = GetLibelle();
				return result;
			}
			[param: In]
			set
			{
				SetLibelle(value);
			}
		}
		/// <summary>
		/// Read-only and built anew on each read from the label and the current values; see
		/// GetLibelleValeur.
		/// </summary>
		[Browsable(true)]
		public string LibelleValeur
		{
			get
			{
				string result = default;
				result = GetLibelleValeur();
				return result;
			}
		}
		[Browsable(true)]
		public bool IsAfficher
		{
			get
			{
				bool result = default;
				result = FIsAfficher;
				return result;
			}
			set
			{
				FIsAfficher = value;
			}
		}
		[Browsable(true)]
		public string Liste1
		{
			get
			{
				string result = default;
				result = FListe1;
				return result;
			}
			set
			{
				FListe1 = value;
			}
		}
		[Browsable(true)]
		public string Liste2
		{
			get
			{
				string result = default;
				result = FListe2;
				return result;
			}
			set
			{
				FListe2 = value;
			}
		}
		[Browsable(true)]
		public string Invite1
		{
			get
			{
				string result = default;
				result = FInvite1;
				return result;
			}
			set
			{
				FInvite1 = value;
			}
		}
		[Browsable(true)]
		public string Invite2
		{
			get
			{
				string result = default;
				result = FInvite2;
				return result;
			}
			set
			{
				FInvite2 = value;
			}
		}
		[Browsable(true)]
		public bool IsAll
		{
			get
			{
				bool result = default;
				result = FIsAll;
				return result;
			}
			set
			{
				FIsAll = value;
			}
		}
		[Browsable(true)]
		public string Valeur1ParDefaut
		{
			get
			{
				string result = default;
				result = FValeur1ParDefaut;
				return result;
			}
			set
			{
				FValeur1ParDefaut = value;
			}
		}
		[Browsable(true)]
		public string Valeur2ParDefaut
		{
			get
			{
				string result = default;
				result = FValeur2ParDefaut;
				return result;
			}
			set
			{
				FValeur2ParDefaut = value;
			}
		}
		[Browsable(true)]
		public string Zone1
		{
			get
			{
				string result = default;
				result = FZone1;
				return result;
			}
			set
			{
				FZone1 = value;
			}
		}
		[Browsable(true)]
		public string Zone2
		{
			get
			{
				string result = default;
				result = FZone2;
				return result;
			}
			set
			{
				FZone2 = value;
			}
		}
		[Browsable(true)]
		public bool IsDefinirNombreMaxValeur
		{
			get
			{
				bool result = default;
				result = FIsDefinirNombreMaxValeur;
				return result;
			}
			set
			{
				FIsDefinirNombreMaxValeur = value;
			}
		}
		[Browsable(true)]
		public int NombreMaxValeur
		{
			get
			{
				int result = default;
				result = FNombreMaxValeur;
				return result;
			}
			set
			{
				FNombreMaxValeur = value;
			}
		}
		/// <summary>
		/// Unlike the single-argument constructor, these constructors leave the report fields at
		/// their C# defaults (false, 0, null) instead of the cDefaut* constants.
		/// </summary>
		public TmrFiltreReport(Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
		{
		}
		public TmrFiltreReport(Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
		}
		public TmrFiltreReport(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
		}
		public TmrFiltreReport()
		{
		}
		/// <summary>
		/// Forces the static initialization of the mrFiltreReport unit type before this class is
		/// first used, so any unit-level setup it does has already run.
		/// </summary>
		static TmrFiltreReport()
		{
		    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrFiltreReport.Units.mrFiltreReport).TypeHandle);
		}
		/// <summary>
		/// Writes the name itself when the project (the owner of the owning report) has no active
		/// language or the report has no mrLangue; otherwise it stores the text in
		/// FmrTraductionList under the language Id and leaves the name unchanged.
		/// </summary>
		internal void SetLibelle([In] string Value)
		{
			if (!((TmrProjet)TComponentHelper.get_Owner(TComponentHelper.get_Owner((Component)this))).IsLangueActif || (object)((TmrReport)TComponentHelper.get_Owner((Component)this)).mrLangue == null)
			{
				SetNom(Value);
			}
			else
			{
				((TStrings)FmrTraductionList).set_Values(((TmrReport)TComponentHelper.get_Owner((Component)this)).mrLangue.Id, Value);
			}
		}
		/// <summary>
		/// Hands the owning report's current language to the base lookup, so the label read follows
		/// the language that SetLibelle wrote under.
		/// </summary>
		internal string GetLibelle()
		{
			string result = default;
			result = base.GetLibelle(((TmrReport)TComponentHelper.get_Owner((Component)this)).mrLangue);
			return result;
		}
		/// <summary>
		/// Joins the label and the comma text of FValeur1, for example "Pays" with lines "FR" and
		/// "DE" gives "Pays FR,DE"; range operators then append rs_Et and FValeur2.
		/// </summary>
		protected internal string GetLibelleValeur()
		{
			string result = default;
			result = string.Concat(Libelle, " ", ((TStrings)FValeur1).CommaText);
			if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
			{
				result = string.Concat(new string[]
				{
					result,
					" ",
					mrResourceString.Units.mrResourceString.rs_Et,
					" ",
					FValeur2
				});
			}
			return result;
		}
		/// <summary>
		/// Report fields carry their own Agregation; any other field type uses the base rule.
		/// </summary>
		protected internal override TAgregationType GetAgregation()
		{
			TAgregationType result = default;
			if (FmrChamp is TmrChampReport)
			{
				result = ((TmrChampReport)FmrChamp).Agregation;
			}
			else
			{
				result = base.GetAgregation();
			}
			return result;
		}
		/// <summary>
		/// Returns true for any field that is not a TmrChampReport and for report fields that are
		/// not calculated.
		/// </summary>
		protected internal override bool GetIsAjouterAgregation(TmrChamp aChamp)
		{
			bool result = default;
			if (!(aChamp is TmrChampReport))
			{
				result = true;
				return result;
			}
			// For calculated report fields the AgregationFormule decides: afFormule gives true,
			// afChamp and afAucune give false, and any other value falls through to true.
			if (((TmrChampReport)aChamp).IsCalcule(true))
			{
				switch (((TmrChampReport)aChamp).AgregationFormule)
				{
					case TAgregationFormuleType.afChamp:
							result = false;
							return false;
					case TAgregationFormuleType.afFormule:
							result = true;
							return result;
					case TAgregationFormuleType.afAucune:
							result = false;
							return false;
				}
				result = true;
				return result;
			}
			result = true;
			return result;
		}
		/// <summary>
		/// Report filters answer true here whatever their state.
		/// </summary>
		protected internal override bool GetIsToujoursAppliqued()
		{
			bool result = default;
			result = true;
			return result;
		}
		/// <summary>
		/// Only this constructor sets the display flag and the max-value settings to their cDefaut*
		/// constants; the factory's single-argument CreateInstance uses it.
		/// </summary>
		public TmrFiltreReport(Component aOwner) : base(aOwner)
		{
			FIsAfficher = cDefautFiltreIsAfficher;
			FIsSauterTestPrecedent = false;
			FIsDefinirNombreMaxValeur = cDefautIsDefinirNombreMaxValeur;
			FNombreMaxValeur = cDefautNombreMaxValeur;
		}
		/// <summary>
		/// Copies the report-specific settings onto the base clone through their setters; the base
		/// Clone must return a TmrFiltreReport for the cast to succeed.
		/// </summary>
		public override TmrFiltreGeneral Clone(Component aOwner)
		{
			TmrFiltreGeneral result = default;
			TmrFiltreReport Retour = (TmrFiltreReport)base.Clone(aOwner);
			result = Retour;
			Retour.IsNouvelle = FIsNouvelle;
			Retour.Liste1 = FListe1;
			Retour.Liste2 = FListe2;
			Retour.Invite1 = FInvite1;
			Retour.Invite2 = FInvite2;
			Retour.IsAll = FIsAll;
			Retour.Valeur1ParDefaut = FValeur1ParDefaut;
			Retour.Valeur2ParDefaut = FValeur2ParDefaut;
			Retour.Zone1 = FZone1;
			Retour.Zone2 = FZone2;
			Retour.IsAfficher = FIsAfficher;
			Retour.IsDefinirNombreMaxValeur = FIsDefinirNombreMaxValeur;
			Retour.NombreMaxValeur = FNombreMaxValeur;
			return result;
		}
		/// <summary>
		/// Clears the combo and cell variants before the base release runs.
		/// </summary>
		public override void Liberer()
		{
			_Combo = Variants.Unassigned();
			_Cellule = Variants.Unassigned();
			base.Liberer();
		}
		/// <summary>
		/// Takes one of two paths: plain filters use the base SQL, and zone filters with several
		/// values or ranges are expanded first.
		/// </summary>
		public override string SQL(mrTable.TmrTableList aTableUtiliseModeleSansChargementList, bool aIsAvecIndentation, int aCountIndentation, [Optional, DefaultParameterValue(false)] bool aIsFiltreDeleteInsertSuppression, [Optional, DefaultParameterValue(null)] mrComponent.TmrComponent aConnexion, [Optional, DefaultParameterValue(false)] bool aIsNomChampCrochet)
		{
			string result = default;
			TmrFiltreReportGroupe FiltreReportGroupeSauvFiltresSurZoneAInterpreterAtraiter = null;
			if (!IsFiltreSurZoneAInterpreter())
			{
				result = base.SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, aCountIndentation, aIsFiltreDeleteInsertSuppression, aConnexion, aIsNomChampCrochet);
			}
			else
			{
				// The group built here is already inserted into the parent's filter list; it is
				// released through Liberer right after its SQL text has been taken.
				FiltreReportGroupeSauvFiltresSurZoneAInterpreterAtraiter = InterpreterFiltreSurZone();
				result = ((TmrFiltreGroupe)FiltreReportGroupeSauvFiltresSurZoneAInterpreterAtraiter).SQL(aTableUtiliseModeleSansChargementList, aIsAvecIndentation, aCountIndentation, aIsFiltreDeleteInsertSuppression, aConnexion, aIsNomChampCrochet);
				((TmrFiltreGroupe)FiltreReportGroupeSauvFiltresSurZoneAInterpreterAtraiter).Liberer();
			}
			return result;
		}
		/// <summary>
		/// Restores the filter from the key=value comma text that Commentaire produces; a missing
		/// key reads as an empty string, which the code maps to defaults or to false.
		/// </summary>
		public override void ChargerViaCommentaire(TmrComponent aModeleOwner, string aCommentaire)
		{
			TmrReport Report = null;
			TStringList ListCommentaire = new TStringList();
			((TStrings)ListCommentaire).CommaText = aCommentaire;
			// An empty aggregation key gives cDefautFiltreAgregation; a non-empty one is parsed by
			// name into TAgregationType.
			if (!string.IsNullOrEmpty(((TStrings)ListCommentaire).get_Values(cCleAgregation)))
			{
				FAgregation = (TAgregationType)TypInfo.GetEnumValue(typeof(TAgregationType), ((TStrings)ListCommentaire).get_Values(cCleAgregation));
			}
			else
			{
				FAgregation = cDefautFiltreAgregation;
			}
			string ValeurstrChamp = ((TStrings)ListCommentaire).get_Values(cCleChamp);
			// Model BI fields are searched first, by SQL name; the report's own lists are searched
			// only when that search finds nothing or no model is given.
			if (aModeleOwner != null)
			{
				FmrChamp = ((TmrModele)aModeleOwner).mrChampBIList.GetByNomSQL(ValeurstrChamp, true, false);
			}
			// A sub-report key, written by Commentaire for multi-reports, points the field search
			// at that sub-report instead of the owning report.
			if (!string.IsNullOrEmpty(((TStrings)ListCommentaire).get_Values(cCleSousReport)))
			{
				Report = ((TmrReport)TComponentHelper.get_Owner((Component)this)).mrSousReportList.GetByNom(((TStrings)ListCommentaire).get_Values(cCleSousReport), null);
			}
			else
			{
				Report = (TmrReport)TComponentHelper.get_Owner((Component)this);
			}
			// The list searched depends on the report type: a table looks among indicators when an
			// aggregation is set and otherwise among lines and then columns, a listing among
			// listing fields, and a cell report among cell fields; other types leave the field
			// null.
			if (FmrChamp == null)
			{
				switch (Report.EtatType)
				{
					case TReportType.etTableau:
						if (FAgregation != default(TAgregationType))
						{
							FmrChamp = Report.mrChampIndicateurList.GetByNomSQL(ValeurstrChamp, false, false);
						}
						else
						{
							FmrChamp = Report.mrChampLigneList.GetByNomSQL(ValeurstrChamp, false, false);
							if (FmrChamp == null)
							{
								FmrChamp = Report.mrChampColonneList.GetByNomSQL(ValeurstrChamp, false, false);
							}
						}
						break;
					case TReportType.etListing:
						FmrChamp = Report.mrChampListingList.GetByNomSQL(ValeurstrChamp, false, false);
						break;
					case TReportType.etCellule:
						FmrChamp = Report.mrChampCelluleList.GetByNomSQL(ValeurstrChamp, false, false);
						break;
				}
			}
			// A field that cannot be found is only written to the journal, and only when a model
			// was given and the report is not a detail; loading then goes on with FmrChamp null.
			if (FmrChamp == null && aModeleOwner != null && !((TmrReport)TComponentHelper.get_Owner((Component)this)).IsDetail)
			{
				mrCommun.Units.mrCommun.Journal(SysUtils.Format(string.Concat(mrResourceString.Units.mrResourceString.rs_ChampFiltreIntrouvable, " ", mrFiltre.Units.mrFiltre.CelluleErreur), new object[]
				{
					ValeurstrChamp
				}));
			}
			// The base load comes before the choice switch below, and that switch uses FChoix and
			// FOperateur as they stand after this call.
			base.ChargerViaCommentaire(aModeleOwner, aCommentaire);
			SetNom(((TStrings)ListCommentaire).get_Values(cCleLibelle));
			// The translation list is read back only while the project's language mode is active,
			// matching the condition Commentaire uses when it writes it.
			if (((TmrProjet)TComponentHelper.get_Owner(TComponentHelper.get_Owner((Component)this))).IsLangueActif)
			{
				mrTraductionListCommaText = ((TStrings)ListCommentaire).get_Values(cCleTraduction);
			}
			// Each choice reads its own keys: cListe reads the list names, cInvite reads the
			// prompts and the max-value settings, and cZone reads the zone names. The second value
			// of each pair is read only for range operators, except Invite2, which is read in
			// every case.
			TChoixType v = FChoix;
			if (v != TChoixType.cZone)
			{
				if (v == TChoixType.cListe)
				{
					FIsNouvelle = SysUtils.StrToBool(((TStrings)ListCommentaire).get_Values(cCleIsNouvelle), false);
					FListe1 = ((TStrings)ListCommentaire).get_Values(cCleListe1);
					if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
					{
						FListe2 = ((TStrings)ListCommentaire).get_Values(cCleListe2);
					}
					FIsAll = SysUtils.StrToBool(((TStrings)ListCommentaire).get_Values(cCleIsAll), false);
					FValeur1ParDefaut = ((TStrings)ListCommentaire).get_Values(cCleValeur1ParDefaut);
					if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
					{
						FValeur2ParDefaut = ((TStrings)ListCommentaire).get_Values(cCleValeur2ParDefaut);
					}
				}
				else if (v == TChoixType.cInvite)
				{
					FIsNouvelle = SysUtils.StrToBool(((TStrings)ListCommentaire).get_Values(cCleIsNouvelle), false);
					FInvite1 = ((TStrings)ListCommentaire).get_Values(cCleInvite1);
					FInvite2 = ((TStrings)ListCommentaire).get_Values(cCleInvite2);
					FIsAll = SysUtils.StrToBool(((TStrings)ListCommentaire).get_Values(cCleIsAll), false);
					FValeur1ParDefaut = ((TStrings)ListCommentaire).get_Values(cCleValeur1ParDefaut);
					if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
					{
						FValeur2ParDefaut = ((TStrings)ListCommentaire).get_Values(cCleValeur2ParDefaut);
					}
					// An empty key keeps the default; otherwise StrToBoolDef still falls back to
					// the default on text it cannot parse.
					if (string.IsNullOrEmpty(((TStrings)ListCommentaire).get_Values(cCleIsDefinirNombreMaxValeur)))
					{
						FIsDefinirNombreMaxValeur = cDefautIsDefinirNombreMaxValeur;
					}
					else
					{
						FIsDefinirNombreMaxValeur = SysUtils.StrToBoolDef(((TStrings)ListCommentaire).get_Values(cCleIsDefinirNombreMaxValeur), cDefautIsDefinirNombreMaxValeur, false);
					}
					if (string.IsNullOrEmpty(((TStrings)ListCommentaire).get_Values(cCleNombreMaxValeur)))
					{
						FNombreMaxValeur = cDefautNombreMaxValeur;
					}
					else
					{
						FNombreMaxValeur = SysUtils.StrToIntDef(((TStrings)ListCommentaire).get_Values(cCleNombreMaxValeur), cDefautNombreMaxValeur);
					}
				}
			}
			else
			{
				// For zone filters only the zone names are restored here; the zone values
				// themselves stay in FValeur1, which IsFiltreSurZoneAInterpreter inspects.
				FZone1 = ((TStrings)ListCommentaire).get_Values(cCleZone1);
				if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
				{
					FZone2 = ((TStrings)ListCommentaire).get_Values(cCleZone2);
				}
			}
			// Read for every choice; a missing or unreadable value gives cDefautFiltreIsAfficher.
			FIsAfficher = SysUtils.StrToBoolDef(((TStrings)ListCommentaire).get_Values(cCleFiltreIsAfficher), cDefautFiltreIsAfficher, false);
			((TStrings)ListCommentaire).Free();
		}
		/// <summary>
		/// Builds the comma text read by ChargerViaCommentaire, starting from the base keys and
		/// adding or overwriting the report keys.
		/// </summary>
		public override string Commentaire()
		{
			string result = default;
			TStringList ListCommentaire = new TStringList();
			((TStrings)ListCommentaire).CommaText = base.Commentaire();
			// In a multi-report, a field owned by another report makes this add that report's Nom
			// under the sub-report key; FmrChamp must be non-null and owned by a TmrReport here.
			if (((TmrReport)TComponentHelper.get_Owner((Component)this)).IsMultiReport && !object.Equals(TComponentHelper.get_Owner((Component)FmrChamp), TComponentHelper.get_Owner((Component)this)))
			{
				((TStrings)ListCommentaire).set_Values(cCleSousReport, ((TmrReport)TComponentHelper.get_Owner((Component)FmrChamp)).Nom);
			}
			TChoixType v = FChoix;
			if (v != TChoixType.cZone)
			{
				if (v == TChoixType.cListe)
				{
					((TStrings)ListCommentaire).set_Values(cCleIsNouvelle, SysUtils.BoolToStr(FIsNouvelle, false));
					((TStrings)ListCommentaire).set_Values(cCleListe1, FListe1);
					if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
					{
						((TStrings)ListCommentaire).set_Values(cCleListe2, FListe2);
					}
					((TStrings)ListCommentaire).set_Values(cCleIsAll, SysUtils.BoolToStr(FIsAll, false));
					((TStrings)ListCommentaire).set_Values(cCleValeur1ParDefaut, FValeur1ParDefaut);
					if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
					{
						((TStrings)ListCommentaire).set_Values(cCleValeur2ParDefaut, FValeur2ParDefaut);
					}
				}
				else if (v == TChoixType.cInvite)
				{
					((TStrings)ListCommentaire).set_Values(cCleIsNouvelle, SysUtils.BoolToStr(FIsNouvelle, false));
					((TStrings)ListCommentaire).set_Values(cCleInvite1, FInvite1);
					// Invite2 is written only on the tWeb spreadsheet and only for range
					// operators, while ChargerViaCommentaire reads it for every cInvite filter.
					if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb)
					{
						if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
						{
							((TStrings)ListCommentaire).set_Values(cCleInvite2, FInvite2);
						}
					}
					((TStrings)ListCommentaire).set_Values(cCleIsAll, SysUtils.BoolToStr(FIsAll, false));
					((TStrings)ListCommentaire).set_Values(cCleValeur1ParDefaut, FValeur1ParDefaut);
					if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
					{
						((TStrings)ListCommentaire).set_Values(cCleValeur2ParDefaut, FValeur2ParDefaut);
					}
				}
			}
			else
			{
				((TStrings)ListCommentaire).set_Values(cCleZone1, FZone1);
				if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
				{
					((TStrings)ListCommentaire).set_Values(cCleZone2, FZone2);
				}
			}
			((TStrings)ListCommentaire).set_Values(cCleLibelle, GetNom());
			// The translation key is left out when the language mode is off or there is no
			// translation text.
			if (((TmrProjet)TComponentHelper.get_Owner(TComponentHelper.get_Owner((Component)this))).IsLangueActif && !string.IsNullOrEmpty(mrTraductionListCommaText))
			{
				((TStrings)ListCommentaire).set_Values(cCleTraduction, mrTraductionListCommaText);
			}
			((TStrings)ListCommentaire).set_Values(cCleFiltreIsAfficher, SysUtils.BoolToStr(FIsAfficher, false));
			// The max-value keys are left out while they hold their defaults, and the loader puts
			// the defaults back when they are missing. For example, with the flag on and a maximum
			// equal to cDefautNombreMaxValeur, only the flag key is written.
			if (FIsDefinirNombreMaxValeur != cDefautIsDefinirNombreMaxValeur)
			{
				((TStrings)ListCommentaire).set_Values(cCleIsDefinirNombreMaxValeur, SysUtils.BoolToStr(FIsDefinirNombreMaxValeur, false));
			}
			if (FIsDefinirNombreMaxValeur && FNombreMaxValeur != cDefautNombreMaxValeur)
			{
				((TStrings)ListCommentaire).set_Values(cCleNombreMaxValeur, SysUtils.IntToStr(FNombreMaxValeur));
			}
			result = ((TStrings)ListCommentaire).CommaText;
			((TStrings)ListCommentaire).Free();
			return result;
		}
		/// <summary>
		/// Decides whether SQL must expand the zone value into a group before building SQL.
		/// </summary>
		public bool IsFiltreSurZoneAInterpreter()
		{
			bool result = default;
			// Only the first line of FValeur1 is tested: it must contain ";", or contain ".." past
			// its first character. For example "A;B" and "1..5" qualify, while "..5" (where Pos is
			// 1) does not.
			result = (FChoix == TChoixType.cZone && ((TStrings)FValeur1).Count > 0 && (Borland.Delphi.Units.System.Pos("..", ((TStrings)FValeur1).get_Strings(0)) > 1 || Borland.Delphi.Units.System.Pos(";", ((TStrings)FValeur1).get_Strings(0)) > 0));
			return result;
		}
		/// <summary>
		/// Splits each line of FValeur1 on ";" and builds one child filter per piece in a new
		/// group. The group is returned for the caller to use and release.
		/// </summary>
		public TmrFiltreReportGroupe InterpreterFiltreSurZone()
		{
			TmrFiltreReportGroupe result = default;
			TStringList ListeTemp = null;
			TStringList ListeValeurUtilisees = null;
			// The group is named by the root's NouveauNomGroupe and goes in at this filter's index
			// in the parent list, which moves this filter one place to the right.
			TmrFiltreReportGroupe FiltreReportGroupe = new TmrFiltreReportGroupe(TComponentHelper.get_Owner((Component)this), FmrGroupeParent, GetRacine().NouveauNomGroupe());
			FmrGroupeParent.mrFiltreList.Insert(FmrGroupeParent.mrFiltreList.IndexOf(this), FiltreReportGroupe);
			ListeValeurUtilisees = new TStringList();
			try
			{
				((TStrings)ListeValeurUtilisees).Delimiter = ';';
				TFiltreOperateurType OperateurEC = FOperateur;
				// Negative operators join the children with AND and the others with OR, so "not
				// equal to A;B" means not A and not B. The group also takes this filter's IsNot.
				if (OperateurEC == TFiltreOperateurType.opDifferentDe || OperateurEC == TFiltreOperateurType.opNonComprisEntre || OperateurEC == TFiltreOperateurType.opNeCommencePasPar || OperateurEC == TFiltreOperateurType.opNeContientPas || OperateurEC == TFiltreOperateurType.opNeFinitPasPar)
				{
					FiltreReportGroupe.OperateurLogique = TOperateurLogique.opEt;
				}
				else
				{
					FiltreReportGroupe.OperateurLogique = TOperateurLogique.opOu;
				}
				FiltreReportGroupe.IsNot = FIsNot;
				ListeTemp = new TStringList();
				// Pieces from every line are collected in order into one list, so "A;B" on one
				// line and "C" on the next give three pieces.
				for (int List_Index = 0; List_Index < ((TStrings)FValeur1).Count; List_Index++)
				{
					mrCommun.Units.mrCommun.DonnerListeMot(';', ((TStrings)FValeur1).get_Strings(List_Index), ref ListeTemp);
					for (int List_Index2 = 0; List_Index2 < ((TStrings)ListeTemp).Count; List_Index2++)
					{
						((TStrings)ListeValeurUtilisees).Add(((TStrings)ListeTemp).get_Strings(List_Index2));
					}
				}
				((TStrings)ListeTemp).Free();
				// Each child shares this filter's field, has cValeur as its choice, and is added
				// to the group with the group set as its parent.
				for (int List_Index3 = 0; List_Index3 < ((TStrings)ListeValeurUtilisees).Count; List_Index3++)
				{
					TmrFiltreReport FiltreReport = new TmrFiltreReport(TComponentHelper.get_Owner((Component)this));
					// Keeps IsBonPourSQL from rejecting the child because of its position, since
					// the child is not in the list that the owner's IndexDsParent refers to.
					FiltreReport.FIsSauterTestPrecedent = true;
					FiltreReportGroupe.mrFiltreList.Add(FiltreReport);
					FiltreReport.mrGroupeParent = FiltreReportGroupe;
					FiltreReport.mrChamp = FmrChamp;
					string ValeurEC = ((TStrings)ListeValeurUtilisees).get_Strings(List_Index3);
					// A piece without ".." keeps this filter's operator; a range piece becomes
					// opComprisEntre under opEgal and opNonComprisEntre under opDifferentDe.
					if (Borland.Delphi.Units.System.Pos("..", ValeurEC) == 0)
					{
						FiltreReport.Operateur = FOperateur;
					}
					else
					{
						if (FOperateur != TFiltreOperateurType.opEgal)
						{
							if (FOperateur == TFiltreOperateurType.opDifferentDe)
							{
								FiltreReport.Operateur = TFiltreOperateurType.opNonComprisEntre;
							}
						}
						else
						{
							FiltreReport.Operateur = TFiltreOperateurType.opComprisEntre;
						}
					}
					FiltreReport.Choix = TChoixType.cValeur;
					// A range piece is split around the first "..". For "10..20", Pos is 3, so
					// LeftStr takes 2 characters ("10") and RightStr takes 6-3-1 = 2 characters
					// ("20").
					if (Borland.Delphi.Units.System.Pos("..", ValeurEC) == 0)
					{
						((TStrings)FiltreReport.Valeur1).Text = ValeurEC;
					}
					else
					{
						((TStrings)FiltreReport.Valeur1).Text = StrUtils.LeftStr(ValeurEC, Borland.Delphi.Units.System.Pos("..", ValeurEC) - 1);
						// CRLF sequences are removed from the upper bound before it is stored in
						// Valeur2.
						FiltreReport.Valeur2 = SysUtils.StringReplace(StrUtils.RightStr(ValeurEC, (ValeurEC?.Length ?? 0) - Borland.Delphi.Units.System.Pos("..", ValeurEC) - 1), "\r\n", "", (TReplaceFlags)1);
					}
				}
			}
			finally
			{
				((TStrings)ListeValeurUtilisees).Free();
			}
			result = FiltreReportGroupe;
			return result;
		}
		/// <summary>
		/// Collects into aListe the source fields that this filter needs when the model runs
		/// without loading, using AjouterChampSource for each field involved.
		/// </summary>
		public override void GetChampSourceUtiliseList(mrTable.TmrTableList aTableUtiliseModeleSansChargementList, TmrChampList aListe)
		{
			FilterListHolder Liste = new FilterListHolder();
			Liste.aListe = aListe;
			AjouterChampSource(ref Liste, FmrChamp);
			// The target fields count only when the filter compares with another field; the second
			// target counts only for range operators.
			if (FChoix == TChoixType.cChamp)
			{
				AjouterChampSource(ref Liste, FmrChampDest1);
				if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
				{
					AjouterChampSource(ref Liste, FmrChampDest2);
				}
			}
			// Unless the text is automatic, fields named in the FTexte formula are looked up
			// through the report's model and added as well; the temporary list is freed
			// afterwards.
			if (!FIsTexteAutomatique)
			{
				TmrChampList ListeChampFormule = new TmrChampList();
				if (TComponentHelper.get_Owner((Component)this) is TmrReport && ((TmrReport)TComponentHelper.get_Owner((Component)this)).mrModele != null)
				{
					((TmrReport)TComponentHelper.get_Owner((Component)this)).mrModele.RetrouverChampDansFormule(ListeChampFormule, FTexte);
				}
				for (int List_Index = 0; List_Index < ListeChampFormule.Count; List_Index++)
				{
					AjouterChampSource(ref Liste, ListeChampFormule[List_Index]);
				}
				ListeChampFormule.Free();
			}
		}
		/// <summary>
		/// Assumes the owner is a TmrReport, unlike GetConnexion, which checks the owner's type
		/// first.
		/// </summary>
		public override TmrComponent GetModele()
		{
			TmrComponent result = default;
			result = ((TmrReport)TComponentHelper.get_Owner((Component)this)).mrModele;
			return result;
		}
		/// <summary>
		/// A report owner supplies the connection; any other owner falls back to the base.
		/// </summary>
		public override TmrComponent GetConnexion()
		{
			TmrComponent result = default;
			if (TComponentHelper.get_Owner((Component)this) is TmrReport)
			{
				result = ((TmrReport)TComponentHelper.get_Owner((Component)this)).GetConnexion();
			}
			else
			{
				result = base.GetConnexion();
			}
			return result;
		}
		/// <summary>
		/// Outside multi-reports this always returns true. In a multi-report, a cInterne field with
		/// no line and a non-internal field with a line both pass; only the other two cases go to
		/// the base test.
		/// </summary>
		public override bool ResultatFiltre(TmrNoLigne aNoLigne)
		{
			bool result = default;
			if (((TmrReport)TComponentHelper.get_Owner((Component)this)).IsMultiReport)
			{
				// Casts FmrChamp to TmrChampBI, so in a multi-report the filter's field must be a
				// non-null BI field.
				if (((TmrChampBI)FmrChamp).CalculType == TCalculType.cInterne && aNoLigne == null)
				{
					result = true;
				}
				else
				{
					if (((TmrChampBI)FmrChamp).CalculType != TCalculType.cInterne && aNoLigne != null)
					{
						result = true;
					}
					else
					{
						result = base.ResultatFiltre(aNoLigne);
					}
				}
			}
			else
			{
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Decides whether this filter may go into the SQL text; multi-reports always return false
		/// here.
		/// </summary>
		public override bool IsBonPourSQL(mrTable.TmrTableList aTableUtiliseModeleSansChargementList)
		{
			bool result = default;
			if (((TmrReport)TComponentHelper.get_Owner((Component)this)).IsMultiReport)
			{
				result = false;
				return result;
			}
			// The filter must be active. List filters pass only when the report puts combos in the
			// query, and any cAll entry in FValeur1 rules the filter out.
			result = GetIsActif() && (FChoix != TChoixType.cListe || ((TmrReport)TComponentHelper.get_Owner((Component)this)).IsComboDansRequete) && FValeur1.IndexOf(cAll) == -1;
			if (result)
			{
				// For ranges, an upper bound equal to cAll also leaves the filter out of SQL.
				if ((FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre) && (FValeur2 ?? "") == cAll)
				{
					result = false;
				}
			}
			if (result)
			{
				TFiltreOperateurType OperateurEC = FOperateur;
				// A comparison operator (>, >=, <, <=) needs a value: with no lines, or with one
				// line equal to cEmpty, the filter is skipped unless it compares with a field.
				if ((OperateurEC == TFiltreOperateurType.opSuperieur || OperateurEC == TFiltreOperateurType.opSuperieurEgal || OperateurEC == TFiltreOperateurType.opInferieur || OperateurEC == TFiltreOperateurType.opInferieurEgal) && FChoix != TChoixType.cChamp && (((TStrings)FValeur1).Count == 0 || (((TStrings)FValeur1).Count == 1 && (((TStrings)FValeur1).get_Strings(0) ?? "") == cEmpty)))
				{
					result = false;
				}
			}
			// When the owner takes earlier filters into account and has a current parent, a filter
			// in another group, or at or after IndexDsParent in that parent, is left out. Expanded
			// children and search filters skip this test.
			if (result && !FIsSauterTestPrecedent && !FIsFiltreRechercher && ((TmrOwnerFiltre)TComponentHelper.get_Owner((Component)this)).IsTenirComptePrecedent && ((TmrOwnerFiltre)TComponentHelper.get_Owner((Component)this)).mrFiltreParentEC != null && (!Object.Equals(FmrGroupeParent, ((TmrOwnerFiltre)TComponentHelper.get_Owner((Component)this)).mrFiltreParentEC) || FmrGroupeParent.mrFiltreList.IndexOf(this) >= ((TmrOwnerFiltre)TComponentHelper.get_Owner((Component)this)).IndexDsParent))
			{
				result = false;
			}
			if (result)
			{
				// The last check, on model-without-loading use, runs only once every earlier test
				// has passed.
				result = GetIsUtileModeleSansChargement(aTableUtiliseModeleSansChargementList);
			}
			return result;
		}
		/// <summary>
		/// Zone, list and prompt filters get their own text: the icon link, an optional rs_Non, the
		/// field label, the operator and where the value comes from. Other choices use the base
		/// text with the icon link in front.
		/// </summary>
		public override string GetTexteAfficher(TmrLangue aLangue, [Optional, DefaultParameterValue("")] string aTexteComplementaire, [Optional, DefaultParameterValue(true)] bool aIsInclureHTML)
		{
			string result = default;
			FilterHtmlState EtatHtml = new FilterHtmlState();
			EtatHtml.aIsInclureHTML = aIsInclureHTML;
			TChoixType v = FChoix;
			if (v == TChoixType.cZone || v == TChoixType.cListe || v == TChoixType.cInvite)
			{
				if (IsNot)
				{
					result = string.Concat(mrResourceString.Units.mrResourceString.rs_Non, " ");
				}
				else
				{
					result = "";
				}
				// FmrChamp must be set here, since its label is read with no null test.
				result = string.Concat(GetLienAfficher(ref EtatHtml, this), result, FmrChamp.GetLibelle(aLangue));
				TFiltreOperateurType v2 = FOperateur;
				// Operators without a case add nothing, so the field label runs straight into the
				// value part.
				switch (v2)
				{
					case TFiltreOperateurType.opEgal:
							result += " = ";
							break;
					case TFiltreOperateurType.opDifferentDe:
							// In HTML output '<' is written as &lt;, so the display control does
							// not read it as a tag.
							result += StrUtils.IfThen(aIsInclureHTML, " &lt;> ", " <> ");
							break;
					case TFiltreOperateurType.opSuperieur:
							result += " > ";
							break;
					case TFiltreOperateurType.opSuperieurEgal:
							result += " >= ";
							break;
					case TFiltreOperateurType.opInferieur:
							result += StrUtils.IfThen(aIsInclureHTML, " &lt; ", " < ");
							break;
					case TFiltreOperateurType.opInferieurEgal:
							result += StrUtils.IfThen(aIsInclureHTML, " &lt;= ", " <= ");
							break;
					case TFiltreOperateurType.opComprisEntre:
							result = result + " " + mrResourceString.Units.mrResourceString.rs_ComprisEntre + " ";
							break;
					case TFiltreOperateurType.opNonComprisEntre:
							result = result + " " + mrResourceString.Units.mrResourceString.rs_NonComprisEntre + " ";
							break;
					case TFiltreOperateurType.opContient:
							result = result + " " + mrResourceString.Units.mrResourceString.rs_Contient + " ";
							break;
					case TFiltreOperateurType.opNeContientPas:
							result = result + " " + mrResourceString.Units.mrResourceString.rs_NeContientPas + " ";
							break;
					case TFiltreOperateurType.opCommencePar:
							result = result + " " + mrResourceString.Units.mrResourceString.rs_CommencePar + " ";
							break;
					case TFiltreOperateurType.opNeCommencePasPar:
							result = result + " " + mrResourceString.Units.mrResourceString.rs_NeCommencePasPar + " ";
							break;
					case TFiltreOperateurType.opFinitPar:
							result = result + " " + mrResourceString.Units.mrResourceString.rs_FinitPar + " ";
							break;
					case TFiltreOperateurType.opNeFinitPasPar:
							result = result + " " + mrResourceString.Units.mrResourceString.rs_NeFinitPasPar + " ";
							break;
				}
				// The value part names the zone, list or prompt; list and prompt filters marked
				// IsNouvelle show only the rs_NouvListe or rs_NouvInvite text.
				TChoixType v3 = Choix;
				switch (v3)
				{
					case TChoixType.cZone:
							result = result + mrResourceString.Units.mrResourceString.rs_Zone + " " + FZone1;
							if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
							{
								result = string.Concat(new string[]
								{
									result,
									" ",
									mrResourceString.Units.mrResourceString.rs_Et,
									" ",
									mrResourceString.Units.mrResourceString.rs_Zone,
									" ",
									FZone2
								});
							}
							break;
					case TChoixType.cListe:
							if (IsNouvelle)
							{
								result += mrResourceString.Units.mrResourceString.rs_NouvListe;
							}
							else
							{
								// On the tWeb spreadsheet a list is called rs_ListeDeroulante and
								// a prompt is called rs_Liste, so the same filter reads
								// differently depending on QuelTableur.
								if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb)
								{
									result = result + mrResourceString.Units.mrResourceString.rs_ListeDeroulante + " " + FListe1;
								}
								else
								{
									result = result + mrResourceString.Units.mrResourceString.rs_Liste + " " + FListe1;
								}
								if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
								{
									result = string.Concat(new string[]
									{
										result,
										" ",
										mrResourceString.Units.mrResourceString.rs_Et,
										" ",
										mrResourceString.Units.mrResourceString.rs_Liste,
										" ",
										FListe2
									});
								}
							}
							break;
					case TChoixType.cInvite:
							if (IsNouvelle)
							{
								result += mrResourceString.Units.mrResourceString.rs_NouvInvite;
							}
							else
							{
								if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb)
								{
									result = result + mrResourceString.Units.mrResourceString.rs_Liste + " " + FInvite1;
								}
								else
								{
									result = result + mrResourceString.Units.mrResourceString.rs_Invite + " " + FInvite1;
								}
								// The second prompt is shown only on tWeb, matching Commentaire,
								// which saves Invite2 only there.
								if (mrFormatCellule.Units.mrFormatCellule.QuelTableur() == TTableurType.tWeb)
								{
									if (FOperateur == TFiltreOperateurType.opComprisEntre || FOperateur == TFiltreOperateurType.opNonComprisEntre)
									{
										result = string.Concat(new string[]
										{
											result,
											" ",
											mrResourceString.Units.mrResourceString.rs_Et,
											" ",
											mrResourceString.Units.mrResourceString.rs_Invite,
											" ",
											FInvite2
										});
									}
								}
							}
							break;
				}
				result = mrCommun.Units.mrCommun.OterDiese(result);
				return result;
			}
			// The base text comes first and the icon link is added in front of it, the same order
			// as in the branch above.
			result = base.GetTexteAfficher(aLangue, aTexteComplementaire, aIsInclureHTML);
			result = GetLienAfficher(ref EtatHtml, this) + result;
			return result;
		}
		/// <summary>
		/// Returns an empty string when the owning report is a condition. With HTML it returns a
		/// link on cCleFiltreIsAfficher whose image index depends on IsAfficher. Without HTML it
		/// returns null, which the callers' concatenations treat as empty.
		/// </summary>
		private static string GetLienAfficher(ref FilterHtmlState aEtatHtml, TmrFiltreReport Self)
		{
			string result = default;
			if (TComponentHelper.get_Owner((Component)Self) is TmrReport && ((TmrReport)TComponentHelper.get_Owner((Component)Self)).GetIsCondition())
			{
				result = "";
			}
			else if (aEtatHtml.aIsInclureHTML)
			{
				if (Self.IsAfficher)
				{
					result = "<a href=\"" + cCleFiltreIsAfficher + "\"><IMG src=\"idx:20\"></a>";
				}
				else
				{
					result = "<a href=\"" + cCleFiltreIsAfficher + "\"><IMG src=\"idx:19\"></a>";
				}
			}
			return result;
		}
		private static void AjouterChampSiAbsent(ref FilterListHolder aListe, TmrChamp aChp)
		{
			if (aListe.aListe.IndexOf(aChp) == -1)
			{
				aListe.aListe.Add(aChp);
			}
		}
		/// <summary>
		/// Checks run in order: a report field with no mrChampSource fills in its own source
		/// fields; a source field is added as is; a BI field with a source adds that source; a cBDD
		/// field fills in its own. Any other field throws an error built from
		/// rs_ChampTransformeInterditModSsChargement and the field name.
		/// </summary>
		private static void AjouterChampSource(ref FilterListHolder aListe, TmrChamp aChp)
		{
			// The later branches cast to TmrChampBI, so a field that reaches them and is neither a
			// report field nor a BI field fails on that cast.
			if (aChp is TmrChampReport && ((TmrChampReport)aChp).mrChampSource == null)
			{
				((TmrChampReport)aChp).RemplirChampSourceUtilise(aListe.aListe, true, true);
			}
			else if (aChp.IsChampSource())
			{
				AjouterChampSiAbsent(ref aListe, aChp);
			}
			else if (((TmrChampBI)aChp).mrChampSource != null)
			{
				AjouterChampSiAbsent(ref aListe, ((TmrChampBI)aChp).mrChampSource);
			}
			else if (((TmrChampBI)aChp).CalculType == TCalculType.cBDD)
			{
				((TmrChampBI)aChp).RemplirChampSourceUtilise(aListe.aListe, true, true);
			}
			else
			{
				throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[]
				{
					aChp.Nom
				}));
			}
		}
		/// <summary>
		/// Lets filter-creation code build TmrFiltreReport objects through each constructor
		/// overload, through the shared Instance.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class TmrFiltreReportFactory : mrFiltre.TmrFiltre.FilterFactory
		{
			public static TmrFiltreReportFactory Instance;

			/// <summary>
			/// Creating Instance also forces TmrFiltreReport's static constructor to run, so the
			/// unit initialization is done before the factory is used.
			/// </summary>
			static TmrFiltreReportFactory()
			{
				Instance = new TmrFiltreReportFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFiltreReport).TypeHandle);
			}

			public override object CreateInstance(Component aOwner)
			{
				return new TmrFiltreReport(aOwner);
			}

			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList)
			{
				return new TmrFiltreReport(aOwner, aList);
			}

			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList, string aNom)
			{
				return new TmrFiltreReport(aOwner, aList, aNom);
			}

			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
			{
				return new TmrFiltreReport(aOwner, aList, aNom, aTraductionListCommaText);
			}

			public override object CreateInstance()
			{
				return new TmrFiltreReport();
			}

			/// <summary>
			/// Records the created type's handle and sets FClassParent to the FilterFactory fwr
			/// value.
			/// </summary>
			public TmrFiltreReportFactory()
			{
				FInstanceTypeHandle = typeof(TmrFiltreReport).TypeHandle;
				FClassParent = mrFiltre.TmrFiltre.FilterFactory.fwr;
			}
		}
	}
}
