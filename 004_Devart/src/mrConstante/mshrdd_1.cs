/*
 * Declares shared byte-backed enumerations whose numeric order matters wherever code compares
 * ranges or indexes arrays, along with two flag enums that store sets of enum members as bit
 * masks, plus a few holder structs and delegates. Flag bits follow their element enum: an element
 * of value v becomes bit 1 << v, which lines SetOfAgregationType up with TAgregationType and
 * SetOfGamme with TGamme. Several enums give one value more than one name, and many reuse a member
 * name across enums with different numbers, so values are translated by that mapping or by name,
 * not by casting one enum type to another.
 */
using System;
using System.Runtime.InteropServices;

namespace mrConstante
{
	/// <summary>
	/// Each bit is 1 shifted left by the matching TAgregationType value: aAucune 0 gives 1, aSomme
	/// 1 gives 2, aDefaut 7 gives 128, so all eight bits of the byte are taken and no further
	/// element fits. The empty set is 0, which has no name here, so ToString prints it as "0";
	/// aAucune as a member is the nonzero bit 1, distinct from the empty set.
	/// </summary>
	[Serializable]
	[Borland.Delphi.TSetElementTypeAttribute(typeof(TAgregationType))]
	[Flags]
	public enum SetOfAgregationType : byte
	{
		aAucune = 1,
		aSomme = 2,
		aMoyenne = 4,
		aNombreDe = 8,
		aNombreDeSansDoublon = 16,
		aMaximum = 32,
		aMinimum = 64,
		aDefaut = 128,
	}

	/// <summary>
	/// Bits follow TGamme by the same shift, so a set holding gLight and gAdvanced is 1 | 4 = 5;
	/// casting TGamme.gStandard (1) straight into this type would instead read as gLight.
	/// </summary>
	[Serializable]
	[Flags]
	[Borland.Delphi.TSetElementTypeAttribute(typeof(TGamme))]
	public enum SetOfGamme : byte
	{
		gLight = 1,
		gStandard = 2,
		gAdvanced = 4,
	}

	public enum TAbscisseGrapheType : byte
	{
		agColonne = 0,
		agLigne = 1,
	}

	public enum TAccesCenterType : byte
	{
		aAucun = 0,
		aFTP = 1,
		aReseau = 2,
	}

	public enum TAffichageModeleType : byte
	{
		amArborescence = 0,
		amListe = 1,
	}

	public enum TAgregationFormuleType : byte
	{
		afChamp = 0,
		afFormule = 1,
		afAucune = 2,
	}

	/// <summary>
	/// The numbering is not continuous: after 8 it jumps to 11, and 9, 10 and 16 have no member, so
	/// those bytes cast into this type come out unnamed. Several names share a value, so
	/// Enum.ToString or GetName may return any one of the aliases, and a switch can't list two
	/// aliases as separate case labels because that is a duplicate case value.
	/// </summary>
	public enum TAgregationType : byte
	{
		aAucune = 0,
		aSomme = 1,
		aMoyenne = 2,
		aNombreDe = 3,
		aNombreDeSansDoublon = 4,
		aMaximum = 5,
		aMinimum = 6,
		aDefaut = 7,
		// The last of the seven sub-total aggregations (aSomme..aSommeCarre): the arrays of
		// sub-totals have seven slots, indexed by value - 1.
		aSommeCarre = aDefaut,
		// The bound Charger reads the seven total flags of a table up to (aSomme..aoMEDIAN).
		aoMEDIAN = aDefaut,
		// The members the code uses that the first list lacked follow. The sub-total of a
		// percentage podium takes the last of the seven slots (the engine keeps bit 7 of its
		// reference mask for it); the slots are walked from aSomme up to aNbreAgregat (or
		// aAucuneAgreg), one past the last.
		aPourcentage = aDefaut,
		/// <summary>
		/// As an exclusive bound, a loop from aSomme (1) while below 8 visits the values 1 to 7,
		/// which map through value - 1 to array slots 0 to 6.
		/// </summary>
		aNbreAgregat = 8,
		/// <summary>
		/// Equal to aNbreAgregat, so a comparison against either name tests the same bound; it does
		/// not equal aAucune, which is 0.
		/// </summary>
		aAucuneAgreg = 8,
		aDate = 11,
		aDerniere = 12,
		aMin = 13,
		agAucun = 14,
		agJour = 15,
		cAucune = 17,
		ftmrSum = 18,
		ftmrAvg = 19,
	}

