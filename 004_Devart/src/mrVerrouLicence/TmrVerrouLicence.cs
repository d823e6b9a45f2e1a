using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using mrConstante;

namespace mrVerrouLicence
{
    /// <summary>
    /// The licence of a product: the licence number, the activation key, the disk serial and
    /// the temporary code made from it, the edition (gamme) and the product. TmrVerrouProduit
    /// reads and checks them; this base only holds them. No key is given, and an unregistered
    /// product stays so.
    /// </summary>
    [TUnitName("mrVerrouLicence")]
    public partial class TmrVerrouLicence : mrVerrou.TmrVerrou
    {
        protected internal string FLicence;
        protected internal string FCleActivation;
        protected internal string FNoSerie;
        protected internal string FCodeTemporaire;
        protected internal TGamme FGamme;
        protected internal TProduitType FProduit;

        public TmrVerrouLicence() : base() { Initialiser(); }
        public TmrVerrouLicence(Component aOwner) : base(aOwner) { Initialiser(); }

        private void Initialiser()
        {
            FLicence = "";
            FCleActivation = "";
            FNoSerie = "";
            FCodeTemporaire = "";
            FGamme = TGamme.gLight;
        }

        static TmrVerrouLicence()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrVerrouLicence.Units.mrVerrouLicence).TypeHandle);
        }

        protected internal virtual string GetNoSerie() { return FNoSerie; }
        protected internal virtual string GetCodeTemporaire() { return FCodeTemporaire; }
        protected internal virtual TGamme GetGamme() { return FGamme; }
        protected internal virtual void SetGamme([In] TGamme Value) { FGamme = Value; }
        protected internal virtual void SetCleActivation([In] string Value) { FCleActivation = Value ?? ""; }
        protected internal void SetLicence(string Value) { FLicence = Value ?? ""; }

        /// <summary>The letter of the product in the registry value names: 'a' for the first product type, 'b' for the next, ...</summary>
        protected internal string GetLettreProduit()
        {
            return ((char)('a' + (int)FProduit)).ToString();
        }

        /// <summary>The edition a key's letter names: 'a' advanced, 's' standard, anything else light.</summary>
        protected internal void SetLettreGamme(string aLettre)
        {
            if (aLettre == "a") SetGamme(TGamme.gAdvanced);
            else if (aLettre == "s") SetGamme(TGamme.gStandard);
            else SetGamme(TGamme.gLight);
        }

        [Browsable(true)] public string Licence { get { return FLicence; } set { SetLicence(value); } }
        [Browsable(true)] public string CleActivation { get { return FCleActivation; } set { SetCleActivation(value); } }
        [Browsable(false)] public string NoSerie { get { return GetNoSerie(); } }
        [Browsable(false)] public string CodeTemporaire { get { return GetCodeTemporaire(); } }
        [Browsable(true)] public TGamme Gamme { get { return GetGamme(); } set { SetGamme(value); } }
        [Browsable(true)] public TProduitType Produit { get { return FProduit; } set { FProduit = value; } }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class LicenceLockFactory : mrVerrou.TmrVerrou.buj
        {
            public static LicenceLockFactory Instance;

            public LicenceLockFactory()
            {
                FInstanceTypeHandle = typeof(TmrVerrouLicence).TypeHandle;
                FClassParent = mrVerrou.TmrVerrou.buj.fwd;
            }

            static LicenceLockFactory()
            {
                Instance = new TmrVerrouLicence.LicenceLockFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrVerrouLicence).TypeHandle);
            }
        }
    }
}
