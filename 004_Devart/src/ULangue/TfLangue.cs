/*
 * Keeps a set of shared message strings in step with the language chosen for the program. The
 * constructor builds a language dispatcher and one translation store, links the store to the
 * dispatcher, hooks the store's language-change event, and then fills the messages once.
 * UpdateStrings does the filling: it asks the store for the text of each key, writes it into a
 * field under mrResourceString.Units.mrResourceString, and then hands on to UpdateStrings1 and
 * UpdateStrings2. The same UpdateStrings runs at creation and from the language-change handlers.
 * After any language switch, each field it sets is rewritten from the store, rather than patched
 * one field at a time.
 */
using Borland.Vcl;
using Borland.Delphi;

namespace ULangue
{
	[TUnitNameAttribute("ULangue")]
	public partial class TfLangue : TDataModule
	{
		// The components of the module (its form file, which the conversion left out): the
		// translation store (siLang), the dispatcher that switches every store to the language
		// chosen (sildLangue) and the store linked to it (silLangue). The suite allows one store
		// per module, so the linked store is siLang itself.
		public raltaLia.TsiCustomLang siLang;
		public raltaLia.TsiLangDispatcher sildLangue;
		public raltaLia.TsiCustomLang silLangue;

		/// <summary>
		/// Creates the module's components, then loads the messages as the module's OnCreate
		/// (DatamoduleCreate) does.
		/// </summary>
		public TfLangue(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// The dispatcher is built first because the store is attached to it two lines below;
			// both components take this module as their owner.
			sildLangue = new raltaLia.TsiLangDispatcher(this);
			// The store has to exist before DatamoduleCreate runs, because UpdateStrings reads
			// every message through it. Loading the messages before this line would dereference a
			// null siLang.
			siLang = new raltaLia.TsiCustomLang(this);
			// Links the store to the dispatcher built above. Without this link, a language chosen
			// on sildLangue would not reach siLang, and the messages would stay in the language
			// they were first loaded in.
			siLang.LangDispatcher = sildLangue;
			// Each time siLang raises OnChangeLanguage, siLangChangeLanguage reloads every
			// message. The handler is added before the first load, so a change raised from then on
			// is not missed.
			siLang.OnChangeLanguage += siLangChangeLanguage;
			// Until this line silLangue is null; from here on it names the same object as siLang,
			// so anything set through either name affects both.
			silLangue = siLang;
			// Runs last, once the store is linked and the handler is attached, so the first load
			// reads from a fully set-up store; the module passes itself as Sender.
			DatamoduleCreate(this);
		}

		/// <summary>
		/// Start-up step that loads all messages once. Sender is never read, so any value, null
		/// included, gives the same result.
		/// </summary>
		public void DatamoduleCreate(object Sender)
		{
			// Until this call has run, each shared message field keeps whatever value it held
			// before the module was created.
			UpdateStrings();
		}

		/// <summary>
		/// Has the shape of a language-change handler for silLangue. Because silLangue is the very
		/// object siLang, it does the same full reload as siLangChangeLanguage.
		/// </summary>
		public void silLangueChangeLanguage(object Sender)
		{
			UpdateStrings();
		}