	/// <summary>
	/// Members fall into contiguous runs that a range test can pick out: aBarreBleuFonce 13 to
	/// aBarreRose 18 holds six Barre members, aNuanceVertRouge 19 to aNuanceJauneVert 26 holds
	/// eight Nuance members, and aIcone1 27 to aIcone17 43 holds seventeen, since 43 - 27 + 1 = 17.
	/// </summary>
	public enum TAlerte2007Type : byte
	{
		aSurbrillanceSup = 0,
		aSurbrillanceInf = 1,
		aSurbrillanceEntre = 2,
		aSurbrillanceEgal = 3,
		aSurbrillanceTexte = 4,
		aSurbrillanceDate = 5,
		aSurbrillanceDouble = 6,
		aValeurPlus = 7,
		aPourcentPlus = 8,
		aValeurMoins = 9,
		aPourcentMoins = 10,
		aValeurMoySup = 11,
		aValeurMoyInf = 12,
		aBarreBleuFonce = 13,
		aBarreVert = 14,
		aBarreRouge = 15,
		aBarreJaune = 16,
		aBarreBleuClair = 17,
		aBarreRose = 18,
		aNuanceVertRouge = 19,
		aNuanceRougeVert = 20,
		aNuanceBleuRouge = 21,
		aNuanceRougeBleu = 22,
		aNuanceJauneRouge = 23,
		aNuanceRougeJaune = 24,
		aNuanceVertJaune = 25,
		aNuanceJauneVert = 26,
		aIcone1 = 27,
		aIcone2 = 28,
		aIcone3 = 29,
		aIcone4 = 30,
		aIcone5 = 31,
		aIcone6 = 32,
		aIcone7 = 33,
		aIcone8 = 34,
		aIcone9 = 35,
		aIcone10 = 36,
		aIcone11 = 37,
		aIcone12 = 38,
		aIcone13 = 39,
		aIcone14 = 40,
		aIcone15 = 41,
		aIcone16 = 42,
		aIcone17 = 43,
	}

	public enum TAlignementHorzType : byte
	{
		ahStandard = 0,
		ahGauche = 1,
		ahCentre = 2,
		ahDroite = 3,
	}

	public enum TAlignementIndicateurType : byte
	{
		// The members the code uses that the first list lacked follow it.
		alColonne = 0,
		alLigne = 1,
		alCellule = 2,
	}

	public enum TAlignementVertType : byte
	{
		avHaut = 0,
		avCentre = 1,
		avBas = 2,
	}

	public delegate void TBeforeSupprimer(System.ComponentModel.Component Sender);

	public enum TCalculType : byte
	{
		cAucun = 0,
		cInterne = 1,
		cBDD = 2,
		cTableur = 3,
	}

	public enum TCasseType : byte
	{
		castTelQuel = 0,
		castMajuscule = 1,
		castMinuscule = 2,
	}

	/// <summary>
	/// Names that look alike are separate values, e.g. ftmrDate is 4 while ctDate is 6, so a test
	/// for one never matches the other.
	/// </summary>
	public enum TChampType : byte
	{
		// The members the code uses that the first list lacked follow it.
		ftmrTexte = 0,
		ftmrBooleen = 1,
		ftmrNumerique = 2,
		ftmrDateTime = 3,
		ftmrDate = 4,
		ftmrTime = 5,
		ctDate = 6,
		ctDateHeure = 7,
		ctHeure = 8,
		ctString = 9,
		ftmrAlphanumerique = 10,
		mrSmallInt = 11,
		mrText = 12,
	}

	public enum TChoixType : byte
	{
		cValeur = 0,
		cZone = 1,
		cListe = 2,
		cInvite = 3,
		cChamp = 4,
		cAttribut = 5,
	}

	public enum TConnectionType : byte
	{
		cInterbase = 0,
		cSQL = 1,
		cADO = 2,
		cUniDAC = 3,
		cODAC = 4,
	}

	public enum TDiffusionModeleChampType : byte
	{
		dTousUtilisateur = 0,
		dAucunUtilisateur = 1,
		dDemander = 2,
	}

