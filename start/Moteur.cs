using System;
using System.IO;
using System.Linq;
using mrConstante;

namespace Start
{
    /// <summary>
    /// Le moteur de reporting (004) mis en route comme l'hôte web le fait : édition et produit,
    /// utilisateur, verrou de licence (laissé en vigueur : aucune clé n'est faite, on ne va que là où
    /// le produit non enregistré va), liste et chargement du projet du dossier Projet, puis les travaux
    /// du moteur sur ce projet. Un travail qui s'arrête est montré avec l'endroit où il s'arrête.
    /// </summary>
    internal static class Moteur
    {
        public static int Demarrer(string dossier)
        {
            var erreurs = 0;

            // Le journal du moteur : la bibliothèque SDK y écrit ses messages au lieu de les montrer
            var journal = Path.Combine(dossier, "Moteur.log");
            File.Delete(journal);
            mrCommun.Units.mrCommun.mrCommun_CheminJournal = journal;

            // J1 : l'édition et le produit (la bibliothèque SDK de l'hôte web)
            var isEditeur = mrEditeur.Units.mrEditeur.InitialiserQuelEditeur("CalvaNo");
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pSDK;
            Console.WriteLine("Moteur : édition " + mrEditeur.Units.mrEditeur.QuelEditeur() + ", produit " + mrProjet.Units.mrProjet.QuelProduit + ", SDK " + mrCommun.Units.mrCommun.mrCommun_IsSDK);
            erreurs += Verifier("édition choisie", isEditeur && mrEditeur.Units.mrEditeur.QuelEditeur() == TEditeurType.eMyReport);

            // J2 : l'utilisateur, posé à la main (réseau local, sans serveur)
            var login = new mrLogin.TmrLogin();
            login.NomUtilisateur = "Admin";
            login.TypeLogin = TLoginType.cReseau;
            Console.WriteLine("Login : " + login.NomUtilisateur + " (" + login.TypeLogin + ", réseau " + login.IsReseau() + ", TCP/IP " + login.IsTCPIP() + ")");
            Essayer("mot de passe chiffré", () => login.SetMotDePasseViaClair(""));

            // J3 : le verrou du produit, tel quel
            mrVerrouProduit.TmrVerrouProduit.ProductLockFactory.Instance.ClassInitialiser(ref mrVerrouProduit.Units.mrVerrouProduit.VerrouEC, mrProjet.Units.mrProjet.QuelProduit, login);
            var verrou = mrVerrouProduit.Units.mrVerrouProduit.VerrouEC;
            var isEnregistre = verrou.IsRegistered_New(login.IsTCPIP());
            Console.WriteLine("Licence : " + (isEnregistre ? "enregistrée" : "non enregistrée") + ", évaluation " + (verrou.IsDansPeriode() ? "en cours (" + verrou.JourRestant + " jour(s))" : "finie")
                + ", écran d'évaluation " + verrou.IsAfficherEvaluation(login) + ", gamme " + verrou.Gamme);
            erreurs += Verifier("licence non enregistrée (aucune clé)", !isEnregistre);

            // J4 : la liste des projets, tenue dans le registre ; les projets sont ceux de l'hôte web
            mrProjet.Units.mrProjet.mrProjetClass = mrProjetWeb.TmrProjetWeb.TmrProjetWebMetaclass.gkb;
            var cheminProjet = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Projet") + "\\";
            var liste = new mrProjet.TmrProjetList();
            liste.Add((mrProjet.TmrProjet)mrProjet.Units.mrProjet.mrProjetClass.CreateInstance(null, login, liste, "Ventes", cheminProjet));
            liste.Enregistrer();
            liste.Vider(false);
            var courant = liste.Charger(login, true, 0u);
            var projet = liste.GetByMySystem(cheminProjet) as mrProjetWeb.TmrProjetWeb;
            Console.WriteLine("Projets : " + liste.Count + ", courant " + (courant == null ? "(aucun)" : courant.Nom) + ", choisi " + (projet == null ? "(aucun)" : projet.NomAvecMySystem() + " " + projet.Chargeable));
            erreurs += Verifier("projet du dossier Projet listé", projet != null && projet.Chargeable == TMySystemChargeableType.rChargeable);
            if (projet != null)
                TravaillerSurProjet(projet, login);

            // J11 : une formule du moteur, lue puis calculée
            Essayer("formule", () =>
            {
                const string texte = "Round(1234.567) * 2 + Max(1; YearOf(IncMonth(EncodeDate(2024; 12; 31); 1)))";
                var formule = mrFormule.TmrFormule.ClassConstruireFormule(mrFormule.TmrFormule.ClassFactoryBase.RootInstance, null, texte, false);
                Console.WriteLine("Formule : " + texte + " = " + formule.ResultatNumerique(null) + " (" + formule.TypeFormule + ")");
            });

            // J14 : le module de traduction du programme (ULangue.fLangue), créé par l'hôte
            if (Essayer("module de traduction", () => ULangue.Units.ULangue.fLangue = new ULangue.TfLangue(null)))
                Console.WriteLine("Langue : " + ULangue.Units.ULangue.fLangue.siLang.Language + " (répartiteur lié " + (ULangue.Units.ULangue.fLangue.siLang.LangDispatcher == ULangue.Units.ULangue.fLangue.sildLangue) + ")");

            if (File.Exists(journal))
                foreach (var ligne in File.ReadAllLines(journal).Where(l => !l.TrimEnd().EndsWith(":")))
                    Console.WriteLine("Journal : " + ligne);
            return erreurs;
        }

