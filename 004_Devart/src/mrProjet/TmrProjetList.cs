/*
 * Declares a factory for TmrProjetList whose parent is the read-only project list factory, giving
 * the chain Projet, ProjetReadOnly, TmrList, TList. It creates empty lists, and its static
 * constructor sets Instance before running TmrProjetList's class constructor.
 */
namespace mrProjet
{
	using System;
	using Borland.Delphi;
	using mrProjetReadOnly;
	using System.Runtime.InteropServices;

    [TUnitName("mrProjet")]
    public partial class TmrProjetList : TmrProjetReadOnlyList
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ProjetListFactory : TmrProjetReadOnlyList.ProjetReadOnlyListFactory
        {
            public static ProjetListFactory Instance;
            public ProjetListFactory()
            {
                // The read-only and TmrList factory constructors run first, and these lines
                // overwrite the handle and parent they set.
                FInstanceTypeHandle = typeof(TmrProjetList).TypeHandle;
                FClassParent = TmrProjetReadOnlyList.ProjetReadOnlyListFactory.Instance;
            }
            
            static ProjetListFactory()
            {
                Instance = new TmrProjetList.ProjetListFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrProjetList).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TmrProjetList();
                return result;
            }
        }
	}
}
