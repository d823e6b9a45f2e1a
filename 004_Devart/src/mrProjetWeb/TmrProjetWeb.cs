/*
 * Holds a reporting project that adds to the folder project a list of reportings read from the
 * reporting directory, converters for field values between two cultures, and file operations on
 * reportings. ChargerTout runs the base load and then ChargerReportingList. That method collects
 * folder and reporting names with the static Class* scanners, which act only for a network login,
 * and loads each one through the Class*ChargementInfo helpers. Both converters share
 * FFormatSettings, which the Definir* methods overwrite. The nested metaclass creates instances
 * and does folder rename and delete only for a network login.
 */
namespace mrProjetWeb {
    [Borland.Delphi.TUnitName("mrProjetWeb")]
    public partial class TmrProjetWeb : mrProjetDossier.TmrProjetDossier {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal string FAdresseCenter;
        protected internal string FCheminCenter;
        protected internal global::Borland.Vcl.TFormatSettings FFormatSettings;
        protected internal bool FIsAutoriserPostCenter;
        protected internal bool FIsAvertissementVersionReportingDejaFait;
        protected internal bool FIsEmbedded;
        protected internal global::mrReporting.TmrReportingList FmrReportingList;

        /// <summary>
        /// Fills Fichier only for the cReseau and cReseauTCPIP login types. For any other type the
        /// record stays at its default, so Fichier is never set and ChargerPropriete finds no file
        /// to read.
        /// </summary>
        internal mrConstante.TChargementInfo GetFichierReportingInf() {
            mrConstante.TChargementInfo chargementInfo = default;
            mrConstante.TLoginType typeLogin = FmrLogin.TypeLogin;
            if (typeLogin == mrConstante.TLoginType.cReseau || typeLogin == mrConstante.TLoginType.cReseauTCPIP) {
                chargementInfo.IsStream = false;
                chargementInfo.Fichier = FichierReportingInf();
            }
            return chargementInfo;
        }

        /// <summary>
        /// Reads the web project's properties from the reportings' properties file
        /// (GetFichierReportingInf): whether the center may post (cCleIsAutoriserPostCenter, false
        /// when not stated). Without the file the flag keeps its value.
        /// </summary>
        protected internal void ChargerPropriete() {
            // The path is worked out again on every call, so each read of IsAutorisePostCenter
            // reads the file from disk and picks up changes made after the project was loaded.
            mrConstante.TChargementInfo chargementInfo = GetFichierReportingInf();
            if (!Borland.Vcl.Units.SysUtils.FileExists(chargementInfo.Fichier)) {
                return;
            }
            // The document is owned by this component, but it is still freed in the finally block
            // so that it does not last as long as the project.
            Borland.Vcl.TXMLDocument document = new Borland.Vcl.TXMLDocument(this);
            try {
                document.LoadFromFile(chargementInfo.Fichier);
                // Reads the text of the child node named cCleIsAutoriserPostCenter under the root
                // element. Text that StrToBoolDef cannot read as a boolean gives false.
                FIsAutoriserPostCenter = Borland.Vcl.Units.SysUtils.StrToBoolDef(document.DocumentElement.ChildNodes[mrConstante.Units.mrConstante.cCleIsAutoriserPostCenter].Text, false);
            } finally {
                document.Free();
            }
        }

        /// <summary>
        /// Reloads the properties file before it answers, so the cached field is only a copy of the
        /// last value read.
        /// </summary>
        internal bool GetIsAutorisePostCenter() {
            ChargerPropriete();
            return FIsAutoriserPostCenter;
        }

        protected internal override bool GetIsProjetWeb() {
            return true;
        }

        public TmrProjetWeb(System.ComponentModel.Component aOwner, mrLogin.TmrLogin aLogin, mrProjet.TmrProjetList aProjetList, string aNom, string aCheminMySystem) : base(aOwner, aLogin, aProjetList, aNom, aCheminMySystem) {
            // Prepares the settings record here; until a Definir* method runs, both converters use
            // whatever this call leaves in it.
            FFormatSettings.__Initialize__();
            FmrReportingList = new mrReporting.TmrReportingList();
            FIsAvertissementVersionReportingDejaFait = false;
            FAdresseCenter = "";
            FIsEmbedded = false;
        }

