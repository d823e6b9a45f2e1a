/*
 * Models a dossier with an owner name and a visibility flag, stored as an XML ".inf" file inside a
 * folder named after the dossier under a root path. Charger reads the owner and the flag back, and
 * Sauver writes them out. FProprietaireModifie holds the owner that is pending save, and Sauver
 * copies it into FProprietaire once the document is built. Paths come from ClassGetRepertoire and
 * ClassGetFichier, which the instance methods call with the dossier's own name. Files and folders
 * are only touched on disk when the login reports IsReseau().
 */
using System;

namespace mrDossier
{
    [Borland.Delphi.TUnitNameAttribute("mrDossier")]
    public partial class TmrDossier : mrVisibilite.TmrVisibilite
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal object FMyTag;

        /// <summary>
        /// The tag is stored and returned unchanged, and neither Charger nor Sauver uses it.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public object MyTag
        {
            get
            {
                object _instance = this.FMyTag;
                return _instance;
            }
            set
            {
                this.FMyTag = value;
            }
        }
        /// <summary>
        /// Returns the owner when it is a TmrProjet; otherwise it returns the owner's owner without
        /// checking that object's type.
        /// </summary>
        internal object GetProjet()
        {
            object _instance;
            if (Borland.Vcl.TComponentHelper.get_Owner(this) is mrProjet.TmrProjet) _instance = Borland.Vcl.TComponentHelper.get_Owner(this);
            else _instance = Borland.Vcl.TComponentHelper.get_Owner(Borland.Vcl.TComponentHelper.get_Owner(this));
            return _instance;
        }
        /// <summary>
        /// Both the current owner and the pending owner start as aProprietaire, and visibility
        /// starts at cDefautConnexionIsVisible.
        /// </summary>
        public TmrDossier(mrComponent.TmrComponent aOwner, mrComponent.TmrList aList, string aNom, string aProprietaire) : 
                base(((System.ComponentModel.Component)(aOwner)), aList, aNom)
        {
            this.FIsVisible = mrConstante.Units.mrConstante.cDefautConnexionIsVisible;
            this.FProprietaire = aProprietaire;
            this.FProprietaireModifie = this.FProprietaire;
        }
        /// <summary>
        /// Does nothing at all unless the info says stream or the file exists. When it proceeds,
        /// FNom is replaced before the file is read, so a read failure leaves the new name in
        /// place.
        /// </summary>
        public void Charger(mrConstante.TChargementInfo aChargementInfo)
        {
            if ((aChargementInfo.IsStream || Borland.Vcl.Units.SysUtils.FileExists(aChargementInfo.Fichier)))
            {
                this.FNom = aChargementInfo.Nom;
                Borland.Vcl.TXMLDocument lXmlDossier = new Borland.Vcl.TXMLDocument(((System.ComponentModel.Component)(this)));
                lXmlDossier.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
                lXmlDossier.Active = true;
                if ((aChargementInfo.IsStream == false))
                {
                    try
                    {
                        lXmlDossier.LoadFromFile(aChargementInfo.Fichier);
                    }
                    catch (System.Exception E)
                    {
                        // When GLOBAL_JOURNAL is set, the original message is logged and then
                        // rethrown wrapped in an ExceptionDetail that names the file.
                        Borland.Delphi.Units.System.LastError = E;
                        System.Exception lException = E;
                        if (mrConstante.Units.mrConstante.GLOBAL_JOURNAL) mrCommun.Units.mrCommun.Journal(lException.Message);
                        throw new mrCommun.ExceptionDetail(Borland.Vcl.Units.SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier, new object[] {aChargementInfo.Fichier}), lException.Message);
                    }
                }
                // A missing or empty owner node falls back to cAdmin, so a loaded dossier always
                // ends up with a non-empty owner.
                if (string.IsNullOrEmpty(lXmlDossier.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleProprietaire)].Text)) this.FProprietaire = mrConstante.Units.mrConstante.cAdmin;
                else this.FProprietaire = lXmlDossier.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleProprietaire)].Text;
                // Resetting the pending owner keeps the next Sauver from writing a stale value.
                this.FProprietaireModifie = this.FProprietaire;
                // Text that does not parse as a boolean gives cDefautConnexionIsVisible.
                this.FIsVisible = Borland.Vcl.Units.SysUtils.StrToBoolDef(lXmlDossier.DocumentElement.ChildNodes[Borland.Vcl.OleVariantHelper.op_Implicit(mrConstante.Units.mrConstante.cCleIsVisible)].Text, mrConstante.Units.mrConstante.cDefautConnexionIsVisible, false);
            }
        }
        /// <summary>
        /// The XML is built on every call, but the folder is created and the file written only when
        /// aLogin.IsReseau() is true. FProprietaire takes the pending owner in either case.
        /// </summary>
        public void Sauver(mrLogin.TmrLogin aLogin, string aChemin)
        {
            if (aLogin.IsReseau())
            {
                string lRepertoire = this.GetRepertoire(aChemin);
                if ((mrCommun.Units.mrCommun.mrDirectoryExists(lRepertoire) == false))
                {
                    Borland.Vcl.Units.SysUtils.ForceDirectories(lRepertoire);
                }
            }
            Borland.Vcl.TXMLDocument lXmlDossier = new Borland.Vcl.TXMLDocument(((System.ComponentModel.Component)(this)));
            lXmlDossier.DOMVendor = Borland.Vcl.Units.XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
            lXmlDossier.Active = true;
            // doNodeAutoIndent makes the saved XML indented.
            lXmlDossier.Options = (lXmlDossier.Options | Borland.Vcl.TXMLDocOptions.doNodeAutoIndent);
            // The root element is named from TmrComponent.ClassName applied to this object's
            // DossierFactory.
            lXmlDossier.DocumentElement = lXmlDossier.CreateElement(mrComponent.TmrComponent.ClassName(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrDossier.DossierFactory), "");
            Borland.Vcl.IXMLNode lNoeud = lXmlDossier.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleProprietaire, -1);
            lNoeud.Text = this.FProprietaireModifie;
            lNoeud = lXmlDossier.DocumentElement.AddChild(mrConstante.Units.mrConstante.cCleIsVisible, -1);
            // Passing true writes the textual boolean form, which StrToBoolDef in Charger reads
            // back.
            lNoeud.Text = Borland.Vcl.Units.SysUtils.BoolToStr(this.FIsVisible, true);
            if (aLogin.IsReseau())
            {
                mrCommun.Units.mrCommun.SauverXMLDocument(lXmlDossier, this.GetFichier(aChemin));
            }
            this.FProprietaire = this.FProprietaireModifie;
            lXmlDossier.Free();
        }
        [Borland.Delphi.TMethodAttribute(4)]
        public static string ClassGetFichier(TmrDossier.DossierFactory Self, string aCheminRacine, string aNom)
        {
            // For example, a root of "base\" with the name "Compta" gives
            // "base\Compta\Compta.inf".
            string _instance = ClassGetRepertoire(Self, aCheminRacine, aNom) + aNom + ".inf";
            return _instance;
        }
        [Borland.Delphi.TMethodAttribute(4)]
        public static string ClassGetRepertoire(TmrDossier.DossierFactory Self, string aCheminRacine, string aNom)
        {
            // The root is expected to end with a separator, because the name is simply appended to
            // it; "base\" with "Compta" gives "base\Compta\".
            string _instance = aCheminRacine + aNom + '\\';
            return _instance;
        }
        /// <summary>
        /// Uses this instance's FNom, so the file path follows whatever name Charger or the
        /// constructor set.
        /// </summary>
        public string GetFichier(string aCheminRacine)
        {
            string _instance = ClassGetFichier(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrDossier.DossierFactory, aCheminRacine, this.FNom);
            return _instance;
        }
        public string GetRepertoire(string aCheminRacine)
        {
            string _instance = ClassGetRepertoire(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TmrDossier.DossierFactory, aCheminRacine, this.FNom);
            return _instance;
        }
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class DossierFactory : mrVisibilite.TmrVisibilite.TmrVisibiliteFactory
        {
            /// <summary>
            /// Set once by the static constructor.
            /// </summary>
            public static DossierFactory fyn;
            /// <summary>
            /// Declared virtual rather than override, so it adds a new four-argument overload that
            /// matches the only TmrDossier constructor.
            /// </summary>
            public virtual object CreateInstance(mrComponent.TmrComponent aOwner, mrComponent.TmrList aList, string aNom, string aProprietaire)
            {
                object _instance;
                _instance = new TmrDossier(aOwner, aList, aNom, aProprietaire);
                return _instance;
            }
            /// <summary>
            /// Links this factory to the TmrDossier type, with fxu from TmrVisibiliteFactory as its
            /// parent.
            /// </summary>
            public DossierFactory()
            {
                this.FInstanceTypeHandle = typeof(TmrDossier).TypeHandle;
                this.FClassParent = mrVisibilite.TmrVisibilite.TmrVisibiliteFactory.fxu;
                return;
            }
            /// <summary>
            /// Publishes the factory in fyn and then forces TmrDossier's static constructor to run.
            /// </summary>
            static DossierFactory()
            {
                TmrDossier.DossierFactory.fyn = new TmrDossier.DossierFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrDossier).TypeHandle);
                return;
            }
        }
        /// <summary>
        /// Ensures the class constructor of mrDossier.Units.mrDossier has run before TmrDossier is
        /// used.
        /// </summary>
        static TmrDossier()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrDossier.Units.mrDossier).TypeHandle);
            return;
        }
    }
}