	/// <summary>
	/// dgPixel is 0 and Pixel is 2, so code that sets one and tests for the other will not match.
	/// </summary>
	public enum TDimensionGraphiqueType : byte
	{
		// The members the code uses that the first list lacked follow it.
		dgPixel = 0,
		dgPourcent = 1,
		Pixel = 2,
	}

	public enum TDispositionFiltreRupture : byte
	{
		dfrLibelleSurValeur = 0,
		dfrLibelleGaucheValeur2Cellules = 1,
		dfrLibelleGaucheValeur1Cellule = 2,
	}

	/// <summary>
	/// eAucun is 0, so an unset field of this type reads as eAucun; the other members are distinct
	/// values from 1 to 57 with no aliases, so each value has exactly one name for ToString.
	/// </summary>
	public enum TEditeurType : byte
	{
		// The members the code uses that the first list lacked follow it.
		eAucun = 0,
		eMyReport = 1,
		eZalneren = 2,
		eRallaNiaStd = 3,
		eRallaNiaPro = 4,
		eRallaNiaEnt = 5,
		eBrideZa = 6,
		eTotem1 = 7,
		eTotem2 = 8,
		eTotem3 = 9,
		eEnseignement = 10,
		eDalnorel = 11,
		eTalsatro1 = 12,
		eComet = 13,
		eFennorio = 14,
		eFenvelia = 15,
		eDORLARIO = 16,
		eMeltaTo = 17,
		eEvrenix = 18,
		eLanlerex = 19,
		eIxmemex = 20,
		eTellaLix = 21,
		ePeldaDex = 22,
		eEvnero6 = 23,
		eOBDEREN = 24,
		eNorriTro = 25,
		eRentedex = 26,
		eFenneVex = 27,
		eMideFen = 28,
		ePRIVIVAN = 29,
		eMELRENIX = 30,
		ePelrinex = 31,
		eZalnoNor = 32,
		eIxveRel = 33,
		eLANVAREX = 34,
		eBRZ = 35,
		eBrarivo = 36,
		eCogeser = 37,
		eCompta_Dev = 38,
		eCompta_prod = 39,
		eContactik = 40,
		eEBP = 41,
		eEPaye = 42,
		eEasyReport = 43,
		eGetCash = 44,
		eIFR = 45,
		eJobScheduler = 46,
		eKerlog = 47,
		eLTC = 48,
		eMicroGestion = 49,
		eMyPortal = 50,
		eMySoft = 51,
		ePBCSoft = 52,
		eS100 = 53,
		eSylob1 = 54,
		eSynaps = 55,
		eSyrazoPlus = 56,
		eUrios = 57,
	}

	public enum TEnregistrementType : byte
	{
		eActivationMonoPoste = 0,
		eChangementGamme = 1,
		eActivationServer = 2,
	}

	/// <summary>
	/// eCryptedCompressed is 3, which equals eCrypted | eCompressed (1 | 2), but the type has no
	/// Flags attribute, so ToString on 3 gives the single name while a bit test for 1 or 2 also
	/// matches 3.
	/// </summary>
	public enum TEnvoiType : byte
	{
		eNormal = 0,
		eCrypted = 1,
		eCompressed = 2,
		eCryptedCompressed = 3,
	}

	public enum TEpaisseurBordureType : byte
	{
		epbAucune = 0,
		epbFine = 1,
		epbMoyenne = 2,
		epbEpaisse = 3,
	}

	/// <summary>
	/// From opComprisEntre 6 to opNeFinitPasPar 13, each operator sits on an even value with its Ne
	/// or Non form at the next odd one, e.g. opContient 10 and opNeContientPas 11; ftmrLike 18 to
	/// ftmrNotEndWith 23 follow the same even-odd pattern, while foDifferent 14 and foEgal 15 do
	/// not.
	/// </summary>
	public enum TFiltreOperateurType : byte
	{
		// The members the code uses that the first list lacked follow it.
		opEgal = 0,
		opDifferentDe = 1,
		opSuperieur = 2,
		opSuperieurEgal = 3,
		opInferieur = 4,
		opInferieurEgal = 5,
		opComprisEntre = 6,
		opNonComprisEntre = 7,
		opCommencePar = 8,
		opNeCommencePasPar = 9,
		opContient = 10,
		opNeContientPas = 11,
		opFinitPar = 12,
		opNeFinitPasPar = 13,
		foDifferent = 14,
		foEgal = 15,
		frCompris = 16,
		frSuperieur = 17,
		ftmrLike = 18,
		ftmrNotLike = 19,
		ftmrStartWith = 20,
		ftmrNotStartWith = 21,
		ftmrEndWith = 22,
		ftmrNotEndWith = 23,
	}

