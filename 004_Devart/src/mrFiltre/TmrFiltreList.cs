/*
 * Declares a factory for TmrFiltreList that records its type handle, takes
 * TmrList.ListFactory.Instance as its parent and creates empty lists. The static constructor sets
 * Instance before running TmrFiltreList's class constructor.
 */
namespace mrFiltre
{
	using System;
	using Borland.Delphi;
	using mrComponent;
	using System.Runtime.InteropServices;

    [TUnitName("mrFiltre")]
    public partial class TmrFiltreList : TmrList
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class FiltreListFactory : TmrList.ListFactory
        {
            public static FiltreListFactory Instance;
            public FiltreListFactory()
            {
                // ListFactory's constructor has already set TmrList's handle and parent, and these
                // two lines replace both.
                FInstanceTypeHandle = typeof(TmrFiltreList).TypeHandle;
                FClassParent = TmrList.ListFactory.Instance;
            }
            
            static FiltreListFactory()
            {
                Instance = new TmrFiltreList.FiltreListFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrFiltreList).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TmrFiltreList();
                return result;
            }
        }
	}
}