        public override void Liberer() {
            // The reporting list is released before the base class releases the rest of the
            // project.
            FmrReportingList.Liberer();
            base.Liberer();
        }

        public override void Vider() {
            // Empties the reportings with the same false flag that ChargerReportingList uses, then
            // lets the base class empty its own lists.
            FmrReportingList.Vider(false);
            base.Vider();
        }

        public override void ChargerTout(UAccueil.TfAccueil aAccueil, bool aIsChargerAvecUtilisateur, bool aIsAfficherAccueil, string aCompteurProjet, bool aIsServeurCrypte, mrComponent.TGererErreurChargement aGererErreurChargement, bool aIsChargerCorrespondance) {
            // The welcome form is shown only when asked for and when it is not null; it is hidden
            // the same way after both loads finish.
            if (aIsAfficherAccueil) {
                aAccueil?.Show();
            }
            base.ChargerTout(aAccueil, aIsChargerAvecUtilisateur, aIsAfficherAccueil, aCompteurProjet, aIsServeurCrypte, aGererErreurChargement, aIsChargerCorrespondance);
            // Runs after the base load because ChargerReportingList reads FmrLogin, FmrDossierList
            // and FmrUtilisateur, and passes FmrUtilisateur to every reporting it loads.
            ChargerReportingList(aGererErreurChargement);
            if (aIsAfficherAccueil) {
                aAccueil?.Hide();
            }
        }

        public void ChargerToutWeb() {
            // Loads with users but without a welcome form, counter, encrypted server, error
            // handler or correspondences. Failures while loading reportings therefore go to a null
            // handler.
            ChargerTout((UAccueil.TfAccueil)null, true, false, "", false, (mrComponent.TGererErreurChargement)null, false);
        }
        
        public void ChargerEtInitialiserUtilisateur() {
            // FmrUtilisateur must not be null here. Its name is saved because the reload below
            // replaces the list that the current user object came from.
            string nomUtilisateur = FmrUtilisateur.Nom;
            ChargerUtilisateurList(false, false);
            FmrUtilisateurList.NettoyerModeleAutoriseList();
            // Points FmrUtilisateur back into the freshly loaded list by name, so later code does
            // not keep the object from the old list.
            FmrUtilisateur = FmrUtilisateurList.GetByNom(nomUtilisateur, null);
            // Walks the list from its last index down to 0, so each user gets
            // RajouterFiltreUtilisateurParent once.
            for (int i = FmrUtilisateurList.Count - 1; i >= 0; i--) {
                FmrUtilisateurList[i].RajouterFiltreUtilisateurParent();
            }
        }

        public void DefinirFormatSettingsFrancais() {
            // Each Definir* method overwrites the shared FFormatSettings through the ref
            // parameter. The last one called decides the format for both conversion methods.
            Borland.Vcl.Units.SysUtils.GetLocaleFormatSettings(1036, ref FFormatSettings);
        }

        public void DefinirFormatSettingsUSA() {
            Borland.Vcl.Units.SysUtils.GetLocaleFormatSettings(1033, ref FFormatSettings);
        }

        public void DefinirFormatSettingsGB() {
            Borland.Vcl.Units.SysUtils.GetLocaleFormatSettings(2057, ref FFormatSettings);
        }

        /// <summary>
        /// Reads the value in the process's current format and writes it in the FFormatSettings
        /// format. ConvertirToCultureCourante does the opposite.
        /// </summary>
        public string ConvertirToCultureNavigateur(string aValeur, mrConstante.TChampType aType) {
            string resultat = aValeur;
            // A value that fails any of the three checks against "", cAll and cEmpty is returned
            // as it was given.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur, "") != 0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur, mrConstante.Units.mrConstante.cAll) != 0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur, mrConstante.Units.mrConstante.cEmpty) != 0) {
                if (aType == mrConstante.TChampType.ftmrNumerique) {
                    double valeurNumerique;
                    // If parsing fails, for example "abc" given as a number, resultat keeps the
                    // input text. The value is never rejected.
                    if (Borland.Vcl.Units.SysUtils.TryStrToFloat(aValeur, out valeurNumerique)) {
                        resultat = Borland.Vcl.Units.SysUtils.FloatToStr(valeurNumerique, FFormatSettings);
                    }
                } else if (aType == mrConstante.TChampType.ftmrDate || aType == mrConstante.TChampType.ftmrDateTime) {
                    Borland.Delphi.TDateTime valeurDate;
                    if (Borland.Vcl.Units.SysUtils.TryStrToDateTime(aValeur, out valeurDate)) {
                        resultat = Borland.Vcl.Units.SysUtils.DateTimeToStr(valeurDate, FFormatSettings);
                    }
                }
            }
            return resultat;
        }

