/*
 * Looks up the application's display strings as static properties, each resolving a named resource
 * for a culture. ChangerCulture passes a new culture to FctGene.RessourceManager and then sets it
 * as the calling thread's UI culture. Each rs_ property reads the culture from
 * FctGene.CultureInfoCourante() on every access and passes its own name, written as a string
 * literal, to GetRessource. GetRessource asks the object returned by FctGene.RessourceManager()
 * for the text and turns a missing or empty entry into "<<" followed by the key, so no property
 * returns null or an empty string. Nothing is cached, so each read repeats both FctGene calls and
 * the lookup.
 */
using System.Text;
using System.Globalization;

namespace GalroVik
{
    /// <summary>
    /// Gère la traduction de l'applicatif
    /// Permet d'accéder aux différentes chaînes d'affichage multilangages
    /// </summary>
    public static class Traduction
    {
        /// <summary>
        /// Change la culture
        /// </summary>
        public static void ChangerCulture(CultureInfo ci)
        {
            // Switches the display language in two steps: FctGene.RessourceManager receives ci
            // first, and only then is ci set as the calling thread's UI culture. Because of that
            // order, if ci is null the assignment below throws ArgumentNullException after the
            // FctGene call has already run.
            FctGene.RessourceManager(ci);
            // Only the calling thread's UI culture changes; other threads and the formatting
            // culture in CurrentCulture keep their values. The rs_ properties do not read this
            // value: they take their culture from FctGene.CultureInfoCourante().
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
        }

        /// <summary>
        /// Resolves one key for one culture and never returns null or an empty string. Example:
        /// GetRessource("rs_OK", ci) returns the stored text for rs_OK in ci, or "&lt;&lt;rs_OK"
        /// when there is none. Every rs_ property in this class goes through here with its own key
        /// and FctGene.CultureInfoCourante().
        /// </summary>
        public static string GetRessource(string nomRessource, CultureInfo ci)
        {
            // The culture is passed explicitly, so the lookup uses ci rather than the thread's
            // current UI culture. FctGene.RessourceManager() is called again on every lookup; no
            // reference to it is kept in this class.
            string strRetour = FctGene.RessourceManager().GetString(nomRessource, ci);

            // An entry stored as an empty string is handled exactly like a missing one, so both
            // reach the marker below.
            if (string.IsNullOrEmpty(strRetour))
            {
                // Only a leading "<<" is added and nothing closes it, so the result still names
                // the key: a missing "rs_Fermer" comes back as "<<rs_Fermer".
                return "<<" + nomRessource;
            };
            // Reached only when the lookup gave at least one character, so the text is returned as
            // stored, with no trimming or formatting applied here.
            return strRetour;
        }