	public enum TFonctionType : byte
	{
		// The members the code uses that the first list lacked follow it.
		fLigne = 0,
		fColonne = 1,
		fIndicateur = 2,
		fListing = 3,
		fCellule = 4,
		fRupture = 5,
		fCondition = 6,
		fConditionMemorise = 7,
		fConditionTri = 8,
		fSeuilCouleur = 9,
		fAgregation = 10,
		fZone = 11,
	}

	public enum TFormatExportType : byte
	{
		eTableur = 0,
		eHTML = 1,
		ePDF = 2,
		eCSV = 3,
		eSansExtension = 4,
		eMHT = 5,
	}

	public enum TFormatType : byte
	{
		fMyReport = 0,
		fBleu = 1,
		fBleuCiel = 2,
		fBleuTurquoise = 3,
		fGris = 4,
		fMarron = 5,
		fNoir = 6,
		fOrange = 7,
		fRouge = 8,
		fVert = 9,
		fViolet = 10,
		fMyReportViolet = 11,
	}

	public enum TFormatageType : byte
	{
		fAffecter = 0,
		fNePasAffecter = 1,
		fAffecterUneFois = 2,
	}

	public enum TFrequenceMAJType : byte
	{
		fAucune = 0,
		fManuelle = 1,
		fUnique = 2,
		fQuotidienne = 3,
		fHebdomadaire = 4,
		fMensuelle = 5,
		fBimestrielle = 6,
		fTrimestrielle = 7,
		fQuadrimestrielle = 8,
		fSemestrielle = 9,
		fAnnuelle = 10,
	}

	/// <summary>
	/// Values 0 to 2 are the element positions behind SetOfGamme, so adding a fourth member here
	/// needs a matching bit there, 1 &lt;&lt; 3 = 8.
	/// </summary>
	public enum TGamme : byte
	{
		gLight = 0,
		gStandard = 1,
		gAdvanced = 2,
	}

	public enum TGraphiqueSousType : byte
	{
		// The members the code uses that the first list lacked follow it.
		gClassique = 0,
		gEmpile = 1,
		gEmpile100 = 2,
		Standard = 3,
	}

	/// <summary>
	/// Aucun is 13, the last value, not 0, so a default-initialized field of this type is
	/// gHistogramme rather than Aucun.
	/// </summary>
	public enum TGraphiqueType : byte
	{
		// The members the code uses that the first list lacked follow it.
		gHistogramme = 0,
		gBarre = 1,
		gCourbe = 2,
		gSecteur = 3,
		gAire = 4,
		gNuageDePoints = 5,
		gRadar = 6,
		gAnneau = 7,
		gCompteur = 8,
		gDemiCercle = 9,
		gQuartCercle = 10,
		gCylindre = 11,
		gJaugeLineaire = 12,
		Aucun = 13,
	}

	public enum TI18NType : byte
	{
		i18nAlerte = 0,
		i18nEgalAFiltre = 1,
		i18nDifferentDeFiltre = 2,
		i18nSuperieurAFiltre = 3,
		i18nSuperieurOuEgalAFiltre = 4,
		i18nInferieurAFiltre = 5,
		i18nInferieurOuEgalAFiltre = 6,
		i18nCommenceParFiltre = 7,
		i18nNeCommencePasParFiltre = 8,
		i18nComprisEntreFiltre = 9,
		i18nNonComprisEntreFiltre = 10,
		i18nContientFiltre = 11,
		i18nNeContientPasFiltre = 12,
		i18nFinitParFiltre = 13,
		i18nNeFinitPasParFiltre = 14,
		i18nEgalA = 15,
		i18nDifferentDe = 16,
		i18nSuperieurA = 17,
		i18nSuperieurOuEgalA = 18,
		i18nInferieurA = 19,
		i18nInferieurOuEgalA = 20,
		i18nComprisEntre = 21,
		i18nNonComprisEntre = 22,
		i18nSomme = 23,
		i18nMoyenne = 24,
		i18nNombreDe = 25,
		i18nNombreDeSsDoublon = 26,
		i18nMaximum = 27,
		i18nMinimum = 28,
		i18nTotal = 29,
	}

