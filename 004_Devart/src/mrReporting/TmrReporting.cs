/*
 * Models one reporting: an ordered page list whose reports are flattened by RemplirReportList for
 * every cross-page lookup, plus recipients, descriptions, a publication window, a language and
 * display flags. Charger fills it from an XML document after access checks on the logged-in user.
 * When FIsOverrideCharger is false it keeps only the header data and stores the load info, so
 * VerifierChargement can load the pages later. Setters raise FIsModified only on a real change.
 * Rename, type-change and check methods walk all reports to keep zone, list and prompt references
 * consistent, and FormuleRecursive and LeTestEstRecursif call each other to reject references to
 * absent reports or loops back to the edited one.
 */
namespace mrReporting {
    using System;
    using Borland.Delphi;
    using Borland.Vcl;

    /// <summary>
    /// component
    /// </summary>
    public class TmrReporting : mrDestinataireOwner.TmrDestinataireOwner {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal bool FIsLangueUtilisateur;
        /// <summary>
        /// Dirty flag behind IsModified. The Set methods raise it only when the stored value really
        /// changes, and VerifierFiltreZone raises it when it switches a filter off. Charger clears
        /// it on entry and, after a full load, overwrites it with FIsModeleSourceModified.
        /// </summary>
        protected internal bool FIsModified;
        /// <summary>
        /// Language picked for this reporting itself. GetmrLangue returns it only while
        /// FIsLangueUtilisateur is false. Charger sets it to null when the project has no active
        /// languages or when the user's language is chosen, so null is a normal value here.
        /// </summary>
        protected internal global::mrComponent.TmrLangue FmrLangue;

        /// <summary>
        /// Publishable unless a rule excludes today. With FIsDebutPublication set, the start date
        /// must be on or before Date(); with FIsFinPublication set, the end date must be on or
        /// after it. Both flags off gives true whatever the dates. Example: start enabled on the
        /// 10th and today the 5th fails 10th &lt;= 5th, so the result is false. With only the end
        /// enabled on the 5th and today the 5th, 5th &gt;= 5th holds, so the result is true.
        /// </summary>
        internal bool GetIsPubliable() {
            // Date() carries no time of day, while the stored dates may carry one: the setters
            // keep the full value and Charger's new format is parsed as a number. A start date of
            // today at 14:00 therefore compares as later than today and keeps the reporting
            // unpublishable until the next day.
            return (!((FIsDebutPublication == true) && !(FDateDebutPublication <= Borland.Vcl.Units.SysUtils.Date()))) && 
                   (!((FIsFinPublication == true) && !(FDateFinPublication >= Borland.Vcl.Units.SysUtils.Date())));
        }
        
