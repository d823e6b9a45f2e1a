using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace mrPermission
{
    /// <summary>
    /// An object that belongs to a user or a group (Proprietaire). IsPermis tells whether a user
    /// may use it: an administrator, the owner, a member of the owning group, or anybody when the
    /// owner is cTous. ProprietaireModifie holds the owner being edited until it is saved.
    /// </summary>
    [TUnitName("mrPermission")]
    public partial class TmrPermission : mrComponent.TmrComponent
    {
        protected internal string FProprietaire;
        protected internal string FProprietaireModifie;

        /// <summary>A permission with no owner yet (the factories' parameterless create).</summary>
        public TmrPermission() : this(null, null, "", "") { }
        public TmrPermission(Component aOwner) : this(aOwner, null, "", "") { }
        public TmrPermission(Component aOwner, mrComponent.TmrList aList) : this(aOwner, aList, "", "") { }
        public TmrPermission(Component aOwner, mrComponent.TmrList aList, string aNom) : this(aOwner, aList, aNom, "") { }

        public TmrPermission(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
            : base(aOwner, aList, aNom, aTraductionListCommaText)
        {
            FProprietaire = mrConstante.Units.mrConstante.cTous;
            FProprietaireModifie = FProprietaire;
        }

        static TmrPermission()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrPermission.Units.mrPermission).TypeHandle);
        }

        protected internal virtual void SetProprietaire(string Value)
        {
            FProprietaire = Value ?? "";
        }

        protected internal virtual void SetProprietaireModifie(string Value)
        {
            FProprietaireModifie = Value ?? "";
        }

        [Browsable(true)]
        public string Proprietaire
        {
            get { return FProprietaire; }
            set { SetProprietaire(value); }
        }

        [Browsable(true)]
        public string ProprietaireModifie
        {
            get { return FProprietaireModifie; }
            set { SetProprietaireModifie(value); }
        }

        /// <summary>
        /// True when aUtilisateur may use the object. Without a user (no login) everything is
        /// permitted; otherwise the user must be an administrator, the owner, or belong to the
        /// owning group through its parents, unless the owner is cTous.
        /// </summary>
        public bool IsPermis(mrUtilisateur.TmrUtilisateur aUtilisateur)
        {
            bool Result = false;
            if (aUtilisateur == null || aUtilisateur.IsAdmin
                || string.Equals(FProprietaire, mrConstante.Units.mrConstante.cTous, StringComparison.Ordinal))
            {
                Result = true;
            }
            else
            {
                mrUtilisateur.TmrUtilisateur vUtilisateur = aUtilisateur;
                while (vUtilisateur != null && !Result)
                {
                    Result = string.Equals(vUtilisateur.Nom, FProprietaire, StringComparison.Ordinal);
                    vUtilisateur = vUtilisateur.mrUtilisateurParent;
                }
            }
            return Result;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class but : mrComponent.TmrComponent.bun
        {
            public static but fwn;

            public but()
            {
                FInstanceTypeHandle = typeof(TmrPermission).TypeHandle;
                FClassParent = mrComponent.TmrComponent.bun.fwh;
            }

            static but()
            {
                fwn = new TmrPermission.but();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrPermission).TypeHandle);
            }
        }
    }
}
