/*
 * Extends the project class with a preference builder, an optional report held in mrReportSDK, and
 * a flag read and written through IsAvertissementVersionReportDejaFait. The constructor creates
 * the preference builder, which ChargerPreference loads and Liberer frees. The report is freed
 * only when one has been assigned. Depending on the product type and the first command-line
 * argument, ChargerTout may open a temporary report and spreadsheet connection to call
 * SupprimerModeleInutile, and it then calls the base ChargerTout from its finally block. The
 * nested factory builds instances of this class with the five-argument constructor.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;

namespace mrProjetBuilder
{
    [TUnitNameAttribute("mrProjetBuilder")]
    public partial class TmrProjetBuilder : mrProjet.TmrProjet
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal bool FIsAvertissementVersionReportDejaFait;
        protected internal global::mrPreferenceBuilder.TmrPreferenceBuilder FmrPreferenceBuilder;
        protected internal global::mrReport.TmrReport FmrReportSDK;

        /// <summary>
        /// Always false at this level; it is virtual so a subclass can return true.
        /// </summary>
        protected internal virtual bool GetIsProjetWeb()
        {
            bool Result = false;
            return Result;
        }
        public TmrProjetBuilder(System.ComponentModel.Component aOwner, mrLogin.TmrLogin aLogin,
        mrProjet.TmrProjetList aProjetList, string aNom, string aCheminMySystem) :
            base(aOwner, aLogin, aProjetList, aNom, aCheminMySystem)
        {
            // The preference builder is owned by this project and created for every instance, so
            // Liberer and ChargerPreference use it without a null check.
            this.FmrPreferenceBuilder = new mrPreferenceBuilder.TmrPreferenceBuilder(this);
            this.FIsAvertissementVersionReportDejaFait = false;
            this.FmrReportSDK = null;
        }
        public override void Liberer()
        {
            this.FmrPreferenceBuilder.Liberer();
            // The report stays null until it is assigned through mrReportSDK, and only a non-null
            // report is freed.
            if (this.FmrReportSDK != null)
                this.FmrReportSDK.Liberer();
            base.Liberer();
        }
        public override void ChargerTout(UAccueil.TfAccueil aAccueil, bool aIsChargerAvecUtilisateur,
        bool aIsAfficherAccueil, string aCompteurProjet, bool aIsServeurCrypte,
        mrComponent.TGererErreurChargement aGererErreurChargement, bool aIsChargerCorrespondance)
        {
            string s;
            mrFormatCellule.TmrTableur Tableur;
            mrReport.TmrReport PetiteReport;
            Tableur = null;
            PetiteReport = null;
            try
            {
                // The cleanup step is skipped when QuelProduit is at least pWeb and either below
                // pServeur or equal to pPage. The test relies on the order of TProduitType's
                // values.
                if (!((mrProjet.Units.mrProjet.QuelProduit >= mrConstante.TProduitType.pWeb) &&
                ((mrProjet.Units.mrProjet.QuelProduit < mrConstante.TProduitType.pServeur) ||
                (mrProjet.Units.mrProjet.QuelProduit == mrConstante.TProduitType.pPage))))
                {
                    // s is the first command-line argument. Every test below is made on it, and
                    // any test that matches leads past the cleanup.
                    s = Borland.Delphi.Units.System.ParamStr(1);
                    // LeftStr takes the first six characters, the exact length of "/Port:", and
                    // SameText ignores case, so "/port:8080" also skips the cleanup.
                    if (!Borland.Vcl.Units.SysUtils.SameText(Borland.Vcl.Units.StrUtils.LeftStr(s, 6), "/Port:"))
                    {
                        // The cleanup also needs ModeChargement other than tmcEmule, a non-zero
                        // result from __n5c13c701d68c16d38d30a747(s, ""), and s not equal,
                        // ignoring case, to "Builder" or "Replace".
                        if ((this.FmrPreferenceBuilder.ModeChargement != global::mrPreferenceBuilder.TTModeChargement.tmcEmule) &&
                        (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(s, "") != 0) &&
                        !Borland.Vcl.Units.SysUtils.SameText(s, "Builder") &&
                        !Borland.Vcl.Units.SysUtils.SameText(s, "Replace"))
                        {
                            // Eleven characters is the length of "/ProcessID:", so any argument
                            // that starts with it, in any case, skips the cleanup.
                            if (!Borland.Vcl.Units.SysUtils.SameText(Borland.Vcl.Units.StrUtils.LeftStr(s, 11), "/ProcessID:"))
                            {
                                if (!Borland.Vcl.Units.SysUtils.SameText(s, "Slide") && !Borland.Vcl.Units.SysUtils.SameText(s, "Presentation"))
                                {
                                    if (!mrCommun.Units.mrCommun.mrIsMajAuto)
                                    {
                                        // The report exists only for this call and is freed in the
                                        // finally block. The spreadsheet object is made from it
                                        // through mrClassTableurEC().CreateInstance, and it is
                                        // connected before SupprimerModeleInutile receives it
                                        // along with FmrUtilisateur.
                                        PetiteReport = new mrReport.TmrReport(this);
                                        Tableur = mrFormatCellule.Units.mrFormatCellule.mrClassTableurEC().CreateInstance(PetiteReport) as
                                        mrFormatCellule.TmrTableur;
                                        Tableur.SeConnecter(false, false, "", 0);
                                        PetiteReport.SupprimerModeleInutile(Tableur, this.FmrUtilisateur);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Cleanup undoes only what was made. The spreadsheet is disconnected and freed
                // before the report it was created from, and either one is skipped when an earlier
                // test left it null.
                if (Tableur != null)
                {
                    Tableur.SeDeconnecter();
                    Tableur.Liberer();
                }
                if (PetiteReport != null)
                    PetiteReport.Liberer();
                // Placed in the finally block, the base loading runs after the cleanup step
                // whether that step finished or threw. An exception from the try block still
                // propagates once the base call returns.
                base.ChargerTout(aAccueil, aIsChargerAvecUtilisateur, aIsAfficherAccueil, aCompteurProjet, aIsServeurCrypte,
                aGererErreurChargement, aIsChargerCorrespondance);
            }
        }

        public override void ChargerPreference()
        {
            // Loads the builder's preferences in place of the base class's; the base
            // ChargerPreference is not called.
            this.FmrPreferenceBuilder.Charger();
        }

        /// <summary>
        /// Always false at this level.
        /// </summary>
        public override bool IsSupprimerDansCorbeille()
        {
            bool Result = false;
            return Result;
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public mrPreferenceBuilder.TmrPreferenceBuilder mrPreferenceBuilder {
            get
            {
                mrPreferenceBuilder.TmrPreferenceBuilder Result = FmrPreferenceBuilder;
                return Result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public bool IsAvertissementVersionReportDejaFait {
            get
            {
                bool Result = FIsAvertissementVersionReportDejaFait;
                return Result;
            }
            set
            {
                this.FIsAvertissementVersionReportDejaFait = value;
            }
        }
        /// <summary>
        /// Both name methods return an empty string here. They are virtual so a subclass can supply
        /// a name for the given report.
        /// </summary>
        public virtual string GetNomReporting(mrReport.TmrReport report)
        {
            string Result = "";
            return Result;
        }
        public virtual string GetNomPage(mrReport.TmrReport report)
        {
            string Result = "";
            return Result;
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public mrReport.TmrReport mrReportSDK {
            get
            {
                mrReport.TmrReport Result = FmrReportSDK;
                return Result;
            }
            set
            {
                // The previous report is not freed when another one is assigned. Liberer frees
                // only the one stored last.
                this.FmrReportSDK = value;
            }
        }

        static TmrProjetBuilder()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjetBuilder.Units.mrProjetBuilder).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TmrProjetBuilderFactory : mrProjet.TmrProjet.TmrProjetFactory
        {
            public static TmrProjetBuilderFactory gja;
            public TmrProjetBuilderFactory()
            {
                FInstanceTypeHandle = typeof(TmrProjetBuilder).TypeHandle;
                FClassParent = mrProjet.TmrProjet.TmrProjetFactory.fwf;
            }

            /// <summary>
            /// gja is the shared factory instance, and TmrProjetDossierFactory uses it as its
            /// FClassParent.
            /// </summary>
            static TmrProjetBuilderFactory()
            {
                gja = new TmrProjetBuilder.TmrProjetBuilderFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrProjetBuilder).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner, mrLogin.TmrLogin aLogin, mrProjet.TmrProjetList aProjetList, string aNom,
            string aCheminMySystem)
            {
                object Result;
                Result = new TmrProjetBuilder(aOwner, aLogin, aProjetList, aNom, aCheminMySystem);
                return Result;
            }
        }
    }
}
