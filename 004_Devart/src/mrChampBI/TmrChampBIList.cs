/*
 * Declares TmrChampBIList and a factory that creates empty instances. The factory's parent is
 * ChampListFactory.Instance, which gives the chain ChampBI, Champ, TmrList, TList. The static
 * constructor sets Instance and then runs TmrChampBIList's class constructor.
 */
namespace mrChampBI
{
    #region Using

	using System;
	using Borland.Delphi;
	using mrChamp;
	using System.Runtime.InteropServices;

    #endregion

    [TUnitName("mrChampBI")]
    public partial class TmrChampBIList : TmrChampList
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ChampBIListFactory : TmrChampList.ChampListFactory
        {
            public static ChampBIListFactory Instance;
            public ChampBIListFactory()
            {
                // The ChampListFactory and ListFactory constructors run first, and these lines
                // overwrite the handle and parent they set.
                FInstanceTypeHandle = typeof(TmrChampBIList).TypeHandle;
                FClassParent = TmrChampList.ChampListFactory.Instance;
            }
            
            static ChampBIListFactory()
            {
                Instance = new TmrChampBIList.ChampBIListFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrChampBIList).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TmrChampBIList();
                return result;
            }
        }
	}
}