		/// <summary>
		/// Rebuilds the message table in one pass: each line looks up one key in siLang and stores
		/// the result in its shared field. No line depends on another, so their order can change
		/// freely. Calling the method again just repeats the same writes with the text for the
		/// current language, so it can run as often as the language changes.
		/// </summary>
		public void UpdateStrings()
		{
			// Most keys are the field name with str put in front; for example, rs_General is read
			// from key strrs_General. The key, not the field name, is what the store looks up, so
			// renaming a field does not need a new key, but renaming a key does.
			mrResourceString.Units.mrResourceString.rs_DefinitionConnectionName = siLang.GetTextOrDefault("strrs_DefinitionConnectionName");
			mrResourceString.Units.mrResourceString.rs_SyntaxeConnectionName = siLang.GetTextOrDefault("strrs_SyntaxeConnectionName");
			mrResourceString.Units.mrResourceString.rs_ModeMajNonRecommanded = siLang.GetTextOrDefault("strrs_ModeMajNonRecommanded");
			mrResourceString.Units.mrResourceString.rs_DefinitionBracket2 = siLang.GetTextOrDefault("strrs_DefinitionBracket2");
			mrResourceString.Units.mrResourceString.rs_DefinitionBracket1 = siLang.GetTextOrDefault("strrs_DefinitionBracket1");
			mrResourceString.Units.mrResourceString.rs_SyntaxeBracket2 = siLang.GetTextOrDefault("strrs_SyntaxeBracket2");
			mrResourceString.Units.mrResourceString.rs_SyntaxeBracket1 = siLang.GetTextOrDefault("strrs_SyntaxeBracket1");
			mrResourceString.Units.mrResourceString.rs_SeulAdminPeutChangerMotDePasse = siLang.GetTextOrDefault("strrs_SeulAdminPeutChangerMotDePasse");
			mrResourceString.Units.mrResourceString.rs_VousNePouvezCopierReportRupture = siLang.GetTextOrDefault("strrs_VousNePouvezCopierReportRupture");
			mrResourceString.Units.mrResourceString.rs_VousPouvezCopierTableauPPT = siLang.GetTextOrDefault("strrs_VousPouvezCopierTableauPPT");
			mrResourceString.Units.mrResourceString.rs_WireMaintenantInactif = siLang.GetTextOrDefault("strrs_WireMaintenantInactif");
			mrResourceString.Units.mrResourceString.rs_WireMaintenantActif = siLang.GetTextOrDefault("strrs_WireMaintenantActif");
			mrResourceString.Units.mrResourceString.rs_ConditionUtiliseOptionGraphique = siLang.GetTextOrDefault("strrs_ConditionUtiliseOptionGraphique");
			mrResourceString.Units.mrResourceString.rs_SelectionDossierJournalServeur = siLang.GetTextOrDefault("strrs_SelectionDossierJournalServeur");
			mrResourceString.Units.mrResourceString.rs_ValeurDoublonneeCleMiseAJour = siLang.GetTextOrDefault("strrs_ValeurDoublonneeCleMiseAJour");
			mrResourceString.Units.mrResourceString.rs_ErreurEnregistrementReporting = siLang.GetTextOrDefault("strrs_ErreurEnregistrementReporting");
			mrResourceString.Units.mrResourceString.rs_ConnexionServeurLicenceErreur = siLang.GetTextOrDefault("strrs_ConnexionServeurLicenceErreur");
			mrResourceString.Units.mrResourceString.rs_ConnexionServeurLicenceReussie = siLang.GetTextOrDefault("strrs_ConnexionServeurLicenceReussie");
			mrResourceString.Units.mrResourceString.rs_FonctionnaliteNonDisponibleVersion = siLang.GetTextOrDefault("strrs_FonctionnaliteNonDisponibleVersion");
			// The value comes from whatever siLang holds for this key in its current language, so
			// the text shown to users changes only through the store, never through this code.
			mrResourceString.Units.mrResourceString.rs_VeuillezSelectionnerReportTableur = siLang.GetTextOrDefault("strrs_VeuillezSelectionnerReportTableur");
			mrResourceString.Units.mrResourceString.rs_SDKNonSerialise = siLang.GetTextOrDefault("strrs_SDKNonSerialise");
			mrResourceString.Units.mrResourceString.rs_SDKDejaSerialise = siLang.GetTextOrDefault("strrs_SDKDejaSerialise");
			mrResourceString.Units.mrResourceString.rs_ModeLocatif = siLang.GetTextOrDefault("strrs_ModeLocatif");
			mrResourceString.Units.mrResourceString.rs_VeuillezSelectionnerReportTableur = siLang.GetTextOrDefault("strrs_VeuillezSelectionnerReportTableur");
			mrResourceString.Units.mrResourceString.rs_SuppressionEnCours = siLang.GetTextOrDefault("strrs_SuppressionEnCours");
			mrResourceString.Units.mrResourceString.rs_DroitUtilisationExpireNJour = siLang.GetTextOrDefault("strrs_DroitUtilisationExpireNJour");
			mrResourceString.Units.mrResourceString.rs_DroitUtilisationExpire = siLang.GetTextOrDefault("strrs_DroitUtilisationExpire");
			mrResourceString.Units.mrResourceString.rs_ConnexionInternetImpossibleResteNJour = siLang.GetTextOrDefault("strrs_ConnexionInternetImpossibleResteNJour");
			mrResourceString.Units.mrResourceString.rs_ConnexionInternetImpossibleVVConnecterValider = siLang.GetTextOrDefault("strrs_ConnexionInternetImpossibleVVConnecterValider");
			mrResourceString.Units.mrResourceString.rs_AucunProfilDisponible = siLang.GetTextOrDefault("strrs_AucunProfilDisponible");
			mrResourceString.Units.mrResourceString.rs_Continuer = siLang.GetTextOrDefault("strrs_Continuer");
			mrResourceString.Units.mrResourceString.rs_AutoriserMethodePostCenter = siLang.GetTextOrDefault("strrs_AutoriserMethodePostCenter");
			mrResourceString.Units.mrResourceString.rs_FonctionNonDisponibleSDK = siLang.GetTextOrDefault("strrs_FonctionNonDisponibleSDK");
			mrResourceString.Units.mrResourceString.rs_SchemaInvalide = siLang.GetTextOrDefault("strrs_SchemaInvalide");
			mrResourceString.Units.mrResourceString.rs_AutoriserUtilisateursViewer = siLang.GetTextOrDefault("strrs_AutoriserUtilisateursViewer");
			mrResourceString.Units.mrResourceString.rs_AccessInformationInternetImpossible = siLang.GetTextOrDefault("strrs_AccessInformationInternetImpossible");
			mrResourceString.Units.mrResourceString.rs_ActivationOK = siLang.GetTextOrDefault("strrs_ActivationOK");
			mrResourceString.Units.mrResourceString.rs_AfficherBoutonExportCenterDefaut = siLang.GetTextOrDefault("strrs_AfficherBoutonExportCenterDefaut");
			mrResourceString.Units.mrResourceString.rs_AllNonSupportee = siLang.GetTextOrDefault("strrs_AllNonSupportee");
			mrResourceString.Units.mrResourceString.rs_Attributs = siLang.GetTextOrDefault("strrs_Attributs");
			mrResourceString.Units.mrResourceString.rs_AucunProfilCorrespondant = siLang.GetTextOrDefault("strrs_AucunProfilCorrespondant");
			mrResourceString.Units.mrResourceString.rs_CleInserDoublon = siLang.GetTextOrDefault("strrs_CleInserDoublon");
			mrResourceString.Units.mrResourceString.rs_ConstructionViewer = siLang.GetTextOrDefault("strrs_ConstructionViewer");
			mrResourceString.Units.mrResourceString.rs_DernierETL = siLang.GetTextOrDefault("strrs_DernierETL");
			mrResourceString.Units.mrResourceString.rs_DernierETLOK = siLang.GetTextOrDefault("strrs_DernierETLOK");
			mrResourceString.Units.mrResourceString.rs_DescriptionService = siLang.GetTextOrDefault("strrs_DescriptionService");
			mrResourceString.Units.mrResourceString.rs_DesinstallerService = siLang.GetTextOrDefault("strrs_DesinstallerService");
			mrResourceString.Units.mrResourceString.rs_DevezSelectionnerChamp = siLang.GetTextOrDefault("strrs_DevezSelectionnerChamp");
			mrResourceString.Units.mrResourceString.rs_DossierCorrompu = siLang.GetTextOrDefault("strrs_DossierCorrompu");
			mrResourceString.Units.mrResourceString.rs_EcritureColonneTerminee = siLang.GetTextOrDefault("strrs_EcritureColonneTerminee");
			mrResourceString.Units.mrResourceString.rs_ExportPDFPossibleExcel2007 = siLang.GetTextOrDefault("strrs_ExportPDFPossibleExcel2007");
			mrResourceString.Units.mrResourceString.rs_FichierNonRenseigne = siLang.GetTextOrDefault("strrs_FichierNonRenseigne");
			mrResourceString.Units.mrResourceString.rs_FormuleVariableDateFormat = siLang.GetTextOrDefault("strrs_FormuleVariableDateFormat");
			mrResourceString.Units.mrResourceString.rs_FormuleVariableDateTimeFormat = siLang.GetTextOrDefault("strrs_FormuleVariableDateTimeFormat");
			mrResourceString.Units.mrResourceString.rs_General = siLang.GetTextOrDefault("strrs_General");
			mrResourceString.Units.mrResourceString.rs_GestionUtilisateurs = siLang.GetTextOrDefault("strrs_GestionUtilisateurs");
			mrResourceString.Units.mrResourceString.rs_HintOleDB = siLang.GetTextOrDefault("strrs_HintOleDB");
			mrResourceString.Units.mrResourceString.rs_ImpInsererDonneeTropGrande = siLang.GetTextOrDefault("strrs_ImpInsererDonneeTropGrande");
			mrResourceString.Units.mrResourceString.rs_ImpLireDateDernierETLOK = siLang.GetTextOrDefault("strrs_ImpLireDateDernierETLOK");
			mrResourceString.Units.mrResourceString.rs_ImpossibleArreterService = siLang.GetTextOrDefault("strrs_ImpossibleArreterService");
			mrResourceString.Units.mrResourceString.rs_InfoChampInsertUpdate = siLang.GetTextOrDefault("strrs_InfoChampInsertUpdate");
			mrResourceString.Units.mrResourceString.rs_InsertionMultiligneDisponible = siLang.GetTextOrDefault("strrs_InsertionMultiligneDisponible");
			mrResourceString.Units.mrResourceString.rs_MiseAJour = siLang.GetTextOrDefault("strrs_MiseAJour");
			mrResourceString.Units.mrResourceString.rs_NombreMaxValeurSelectionne = siLang.GetTextOrDefault("strrs_NombreMaxValeurSelectionne");
			mrResourceString.Units.mrResourceString.rs_NouveauNomDossier = siLang.GetTextOrDefault("strrs_NouveauNomDossier");
			mrResourceString.Units.mrResourceString.rs_OptimDataTotalCalculFormule = siLang.GetTextOrDefault("strrs_OptimDataTotalCalculFormule");
			mrResourceString.Units.mrResourceString.rs_OptionDe = siLang.GetTextOrDefault("strrs_OptionDe");
			mrResourceString.Units.mrResourceString.rs_OptionsReport = siLang.GetTextOrDefault("strrs_OptionsReport");
			mrResourceString.Units.mrResourceString.rs_ParametreIdentiqueDW = siLang.GetTextOrDefault("strrs_ParametreIdentiqueDW");
			mrResourceString.Units.mrResourceString.rs_ProblemeConnexionNorvalix = siLang.GetTextOrDefault("strrs_ProblemeConnexionSatis");
			mrResourceString.Units.mrResourceString.rs_ProblemeServeur = siLang.GetTextOrDefault("strrs_ProblemeServeur");
			mrResourceString.Units.mrResourceString.rs_ProjetInaccessibleNonCharge = siLang.GetTextOrDefault("strrs_ProjetInaccessibleNonCharge");
			mrResourceString.Units.mrResourceString.rs_ProjetNePossedePasAttribut = siLang.GetTextOrDefault("strrs_ProjetNePossedePasAttribut");
			mrResourceString.Units.mrResourceString.rs_ProprieteNonDisponibleChampTableur = siLang.GetTextOrDefault("strrs_ProprieteNonDisponibleChampTableur");
			mrResourceString.Units.mrResourceString.rs_ReportingPage = siLang.GetTextOrDefault("strrs_ReportingPage");
			mrResourceString.Units.mrResourceString.rs_SelectionnerCleInsertUpdate = siLang.GetTextOrDefault("strrs_SelectionnerCleInsertUpdate");
			mrResourceString.Units.mrResourceString.rs_SeparateurBibliothequeTable = siLang.GetTextOrDefault("strrs_SeparateurBibliothequeTable");
			mrResourceString.Units.mrResourceString.rs_SQLSourceDataSetOpen = siLang.GetTextOrDefault("strrs_SQLSourceDataSetOpen");
			mrResourceString.Units.mrResourceString.rs_StructureCSVIncorrecte = siLang.GetTextOrDefault("strrs_StructureCSVIncorrecte");
			mrResourceString.Units.mrResourceString.rs_SuppressionCleInsertUpdate = siLang.GetTextOrDefault("strrs_SuppressionCleInsertUpdate");
			mrResourceString.Units.mrResourceString.rs_SuppressionCleTableInsertUpdate = siLang.GetTextOrDefault("strrs_SuppressionCleTableInsertUpdate");
			mrResourceString.Units.mrResourceString.rs_SyntaxeETLDate = siLang.GetTextOrDefault("strrs_SyntaxeETLDate");
			mrResourceString.Units.mrResourceString.rs_SyntaxeETLDateOK = siLang.GetTextOrDefault("strrs_SyntaxeETLDateOK");
			mrResourceString.Units.mrResourceString.rs_SyntaxeVariable = siLang.GetTextOrDefault("strrs_SyntaxeVariable");
			mrResourceString.Units.mrResourceString.rs_TraitementEnregistrement = siLang.GetTextOrDefault("strrs_TraitementEnregistrement");
			mrResourceString.Units.mrResourceString.rs_TransactionDejaActive = siLang.GetTextOrDefault("strrs_TransactionDejaActive");
			mrResourceString.Units.mrResourceString.rs_UrlNorvalixFichierIdentique = siLang.GetTextOrDefault("strrs_UrlSatisFichierIdentique");
			mrResourceString.Units.mrResourceString.rs_UtilisateurChangerTypeInterdit = siLang.GetTextOrDefault("strrs_UtilisateurChangerTypeInterdit");
			mrResourceString.Units.mrResourceString.rs_ValeurChampSQLMultiRequeteImpossible = siLang.GetTextOrDefault("strrs_ValeurChampSQLMultiRequeteImpossible");
			mrResourceString.Units.mrResourceString.rs_ValeurDefautNonCorrespondante = siLang.GetTextOrDefault("strrs_ValeurDefautNonCorrespondante");
			mrResourceString.Units.mrResourceString.rs_VeuillezRenseignerEnvironementNorvalixFichier = siLang.GetTextOrDefault("strrs_VeuillezRenseignerEnvironementSatisFichier");
			mrResourceString.Units.mrResourceString.rs_VeuillezRenseignerPublicKeyNorvalixFichier = siLang.GetTextOrDefault("strrs_VeuillezRenseignerPublicKeySatisFichier");
			mrResourceString.Units.mrResourceString.rs_ViewerPlusCurseurEnDehors = siLang.GetTextOrDefault("strrs_ViewerPlusCurseurEnDehors");
			mrResourceString.Units.mrResourceString.rs_ViewerPlusEcraserReportBuilder = siLang.GetTextOrDefault("strrs_ViewerPlusEcraserReportBuilder");
			mrResourceString.Units.mrResourceString.rs_ViewerPlusInterdit = siLang.GetTextOrDefault("strrs_ViewerPlusInterdit");
			mrResourceString.Units.mrResourceString.rs_ViewerPlusModifierReportNonAutorise = siLang.GetTextOrDefault("strrs_ViewerPlusModifierReportNonAutorise");
			mrResourceString.Units.mrResourceString.rs_ViewerPlusSupprimerReportNonAutorise = siLang.GetTextOrDefault("strrs_ViewerPlusSupprimerReportNonAutorise");
			mrResourceString.Units.mrResourceString.rs_ViewerPlusSupprimerReportNonAutorise = siLang.GetTextOrDefault("strrs_ViewerPlusSupprimerReportNonAutorise");
			mrResourceString.Units.mrResourceString.rs_VVContinuerReinitialiserDateETLModeleCleInsertUpdate = siLang.GetTextOrDefault("strrs_VVContinuerReinitialiserDateETLModeleCleInsertUpdate");
			// This is the last message loaded directly in this method; the remaining messages are
			// loaded by the two calls that follow.
			mrResourceString.Units.mrResourceString.rs_VVRenommerChamp = siLang.GetTextOrDefault("strrs_VVRenommerChamp");
			// UpdateStrings1 and UpdateStrings2 are reached only through this method in this file.
			// They therefore run both at start-up and after each language change, always after the
			// fields above have been set.
			UpdateStrings1();
			UpdateStrings2();
		}

		/// <summary>
		/// Attached to siLang.OnChangeLanguage in the constructor. This is the path that refreshes
		/// the messages whenever the store's language changes through the dispatcher.
		/// </summary>
		public void siLangChangeLanguage(object Sender)
		{
			// Reloads everything rather than only the changed texts, because UpdateStrings has no
			// way to set a single message.
			UpdateStrings();
		}
	}
}