        /// <summary>
        /// The leading digits are part of the key and nothing formats them; a missing entry comes
        /// back as "&lt;&lt;rs_10PourcentMoinsElevees".
        /// </summary>
        public static string rs_10PourcentMoinsElevees
        {
            get { return GetRessource("rs_10PourcentMoinsElevees", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate key from the MoinsElevees one above; each is resolved and falls back on its
        /// own, for example "&lt;&lt;rs_10PourcentPlusElevees".
        /// </summary>
        public static string rs_10PourcentPlusElevees
        {
            get { return GetRessource("rs_10PourcentPlusElevees", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The culture comes from FctGene.CultureInfoCourante() at each read, so the text follows
        /// whatever culture FctGene reports at that moment.
        /// </summary>
        public static string rs_10ValeursMoinsElevees
        {
            get { return GetRessource("rs_10ValeursMoinsElevees", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// No value is kept between reads; each access repeats the culture query and the lookup for
        /// "rs_10ValeursPlusElevees".
        /// </summary>
        public static string rs_10ValeursPlusElevees
        {
            get { return GetRessource("rs_10ValeursPlusElevees", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: with no rs_About text for the culture, GetRessource builds "&lt;&lt;" +
        /// "rs_About" and returns "&lt;&lt;rs_About".
        /// </summary>
        public static string rs_About
        {
            get { return GetRessource("rs_About", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The string literal, not the property name, is what gets looked up; here the two are
        /// spelled identically.
        /// </summary>
        public static string rs_Abs
        {
            get { return GetRessource("rs_Abs", FctGene.CultureInfoCourante()); }
        }

        public static string rs_Accueil
        {
            get { return GetRessource("rs_Accueil", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key keeps the casing "ACoteDuListing"; the literal must spell the resource name the
        /// same way for the stored text to be found.
        /// </summary>
        public static string rs_ACoteDuListing
        {
            get { return GetRessource("rs_ACoteDuListing", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Active and rs_IsActif; each has its own entry and its own "&lt;&lt;"
        /// fallback.
        /// </summary>
        public static string rs_Actif
        {
            get { return GetRessource("rs_Actif", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// An entry holding an empty string yields "&lt;&lt;rs_ActivationReussi", just as a missing
        /// entry does.
        /// </summary>
        public static string rs_ActivationReussi
        {
            get { return GetRessource("rs_ActivationReussi", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Differs from rs_Actif only by its last letter; the two are never substituted for each
        /// other when one is missing.
        /// </summary>
        public static string rs_Active
        {
            get { return GetRessource("rs_Active", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returns the stored text unchanged or "&lt;&lt;rs_ActiverModeDebug"; the getter itself
        /// changes no mode or setting.
        /// </summary>
        public static string rs_ActiverModeDebug
        {
            get { return GetRessource("rs_ActiverModeDebug", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: either the stored text or "&lt;&lt;rs_Actualiser" is returned.
        /// </summary>
        public static string rs_Actualiser
        {
            get { return GetRessource("rs_Actualiser", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up independently of rs_Actualiser; a missing rs_ActualiserListe does not fall
        /// back to the shorter key's text.
        /// </summary>
        public static string rs_ActualiserListe
        {
            get { return GetRessource("rs_ActualiserListe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Nothing is cached: each read repeats the culture query and the resource lookup for this
        /// key.
        /// </summary>
        public static string rs_ActualiserStructureReporting
        {
            get { return GetRessource("rs_ActualiserStructureReporting", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_AddDesActivationKey below; the two keys differ only by "Des" and are
        /// resolved independently.
        /// </summary>
        public static string rs_AddActivationKey
        {
            get { return GetRessource("rs_AddActivationKey", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key has a capital A inside "DesActivation"; the literal passes that casing to the
        /// lookup unchanged.
        /// </summary>
        public static string rs_AddDesActivationKey
        {
            get { return GetRessource("rs_AddDesActivationKey", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// A missing entry shows up as "&lt;&lt;rs_AddInputLogin" rather than as null, so callers
        /// can use the result without a null check.
        /// </summary>
        public static string rs_AddInputLogin
        {
            get { return GetRessource("rs_AddInputLogin", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AdditionTypeRetourImpossible; the shorter key is not a prefix lookup
        /// for the longer one.
        /// </summary>
        public static string rs_Addition
        {
            get { return GetRessource("rs_Addition", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; no argument is substituted into the text by this getter.
        /// </summary>
        public static string rs_AdditionTypeRetourImpossible
        {
            get { return GetRessource("rs_AdditionTypeRetourImpossible", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Renaming the property alone leaves the lookup on "rs_AddTag"; changing the literal needs
        /// a resource entry with the new name.
        /// </summary>
        public static string rs_AddTag
        {
            get { return GetRessource("rs_AddTag", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolved through GetRessource with FctGene.CultureInfoCourante(); with no entry the
        /// result is "&lt;&lt;rs_AdresseDestinataireInvalide".
        /// </summary>
        public static string rs_AdresseDestinataireInvalide
        {
            get { return GetRessource("rs_AdresseDestinataireInvalide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Independent of rs_AdresseDestinataireInvalide; each has its own entry and its own
        /// fallback.
        /// </summary>
        public static string rs_AdresseExpediteurInvalide
        {
            get { return GetRessource("rs_AdresseExpediteurInvalide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "SMTP" stays in capitals inside the key; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_AdresseServeurSMTPInvalide
        {
            get { return GetRessource("rs_AdresseServeurSMTPInvalide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AlignerADroite and rs_AGauche; no key here derives its text from
        /// another.
        /// </summary>
        public static string rs_ADroite
        {
            get { return GetRessource("rs_ADroite", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The culture argument is evaluated before GetRessource runs, so
        /// FctGene.CultureInfoCourante() is called first and FctGene.RessourceManager() second.
        /// </summary>
        public static string rs_AffecterNonFiltre
        {
            get { return GetRessource("rs_AffecterNonFiltre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text for the culture yields "&lt;&lt;rs_Affichage".
        /// </summary>
        public static string rs_Affichage
        {
            get { return GetRessource("rs_Affichage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Independent of rs_Affichage; a missing rs_AffichageDuTableau does not borrow the shorter
        /// key's text.
        /// </summary>
        public static string rs_AffichageDuTableau
        {
            get { return GetRessource("rs_AffichageDuTableau", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The digit is part of the key name and nothing formats it; fallback is
        /// "&lt;&lt;rs_AffichageSur1Cellule".
        /// </summary>
        public static string rs_AffichageSur1Cellule
        {
            get { return GetRessource("rs_AffichageSur1Cellule", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Like its 2Lignes sibling, the digit is only part of the name; each sibling resolves
        /// separately.
        /// </summary>
        public static string rs_AffichageSur2Colonnes
        {
            get { return GetRessource("rs_AffichageSur2Colonnes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text for this key gives "&lt;&lt;rs_AffichageSur2Lignes".
        /// </summary>
        public static string rs_AffichageSur2Lignes
        {
            get { return GetRessource("rs_AffichageSur2Lignes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of many keys beginning "rs_Afficher"; each is a separate entry with no shared
        /// fallback.
        /// </summary>
        public static string rs_Afficher
        {
            get { return GetRessource("rs_Afficher", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read calls FctGene twice before returning; nothing is stored in this class between
        /// reads.
        /// </summary>
        public static string rs_AfficherAlerteEnTete
        {
            get { return GetRessource("rs_AfficherAlerteEnTete", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired in naming with rs_ChangerBanniere; the two keys are resolved independently.
        /// </summary>
        public static string rs_AfficherBanniere
        {
            get { return GetRessource("rs_AfficherBanniere", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "HTML5" is part of the key text; the digit is not formatted or parsed here.
        /// </summary>
        public static string rs_AfficherGraphiqueHTML5
        {
            get { return GetRessource("rs_AfficherGraphiqueHTML5", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_AfficherImageBody" for the current culture, else returns
        /// "&lt;&lt;rs_AfficherImageBody".
        /// </summary>
        public static string rs_AfficherImageBody
        {
            get { return GetRessource("rs_AfficherImageBody", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Independent of rs_AfficherImageBody; the two differ only in their last word.
        /// </summary>
        public static string rs_AfficherImagePage
        {
            get { return GetRessource("rs_AfficherImagePage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null or empty: an absent entry comes back as "&lt;&lt;rs_AfficherLeChamp".
        /// </summary>
        public static string rs_AfficherLeChamp
        {
            get { return GetRessource("rs_AfficherLeChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the Colonnes, Indicateurs and Lignes variants that follow; each is looked
        /// up on its own.
        /// </summary>
        public static string rs_AfficherLeLibelleDesChamps
        {
            get { return GetRessource("rs_AfficherLeLibelleDesChamps", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The literal equals the property name, so an untranslated key shows the property name
        /// after "&lt;&lt;".
        /// </summary>
        public static string rs_AfficherLeLibelleDesColonnes
        {
            get { return GetRessource("rs_AfficherLeLibelleDesColonnes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;" + "rs_AfficherLeLibelleDesIndicateurs".
        /// </summary>
        public static string rs_AfficherLeLibelleDesIndicateurs
        {
            get { return GetRessource("rs_AfficherLeLibelleDesIndicateurs", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up with FctGene.CultureInfoCourante(), not with the thread UI culture that
        /// ChangerCulture sets.
        /// </summary>
        public static string rs_AfficherLeLibelleDesLignes
        {
            get { return GetRessource("rs_AfficherLeLibelleDesLignes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Near-twin of rs_AfficherOccurencesSansValeur below; the two keys are different strings
        /// and resolve separately.
        /// </summary>
        public static string rs_AfficherLesOccurencesSansValeurs
        {
            get { return GetRessource("rs_AfficherLesOccurencesSansValeurs", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returns the stored text or "&lt;&lt;rs_AfficherListeProjets"; no caching between reads.
        /// </summary>
        public static string rs_AfficherListeProjets
        {
            get { return GetRessource("rs_AfficherListeProjets", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ChangerLogo and rs_ExtensionLogo; each is its own entry.
        /// </summary>
        public static string rs_AfficherLogo
        {
            get { return GetRessource("rs_AfficherLogo", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Singular form of the key above; a missing entry here does not borrow the plural key's
        /// text.
        /// </summary>
        public static string rs_AfficherOccurencesSansValeur
        {
            get { return GetRessource("rs_AfficherOccurencesSansValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_AfficherOngletDiffusion"; an empty entry gives
        /// "&lt;&lt;rs_AfficherOngletDiffusion".
        /// </summary>
        public static string rs_AfficherOngletDiffusion
        {
            get { return GetRessource("rs_AfficherOngletDiffusion", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Independent of rs_AfficherOngletDiffusion; each tab-related key has its own entry.
        /// </summary>
        public static string rs_AfficherOngletReporting
        {
            get { return GetRessource("rs_AfficherOngletReporting", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Singular key; rs_AfficherValeurs further down is a different entry.
        /// </summary>
        public static string rs_AfficherValeur
        {
            get { return GetRessource("rs_AfficherValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_AfficherValeurFiltreAutomatique".
        /// </summary>
        public static string rs_AfficherValeurFiltreAutomatique
        {
            get { return GetRessource("rs_AfficherValeurFiltreAutomatique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Plural form, resolved separately from rs_AfficherValeur.
        /// </summary>
        public static string rs_AfficherValeurs
        {
            get { return GetRessource("rs_AfficherValeurs", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "XML" stays in capitals inside the key; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_AfficherXMLGraphique
        {
            get { return GetRessource("rs_AfficherXMLGraphique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_ADroite; no key here is derived from another.
        /// </summary>
        public static string rs_AGauche
        {
            get { return GetRessource("rs_AGauche", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AgregationGenerale and rs_AgregationGererParLeTableur; no prefix
        /// matching takes place.
        /// </summary>
        public static string rs_Agregation
        {
            get { return GetRessource("rs_Agregation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text gives "&lt;&lt;rs_AgregationGenerale".
        /// </summary>
        public static string rs_AgregationGenerale
        {
            get { return GetRessource("rs_AgregationGenerale", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read queries FctGene for the culture before the lookup, so the result follows that
        /// culture at read time.
        /// </summary>
        public static string rs_AgregationGererParLeTableur
        {
            get { return GetRessource("rs_AgregationGererParLeTableur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the two rs_AideLargeurFixe keys; each has its own fallback.
        /// </summary>
        public static string rs_Aide
        {
            get { return GetRessource("rs_Aide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_AideLargeurFixeTitre; the two are looked up independently.
        /// </summary>
        public static string rs_AideLargeurFixeContenu
        {
            get { return GetRessource("rs_AideLargeurFixeContenu", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_AideLargeurFixeTitre" when the culture has no text for it.
        /// </summary>
        public static string rs_AideLargeurFixeTitre
        {
            get { return GetRessource("rs_AideLargeurFixeTitre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_AjoutFin; each key resolves on its own.
        /// </summary>
        public static string rs_AjoutDebut
        {
            get { return GetRessource("rs_AjoutDebut", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Ajouter".
        /// </summary>
        public static string rs_Ajouter
        {
            get { return GetRessource("rs_Ajouter", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Independent of rs_Ajouter; a missing rs_AjouterAlerte does not reuse the shorter key's
        /// text.
        /// </summary>
        public static string rs_AjouterAlerte
        {
            get { return GetRessource("rs_AjouterAlerte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of several rs_AjouterChamp keys; each suffix names a distinct entry.
        /// </summary>
        public static string rs_AjouterChamp
        {
            get { return GetRessource("rs_AjouterChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key ends in "Calculed" exactly as written; the literal must spell it the same way as
        /// the resource name.
        /// </summary>
        public static string rs_AjouterChampCalculed
        {
            get { return GetRessource("rs_AjouterChampCalculed", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_AjouterChampListing" for the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_AjouterChampListing
        {
            get { return GetRessource("rs_AjouterChampListing", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ChampModele and rs_DupliquerChampModele; each is its own entry.
        /// </summary>
        public static string rs_AjouterChampModele
        {
            get { return GetRessource("rs_AjouterChampModele", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_AjouterCube".
        /// </summary>
        public static string rs_AjouterCube
        {
            get { return GetRessource("rs_AjouterCube", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returns the text as stored; nothing is appended or formatted here.
        /// </summary>
        public static string rs_AjouterDiffusion
        {
            get { return GetRessource("rs_AjouterDiffusion", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty entry gives "&lt;&lt;rs_AjouterDossier".
        /// </summary>
        public static string rs_AjouterDossier
        {
            get { return GetRessource("rs_AjouterDossier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Excel and rs_SourceExcel; each resolves independently.
        /// </summary>
        public static string rs_AjouterExcel
        {
            get { return GetRessource("rs_AjouterExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept in a field.
        /// </summary>
        public static string rs_AjouterFichier
        {
            get { return GetRessource("rs_AjouterFichier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;" + "rs_AjouterGroupe".
        /// </summary>
        public static string rs_AjouterGroupe
        {
            get { return GetRessource("rs_AjouterGroupe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_AjouterMySystemTCPIP; the two keys differ only in their suffix.
        /// </summary>
        public static string rs_AjouterMySystemLocal
        {
            get { return GetRessource("rs_AjouterMySystemLocal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "TCPIP" stays in capitals inside the key; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_AjouterMySystemTCPIP
        {
            get { return GetRessource("rs_AjouterMySystemTCPIP", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_AjoutProjet below, although the names are close; each has its own
        /// entry.
        /// </summary>
        public static string rs_AjouterProjet
        {
            get { return GetRessource("rs_AjouterProjet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_AjouterSymbole".
        /// </summary>
        public static string rs_AjouterSymbole
        {
            get { return GetRessource("rs_AjouterSymbole", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_AjoutDebut; resolved independently.
        /// </summary>
        public static string rs_AjoutFin
        {
            get { return GetRessource("rs_AjoutFin", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Near-twin of rs_AjouterProjet; a missing entry here gives "&lt;&lt;rs_AjoutProjet", not
        /// the other key's text.
        /// </summary>
        public static string rs_AjoutProjet
        {
            get { return GetRessource("rs_AjoutProjet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_AjoutSparklineLigne; each is its own entry.
        /// </summary>
        public static string rs_AjoutSparklineColonne
        {
            get { return GetRessource("rs_AjoutSparklineColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_AjoutSparklineLigne".
        /// </summary>
        public static string rs_AjoutSparklineLigne
        {
            get { return GetRessource("rs_AjoutSparklineLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "Maj" is part of the key as written; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_AjoutSuppressionDeColonnesALaMaj
        {
            get { return GetRessource("rs_AjoutSuppressionDeColonnesALaMaj", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of the Colonnes key above; the two resolve separately.
        /// </summary>
        public static string rs_AjoutSuppressionDeLignesALaMaj
        {
            get { return GetRessource("rs_AjoutSuppressionDeLignesALaMaj", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Related to rs_RenommerTriFixeValeur and rs_SupprimerTriFixeValeur by name only; each has
        /// its own entry.
        /// </summary>
        public static string rs_AjoutTriFixeValeur
        {
            get { return GetRessource("rs_AjoutTriFixeValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_Alerte... key that follows; no prefix matching takes place.
        /// </summary>
        public static string rs_Alerte
        {
            get { return GetRessource("rs_Alerte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_AlerteBarre".
        /// </summary>
        public static string rs_AlerteBarre
        {
            get { return GetRessource("rs_AlerteBarre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; this getter adds no punctuation of its own.
        /// </summary>
        public static string rs_AlerteDeuxPoints
        {
            get { return GetRessource("rs_AlerteDeuxPoints", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup; nothing is cached.
        /// </summary>
        public static string rs_AlerteIcone
        {
            get { return GetRessource("rs_AlerteIcone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_AlerteNuance".
        /// </summary>
        public static string rs_AlerteNuance
        {
            get { return GetRessource("rs_AlerteNuance", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with FctGene.CultureInfoCourante(); an empty entry is treated like a missing
        /// one.
        /// </summary>
        public static string rs_AlerteSurbrillance
        {
            get { return GetRessource("rs_AlerteSurbrillance", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ValeurAlerteNonValide; each is its own entry.
        /// </summary>
        public static string rs_AlerteValeur
        {
            get { return GetRessource("rs_AlerteValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AlignementDesIndicateurs; a missing entry does not borrow the longer
        /// key's text.
        /// </summary>
        public static string rs_Alignement
        {
            get { return GetRessource("rs_Alignement", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_AlignementDesIndicateurs".
        /// </summary>
        public static string rs_AlignementDesIndicateurs
        {
            get { return GetRessource("rs_AlignementDesIndicateurs", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ADroite, although the wording is similar; each key is looked up on its
        /// own.
        /// </summary>
        public static string rs_AlignerADroite
        {
            get { return GetRessource("rs_AlignerADroite", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_AlignerAGauche".
        /// </summary>
        public static string rs_AlignerAGauche
        {
            get { return GetRessource("rs_AlignerAGauche", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of five rs_Aligner keys; each resolves independently.
        /// </summary>
        public static string rs_AlignerAuMilieu
        {
            get { return GetRessource("rs_AlignerAuMilieu", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_AlignerEnHaut; the two share no fallback.
        /// </summary>
        public static string rs_AlignerEnBas
        {
            get { return GetRessource("rs_AlignerEnBas", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_AlignerEnHaut".
        /// </summary>
        public static string rs_AlignerEnHaut
        {
            get { return GetRessource("rs_AlignerEnHaut", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is stored between calls.
        /// </summary>
        public static string rs_AllDocuments
        {
            get { return GetRessource("rs_AllDocuments", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_Alphanumerique" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_Alphanumerique
        {
            get { return GetRessource("rs_Alphanumerique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key is spelled "MotdePasse" with a lower-case d, unlike rs_MotDePasseVide; the
        /// literal must match its resource name exactly.
        /// </summary>
        public static string rs_AncienMotdePasse
        {
            get { return GetRessource("rs_AncienMotdePasse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_AncienMotdePasseVide".
        /// </summary>
        public static string rs_AncienMotdePasseVide
        {
            get { return GetRessource("rs_AncienMotdePasseVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Et, though the names suggest the same word in two languages; each is
        /// its own entry.
        /// </summary>
        public static string rs_And
        {
            get { return GetRessource("rs_And", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_English and rs_ChangerLangueAnglais; each resolves independently.
        /// </summary>
        public static string rs_Anglais
        {
            get { return GetRessource("rs_Anglais", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Annee".
        /// </summary>
        public static string rs_Annee
        {
            get { return GetRessource("rs_Annee", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of several frequency keys (Annuelle, Mensuelle, Hebdomadaire and others); each is
        /// its own entry.
        /// </summary>
        public static string rs_Annuelle
        {
            get { return GetRessource("rs_Annuelle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AnnulerModification; a missing entry does not borrow the longer key's
        /// text.
        /// </summary>
        public static string rs_Annuler
        {
            get { return GetRessource("rs_Annuler", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_AnnulerModification".
        /// </summary>
        public static string rs_AnnulerModification
        {
            get { return GetRessource("rs_AnnulerModification", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Apercu15Lignes; each resolves on its own.
        /// </summary>
        public static string rs_Apercu
        {
            get { return GetRessource("rs_Apercu", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The digits are part of the key and nothing formats them; fallback is
        /// "&lt;&lt;rs_Apercu15Lignes".
        /// </summary>
        public static string rs_Apercu15Lignes
        {
            get { return GetRessource("rs_Apercu15Lignes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "API" stays in capitals inside the key; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_API
        {
            get { return GetRessource("rs_API", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; no text is inserted by this getter.
        /// </summary>
        public static string rs_AppliqueAux
        {
            get { return GetRessource("rs_AppliqueAux", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AppliquerFormat and rs_AppliquerTotaux; no prefix matching takes place.
        /// </summary>
        public static string rs_Appliquer
        {
            get { return GetRessource("rs_Appliquer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_AppliquerFormatExecution and rs_NePasAppliquerFormat; each is its own
        /// entry.
        /// </summary>
        public static string rs_AppliquerFormat
        {
            get { return GetRessource("rs_AppliquerFormat", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_AppliquerFormatExecution".
        /// </summary>
        public static string rs_AppliquerFormatExecution
        {
            get { return GetRessource("rs_AppliquerFormatExecution", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_AppliquerTotaux
        {
            get { return GetRessource("rs_AppliquerTotaux", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AddTag; the two resolve independently.
        /// </summary>
        public static string rs_ApplyTag
        {
            get { return GetRessource("rs_ApplyTag", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Arreter".
        /// </summary>
        public static string rs_Arreter
        {
            get { return GetRessource("rs_Arreter", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_AssistantFichier" for the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_AssistantFichier
        {
            get { return GetRessource("rs_AssistantFichier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Attributs".
        /// </summary>
        public static string rs_Attributs
        {
            get { return GetRessource("rs_Attributs", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Aucune; the two keys differ by one letter and never stand in for each
        /// other.
        /// </summary>
        public static string rs_Aucun
        {
            get { return GetRessource("rs_Aucun", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_Aucune".
        /// </summary>
        public static string rs_Aucune
        {
            get { return GetRessource("rs_Aucune", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ToutesLesBordures and rs_BorduresExterieures; each is its own entry.
        /// </summary>
        public static string rs_AucuneBordure
        {
            get { return GetRessource("rs_AucuneBordure", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_AucuneCouleur".
        /// </summary>
        public static string rs_AucuneCouleur
        {
            get { return GetRessource("rs_AucuneCouleur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key is looked up as written, at full length; no shortening happens before the
        /// lookup.
        /// </summary>
        public static string rs_AucuneValeurNecessairePourCetOperateur
        {
            get { return GetRessource("rs_AucuneValeurNecessairePourCetOperateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "ComWeb" is part of the key as written; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_AucunLoginComWeb
        {
            get { return GetRessource("rs_AucunLoginComWeb", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Projet and rs_XProjets; each resolves independently.
        /// </summary>
        public static string rs_AucunProjet
        {
            get { return GetRessource("rs_AucunProjet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key keeps the capital H in "AujourdHui"; fallback is "&lt;&lt;rs_AujourdHui".
        /// </summary>
        public static string rs_AujourdHui
        {
            get { return GetRessource("rs_AujourdHui", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_AuMoinsUnChampListingPresent; each has its own entry.
        /// </summary>
        public static string rs_AuMoinsUnChampIndicateurPresent
        {
            get { return GetRessource("rs_AuMoinsUnChampIndicateurPresent", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_AuMoinsUnChampListingPresent".
        /// </summary>
        public static string rs_AuMoinsUnChampListingPresent
        {
            get { return GetRessource("rs_AuMoinsUnChampListingPresent", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Auteur
        {
            get { return GetRessource("rs_Auteur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Automatique".
        /// </summary>
        public static string rs_Automatique
        {
            get { return GetRessource("rs_Automatique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Singular key; rs_Autres below and rs_LibelleAutre are separate entries.
        /// </summary>
        public static string rs_Autre
        {
            get { return GetRessource("rs_Autre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Plural form, resolved separately from rs_Autre.
        /// </summary>
        public static string rs_Autres
        {
            get { return GetRessource("rs_Autres", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Avancees".
        /// </summary>
        public static string rs_Avancees
        {
            get { return GetRessource("rs_Avancees", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture FctGene reports at read time.
        /// </summary>
        public static string rs_Avertissement
        {
            get { return GetRessource("rs_Avertissement", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_Barre colour key that follows; no prefix matching takes place.
        /// </summary>
        public static string rs_Barre
        {
            get { return GetRessource("rs_Barre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of six coloured-bar keys; each resolves independently.
        /// </summary>
        public static string rs_BarreBleuClair
        {
            get { return GetRessource("rs_BarreBleuClair", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_BarreBleuFonce".
        /// </summary>
        public static string rs_BarreBleuFonce
        {
            get { return GetRessource("rs_BarreBleuFonce", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; no colour value is produced here, only display text.
        /// </summary>
        public static string rs_BarreJaune
        {
            get { return GetRessource("rs_BarreJaune", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_BarreRose".
        /// </summary>
        public static string rs_BarreRose
        {
            get { return GetRessource("rs_BarreRose", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_BarreRouge
        {
            get { return GetRessource("rs_BarreRouge", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key ends in "Vert" as written; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_BarreVert
        {
            get { return GetRessource("rs_BarreVert", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AucunLoginComWeb; each is its own entry.
        /// </summary>
        public static string rs_BaseComWebInaccessible
        {
            get { return GetRessource("rs_BaseComWebInaccessible", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Bimestrielle".
        /// </summary>
        public static string rs_Bimestrielle
        {
            get { return GetRessource("rs_Bimestrielle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_BoolToStr; the two resolve independently.
        /// </summary>
        public static string rs_Booleen
        {
            get { return GetRessource("rs_Booleen", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_BoolToStr".
        /// </summary>
        public static string rs_BoolToStr
        {
            get { return GetRessource("rs_BoolToStr", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Bordures; a missing entry does not borrow another key's text.
        /// </summary>
        public static string rs_BordureRouge
        {
            get { return GetRessource("rs_BordureRouge", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_Bordures" for the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_Bordures
        {
            get { return GetRessource("rs_Bordures", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_BorduresExterieures".
        /// </summary>
        public static string rs_BorduresExterieures
        {
            get { return GetRessource("rs_BorduresExterieures", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of four rs_ButtonChoix keys; each is its own entry.
        /// </summary>
        public static string rs_ButtonChoixActiverProduit
        {
            get { return GetRessource("rs_ButtonChoixActiverProduit", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ButtonChoixConfigAccesNommes".
        /// </summary>
        public static string rs_ButtonChoixConfigAccesNommes
        {
            get { return GetRessource("rs_ButtonChoixConfigAccesNommes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_ButtonChoixActiverProduit; resolved separately.
        /// </summary>
        public static string rs_ButtonChoixDesactiverProduit
        {
            get { return GetRessource("rs_ButtonChoixDesactiverProduit", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter triggers no action.
        /// </summary>
        public static string rs_ButtonChoixProlongation
        {
            get { return GetRessource("rs_ButtonChoixProlongation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ButtonDesactivationAuto; each resolves independently.
        /// </summary>
        public static string rs_ButtonDesactivation
        {
            get { return GetRessource("rs_ButtonDesactivation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ButtonDesactivationAuto".
        /// </summary>
        public static string rs_ButtonDesactivationAuto
        {
            get { return GetRessource("rs_ButtonDesactivationAuto", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ButtonEnregistrementAuto; the two share no fallback.
        /// </summary>
        public static string rs_ButtonEnregistrement
        {
            get { return GetRessource("rs_ButtonEnregistrement", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_ButtonEnregistrementAuto
        {
            get { return GetRessource("rs_ButtonEnregistrementAuto", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_CalculDeuxPoints; no prefix matching takes place.
        /// </summary>
        public static string rs_Calcul
        {
            get { return GetRessource("rs_Calcul", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; this getter adds no colon or other punctuation of its own.
        /// </summary>
        public static string rs_CalculDeuxPoints
        {
            get { return GetRessource("rs_CalculDeuxPoints", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Capitalize".
        /// </summary>
        public static string rs_Capitalize
        {
            get { return GetRessource("rs_Capitalize", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_CaractereEchappement".
        /// </summary>
        public static string rs_CaractereEchappement
        {
            get { return GetRessource("rs_CaractereEchappement", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the two rs_FormuleCaseWhen keys; each is its own entry.
        /// </summary>
        public static string rs_CaseWhen
        {
            get { return GetRessource("rs_CaseWhen", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_CasNonPrevu".
        /// </summary>
        public static string rs_CasNonPrevu
        {
            get { return GetRessource("rs_CasNonPrevu", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_Ceil" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_Ceil
        {
            get { return GetRessource("rs_Ceil", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_CelaPeutPrendreQuelquesMinutes
        {
            get { return GetRessource("rs_CelaPeutPrendreQuelquesMinutes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_FormatCellule and rs_PlageCellule; each resolves independently.
        /// </summary>
        public static string rs_Cellule
        {
            get { return GetRessource("rs_Cellule", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_CeMois".
        /// </summary>
        public static string rs_CeMois
        {
            get { return GetRessource("rs_CeMois", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_CenterAdministration".
        /// </summary>
        public static string rs_CenterAdministration
        {
            get { return GetRessource("rs_CenterAdministration", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of several relative-period keys (CetteSemaine, CeMois and others); each is its own
        /// entry.
        /// </summary>
        public static string rs_CetteSemaine
        {
            get { return GetRessource("rs_CetteSemaine", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ChaineTexteNonValide".
        /// </summary>
        public static string rs_ChaineTexteNonValide
        {
            get { return GetRessource("rs_ChaineTexteNonValide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Champs and every longer rs_Champ... key; no prefix matching takes
        /// place.
        /// </summary>
        public static string rs_Champ
        {
            get { return GetRessource("rs_Champ", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ChampAgrege".
        /// </summary>
        public static string rs_ChampAgrege
        {
            get { return GetRessource("rs_ChampAgrege", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key ends in "Calculed" as written; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_ChampCalculed
        {
            get { return GetRessource("rs_ChampCalculed", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ChampInitiaux".
        /// </summary>
        public static string rs_ChampInitiaux
        {
            get { return GetRessource("rs_ChampInitiaux", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AjouterChampListing; each is its own entry.
        /// </summary>
        public static string rs_ChampListing
        {
            get { return GetRessource("rs_ChampListing", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_ChampModele
        {
            get { return GetRessource("rs_ChampModele", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ChampReport".
        /// </summary>
        public static string rs_ChampReport
        {
            get { return GetRessource("rs_ChampReport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Plural form, resolved separately from rs_Champ.
        /// </summary>
        public static string rs_Champs
        {
            get { return GetRessource("rs_Champs", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ChangerAgregation".
        /// </summary>
        public static string rs_ChangerAgregation
        {
            get { return GetRessource("rs_ChangerAgregation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_ChangerBanniere
        {
            get { return GetRessource("rs_ChangerBanniere", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ChangerImagePage; each resolves independently.
        /// </summary>
        public static string rs_ChangerImageBody
        {
            get { return GetRessource("rs_ChangerImageBody", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ChangerImagePage".
        /// </summary>
        public static string rs_ChangerImagePage
        {
            get { return GetRessource("rs_ChangerImagePage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Reading this only returns text; it does not call ChangerCulture or change any culture.
        /// </summary>
        public static string rs_ChangerLangueAnglais
        {
            get { return GetRessource("rs_ChangerLangueAnglais", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_ChangerLangueAnglais; resolved separately and, like it, changes no
        /// culture.
        /// </summary>
        public static string rs_ChangerLangueFrancais
        {
            get { return GetRessource("rs_ChangerLangueFrancais", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ChangerLogo".
        /// </summary>
        public static string rs_ChangerLogo
        {
            get { return GetRessource("rs_ChangerLogo", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ChangerMasqueAffichage".
        /// </summary>
        public static string rs_ChangerMasqueAffichage
        {
            get { return GetRessource("rs_ChangerMasqueAffichage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; nothing is renumbered here.
        /// </summary>
        public static string rs_ChangerNoOrdre
        {
            get { return GetRessource("rs_ChangerNoOrdre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "ANDOR" stays in capitals inside the key; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_ChangerOperateurANDOR
        {
            get { return GetRessource("rs_ChangerOperateurANDOR", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ChangerTri; a missing entry does not borrow the shorter key's text.
        /// </summary>
        public static string rs_ChangerOrdreTri
        {
            get { return GetRessource("rs_ChangerOrdreTri", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ChangerQualification".
        /// </summary>
        public static string rs_ChangerQualification
        {
            get { return GetRessource("rs_ChangerQualification", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_ChangerSource
        {
            get { return GetRessource("rs_ChangerSource", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ChangerTri".
        /// </summary>
        public static string rs_ChangerTri
        {
            get { return GetRessource("rs_ChangerTri", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ChangerTypeReport; each is its own entry.
        /// </summary>
        public static string rs_ChangerTypeChamp
        {
            get { return GetRessource("rs_ChangerTypeChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ChangerTypeReport".
        /// </summary>
        public static string rs_ChangerTypeReport
        {
            get { return GetRessource("rs_ChangerTypeReport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_Char" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_Char
        {
            get { return GetRessource("rs_Char", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter loads no data itself.
        /// </summary>
        public static string rs_ChargerLesDonnees
        {
            get { return GetRessource("rs_ChargerLesDonnees", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ChartNoData".
        /// </summary>
        public static string rs_ChartNoData
        {
            get { return GetRessource("rs_ChartNoData", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_CheminDonneeExistePas".
        /// </summary>
        public static string rs_CheminDonneeExistePas
        {
            get { return GetRessource("rs_CheminDonneeExistePas", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the other rs_Chemin keys; each resolves independently.
        /// </summary>
        public static string rs_CheminFichier
        {
            get { return GetRessource("rs_CheminFichier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key is spelled "MysSystem" here, unlike the "MySystem" keys elsewhere; the literal
        /// must match its resource name exactly.
        /// </summary>
        public static string rs_CheminMysSystem
        {
            get { return GetRessource("rs_CheminMysSystem", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_CheminProjet".
        /// </summary>
        public static string rs_CheminProjet
        {
            get { return GetRessource("rs_CheminProjet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_CheminRenseigneInvalide
        {
            get { return GetRessource("rs_CheminRenseigneInvalide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ChoixCouleur".
        /// </summary>
        public static string rs_ChoixCouleur
        {
            get { return GetRessource("rs_ChoixCouleur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AjouterSymbole and rs_Symbole; each is its own entry.
        /// </summary>
        public static string rs_ChoixDesSymboles
        {
            get { return GetRessource("rs_ChoixDesSymboles", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ChoixFichier".
        /// </summary>
        public static string rs_ChoixFichier
        {
            get { return GetRessource("rs_ChoixFichier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returns text only; picking a language still goes through ChangerCulture.
        /// </summary>
        public static string rs_ChoixLangue
        {
            get { return GetRessource("rs_ChoixLangue", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "Chp" is part of the key as written; fallback is "&lt;&lt;rs_ChpIntrouvable".
        /// </summary>
        public static string rs_ChpIntrouvable
        {
            get { return GetRessource("rs_ChpIntrouvable", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_ClasseurExcel
        {
            get { return GetRessource("rs_ClasseurExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_CleActivationNonValide, which reads alike; each key has its own entry.
        /// </summary>
        public static string rs_CleActivationInvalide
        {
            get { return GetRessource("rs_CleActivationInvalide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_CleActivationNonValide".
        /// </summary>
        public static string rs_CleActivationNonValide
        {
            get { return GetRessource("rs_CleActivationNonValide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_CleActivationNonVide".
        /// </summary>
        public static string rs_CleActivationNonVide
        {
            get { return GetRessource("rs_CleActivationNonVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_CleActivationInvalide; the two resolve independently.
        /// </summary>
        public static string rs_CleDesactivationInvalide
        {
            get { return GetRessource("rs_CleDesactivationInvalide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_CleDesactivationNonValide".
        /// </summary>
        public static string rs_CleDesactivationNonValide
        {
            get { return GetRessource("rs_CleDesactivationNonValide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_CleDesactivationNonVide
        {
            get { return GetRessource("rs_CleDesactivationNonVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_CliquezAjouterAlerte".
        /// </summary>
        public static string rs_CliquezAjouterAlerte
        {
            get { return GetRessource("rs_CliquezAjouterAlerte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Parallels the rs_Cle... keys above with "Code" in place of "Cle"; the keys are separate
        /// entries.
        /// </summary>
        public static string rs_CodeActivationInvalide
        {
            get { return GetRessource("rs_CodeActivationInvalide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_CodeActivationNonValide".
        /// </summary>
        public static string rs_CodeActivationNonValide
        {
            get { return GetRessource("rs_CodeActivationNonValide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_CodeActivationNonVide
        {
            get { return GetRessource("rs_CodeActivationNonVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_DimensionColonne and rs_EnColonne; each resolves independently.
        /// </summary>
        public static string rs_Colonne
        {
            get { return GetRessource("rs_Colonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key ends in "Coched" as written; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_ColonneOuLigneCoched
        {
            get { return GetRessource("rs_ColonneOuLigneCoched", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_DescriptionCommencePar and rs_NeCommencePasPar; each has its own entry.
        /// </summary>
        public static string rs_CommencePar
        {
            get { return GetRessource("rs_CommencePar", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_CompatibleEnSQL; the two share no fallback.
        /// </summary>
        public static string rs_CompatibleAvecExcel
        {
            get { return GetRessource("rs_CompatibleAvecExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_CompatibleEnSQL".
        /// </summary>
        public static string rs_CompatibleEnSQL
        {
            get { return GetRessource("rs_CompatibleEnSQL", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_NonComprisEntre; resolved separately.
        /// </summary>
        public static string rs_ComprisEntre
        {
            get { return GetRessource("rs_ComprisEntre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Concatenation; a missing entry does not borrow the longer key's text.
        /// </summary>
        public static string rs_Concat
        {
            get { return GetRessource("rs_Concat", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Concatenation".
        /// </summary>
        public static string rs_Concatenation
        {
            get { return GetRessource("rs_Concatenation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_Condition" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_Condition
        {
            get { return GetRessource("rs_Condition", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ConfigurationIncorrectOuIncomplete".
        /// </summary>
        public static string rs_ConfigurationIncorrectOuIncomplete
        {
            get { return GetRessource("rs_ConfigurationIncorrectOuIncomplete", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ConfigurerConnexionFichier; each is its own entry.
        /// </summary>
        public static string rs_ConfigurerConnexionCube
        {
            get { return GetRessource("rs_ConfigurerConnexionCube", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ConfigurerConnexionFichier".
        /// </summary>
        public static string rs_ConfigurerConnexionFichier
        {
            get { return GetRessource("rs_ConfigurerConnexionFichier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Confirmation
        {
            get { return GetRessource("rs_Confirmation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of three rs_ConfirmDelete keys; each resolves independently.
        /// </summary>
        public static string rs_ConfirmDeleteDocument
        {
            get { return GetRessource("rs_ConfirmDeleteDocument", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ConfirmDeleteFolder".
        /// </summary>
        public static string rs_ConfirmDeleteFolder
        {
            get { return GetRessource("rs_ConfirmDeleteFolder", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ErrorTagNameRequired and the other tag keys; each has its own entry.
        /// </summary>
        public static string rs_ConfirmDeleteTag
        {
            get { return GetRessource("rs_ConfirmDeleteTag", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ConfirmerSuppression".
        /// </summary>
        public static string rs_ConfirmerSuppression
        {
            get { return GetRessource("rs_ConfirmerSuppression", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ConfirmerSuppressionDesGroupes".
        /// </summary>
        public static string rs_ConfirmerSuppressionDesGroupes
        {
            get { return GetRessource("rs_ConfirmerSuppressionDesGroupes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_VoulezVousSupprimerLeChamp; the two keys are looked up separately.
        /// </summary>
        public static string rs_ConfirmerSuppressionDuChamp
        {
            get { return GetRessource("rs_ConfirmerSuppressionDuChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Connectes
        {
            get { return GetRessource("rs_Connectes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter performs no connection.
        /// </summary>
        public static string rs_ConnectezVousRapports
        {
            get { return GetRessource("rs_ConnectezVousRapports", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Connexion... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Connexion
        {
            get { return GetRessource("rs_Connexion", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ConnexionCube".
        /// </summary>
        public static string rs_ConnexionCube
        {
            get { return GetRessource("rs_ConnexionCube", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ConnexionName".
        /// </summary>
        public static string rs_ConnexionName
        {
            get { return GetRessource("rs_ConnexionName", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_ConnexionNommeeImpossible
        {
            get { return GetRessource("rs_ConnexionNommeeImpossible", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The trailing digits are part of the key and are not parsed or formatted; the fallback is
        /// "&lt;&lt;rs_ConnexionNonDefiniVerifierEnregistrement71".
        /// </summary>
        public static string rs_ConnexionNonDefiniVerifierEnregistrement71
        {
            get { return GetRessource("rs_ConnexionNonDefiniVerifierEnregistrement71", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ConnexionSucces".
        /// </summary>
        public static string rs_ConnexionSucces
        {
            get { return GetRessource("rs_ConnexionSucces", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Consulter
        {
            get { return GetRessource("rs_Consulter", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_NeContientPas; resolved separately.
        /// </summary>
        public static string rs_Contient
        {
            get { return GetRessource("rs_Contient", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ContinuerDesactivation and rs_ContinuerEnregistrement; each has its own
        /// entry.
        /// </summary>
        public static string rs_Continue
        {
            get { return GetRessource("rs_Continue", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ContinuerDesactivation".
        /// </summary>
        public static string rs_ContinuerDesactivation
        {
            get { return GetRessource("rs_ContinuerDesactivation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ContinuerEnregistrement".
        /// </summary>
        public static string rs_ContinuerEnregistrement
        {
            get { return GetRessource("rs_ContinuerEnregistrement", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter copies no format itself.
        /// </summary>
        public static string rs_CopierFormat
        {
            get { return GetRessource("rs_CopierFormat", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Correspondance".
        /// </summary>
        public static string rs_Correspondance
        {
            get { return GetRessource("rs_Correspondance", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Couleur... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Couleur
        {
            get { return GetRessource("rs_Couleur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_CouleurDeBordures".
        /// </summary>
        public static string rs_CouleurDeBordures
        {
            get { return GetRessource("rs_CouleurDeBordures", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_LabelCouleurFond; the two resolve independently.
        /// </summary>
        public static string rs_CouleurDeFond
        {
            get { return GetRessource("rs_CouleurDeFond", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Near-twin of rs_CouleurPolice below; the two keys differ by "De" and are separate
        /// entries.
        /// </summary>
        public static string rs_CouleurDePolice
        {
            get { return GetRessource("rs_CouleurDePolice", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The trailing underscore belongs to the key; the literal must keep it to match the
        /// resource name.
        /// </summary>
        public static string rs_CouleurLibelle_
        {
            get { return GetRessource("rs_CouleurLibelle_", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_CouleurPolice".
        /// </summary>
        public static string rs_CouleurPolice
        {
            get { return GetRessource("rs_CouleurPolice", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_CouleurPrincipaleTexte; each is its own entry.
        /// </summary>
        public static string rs_CouleurPrincipale
        {
            get { return GetRessource("rs_CouleurPrincipale", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_CouleurPrincipaleTexte
        {
            get { return GetRessource("rs_CouleurPrincipaleTexte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_CouleurSecondaireTexte; resolved separately.
        /// </summary>
        public static string rs_CouleurSecondaire
        {
            get { return GetRessource("rs_CouleurSecondaire", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_CouleurSecondaireTexte".
        /// </summary>
        public static string rs_CouleurSecondaireTexte
        {
            get { return GetRessource("rs_CouleurSecondaireTexte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_CreationDuTotalLigne and the matching rs_Suppression keys; each has its
        /// own entry.
        /// </summary>
        public static string rs_CreationDuTotalColonne
        {
            get { return GetRessource("rs_CreationDuTotalColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_CreationDuTotalLigne".
        /// </summary>
        public static string rs_CreationDuTotalLigne
        {
            get { return GetRessource("rs_CreationDuTotalLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_CreerConditionExecution" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_CreerConditionExecution
        {
            get { return GetRessource("rs_CreerConditionExecution", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_CreerZoneSurReport".
        /// </summary>
        public static string rs_CreerZoneSurReport
        {
            get { return GetRessource("rs_CreerZoneSurReport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of four rs_Crochet keys; each is a separate entry with its own fallback.
        /// </summary>
        public static string rs_CrochetFerIntrouvable
        {
            get { return GetRessource("rs_CrochetFerIntrouvable", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_CrochetFermantSeul".
        /// </summary>
        public static string rs_CrochetFermantSeul
        {
            get { return GetRessource("rs_CrochetFermantSeul", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_CrochetInterditDansNomChamp
        {
            get { return GetRessource("rs_CrochetInterditDansNomChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_CrochetOuvIntrouvable".
        /// </summary>
        public static string rs_CrochetOuvIntrouvable
        {
            get { return GetRessource("rs_CrochetOuvIntrouvable", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Croissante; the two keys differ by one letter and never stand in for
        /// each other.
        /// </summary>
        public static string rs_Croissant
        {
            get { return GetRessource("rs_Croissant", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Croissante".
        /// </summary>
        public static string rs_Croissante
        {
            get { return GetRessource("rs_Croissante", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_CubeNomDatabase and rs_CubeNomServeur; each resolves independently.
        /// </summary>
        public static string rs_CubeName
        {
            get { return GetRessource("rs_CubeName", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_CubeNomDatabase".
        /// </summary>
        public static string rs_CubeNomDatabase
        {
            get { return GetRessource("rs_CubeNomDatabase", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_CubeNomServeur".
        /// </summary>
        public static string rs_CubeNomServeur
        {
            get { return GetRessource("rs_CubeNomServeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ErreurCumul; each has its own entry.
        /// </summary>
        public static string rs_Cumul
        {
            get { return GetRessource("rs_Cumul", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key is exactly "rs_CVS" in capitals; the literal must match the resource name.
        /// </summary>
        public static string rs_CVS
        {
            get { return GetRessource("rs_CVS", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_DansLeParametreNDeLaFonction and rs_DansLes7DerniersJours; no prefix
        /// matching takes place.
        /// </summary>
        public static string rs_Dans
        {
            get { return GetRessource("rs_Dans", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The single N is part of the key as written; no parameter number is inserted by this
        /// getter.
        /// </summary>
        public static string rs_DansLeParametreNDeLaFonction
        {
            get { return GetRessource("rs_DansLeParametreNDeLaFonction", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The digit is part of the key name and nothing formats it; fallback is
        /// "&lt;&lt;rs_DansLes7DerniersJours".
        /// </summary>
        public static string rs_DansLes7DerniersJours
        {
            get { return GetRessource("rs_DansLes7DerniersJours", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Date... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Date
        {
            get { return GetRessource("rs_Date", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_DateLongue; each resolves independently.
        /// </summary>
        public static string rs_DateCourte
        {
            get { return GetRessource("rs_DateCourte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_DateDay".
        /// </summary>
        public static string rs_DateDay
        {
            get { return GetRessource("rs_DateDay", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_DateHeure".
        /// </summary>
        public static string rs_DateHeure
        {
            get { return GetRessource("rs_DateHeure", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DateLongue".
        /// </summary>
        public static string rs_DateLongue
        {
            get { return GetRessource("rs_DateLongue", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_DateOf
        {
            get { return GetRessource("rs_DateOf", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "SAP" stays in capitals inside the key; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_DateSAPToDate
        {
            get { return GetRessource("rs_DateSAPToDate", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_DateSeProduisant".
        /// </summary>
        public static string rs_DateSeProduisant
        {
            get { return GetRessource("rs_DateSeProduisant", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter converts no value.
        /// </summary>
        public static string rs_DateTimeToFloat
        {
            get { return GetRessource("rs_DateTimeToFloat", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_DateToStr; the two resolve separately.
        /// </summary>
        public static string rs_DateTimeToStr
        {
            get { return GetRessource("rs_DateTimeToStr", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_DateSAPToDate; each has its own entry.
        /// </summary>
        public static string rs_DateToDateSAP
        {
            get { return GetRessource("rs_DateToDateSAP", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_DateToStr".
        /// </summary>
        public static string rs_DateToStr
        {
            get { return GetRessource("rs_DateToStr", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_DayOf
        {
            get { return GetRessource("rs_DayOf", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_DayOfTheYear; each is its own entry.
        /// </summary>
        public static string rs_DayOfTheWeek
        {
            get { return GetRessource("rs_DayOfTheWeek", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_DayOfTheYear".
        /// </summary>
        public static string rs_DayOfTheYear
        {
            get { return GetRessource("rs_DayOfTheYear", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Near-twin of rs_DaysInMonth below; the two keys differ by "A" and are separate entries.
        /// </summary>
        public static string rs_DaysInAMonth
        {
            get { return GetRessource("rs_DaysInAMonth", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Near-twin of rs_DaysInYear; resolved separately with its own fallback.
        /// </summary>
        public static string rs_DaysInAYear
        {
            get { return GetRessource("rs_DaysInAYear", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DaysInMonth".
        /// </summary>
        public static string rs_DaysInMonth
        {
            get { return GetRessource("rs_DaysInMonth", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_DaysInYear".
        /// </summary>
        public static string rs_DaysInYear
        {
            get { return GetRessource("rs_DaysInYear", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_DaySpan
        {
            get { return GetRessource("rs_DaySpan", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_FinPublication; each resolves independently.
        /// </summary>
        public static string rs_DebutPublication
        {
            get { return GetRessource("rs_DebutPublication", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Decimal".
        /// </summary>
        public static string rs_Decimal
        {
            get { return GetRessource("rs_Decimal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter does not disconnect anything.
        /// </summary>
        public static string rs_Deconnect
        {
            get { return GetRessource("rs_Deconnect", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Decroissante; one letter apart, with no fallback between them.
        /// </summary>
        public static string rs_Decroissant
        {
            get { return GetRessource("rs_Decroissant", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Decroissante".
        /// </summary>
        public static string rs_Decroissante
        {
            get { return GetRessource("rs_Decroissante", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DefineThisDefaultFormat".
        /// </summary>
        public static string rs_DefineThisDefaultFormat
        {
            get { return GetRessource("rs_DefineThisDefaultFormat", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_DefinirSelectionComme
        {
            get { return GetRessource("rs_DefinirSelectionComme", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_DefinitionFondPage".
        /// </summary>
        public static string rs_DefinitionFondPage
        {
            get { return GetRessource("rs_DefinitionFondPage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key contains the accented "é"; the literal must match the resource name character
        /// for character, accent included.
        /// </summary>
        public static string rs_Degrés
        {
            get { return GetRessource("rs_Degrés", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_DeleteCleDesActivationInput; the two differ only by "Des".
        /// </summary>
        public static string rs_DeleteCleActivationInput
        {
            get { return GetRessource("rs_DeleteCleActivationInput", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_DeleteCleDesActivationInput".
        /// </summary>
        public static string rs_DeleteCleDesActivationInput
        {
            get { return GetRessource("rs_DeleteCleDesActivationInput", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AddInputLogin; each is its own entry.
        /// </summary>
        public static string rs_DeleteLoginInput
        {
            get { return GetRessource("rs_DeleteLoginInput", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_Delimite" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_Delimite
        {
            get { return GetRessource("rs_Delimite", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DelimiteurTexte".
        /// </summary>
        public static string rs_DelimiteurTexte
        {
            get { return GetRessource("rs_DelimiteurTexte", FctGene.CultureInfoCourante()); }
        }

        public static string rs_DeLIndicateur
        {
            get { return GetRessource("rs_DeLIndicateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Demain".
        /// </summary>
        public static string rs_Demain
        {
            get { return GetRessource("rs_Demain", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter starts nothing.
        /// </summary>
        public static string rs_Demarrer
        {
            get { return GetRessource("rs_Demarrer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_DeplacerGroupe; each resolves independently.
        /// </summary>
        public static string rs_DeplacerChamp
        {
            get { return GetRessource("rs_DeplacerChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_DeplacerGroupe".
        /// </summary>
        public static string rs_DeplacerGroupe
        {
            get { return GetRessource("rs_DeplacerGroupe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_DesactivationManuelleMsg
        {
            get { return GetRessource("rs_DesactivationManuelleMsg", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_ActivationReussi; each has its own entry.
        /// </summary>
        public static string rs_DesactivationReussi
        {
            get { return GetRessource("rs_DesactivationReussi", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_DesactiveMsg".
        /// </summary>
        public static string rs_DesactiveMsg
        {
            get { return GetRessource("rs_DesactiveMsg", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_DescendreFiltre; no prefix matching takes place.
        /// </summary>
        public static string rs_Descendre
        {
            get { return GetRessource("rs_Descendre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DescendreFiltre".
        /// </summary>
        public static string rs_DescendreFiltre
        {
            get { return GetRessource("rs_DescendreFiltre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_DesLignesDans; each resolves separately.
        /// </summary>
        public static string rs_DesColonnesDans
        {
            get { return GetRessource("rs_DesColonnesDans", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_DesColonnesParRapportA".
        /// </summary>
        public static string rs_DesColonnesParRapportA
        {
            get { return GetRessource("rs_DesColonnesParRapportA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_Description... key that follows; no prefix matching takes place.
        /// </summary>
        public static string rs_Description
        {
            get { return GetRessource("rs_Description", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_DescriptionChamp".
        /// </summary>
        public static string rs_DescriptionChamp
        {
            get { return GetRessource("rs_DescriptionChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_CommencePar; the operator label and its description are separate
        /// entries.
        /// </summary>
        public static string rs_DescriptionCommencePar
        {
            get { return GetRessource("rs_DescriptionCommencePar", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_DescriptionComprisEntre
        {
            get { return GetRessource("rs_DescriptionComprisEntre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DescriptionContient".
        /// </summary>
        public static string rs_DescriptionContient
        {
            get { return GetRessource("rs_DescriptionContient", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_DescriptionDifferentDe".
        /// </summary>
        public static string rs_DescriptionDifferentDe
        {
            get { return GetRessource("rs_DescriptionDifferentDe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_DescriptionEgalA
        {
            get { return GetRessource("rs_DescriptionEgalA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_EnumFormuleDescriptionFalse; the two keys are separate entries.
        /// </summary>
        public static string rs_DescriptionFalse
        {
            get { return GetRessource("rs_DescriptionFalse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_DescriptionFinitPar".
        /// </summary>
        public static string rs_DescriptionFinitPar
        {
            get { return GetRessource("rs_DescriptionFinitPar", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of five rs_DescriptionFormule keys; each resolves independently.
        /// </summary>
        public static string rs_DescriptionFormuleDate
        {
            get { return GetRessource("rs_DescriptionFormuleDate", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_DescriptionFormuleDateHeure".
        /// </summary>
        public static string rs_DescriptionFormuleDateHeure
        {
            get { return GetRessource("rs_DescriptionFormuleDateHeure", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DescriptionFormuleDecimal".
        /// </summary>
        public static string rs_DescriptionFormuleDecimal
        {
            get { return GetRessource("rs_DescriptionFormuleDecimal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_DescriptionFormuleEntier
        {
            get { return GetRessource("rs_DescriptionFormuleEntier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_DescriptionFormuleHeure".
        /// </summary>
        public static string rs_DescriptionFormuleHeure
        {
            get { return GetRessource("rs_DescriptionFormuleHeure", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_DescriptionInferieurStrictA; each has its own entry.
        /// </summary>
        public static string rs_DescriptionInferieurEgalA
        {
            get { return GetRessource("rs_DescriptionInferieurEgalA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_DescriptionInferieurStrictA".
        /// </summary>
        public static string rs_DescriptionInferieurStrictA
        {
            get { return GetRessource("rs_DescriptionInferieurStrictA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Invite and rs_UneInvite; each resolves independently.
        /// </summary>
        public static string rs_DescriptionInvite
        {
            get { return GetRessource("rs_DescriptionInvite", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DescriptionListe".
        /// </summary>
        public static string rs_DescriptionListe
        {
            get { return GetRessource("rs_DescriptionListe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_DescriptionNeCommencePasPar
        {
            get { return GetRessource("rs_DescriptionNeCommencePasPar", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_DescriptionNeContientPas".
        /// </summary>
        public static string rs_DescriptionNeContientPas
        {
            get { return GetRessource("rs_DescriptionNeContientPas", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_DescriptionNeFinitPasPar".
        /// </summary>
        public static string rs_DescriptionNeFinitPasPar
        {
            get { return GetRessource("rs_DescriptionNeFinitPasPar", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_DescriptionComprisEntre; resolved separately.
        /// </summary>
        public static string rs_DescriptionNonComprisEntre
        {
            get { return GetRessource("rs_DescriptionNonComprisEntre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_EnumFormuleDescriptionNot and rs_Not; each is its own entry.
        /// </summary>
        public static string rs_DescriptionNot
        {
            get { return GetRessource("rs_DescriptionNot", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_DescriptionSuperieurStrictA; each resolves independently.
        /// </summary>
        public static string rs_DescriptionSuperieurEgalA
        {
            get { return GetRessource("rs_DescriptionSuperieurEgalA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_DescriptionSuperieurStrictA".
        /// </summary>
        public static string rs_DescriptionSuperieurStrictA
        {
            get { return GetRessource("rs_DescriptionSuperieurStrictA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DescriptionTexte".
        /// </summary>
        public static string rs_DescriptionTexte
        {
            get { return GetRessource("rs_DescriptionTexte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_DescriptionFalse; resolved separately.
        /// </summary>
        public static string rs_DescriptionTrue
        {
            get { return GetRessource("rs_DescriptionTrue", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_DescriptionZone" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_DescriptionZone
        {
            get { return GetRessource("rs_DescriptionZone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter uninstalls nothing.
        /// </summary>
        public static string rs_Desinstaller
        {
            get { return GetRessource("rs_Desinstaller", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_DesLignesDans".
        /// </summary>
        public static string rs_DesLignesDans
        {
            get { return GetRessource("rs_DesLignesDans", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_DesLignesParRapportA".
        /// </summary>
        public static string rs_DesLignesParRapportA
        {
            get { return GetRessource("rs_DesLignesParRapportA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Destination
        {
            get { return GetRessource("rs_Destination", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ExceptionDetails and rs_Details; each has its own entry.
        /// </summary>
        public static string rs_DetailError
        {
            get { return GetRessource("rs_DetailError", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DetailProjet".
        /// </summary>
        public static string rs_DetailProjet
        {
            get { return GetRessource("rs_DetailProjet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_Details".
        /// </summary>
        public static string rs_Details
        {
            get { return GetRessource("rs_Details", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_DifferenceOuVariation and rs_ErreurVariationDifference; no prefix
        /// matching takes place.
        /// </summary>
        public static string rs_Difference
        {
            get { return GetRessource("rs_Difference", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_DifferenceOuVariation
        {
            get { return GetRessource("rs_DifferenceOuVariation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_DifferentDeAvecVide; a missing entry does not borrow the longer key's
        /// text.
        /// </summary>
        public static string rs_DifferentDe
        {
            get { return GetRessource("rs_DifferentDe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_DifferentDeAvecVide".
        /// </summary>
        public static string rs_DifferentDeAvecVide
        {
            get { return GetRessource("rs_DifferentDeAvecVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Diffusion and rs_Diffusions; each resolves independently.
        /// </summary>
        public static string rs_Diffuser
        {
            get { return GetRessource("rs_Diffuser", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Singular key; rs_Diffusions below is a different entry.
        /// </summary>
        public static string rs_Diffusion
        {
            get { return GetRessource("rs_Diffusion", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Diffusions".
        /// </summary>
        public static string rs_Diffusions
        {
            get { return GetRessource("rs_Diffusions", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DimensionAnalyse".
        /// </summary>
        public static string rs_DimensionAnalyse
        {
            get { return GetRessource("rs_DimensionAnalyse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_DimensionLigne; each has its own entry.
        /// </summary>
        public static string rs_DimensionColonne
        {
            get { return GetRessource("rs_DimensionColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_DimensionLigne
        {
            get { return GetRessource("rs_DimensionLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Disposition".
        /// </summary>
        public static string rs_Disposition
        {
            get { return GetRessource("rs_Disposition", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_Divers".
        /// </summary>
        public static string rs_Divers
        {
            get { return GetRessource("rs_Divers", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; no division takes place here.
        /// </summary>
        public static string rs_DivisionZero
        {
            get { return GetRessource("rs_DivisionZero", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_NouveauDossier and rs_ListeDossiers; each resolves independently.
        /// </summary>
        public static string rs_Dossier
        {
            get { return GetRessource("rs_Dossier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_DuChamp".
        /// </summary>
        public static string rs_DuChamp
        {
            get { return GetRessource("rs_DuChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_DupliquerChampModele
        {
            get { return GetRessource("rs_DupliquerChampModele", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Effacer".
        /// </summary>
        public static string rs_Effacer
        {
            get { return GetRessource("rs_Effacer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_DescriptionEgalA and rs_RenvoieVraiSiChampEgalA; each is its own entry.
        /// </summary>
        public static string rs_EgalA
        {
            get { return GetRessource("rs_EgalA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The digit is part of the key name; the Element1, Element2, Element3, Element23, Elementn
        /// and Elementnn variants are all separate entries.
        /// </summary>
        public static string rs_Element1FonctionMauvaisType
        {
            get { return GetRessource("rs_Element1FonctionMauvaisType", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The "23" belongs to the key as written and is not parsed; fallback is
        /// "&lt;&lt;rs_Element23FonctionMauvaisType".
        /// </summary>
        public static string rs_Element23FonctionMauvaisType
        {
            get { return GetRessource("rs_Element23FonctionMauvaisType", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Element2FonctionMauvaisType".
        /// </summary>
        public static string rs_Element2FonctionMauvaisType
        {
            get { return GetRessource("rs_Element2FonctionMauvaisType", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_Element3FonctionMauvaisType".
        /// </summary>
        public static string rs_Element3FonctionMauvaisType
        {
            get { return GetRessource("rs_Element3FonctionMauvaisType", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The variant without a digit; it does not serve as a fallback for the numbered keys.
        /// </summary>
        public static string rs_ElementFonctionMauvaisType
        {
            get { return GetRessource("rs_ElementFonctionMauvaisType", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or
        /// "&lt;&lt;rs_ElementFonctionMauvaisTypeDoitNumeriqueDateTime".
        /// </summary>
        public static string rs_ElementFonctionMauvaisTypeDoitNumeriqueDateTime
        {
            get { return GetRessource("rs_ElementFonctionMauvaisTypeDoitNumeriqueDateTime", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_ElementFonctionMauvaisTypePreviousRecord
        {
            get { return GetRessource("rs_ElementFonctionMauvaisTypePreviousRecord", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The lower-case n is part of the key as written; no number is substituted by this getter.
        /// </summary>
        public static string rs_ElementnFonctionMauvaisType
        {
            get { return GetRessource("rs_ElementnFonctionMauvaisType", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Differs from the key above only by a second n; each resolves separately.
        /// </summary>
        public static string rs_ElementnnFonctionMauvaisType
        {
            get { return GetRessource("rs_ElementnnFonctionMauvaisType", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_EmailTestServeurSMTP; no prefix matching takes place.
        /// </summary>
        public static string rs_Email
        {
            get { return GetRessource("rs_Email", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EmailTestServeurSMTP".
        /// </summary>
        public static string rs_EmailTestServeurSMTP
        {
            get { return GetRessource("rs_EmailTestServeurSMTP", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_EnHaut; each has its own entry.
        /// </summary>
        public static string rs_EnBas
        {
            get { return GetRessource("rs_EnBas", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnColonne".
        /// </summary>
        public static string rs_EnColonne
        {
            get { return GetRessource("rs_EnColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_EnDouble" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_EnDouble
        {
            get { return GetRessource("rs_EnDouble", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnErreur".
        /// </summary>
        public static string rs_EnErreur
        {
            get { return GetRessource("rs_EnErreur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Anglais; the two resolve independently.
        /// </summary>
        public static string rs_English
        {
            get { return GetRessource("rs_English", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnHaut".
        /// </summary>
        public static string rs_EnHaut
        {
            get { return GetRessource("rs_EnHaut", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_EnLigne
        {
            get { return GetRessource("rs_EnLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnregistrementCondition".
        /// </summary>
        public static string rs_EnregistrementCondition
        {
            get { return GetRessource("rs_EnregistrementCondition", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EnregistrementParametresConnexion".
        /// </summary>
        public static string rs_EnregistrementParametresConnexion
        {
            get { return GetRessource("rs_EnregistrementParametresConnexion", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_EnregistrerParametres and rs_EnregistrerSous; no prefix matching takes
        /// place.
        /// </summary>
        public static string rs_Enregistrer
        {
            get { return GetRessource("rs_Enregistrer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnregistrerParametres".
        /// </summary>
        public static string rs_EnregistrerParametres
        {
            get { return GetRessource("rs_EnregistrerParametres", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter saves nothing.
        /// </summary>
        public static string rs_EnregistrerSous
        {
            get { return GetRessource("rs_EnregistrerSous", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_EnteteDefinie; each has its own entry.
        /// </summary>
        public static string rs_Entete
        {
            get { return GetRessource("rs_Entete", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_EnteteDefinie
        {
            get { return GetRessource("rs_EnteteDefinie", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_Entier".
        /// </summary>
        public static string rs_Entier
        {
            get { return GetRessource("rs_Entier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Entre".
        /// </summary>
        public static string rs_Entre
        {
            get { return GetRessource("rs_Entre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the Dessous and Dessus variants below; each resolves independently.
        /// </summary>
        public static string rs_EntrerFiltreDansGroupe
        {
            get { return GetRessource("rs_EntrerFiltreDansGroupe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EntrerFiltreDansGroupeDessous".
        /// </summary>
        public static string rs_EntrerFiltreDansGroupeDessous
        {
            get { return GetRessource("rs_EntrerFiltreDansGroupeDessous", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EntrerFiltreDansGroupeDessus".
        /// </summary>
        public static string rs_EntrerFiltreDansGroupeDessus
        {
            get { return GetRessource("rs_EntrerFiltreDansGroupeDessus", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of many rs_EnumFormuleDescription keys; each suffix names its own entry with its own
        /// fallback.
        /// </summary>
        public static string rs_EnumFormuleDescriptionDelete
        {
            get { return GetRessource("rs_EnumFormuleDescriptionDelete", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_EnumFormuleDescriptionEncodeDate
        {
            get { return GetRessource("rs_EnumFormuleDescriptionEncodeDate", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "ETL" stays in capitals inside the key; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_EnumFormuleDescriptionETLDate
        {
            get { return GetRessource("rs_EnumFormuleDescriptionETLDate", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Differs from the key above only by the trailing "OK"; each resolves separately.
        /// </summary>
        public static string rs_EnumFormuleDescriptionETLDateOK
        {
            get { return GetRessource("rs_EnumFormuleDescriptionETLDateOK", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionExcelBoolean".
        /// </summary>
        public static string rs_EnumFormuleDescriptionExcelBoolean
        {
            get { return GetRessource("rs_EnumFormuleDescriptionExcelBoolean", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnumFormuleDescriptionExcelDate".
        /// </summary>
        public static string rs_EnumFormuleDescriptionExcelDate
        {
            get { return GetRessource("rs_EnumFormuleDescriptionExcelDate", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the ExcelDate key above; no prefix matching takes place.
        /// </summary>
        public static string rs_EnumFormuleDescriptionExcelDateTime
        {
            get { return GetRessource("rs_EnumFormuleDescriptionExcelDateTime", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionExcelFloat".
        /// </summary>
        public static string rs_EnumFormuleDescriptionExcelFloat
        {
            get { return GetRessource("rs_EnumFormuleDescriptionExcelFloat", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_EnumFormuleDescriptionExcelInteger
        {
            get { return GetRessource("rs_EnumFormuleDescriptionExcelInteger", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EnumFormuleDescriptionExcelString".
        /// </summary>
        public static string rs_EnumFormuleDescriptionExcelString
        {
            get { return GetRessource("rs_EnumFormuleDescriptionExcelString", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionExcelTime".
        /// </summary>
        public static string rs_EnumFormuleDescriptionExcelTime
        {
            get { return GetRessource("rs_EnumFormuleDescriptionExcelTime", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_EnumFormuleDescriptionExp
        {
            get { return GetRessource("rs_EnumFormuleDescriptionExp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter extracts nothing.
        /// </summary>
        public static string rs_EnumFormuleDescriptionExtract
        {
            get { return GetRessource("rs_EnumFormuleDescriptionExtract", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_EnumFormuleDescriptionTrue; each has its own entry.
        /// </summary>
        public static string rs_EnumFormuleDescriptionFalse
        {
            get { return GetRessource("rs_EnumFormuleDescriptionFalse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnumFormuleDescriptionFloor".
        /// </summary>
        public static string rs_EnumFormuleDescriptionFloor
        {
            get { return GetRessource("rs_EnumFormuleDescriptionFloor", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionHourOf".
        /// </summary>
        public static string rs_EnumFormuleDescriptionHourOf
        {
            get { return GetRessource("rs_EnumFormuleDescriptionHourOf", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_EnumFormuleDescriptionHourSpan" for the culture FctGene reports at read
        /// time.
        /// </summary>
        public static string rs_EnumFormuleDescriptionHourSpan
        {
            get { return GetRessource("rs_EnumFormuleDescriptionHourSpan", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the IfNullZero and IfZeroNull keys; no prefix matching takes place.
        /// </summary>
        public static string rs_EnumFormuleDescriptionIf
        {
            get { return GetRessource("rs_EnumFormuleDescriptionIf", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Mirror of rs_EnumFormuleDescriptionIfZeroNull; each resolves separately.
        /// </summary>
        public static string rs_EnumFormuleDescriptionIfNullZero
        {
            get { return GetRessource("rs_EnumFormuleDescriptionIfNullZero", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EnumFormuleDescriptionIfZeroNull".
        /// </summary>
        public static string rs_EnumFormuleDescriptionIfZeroNull
        {
            get { return GetRessource("rs_EnumFormuleDescriptionIfZeroNull", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_EnumFormuleDescriptionInc... key that follows; no prefix matching
        /// takes place.
        /// </summary>
        public static string rs_EnumFormuleDescriptionInc
        {
            get { return GetRessource("rs_EnumFormuleDescriptionInc", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionIncDay".
        /// </summary>
        public static string rs_EnumFormuleDescriptionIncDay
        {
            get { return GetRessource("rs_EnumFormuleDescriptionIncDay", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_EnumFormuleDescriptionIncHour
        {
            get { return GetRessource("rs_EnumFormuleDescriptionIncHour", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnumFormuleDescriptionIncMinute".
        /// </summary>
        public static string rs_EnumFormuleDescriptionIncMinute
        {
            get { return GetRessource("rs_EnumFormuleDescriptionIncMinute", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionIncMonth".
        /// </summary>
        public static string rs_EnumFormuleDescriptionIncMonth
        {
            get { return GetRessource("rs_EnumFormuleDescriptionIncMonth", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_EnumFormuleDescriptionIncSecond
        {
            get { return GetRessource("rs_EnumFormuleDescriptionIncSecond", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionIncWeek".
        /// </summary>
        public static string rs_EnumFormuleDescriptionIncWeek
        {
            get { return GetRessource("rs_EnumFormuleDescriptionIncWeek", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EnumFormuleDescriptionIncYear".
        /// </summary>
        public static string rs_EnumFormuleDescriptionIncYear
        {
            get { return GetRessource("rs_EnumFormuleDescriptionIncYear", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_EnumFormuleDescriptionInsert
        {
            get { return GetRessource("rs_EnumFormuleDescriptionInsert", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionIsNull".
        /// </summary>
        public static string rs_EnumFormuleDescriptionIsNull
        {
            get { return GetRessource("rs_EnumFormuleDescriptionIsNull", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_EnumFormuleDescriptionRight; each has its own entry.
        /// </summary>
        public static string rs_EnumFormuleDescriptionLeft
        {
            get { return GetRessource("rs_EnumFormuleDescriptionLeft", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnumFormuleDescriptionLength".
        /// </summary>
        public static string rs_EnumFormuleDescriptionLength
        {
            get { return GetRessource("rs_EnumFormuleDescriptionLength", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_EnumFormuleDescriptionUpperCase; each resolves independently.
        /// </summary>
        public static string rs_EnumFormuleDescriptionLowerCase
        {
            get { return GetRessource("rs_EnumFormuleDescriptionLowerCase", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionMax".
        /// </summary>
        public static string rs_EnumFormuleDescriptionMax
        {
            get { return GetRessource("rs_EnumFormuleDescriptionMax", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_EnumFormuleDescriptionMid
        {
            get { return GetRessource("rs_EnumFormuleDescriptionMid", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EnumFormuleDescriptionMin".
        /// </summary>
        public static string rs_EnumFormuleDescriptionMin
        {
            get { return GetRessource("rs_EnumFormuleDescriptionMin", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the MinuteOfTheDay key below; no prefix matching takes place.
        /// </summary>
        public static string rs_EnumFormuleDescriptionMinuteOf
        {
            get { return GetRessource("rs_EnumFormuleDescriptionMinuteOf", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionMinuteOfTheDay".
        /// </summary>
        public static string rs_EnumFormuleDescriptionMinuteOfTheDay
        {
            get { return GetRessource("rs_EnumFormuleDescriptionMinuteOfTheDay", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_EnumFormuleDescriptionMinuteSpan
        {
            get { return GetRessource("rs_EnumFormuleDescriptionMinuteSpan", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnumFormuleDescriptionMod".
        /// </summary>
        public static string rs_EnumFormuleDescriptionMod
        {
            get { return GetRessource("rs_EnumFormuleDescriptionMod", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the ModelName key below; each resolves independently.
        /// </summary>
        public static string rs_EnumFormuleDescriptionModelFullName
        {
            get { return GetRessource("rs_EnumFormuleDescriptionModelFullName", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionModelName".
        /// </summary>
        public static string rs_EnumFormuleDescriptionModelName
        {
            get { return GetRessource("rs_EnumFormuleDescriptionModelName", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_EnumFormuleDescriptionMonthOf" for the culture FctGene reports at read
        /// time.
        /// </summary>
        public static string rs_EnumFormuleDescriptionMonthOf
        {
            get { return GetRessource("rs_EnumFormuleDescriptionMonthOf", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EnumFormuleDescriptionMonthSpan".
        /// </summary>
        public static string rs_EnumFormuleDescriptionMonthSpan
        {
            get { return GetRessource("rs_EnumFormuleDescriptionMonthSpan", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionNot".
        /// </summary>
        public static string rs_EnumFormuleDescriptionNot
        {
            get { return GetRessource("rs_EnumFormuleDescriptionNot", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter reads no clock.
        /// </summary>
        public static string rs_EnumFormuleDescriptionNow
        {
            get { return GetRessource("rs_EnumFormuleDescriptionNow", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionNull".
        /// </summary>
        public static string rs_EnumFormuleDescriptionNull
        {
            get { return GetRessource("rs_EnumFormuleDescriptionNull", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_EnumFormuleDescriptionOr
        {
            get { return GetRessource("rs_EnumFormuleDescriptionOr", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnumFormuleDescriptionPower".
        /// </summary>
        public static string rs_EnumFormuleDescriptionPower
        {
            get { return GetRessource("rs_EnumFormuleDescriptionPower", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ElementFonctionMauvaisTypePreviousRecord and
        /// rs_FonctionPreviousRecordNonAutorisee; each is its own entry.
        /// </summary>
        public static string rs_EnumFormuleDescriptionPreviousRecord
        {
            get { return GetRessource("rs_EnumFormuleDescriptionPreviousRecord", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionQuote".
        /// </summary>
        public static string rs_EnumFormuleDescriptionQuote
        {
            get { return GetRessource("rs_EnumFormuleDescriptionQuote", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter generates no random value.
        /// </summary>
        public static string rs_EnumFormuleDescriptionRandom
        {
            get { return GetRessource("rs_EnumFormuleDescriptionRandom", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_EnumFormuleDescriptionEncodeDate; each resolves independently.
        /// </summary>
        public static string rs_EnumFormuleDescriptionReEncodeDate
        {
            get { return GetRessource("rs_EnumFormuleDescriptionReEncodeDate", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_EnumFormuleDescriptionRepeatRight; each has its own entry.
        /// </summary>
        public static string rs_EnumFormuleDescriptionRepeatLeft
        {
            get { return GetRessource("rs_EnumFormuleDescriptionRepeatLeft", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EnumFormuleDescriptionRepeatRight".
        /// </summary>
        public static string rs_EnumFormuleDescriptionRepeatRight
        {
            get { return GetRessource("rs_EnumFormuleDescriptionRepeatRight", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionRight".
        /// </summary>
        public static string rs_EnumFormuleDescriptionRight
        {
            get { return GetRessource("rs_EnumFormuleDescriptionRight", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the RoundTo key below; no prefix matching takes place.
        /// </summary>
        public static string rs_EnumFormuleDescriptionRound
        {
            get { return GetRessource("rs_EnumFormuleDescriptionRound", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_EnumFormuleDescriptionRoundTo
        {
            get { return GetRessource("rs_EnumFormuleDescriptionRoundTo", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the SearchFrom key below; each resolves independently.
        /// </summary>
        public static string rs_EnumFormuleDescriptionSearch
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSearch", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnumFormuleDescriptionSearchFrom".
        /// </summary>
        public static string rs_EnumFormuleDescriptionSearchFrom
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSearchFrom", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionSecondOf".
        /// </summary>
        public static string rs_EnumFormuleDescriptionSecondOf
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSecondOf", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_EnumFormuleDescriptionSecondOfTheHour
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSecondOfTheHour", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionSecondSpan".
        /// </summary>
        public static string rs_EnumFormuleDescriptionSecondSpan
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSecondSpan", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EnumFormuleDescriptionSign".
        /// </summary>
        public static string rs_EnumFormuleDescriptionSign
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSign", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of seven rs_EnumFormuleDescriptionSQL keys; "SQL" stays in capitals in each literal.
        /// </summary>
        public static string rs_EnumFormuleDescriptionSQLBoolean
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSQLBoolean", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_EnumFormuleDescriptionSQLDate
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSQLDate", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionSQLDateTime".
        /// </summary>
        public static string rs_EnumFormuleDescriptionSQLDateTime
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSQLDateTime", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnumFormuleDescriptionSQLFloat".
        /// </summary>
        public static string rs_EnumFormuleDescriptionSQLFloat
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSQLFloat", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionSQLInteger".
        /// </summary>
        public static string rs_EnumFormuleDescriptionSQLInteger
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSQLInteger", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_EnumFormuleDescriptionSQLString
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSQLString", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EnumFormuleDescriptionSQLTime".
        /// </summary>
        public static string rs_EnumFormuleDescriptionSQLTime
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSQLTime", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from the Sqrt key below, which differs by one letter; each has its own entry.
        /// </summary>
        public static string rs_EnumFormuleDescriptionSqr
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSqr", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionSqrt".
        /// </summary>
        public static string rs_EnumFormuleDescriptionSqrt
        {
            get { return GetRessource("rs_EnumFormuleDescriptionSqrt", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_EnumFormuleDescriptionStringReplace" for the culture FctGene reports at
        /// read time.
        /// </summary>
        public static string rs_EnumFormuleDescriptionStringReplace
        {
            get { return GetRessource("rs_EnumFormuleDescriptionStringReplace", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of five rs_EnumFormuleDescriptionStrTo keys; each resolves independently.
        /// </summary>
        public static string rs_EnumFormuleDescriptionStrToBool
        {
            get { return GetRessource("rs_EnumFormuleDescriptionStrToBool", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionStrToDate".
        /// </summary>
        public static string rs_EnumFormuleDescriptionStrToDate
        {
            get { return GetRessource("rs_EnumFormuleDescriptionStrToDate", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnumFormuleDescriptionStrToDateTime".
        /// </summary>
        public static string rs_EnumFormuleDescriptionStrToDateTime
        {
            get { return GetRessource("rs_EnumFormuleDescriptionStrToDateTime", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_EnumFormuleDescriptionStrToFloat
        {
            get { return GetRessource("rs_EnumFormuleDescriptionStrToFloat", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionStrToTime".
        /// </summary>
        public static string rs_EnumFormuleDescriptionStrToTime
        {
            get { return GetRessource("rs_EnumFormuleDescriptionStrToTime", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EnumFormuleDescriptionTimeOf".
        /// </summary>
        public static string rs_EnumFormuleDescriptionTimeOf
        {
            get { return GetRessource("rs_EnumFormuleDescriptionTimeOf", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionTimeToStr".
        /// </summary>
        public static string rs_EnumFormuleDescriptionTimeToStr
        {
            get { return GetRessource("rs_EnumFormuleDescriptionTimeToStr", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the TrimLeft and TrimRight keys below; no prefix matching takes place.
        /// </summary>
        public static string rs_EnumFormuleDescriptionTrim
        {
            get { return GetRessource("rs_EnumFormuleDescriptionTrim", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_EnumFormuleDescriptionTrimLeft
        {
            get { return GetRessource("rs_EnumFormuleDescriptionTrimLeft", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnumFormuleDescriptionTrimRight".
        /// </summary>
        public static string rs_EnumFormuleDescriptionTrimRight
        {
            get { return GetRessource("rs_EnumFormuleDescriptionTrimRight", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionTrue".
        /// </summary>
        public static string rs_EnumFormuleDescriptionTrue
        {
            get { return GetRessource("rs_EnumFormuleDescriptionTrue", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the TruncTo key below; each resolves independently.
        /// </summary>
        public static string rs_EnumFormuleDescriptionTrunc
        {
            get { return GetRessource("rs_EnumFormuleDescriptionTrunc", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_EnumFormuleDescriptionTruncTo
        {
            get { return GetRessource("rs_EnumFormuleDescriptionTruncTo", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_EnumFormuleDescriptionUpperCase".
        /// </summary>
        public static string rs_EnumFormuleDescriptionUpperCase
        {
            get { return GetRessource("rs_EnumFormuleDescriptionUpperCase", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the WeekOfTheMonth key below; no prefix matching takes place.
        /// </summary>
        public static string rs_EnumFormuleDescriptionWeekOf
        {
            get { return GetRessource("rs_EnumFormuleDescriptionWeekOf", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_EnumFormuleDescriptionWeekOfTheMonth".
        /// </summary>
        public static string rs_EnumFormuleDescriptionWeekOfTheMonth
        {
            get { return GetRessource("rs_EnumFormuleDescriptionWeekOfTheMonth", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_EnumFormuleDescriptionWeekSpan
        {
            get { return GetRessource("rs_EnumFormuleDescriptionWeekSpan", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EnumFormuleDescriptionYearOf".
        /// </summary>
        public static string rs_EnumFormuleDescriptionYearOf
        {
            get { return GetRessource("rs_EnumFormuleDescriptionYearOf", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EnumFormuleDescriptionYearSpan".
        /// </summary>
        public static string rs_EnumFormuleDescriptionYearSpan
        {
            get { return GetRessource("rs_EnumFormuleDescriptionYearSpan", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Erreur... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Erreur
        {
            get { return GetRessource("rs_Erreur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The digits are part of the key and are not interpreted; fallback is
        /// "&lt;&lt;rs_Erreur404".
        /// </summary>
        public static string rs_Erreur404
        {
            get { return GetRessource("rs_Erreur404", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ErreurChargementProjet".
        /// </summary>
        public static string rs_ErreurChargementProjet
        {
            get { return GetRessource("rs_ErreurChargementProjet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_ErreurConditionSurValeurCible
        {
            get { return GetRessource("rs_ErreurConditionSurValeurCible", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ErreurCumul".
        /// </summary>
        public static string rs_ErreurCumul
        {
            get { return GetRessource("rs_ErreurCumul", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the ErreurEnvoiEmailTest key below; each resolves independently.
        /// </summary>
        public static string rs_ErreurEnvoiEmail
        {
            get { return GetRessource("rs_ErreurEnvoiEmail", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ErreurEnvoiEmailTest".
        /// </summary>
        public static string rs_ErreurEnvoiEmailTest
        {
            get { return GetRessource("rs_ErreurEnvoiEmailTest", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_ErreurGroupeLogin" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_ErreurGroupeLogin
        {
            get { return GetRessource("rs_ErreurGroupeLogin", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ErreurPodium".
        /// </summary>
        public static string rs_ErreurPodium
        {
            get { return GetRessource("rs_ErreurPodium", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ErreurPourcentage".
        /// </summary>
        public static string rs_ErreurPourcentage
        {
            get { return GetRessource("rs_ErreurPourcentage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_ErreurRang
        {
            get { return GetRessource("rs_ErreurRang", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ErreurVariationDifference".
        /// </summary>
        public static string rs_ErreurVariationDifference
        {
            get { return GetRessource("rs_ErreurVariationDifference", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The English-named rs_Error... keys are separate entries from the French-named
        /// rs_Erreur... ones.
        /// </summary>
        public static string rs_ErrorAccesProduct
        {
            get { return GetRessource("rs_ErrorAccesProduct", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ErrorCenterSecurityNumber".
        /// </summary>
        public static string rs_ErrorCenterSecurityNumber
        {
            get { return GetRessource("rs_ErrorCenterSecurityNumber", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ErrorProjetName".
        /// </summary>
        public static string rs_ErrorProjetName
        {
            get { return GetRessource("rs_ErrorProjetName", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_ErrorSameProductKeys
        {
            get { return GetRessource("rs_ErrorSameProductKeys", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ErrorSelectionProjet".
        /// </summary>
        public static string rs_ErrorSelectionProjet
        {
            get { return GetRessource("rs_ErrorSelectionProjet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ErrorSlidingLicence".
        /// </summary>
        public static string rs_ErrorSlidingLicence
        {
            get { return GetRessource("rs_ErrorSlidingLicence", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ErrorTagNameRequired; each has its own entry.
        /// </summary>
        public static string rs_ErrorTagNameAlreadyExist
        {
            get { return GetRessource("rs_ErrorTagNameAlreadyExist", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ToolTipTagNameRequired; the two resolve independently.
        /// </summary>
        public static string rs_ErrorTagNameRequired
        {
            get { return GetRessource("rs_ErrorTagNameRequired", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_ErrorWebServiceCall
        {
            get { return GetRessource("rs_ErrorWebServiceCall", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_LibelleEspace; each is its own entry.
        /// </summary>
        public static string rs_Espace
        {
            get { return GetRessource("rs_Espace", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Espagnol".
        /// </summary>
        public static string rs_Espagnol
        {
            get { return GetRessource("rs_Espagnol", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_NEstPasRenseigne; resolved separately.
        /// </summary>
        public static string rs_EstRenseigne
        {
            get { return GetRessource("rs_EstRenseigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Et".
        /// </summary>
        public static string rs_Et
        {
            get { return GetRessource("rs_Et", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_EvaluationMsg
        {
            get { return GetRessource("rs_EvaluationMsg", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_EvaluationTerminated; each resolves independently.
        /// </summary>
        public static string rs_EvaluationRunning
        {
            get { return GetRessource("rs_EvaluationRunning", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_EvaluationTerminated".
        /// </summary>
        public static string rs_EvaluationTerminated
        {
            get { return GetRessource("rs_EvaluationTerminated", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_EvaluationTermineMsg".
        /// </summary>
        public static string rs_EvaluationTermineMsg
        {
            get { return GetRessource("rs_EvaluationTermineMsg", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Excelx and rs_ExcelSansDonnées; no prefix matching takes place.
        /// </summary>
        public static string rs_Excel
        {
            get { return GetRessource("rs_Excel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key contains "é"; the literal must match the resource name character for character,
        /// accent included.
        /// </summary>
        public static string rs_ExcelSansDonnées
        {
            get { return GetRessource("rs_ExcelSansDonnées", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Differs from rs_Excel by the trailing x; a missing entry does not fall back to rs_Excel.
        /// </summary>
        public static string rs_Excelx
        {
            get { return GetRessource("rs_Excelx", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ExceptionDetails".
        /// </summary>
        public static string rs_ExceptionDetails
        {
            get { return GetRessource("rs_ExceptionDetails", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter executes nothing.
        /// </summary>
        public static string rs_Executer
        {
            get { return GetRessource("rs_Executer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or
        /// "&lt;&lt;rs_ExempleAffichagePourcentageRealiseRapportObjectif".
        /// </summary>
        public static string rs_ExempleAffichagePourcentageRealiseRapportObjectif
        {
            get { return GetRessource("rs_ExempleAffichagePourcentageRealiseRapportObjectif", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ExempleTexte".
        /// </summary>
        public static string rs_ExempleTexte
        {
            get { return GetRessource("rs_ExempleTexte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Exporter... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Exporter
        {
            get { return GetRessource("rs_Exporter", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The capital X is part of the key as written; nothing is substituted for it by this
        /// getter.
        /// </summary>
        public static string rs_ExporterEnX
        {
            get { return GetRessource("rs_ExporterEnX", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_ExporterExcel
        {
            get { return GetRessource("rs_ExporterExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ExporterParametrage".
        /// </summary>
        public static string rs_ExporterParametrage
        {
            get { return GetRessource("rs_ExporterParametrage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ExtensionLogo; each has its own entry.
        /// </summary>
        public static string rs_ExtensionImage
        {
            get { return GetRessource("rs_ExtensionImage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ExtensionInconnue".
        /// </summary>
        public static string rs_ExtensionInconnue
        {
            get { return GetRessource("rs_ExtensionInconnue", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_ExtensionLogo" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_ExtensionLogo
        {
            get { return GetRessource("rs_ExtensionLogo", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of four rs_Extraire keys; each resolves independently.
        /// </summary>
        public static string rs_ExtraireAnnee
        {
            get { return GetRessource("rs_ExtraireAnnee", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ExtraireMois".
        /// </summary>
        public static string rs_ExtraireMois
        {
            get { return GetRessource("rs_ExtraireMois", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ExtraireSemaine".
        /// </summary>
        public static string rs_ExtraireSemaine
        {
            get { return GetRessource("rs_ExtraireSemaine", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_ExtraireSousChaine
        {
            get { return GetRessource("rs_ExtraireSousChaine", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Fermer".
        /// </summary>
        public static string rs_Fermer
        {
            get { return GetRessource("rs_Fermer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_SurUneAutreFeuille; each is its own entry.
        /// </summary>
        public static string rs_Feuille
        {
            get { return GetRessource("rs_Feuille", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_Fichier... key that follows; no prefix matching takes place.
        /// </summary>
        public static string rs_Fichier
        {
            get { return GetRessource("rs_Fichier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_FichierExcel".
        /// </summary>
        public static string rs_FichierExcel
        {
            get { return GetRessource("rs_FichierExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_FichierNexistePas".
        /// </summary>
        public static string rs_FichierNexistePas
        {
            get { return GetRessource("rs_FichierNexistePas", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Plural form, resolved separately from rs_Fichier.
        /// </summary>
        public static string rs_Fichiers
        {
            get { return GetRessource("rs_Fichiers", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_FichiersStructureDifferente
        {
            get { return GetRessource("rs_FichiersStructureDifferente", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_FichierTexteExcelTous".
        /// </summary>
        public static string rs_FichierTexteExcelTous
        {
            get { return GetRessource("rs_FichierTexteExcelTous", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Filtres and rs_FiltreAutomatique; each resolves independently.
        /// </summary>
        public static string rs_Filtre
        {
            get { return GetRessource("rs_Filtre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_FiltreAutomatique".
        /// </summary>
        public static string rs_FiltreAutomatique
        {
            get { return GetRessource("rs_FiltreAutomatique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Plural key; rs_Filtre above is a different entry.
        /// </summary>
        public static string rs_Filtres
        {
            get { return GetRessource("rs_Filtres", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_FiltresAgreges
        {
            get { return GetRessource("rs_FiltresAgreges", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_FiltresEtRuptures".
        /// </summary>
        public static string rs_FiltresEtRuptures
        {
            get { return GetRessource("rs_FiltresEtRuptures", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_NeFinitPasPar; resolved separately.
        /// </summary>
        public static string rs_FinitPar
        {
            get { return GetRessource("rs_FinitPar", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_FinPublication".
        /// </summary>
        public static string rs_FinPublication
        {
            get { return GetRessource("rs_FinPublication", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Fixer; the two names are close but are separate entries.
        /// </summary>
        public static string rs_Fixe
        {
            get { return GetRessource("rs_Fixe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Fixer... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Fixer
        {
            get { return GetRessource("rs_Fixer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_FixerHierarchique
        {
            get { return GetRessource("rs_FixerHierarchique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_FixerLesValeurs".
        /// </summary>
        public static string rs_FixerLesValeurs
        {
            get { return GetRessource("rs_FixerLesValeurs", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_FixerSurZone".
        /// </summary>
        public static string rs_FixerSurZone
        {
            get { return GetRessource("rs_FixerSurZone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_FixerValeursEnLigne; each has its own entry.
        /// </summary>
        public static string rs_FixerValeursEnColonne
        {
            get { return GetRessource("rs_FixerValeursEnColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_FixerValeursEnLigne".
        /// </summary>
        public static string rs_FixerValeursEnLigne
        {
            get { return GetRessource("rs_FixerValeursEnLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Fleche
        {
            get { return GetRessource("rs_Fleche", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of four rs_FloatTo keys; each resolves independently.
        /// </summary>
        public static string rs_FloatToDate
        {
            get { return GetRessource("rs_FloatToDate", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_FloatToDateTime".
        /// </summary>
        public static string rs_FloatToDateTime
        {
            get { return GetRessource("rs_FloatToDateTime", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_FloatToStr".
        /// </summary>
        public static string rs_FloatToStr
        {
            get { return GetRessource("rs_FloatToStr", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_FloatToTime" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_FloatToTime
        {
            get { return GetRessource("rs_FloatToTime", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_FlottantsSimultanes".
        /// </summary>
        public static string rs_FlottantsSimultanes
        {
            get { return GetRessource("rs_FlottantsSimultanes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_FonctionNonValide".
        /// </summary>
        public static string rs_FonctionNonValide
        {
            get { return GetRessource("rs_FonctionNonValide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_FonctionPreviousRecordNonAutorisee
        {
            get { return GetRessource("rs_FonctionPreviousRecordNonAutorisee", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Fonctions".
        /// </summary>
        public static string rs_Fonctions
        {
            get { return GetRessource("rs_Fonctions", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter forces no calculation.
        /// </summary>
        public static string rs_ForcerCalculDansTableur
        {
            get { return GetRessource("rs_ForcerCalculDansTableur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_Format... key that follows; no prefix matching takes place.
        /// </summary>
        public static string rs_Format
        {
            get { return GetRessource("rs_Format", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_FormatageColonnesIncorrect".
        /// </summary>
        public static string rs_FormatageColonnesIncorrect
        {
            get { return GetRessource("rs_FormatageColonnesIncorrect", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_FormatAutomatique".
        /// </summary>
        public static string rs_FormatAutomatique
        {
            get { return GetRessource("rs_FormatAutomatique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of several rs_Format colour keys; each resolves independently.
        /// </summary>
        public static string rs_FormatBleu
        {
            get { return GetRessource("rs_FormatBleu", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_FormatBleuCiel
        {
            get { return GetRessource("rs_FormatBleuCiel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_FormatBleuTurquoise".
        /// </summary>
        public static string rs_FormatBleuTurquoise
        {
            get { return GetRessource("rs_FormatBleuTurquoise", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_FormatCellule".
        /// </summary>
        public static string rs_FormatCellule
        {
            get { return GetRessource("rs_FormatCellule", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_FormatDeLaZone
        {
            get { return GetRessource("rs_FormatDeLaZone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_FormatGris".
        /// </summary>
        public static string rs_FormatGris
        {
            get { return GetRessource("rs_FormatGris", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_FormatMarron".
        /// </summary>
        public static string rs_FormatMarron
        {
            get { return GetRessource("rs_FormatMarron", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_FormatMyReportViolet; no prefix matching takes place.
        /// </summary>
        public static string rs_FormatMyReport
        {
            get { return GetRessource("rs_FormatMyReport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_FormatViolet; each has its own entry.
        /// </summary>
        public static string rs_FormatMyReportViolet
        {
            get { return GetRessource("rs_FormatMyReportViolet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_FormatNoir
        {
            get { return GetRessource("rs_FormatNoir", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_FormatOrange".
        /// </summary>
        public static string rs_FormatOrange
        {
            get { return GetRessource("rs_FormatOrange", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_FormatParDefaut".
        /// </summary>
        public static string rs_FormatParDefaut
        {
            get { return GetRessource("rs_FormatParDefaut", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_FormatRouge".
        /// </summary>
        public static string rs_FormatRouge
        {
            get { return GetRessource("rs_FormatRouge", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_FormatVert
        {
            get { return GetRessource("rs_FormatVert", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_FormatViolet".
        /// </summary>
        public static string rs_FormatViolet
        {
            get { return GetRessource("rs_FormatViolet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_FormatZebre".
        /// </summary>
        public static string rs_FormatZebre
        {
            get { return GetRessource("rs_FormatZebre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_Formule... key that follows; no prefix matching takes place.
        /// </summary>
        public static string rs_Formule
        {
            get { return GetRessource("rs_Formule", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_FormuleBoucleInfinie" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_FormuleBoucleInfinie
        {
            get { return GetRessource("rs_FormuleBoucleInfinie", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_FormuleCaseWhenNombreParametreMinimum3; each has its own entry.
        /// </summary>
        public static string rs_FormuleCaseWhenNombreParametreImpair
        {
            get { return GetRessource("rs_FormuleCaseWhenNombreParametreImpair", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The trailing digit is part of the key and is not parsed; fallback is
        /// "&lt;&lt;rs_FormuleCaseWhenNombreParametreMinimum3".
        /// </summary>
        public static string rs_FormuleCaseWhenNombreParametreMinimum3
        {
            get { return GetRessource("rs_FormuleCaseWhenNombreParametreMinimum3", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "XS" stays in capitals inside the key; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_FormuleContenuDansExcelXSelementFormuleExcel
        {
            get { return GetRessource("rs_FormuleContenuDansExcelXSelementFormuleExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_FormuleIncompatibleExcel".
        /// </summary>
        public static string rs_FormuleIncompatibleExcel
        {
            get { return GetRessource("rs_FormuleIncompatibleExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_FormuleNbParamIncorrect
        {
            get { return GetRessource("rs_FormuleNbParamIncorrect", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_FormuleSansParametre".
        /// </summary>
        public static string rs_FormuleSansParametre
        {
            get { return GetRessource("rs_FormuleSansParametre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_FormuleTexteQuoteSimple".
        /// </summary>
        public static string rs_FormuleTexteQuoteSimple
        {
            get { return GetRessource("rs_FormuleTexteQuoteSimple", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_FormuleValide
        {
            get { return GetRessource("rs_FormuleValide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_FormuleVide".
        /// </summary>
        public static string rs_FormuleVide
        {
            get { return GetRessource("rs_FormuleVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ChangerLangueFrancais; each resolves independently.
        /// </summary>
        public static string rs_Francais
        {
            get { return GetRessource("rs_Francais", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_FusionnerLesCellules".
        /// </summary>
        public static string rs_FusionnerLesCellules
        {
            get { return GetRessource("rs_FusionnerLesCellules", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_FusionnerLesNiveauxDeDetail
        {
            get { return GetRessource("rs_FusionnerLesNiveauxDeDetail", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_General".
        /// </summary>
        public static string rs_General
        {
            get { return GetRessource("rs_General", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter generates no GUID itself.
        /// </summary>
        public static string rs_GenererGUID
        {
            get { return GetRessource("rs_GenererGUID", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_GestionDesSources; the two resolve separately.
        /// </summary>
        public static string rs_GererLesSources
        {
            get { return GetRessource("rs_GererLesSources", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_GestionDesSources".
        /// </summary>
        public static string rs_GestionDesSources
        {
            get { return GetRessource("rs_GestionDesSources", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_GestionProjets
        {
            get { return GetRessource("rs_GestionProjets", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_GestionService".
        /// </summary>
        public static string rs_GestionService
        {
            get { return GetRessource("rs_GestionService", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_Gras".
        /// </summary>
        public static string rs_Gras
        {
            get { return GetRessource("rs_Gras", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_Groupe... key that follows; no prefix matching takes place.
        /// </summary>
        public static string rs_Groupe
        {
            get { return GetRessource("rs_Groupe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_GroupeAffichageTotauxLigne; each has its own entry.
        /// </summary>
        public static string rs_GroupeAffichageTotauxColonne
        {
            get { return GetRessource("rs_GroupeAffichageTotauxColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_GroupeAffichageTotauxLigne
        {
            get { return GetRessource("rs_GroupeAffichageTotauxLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_GroupeAlignIndicateurs".
        /// </summary>
        public static string rs_GroupeAlignIndicateurs
        {
            get { return GetRessource("rs_GroupeAlignIndicateurs", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key is spelled "Intertionalisation" as written; the literal must match the resource
        /// name exactly.
        /// </summary>
        public static string rs_GroupeIntertionalisation
        {
            get { return GetRessource("rs_GroupeIntertionalisation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_GroupeLegende".
        /// </summary>
        public static string rs_GroupeLegende
        {
            get { return GetRessource("rs_GroupeLegende", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_GroupeOptionAction".
        /// </summary>
        public static string rs_GroupeOptionAction
        {
            get { return GetRessource("rs_GroupeOptionAction", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_GroupeOptionAffichage" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_GroupeOptionAffichage
        {
            get { return GetRessource("rs_GroupeOptionAffichage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the Colonne and Ligne sparkline group keys below; each resolves
        /// independently.
        /// </summary>
        public static string rs_GroupeSparkline
        {
            get { return GetRessource("rs_GroupeSparkline", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_GroupeSparklineColonne".
        /// </summary>
        public static string rs_GroupeSparklineColonne
        {
            get { return GetRessource("rs_GroupeSparklineColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_GroupeSparklineLigne".
        /// </summary>
        public static string rs_GroupeSparklineLigne
        {
            get { return GetRessource("rs_GroupeSparklineLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "Ss" is part of the key as written; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_GroupeSsTypeGraphique
        {
            get { return GetRessource("rs_GroupeSsTypeGraphique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_GroupeTailleGraphique
        {
            get { return GetRessource("rs_GroupeTailleGraphique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_GroupeTypeGraphique".
        /// </summary>
        public static string rs_GroupeTypeGraphique
        {
            get { return GetRessource("rs_GroupeTypeGraphique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_GroupeValeurAbscisses".
        /// </summary>
        public static string rs_GroupeValeurAbscisses
        {
            get { return GetRessource("rs_GroupeValeurAbscisses", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the Incorrect and NonConfigure variants below; no prefix matching takes
        /// place.
        /// </summary>
        public static string rs_GuidCenter
        {
            get { return GetRessource("rs_GuidCenter", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_GuidCenterIncorrect".
        /// </summary>
        public static string rs_GuidCenterIncorrect
        {
            get { return GetRessource("rs_GuidCenterIncorrect", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_GuidCenterNonConfigure
        {
            get { return GetRessource("rs_GuidCenterNonConfigure", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_GuidLoginIncorrect".
        /// </summary>
        public static string rs_GuidLoginIncorrect
        {
            get { return GetRessource("rs_GuidLoginIncorrect", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Hebdomadaire".
        /// </summary>
        public static string rs_Hebdomadaire
        {
            get { return GetRessource("rs_Hebdomadaire", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_HeureCourte and rs_HeureLongue; each resolves independently.
        /// </summary>
        public static string rs_Heure
        {
            get { return GetRessource("rs_Heure", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_HeureCourte
        {
            get { return GetRessource("rs_HeureCourte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_HeureLongue".
        /// </summary>
        public static string rs_HeureLongue
        {
            get { return GetRessource("rs_HeureLongue", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Hier".
        /// </summary>
        public static string rs_Hier
        {
            get { return GetRessource("rs_Hier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_Vertical; each has its own entry.
        /// </summary>
        public static string rs_Horizontal
        {
            get { return GetRessource("rs_Horizontal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Horodatage
        {
            get { return GetRessource("rs_Horodatage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_HorodaterLeReport".
        /// </summary>
        public static string rs_HorodaterLeReport
        {
            get { return GetRessource("rs_HorodaterLeReport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_HTML".
        /// </summary>
        public static string rs_HTML
        {
            get { return GetRessource("rs_HTML", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Identifiant".
        /// </summary>
        public static string rs_Identifiant
        {
            get { return GetRessource("rs_Identifiant", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_ReactiverSelection; resolved separately.
        /// </summary>
        public static string rs_IgnorerSelection
        {
            get { return GetRessource("rs_IgnorerSelection", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_LibelleCommenceLigneNo; each is its own entry.
        /// </summary>
        public static string rs_ImportationCommenceLigneNo
        {
            get { return GetRessource("rs_ImportationCommenceLigneNo", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Importer
        {
            get { return GetRessource("rs_Importer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ImpossibleEnregistrerLeFichier".
        /// </summary>
        public static string rs_ImpossibleEnregistrerLeFichier
        {
            get { return GetRessource("rs_ImpossibleEnregistrerLeFichier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_IncidentSurvenu".
        /// </summary>
        public static string rs_IncidentSurvenu
        {
            get { return GetRessource("rs_IncidentSurvenu", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_Incorporer" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_Incorporer
        {
            get { return GetRessource("rs_Incorporer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_IndicateurEnAmontDesDimensions; no prefix matching takes place.
        /// </summary>
        public static string rs_Indicateur
        {
            get { return GetRessource("rs_Indicateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_IndicateurEnAmontDesDimensions".
        /// </summary>
        public static string rs_IndicateurEnAmontDesDimensions
        {
            get { return GetRessource("rs_IndicateurEnAmontDesDimensions", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_InferieurEgalA and rs_LibelleInferieurStrictA; each has its own entry.
        /// </summary>
        public static string rs_InferieurA
        {
            get { return GetRessource("rs_InferieurA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_InferieurEgalA".
        /// </summary>
        public static string rs_InferieurEgalA
        {
            get { return GetRessource("rs_InferieurEgalA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Singular key; rs_Informations below is a different entry.
        /// </summary>
        public static string rs_Information
        {
            get { return GetRessource("rs_Information", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Informations
        {
            get { return GetRessource("rs_Informations", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter installs nothing.
        /// </summary>
        public static string rs_Installer
        {
            get { return GetRessource("rs_Installer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Interpreteur".
        /// </summary>
        public static string rs_Interpreteur
        {
            get { return GetRessource("rs_Interpreteur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_InvalidActivationKey; no prefix matching takes place.
        /// </summary>
        public static string rs_Invalid
        {
            get { return GetRessource("rs_Invalid", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_CleActivationInvalide; the two resolve independently.
        /// </summary>
        public static string rs_InvalidActivationKey
        {
            get { return GetRessource("rs_InvalidActivationKey", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_InversionDimensionsTableauCroised".
        /// </summary>
        public static string rs_InversionDimensionsTableauCroised
        {
            get { return GetRessource("rs_InversionDimensionsTableauCroised", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_Visible; each has its own entry.
        /// </summary>
        public static string rs_Invisible
        {
            get { return GetRessource("rs_Invisible", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Invite".
        /// </summary>
        public static string rs_Invite
        {
            get { return GetRessource("rs_Invite", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_IsActif
        {
            get { return GetRessource("rs_IsActif", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_Italic".
        /// </summary>
        public static string rs_Italic
        {
            get { return GetRessource("rs_Italic", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_NettoyerJournal; each resolves independently.
        /// </summary>
        public static string rs_Journal
        {
            get { return GetRessource("rs_Journal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_JoursRestant".
        /// </summary>
        public static string rs_JoursRestant
        {
            get { return GetRessource("rs_JoursRestant", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_LabelCleDesactivation; no prefix matching takes place.
        /// </summary>
        public static string rs_LabelCle
        {
            get { return GetRessource("rs_LabelCle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_LabelCleDesactivation
        {
            get { return GetRessource("rs_LabelCleDesactivation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_LabelCodeProlongation".
        /// </summary>
        public static string rs_LabelCodeProlongation
        {
            get { return GetRessource("rs_LabelCodeProlongation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_LabelCodeTempo".
        /// </summary>
        public static string rs_LabelCodeTempo
        {
            get { return GetRessource("rs_LabelCodeTempo", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of several rs_LabelCouleur keys; each resolves independently.
        /// </summary>
        public static string rs_LabelCouleurFond
        {
            get { return GetRessource("rs_LabelCouleurFond", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_LabelCouleurMenuTextHover; each has its own entry.
        /// </summary>
        public static string rs_LabelCouleurMenuHover
        {
            get { return GetRessource("rs_LabelCouleurMenuHover", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_LabelCouleurMenuTextHover
        {
            get { return GetRessource("rs_LabelCouleurMenuTextHover", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the Bienvenue and Titre variants below; no prefix matching takes place.
        /// </summary>
        public static string rs_LabelCouleurTexte
        {
            get { return GetRessource("rs_LabelCouleurTexte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_LabelCouleurTexteBienvenue".
        /// </summary>
        public static string rs_LabelCouleurTexteBienvenue
        {
            get { return GetRessource("rs_LabelCouleurTexteBienvenue", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_LabelCouleurTexteTitre".
        /// </summary>
        public static string rs_LabelCouleurTexteTitre
        {
            get { return GetRessource("rs_LabelCouleurTexteTitre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_LabelCustomTitle".
        /// </summary>
        public static string rs_LabelCustomTitle
        {
            get { return GetRessource("rs_LabelCustomTitle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_LabelFooterBackgroundColor
        {
            get { return GetRessource("rs_LabelFooterBackgroundColor", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_LabelLicence".
        /// </summary>
        public static string rs_LabelLicence
        {
            get { return GetRessource("rs_LabelLicence", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The trailing digit is part of the key; rs_LabelListBackgroundColor1 and
        /// rs_LabelListBackgroundColor2 are separate entries.
        /// </summary>
        public static string rs_LabelListBackgroundColor1
        {
            get { return GetRessource("rs_LabelListBackgroundColor1", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_LabelListBackgroundColor2".
        /// </summary>
        public static string rs_LabelListBackgroundColor2
        {
            get { return GetRessource("rs_LabelListBackgroundColor2", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_LabelMenuBackgroundColor" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_LabelMenuBackgroundColor
        {
            get { return GetRessource("rs_LabelMenuBackgroundColor", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_LabelProfil".
        /// </summary>
        public static string rs_LabelProfil
        {
            get { return GetRessource("rs_LabelProfil", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_LabelStatut".
        /// </summary>
        public static string rs_LabelStatut
        {
            get { return GetRessource("rs_LabelStatut", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_LangueEC and rs_LangueUtilisateur; each resolves independently.
        /// </summary>
        public static string rs_Langue
        {
            get { return GetRessource("rs_Langue", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "EC" stays in capitals inside the key; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_LangueEC
        {
            get { return GetRessource("rs_LangueEC", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returns text only; the user's language is still applied through ChangerCulture.
        /// </summary>
        public static string rs_LangueUtilisateur
        {
            get { return GetRessource("rs_LangueUtilisateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_AideLargeurFixeContenu and rs_AideLargeurFixeTitre; each has its own
        /// entry.
        /// </summary>
        public static string rs_LargeurFixe
        {
            get { return GetRessource("rs_LargeurFixe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_Libelle... key that follows; no prefix matching takes place.
        /// </summary>
        public static string rs_Libelle
        {
            get { return GetRessource("rs_Libelle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_LibelleAutre
        {
            get { return GetRessource("rs_LibelleAutre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_LibelleCommenceLigneNo".
        /// </summary>
        public static string rs_LibelleCommenceLigneNo
        {
            get { return GetRessource("rs_LibelleCommenceLigneNo", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_LibelleDuTotal; each resolves independently.
        /// </summary>
        public static string rs_LibelleDuSousTotal
        {
            get { return GetRessource("rs_LibelleDuSousTotal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_LibelleDuTotal".
        /// </summary>
        public static string rs_LibelleDuTotal
        {
            get { return GetRessource("rs_LibelleDuTotal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_LibelleDynamique".
        /// </summary>
        public static string rs_LibelleDynamique
        {
            get { return GetRessource("rs_LibelleDynamique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_LibelleEspace
        {
            get { return GetRessource("rs_LibelleEspace", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_LibelleSuperieurStrictA; each has its own entry.
        /// </summary>
        public static string rs_LibelleInferieurStrictA
        {
            get { return GetRessource("rs_LibelleInferieurStrictA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_LibelleListing".
        /// </summary>
        public static string rs_LibelleListing
        {
            get { return GetRessource("rs_LibelleListing", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_PointVirgule; the two resolve independently.
        /// </summary>
        public static string rs_LibellePointVirgule
        {
            get { return GetRessource("rs_LibellePointVirgule", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_LibellesDesChampsDoiventEtreUnique
        {
            get { return GetRessource("rs_LibellesDesChampsDoiventEtreUnique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_LibelleSuperieurStrictA".
        /// </summary>
        public static string rs_LibelleSuperieurStrictA
        {
            get { return GetRessource("rs_LibelleSuperieurStrictA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Tabulation; each is its own entry.
        /// </summary>
        public static string rs_LibelleTabulation
        {
            get { return GetRessource("rs_LibelleTabulation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_LibelleValeur".
        /// </summary>
        public static string rs_LibelleValeur
        {
            get { return GetRessource("rs_LibelleValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Virgule; the two resolve independently.
        /// </summary>
        public static string rs_LibelleVirgule
        {
            get { return GetRessource("rs_LibelleVirgule", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_LicenceNonValide".
        /// </summary>
        public static string rs_LicenceNonValide
        {
            get { return GetRessource("rs_LicenceNonValide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_LicenceNonVide
        {
            get { return GetRessource("rs_LicenceNonVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_DimensionLigne and rs_EnLigne; each resolves independently.
        /// </summary>
        public static string rs_Ligne
        {
            get { return GetRessource("rs_Ligne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_Liste... key that follows; no prefix matching takes place.
        /// </summary>
        public static string rs_Liste
        {
            get { return GetRessource("rs_Liste", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ListeChamp".
        /// </summary>
        public static string rs_ListeChamp
        {
            get { return GetRessource("rs_ListeChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ListeDeroulante".
        /// </summary>
        public static string rs_ListeDeroulante
        {
            get { return GetRessource("rs_ListeDeroulante", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_ListeDesChampsPourLeReport
        {
            get { return GetRessource("rs_ListeDesChampsPourLeReport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ListeDesFeuillesDetails".
        /// </summary>
        public static string rs_ListeDesFeuillesDetails
        {
            get { return GetRessource("rs_ListeDesFeuillesDetails", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ListeDesTris".
        /// </summary>
        public static string rs_ListeDesTris
        {
            get { return GetRessource("rs_ListeDesTris", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_ListeDiffusions" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_ListeDiffusions
        {
            get { return GetRessource("rs_ListeDiffusions", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ListeDossiers".
        /// </summary>
        public static string rs_ListeDossiers
        {
            get { return GetRessource("rs_ListeDossiers", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ListeModeles".
        /// </summary>
        public static string rs_ListeModeles
        {
            get { return GetRessource("rs_ListeModeles", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_AfficherListeProjets; each has its own entry.
        /// </summary>
        public static string rs_ListeProjet
        {
            get { return GetRessource("rs_ListeProjet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_RetourVersListeRapports; the two resolve independently.
        /// </summary>
        public static string rs_ListeRapports
        {
            get { return GetRessource("rs_ListeRapports", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_ListeSources
        {
            get { return GetRessource("rs_ListeSources", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ListeUtilisateurs".
        /// </summary>
        public static string rs_ListeUtilisateurs
        {
            get { return GetRessource("rs_ListeUtilisateurs", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Listing".
        /// </summary>
        public static string rs_Listing
        {
            get { return GetRessource("rs_Listing", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter loads nothing itself.
        /// </summary>
        public static string rs_Loading
        {
            get { return GetRessource("rs_Loading", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of four rs_Locatif keys; each resolves independently.
        /// </summary>
        public static string rs_LocatifBientotTermined
        {
            get { return GetRessource("rs_LocatifBientotTermined", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_LocatifOfflinePasDepassed; each has its own entry.
        /// </summary>
        public static string rs_LocatifOfflineDepassed
        {
            get { return GetRessource("rs_LocatifOfflineDepassed", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_LocatifOfflinePasDepassed".
        /// </summary>
        public static string rs_LocatifOfflinePasDepassed
        {
            get { return GetRessource("rs_LocatifOfflinePasDepassed", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_LocatifTermined
        {
            get { return GetRessource("rs_LocatifTermined", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Login... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Login
        {
            get { return GetRessource("rs_Login", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_LoginEtGuidDejaPresent".
        /// </summary>
        public static string rs_LoginEtGuidDejaPresent
        {
            get { return GetRessource("rs_LoginEtGuidDejaPresent", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_LoginIncorrect".
        /// </summary>
        public static string rs_LoginIncorrect
        {
            get { return GetRessource("rs_LoginIncorrect", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_Logique
        {
            get { return GetRessource("rs_Logique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_MaitreDetail".
        /// </summary>
        public static string rs_MaitreDetail
        {
            get { return GetRessource("rs_MaitreDetail", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_Automatique; resolved separately.
        /// </summary>
        public static string rs_Manuelle
        {
            get { return GetRessource("rs_Manuelle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Masque".
        /// </summary>
        public static string rs_Masque
        {
            get { return GetRessource("rs_Masque", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Mathematiques
        {
            get { return GetRessource("rs_Mathematiques", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_Minimum; each has its own entry.
        /// </summary>
        public static string rs_Maximum
        {
            get { return GetRessource("rs_Maximum", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Mensuelle".
        /// </summary>
        public static string rs_Mensuelle
        {
            get { return GetRessource("rs_Mensuelle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key contains "é"; the literal must match the resource name character for character,
        /// accent included.
        /// </summary>
        public static string rs_MesChampsCalculés
        {
            get { return GetRessource("rs_MesChampsCalculés", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_MesFavoris".
        /// </summary>
        public static string rs_MesFavoris
        {
            get { return GetRessource("rs_MesFavoris", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_Message... key that follows; no prefix matching takes place.
        /// </summary>
        public static string rs_Message
        {
            get { return GetRessource("rs_Message", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of three rs_MessageConfirmationSurcharge keys; each resolves independently.
        /// </summary>
        public static string rs_MessageConfirmationSurchargeSousTotaux
        {
            get { return GetRessource("rs_MessageConfirmationSurchargeSousTotaux", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_MessageConfirmationSurchargeTotaux".
        /// </summary>
        public static string rs_MessageConfirmationSurchargeTotaux
        {
            get { return GetRessource("rs_MessageConfirmationSurchargeTotaux", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_MessageConfirmationSurchargeValeurs
        {
            get { return GetRessource("rs_MessageConfirmationSurchargeValeurs", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_MessageDoitEtreRenseigneSiTitre".
        /// </summary>
        public static string rs_MessageDoitEtreRenseigneSiTitre
        {
            get { return GetRessource("rs_MessageDoitEtreRenseigneSiTitre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_MessageErreur".
        /// </summary>
        public static string rs_MessageErreur
        {
            get { return GetRessource("rs_MessageErreur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_MessageSaisie" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_MessageSaisie
        {
            get { return GetRessource("rs_MessageSaisie", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_MessageTest".
        /// </summary>
        public static string rs_MessageTest
        {
            get { return GetRessource("rs_MessageTest", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_Mesures".
        /// </summary>
        public static string rs_Mesures
        {
            get { return GetRessource("rs_Mesures", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_MettreAJourEntete; each has its own entry.
        /// </summary>
        public static string rs_MettreAJourCondition
        {
            get { return GetRessource("rs_MettreAJourCondition", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_MettreAJourEntete
        {
            get { return GetRessource("rs_MettreAJourEntete", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key is exactly "rs_MHT" in capitals; the literal must match the resource name.
        /// </summary>
        public static string rs_MHT
        {
            get { return GetRessource("rs_MHT", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Minimum".
        /// </summary>
        public static string rs_Minimum
        {
            get { return GetRessource("rs_Minimum", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_MiseAJourFavori".
        /// </summary>
        public static string rs_MiseAJourFavori
        {
            get { return GetRessource("rs_MiseAJourFavori", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_MiseEnPageDesReportsEnRupture
        {
            get { return GetRessource("rs_MiseEnPageDesReportsEnRupture", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ModeleSansChargementMaximumDates".
        /// </summary>
        public static string rs_ModeleSansChargementMaximumDates
        {
            get { return GetRessource("rs_ModeleSansChargementMaximumDates", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_ModeLocatif
        {
            get { return GetRessource("rs_ModeLocatif", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key is spelled "ModePasse" as written; it is a different entry from
        /// rs_MotDePasseVide.
        /// </summary>
        public static string rs_ModePasseVide
        {
            get { return GetRessource("rs_ModePasseVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ModePlan".
        /// </summary>
        public static string rs_ModePlan
        {
            get { return GetRessource("rs_ModePlan", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ModeSeparationChamp".
        /// </summary>
        public static string rs_ModeSeparationChamp
        {
            get { return GetRessource("rs_ModeSeparationChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ChangerAgregation; each has its own entry.
        /// </summary>
        public static string rs_ModificationAgregation
        {
            get { return GetRessource("rs_ModificationAgregation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_ModificationDuMasqueAffichageChamp
        {
            get { return GetRessource("rs_ModificationDuMasqueAffichageChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ModificationElementSaisie; no prefix matching takes place.
        /// </summary>
        public static string rs_ModificationElement
        {
            get { return GetRessource("rs_ModificationElement", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ModificationElementSaisie".
        /// </summary>
        public static string rs_ModificationElementSaisie
        {
            get { return GetRessource("rs_ModificationElementSaisie", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ModificationProjet".
        /// </summary>
        public static string rs_ModificationProjet
        {
            get { return GetRessource("rs_ModificationProjet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_ModificationSousTotalChamp
        {
            get { return GetRessource("rs_ModificationSousTotalChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ModificationVisibiliteChamp".
        /// </summary>
        public static string rs_ModificationVisibiliteChamp
        {
            get { return GetRessource("rs_ModificationVisibiliteChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Modifier... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Modifier
        {
            get { return GetRessource("rs_Modifier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key ends in "Calculed" as written; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_ModifierChampCalculed
        {
            get { return GetRessource("rs_ModifierChampCalculed", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ModifierFiltre".
        /// </summary>
        public static string rs_ModifierFiltre
        {
            get { return GetRessource("rs_ModifierFiltre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Uses "MotDePasse" with a capital D, unlike the rs_MotdePasse keys; each spelling is its
        /// own entry.
        /// </summary>
        public static string rs_ModifierMotDePasse
        {
            get { return GetRessource("rs_ModifierMotDePasse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_Mois" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_Mois
        {
            get { return GetRessource("rs_Mois", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_MoisProchain; each resolves independently.
        /// </summary>
        public static string rs_MoisDernier
        {
            get { return GetRessource("rs_MoisDernier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_MoisProchain".
        /// </summary>
        public static string rs_MoisProchain
        {
            get { return GetRessource("rs_MoisProchain", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Monetaire
        {
            get { return GetRessource("rs_Monetaire", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_MonterFiltre; no prefix matching takes place.
        /// </summary>
        public static string rs_Monter
        {
            get { return GetRessource("rs_Monter", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_MonterFiltre".
        /// </summary>
        public static string rs_MonterFiltre
        {
            get { return GetRessource("rs_MonterFiltre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_MotdePasse... key; the lower-case d is part of each
        /// literal.
        /// </summary>
        public static string rs_MotdePasse
        {
            get { return GetRessource("rs_MotdePasse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_MotdePasseConfirm".
        /// </summary>
        public static string rs_MotdePasseConfirm
        {
            get { return GetRessource("rs_MotdePasseConfirm", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_MotdePasseConfirmVide
        {
            get { return GetRessource("rs_MotdePasseConfirmVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_MotdePasseInvalide".
        /// </summary>
        public static string rs_MotdePasseInvalide
        {
            get { return GetRessource("rs_MotdePasseInvalide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_MotdePasseNew".
        /// </summary>
        public static string rs_MotdePasseNew
        {
            get { return GetRessource("rs_MotdePasseNew", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_MotdePasseNewVide
        {
            get { return GetRessource("rs_MotdePasseNewVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_MotdePasseNonIdentiques".
        /// </summary>
        public static string rs_MotdePasseNonIdentiques
        {
            get { return GetRessource("rs_MotdePasseNonIdentiques", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Differs from rs_MotdePasse... by a capital D; the two spellings are different strings
        /// and separate entries.
        /// </summary>
        public static string rs_MotDePasseVide
        {
            get { return GetRessource("rs_MotDePasseVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Moyenne".
        /// </summary>
        public static string rs_Moyenne
        {
            get { return GetRessource("rs_Moyenne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Multiplication
        {
            get { return GetRessource("rs_Multiplication", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "MySystem" is spelled here with a capital S, unlike rs_CheminMysSystem; each literal
        /// must match its own resource name.
        /// </summary>
        public static string rs_MySystemInaccessible
        {
            get { return GetRessource("rs_MySystemInaccessible", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_NamedAccess".
        /// </summary>
        public static string rs_NamedAccess
        {
            get { return GetRessource("rs_NamedAccess", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_NbOccurencesDifferentes".
        /// </summary>
        public static string rs_NbOccurencesDifferentes
        {
            get { return GetRessource("rs_NbOccurencesDifferentes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_NeCommencePasPar
        {
            get { return GetRessource("rs_NeCommencePasPar", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_NeContientPas".
        /// </summary>
        public static string rs_NeContientPas
        {
            get { return GetRessource("rs_NeContientPas", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_NeFinitPasPar".
        /// </summary>
        public static string rs_NeFinitPasPar
        {
            get { return GetRessource("rs_NeFinitPasPar", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_AppliquerFormat; resolved separately.
        /// </summary>
        public static string rs_NePasAppliquerFormat
        {
            get { return GetRessource("rs_NePasAppliquerFormat", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_NeSaisPas" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_NeSaisPas
        {
            get { return GetRessource("rs_NeSaisPas", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key keeps the capital E in "NEst"; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_NEstPasRenseigne
        {
            get { return GetRessource("rs_NEstPasRenseigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter clears nothing.
        /// </summary>
        public static string rs_NettoyerJournal
        {
            get { return GetRessource("rs_NettoyerJournal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_Yes; each has its own entry.
        /// </summary>
        public static string rs_No
        {
            get { return GetRessource("rs_No", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_NoAccesOrNamedKeySpecified".
        /// </summary>
        public static string rs_NoAccesOrNamedKeySpecified
        {
            get { return GetRessource("rs_NoAccesOrNamedKeySpecified", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_NoCenterKeySpecified
        {
            get { return GetRessource("rs_NoCenterKeySpecified", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_NoDocument".
        /// </summary>
        public static string rs_NoDocument
        {
            get { return GetRessource("rs_NoDocument", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_NoEmptyLogin".
        /// </summary>
        public static string rs_NoEmptyLogin
        {
            get { return GetRessource("rs_NoEmptyLogin", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_NoFolder
        {
            get { return GetRessource("rs_NoFolder", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_NoLoginSet".
        /// </summary>
        public static string rs_NoLoginSet
        {
            get { return GetRessource("rs_NoLoginSet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Nom2Points and the other rs_Nom... keys; no prefix matching takes
        /// place.
        /// </summary>
        public static string rs_Nom
        {
            get { return GetRessource("rs_Nom", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The digit is part of the key name and nothing formats it; fallback is
        /// "&lt;&lt;rs_Nom2Points".
        /// </summary>
        public static string rs_Nom2Points
        {
            get { return GetRessource("rs_Nom2Points", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Nombre... key; each resolves independently.
        /// </summary>
        public static string rs_Nombre
        {
            get { return GetRessource("rs_Nombre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_NombreConnecte".
        /// </summary>
        public static string rs_NombreConnecte
        {
            get { return GetRessource("rs_NombreConnecte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_NombreDe
        {
            get { return GetRessource("rs_NombreDe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with the EnLigne variant below; each has its own entry.
        /// </summary>
        public static string rs_NombreDeCelluleEntreDeuxReportsEnColonne
        {
            get { return GetRessource("rs_NombreDeCelluleEntreDeuxReportsEnColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_NombreDeCelluleEntreDeuxReportsEnLigne".
        /// </summary>
        public static string rs_NombreDeCelluleEntreDeuxReportsEnLigne
        {
            get { return GetRessource("rs_NombreDeCelluleEntreDeuxReportsEnLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_NombreDeSansDoublon".
        /// </summary>
        public static string rs_NombreDeSansDoublon
        {
            get { return GetRessource("rs_NombreDeSansDoublon", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_NombreMaximumDeLignesListesChoix
        {
            get { return GetRessource("rs_NombreMaximumDeLignesListesChoix", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_NombreOccurence".
        /// </summary>
        public static string rs_NombreOccurence
        {
            get { return GetRessource("rs_NombreOccurence", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_NomDeLaValeur".
        /// </summary>
        public static string rs_NomDeLaValeur
        {
            get { return GetRessource("rs_NomDeLaValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_LibellesDesChampsDoiventEtreUnique; each is its own entry.
        /// </summary>
        public static string rs_NomDoiventEtreUniques
        {
            get { return GetRessource("rs_NomDoiventEtreUniques", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_NomSource
        {
            get { return GetRessource("rs_NomSource", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_NomZoneReport; no prefix matching takes place.
        /// </summary>
        public static string rs_NomZone
        {
            get { return GetRessource("rs_NomZone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_NomZoneReport".
        /// </summary>
        public static string rs_NomZoneReport
        {
            get { return GetRessource("rs_NomZoneReport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_CompatibleAvecExcel; resolved separately.
        /// </summary>
        public static string rs_NonCompatibleExcel
        {
            get { return GetRessource("rs_NonCompatibleExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_NonCompatibleSQL".
        /// </summary>
        public static string rs_NonCompatibleSQL
        {
            get { return GetRessource("rs_NonCompatibleSQL", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_NonComprisEntre" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_NonComprisEntre
        {
            get { return GetRessource("rs_NonComprisEntre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_NoUnRegisterDone; each resolves independently.
        /// </summary>
        public static string rs_NoRegisterDone
        {
            get { return GetRessource("rs_NoRegisterDone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_NoReporting".
        /// </summary>
        public static string rs_NoReporting
        {
            get { return GetRessource("rs_NoReporting", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Not".
        /// </summary>
        public static string rs_Not
        {
            get { return GetRessource("rs_Not", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_NoUnRegisterDone
        {
            get { return GetRessource("rs_NoUnRegisterDone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_NouveauChamp_0_; the underscores and digit make it a different key.
        /// </summary>
        public static string rs_NouveauChamp
        {
            get { return GetRessource("rs_NouveauChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The "_0_" belongs to the key as written; this getter applies no string.Format, so
        /// nothing in the returned text is substituted here.
        /// </summary>
        public static string rs_NouveauChamp_0_
        {
            get { return GetRessource("rs_NouveauChamp_0_", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_NouveauDossier".
        /// </summary>
        public static string rs_NouveauDossier
        {
            get { return GetRessource("rs_NouveauDossier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_NouveauFiltre
        {
            get { return GetRessource("rs_NouveauFiltre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_NouvelElementSaisie; no prefix matching takes place.
        /// </summary>
        public static string rs_NouvelElement
        {
            get { return GetRessource("rs_NouvelElement", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_NouvelElementSaisie".
        /// </summary>
        public static string rs_NouvelElementSaisie
        {
            get { return GetRessource("rs_NouvelElementSaisie", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_NouvelleInvite".
        /// </summary>
        public static string rs_NouvelleInvite
        {
            get { return GetRessource("rs_NouvelleInvite", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_NouvelleListe
        {
            get { return GetRessource("rs_NouvelleListe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_NouvelleZone".
        /// </summary>
        public static string rs_NouvelleZone
        {
            get { return GetRessource("rs_NouvelleZone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of eight rs_Nuance keys; each colour order is its own entry.
        /// </summary>
        public static string rs_NuanceBleuRouge
        {
            get { return GetRessource("rs_NuanceBleuRouge", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_NuanceJauneRouge".
        /// </summary>
        public static string rs_NuanceJauneRouge
        {
            get { return GetRessource("rs_NuanceJauneRouge", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Mirror of rs_NuanceVertJaune; the two are separate entries.
        /// </summary>
        public static string rs_NuanceJauneVert
        {
            get { return GetRessource("rs_NuanceJauneVert", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_NuanceRougeBleu
        {
            get { return GetRessource("rs_NuanceRougeBleu", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_NuanceRougeJaune".
        /// </summary>
        public static string rs_NuanceRougeJaune
        {
            get { return GetRessource("rs_NuanceRougeJaune", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Mirror of rs_NuanceVertRouge; each resolves independently.
        /// </summary>
        public static string rs_NuanceRougeVert
        {
            get { return GetRessource("rs_NuanceRougeVert", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_NuanceVertJaune".
        /// </summary>
        public static string rs_NuanceVertJaune
        {
            get { return GetRessource("rs_NuanceVertJaune", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_NuanceVertRouge
        {
            get { return GetRessource("rs_NuanceVertRouge", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_OK".
        /// </summary>
        public static string rs_OK
        {
            get { return GetRessource("rs_OK", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_OldPasswordMustBeDifferent".
        /// </summary>
        public static string rs_OldPasswordMustBeDifferent
        {
            get { return GetRessource("rs_OldPasswordMustBeDifferent", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of three rs_Onglet keys; each resolves independently.
        /// </summary>
        public static string rs_OngletFiltreRuptureAlerte
        {
            get { return GetRessource("rs_OngletFiltreRuptureAlerte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_OngletProprieteGraphique".
        /// </summary>
        public static string rs_OngletProprieteGraphique
        {
            get { return GetRessource("rs_OngletProprieteGraphique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_OngletProprieteZoneTableau" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_OngletProprieteZoneTableau
        {
            get { return GetRessource("rs_OngletProprieteZoneTableau", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Operateur".
        /// </summary>
        public static string rs_Operateur
        {
            get { return GetRessource("rs_Operateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_Operation".
        /// </summary>
        public static string rs_Operation
        {
            get { return GetRessource("rs_Operation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Options and rs_OptionListing; no prefix matching takes place.
        /// </summary>
        public static string rs_Option
        {
            get { return GetRessource("rs_Option", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_OptionListing
        {
            get { return GetRessource("rs_OptionListing", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Plural key; rs_Option above is a different entry.
        /// </summary>
        public static string rs_Options
        {
            get { return GetRessource("rs_Options", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_OptionsReport".
        /// </summary>
        public static string rs_OptionsReport
        {
            get { return GetRessource("rs_OptionsReport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_OrdonnerTri".
        /// </summary>
        public static string rs_OrdonnerTri
        {
            get { return GetRessource("rs_OrdonnerTri", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Orientation
        {
            get { return GetRessource("rs_Orientation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_EnumFormuleDescriptionOr; each has its own entry.
        /// </summary>
        public static string rs_Ou
        {
            get { return GetRessource("rs_Ou", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_SiValeur; each resolves independently.
        /// </summary>
        public static string rs_OuSiValeur
        {
            get { return GetRessource("rs_OuSiValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Outils".
        /// </summary>
        public static string rs_Outils
        {
            get { return GetRessource("rs_Outils", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_OuvrirSource; no prefix matching takes place.
        /// </summary>
        public static string rs_Ouvrir
        {
            get { return GetRessource("rs_Ouvrir", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_OuvrirSource".
        /// </summary>
        public static string rs_OuvrirSource
        {
            get { return GetRessource("rs_OuvrirSource", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_Page
        {
            get { return GetRessource("rs_Page", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the rs_ParametresConnexion keys below; each resolves independently.
        /// </summary>
        public static string rs_Parametres
        {
            get { return GetRessource("rs_Parametres", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ParametresConnexionValides; each has its own entry.
        /// </summary>
        public static string rs_ParametresConnexionInvalide
        {
            get { return GetRessource("rs_ParametresConnexionInvalide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ParametresConnexionValides".
        /// </summary>
        public static string rs_ParametresConnexionValides
        {
            get { return GetRessource("rs_ParametresConnexionValides", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ParametreVide".
        /// </summary>
        public static string rs_ParametreVide
        {
            get { return GetRessource("rs_ParametreVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_ParChampAgrege
        {
            get { return GetRessource("rs_ParChampAgrege", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Parcourir".
        /// </summary>
        public static string rs_Parcourir
        {
            get { return GetRessource("rs_Parcourir", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_FormatParDefaut; each is its own entry.
        /// </summary>
        public static string rs_ParDefaut
        {
            get { return GetRessource("rs_ParDefaut", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ParentheseOuvIntrouvableFonction; each resolves independently.
        /// </summary>
        public static string rs_ParentheseFerIntrouvableFonction
        {
            get { return GetRessource("rs_ParentheseFerIntrouvableFonction", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ParentheseOuvIntrouvableFonction".
        /// </summary>
        public static string rs_ParentheseOuvIntrouvableFonction
        {
            get { return GetRessource("rs_ParentheseOuvIntrouvableFonction", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_ParentNonVisible
        {
            get { return GetRessource("rs_ParentNonVisible", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ParIndicateur".
        /// </summary>
        public static string rs_ParIndicateur
        {
            get { return GetRessource("rs_ParIndicateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ParLeHaut; each has its own entry.
        /// </summary>
        public static string rs_ParLeBas
        {
            get { return GetRessource("rs_ParLeBas", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_ParLeHaut" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_ParLeHaut
        {
            get { return GetRessource("rs_ParLeHaut", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ParRapportA; a missing entry does not borrow the longer key's text.
        /// </summary>
        public static string rs_ParRapport
        {
            get { return GetRessource("rs_ParRapport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ParRapportA".
        /// </summary>
        public static string rs_ParRapportA
        {
            get { return GetRessource("rs_ParRapportA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ParSonNumero; each resolves independently.
        /// </summary>
        public static string rs_ParSonNom
        {
            get { return GetRessource("rs_ParSonNom", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ParSonNumero".
        /// </summary>
        public static string rs_ParSonNumero
        {
            get { return GetRessource("rs_ParSonNumero", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_PasDeRepetition
        {
            get { return GetRessource("rs_PasDeRepetition", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from the French-named rs_MotdePasse; the two keys are separate entries.
        /// </summary>
        public static string rs_Password
        {
            get { return GetRessource("rs_Password", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_PasswordChanged".
        /// </summary>
        public static string rs_PasswordChanged
        {
            get { return GetRessource("rs_PasswordChanged", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key is exactly "rs_PDF" in capitals; the literal must match the resource name.
        /// </summary>
        public static string rs_PDF
        {
            get { return GetRessource("rs_PDF", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Personnalise".
        /// </summary>
        public static string rs_Personnalise
        {
            get { return GetRessource("rs_Personnalise", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "VV" is part of the key as written; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_PerteModificationVVContinuer
        {
            get { return GetRessource("rs_PerteModificationVVContinuer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_PiedPage
        {
            get { return GetRessource("rs_PiedPage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_PlageCellule".
        /// </summary>
        public static string rs_PlageCellule
        {
            get { return GetRessource("rs_PlageCellule", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ErreurPodium; each has its own entry.
        /// </summary>
        public static string rs_Podium
        {
            get { return GetRessource("rs_Podium", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_PointVirgule".
        /// </summary>
        public static string rs_PointVirgule
        {
            get { return GetRessource("rs_PointVirgule", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_Police
        {
            get { return GetRessource("rs_Police", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_PourcentageDecimal; no prefix matching takes place.
        /// </summary>
        public static string rs_Pourcentage
        {
            get { return GetRessource("rs_Pourcentage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_PourcentageDecimal".
        /// </summary>
        public static string rs_PourcentageDecimal
        {
            get { return GetRessource("rs_PourcentageDecimal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The digits are part of the key and are not replaced; the getter applies no
        /// string.Format, so any substitution in the text is left to the caller.
        /// </summary>
        public static string rs_PoweredBy0MarqueDe1
        {
            get { return GetRessource("rs_PoweredBy0MarqueDe1", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_Suivant; resolved separately.
        /// </summary>
        public static string rs_Precedent
        {
            get { return GetRessource("rs_Precedent", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_Preferences".
        /// </summary>
        public static string rs_Preferences
        {
            get { return GetRessource("rs_Preferences", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Premiere
        {
            get { return GetRessource("rs_Premiere", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Preselection".
        /// </summary>
        public static string rs_Preselection
        {
            get { return GetRessource("rs_Preselection", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Presentation
        {
            get { return GetRessource("rs_Presentation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Previsualisation".
        /// </summary>
        public static string rs_Previsualisation
        {
            get { return GetRessource("rs_Previsualisation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the three longer rs_ProductAcces keys; no prefix matching takes place.
        /// </summary>
        public static string rs_ProductAcces
        {
            get { return GetRessource("rs_ProductAcces", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Differs from rs_ProductAccesAndOrNamed by "Or"; the two are separate entries.
        /// </summary>
        public static string rs_ProductAccesAndNamed
        {
            get { return GetRessource("rs_ProductAccesAndNamed", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ProductAccesAndOrNamed".
        /// </summary>
        public static string rs_ProductAccesAndOrNamed
        {
            get { return GetRessource("rs_ProductAccesAndOrNamed", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_ProductAccesNamed" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_ProductAccesNamed
        {
            get { return GetRessource("rs_ProductAccesNamed", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ProductAlreadyInActive; each resolves independently.
        /// </summary>
        public static string rs_ProductAlreadyActive
        {
            get { return GetRessource("rs_ProductAlreadyActive", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key keeps the capital A in "InActive"; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_ProductAlreadyInActive
        {
            get { return GetRessource("rs_ProductAlreadyInActive", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ProductNameAlreadyActive".
        /// </summary>
        public static string rs_ProductNameAlreadyActive
        {
            get { return GetRessource("rs_ProductNameAlreadyActive", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ProfilInvalidSelection".
        /// </summary>
        public static string rs_ProfilInvalidSelection
        {
            get { return GetRessource("rs_ProfilInvalidSelection", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_ProfilNonVide
        {
            get { return GetRessource("rs_ProfilNonVide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ErrorProjetName; each has its own entry.
        /// </summary>
        public static string rs_ProjectName
        {
            get { return GetRessource("rs_ProjectName", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Projet... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Projet
        {
            get { return GetRessource("rs_Projet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ProjetIntrouvable".
        /// </summary>
        public static string rs_ProjetIntrouvable
        {
            get { return GetRessource("rs_ProjetIntrouvable", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ProjetPrevisuInconnu".
        /// </summary>
        public static string rs_ProjetPrevisuInconnu
        {
            get { return GetRessource("rs_ProjetPrevisuInconnu", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_ProlongationReussie
        {
            get { return GetRessource("rs_ProlongationReussie", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of many rs_Prop keys; each property label is its own entry.
        /// </summary>
        public static string rs_PropDistanceRupture
        {
            get { return GetRessource("rs_PropDistanceRupture", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "TCD" stays in capitals inside the key; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_PropHasTCD
        {
            get { return GetRessource("rs_PropHasTCD", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_PropHasZoneReport".
        /// </summary>
        public static string rs_PropHasZoneReport
        {
            get { return GetRessource("rs_PropHasZoneReport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_PropLargeurGraphe; each resolves independently.
        /// </summary>
        public static string rs_PropHauteurGraphe
        {
            get { return GetRessource("rs_PropHauteurGraphe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_PropIndicateursAmont
        {
            get { return GetRessource("rs_PropIndicateursAmont", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_PropIsAffecterMasque".
        /// </summary>
        public static string rs_PropIsAffecterMasque
        {
            get { return GetRessource("rs_PropIsAffecterMasque", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of four rs_PropIsAfficheLibelle keys; each resolves independently.
        /// </summary>
        public static string rs_PropIsAfficheLibelleColonne
        {
            get { return GetRessource("rs_PropIsAfficheLibelleColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_PropIsAfficheLibelleIndicateur".
        /// </summary>
        public static string rs_PropIsAfficheLibelleIndicateur
        {
            get { return GetRessource("rs_PropIsAfficheLibelleIndicateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_PropIsAfficheLibelleLigne
        {
            get { return GetRessource("rs_PropIsAfficheLibelleLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_PropIsAfficheLibelleListing".
        /// </summary>
        public static string rs_PropIsAfficheLibelleListing
        {
            get { return GetRessource("rs_PropIsAfficheLibelleListing", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_PropIsAfficherAll".
        /// </summary>
        public static string rs_PropIsAfficherAll
        {
            get { return GetRessource("rs_PropIsAfficherAll", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_PropIsAutoFit
        {
            get { return GetRessource("rs_PropIsAutoFit", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_PropIsCreerLien".
        /// </summary>
        public static string rs_PropIsCreerLien
        {
            get { return GetRessource("rs_PropIsCreerLien", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_PropIsCreerZoneListing".
        /// </summary>
        public static string rs_PropIsCreerZoneListing
        {
            get { return GetRessource("rs_PropIsCreerZoneListing", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_PropIsDetail" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_PropIsDetail
        {
            get { return GetRessource("rs_PropIsDetail", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_PropIsExecuterAvecGraphe".
        /// </summary>
        public static string rs_PropIsExecuterAvecGraphe
        {
            get { return GetRessource("rs_PropIsExecuterAvecGraphe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_FiltreAutomatique; each has its own entry.
        /// </summary>
        public static string rs_PropIsFiltreAuto
        {
            get { return GetRessource("rs_PropIsFiltreAuto", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "SsTotaux" is part of the key as written; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_PropIsGrapheSansSsTotaux
        {
            get { return GetRessource("rs_PropIsGrapheSansSsTotaux", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The "3D" belongs to the key text and is not parsed; fallback is
        /// "&lt;&lt;rs_PropIsGraphique3D".
        /// </summary>
        public static string rs_PropIsGraphique3D
        {
            get { return GetRessource("rs_PropIsGraphique3D", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_PropIsIncludeZoneNomChamp
        {
            get { return GetRessource("rs_PropIsIncludeZoneNomChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_PropIsLegende".
        /// </summary>
        public static string rs_PropIsLegende
        {
            get { return GetRessource("rs_PropIsLegende", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_PropIsListeAvecMacro".
        /// </summary>
        public static string rs_PropIsListeAvecMacro
        {
            get { return GetRessource("rs_PropIsListeAvecMacro", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ReportMaitre; the two resolve independently.
        /// </summary>
        public static string rs_PropIsMaitre
        {
            get { return GetRessource("rs_PropIsMaitre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_PropIsTCDFeuille; each has its own entry.
        /// </summary>
        public static string rs_PropIsTCDACote
        {
            get { return GetRessource("rs_PropIsTCDACote", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_PropIsTCDFeuille
        {
            get { return GetRessource("rs_PropIsTCDFeuille", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_PropLargeurGraphe".
        /// </summary>
        public static string rs_PropLargeurGraphe
        {
            get { return GetRessource("rs_PropLargeurGraphe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_Proprietaire".
        /// </summary>
        public static string rs_Proprietaire
        {
            get { return GetRessource("rs_Proprietaire", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of several rs_Propriete keys; each resolves independently.
        /// </summary>
        public static string rs_ProprieteAlerte
        {
            get { return GetRessource("rs_ProprieteAlerte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_ProprieteChamp
        {
            get { return GetRessource("rs_ProprieteChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key keeps the casing "DuneDimension"; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_ProprieteDuneDimension
        {
            get { return GetRessource("rs_ProprieteDuneDimension", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ProprieteDunIndicateur".
        /// </summary>
        public static string rs_ProprieteDunIndicateur
        {
            get { return GetRessource("rs_ProprieteDunIndicateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ProprietesDuReport; no prefix matching takes place.
        /// </summary>
        public static string rs_Proprietes
        {
            get { return GetRessource("rs_Proprietes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ProprietesDuReport".
        /// </summary>
        public static string rs_ProprietesDuReport
        {
            get { return GetRessource("rs_ProprietesDuReport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_ProprieteSource
        {
            get { return GetRessource("rs_ProprieteSource", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of ten rs_PropTypeGraphique keys; each chart-type label is its own entry.
        /// </summary>
        public static string rs_PropTypeGraphiqueAire
        {
            get { return GetRessource("rs_PropTypeGraphiqueAire", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_PropTypeGraphiqueBarre".
        /// </summary>
        public static string rs_PropTypeGraphiqueBarre
        {
            get { return GetRessource("rs_PropTypeGraphiqueBarre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_PropTypeGraphiqueClassique
        {
            get { return GetRessource("rs_PropTypeGraphiqueClassique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_PropTypeGraphiqueCourbe".
        /// </summary>
        public static string rs_PropTypeGraphiqueCourbe
        {
            get { return GetRessource("rs_PropTypeGraphiqueCourbe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_PropTypeGraphiqueEmpile100; no prefix matching takes place.
        /// </summary>
        public static string rs_PropTypeGraphiqueEmpile
        {
            get { return GetRessource("rs_PropTypeGraphiqueEmpile", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The digits are part of the key and are not parsed; fallback is
        /// "&lt;&lt;rs_PropTypeGraphiqueEmpile100".
        /// </summary>
        public static string rs_PropTypeGraphiqueEmpile100
        {
            get { return GetRessource("rs_PropTypeGraphiqueEmpile100", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_PropTypeGraphiqueHist".
        /// </summary>
        public static string rs_PropTypeGraphiqueHist
        {
            get { return GetRessource("rs_PropTypeGraphiqueHist", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_PropTypeGraphiqueNuage" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_PropTypeGraphiqueNuage
        {
            get { return GetRessource("rs_PropTypeGraphiqueNuage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_PropTypeGraphiqueRadar".
        /// </summary>
        public static string rs_PropTypeGraphiqueRadar
        {
            get { return GetRessource("rs_PropTypeGraphiqueRadar", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_PropTypeGraphiqueSecteur".
        /// </summary>
        public static string rs_PropTypeGraphiqueSecteur
        {
            get { return GetRessource("rs_PropTypeGraphiqueSecteur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The digit is part of the key; rs_PtVirgule1Necessaire and rs_PtVirgule2Necessaire are
        /// separate entries.
        /// </summary>
        public static string rs_PtVirgule1Necessaire
        {
            get { return GetRessource("rs_PtVirgule1Necessaire", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_PtVirgule2Necessaire
        {
            get { return GetRessource("rs_PtVirgule2Necessaire", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Quadrimestrielle".
        /// </summary>
        public static string rs_Quadrimestrielle
        {
            get { return GetRessource("rs_Quadrimestrielle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ChangerQualification; each has its own entry.
        /// </summary>
        public static string rs_Qualification
        {
            get { return GetRessource("rs_Qualification", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key contains "è"; the literal must match the resource name character for character,
        /// accent included.
        /// </summary>
        public static string rs_Quatrième
        {
            get { return GetRessource("rs_Quatrième", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_QuelleFormeAffichage".
        /// </summary>
        public static string rs_QuelleFormeAffichage
        {
            get { return GetRessource("rs_QuelleFormeAffichage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Question
        {
            get { return GetRessource("rs_Question", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter quits nothing.
        /// </summary>
        public static string rs_Quitter
        {
            get { return GetRessource("rs_Quitter", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Quotidienne".
        /// </summary>
        public static string rs_Quotidienne
        {
            get { return GetRessource("rs_Quotidienne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_RafraichirListeChamp; no prefix matching takes place.
        /// </summary>
        public static string rs_Rafraichir
        {
            get { return GetRessource("rs_Rafraichir", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_RafraichirListeChamp".
        /// </summary>
        public static string rs_RafraichirListeChamp
        {
            get { return GetRessource("rs_RafraichirListeChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ErreurRang; each resolves independently.
        /// </summary>
        public static string rs_Rang
        {
            get { return GetRessource("rs_Rang", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_RangPasAssocieAutreModification
        {
            get { return GetRessource("rs_RangPasAssocieAutreModification", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ReactiverSelection".
        /// </summary>
        public static string rs_ReactiverSelection
        {
            get { return GetRessource("rs_ReactiverSelection", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Rechercher
        {
            get { return GetRessource("rs_Rechercher", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_RecuperationInstanceEnCours".
        /// </summary>
        public static string rs_RecuperationInstanceEnCours
        {
            get { return GetRessource("rs_RecuperationInstanceEnCours", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of three rs_Recuperer keys; each has its own entry.
        /// </summary>
        public static string rs_RecupererPlage
        {
            get { return GetRessource("rs_RecupererPlage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_RecupererReportActif".
        /// </summary>
        public static string rs_RecupererReportActif
        {
            get { return GetRessource("rs_RecupererReportActif", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_RecupererSelectionActive
        {
            get { return GetRessource("rs_RecupererSelectionActive", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_RedimensionnementDesColonnes".
        /// </summary>
        public static string rs_RedimensionnementDesColonnes
        {
            get { return GetRessource("rs_RedimensionnementDesColonnes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_RefreshMessage".
        /// </summary>
        public static string rs_RefreshMessage
        {
            get { return GetRessource("rs_RefreshMessage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key ends in "Regrouped" as written; it is a different entry from
        /// rs_RegroupedEnCascade.
        /// </summary>
        public static string rs_Regrouped
        {
            get { return GetRessource("rs_Regrouped", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_RegroupedEnCascade" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_RegroupedEnCascade
        {
            get { return GetRessource("rs_RegroupedEnCascade", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_RegroupementFin; each resolves independently.
        /// </summary>
        public static string rs_RegroupementDebut
        {
            get { return GetRessource("rs_RegroupementDebut", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_RegroupementFin".
        /// </summary>
        public static string rs_RegroupementFin
        {
            get { return GetRessource("rs_RegroupementFin", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ReinitialiserFormatDefaut; no prefix matching takes place.
        /// </summary>
        public static string rs_Reinitialiser
        {
            get { return GetRessource("rs_Reinitialiser", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ReinitialiserFormatDefaut".
        /// </summary>
        public static string rs_ReinitialiserFormatDefaut
        {
            get { return GetRessource("rs_ReinitialiserFormatDefaut", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_RememberMeNew; a missing entry does not borrow the other key's text.
        /// </summary>
        public static string rs_RememberMe
        {
            get { return GetRessource("rs_RememberMe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_RememberMeNew
        {
            get { return GetRessource("rs_RememberMeNew", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of four rs_Remplissage keys; each resolves independently.
        /// </summary>
        public static string rs_RemplissageJauneTexteJauneFonce
        {
            get { return GetRessource("rs_RemplissageJauneTexteJauneFonce", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_RemplissageRougeClairTexteRougeFonce, which starts with the same words;
        /// no prefix matching takes place.
        /// </summary>
        public static string rs_RemplissageRougeClair
        {
            get { return GetRessource("rs_RemplissageRougeClair", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_RemplissageRougeClairTexteRougeFonce".
        /// </summary>
        public static string rs_RemplissageRougeClairTexteRougeFonce
        {
            get { return GetRessource("rs_RemplissageRougeClairTexteRougeFonce", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_RemplissageVertTexteVertFonce".
        /// </summary>
        public static string rs_RemplissageVertTexteVertFonce
        {
            get { return GetRessource("rs_RemplissageVertTexteVertFonce", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Renommer... key; each has its own entry.
        /// </summary>
        public static string rs_Renommer
        {
            get { return GetRessource("rs_Renommer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_RenommerChamp
        {
            get { return GetRessource("rs_RenommerChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_RenommerLaValeur".
        /// </summary>
        public static string rs_RenommerLaValeur
        {
            get { return GetRessource("rs_RenommerLaValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_RenommerTriFixeValeur".
        /// </summary>
        public static string rs_RenommerTriFixeValeur
        {
            get { return GetRessource("rs_RenommerTriFixeValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of fourteen rs_RenvoieVraiSiChamp keys; each operator description is its own entry.
        /// </summary>
        public static string rs_RenvoieVraiSiChampCommenceParTexteSansCasse
        {
            get { return GetRessource("rs_RenvoieVraiSiChampCommenceParTexteSansCasse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_RenvoieVraiSiChampComprisEntre
        {
            get { return GetRessource("rs_RenvoieVraiSiChampComprisEntre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_RenvoieVraiSiChampContientTexteSansCasse".
        /// </summary>
        public static string rs_RenvoieVraiSiChampContientTexteSansCasse
        {
            get { return GetRessource("rs_RenvoieVraiSiChampContientTexteSansCasse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_RenvoieVraiSiChampDifferentDeTous
        {
            get { return GetRessource("rs_RenvoieVraiSiChampDifferentDeTous", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_RenvoieVraiSiChampEgalA".
        /// </summary>
        public static string rs_RenvoieVraiSiChampEgalA
        {
            get { return GetRessource("rs_RenvoieVraiSiChampEgalA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_RenvoieVraiSiChampFinitParTexteSansCasse".
        /// </summary>
        public static string rs_RenvoieVraiSiChampFinitParTexteSansCasse
        {
            get { return GetRessource("rs_RenvoieVraiSiChampFinitParTexteSansCasse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_RenvoieVraiSiChampInferieurOuEgalA
        {
            get { return GetRessource("rs_RenvoieVraiSiChampInferieurOuEgalA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text →
        /// "&lt;&lt;rs_RenvoieVraiSiChampNeCommencePasParTexteSansCasse".
        /// </summary>
        public static string rs_RenvoieVraiSiChampNeCommencePasParTexteSansCasse
        {
            get { return GetRessource("rs_RenvoieVraiSiChampNeCommencePasParTexteSansCasse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or
        /// "&lt;&lt;rs_RenvoieVraiSiChampNeContientPasTexteSansCasse".
        /// </summary>
        public static string rs_RenvoieVraiSiChampNeContientPasTexteSansCasse
        {
            get { return GetRessource("rs_RenvoieVraiSiChampNeContientPasTexteSansCasse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_RenvoieVraiSiChampNeFinitPasParTexteSansCasse" for the culture FctGene
        /// reports at read time.
        /// </summary>
        public static string rs_RenvoieVraiSiChampNeFinitPasParTexteSansCasse
        {
            get { return GetRessource("rs_RenvoieVraiSiChampNeFinitPasParTexteSansCasse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_RenvoieVraiSiChampComprisEntre; resolved separately.
        /// </summary>
        public static string rs_RenvoieVraiSiChampPasComprisEntre
        {
            get { return GetRessource("rs_RenvoieVraiSiChampPasComprisEntre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_RenvoieVraiSiChampStrictementInferieurA".
        /// </summary>
        public static string rs_RenvoieVraiSiChampStrictementInferieurA
        {
            get { return GetRessource("rs_RenvoieVraiSiChampStrictementInferieurA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_RenvoieVraiSiChampStrictementSuperieurA".
        /// </summary>
        public static string rs_RenvoieVraiSiChampStrictementSuperieurA
        {
            get { return GetRessource("rs_RenvoieVraiSiChampStrictementSuperieurA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_RenvoieVraiSiChampSuperieurOuEgalA
        {
            get { return GetRessource("rs_RenvoieVraiSiChampSuperieurOuEgalA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_RenvoyerLigneAutomatiquement".
        /// </summary>
        public static string rs_RenvoyerLigneAutomatiquement
        {
            get { return GetRessource("rs_RenvoyerLigneAutomatiquement", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_RepertoireExistePas; no prefix matching takes place.
        /// </summary>
        public static string rs_Repertoire
        {
            get { return GetRessource("rs_Repertoire", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_RepertoireExistePas".
        /// </summary>
        public static string rs_RepertoireExistePas
        {
            get { return GetRessource("rs_RepertoireExistePas", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_RepetitionHorzEtVert; no prefix matching takes place.
        /// </summary>
        public static string rs_RepetitionHorz
        {
            get { return GetRessource("rs_RepetitionHorz", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_RepetitionHorzEtVert
        {
            get { return GetRessource("rs_RepetitionHorzEtVert", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_RepetitionVert".
        /// </summary>
        public static string rs_RepetitionVert
        {
            get { return GetRessource("rs_RepetitionVert", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Report... key; each resolves independently.
        /// </summary>
        public static string rs_Report
        {
            get { return GetRessource("rs_Report", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ReportDetails".
        /// </summary>
        public static string rs_ReportDetails
        {
            get { return GetRessource("rs_ReportDetails", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Reportings and rs_ReportingInconnu; each has its own entry.
        /// </summary>
        public static string rs_Reporting
        {
            get { return GetRessource("rs_Reporting", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_ReportingInconnu
        {
            get { return GetRessource("rs_ReportingInconnu", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Plural key; rs_Reporting above is a different entry.
        /// </summary>
        public static string rs_Reportings
        {
            get { return GetRessource("rs_Reportings", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ReportMaitre".
        /// </summary>
        public static string rs_ReportMaitre
        {
            get { return GetRessource("rs_ReportMaitre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ReportUtiliseSourceNonDefinieVoulezVousAjouter".
        /// </summary>
        public static string rs_ReportUtiliseSourceNonDefinieVoulezVousAjouter
        {
            get { return GetRessource("rs_ReportUtiliseSourceNonDefinieVoulezVousAjouter", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "SQL" stays in capitals inside the key; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_RequeteSQL
        {
            get { return GetRessource("rs_RequeteSQL", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_ReseauLocal
        {
            get { return GetRessource("rs_ReseauLocal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter resets no colour.
        /// </summary>
        public static string rs_ResetColor
        {
            get { return GetRessource("rs_ResetColor", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_RetablirModification; no prefix matching takes place.
        /// </summary>
        public static string rs_Retablir
        {
            get { return GetRessource("rs_Retablir", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_RetablirModification".
        /// </summary>
        public static string rs_RetablirModification
        {
            get { return GetRessource("rs_RetablirModification", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_RetourVersListeRapports; each resolves independently.
        /// </summary>
        public static string rs_Retour
        {
            get { return GetRessource("rs_Retour", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_RetourVersListeRapports
        {
            get { return GetRessource("rs_RetourVersListeRapports", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_AjoutSparklineColonne; resolved separately.
        /// </summary>
        public static string rs_RetraitSparklineColonne
        {
            get { return GetRessource("rs_RetraitSparklineColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Ends in "Line" rather than "Ligne", unlike rs_AjoutSparklineLigne; the literal must
        /// match its own resource name.
        /// </summary>
        public static string rs_RetraitSparklineLine
        {
            get { return GetRessource("rs_RetraitSparklineLine", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Rupture".
        /// </summary>
        public static string rs_Rupture
        {
            get { return GetRessource("rs_Rupture", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_SansAjout".
        /// </summary>
        public static string rs_SansAjout
        {
            get { return GetRessource("rs_SansAjout", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_SansDoublons; the two keys differ by one letter and never stand in for
        /// each other.
        /// </summary>
        public static string rs_SansDoublon
        {
            get { return GetRessource("rs_SansDoublon", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_SansDoublons".
        /// </summary>
        public static string rs_SansDoublons
        {
            get { return GetRessource("rs_SansDoublons", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_SansRegroupement" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_SansRegroupement
        {
            get { return GetRessource("rs_SansRegroupement", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_SaveLoginForAccesNamed".
        /// </summary>
        public static string rs_SaveLoginForAccesNamed
        {
            get { return GetRessource("rs_SaveLoginForAccesNamed", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Seconde
        {
            get { return GetRessource("rs_Seconde", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter connects nothing.
        /// </summary>
        public static string rs_SeConnecter
        {
            get { return GetRessource("rs_SeConnecter", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_SelectionDuneSource".
        /// </summary>
        public static string rs_SelectionDuneSource
        {
            get { return GetRessource("rs_SelectionDuneSource", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_SelectionnerValeur".
        /// </summary>
        public static string rs_SelectionnerValeur
        {
            get { return GetRessource("rs_SelectionnerValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_VeuillezSelectionnerZoneExcel; each has its own entry.
        /// </summary>
        public static string rs_SelectionnerZoneExcel
        {
            get { return GetRessource("rs_SelectionnerZoneExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_SelectionnezUnProjet
        {
            get { return GetRessource("rs_SelectionnezUnProjet", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_SemaineDerniere and rs_SemaineProchaine; no prefix matching takes
        /// place.
        /// </summary>
        public static string rs_Semaine
        {
            get { return GetRessource("rs_Semaine", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_SemaineDerniere".
        /// </summary>
        public static string rs_SemaineDerniere
        {
            get { return GetRessource("rs_SemaineDerniere", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_SemaineProchaine".
        /// </summary>
        public static string rs_SemaineProchaine
        {
            get { return GetRessource("rs_SemaineProchaine", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_Semestrielle
        {
            get { return GetRessource("rs_Semestrielle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Sens".
        /// </summary>
        public static string rs_Sens
        {
            get { return GetRessource("rs_Sens", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_VeuillezSpecifierSeparateur; each resolves independently.
        /// </summary>
        public static string rs_Separateur
        {
            get { return GetRessource("rs_Separateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_TitreSerialisation; each has its own entry.
        /// </summary>
        public static string rs_Serialisation
        {
            get { return GetRessource("rs_Serialisation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ServerErrorDescription; no prefix matching takes place.
        /// </summary>
        public static string rs_ServerError
        {
            get { return GetRessource("rs_ServerError", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ServerErrorDescription".
        /// </summary>
        public static string rs_ServerErrorDescription
        {
            get { return GetRessource("rs_ServerErrorDescription", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Serveur
        {
            get { return GetRessource("rs_Serveur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "FTP" stays in capitals inside the key; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_ServeurFTP
        {
            get { return GetRessource("rs_ServeurFTP", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ServeurSMTP".
        /// </summary>
        public static string rs_ServeurSMTP
        {
            get { return GetRessource("rs_ServeurSMTP", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of five rs_Service keys; each resolves independently.
        /// </summary>
        public static string rs_ServiceArrete
        {
            get { return GetRessource("rs_ServiceArrete", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter starts no service.
        /// </summary>
        public static string rs_ServiceDemarre
        {
            get { return GetRessource("rs_ServiceDemarre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ServiceNonInstalle; each has its own entry.
        /// </summary>
        public static string rs_ServiceInstalle
        {
            get { return GetRessource("rs_ServiceInstalle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ServiceNonInstalle".
        /// </summary>
        public static string rs_ServiceNonInstalle
        {
            get { return GetRessource("rs_ServiceNonInstalle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ServicePeutPasDemarrer".
        /// </summary>
        public static string rs_ServicePeutPasDemarrer
        {
            get { return GetRessource("rs_ServicePeutPasDemarrer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_SessionExpire
        {
            get { return GetRessource("rs_SessionExpire", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Parametres; the two resolve independently.
        /// </summary>
        public static string rs_Settings
        {
            get { return GetRessource("rs_Settings", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Seuil".
        /// </summary>
        public static string rs_Seuil
        {
            get { return GetRessource("rs_Seuil", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Sinon and rs_SiValeur; no prefix matching takes place.
        /// </summary>
        public static string rs_Si
        {
            get { return GetRessource("rs_Si", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_Sinon" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_Sinon
        {
            get { return GetRessource("rs_Sinon", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_SiValeur".
        /// </summary>
        public static string rs_SiValeur
        {
            get { return GetRessource("rs_SiValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Smileys
        {
            get { return GetRessource("rs_Smileys", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Somme".
        /// </summary>
        public static string rs_Somme
        {
            get { return GetRessource("rs_Somme", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_SortirFiltre".
        /// </summary>
        public static string rs_SortirFiltre
        {
            get { return GetRessource("rs_SortirFiltre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Souligne
        {
            get { return GetRessource("rs_Souligne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Source... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Source
        {
            get { return GetRessource("rs_Source", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_SourceDonnee".
        /// </summary>
        public static string rs_SourceDonnee
        {
            get { return GetRessource("rs_SourceDonnee", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_SourceExcel
        {
            get { return GetRessource("rs_SourceExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_SourceMySystemTCPIP; each resolves independently.
        /// </summary>
        public static string rs_SourceMySystemLocal
        {
            get { return GetRessource("rs_SourceMySystemLocal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_SourceMySystemTCPIP".
        /// </summary>
        public static string rs_SourceMySystemTCPIP
        {
            get { return GetRessource("rs_SourceMySystemTCPIP", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_SourceNonTrouveeChoixNouvelleSource".
        /// </summary>
        public static string rs_SourceNonTrouveeChoixNouvelleSource
        {
            get { return GetRessource("rs_SourceNonTrouveeChoixNouvelleSource", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Plural key; rs_Source is a different entry.
        /// </summary>
        public static string rs_Sources
        {
            get { return GetRessource("rs_Sources", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_SourceTexte
        {
            get { return GetRessource("rs_SourceTexte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Singular key; rs_SousTotaux below is a different entry.
        /// </summary>
        public static string rs_SousTotal
        {
            get { return GetRessource("rs_SousTotal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_SousTotaux".
        /// </summary>
        public static string rs_SousTotaux
        {
            get { return GetRessource("rs_SousTotaux", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_SousType".
        /// </summary>
        public static string rs_SousType
        {
            get { return GetRessource("rs_SousType", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Sparklines
        {
            get { return GetRessource("rs_Sparklines", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The trailing x is part of the key as written; fallback is "&lt;&lt;rs_Sqlx".
        /// </summary>
        public static string rs_Sqlx
        {
            get { return GetRessource("rs_Sqlx", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_StackTrace".
        /// </summary>
        public static string rs_StackTrace
        {
            get { return GetRessource("rs_StackTrace", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_Standard".
        /// </summary>
        public static string rs_Standard
        {
            get { return GetRessource("rs_Standard", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from the long rs_StructureFichier... key below; no prefix matching takes place.
        /// </summary>
        public static string rs_Structure
        {
            get { return GetRessource("rs_Structure", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key ends in "Continuer" after several verbs written as one word; the literal must
        /// match the resource name exactly.
        /// </summary>
        public static string rs_StructureFichierChangedChampAdaptedVoulezVousContinuer
        {
            get { return GetRessource("rs_StructureFichierChangedChampAdaptedVoulezVousContinuer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_Style" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_Style
        {
            get { return GetRessource("rs_Style", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Suivant".
        /// </summary>
        public static string rs_Suivant
        {
            get { return GetRessource("rs_Suivant", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_SuperieurEgalA; a missing entry does not borrow the other key's text.
        /// </summary>
        public static string rs_SuperieurA
        {
            get { return GetRessource("rs_SuperieurA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_SuperieurEgalA
        {
            get { return GetRessource("rs_SuperieurEgalA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_CreationDuTotalColonne; resolved separately.
        /// </summary>
        public static string rs_SuppressionDuTotalColonne
        {
            get { return GetRessource("rs_SuppressionDuTotalColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_SuppressionDuTotalLigne".
        /// </summary>
        public static string rs_SuppressionDuTotalLigne
        {
            get { return GetRessource("rs_SuppressionDuTotalLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Supprimer... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Supprimer
        {
            get { return GetRessource("rs_Supprimer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_SupprimerAlerte".
        /// </summary>
        public static string rs_SupprimerAlerte
        {
            get { return GetRessource("rs_SupprimerAlerte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_SupprimerChamp
        {
            get { return GetRessource("rs_SupprimerChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key ends in "Calculed" as written; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_SupprimerChampCalculed
        {
            get { return GetRessource("rs_SupprimerChampCalculed", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_SupprimerEspaceDebutFin".
        /// </summary>
        public static string rs_SupprimerEspaceDebutFin
        {
            get { return GetRessource("rs_SupprimerEspaceDebutFin", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_SupprimerFiltre
        {
            get { return GetRessource("rs_SupprimerFiltre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_SupprimerGroupeFiltre; no prefix matching takes place.
        /// </summary>
        public static string rs_SupprimerGroupe
        {
            get { return GetRessource("rs_SupprimerGroupe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_SupprimerGroupeFiltre".
        /// </summary>
        public static string rs_SupprimerGroupeFiltre
        {
            get { return GetRessource("rs_SupprimerGroupeFiltre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_SupprimerListeDeChamps".
        /// </summary>
        public static string rs_SupprimerListeDeChamps
        {
            get { return GetRessource("rs_SupprimerListeDeChamps", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_SupprimerSource
        {
            get { return GetRessource("rs_SupprimerSource", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_SupprimerToutFiltre".
        /// </summary>
        public static string rs_SupprimerToutFiltre
        {
            get { return GetRessource("rs_SupprimerToutFiltre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_AjoutTriFixeValeur; resolved separately.
        /// </summary>
        public static string rs_SupprimerTriFixeValeur
        {
            get { return GetRessource("rs_SupprimerTriFixeValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_SurChamp
        {
            get { return GetRessource("rs_SurChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of four rs_SurchargerFormat keys; each resolves independently.
        /// </summary>
        public static string rs_SurchargerFormatSousTotaux
        {
            get { return GetRessource("rs_SurchargerFormatSousTotaux", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_SurchargerFormatTotaux".
        /// </summary>
        public static string rs_SurchargerFormatTotaux
        {
            get { return GetRessource("rs_SurchargerFormatTotaux", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_SurchargerFormatValeur2; no prefix matching takes place.
        /// </summary>
        public static string rs_SurchargerFormatValeur
        {
            get { return GetRessource("rs_SurchargerFormatValeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The trailing digit is part of the key; fallback is "&lt;&lt;rs_SurchargerFormatValeur2".
        /// </summary>
        public static string rs_SurchargerFormatValeur2
        {
            get { return GetRessource("rs_SurchargerFormatValeur2", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Differs from rs_SurLIndicateur by "L"; the two are separate entries.
        /// </summary>
        public static string rs_SurIndicateur
        {
            get { return GetRessource("rs_SurIndicateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_SurLIndicateur" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_SurLIndicateur
        {
            get { return GetRessource("rs_SurLIndicateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_SurUneAutreFeuille".
        /// </summary>
        public static string rs_SurUneAutreFeuille
        {
            get { return GetRessource("rs_SurUneAutreFeuille", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_SurZone".
        /// </summary>
        public static string rs_SurZone
        {
            get { return GetRessource("rs_SurZone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_SymboleCalculeTableur; no prefix matching takes place.
        /// </summary>
        public static string rs_Symbole
        {
            get { return GetRessource("rs_Symbole", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_SymboleCalculeTableur
        {
            get { return GetRessource("rs_SymboleCalculeTableur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_TableauCroiseDynamique; each resolves independently.
        /// </summary>
        public static string rs_TableauCroise
        {
            get { return GetRessource("rs_TableauCroise", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_TableauCroiseDynamique".
        /// </summary>
        public static string rs_TableauCroiseDynamique
        {
            get { return GetRessource("rs_TableauCroiseDynamique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Tabulation
        {
            get { return GetRessource("rs_Tabulation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_TagColor".
        /// </summary>
        public static string rs_TagColor
        {
            get { return GetRessource("rs_TagColor", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_TailleFixe; no prefix matching takes place.
        /// </summary>
        public static string rs_Taille
        {
            get { return GetRessource("rs_Taille", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_TailleFixe".
        /// </summary>
        public static string rs_TailleFixe
        {
            get { return GetRessource("rs_TailleFixe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter downloads nothing.
        /// </summary>
        public static string rs_Telecharger
        {
            get { return GetRessource("rs_Telecharger", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_TenirCompteDesFiltres
        {
            get { return GetRessource("rs_TenirCompteDesFiltres", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_TesterConnexion; each has its own entry.
        /// </summary>
        public static string rs_TestConnexionEnCours
        {
            get { return GetRessource("rs_TestConnexionEnCours", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_TesterConnexion".
        /// </summary>
        public static string rs_TesterConnexion
        {
            get { return GetRessource("rs_TesterConnexion", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Texte... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Texte
        {
            get { return GetRessource("rs_Texte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Contient; each resolves independently.
        /// </summary>
        public static string rs_TexteContient
        {
            get { return GetRessource("rs_TexteContient", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_TexteInutileFonction; each has its own entry.
        /// </summary>
        public static string rs_TexteInutileChamp
        {
            get { return GetRessource("rs_TexteInutileChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_TexteInutileFonction".
        /// </summary>
        public static string rs_TexteInutileFonction
        {
            get { return GetRessource("rs_TexteInutileFonction", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_TexteRouge
        {
            get { return GetRessource("rs_TexteRouge", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Timeout".
        /// </summary>
        public static string rs_Timeout
        {
            get { return GetRessource("rs_Timeout", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every rs_Titre... key that follows; no prefix matching takes place.
        /// </summary>
        public static string rs_Titre
        {
            get { return GetRessource("rs_Titre", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_TitreActions".
        /// </summary>
        public static string rs_TitreActions
        {
            get { return GetRessource("rs_TitreActions", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_TitreAdministration
        {
            get { return GetRessource("rs_TitreAdministration", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_TitreConfigAccesNommes".
        /// </summary>
        public static string rs_TitreConfigAccesNommes
        {
            get { return GetRessource("rs_TitreConfigAccesNommes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_TitreEnregistrement; each resolves independently.
        /// </summary>
        public static string rs_TitreDesactivation
        {
            get { return GetRessource("rs_TitreDesactivation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_TitreEnregistrement".
        /// </summary>
        public static string rs_TitreEnregistrement
        {
            get { return GetRessource("rs_TitreEnregistrement", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_TitreFormCubeConnexion" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_TitreFormCubeConnexion
        {
            get { return GetRessource("rs_TitreFormCubeConnexion", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_TitreFormFormatReport".
        /// </summary>
        public static string rs_TitreFormFormatReport
        {
            get { return GetRessource("rs_TitreFormFormatReport", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Uses "MotDePasse" with a capital D; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_TitreMotDePasse
        {
            get { return GetRessource("rs_TitreMotDePasse", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_TitreParametrage
        {
            get { return GetRessource("rs_TitreParametrage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_TitreProlongation".
        /// </summary>
        public static string rs_TitreProlongation
        {
            get { return GetRessource("rs_TitreProlongation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_TitreSerialisation".
        /// </summary>
        public static string rs_TitreSerialisation
        {
            get { return GetRessource("rs_TitreSerialisation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key spells "Tooltip" with a lower-case t, unlike rs_ToolTipTagNameRequired; each
        /// literal must match its own resource name.
        /// </summary>
        public static string rs_TooltipConditionNonAJour
        {
            get { return GetRessource("rs_TooltipConditionNonAJour", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Capital T in "ToolTip", unlike the key above; the two spellings are different strings.
        /// </summary>
        public static string rs_ToolTipTagNameRequired
        {
            get { return GetRessource("rs_ToolTipTagNameRequired", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Singular key; rs_Totaux and the rs_Totaux... keys are separate entries.
        /// </summary>
        public static string rs_Total
        {
            get { return GetRessource("rs_Total", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Totaux
        {
            get { return GetRessource("rs_Totaux", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_TotauxDeChaqueLigne; each resolves independently.
        /// </summary>
        public static string rs_TotauxDeChaqueColonne
        {
            get { return GetRessource("rs_TotauxDeChaqueColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_TotauxDeChaqueLigne".
        /// </summary>
        public static string rs_TotauxDeChaqueLigne
        {
            get { return GetRessource("rs_TotauxDeChaqueLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_TotauxEnLigne; each has its own entry.
        /// </summary>
        public static string rs_TotauxEnColonne
        {
            get { return GetRessource("rs_TotauxEnColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_TotauxEnLigne".
        /// </summary>
        public static string rs_TotauxEnLigne
        {
            get { return GetRessource("rs_TotauxEnLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_Tout
        {
            get { return GetRessource("rs_Tout", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter saves nothing.
        /// </summary>
        public static string rs_ToutEnregistrer
        {
            get { return GetRessource("rs_ToutEnregistrer", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ToutesLesBordures".
        /// </summary>
        public static string rs_ToutesLesBordures
        {
            get { return GetRessource("rs_ToutesLesBordures", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Tri... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Tri
        {
            get { return GetRessource("rs_Tri", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Croissant; each resolves independently.
        /// </summary>
        public static string rs_TriCroissant
        {
            get { return GetRessource("rs_TriCroissant", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_TriDecroissant".
        /// </summary>
        public static string rs_TriDecroissant
        {
            get { return GetRessource("rs_TriDecroissant", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_TrieDeFacon
        {
            get { return GetRessource("rs_TrieDeFacon", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_TriFixerDesValeursEnLigne; each has its own entry.
        /// </summary>
        public static string rs_TriFixerDesValeursEnColonne
        {
            get { return GetRessource("rs_TriFixerDesValeursEnColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_TriFixerDesValeursEnLigne".
        /// </summary>
        public static string rs_TriFixerDesValeursEnLigne
        {
            get { return GetRessource("rs_TriFixerDesValeursEnLigne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Trimestrielle".
        /// </summary>
        public static string rs_Trimestrielle
        {
            get { return GetRessource("rs_Trimestrielle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_TriPersonnalise
        {
            get { return GetRessource("rs_TriPersonnalise", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_TriSurZone".
        /// </summary>
        public static string rs_TriSurZone
        {
            get { return GetRessource("rs_TriSurZone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Troisieme".
        /// </summary>
        public static string rs_Troisieme
        {
            get { return GetRessource("rs_Troisieme", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Type... key; no prefix matching takes place.
        /// </summary>
        public static string rs_Type
        {
            get { return GetRessource("rs_Type", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_TypeAlerte" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_TypeAlerte
        {
            get { return GetRessource("rs_TypeAlerte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_TypeDeSelection".
        /// </summary>
        public static string rs_TypeDeSelection
        {
            get { return GetRessource("rs_TypeDeSelection", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_TypeFichier
        {
            get { return GetRessource("rs_TypeFichier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_TypeFormuleDifferentTypeChamp".
        /// </summary>
        public static string rs_TypeFormuleDifferentTypeChamp
        {
            get { return GetRessource("rs_TypeFormuleDifferentTypeChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_TypeNonGere".
        /// </summary>
        public static string rs_TypeNonGere
        {
            get { return GetRessource("rs_TypeNonGere", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_TyperChampSource
        {
            get { return GetRessource("rs_TyperChampSource", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of three rs_Une keys; each resolves independently.
        /// </summary>
        public static string rs_UneInvite
        {
            get { return GetRessource("rs_UneInvite", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_UneListe".
        /// </summary>
        public static string rs_UneListe
        {
            get { return GetRessource("rs_UneListe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; no address is appended by this getter.
        /// </summary>
        public static string rs_UnEmailDeTestVientEtreEnvoyeA
        {
            get { return GetRessource("rs_UnEmailDeTestVientEtreEnvoyeA", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_UneZone".
        /// </summary>
        public static string rs_UneZone
        {
            get { return GetRessource("rs_UneZone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_Uniques; the two keys differ by one letter and never stand in for each
        /// other.
        /// </summary>
        public static string rs_Unique
        {
            get { return GetRessource("rs_Unique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_Uniques
        {
            get { return GetRessource("rs_Uniques", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_UnitedStates".
        /// </summary>
        public static string rs_UnitedStates
        {
            get { return GetRessource("rs_UnitedStates", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_UpdateCurrentPage".
        /// </summary>
        public static string rs_UpdateCurrentPage
        {
            get { return GetRessource("rs_UpdateCurrentPage", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_UpdateProject
        {
            get { return GetRessource("rs_UpdateProject", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_UpdateReporting".
        /// </summary>
        public static string rs_UpdateReporting
        {
            get { return GetRessource("rs_UpdateReporting", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_UrlCenterInterne; no prefix matching takes place.
        /// </summary>
        public static string rs_UrlCenter
        {
            get { return GetRessource("rs_UrlCenter", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_UrlCenterInterne".
        /// </summary>
        public static string rs_UrlCenterInterne
        {
            get { return GetRessource("rs_UrlCenterInterne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_UserDejaConnecte
        {
            get { return GetRessource("rs_UserDejaConnecte", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_UserNameRequired; each resolves independently.
        /// </summary>
        public static string rs_UserName
        {
            get { return GetRessource("rs_UserName", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_UserNameRequired".
        /// </summary>
        public static string rs_UserNameRequired
        {
            get { return GetRessource("rs_UserNameRequired", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_Utilisateur" for the culture FctGene reports at read time.
        /// </summary>
        public static string rs_Utilisateur
        {
            get { return GetRessource("rs_Utilisateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_Valeur2 and every longer rs_Valeur... key; no prefix matching takes
        /// place.
        /// </summary>
        public static string rs_Valeur
        {
            get { return GetRessource("rs_Valeur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The trailing digit is part of the key; fallback is "&lt;&lt;rs_Valeur2".
        /// </summary>
        public static string rs_Valeur2
        {
            get { return GetRessource("rs_Valeur2", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Differs from rs_ValeurNAlerteNonValide by the single N; each is its own entry.
        /// </summary>
        public static string rs_ValeurAlerteNonValide
        {
            get { return GetRessource("rs_ValeurAlerteNonValide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of four rs_ValeurDoit keys; each resolves independently.
        /// </summary>
        public static string rs_ValeurDoitEntier
        {
            get { return GetRessource("rs_ValeurDoitEntier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ValeurDoitNonNulle".
        /// </summary>
        public static string rs_ValeurDoitNonNulle
        {
            get { return GetRessource("rs_ValeurDoitNonNulle", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ValeurDoitNumerique".
        /// </summary>
        public static string rs_ValeurDoitNumerique
        {
            get { return GetRessource("rs_ValeurDoitNumerique", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The digit is part of the key and is not parsed; fallback is
        /// "&lt;&lt;rs_ValeurDoitSupEgal1".
        /// </summary>
        public static string rs_ValeurDoitSupEgal1
        {
            get { return GetRessource("rs_ValeurDoitSupEgal1", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_ValeurDuSousTotal
        {
            get { return GetRessource("rs_ValeurDuSousTotal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The key is spelled "ValeurduTotal" with a lower-case d; the literal must match the
        /// resource name exactly.
        /// </summary>
        public static string rs_ValeurduTotal
        {
            get { return GetRessource("rs_ValeurduTotal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ValeurListingNonDefiniPourCetteColonne; no prefix matching takes place.
        /// </summary>
        public static string rs_ValeurListing
        {
            get { return GetRessource("rs_ValeurListing", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ValeurListingNonDefiniPourCetteColonne".
        /// </summary>
        public static string rs_ValeurListingNonDefiniPourCetteColonne
        {
            get { return GetRessource("rs_ValeurListingNonDefiniPourCetteColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The single N is part of the key as written; no number is substituted by this getter.
        /// </summary>
        public static string rs_ValeurNAlerteNonValide
        {
            get { return GetRessource("rs_ValeurNAlerteNonValide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_ValeurPasDateTime; a missing entry does not borrow the longer key's
        /// text.
        /// </summary>
        public static string rs_ValeurPasDate
        {
            get { return GetRessource("rs_ValeurPasDate", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_ValeurPasDateTime
        {
            get { return GetRessource("rs_ValeurPasDateTime", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ValeurPasDecimal".
        /// </summary>
        public static string rs_ValeurPasDecimal
        {
            get { return GetRessource("rs_ValeurPasDecimal", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ValeurPasEntier".
        /// </summary>
        public static string rs_ValeurPasEntier
        {
            get { return GetRessource("rs_ValeurPasEntier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Plural key; rs_Valeur is a different entry.
        /// </summary>
        public static string rs_Valeurs
        {
            get { return GetRessource("rs_Valeurs", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_VoirValeursChamp; each resolves independently.
        /// </summary>
        public static string rs_ValeursChamp
        {
            get { return GetRessource("rs_ValeursChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_ValeursDouble
        {
            get { return GetRessource("rs_ValeursDouble", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_ValeursSuperieuresMoyenne; each has its own entry.
        /// </summary>
        public static string rs_ValeursInferieuresMoyenne
        {
            get { return GetRessource("rs_ValeursInferieuresMoyenne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_ValeursPersonnalisees".
        /// </summary>
        public static string rs_ValeursPersonnalisees
        {
            get { return GetRessource("rs_ValeursPersonnalisees", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_ValeursSuperieuresMoyenne".
        /// </summary>
        public static string rs_ValeursSuperieuresMoyenne
        {
            get { return GetRessource("rs_ValeursSuperieuresMoyenne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_Validate
        {
            get { return GetRessource("rs_Validate", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_Variable".
        /// </summary>
        public static string rs_Variable
        {
            get { return GetRessource("rs_Variable", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from rs_VariationIndicateur; no prefix matching takes place.
        /// </summary>
        public static string rs_Variation
        {
            get { return GetRessource("rs_Variation", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_VariationIndicateur".
        /// </summary>
        public static string rs_VariationIndicateur
        {
            get { return GetRessource("rs_VariationIndicateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "OK" stays in capitals inside the key; the literal must match the resource name exactly.
        /// </summary>
        public static string rs_VerificationProjetOK
        {
            get { return GetRessource("rs_VerificationProjetOK", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_VerifierLaSyntaxe
        {
            get { return GetRessource("rs_VerifierLaSyntaxe", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_Horizontal; resolved separately.
        /// </summary>
        public static string rs_Vertical
        {
            get { return GetRessource("rs_Vertical", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_VeuillezOuvrirExcelAvantApplication".
        /// </summary>
        public static string rs_VeuillezOuvrirExcelAvantApplication
        {
            get { return GetRessource("rs_VeuillezOuvrirExcelAvantApplication", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored; the getter restarts nothing.
        /// </summary>
        public static string rs_VeuillezRelancerApplicationTerminerTraduction
        {
            get { return GetRessource("rs_VeuillezRelancerApplicationTerminerTraduction", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves "rs_VeuillezSelectionnerZoneExcel" for the culture FctGene reports at read
        /// time.
        /// </summary>
        public static string rs_VeuillezSelectionnerZoneExcel
        {
            get { return GetRessource("rs_VeuillezSelectionnerZoneExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_VeuillezSpecifierLigneLibelleValide; each resolves independently.
        /// </summary>
        public static string rs_VeuillezSpecifierLigneImportationValide
        {
            get { return GetRessource("rs_VeuillezSpecifierLigneImportationValide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_VeuillezSpecifierLigneLibelleValide".
        /// </summary>
        public static string rs_VeuillezSpecifierLigneLibelleValide
        {
            get { return GetRessource("rs_VeuillezSpecifierLigneLibelleValide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Paired with rs_VeuillezSpecifierNumeroFeuille; each has its own entry.
        /// </summary>
        public static string rs_VeuillezSpecifierNomFeuille
        {
            get { return GetRessource("rs_VeuillezSpecifierNomFeuille", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_VeuillezSpecifierNumeroFeuille".
        /// </summary>
        public static string rs_VeuillezSpecifierNumeroFeuille
        {
            get { return GetRessource("rs_VeuillezSpecifierNumeroFeuille", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_VeuillezSpecifierSeparateur
        {
            get { return GetRessource("rs_VeuillezSpecifierSeparateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_VeuillezSpecifierTailleColonne".
        /// </summary>
        public static string rs_VeuillezSpecifierTailleColonne
        {
            get { return GetRessource("rs_VeuillezSpecifierTailleColonne", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Returned as stored like every key here; an entry whose stored text is empty yields
        /// "&lt;&lt;rs_Vide" instead.
        /// </summary>
        public static string rs_Vide
        {
            get { return GetRessource("rs_Vide", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_Virgule".
        /// </summary>
        public static string rs_Virgule
        {
            get { return GetRessource("rs_Virgule", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_ModificationVisibiliteChamp; each resolves independently.
        /// </summary>
        public static string rs_Visibilite
        {
            get { return GetRessource("rs_Visibilite", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Visible
        {
            get { return GetRessource("rs_Visible", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// "MDX" stays in capitals inside the key; the literal must match the resource name
        /// exactly.
        /// </summary>
        public static string rs_VoirRequeteMDX
        {
            get { return GetRessource("rs_VoirRequeteMDX", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_VoirValeursChamp".
        /// </summary>
        public static string rs_VoirValeursChamp
        {
            get { return GetRessource("rs_VoirValeursChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_VoulezVousChargerCouleurFond".
        /// </summary>
        public static string rs_VoulezVousChargerCouleurFond
        {
            get { return GetRessource("rs_VoulezVousChargerCouleurFond", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Resolves with the culture from FctGene.CultureInfoCourante().
        /// </summary>
        public static string rs_VoulezVousRecupererParametreReportActif
        {
            get { return GetRessource("rs_VoulezVousRecupererParametreReportActif", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of four rs_VoulezVousSupprimer keys; each resolves independently.
        /// </summary>
        public static string rs_VoulezVousSupprimerLaSource
        {
            get { return GetRessource("rs_VoulezVousSupprimerLaSource", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from the plural rs_VoulezVousSupprimerLesChamps; each has its own entry.
        /// </summary>
        public static string rs_VoulezVousSupprimerLeChamp
        {
            get { return GetRessource("rs_VoulezVousSupprimerLeChamp", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_VoulezVousSupprimerLeDossier".
        /// </summary>
        public static string rs_VoulezVousSupprimerLeDossier
        {
            get { return GetRessource("rs_VoulezVousSupprimerLeDossier", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_VoulezVousSupprimerLesChamps".
        /// </summary>
        public static string rs_VoulezVousSupprimerLesChamps
        {
            get { return GetRessource("rs_VoulezVousSupprimerLesChamps", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// One of six rs_VVRemplacer keys; "VV" is part of each literal as written.
        /// </summary>
        public static string rs_VVRemplacerCelluleListingChampAgrege
        {
            get { return GetRessource("rs_VVRemplacerCelluleListingChampAgrege", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Looked up afresh on each read; no value is kept.
        /// </summary>
        public static string rs_VVRemplacerCelluleTableauIndicateur
        {
            get { return GetRessource("rs_VVRemplacerCelluleTableauIndicateur", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_VVRemplacerChampListingCellule".
        /// </summary>
        public static string rs_VVRemplacerChampListingCellule
        {
            get { return GetRessource("rs_VVRemplacerChampListingCellule", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: "&lt;&lt;rs_VVRemplacerChampListingTableau".
        /// </summary>
        public static string rs_VVRemplacerChampListingTableau
        {
            get { return GetRessource("rs_VVRemplacerChampListingTableau", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Mirror of rs_VVRemplacerCelluleTableauIndicateur in wording only; the two are separate
        /// entries.
        /// </summary>
        public static string rs_VVRemplacerChampTableauCellule
        {
            get { return GetRessource("rs_VVRemplacerChampTableauCellule", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Missing or empty text yields "&lt;&lt;rs_VVRemplacerChampTableauListing".
        /// </summary>
        public static string rs_VVRemplacerChampTableauListing
        {
            get { return GetRessource("rs_VVRemplacerChampTableauListing", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Each read repeats the culture query and the lookup.
        /// </summary>
        public static string rs_Welcome
        {
            get { return GetRessource("rs_Welcome", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Distinct from rs_MotdePasseInvalide; each resolves independently.
        /// </summary>
        public static string rs_WrongPassword
        {
            get { return GetRessource("rs_WrongPassword", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// The capital X is part of the key as written; this getter substitutes nothing into the
        /// returned text.
        /// </summary>
        public static string rs_XProjets
        {
            get { return GetRessource("rs_XProjets", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Counterpart of rs_No; resolved separately.
        /// </summary>
        public static string rs_Yes
        {
            get { return GetRessource("rs_Yes", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Separate from every longer rs_Zone... key and from rs_Zones; no prefix matching takes
        /// place.
        /// </summary>
        public static string rs_Zone
        {
            get { return GetRessource("rs_Zone", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Fallback traced: no text → "&lt;&lt;rs_ZoneExcel".
        /// </summary>
        public static string rs_ZoneExcel
        {
            get { return GetRessource("rs_ZoneExcel", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Never null: the stored text or "&lt;&lt;rs_ZoneExistePas".
        /// </summary>
        public static string rs_ZoneExistePas
        {
            get { return GetRessource("rs_ZoneExistePas", FctGene.CultureInfoCourante()); }
        }

        /// <summary>
        /// Plural key; like every property here it calls GetRessource with its own literal and the
        /// culture from FctGene.CultureInfoCourante(), returning "&lt;&lt;rs_Zones" when no text
        /// exists.
        /// </summary>
        public static string rs_Zones
        {
            get { return GetRessource("rs_Zones", FctGene.CultureInfoCourante()); }
        }
    }
}
