using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace mrVerrou
{
    /// <summary>
    /// The cipher of the product's locks: the rights stored in the users' file, the dates and the
    /// licence and activation keys in the registry go through ClassCrypterVerrou and come back
    /// through ClassDecrypterVerrou. It is the users' cipher (TmrUtilisateur.ClassCrypter), whose
    /// key is the one the tree gives (blanked): a text that does not decrypt gives "", which no
    /// check accepts.
    /// </summary>
    [TUnitName("mrVerrou")]
    public partial class TmrVerrou : mrComponent.TmrComponent
    {
        public TmrVerrou() : base() { }
        public TmrVerrou(Component aOwner) : base(aOwner) { }

        public static string ClassCrypterVerrou(buj Self, string aTexte)
        {
            string Result = mrUtilisateur.TmrUtilisateur.ClassCrypter(mrUtilisateur.TmrUtilisateur.UtilisateurFactory.fwl, aTexte ?? "", false);
            return Result;
        }

        public static string ClassDecrypterVerrou(buj Self, string aTexte)
        {
            string Result;
            if (string.IsNullOrEmpty(aTexte))
                return "";
            try
            {
                Result = mrUtilisateur.TmrUtilisateur.ClassDecrypter(mrUtilisateur.TmrUtilisateur.UtilisateurFactory.fwl, aTexte, false);
            }
            catch (Exception)
            {
                Result = "";
            }
            return Result;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class buj : mrComponent.TmrComponent.bun
        {
            public static buj fwd;

            public buj()
            {
                FInstanceTypeHandle = typeof(TmrVerrou).TypeHandle;
                FClassParent = mrComponent.TmrComponent.bun.fwh;
            }

            static buj()
            {
                fwd = new TmrVerrou.buj();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrVerrou).TypeHandle);
            }
        }
    }
}
