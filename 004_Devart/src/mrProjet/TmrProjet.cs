using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace mrProjet
{
    /// <summary>
    /// A loaded project: the user logged in, the users, the warehouse connexion (mrConnDW) and the
    /// source connexions (mrConnSourceList) with their models, and the folders derived from the
    /// project's folder. The products' projects (data, builder, folder, web) derive from it.
    /// </summary>
    [TUnitName("mrProjet")]
    public partial class TmrProjet : mrProjetReadOnly.TmrProjetReadOnly
    {
        protected internal mrLogin.TmrLogin FmrLogin;
        protected internal TmrProjetList FmrProjetList;
        protected internal mrUtilisateur.TmrUtilisateur FmrUtilisateur;
        protected internal mrUtilisateur.TmrUtilisateurList FmrUtilisateurList;
        protected internal mrConnexion.TmrConnexionList FmrConnSourceList;
        protected internal mrConnexion.TmrConnexion FmrConnDW;
        protected internal mrDossierDiffuse.TmrDossierDiffuseList FmrDossierDiffuseList;
        protected internal mrTableCorres.TmrTableCorresList FmrTableCorresList;
        protected internal mrComponent.TmrLangueList FmrLangueList;
        protected internal mrGestionPassword.TmrGestionPassword FmrGestionPassword;
        protected internal bool FIsEnChargement;
        protected internal System.Collections.Generic.Dictionary<mrConstante.TI18NType, mrComponent.TmrComponent> FI18NList;
        protected internal bool FIsETL;
        protected internal bool FIsUnicode;
        protected internal bool FIsGenererJournalCSV;
        protected internal bool FIsAvertissementVersionModeleDejaFait;

        public TmrProjet(Component aOwner, mrLogin.TmrLogin aLogin, TmrProjetList aProjetList, string aNom, string aCheminMySystem)
            : base(aOwner, aNom, aCheminMySystem)
        {
            FmrLogin = aLogin;
            FmrProjetList = aProjetList;
            FmrUtilisateurList = new mrUtilisateur.TmrUtilisateurList();
            FmrConnSourceList = new mrConnexion.TmrConnexionList();
            FmrDossierDiffuseList = new mrDossierDiffuse.TmrDossierDiffuseList();
            FmrTableCorresList = new mrTableCorres.TmrTableCorresList();
            FmrLangueList = new mrComponent.TmrLangueList();
            FmrGestionPassword = new mrGestionPassword.TmrGestionPassword(this);
            FIsUnicode = true;
        }

        static TmrProjet()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
        }

        [Browsable(false)] public mrLogin.TmrLogin mrLogin { get { return FmrLogin; } }
        [Browsable(false)] public TmrProjetList mrProjetList { get { return FmrProjetList; } }

        /// <summary>The user logged in to the project; null without login.</summary>
        [Browsable(false)]
        public mrUtilisateur.TmrUtilisateur mrUtilisateur
        {
            get { return FmrUtilisateur; }
            set { FmrUtilisateur = value; }
        }

        [Browsable(false)] public mrUtilisateur.TmrUtilisateurList mrUtilisateurList { get { return FmrUtilisateurList; } }
        [Browsable(false)] public mrConnexion.TmrConnexionList mrConnSourceList { get { return FmrConnSourceList; } }

        /// <summary>
        /// The project's translatable label of aType (the names of the totals, the operators, ...):
        /// its text is the type's name without "i18n" until translations are given for it.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("I18N")]
        public mrComponent.TmrComponent this[mrConstante.TI18NType aType]
        {
            get
            {
                if (FI18NList == null)
                    FI18NList = new System.Collections.Generic.Dictionary<mrConstante.TI18NType, mrComponent.TmrComponent>();
                mrComponent.TmrComponent Result;
                if (!FI18NList.TryGetValue(aType, out Result))
                {
                    string Nom = aType.ToString();
                    Result = new mrComponent.TmrComponent(this, null, Nom.StartsWith("i18n") ? Nom.Substring(4) : Nom);
                    FI18NList[aType] = Result;
                }
                return Result;
            }
        }

        /// <summary>The warehouse connexion; null while the project has none.</summary>
        [Browsable(false)]
        public mrConnexion.TmrConnexion mrConnDW
        {
            get { return FmrConnDW; }
            set { FmrConnDW = value; }
        }

        [Browsable(false)] public mrDossierDiffuse.TmrDossierDiffuseList mrDossierDiffuseList { get { return FmrDossierDiffuseList; } }
        [Browsable(false)] public mrTableCorres.TmrTableCorresList mrTableCorresList { get { return FmrTableCorresList; } }
        [Browsable(false)] public mrComponent.TmrLangueList mrLangueList { get { return FmrLangueList; } }
        [Browsable(false)] public mrGestionPassword.TmrGestionPassword mrGestionPassword { get { return FmrGestionPassword; } }

        /// <summary>Whether texts are translated: the project has languages.</summary>
        [Browsable(false)] public bool IsLangueActif { get { return FmrLangueList.Count > 0; } }

        /// <summary>True while ChargerTout runs.</summary>
        [Browsable(false)] public bool IsEnChargement { get { return FIsEnChargement; } }

        /// <summary>Whether the project is in the list of projects whose ETL runs.</summary>
        [Browsable(true)] public bool IsETL { get { return FIsETL; } set { FIsETL = value; } }

        /// <summary>Whether the project's text files are written in Unicode.</summary>
        [Browsable(true)] public bool IsUnicode { get { return FIsUnicode; } set { FIsUnicode = value; } }

        /// <summary>Whether the journal of the loads is also written as CSV.</summary>
        [Browsable(true)] public bool IsGenererJournalCSV { get { return FIsGenererJournalCSV; } set { FIsGenererJournalCSV = value; } }

        /// <summary>Set once the user was warned that a model comes from another version.</summary>
        [Browsable(false)]
        public bool IsAvertissementVersionModeleDejaFait
        {
            get { return FIsAvertissementVersionModeleDejaFait; }
            set { FIsAvertissementVersionModeleDejaFait = value; }
        }

        /// <summary>Whether the project's folder can be loaded: it must exist.</summary>
        [Browsable(false)]
        public mrConstante.TMySystemChargeableType Chargeable
        {
            get
            {
                return System.IO.Directory.Exists(SysUtils.ExcludeTrailingPathDelimiter(FCheminMySystem))
                    ? mrConstante.TMySystemChargeableType.rChargeable
                    : mrConstante.TMySystemChargeableType.rMySystemInaccessible;
            }
        }

        /// <summary>The name followed by the folder, as the lists of projects show it.</summary>
        public string NomAvecMySystem()
        {
            return Nom + " (" + SysUtils.ExcludeTrailingPathDelimiter(FCheminMySystem) + ")";
        }

        /// <summary>The users file of the project.</summary>
        public string CheminUtilisateur()
        {
            return FCheminMySystem + "Utilisateur.xml";
        }

        /// <summary>The folder of the correspondence tables (".cor" files).</summary>
        public string CheminCorrespondance()
        {
            return FCheminMySystem + "Correspondance\\";
        }

        /// <summary>The settings file of the data product's runs.</summary>
        public string FichierIniDataRun()
        {
            return FCheminMySystem + "DataRun.ini";
        }

        /// <summary>The properties file of the reportings.</summary>
        public string FichierReportingInf()
        {
            return CheminReporting() + "Reporting.inf";
        }

        /// <summary>The journal of the project: CSV (aIsCSV) or text, its name ending with aSuffixe.</summary>
        public string FichierLog(bool aIsCSV, string aSuffixe)
        {
            return FCheminMySystem + "Journal" + (aSuffixe ?? "") + (aIsCSV ? ".csv" : ".log");
        }

        /// <summary>Where the users are loaded from: the users file.</summary>
        public mrConstante.TChargementInfo GetFichierUtilisateurList(bool aIsJusteLesNoms, bool aIsDoitExisterVerrouProduit, mrUtilisateur.TmrUtilisateur aUtilisateur)
        {
            return global::mrLogin.Units.mrLogin.CreerChargementInfoFichier(CheminUtilisateur());
        }

        /// <summary>The user whose rights the loading follows: the user logged in.</summary>
        public mrUtilisateur.TmrUtilisateur GetUtilisateurChargement()
        {
            return FmrUtilisateur;
        }

        /// <summary>The number of models of the project's connexions, the warehouse's included.</summary>
        public int CountModele()
        {
            int Result = FmrConnDW == null ? 0 : FmrConnDW.mrModeleList.Count;
            for (int I = 0; I < FmrConnSourceList.Count; I++)
                Result += FmrConnSourceList[I].mrModeleList.Count;
            return Result;
        }

        /// <summary>Runs the version-control client on aFichier (add or delete) when the project is under version control.</summary>
        private void SVN(string aCommande, string aFichier)
        {
            if (!IsSVN)
                return;
            System.Diagnostics.ProcessStartInfo Info = new System.Diagnostics.ProcessStartInfo("svn", aCommande + " --force \"" + aFichier + "\"");
            Info.UseShellExecute = false;
            Info.CreateNoWindow = true;
            using (System.Diagnostics.Process Processus = System.Diagnostics.Process.Start(Info))
                Processus.WaitForExit();
        }

        public void SVNAdd(string aFichier) { SVN("add", aFichier); }
        public void SVNDelete(string aFichier) { SVN("delete", aFichier); }

        /// <summary>Whether deleted files go to the recycle bin; the products' projects decide.</summary>
        public virtual bool IsSupprimerDansCorbeille()
        {
            return false;
        }

        /// <summary>Reads the product's preferences; the products' projects have their own.</summary>
        public virtual void ChargerPreference()
        {
        }

        /// <summary>
        /// Reads the users of the project from the users file: each child of its root is a user.
        /// aIsJusteLesNoms reads only the names; aIsDoitExisterVerrouProduit refuses the rights
        /// that the file does not state.
        /// </summary>
        public void ChargerUtilisateurList(bool aIsJusteLesNoms, bool aIsDoitExisterVerrouProduit)
        {
            FmrUtilisateurList.Vider(false);
            string Fichier = CheminUtilisateur();
            if (!SysUtils.FileExists(Fichier))
                return;
            TXMLDocument Document = new TXMLDocument(this);
            try
            {
                Document.LoadFromFile(Fichier);
                IXMLNodeList Noeuds = Document.DocumentElement.ChildNodes;
                for (int I = 0; I < Noeuds.Count; I++)
                {
                    mrUtilisateur.TmrUtilisateur Utilisateur = new mrUtilisateur.TmrUtilisateur(this, FmrUtilisateurList);
                    FmrUtilisateurList.Add(Utilisateur);
                    Utilisateur.Charger(Noeuds[I], aIsJusteLesNoms, aIsDoitExisterVerrouProduit);
                }
            }
            finally
            {
                Document.Free();
            }
        }

        /// <summary>
        /// Writes the users to the users file: every user (aIsTous, or when no user is given), else
        /// aUtilisateur alone, each over its node found by name (added when missing), passwords
        /// only with aIsAvecMotDePasse. The other users' nodes stay as they are. False when the
        /// file could not be written.
        /// </summary>
        public bool SauverUtilisateurList(mrUtilisateur.TmrUtilisateur aUtilisateur, bool aIsTous, bool aIsAvecMotDePasse)
        {
            string Fichier = CheminUtilisateur();
            TXMLDocument Document = new TXMLDocument(this);
            try
            {
                Document.Active = true;
                Document.Options = Document.Options | TXMLDocOptions.doNodeAutoIndent;
                if (SysUtils.FileExists(Fichier))
                    Document.LoadFromFile(Fichier);
                else
                    Document.DocumentElement = Document.CreateElement("UtilisateurList", "");
                IXMLNodeList Noeuds = Document.DocumentElement.ChildNodes;
                for (int I = 0; I < FmrUtilisateurList.Count; I++)
                {
                    mrUtilisateur.TmrUtilisateur Utilisateur = FmrUtilisateurList[I];
                    if (!aIsTous && aUtilisateur != null && !object.Equals(Utilisateur, aUtilisateur))
                        continue;
                    IXMLNode Noeud = null;
                    for (int J = 0; J < Noeuds.Count && Noeud == null; J++)
                        if (Convert.ToString(Noeuds[J][mrConstante.Units.mrConstante.cCleNom]) == Utilisateur.Nom)
                            Noeud = Noeuds[J];
                    Utilisateur.Sauver(Noeud ?? Document.DocumentElement.AddChild("Utilisateur"), aIsAvecMotDePasse);
                }
                return mrCommun.Units.mrCommun.SauverXMLDocument(Document, Fichier);
            }
            finally
            {
                Document.Free();
            }
        }

        /// <summary>The folders shared with users ("dossiers diffusés"), from the reportings folder.</summary>
        public void ChargerDossierDiffuseList()
        {
            FmrDossierDiffuseList.Vider(false);
            string Fichier = CheminReporting() + "DossierDiffuse.xml";
            if (!SysUtils.FileExists(Fichier))
                return;
            TXMLDocument Document = new TXMLDocument(this);
            try
            {
                Document.LoadFromFile(Fichier);
                IXMLNodeList Noeuds = Document.DocumentElement.ChildNodes;
                for (int I = 0; I < Noeuds.Count; I++)
                {
                    mrDossierDiffuse.TmrDossierDiffuse Dossier = new mrDossierDiffuse.TmrDossierDiffuse(this, FmrDossierDiffuseList);
                    FmrDossierDiffuseList.Add(Dossier);
                    Dossier.Charger(Noeuds[I]);
                }
            }
            finally
            {
                Document.Free();
            }
        }

        /// <summary>
        /// Writes the shared folders as ChargerDossierDiffuseList reads them: one child each with
        /// its name, a TmrModele child naming each model by its tree name, and its translations.
        /// False when the file could not be written.
        /// </summary>
        public bool SauverDossierDiffuseList()
        {
            TXMLDocument Document = new TXMLDocument(this);
            try
            {
                Document.Active = true;
                Document.Options = Document.Options | TXMLDocOptions.doNodeAutoIndent;
                Document.DocumentElement = Document.CreateElement("DossierDiffuseList", "");
                for (int I = 0; I < FmrDossierDiffuseList.Count; I++)
                {
                    mrDossierDiffuse.TmrDossierDiffuse Dossier = FmrDossierDiffuseList[I];
                    IXMLNode Noeud = Document.DocumentElement.AddChild("DossierDiffuse");
                    Noeud[mrConstante.Units.mrConstante.cCleNom] = Dossier.Nom;
                    for (int J = 0; J < Dossier.mrModeleList.Count; J++)
                        Noeud.AddChild("TmrModele")[mrConstante.Units.mrConstante.cCleNom] = Dossier.mrModeleList[J].NomArbre("");
                    IXMLNode Traduction = Noeud.AddChild(mrConstante.Units.mrConstante.cCleTraduction);
                    for (int J = 0; J < Dossier.mrTraductionList.Count; J++)
                    {
                        IXMLNode Texte = Traduction.AddChild(mrConstante.Units.mrConstante.cCleTraduction);
                        Texte[mrConstante.Units.mrConstante.cCleId] = Dossier.mrTraductionList.get_Names(J);
                        Texte[mrConstante.Units.mrConstante.cCleValeur] = Dossier.mrTraductionList.get_ValueFromIndex(J);
                    }
                }
                return mrCommun.Units.mrCommun.SauverXMLDocument(Document, CheminReporting() + "DossierDiffuse.xml");
            }
            finally
            {
                Document.Free();
            }
        }

        /// <summary>Frees what a load built: connexions, users, shared folders, tables of correspondence.</summary>
        public virtual void Vider()
        {
            if (FmrConnDW != null)
            {
                FmrConnDW.Liberer();
                FmrConnDW = null;
            }
            FmrConnSourceList.Vider(false);
            FmrUtilisateurList.Vider(false);
            FmrDossierDiffuseList.Vider(false);
            FmrTableCorresList.Vider(false);
        }

        /// <summary>
        /// Loads the whole project: the product's preferences, the session user (with
        /// aIsChargerAvecUtilisateur), every connexion of the Modele folder with its models
        /// (TmrChargerConnexionList), then the shared folders (which find their models by name among
        /// them), and the tables of correspondence when asked. The home form aAccueil shows meanwhile
        /// when aIsAfficherAccueil is set.
        /// </summary>
        public virtual void ChargerTout(UAccueil.TfAccueil aAccueil, bool aIsChargerAvecUtilisateur, bool aIsAfficherAccueil, string aCompteurProjet,
            bool aIsServeurCrypte, mrComponent.TGererErreurChargement aGererErreurChargement, bool aIsChargerCorrespondance)
        {
            FIsEnChargement = true;
            try
            {
                Vider();
                ChargerPreference();
                if (aIsChargerAvecUtilisateur)
                {
                    // The loader checks the models against the session user, which it reads at [0]: the
                    // login's user with its authorised models (the web host's
                    // ChargerEtInitialiserUtilisateur reads the whole list afterwards).
                    mrUtilisateur.TmrUtilisateur Utilisateur = new mrUtilisateur.TmrUtilisateur(this, FmrUtilisateurList);
                    Utilisateur.FNom = FmrLogin.NomUtilisateur;
                    FmrUtilisateurList.Add(Utilisateur);
                    Utilisateur.ChargerDossierEtChampInterdit(FmrLogin, aIsServeurCrypte, false, FIsUnicode);
                }
                int Temporisation = FmrProjetList == null ? mrConstante.Units.mrConstante.cDefautTemporisationEnvoiFichier : FmrProjetList.TemporisationEnvoiFichier;
                mrChargerConnexionList.TmrChargerConnexionList Chargeur = new mrChargerConnexionList.TmrChargerConnexionList(this, aCompteurProjet,
                    aIsChargerAvecUtilisateur, true, aIsServeurCrypte, FIsUnicode, aGererErreurChargement, Temporisation);
                try
                {
                    Chargeur.Charger(FmrLogin, null, false);
                }
                finally
                {
                    Chargeur.Liberer();
                }
                ChargerDossierDiffuseList();
                if (aIsChargerCorrespondance)
                    FmrTableCorresList.Charger(this, CheminCorrespondance());
            }
            finally
            {
                FIsEnChargement = false;
            }
        }

        public override void Liberer()
        {
            Vider();
            FmrConnSourceList.Liberer();
            FmrUtilisateurList.Liberer();
            FmrDossierDiffuseList.Liberer();
            FmrTableCorresList.Liberer();
            FmrLangueList.Liberer();
            base.Liberer();
        }

        /// <summary>
        /// Opens the registry key aCle under the current user's hive, or under aRootKey when
        /// aIsRootKeyParDefaut is false. With aIsCreer the key is created when it is missing;
        /// otherwise a missing key gives null.
        /// </summary>
        private static TRegistry OuvrirRegistre(string aCle, bool aIsRootKeyParDefaut, bool aIsCreer, uint aRootKey)
        {
            TRegistry Result = new TRegistry();
            if (!aIsRootKeyParDefaut && aRootKey != 0)
                Result.RootKey = aRootKey;
            if (!Result.OpenKey(aCle, aIsCreer))
            {
                Result.Free();
                Result = null;
            }
            return Result;
        }

        /// <summary>The key of the connection settings (login, licence server, project folders).</summary>
        public static TRegistry ClassOuvrirRegistreConnexion(TmrProjetFactory Self, bool aIsRootKeyParDefaut, bool aIsCreer, uint aRootKey = 0u)
        {
            return OuvrirRegistre(mrCommun.Units.mrCommun.GetKeyConnexion(), aIsRootKeyParDefaut, aIsCreer, aRootKey);
        }

        /// <summary>The key of the program's settings (language, options).</summary>
        public static TRegistry ClassOuvrirRegistreParametre(TmrProjetFactory Self, bool aIsRootKeyParDefaut, bool aIsCreer, uint aRootKey = 0u)
        {
            return OuvrirRegistre(mrCommun.Units.mrCommun.GetKeyParametre(), aIsRootKeyParDefaut, aIsCreer, aRootKey);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TmrProjetFactory : mrProjetReadOnly.TmrProjetReadOnly.ProjetReadOnlyFactory
        {
            public static TmrProjetFactory fwf;

            /// <summary>The same reference, under the name other callers read.</summary>
            public static new TmrProjetFactory Instance { get { return fwf; } }

            public TmrProjetFactory()
            {
                FInstanceTypeHandle = typeof(TmrProjet).TypeHandle;
                FClassParent = mrProjetReadOnly.TmrProjetReadOnly.ProjetReadOnlyFactory.Instance;
            }

            static TmrProjetFactory()
            {
                fwf = new TmrProjet.TmrProjetFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrProjet).TypeHandle);
            }

            public virtual object CreateInstance(Component aOwner, mrLogin.TmrLogin aLogin, TmrProjetList aProjetList, string aNom, string aCheminMySystem)
            {
                return CreateOf(aOwner, aLogin, aProjetList, aNom, aCheminMySystem);
            }

            /// <summary>Renames the reportings folder aAncienNom of aProjet to aNouveauNom.</summary>
            public virtual void ClassRenommerDossier(mrLogin.TmrLogin aLogin, mrProjetReadOnly.TmrProjetReadOnly aProjet, string aChemin, string aAncienNom, string aNouveauNom)
            {
                string Chemin = SysUtils.IncludeTrailingPathDelimiter(aChemin ?? "");
                if (System.IO.Directory.Exists(Chemin + aAncienNom))
                    System.IO.Directory.Move(Chemin + aAncienNom, Chemin + aNouveauNom);
            }

            /// <summary>Deletes the reportings folder aNomDossier of aProjet with what it holds.</summary>
            public virtual void ClassSupprimerDossier(mrLogin.TmrLogin aLogin, mrProjetReadOnly.TmrProjetReadOnly aProjet, string aChemin, string aNomDossier)
            {
                string Chemin = SysUtils.IncludeTrailingPathDelimiter(aChemin ?? "") + aNomDossier;
                if (System.IO.Directory.Exists(Chemin))
                    System.IO.Directory.Delete(Chemin, true);
            }
        }
    }
}