        /// <summary>
        /// Reverses ConvertirToCultureNavigateur: it parses with FFormatSettings and formats with
        /// the process default. Any field type not listed in the switch is returned unchanged.
        /// </summary>
        public string ConvertirToCultureCourante(string aValeur, mrConstante.TChampType aType) {
            string resultat = aValeur;
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur, "") != 0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur, mrConstante.Units.mrConstante.cAll) != 0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aValeur, mrConstante.Units.mrConstante.cEmpty) != 0) {
                double valeurNumerique;
                Borland.Delphi.TDateTime valeurDate;
                switch (aType) {
                    case mrConstante.TChampType.ftmrNumerique:
                        if (Borland.Vcl.Units.SysUtils.TryStrToFloat(aValeur, out valeurNumerique, FFormatSettings)) {
                            resultat = Borland.Vcl.Units.SysUtils.FloatToStr(valeurNumerique);
                        }
                        break;
                    case mrConstante.TChampType.ftmrDateTime:
                        if (Borland.Vcl.Units.SysUtils.TryStrToDateTime(aValeur, out valeurDate, FFormatSettings)) {
                            resultat = Borland.Vcl.Units.SysUtils.DateTimeToStr(valeurDate);
                        }
                        break;
                    // Unlike the other direction, pure dates get their own case here, with
                    // TryStrToDate and DateToStr.
                    case mrConstante.TChampType.ftmrDate:
                        if (Borland.Vcl.Units.SysUtils.TryStrToDate(aValeur, out valeurDate, FFormatSettings)) {
                            resultat = Borland.Vcl.Units.SysUtils.DateToStr(valeurDate);
                        }
                        break;
                }
            }
            return resultat;
        }

        public void ChargerReportingList(mrComponent.TGererErreurChargement aGererErreurChargement) {
            // Both lists are emptied first, so calling this method again reloads the reportings
            // and folders instead of adding copies.
            FmrReportingList.Vider(false);
            FmrDossierList.Vider(false);
            Borland.Vcl.TStringList nomReportingList = new Borland.Vcl.TStringList();
            Borland.Vcl.TStringList nomDossierList = new Borland.Vcl.TStringList();
            // Outside a network login both scanners leave their lists empty, so nothing is loaded
            // and the two lists stay empty.
            ClassGetNomReportingList(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrProjetWebMetaclass, nomReportingList, FmrLogin, FCheminMySystem, GetNom());
            ClassGetNomDossierList(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrProjetWebMetaclass, nomDossierList, FmrLogin, FCheminMySystem, GetNom());
            if (UAccueil.Units.UAccueil.fAccueil != null) {
                UAccueil.Units.UAccueil.fAccueil.ChangerLabel(mrResourceString.Units.mrResourceString.rs_ChargementReporting);
            }

            try {
                // Folders are loaded before reportings. Each folder is added to FmrDossierList
                // before its Charger call, so it stays in the list even when loading it fails.
                for (int i = 0; i < nomDossierList.Count; i++) {
                    string nomDossier = nomDossierList.get_Strings(i);
                    mrDossier.TmrDossier dossier = new mrDossier.TmrDossier(this, FmrDossierList, nomDossier, mrConstante.Units.mrConstante.cAdmin);
                    FmrDossierList.Add(dossier);
                    try {
                        dossier.Charger(ClassCreerChargementInfoDossier(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrProjetWebMetaclass, FmrLogin, this, nomDossier));
                    } catch (System.Exception exception) {
                        mrCommun.Units.mrCommun.mrShowMessageTest(exception.Message, false);
                    }

                    if (UAccueil.Units.UAccueil.fAccueil != null) {
                        // Handles pending window messages so the welcome form stays responsive
                        // between items; this is done only when that form exists.
                        Borland.Vcl.Units.Forms.Application.ProcessMessages();
                    }
                }

                // Reportings have no try/catch around Charger. An exception there ends the loop,
                // and the finally block still frees both name lists.
                for (int i = 0; i < nomReportingList.Count; i++) {
                    string nomComplet = nomReportingList.get_Strings(i);
                    mrReporting.TmrReporting reporting = new mrReporting.TmrReporting((System.ComponentModel.Component)this, (mrComponent.TmrList)FmrReportingList, nomComplet);
                    FmrReportingList.Add(reporting);
                    // Splits "folder\name" at the first backslash. For "Ventes\Mensuel", Pos gives
                    // 7, so the folder is LeftStr 6 = "Ventes" and the name is RightStr 14-7 = 7 =
                    // "Mensuel". A root entry has no backslash: Pos gives 0, the folder comes out
                    // empty and the name is the whole string.
                    string nomDossier = Borland.Vcl.Units.StrUtils.LeftStr(nomComplet, Borland.Delphi.Units.System.Pos("\\", nomComplet) - 1);
                    string nomReporting = Borland.Vcl.Units.StrUtils.RightStr(nomComplet, (nomComplet?.Length ?? 0) - Borland.Delphi.Units.System.Pos("\\", nomComplet));
                    reporting.Charger(ClassCreerChargementInfoReporting(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrProjetWebMetaclass, FmrLogin, this, nomDossier, nomReporting), aGererErreurChargement, FmrUtilisateur);
                    if (UAccueil.Units.UAccueil.fAccueil != null) {
                        Borland.Vcl.Units.Forms.Application.ProcessMessages();
                    }
                }
            } finally {
                nomReportingList.Free();
                nomDossierList.Free();
            }
        }

        [Borland.Delphi.TMethod(4u)]
        public static void ClassGetNomReportingList(TmrProjetWebMetaclass Self, Borland.Vcl.TStringList aListe, mrLogin.TmrLogin aLogin, string aChemin, string aNomProjet) {
            int resultatFichier, resultatDossier;
            Borland.Vcl.TSearchRec rechercheDossier = default, rechercheFichier = default;
            // Only a network login is scanned; for any other login the list is left as it was
            // given. The reporting directory is created when missing, so the search always has a
            // directory to run in.
            if (aLogin.IsReseau()) {
                string cheminReporting = mrProjetReadOnly.TmrProjetReadOnly.ClassCheminReporting(Self, aChemin);
                if (!mrCommun.Units.mrCommun.mrDirectoryExists(cheminReporting)) {
                    Borland.Vcl.Units.SysUtils.ForceDirectories(cheminReporting);
                }

                try {
                    // Scans the top level of the reporting directory. The finally block closes the
                    // search handle even when FindFirst finds nothing.
                    resultatDossier = Borland.Vcl.Units.SysUtils.FindFirst(cheminReporting + "*", 63, ref rechercheDossier);
                    if (resultatDossier == 0) {
                        do {
                            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(rechercheDossier.Name, ".") != 0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(rechercheDossier.Name, "..") != 0) {
                                // An entry whose Attr has the 16 bit set is searched as a
                                // subfolder for reporting files. Any other entry is tested as a
                                // root-level reporting file.
                                if ((rechercheDossier.Attr & 16) == 16) {
                                    try {
                                        resultatFichier = Borland.Vcl.Units.SysUtils.FindFirst(cheminReporting + "\\" + rechercheDossier.Name + "\\*" + mrConstante.Units.mrConstante.cExtensionReporting, 63, ref rechercheFichier);
                                        if (resultatFichier == 0) {
                                            do {
                                                // Adds "folder\name" without the extension, the form
                                                // that ChargerReportingList later splits at the
                                                // backslash.
                                                aListe.Add(rechercheDossier.Name + "\\" + mrCommun.Units.mrCommun.DonnerFichierSansExtension(rechercheFichier.Name));
                                                resultatFichier = Borland.Vcl.Units.SysUtils.FindNext(ref rechercheFichier);
                                            } while (resultatFichier == 0);
                                        }
                                    } finally {
                                        // Closes the inner search for each subfolder before the
                                        // outer search moves on.
                                        Borland.Vcl.Units.SysUtils.FindClose(ref rechercheFichier);
                                    }
                                } else {
                                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(mrCommun.Units.mrCommun.mrExtractFileExt(rechercheDossier.Name), mrConstante.Units.mrConstante.cExtensionReporting) == 0) {
                                        // Root-level reportings are added without a folder part
                                        // and without their extension.
                                        aListe.Add(mrCommun.Units.mrCommun.DonnerFichierSansExtension(rechercheDossier.Name));
                                    }
                                }
                            }

                            resultatDossier = Borland.Vcl.Units.SysUtils.FindNext(ref rechercheDossier);
                        } while (resultatDossier == 0);
                    }
                } finally {
                    Borland.Vcl.Units.SysUtils.FindClose(ref rechercheDossier);
                }
            }
        }

        [Borland.Delphi.TMethod(4u)]
        public static void ClassGetNomDossierList(TmrProjetWebMetaclass Self, Borland.Vcl.TStringList aListe, mrLogin.TmrLogin aLogin, string aChemin, string aNomProjet) {
            int resultat;
            Borland.Vcl.TSearchRec recherche = default;
            if (aLogin.IsReseau()) {
                string cheminReporting = mrProjetReadOnly.TmrProjetReadOnly.ClassCheminReporting(Self, aChemin);
                try {
                    resultat = Borland.Vcl.Units.SysUtils.FindFirst(cheminReporting + "*", 63, ref recherche);
                    if (resultat == 0) {
                        do {
                            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(recherche.Name, ".") != 0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(recherche.Name, "..") != 0 && (recherche.Attr & 16) == 16) {
                                aListe.Add(recherche.Name);
                            }

                            resultat = Borland.Vcl.Units.SysUtils.FindNext(ref recherche);
                        } while (resultat == 0);
                    }
                } finally {
                    Borland.Vcl.Units.SysUtils.FindClose(ref recherche);
                }
            }
        }

        /// <summary>
        /// Changes Proprietaire only on reportings already loaded in memory whose NomDossier
        /// compares to aNomDossier with result 0. Nothing is written to disk.
        /// </summary>
        public void RepercuterChangerProprietaire(string aNomDossier, string aNouveauProprietaire) {
            for (int i = 0; i < FmrReportingList.Count; i++) {
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FmrReportingList[i].NomDossier, aNomDossier) == 0) {
                    FmrReportingList[i].Proprietaire = aNouveauProprietaire;
                }
            }
        }

        public override string GetNomReporting(mrReport.TmrReport report) {
            // Finds the page that holds the report and casts the page's Owner to TmrReporting. The
            // report must belong to a loaded page whose owner is a reporting, or the cast fails.
            return ((mrReporting.TmrReporting)Borland.Vcl.TComponentHelper.get_Owner(FmrReportingList.GetPageByReport(report))).Nom;
        }

        public override string GetNomPage(mrReport.TmrReport report) {
            return FmrReportingList.GetPageByReport(report).Nom;
        }

        [Borland.Delphi.TMethod(4u)]
        public static mrConstante.TChargementInfo ClassCreerChargementInfoReporting(TmrProjetWebMetaclass Self, mrLogin.TmrLogin aLogin, mrProjetReadOnly.TmrProjetReadOnly aProjet, string aNomDossier, string aNomReporting) {
            // Outside a network login the record stays at its default, with no file set.
            mrConstante.TChargementInfo chargementInfo = default;
            if (aLogin.IsReseau()) {
                chargementInfo.IsStream = false;
                chargementInfo.Fichier = mrReporting.TmrReporting.ClassGetFichierReporting(mrReporting.TmrReporting.ReportingFactory.gkd, aProjet, aNomDossier, aNomReporting);
            }

            return chargementInfo;
        }

        [Borland.Delphi.TMethod(4u)]
        public static mrConstante.TChargementInfo ClassCreerChargementInfoDossier(TmrProjetWebMetaclass Self, mrLogin.TmrLogin aLogin, mrProjetReadOnly.TmrProjetReadOnly aProjet, string aNomDossier) {
            // Nom is set for every login type; IsStream and Fichier are filled only for a network
            // login.
            mrConstante.TChargementInfo chargementInfo = default;
            chargementInfo.Nom = aNomDossier;
            if (aLogin.IsReseau()) {
                chargementInfo.IsStream = false;
                chargementInfo.Fichier = mrDossier.TmrDossier.ClassGetFichier(mrDossier.TmrDossier.DossierFactory.fyn, aProjet.CheminReporting(), aNomDossier);
            }

            return chargementInfo;
        }

        [Borland.Delphi.TMethod(4u)]
        public static void ClassRenommerReporting(TmrProjetWebMetaclass Self, mrLogin.TmrLogin aLogin, mrProjetReadOnly.TmrProjetReadOnly aProjet, string aNomDossier, string aAncienNom, string aNouveauNom) {
            if (aLogin.IsReseau()) {
                string ancienFichier = mrReporting.TmrReporting.ClassGetFichierReporting(mrReporting.TmrReporting.ReportingFactory.gkd, aProjet, aNomDossier, aAncienNom);
                string nouveauFichier = mrReporting.TmrReporting.ClassGetFichierReporting(mrReporting.TmrReporting.ReportingFactory.gkd, aProjet, aNomDossier, aNouveauNom);
                // If the rename fails the method returns at once, and version control is not
                // changed.
                if (!Borland.Vcl.Units.SysUtils.RenameFile(ancienFichier, nouveauFichier)) {
                    return;
                }
                // For a project under version control the old path is removed and the new one
                // added. The cast requires aProjet to be a TmrProjet.
                if (aProjet.IsSVN) {
                    ((mrProjet.TmrProjet)aProjet).SVNDelete(ancienFichier);
                    ((mrProjet.TmrProjet)aProjet).SVNAdd(nouveauFichier);
                }
            }
        }

        [Borland.Delphi.TMethod(4u)]
        public static void ClassSupprimerReporting(TmrProjetWebMetaclass Self, mrLogin.TmrLogin aLogin, mrProjetReadOnly.TmrProjetReadOnly aProjet, string aNomDossier, string aNomReporting) {
            if (aLogin.IsReseau()) {
                // Deletes the reporting file with true as the second argument; outside a network
                // login nothing is deleted.
                mrCommun.Units.mrCommun.SupprimerFichier(mrReporting.TmrReporting.ClassGetFichierReporting(mrReporting.TmrReporting.ReportingFactory.gkd, aProjet, aNomDossier, aNomReporting), true);
            }
        }

        [Borland.Delphi.TMethod(4u)]
        public static void ClassDeplacerReporting(TmrProjetWebMetaclass Self, mrLogin.TmrLogin aLogin, mrProjetReadOnly.TmrProjetReadOnly aProjet, string aNomReporting, string aAncienDossier, string aNouveauDossier) {
            if (aLogin.IsReseau()) {
                string ancienFichier;
                // An empty folder name means the reporting sits directly in the reporting
                // directory. For example, name "X", old folder "A" and new folder "" move base\A\X
                // plus the extension to base\X plus the extension.
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aAncienDossier, "") != 0) {
                    ancienFichier = aProjet.CheminReporting() + aAncienDossier + "\\" + aNomReporting + mrConstante.Units.mrConstante.cExtensionReporting;
                } else {
                    ancienFichier = aProjet.CheminReporting() + aNomReporting + mrConstante.Units.mrConstante.cExtensionReporting;
                }

                string nouveauFichier;
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNouveauDossier, "") != 0) {
                    nouveauFichier = aProjet.CheminReporting() + aNouveauDossier + "\\" + aNomReporting + mrConstante.Units.mrConstante.cExtensionReporting;
                } else {
                    nouveauFichier = aProjet.CheminReporting() + aNomReporting + mrConstante.Units.mrConstante.cExtensionReporting;
                }

                // The Windows CopyFile call with false overwrites a file already at the target. If
                // the copy fails the method returns and the source is left in place.
                if (!Borland.Vcl.Units.Windows.CopyFile(ancienFichier, nouveauFichier, false)) {
                    return;
                }
                // Under version control the old file is removed through SVNDelete and the new one
                // added. Otherwise the source file is deleted directly, which turns the copy into
                // a move.
                if (aProjet.IsSVN) {
                    ((mrProjet.TmrProjet)aProjet).SVNDelete(ancienFichier);
                    ((mrProjet.TmrProjet)aProjet).SVNAdd(nouveauFichier);
                }
                else {
                    Borland.Vcl.Units.Windows.DeleteFile(ancienFichier);
                }
            }
        }

        /// <summary>
        /// Gives read-only access to the loaded reportings; the list object itself is still shared
        /// and can be changed.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public mrReporting.TmrReportingList mrReportingList {
            get {
                return FmrReportingList;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsAvertissementVersionReportingDejaFait {
            get {
                return FIsAvertissementVersionReportingDejaFait;
            }
            set {
                FIsAvertissementVersionReportingDejaFait = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string AdresseCenter {
            get {
                return FAdresseCenter;
            }
            set {
                FAdresseCenter = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string CheminCenter {
            get {
                return FCheminCenter;
            }
            set {
                FCheminCenter = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsEmbedded {
            get {
                return FIsEmbedded;
            }
            set {
                FIsEmbedded = value;
            }
        }

        /// <summary>
        /// Each read reloads the properties file through GetIsAutorisePostCenter, so reading it in
        /// a loop means repeated file access.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsAutorisePostCenter {
            get {
                return GetIsAutorisePostCenter();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TFormatSettings MyFormatSettings {
            get {
                // The getter calls the helper on the local before returning it, and the setter
                // calls it on the field after storing the value.
                Borland.Vcl.TFormatSettings formatSettings = FFormatSettings;
                formatSettings.__nc8d204cec111633a37a5c28c();
                return formatSettings;
            }
            set {
                FFormatSettings = value;
                FFormatSettings.__nc8d204cec111633a37a5c28c();
            }
        }

        /// <summary>
        /// Makes sure the class constructor of mrProjetWeb.Units.mrProjetWeb has run before this
        /// type is used.
        /// </summary>
        static TmrProjetWeb() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjetWeb.Units.mrProjetWeb).TypeHandle);
        }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class TmrProjetWebMetaclass : mrProjetDossier.TmrProjetDossier.TmrProjetDossierFactory {
            /// <summary>
            /// Set once by the static constructor to the single instance of this metaclass.
            /// </summary>
            public static TmrProjetWebMetaclass gkb;
            public TmrProjetWebMetaclass() {
                // Records TmrProjetWeb as the type built, with giz as the parent factory.
                FInstanceTypeHandle = typeof(TmrProjetWeb).TypeHandle;
                FClassParent = mrProjetDossier.TmrProjetDossier.TmrProjetDossierFactory.giz;
            }

            static TmrProjetWebMetaclass() {
                gkb = new TmrProjetWebMetaclass();
                // Runs the TmrProjetWeb class constructor after gkb exists; that constructor in
                // turn forces the unit class constructor to run.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrProjetWeb).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component aOwner, mrLogin.TmrLogin aLogin, mrProjet.TmrProjetList aProjetList, string aNom, string aCheminMySystem) {
                // Builds the project with the same five arguments that the base constructor
                // receives.
                return new TmrProjetWeb(aOwner, aLogin, aProjetList, aNom, aCheminMySystem);
            }

            public override void ClassRenommerDossier(mrLogin.TmrLogin aLogin, mrProjetReadOnly.TmrProjetReadOnly aProjet, string aChemin, string aAncienNom, string aNouveauNom) {
                // Rename and delete of folders reach the base class only for a network login; for
                // any other login the call does nothing.
                if (aLogin.IsReseau()) {
                    base.ClassRenommerDossier(aLogin, aProjet, aChemin, aAncienNom, aNouveauNom);
                }
            }

            public override void ClassSupprimerDossier(mrLogin.TmrLogin aLogin, mrProjetReadOnly.TmrProjetReadOnly aProjet, string aChemin, string aNomDossier) {
                if (aLogin.IsReseau()) {
                    base.ClassSupprimerDossier(aLogin, aProjet, aChemin, aNomDossier);
                }
            }
        }
    }
}
