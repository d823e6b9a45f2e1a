namespace mrResourceString
{
    namespace Units
    {

        #region ...
        /// <summary> mrResourceString </summary>
        public sealed class mrResourceString
        {
            /// <summary> sys </summary>
            #region sys
            /// <summary> rs_ModeMajNonRecommanded </summary>
            public static string rs_ModeMajNonRecommanded;

            /// <summary> rs_SyntaxeBracket1 </summary>
            public static string rs_SyntaxeBracket1;

            /// <summary> rs_SyntaxeBracket2 </summary>
            public static string rs_SyntaxeBracket2;

            /// <summary> rs_DefinitionBracket1 </summary>
            public static string rs_DefinitionBracket1;

            /// <summary> rs_DefinitionBracket2 </summary>
            public static string rs_DefinitionBracket2;

            /// <summary> rs_SeulAdminPeutChangerMotDePasse </summary>
            public static string rs_SeulAdminPeutChangerMotDePasse;

            /// <summary> rs_VousNePouvezCopierReportRupture </summary>
            public static string rs_VousNePouvezCopierReportRupture;

            /// <summary> rs_VousPouvezCopierTableauPPT </summary>
            public static string rs_VousPouvezCopierTableauPPT;

            /// <summary> rs_WireMaintenantInactif </summary>
            public static string rs_WireMaintenantInactif;

            /// <summary> rs_WireMaintenantActif </summary>
            public static string rs_WireMaintenantActif;

            /// <summary> rs_ConditionUtiliseOptionGraphique </summary>
            public static string rs_ConditionUtiliseOptionGraphique;

        
            /// <summary> rs_SelectionDossierJournalServeur </summary>
            public static string rs_SelectionDossierJournalServeur;

            /// <summary> rs_ValeurDoublonneeCleMiseAJour </summary>
            public static string rs_ValeurDoublonneeCleMiseAJour;

            /// <summary> rs_ErreurEnregistrementReporting </summary>
            public static string rs_ErreurEnregistrementReporting;

            /// <summary> rs_ConnexionServeurLicenceErreur </summary>
            public static string rs_ConnexionServeurLicenceErreur;

            /// <summary> rs_ConnexionServeurLicenceReussie </summary>
            public static string rs_ConnexionServeurLicenceReussie;

            /// <summary> rs_FonctionnaliteNonDisponibleVersion </summary>
            public static string rs_FonctionnaliteNonDisponibleVersion;

            /// <summary> rs_SDKDejaSerialise </summary>
            public static string rs_SDKDejaSerialise;

            /// <summary> rs_SDKNonSerialise </summary>
            public static string rs_SDKNonSerialise;

            /// <summary> rs_ModeLocatif </summary>
            public static string rs_ModeLocatif;

            /// <summary> rs_VeuillezSelectionnerReportTableur </summary>
            public static string rs_VeuillezSelectionnerReportTableur;

            /// <summary> rs_SuppressionEnCours </summary>
            public static string rs_SuppressionEnCours;

            /// <summary> rs_DroitUtilisationExpire </summary>
            public static string rs_DroitUtilisationExpire;

            /// <summary> rs_DroitUtilisationExpireNJour </summary>
            public static string rs_DroitUtilisationExpireNJour;

            /// <summary> rs_ConnexionInternetImpossibleResteNJour </summary>
            public static string rs_ConnexionInternetImpossibleResteNJour;

            /// <summary> rs_Continuer </summary>
            public static string rs_Continuer;

            /// <summary> rs_AucunProfilDisponible </summary>
            public static string rs_AucunProfilDisponible;

            /// <summary> rs_ConnexionInternetImpossibleVVConnecterValider </summary>
            public static string rs_ConnexionInternetImpossibleVVConnecterValider;

            /// <summary> rs_2ChpSelectionne </summary>
            public static string rs_2ChpSelectionne;

            /// <summary> rs_Abscisse </summary>
            public static string rs_Abscisse;


            /// <summary> rs_AccessInformationInternetImpossible </summary>
            public static string rs_AccessInformationInternetImpossible;

            /// <summary> rs_ActivationGestionMotDePasse </summary>
            public static string rs_ActivationGestionMotDePasse;

            /// <summary> rs_ActivationOK </summary>
            public static string rs_ActivationOK;

            /// <summary> rs_Actuel </summary>
            public static string rs_Actuel;

            /// <summary> rs_AdditionTypeRetourImpossible </summary>
            public static string rs_AdditionTypeRetourImpossible;

            /// <summary> rs_AdresseCenter </summary>
            public static string rs_AdresseCenter;

            /// <summary> rs_AdresseNonDefinie </summary>
            public static string rs_AdresseNonDefinie;

            /// <summary> rs_ADroite </summary>
            public static string rs_ADroite;

            /// <summary> rs_AfficherBoutonExportCenterDefaut </summary>
            public static string rs_AfficherBoutonExportCenterDefaut;

            /// <summary> rs_AfficherRupture </summary>
            public static string rs_AfficherRupture;

            /// <summary> rs_AGauche </summary>
            public static string rs_AGauche;

            /// <summary> rs_Agregation </summary>
            public static string rs_Agregation;

            /// <summary> rs_AgregationNombreDeSansDoublonInterditeMultiReport </summary>
            public static string rs_AgregationNombreDeSansDoublonInterditeMultiReport;

            /// <summary> rs_AgregationTypeInterdite </summary>
            public static string rs_AgregationTypeInterdite;

            /// <summary> rs_Ajouter </summary>
            public static string rs_Ajouter;

            /// <summary> rs_AjouterLimite </summary>
            public static string rs_AjouterLimite;

            /// <summary> rs_AjouterChpCalcule </summary>
            public static string rs_AjouterChpCalcule;

            /// <summary> rs_Alerte </summary>
            public static string rs_Alerte;

            /// <summary> rs_AlerteActive </summary>
            public static string rs_AlerteActive;

            /// <summary> rs_AlerteNonActive </summary>
            public static string rs_AlerteNonActive;

            /// <summary> rs_AliasTable </summary>
            public static string rs_AliasTable;

            /// <summary> rs_AllezEcraserDonneVVContinuez </summary>
            public static string rs_AllezEcraserDonneVVContinuez;

            /// <summary> rs_AllNonSupportee </summary>
            public static string rs_AllNonSupportee;

            /// <summary> rs_Alors </summary>
            public static string rs_Alors;

            /// <summary> rs_Alt </summary>
            public static string rs_Alt;

            /// <summary> rs_Annee </summary>
            public static string rs_Annee;

            /// <summary> rs_Annule </summary>
            public static string rs_Annule;

            /// <summary> rs_Annuler </summary>
            public static string rs_Annuler;

            /// <summary> rs_ArreterService </summary>
            public static string rs_ArreterService;

            /// <summary> rs_AS400BibliothequeUnique </summary>
            public static string rs_AS400BibliothequeUnique;

            /// <summary> rs_Attributs </summary>
            public static string rs_Attributs;

            /// <summary> rs_Aucun </summary>
            public static string rs_Aucun;

            /// <summary> rs_AucunChampDupliqueTrouve </summary>
            public static string rs_AucunChampDupliqueTrouve;

            /// <summary> rs_AucunChpBI </summary>
            public static string rs_AucunChpBI;

            /// <summary> rs_AucunChpSelected </summary>
            public static string rs_AucunChpSelected;

            /// <summary> rs_AucunDestinataireSelectionne </summary>
            public static string rs_AucunDestinataireSelectionne;

            /// <summary> rs_Aucune </summary>
            public static string rs_Aucune;

            /// <summary> rs_AucuneCibleSelect </summary>
            public static string rs_AucuneCibleSelect;

            /// <summary> rs_AucuneCleUSBTrouvee </summary>
            public static string rs_AucuneCleUSBTrouvee;

            /// <summary> rs_AucunEnregistrement </summary>
            public static string rs_AucunEnregistrement;

            /// <summary> rs_AucuneTableSupprimer </summary>
            public static string rs_AucuneTableSupprimer;

            /// <summary> rs_AucunNavigateurParDefaut </summary>
            public static string rs_AucunNavigateurParDefaut;

            /// <summary> rs_AucunProfilCorrespondant </summary>
            public static string rs_AucunProfilCorrespondant;

            /// <summary> rs_AucunReportAMAJ </summary>
            public static string rs_AucunReportAMAJ;

            /// <summary> rs_AucunReportAModifier </summary>
            public static string rs_AucunReportAModifier;

            /// <summary> rs_AucunReportASupprimer </summary>
            public static string rs_AucunReportASupprimer;

            /// <summary> rs_AucunReportSelectionne </summary>
            public static string rs_AucunReportSelectionne;

            /// <summary> rs_AucunSep </summary>
            public static string rs_AucunSep;

            /// <summary> rs_AutoriserMethodePostCenter </summary>
            public static string rs_AutoriserMethodePostCenter;

            /// <summary> rs_AutoriserUtilisateursViewer </summary>
            public static string rs_AutoriserUtilisateursViewer;

            /// <summary> rs_AvecChargement </summary>
            public static string rs_AvecChargement;

            /// <summary> rs_Axe </summary>
            public static string rs_Axe;

            /// <summary> rs_Backup </summary>
            public static string rs_Backup;

            /// <summary> rs_BarreOutilOOoDesinstallee </summary>
            public static string rs_BarreOutilOOoDesinstallee;

            /// <summary> rs_BarreOutilOOoInstallee </summary>
            public static string rs_BarreOutilOOoInstallee;

            /// <summary> rs_Bas </summary>
            public static string rs_Bas;

            /// <summary> rs_Bibliotheque </summary>
            public static string rs_Bibliotheque;

            /// <summary> rs_Booleen </summary>
            public static string rs_Booleen;

            /// <summary> rs_Calcul </summary>
            public static string rs_Calcul;

            /// <summary> rs_Calcule </summary>
            public static string rs_Calcule;

            /// <summary> rs_CalculeParLeTableur </summary>
            public static string rs_CalculeParLeTableur;

            /// <summary> rs_CaractereInterdit </summary>
            public static string rs_CaractereInterdit;

            /// <summary> rs_CasNonPrevu </summary>
            public static string rs_CasNonPrevu;

            /// <summary> rs_Cellule </summary>
            public static string rs_Cellule;

            /// <summary> rs_CelluleActiveHorsReport </summary>
            public static string rs_CelluleActiveHorsReport;

            /// <summary> rs_CelluleAlertePasCommentaireReport </summary>
            public static string rs_CelluleAlertePasCommentaireReport;

            /// <summary> rs_ChaineTexteNonValide </summary>
            public static string rs_ChaineTexteNonValide;

            /// <summary> rs_Champ </summary>
            public static string rs_Champ;

            /// <summary> rs_ChampCalculeBDInterditUtiliseChampCalculeMyReport </summary>
            public static string rs_ChampCalculeBDInterditUtiliseChampCalculeMyReport;

            /// <summary> rs_ChampCalculeBDInterditUtiliseChampCalculeTableur </summary>
            public static string rs_ChampCalculeBDInterditUtiliseChampCalculeTableur;

            /// <summary> rs_ChampCalculeMyReportInterditUtiliseChampCalculeTableur </summary>
            public static string rs_ChampCalculeMyReportInterditUtiliseChampCalculeTableur;

            /// <summary> rs_ChampCaractereInterditRenommer </summary>
            public static string rs_ChampCaractereInterditRenommer;

            /// <summary> rs_ChampExistePlusDansModele </summary>
            public static string rs_ChampExistePlusDansModele;

            /// <summary> rs_ChampFiltreIntrouvable </summary>
            public static string rs_ChampFiltreIntrouvable;

            /// <summary> rs_ChampFixerSurZoneInexistante </summary>
            public static string rs_ChampFixerSurZoneInexistante;

            /// <summary> rs_ChampInexistantDansFichier </summary>
            public static string rs_ChampInexistantDansFichier;

            /// <summary> rs_ChampInexistantDansReport </summary>
            public static string rs_ChampInexistantDansReport;

            /// <summary> rs_ChampInexistantDansTable </summary>
            public static string rs_ChampInexistantDansTable;

            /// <summary> rs_ChampInexistantDansTableVVSuppr </summary>
            public static string rs_ChampInexistantDansTableVVSuppr;

            /// <summary> rs_Champs </summary>
            public static string rs_Champs;

            /// <summary> rs_ChampsDuModele </summary>
            public static string rs_ChampsDuModele;

            /// <summary> rs_ChampsDuReport </summary>
            public static string rs_ChampsDuReport;

            /// <summary> rs_ChampTexteTailleNulle </summary>
            public static string rs_ChampTexteTailleNulle;

            /// <summary> rs_ChampTransformeInterditModSsChargement </summary>
            public static string rs_ChampTransformeInterditModSsChargement;

            /// <summary> rs_ChampUtiliseDsLienVirtuelVVContinuer </summary>
            public static string rs_ChampUtiliseDsLienVirtuelVVContinuer;

            /// <summary> rs_ChampUtiliseLuiMeme </summary>
            public static string rs_ChampUtiliseLuiMeme;

            /// <summary> rs_ChargementFini </summary>
            public static string rs_ChargementFini;

            /// <summary> rs_ChargementJointureChpIntrouvableDsTable </summary>
            public static string rs_ChargementJointureChpIntrouvableDsTable;

            /// <summary> rs_ChargementMauvaisProjet </summary>
            public static string rs_ChargementMauvaisProjet;

            /// <summary> rs_ChargementReport </summary>
            public static string rs_ChargementReport;

            /// <summary> rs_ChargementReportSelected </summary>
            public static string rs_ChargementReportSelected;

            /// <summary> rs_ChargementTableCorrespondance </summary>
            public static string rs_ChargementTableCorrespondance;

            /// <summary> rs_ChargementUtilisateurDossierDiffuse </summary>
            public static string rs_ChargementUtilisateurDossierDiffuse;

            /// <summary> rs_CheminDonneeMyReport </summary>
            public static string rs_CheminDonneeMyReport;

            /// <summary> rs_CheminDonnneeExistePas </summary>
            public static string rs_CheminDonnneeExistePas;

            /// <summary> rs_CheminNonRenseigne </summary>
            public static string rs_CheminNonRenseigne;

            /// <summary> rs_CheminParamConfNonConfigure </summary>
            public static string rs_CheminParamConfNonConfigure;

            /// <summary> rs_ChoixTableVisu </summary>
            public static string rs_ChoixTableVisu;

            /// <summary> rs_ChoixTaille </summary>
            public static string rs_ChoixTaille;

            /// <summary> rs_ChoixUnique </summary>
            public static string rs_ChoixUnique;

            /// <summary> rs_ChoixUniqueValeur2 </summary>
            public static string rs_ChoixUniqueValeur2;

            /// <summary> rs_Chp </summary>
            public static string rs_Chp;

            /// <summary> rs_Chp1NonRenseigne </summary>
            public static string rs_Chp1NonRenseigne;

            /// <summary> rs_Chp2NonRenseigne </summary>
            public static string rs_Chp2NonRenseigne;

            /// <summary> rs_ChpDesactiveZoneInexistante </summary>
            public static string rs_ChpDesactiveZoneInexistante;

            /// <summary> rs_ChangerChampSource </summary>
            public static string rs_ChangerChampSource;

            /// <summary> rs_ChangerChampsSources </summary>
            public static string rs_ChangerChampsSources;

            /// <summary> rs_ChangerVersion </summary>
            public static string rs_ChangerVersion;

            /// <summary> rs_ChargementReporting </summary>
            public static string rs_ChargementReporting;

            /// <summary> rs_ChpCalculePar </summary>
            public static string rs_ChpCalculePar;

            /// <summary> rs_ChpExistChanger </summary>
            public static string rs_ChpExistChanger;

            /// <summary> rs_ChpIndependantBD </summary>
            public static string rs_ChpIndependantBD;

            /// <summary> rs_ChpIntrouvableDansFiltreUtilisateur </summary>
            public static string rs_ChpIntrouvableDansFiltreUtilisateur;

            /// <summary> rs_ChpIntrouvableDansModele </summary>
            public static string rs_ChpIntrouvableDansModele;

            /// <summary> rs_ChpIntrouvableDansReport </summary>
            public static string rs_ChpIntrouvableDansReport;

            /// <summary> rs_ChpLibelleDuplique </summary>
            public static string rs_ChpLibelleDuplique;

            /// <summary> rs_ChpMemorise </summary>
            public static string rs_ChpMemorise;

            /// <summary> rs_ChpRecursif </summary>
            public static string rs_ChpRecursif;

            /// <summary> rs_ChpTransformeInterditDansCalculBD </summary>
            public static string rs_ChpTransformeInterditDansCalculBD;

            /// <summary> rs_ChpTransformeInterditDansFiltre </summary>
            public static string rs_ChpTransformeInterditDansFiltre;

            /// <summary> rs_ChpTransformeInterditDansFormule </summary>
            public static string rs_ChpTransformeInterditDansFormule;

            /// <summary> rs_ClasseurIntrouvable </summary>
            public static string rs_ClasseurIntrouvable;

            /// <summary> rs_CleActivation </summary>
            public static string rs_CleActivation;

            /// <summary> rs_CleDesactivation </summary>
            public static string rs_CleDesactivation;

            /// <summary> rs_CleInserDoublon </summary>
            public static string rs_CleInserDoublon;

            /// <summary> rs_CleUSBExpiree </summary>
            public static string rs_CleUSBExpiree;

            /// <summary> rs_CleUSBPasActivee </summary>
            public static string rs_CleUSBPasActivee;

            /// <summary> rs_CleUSBPasMyReport </summary>
            public static string rs_CleUSBPasMyReport;

            /// <summary> rs_CodeTemporaire </summary>
            public static string rs_CodeTemporaire;

            /// <summary> rs_Colonne </summary>
            public static string rs_Colonne;

            /// <summary> rs_CommencePar </summary>
            public static string rs_CommencePar;

            /// <summary> rs_CommentaireDansFormuleSQLNonInterprete </summary>
            public static string rs_CommentaireDansFormuleSQLNonInterprete;

            /// <summary> rs_Comparaison </summary>
            public static string rs_Comparaison;

            /// <summary> rs_Composant </summary>
            public static string rs_Composant;

            /// <summary> rs_ComprisEntre </summary>
            public static string rs_ComprisEntre;

            /// <summary> rs_CompteBloque </summary>
            public static string rs_CompteBloque;

            /// <summary> rs_CompteNbEnr </summary>
            public static string rs_CompteNbEnr;

            /// <summary> rs_Condition </summary>
            public static string rs_Condition;

            /// <summary> rs_ConditionInexistante </summary>
            public static string rs_ConditionInexistante;

            /// <summary> rs_ConditionSuppressionFiltre </summary>
            public static string rs_ConditionSuppressionFiltre;

            /// <summary> rs_Configuration </summary>
            public static string rs_Configuration;

            /// <summary> rs_Conn </summary>
            public static string rs_Conn;

            /// <summary> rs_ConnDiffModeleDW </summary>
            public static string rs_ConnDiffModeleDW;

            /// <summary> rs_ConnDiffModeleFichier </summary>
            public static string rs_ConnDiffModeleFichier;

            /// <summary> rs_ConnDWDiffModeleSimple </summary>
            public static string rs_ConnDWDiffModeleSimple;

            /// <summary> rs_ConnecteDomaine </summary>
            public static string rs_ConnecteDomaine;

            /// <summary> rs_ConnectionImpossible </summary>
            public static string rs_ConnectionImpossible;

            /// <summary> rs_ConnectionRefuseeAvecProduit </summary>
            public static string rs_ConnectionRefuseeAvecProduit;

            /// <summary> rs_Connexion </summary>
            public static string rs_Connexion;

            /// <summary> rs_ConnexionDomaine </summary>
            public static string rs_ConnexionDomaine;

            /// <summary> rs_ConnexionExisteChanger </summary>
            public static string rs_ConnexionExisteChanger;

            /// <summary> rs_ConnexionIllimite </summary>
            public static string rs_ConnexionIllimite;

            /// <summary> rs_ConnexionInterdite </summary>
            public static string rs_ConnexionInterdite;

            /// <summary> rs_ConnexionNombreMax </summary>
            public static string rs_ConnexionNombreMax;

            /// <summary> rs_Connexions </summary>
            public static string rs_Connexions;

            /// <summary> rs_ConnFichierDiffModeleSimple </summary>
            public static string rs_ConnFichierDiffModeleSimple;

            /// <summary> rs_ConnSucces </summary>
            public static string rs_ConnSucces;

            /// <summary> rs_ConsoleAdministration </summary>
            public static string rs_ConsoleAdministration;

            /// <summary> rs_ConstructionViewer </summary>
            public static string rs_ConstructionViewer;

            /// <summary> rs_ContactLanlerex </summary>
            public static string rs_ContactLanlerex;

            /// <summary> rs_ContacterAdminDefinirCenter </summary>
            public static string rs_ContacterAdminDefinirCenter;

            /// <summary> rs_Contient </summary>
            public static string rs_Contient;

            /// <summary> rs_Conversion </summary>
            public static string rs_Conversion;

            /// <summary> rs_CopieDiffusion </summary>
            public static string rs_CopieDiffusion;

            /// <summary> rs_CopieEnregModeleCopie </summary>
            public static string rs_CopieEnregModeleCopie;

            /// <summary> rs_Correspondance </summary>
            public static string rs_Correspondance;

            /// <summary> rs_CorrespondanceExistChanger </summary>
            public static string rs_CorrespondanceExistChanger;

            /// <summary> rs_CreationClePrimaire </summary>
            public static string rs_CreationClePrimaire;

            /// <summary> rs_CreationInterface </summary>
            public static string rs_CreationInterface;

            /// <summary> rs_CreationJointureChpIntrouvableDsTable </summary>
            public static string rs_CreationJointureChpIntrouvableDsTable;

            /// <summary> rs_CreationReport </summary>
            public static string rs_CreationReport;

            /// <summary> rs_CreeNouvTable </summary>
            public static string rs_CreeNouvTable;

            /// <summary> rs_CreerIndex </summary>
            public static string rs_CreerIndex;

            /// <summary> rs_CreerUnIndex </summary>
            public static string rs_CreerUnIndex;

            /// <summary> rs_CrochetFerIntrouvable </summary>
            public static string rs_CrochetFerIntrouvable;

            /// <summary> rs_CrochetOuvIntrouvable </summary>
            public static string rs_CrochetOuvIntrouvable;

            /// <summary> rs_Croissant </summary>
            public static string rs_Croissant;

            /// <summary> rs_CSV </summary>
            public static string rs_CSV;

            /// <summary> rs_Ctrl </summary>
            public static string rs_Ctrl;

            /// <summary> rs_Cumul </summary>
            public static string rs_Cumul;

            /// <summary> rs_Datawarehouse </summary>
            public static string rs_Datawarehouse;

            /// <summary> rs_Date </summary>
            public static string rs_Date;

            /// <summary> rs_DateHeure </summary>
            public static string rs_DateHeure;

            /// <summary> rs_Debut </summary>
            public static string rs_Debut;

            /// <summary> rs_DecochageDesactiveClassementDesChampsVVContinuer </summary>
            public static string rs_DecochageDesactiveClassementDesChampsVVContinuer;

            /// <summary> rs_DecochageDesactiveClassementDuChampVVContinuer </summary>
            public static string rs_DecochageDesactiveClassementDuChampVVContinuer;

            /// <summary> rs_DecocherChampUtiliseFormuleVVContinuer </summary>
            public static string rs_DecocherChampUtiliseFormuleVVContinuer;

            /// <summary> rs_Decroissant </summary>
            public static string rs_Decroissant;

            /// <summary> rs_DefinirZeroHauteurDynamique </summary>
            public static string rs_DefinirZeroHauteurDynamique;

            /// <summary> rs_DefinirZeroNombreAbscisse </summary>
            public static string rs_DefinirZeroNombreAbscisse;

            /// <summary> rs_DefinitionAbs </summary>
            public static string rs_DefinitionAbs;

            /// <summary> rs_DefinitionAnd </summary>
            public static string rs_DefinitionAnd;

            /// <summary> rs_DefinitionBoolToStr </summary>
            public static string rs_DefinitionBoolToStr;

            /// <summary> rs_DefinitionCapitalize </summary>
            public static string rs_DefinitionCapitalize;

            /// <summary> rs_DefinitionCaseWhen </summary>
            public static string rs_DefinitionCaseWhen;

            /// <summary> rs_DefinitionCeil </summary>
            public static string rs_DefinitionCeil;

            /// <summary> rs_DefinitionChar </summary>
            public static string rs_DefinitionChar;

            /// <summary> rs_DefinitionConcat </summary>
            public static string rs_DefinitionConcat;

            /// <summary> rs_DefinitionConnectionName </summary>
            public static string rs_DefinitionConnectionName;

            /// <summary> rs_DefinitionConnexionName </summary>
            public static string rs_DefinitionConnexionName;

            /// <summary> rs_DefinitionCopy </summary>
            public static string rs_DefinitionCopy;

            /// <summary> rs_DefinitionCorres </summary>
            public static string rs_DefinitionCorres;

            /// <summary> rs_DefinitionCurrToDate </summary>
            public static string rs_DefinitionCurrToDate;

            /// <summary> rs_DefinitionCurrToDateTime </summary>
            public static string rs_DefinitionCurrToDateTime;

            /// <summary> rs_DefinitionCurrToStr </summary>
            public static string rs_DefinitionCurrToStr;

            /// <summary> rs_DefinitionCurrToTime </summary>
            public static string rs_DefinitionCurrToTime;

            /// <summary> rs_DefinitionDate </summary>
            public static string rs_DefinitionDate;

            /// <summary> rs_DefinitionDateOf </summary>
            public static string rs_DefinitionDateOf;

            /// <summary> rs_DefinitionDateSAPToDate </summary>
            public static string rs_DefinitionDateSAPToDate;

            /// <summary> rs_DefinitionDateTimeToCurr </summary>
            public static string rs_DefinitionDateTimeToCurr;

            /// <summary> rs_DefinitionDateTimeToStr </summary>
            public static string rs_DefinitionDateTimeToStr;

            /// <summary> rs_DefinitionDateToDateSAP </summary>
            public static string rs_DefinitionDateToDateSAP;

            /// <summary> rs_DefinitionDateToStr </summary>
            public static string rs_DefinitionDateToStr;

            /// <summary> rs_DefinitionDayOf </summary>
            public static string rs_DefinitionDayOf;

            /// <summary> rs_DefinitionDayOfTheWeek </summary>
            public static string rs_DefinitionDayOfTheWeek;

            /// <summary> rs_DefinitionDayOfTheYear </summary>
            public static string rs_DefinitionDayOfTheYear;

            /// <summary> rs_DefinitionDaysInAMonth </summary>
            public static string rs_DefinitionDaysInAMonth;

            /// <summary> rs_DefinitionDaysInAYear </summary>
            public static string rs_DefinitionDaysInAYear;

            /// <summary> rs_DefinitionDaysInMonth </summary>
            public static string rs_DefinitionDaysInMonth;

            /// <summary> rs_DefinitionDaysInYear </summary>
            public static string rs_DefinitionDaysInYear;

            /// <summary> rs_DefinitionDaySpan </summary>
            public static string rs_DefinitionDaySpan;

            /// <summary> rs_DefinitionDelete </summary>
            public static string rs_DefinitionDelete;

            /// <summary> rs_DefinitionEncodeDate </summary>
            public static string rs_DefinitionEncodeDate;

            /// <summary> rs_DefinitionETLDate </summary>
            public static string rs_DefinitionETLDate;

            /// <summary> rs_DefinitionETLDateOK </summary>
            public static string rs_DefinitionETLDateOK;

            /// <summary> rs_DefinitionExp </summary>
            public static string rs_DefinitionExp;

            /// <summary> rs_DefinitionExtract </summary>
            public static string rs_DefinitionExtract;

            /// <summary> rs_DefinitionFalse </summary>
            public static string rs_DefinitionFalse;

            /// <summary> rs_DefinitionFloor </summary>
            public static string rs_DefinitionFloor;

            /// <summary> rs_DefinitionHourOf </summary>
            public static string rs_DefinitionHourOf;

            /// <summary> rs_DefinitionHourSpan </summary>
            public static string rs_DefinitionHourSpan;

            /// <summary> rs_DefinitionIf </summary>
            public static string rs_DefinitionIf;

            /// <summary> rs_DefinitionIfNullZero </summary>
            public static string rs_DefinitionIfNullZero;

            /// <summary> rs_DefinitionInc </summary>
            public static string rs_DefinitionInc;

            /// <summary> rs_DefinitionIncDay </summary>
            public static string rs_DefinitionIncDay;

            /// <summary> rs_DefinitionIncHour </summary>
            public static string rs_DefinitionIncHour;

            /// <summary> rs_DefinitionIncMinute </summary>
            public static string rs_DefinitionIncMinute;

            /// <summary> rs_DefinitionIncMonth </summary>
            public static string rs_DefinitionIncMonth;

            /// <summary> rs_DefinitionIncSecond </summary>
            public static string rs_DefinitionIncSecond;

            /// <summary> rs_DefinitionIncWeek </summary>
            public static string rs_DefinitionIncWeek;

            /// <summary> rs_DefinitionIncYear </summary>
            public static string rs_DefinitionIncYear;

            /// <summary> rs_DefinitionInsert </summary>
            public static string rs_DefinitionInsert;

            /// <summary> rs_DefinitionIsNull </summary>
            public static string rs_DefinitionIsNull;

            /// <summary> rs_DefinitionLeftStr </summary>
            public static string rs_DefinitionLeftStr;

            /// <summary> rs_DefinitionLength </summary>
            public static string rs_DefinitionLength;

            /// <summary> rs_DefinitionLowerCase </summary>
            public static string rs_DefinitionLowerCase;

            /// <summary> rs_DefinitionMax </summary>
            public static string rs_DefinitionMax;

            /// <summary> rs_DefinitionMin </summary>
            public static string rs_DefinitionMin;

            /// <summary> rs_DefinitionMinuteOf </summary>
            public static string rs_DefinitionMinuteOf;

            /// <summary> rs_DefinitionMinuteOfTheDay </summary>
            public static string rs_DefinitionMinuteOfTheDay;

            /// <summary> rs_DefinitionMinuteSpan </summary>
            public static string rs_DefinitionMinuteSpan;

            /// <summary> rs_DefinitionMod </summary>
            public static string rs_DefinitionMod;

            /// <summary> rs_DefinitionModelFullName </summary>
            public static string rs_DefinitionModelFullName;

            /// <summary> rs_DefinitionModelName </summary>
            public static string rs_DefinitionModelName;

            /// <summary> rs_DefinitionMonthOf </summary>
            public static string rs_DefinitionMonthOf;

            /// <summary> rs_DefinitionMonthSpan </summary>
            public static string rs_DefinitionMonthSpan;

            /// <summary> rs_DefinitionNot </summary>
            public static string rs_DefinitionNot;

            /// <summary> rs_DefinitionNow </summary>
            public static string rs_DefinitionNow;

            /// <summary> rs_DefinitionNull </summary>
            public static string rs_DefinitionNull;

            /// <summary> rs_DefinitionOr </summary>
            public static string rs_DefinitionOr;

            /// <summary> rs_DefinitionPos </summary>
            public static string rs_DefinitionPos;

            /// <summary> rs_DefinitionPosEx </summary>
            public static string rs_DefinitionPosEx;

            /// <summary> rs_DefinitionPower </summary>
            public static string rs_DefinitionPower;

            /// <summary> rs_DefinitionPreviousRecord </summary>
            public static string rs_DefinitionPreviousRecord;

            /// <summary> rs_DefinitionQuote </summary>
            public static string rs_DefinitionQuote;

            /// <summary> rs_DefinitionRandom </summary>
            public static string rs_DefinitionRandom;

            /// <summary> rs_DefinitionReEncodeDate </summary>
            public static string rs_DefinitionReEncodeDate;

            /// <summary> rs_DefinitionRepeatLeft </summary>
            public static string rs_DefinitionRepeatLeft;

            /// <summary> rs_DefinitionRepeatRight </summary>
            public static string rs_DefinitionRepeatRight;

            /// <summary> rs_DefinitionRightStr </summary>
            public static string rs_DefinitionRightStr;

            /// <summary> rs_DefinitionRound </summary>
            public static string rs_DefinitionRound;

            /// <summary> rs_DefinitionRoundTo </summary>
            public static string rs_DefinitionRoundTo;

            /// <summary> rs_DefinitionSecondOf </summary>
            public static string rs_DefinitionSecondOf;

            /// <summary> rs_DefinitionSecondOfTheHour </summary>
            public static string rs_DefinitionSecondOfTheHour;

            /// <summary> rs_DefinitionSecondSpan </summary>
            public static string rs_DefinitionSecondSpan;

            /// <summary> rs_DefinitionSign </summary>
            public static string rs_DefinitionSign;

            /// <summary> rs_DefinitionSqr </summary>
            public static string rs_DefinitionSqr;

            /// <summary> rs_DefinitionSqrt </summary>
            public static string rs_DefinitionSqrt;

            /// <summary> rs_DefinitionStringReplace </summary>
            public static string rs_DefinitionStringReplace;

            /// <summary> rs_DefinitionStrToBool </summary>
            public static string rs_DefinitionStrToBool;

            /// <summary> rs_DefinitionStrToCurr </summary>
            public static string rs_DefinitionStrToCurr;

            /// <summary> rs_DefinitionStrToDate </summary>
            public static string rs_DefinitionStrToDate;

            /// <summary> rs_DefinitionStrToDateTime </summary>
            public static string rs_DefinitionStrToDateTime;

            /// <summary> rs_DefinitionStrToTime </summary>
            public static string rs_DefinitionStrToTime;

            /// <summary> rs_DefinitionTimeOf </summary>
            public static string rs_DefinitionTimeOf;

            /// <summary> rs_DefinitionTimeToStr </summary>
            public static string rs_DefinitionTimeToStr;

            /// <summary> rs_DefinitionTrim </summary>
            public static string rs_DefinitionTrim;

            /// <summary> rs_DefinitionTrimLeft </summary>
            public static string rs_DefinitionTrimLeft;

            /// <summary> rs_DefinitionTrimRight </summary>
            public static string rs_DefinitionTrimRight;

            /// <summary> rs_DefinitionTrue </summary>
            public static string rs_DefinitionTrue;

            /// <summary> rs_DefinitionTrunc </summary>
            public static string rs_DefinitionTrunc;

            /// <summary> rs_DefinitionTruncTo </summary>
            public static string rs_DefinitionTruncTo;

            /// <summary> rs_DefinitionUppercase </summary>
            public static string rs_DefinitionUppercase;

            /// <summary> rs_DefinitionWeekOf </summary>
            public static string rs_DefinitionWeekOf;

            /// <summary> rs_DefinitionWeekOfTheMonth </summary>
            public static string rs_DefinitionWeekOfTheMonth;

            /// <summary> rs_DefinitionWeekSpan </summary>
            public static string rs_DefinitionWeekSpan;

            /// <summary> rs_DefinitionYearOf </summary>
            public static string rs_DefinitionYearOf;

            /// <summary> rs_DefinitionYearSpan </summary>
            public static string rs_DefinitionYearSpan;

            /// <summary> rs_Del </summary>
            public static string rs_Del;

            /// <summary> rs_DelaiDepasse </summary>
            public static string rs_DelaiDepasse;

            /// <summary> rs_DemandeAcceptee </summary>
            public static string rs_DemandeAcceptee;

            /// <summary> rs_DernierETL </summary>
            public static string rs_DernierETL;

            /// <summary> rs_DernierETLOK </summary>
            public static string rs_DernierETLOK;

            /// <summary> rs_DesactivationFormatDesactiveFormatChamp </summary>
            public static string rs_DesactivationFormatDesactiveFormatChamp;

            /// <summary> rs_DesactivationGestionMotDePasse </summary>
            public static string rs_DesactivationGestionMotDePasse;

            /// <summary> rs_Description </summary>
            public static string rs_Description;

            /// <summary> rs_DescriptionAS400 </summary>
            public static string rs_DescriptionAS400;

            /// <summary> rs_DescriptionMiseAJour </summary>
            public static string rs_DescriptionMiseAJour;

            /// <summary> rs_DescriptionServer5 </summary>
            public static string rs_DescriptionServer5;

            /// <summary> rs_DescriptionService </summary>
            public static string rs_DescriptionService;

            /// <summary> rs_DesinstallerService </summary>
            public static string rs_DesinstallerService;

            /// <summary> rs_Destinataires </summary>
            public static string rs_Destinataires;

            /// <summary> rs_DestinataireEmailNonValide </summary>
            public static string rs_DestinataireEmailNonValide;

            /// <summary> rs_DestinationNonRenseigne </summary>
            public static string rs_DestinationNonRenseigne;

            /// <summary> rs_Detail </summary>
            public static string rs_Detail;

            /// <summary> rs_Details </summary>
            public static string rs_Details;

            /// <summary> rs_DevezChargerCondition </summary>
            public static string rs_DevezChargerCondition;

            /// <summary> rs_DevezChoisirAuMoinsUneDest </summary>
            public static string rs_DevezChoisirAuMoinsUneDest;

            /// <summary> rs_DevezChoisirAuMoinsUneSource </summary>
            public static string rs_DevezChoisirAuMoinsUneSource;

            /// <summary> rs_DevezChoisirAuMoinsUneTable </summary>
            public static string rs_DevezChoisirAuMoinsUneTable;

            /// <summary> rs_DevezChoisirRequete </summary>
            public static string rs_DevezChoisirRequete;

            /// <summary> rs_DevezChoisirTable </summary>
            public static string rs_DevezChoisirTable;

            /// <summary> rs_DevezChoisirUnModele </summary>
            public static string rs_DevezChoisirUnModele;

            /// <summary> rs_DevezCocherFaireConfiance </summary>
            public static string rs_DevezCocherFaireConfiance;

            /// <summary> rs_DevezCocherFaireConfiance2007 </summary>
            public static string rs_DevezCocherFaireConfiance2007;

            /// <summary> rs_DevezCopierMacro </summary>
            public static string rs_DevezCopierMacro;

            /// <summary> rs_DevezInstallerComposantMDAC </summary>
            public static string rs_DevezInstallerComposantMDAC;

            /// <summary> rs_DevezLancerETLPourIndex </summary>
            public static string rs_DevezLancerETLPourIndex;

            /// <summary> rs_DevezMAJServer </summary>
            public static string rs_DevezMAJServer;

            /// <summary> rs_DevezNommerCondition </summary>
            public static string rs_DevezNommerCondition;

            /// <summary> rs_DevezParametrerCheminEtNomSetup </summary>
            public static string rs_DevezParametrerCheminEtNomSetup;

            /// <summary> rs_DevezRenseignerCheminMySystem </summary>
            public static string rs_DevezRenseignerCheminMySystem;

            /// <summary> rs_DevezRenseignerCheminParamConf </summary>
            public static string rs_DevezRenseignerCheminParamConf;

            /// <summary> rs_DevezRenseignerDossierConfPortail </summary>
            public static string rs_DevezRenseignerDossierConfPortail;

            /// <summary> rs_DevezRenseignerElementAFixer </summary>
            public static string rs_DevezRenseignerElementAFixer;

            /// <summary> rs_DevezRenseignerFormatDate </summary>
            public static string rs_DevezRenseignerFormatDate;

            /// <summary> rs_DevezRenseignerModeChargement </summary>
            public static string rs_DevezRenseignerModeChargement;

            /// <summary> rs_DevezRenseignerModeDiffusion </summary>
            public static string rs_DevezRenseignerModeDiffusion;

            /// <summary> rs_DevezRenseignerMotDePasse </summary>
            public static string rs_DevezRenseignerMotDePasse;

            /// <summary> rs_DevezRenseignerNomDeZone </summary>
            public static string rs_DevezRenseignerNomDeZone;

            /// <summary> rs_DevezRenseignerNomFeuille </summary>
            public static string rs_DevezRenseignerNomFeuille;

            /// <summary> rs_DevezRenseignerNomUtilisateur </summary>
            public static string rs_DevezRenseignerNomUtilisateur;

            /// <summary> rs_DevezRenseignerSeparateurDate </summary>
            public static string rs_DevezRenseignerSeparateurDate;

            /// <summary> rs_DevezRenseignerSeparateurDate_1Caractere </summary>
            public static string rs_DevezRenseignerSeparateurDate_1Caractere;

            /// <summary> rs_DevezRenseignerSeparateurDecimale </summary>
            public static string rs_DevezRenseignerSeparateurDecimale;

            /// <summary> rs_DevezRenseignerSeparateurDecimale_1Caractere </summary>
            public static string rs_DevezRenseignerSeparateurDecimale_1Caractere;

            /// <summary> rs_DevezRenseignerSeparateurMillier </summary>
            public static string rs_DevezRenseignerSeparateurMillier;

            /// <summary> rs_DevezRenseignerSeparateurMillier_1Caractere </summary>
            public static string rs_DevezRenseignerSeparateurMillier_1Caractere;

            /// <summary> rs_DevezRenseignerServeurFTP </summary>
            public static string rs_DevezRenseignerServeurFTP;

            /// <summary> rs_DevezRenseignerTexteSQLFiltre </summary>
            public static string rs_DevezRenseignerTexteSQLFiltre;

            /// <summary> rs_DevezSelectionnerChamp </summary>
            public static string rs_DevezSelectionnerChamp;

            /// <summary> rs_DevezSelectionnerFeuilleDetail </summary>
            public static string rs_DevezSelectionnerFeuilleDetail;

            /// <summary> rs_DevezSelectionnerLangue </summary>
            public static string rs_DevezSelectionnerLangue;

            /// <summary> rs_DevezSelectionnerModele </summary>
            public static string rs_DevezSelectionnerModele;

            /// <summary> rs_DevezSelectionnerProduit </summary>
            public static string rs_DevezSelectionnerProduit;

            /// <summary> rs_DevezSpecif2eValeur </summary>
            public static string rs_DevezSpecif2eValeur;

            /// <summary> rs_DevezSpecifAlignementHorz </summary>
            public static string rs_DevezSpecifAlignementHorz;

            /// <summary> rs_DevezSpecifAlignementVert </summary>
            public static string rs_DevezSpecifAlignementVert;

            /// <summary> rs_DevezSpecifAuMoins1ReferenceCumul </summary>
            public static string rs_DevezSpecifAuMoins1ReferenceCumul;

            /// <summary> rs_DevezSpecifAuMoins1ReferenceDiffVariation </summary>
            public static string rs_DevezSpecifAuMoins1ReferenceDiffVariation;

            /// <summary> rs_DevezSpecifAuMoins1ReferencePourcentage </summary>
            public static string rs_DevezSpecifAuMoins1ReferencePourcentage;


            /// <summary> rs_DevezSpecifAuMoins1FormatSelectif </summary>
            public static string rs_DevezSpecifAuMoins1FormatSelectif;

            /// <summary> rs_DevezSpecifChampSymbole </summary>
            public static string rs_DevezSpecifChampSymbole;

            /// <summary> rs_DevezSpecifChem </summary>
            public static string rs_DevezSpecifChem;

            /// <summary> rs_DevezSpecifChp </summary>
            public static string rs_DevezSpecifChp;

            /// <summary> rs_DevezSpecifChpTri </summary>
            public static string rs_DevezSpecifChpTri;

            /// <summary> rs_DevezSpecifCoefficient </summary>
            public static string rs_DevezSpecifCoefficient;

            /// <summary> rs_DevezSpecifCouleurBordure </summary>
            public static string rs_DevezSpecifCouleurBordure;

            /// <summary> rs_DevezSpecifCouleurFond </summary>
            public static string rs_DevezSpecifCouleurFond;

            /// <summary> rs_DevezSpecifCouleurPolice </summary>
            public static string rs_DevezSpecifCouleurPolice;

            /// <summary> rs_DevezSpecifDossierModeleAChercher </summary>
            public static string rs_DevezSpecifDossierModeleAChercher;

            /// <summary> rs_DevezSpecifDossierModeleDeRemplacement </summary>
            public static string rs_DevezSpecifDossierModeleDeRemplacement;

            /// <summary> rs_DevezSpecifFeuilleDuplicat </summary>
            public static string rs_DevezSpecifFeuilleDuplicat;

            /// <summary> rs_DevezSpecifFeuilleLimiteSuppr </summary>
            public static string rs_DevezSpecifFeuilleLimiteSuppr;

            /// <summary> rs_DevezSpecifFormatAffichage </summary>
            public static string rs_DevezSpecifFormatAffichage;

            /// <summary> rs_DevezSpecifFormule </summary>
            public static string rs_DevezSpecifFormule;

            /// <summary> rs_DevezSpecifIndicateurPodium </summary>
            public static string rs_DevezSpecifIndicateurPodium;

            /// <summary> rs_DevezSpecifIndicateurPourcentage </summary>
            public static string rs_DevezSpecifIndicateurPourcentage;

            /// <summary> rs_DevezSpecifInvite </summary>
            public static string rs_DevezSpecifInvite;

            /// <summary> rs_DevezSpecifLibelle </summary>
            public static string rs_DevezSpecifLibelle;

            /// <summary> rs_DevezSpecifLibelleAutre </summary>
            public static string rs_DevezSpecifLibelleAutre;

            /// <summary> rs_DevezSpecifNom </summary>
            public static string rs_DevezSpecifNom;

            /// <summary> rs_DevezSpecifNomFichierValide </summary>
            public static string rs_DevezSpecifNomFichierValide;

            /// <summary> rs_DevezSpecifOperateurAlerte1 </summary>
            public static string rs_DevezSpecifOperateurAlerte1;

            /// <summary> rs_DevezSpecifOperateurAlerte2 </summary>
            public static string rs_DevezSpecifOperateurAlerte2;

            /// <summary> rs_DevezSpecifOperateurAlerte3 </summary>
            public static string rs_DevezSpecifOperateurAlerte3;

            /// <summary> rs_DevezSpecifOrientation </summary>
            public static string rs_DevezSpecifOrientation;

            /// <summary> rs_DevezSpecifPasGroupe </summary>
            public static string rs_DevezSpecifPasGroupe;

            /// <summary> rs_DevezSpecifPilote </summary>
            public static string rs_DevezSpecifPilote;

            /// <summary> rs_DevezSpecifPolice </summary>
            public static string rs_DevezSpecifPolice;

            /// <summary> rs_DevezRenseignerCheminCompletParamConf </summary>
            public static string rs_DevezRenseignerCheminCompletParamConf;

            /// <summary> rs_DevezSpecifSecondeInvite </summary>
            public static string rs_DevezSpecifSecondeInvite;

            /// <summary> rs_DevezSpecifSep </summary>
            public static string rs_DevezSpecifSep;

            /// <summary> rs_DevezSpecifSymbole </summary>
            public static string rs_DevezSpecifSymbole;

            /// <summary> rs_DevezSpecifTypeFixage </summary>
            public static string rs_DevezSpecifTypeFixage;

            /// <summary> rs_DevezSpecifUneDeuxiemeListe </summary>
            public static string rs_DevezSpecifUneDeuxiemeListe;

            /// <summary> rs_DevezSpecifUneDeuxiemeZone </summary>
            public static string rs_DevezSpecifUneDeuxiemeZone;

            /// <summary> rs_DevezSpecifUneDeuxiemeValeurParDefaut </summary>
            public static string rs_DevezSpecifUneDeuxiemeValeurParDefaut;

            /// <summary> rs_DevezSpecifUneInvite </summary>
            public static string rs_DevezSpecifUneInvite;

            /// <summary> rs_DevezSpecifUneListe </summary>
            public static string rs_DevezSpecifUneListe;

            /// <summary> rs_DevezSpecifUneValeur </summary>
            public static string rs_DevezSpecifUneValeur;

            /// <summary> rs_DevezSpecifUneValeurParDefaut </summary>
            public static string rs_DevezSpecifUneValeurParDefaut;

            /// <summary> rs_DevezSpecifUneZone </summary>
            public static string rs_DevezSpecifUneZone;

            /// <summary> rs_DevezSpecifUnSeulChamp </summary>
            public static string rs_DevezSpecifUnSeulChamp;

            /// <summary> rs_DevezSpecifValeur1Alerte1 </summary>
            public static string rs_DevezSpecifValeur1Alerte1;

            /// <summary> rs_DevezSpecifValeur2Alerte1 </summary>
            public static string rs_DevezSpecifValeur2Alerte1;

            /// <summary> rs_DevezSpecifValeur1Alerte2 </summary>
            public static string rs_DevezSpecifValeur1Alerte2;

            /// <summary> rs_DevezSpecifValeur2Alerte2 </summary>
            public static string rs_DevezSpecifValeur2Alerte2;

            /// <summary> rs_DevezSpecifValeur1Alerte3 </summary>
            public static string rs_DevezSpecifValeur1Alerte3;

            /// <summary> rs_DevezSpecifValeur2Alerte3 </summary>
            public static string rs_DevezSpecifValeur2Alerte3;


            /// <summary> rs_DevezSpecifVariable </summary>
            public static string rs_DevezSpecifVariable;

            /// <summary> rs_DevezSpecifZoneDuplication </summary>
            public static string rs_DevezSpecifZoneDuplication;

            /// <summary> rs_DevezSurlignerCaracExtraire </summary>
            public static string rs_DevezSurlignerCaracExtraire;

            /// <summary> rs_DevezUtiliserImageInternet </summary>
            public static string rs_DevezUtiliserImageInternet;

            /// <summary> rs_DevezUtiliserZoneTypee </summary>
            public static string rs_DevezUtiliserZoneTypee;

            /// <summary> rs_DifferenceVariation </summary>
            public static string rs_DifferenceVariation;

            /// <summary> rs_DifferentDe </summary>
            public static string rs_DifferentDe;

            /// <summary> rs_DiffuserChampsToutUtilisateur </summary>
            public static string rs_DiffuserChampsToutUtilisateur;

            /// <summary> rs_DiffuserModeleToutUtilisateur </summary>
            public static string rs_DiffuserModeleToutUtilisateur;

            /// <summary> rs_Diffusion </summary>
            public static string rs_Diffusion;

            /// <summary> rs_DiffusionAnnuleePeriodeEvaluationTerminee </summary>
            public static string rs_DiffusionAnnuleePeriodeEvaluationTerminee;

            /// <summary> rs_DiffusionCreeVersionSuperieure </summary>
            public static string rs_DiffusionCreeVersionSuperieure;

            /// <summary> rs_DiffusionIntrouvable </summary>
            public static string rs_DiffusionIntrouvable;

            /// <summary> rs_DiffusionPossedePasAlerte </summary>
            public static string rs_DiffusionPossedePasAlerte;

            /// <summary> rs_Dimanche </summary>
            public static string rs_Dimanche;

            /// <summary> rs_DimensionAnalyse </summary>
            public static string rs_DimensionAnalyse;

            /// <summary> rs_Divers </summary>
            public static string rs_Divers;

            /// <summary> rs_DivisionZero </summary>
            public static string rs_DivisionZero;

            /// <summary> rs_DomaineNonVide </summary>
            public static string rs_DomaineNonVide;

            /// <summary> rs_DonneeDoublonClePrimaire </summary>
            public static string rs_DonneeDoublonClePrimaire;

            /// <summary> rs_DonneeObsolete </summary>
            public static string rs_DonneeObsolete;

            /// <summary> rs_DonneeRequete </summary>
            public static string rs_DonneeRequete;

            /// <summary> rs_Dossier </summary>
            public static string rs_Dossier;

            /// <summary> rs_DossierCorrompu </summary>
            public static string rs_DossierCorrompu;

            /// <summary> rs_DossierDestinationNonRenseigne </summary>
            public static string rs_DossierDestinationNonRenseigne;

            /// <summary> rs_DossierExistChanger </summary>
            public static string rs_DossierExistChanger;

            /// <summary> rs_DossierIntrouvableVVCreer </summary>
            public static string rs_DossierIntrouvableVVCreer;

            /// <summary> rs_DossierNonAutorise </summary>
            public static string rs_DossierNonAutorise;

            /// <summary> rs_DossierNonAccessible </summary>
            public static string rs_DossierNonAccessible;

            /// <summary> rs_DrillChampSousTotal </summary>
            public static string rs_DrillChampSousTotal;

            /// <summary> rs_DrillUpDown </summary>
            public static string rs_DrillUpDown;

            /// <summary> rs_Droite </summary>
            public static string rs_Droite;

            /// <summary> rs_DroitEcritureBaseRegistre </summary>
            public static string rs_DroitEcritureBaseRegistre;

            /// <summary> rs_DroitUtilisateurInsuffisantPourDossierEtModele </summary>
            public static string rs_DroitUtilisateurInsuffisantPourDossierEtModele;

            /// <summary> rs_DuplicationFeuille </summary>
            public static string rs_DuplicationFeuille;

            /// <summary> rs_Duree </summary>
            public static string rs_Duree;

            /// <summary> rs_Echap </summary>
            public static string rs_Echap;

            /// <summary> rs_EcritureColonneTerminee </summary>
            public static string rs_EcritureColonneTerminee;

            /// <summary> rs_EcritureDansOOo </summary>
            public static string rs_EcritureDansOOo;

            /// <summary> rs_EcritureDansXL </summary>
            public static string rs_EcritureDansXL;

            /// <summary> rs_EcritureDifferentDe </summary>
            public static string rs_EcritureDifferentDe;

            /// <summary> rs_EcritureDonneesFTP </summary>
            public static string rs_EcritureDonneesFTP;

            /// <summary> rs_EcritureInferieurEgal </summary>
            public static string rs_EcritureInferieurEgal;

            /// <summary> rs_EcritureSuperieurEgal </summary>
            public static string rs_EcritureSuperieurEgal;

            /// <summary> rs_EgalA </summary>
            public static string rs_EgalA;

            /// <summary> rs_Element1FonctionMauvaisType </summary>
            public static string rs_Element1FonctionMauvaisType;

            /// <summary> rs_Element1FonctionMauvaisTypeOu </summary>
            public static string rs_Element1FonctionMauvaisTypeOu;

            /// <summary> rs_Element23FonctionMauvaisType </summary>
            public static string rs_Element23FonctionMauvaisType;

            /// <summary> rs_Element2FonctionMauvaisType </summary>
            public static string rs_Element2FonctionMauvaisType;

            /// <summary> rs_Element3FonctionMauvaisType </summary>
            public static string rs_Element3FonctionMauvaisType;

            /// <summary> rs_ElementFonctionMauvaisType </summary>
            public static string rs_ElementFonctionMauvaisType;

            /// <summary> rs_ElementFonctionMauvaisTypeDoitNumeriqueDateTime </summary>
            public static string rs_ElementFonctionMauvaisTypeDoitNumeriqueDateTime;

            /// <summary> rs_ElementFonctionMauvaisTypePreviousRecord </summary>
            public static string rs_ElementFonctionMauvaisTypePreviousRecord;

            /// <summary> rs_ElementnFonctionMauvaisType </summary>
            public static string rs_ElementnFonctionMauvaisType;

            /// <summary> rs_ElementnnFonctionMauvaisType </summary>
            public static string rs_ElementnnFonctionMauvaisType;

            /// <summary> rs_Email </summary>
            public static string rs_Email;

            /// <summary> rs_EmailIncorrect </summary>
            public static string rs_EmailIncorrect;

            /// <summary> rs_EnBas </summary>
            public static string rs_EnBas;

            /// <summary> rs_EnCours </summary>
            public static string rs_EnCours;

            /// <summary> rs_EnHaut </summary>
            public static string rs_EnHaut;

            /// <summary> rs_EnPause </summary>
            public static string rs_EnPause;

            /// <summary> rs_EnregistrementIntrouvable </summary>
            public static string rs_EnregistrementIntrouvable;

            /// <summary> rs_Enregistrer </summary>
            public static string rs_Enregistrer;

            /// <summary> rs_EnregistrerValeurParDefaut </summary>
            public static string rs_EnregistrerValeurParDefaut;

            /// <summary> rs_Entrer </summary>
            public static string rs_Entrer;

            /// <summary> rs_EntrezAncienTexte </summary>
            public static string rs_EntrezAncienTexte;

            /// <summary> rs_EntrezMotDePasse </summary>
            public static string rs_EntrezMotDePasse;

            /// <summary> rs_EntrezNouveauMasque </summary>
            public static string rs_EntrezNouveauMasque;

            /// <summary> rs_EntrezNouveauTexte </summary>
            public static string rs_EntrezNouveauTexte;

            /// <summary> rs_EntrezPrefixe </summary>
            public static string rs_EntrezPrefixe;

            /// <summary> rs_EntrezSuffixe </summary>
            public static string rs_EntrezSuffixe;

            /// <summary> rs_EntrezUser_Name </summary>
            public static string rs_EntrezUser_Name;

            /// <summary> rs_EnvoiEmail </summary>
            public static string rs_EnvoiEmail;

            /// <summary> rs_ErrChampIntrouvableDansChampCalcule </summary>
            public static string rs_ErrChampIntrouvableDansChampCalcule;

            /// <summary> rs_ErrCreationCellule </summary>
            public static string rs_ErrCreationCellule;


            /// <summary> rs_ErrCreationFichier </summary>
            public static string rs_ErrCreationFichier;

            /// <summary> rs_ErrCreationListing </summary>
            public static string rs_ErrCreationListing;

            /// <summary> rs_ErrCreationMoteur </summary>
            public static string rs_ErrCreationMoteur;

            /// <summary> rs_ErrCreationReport </summary>
            public static string rs_ErrCreationReport;

            /// <summary> rs_ErrCreationSegment </summary>
            public static string rs_ErrCreationSegment;

            /// <summary> rs_ErrCreationSparkline </summary>
            public static string rs_ErrCreationSparkline;


            /// <summary> rs_ErrCreationTableauCroise </summary>
            public static string rs_ErrCreationTableauCroise;

            /// <summary> rs_ErrCreationTCD </summary>
            public static string rs_ErrCreationTCD;

            /// <summary> rs_ErrEcritureCombo </summary>
            public static string rs_ErrEcritureCombo;

            /// <summary> rs_ErrEcritureCommOOo </summary>
            public static string rs_ErrEcritureCommOOo;

            /// <summary> rs_ErrEcritureCommXL </summary>
            public static string rs_ErrEcritureCommXL;

            /// <summary> rs_ErrEcritureHorodatageOOo </summary>
            public static string rs_ErrEcritureHorodatageOOo;

            /// <summary> rs_ErrEcritureHorodatageXL </summary>
            public static string rs_ErrEcritureHorodatageXL;

            /// <summary> rs_ErrEcritureOOo </summary>
            public static string rs_ErrEcritureOOo;

            /// <summary> rs_ErrEcritureRuptureFiltreOOo </summary>
            public static string rs_ErrEcritureRuptureFiltreOOo;

            /// <summary> rs_ErrEcritureRuptureFiltreXL </summary>
            public static string rs_ErrEcritureRuptureFiltreXL;

            /// <summary> rs_ErrEcritureValeurOOo </summary>
            public static string rs_ErrEcritureValeurOOo;

            /// <summary> rs_ErrEcritureValeurXL </summary>
            public static string rs_ErrEcritureValeurXL;

            /// <summary> rs_ErrEcritureXL </summary>
            public static string rs_ErrEcritureXL;

            /// <summary> rs_ErrEffacementReport </summary>
            public static string rs_ErrEffacementReport;

            /// <summary> rs_ErrEnregistrementClasseur </summary>
            public static string rs_ErrEnregistrementClasseur;

            /// <summary> rs_Erreur </summary>
            public static string rs_Erreur;

            /// <summary> rs_ErreurClasseurProtege </summary>
            public static string rs_ErreurClasseurProtege;


            /// <summary> rs_ErrFiltreAucunPrecedent </summary>
            public static string rs_ErrFiltreAucunPrecedent;

            /// <summary> rs_ErrFiltreAucunSuivant </summary>
            public static string rs_ErrFiltreAucunSuivant;

            /// <summary> rs_ErrFiltreAuto </summary>
            public static string rs_ErrFiltreAuto;

            /// <summary> rs_ErrFiltreGroupeParentNonDefini </summary>
            public static string rs_ErrFiltreGroupeParentNonDefini;

            /// <summary> rs_ErrFiltrePrecedentNonGroupe </summary>
            public static string rs_ErrFiltrePrecedentNonGroupe;

            /// <summary> rs_ErrFiltreSuivantNonGroupe </summary>
            public static string rs_ErrFiltreSuivantNonGroupe;

            /// <summary> rs_ErrFormatAlerte </summary>
            public static string rs_ErrFormatAlerte;

            /// <summary> rs_ErrFormatAlignementHorizontal </summary>
            public static string rs_ErrFormatAlignementHorizontal;

            /// <summary> rs_ErrFormatAlignementVertical </summary>
            public static string rs_ErrFormatAlignementVertical;

            /// <summary> rs_ErrFormatBordure </summary>
            public static string rs_ErrFormatBordure;

            /// <summary> rs_ErrFormatCelluleReport </summary>
            public static string rs_ErrFormatCelluleReport;

            /// <summary> rs_ErrFormatColonneValeurChamp </summary>
            public static string rs_ErrFormatColonneValeurChamp;

            /// <summary> rs_ErrFormatColonneValeurReport </summary>
            public static string rs_ErrFormatColonneValeurReport;

            /// <summary> rs_ErrFormatCouleurFond </summary>
            public static string rs_ErrFormatCouleurFond;

            /// <summary> rs_ErrFormatIndicateurSsTotColonne </summary>
            public static string rs_ErrFormatIndicateurSsTotColonne;

            /// <summary> rs_ErrFormatIndicateurSsTotCroise </summary>
            public static string rs_ErrFormatIndicateurSsTotCroise;

            /// <summary> rs_ErrFormatIndicateurSsTotLigne </summary>
            public static string rs_ErrFormatIndicateurSsTotLigne;

            /// <summary> rs_ErrFormatIndicateurTotColonne </summary>
            public static string rs_ErrFormatIndicateurTotColonne;

            /// <summary> rs_ErrFormatIndicateurTotCroise </summary>
            public static string rs_ErrFormatIndicateurTotCroise;

            /// <summary> rs_ErrFormatIndicateurTotLigne </summary>
            public static string rs_ErrFormatIndicateurTotLigne;

            /// <summary> rs_ErrFormatIndicateurValeurReport </summary>
            public static string rs_ErrFormatIndicateurValeurReport;

            /// <summary> rs_ErrFormatLigneValeurChamp </summary>
            public static string rs_ErrFormatLigneValeurChamp;

            /// <summary> rs_ErrFormatLigneValeurReport </summary>
            public static string rs_ErrFormatLigneValeurReport;

            /// <summary> rs_ErrFormatListing </summary>
            public static string rs_ErrFormatListing;

            /// <summary> rs_ErrFormatListingLibelle </summary>
            public static string rs_ErrFormatListingLibelle;

            /// <summary> rs_ErrFormatListingZebre </summary>
            public static string rs_ErrFormatListingZebre;

            /// <summary> rs_ErrFormatMasqueAffichage </summary>
            public static string rs_ErrFormatMasqueAffichage;

            /// <summary> rs_ErrFormatOrientationTexte </summary>
            public static string rs_ErrFormatOrientationTexte;

            /// <summary> rs_ErrFormatPolice </summary>
            public static string rs_ErrFormatPolice;

            /// <summary> rs_ErrFormatRenvoiAuto </summary>
            public static string rs_ErrFormatRenvoiAuto;

            /// <summary> rs_ErrFormatReport </summary>
            public static string rs_ErrFormatReport;

            /// <summary> rs_ErrFormuleIncorrecte </summary>
            public static string rs_ErrFormuleIncorrecte;

            /// <summary> rs_ErrFusionColonne </summary>
            public static string rs_ErrFusionColonne;

            /// <summary> rs_ErrFusionLigne </summary>
            public static string rs_ErrFusionLigne;

            /// <summary> rs_ErrInitReport </summary>
            public static string rs_ErrInitReport;

            /// <summary> rs_ErrMAJReportCelluleFeuille </summary>
            public static string rs_ErrMAJReportCelluleFeuille;

            /// <summary> rs_ErrMaxValeurListeXL </summary>
            public static string rs_ErrMaxValeurListeXL;

            /// <summary> rs_ErrModeleUtilisationCirculaire </summary>
            public static string rs_ErrModeleUtilisationCirculaire;

            /// <summary> rs_ErrOuvertureRequete </summary>
            public static string rs_ErrOuvertureRequete;

            /// <summary> rs_ErrOuvertureRequeteBuilder </summary>
            public static string rs_ErrOuvertureRequeteBuilder;

            /// <summary> rs_ErrRecupCelluleCommentaire </summary>
            public static string rs_ErrRecupCelluleCommentaire;

            /// <summary> rs_ErrRedimColonneOOo </summary>
            public static string rs_ErrRedimColonneOOo;

            /// <summary> rs_ErrRedimColonneXL </summary>
            public static string rs_ErrRedimColonneXL;

            /// <summary> rs_ErrReportHorsLimite </summary>
            public static string rs_ErrReportHorsLimite;

            /// <summary> rs_ErrTriGlobaleEnregistrementList </summary>
            public static string rs_ErrTriGlobaleEnregistrementList;

            /// <summary> rs_ErrZoomReport </summary>
            public static string rs_ErrZoomReport;

            /// <summary> rs_Espace </summary>
            public static string rs_Espace;

            /// <summary> rs_Et </summary>
            public static string rs_Et;

            /// <summary> rs_ETLAnnulePeriodeEvaluationTerminee </summary>
            public static string rs_ETLAnnulePeriodeEvaluationTerminee;

            /// <summary> rs_Evaluer </summary>
            public static string rs_Evaluer;

            /// <summary> rs_Excel </summary>
            public static string rs_Excel;

            /// <summary> rs_Executer </summary>
            public static string rs_Executer;

            /// <summary> rs_ExecuterTemporairement </summary>
            public static string rs_ExecuterTemporairement;

            /// <summary> rs_ExecuterVide </summary>
            public static string rs_ExecuterVide;

            /// <summary> rs_ExecutionImpossiblePasCelluleActiveOOo </summary>
            public static string rs_ExecutionImpossiblePasCelluleActiveOOo;

            /// <summary> rs_ExecutionImpossiblePasCelluleActiveXL </summary>
            public static string rs_ExecutionImpossiblePasCelluleActiveXL;

            /// <summary> rs_ExecutionImpossiblePasConnexionXL </summary>
            public static string rs_ExecutionImpossiblePasConnexionXL;

            /// <summary> rs_ExecutionRequete </summary>
            public static string rs_ExecutionRequete;

            /// <summary> rs_Expediteur </summary>
            public static string rs_Expediteur;

            /// <summary> rs_ExplicationEvaluationEnCours550AvecFin </summary>
            public static string rs_ExplicationEvaluationEnCours550AvecFin;

            /// <summary> rs_ExplicationEvaluationTermine550 </summary>
            public static string rs_ExplicationEvaluationTermine550;

            /// <summary> rs_ExportPDFPossibleExcel2007 </summary>
            public static string rs_ExportPDFPossibleExcel2007;

            /// <summary> rs_ExportTermine </summary>
            public static string rs_ExportTermine;

            /// <summary> rs_ExtensionNonSupporte </summary>
            public static string rs_ExtensionNonSupporte;

            /// <summary> rs_Extraction </summary>
            public static string rs_Extraction;

            /// <summary> rs_Feuille </summary>
            public static string rs_Feuille;

            /// <summary> rs_FeuilleADupliquerAAucunReportZone </summary>
            public static string rs_FeuilleADupliquerAAucunReportZone;

            /// <summary> rs_FeuilleDetailNonRetrouvee </summary>
            public static string rs_FeuilleDetailNonRetrouvee;

            /// <summary> rs_FeuilleInexistante </summary>
            public static string rs_FeuilleInexistante;

            /// <summary> rs_FichierAideIntrouvable </summary>
            public static string rs_FichierAideIntrouvable;

            /// <summary> rs_FichierAll </summary>
            public static string rs_FichierAll;

            /// <summary> rs_FichierConfiguration </summary>
            public static string rs_FichierConfiguration;

            /// <summary> rs_FichierConfigurationNonParametre </summary>
            public static string rs_FichierConfigurationNonParametre;

            /// <summary> rs_FichierCSV </summary>
            public static string rs_FichierCSV;

            /// <summary> rs_FichierIntrouvable </summary>
            public static string rs_FichierIntrouvable;

            /// <summary> rs_FichierLectureSeule </summary>
            public static string rs_FichierLectureSeule;

            /// <summary> rs_FichierNonImprimable </summary>
            public static string rs_FichierNonImprimable;

            /// <summary> rs_FichierNonRenseigne </summary>
            public static string rs_FichierNonRenseigne;

            /// <summary> rs_FichierSourceInexistant </summary>
            public static string rs_FichierSourceInexistant;

            /// <summary> rs_FichierTexte </summary>
            public static string rs_FichierTexte;

            /// <summary> rs_FichierXL </summary>
            public static string rs_FichierXL;

            /// <summary> rs_FichierXL2007 </summary>
            public static string rs_FichierXL2007;

            /// <summary> rs_FiltreChampReportSupprimer </summary>
            public static string rs_FiltreChampReportSupprimer;


            /// <summary> rs_FiltreChampSupprimer </summary>
            public static string rs_FiltreChampSupprimer;

            /// <summary> rs_FiltreChangerChpDestPourSource </summary>
            public static string rs_FiltreChangerChpDestPourSource;

            /// <summary> rs_FiltreIncorrect </summary>
            public static string rs_FiltreIncorrect;

            /// <summary> rs_FiltreInexistant </summary>
            public static string rs_FiltreInexistant;

            /// <summary> rs_FiltreIntrouvable </summary>
            public static string rs_FiltreIntrouvable;

            /// <summary> rs_FiltreZoneNonExistante </summary>
            public static string rs_FiltreZoneNonExistante;

            /// <summary> rs_FiltreZonesNonExistantes </summary>
            public static string rs_FiltreZonesNonExistantes;

            /// <summary> rs_Fin </summary>
            public static string rs_Fin;

            /// <summary> rs_FinitPar </summary>
            public static string rs_FinitPar;

            /// <summary> rs_FixagePerduVVContinuer </summary>
            public static string rs_FixagePerduVVContinuer;

            /// <summary> rs_FixeAjoutDebut </summary>
            public static string rs_FixeAjoutDebut;

            /// <summary> rs_FixeAjoutFin </summary>
            public static string rs_FixeAjoutFin;

            /// <summary> rs_FixeSansAjout </summary>
            public static string rs_FixeSansAjout;

            /// <summary> rs_FonctionnaliteAlerteAvancee </summary>
            public static string rs_FonctionnaliteAlerteAvancee;

            /// <summary> rs_FonctionnaliteChampTableur </summary>
            public static string rs_FonctionnaliteChampTableur;

            /// <summary> rs_FonctionnaliteFiltreAuto </summary>
            public static string rs_FonctionnaliteFiltreAuto;

            /// <summary> rs_FonctionnaliteFiltreNouvelleInvite </summary>
            public static string rs_FonctionnaliteFiltreNouvelleInvite;

            /// <summary> rs_FonctionnaliteFiltreNouvelleListe </summary>
            public static string rs_FonctionnaliteFiltreNouvelleListe;

            /// <summary> rs_FonctionnaliteFixerZone </summary>
            public static string rs_FonctionnaliteFixerZone;

            /// <summary> rs_FonctionnaliteIncompatible </summary>
            public static string rs_FonctionnaliteIncompatible;

            /// <summary> rs_FonctionnaliteLien </summary>
            public static string rs_FonctionnaliteLien;

            /// <summary> rs_FonctionnaliteRuptureFeuille </summary>
            public static string rs_FonctionnaliteRuptureFeuille;

            /// <summary> rs_FonctionnaliteSymboleTableur </summary>
            public static string rs_FonctionnaliteSymboleTableur;

            /// <summary> rs_FonctionnaliteTCD </summary>
            public static string rs_FonctionnaliteTCD;

            /// <summary> rs_FonctionnaliteZoneListing </summary>
            public static string rs_FonctionnaliteZoneListing;

            /// <summary> rs_FonctionNonDisponibleSDK </summary>
            public static string rs_FonctionNonDisponibleSDK;

            /// <summary> rs_FonctionNonValide </summary>
            public static string rs_FonctionNonValide;

            /// <summary> rs_FonctionPreviousRecordNonAutorisee </summary>
            public static string rs_FonctionPreviousRecordNonAutorisee;

            /// <summary> rs_Format </summary>
            public static string rs_Format;

            /// <summary> rs_FormatDate </summary>
            public static string rs_FormatDate;

            /// <summary> rs_FormatDateIncorrect </summary>
            public static string rs_FormatDateIncorrect;

            /// <summary> rs_FormuleAssistantManuelleDifferent </summary>
            public static string rs_FormuleAssistantManuelleDifferent;

            /// <summary> rs_FormuleCaseWhenNombreParametreImpair </summary>
            public static string rs_FormuleCaseWhenNombreParametreImpair;

            /// <summary> rs_FormuleCaseWhenNombreParametreMinimum3 </summary>
            public static string rs_FormuleCaseWhenNombreParametreMinimum3;

            /// <summary> rs_FormuleImpossibleSansModele </summary>
            public static string rs_FormuleImpossibleSansModele;

            /// <summary> rs_FormuleIncorrecte </summary>
            public static string rs_FormuleIncorrecte;

            /// <summary> rs_FormuleMultiRequeteVide </summary>
            public static string rs_FormuleMultiRequeteVide;

            /// <summary> rs_FormuleNbParamIncorrect </summary>
            public static string rs_FormuleNbParamIncorrect;

            /// <summary> rs_FormuleNonTableCorresConstante </summary>
            public static string rs_FormuleNonTableCorresConstante;

            /// <summary> rs_FormuleSansParametre </summary>
            public static string rs_FormuleSansParametre;

            /// <summary> rs_FormuleTexteQuoteSimple </summary>
            public static string rs_FormuleTexteQuoteSimple;

            /// <summary> rs_FormuleVariableDateFormat </summary>
            public static string rs_FormuleVariableDateFormat;

            /// <summary> rs_FormuleVariableDateTimeFormat </summary>
            public static string rs_FormuleVariableDateTimeFormat;

            /// <summary> rs_FormuleXL </summary>
            public static string rs_FormuleXL;

            /// <summary> rs_FrequenceNonRenseignee </summary>
            public static string rs_FrequenceNonRenseignee;

            /// <summary> rs_Gamme </summary>
            public static string rs_Gamme;

            /// <summary> rs_GammeAdvanced </summary>
            public static string rs_GammeAdvanced;

            /// <summary> rs_GammeLight </summary>
            public static string rs_GammeLight;

            /// <summary> rs_GammeStandard </summary>
            public static string rs_GammeStandard;

            /// <summary> rs_Gauche </summary>
            public static string rs_Gauche;

            /// <summary> rs_General </summary>
            public static string rs_General;

            /// <summary> rs_GestionProjet </summary>
            public static string rs_GestionProjet;

            /// <summary> rs_GestionUtilisateurs </summary>
            public static string rs_GestionUtilisateurs;

            /// <summary> rs_GraphiqueRadarHistogramme </summary>
            public static string rs_GraphiqueRadarHistogramme;

            /// <summary> rs_GraphiqueUniquementSurTableau </summary>
            public static string rs_GraphiqueUniquementSurTableau;

            /// <summary> rs_Groupe </summary>
            public static string rs_Groupe;

            /// <summary> rs_GroupeParentOpeIntrouvable </summary>
            public static string rs_GroupeParentOpeIntrouvable;

            /// <summary> rs_GroupeUtilisateur </summary>
            public static string rs_GroupeUtilisateur;


            /// <summary> rs_Haut </summary>
            public static string rs_Haut;

            /// <summary> rs_Heure </summary>
            public static string rs_Heure;

            /// <summary> rs_HeureDebut </summary>
            public static string rs_HeureDebut;

            /// <summary> rs_HeureFin </summary>
            public static string rs_HeureFin;

            /// <summary> rs_HeureIncident </summary>
            public static string rs_HeureIncident;

            /// <summary> rs_HeureLancement </summary>
            public static string rs_HeureLancement;

            /// <summary> rs_HintAgregationChampOuFormule </summary>
            public static string rs_HintAgregationChampOuFormule;

            /// <summary> rs_HintAgregationDansFormule </summary>
            public static string rs_HintAgregationDansFormule;

            /// <summary> rs_HintODAC </summary>
            public static string rs_HintODAC;

            /// <summary> rs_HintOleDB </summary>
            public static string rs_HintOleDB;

            /// <summary> rs_HTML </summary>
            public static string rs_HTML;

            /// <summary> rs_IdDoitFaire2Caractere </summary>
            public static string rs_IdDoitFaire2Caractere;

            /// <summary> rs_IdExistChanger </summary>
            public static string rs_IdExistChanger;

            /// <summary> rs_IdUniquementLettre </summary>
            public static string rs_IdUniquementLettre;

            /// <summary> rs_Illimite </summary>
            public static string rs_Illimite;

            /// <summary> rs_ImpAccesDonneeTable </summary>
            public static string rs_ImpAccesDonneeTable;

            /// <summary> rs_ImpActiverPlusieursProfilMemeProduit </summary>
            public static string rs_ImpActiverPlusieursProfilMemeProduit;

            /// <summary> rs_ImpAffecterFormatAlerte </summary>
            public static string rs_ImpAffecterFormatAlerte;

            /// <summary> rs_ImpAfficherResultatRequete </summary>
            public static string rs_ImpAfficherResultatRequete;

            /// <summary> rs_ImpChargerImage </summary>
            public static string rs_ImpChargerImage;

            /// <summary> rs_ImpChoisir2FoisMemeTable </summary>
            public static string rs_ImpChoisir2FoisMemeTable;

            /// <summary> rs_ImpCollerModele </summary>
            public static string rs_ImpCollerModele;

            /// <summary> rs_ImpCompterNombreLigne </summary>
            public static string rs_ImpCompterNombreLigne;

            /// <summary> rs_ImpCopierImage </summary>
            public static string rs_ImpCopierImage;

            /// <summary> rs_ImpCreerBase </summary>
            public static string rs_ImpCreerBase;

            /// <summary> rs_ImpCreerBasePasDroitEcriture </summary>
            public static string rs_ImpCreerBasePasDroitEcriture;

            /// <summary> rs_ImpCreerFiltreAdmin </summary>
            public static string rs_ImpCreerFiltreAdmin;

            /// <summary> rs_ImpCreerTable </summary>
            public static string rs_ImpCreerTable;

            /// <summary> rs_ImpEcrireCellule </summary>
            public static string rs_ImpEcrireCellule;

            /// <summary> rs_ImpExecuterReportCalculBD_Precision </summary>
            public static string rs_ImpExecuterReportCalculBD_Precision;

            /// <summary> rs_ImpExecuterReportFixer_Precision </summary>
            public static string rs_ImpExecuterReportFixer_Precision;

            /// <summary> rs_ImpExecuterReportFixerEtCalculBD </summary>
            public static string rs_ImpExecuterReportFixerEtCalculBD;

            /// <summary> rs_ImpExecuterReportFixerEtSymbole </summary>
            public static string rs_ImpExecuterReportFixerEtSymbole;

            /// <summary> rs_ImpExecuterReportPodiumEtCalculBD </summary>
            public static string rs_ImpExecuterReportPodiumEtCalculBD;

            /// <summary> rs_ImpExecuterReportPodiumEtSymbole </summary>
            public static string rs_ImpExecuterReportPodiumEtSymbole;

            /// <summary> rs_ImpGroupeProprietaire </summary>
            public static string rs_ImpGroupeProprietaire;

            /// <summary> rs_ImpInsererDonneeTropGrande </summary>
            public static string rs_ImpInsererDonneeTropGrande;

            /// <summary> rs_ImpLierChpAChpSource </summary>
            public static string rs_ImpLierChpAChpSource;

            /// <summary> rs_ImpLierChpATableSource </summary>
            public static string rs_ImpLierChpATableSource;

            /// <summary> rs_ImpLireChargementMod </summary>
            public static string rs_ImpLireChargementMod;

            /// <summary> rs_ImpLireChemDestMod </summary>
            public static string rs_ImpLireChemDestMod;

            /// <summary> rs_ImpLireChpSupprLigneInsert </summary>
            public static string rs_ImpLireChpSupprLigneInsert;

            /// <summary> rs_ImpLireDateDernierETL </summary>
            public static string rs_ImpLireDateDernierETL;

            /// <summary> rs_ImpLireDateDernierETLOK </summary>
            public static string rs_ImpLireDateDernierETLOK;

            /// <summary> rs_ImpLireDateMAJMod </summary>
            public static string rs_ImpLireDateMAJMod;

            /// <summary> rs_ImpLireDescriptionMod </summary>
            public static string rs_ImpLireDescriptionMod;

            /// <summary> rs_ImpLireDestMod </summary>
            public static string rs_ImpLireDestMod;

            /// <summary> rs_ImpLireDistinctMod </summary>
            public static string rs_ImpLireDistinctMod;

            /// <summary> rs_ImpLireFichier </summary>
            public static string rs_ImpLireFichier;

            /// <summary> rs_ImpLireFreqMAJMod </summary>
            public static string rs_ImpLireFreqMAJMod;

            /// <summary> rs_ImpLireGroupeParentUtilisateur </summary>
            public static string rs_ImpLireGroupeParentUtilisateur;

            /// <summary> rs_ImpLireIsGroupeUtilisateur </summary>
            public static string rs_ImpLireIsGroupeUtilisateur;

            /// <summary> rs_ImpLireIsInclureSourceETL </summary>
            public static string rs_ImpLireIsInclureSourceETL;

            /// <summary> rs_ImpLireIsMajAuto </summary>
            public static string rs_ImpLireIsMajAuto;

            /// <summary> rs_ImpLireModeInsertMod </summary>
            public static string rs_ImpLireModeInsertMod;

            /// <summary> rs_ImpLireNomChamp </summary>
            public static string rs_ImpLireNomChamp;

            /// <summary> rs_ImpLireNomUtilisateur </summary>
            public static string rs_ImpLireNomUtilisateur;

            /// <summary> rs_ImpLireNoOrdreChampBI </summary>
            public static string rs_ImpLireNoOrdreChampBI;

            /// <summary> rs_ImpLirePosHorzMod </summary>
            public static string rs_ImpLirePosHorzMod;

            /// <summary> rs_ImpLirePosVertMod </summary>
            public static string rs_ImpLirePosVertMod;

            /// <summary> rs_ImpLireReqSQLMod </summary>
            public static string rs_ImpLireReqSQLMod;

            /// <summary> rs_ImpLireTailleChamp </summary>
            public static string rs_ImpLireTailleChamp;

            /// <summary> rs_ImpLireTimeOut </summary>
            public static string rs_ImpLireTimeOut;

            /// <summary> rs_ImpLireTypeChamp </summary>
            public static string rs_ImpLireTypeChamp;

            /// <summary> rs_ImpLireZoomMod </summary>
            public static string rs_ImpLireZoomMod;

            /// <summary> rs_ImpModifierMotDePasseUserActiveDirectory </summary>
            public static string rs_ImpModifierMotDePasseUserActiveDirectory;

            /// <summary> rs_ImpModifierProprietaireModele </summary>
            public static string rs_ImpModifierProprietaireModele;

            /// <summary> rs_ImpModifierProprietaireModeleDW </summary>
            public static string rs_ImpModifierProprietaireModeleDW;

            /// <summary> rs_ImpossibleArreterService </summary>
            public static string rs_ImpossibleArreterService;

            /// <summary> rs_Import </summary>
            public static string rs_Import;

            /// <summary> rs_ImportEmailUtilisateur </summary>
            public static string rs_ImportEmailUtilisateur;

            /// <summary> rs_ImportUtilisateur </summary>
            public static string rs_ImportUtilisateur;

            /// <summary> rs_ImpOuvrirFichier </summary>
            public static string rs_ImpOuvrirFichier;

            /// <summary> rs_ImpOuvrirRequete </summary>
            public static string rs_ImpOuvrirRequete;

            /// <summary> rs_ImpPropPlusieurModeleSupprLigneInsert </summary>
            public static string rs_ImpPropPlusieurModeleSupprLigneInsert;

            /// <summary> rs_ImpRecupDescriptionChamps </summary>
            public static string rs_ImpRecupDescriptionChamps;

            /// <summary> rs_ImpRecupInfoMicrosoftOffice </summary>
            public static string rs_ImpRecupInfoMicrosoftOffice;

            /// <summary> rs_ImpRenomAdmin </summary>
            public static string rs_ImpRenomAdmin;

            /// <summary> rs_ImpRenomTableExcel </summary>
            public static string rs_ImpRenomTableExcel;

            /// <summary> rs_ImpRenomTableTexte </summary>
            public static string rs_ImpRenomTableTexte;

            /// <summary> rs_ImpRetrouverReportDeSelection </summary>
            public static string rs_ImpRetrouverReportDeSelection;

            /// <summary> rs_ImpSeConnecterAXL </summary>
            public static string rs_ImpSeConnecterAXL;

            /// <summary> rs_ImpSupprAdmin </summary>
            public static string rs_ImpSupprAdmin;

            /// <summary> rs_ImpSupprChpAdmin </summary>
            public static string rs_ImpSupprChpAdmin;

            /// <summary> rs_ImpSupprConnDsExplorateur </summary>
            public static string rs_ImpSupprConnDsExplorateur;

            /// <summary> rs_ImpSupprMasque </summary>
            public static string rs_ImpSupprMasque;

            /// <summary> rs_ImpSupprModeleAdmin </summary>
            public static string rs_ImpSupprModeleAdmin;

            /// <summary> rs_ImpSupprTable </summary>
            public static string rs_ImpSupprTable;

            /// <summary> rs_ImpSupprTableExcel </summary>
            public static string rs_ImpSupprTableExcel;

            /// <summary> rs_ImpSupprTableHorsDW </summary>
            public static string rs_ImpSupprTableHorsDW;

            /// <summary> rs_ImpSupprTableTexte </summary>
            public static string rs_ImpSupprTableTexte;

            /// <summary> rs_ImpTCDEtRupture </summary>
            public static string rs_ImpTCDEtRupture;


            /// <summary> rs_ImpTrouverCelluleActive </summary>
            public static string rs_ImpTrouverCelluleActive;

            /// <summary> rs_ImpUtiliserModeleSource </summary>
            public static string rs_ImpUtiliserModeleSource;

            /// <summary> rs_ImpVisuConsoModeleSansChargement </summary>
            public static string rs_ImpVisuConsoModeleSansChargement;

            /// <summary> rs_IncidentSurvenu </summary>
            public static string rs_IncidentSurvenu;

            /// <summary> rs_IncompatibiliteChargementReporting </summary>
            public static string rs_IncompatibiliteChargementReporting;

            /// <summary> rs_IncompatibiliteDetecteeAvec </summary>
            public static string rs_IncompatibiliteDetecteeAvec;

            /// <summary> rs_IncompatibiliteModePlan </summary>
            public static string rs_IncompatibiliteModePlan;

            /// <summary> rs_IncompatibiliteReportCellule </summary>
            public static string rs_IncompatibiliteReportCellule;

            /// <summary> rs_Index </summary>
            public static string rs_Index;

            /// <summary> rs_Indexation </summary>
            public static string rs_Indexation;

            /// <summary> rs_IndexationAnnulee </summary>
            public static string rs_IndexationAnnulee;

            /// <summary> rs_IndexationErreur </summary>
            public static string rs_IndexationErreur;

            /// <summary> rs_IndexationTerminee </summary>
            public static string rs_IndexationTerminee;

            /// <summary> rs_IndexNonVide </summary>
            public static string rs_IndexNonVide;

            /// <summary> rs_Indicateur </summary>
            public static string rs_Indicateur;

            /// <summary> rs_InferieurA </summary>
            public static string rs_InferieurA;

            /// <summary> rs_InferieurOuEgalA </summary>
            public static string rs_InferieurOuEgalA;

            /// <summary> rs_InfoChampInsertUpdate </summary>
            public static string rs_InfoChampInsertUpdate;

            /// <summary> rs_Information </summary>
            public static string rs_Information;

            /// <summary> rs_InformixJointureInterverties </summary>
            public static string rs_InformixJointureInterverties;

            /// <summary> rs_InformixJointureMixteSurMmTableInterdit </summary>
            public static string rs_InformixJointureMixteSurMmTableInterdit;

            /// <summary> rs_InitRequeteInsert </summary>
            public static string rs_InitRequeteInsert;

            /// <summary> rs_InitVar </summary>
            public static string rs_InitVar;

            /// <summary> rs_Ins </summary>
            public static string rs_Ins;

            /// <summary> rs_InsertDonneeDW </summary>
            public static string rs_InsertDonneeDW;

            /// <summary> rs_InsertionMultiligneDisponible </summary>
            public static string rs_InsertionMultiligneDisponible;

            /// <summary> rs_InsertionReport </summary>
            public static string rs_InsertionReport;


            /// <summary> rs_InstallerMDAC </summary>
            public static string rs_InstallerMDAC;

            /// <summary> rs_InstallerService </summary>
            public static string rs_InstallerService;

            /// <summary> rs_InterditConnecterAvecGroupe </summary>
            public static string rs_InterditConnecterAvecGroupe;

            /// <summary> rs_InterditDifferenceVariationTriIndicateur </summary>
            public static string rs_InterditDifferenceVariationTriIndicateur;

            /// <summary> rs_InterditModifierTexteFiltre </summary>
            public static string rs_InterditModifierTexteFiltre;

            /// <summary> rs_InterditUtiliserFixerHierarchique </summary>
            public static string rs_InterditUtiliserFixerHierarchique;

            /// <summary> rs_Invite </summary>
            public static string rs_Invite;

            /// <summary> rs_InviteIntrouvable </summary>
            public static string rs_InviteIntrouvable;

            /// <summary> rs_JetonNonLibere </summary>
            public static string rs_JetonNonLibere;

            /// <summary> rs_Jeudi </summary>
            public static string rs_Jeudi;

            /// <summary> rs_JointureExisteDeja </summary>
            public static string rs_JointureExisteDeja;

            /// <summary> rs_JointureRemonteElements </summary>
            public static string rs_JointureRemonteElements;

            /// <summary> rs_Jour </summary>
            public static string rs_Jour;

            /// <summary> rs_Journaux </summary>
            public static string rs_Journaux;

            /// <summary> rs_JourSemaine </summary>
            public static string rs_JourSemaine;

            /// <summary> rs_LancerService </summary>
            public static string rs_LancerService;

            /// <summary> rs_Langues </summary>
            public static string rs_Langues;

            /// <summary> rs_LangueUtilisateur </summary>
            public static string rs_LangueUtilisateur;

            /// <summary> rs_LectureDonneesFTP </summary>
            public static string rs_LectureDonneesFTP;

            /// <summary> rs_LectureRequete </summary>
            public static string rs_LectureRequete;

            /// <summary> rs_LettreAnnee </summary>
            public static string rs_LettreAnnee;

            /// <summary> rs_LettreHeureMajuscule </summary>
            public static string rs_LettreHeureMajuscule;

            /// <summary> rs_LettreHeureMinuscule </summary>
            public static string rs_LettreHeureMinuscule;

            /// <summary> rs_LettreJour </summary>
            public static string rs_LettreJour;

            /// <summary> rs_LettreMinute </summary>
            public static string rs_LettreMinute;

            /// <summary> rs_LettreMois </summary>
            public static string rs_LettreMois;

            /// <summary> rs_LettreSeconde </summary>
            public static string rs_LettreSeconde;

            /// <summary> rs_Libelle </summary>
            public static string rs_Libelle;

            /// <summary> rs_LibelleAutre </summary>
            public static string rs_LibelleAutre;

            /// <summary> rs_Licence </summary>
            public static string rs_Licence;


            /// <summary> rs_LicenceFixeTSEImpossible </summary>
            public static string rs_LicenceFixeTSEImpossible;

            /// <summary> rs_LicenceIncorrecte </summary>
            public static string rs_LicenceIncorrecte;

            /// <summary> rs_LienNonConfigure </summary>
            public static string rs_LienNonConfigure;

            /// <summary> rs_Ligne </summary>
            public static string rs_Ligne;

            /// <summary> rs_LignePatinCouffin </summary>
            public static string rs_LignePatinCouffin;

            /// <summary> rs_Lignes </summary>
            public static string rs_Lignes;

            /// <summary> rs_Liste </summary>
            public static string rs_Liste;

            /// <summary> rs_ListeChampDestinationVide </summary>
            public static string rs_ListeChampDestinationVide;

            /// <summary> rs_ListeChampNomSQLDuplique </summary>
            public static string rs_ListeChampNomSQLDuplique;

            /// <summary> rs_ListeChoixMultiple </summary>
            public static string rs_ListeChoixMultiple;

            /// <summary> rs_ListeDeroulante </summary>
            public static string rs_ListeDeroulante;

            /// <summary> rs_ListeMod </summary>
            public static string rs_ListeMod;

            /// <summary> rs_ListeTable </summary>
            public static string rs_ListeTable;

            /// <summary> rs_Listing </summary>
            public static string rs_Listing;

            /// <summary> rs_Logique </summary>
            public static string rs_Logique;

            /// <summary> rs_Lundi </summary>
            public static string rs_Lundi;

            /// <summary> rs_Machine </summary>
            public static string rs_Machine;

            /// <summary> rs_MAJChampDW </summary>
            public static string rs_MAJChampDW;

            /// <summary> rs_MAJFeuille </summary>
            public static string rs_MAJFeuille;

            /// <summary> rs_MAJTerminee </summary>
            public static string rs_MAJTerminee;

            /// <summary> rs_Mardi </summary>
            public static string rs_Mardi;

            /// <summary> rs_MarquerModeleUtile </summary>
            public static string rs_MarquerModeleUtile;

            /// <summary> rs_MasqueAffichage </summary>
            public static string rs_MasqueAffichage;

            /// <summary> rs_MasqueExisteDeja </summary>
            public static string rs_MasqueExisteDeja;

            /// <summary> rs_MasqueIdentique </summary>
            public static string rs_MasqueIdentique;

            /// <summary> rs_MasqueOOoInvalide </summary>
            public static string rs_MasqueOOoInvalide;

            /// <summary> rs_Mathematique </summary>
            public static string rs_Mathematique;

            /// <summary> rs_MauvaisNbreChampRequete </summary>
            public static string rs_MauvaisNbreChampRequete;

            /// <summary> rs_Maximum </summary>
            public static string rs_Maximum;

            /// <summary> rs_Mercredi </summary>
            public static string rs_Mercredi;

            /// <summary> rs_Message </summary>
            public static string rs_Message;

            /// <summary> rs_MessageIncompatibilite </summary>
            public static string rs_MessageIncompatibilite;

            /// <summary> rs_MessageInconnu </summary>
            public static string rs_MessageInconnu;

            /// <summary> rs_Minimum </summary>
            public static string rs_Minimum;


            /// <summary> rs_Minute </summary>
            public static string rs_Minute;

            /// <summary> rs_MiseAJour </summary>
            public static string rs_MiseAJour;

            /// <summary> rs_MiseAJourDejaEnCours </summary>
            public static string rs_MiseAJourDejaEnCours;

            /// <summary> rs_MiseAJourWorkbookSansSauvegarde </summary>
            public static string rs_MiseAJourWorkbookSansSauvegarde;

            /// <summary> rs_ModeGraphiqueAfficherLibelle </summary>
            public static string rs_ModeGraphiqueAfficherLibelle;

            /// <summary> rs_ModeInsertion </summary>
            public static string rs_ModeInsertion;

            /// <summary> rs_ModeInsertionNonRenseigne </summary>
            public static string rs_ModeInsertionNonRenseigne;

            /// <summary> rs_Modele </summary>
            public static string rs_Modele;

            /// <summary> rs_Modele_Conso </summary>
            public static string rs_Modele_Conso;

            /// <summary> rs_Modele_Excel </summary>
            public static string rs_Modele_Excel;

            /// <summary> rs_Modele_Simple </summary>
            public static string rs_Modele_Simple;

            /// <summary> rs_Modele_Texte </summary>
            public static string rs_Modele_Texte;

            /// <summary> rs_ModeleChercheExistePasDansDossierRemplace </summary>
            public static string rs_ModeleChercheExistePasDansDossierRemplace;

            /// <summary> rs_ModeleConso </summary>
            public static string rs_ModeleConso;

            /// <summary> rs_ModeleCreeVersionSuperieure </summary>
            public static string rs_ModeleCreeVersionSuperieure;

            /// <summary> rs_ModeleDejaDsDossier </summary>
            public static string rs_ModeleDejaDsDossier;

            /// <summary> rs_ModeleDestCSVDiffuseVVContinuer </summary>
            public static string rs_ModeleDestCSVDiffuseVVContinuer;

            /// <summary> rs_ModeleExcel </summary>
            public static string rs_ModeleExcel;

            /// <summary> rs_ModeleExistePasDsDossier </summary>
            public static string rs_ModeleExistePasDsDossier;

            /// <summary> rs_ModeleHeterogene </summary>
            public static string rs_ModeleHeterogene;

            /// <summary> rs_ModeleIntrouvable </summary>
            public static string rs_ModeleIntrouvable;

            /// <summary> rs_ModeleIntrouvableFiltreUtilisateur </summary>
            public static string rs_ModeleIntrouvableFiltreUtilisateur;

            /// <summary> rs_ModeleNonAutorise </summary>
            public static string rs_ModeleNonAutorise;

            /// <summary> rs_ModeleNonCompatible </summary>
            public static string rs_ModeleNonCompatible;

            /// <summary> rs_ModeleRemplaceExistePasDansDossierAChercher </summary>
            public static string rs_ModeleRemplaceExistePasDansDossierAChercher;

            /// <summary> rs_ModeleSansChargementAvecTransformationData </summary>
            public static string rs_ModeleSansChargementAvecTransformationData;

            /// <summary> rs_ModeleSansChargementInterdit </summary>
            public static string rs_ModeleSansChargementInterdit;

            /// <summary> rs_ModeleSimple </summary>
            public static string rs_ModeleSimple;

            /// <summary> rs_ModeleSourceExportCSV </summary>
            public static string rs_ModeleSourceExportCSV;

            /// <summary> rs_ModeleSourceIntrouvable </summary>
            public static string rs_ModeleSourceIntrouvable;

            /// <summary> rs_ModeleSourceTableIntrouvable </summary>
            public static string rs_ModeleSourceTableIntrouvable;

            /// <summary> rs_ModelesPlanifies </summary>
            public static string rs_ModelesPlanifies;

            /// <summary> rs_ModeleTexte </summary>
            public static string rs_ModeleTexte;

            /// <summary> rs_ModeleUtiliseAutreUser </summary>
            public static string rs_ModeleUtiliseAutreUser;

            /// <summary> rs_ModExistChanger </summary>
            public static string rs_ModExistChanger;

            /// <summary> rs_Modification </summary>
            public static string rs_Modification;

            /// <summary> rs_ModificationConditionDesactiveChampVVContinuer </summary>
            public static string rs_ModificationConditionDesactiveChampVVContinuer;

            /// <summary> rs_ModificationParLotDejaEnCours </summary>
            public static string rs_ModificationParLotDejaEnCours;

            /// <summary> rs_ModificationParLotTermine </summary>
            public static string rs_ModificationParLotTermine;

            /// <summary> rs_ModPasCharge </summary>
            public static string rs_ModPasCharge;

            /// <summary> rs_ModSsChgtImpSource </summary>
            public static string rs_ModSsChgtImpSource;

            /// <summary> rs_ModSsChpBI </summary>
            public static string rs_ModSsChpBI;

            /// <summary> rs_Mois </summary>
            public static string rs_Mois;

            /// <summary> rs_MotDePasse </summary>
            public static string rs_MotDePasse;

            /// <summary> rs_MotDePasseAncienIncorrect </summary>
            public static string rs_MotDePasseAncienIncorrect;

            /// <summary> rs_MotDePasseDansHistorique </summary>
            public static string rs_MotDePasseDansHistorique;

            /// <summary> rs_MotDePasseDoitChanger </summary>
            public static string rs_MotDePasseDoitChanger;

            /// <summary> rs_MotDePasseIncorrect </summary>
            public static string rs_MotDePasseIncorrect;

            /// <summary> rs_MotDePassePassAssezTypeCaractereDifferent </summary>
            public static string rs_MotDePassePassAssezTypeCaractereDifferent;

            /// <summary> rs_MotDePassePerime </summary>
            public static string rs_MotDePassePerime;

            /// <summary> rs_MotDePasseTropCourt </summary>
            public static string rs_MotDePasseTropCourt;

            /// <summary> rs_Moyenne </summary>
            public static string rs_Moyenne;

            /// <summary> rs_NbElemLigneDiff </summary>
            public static string rs_NbElemLigneDiff;

            /// <summary> rs_NbreConnexionSimultanee </summary>
            public static string rs_NbreConnexionSimultanee;

            /// <summary> rs_NeCommencePasPar </summary>
            public static string rs_NeCommencePasPar;

            /// <summary> rs_NeContientPas </summary>
            public static string rs_NeContientPas;

            /// <summary> rs_NeFinitPasPar </summary>
            public static string rs_NeFinitPasPar;

            /// <summary> rs_NePasRechercher </summary>
            public static string rs_NePasRechercher;

            /// <summary> rs_NePasRemplacer </summary>
            public static string rs_NePasRemplacer;

            /// <summary> rs_NePlusAfficher </summary>
            public static string rs_NePlusAfficher;

            /// <summary> rs_NePlusDemander </summary>
            public static string rs_NePlusDemander;

            /// <summary> rs_Nom </summary>
            public static string rs_Nom;

            /// <summary> rs_NombreDe </summary>
            public static string rs_NombreDe;

            /// <summary> rs_NombreDeColonne </summary>
            public static string rs_NombreDeColonne;

            /// <summary> rs_NombreDeLigne </summary>
            public static string rs_NombreDeLigne;

            /// <summary> rs_NombreDeSsDoublon </summary>
            public static string rs_NombreDeSsDoublon;

            /// <summary> rs_NombreMaxValeurSelectionne </summary>
            public static string rs_NombreMaxValeurSelectionne;

            /// <summary> rs_NomConditionNonValide </summary>
            public static string rs_NomConditionNonValide;

            /// <summary> rs_NomDeLaTable </summary>
            public static string rs_NomDeLaTable;

            /// <summary> rs_NomDossier </summary>
            public static string rs_NomDossier;

            /// <summary> rs_NomExistChanger </summary>
            public static string rs_NomExistChanger;

            /// <summary> rs_NomFeuille </summary>
            public static string rs_NomFeuille;

            /// <summary> rs_NomIndexDejaPris </summary>
            public static string rs_NomIndexDejaPris;

            /// <summary> rs_NomModele </summary>
            public static string rs_NomModele;

            /// <summary> rs_NomPasVide </summary>
            public static string rs_NomPasVide;

            /// <summary> rs_NomPremCaracPasBon </summary>
            public static string rs_NomPremCaracPasBon;

            /// <summary> rs_NomProjet </summary>
            public static string rs_NomProjet;

            /// <summary> rs_NomReporting </summary>
            public static string rs_NomReporting;

            /// <summary> rs_NomSQL </summary>
            public static string rs_NomSQL;

            /// <summary> rs_NomSQLDejaPris </summary>
            public static string rs_NomSQLDejaPris;

            /// <summary> rs_NomSQLMotCle </summary>
            public static string rs_NomSQLMotCle;

            /// <summary> rs_NomSQLNonValide </summary>
            public static string rs_NomSQLNonValide;

            /// <summary> rs_NomTableNonRenseigne </summary>
            public static string rs_NomTableNonRenseigne;

            /// <summary> rs_NomTableSQLDejaPris </summary>
            public static string rs_NomTableSQLDejaPris;

            /// <summary> rs_NomTropLong </summary>
            public static string rs_NomTropLong;

            /// <summary> rs_NomZoneInterdit </summary>
            public static string rs_NomZoneInterdit;

            /// <summary> rs_Non </summary>
            public static string rs_Non;

            /// <summary> rs_NonCompatibleConditionGraphTitre </summary>
            public static string rs_NonCompatibleConditionGraphTitre;

            /// <summary> rs_NonComprisEntre </summary>
            public static string rs_NonComprisEntre;

            /// <summary> rs_NonDefini </summary>
            public static string rs_NonDefini;

            /// <summary> rs_NouveauDossier </summary>
            public static string rs_NouveauDossier;

            /// <summary> rs_NouveauMasque </summary>
            public static string rs_NouveauMasque;

            /// <summary> rs_NouveauNomDossier </summary>
            public static string rs_NouveauNomDossier;

            /// <summary> rs_NouvelElement </summary>
            public static string rs_NouvelElement;

            /// <summary> rs_NouvelleAdresse </summary>
            public static string rs_NouvelleAdresse;

            /// <summary> rs_NouvInvite </summary>
            public static string rs_NouvInvite;

            /// <summary> rs_NouvListe </summary>
            public static string rs_NouvListe;

            /// <summary> rs_NouvMotDePasse </summary>
            public static string rs_NouvMotDePasse;

            /// <summary> rs_NouvNomDiffusion </summary>
            public static string rs_NouvNomDiffusion;

            /// <summary> rs_NouvNomPage </summary>
            public static string rs_NouvNomPage;

            /// <summary> rs_NouvNomReport </summary>
            public static string rs_NouvNomReport;

            /// <summary> rs_NouvNomReporting </summary>
            public static string rs_NouvNomReporting;

            /// <summary> rs_NouvNomTable </summary>
            public static string rs_NouvNomTable;

            /// <summary> rs_Numerique </summary>
            public static string rs_Numerique;

            /// <summary> rs_NumeroLigne </summary>
            public static string rs_NumeroLigne;

            /// <summary> rs_OK </summary>
            public static string rs_OK;

            /// <summary> rs_OpenOfficeOrg </summary>
            public static string rs_OpenOfficeOrg;

            /// <summary> rs_OperateurLogiqueIntrouvable </summary>
            public static string rs_OperateurLogiqueIntrouvable;

            /// <summary> rs_OptimDataTotalCalculFormule </summary>
            public static string rs_OptimDataTotalCalculFormule;

            /// <summary> rs_OptimisationTotalCalculeFormule </summary>
            public static string rs_OptimisationTotalCalculeFormule;

            /// <summary> rs_OptionDe </summary>
            public static string rs_OptionDe;

            /// <summary> rs_Options </summary>
            public static string rs_Options;

            /// <summary> rs_OptionsReport </summary>
            public static string rs_OptionsReport;

            /// <summary> rs_Ou </summary>
            public static string rs_Ou;

            /// <summary> rs_Oui </summary>
            public static string rs_Oui;

            /// <summary> rs_OuvertureRequete </summary>
            public static string rs_OuvertureRequete;

            /// <summary> rs_OuvrirBD </summary>
            public static string rs_OuvrirBD;

            /// <summary> rs_OuvrirFichierCSV </summary>
            public static string rs_OuvrirFichierCSV;

            /// <summary> rs_OuvrirFichierSource </summary>
            public static string rs_OuvrirFichierSource;

            /// <summary> rs_Page </summary>
            public static string rs_Page;

            /// <summary> rs_ParametrageReport </summary>
            public static string rs_ParametrageReport;

            /// <summary> rs_ParametreIdentiqueDW </summary>
            public static string rs_ParametreIdentiqueDW;

            /// <summary> rs_ParamVide </summary>
            public static string rs_ParamVide;

            /// <summary> rs_ParentheseFerIntrouvable </summary>
            public static string rs_ParentheseFerIntrouvable;

            /// <summary> rs_ParentheseFerIntrouvableFonction </summary>
            public static string rs_ParentheseFerIntrouvableFonction;

            /// <summary> rs_ParentheseOuvIntrouvableFonction </summary>
            public static string rs_ParentheseOuvIntrouvableFonction;

            /// <summary> rs_PasserExecutionAvecDonnee </summary>
            public static string rs_PasserExecutionAvecDonnee;

            /// <summary> rs_PasserExecutionSansDonnee </summary>
            public static string rs_PasserExecutionSansDonnee;

            /// <summary> rs_PDF </summary>
            public static string rs_PDF;

            /// <summary> rs_PDFCreatorInstaller </summary>
            public static string rs_PDFCreatorInstaller;

            /// <summary> rs_PDFCreatorReinstaller </summary>
            public static string rs_PDFCreatorReinstaller;

            /// <summary> rs_PensezRelancerService </summary>
            public static string rs_PensezRelancerService;

            /// <summary> rs_PeriodeEvaluation </summary>
            public static string rs_PeriodeEvaluation;

            /// <summary> rs_PeriodeEvaluationTerminee </summary>
            public static string rs_PeriodeEvaluationTerminee;

            /// <summary> rs_PgDn </summary>
            public static string rs_PgDn;

            /// <summary> rs_PgUp </summary>
            public static string rs_PgUp;

            /// <summary> rs_PiloteNonAccessible </summary>
            public static string rs_PiloteNonAccessible;

            /// <summary> rs_Podium </summary>
            public static string rs_Podium;

            /// <summary> rs_PodiumSurIndicateurVVTriSurIndicateur </summary>
            public static string rs_PodiumSurIndicateurVVTriSurIndicateur;

            /// <summary> rs_PortIncorrect </summary>
            public static string rs_PortIncorrect;

            /// <summary> rs_PortIdentique </summary>
            public static string rs_PortIdentique;

            /// <summary> rs_PosteServerNonRenseigne </summary>
            public static string rs_PosteServerNonRenseigne;

            /// <summary> rs_Pourcentage </summary>
            public static string rs_Pourcentage;

            /// <summary> rs_PourcentageColonneParRapportA </summary>
            public static string rs_PourcentageColonneParRapportA;

            /// <summary> rs_PourcentageSerieParRapportA </summary>
            public static string rs_PourcentageSerieParRapportA;

            /// <summary> rs_PouvezDebrancherCleUSB </summary>
            public static string rs_PouvezDebrancherCleUSB;

            /// <summary> rs_PouvezPasUtiliser </summary>
            public static string rs_PouvezPasUtiliser;

            /// <summary> rs_PPactif </summary>
            public static string rs_PPactif;

            /// <summary> rs_PrefixerPar </summary>
            public static string rs_PrefixerPar;

            /// <summary> rs_PrevisualisationEchoue </summary>
            public static string rs_PrevisualisationEchoue;

            /// <summary> rs_PrevisualiserReport </summary>
            public static string rs_PrevisualiserReport;

            /// <summary> rs_ProblemeAuthentification </summary>
            public static string rs_ProblemeAuthentification;

            /// <summary> rs_ProblemeCommunicationServeur </summary>
            public static string rs_ProblemeCommunicationServeur;

            /// <summary> rs_ProblemeCommunicationServeur1 </summary>
            public static string rs_ProblemeCommunicationServeur1;

            /// <summary> rs_ProblemeCommunicationServeur2 </summary>
            public static string rs_ProblemeCommunicationServeur2;

            /// <summary> rs_ProblemeCommunicationServeur3_VISTA </summary>
            public static string rs_ProblemeCommunicationServeur3_VISTA;

            /// <summary> rs_ProblemeCommunicationServeur3_XP </summary>
            public static string rs_ProblemeCommunicationServeur3_XP;

            /// <summary> rs_ProblemeCommunicationServeur4_VISTA </summary>
            public static string rs_ProblemeCommunicationServeur4_VISTA;

            /// <summary> rs_ProblemeCommunicationServeur4_XP </summary>
            public static string rs_ProblemeCommunicationServeur4_XP;

            /// <summary> rs_ProblemeCommunicationServeur5 </summary>
            public static string rs_ProblemeCommunicationServeur5;

            /// <summary> rs_ProblemeCommunicationServeur6 </summary>
            public static string rs_ProblemeCommunicationServeur6;

            /// <summary> rs_ProblemeCommunicationServeur7 </summary>
            public static string rs_ProblemeCommunicationServeur7;

            /// <summary> rs_ProblemeCommunicationServeur8 </summary>
            public static string rs_ProblemeCommunicationServeur8;

            /// <summary> rs_ProblemeConnexion </summary>
            public static string rs_ProblemeConnexion;

            /// <summary> rs_ProblemeConnexionBaseDonnees </summary>
            public static string rs_ProblemeConnexionBaseDonnees;

            /// <summary> rs_ProblemeConnexionDatawarehouse </summary>
            public static string rs_ProblemeConnexionDatawarehouse;

            /// <summary> rs_ProblemeConnexionNorvalix </summary>
            public static string rs_ProblemeConnexionNorvalix;

            /// <summary> rs_ProblemeCreationClePrimaire </summary>
            public static string rs_ProblemeCreationClePrimaire;

            /// <summary> rs_ProblemeDesactivation </summary>
            public static string rs_ProblemeDesactivation;

            /// <summary> rs_ProblemeLectureFichier </summary>
            public static string rs_ProblemeLectureFichier;

            /// <summary> rs_ProblemeOuvertureClasseurFAQ </summary>
            public static string rs_ProblemeOuvertureClasseurFAQ;

            /// <summary> rs_ProblemeRenommageConnexion </summary>
            public static string rs_ProblemeRenommageConnexion;

            /// <summary> rs_ProblemeSauvegardeFeuille </summary>
            public static string rs_ProblemeSauvegardeFeuille;

            /// <summary> rs_ProblemeServeur </summary>
            public static string rs_ProblemeServeur;

            /// <summary> rs_ProblemeSupprimerTable </summary>
            public static string rs_ProblemeSupprimerTable;

            /// <summary> rs_Produit </summary>
            public static string rs_Produit;

            /// <summary> rs_ProduitInconnu </summary>
            public static string rs_ProduitInconnu;


            /// <summary> rs_ProduitInterdit </summary>
            public static string rs_ProduitInterdit;

            /// <summary> rs_ProduitInterditMicroPointe </summary>
            public static string rs_ProduitInterditMicroPointe;

            /// <summary> rs_ProduitInutilisable </summary>
            public static string rs_ProduitInutilisable;

            /// <summary> rs_Projet </summary>
            public static string rs_Projet;

            /// <summary> rs_ProjetCorrompu </summary>
            public static string rs_ProjetCorrompu;

            /// <summary> rs_ProjetInaccessibleNonCharge </summary>
            public static string rs_ProjetInaccessibleNonCharge;

            /// <summary> rs_ProjetInconnu </summary>
            public static string rs_ProjetInconnu;

            /// <summary> rs_ProjetNePossedePasAttribut </summary>
            public static string rs_ProjetNePossedePasAttribut;

            /// <summary> rs_ProlongerEvaluation </summary>
            public static string rs_ProlongerEvaluation;

            /// <summary> rs_Proprietaire </summary>
            public static string rs_Proprietaire;

            /// <summary> rs_ProprieteJointure </summary>
            public static string rs_ProprieteJointure;

            /// <summary> rs_ProprieteLiensVirtuels </summary>
            public static string rs_ProprieteLiensVirtuels;

            /// <summary> rs_ProprieteLienVirtuel </summary>
            public static string rs_ProprieteLienVirtuel;

            /// <summary> rs_ProprieteNonDisponibleChampTableur </summary>
            public static string rs_ProprieteNonDisponibleChampTableur;

            /// <summary> rs_PtDestCorresPasAChamp </summary>
            public static string rs_PtDestCorresPasAChamp;

            /// <summary> rs_PtVirgule1Necessaire </summary>
            public static string rs_PtVirgule1Necessaire;

            /// <summary> rs_PtVirgule2Necessaire </summary>
            public static string rs_PtVirgule2Necessaire;

            /// <summary> rs_PurgerTableDW </summary>
            public static string rs_PurgerTableDW;

            /// <summary> rs_PurgerTableDWReussi </summary>
            public static string rs_PurgerTableDWReussi;

            /// <summary> rs_Qualification </summary>
            public static string rs_Qualification;

            /// <summary> rs_QualificationDans </summary>
            public static string rs_QualificationDans;


            /// <summary> rs_Quitter </summary>
            public static string rs_Quitter;

            /// <summary> rs_RechargerETL </summary>
            public static string rs_RechargerETL;

            /// <summary> rs_RechercherCleUSB </summary>
            public static string rs_RechercherCleUSB;

            /// <summary> rs_ReChercheTable </summary>
            public static string rs_ReChercheTable;

            /// <summary> rs_Recursion </summary>
            public static string rs_Recursion;

            /// <summary> rs_RecursionReport </summary>
            public static string rs_RecursionReport;

            /// <summary> rs_RecursionFiltreInvite </summary>
            public static string rs_RecursionFiltreInvite;

            /// <summary> rs_RecursionFiltreListe </summary>
            public static string rs_RecursionFiltreListe;

            /// <summary> rs_RecursionFiltreZone </summary>
            public static string rs_RecursionFiltreZone;

            /// <summary> rs_ReinstallationFireBirdServerClassique </summary>
            public static string rs_ReinstallationFireBirdServerClassique;

            /// <summary> rs_RelancerOOo </summary>
            public static string rs_RelancerOOo;

            /// <summary> rs_Remplacer </summary>
            public static string rs_Remplacer;

            /// <summary> rs_RenommerChamp </summary>
            public static string rs_RenommerChamp;

            /// <summary> rs_Report </summary>
            public static string rs_Report;

            /// <summary> rs_ReportAlertePossedePasAlerte </summary>
            public static string rs_ReportAlertePossedePasAlerte;

            /// <summary> rs_ReportCreeVersionSuperieure </summary>
            public static string rs_ReportCreeVersionSuperieure;

            /// <summary> rs_ReportExistChanger </summary>
            public static string rs_ReportExistChanger;

            /// <summary> rs_ReportFinal </summary>
            public static string rs_ReportFinal;

            /// <summary> rs_ReportImpacte </summary>
            public static string rs_ReportImpacte;

            /// <summary> rs_Reporting </summary>
            public static string rs_Reporting;

            /// <summary> rs_ReportingCreeVersionSuperieure </summary>
            public static string rs_ReportingCreeVersionSuperieure;

            /// <summary> rs_ReportingExisteChanger </summary>
            public static string rs_ReportingExisteChanger;

            /// <summary> rs_ReportingPage </summary>
            public static string rs_ReportingPage;

            /// <summary> rs_ReportIntrouvable </summary>
            public static string rs_ReportIntrouvable;

            /// <summary> rs_ReportMisAJour </summary>
            public static string rs_ReportMisAJour;

            /// <summary> rs_ReportPerduVVContinuer </summary>
            public static string rs_ReportPerduVVContinuer;

            /// <summary> rs_ReportRepositionne </summary>
            public static string rs_ReportRepositionne;

            /// <summary> rs_Requete </summary>
            public static string rs_Requete;

            /// <summary> rs_RequeteMetaDonneeNonGere </summary>
            public static string rs_RequeteMetaDonneeNonGere;

            /// <summary> rs_ReseauLocal </summary>
            public static string rs_ReseauLocal;

            /// <summary> rs_Resultat </summary>
            public static string rs_Resultat;

            /// <summary> rs_Rupture </summary>
            public static string rs_Rupture;

            /// <summary> rs_RuptureEtZoneListing </summary>
            public static string rs_RuptureEtZoneListing;

            /// <summary> rs_SaisissezNomReport </summary>
            public static string rs_SaisissezNomReport;

            /// <summary> rs_SaisissezNomTable </summary>
            public static string rs_SaisissezNomTable;

            /// <summary> rs_SaisissezNouveauLibelle </summary>
            public static string rs_SaisissezNouveauLibelle;

            /// <summary> rs_SaisissezNouvelElement </summary>
            public static string rs_SaisissezNouvelElement;

            /// <summary> rs_Samedi </summary>
            public static string rs_Samedi;

            /// <summary> rs_SansChargement </summary>
            public static string rs_SansChargement;

            /// <summary> rs_Sauvegarde </summary>
            public static string rs_Sauvegarde;

            /// <summary> rs_SauvegardeEnCours </summary>
            public static string rs_SauvegardeEnCours;

            /// <summary> rs_SchemaInvalide </summary>
            public static string rs_SchemaInvalide;

            /// <summary> rs_Seconde </summary>
            public static string rs_Seconde;

            /// <summary> rs_SelectCheminMySystem </summary>
            public static string rs_SelectCheminMySystem;

            /// <summary> rs_SelectCibleUnique </summary>
            public static string rs_SelectCibleUnique;

            /// <summary> rs_SelectDossierDestination </summary>
            public static string rs_SelectDossierDestination;

            /// <summary> rs_SelectDossierSauvegarde </summary>
            public static string rs_SelectDossierSauvegarde;

            /// <summary> rs_SelectDossierSetup </summary>
            public static string rs_SelectDossierSetup;

            /// <summary> rs_SelectionnerCleInsertUpdate </summary>
            public static string rs_SelectionnerCleInsertUpdate;

            /// <summary> rs_SelectionInsuffisantePourZoom </summary>
            public static string rs_SelectionInsuffisantePourZoom;

            /// <summary> rs_SelectTablePourRenommer </summary>
            public static string rs_SelectTablePourRenommer;

            /// <summary> rs_SelectUneTablePourRenommer </summary>
            public static string rs_SelectUneTablePourRenommer;

            /// <summary> rs_Semaine </summary>
            public static string rs_Semaine;

            /// <summary> rs_SeparateurBibliothequeTable </summary>
            public static string rs_SeparateurBibliothequeTable;


            /// <summary> rs_SequenceInterdite </summary>
            public static string rs_SequenceInterdite;

            /// <summary> rs_Serie </summary>
            public static string rs_Serie;

            /// <summary> rs_ServeurAccedePasProjet </summary>
            public static string rs_ServeurAccedePasProjet;

            /// <summary> rs_ServeurFTP </summary>
            public static string rs_ServeurFTP;

            /// <summary> rs_ServeurPasDroitEcritureUtilisateur </summary>
            public static string rs_ServeurPasDroitEcritureUtilisateur;

            /// <summary> rs_ServeurRepondPas </summary>
            public static string rs_ServeurRepondPas;

            /// <summary> rs_ServiceArrete </summary>
            public static string rs_ServiceArrete;

            /// <summary> rs_ServiceEnCoursArret </summary>
            public static string rs_ServiceEnCoursArret;

            /// <summary> rs_ServiceEnCoursDemarrage </summary>
            public static string rs_ServiceEnCoursDemarrage;

            /// <summary> rs_ServiceEnCoursRelancement </summary>
            public static string rs_ServiceEnCoursRelancement;

            /// <summary> rs_ServiceLance </summary>
            public static string rs_ServiceLance;

            /// <summary> rs_ServiceNonInstalle </summary>
            public static string rs_ServiceNonInstalle;

            /// <summary> rs_ServicePause </summary>
            public static string rs_ServicePause;

            /// <summary> rs_Session </summary>
            public static string rs_Session;

            /// <summary> rs_Seul1000ValeurAffiche </summary>
            public static string rs_Seul1000ValeurAffiche;

            /// <summary> rs_Shift </summary>
            public static string rs_Shift;

            /// <summary> rs_Si </summary>
            public static string rs_Si;

            /// <summary> rs_Sinon </summary>
            public static string rs_Sinon;

            /// <summary> rs_Slicer </summary>
            public static string rs_Slicer;

            /// <summary> rs_Somme </summary>
            public static string rs_Somme;

            /// <summary> rs_SousReport </summary>
            public static string rs_SousReport;

            /// <summary> rs_SousTotaux </summary>
            public static string rs_SousTotaux;

            /// <summary> rs_Sparklines </summary>
            public static string rs_Sparklines;

            /// <summary> rs_SQLDialect3Delim </summary>
            public static string rs_SQLDialect3Delim;

            /// <summary> rs_SQLSourceDataSetOpen </summary>
            public static string rs_SQLSourceDataSetOpen;

            /// <summary> rs_SuffixerPar </summary>
            public static string rs_SuffixerPar;

            /// <summary> rs_SuperieurA </summary>
            public static string rs_SuperieurA;

            /// <summary> rs_SuperieurOuEgalA </summary>
            public static string rs_SuperieurOuEgalA;

            /// <summary> rs_SuppChpConso </summary>
            public static string rs_SuppChpConso;


            /// <summary> rs_Suppr </summary>
            public static string rs_Suppr;

            /// <summary> rs_SupprAncienneTable </summary>
            public static string rs_SupprAncienneTable;

            /// <summary> rs_SupprDesactiveClassementDesChampsVVContinuer </summary>
            public static string rs_SupprDesactiveClassementDesChampsVVContinuer;

            /// <summary> rs_SupprDesactiveClassementDuChampVVContinuer </summary>
            public static string rs_SupprDesactiveClassementDuChampVVContinuer;

            /// <summary> rs_SupprDWInterdit </summary>
            public static string rs_SupprDWInterdit;

            /// <summary> rs_SupprEnregistrement </summary>
            public static string rs_SupprEnregistrement;

            /// <summary> rs_SuppressionCleInsertUpdate </summary>
            public static string rs_SuppressionCleInsertUpdate;

            /// <summary> rs_SuppressionCleTableInsertUpdate </summary>
            public static string rs_SuppressionCleTableInsertUpdate;

            /// <summary> rs_SupprFeuilleObsolete </summary>
            public static string rs_SupprFeuilleObsolete;

            /// <summary> rs_SupprIndex </summary>
            public static string rs_SupprIndex;

            /// <summary> rs_SupprLiensVirtuels </summary>
            public static string rs_SupprLiensVirtuels;

            /// <summary> rs_SupprLienVirtuel </summary>
            public static string rs_SupprLienVirtuel;

            /// <summary> rs_SupprLigneInsert </summary>
            public static string rs_SupprLigneInsert;

            /// <summary> rs_SupprProjet </summary>
            public static string rs_SupprProjet;

            /// <summary> rs_SupprTableInsert </summary>
            public static string rs_SupprTableInsert;

            /// <summary> rs_SupprUnIndex </summary>
            public static string rs_SupprUnIndex;

            /// <summary> rs_SuprrimerMacro </summary>
            public static string rs_SuprrimerMacro;

            /// <summary> rs_StructureCSVIncorrecte </summary>
            public static string rs_StructureCSVIncorrecte;

            /// <summary> rs_SVNEditerConflit </summary>
            public static string rs_SVNEditerConflit;

            /// <summary> rs_SVNFichierConflit </summary>
            public static string rs_SVNFichierConflit;

            /// <summary> rs_SVNRevert </summary>
            public static string rs_SVNRevert;

            /// <summary> rs_SymboleCalculePar </summary>
            public static string rs_SymboleCalculePar;

            /// <summary> rs_SyntaxeAbs </summary>
            public static string rs_SyntaxeAbs;


            /// <summary> rs_SyntaxeAnd </summary>
            public static string rs_SyntaxeAnd;

            /// <summary> rs_SyntaxeBoolToStr </summary>
            public static string rs_SyntaxeBoolToStr;

            /// <summary> rs_SyntaxeCapitalize </summary>
            public static string rs_SyntaxeCapitalize;

            /// <summary> rs_SyntaxeCaseWhen </summary>
            public static string rs_SyntaxeCaseWhen;

            /// <summary> rs_SyntaxeCeil </summary>
            public static string rs_SyntaxeCeil;

            /// <summary> rs_SyntaxeChar </summary>
            public static string rs_SyntaxeChar;

            /// <summary> rs_SyntaxeClassique </summary>
            public static string rs_SyntaxeClassique;

            /// <summary> rs_SyntaxeConcat </summary>
            public static string rs_SyntaxeConcat;

            /// <summary> rs_SyntaxeConnectionName </summary>
            public static string rs_SyntaxeConnectionName;

            /// <summary> rs_SyntaxeConnexionName </summary>
            public static string rs_SyntaxeConnexionName;

            /// <summary> rs_SyntaxeCopy </summary>
            public static string rs_SyntaxeCopy;

            /// <summary> rs_SyntaxeCorrecte </summary>
            public static string rs_SyntaxeCorrecte;

            /// <summary> rs_SyntaxeCorres </summary>
            public static string rs_SyntaxeCorres;

            /// <summary> rs_SyntaxeCurrToDate </summary>
            public static string rs_SyntaxeCurrToDate;

            /// <summary> rs_SyntaxeCurrToDateTime </summary>
            public static string rs_SyntaxeCurrToDateTime;

            /// <summary> rs_SyntaxeCurrToStr </summary>
            public static string rs_SyntaxeCurrToStr;

            /// <summary> rs_SyntaxeCurrToTime </summary>
            public static string rs_SyntaxeCurrToTime;

            /// <summary> rs_SyntaxeDate </summary>
            public static string rs_SyntaxeDate;

            /// <summary> rs_SyntaxeDateOf </summary>
            public static string rs_SyntaxeDateOf;

            /// <summary> rs_SyntaxeDateSAPToDate </summary>
            public static string rs_SyntaxeDateSAPToDate;

            /// <summary> rs_SyntaxeDateTimeToCurr </summary>
            public static string rs_SyntaxeDateTimeToCurr;

            /// <summary> rs_SyntaxeDateTimeToStr </summary>
            public static string rs_SyntaxeDateTimeToStr;

            /// <summary> rs_SyntaxeDateToDateSAP </summary>
            public static string rs_SyntaxeDateToDateSAP;

            /// <summary> rs_SyntaxeDateToStr </summary>
            public static string rs_SyntaxeDateToStr;

            /// <summary> rs_SyntaxeDayOf </summary>
            public static string rs_SyntaxeDayOf;

            /// <summary> rs_SyntaxeDayOfTheWeek </summary>
            public static string rs_SyntaxeDayOfTheWeek;

            /// <summary> rs_SyntaxeDayOfTheYear </summary>
            public static string rs_SyntaxeDayOfTheYear;

            /// <summary> rs_SyntaxeDaysInAMonth </summary>
            public static string rs_SyntaxeDaysInAMonth;

            /// <summary> rs_SyntaxeDaysInAYear </summary>
            public static string rs_SyntaxeDaysInAYear;

            /// <summary> rs_SyntaxeDaysInMonth </summary>
            public static string rs_SyntaxeDaysInMonth;

            /// <summary> rs_SyntaxeDaysInYear </summary>
            public static string rs_SyntaxeDaysInYear;

            /// <summary> rs_SyntaxeDaySpan </summary>
            public static string rs_SyntaxeDaySpan;

            /// <summary> rs_SyntaxeDelete </summary>
            public static string rs_SyntaxeDelete;

            /// <summary> rs_SyntaxeEncodeDate </summary>
            public static string rs_SyntaxeEncodeDate;

            /// <summary> rs_SyntaxeETLDate </summary>
            public static string rs_SyntaxeETLDate;

            /// <summary> rs_SyntaxeETLDateOK </summary>
            public static string rs_SyntaxeETLDateOK;

            /// <summary> rs_SyntaxeExp </summary>
            public static string rs_SyntaxeExp;

            /// <summary> rs_SyntaxeExtract </summary>
            public static string rs_SyntaxeExtract;

            /// <summary> rs_SyntaxeFalse </summary>
            public static string rs_SyntaxeFalse;

            /// <summary> rs_SyntaxeFloor </summary>
            public static string rs_SyntaxeFloor;

            /// <summary> rs_SyntaxeHourOf </summary>
            public static string rs_SyntaxeHourOf;

            /// <summary> rs_SyntaxeHourSpan </summary>
            public static string rs_SyntaxeHourSpan;

            /// <summary> rs_SyntaxeIf </summary>
            public static string rs_SyntaxeIf;

            /// <summary> rs_SyntaxeIfNullZero </summary>
            public static string rs_SyntaxeIfNullZero;

            /// <summary> rs_SyntaxeInc </summary>
            public static string rs_SyntaxeInc;

            /// <summary> rs_SyntaxeIncDay </summary>
            public static string rs_SyntaxeIncDay;

            /// <summary> rs_SyntaxeIncHour </summary>
            public static string rs_SyntaxeIncHour;

            /// <summary> rs_SyntaxeIncMinute </summary>
            public static string rs_SyntaxeIncMinute;

            /// <summary> rs_SyntaxeIncMonth </summary>
            public static string rs_SyntaxeIncMonth;

            /// <summary> rs_SyntaxeIncSecond </summary>
            public static string rs_SyntaxeIncSecond;

            /// <summary> rs_SyntaxeIncWeek </summary>
            public static string rs_SyntaxeIncWeek;

            /// <summary> rs_SyntaxeIncYear </summary>
            public static string rs_SyntaxeIncYear;

            /// <summary> rs_SyntaxeInformix </summary>
            public static string rs_SyntaxeInformix;

            /// <summary> rs_SyntaxeInsert </summary>
            public static string rs_SyntaxeInsert;

            /// <summary> rs_SyntaxeIsNull </summary>
            public static string rs_SyntaxeIsNull;

            /// <summary> rs_SyntaxeLeftStr </summary>
            public static string rs_SyntaxeLeftStr;

            /// <summary> rs_SyntaxeLength </summary>
            public static string rs_SyntaxeLength;

            /// <summary> rs_SyntaxeLowerCase </summary>
            public static string rs_SyntaxeLowerCase;

            /// <summary> rs_SyntaxeMax </summary>
            public static string rs_SyntaxeMax;

            /// <summary> rs_SyntaxeMin </summary>
            public static string rs_SyntaxeMin;

            /// <summary> rs_SyntaxeMinuteOf </summary>
            public static string rs_SyntaxeMinuteOf;

            /// <summary> rs_SyntaxeMinuteOfTheDay </summary>
            public static string rs_SyntaxeMinuteOfTheDay;

            /// <summary> rs_SyntaxeMinuteSpan </summary>
            public static string rs_SyntaxeMinuteSpan;

            /// <summary> rs_SyntaxeMod </summary>
            public static string rs_SyntaxeMod;

            /// <summary> rs_SyntaxeModelFullName </summary>
            public static string rs_SyntaxeModelFullName;

            /// <summary> rs_SyntaxeModelName </summary>
            public static string rs_SyntaxeModelName;

            /// <summary> rs_SyntaxeMonthOf </summary>
            public static string rs_SyntaxeMonthOf;

            /// <summary> rs_SyntaxeMonthSpan </summary>
            public static string rs_SyntaxeMonthSpan;

            /// <summary> rs_SyntaxeNot </summary>
            public static string rs_SyntaxeNot;

            /// <summary> rs_SyntaxeNow </summary>
            public static string rs_SyntaxeNow;

            /// <summary> rs_SyntaxeNull </summary>
            public static string rs_SyntaxeNull;

            /// <summary> rs_SyntaxeOr </summary>
            public static string rs_SyntaxeOr;

            /// <summary> rs_SyntaxeOracle </summary>
            public static string rs_SyntaxeOracle;

            /// <summary> rs_SyntaxePos </summary>
            public static string rs_SyntaxePos;

            /// <summary> rs_SyntaxePosEx </summary>
            public static string rs_SyntaxePosEx;

            /// <summary> rs_SyntaxePower </summary>
            public static string rs_SyntaxePower;

            /// <summary> rs_SyntaxePreviousRecord </summary>
            public static string rs_SyntaxePreviousRecord;

            /// <summary> rs_SyntaxeQuote </summary>
            public static string rs_SyntaxeQuote;

            /// <summary> rs_SyntaxeRandom </summary>
            public static string rs_SyntaxeRandom;

            /// <summary> rs_SyntaxeReEncodeDate </summary>
            public static string rs_SyntaxeReEncodeDate;

            /// <summary> rs_SyntaxeRepeatLeft </summary>
            public static string rs_SyntaxeRepeatLeft;

            /// <summary> rs_SyntaxeRepeatRight </summary>
            public static string rs_SyntaxeRepeatRight;

            /// <summary> rs_SyntaxeRightStr </summary>
            public static string rs_SyntaxeRightStr;

            /// <summary> rs_SyntaxeRound </summary>
            public static string rs_SyntaxeRound;

            /// <summary> rs_SyntaxeRoundTo </summary>
            public static string rs_SyntaxeRoundTo;

            /// <summary> rs_SyntaxeSecondOf </summary>
            public static string rs_SyntaxeSecondOf;

            /// <summary> rs_SyntaxeSecondOfTheHour </summary>
            public static string rs_SyntaxeSecondOfTheHour;

            /// <summary> rs_SyntaxeSecondSpan </summary>
            public static string rs_SyntaxeSecondSpan;

            /// <summary> rs_SyntaxeSign </summary>
            public static string rs_SyntaxeSign;

            /// <summary> rs_SyntaxeSqr </summary>
            public static string rs_SyntaxeSqr;

            /// <summary> rs_SyntaxeSqrt </summary>
            public static string rs_SyntaxeSqrt;

            /// <summary> rs_SyntaxeStringReplace </summary>
            public static string rs_SyntaxeStringReplace;

            /// <summary> rs_SyntaxeStrToBool </summary>
            public static string rs_SyntaxeStrToBool;

            /// <summary> rs_SyntaxeStrToCurr </summary>
            public static string rs_SyntaxeStrToCurr;

            /// <summary> rs_SyntaxeStrToDate </summary>
            public static string rs_SyntaxeStrToDate;

            /// <summary> rs_SyntaxeStrToDateTime </summary>
            public static string rs_SyntaxeStrToDateTime;

            /// <summary> rs_SyntaxeStrToTime </summary>
            public static string rs_SyntaxeStrToTime;

            /// <summary> rs_SyntaxeTimeOf </summary>
            public static string rs_SyntaxeTimeOf;

            /// <summary> rs_SyntaxeTimeToStr </summary>
            public static string rs_SyntaxeTimeToStr;

            /// <summary> rs_SyntaxeTrim </summary>
            public static string rs_SyntaxeTrim;

            /// <summary> rs_SyntaxeTrimLeft </summary>
            public static string rs_SyntaxeTrimLeft;

            /// <summary> rs_SyntaxeTrimRight </summary>
            public static string rs_SyntaxeTrimRight;

            /// <summary> rs_SyntaxeTrue </summary>
            public static string rs_SyntaxeTrue;

            /// <summary> rs_SyntaxeTrunc </summary>
            public static string rs_SyntaxeTrunc;

            /// <summary> rs_SyntaxeTruncTo </summary>
            public static string rs_SyntaxeTruncTo;

            /// <summary> rs_SyntaxeUppercase </summary>
            public static string rs_SyntaxeUppercase;

            /// <summary> rs_SyntaxeVariable </summary>
            public static string rs_SyntaxeVariable;

            /// <summary> rs_SyntaxeWeekOf </summary>
            public static string rs_SyntaxeWeekOf;

            /// <summary> rs_SyntaxeWeekOfTheMonth </summary>
            public static string rs_SyntaxeWeekOfTheMonth;

            /// <summary> rs_SyntaxeWeekSpan </summary>
            public static string rs_SyntaxeWeekSpan;

            /// <summary> rs_SyntaxeYearOf </summary>
            public static string rs_SyntaxeYearOf;

            /// <summary> rs_SyntaxeYearSpan </summary>
            public static string rs_SyntaxeYearSpan;

            /// <summary> rs_SyntaxeZone </summary>
            public static string rs_SyntaxeZone;

            /// <summary> rs_Tab </summary>
            public static string rs_Tab;

            /// <summary> rs_Table </summary>
            public static string rs_Table;

            /// <summary> rs_Tableau </summary>
            public static string rs_Tableau;

            /// <summary> rs_TableCorrespondanceIntrouvable </summary>
            public static string rs_TableCorrespondanceIntrouvable;

            /// <summary> rs_TableExistant </summary>
            public static string rs_TableExistant;

            /// <summary> rs_TableExistChanger </summary>
            public static string rs_TableExistChanger;

            /// <summary> rs_TableIntrouvable </summary>
            public static string rs_TableIntrouvable;

            /// <summary> rs_TableIntrouvableDsModele </summary>
            public static string rs_TableIntrouvableDsModele;

            /// <summary> rs_TableSupprimee </summary>
            public static string rs_TableSupprimee;

            /// <summary> rs_TailleColonne </summary>
            public static string rs_TailleColonne;

            /// <summary> rs_TailleCommentaireConseil </summary>
            public static string rs_TailleCommentaireConseil;

            /// <summary> rs_TailleCommentaireReduite </summary>
            public static string rs_TailleCommentaireReduite;

            /// <summary> rs_TailleCommentaireTropGrande </summary>
            public static string rs_TailleCommentaireTropGrande;

            /// <summary> rs_TailleDoitEtreSupAZero </summary>
            public static string rs_TailleDoitEtreSupAZero;

            /// <summary> rs_TailleLigne </summary>
            public static string rs_TailleLigne;

            /// <summary> rs_TempEcoule </summary>
            public static string rs_TempEcoule;

            /// <summary> rs_TempRestantEstime </summary>
            public static string rs_TempRestantEstime;

            /// <summary> rs_TempsReel </summary>
            public static string rs_TempsReel;

            /// <summary> rs_TempTotal </summary>
            public static string rs_TempTotal;

            /// <summary> rs_TentativeMotDePasse </summary>
            public static string rs_TentativeMotDePasse;

            /// <summary> rs_Termine </summary>
            public static string rs_Termine;

            /// <summary> rs_TesterLaJointure </summary>
            public static string rs_TesterLaJointure;

            /// <summary> rs_TesterLesJointures </summary>
            public static string rs_TesterLesJointures;

            /// <summary> rs_Texte </summary>
            public static string rs_Texte;

            /// <summary> rs_TexteInutileChamp </summary>
            public static string rs_TexteInutileChamp;

            /// <summary> rs_TexteInutileFonction </summary>
            public static string rs_TexteInutileFonction;

            /// <summary> rs_TexteJointureExterne </summary>
            public static string rs_TexteJointureExterne;

            /// <summary> rs_TexteJointureSimple </summary>
            public static string rs_TexteJointureSimple;

            /// <summary> rs_TexteJointureTotale </summary>
            public static string rs_TexteJointureTotale;

            /// <summary> rs_TimeOutNonRenseigne </summary>
            public static string rs_TimeOutNonRenseigne;

            /// <summary> rs_Titre </summary>
            public static string rs_Titre;

            /// <summary> rs_Total </summary>
            public static string rs_Total;

            /// <summary> rs_Totaux </summary>
            public static string rs_Totaux;

            /// <summary> rs_Tous </summary>
            public static string rs_Tous;

            /// <summary> rs_ToutVoir </summary>
            public static string rs_ToutVoir;

            /// <summary> rs_TraductionManqueCle </summary>
            public static string rs_TraductionManqueCle;

            /// <summary> rs_Traitement </summary>
            public static string rs_Traitement;

            /// <summary> rs_TraitementEnregistrement </summary>
            public static string rs_TraitementEnregistrement;

            /// <summary> rs_TraitementRequete </summary>
            public static string rs_TraitementRequete;

            /// <summary> rs_TransactionDejaActive </summary>
            public static string rs_TransactionDejaActive;

            /// <summary> rs_TransfertFTP </summary>
            public static string rs_TransfertFTP;

            /// <summary> rs_TransformationIncorrecteBoucleInfinie </summary>
            public static string rs_TransformationIncorrecteBoucleInfinie;

            /// <summary> rs_Tri </summary>
            public static string rs_Tri;

            /// <summary> rs_TropCleUSBTrouvee </summary>
            public static string rs_TropCleUSBTrouvee;

            /// <summary> rs_TropConnection </summary>
            public static string rs_TropConnection;

            /// <summary> rs_TropOperateurLogique </summary>
            public static string rs_TropOperateurLogique;

            /// <summary> rs_Type </summary>
            public static string rs_Type;

            /// <summary> rs_TypeChamp </summary>
            public static string rs_TypeChamp;

            /// <summary> rs_TypeFormuleDiffTypeChamp </summary>
            public static string rs_TypeFormuleDiffTypeChamp;

            /// <summary> rs_TypeInconnu </summary>
            public static string rs_TypeInconnu;

            /// <summary> rs_TypeJointureNonRenseigne </summary>
            public static string rs_TypeJointureNonRenseigne;

            /// <summary> rs_TypeModInconnu </summary>
            public static string rs_TypeModInconnu;

            /// <summary> rs_UrlNorvalixFichierIdentique </summary>
            public static string rs_UrlNorvalixFichierIdentique;

            /// <summary> rs_User_Name </summary>
            public static string rs_User_Name;

            /// <summary> rs_Utilisateur </summary>
            public static string rs_Utilisateur;

            /// <summary> rs_UtilisateurAnonyme </summary>
            public static string rs_UtilisateurAnonyme;

            /// <summary> rs_UtilisateurChangerTypeInterdit </summary>
            public static string rs_UtilisateurChangerTypeInterdit;

            /// <summary> rs_UtilisateurExistChanger </summary>
            public static string rs_UtilisateurExistChanger;

            /// <summary> rs_UtilisateurGroupe </summary>
            public static string rs_UtilisateurGroupe;

            /// <summary> rs_UtilisateurInconnu </summary>
            public static string rs_UtilisateurInconnu;

            /// <summary> rs_UtilisateurIntrouvable </summary>
            public static string rs_UtilisateurIntrouvable;

            /// <summary> rs_UtilisateurModeleInterdit </summary>
            public static string rs_UtilisateurModeleInterdit;

            /// <summary> rs_UtilisateurParentIntrouvable </summary>
            public static string rs_UtilisateurParentIntrouvable;


            /// <summary> rs_UtilisateurPropPeutModifFiltre </summary>
            public static string rs_UtilisateurPropPeutModifFiltre;

            /// <summary> rs_ValeurAllQuePourEgalContient </summary>
            public static string rs_ValeurAllQuePourEgalContient;

            /// <summary> rs_ValeurChampSQLMultiRequeteImpossible </summary>
            public static string rs_ValeurChampSQLMultiRequeteImpossible;

            /// <summary> rs_ValeurDefautNonCorrespondante </summary>
            public static string rs_ValeurDefautNonCorrespondante;

            /// <summary> rs_ValeurDejaPresenteDansListe </summary>
            public static string rs_ValeurDejaPresenteDansListe;

            /// <summary> rs_ValeurNonUnique </summary>
            public static string rs_ValeurNonUnique;

            /// <summary> rs_ValeurNullNonAutorisee </summary>
            public static string rs_ValeurNullNonAutorisee;

            /// <summary> rs_ValeurPasBool </summary>
            public static string rs_ValeurPasBool;

            /// <summary> rs_ValeurPasDate </summary>
            public static string rs_ValeurPasDate;

            /// <summary> rs_ValeurPasDateTime </summary>
            public static string rs_ValeurPasDateTime;

            /// <summary> rs_ValeurPasNum </summary>
            public static string rs_ValeurPasNum;

            /// <summary> rs_ValeurPasTime </summary>
            public static string rs_ValeurPasTime;

            /// <summary> rs_ValeurSouPas </summary>
            public static string rs_ValeurSouPas;

            /// <summary> rs_ValeurVideQuePourEgalDifferent </summary>
            public static string rs_ValeurVideQuePourEgalDifferent;

            /// <summary> rs_VariableInexistantDansConnection </summary>
            public static string rs_VariableInexistantDansConnection;

            /// <summary> rs_Variables </summary>
            public static string rs_Variables;

            /// <summary> rs_Vendredi </summary>
            public static string rs_Vendredi;

            /// <summary> rs_VerifierModeleExisteDansDossier </summary>
            public static string rs_VerifierModeleExisteDansDossier;

            /// <summary> rs_Version </summary>
            public static string rs_Version;

            /// <summary> rs_VeuillezEntrerNomProjet </summary>
            public static string rs_VeuillezEntrerNomProjet;

            /// <summary> rs_VeuillezEntrerNomTable </summary>
            public static string rs_VeuillezEntrerNomTable;

            /// <summary> rs_VeuillezEntrerValeurAlerte2007 </summary>
            public static string rs_VeuillezEntrerValeurAlerte2007;

            /// <summary> rs_VeuillezFermerExcel </summary>
            public static string rs_VeuillezFermerExcel;

            /// <summary> rs_VeuillezFermerOpenOffice </summary>
            public static string rs_VeuillezFermerOpenOffice;

            /// <summary> rs_VeuillezFermerXInstanceXL </summary>
            public static string rs_VeuillezFermerXInstanceXL;

            /// <summary> rs_VeuillezModifierVersion </summary>
            public static string rs_VeuillezModifierVersion;

            /// <summary> rs_VeuillezOuvrirXl </summary>
            public static string rs_VeuillezOuvrirXl;

            /// <summary> rs_VeuillezOuvrirXLAvantBuilder </summary>
            public static string rs_VeuillezOuvrirXLAvantBuilder;

            /// <summary> rs_VeuillezPreciserAlerte2007 </summary>
            public static string rs_VeuillezPreciserAlerte2007;

            /// <summary> rs_VeuillezRelancerServiceChangementPort </summary>
            public static string rs_VeuillezRelancerServiceChangementPort;

            /// <summary> rs_VeuillezRenseignerEnvironementNorvalixFichier </summary>
            public static string rs_VeuillezRenseignerEnvironementNorvalixFichier;

            /// <summary> rs_VeuillezRenseignerNomZoneListing </summary>
            public static string rs_VeuillezRenseignerNomZoneListing;

            /// <summary> rs_VeuillezRenseignerPublicKeyNorvalixFichier </summary>
            public static string rs_VeuillezRenseignerPublicKeyNorvalixFichier;

            /// <summary> rs_VeuillezRenseignerUrlNorvalixFichier </summary>
            public static string rs_VeuillezRenseignerUrlNorvalixFichier;

            /// <summary> rs_VeuillezRetirerBordureSurEntete </summary>
            public static string rs_VeuillezRetirerBordureSurEntete;

            /// <summary> rs_VeuillezSaisirBibliotheque </summary>
            public static string rs_VeuillezSaisirBibliotheque;

            /// <summary> rs_VeuillezSaisirNomDossier </summary>
            public static string rs_VeuillezSaisirNomDossier;

            /// <summary> rs_VeuillezSaisirNomChamp </summary>
            public static string rs_VeuillezSaisirNomChamp;

            /// <summary> rs_VeuillezSaisirNomModele </summary>
            public static string rs_VeuillezSaisirNomModele;

            /// <summary> rs_VeuillezSaisirNomZone </summary>
            public static string rs_VeuillezSaisirNomZone;

            /// <summary> rs_VeuillezSaisirTaille </summary>
            public static string rs_VeuillezSaisirTaille;

            /// <summary> rs_VeuillezSaisirValeurEntiere </summary>
            public static string rs_VeuillezSaisirValeurEntiere;

            /// <summary> rs_VeuillezSelectionnerAlerte2007 </summary>
            public static string rs_VeuillezSelectionnerAlerte2007;

            /// <summary> rs_VeuillezUtiliserIndicateurGraphique </summary>
            public static string rs_VeuillezUtiliserIndicateurGraphique;

            /// <summary> rs_VeuillezVerifierChampsFormule </summary>
            public static string rs_VeuillezVerifierChampsFormule;

            /// <summary> rs_ViewerPlusCurseurEnDehors </summary>
            public static string rs_ViewerPlusCurseurEnDehors;

            /// <summary> rs_ViewerPlusEcraserReportBuilder </summary>
            public static string rs_ViewerPlusEcraserReportBuilder;

            /// <summary> rs_ViewerPlusInterdit </summary>
            public static string rs_ViewerPlusInterdit;

            /// <summary> rs_ViewerPlusModifierReportNonAutorise </summary>
            public static string rs_ViewerPlusModifierReportNonAutorise;

            /// <summary> rs_ViewerPlusSupprimerReportNonAutorise </summary>
            public static string rs_ViewerPlusSupprimerReportNonAutorise;

            /// <summary> rs_Visible </summary>
            public static string rs_Visible;


            /// <summary> rs_VistaAdministrateur </summary>
            public static string rs_VistaAdministrateur;

            /// <summary> rs_VoirFAQ </summary>
            public static string rs_VoirFAQ;

            /// <summary> rs_VoirUniquementFormule </summary>
            public static string rs_VoirUniquementFormule;

            /// <summary> rs_VVActiverNouvSauvegardeAuto </summary>
            public static string rs_VVActiverNouvSauvegardeAuto;

            /// <summary> rs_VVAfficherToutesValeurs </summary>
            public static string rs_VVAfficherToutesValeurs;

            /// <summary> rs_VVAnnulTraitement </summary>
            public static string rs_VVAnnulTraitement;

            /// <summary> rs_VVAppliquerSyntaxeSQL </summary>
            public static string rs_VVAppliquerSyntaxeSQL;

            /// <summary> rs_VVChangerModeleAlerte </summary>
            public static string rs_VVChangerModeleAlerte;

            /// <summary> rs_VVConserverTitreReport </summary>
            public static string rs_VVConserverTitreReport;

            /// <summary> rs_VVContinuer </summary>
            public static string rs_VVContinuer;

            /// <summary> rs_VVContinuerReinitialiserDateETL </summary>
            public static string rs_VVContinuerReinitialiserDateETL;

            /// <summary> rs_VVContinuerReinitialiserDateETLModeleCleInsertUpdate </summary>
            public static string rs_VVContinuerReinitialiserDateETLModeleCleInsertUpdate;

            /// <summary> rs_VVContinuerReinitialiserDateETLModele </summary>
            public static string rs_VVContinuerReinitialiserDateETLModele;

            /// <summary> rs_VVContinuerModifDisponibilite </summary>
            public static string rs_VVContinuerModifDisponibilite;

            /// <summary> rs_VVDefinirAdresseCenter </summary>
            public static string rs_VVDefinirAdresseCenter;

            /// <summary> rs_VVEcraserReport </summary>
            public static string rs_VVEcraserReport;

            /// <summary> rs_VVEffacerFormule </summary>
            public static string rs_VVEffacerFormule;

            /// <summary> rs_VVEnregDiffusionModif </summary>
            public static string rs_VVEnregDiffusionModif;

            /// <summary> rs_VVEnregListTable </summary>
            public static string rs_VVEnregListTable;

            /// <summary> rs_VVEnregModif </summary>
            public static string rs_VVEnregModif;

            /// <summary> rs_VVEnregModeleModif </summary>
            public static string rs_VVEnregModeleModif;

            /// <summary> rs_VVEnregReportingModif </summary>
            public static string rs_VVEnregReportingModif;

            /// <summary> rs_VVInstallerMAJ </summary>
            public static string rs_VVInstallerMAJ;

            /// <summary> rs_VVMAJChampList </summary>
            public static string rs_VVMAJChampList;

            /// <summary> rs_VVRecupererParamReportTableur </summary>
            public static string rs_VVRecupererParamReportTableur;

            /// <summary> rs_VVRecupererParamReportTableurSousReport </summary>
            public static string rs_VVRecupererParamReportTableurSousReport;

            /// <summary> rs_VVRedefinirParamConf </summary>
            public static string rs_VVRedefinirParamConf;

            /// <summary> rs_VVRemplacerModeleReporting </summary>
            public static string rs_VVRemplacerModeleReporting;

            /// <summary> rs_VVRenommerChamp </summary>
            public static string rs_VVRenommerChamp;

            /// <summary> rs_VVRenommerProjet </summary>
            public static string rs_VVRenommerProjet;

            /// <summary> rs_VVRetirerDiffusionDossier </summary>
            public static string rs_VVRetirerDiffusionDossier;

            /// <summary> rs_VVRetirerDiffusionModele </summary>
            public static string rs_VVRetirerDiffusionModele;

            /// <summary> rs_VVSuppChpDest </summary>
            public static string rs_VVSuppChpDest;

            /// <summary> rs_VVSuppChpDestChpUtiliseDsDW </summary>
            public static string rs_VVSuppChpDestChpUtiliseDsDW;

            /// <summary> rs_VVSupprCondition </summary>
            public static string rs_VVSupprCondition;

            /// <summary> rs_VVSuppDiffusion </summary>
            public static string rs_VVSuppDiffusion;

            /// <summary> rs_VVSuppFiltre </summary>
            public static string rs_VVSuppFiltre;

            /// <summary> rs_VVSuppGroupeFiltre </summary>
            public static string rs_VVSuppGroupeFiltre;

            /// <summary> rs_VVSuppLaConn </summary>
            public static string rs_VVSuppLaConn;

            /// <summary> rs_VVSuppLaJointSelected </summary>
            public static string rs_VVSuppLaJointSelected;

            /// <summary> rs_VVSuppLangue </summary>
            public static string rs_VVSuppLangue;

            /// <summary> rs_VVSuppLaTableSelected </summary>
            public static string rs_VVSuppLaTableSelected;

            /// <summary> rs_VVSuppLeChp </summary>
            public static string rs_VVSuppLeChp;

            /// <summary> rs_VVSuppLeDossier </summary>
            public static string rs_VVSuppLeDossier;

            /// <summary> rs_VVSuppLeMod </summary>
            public static string rs_VVSuppLeMod;

            /// <summary> rs_VVSuppLeModLien </summary>
            public static string rs_VVSuppLeModLien;

            /// <summary> rs_VVSupprChampDico </summary>
            public static string rs_VVSupprChampDico;

            /// <summary> rs_VVSupprChampPodium </summary>
            public static string rs_VVSupprChampPodium;

            /// <summary> rs_VVSupprChampsPodium </summary>
            public static string rs_VVSupprChampsPodium;

            /// <summary> rs_VVSupprChampSupprLigneInsertion </summary>
            public static string rs_VVSupprChampSupprLigneInsertion;

            /// <summary> rs_VVSupprLeLienVirtuelSelected </summary>
            public static string rs_VVSupprLeLienVirtuelSelected;

            /// <summary> rs_VVSupprReport </summary>
            public static string rs_VVSupprReport;

            /// <summary> rs_VVSupprReportAssocie </summary>
            public static string rs_VVSupprReportAssocie;

            /// <summary> rs_VVSupprReporting </summary>
            public static string rs_VVSupprReporting;

            /// <summary> rs_VVSupprRequete </summary>
            public static string rs_VVSupprRequete;

            /// <summary> rs_VVSupprPage </summary>
            public static string rs_VVSupprPage;

            /// <summary> rs_VVSupprTableAssocieeAuModele </summary>
            public static string rs_VVSupprTableAssocieeAuModele;

            /// <summary> rs_VVSupprTableDuDW </summary>
            public static string rs_VVSupprTableDuDW;

            /// <summary> rs_VVSupprTousElementModele </summary>
            public static string rs_VVSupprTousElementModele;

            /// <summary> rs_VVSupprTouteRequete </summary>
            public static string rs_VVSupprTouteRequete;

            /// <summary> rs_VVSuppTableCorrespondance </summary>
            public static string rs_VVSuppTableCorrespondance;

            /// <summary> rs_VVSuppTitre </summary>
            public static string rs_VVSuppTitre;

            /// <summary> rs_VVSuppTtFiltre </summary>
            public static string rs_VVSuppTtFiltre;

            /// <summary> rs_VVSuppTtJoint </summary>
            public static string rs_VVSuppTtJoint;

            /// <summary> rs_VVSuppTtJointSelected </summary>
            public static string rs_VVSuppTtJointSelected;

            /// <summary> rs_VVSuppTtLienVirtuel </summary>
            public static string rs_VVSuppTtLienVirtuel;

            /// <summary> rs_VVSuppTtLienVirtuelSelected </summary>
            public static string rs_VVSuppTtLienVirtuelSelected;

            /// <summary> rs_VVSuppTtTableCorresSelected </summary>
            public static string rs_VVSuppTtTableCorresSelected;

            /// <summary> rs_VVSuppTtTableSelected </summary>
            public static string rs_VVSuppTtTableSelected;

            /// <summary> rs_VVSuppTtTransfo </summary>
            public static string rs_VVSuppTtTransfo;

            /// <summary> rs_VVSuppUnReport </summary>
            public static string rs_VVSuppUnReport;

            /// <summary> rs_VVSuppUtilisateur </summary>
            public static string rs_VVSuppUtilisateur;

            /// <summary> rs_VVTrierCroissant </summary>
            public static string rs_VVTrierCroissant;

            /// <summary> rs_VVTrierDecroissant </summary>
            public static string rs_VVTrierDecroissant;

            /// <summary> rs_VVViderLog </summary>
            public static string rs_VVViderLog;

            /// <summary> rs_VVViderLogErreur </summary>
            public static string rs_VVViderLogErreur;

            /// <summary> rs_Zone </summary>
            public static string rs_Zone;

            /// <summary> rs_ZoneChampCalculeExistePas </summary>
            public static string rs_ZoneChampCalculeExistePas;

            /// <summary> rs_ZoneCouleur </summary>
            public static string rs_ZoneCouleur;

            /// <summary> rs_ZoneExistePas </summary>
            public static string rs_ZoneExistePas;

            /// <summary> rs_ZoneInexistante </summary>
            public static string rs_ZoneInexistante;

            /// <summary> rs_ZoneReportIntrouvable </summary>
            public static string rs_ZoneReportIntrouvable;

            /// <summary> rs_ZoomDejaEnCours </summary>
            public static string rs_ZoomDejaEnCours;

            /// <summary>
            /// The static constructor runs once, before the first read of any field or the first
            /// call on this class. Every assignment below gives a field a known value before the
            /// interface language fills it in, so a lookup made during startup sees "" rather than
            /// null.
            /// </summary>
            static mrResourceString()
            {
                // Each field starts as an empty string, not null, so callers can concatenate it,
                // compare it or take its Length without a null check. A field declared above but
                // left out of this list would keep the default null for a static string and break
                // that guarantee. Any new field needs a matching line here.
                rs_ModeMajNonRecommanded ="";
                // The Bracket pair and the Definition pair follow the same pattern as the Syntaxe
                // and Definition entries further down: one text shows a function's syntax, the
                // other its description. Keep the two names of a pair in step when adding or
                // renaming.
                rs_SyntaxeBracket1 ="";
                rs_SyntaxeBracket2 ="";
                rs_DefinitionBracket1 ="";
                rs_DefinitionBracket2 ="";
                rs_SeulAdminPeutChangerMotDePasse ="";
                rs_VousNePouvezCopierReportRupture ="";
                rs_VousPouvezCopierTableauPPT ="";
                rs_WireMaintenantInactif ="";
                rs_WireMaintenantActif ="";
                rs_ConditionUtiliseOptionGraphique ="";

                rs_SelectionDossierJournalServeur="";
                rs_ValeurDoublonneeCleMiseAJour ="";
                rs_ErreurEnregistrementReporting ="";
                rs_ConnexionServeurLicenceErreur ="";
                rs_ConnexionServeurLicenceReussie ="";
                rs_FonctionnaliteNonDisponibleVersion ="";
                rs_SDKDejaSerialise ="";
                rs_SDKNonSerialise ="";
                rs_ModeLocatif ="";
                rs_VeuillezSelectionnerReportTableur ="";
                rs_SuppressionEnCours ="";
                rs_DroitUtilisationExpire ="";
                // The NJour texts are counterparts of the messages without that suffix. They are
                // still empty at this point, so any count merged into them by later code stays
                // blank until a language is loaded.
                rs_DroitUtilisationExpireNJour ="";
                rs_ConnexionInternetImpossibleResteNJour ="";
                rs_Continuer ="";
                rs_AucunProfilDisponible ="";
                rs_ConnexionInternetImpossibleVVConnecterValider ="";
                rs_2ChpSelectionne ="";
                rs_Abscisse ="";


                rs_AccessInformationInternetImpossible ="";
                rs_ActivationGestionMotDePasse ="";
                rs_ActivationOK ="";
                rs_Actuel ="";
                rs_AdditionTypeRetourImpossible ="";
                rs_AdresseCenter ="";
                rs_AdresseNonDefinie ="";
                rs_ADroite ="";
                rs_AfficherBoutonExportCenterDefaut ="";
                rs_AfficherRupture ="";
                rs_AGauche ="";
                rs_Agregation ="";
                rs_AgregationNombreDeSansDoublonInterditeMultiReport ="";
                rs_AgregationTypeInterdite ="";
                rs_Ajouter ="";
                rs_AjouterLimite ="";
                rs_AjouterChpCalcule ="";
                rs_Alerte ="";
                rs_AlerteActive ="";
                rs_AlerteNonActive ="";
                rs_AliasTable ="";
                rs_AllezEcraserDonneVVContinuez ="";
                rs_AllNonSupportee ="";
                rs_Alors ="";
                rs_Alt ="";
                rs_Annee ="";
                rs_Annule ="";
                rs_Annuler ="";
                rs_ArreterService ="";
                rs_AS400BibliothequeUnique ="";
                rs_Attributs ="";
                rs_Aucun ="";
                rs_AucunChampDupliqueTrouve ="";
                rs_AucunChpBI ="";
                rs_AucunChpSelected ="";
                rs_AucunDestinataireSelectionne ="";
                rs_Aucune ="";
                rs_AucuneCibleSelect ="";
                rs_AucuneCleUSBTrouvee ="";
                rs_AucunEnregistrement ="";
                rs_AucuneTableSupprimer ="";
                rs_AucunNavigateurParDefaut ="";
                rs_AucunProfilCorrespondant ="";
                rs_AucunReportAMAJ ="";
                rs_AucunReportAModifier ="";
                rs_AucunReportASupprimer ="";
                rs_AucunReportSelectionne ="";
                rs_AucunSep ="";
                rs_AutoriserMethodePostCenter ="";
                rs_AutoriserUtilisateursViewer ="";
                rs_AvecChargement ="";
                rs_Axe ="";
                rs_Backup ="";
                rs_BarreOutilOOoDesinstallee ="";
                rs_BarreOutilOOoInstallee ="";
                rs_Bas ="";
                rs_Bibliotheque ="";
                rs_Booleen ="";
                rs_Calcul ="";
                rs_Calcule ="";
                rs_CalculeParLeTableur ="";
                rs_CaractereInterdit ="";
                rs_CasNonPrevu ="";
                rs_Cellule ="";
                rs_CelluleActiveHorsReport ="";
                rs_CelluleAlertePasCommentaireReport ="";
                rs_ChaineTexteNonValide ="";
                rs_Champ ="";
                rs_ChampCalculeBDInterditUtiliseChampCalculeMyReport ="";
                rs_ChampCalculeBDInterditUtiliseChampCalculeTableur ="";
                rs_ChampCalculeMyReportInterditUtiliseChampCalculeTableur ="";
                rs_ChampCaractereInterditRenommer ="";
                rs_ChampExistePlusDansModele ="";
                rs_ChampFiltreIntrouvable ="";
                rs_ChampFixerSurZoneInexistante ="";
                rs_ChampInexistantDansFichier ="";
                rs_ChampInexistantDansReport ="";
                rs_ChampInexistantDansTable ="";
                rs_ChampInexistantDansTableVVSuppr ="";
                rs_Champs ="";
                rs_ChampsDuModele ="";
                rs_ChampsDuReport ="";
                rs_ChampTexteTailleNulle ="";
                rs_ChampTransformeInterditModSsChargement ="";
                rs_ChampUtiliseDsLienVirtuelVVContinuer ="";
                rs_ChampUtiliseLuiMeme ="";
                rs_ChargementFini ="";
                rs_ChargementJointureChpIntrouvableDsTable ="";
                rs_ChargementMauvaisProjet ="";
                rs_ChargementReport ="";
                rs_ChargementReportSelected ="";
                rs_ChargementTableCorrespondance ="";
                rs_ChargementUtilisateurDossierDiffuse ="";
                rs_CheminDonneeMyReport ="";
                rs_CheminDonnneeExistePas ="";
                rs_CheminNonRenseigne ="";
                rs_CheminParamConfNonConfigure ="";
                rs_ChoixTableVisu ="";
                rs_ChoixTaille ="";
                rs_ChoixUnique ="";
                rs_ChoixUniqueValeur2 ="";
                rs_Chp ="";
                rs_Chp1NonRenseigne ="";
                rs_Chp2NonRenseigne ="";
                rs_ChpDesactiveZoneInexistante ="";
                rs_ChangerChampSource ="";
                rs_ChangerChampsSources ="";
                rs_ChangerVersion ="";
                rs_ChargementReporting ="";
                rs_ChpCalculePar ="";
                rs_ChpExistChanger ="";
                rs_ChpIndependantBD ="";
                rs_ChpIntrouvableDansFiltreUtilisateur ="";
                rs_ChpIntrouvableDansModele ="";
                rs_ChpIntrouvableDansReport ="";
                rs_ChpLibelleDuplique ="";
                rs_ChpMemorise ="";
                rs_ChpRecursif ="";
                rs_ChpTransformeInterditDansCalculBD ="";
                rs_ChpTransformeInterditDansFiltre ="";
                rs_ChpTransformeInterditDansFormule ="";
                rs_ClasseurIntrouvable ="";
                rs_CleActivation ="";
                rs_CleDesactivation ="";
                rs_CleInserDoublon ="";
                rs_CleUSBExpiree ="";
                rs_CleUSBPasActivee ="";
                rs_CleUSBPasMyReport ="";
                rs_CodeTemporaire ="";
                rs_Colonne ="";
                rs_CommencePar ="";
                rs_CommentaireDansFormuleSQLNonInterprete ="";
                rs_Comparaison ="";
                rs_Composant ="";
                rs_ComprisEntre ="";
                rs_CompteBloque ="";
                rs_CompteNbEnr ="";
                rs_Condition ="";
                rs_ConditionInexistante ="";
                rs_ConditionSuppressionFiltre ="";
                rs_Configuration ="";
                rs_Conn ="";
                rs_ConnDiffModeleDW ="";
                rs_ConnDiffModeleFichier ="";
                rs_ConnDWDiffModeleSimple ="";
                rs_ConnecteDomaine ="";
                rs_ConnectionImpossible ="";
                rs_ConnectionRefuseeAvecProduit ="";
                rs_Connexion ="";
                rs_ConnexionDomaine ="";
                rs_ConnexionExisteChanger ="";
                rs_ConnexionIllimite ="";
                rs_ConnexionInterdite ="";
                rs_ConnexionNombreMax ="";
                rs_Connexions ="";
                rs_ConnFichierDiffModeleSimple ="";
                rs_ConnSucces ="";
                rs_ConsoleAdministration ="";
                rs_ConstructionViewer ="";
                rs_ContactLanlerex ="";
                rs_ContacterAdminDefinirCenter ="";
                rs_Contient ="";
                rs_Conversion ="";
                rs_CopieDiffusion ="";
                rs_CopieEnregModeleCopie ="";
                rs_Correspondance ="";
                rs_CorrespondanceExistChanger ="";
                rs_CreationClePrimaire ="";
                rs_CreationInterface ="";
                rs_CreationJointureChpIntrouvableDsTable ="";
                rs_CreationReport ="";
                rs_CreeNouvTable ="";
                rs_CreerIndex ="";
                rs_CreerUnIndex ="";
                rs_CrochetFerIntrouvable ="";
                rs_CrochetOuvIntrouvable ="";
                rs_Croissant ="";
                rs_CSV ="";
                rs_Ctrl ="";
                rs_Cumul ="";
                rs_Datawarehouse ="";
                rs_Date ="";
                rs_DateHeure ="";
                rs_Debut ="";
                rs_DecochageDesactiveClassementDesChampsVVContinuer ="";
                rs_DecochageDesactiveClassementDuChampVVContinuer ="";
                rs_DecocherChampUtiliseFormuleVVContinuer ="";
                rs_Decroissant ="";
                rs_DefinirZeroHauteurDynamique ="";
                rs_DefinirZeroNombreAbscisse ="";
                // The Definition entries run in the same alphabetical order as the Syntaxe entries
                // that start with rs_SyntaxeAbs. A formula function normally needs both a
                // definition and a syntax line. Adding one without the other leaves that half
                // blank in the formula help.
                rs_DefinitionAbs ="";
                rs_DefinitionAnd ="";
                rs_DefinitionBoolToStr ="";
                rs_DefinitionCapitalize ="";
                rs_DefinitionCaseWhen ="";
                rs_DefinitionCeil ="";
                rs_DefinitionChar ="";
                rs_DefinitionConcat ="";
                rs_DefinitionConnectionName ="";
                rs_DefinitionConnexionName ="";
                rs_DefinitionCopy ="";
                rs_DefinitionCorres ="";
                rs_DefinitionCurrToDate ="";
                rs_DefinitionCurrToDateTime ="";
                rs_DefinitionCurrToStr ="";
                rs_DefinitionCurrToTime ="";
                rs_DefinitionDate ="";
                rs_DefinitionDateOf ="";
                rs_DefinitionDateSAPToDate ="";
                rs_DefinitionDateTimeToCurr ="";
                rs_DefinitionDateTimeToStr ="";
                rs_DefinitionDateToDateSAP ="";
                rs_DefinitionDateToStr ="";
                rs_DefinitionDayOf ="";
                rs_DefinitionDayOfTheWeek ="";
                rs_DefinitionDayOfTheYear ="";
                rs_DefinitionDaysInAMonth ="";
                rs_DefinitionDaysInAYear ="";
                rs_DefinitionDaysInMonth ="";
                rs_DefinitionDaysInYear ="";
                rs_DefinitionDaySpan ="";
                rs_DefinitionDelete ="";
                rs_DefinitionEncodeDate ="";
                rs_DefinitionETLDate ="";
                rs_DefinitionETLDateOK ="";
                rs_DefinitionExp ="";
                rs_DefinitionExtract ="";
                rs_DefinitionFalse ="";
                rs_DefinitionFloor ="";
                rs_DefinitionHourOf ="";
                rs_DefinitionHourSpan ="";
                rs_DefinitionIf ="";
                rs_DefinitionIfNullZero ="";
                rs_DefinitionInc ="";
                rs_DefinitionIncDay ="";
                rs_DefinitionIncHour ="";
                rs_DefinitionIncMinute ="";
                rs_DefinitionIncMonth ="";
                rs_DefinitionIncSecond ="";
                rs_DefinitionIncWeek ="";
                rs_DefinitionIncYear ="";
                rs_DefinitionInsert ="";
                rs_DefinitionIsNull ="";
                rs_DefinitionLeftStr ="";
                rs_DefinitionLength ="";
                rs_DefinitionLowerCase ="";
                rs_DefinitionMax ="";
                rs_DefinitionMin ="";
                rs_DefinitionMinuteOf ="";
                rs_DefinitionMinuteOfTheDay ="";
                rs_DefinitionMinuteSpan ="";
                rs_DefinitionMod ="";
                rs_DefinitionModelFullName ="";
                rs_DefinitionModelName ="";
                rs_DefinitionMonthOf ="";
                rs_DefinitionMonthSpan ="";
                rs_DefinitionNot ="";
                rs_DefinitionNow ="";
                rs_DefinitionNull ="";
                rs_DefinitionOr ="";
                rs_DefinitionPos ="";
                rs_DefinitionPosEx ="";
                rs_DefinitionPower ="";
                rs_DefinitionPreviousRecord ="";
                rs_DefinitionQuote ="";
                rs_DefinitionRandom ="";
                rs_DefinitionReEncodeDate ="";
                rs_DefinitionRepeatLeft ="";
                rs_DefinitionRepeatRight ="";
                rs_DefinitionRightStr ="";
                rs_DefinitionRound ="";
                rs_DefinitionRoundTo ="";
                rs_DefinitionSecondOf ="";
                rs_DefinitionSecondOfTheHour ="";
                rs_DefinitionSecondSpan ="";
                rs_DefinitionSign ="";
                rs_DefinitionSqr ="";
                rs_DefinitionSqrt ="";
                rs_DefinitionStringReplace ="";
                rs_DefinitionStrToBool ="";
                rs_DefinitionStrToCurr ="";
                rs_DefinitionStrToDate ="";
                rs_DefinitionStrToDateTime ="";
                rs_DefinitionStrToTime ="";
                rs_DefinitionTimeOf ="";
                rs_DefinitionTimeToStr ="";
                rs_DefinitionTrim ="";
                rs_DefinitionTrimLeft ="";
                rs_DefinitionTrimRight ="";
                rs_DefinitionTrue ="";
                rs_DefinitionTrunc ="";
                rs_DefinitionTruncTo ="";
                rs_DefinitionUppercase ="";
                rs_DefinitionWeekOf ="";
                rs_DefinitionWeekOfTheMonth ="";
                rs_DefinitionWeekSpan ="";
                rs_DefinitionYearOf ="";
                rs_DefinitionYearSpan ="";
                rs_Del ="";
                rs_DelaiDepasse ="";
                rs_DemandeAcceptee ="";
                rs_DernierETL ="";
                rs_DernierETLOK ="";
                rs_DesactivationFormatDesactiveFormatChamp ="";
                rs_DesactivationGestionMotDePasse ="";
                rs_Description ="";
                rs_DescriptionAS400 ="";
                rs_DescriptionMiseAJour ="";
                rs_DescriptionServer5 ="";
                rs_DescriptionService ="";
                rs_DesinstallerService ="";
                rs_Destinataires ="";
                rs_DestinataireEmailNonValide ="";
                rs_DestinationNonRenseigne ="";
                rs_Detail ="";
                rs_Details ="";
                rs_DevezChargerCondition ="";
                rs_DevezChoisirAuMoinsUneDest ="";
                rs_DevezChoisirAuMoinsUneSource ="";
                rs_DevezChoisirAuMoinsUneTable ="";
                rs_DevezChoisirRequete ="";
                rs_DevezChoisirTable ="";
                rs_DevezChoisirUnModele ="";
                rs_DevezCocherFaireConfiance ="";
                rs_DevezCocherFaireConfiance2007 ="";
                rs_DevezCopierMacro ="";
                rs_DevezInstallerComposantMDAC ="";
                rs_DevezLancerETLPourIndex ="";
                rs_DevezMAJServer ="";
                rs_DevezNommerCondition ="";
                rs_DevezParametrerCheminEtNomSetup ="";
                rs_DevezRenseignerCheminMySystem ="";
                rs_DevezRenseignerCheminParamConf ="";
                rs_DevezRenseignerDossierConfPortail ="";
                rs_DevezRenseignerElementAFixer ="";
                rs_DevezRenseignerFormatDate ="";
                rs_DevezRenseignerModeChargement ="";
                rs_DevezRenseignerModeDiffusion ="";
                rs_DevezRenseignerMotDePasse ="";
                rs_DevezRenseignerNomDeZone ="";
                rs_DevezRenseignerNomFeuille ="";
                rs_DevezRenseignerNomUtilisateur ="";
                rs_DevezRenseignerSeparateurDate ="";
                rs_DevezRenseignerSeparateurDate_1Caractere ="";
                rs_DevezRenseignerSeparateurDecimale ="";
                rs_DevezRenseignerSeparateurDecimale_1Caractere ="";
                rs_DevezRenseignerSeparateurMillier ="";
                rs_DevezRenseignerSeparateurMillier_1Caractere ="";
                rs_DevezRenseignerServeurFTP ="";
                rs_DevezRenseignerTexteSQLFiltre ="";
                rs_DevezSelectionnerChamp ="";
                rs_DevezSelectionnerFeuilleDetail ="";
                rs_DevezSelectionnerLangue ="";
                rs_DevezSelectionnerModele ="";
                rs_DevezSelectionnerProduit ="";
                rs_DevezSpecif2eValeur ="";
                rs_DevezSpecifAlignementHorz ="";
                rs_DevezSpecifAlignementVert ="";
                rs_DevezSpecifAuMoins1ReferenceCumul ="";
                rs_DevezSpecifAuMoins1ReferenceDiffVariation ="";
                rs_DevezSpecifAuMoins1ReferencePourcentage ="";

                rs_DevezSpecifAuMoins1FormatSelectif ="";
                rs_DevezSpecifChampSymbole ="";
                rs_DevezSpecifChem ="";
                rs_DevezSpecifChp ="";
                rs_DevezSpecifChpTri ="";
                rs_DevezSpecifCoefficient ="";
                rs_DevezSpecifCouleurBordure ="";
                rs_DevezSpecifCouleurFond ="";
                rs_DevezSpecifCouleurPolice ="";
                rs_DevezSpecifDossierModeleAChercher ="";
                rs_DevezSpecifDossierModeleDeRemplacement ="";
                rs_DevezSpecifFeuilleDuplicat ="";
                rs_DevezSpecifFeuilleLimiteSuppr ="";
                rs_DevezSpecifFormatAffichage ="";
                rs_DevezSpecifFormule ="";
                rs_DevezSpecifIndicateurPodium ="";
                rs_DevezSpecifIndicateurPourcentage ="";
                rs_DevezSpecifInvite ="";
                rs_DevezSpecifLibelle ="";
                rs_DevezSpecifLibelleAutre ="";
                rs_DevezSpecifNom ="";
                rs_DevezSpecifNomFichierValide ="";
                rs_DevezSpecifOperateurAlerte1 ="";
                rs_DevezSpecifOperateurAlerte2 ="";
                rs_DevezSpecifOperateurAlerte3 ="";
                rs_DevezSpecifOrientation ="";
                rs_DevezSpecifPasGroupe ="";
                rs_DevezSpecifPilote ="";
                rs_DevezSpecifPolice ="";
                rs_DevezRenseignerCheminCompletParamConf ="";
                rs_DevezSpecifSecondeInvite ="";
                rs_DevezSpecifSep ="";
                rs_DevezSpecifSymbole ="";
                rs_DevezSpecifTypeFixage ="";
                rs_DevezSpecifUneDeuxiemeListe ="";
                rs_DevezSpecifUneDeuxiemeZone ="";
                rs_DevezSpecifUneDeuxiemeValeurParDefaut ="";
                rs_DevezSpecifUneInvite ="";
                rs_DevezSpecifUneListe ="";
                rs_DevezSpecifUneValeur ="";
                rs_DevezSpecifUneValeurParDefaut ="";
                rs_DevezSpecifUneZone ="";
                rs_DevezSpecifUnSeulChamp ="";
                rs_DevezSpecifValeur1Alerte1 ="";
                rs_DevezSpecifValeur2Alerte1 ="";
                rs_DevezSpecifValeur1Alerte2 ="";
                rs_DevezSpecifValeur2Alerte2 ="";
                rs_DevezSpecifValeur1Alerte3 ="";
                rs_DevezSpecifValeur2Alerte3 ="";

                rs_DevezSpecifVariable ="";
                rs_DevezSpecifZoneDuplication ="";
                rs_DevezSurlignerCaracExtraire ="";
                rs_DevezUtiliserImageInternet ="";
                rs_DevezUtiliserZoneTypee ="";
                rs_DifferenceVariation ="";
                rs_DifferentDe ="";
                rs_DiffuserChampsToutUtilisateur ="";
                rs_DiffuserModeleToutUtilisateur ="";
                rs_Diffusion ="";
                rs_DiffusionAnnuleePeriodeEvaluationTerminee ="";
                rs_DiffusionCreeVersionSuperieure ="";
                rs_DiffusionIntrouvable ="";
                rs_DiffusionPossedePasAlerte ="";
                rs_Dimanche ="";
                rs_DimensionAnalyse ="";
                rs_Divers ="";
                rs_DivisionZero ="";
                rs_DomaineNonVide ="";
                rs_DonneeDoublonClePrimaire ="";
                rs_DonneeObsolete ="";
                rs_DonneeRequete ="";
                rs_Dossier ="";
                rs_DossierCorrompu ="";
                rs_DossierDestinationNonRenseigne ="";
                rs_DossierExistChanger ="";
                rs_DossierIntrouvableVVCreer ="";
                rs_DossierNonAutorise ="";
                rs_DossierNonAccessible ="";
                rs_DrillChampSousTotal ="";
                rs_DrillUpDown ="";
                rs_Droite ="";
                rs_DroitEcritureBaseRegistre ="";
                rs_DroitUtilisateurInsuffisantPourDossierEtModele ="";
                rs_DuplicationFeuille ="";
                rs_Duree ="";
                rs_Echap ="";
                rs_EcritureColonneTerminee ="";
                rs_EcritureDansOOo ="";
                rs_EcritureDansXL ="";
                rs_EcritureDifferentDe ="";
                rs_EcritureDonneesFTP ="";
                rs_EcritureInferieurEgal ="";
                rs_EcritureSuperieurEgal ="";
                rs_EgalA ="";
                rs_Element1FonctionMauvaisType ="";
                rs_Element1FonctionMauvaisTypeOu ="";
                rs_Element23FonctionMauvaisType ="";
                rs_Element2FonctionMauvaisType ="";
                rs_Element3FonctionMauvaisType ="";
                rs_ElementFonctionMauvaisType ="";
                rs_ElementFonctionMauvaisTypeDoitNumeriqueDateTime ="";
                rs_ElementFonctionMauvaisTypePreviousRecord ="";
                rs_ElementnFonctionMauvaisType ="";
                rs_ElementnnFonctionMauvaisType ="";
                rs_Email ="";
                rs_EmailIncorrect ="";
                rs_EnBas ="";
                rs_EnCours ="";
                rs_EnHaut ="";
                rs_EnPause ="";
                rs_EnregistrementIntrouvable ="";
                rs_Enregistrer ="";
                rs_EnregistrerValeurParDefaut ="";
                rs_Entrer ="";
                rs_EntrezAncienTexte ="";
                rs_EntrezMotDePasse ="";
                rs_EntrezNouveauMasque ="";
                rs_EntrezNouveauTexte ="";
                rs_EntrezPrefixe ="";
                rs_EntrezSuffixe ="";
                rs_EntrezUser_Name ="";
                rs_EnvoiEmail ="";
                rs_ErrChampIntrouvableDansChampCalcule ="";
                rs_ErrCreationCellule ="";


                rs_ErrCreationFichier ="";
                rs_ErrCreationListing ="";
                rs_ErrCreationMoteur ="";
                rs_ErrCreationReport ="";
                rs_ErrCreationSegment ="";
                rs_ErrCreationSparkline ="";


                rs_ErrCreationTableauCroise ="";
                rs_ErrCreationTCD ="";
                rs_ErrEcritureCombo ="";
                rs_ErrEcritureCommOOo ="";
                rs_ErrEcritureCommXL ="";
                rs_ErrEcritureHorodatageOOo ="";
                rs_ErrEcritureHorodatageXL ="";
                rs_ErrEcritureOOo ="";
                rs_ErrEcritureRuptureFiltreOOo ="";
                rs_ErrEcritureRuptureFiltreXL ="";
                rs_ErrEcritureValeurOOo ="";
                rs_ErrEcritureValeurXL ="";
                rs_ErrEcritureXL ="";
                rs_ErrEffacementReport ="";
                rs_ErrEnregistrementClasseur ="";
                rs_Erreur ="";
                rs_ErreurClasseurProtege ="";



                rs_ErrFiltreAucunPrecedent ="";
                rs_ErrFiltreAucunSuivant ="";
                rs_ErrFiltreAuto ="";
                rs_ErrFiltreGroupeParentNonDefini ="";
                rs_ErrFiltrePrecedentNonGroupe ="";
                rs_ErrFiltreSuivantNonGroupe ="";
                rs_ErrFormatAlerte ="";
                rs_ErrFormatAlignementHorizontal ="";
                rs_ErrFormatAlignementVertical ="";
                rs_ErrFormatBordure ="";
                rs_ErrFormatCelluleReport ="";
                rs_ErrFormatColonneValeurChamp ="";
                rs_ErrFormatColonneValeurReport ="";
                rs_ErrFormatCouleurFond ="";
                rs_ErrFormatIndicateurSsTotColonne ="";
                rs_ErrFormatIndicateurSsTotCroise ="";
                rs_ErrFormatIndicateurSsTotLigne ="";
                rs_ErrFormatIndicateurTotColonne ="";
                rs_ErrFormatIndicateurTotCroise ="";
                rs_ErrFormatIndicateurTotLigne ="";
                rs_ErrFormatIndicateurValeurReport ="";
                rs_ErrFormatLigneValeurChamp ="";
                rs_ErrFormatLigneValeurReport ="";
                rs_ErrFormatListing ="";
                rs_ErrFormatListingLibelle ="";
                rs_ErrFormatListingZebre ="";
                rs_ErrFormatMasqueAffichage ="";
                rs_ErrFormatOrientationTexte ="";
                rs_ErrFormatPolice ="";
                rs_ErrFormatRenvoiAuto ="";
                rs_ErrFormatReport ="";
                rs_ErrFormuleIncorrecte ="";
                rs_ErrFusionColonne ="";
                rs_ErrFusionLigne ="";
                rs_ErrInitReport ="";
                rs_ErrMAJReportCelluleFeuille ="";
                rs_ErrMaxValeurListeXL ="";
                rs_ErrModeleUtilisationCirculaire ="";
                rs_ErrOuvertureRequete ="";
                rs_ErrOuvertureRequeteBuilder ="";
                rs_ErrRecupCelluleCommentaire ="";
                rs_ErrRedimColonneOOo ="";
                rs_ErrRedimColonneXL ="";
                rs_ErrReportHorsLimite ="";
                rs_ErrTriGlobaleEnregistrementList ="";
                rs_ErrZoomReport ="";
                rs_Espace ="";
                rs_Et ="";
                rs_ETLAnnulePeriodeEvaluationTerminee ="";
                rs_Evaluer ="";
                rs_Excel ="";
                rs_Executer ="";
                rs_ExecuterTemporairement ="";
                rs_ExecuterVide ="";
                rs_ExecutionImpossiblePasCelluleActiveOOo ="";
                rs_ExecutionImpossiblePasCelluleActiveXL ="";
                rs_ExecutionImpossiblePasConnexionXL ="";
                rs_ExecutionRequete ="";
                rs_Expediteur ="";
                rs_ExplicationEvaluationEnCours550AvecFin ="";
                rs_ExplicationEvaluationTermine550 ="";
                rs_ExportPDFPossibleExcel2007 ="";
                rs_ExportTermine ="";
                rs_ExtensionNonSupporte ="";
                rs_Extraction ="";
                rs_Feuille ="";
                rs_FeuilleADupliquerAAucunReportZone ="";
                rs_FeuilleDetailNonRetrouvee ="";
                rs_FeuilleInexistante ="";
                rs_FichierAideIntrouvable ="";
                rs_FichierAll ="";
                rs_FichierConfiguration ="";
                rs_FichierConfigurationNonParametre ="";
                rs_FichierCSV ="";
                rs_FichierIntrouvable ="";
                rs_FichierLectureSeule ="";
                rs_FichierNonImprimable ="";
                rs_FichierNonRenseigne ="";
                rs_FichierSourceInexistant ="";
                rs_FichierTexte ="";
                rs_FichierXL ="";
                rs_FichierXL2007 ="";

                rs_FiltreChampReportSupprimer ="";


                rs_FiltreChampSupprimer ="";
                rs_FiltreChangerChpDestPourSource ="";
                rs_FiltreIncorrect ="";
                rs_FiltreInexistant ="";
                rs_FiltreIntrouvable ="";
                rs_FiltreZoneNonExistante ="";
                rs_FiltreZonesNonExistantes ="";
                rs_Fin ="";
                rs_FinitPar ="";
                rs_FixagePerduVVContinuer ="";
                rs_FixeAjoutDebut ="";
                rs_FixeAjoutFin ="";
                rs_FixeSansAjout ="";
                rs_FonctionnaliteAlerteAvancee ="";
                rs_FonctionnaliteChampTableur ="";
                rs_FonctionnaliteFiltreAuto ="";
                rs_FonctionnaliteFiltreNouvelleInvite ="";
                rs_FonctionnaliteFiltreNouvelleListe ="";
                rs_FonctionnaliteFixerZone ="";
                rs_FonctionnaliteIncompatible ="";
                rs_FonctionnaliteLien ="";
                rs_FonctionnaliteRuptureFeuille ="";
                rs_FonctionnaliteSymboleTableur ="";
                rs_FonctionnaliteTCD ="";
                rs_FonctionnaliteZoneListing ="";
                rs_FonctionNonDisponibleSDK ="";
                rs_FonctionNonValide ="";
                rs_FonctionPreviousRecordNonAutorisee ="";
                rs_Format ="";
                rs_FormatDate ="";
                rs_FormatDateIncorrect ="";
                rs_FormuleAssistantManuelleDifferent ="";
                rs_FormuleCaseWhenNombreParametreImpair ="";
                rs_FormuleCaseWhenNombreParametreMinimum3 ="";
                rs_FormuleImpossibleSansModele ="";
                rs_FormuleIncorrecte ="";
                rs_FormuleMultiRequeteVide ="";
                rs_FormuleNbParamIncorrect ="";
                rs_FormuleNonTableCorresConstante ="";
                rs_FormuleSansParametre ="";
                rs_FormuleTexteQuoteSimple ="";
                rs_FormuleVariableDateFormat ="";
                rs_FormuleVariableDateTimeFormat ="";
                rs_FormuleXL ="";
                rs_FrequenceNonRenseignee ="";
                rs_Gamme ="";
                rs_GammeAdvanced ="";
                rs_GammeLight ="";
                rs_GammeStandard ="";
                rs_Gauche ="";
                rs_General ="";
                rs_GestionProjet ="";
                rs_GestionUtilisateurs ="";
                rs_GraphiqueRadarHistogramme ="";
                rs_GraphiqueUniquementSurTableau ="";
                rs_Groupe ="";
                rs_GroupeParentOpeIntrouvable ="";
                rs_GroupeUtilisateur ="";



                rs_Haut ="";
                rs_Heure ="";
                rs_HeureDebut ="";
                rs_HeureFin ="";
                rs_HeureIncident ="";
                rs_HeureLancement ="";
                rs_HintAgregationChampOuFormule ="";
                rs_HintAgregationDansFormule ="";
                rs_HintODAC ="";
                rs_HintOleDB ="";
                rs_HTML ="";
                rs_IdDoitFaire2Caractere ="";
                rs_IdExistChanger ="";
                rs_IdUniquementLettre ="";
                rs_Illimite ="";
                rs_ImpAccesDonneeTable ="";
                rs_ImpActiverPlusieursProfilMemeProduit ="";
                rs_ImpAffecterFormatAlerte ="";
                rs_ImpAfficherResultatRequete ="";
                rs_ImpChargerImage ="";
                rs_ImpChoisir2FoisMemeTable ="";
                rs_ImpCollerModele ="";
                rs_ImpCompterNombreLigne ="";
                rs_ImpCopierImage ="";
                rs_ImpCreerBase ="";
                rs_ImpCreerBasePasDroitEcriture ="";
                rs_ImpCreerFiltreAdmin ="";
                rs_ImpCreerTable ="";
                rs_ImpEcrireCellule ="";
                rs_ImpExecuterReportCalculBD_Precision ="";
                rs_ImpExecuterReportFixer_Precision ="";
                rs_ImpExecuterReportFixerEtCalculBD ="";
                rs_ImpExecuterReportFixerEtSymbole ="";
                rs_ImpExecuterReportPodiumEtCalculBD ="";
                rs_ImpExecuterReportPodiumEtSymbole ="";
                rs_ImpGroupeProprietaire ="";
                rs_ImpInsererDonneeTropGrande ="";
                rs_ImpLierChpAChpSource ="";
                rs_ImpLierChpATableSource ="";
                rs_ImpLireChargementMod ="";
                rs_ImpLireChemDestMod ="";
                rs_ImpLireChpSupprLigneInsert ="";
                rs_ImpLireDateDernierETL ="";
                rs_ImpLireDateDernierETLOK ="";
                rs_ImpLireDateMAJMod ="";
                rs_ImpLireDescriptionMod ="";
                rs_ImpLireDestMod ="";
                rs_ImpLireDistinctMod ="";
                rs_ImpLireFichier ="";
                rs_ImpLireFreqMAJMod ="";
                rs_ImpLireGroupeParentUtilisateur ="";
                rs_ImpLireIsGroupeUtilisateur ="";
                rs_ImpLireIsInclureSourceETL ="";
                rs_ImpLireIsMajAuto ="";
                rs_ImpLireModeInsertMod ="";
                rs_ImpLireNomChamp ="";
                rs_ImpLireNomUtilisateur ="";
                rs_ImpLireNoOrdreChampBI ="";
                rs_ImpLirePosHorzMod ="";
                rs_ImpLirePosVertMod ="";
                rs_ImpLireReqSQLMod ="";
                rs_ImpLireTailleChamp ="";
                rs_ImpLireTimeOut ="";
                rs_ImpLireTypeChamp ="";
                rs_ImpLireZoomMod ="";
                rs_ImpModifierMotDePasseUserActiveDirectory ="";
                rs_ImpModifierProprietaireModele ="";
                rs_ImpModifierProprietaireModeleDW ="";
                rs_ImpossibleArreterService ="";
                rs_Import ="";
                rs_ImportEmailUtilisateur ="";
                rs_ImportUtilisateur ="";
                rs_ImpOuvrirFichier ="";
                rs_ImpOuvrirRequete ="";
                rs_ImpPropPlusieurModeleSupprLigneInsert ="";
                rs_ImpRecupDescriptionChamps ="";
                rs_ImpRecupInfoMicrosoftOffice ="";
                rs_ImpRenomAdmin ="";
                rs_ImpRenomTableExcel ="";
                rs_ImpRenomTableTexte ="";
                rs_ImpRetrouverReportDeSelection ="";
                rs_ImpSeConnecterAXL ="";
                rs_ImpSupprAdmin ="";
                rs_ImpSupprChpAdmin ="";
                rs_ImpSupprConnDsExplorateur ="";
                rs_ImpSupprMasque ="";
                rs_ImpSupprModeleAdmin ="";
                rs_ImpSupprTable ="";
                rs_ImpSupprTableExcel ="";
                rs_ImpSupprTableHorsDW ="";
                rs_ImpSupprTableTexte ="";

                rs_ImpTCDEtRupture="";


                rs_ImpTrouverCelluleActive ="";
                rs_ImpUtiliserModeleSource ="";
                rs_ImpVisuConsoModeleSansChargement ="";
                rs_IncidentSurvenu ="";
                rs_IncompatibiliteChargementReporting ="";
                rs_IncompatibiliteDetecteeAvec ="";
                rs_IncompatibiliteModePlan ="";
                rs_IncompatibiliteReportCellule ="";
                rs_Index ="";
                rs_Indexation ="";
                rs_IndexationAnnulee ="";
                rs_IndexationErreur ="";
                rs_IndexationTerminee ="";
                rs_IndexNonVide ="";
                rs_Indicateur ="";
                rs_InferieurA ="";
                rs_InferieurOuEgalA ="";
                rs_InfoChampInsertUpdate ="";
                rs_Information ="";
                rs_InformixJointureInterverties ="";
                rs_InformixJointureMixteSurMmTableInterdit ="";
                rs_InitRequeteInsert ="";
                rs_InitVar ="";
                rs_Ins ="";
                rs_InsertDonneeDW ="";
                rs_InsertionMultiligneDisponible ="";
                rs_InsertionReport ="";


                rs_InstallerMDAC ="";
                rs_InstallerService ="";
                rs_InterditConnecterAvecGroupe ="";
                rs_InterditDifferenceVariationTriIndicateur ="";
                rs_InterditModifierTexteFiltre ="";
                rs_InterditUtiliserFixerHierarchique ="";
                rs_Invite ="";
                rs_InviteIntrouvable ="";
                rs_JetonNonLibere ="";
                rs_Jeudi ="";
                rs_JointureExisteDeja ="";
                rs_JointureRemonteElements ="";
                rs_Jour ="";
                rs_Journaux ="";
                rs_JourSemaine ="";
                rs_LancerService ="";
                rs_Langues ="";
                rs_LangueUtilisateur ="";
                rs_LectureDonneesFTP ="";
                rs_LectureRequete ="";
                rs_LettreAnnee ="";
                rs_LettreHeureMajuscule ="";
                rs_LettreHeureMinuscule ="";
                rs_LettreJour ="";
                rs_LettreMinute ="";
                rs_LettreMois ="";
                rs_LettreSeconde ="";
                rs_Libelle ="";
                rs_LibelleAutre ="";
                rs_Licence ="";


                rs_LicenceFixeTSEImpossible ="";
                rs_LicenceIncorrecte ="";
                rs_LienNonConfigure ="";
                rs_Ligne ="";
                rs_LignePatinCouffin ="";
                rs_Lignes ="";
                rs_Liste ="";
                rs_ListeChampDestinationVide ="";
                rs_ListeChampNomSQLDuplique ="";
                rs_ListeChoixMultiple ="";
                rs_ListeDeroulante ="";
                rs_ListeMod ="";
                rs_ListeTable ="";
                rs_Listing ="";
                rs_Logique ="";
                rs_Lundi ="";
                rs_Machine ="";
                rs_MAJChampDW ="";
                rs_MAJFeuille ="";
                rs_MAJTerminee ="";
                rs_Mardi ="";
                rs_MarquerModeleUtile ="";
                rs_MasqueAffichage ="";
                rs_MasqueExisteDeja ="";
                rs_MasqueIdentique ="";
                rs_MasqueOOoInvalide ="";
                rs_Mathematique ="";
                rs_MauvaisNbreChampRequete ="";
                rs_Maximum ="";
                rs_Mercredi ="";
                rs_Message ="";
                rs_MessageIncompatibilite ="";
                rs_MessageInconnu ="";
                rs_Minimum ="";


                rs_Minute ="";
                rs_MiseAJour ="";
                rs_MiseAJourDejaEnCours ="";
                rs_MiseAJourWorkbookSansSauvegarde ="";
                rs_ModeGraphiqueAfficherLibelle ="";
                rs_ModeInsertion ="";
                rs_ModeInsertionNonRenseigne ="";
                rs_Modele ="";
                rs_Modele_Conso ="";
                rs_Modele_Excel ="";
                rs_Modele_Simple ="";
                rs_Modele_Texte ="";
                rs_ModeleChercheExistePasDansDossierRemplace ="";
                rs_ModeleConso ="";
                rs_ModeleCreeVersionSuperieure ="";
                rs_ModeleDejaDsDossier ="";
                rs_ModeleDestCSVDiffuseVVContinuer ="";
                rs_ModeleExcel ="";
                rs_ModeleExistePasDsDossier ="";
                rs_ModeleHeterogene ="";
                rs_ModeleIntrouvable ="";
                rs_ModeleIntrouvableFiltreUtilisateur ="";
                rs_ModeleNonAutorise ="";
                rs_ModeleNonCompatible ="";
                rs_ModeleRemplaceExistePasDansDossierAChercher ="";
                rs_ModeleSansChargementAvecTransformationData ="";
                rs_ModeleSansChargementInterdit ="";
                rs_ModeleSimple ="";
                rs_ModeleSourceExportCSV ="";
                rs_ModeleSourceIntrouvable ="";
                rs_ModeleSourceTableIntrouvable ="";
                rs_ModelesPlanifies ="";
                rs_ModeleTexte ="";
                rs_ModeleUtiliseAutreUser ="";
                rs_ModExistChanger ="";
                rs_Modification ="";
                rs_ModificationConditionDesactiveChampVVContinuer ="";
                rs_ModificationParLotDejaEnCours ="";
                rs_ModificationParLotTermine ="";
                rs_ModPasCharge ="";
                rs_ModSsChgtImpSource ="";
                rs_ModSsChpBI ="";
                rs_Mois ="";
                rs_MotDePasse ="";
                rs_MotDePasseAncienIncorrect ="";
                rs_MotDePasseDansHistorique ="";
                rs_MotDePasseDoitChanger ="";
                rs_MotDePasseIncorrect ="";
                rs_MotDePassePassAssezTypeCaractereDifferent ="";
                rs_MotDePassePerime ="";
                rs_MotDePasseTropCourt ="";
                rs_Moyenne ="";
                rs_NbElemLigneDiff ="";
                rs_NbreConnexionSimultanee ="";
                rs_NeCommencePasPar ="";
                rs_NeContientPas ="";
                rs_NeFinitPasPar ="";
                rs_NePasRechercher ="";
                rs_NePasRemplacer ="";
                rs_NePlusAfficher ="";
                rs_NePlusDemander ="";
                rs_Nom ="";
                rs_NombreDe ="";
                rs_NombreDeColonne ="";
                rs_NombreDeLigne ="";
                rs_NombreDeSsDoublon ="";
                rs_NombreMaxValeurSelectionne ="";
                rs_NomConditionNonValide ="";
                rs_NomDeLaTable ="";
                rs_NomDossier ="";
                rs_NomExistChanger ="";
                rs_NomFeuille ="";
                rs_NomIndexDejaPris ="";
                rs_NomModele ="";
                rs_NomPasVide ="";
                rs_NomPremCaracPasBon ="";
                rs_NomProjet ="";
                rs_NomReporting ="";
                rs_NomSQL ="";
                rs_NomSQLDejaPris ="";
                rs_NomSQLMotCle ="";
                rs_NomSQLNonValide ="";
                rs_NomTableNonRenseigne ="";
                rs_NomTableSQLDejaPris ="";
                rs_NomTropLong ="";
                rs_NomZoneInterdit ="";
                rs_Non ="";
                rs_NonCompatibleConditionGraphTitre ="";
                rs_NonComprisEntre ="";
                rs_NonDefini ="";
                rs_NouveauDossier ="";
                rs_NouveauMasque ="";
                rs_NouveauNomDossier ="";
                rs_NouvelElement ="";
                rs_NouvelleAdresse ="";
                rs_NouvInvite ="";
                rs_NouvListe ="";
                rs_NouvMotDePasse ="";
                rs_NouvNomDiffusion ="";
                rs_NouvNomPage ="";
                rs_NouvNomReport ="";
                rs_NouvNomReporting ="";
                rs_NouvNomTable ="";
                rs_Numerique ="";
                rs_NumeroLigne ="";
                rs_OK ="";
                rs_OpenOfficeOrg ="";
                rs_OperateurLogiqueIntrouvable ="";
                rs_OptimDataTotalCalculFormule ="";
                rs_OptimisationTotalCalculeFormule ="";
                rs_OptionDe ="";
                rs_Options ="";
                rs_OptionsReport ="";
                rs_Ou ="";
                rs_Oui ="";
                rs_OuvertureRequete ="";
                rs_OuvrirBD ="";
                rs_OuvrirFichierCSV ="";
                rs_OuvrirFichierSource ="";
                rs_Page ="";
                rs_ParametrageReport ="";
                rs_ParametreIdentiqueDW ="";
                rs_ParamVide ="";
                rs_ParentheseFerIntrouvable ="";
                rs_ParentheseFerIntrouvableFonction ="";
                rs_ParentheseOuvIntrouvableFonction ="";
                rs_PasserExecutionAvecDonnee ="";
                rs_PasserExecutionSansDonnee ="";
                rs_PDF ="";
                rs_PDFCreatorInstaller ="";
                rs_PDFCreatorReinstaller ="";
                rs_PensezRelancerService ="";
                rs_PeriodeEvaluation ="";
                rs_PeriodeEvaluationTerminee ="";
                rs_PgDn ="";
                rs_PgUp ="";
                rs_PiloteNonAccessible ="";
                rs_Podium ="";
                rs_PodiumSurIndicateurVVTriSurIndicateur ="";
                rs_PortIncorrect ="";
                rs_PortIdentique ="";
                rs_PosteServerNonRenseigne ="";
                rs_Pourcentage ="";
                rs_PourcentageColonneParRapportA ="";
                rs_PourcentageSerieParRapportA ="";
                rs_PouvezDebrancherCleUSB ="";
                rs_PouvezPasUtiliser ="";
                rs_PPactif ="";
                rs_PrefixerPar ="";
                rs_PrevisualisationEchoue ="";
                rs_PrevisualiserReport ="";
                rs_ProblemeAuthentification ="";
                rs_ProblemeCommunicationServeur ="";
                rs_ProblemeCommunicationServeur1 ="";
                rs_ProblemeCommunicationServeur2 ="";
                rs_ProblemeCommunicationServeur3_VISTA ="";
                rs_ProblemeCommunicationServeur3_XP ="";
                rs_ProblemeCommunicationServeur4_VISTA ="";
                rs_ProblemeCommunicationServeur4_XP ="";
                rs_ProblemeCommunicationServeur5 ="";
                rs_ProblemeCommunicationServeur6 ="";
                rs_ProblemeCommunicationServeur7 ="";
                rs_ProblemeCommunicationServeur8 ="";
                rs_ProblemeConnexion ="";
                rs_ProblemeConnexionBaseDonnees ="";
                rs_ProblemeConnexionDatawarehouse ="";
                rs_ProblemeConnexionNorvalix ="";
                rs_ProblemeCreationClePrimaire ="";
                rs_ProblemeDesactivation ="";
                rs_ProblemeLectureFichier ="";
                rs_ProblemeOuvertureClasseurFAQ ="";
                rs_ProblemeRenommageConnexion ="";
                rs_ProblemeSauvegardeFeuille ="";
                rs_ProblemeServeur ="";
                rs_ProblemeSupprimerTable ="";
                rs_Produit ="";
                rs_ProduitInconnu ="";


                rs_ProduitInterdit ="";
                rs_ProduitInterditMicroPointe ="";
                rs_ProduitInutilisable ="";
                rs_Projet ="";
                rs_ProjetCorrompu ="";
                rs_ProjetInaccessibleNonCharge ="";
                rs_ProjetInconnu ="";
                rs_ProjetNePossedePasAttribut ="";
                rs_ProlongerEvaluation ="";
                rs_Proprietaire ="";
                rs_ProprieteJointure ="";
                rs_ProprieteLiensVirtuels ="";
                rs_ProprieteLienVirtuel ="";
                rs_ProprieteNonDisponibleChampTableur ="";
                rs_PtDestCorresPasAChamp ="";
                rs_PtVirgule1Necessaire ="";
                rs_PtVirgule2Necessaire ="";
                rs_PurgerTableDW ="";
                rs_PurgerTableDWReussi ="";
                rs_Qualification ="";
                rs_QualificationDans ="";


                rs_Quitter ="";
                rs_RechargerETL ="";
                rs_RechercherCleUSB ="";
                rs_ReChercheTable ="";
                rs_Recursion ="";
                rs_RecursionReport ="";
                rs_RecursionFiltreInvite ="";
                rs_RecursionFiltreListe ="";
                rs_RecursionFiltreZone ="";
                rs_ReinstallationFireBirdServerClassique ="";
                rs_RelancerOOo ="";
                rs_Remplacer ="";
                rs_RenommerChamp ="";
                rs_Report ="";
                rs_ReportAlertePossedePasAlerte ="";
                rs_ReportCreeVersionSuperieure ="";
                rs_ReportExistChanger ="";
                rs_ReportFinal ="";
                rs_ReportImpacte ="";
                rs_Reporting ="";
                rs_ReportingCreeVersionSuperieure ="";
                rs_ReportingExisteChanger ="";
                rs_ReportingPage ="";
                rs_ReportIntrouvable ="";
                rs_ReportMisAJour ="";
                rs_ReportPerduVVContinuer ="";
                rs_ReportRepositionne ="";
                rs_Requete ="";
                rs_RequeteMetaDonneeNonGere ="";
                rs_ReseauLocal ="";
                rs_Resultat ="";
                rs_Rupture ="";
                rs_RuptureEtZoneListing ="";
                rs_SaisissezNomReport ="";
                rs_SaisissezNomTable ="";
                rs_SaisissezNouveauLibelle ="";
                rs_SaisissezNouvelElement ="";
                rs_Samedi ="";
                rs_SansChargement ="";
                rs_Sauvegarde ="";
                rs_SauvegardeEnCours ="";
                rs_SchemaInvalide ="";
                rs_Seconde ="";
                rs_SelectCheminMySystem ="";
                rs_SelectCibleUnique ="";
                rs_SelectDossierDestination ="";
                rs_SelectDossierSauvegarde ="";
                rs_SelectDossierSetup ="";
                rs_SelectionnerCleInsertUpdate ="";
                rs_SelectionInsuffisantePourZoom ="";
                rs_SelectTablePourRenommer ="";
                rs_SelectUneTablePourRenommer ="";
                rs_Semaine ="";
                rs_SeparateurBibliothequeTable ="";


                rs_SequenceInterdite ="";
                rs_Serie ="";
                rs_ServeurAccedePasProjet ="";
                rs_ServeurFTP ="";
                rs_ServeurPasDroitEcritureUtilisateur ="";
                rs_ServeurRepondPas ="";
                rs_ServiceArrete ="";
                rs_ServiceEnCoursArret ="";
                rs_ServiceEnCoursDemarrage ="";
                rs_ServiceEnCoursRelancement ="";
                rs_ServiceLance ="";
                rs_ServiceNonInstalle ="";
                rs_ServicePause ="";
                rs_Session ="";
                rs_Seul1000ValeurAffiche ="";
                rs_Shift ="";
                rs_Si ="";
                rs_Sinon ="";
                rs_Slicer ="";
                rs_Somme ="";
                rs_SousReport ="";
                rs_SousTotaux ="";
                rs_Sparklines ="";
                rs_SQLDialect3Delim ="";
                rs_SQLSourceDataSetOpen ="";
                rs_SuffixerPar ="";
                rs_SuperieurA ="";
                rs_SuperieurOuEgalA ="";
                rs_SuppChpConso ="";

                rs_Suppr ="";
                rs_SupprAncienneTable ="";
                rs_SupprDesactiveClassementDesChampsVVContinuer ="";
                rs_SupprDesactiveClassementDuChampVVContinuer ="";
                rs_SupprDWInterdit ="";
                rs_SupprEnregistrement ="";
                rs_SuppressionCleInsertUpdate ="";
                rs_SuppressionCleTableInsertUpdate ="";
                rs_SupprFeuilleObsolete ="";
                rs_SupprIndex ="";
                rs_SupprLiensVirtuels ="";
                rs_SupprLienVirtuel ="";
                rs_SupprLigneInsert ="";
                rs_SupprProjet ="";
                rs_SupprTableInsert ="";
                rs_SupprUnIndex ="";
                rs_SuprrimerMacro ="";
                rs_StructureCSVIncorrecte ="";
                rs_SVNEditerConflit ="";
                rs_SVNFichierConflit ="";
                rs_SVNRevert ="";
                rs_SymboleCalculePar ="";
                // This block mirrors the Definition block above name for name. The only additions
                // here are rs_SyntaxeClassique, rs_SyntaxeCorrecte, rs_SyntaxeInformix,
                // rs_SyntaxeOracle, rs_SyntaxeVariable and rs_SyntaxeZone, which have no
                // Definition counterpart.
                rs_SyntaxeAbs ="";


                rs_SyntaxeAnd ="";
                rs_SyntaxeBoolToStr ="";
                rs_SyntaxeCapitalize ="";
                rs_SyntaxeCaseWhen ="";
                rs_SyntaxeCeil ="";
                rs_SyntaxeChar ="";
                rs_SyntaxeClassique ="";
                rs_SyntaxeConcat ="";
                rs_SyntaxeConnectionName ="";
                rs_SyntaxeConnexionName ="";
                rs_SyntaxeCopy ="";
                rs_SyntaxeCorrecte ="";
                rs_SyntaxeCorres ="";
                rs_SyntaxeCurrToDate ="";
                rs_SyntaxeCurrToDateTime ="";
                rs_SyntaxeCurrToStr ="";
                rs_SyntaxeCurrToTime ="";
                rs_SyntaxeDate ="";
                rs_SyntaxeDateOf ="";
                rs_SyntaxeDateSAPToDate ="";
                rs_SyntaxeDateTimeToCurr ="";
                rs_SyntaxeDateTimeToStr ="";
                rs_SyntaxeDateToDateSAP ="";
                rs_SyntaxeDateToStr ="";
                rs_SyntaxeDayOf ="";
                rs_SyntaxeDayOfTheWeek ="";
                rs_SyntaxeDayOfTheYear ="";
                rs_SyntaxeDaysInAMonth ="";
                rs_SyntaxeDaysInAYear ="";
                rs_SyntaxeDaysInMonth ="";
                rs_SyntaxeDaysInYear ="";
                rs_SyntaxeDaySpan ="";
                rs_SyntaxeDelete ="";
                rs_SyntaxeEncodeDate ="";
                rs_SyntaxeETLDate ="";
                rs_SyntaxeETLDateOK ="";
                rs_SyntaxeExp ="";
                rs_SyntaxeExtract ="";
                rs_SyntaxeFalse ="";
                rs_SyntaxeFloor ="";
                rs_SyntaxeHourOf ="";
                rs_SyntaxeHourSpan ="";
                rs_SyntaxeIf ="";
                rs_SyntaxeIfNullZero ="";
                rs_SyntaxeInc ="";
                rs_SyntaxeIncDay ="";
                rs_SyntaxeIncHour ="";
                rs_SyntaxeIncMinute ="";
                rs_SyntaxeIncMonth ="";
                rs_SyntaxeIncSecond ="";
                rs_SyntaxeIncWeek ="";
                rs_SyntaxeIncYear ="";
                rs_SyntaxeInformix ="";
                rs_SyntaxeInsert ="";
                rs_SyntaxeIsNull ="";
                rs_SyntaxeLeftStr ="";
                rs_SyntaxeLength ="";
                rs_SyntaxeLowerCase ="";
                rs_SyntaxeMax ="";
                rs_SyntaxeMin ="";
                rs_SyntaxeMinuteOf ="";
                rs_SyntaxeMinuteOfTheDay ="";
                rs_SyntaxeMinuteSpan ="";
                rs_SyntaxeMod ="";
                rs_SyntaxeModelFullName ="";
                rs_SyntaxeModelName ="";
                rs_SyntaxeMonthOf ="";
                rs_SyntaxeMonthSpan ="";
                rs_SyntaxeNot ="";
                rs_SyntaxeNow ="";
                rs_SyntaxeNull ="";
                rs_SyntaxeOr ="";
                rs_SyntaxeOracle ="";
                rs_SyntaxePos ="";
                rs_SyntaxePosEx ="";
                rs_SyntaxePower ="";
                rs_SyntaxePreviousRecord ="";
                rs_SyntaxeQuote ="";
                rs_SyntaxeRandom ="";
                rs_SyntaxeReEncodeDate ="";
                rs_SyntaxeRepeatLeft ="";
                rs_SyntaxeRepeatRight ="";
                rs_SyntaxeRightStr ="";
                rs_SyntaxeRound ="";
                rs_SyntaxeRoundTo ="";
                rs_SyntaxeSecondOf ="";
                rs_SyntaxeSecondOfTheHour ="";
                rs_SyntaxeSecondSpan ="";
                rs_SyntaxeSign ="";
                rs_SyntaxeSqr ="";
                rs_SyntaxeSqrt ="";
                rs_SyntaxeStringReplace ="";
                rs_SyntaxeStrToBool ="";
                rs_SyntaxeStrToCurr ="";
                rs_SyntaxeStrToDate ="";
                rs_SyntaxeStrToDateTime ="";
                rs_SyntaxeStrToTime ="";
                rs_SyntaxeTimeOf ="";
                rs_SyntaxeTimeToStr ="";
                rs_SyntaxeTrim ="";
                rs_SyntaxeTrimLeft ="";
                rs_SyntaxeTrimRight ="";
                rs_SyntaxeTrue ="";
                rs_SyntaxeTrunc ="";
                rs_SyntaxeTruncTo ="";
                rs_SyntaxeUppercase ="";
                rs_SyntaxeVariable ="";
                rs_SyntaxeWeekOf ="";
                rs_SyntaxeWeekOfTheMonth ="";
                rs_SyntaxeWeekSpan ="";
                rs_SyntaxeYearOf ="";
                rs_SyntaxeYearSpan ="";
                rs_SyntaxeZone ="";
                rs_Tab ="";
                rs_Table ="";
                rs_Tableau ="";
                rs_TableCorrespondanceIntrouvable ="";
                rs_TableExistant ="";
                rs_TableExistChanger ="";
                rs_TableIntrouvable ="";
                rs_TableIntrouvableDsModele ="";
                rs_TableSupprimee ="";
                rs_TailleColonne ="";
                rs_TailleCommentaireConseil ="";
                rs_TailleCommentaireReduite ="";
                rs_TailleCommentaireTropGrande ="";
                rs_TailleDoitEtreSupAZero ="";
                rs_TailleLigne ="";
                rs_TempEcoule ="";
                rs_TempRestantEstime ="";
                rs_TempsReel ="";
                rs_TempTotal ="";
                rs_TentativeMotDePasse ="";
                rs_Termine ="";
                rs_TesterLaJointure ="";
                rs_TesterLesJointures ="";
                rs_Texte ="";
                rs_TexteInutileChamp ="";
                rs_TexteInutileFonction ="";
                rs_TexteJointureExterne ="";
                rs_TexteJointureSimple ="";
                rs_TexteJointureTotale ="";
                rs_TimeOutNonRenseigne ="";
                rs_Titre ="";
                rs_Total ="";
                rs_Totaux ="";
                rs_Tous ="";
                rs_ToutVoir ="";
                rs_TraductionManqueCle ="";
                rs_Traitement ="";
                rs_TraitementEnregistrement ="";
                rs_TraitementRequete ="";
                rs_TransactionDejaActive ="";
                rs_TransfertFTP ="";
                rs_TransformationIncorrecteBoucleInfinie ="";
                rs_Tri ="";
                rs_TropCleUSBTrouvee ="";
                rs_TropConnection ="";
                rs_TropOperateurLogique ="";
                rs_Type ="";
                rs_TypeChamp ="";
                rs_TypeFormuleDiffTypeChamp ="";
                rs_TypeInconnu ="";
                rs_TypeJointureNonRenseigne ="";
                rs_TypeModInconnu ="";
                rs_UrlNorvalixFichierIdentique ="";
                rs_User_Name ="";
                rs_Utilisateur ="";
                rs_UtilisateurAnonyme ="";
                rs_UtilisateurChangerTypeInterdit ="";
                rs_UtilisateurExistChanger ="";
                rs_UtilisateurGroupe ="";
                rs_UtilisateurInconnu ="";
                rs_UtilisateurIntrouvable ="";
                rs_UtilisateurModeleInterdit ="";
                rs_UtilisateurParentIntrouvable ="";

                rs_UtilisateurPropPeutModifFiltre ="";
                rs_ValeurAllQuePourEgalContient ="";
                rs_ValeurChampSQLMultiRequeteImpossible ="";
                rs_ValeurDefautNonCorrespondante ="";
                rs_ValeurDejaPresenteDansListe ="";
                rs_ValeurNonUnique ="";
                rs_ValeurNullNonAutorisee ="";
                rs_ValeurPasBool ="";
                rs_ValeurPasDate ="";
                rs_ValeurPasDateTime ="";
                rs_ValeurPasNum ="";
                rs_ValeurPasTime ="";
                rs_ValeurSouPas ="";
                rs_ValeurVideQuePourEgalDifferent ="";
                rs_VariableInexistantDansConnection ="";
                rs_Variables ="";
                rs_Vendredi ="";
                rs_VerifierModeleExisteDansDossier ="";
                rs_Version ="";
                rs_VeuillezEntrerNomProjet ="";
                rs_VeuillezEntrerNomTable ="";
                rs_VeuillezEntrerValeurAlerte2007 ="";
                rs_VeuillezFermerExcel ="";
                rs_VeuillezFermerOpenOffice ="";
                rs_VeuillezFermerXInstanceXL ="";
                rs_VeuillezModifierVersion ="";
                rs_VeuillezOuvrirXl ="";
                rs_VeuillezOuvrirXLAvantBuilder ="";
                rs_VeuillezPreciserAlerte2007 ="";
                rs_VeuillezRelancerServiceChangementPort ="";
                rs_VeuillezRenseignerEnvironementNorvalixFichier ="";
                rs_VeuillezRenseignerNomZoneListing ="";
                rs_VeuillezRenseignerPublicKeyNorvalixFichier ="";
                rs_VeuillezRenseignerUrlNorvalixFichier ="";
                rs_VeuillezRetirerBordureSurEntete ="";
                rs_VeuillezSaisirBibliotheque ="";
                rs_VeuillezSaisirNomDossier ="";
                rs_VeuillezSaisirNomChamp ="";
                rs_VeuillezSaisirNomModele ="";
                rs_VeuillezSaisirNomZone ="";
                rs_VeuillezSaisirTaille ="";
                rs_VeuillezSaisirValeurEntiere ="";
                rs_VeuillezSelectionnerAlerte2007 ="";
                rs_VeuillezUtiliserIndicateurGraphique ="";
                rs_VeuillezVerifierChampsFormule ="";
                rs_ViewerPlusCurseurEnDehors ="";
                rs_ViewerPlusEcraserReportBuilder ="";
                rs_ViewerPlusInterdit ="";
                rs_ViewerPlusModifierReportNonAutorise ="";
                rs_ViewerPlusSupprimerReportNonAutorise ="";
                rs_Visible ="";


                rs_VistaAdministrateur ="";
                rs_VoirFAQ ="";
                rs_VoirUniquementFormule ="";
                rs_VVActiverNouvSauvegardeAuto ="";
                rs_VVAfficherToutesValeurs ="";
                rs_VVAnnulTraitement ="";
                rs_VVAppliquerSyntaxeSQL ="";
                rs_VVChangerModeleAlerte ="";
                rs_VVConserverTitreReport ="";
                rs_VVContinuer ="";
                rs_VVContinuerReinitialiserDateETL ="";
                rs_VVContinuerReinitialiserDateETLModeleCleInsertUpdate ="";
                rs_VVContinuerReinitialiserDateETLModele ="";
                rs_VVContinuerModifDisponibilite ="";
                rs_VVDefinirAdresseCenter ="";
                rs_VVEcraserReport ="";
                rs_VVEffacerFormule ="";
                rs_VVEnregDiffusionModif ="";
                rs_VVEnregListTable ="";
                rs_VVEnregModif ="";
                rs_VVEnregModeleModif ="";
                rs_VVEnregReportingModif ="";
                rs_VVInstallerMAJ ="";
                rs_VVMAJChampList ="";
                rs_VVRecupererParamReportTableur ="";
                rs_VVRecupererParamReportTableurSousReport ="";
                rs_VVRedefinirParamConf ="";
                rs_VVRemplacerModeleReporting ="";
                rs_VVRenommerChamp ="";
                rs_VVRenommerProjet ="";
                rs_VVRetirerDiffusionDossier ="";
                rs_VVRetirerDiffusionModele ="";
                rs_VVSuppChpDest ="";
                rs_VVSuppChpDestChpUtiliseDsDW ="";
                rs_VVSupprCondition ="";
                rs_VVSuppDiffusion ="";
                rs_VVSuppFiltre ="";
                rs_VVSuppGroupeFiltre ="";
                rs_VVSuppLaConn ="";
                rs_VVSuppLaJointSelected ="";
                rs_VVSuppLangue ="";
                rs_VVSuppLaTableSelected ="";
                rs_VVSuppLeChp ="";
                rs_VVSuppLeDossier ="";
                rs_VVSuppLeMod ="";
                rs_VVSuppLeModLien ="";
                rs_VVSupprChampDico ="";
                rs_VVSupprChampPodium ="";
                rs_VVSupprChampsPodium ="";
                rs_VVSupprChampSupprLigneInsertion ="";
                rs_VVSupprLeLienVirtuelSelected ="";
                rs_VVSupprReport ="";
                rs_VVSupprReportAssocie ="";
                rs_VVSupprReporting ="";
                rs_VVSupprRequete ="";
                rs_VVSupprPage ="";
                rs_VVSupprTableAssocieeAuModele ="";
                rs_VVSupprTableDuDW ="";
                rs_VVSupprTousElementModele ="";
                rs_VVSupprTouteRequete ="";
                rs_VVSuppTableCorrespondance ="";
                rs_VVSuppTitre ="";
                rs_VVSuppTtFiltre ="";
                rs_VVSuppTtJoint ="";
                rs_VVSuppTtJointSelected ="";
                rs_VVSuppTtLienVirtuel ="";
                rs_VVSuppTtLienVirtuelSelected ="";
                rs_VVSuppTtTableCorresSelected ="";
                rs_VVSuppTtTableSelected ="";
                rs_VVSuppTtTransfo ="";
                rs_VVSuppUnReport ="";
                rs_VVSuppUtilisateur ="";
                rs_VVTrierCroissant ="";
                rs_VVTrierDecroissant ="";
                rs_VVViderLog ="";
                rs_VVViderLogErreur ="";
                rs_Zone ="";
                rs_ZoneChampCalculeExistePas ="";
                rs_ZoneCouleur ="";
                rs_ZoneExistePas ="";
                rs_ZoneInexistante ="";
                rs_ZoneReportIntrouvable ="";
                rs_ZoomDejaEnCours ="";
                // This forces the class constructor of the Delphi RTL System unit to run now, if
                // it has not run already, before InitializeResources executes. That way the Delphi
                // runtime is set up by the time any resource code runs, whatever order the CLR
                // would otherwise pick. It comes after the empty-string assignments, so the fields
                // are already non-null even if the RTL start-up reads one of them.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
                // InitializeResources is called last, so any value it assigns replaces the empty
                // default set above. Moving this call before the assignments would let the empty
                // strings overwrite those values.
                InitializeResources();
            }


            /// <summary>
            /// This is public and static, so code outside the class may call it again after the
            /// static constructor has run. With the body shown here empty, such a call leaves every
            /// field as it is and does not reset them to "".
            /// </summary>
            public static void InitializeResources()
            {}



            #endregion sys
        }
        #endregion ...


    }
}
