/*
 * Adds a list of folders to the builder project and checks proposed folder names against it. The
 * list is created in the constructor, emptied by Vider and freed by Liberer, each time before the
 * base class does its own part. IsNomDossierValide tells the caller whether a name may be used and
 * shows an information message for two of its refusals.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;

namespace mrProjetDossier
{
    [TUnitNameAttribute("mrProjetDossier")]
    public partial class TmrProjetDossier : mrProjetBuilder.TmrProjetBuilder
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        protected internal global::mrDossier.TmrDossierList FmrDossierList;

        public TmrProjetDossier(System.ComponentModel.Component aOwner, mrLogin.TmrLogin aLogin,
        mrProjet.TmrProjetList aProjetList, string aNom,
        string aCheminMySystem) :
            base(aOwner, aLogin, aProjetList, aNom, aCheminMySystem)
        {
            // Created after the base constructor, so the base project is set up before the folder
            // list exists.
            this.FmrDossierList = new mrDossier.TmrDossierList();
        }
        public override void Liberer()
        {
            // Freed before base.Liberer, the reverse of the order of creation.
            this.FmrDossierList.Liberer();
            base.Liberer();
        }
        public override void Vider()
        {
            // The folders are emptied before the base project is emptied.
            this.FmrDossierList.Vider(false);
            base.Vider();
        }
        /// <summary>
        /// Returns true only when three checks pass in order: IsNomFichierAutorise accepts the
        /// name, GetByNom(NomDossier, aDossierExclu) returns null, and the trimmed name gives a
        /// non-zero result from __n5c13c701d68c16d38d30a747. A name refused by IsNomFichierAutorise
        /// returns false with no message from this method, while each of the other two refusals
        /// shows one information dialog.
        /// </summary>
        public bool IsNomDossierValide(string NomDossier, mrDossier.TmrDossier aDossierExclu)
        {
            bool Result = false;
            if (mrCommun.Units.mrCommun.IsNomFichierAutorise(NomDossier))
            {
                if (this.FmrDossierList.GetByNom(NomDossier, aDossierExclu) != null)
                    mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_DossierExistChanger,
                                                       Borland.Vcl.TMsgDlgType.mtInformation,
                                                       Borland.Vcl.TMsgDlgButtons.mbOK, 0);
                else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Vcl.Units.SysUtils.Trim(NomDossier), "") == 0)
                    mrCommun.Units.mrCommun.mrMessageDlg(mrResourceString.Units.mrResourceString.rs_NomPasVide,
                                                       Borland.Vcl.TMsgDlgType.mtInformation,
                                                       Borland.Vcl.TMsgDlgButtons.mbOK, 0);
                else
                {
                    Result = true;
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the list object itself, not a copy.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public mrDossier.TmrDossierList mrDossierList {
            get
            {
                mrDossier.TmrDossierList Result = FmrDossierList;
                return Result;
            }
        }

        static TmrProjetDossier()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjetDossier.Units.mrProjetDossier).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TmrProjetDossierFactory : mrProjetBuilder.TmrProjetBuilder.TmrProjetBuilderFactory
        {
            public static TmrProjetDossierFactory giz;
            public TmrProjetDossierFactory()
            {
                FInstanceTypeHandle = typeof(TmrProjetDossier).TypeHandle;
                // The parent link is the builder factory's shared gja instance, which exists once
                // TmrProjetBuilderFactory's static constructor has run.
                FClassParent = mrProjetBuilder.TmrProjetBuilder.TmrProjetBuilderFactory.gja;
            }

            static TmrProjetDossierFactory()
            {
                // giz is the shared factory instance, and TmrProjetDossier's static constructor is
                // run right after it is made.
                giz = new TmrProjetDossier.TmrProjetDossierFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrProjetDossier).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner, mrLogin.TmrLogin aLogin, mrProjet.TmrProjetList aProjetList, string aNom,
            string aCheminMySystem)
            {
                object Result;
                Result = new TmrProjetDossier(aOwner, aLogin, aProjetList, aNom, aCheminMySystem);
                return Result;
            }
        }
    }
}