	public enum TImportUtilisateurType : byte
	{
		impAucun = 0,
		impActiveDirectory = 1,
		impCSV = 2,
	}

	public enum TJointureType : byte
	{
		tjSimple = 0,
		tjGauche = 1,
		tjDroite = 2,
		tjTotale = 3,
	}

	public enum TLogServeurType : byte
	{
		lsPriseJeton = 0,
		lsLiberationJeton = 1,
		lsPasJetonLibre = 2,
		lsKickJeton = 3,
		lsDemarrageService = 4,
		lsArretService = 5,
		lsDeconnexionManuelle = 6,
		lsDebutTransfertProjet = 7,
		lsFinTransfertProjet = 8,
	}

	public enum TLoginType : byte
	{
		// The members the code uses that the first list lacked follow it.
		cReseau = 0,
		cTCPIP = 1,
		cReseauTCPIP = 2,
		cReseauTCPIPReseau = 3,
	}

	public enum TModeAffichage : byte
	{
		maNormal = 0,
		maMultiRequete = 1,
	}

	public enum TModeChargement : byte
	{
		mcToutModele = 0,
		mcSeulModeleUtile = 1,
	}

	public enum TModeInsertionType : byte
	{
		iSuppInsertion = 0,
		iCumul = 1,
		iSupprLigneInsert = 2,
		iInsertUpdate = 3,
	}

	public enum TModeleDestinationType : byte
	{
		iDW = 0,
		iCSV = 1,
	}

	public enum TModeleNature : byte
	{
		mnSimple = 0,
		mnDW = 1,
		mnFichier = 2,
		mnHeterogene = 3,
	}

	public enum TMySystemChargeableType : byte
	{
		rChargeable = 0,
		rMySystemInaccessible = 1,
		rMySystemCorrompu = 2,
	}

	public enum TOperateurAlerte : byte
	{
		// The members the code uses that the first list lacked follow it.
		opaEgalA = 0,
		opaDifferentDe = 1,
		opaSuperieurA = 2,
		opaSuperieurOuEgalA = 3,
		opaInferieurA = 4,
		opaInferieurOuEgalA = 5,
		opaComprisEntre = 6,
		opaNonComprisEntre = 7,
		aAEntreComprise = 8,
		aAEntreExclue = 9,
	}

	public enum TOperateurLogique : byte
	{
		opEt = 0,
		opOu = 1,
	}

	public enum TOperateurType : byte
	{
		oEgal = 0,
		oSuperieur = 1,
		oInferieur = 2,
		oSuperieurEgal = 3,
		oInferieurEgal = 4,
		oDifferent = 5,
	}

	/// <summary>
	/// aPourcentage here is 1, while TAgregationType.aPourcentage is 7, so a value cast from one
	/// type to the other lands on a different member: 1 in TAgregationType reads as aSomme.
	/// </summary>
	public enum TOperationIndicateurType : byte
	{
		// The members the code uses that the first list lacked follow it.
		aValeur = 0,
		aPourcentage = 1,
		aCumul = 2,
		aDifference = 3,
		aVariation = 4,
		oDifference = 5,
		oZone = 6,
	}

	public enum TOrientationType : byte
	{
		oHorizontale = 0,
		oVerticale = 1,
	}

	public enum TPodiumType : byte
	{
		sCount = 0,
		sValue = 1,
		sPourcentage = 2,
	}

	public enum TPositionLegendeType : byte
	{
		// The members the code uses that the first list lacked follow it.
		pDroite = 0,
		pBas = 1,
		Gauche = 2,
	}

	public enum TPositionOngletToutesPages : byte
	{
		poHaut = 0,
		poGauche = 1,
	}

	/// <summary>
	/// ptAucune 0 and ptAucun 3 are separate values; a default field is ptAucune, so a test against
	/// ptAucun alone misses it.
	/// </summary>
	public enum TPositionTotalType : byte
	{
		// The members the code uses that the first list lacked follow it.
		ptAucune = 0,
		ptTete = 1,
		ptPied = 2,
		ptAucun = 3,
	}