        /// <summary>
        /// J5 : le projet chargé depuis son dossier pour l'utilisateur de la session ; J7 : ses modèles ;
        /// J8 : la connexion d'un modèle, sur laquelle un report s'exécute ; J12 : les droits de l'utilisateur
        /// </summary>
        private static void TravaillerSurProjet(mrProjetWeb.TmrProjetWeb projet, mrLogin.TmrLogin login)
        {
            var isCharge = Essayer("utilisateur de la session", () => projet.mrUtilisateur = new mrUtilisateur.TmrUtilisateur(projet, projet.mrUtilisateurList) { Nom = login.NomUtilisateur })
                && Essayer("chargement du projet", projet.ChargerToutWeb);
            if (isCharge)
                Essayer("utilisateur de la session retrouvé", projet.ChargerEtInitialiserUtilisateur);
            Console.WriteLine("Projet : " + projet.mrUtilisateurList.Count + " utilisateur(s), " + projet.mrConnSourceList.Count + " connexion(s), "
                + projet.CountModele() + " modèle(s), " + projet.mrReportingList.Count + " reporting(s)");
            if (!isCharge)
                return;

            for (int i = 0; i < projet.mrConnSourceList.Count; i++)
            {
                var connexion = projet.mrConnSourceList[i];
                for (int j = 0; j < connexion.mrModeleList.Count; j++)
                {
                    var modele = connexion.mrModeleList[j];
                    Essayer("lecture du modèle", modele.VerifierChargement);
                    Console.WriteLine("Modèle " + connexion.Nom + "/" + modele.Nom + " : " + modele.mrTableList.Count + " table(s), champs "
                        + string.Join(", ", Enumerable.Range(0, modele.mrChampBIList.Count).Select(k => modele.mrChampBIList[k].Nom)));
                    Essayer("SQL du modèle", () => Console.WriteLine("  SQL : " + modele.SQL(false, true, null, null)));
                }
                Console.WriteLine("Connexion " + connexion.Nom + " (" + connexion.CoucheDBExpress + ") : pilote " + (connexion.mrConnectionSource == null ? "(aucun)" : connexion.mrConnectionSource.GetType().Name));
                if (connexion.mrConnectionSource != null)
                    Essayer("ouverture de la connexion", connexion.mrConnectionSource.Open);
            }
            if (projet.mrUtilisateur != null)
                Console.WriteLine("Droits de " + projet.mrUtilisateur.Nom + " : data " + projet.mrUtilisateur.IsData + ", builder " + projet.mrUtilisateur.IsBuilder + ", viewer " + projet.mrUtilisateur.IsViewer);
        }

        /// <summary>
        /// Un travail du moteur ; s'il s'arrête, l'exception est montrée avec les deux premiers appels du moteur où elle passe
        /// </summary>
        private static bool Essayer(string travail, Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception e)
            {
                var pile = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("at ") && !l.StartsWith("at System.") && !l.StartsWith("at (wrapper")).ToList();
                Console.WriteLine("  arrêt  " + travail + " : " + e.GetType().Name + " : " + e.Message + " (" + string.Join(" <- ", pile.Take(2).Select(l => l.Split(' ')[1])) + ")");
                return false;
            }
        }

        private static int Verifier(string libelle, bool isVrai)
        {
            Console.WriteLine((isVrai ? "  ok   " : "  ÉCART ") + libelle);
            return isVrai ? 0 : 1;
        }
    }
}
