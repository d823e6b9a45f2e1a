/*
 * Declares a factory for TmrProjetReadOnlyList that records its type handle, takes
 * TmrList.ListFactory.Instance as its parent and creates empty lists. TmrProjetList's factory in
 * turn uses this one's Instance as its parent. The static constructor sets Instance and then runs
 * the list's class constructor.
 */
namespace mrProjetReadOnly
{
    #region Using
	using System;
	using Borland.Delphi;
	using mrComponent;
	using System.Runtime.InteropServices;
    #endregion

    [TUnitName("mrProjetReadOnly")]
    public partial class TmrProjetReadOnlyList : TmrList
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ProjetReadOnlyListFactory : TmrList.ListFactory
        {
            public static ProjetReadOnlyListFactory Instance;
            public ProjetReadOnlyListFactory()
            {
                // ListFactory's constructor has already set TmrList's handle and parent, and these
                // two lines replace both.
                FInstanceTypeHandle = typeof(TmrProjetReadOnlyList).TypeHandle;
                FClassParent = TmrList.ListFactory.Instance;
            }
            
            static ProjetReadOnlyListFactory()
            {
                Instance = new TmrProjetReadOnlyList.ProjetReadOnlyListFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrProjetReadOnlyList).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TmrProjetReadOnlyList();
                return result;
            }
        }
	}
}