        /// <summary>
        /// Joins the ErreurChargement text of every report on every page, in page order and then
        /// report order, one message per line. Reports whose text is empty add nothing, so a
        /// cleanly loaded reporting gives an empty string.
        /// </summary>
        internal string GetErreurChargement() {
            int I;
            int J;
            int B;
            int DernierePage;
            string Result = "";
            int A = 0;
            DernierePage = FmrPageList.Count - 1;
            I = A;
            if (DernierePage >= I) {
                DernierePage = (DernierePage + 1);
                do {
                    int C = 0;
                    J = FmrPageList[I].mrReportList.Count - 1;
                    B = C;
                    if (J >= B) {
                        J = (J + 1);
                        do {
                            // A report contributes only when the comparison call on its text
                            // against the empty string returns non-zero, so empty texts leave no
                            // blank lines.
                            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FmrPageList[I].mrReportList[B].ErreurChargement, "") != 0) {
                                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Result, "") != 0) {
                                    // The CR LF is added before a message only once Result already
                                    // holds text. Two errors "a" and "b" therefore give "a\r\nb",
                                    // with no leading or trailing break.
                                    Result = (Result + ("\r" + "\n"));
                                }
                                Result = (Result + FmrPageList[I].mrReportList[B].ErreurChargement);
                            }
                            B = (B + 1);
                        }
                        while (B != J);
                    }
                    I = (I + 1);
                }
                while (I != DernierePage);
            }
            return Result;
        }
        
        /// <summary>
        /// Effective language. While FIsLangueUtilisateur is true it ignores FmrLangue and reads
        /// the default language of the owning project's current user. Its result can therefore
        /// change when that user changes, without this object being touched.
        /// </summary>
        internal mrComponent.TmrLangue GetmrLangue() {
            mrComponent.TmrLangue Result;
            if (FIsLangueUtilisateur == true) {
                // Requires the owner to be a TmrProjet whose mrUtilisateur is set; the cast throws
                // for an owner of any other type.
                Result = ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).mrUtilisateur.mrLangueParDefaut;
            }
            else {
                Result = FmrLangue;
            }
            return Result;
        }
        
        /// <summary>
        /// Every property setter in this group follows the same rule. Assigning the value already
        /// held does nothing and leaves FIsModified as it was; only an actual change stores the
        /// value and marks the reporting modified. Because of this, Clone's copies through
        /// IsResponsive, IsActualisationAuto and IsMettreAJourReport mark the clone modified only
        /// when the copied value differs from the clone's constructor default.
        /// </summary>
        internal void SetIsResponsive(bool Value) {
            if ((FIsResponsive != Value)) {
                FIsResponsive = Value;
                FIsModified = true;
            }
        }
        
        internal void SetIsActualisationAuto(bool Value) {
            if ((FIsActualisationAuto != Value)) {
                FIsActualisationAuto = Value;
                FIsModified = true;
            }
        }
        
        internal void SetIsSansEntete(bool Value) {
            if ((FIsSansEntete != Value)) {
                FIsSansEntete = Value;
                FIsModified = true;
            }
        }
        
        internal void SetIsMasquerOnglet(bool Value) {
            if ((FIsMasquerOnglet != Value)) {
                FIsMasquerOnglet = Value;
                FIsModified = true;
            }
        }
        
        internal void SetIsMettreAJourReport(bool Value) {
            if ((FIsMettreAJourReport != Value)) {
                FIsMettreAJourReport = Value;
                FIsModified = true;
            }
        }
        
        internal void SetIsMasquerBorduresReports(bool Value) {
            if ((FIsMasquerBorduresReports != Value)) {
                FIsMasquerBorduresReports = Value;
                FIsModified = true;
            }
        }

        /// <summary>
        /// Compares only the date parts through DateOf, so a change to the time of day alone is
        /// ignored. Moving from the 3rd at 09:00 to the 3rd at 17:00 neither stores the new value
        /// nor marks the reporting modified; moving to the 4th does both.
        /// </summary>
        internal void SetDateDebutPublication(Borland.Delphi.TDateTime Value) {
            if ((!Borland.Vcl.Units.DateUtils.DateOf(FDateDebutPublication).Equals(Borland.Vcl.Units.DateUtils.DateOf(Value)))) {
                // The full value is stored, time of day included, and GetIsPubliable compares it
                // with Date() as it stands.
                FDateDebutPublication = Value;
                FIsModified = true;
            }
        }
        
        /// <summary>
        /// Same date-part rule as SetDateDebutPublication, applied to the end of the publication
        /// window.
        /// </summary>
        internal void SetDateFinPublication(Borland.Delphi.TDateTime Value) {
            if ((!Borland.Vcl.Units.DateUtils.DateOf(FDateFinPublication).Equals(Borland.Vcl.Units.DateUtils.DateOf(Value)))) {
                FDateFinPublication = Value;
                FIsModified = true;
            }
        }

        /// <summary>
        /// Switching this flag on makes GetIsPubliable enforce FDateDebutPublication. Switching it
        /// off makes that date irrelevant but does not clear it.
        /// </summary>
        internal void SetIsDebutPublication(bool Value) {
            if ((FIsDebutPublication != Value)) {
                FIsDebutPublication = Value;
                FIsModified = true;
            }
        }
        
        /// <summary>
        /// Counterpart for the end date: while this flag is false, FDateFinPublication is kept but
        /// GetIsPubliable ignores it.
        /// </summary>
        internal void SetIsFinPublication(bool Value) {
            if ((FIsFinPublication != Value)) {
                FIsFinPublication = Value;
                FIsModified = true;
            }
        }
        
        /// <summary>
        /// Besides storing the flag, pushes the same value into IsLangueUtilisateur of every report
        /// on every page, so the reports follow the reporting. The push and the modified mark
        /// happen only when the flag really changes.
        /// </summary>
        internal void SetIsLangueUtilisateur(bool Value) {
            int I;
            int J;
            mrReport.TmrReportList Liste;
            if ((FIsLangueUtilisateur != Value)) {
                FIsLangueUtilisateur = Value;
                // A temporary list, refilled by RemplirReportList from all pages and freed once
                // the loop is done, serves only to reach every report.
                Liste = new mrReport.TmrReportList();
                RemplirReportList(Liste);
                int A = 0;
                J = Liste.Count - 1;
                I = A;
                if (J >= I) {
                    J = (J + 1);
                    do {
                        Liste[I].IsLangueUtilisateur = Value;
                        I = (I + 1);
                    }
                    while (I != J);
                }
                Liste.Free();
                FIsModified = true;
            }
        }
        
        /// <summary>
        /// Stores the reporting's own language and copies it into mrLangue of every report.
        /// object.Equals treats two nulls as equal, so clearing a language that is already empty
        /// does nothing. A different instance, or null replacing a language, triggers the copy and
        /// marks the reporting modified.
        /// </summary>
        internal void SetmrLangue(mrComponent.TmrLangue Value) {
            int I;
            int J;
            mrReport.TmrReportList Liste;
            if ((!object.Equals(FmrLangue,Value))) {
                FmrLangue = Value;
                Liste = new mrReport.TmrReportList();
                RemplirReportList(Liste);
                int A = 0;
                J = Liste.Count - 1;
                I = A;
                if (J >= I) {
                    J = (J + 1);
                    do {
                        Liste[I].mrLangue = Value;
                        I = (I + 1);
                    }
                    while (I != J);
                }
                Liste.Free();
                FIsModified = true;
            }
        }
        
        internal void SetIsAfficherBoutonExportParDefaut(bool Value) {
            if ((FIsAfficherBoutonExportParDefaut != Value)) {
                FIsAfficherBoutonExportParDefaut = Value;
                FIsModified = true;
            }
        }
        
        /// <summary>
        /// Charger also assigns through the FeuilleStyleCSS property, so loading a sheet that
        /// differs from the current value runs this setter and raises FIsModified. The full-load
        /// path later resets the flag from FIsModeleSourceModified.
        /// </summary>
        internal void SetFeuilleStyleCSS(string Value) {
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FFeuilleStyleCSS, Value) != 0)) {
                FFeuilleStyleCSS = Value;
                FIsModified = true;
            }
        }
        
        /// <summary>
        /// Same change-only rule for the enum that places the tab shared by all pages. Charger
        /// writes the field directly and falls back to cDefautPositionOngletToutesPages when the
        /// XML holds no value.
        /// </summary>
        internal void SetPositionOngletToutesPages(mrConstante.TPositionOngletToutesPages Value) {
            if ((FPositionOngletToutesPages != Value)) {
                FPositionOngletToutesPages = Value;
                FIsModified = true;
            }
        }
        
        /// <summary>
        /// Replaces only the header page reference; the page is neither added to nor removed from
        /// FmrPageList here. The old-format path in Charger, by contrast, inserts a loaded header
        /// page at index 0.
        /// </summary>
        internal void SetmrPageEntete(mrPage.TmrPage Value) {
            if ((!object.Equals(FmrPageEntete,Value))) {
                FmrPageEntete = Value;
                FIsModified = true;
            }
        }
        
        /// <summary>
        /// Compares against the current comma text rebuilt by GetmrTraductionListCommaText, so a
        /// value that serialises the same is ignored. The flag is raised through the IsModified
        /// property, which writes FIsModified directly.
        /// </summary>
        protected internal override void SetmrTraductionListCommaText(string Value) {
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.GetmrTraductionListCommaText(), Value) != 0)) {
                base.SetmrTraductionListCommaText(Value);
                IsModified = true;
            }
        }
        
        /// <summary>
        /// Tests against FProprietaire before delegating, so the base setter runs, and the
        /// reporting is marked modified, only for a different owner name. Charger writes
        /// FProprietaire directly and so bypasses both this check and the flag.
        /// </summary>
        protected internal override void SetProprietaire(string Value) {
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FProprietaire, Value) != 0)) {
                base.SetProprietaire(Value);
                FIsModified = true;
            }
        }

        /// <summary>
        /// Default path: creates empty page and recipient lists and a description list, takes each
        /// display setting from its mrConstante default and sets both publication dates to today.
        /// It ends with FIsModified false, so a new reporting starts unmodified. FNomDossier stays
        /// empty, which puts the file directly under the project's reporting path.
        /// </summary>
        public TmrReporting(System.ComponentModel.Component aOwner) : base(aOwner) {
            FNomDossier = "";
            FmrPageList = new mrPage.TmrPageList();
            FmrDestinataireList = new mrUtilisateur.TmrUtilisateurList();
            FIsModeleSourceModified = false;
            // New reportings get cDefautIsResponsive_NouveauReporting, while Charger falls back to
            // cDefautIsResponsive_Compatibilite for files without the flag, so the two paths can
            // give different values.
            FIsResponsive = mrConstante.Units.mrConstante.cDefautIsResponsive_NouveauReporting;
            FIsActualisationAuto = mrConstante.Units.mrConstante.cDefautIsActualisationAuto;
            FIsSansEntete = mrConstante.Units.mrConstante.cDefautIsSansEntete;
            FIsMasquerOnglet = mrConstante.Units.mrConstante.cDefautIsMasquerOnglet;
            FDescriptionList = new Borland.Vcl.TStringList();
            FIsMasquerBorduresReports = mrConstante.Units.mrConstante.cDefautIsMasquerBorduresReports;
            FIsDebutPublication = mrConstante.Units.mrConstante.cDefautIsDebutPublication;
            FIsFinPublication = mrConstante.Units.mrConstante.cDefautIsFinPublication;
            // Both dates start at today's date with no time part. With the publication flags at
            // their defaults, they matter to GetIsPubliable only once IsDebutPublication or
            // IsFinPublication is switched on.
            FDateDebutPublication = Borland.Vcl.Units.SysUtils.Date();
            FDateFinPublication = Borland.Vcl.Units.SysUtils.Date();
            FIsMettreAJourReport = mrConstante.Units.mrConstante.cDefautIsMettreAJourReport;
            FIsAfficherBoutonExportParDefaut = mrConstante.Units.mrConstante.cDefautIsAfficherBoutonExportParDefaut;
            FFeuilleStyleCSS = mrConstante.Units.mrConstante.cDefautFeuilleStyleCSS;
            FPositionOngletToutesPages = mrConstante.Units.mrConstante.cDefautPositionOngletToutesPages;
            // FIsCharged and FIsOverrideCharger start from their mrConstante defaults, which
            // decide whether the first Charger call loads the pages at once or defers them.
            FIsCharged = mrConstante.Units.mrConstante.cDefautIsCharged;
            FIsOverrideCharger = mrConstante.Units.mrConstante.cDefautIsOverrideCharger;
            FIsModified = false;
        }
        
        /// <summary>
        /// Named path: the part of aNom before the first backslash becomes the folder and the rest
        /// becomes the name. The same defaults as in the one-argument constructor are then applied.
        /// </summary>
        public TmrReporting(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom) {
            FNomDossier = "";
            // Pos is 1-based and returns 0 when there is no backslash. Example: "Ventes\Budget"
            // has length 13 and I = 7, so RightStr keeps 13 - 7 = 6 characters ("Budget") and
            // LeftStr keeps 7 - 1 = 6 ("Ventes"). Only the first backslash splits, so "a\b\c"
            // gives folder "a" and name "b\c".
            int I = Borland.Delphi.Units.System.Pos("\\", aNom);
            // Without a backslash, the name stored by the base constructor stands as given and
            // FNomDossier stays empty.
            if ((I != 0)) {
                // SetNom replaces the name the base constructor stored from the full aNom.
                this.SetNom(Borland.Vcl.Units.StrUtils.RightStr(aNom, (aNom.Length - I)));
                FNomDossier = Borland.Vcl.Units.StrUtils.LeftStr(aNom, (I - 1));
            }
            FmrPageList = new mrPage.TmrPageList();
            FmrDestinataireList = new mrUtilisateur.TmrUtilisateurList();
            FIsModeleSourceModified = false;
            FIsResponsive = mrConstante.Units.mrConstante.cDefautIsResponsive_NouveauReporting;
            FIsActualisationAuto = mrConstante.Units.mrConstante.cDefautIsActualisationAuto;
            FIsSansEntete = mrConstante.Units.mrConstante.cDefautIsSansEntete;
            FIsMasquerOnglet = mrConstante.Units.mrConstante.cDefautIsMasquerOnglet;
            FIsMasquerBorduresReports = mrConstante.Units.mrConstante.cDefautIsMasquerBorduresReports;
            FDescriptionList = new Borland.Vcl.TStringList();
            FIsDebutPublication = mrConstante.Units.mrConstante.cDefautIsDebutPublication;
            FIsFinPublication = mrConstante.Units.mrConstante.cDefautIsFinPublication;
            FDateDebutPublication = Borland.Vcl.Units.SysUtils.Date();
            FDateFinPublication = Borland.Vcl.Units.SysUtils.Date();
            FIsAfficherBoutonExportParDefaut = mrConstante.Units.mrConstante.cDefautIsAfficherBoutonExportParDefaut;
            FFeuilleStyleCSS = mrConstante.Units.mrConstante.cDefautFeuilleStyleCSS;
            FPositionOngletToutesPages = mrConstante.Units.mrConstante.cDefautPositionOngletToutesPages;
            FIsModified = false;
            FIsCharged = mrConstante.Units.mrConstante.cDefautIsCharged;
            FIsOverrideCharger = mrConstante.Units.mrConstante.cDefautIsOverrideCharger;
        }

        /// <summary>
        /// This constructor and the two below run only the base constructor. The fields this class
        /// sets elsewhere keep their C# defaults: null lists and false flags.
        /// </summary>
        public TmrReporting(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList) {
        }

        public TmrReporting(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText) {
        }

        public TmrReporting() {
        }
        
        /// <summary>
        /// Builds a copy named aNom with the same owner and list. The settings are copied one by
        /// one, each page is cloned into the new reporting, and the recipient list is replaced by a
        /// clone of this one.
        /// </summary>
        public TmrReporting Clone(string aNom) {
            int I;
            int J;
            // Going through the three-argument constructor means aNom is split on its first
            // backslash. The clone's folder therefore comes from aNom, not from this reporting's
            // FNomDossier.
            TmrReporting Result = new TmrReporting(Borland.Vcl.TComponentHelper.get_Owner(this), FList, aNom);
            Result.FProprietaire = this.FProprietaire;
            // IsResponsive, IsActualisationAuto and IsMettreAJourReport go through their setters,
            // so the clone is marked modified whenever one of them differs from the constructor
            // default. The other settings are written straight into the fields and do not touch
            // the flag.
            Result.IsResponsive = FIsResponsive;
            Result.IsActualisationAuto = FIsActualisationAuto;
            Result.FIsSansEntete = FIsSansEntete;
            Result.FIsMasquerOnglet = FIsMasquerOnglet;
            // Descriptions are copied by value through a comma-text round trip into the clone's
            // own string list, so later edits to one reporting's descriptions do not reach the
            // other.
            Result.FDescriptionList.CommaText = FDescriptionList.CommaText;
            Result.FIsMasquerBorduresReports = FIsMasquerBorduresReports;
            Result.FIsDebutPublication = FIsDebutPublication;
            Result.FIsFinPublication = FIsFinPublication;
            Result.FDateDebutPublication = FDateDebutPublication;
            Result.FDateFinPublication = FDateFinPublication;
            Result.IsMettreAJourReport = FIsMettreAJourReport;
            Result.FIsAfficherBoutonExportParDefaut = FIsAfficherBoutonExportParDefaut;
            Result.FFeuilleStyleCSS = FFeuilleStyleCSS;
            Result.FPositionOngletToutesPages = FPositionOngletToutesPages;
            // The language fields are written directly, which skips the per-report propagation
            // that SetmrLangue and SetIsLangueUtilisateur would perform.
            Result.FmrLangue = FmrLangue;
            Result.FIsLangueUtilisateur = FIsLangueUtilisateur;
            int A = 0;
            J = FmrPageList.Count - 1;
            I = A;
            if (J >= I) {
                J = (J + 1);
                do {
                    // Each page is cloned with the new reporting as owner and keeps its own name.
                    // The page just added, found at Count - 1, then has its List pointed at the
                    // clone's page list.
                    Result.mrPageList.Add(FmrPageList[I].Clone(Result, FmrPageList[I].Nom));
                    Result.mrPageList[(Result.mrPageList.Count - 1)].List = Result.mrPageList;
                    I = (I + 1);
                }
                while (I != J);
            }
            // The recipient list created by the constructor is released before the field is
            // replaced with a clone of this reporting's recipients.
            Result.mrDestinataireList.Liberer();
            Result.FmrDestinataireList = FmrDestinataireList.Clone();
            // The stored load info is copied, so a Charger run started by VerifierChargement on
            // the clone reads the same source.
            Result.FPourChargementChargementInfo = FPourChargementChargementInfo;
            return Result;
        }

        /// <summary>
        /// Releases the pages through their list, then runs Clear on the recipients rather than
        /// Liberer; Charger takes those entries from the project's user list. The base class
        /// finishes last.
        /// </summary>
        public override void Liberer() {
            FmrPageList.Liberer();
            FmrDestinataireList.Clear();
            base.Liberer();
        }

        /// <summary>
        /// Deletes the file at the path GetFichierReporting builds from the current folder and
        /// name, passing true to SupprimerFichier, then runs the base deletion.
        /// </summary>
        public override void Supprimer() {
            mrCommun.Units.mrCommun.SupprimerFichier(this.GetFichierReporting(""), true);
            base.Supprimer();
        }

        /// <summary>
        /// Builds a reporting file path from the project's CheminReporting, an optional folder and
        /// the name, ending with cExtensionReporting. With an empty folder the name sits directly
        /// under that path; otherwise a backslash joins folder and name. Example: folder "Ventes"
        /// and name "Budget" give CheminReporting() + "Ventes\Budget" + the extension. No separator
        /// is added after CheminReporting(), so its result must already end with one.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassGetFichierReporting(ReportingFactory Self, mrProjetReadOnly.TmrProjetReadOnly aProjet, string aNomDossier, string aNom) {
            string Result;
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNomDossier, "") == 0)) {
                Result = (aProjet.CheminReporting() + aNom + mrConstante.Units.mrConstante.cExtensionReporting);
            }
            else {
                Result = (aProjet.CheminReporting() + aNomDossier + "\\" + aNom + mrConstante.Units.mrConstante.cExtensionReporting);
            }
            return Result;
        }
        
        /// <summary>
        /// With no argument, gives this reporting's own path. With aNouveauNom, gives the path the
        /// reporting would have under that name in the same folder, leaving FNom unchanged.
        /// </summary>
        public string GetFichierReporting(string aNouveauNom = "") {
            string Result;
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNouveauNom, "") == 0)) {
                // The owner is cast to TmrProjet here, so this call needs a project owner.
                Result = ClassGetFichierReporting(((ReportingFactory)(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this))), ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))), FNomDossier, FNom);
            }
            else {
                Result = ClassGetFichierReporting(((ReportingFactory)(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this))), ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))), FNomDossier, aNouveauNom);
            }
            return Result;
        }

        /// <summary>
        /// Clears aListe, then appends every report of every page, in page order and, within a
        /// page, in report order. Name searches over this flattened list therefore find the first
        /// match in that order.
        /// </summary>
        public void RemplirReportList(mrReport.TmrReportList aListe) {
            int I;
            int J;
            int B;
            int DernierePage;
            // The caller's list is emptied first, so passing a list that already holds reports
            // replaces them instead of appending to them.
            aListe.Clear();
            int A = 0;
            DernierePage = FmrPageList.Count - 1;
            I = A;
            if (DernierePage >= I) {
                DernierePage = (DernierePage + 1);
                do {
                    int C = 0;
                    J = FmrPageList[I].mrReportList.Count - 1;
                    B = C;
                    if (J >= B) {
                        J = (J + 1);
                        do {
                            aListe.Add(FmrPageList[I].mrReportList[B]);
                            B = (B + 1);
                        }
                        while (B != J);
                    }
                    I = (I + 1);
                }
                while (I != DernierePage);
            }
        }
        
        /// <summary>
        /// Computes a name unique across all pages, not only within one page, by letting the
        /// flattened report list choose it from aNomDefaut. aIsForcer1 is passed through unchanged.
        /// </summary>
        public string NouveauNomReport(string aNomDefaut, bool aIsForcer1) {
            string Result;
            mrReport.TmrReportList Liste = new mrReport.TmrReportList();
            RemplirReportList(Liste);
            Result = Liste.NouveauNom(null, aNomDefaut, aIsForcer1);
            Liste.Free();
            return Result;
        }
        
        /// <summary>
        /// Creates a report in aReportList with a name from NouveauNomReport and copies this
        /// reporting's language flag and language into it, so a new report starts with the
        /// reporting's language choice.
        /// </summary>
        public mrReport.TmrReport CreateReport(mrReport.TmrReportList aReportList, string aNomDefaut, bool aIsForcer1) {
            mrReport.TmrReport Result = new mrReport.TmrReport(Borland.Vcl.TComponentHelper.get_Owner(this), aReportList, NouveauNomReport(aNomDefaut, aIsForcer1));
            Result.IsLangueUtilisateur = FIsLangueUtilisateur;
            Result.mrLangue = FmrLangue;
            return Result;
        }

        /// <summary>
        /// Loads settings from the XML in aChargementInfo in stages, with an early return at each
        /// access gate. It reads the version warning, owner, recipients, descriptions, publication
        /// window, language and translations. Then, only when FIsOverrideCharger is true, it reads
        /// the pages, header page and display flags, checks each report and gives it the
        /// reporting's language; otherwise it records the load info for VerifierChargement. An
        /// early return leaves the later stages unread.
        /// </summary>
        public void Charger(mrConstante.TChargementInfo aChargementInfo, mrComponent.TGererErreurChargement aGererErreurChargement, mrUtilisateur.TmrUtilisateur aUtilisateurLoggued) {
            int I;
            int J;
            int K;
            int DernierReport;
            int DernierePage;
            mrReport.TmrReportList Liste;
            // Cleared first, so every exit, including the early returns and the empty-stream case,
            // leaves the reporting unmodified unless a later step raises the flag again.
            FIsModified = false;
            // A stream flagged as empty skips all reading, and no field other than FIsModified
            // changes.
            if (!((aChargementInfo.IsStream && aChargementInfo.IsStreamVide))) {
                // The document is created with this reporting as its owner component and is freed
                // in the finally block below.
                Borland.Vcl.TXMLDocument XMLDocument = new Borland.Vcl.TXMLDocument(this);
                // The DOM vendor named by cNomDOMVendor is chosen before the document is made
                // active.
                XMLDocument.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
                XMLDocument.Active = true;
                if (!aChargementInfo.IsStream) {
                    // An absent file ends the load silently and leaves the reporting as it was; no
                    // error is reported.
                    if (!Borland.Vcl.Units.SysUtils.FileExists(aChargementInfo.Fichier)) {
                        return;
                    }
                    try {
                        XMLDocument.LoadFromFile(aChargementInfo.Fichier);
                    }
                    catch (Exception e) {
                        // A read failure is rethrown as ExceptionDetail, with the formatted
                        // rs_ProblemeLectureFichier message naming the file and the original
                        // exception message kept as the detail.
                        throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] { aChargementInfo.Fichier }), e.Message);
                    }
                }
                try {
                    // Version warning, outside the center mode only. It fires when the file
                    // carries cCleVersion and comparing the first five characters of GetVersion()
                    // with the first five of the file's value returns below zero.
                    // IsAvertissementVersionReportingDejaFait is set before warning, so later
                    // reportings of the same project skip the warning.
                    if ((!mrCommun.Units.mrCommun.GetIsCenter()
                                && ((!((mrProjetWeb.TmrProjetWeb)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsAvertissementVersionReportingDejaFait 
                                        && (XMLDocument.DocumentElement.HasAttribute(mrConstante.Units.mrConstante.cCleVersion) 
                                                && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5), Borland.Vcl.Units.StrUtils.LeftStr(Borland.Vcl.OleVariantHelper.op_Implicit(XMLDocument.DocumentElement[mrConstante.Units.mrConstante.cCleVersion]), 5)) < 0))))))
                    {
                        ((mrProjetWeb.TmrProjetWeb)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsAvertissementVersionReportingDejaFait = true;
                        // With a callback, the message goes to aGererErreurChargement. Without
                        // one, as when VerifierChargement calls this method, a modal information
                        // dialog is shown.
                        if ((aGererErreurChargement != null)) {
                            aGererErreurChargement(this, Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ReportingCreeVersionSuperieure, new object[] { Borland.Vcl.Units.StrUtils.LeftStr(Borland.Vcl.OleVariantHelper.op_Implicit(XMLDocument.DocumentElement[mrConstante.Units.mrConstante.cCleVersion]), 5), Borland.Vcl.Units.StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5) }));
                        }
                        else {
                            mrCommun.Units.mrCommun.mrMessageDlg(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ReportingCreeVersionSuperieure, new object[] { Borland.Vcl.Units.StrUtils.LeftStr(Borland.Vcl.OleVariantHelper.op_Implicit(XMLDocument.DocumentElement[mrConstante.Units.mrConstante.cCleVersion]), 5), Borland.Vcl.Units.StrUtils.LeftStr(mrConstante.Units.mrConstante.GetVersion(), 5) }), Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
                        }
                    }
                    // The owner name is taken from cCleCreateurDiffusion only when that node has
                    // text, so an empty node keeps the current FProprietaire.
                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleCreateurDiffusion)].Text, "") != 0)) {
                        FProprietaire = XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleCreateurDiffusion)].Text;
                    }
                    // Access gate outside the center mode: a user who is neither an admin nor the
                    // owner stops the load here, after only the owner name has been read.
                    // aUtilisateurLoggued must not be null.
                    if ((!mrCommun.Units.mrCommun.GetIsCenter()
                                && ((!aUtilisateurLoggued.IsAdmin 
                                        && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aUtilisateurLoggued.Nom, FProprietaire) != 0))))) {
                        return;
                    }
                    // The recipients are rebuilt from scratch: each child text of
                    // cCleDestinataireList is resolved by name in the project's user list.
                    FmrDestinataireList.Clear();
                    int E = 0;
                    J = XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDestinataireList)].ChildNodes.Count - 1;
                    I = E;
                    if (J >= I) {
                        J = (J + 1);
                        do {
                            // Entries that come back null from GetByNom stay in the list only
                            // until the backward loop below removes them.
                            FmrDestinataireList.Add(((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).mrUtilisateurList.GetByNom(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDestinataireList)].ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(I)].Text, null));
                            I = (I + 1);
                        }
                        while (I != J);
                    }
                    I = (FmrDestinataireList.Count - 1);
                    if ((I >= 0)) {
                        do {
                            if ((FmrDestinataireList[I] == null)) {
                                FmrDestinataireList.Delete(I);
                            }
                            I = (I - 1);
                        }
                        while (I != -1);
                    }
                    // Center-mode gate: unless the project is embedded or the user is a ComWeb
                    // user, a user absent from the recipients stops the load. The first operand
                    // always casts the owner to TmrProjetWeb, so any other owner type throws here.
                    if (((!((mrProjetWeb.TmrProjetWeb)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsEmbedded 
                                && (mrCommun.Units.mrCommun.GetIsCenter() 
                                        && (!aUtilisateurLoggued.IsComWeb 
                                                && (FmrDestinataireList.IndexOf(aUtilisateurLoggued) == -1))))))
                    {
                        return;
                    }
                    // Descriptions are read as comma text made of name=value entries keyed by
                    // language id.
                    FDescriptionList.CommaText = XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDescriptionList)].Text;
                    // When no description list is stored but the single cCleDescriptionReporting
                    // text is, that text is filed under the cAucune key.
                    if (((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDescriptionList.CommaText, "") == 0) 
                                && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDescriptionReporting)].Text, "") != 0)))
                    {
                        FDescriptionList.set_Values(mrConstante.Units.mrConstante.cAucune, XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDescriptionReporting)].Text);
                    }
                    // A "None" entry is folded into cAucune and then deleted. If the value under
                    // "Aucune" is empty, cAucune takes the value of "None"; otherwise it takes the
                    // value stored under the rs_Aucune key.
                    if ((FDescriptionList.IndexOfName("None") != -1)) {
                        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDescriptionList.get_Values("Aucune"), "") == 0)) {
                            FDescriptionList.set_Values(mrConstante.Units.mrConstante.cAucune, FDescriptionList.get_Values("None"));
                        }
                        else {
                            FDescriptionList.set_Values(mrConstante.Units.mrConstante.cAucune, FDescriptionList.get_Values(mrResourceString.Units.mrResourceString.rs_Aucune));
                        }
                        FDescriptionList.Delete(FDescriptionList.IndexOfName("None"));
                    }
                    // Both flags fall back to their mrConstante defaults when the node text is not
                    // a boolean, including when it is empty.
                    FIsDebutPublication = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsDebutPublication)].Text, mrConstante.Units.mrConstante.cDefautIsDebutPublication, false);
                    FIsFinPublication = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsFinPublication)].Text, mrConstante.Units.mrConstante.cDefautIsFinPublication, false);
                    // Dates prefer the _New node, parsed as a number and cast to TDateTime;
                    // otherwise the _Old node is parsed as a date with MyFormatSettings. When both
                    // are empty the current value stays, which is today for a fresh reporting.
                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateDebutPublication_New)].Text, "") != 0)) {
                        FDateDebutPublication = (Borland.Delphi.TDateTime)mrCommun.Units.mrCommun.StrToFloatHelper(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateDebutPublication_New)].Text);
                    }
                    else if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateDebutPublication_Old)].Text, "") != 0)) {
                        FDateDebutPublication = Borland.Vcl.Units.SysUtils.StrToDate(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateDebutPublication_Old)].Text, mrCommun.Units.mrCommun.MyFormatSettings);
                    }
                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateFinPublication_New)].Text, "") != 0)) {
                        FDateFinPublication = (Borland.Delphi.TDateTime)mrCommun.Units.mrCommun.StrToFloatHelper(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateFinPublication_New)].Text);
                    }
                    else if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateFinPublication_Old)].Text, "") != 0)) {
                        FDateFinPublication = Borland.Vcl.Units.SysUtils.StrToDate(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleDateFinPublication_Old)].Text, mrCommun.Units.mrCommun.MyFormatSettings);
                    }
                    // Without active languages in the project, the reporting keeps no language at
                    // all. Otherwise an empty cCleIsLangueUtilisateur node means the default, and
                    // choosing the user's language clears FmrLangue so that GetmrLangue follows
                    // the user.
                    if ((!((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).IsLangueActif)) {
                        FIsLangueUtilisateur = false;
                        FmrLangue = null;
                    }
                    else {
                        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsLangueUtilisateur)].Text, "") == 0)) {
                            FIsLangueUtilisateur = mrConstante.Units.mrConstante.cDefautIsLangueUtilisateur;
                        }
                        else {
                            FIsLangueUtilisateur = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsLangueUtilisateur)].Text, mrConstante.Units.mrConstante.cDefautIsLangueUtilisateur, false);
                        }
                        if ((FIsLangueUtilisateur == true)) {
                            FmrLangue = null;
                        }
                        else {
                            // The explicit language is looked up by the id stored in cCleLangueEC,
                            // in the project's language list.
                            FmrLangue = ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).mrLangueList.GetById(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleLangueEC)].Text, null);
                        }
                    }
                    // Translations are rebuilt. Each child of cCleTraduction adds its cCleId
                    // attribute as the key and its cCleValeur attribute as the value, and a later
                    // duplicate id overwrites an earlier one through the Values setter.
                    FmrTraductionList.Clear();
                    int F = 0;
                    K = XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleTraduction)].ChildNodes.Count - 1;
                    I = F;
                    if (K >= I) {
                        K = (K + 1);
                        do {
                            FmrTraductionList.set_Values(Borland.Vcl.OleVariantHelper.op_Implicit(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleTraduction)].ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(I)][mrConstante.Units.mrConstante.cCleId]), Borland.Vcl.OleVariantHelper.op_Implicit(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleTraduction)].ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(I)][mrConstante.Units.mrConstante.cCleValeur]));
                            I = (I + 1);
                        }
                        while (I != K);
                    }
                    // Same None-to-cAucune folding as for the descriptions, but here the change
                    // also raises FIsModified.
                    if ((FmrTraductionList.IndexOfName("None") != -1)) {
                        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FmrTraductionList.get_Values("Aucune"), "") == 0)) {
                            FmrTraductionList.set_Values(mrConstante.Units.mrConstante.cAucune, FmrTraductionList.get_Values("None"));
                        }
                        else {
                            FmrTraductionList.set_Values(mrConstante.Units.mrConstante.cAucune, FmrTraductionList.get_Values(mrResourceString.Units.mrResourceString.rs_Aucune));
                        }
                        FmrTraductionList.Delete(FmrTraductionList.IndexOfName("None"));
                        // In the full-load branch, the final assignment from
                        // FIsModeleSourceModified replaces this value, so the raised flag survives
                        // only on the deferred path.
                        FIsModified = true;
                    }
                    // Full load. FIsCharged is set before the pages are read, and FmrPageList is
                    // emptied with Vider(false) first, so a repeated load does not stack pages on
                    // top of earlier ones.
                    if ((FIsOverrideCharger == true)) {
                        FIsCharged = true;
                        FmrPageList.Vider(false);
                        FmrPageList.Charger(this, XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClePageList)], aGererErreurChargement);
                        FmrPageEntete = null;
                        // Old format, with a separate header page node. Its first child is loaded
                        // into a new page, passing "m1", and inserted at index 0 only when it has
                        // reports. An empty header page is released and FmrPageEntete goes back to
                        // null.
                        if ((XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClePageEntete_Old)].ChildNodes.Count > 0)) {
                            FmrPageEntete = new mrPage.TmrPage(this);
                            FmrPageEntete.Charger(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClePageEntete_Old)].ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit((sbyte)0)], aGererErreurChargement, "m1");
                            if ((FmrPageEntete.mrReportList.Count != 0)) {
                                FmrPageList.Insert(0, FmrPageEntete);
                            }
                            else {
                                FmrPageEntete.Liberer();
                                FmrPageEntete = null;
                            }
                        }
                        else if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClePageEntete_NextGen)].Text, "") != 0)) {
                            // New format: the header is one of the loaded pages, found by the name
                            // stored in cClePageEntete_NextGen, so this must run after
                            // FmrPageList.Charger.
                            FmrPageEntete = FmrPageList.GetByNom(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClePageEntete_NextGen)].Text, null);
                        }
                        // Absent or invalid flag text falls back to the defaults. IsResponsive
                        // uses cDefautIsResponsive_Compatibilite here, a different constant from
                        // the cDefautIsResponsive_NouveauReporting used by the constructors.
                        FIsResponsive = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsResponsive)].Text, mrConstante.Units.mrConstante.cDefautIsResponsive_Compatibilite, false);
                        FIsActualisationAuto = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsActualisationAuto)].Text, mrConstante.Units.mrConstante.cDefautIsActualisationAuto, false);
                        FIsSansEntete = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsSansEntete)].Text, mrConstante.Units.mrConstante.cDefautIsSansEntete, false);
                        FIsMasquerOnglet = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsMasquerOnglet)].Text, mrConstante.Units.mrConstante.cDefautIsMasquerOnglet, false);
                        FIsMettreAJourReport = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsMettreAJourReport)].Text, mrConstante.Units.mrConstante.cDefautIsMettreAJourReport, false);
                        FIsMasquerBorduresReports = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsMasquerBorduresReports)].Text, mrConstante.Units.mrConstante.cDefautIsMasquerBorduresReports, false);
                        FIsAfficherBoutonExportParDefaut = Borland.Vcl.Units.SysUtils.StrToBoolDef(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsAfficherBoutonExportParDefaut)].Text, mrConstante.Units.mrConstante.cDefautIsAfficherBoutonExportParDefaut, false);
                        this.FeuilleStyleCSS = XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleFeuilleStyleCSS)].Text;
                        // The tab position is stored as the enum's name and turned back into a
                        // value with GetEnumValue; an empty node keeps the default.
                        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClePositionOngletToutesPages)].Text, "") != 0)) {
                            FPositionOngletToutesPages = ((mrConstante.TPositionOngletToutesPages)(Borland.Vcl.Units.TypInfo.GetEnumValue(typeof(mrConstante.TPositionOngletToutesPages), XMLDocument.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cClePositionOngletToutesPages)].Text)));
                        }
                        else {
                            FPositionOngletToutesPages = mrConstante.Units.mrConstante.cDefautPositionOngletToutesPages;
                        }
                        // Every report is checked right after the pages are read. Reports that
                        // reference absent zones are marked, and their filters or fields are
                        // switched off.
                        Liste = new mrReport.TmrReportList();
                        RemplirReportList(Liste);
                        int G = 0;
                        DernierReport = Liste.Count - 1;
                        I = G;
                        if (DernierReport >= I) {
                            DernierReport = (DernierReport + 1);
                            do {
                                VerifierReport(Liste[I], true);
                                I = (I + 1);
                            }
                            while (I != DernierReport);
                        }
                        Liste.Free();
                        // The reporting's language flag and language are pushed into every report
                        // on every page, replacing whatever the page load gave them.
                        int H = 0;
                        DernierePage = FmrPageList.Count - 1;
                        I = H;
                        if (DernierePage >= I) {
                            DernierePage = (DernierePage + 1);
                            do {
                                int L = 0;
                                J = FmrPageList[I].mrReportList.Count - 1;
                                K = L;
                                if (J >= K) {
                                    J = (J + 1);
                                    do {
                                        FmrPageList[I].mrReportList[K].IsLangueUtilisateur = FIsLangueUtilisateur;
                                        FmrPageList[I].mrReportList[K].mrLangue = FmrLangue;
                                        K = (K + 1);
                                    }
                                    while (K != J);
                                }
                                I = (I + 1);
                            }
                            while (I != DernierePage);
                        }
                        // The modified flag ends equal to FIsModeleSourceModified, whatever the
                        // checks and setters above raised.
                        FIsModified = FIsModeleSourceModified;
                    }
                    else {
                        // Deferred load: only the header data above has been read. FIsCharged
                        // false and the stored aChargementInfo let VerifierChargement run the full
                        // load later.
                        FIsCharged = false;
                        FPourChargementChargementInfo = aChargementInfo;
                    }
                }
                finally {
                    // The document is freed on every exit from the try block, including the
                    // access-gate returns and thrown exceptions.
                    XMLDocument.Free();
                }
            }
        }
        
        /// <summary>
        /// Finishes a deferred load on demand. When FIsCharged is false it turns FIsOverrideCharger
        /// on and reruns Charger with the stored load info, no error callback and the project's
        /// current user. FIsOverrideCharger stays true afterwards, so later Charger calls load the
        /// pages immediately.
        /// </summary>
        public void VerifierChargement() {
            if ((FIsCharged == false)) {
                // Setting FIsOverrideCharger before the call makes Charger take the full-load
                // branch; without it, the call would only store the load info again.
                FIsOverrideCharger = true;
                Charger(FPourChargementChargementInfo, null, ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(this))).mrUtilisateur);
            }
            // For a web project, the current user's own VerifierChargement also runs, whether or
            // not this reporting needed loading.
            if ((Borland.Vcl.TComponentHelper.get_Owner(this) is mrProjetWeb.TmrProjetWeb)) {
                ((mrProjetWeb.TmrProjetWeb)(Borland.Vcl.TComponentHelper.get_Owner(this))).mrUtilisateur.VerifierChargement();
            }
        }

        /// <summary>
        /// Returns true after showing a message when a formula or filter of aReport refers to a
        /// report that does not exist or leads back to aNomReport; false means no such reference
        /// was found. aFormuleOuInfoFiltre carries the input: index 0 holds a formula text being
        /// edited, and on a first filter launch indexes 2 and 3 hold the report names used by that
        /// filter. It recurses through LeTestEstRecursif into each referenced report.
        /// </summary>
        public bool FormuleRecursive(Borland.Vcl.TStringList aFormuleOuInfoFiltre, mrReport.TmrReport aReport, string aNomReport, bool aPremierLancementFiltre) {
            int I;
            int J;
            int K;
            int DernierChamp;
            int DerniereZone;
            int DernierFiltre;
            bool Result = false;
            mrChampReport.TmrChampReport ChampReport;
            string Erreur1;
            string Erreur2;
            mrFiltreReport.TmrFiltreReportList ListeFiltres;
            mrReport.TmrReport report;
            // The flattened list of all reports resolves names, and it is freed in the finally
            // block even when a return leaves early.
            mrReport.TmrReportList ListeReport = new mrReport.TmrReportList();
            try {
                RemplirReportList(ListeReport);
                // Recursive step: with no pending formula, the references checked are those in
                // aReport's own condition fields whose CalculType is not cAucun.
                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aFormuleOuInfoFiltre.get_Strings(0), "") == 0)
                            && (aPremierLancementFiltre == false))
                {
                    // A report with no condition fields has nothing to check in this branch and
                    // goes straight on to its filters.
                    if ((aReport.mrChampConditionList.Count > 0)) {
                        int A = 0;
                        DernierChamp = aReport.mrChampConditionList.Count - 1;
                        I = A;
                        if (DernierChamp >= I) {
                            DernierChamp = (DernierChamp + 1);
                            do {
                                if ((aReport.mrChampConditionList[I].CalculType != mrConstante.TCalculType.cAucun)) {
                                    int B = 0;
                                    J = aReport.mrChampConditionList[I].CountZoneDansFormule() - 1;
                                    K = B;
                                    if (J >= K) {
                                        J = (J + 1);
                                        do {
                                            // Each zone named in the field's formula is resolved.
                                            // LeTestEstRecursif then reports an absent name with
                                            // rs_ConditionInexistante or a loop with
                                            // rs_RecursionReport, or else descends into the report
                                            // it found.
                                            report = ListeReport.GetByNom(aReport.mrChampConditionList[I].get_ZoneDsFormule(K), null);
                                            Erreur1 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConditionInexistante, new object[] { aReport.mrChampConditionList[I].get_ZoneDsFormule(K), aReport.Nom });
                                            Erreur2 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionReport, new object[] { aReport.Nom });
                                            // The first problem found ends the whole walk, so at
                                            // most one message is shown per top-level call.
                                            Result = LeTestEstRecursif(report, aReport.mrChampConditionList[I].get_ZoneDsFormule(K), aNomReport, Erreur1, Erreur2, aFormuleOuInfoFiltre, false);
                                            if ((Result == true)) {
                                                return Result;
                                            }
                                            K = (K + 1);
                                        }
                                        while (K != J);
                                    }
                                }
                                I = (I + 1);
                            }
                            while (I != DernierChamp);
                        }
                    }
                }
                else if ((aPremierLancementFiltre == false)) {
                    // Top-level formula check: the edited text is parsed through a temporary
                    // TmrChampReport attached to aReport, so that its zone names can be listed.
                    ChampReport = new mrChampReport.TmrChampReport(aReport);
                    ChampReport.TexteFormule = aFormuleOuInfoFiltre.get_Strings(0);
                    // Index 0 is replaced by an empty string before recursing, so nested calls
                    // take the first branch and walk the stored condition formulas. Example: while
                    // editing report Total with a formula using zone Z1, where Z1's condition
                    // formula uses Total, the nested call on Z1 finds zone Total equal to
                    // aNomReport, shows rs_RecursionReport naming Z1 and returns true.
                    aFormuleOuInfoFiltre.Delete(0);
                    aFormuleOuInfoFiltre.Insert(0, "");
                    int C = 0;
                    DerniereZone = ChampReport.CountZoneDansFormule() - 1;
                    J = C;
                    if (DerniereZone >= J) {
                        DerniereZone = (DerniereZone + 1);
                        do {
                            report = ListeReport.GetByNom(ChampReport.get_ZoneDsFormule(J), null);
                            Erreur1 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ConditionInexistante, new object[] { ChampReport.get_ZoneDsFormule(J), mrResourceString.Units.mrResourceString.rs_Actuel });
                            Erreur2 = mrResourceString.Units.mrResourceString.rs_Recursion;
                            Result = LeTestEstRecursif(report, ChampReport.get_ZoneDsFormule(J), aNomReport, Erreur1, Erreur2, aFormuleOuInfoFiltre, false);
                            if ((Result == true)) {
                                return Result;
                            }
                            J = (J + 1);
                        }
                        while (J != DerniereZone);
                    }
                }
                ListeFiltres = new mrFiltreReport.TmrFiltreReportList();
                // First filter launch: index 0 is cleared, the report named at index 2 must exist
                // and differ from aNomReport, and index 3 is checked the same way when it is not
                // empty. aReport's own stored filters are not walked in this mode.
                if ((aPremierLancementFiltre == true)) {
                    aFormuleOuInfoFiltre.Delete(0);
                    aFormuleOuInfoFiltre.Insert(0, "");
                    // Index 2 is looked up even when it is empty; a name that matches no report
                    // shows the rs_FiltreInexistant message and returns true.
                    report = ListeReport.GetByNom(aFormuleOuInfoFiltre.get_Strings(2), null);
                    Erreur1 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new object[] { Borland.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Liste), aFormuleOuInfoFiltre.get_Strings(2), aReport.Nom });
                    Erreur2 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreListe, new object[] { aReport.Nom });
                    Result = LeTestEstRecursif(report, aFormuleOuInfoFiltre.get_Strings(2), aNomReport, Erreur1, Erreur2, aFormuleOuInfoFiltre, false);
                    if ((Result == true)) {
                        return Result;
                    }
                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aFormuleOuInfoFiltre.get_Strings(3), "") != 0)) {
                        report = ListeReport.GetByNom(aFormuleOuInfoFiltre.get_Strings(3), null);
                        Erreur1 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new object[] { Borland.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Liste), aFormuleOuInfoFiltre.get_Strings(3), aReport.Nom });
                        Erreur2 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreListe, new object[] { aReport.Nom });
                        Result = LeTestEstRecursif(report, aFormuleOuInfoFiltre.get_Strings(3), aNomReport, Erreur1, Erreur2, aFormuleOuInfoFiltre, false);
                        if ((Result == true)) {
                            return Result;
                        }
                    }
                }
                else {
                    // Otherwise every list, prompt and zone filter of aReport is gathered, with
                    // each Remplir method called once with true and once with false, and every
                    // referenced report is checked in turn.
                    aReport.RemplirFiltreComboList(true, ListeFiltres, true, false, false);
                    aReport.RemplirFiltreComboList(false, ListeFiltres, true, false, false);
                    aReport.RemplirFiltreInviteList(true, ListeFiltres, true, false, false);
                    aReport.RemplirFiltreInviteList(false, ListeFiltres, true, false, false);
                    aReport.RemplirFiltreZoneList(true, ListeFiltres, true);
                    aReport.RemplirFiltreZoneList(false, ListeFiltres, true);
                    int D = 0;
                    DernierFiltre = ListeFiltres.Count - 1;
                    J = D;
                    if (DernierFiltre >= J) {
                        DernierFiltre = (DernierFiltre + 1);
                        do {
                            // The first operand is checked according to Choix; the second only for
                            // foEgal and foDifferent, the operators that take two operands.
                            // Filters with any other Choix are ignored.
                            switch (ListeFiltres[J].Choix) {
                                case mrConstante.TChoixType.cListe:
                                    report = ListeReport.GetByNom(ListeFiltres[J].Liste1, null);
                                    Erreur1 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new object[] { Borland.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Liste), ListeFiltres[J].Liste1, aReport.Nom });
                                    Erreur2 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreListe, new object[] { aReport.Nom });
                                    Result = LeTestEstRecursif(report, ListeFiltres[J].Liste1, aNomReport, Erreur1, Erreur2, aFormuleOuInfoFiltre, false);
                                    if ((Result == true)) {
                                        return Result;
                                    }
                                    switch (ListeFiltres[J].Operateur) {
                                        case mrConstante.TFiltreOperateurType.foEgal:
                                        case mrConstante.TFiltreOperateurType.foDifferent:
                                            report = ListeReport.GetByNom(ListeFiltres[J].Liste2, null);
                                            Erreur1 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new object[] { Borland.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Liste), ListeFiltres[J].Liste2, aReport.Nom });
                                            Erreur2 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreListe, new object[] { aReport.Nom });
                                            Result = LeTestEstRecursif(report, ListeFiltres[J].Liste2, aNomReport, Erreur1, Erreur2, aFormuleOuInfoFiltre, false);
                                            if ((Result == true)) {
                                                return Result;
                                            }
                                            break;
                                    }
                                    break;
                                case mrConstante.TChoixType.cZone:
                                    report = ListeReport.GetByNom(ListeFiltres[J].Zone1, null);
                                    Erreur1 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new object[] { Borland.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Zone), ListeFiltres[J].Zone1, aReport.Nom });
                                    Erreur2 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreZone, new object[] { aReport.Nom });
                                    Result = LeTestEstRecursif(report, ListeFiltres[J].Zone1, aNomReport, Erreur1, Erreur2, aFormuleOuInfoFiltre, false);
                                    if ((Result == true)) {
                                        return Result;
                                    }
                                    switch (ListeFiltres[J].Operateur) {
                                        case mrConstante.TFiltreOperateurType.foEgal:
                                        case mrConstante.TFiltreOperateurType.foDifferent:
                                            report = ListeReport.GetByNom(ListeFiltres[J].Zone2, null);
                                            Erreur1 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new object[] { Borland.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Zone), ListeFiltres[J].Zone2, aReport.Nom });
                                            Erreur2 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreZone, new object[] { aReport.Nom });
                                            Result = LeTestEstRecursif(report, ListeFiltres[J].Zone2, aNomReport, Erreur1, Erreur2, aFormuleOuInfoFiltre, false);
                                            if ((Result == true)) {
                                                return Result;
                                            }
                                            break;
                                    }
                                    break;
                                case mrConstante.TChoixType.cInvite:
                                    report = ListeReport.GetByNom(ListeFiltres[J].Invite1, null);
                                    Erreur1 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new object[] { Borland.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Invite), ListeFiltres[J].Invite1, aReport.Nom });
                                    Erreur2 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreInvite, new object[] { aReport.Nom });
                                    Result = LeTestEstRecursif(report, ListeFiltres[J].Invite1, aNomReport, Erreur1, Erreur2, aFormuleOuInfoFiltre, false);
                                    if ((Result == true)) {
                                        return Result;
                                    }
                                    switch (ListeFiltres[J].Operateur) {
                                        case mrConstante.TFiltreOperateurType.foEgal:
                                        case mrConstante.TFiltreOperateurType.foDifferent:
                                            report = ListeReport.GetByNom(ListeFiltres[J].Invite2, null);
                                            Erreur1 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreInexistant, new object[] { Borland.Vcl.Units.SysUtils.LowerCase(mrResourceString.Units.mrResourceString.rs_Invite), ListeFiltres[J].Invite2, aReport.Nom });
                                            Erreur2 = Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_RecursionFiltreInvite, new object[] { aReport.Nom });
                                            Result = LeTestEstRecursif(report, ListeFiltres[J].Invite2, aNomReport, Erreur1, Erreur2, aFormuleOuInfoFiltre, false);
                                            if ((Result == true)) {
                                                return Result;
                                            }
                                            break;
                                    }
                                    break;
                            }
                            J = (J + 1);
                        }
                        while (J != DernierFiltre);
                    }
                }
            }
            finally {
                ListeReport.Free();
            }
            return Result;
        }

        /// <summary>
        /// One reference check. A null report shows aErreur1, meaning the name does not exist. A
        /// zone named like aNomReport shows aErreur2, meaning the chain came back to its start.
        /// Otherwise the referenced report is examined through FormuleRecursive. A true result
        /// stops every caller up the chain.
        /// </summary>
        public bool LeTestEstRecursif(mrReport.TmrReport leReportAAnalyser, string aNomZone, string aNomReport, string aErreur1, string aErreur2, Borland.Vcl.TStringList aFormuleOuInfoFiltre, bool aIsPremierLancement) {
            bool Result = false;
            // The null test comes first, so a null report is not passed on to FormuleRecursive.
            if ((leReportAAnalyser == null)) {
                mrCommun.Units.mrCommun.mrMessageDlg(aErreur1, Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
                Result = true;
            }
            else if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aNomZone, aNomReport) == 0)) {
                mrCommun.Units.mrCommun.mrMessageDlg(aErreur2, Borland.Vcl.TMsgDlgType.mtInformation, Borland.Vcl.TMsgDlgButtons.mbOK, 0);
                Result = true;
            }
            else if ((FormuleRecursive(aFormuleOuInfoFiltre, leReportAAnalyser, aNomReport, aIsPremierLancement) == true)) {
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// True when any page holds a report named aNom other than aReportExclu, so the report
        /// being renamed can be passed as aReportExclu to keep its own name. The search stops at
        /// the first page with a match.
        /// </summary>
        public bool IsNomReportDejaExistant(string aNom, mrReport.TmrReport aReportExclu) {
            int I;
            int DernierePage;
            // Result starts true so that the early return inside the loop reports a match. It is
            // set to false only after all pages have been searched, so an empty page list gives
            // false.
            bool Result = true;
            int A = 0;
            DernierePage = FmrPageList.Count - 1;
            I = A;
            if (DernierePage >= I) {
                DernierePage = (DernierePage + 1);
                do {
                    if ((FmrPageList[I].mrReportList.GetByNom(aNom, aReportExclu) != null)) {
                        return Result;
                    }
                    I = (I + 1);
                }
                while (I != DernierePage);
            }
            Result = false;
            return Result;
        }

        /// <summary>
        /// Lists the reports whose zone-calculated fields use aReport's name as a zone, one line
        /// each from ReportImpacte. If any line was produced, they are wrapped in
        /// rs_IncompatibiliteDetecteeAvec after a CR LF.
        /// </summary>
        public string GetIncompatibiliteAvec(mrReport.TmrReport aReport) {
            int I;
            int DernierReport;
            mrReport.TmrReportList ListeReport;
            string Result = default;
            ListeReport = new mrReport.TmrReportList();
            RemplirReportList(ListeReport);
            int A = 0;
            DernierReport = ListeReport.Count - 1;
            I = A;
            if (DernierReport >= I) {
                DernierReport = (DernierReport + 1);
                do {
                    // The field list checked depends on the report type: indicator fields for
                    // tables, listing fields for listings, cell fields for cells.
                    if ((ListeReport[I].EtatType == mrConstante.TReportType.etTableau)) {
                        Result = (Result + ReportImpacte(this, aReport, ListeReport, I, ListeReport[I].mrChampIndicateurList));
                    }
                    if ((ListeReport[I].EtatType == mrConstante.TReportType.etListing)) {
                        Result = (Result + ReportImpacte(this, aReport, ListeReport, I, ListeReport[I].mrChampListingList));
                    }
                    if ((ListeReport[I].EtatType == mrConstante.TReportType.etCellule)) {
                        Result = (Result + ReportImpacte(this, aReport, ListeReport, I, ListeReport[I].mrChampCelluleList));
                    }
                    // The range test relies on the declaration order of TReportType: every type
                    // from etZoneChamp to etListe inclusive is checked through its condition
                    // fields. aReport itself is left out, so a condition is not listed against its
                    // own name.
                    if (((ListeReport[I].EtatType >= mrConstante.TReportType.etZoneChamp) 
                                && ((ListeReport[I].EtatType <= mrConstante.TReportType.etListe) 
                                        && !(object.Equals(ListeReport[I], aReport))))) {
                        Result = (Result + ReportImpacte(this, aReport, ListeReport, I, ListeReport[I].mrChampConditionList));
                    }
                    I = (I + 1);
                }
                while (I != DernierReport);
            }
            // Wrapping happens only when at least one line was produced; each ReportImpacte line
            // already starts with CR LF.
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Result, "") != 0)) {
                Result = ("\r\n" + Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_IncompatibiliteDetecteeAvec, new object[] { Result }));
            }
            ListeReport.Free();
            return Result;
        }

        /// <summary>
        /// Collects into aListe every filter, across all reports, whose list, zone or prompt
        /// operand names aNomCondition. The first operand matched is the one selected by the
        /// filter's Choix. The second is also checked for foEgal and foDifferent, so a filter that
        /// uses the condition on both sides is added twice.
        /// </summary>
        public void RemplirFiltreListUtiliseCondition(string aNomCondition, mrFiltre.TmrFiltreList aListe) {
            int I;
            int J;
            mrReport.TmrReportList ListeReport;
            mrFiltreReport.TmrFiltreReportList ListeFiltres;
            int DernierReport;
            int DernierFiltre;
            ListeReport = new mrReport.TmrReportList();
            RemplirReportList(ListeReport);
            int A = 0;
            DernierReport = ListeReport.Count - 1;
            I = A;
            if (DernierReport >= I) {
                DernierReport = (DernierReport + 1);
                do {
                    // A fresh filter list per report holds its combo, prompt and zone filters,
                    // each Remplir method called with true and then with false. Matching entries
                    // are added to aListe before this list is freed.
                    ListeFiltres = new mrFiltreReport.TmrFiltreReportList();
                    ListeReport[I].RemplirFiltreComboList(true, ListeFiltres, true, false, false);
                    ListeReport[I].RemplirFiltreComboList(false, ListeFiltres, true, false, false);
                    ListeReport[I].RemplirFiltreInviteList(true, ListeFiltres, true, false, false);
                    ListeReport[I].RemplirFiltreInviteList(false, ListeFiltres, true, false, false);
                    ListeReport[I].RemplirFiltreZoneList(true, ListeFiltres, true);
                    ListeReport[I].RemplirFiltreZoneList(false, ListeFiltres, true);
                    int B = 0;
                    DernierFiltre = ListeFiltres.Count - 1;
                    J = B;
                    if (DernierFiltre >= J) {
                        DernierFiltre = (DernierFiltre + 1);
                        do {
                            switch (ListeFiltres[J].Choix) {
                                case mrConstante.TChoixType.cListe:
                                    // The same filter can be added here and again by the operator
                                    // switch below when both of its operands name the condition.
                                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[J].Liste1, aNomCondition) == 0)) {
                                        aListe.Add(ListeFiltres[J]);
                                    }
                                    break;
                                case mrConstante.TChoixType.cZone:
                                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[J].Zone1, aNomCondition) == 0)) {
                                        aListe.Add(ListeFiltres[J]);
                                    }
                                    break;
                                case mrConstante.TChoixType.cInvite:
                                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[J].Invite1, aNomCondition) == 0)) {
                                        aListe.Add(ListeFiltres[J]);
                                    }
                                    break;
                            }
                            switch (ListeFiltres[J].Operateur) {
                                case mrConstante.TFiltreOperateurType.foEgal:
                                case mrConstante.TFiltreOperateurType.foDifferent:
                                    switch (ListeFiltres[J].Choix) {
                                        case mrConstante.TChoixType.cListe:
                                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[J].Liste2, aNomCondition) == 0)) {
                                                aListe.Add(ListeFiltres[J]);
                                            }
                                            break;
                                        case mrConstante.TChoixType.cZone:
                                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[J].Zone2, aNomCondition) == 0)) {
                                                aListe.Add(ListeFiltres[J]);
                                            }
                                            break;
                                        case mrConstante.TChoixType.cInvite:
                                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[J].Invite2, aNomCondition) == 0)) {
                                                aListe.Add(ListeFiltres[J]);
                                            }
                                            break;
                                    }
                                    break;
                            }
                            J = (J + 1);
                        }
                        while (J != DernierFiltre);
                    }
                    ListeFiltres.Free();
                    I = (I + 1);
                }
                while (I != DernierReport);
            }
            ListeReport.Free();
        }
        
        /// <summary>
        /// Renames a condition and rewrites every reference to it: filter operands, zone names
        /// inside calculated field formulas and gauge threshold formulas, and {name:...}
        /// placeholders in axis bounds and targets. Nothing happens when the new name equals the
        /// current one.
        /// </summary>
        public void RenommerCondition(mrReport.TmrReport aCondition, string aNouveauNom) {
            int I;
            int J;
            int K;
            int DernierFiltre;
            int DernierReport;
            int DernierChamp;
            int DerniereZone;
            int DernierSeuil;
            int DerniereZoneSeuil;
            int DernierReportValeur;
            mrFiltreReport.TmrFiltreReportList ListeFiltres;
            mrReport.TmrReportList ListeReport;
            mrChampReport.TmrChampReportList ChampList;
            mrChampReport.TmrChampReportList SeuilList;
            string OldString;
            string NewString;
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aCondition.Nom, aNouveauNom) != 0)) {
                ListeFiltres = new mrFiltreReport.TmrFiltreReportList();
                // Filters that use the old name are gathered first. Each matching operand is
                // rewritten to aNouveauNom, the second one only for two-operand operators.
                RemplirFiltreListUtiliseCondition(aCondition.Nom, ListeFiltres);
                int A = 0;
                DernierFiltre = ListeFiltres.Count - 1;
                I = A;
                if (DernierFiltre >= I) {
                    DernierFiltre = (DernierFiltre + 1);
                    do {
                        switch (ListeFiltres[I].Choix) {
                            case mrConstante.TChoixType.cListe:
                                // Each operand is compared with the old name again, because aListe
                                // can hold the same filter once for each matching side.
                                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Liste1, aCondition.Nom) == 0)) {
                                    ListeFiltres[I].Liste1 = aNouveauNom;
                                }
                                break;
                            case mrConstante.TChoixType.cZone:
                                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Zone1, aCondition.Nom) == 0)) {
                                    ListeFiltres[I].Zone1 = aNouveauNom;
                                }
                                break;
                            case mrConstante.TChoixType.cInvite:
                                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Invite1, aCondition.Nom) == 0)) {
                                    ListeFiltres[I].Invite1 = aNouveauNom;
                                }
                                break;
                        }
                        switch (ListeFiltres[I].Operateur) {
                            case mrConstante.TFiltreOperateurType.foEgal:
                            case mrConstante.TFiltreOperateurType.foDifferent:
                                switch (ListeFiltres[I].Choix) {
                                    case mrConstante.TChoixType.cListe:
                                        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Liste2, aCondition.Nom) == 0)) {
                                            ListeFiltres[I].Liste2 = aNouveauNom;
                                        }
                                        break;
                                    case mrConstante.TChoixType.cZone:
                                        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Zone2, aCondition.Nom) == 0)) {
                                            ListeFiltres[I].Zone2 = aNouveauNom;
                                        }
                                        break;
                                    case mrConstante.TChoixType.cInvite:
                                        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Invite2, aCondition.Nom) == 0)) {
                                            ListeFiltres[I].Invite2 = aNouveauNom;
                                        }
                                        break;
                                }
                                break;
                        }
                        I = (I + 1);
                    }
                    while (I != DernierFiltre);
                }
                ListeReport = new mrReport.TmrReportList();
                RemplirReportList(ListeReport);
                ChampList = null;
                SeuilList = null;
                int B = 0;
                DernierReport = ListeReport.Count - 1;
                I = B;
                if (DernierReport >= I) {
                    DernierReport = (DernierReport + 1);
                    do {
                        // The field list rewritten depends on the type: indicator fields for
                        // tables, pies, charts and gauges; listing fields; cell fields; or
                        // condition fields for zone, combo and list conditions. Gauges also have
                        // their threshold-colour fields rewritten.
                        switch (ListeReport[I].EtatType) {
                            case mrConstante.TReportType.etTableau:
                            case mrConstante.TReportType.etCamembert:
                            case mrConstante.TReportType.etGraphique:
                                ChampList = ListeReport[I].mrChampIndicateurList;
                                break;
                            case mrConstante.TReportType.etListing:
                                ChampList = ListeReport[I].mrChampListingList;
                                break;
                            case mrConstante.TReportType.etCellule:
                                ChampList = ListeReport[I].mrChampCelluleList;
                                break;
                            case mrConstante.TReportType.etZoneChamp:
                            case mrConstante.TReportType.etComboBox:
                            case mrConstante.TReportType.etListe:
                                ChampList = ListeReport[I].mrChampConditionList;
                                break;
                            case mrConstante.TReportType.etJauge:
                                ChampList = ListeReport[I].mrChampIndicateurList;
                                SeuilList = ListeReport[I].mrChampSeuilCouleurList;
                                break;
                        }
                        if ((ChampList != null)) {
                            int L = 0;
                            DernierChamp = ChampList.Count - 1;
                            J = L;
                            if (DernierChamp >= J) {
                                DernierChamp = (DernierChamp + 1);
                                do {
                                    // Only fields calculated with zones are scanned, and every
                                    // occurrence of the old name among their zone references is
                                    // replaced, not just the first.
                                    if ((ChampList[J].IsCalculeAvecZone() == true)) {
                                        int M = 0;
                                        DerniereZone = ChampList[J].CountZoneDansFormule() - 1;
                                        K = M;
                                        if (DerniereZone >= K) {
                                            DerniereZone = (DerniereZone + 1);
                                            do {
                                                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ChampList[J].get_ZoneDsFormule(K), aCondition.Nom) == 0)) {
                                                    ChampList[J].set_ZoneDsFormule(K, aNouveauNom);
                                                }
                                                K = (K + 1);
                                            }
                                            while (K != DerniereZone);
                                        }
                                    }
                                    J = (J + 1);
                                }
                                while (J != DernierChamp);
                            }
                        }
                        if ((SeuilList != null)) {
                            int N = 0;
                            DernierSeuil = SeuilList.Count - 1;
                            J = N;
                            if (DernierSeuil >= J) {
                                DernierSeuil = (DernierSeuil + 1);
                                do {
                                    if ((SeuilList[J].IsCalculeAvecZone() == true)) {
                                        int O = 0;
                                        DerniereZoneSeuil = SeuilList[J].CountZoneDansFormule() - 1;
                                        K = O;
                                        if (DerniereZoneSeuil >= K) {
                                            DerniereZoneSeuil = (DerniereZoneSeuil + 1);
                                            do {
                                                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(SeuilList[J].get_ZoneDsFormule(K), aCondition.Nom) == 0)) {
                                                    SeuilList[J].set_ZoneDsFormule(K, aNouveauNom);
                                                }
                                                K = (K + 1);
                                            }
                                            while (K != DerniereZoneSeuil);
                                        }
                                    }
                                    J = (J + 1);
                                }
                                while (J != DernierSeuil);
                            }
                        }
                        I = (I + 1);
                    }
                    while (I != DernierReport);
                }
                // Placeholders are matched as the full "{name:Old}" token, case-insensitively and
                // everywhere in the text. Example: renaming Pays to Region turns "{name:pays}*2"
                // in ValeurCible into "{name:Region}*2", while "{name:PaysBis}" is left alone
                // because the closing brace must follow the name directly.
                OldString = ("{name:" + aCondition.Nom + "}");
                NewString = ("{name:" + aNouveauNom + "}");
                int P = 0;
                DernierReportValeur = ListeReport.Count - 1;
                I = P;
                if (DernierReportValeur >= I) {
                    DernierReportValeur = (DernierReportValeur + 1);
                    do {
                        ListeReport[I].ValeurMinOrdonnee = Borland.Vcl.Units.SysUtils.StringReplace(ListeReport[I].ValeurMinOrdonnee, OldString, NewString, (Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase));
                        ListeReport[I].ValeurMaxOrdonnee = Borland.Vcl.Units.SysUtils.StringReplace(ListeReport[I].ValeurMaxOrdonnee, OldString, NewString, (Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase));
                        ListeReport[I].ValeurCible = Borland.Vcl.Units.SysUtils.StringReplace(ListeReport[I].ValeurCible, OldString, NewString, (Borland.Vcl.TReplaceFlags.rfReplaceAll | Borland.Vcl.TReplaceFlags.rfIgnoreCase));
                        I = (I + 1);
                    }
                    while (I != DernierReportValeur);
                }
                // The condition itself is renamed last, because every comparison above uses
                // aCondition.Nom as the old name; renaming it first would make them search for the
                // new name.
                aCondition.Nom = aNouveauNom;
                ListeFiltres.Free();
                ListeReport.Free();
            }
        }

        /// <summary>
        /// Realigns filters after a condition's type has changed. Each operand that names the
        /// condition is emptied, and SetFiltreActif switches the filter's Choix to match the
        /// condition's new type and puts the name back in the matching slot.
        /// </summary>
        public void ChangerTypeCondition(mrReport.TmrReport aCondition) {
            int I;
            int DernierFiltre;
            mrFiltreReport.TmrFiltreReportList ListeFiltres;
            ListeFiltres = new mrFiltreReport.TmrFiltreReportList();
            RemplirFiltreListUtiliseCondition(aCondition.Nom, ListeFiltres);
            int A = 0;
            DernierFiltre = ListeFiltres.Count - 1;
            I = A;
            if (DernierFiltre >= I) {
                DernierFiltre = (DernierFiltre + 1);
                do {
                    switch (ListeFiltres[I].Choix) {
                        case mrConstante.TChoixType.cListe:
                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Liste1, aCondition.Nom) == 0)) {
                                // Example: a filter with Choix cListe and Liste1 "Pays", whose
                                // condition has become etListe, ends with Liste1 empty, Choix
                                // cInvite and Invite1 "Pays". For a type SetFiltreActif does not
                                // handle, the operand stays empty and Choix is unchanged.
                                ListeFiltres[I].Liste1 = "";
                                SetFiltreActif(aCondition, ListeFiltres[I], true);
                            }
                            switch (ListeFiltres[I].Operateur) {
                                case mrConstante.TFiltreOperateurType.foEgal:
                                case mrConstante.TFiltreOperateurType.foDifferent:
                                    // The second operand is still read from the slot of the old
                                    // Choix, because this switch branch was chosen before
                                    // SetFiltreActif ran.
                                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Liste2, aCondition.Nom) == 0)) {
                                        ListeFiltres[I].Liste2 = "";
                                        SetFiltreActif(aCondition, ListeFiltres[I], false);
                                    }
                                    break;
                            }
                            break;
                        case mrConstante.TChoixType.cZone:
                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Zone1, aCondition.Nom) == 0)) {
                                ListeFiltres[I].Zone1 = "";
                                SetFiltreActif(aCondition, ListeFiltres[I], true);
                            }
                            switch (ListeFiltres[I].Operateur) {
                                case mrConstante.TFiltreOperateurType.foEgal:
                                case mrConstante.TFiltreOperateurType.foDifferent:
                                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Zone2, aCondition.Nom) == 0)) {
                                        ListeFiltres[I].Zone2 = "";
                                        SetFiltreActif(aCondition, ListeFiltres[I], false);
                                    }
                                    break;
                            }
                            break;
                        case mrConstante.TChoixType.cInvite:
                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Invite1, aCondition.Nom) == 0)) {
                                ListeFiltres[I].Invite1 = "";
                                SetFiltreActif(aCondition, ListeFiltres[I], true);
                            }
                            switch (ListeFiltres[I].Operateur) {
                                case mrConstante.TFiltreOperateurType.foEgal:
                                case mrConstante.TFiltreOperateurType.foDifferent:
                                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Invite2, aCondition.Nom) == 0)) {
                                        ListeFiltres[I].Invite2 = "";
                                        SetFiltreActif(aCondition, ListeFiltres[I], false);
                                    }
                                    break;
                            }
                            break;
                    }
                    I = (I + 1);
                }
                while (I != DernierFiltre);
            }
            ListeFiltres.Free();
        }
        
        /// <summary>
        /// Turns every filter of aReport into a fixed-value filter. Each operand that names a
        /// condition is replaced by that condition's ValeurDefautCondition: Valeur1 as a one-item
        /// list, Valeur2 as a single value. Filters whose operands are all empty still end with
        /// Choix cValeur.
        /// </summary>
        public void ChangerConditionEnValeurParDefaut(mrReport.TmrReport aReport) {
            int I;
            int DernierFiltre;
            mrFiltreReport.TmrFiltreReportList ListeFiltres;
            ListeFiltres = new mrFiltreReport.TmrFiltreReportList();
            aReport.RemplirFiltreZoneList(true, ListeFiltres, true);
            aReport.RemplirFiltreZoneList(false, ListeFiltres, true);
            aReport.RemplirFiltreComboList(true, ListeFiltres, true, false, false);
            aReport.RemplirFiltreComboList(false, ListeFiltres, true, false, false);
            aReport.RemplirFiltreInviteList(true, ListeFiltres, true, false, false);
            aReport.RemplirFiltreInviteList(false, ListeFiltres, true, false, false);
            int A = 0;
            DernierFiltre = ListeFiltres.Count - 1;
            I = A;
            if (DernierFiltre >= I) {
                DernierFiltre = (DernierFiltre + 1);
                do {
                    switch (ListeFiltres[I].Choix) {
                        case mrConstante.TChoixType.cListe:
                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Liste1, "") != 0)) {
                                ListeFiltres[I].Valeur1.Clear();
                                ListeFiltres[I].Valeur1.Add(GetCondition(ListeFiltres[I].Liste1).ValeurDefautCondition);
                            }
                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Liste2, "") != 0)) {
                                ListeFiltres[I].Valeur2 = GetCondition(ListeFiltres[I].Liste2).ValeurDefautCondition;
                            }
                            break;
                        case mrConstante.TChoixType.cZone:
                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Zone1, "") != 0)) {
                                ListeFiltres[I].Valeur1.Clear();
                                ListeFiltres[I].Valeur1.Add(GetCondition(ListeFiltres[I].Zone1).ValeurDefautCondition);
                            }
                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Zone2, "") != 0)) {
                                ListeFiltres[I].Valeur2 = GetCondition(ListeFiltres[I].Zone2).ValeurDefautCondition;
                            }
                            break;
                        case mrConstante.TChoixType.cInvite:
                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Invite1, "") != 0)) {
                                ListeFiltres[I].Valeur1.Clear();
                                ListeFiltres[I].Valeur1.Add(GetCondition(ListeFiltres[I].Invite1).ValeurDefautCondition);
                            }
                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListeFiltres[I].Invite2, "") != 0)) {
                                ListeFiltres[I].Valeur2 = GetCondition(ListeFiltres[I].Invite2).ValeurDefautCondition;
                            }
                            break;
                    }
                    // Choix is set only after the operand switch, because that switch reads the
                    // old Choix to know which slots to use.
                    ListeFiltres[I].Choix = mrConstante.TChoixType.cValeur;
                    I = (I + 1);
                }
                while (I != DernierFiltre);
            }
        }
        
        /// <summary>
        /// Finds the first condition report named aNom, searching pages in order, and returns null
        /// when no page has one.
        /// </summary>
        public mrReport.TmrReport GetCondition(string aNom) {
            int A;
            int DernierePage;
            mrReport.TmrReport Result = null;
            int B = 0;
            DernierePage = FmrPageList.Count - 1;
            A = B;
            if (DernierePage >= A) {
                DernierePage = (DernierePage + 1);
                do {
                    // The break keeps the first match, so when two pages each hold a condition
                    // with that name, the earlier page wins.
                    Result = GetConditionDansPage(this, aNom, FmrPageList[A]);
                    if ((Result != null)) {
                        break;
                    }
                    A = (A + 1);
                }
                while (A != DernierePage);
            }
            return Result;
        }
        
        /// <summary>
        /// Checks one report against the zones of this reporting. Zone-type reports give the list
        /// of valid zone names, each zone filter of aReport must use existing zones, and the
        /// indicator fields of a table or the listing fields of a listing must reference at least
        /// one of them. Problems switch the filter or fields off and are stored on the report.
        /// </summary>
        public void VerifierReport(mrReport.TmrReport aReport, bool IsAfficherMessageErreur = true) {
            string Erreur;
            int A;
            int DernierReport;
            int DernierFiltre;
            mrFiltreReport.TmrFiltreReportList ListeFiltres;
            Borland.Vcl.TStringList zoneListe = new Borland.Vcl.TStringList();
            mrReport.TmrReportList ListeReport = new mrReport.TmrReportList();
            Erreur = "";
            RemplirReportList(ListeReport);
            int C = 0;
            DernierReport = ListeReport.Count - 1;
            A = C;
            if (DernierReport >= A) {
                DernierReport = (DernierReport + 1);
                do {
                    // Valid zones are the reports from etZoneChamp to etComboBox in TReportType
                    // declaration order, so any type declared between those two counts as a zone
                    // here.
                    if (((ListeReport[A].EtatType >= mrConstante.TReportType.etZoneChamp) 
                                && (ListeReport[A].EtatType <= mrConstante.TReportType.etComboBox)))
                    {
                        // Only report names are gathered, so a zone counts as valid later purely
                        // by name match.
                        zoneListe.Add(ListeReport[A].Nom);
                    }
                    A = (A + 1);
                }
                while (A != DernierReport);
            }
            ListeReport.Free();
            ListeFiltres = new mrFiltreReport.TmrFiltreReportList();
            // Zone filters are collected and checked twice, once for each Boolean argument of
            // RemplirFiltreZoneList, each time in a fresh list.
            aReport.RemplirFiltreZoneList(true, ListeFiltres, true);
            int E = 0;
            DernierFiltre = ListeFiltres.Count - 1;
            A = E;
            if (DernierFiltre >= A) {
                DernierFiltre = (DernierFiltre + 1);
                do {
                    // Error texts from all the checks are concatenated in order, and each
                    // VerifierFiltreZone line ends with CR LF.
                    Erreur = (Erreur + VerifierFiltreZone(this, ListeFiltres[A], zoneListe));
                    A = (A + 1);
                }
                while (A != DernierFiltre);
            }
            ListeFiltres.Free();
            ListeFiltres = new mrFiltreReport.TmrFiltreReportList();
            aReport.RemplirFiltreZoneList(false, ListeFiltres, true);
            int D = 0;
            DernierFiltre = ListeFiltres.Count - 1;
            A = D;
            if (DernierFiltre >= A) {
                DernierFiltre = (DernierFiltre + 1);
                do {
                    Erreur = (Erreur + VerifierFiltreZone(this, ListeFiltres[A], zoneListe));
                    A = (A + 1);
                }
                while (A != DernierFiltre);
            }
            ListeFiltres.Free();
            if ((aReport.EtatType == mrConstante.TReportType.etTableau)) {
                Erreur = (Erreur + VerifierChampList(this, aReport.mrChampIndicateurList, zoneListe));
            }
            else if ((aReport.EtatType == mrConstante.TReportType.etListing)) {
                Erreur = (Erreur + VerifierChampList(this, aReport.mrChampListingList, zoneListe));
            }
            zoneListe.Free();
            // Only a non-empty result marks the report. An empty one leaves
            // IsIncompatibiliteDetectee and IncompatibiliteWebPermanente as they were, so an
            // earlier mark is not cleared here.
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Erreur, "") != 0)) {
                // The whole accumulated text is stored as IncompatibiliteWebPermanente.
                aReport.IsIncompatibiliteDetectee = true;
                aReport.IncompatibiliteWebPermanente = Erreur;
            }
        }

        public void RemplacerModeleDossierDiffuse(mrReport.TmrReport aReport, string aNomModele, string aNomDossier) {
        }

        /// <summary>
        /// Returns the effective language's Id, or rs_Aucune when GetmrLangue returns null.
        /// </summary>
        public string GetIdLangue() {
            string Result;
            if ((GetmrLangue() == null)) {
                Result = mrResourceString.Units.mrResourceString.rs_Aucune;
            }
            else {
                Result = GetmrLangue().Id;
            }
            return Result;
        }
        
        /// <summary>
        /// Stores Value under the aIdLangue key of the description list, and marks the reporting
        /// modified only when the stored value changes.
        /// </summary>
        public void SetDescription(string aIdLangue, string Value) {
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDescriptionList.get_Values(aIdLangue), Value) != 0)) {
                FDescriptionList.set_Values(aIdLangue, Value);
                FIsModified = true;
            }
        }
        
        /// <summary>
        /// Finds the page holding aReport, searching pages in order and returning null when no page
        /// holds it. For a sub-report, the search looks for its mrReportFinal instead of the report
        /// itself.
        /// </summary>
        public mrPage.TmrPage GetPageByReport(mrReport.TmrReport aReport) {
            int I;
            int DernierePageSousReport;
            int DernierePage;
            mrPage.TmrPage Result = null;
            if (aReport.IsSousReport) {
                int A = 0;
                DernierePageSousReport = mrPageList.Count - 1;
                I = A;
                if (DernierePageSousReport >= I) {
                    DernierePageSousReport = (DernierePageSousReport + 1);
                    do {
                        if ((mrPageList[I].mrReportList.IndexOf(aReport.mrReportFinal) != -1)) {
                            Result = mrPageList[I];
                            break;
                        }
                        I = (I + 1);
                    }
                    while (I != DernierePageSousReport);
                }
            }
            else {
                int B = 0;
                DernierePage = mrPageList.Count - 1;
                I = B;
                if (DernierePage >= I) {
                    DernierePage = (DernierePage + 1);
                    do {
                        if ((mrPageList[I].mrReportList.IndexOf(aReport) != -1)) {
                            Result = mrPageList[I];
                            break;
                        }
                        I = (I + 1);
                    }
                    while (I != DernierePage);
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Runs VerifierReport on every report with false as the second argument; the findings are
        /// stored on each report's incompatibility fields.
        /// </summary>
        public void VerifierTousLesReport() {
            int I;
            int DernierReport;
            mrReport.TmrReportList ListeReport;
            ListeReport = new mrReport.TmrReportList();
            RemplirReportList(ListeReport);
            int A = 0;
            DernierReport = ListeReport.Count - 1;
            I = A;
            if (DernierReport >= I) {
                DernierReport = (DernierReport + 1);
                do {
                    VerifierReport(ListeReport[I], false);
                    I = (I + 1);
                }
                while (I != DernierReport);
            }
            ListeReport.Free();
        }
        
        /// <summary>
        /// Turns the stored style sheet, kept as comma text, into one item per line, each followed
        /// by CR LF, the last one included. Example: FFeuilleStyleCSS "a{x:1}","b{y:2}" gives
        /// "a{x:1}\r\nb{y:2}\r\n", and an empty sheet gives an empty string. Unquoted spaces split
        /// items too, as CommaText treats them as delimiters.
        /// </summary>
        public string FeuilleStyleCSSHTML() {
            int I;
            int DerniereLigne;
            Borland.Vcl.TStringList Liste;
            string Result;
            Liste = new Borland.Vcl.TStringList();
            Liste.CommaText = FFeuilleStyleCSS;
            Result = "";
            int A = 0;
            DerniereLigne = Liste.Count - 1;
            I = A;
            if (DerniereLigne >= I) {
                DerniereLigne = (DerniereLigne + 1);
                do {
                    Result = (Result + Liste.get_Strings(I) + "\r" + "\n");
                    I = (I + 1);
                }
                while (I != DerniereLigne);
            }
            Liste.Free();
            return Result;
        }

        /// <summary>
        /// the FIsModified
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsModified {
            // Reads and writes FIsModified with no change check; callers outside the setters raise
            // or clear the flag through this property.
            get {
                bool Result = FIsModified;
                return Result;
            }
            set {
                FIsModified = value;
            }
        }
        
        /// <summary>
        /// the FNomDossier
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string NomDossier {
            get {
                string Result = FNomDossier;
                return Result;
            }
            // Setting the folder moves no file; GetFichierReporting and Supprimer use the new
            // folder from then on.
            set {
                FNomDossier = value;
            }
        }
        
        /// <summary>
        /// the FmrPageList
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public mrPage.TmrPageList mrPageList {
            // Read-only reference to the page list; pages are added or removed through the list
            // itself.
            get {
                mrPage.TmrPageList Result = FmrPageList;
                return Result;
            }
        }
        
        /// <summary>
        /// the FmrPageEntete
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public mrPage.TmrPage mrPageEntete {
            get {
                mrPage.TmrPage Result = FmrPageEntete;
                return Result;
            }
            // Goes through SetmrPageEntete, which changes only the reference and not the page
            // list.
            set {
                SetmrPageEntete(value);
            }
        }
        
        /// <summary>
        /// the FIsResponsive
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsResponsive {
            get {
                bool Result = FIsResponsive;
                return Result;
            }
            set {
                SetIsResponsive(value);
            }
        }
        
        /// <summary>
        /// the FIsActualisationAuto
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsActualisationAuto {
            get {
                bool Result = FIsActualisationAuto;
                return Result;
            }
            set {
                SetIsActualisationAuto(value);
            }
        }
        
        /// <summary>
        /// the FIsSansEntete
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsSansEntete {
            get {
                bool Result = FIsSansEntete;
                return Result;
            }
            set {
                SetIsSansEntete(value);
            }
        }
        
        /// <summary>
        /// the FIsMasquerOnglet
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsMasquerOnglet {
            get {
                bool Result = FIsMasquerOnglet;
                return Result;
            }
            set {
                SetIsMasquerOnglet(value);
            }
        }
        
        /// <summary>
        /// the FDescriptionList
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TStringList DescriptionList {
            get {
                Borland.Vcl.TStringList Result = FDescriptionList;
                return Result;
            }
        }
        
        /// <summary>
        /// the ErreurChargement
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string ErreurChargement {
            // Rebuilt from all reports on each read.
            get {
                string Result = GetErreurChargement();
                return Result;
            }
        }
        
        /// <summary>
        /// the FIsMasquerBorduresReports
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsMasquerBorduresReports {
            get {
                bool Result = FIsMasquerBorduresReports;
                return Result;
            }
            set {
                SetIsMasquerBorduresReports(value);
            }
        }
        
        /// <summary>
        /// the GetIsPubliable
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsPubliable {
            // Evaluated against today's date on each read, so it can change without any field
            // changing.
            get {
                bool Result = GetIsPubliable();
                return Result;
            }
        }
        
        /// <summary>
        /// the FIsDebutPublication
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsDebutPublication {
            get {
                bool Result = FIsDebutPublication;
                return Result;
            }
            set {
                SetIsDebutPublication(value);
            }
        }
        
        /// <summary>
        /// the FIsFinPublication
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsFinPublication {
            get {
                bool Result = FIsFinPublication;
                return Result;
            }
            set {
                SetIsFinPublication(value);
            }
        }
        
        /// <summary>
        /// the FDateDebutPublication
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Borland.Delphi.TDateTime DateDebutPublication {
            get {
                Borland.Delphi.TDateTime Result = FDateDebutPublication;
                return Result;
            }
            set {
                SetDateDebutPublication(value);
            }
        }
        
        /// <summary>
        /// the FDateFinPublication
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Borland.Delphi.TDateTime DateFinPublication {
            get {
                Borland.Delphi.TDateTime Result = FDateFinPublication;
                return Result;
            }
            set {
                SetDateFinPublication(value);
            }
        }
        
        /// <summary>
        /// the GetmrLangue
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public mrComponent.TmrLangue mrLangue {
            // Reading gives the effective language, but writing sets FmrLangue, so while
            // IsLangueUtilisateur is true the value just written is not what is read back.
            get {
                mrComponent.TmrLangue Result = GetmrLangue();
                return Result;
            }
            set {
                SetmrLangue(value);
            }
        }
        
        /// <summary>
        /// the FIsLangueUtilisateur
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsLangueUtilisateur {
            // Setting this also updates the IsLangueUtilisateur of every report on every page.
            get {
                bool Result = FIsLangueUtilisateur;
                return Result;
            }
            set {
                SetIsLangueUtilisateur(value);
            }
        }
        
        /// <summary>
        /// the FIsMettreAJourReport
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsMettreAJourReport {
            get {
                bool Result = FIsMettreAJourReport;
                return Result;
            }
            set {
                SetIsMettreAJourReport(value);
            }
        }
        
        /// <summary>
        /// the FIsAfficherBoutonExportParDefaut
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IsAfficherBoutonExportParDefaut {
            get {
                bool Result = FIsAfficherBoutonExportParDefaut;
                return Result;
            }
            set {
                SetIsAfficherBoutonExportParDefaut(value);
            }
        }
        
        /// <summary>
        /// the FFeuilleStyleCSS
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string FeuilleStyleCSS {
            get {
                string Result = FFeuilleStyleCSS;
                return Result;
            }
            set {
                SetFeuilleStyleCSS(value);
            }
        }
        
        /// <summary>
        /// the FPositionOngletToutesPages
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public mrConstante.TPositionOngletToutesPages PositionOngletToutesPages {
            get {
                mrConstante.TPositionOngletToutesPages Result = FPositionOngletToutesPages;
                return Result;
            }
            set {
                SetPositionOngletToutesPages(value);
            }
        }
        
        /// <summary>
        /// Factory for TmrReporting: it records TmrReporting's type handle and provides one
        /// CreateInstance overload per constructor, each forwarding its arguments unchanged.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ReportingFactory : mrDestinataireOwner.TmrDestinataireOwner.TmrDestinataireOwnerFactory {
            /// <summary>
            /// Set once, by the static constructor, to an instance of this factory.
            /// </summary>
            public static ReportingFactory gkd;
            public ReportingFactory() {
                // The type handle and FClassParent are set by every factory instance, including
                // the one the static constructor stores in gkd.
                FInstanceTypeHandle = typeof(TmrReporting).TypeHandle;
                FClassParent = giy;
            }
            
            static ReportingFactory() {
                gkd = new TmrReporting.ReportingFactory();
            }
            
            public override object CreateInstance(System.ComponentModel.Component aOwner) {
                object Result = new TmrReporting(aOwner);
                return Result;
            }
            
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) {
                object Result = new TmrReporting(aOwner, aList, aNom);
                return Result;
            }
            
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) {
                object Result = new TmrReporting(aOwner, aList);
                return Result;
            }
            
            public override object CreateInstance(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) {
                object Result = new TmrReporting(aOwner, aList, aNom, aTraductionListCommaText);
                return Result;
            }

            public override object CreateInstance() {
                object Result = new TmrReporting();
                return Result;
            }
        }
        
        /// <summary>
        /// Copied into FIsModified at the end of a full load in Charger; the constructors set it to
        /// false.
        /// </summary>
        private bool FIsModeleSourceModified;
        
        /// <summary>
        /// Folder part of the name; an empty value puts the file directly under CheminReporting().
        /// </summary>
        private string FNomDossier;
        
        private mrPage.TmrPageList FmrPageList;
        
        /// <summary>
        /// Header page reference. In the old format the page is also inserted as page 0; in the new
        /// format it points to a page already in FmrPageList.
        /// </summary>
        private mrPage.TmrPage FmrPageEntete;
        
        private bool FIsResponsive;
        
        private bool FIsActualisationAuto;
        
        private bool FIsSansEntete;
        
        private bool FIsMasquerOnglet;
        
        /// <summary>
        /// Descriptions as name=value entries keyed by language id.
        /// </summary>
        private Borland.Vcl.TStringList FDescriptionList;
        
        private bool FIsMasquerBorduresReports;

        private bool FIsDebutPublication;

        private bool FIsFinPublication;

        /// <summary>
        /// Publication window bounds. They may carry a time of day, which GetIsPubliable does not
        /// strip.
        /// </summary>
        private Borland.Delphi.TDateTime FDateDebutPublication;

        private Borland.Delphi.TDateTime FDateFinPublication;

        private bool FIsMettreAJourReport;

        private bool FIsAfficherBoutonExportParDefaut;

        /// <summary>
        /// Style sheet kept as comma text, one item per rule; FeuilleStyleCSSHTML expands it into
        /// lines.
        /// </summary>
        private string FFeuilleStyleCSS;

        private mrConstante.TPositionOngletToutesPages FPositionOngletToutesPages;
        
        /// <summary>
        /// Set to true by Charger when it loads the pages, and to false when it defers them.
        /// </summary>
        private bool FIsCharged;
        
        /// <summary>
        /// Chooses between the full and the deferred load in Charger; VerifierChargement sets it to
        /// true.
        /// </summary>
        private bool FIsOverrideCharger;
        
        /// <summary>
        /// Load info kept from a deferred Charger call, reused by VerifierChargement and copied by
        /// Clone.
        /// </summary>
        private mrConstante.TChargementInfo FPourChargementChargementInfo;

        /// <summary>
        /// Points a filter at aCondition according to the condition's type: zone and calendar
        /// conditions make a zone filter, combo boxes a list filter, and list conditions a prompt
        /// filter. aIsPremiereValeur picks the first or second operand slot. Any other type leaves
        /// the filter untouched.
        /// </summary>
        private static void SetFiltreActif(mrReport.TmrReport aCondition, mrFiltreReport.TmrFiltreReport aFiltre, bool aIsPremiereValeur) {
            switch (aCondition.EtatType) {
                case mrConstante.TReportType.etZoneChamp:
                case mrConstante.TReportType.etCalendrier:
                    aFiltre.Choix = mrConstante.TChoixType.cZone;
                    if ((aIsPremiereValeur == true)) {
                        aFiltre.Zone1 = aCondition.Nom;
                    }
                    else {
                        aFiltre.Zone2 = aCondition.Nom;
                    }
                    break;
                case mrConstante.TReportType.etComboBox:
                    aFiltre.Choix = mrConstante.TChoixType.cListe;
                    if ((aIsPremiereValeur == true)) {
                        aFiltre.Liste1 = aCondition.Nom;
                    }
                    else {
                        aFiltre.Liste2 = aCondition.Nom;
                    }
                    break;
                case mrConstante.TReportType.etListe:
                    aFiltre.Choix = mrConstante.TChoixType.cInvite;
                    if ((aIsPremiereValeur == true)) {
                        aFiltre.Invite1 = aCondition.Nom;
                    }
                    else {
                        aFiltre.Invite2 = aCondition.Nom;
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Checks a zone filter against the names in aListeZone and returns a "- "-prefixed line
        /// ending in CR LF for the problem it finds. Non-zone filters are left alone and give a
        /// null result. The filter is first set active, then switched off, with IsModified raised,
        /// when a zone is not found.
        /// </summary>
        private static string VerifierFiltreZone(TmrReporting Self, mrFiltreReport.TmrFiltreReport aFiltre, Borland.Vcl.TStrings aListeZone) {
            int I;
            int J;
            int DerniereZone;
            bool BonneListe1;
            bool BonneListe2;
            string Result = default;
            if ((aFiltre.Choix == mrConstante.TChoixType.cZone)) {
                BonneListe1 = false;
                // The second zone counts as valid unless the operator takes two operands, since
                // single-operand filters do not use Zone2.
                BonneListe2 = true;
                // Activating first means a filter that passes is re-enabled even if an earlier
                // check had switched it off.
                aFiltre.IsActif = true;
                int A = 0;
                J = aListeZone.Count - 1;
                I = A;
                if (J >= I) {
                    J = (J + 1);
                    do {
                        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aListeZone.get_Strings(I), aFiltre.Zone1) == 0)) {
                            BonneListe1 = true;
                            break;
                        }
                        I = (I + 1);
                    }
                    while (I != J);
                }
                if (((aFiltre.Operateur == mrConstante.TFiltreOperateurType.foEgal) 
                            || (aFiltre.Operateur == mrConstante.TFiltreOperateurType.foDifferent)))
                {
                    BonneListe2 = false;
                    int C = 0;
                    DerniereZone = aListeZone.Count - 1;
                    I = C;
                    if (DerniereZone >= I) {
                        DerniereZone = (DerniereZone + 1);
                        do {
                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aListeZone.get_Strings(I), aFiltre.Zone2) == 0)) {
                                BonneListe2 = true;
                                break;
                            }
                            I = (I + 1);
                        }
                        while (I != DerniereZone);
                    }
                }
                // Both zones absent gives one combined message; otherwise the absent side is
                // named. Example: foEgal with Zone1 "Z1" listed and Zone2 "Z9" not listed gives
                // the single-zone message naming Z9 and leaves the filter inactive.
                if (((BonneListe2 == false) 
                            && (BonneListe1 == false))) {
                    Result = (Result + "- " + Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreZonesNonExistantes, new object[] { aFiltre.Nom, aFiltre.Zone1, aFiltre.Zone2 }) + "\r" + "\n");
                    aFiltre.IsActif = false;
                    // Switching a filter off counts as a change to the reporting.
                    Self.IsModified = true;
                }
                else if ((BonneListe2 == false)) {
                    Result = (Result + "- " + Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreZoneNonExistante, new object[] { aFiltre.Nom, aFiltre.Zone2 }) + "\r" + "\n");
                    aFiltre.IsActif = false;
                    Self.IsModified = true;
                }
                else if ((BonneListe1 == false)) {
                    Result = (Result + "- " + Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_FiltreZoneNonExistante, new object[] { aFiltre.Nom, aFiltre.Zone1 }) + "\r" + "\n");
                    aFiltre.IsActif = false;
                    Self.IsModified = true;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Unchecks each field whose formula names zones, none of which is in aListeZone. It
        /// returns the rs_ChpDesactiveZoneInexistante line once if any field was unchecked, and
        /// null otherwise, which string concatenation in VerifierReport treats as empty.
        /// </summary>
        private static string VerifierChampList(TmrReporting Self, mrChampReport.TmrChampReportList ChampList, Borland.Vcl.TStrings aListeZone) {
            int I;
            int J;
            int K;
            int DerniereZoneListe;
            int DernierChamp;
            int DerniereZone;
            bool CalculBon;
            string Result = default;
            bool ChampDesactive = false;
            int A = 0;
            DernierChamp = ChampList.Count - 1;
            K = A;
            if (DernierChamp >= K) {
                DernierChamp = (DernierChamp + 1);
                do {
                    // A field without zones passes outright. With zones, one match is enough:
                    // zones Z1 and Z9 checked against a list holding only Z1 leave the field
                    // checked.
                    CalculBon = (ChampList[K].CountZoneDansFormule() == 0);
                    int B = 0;
                    DerniereZone = ChampList[K].CountZoneDansFormule() - 1;
                    J = B;
                    if (DerniereZone >= J) {
                        DerniereZone = (DerniereZone + 1);
                        do {
                            int C = 0;
                            DerniereZoneListe = aListeZone.Count - 1;
                            I = C;
                            if (DerniereZoneListe >= I) {
                                DerniereZoneListe = (DerniereZoneListe + 1);
                                do {
                                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ChampList[K].get_ZoneDsFormule(J), aListeZone.get_Strings(I)) == 0)) {
                                        CalculBon = true;
                                    }
                                    I = (I + 1);
                                }
                                while (I != DerniereZoneListe);
                            }
                            J = (J + 1);
                        }
                        while (J != DerniereZone);
                    }
                    // The unchecking is applied in place, to the field objects of the report being
                    // verified.
                    if ((CalculBon == false)) {
                        ChampList[K].IsChecked = false;
                        ChampDesactive = true;
                    }
                    K = (K + 1);
                }
                while (K != DernierChamp);
            }
            if ((ChampDesactive == true)) {
                Result = (mrResourceString.Units.mrResourceString.rs_ChpDesactiveZoneInexistante + "\r" + "\n");
            }
            return Result;
        }

        /// <summary>
        /// Joins the folder and model names with "||", folder first: "Ventes" and "Budget" give
        /// "Ventes||Budget". GetModele and GetDossierDiffuse split on the first "||".
        /// </summary>
        private static string NomDossierModele(string modele, string dossier) {
            return (dossier + "||" + modele);
        }

        private static mrModele.TmrModele GetModele(TmrReporting Self, string aNomDossierModele) {
            // Keeps what follows the first "||". For "Ventes||Budget", the length is 14 and Pos
            // gives 7, so 14 - 7 - 1 = 6 characters remain, "Budget", which is looked up as a
            // model by tree name.
            string NomModele = Borland.Vcl.Units.StrUtils.RightStr(aNomDossierModele, (aNomDossierModele.Length - Borland.Delphi.Units.System.Pos("||", aNomDossierModele) - 1));
            return ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(Self))).mrConnSourceList.GetModeleByNomArbre(NomModele);
        }

        private static mrDossierDiffuse.TmrDossierDiffuse GetDossierDiffuse(TmrReporting Self, string aNomDossierModele) {
            // Keeps what precedes the first "||". Pos 7 in "Ventes||Budget" leaves 7 - 1 = 6
            // characters, "Ventes", which is looked up among the project's diffused folders.
            string NomDossier = Borland.Vcl.Units.StrUtils.LeftStr(aNomDossierModele, (Borland.Delphi.Units.System.Pos("||", aNomDossierModele) - 1));
            return ((mrProjet.TmrProjet)(Borland.Vcl.TComponentHelper.get_Owner(Self))).mrDossierDiffuseList.GetByNom(NomDossier, null);
        }
        
        /// <summary>
        /// Gives one line locating the report at aIndexReport, by row, column and page name, when
        /// any of its zone-calculated fields names aReport as a zone, and an empty string
        /// otherwise. The line starts with CR LF, so results can be concatenated.
        /// </summary>
        private static string ReportImpacte(TmrReporting Self, mrReport.TmrReport aReport, mrReport.TmrReportList aListeReport, int aIndexReport, mrChampReport.TmrChampReportList ListChamp) {
            int I;
            int J;
            int K;
            int DernierChamp;
            bool IsOk;
            string Result = "";
            IsOk = true;
            int A = 0;
            DernierChamp = ListChamp.Count - 1;
            J = A;
            if (DernierChamp >= J) {
                DernierChamp = (DernierChamp + 1);
                do {
                    if ((ListChamp[J].IsCalculeAvecZone() == true)) {
                        int B = 0;
                        I = ListChamp[J].CountZoneDansFormule() - 1;
                        K = B;
                        if (I >= K) {
                            I = (I + 1);
                            do {
                                // Every zone of every zone-calculated field is compared, and one
                                // match is enough to list the report.
                                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ListChamp[J].GetZoneDsFormule(K), aReport.Nom) == 0)) {
                                    IsOk = false;
                                }
                                K = (K + 1);
                            }
                            while (K != I);
                        }
                    }
                    J = (J + 1);
                }
                while (J != DernierChamp);
            }
            // The page comes from GetPageByReport, so a sub-report is located through the page
            // that holds its final report.
            if ((IsOk == false)) {
                Result = (Result + "\r" + "\n" + Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ReportImpacte, new object[] {
                    Borland.Vcl.Units.SysUtils.IntToStr(aListeReport[aIndexReport].PositionLigne),
                    Borland.Vcl.Units.SysUtils.IntToStr(aListeReport[aIndexReport].PositionColonne),
                    Self.GetPageByReport(aListeReport[aIndexReport]).Nom }));
            }
            return Result;
        }
        
        /// <summary>
        /// Returns the first report on aPage that is a condition and is named aNom, or null when
        /// there is none.
        /// </summary>
        private static mrReport.TmrReport GetConditionDansPage(TmrReporting Self, string aNom, mrPage.TmrPage aPage) {
            int I;
            int DernierReport;
            mrReport.TmrReport Result = null;
            int A = 0;
            DernierReport = aPage.mrReportList.Count - 1;
            I = A;
            if (DernierReport >= I) {
                DernierReport = (DernierReport + 1);
                do {
                    // Both tests must hold, so a non-condition report with the same name is passed
                    // over.
                    if (((aPage.mrReportList[I].GetIsCondition() == true) 
                                && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aPage.mrReportList[I].Nom, aNom) == 0)))
                    {
                        Result = aPage.mrReportList[I];
                        break;
                    }
                    I = (I + 1);
                }
                while (I != DernierReport);
            }
            return Result;
        }
    }
}
