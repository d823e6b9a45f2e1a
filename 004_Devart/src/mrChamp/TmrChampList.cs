namespace mrChamp
{
	using System;
	using Borland.Delphi;
	using mrComponent;
	using System.Runtime.InteropServices;

    [TUnitName("mrChamp")]
    public partial class TmrChampList : TmrList
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ChampListFactory : TmrList.ListFactory
        {
            /// <summary>
            /// Chains to the TmrList factory. ChampBIListFactory in turn uses this factory as its
            /// parent.
            /// </summary>
            public ChampListFactory()
            {
                FInstanceTypeHandle = typeof(TmrChampList).TypeHandle;
                FClassParent = TmrList.ListFactory.Instance;
            }
            
            /// <summary>
            /// Publishes Instance and then runs TmrChampList's static setup.
            /// </summary>
            static ChampListFactory()
            {
                Instance = new TmrChampList.ChampListFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrChampList).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TmrChampList();
                return result;
            }
        }
	}
}