	/// <summary>
	/// With this numbering pData..pBuilder spans 2 to 5, four members, and pWeb..pServeur spans 17
	/// to 20, so inserting or moving a member inside a range changes which products such a test
	/// admits.
	/// </summary>
	public enum TProduitType : byte
	{
		// Order follows the ranges the code tests (pData..pBuilder, pBuilder..pPage, pMinimessenger..pPage,
		// pDeveloppe..pRuntime, pWeb..pServeur, pCube..pConso_Dev..pConsolidation).
		pAucun = 0,
		pDeveloppe = 1,
		pData = 2,
		pDataRun = 3,
		pDataRunWin = 4,
		pBuilder = 5,
		pViewer = 6,
		pMinimessenger = 7,
		pMessenger = 8,
		pMessengerRun = 9,
		pMessengerRunWin = 10,
		pServer = 11,
		pConsole = 12,
		pRuntime = 13,
		pPage = 14,
		mPassword = 15,
		pSDK = 16,
		pWeb = 17,
		pMyReportWeb = 18,
		pMyDataWeb = 19,
		pServeur = 20,
		pMyReport = 21,
		pMyDataExcel = 22,
		pMyReportWidget = 23,
		pMyDataWidget = 24,
		pCube = 25,
		pConso_Dev = 26,
		pConsolidation = 27,
		pAgentDB = 28,
		pAgentTech = 29,
		pMonitoring = 30,
		pMonitoringTech = 31,
	}

	public enum TQualificationType : byte
	{
		qDimension = 0,
		qIndicateur = 1,
	}

	public enum TRepetitionType : byte
	{
		rNoRepeat = 0,
		rRepeat = 1,
		rRepeatX = 2,
		rRepeatY = 3,
	}

	/// <summary>
	/// etTableau 0 and EnTableau 11 are different values, and a default field of this type matches
	/// only etTableau.
	/// </summary>
	public enum TReportType : byte
	{
		// The members the code uses that the first list lacked follow it.
		etTableau = 0,
		etListing = 1,
		etCellule = 2,
		etZoneLibre = 3,
		etZoneChamp = 4,
		etComboBox = 5,
		etListe = 6,
		etCamembert = 7,
		etGraphique = 8,
		etJauge = 9,
		etTitre = 10,
		EnTableau = 11,
		etCalendrier = 12,
		etGraphe = 13,
	}

	/// <summary>
	/// rNonDefini is 3, so a default-initialized field reads as rInsert, not rNonDefini.
	/// </summary>
	public enum TRequeteType : byte
	{
		rInsert = 0,
		rUpdate = 1,
		rDelete = 2,
		rNonDefini = 3,
	}

	public enum TRuptureType : byte
	{
		// The members the code uses that the first list lacked follow it.
		rLigne = 0,
		rColonne = 1,
		rFeuille = 2,
		rPas = 3,
	}

	public enum TSelectionType : byte
	{
		sSelection = 0,
		sFeuille = 1,
		sClasseur = 2,
	}

	public enum TSensType : byte
	{
		sHaut = 0,
		sBas = 1,
	}

	public enum TSourcePrevisualisation : byte
	{
		spEnTete = 0,
		spReportList = 1,
		spReportingList = 2,
	}

	public enum TSparklineType : byte
	{
		slSparklineLigne = 0,
		slSparklineHistogramme = 1,
		slSparklineHistogrammeEmpile100 = 2,
	}

	public enum TSupprimerTableModele : byte
	{
		stmDemander = 0,
		stmSupprimer = 1,
		stmGarder = 2,
	}

	public enum TSymbole : byte
	{
		sSmiley = 0,
		sFleche = 1,
		sFeu = 2,
	}

	public enum TTableurType : byte
	{
		// The members the code uses that the first list lacked follow it.
		tExcel = 0,
		tOpenOffice = 1,
		tWeb = 2,
		ttExcel97 = 3,
	}

	/// <summary>
	/// tAucun 0 and Aucun 6 are distinct, and only tAucun is the default; the members run without
	/// gaps from 0 to 22, twenty-three values in all.
	/// </summary>
	public enum TTriType : byte
	{
		// The members the code uses that the first list lacked follow it.
		tAucun = 0,
		tCroissant = 1,
		tDecroissant = 2,
		tFixeSansAjout = 3,
		tFixeAjoutDebut = 4,
		tFixeAjoutFin = 5,
		Aucun = 6,
		tAlphaCroissant = 7,
		tAlphaDecroissant = 8,
		tCroissCompte = 9,
		tCroissantFixerValeur = 10,
		tDescCompte = 11,
		tFixeApres = 12,
		tFixeAvant = 13,
		tFixeAvecAjout = 14,
		tFixerValeur = 15,
		tPas = 16,
		tPersonnalise = 17,
		tValeurCroissant = 18,
		tValeurDecroissant = 19,
		tcAvecSansValeurParAgreg = 20,
		tcIndicCroissant = 21,
		tcSousTotaux = 22,
	}
}

