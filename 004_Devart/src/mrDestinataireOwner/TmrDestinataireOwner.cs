/*
 * Keeps a component's recipients in two parallel forms: mrDestinataireList holds user objects, and
 * FmrNomDestinataireList holds only their names. EnregistrerNomDestinataire copies the names out
 * of the user list. RecupererDestinataire rebuilds the user list from those names by looking each
 * one up in the user list of the owning TmrProjet, then drops lookups that came back null. Each
 * method clears its target list first, so a call replaces the list rather than adding to it.
 * Liberer frees both lists before the base class is freed, and the nested factory has one
 * CreateInstance overload per constructor.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;

namespace mrDestinataireOwner
{
    [TUnitNameAttribute("mrDestinataireOwner")]
    public partial class TmrDestinataireOwner : mrPermission.TmrPermission
    {
        // The fields of the class (the Delphi interface section, which the conversion left out),
        // declared from their uses.
        // Every constructor has the two recipient lists (Delphi's all ran through Create(aOwner)),
        // which Liberer and the name methods use.
        protected internal global::mrUtilisateur.TmrUtilisateurList FmrDestinataireList = new mrUtilisateur.TmrUtilisateurList();
        protected internal global::Borland.Vcl.TStringList FmrNomDestinataireList = new Borland.Vcl.TStringList();

        public TmrDestinataireOwner(System.ComponentModel.Component aOwner) :
            base(aOwner)
        {
        }

        public TmrDestinataireOwner(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom) :
            base(aOwner, aList, aNom)
        {
        }

        /// <summary>
        /// Both lists are freed before base.Liberer runs, and the fields are not reset, so neither
        /// list may be used after this call.
        /// </summary>
        public override void Liberer()
        {
            this.FmrDestinataireList.Free();
            this.FmrNomDestinataireList.Free();
            base.Liberer();
        }
        public void EnregistrerNomDestinataire()
        {
            int iDestinataire;
            // Clearing first makes the name list an exact copy of the current user list, in the
            // same order.
            this.FmrNomDestinataireList.Clear();
            {
                // Count is read once before the loop. With an empty user list _stop is -1, the
                // guard fails and the name list stays empty. Otherwise _stop is raised to Count: 3
                // users give indexes 0, 1 and 2, and the loop stops when iDestinataire reaches 3.
                int _stop = this.FmrDestinataireList.Count - 1;
                iDestinataire = 0;
                if (_stop >= iDestinataire)
                {
                    _stop++;
                    do
                    {
                        this.FmrNomDestinataireList.Add(this.FmrDestinataireList[iDestinataire].Nom);
                        iDestinataire++;
                    }
                    while (iDestinataire != _stop);
                }
            }
        }
        public void RecupererDestinataire()
        {
            int i;
            // The user list is cleared before the lookups, so users whose names are no longer
            // stored do not survive a call.
            this.FmrDestinataireList.Clear();
            {
                int _stop = this.FmrNomDestinataireList.Count - 1;
                i = 0;
                if (_stop >= i)
                {
                    _stop++;
                    do
                    {
                        // The owner must be a mrProjet.TmrProjet, or the cast throws
                        // InvalidCastException. Each stored name goes through GetByNom and the
                        // result is added as it is, null included; the second loop removes those.
                        this.FmrDestinataireList.Add(((mrProjet.TmrProjet)Borland.Vcl.TComponentHelper.get_Owner(this)).mrUtilisateurList.GetByNom(this.FmrNomDestinataireList.get_Strings(i
                        ), null));
                        i++;
                    }
                    while (i != _stop);
                }
            }

            {
                // Nulls are removed walking from the last index down to 0, so a Delete only shifts
                // entries already checked. With [A, null, B]: i=2 keeps B, i=1 deletes the null,
                // i=0 keeps A, leaving [A, B].
                int _stop = this.FmrDestinataireList.Count - 1;
                i = _stop;
                if (i >= 0)
                {
                    do
                    {
                        if (this.FmrDestinataireList[i] == null)
                        {
                            this.FmrDestinataireList.Delete(i);
                        }
                        i--;
                    }
                    while (i != -1);
                }
            }
        }

        /// <summary>
        /// Returns the list object itself, not a copy, so a caller that changes it changes what
        /// EnregistrerNomDestinataire will save.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(true)]
        public mrUtilisateur.TmrUtilisateurList mrDestinataireList {
            get
            {
                mrUtilisateur.TmrUtilisateurList Result = FmrDestinataireList;
                return Result;
            }
        }

        /// <summary>
        /// Forces the static initializer of mrDestinataireOwner.Units.mrDestinataireOwner to run
        /// before this class is first used.
        /// </summary>
        static TmrDestinataireOwner()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrDestinataireOwner.Units.mrDestinataireOwner).TypeHandle);
        }

        public TmrDestinataireOwner(System.ComponentModel.Component aOwner, mrComponent.TmrList aList) :
            base(aOwner, aList)
        {
        }

        public TmrDestinataireOwner(System.ComponentModel.Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) :
            base(aOwner, aList, aNom, aTraductionListCommaText)
        {
        }

        public TmrDestinataireOwner()
        {
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TmrDestinataireOwnerFactory : mrPermission.TmrPermission.but
        {
            public static TmrDestinataireOwnerFactory giy;
            /// <summary>
            /// Records TmrDestinataireOwner's type handle as the type this factory builds.
            /// </summary>
            public TmrDestinataireOwnerFactory()
            {
                FInstanceTypeHandle = typeof(TmrDestinataireOwner).TypeHandle;
                FClassParent = mrPermission.TmrPermission.but.fwn;
            }

            /// <summary>
            /// The shared factory instance is stored in giy, and TmrDestinataireOwner's own static
            /// constructor is run right after it.
            /// </summary>
            static TmrDestinataireOwnerFactory()
            {
                giy = new TmrDestinataireOwner.TmrDestinataireOwnerFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrDestinataireOwner).TypeHandle);
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner)
            {
                object Result;
                Result = new TmrDestinataireOwner(aOwner);
                return Result;
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner, mrComponent.TmrList aList, string aNom)
            {
                object Result;
                Result = new TmrDestinataireOwner(aOwner, aList, aNom);
                return Result;
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner, mrComponent.TmrList aList)
            {
                object Result;
                Result = new TmrDestinataireOwner(aOwner, aList);
                return Result;
            }

            public override object CreateInstance(System.ComponentModel.Component
            aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
            {
                object Result;
                Result = new TmrDestinataireOwner(aOwner, aList, aNom, aTraductionListCommaText);
                return Result;
            }

            public override object CreateInstance()
            {
                object Result;
                Result = new TmrDestinataireOwner();
                return Result;
            }
        }
    }
}
