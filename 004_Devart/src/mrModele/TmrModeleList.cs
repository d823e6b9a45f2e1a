/*
 * Declares a factory for TmrModeleList that records its type handle, takes
 * TmrList.ListFactory.Instance as its parent and creates empty lists. The static constructor sets
 * Instance before running TmrModeleList's class constructor.
 */
namespace mrModele
{
	using System;
	using Borland.Delphi;
	using mrComponent;
	using System.Runtime.InteropServices;

    [TUnitName("mrModele")]
    public partial class TmrModeleList : TmrList
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ModeleListFactory : TmrList.ListFactory
        {
            public static ModeleListFactory Instance;
            public ModeleListFactory()
            {
                // ListFactory's constructor has already set TmrList's handle and parent, and these
                // two lines replace both.
                FInstanceTypeHandle = typeof(TmrModeleList).TypeHandle;
                FClassParent = TmrList.ListFactory.Instance;
            }
            
            static ModeleListFactory()
            {
                Instance = new TmrModeleList.ModeleListFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrModeleList).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TmrModeleList();
                return result;
            }
        }
	}
}