namespace mrFiltre
{
	[StructLayout(LayoutKind.Auto)]
	internal struct ChampSourceHolder
	{
		public mrChamp.TmrChampList ChpSourceList;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct FiltreFlags
	{
		// Fields the conversion left out, declared from their uses.
		public mrConnexion.TmrConnexion connexion;
		public bool aIsNomChampCrochet;
		public bool aIsFiltreDeleteInsertSuppression;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ListHolder
	{
		public mrChamp.TmrChampList aListe;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct HtmlComplementState
	{
		public bool aIsInclureHTML;
		public string aTexteComplementaire;
	}

	/// <summary>
	/// Invoking a delegate field of this type while it is null throws NullReferenceException, so
	/// callers check it for null before asking for confirmation.
	/// </summary>
	public delegate bool TIsSuppressionConfirmed(string aTexteConfirmation);
}

namespace mrFiltreReport
{
	[StructLayout(LayoutKind.Auto)]
	internal struct FilterListHolder
	{
		public mrChamp.TmrChampList aListe;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct FilterHtmlState
	{
		public bool aIsInclureHTML;
	}
}

namespace mrFormatCellule
{
	/// <summary>
	/// Members 0 to 3 carry the Ligne prefix, 4 to 7 Colonne and 8 to 16 Indic; members from 17 on
	/// are not grouped that way, e.g. rnpLigneCodeEdition is 36, outside the 0 to 3 run, so a range
	/// test over the early groups does not include it.
	/// </summary>
	public enum TDispositionCelluleType : byte
	{
		// The members the code uses that the first list lacked follow it.
		rnpLigneValeur = 0,
		rnpLigneSsTotal = 1,
		rnpLigneTotal = 2,
		rnpLigneLibelle = 3,
		rnpColonneValeur = 4,
		rnpColonneSsTotal = 5,
		rnpColonneTotal = 6,
		rnpColonneLibelle = 7,
		rnpIndicValeur = 8,
		rnpIndicSsTotalLigne = 9,
		rnpIndicSsTotalColonne = 10,
		rnpIndicSsTotalCroise = 11,
		rnpIndicTotalLigne = 12,
		rnpIndicTotalColonne = 13,
		rnpIndicTotalSsTotalLigne = 14,
		rnpIndicTotalSsTotalColonne = 15,
		rnpIndicTotalCroise = 16,
		rnpLibelleListing = 17,
		rnpLigne1Listing = 18,
		rnpLigne2Listing = 19,
		rnpCellule = 20,
		rnpLibelleFiltreRupture = 21,
		rnpValeurFiltreRupture = 22,
		rnpSparklineLigne = 23,
		rnpSparklineColonne = 24,
		rnpColonneCodeEdition = 25,
		rnpDetailRupture = 26,
		rnpDetailValeur = 27,
		rnpIndicateurEcartInfCol = 28,
		rnpIndicateurEcartSupCol = 29,
		rnpIndicateurInfSeuil = 30,
		rnpIndicateurMaxCol = 31,
		rnpIndicateurMinLig = 32,
		rnpIndicateurRupInfCol = 33,
		rnpIndicateurRupSupCol = 34,
		rnpIndicateurSupSeuil = 35,
		rnpLigneCodeEdition = 36,
	}

	public delegate void TProgressDuplicat(object Sender, string aLibelle, int aIndexFeuille, int aCountFeuille, int aIndexReport, int aCountReport, string aNomFeuille);

	public delegate void TSetProprieteReport(string aNomGraphe, string aConfigurationZoom, string aNomTCD, Borland.Vcl.TStringList aNomSlicerList, object aSparklineProprieteLigne, object aSparklineProprieteColonne, Borland.Vcl.TStringList aListeCombo);
}

namespace mrFormule
{
	/// <summary>
	/// Values are positional: inserting a member anywhere before mrYearSpan 115 renumbers every
	/// later one, so any byte value kept from the earlier numbering would then name a different
	/// function.
	/// </summary>
	public enum TmrTypeFormule : byte
	{
		mrBooleen = 0,
		mrBracket1 = 1,
		mrBracket2 = 2,
		mrDate = 3,
		mrDateTime = 4,
		mrAbs = 5,
		mrAddition = 6,
		mrAnd = 7,
		mrBoolToStr = 8,
		mrCapitalize = 9,
		mrCaseWhen = 10,
		mrCeil = 11,
		mrChar = 12,
		mrConcat = 13,
		mrCopy = 14,
		mrCorres = 15,
		mrCurrToDateTime = 16,
		mrCurrToDate = 17,
		mrCurrToTime = 18,
		mrCurrToStr = 19,
		mrDateOf = 20,
		mrDateSAPToDate = 21,
		mrDateTimeToCurr = 22,
		mrDateTimeToFloat = 23,
		mrDateTimeToStr = 24,
		mrDateToDateSAP = 25,
		mrDateToStr = 26,
		mrDayOf = 27,
		mrDayOfTheWeek = 28,
		mrDayOfTheYear = 29,
		mrDaysInAMonth = 30,
		mrDaysInAYear = 31,
		mrDaysInMonth = 32,
		mrDaysInYear = 33,
		mrDaySpan = 34,
		mrDelete = 35,
		mrETL_TAG = 36,
		mrEncodeDate = 37,
		mrExp = 38,
		mrExtract = 39,
		mrFloatToDateTime = 40,
		mrFloatToDate = 41,
		mrFloatToTime = 42,
		mrFloatToStr = 43,
		mrFloor = 44,
		mrFormuleChamp = 45,
		mrHourOf = 46,
		mrHourSpan = 47,
		mrIf = 48,
		mrIfNullZero = 49,
		mrInc = 50,
		mrIncDay = 51,
		mrIncHour = 52,
		mrIncMinute = 53,
		mrIncMonth = 54,
		mrIncSecond = 55,
		mrIncWeek = 56,
		mrIncYear = 57,
		mrInsert = 58,
		mrIsNull = 59,
		mrLeftStr = 60,
		mrLength = 61,
		mrLowerCase = 62,
		mrMax = 63,
		mrMin = 64,
		mrMinuteOf = 65,
		mrMinuteOfTheDay = 66,
		mrMinuteSpan = 67,
		mrMod = 68,
		mrMonthOf = 69,
		mrMonthSpan = 70,
		mrMultiplication = 71,
		mrNot = 72,
		mrNumerique = 73,
		mrOr = 74,
		mrPos = 75,
		mrPosEx = 76,
		mrPower = 77,
		mrPreviousRecord = 78,
		mrQuote = 79,
		mrRandom = 80,
		mrReEncodeDate = 81,
		mrRepeatLeft = 82,
		mrRepeatRight = 83,
		mrRightStr = 84,
		mrRound = 85,
		mrRoundTo = 86,
		mrSecondOf = 87,
		mrSecondOfTheHour = 88,
		mrSecondSpan = 89,
		mrSign = 90,
		mrSqr = 91,
		mrSqrt = 92,
		mrStringReplace = 93,
		mrStrToBool = 94,
		mrStrToCurr = 95,
		mrStrToDate = 96,
		mrStrToDateTime = 97,
		mrStrToFloat = 98,
		mrStrToTime = 99,
		mrTest = 100,
		mrTexte = 101,
		mrTime = 102,
		mrTimeOf = 103,
		mrTimeToStr = 104,
		mrTrim = 105,
		mrTrimLeft = 106,
		mrTrimRight = 107,
		mrTrunc = 108,
		mrTruncTo = 109,
		mrUpperCase = 110,
		mrWeekOf = 111,
		mrWeekOfTheMonth = 112,
		mrWeekSpan = 113,
		mrYearOf = 114,
		mrYearSpan = 115,
	}
}

namespace mrGenerateurSQL
{
	/// <summary>
	/// Copies of this struct share the same three list objects, so an item added to TableExtList
	/// through one copy is visible through all of them.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct GeneratorTableState
	{
		public mrTable.TmrTableList TableExtList;
		public mrTable.TmrTableList TableSimpleList;
		public mrChamp.TmrChampList aChpSourceList;
	}
}
