/*
 * Adds to TmrList a factory, derived from TList's, that records TmrList's type handle, names
 * TList.ListFactoryBase.Instance as its parent and creates empty lists. The static constructor
 * assigns Instance and then runs TmrList's class constructor.
 */
namespace mrComponent
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	using System.Runtime.InteropServices;

    [TUnitName("mrComponent")]
    public partial class TmrList : TList
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ListFactory : TList.ListFactoryBase
        {
            /// <summary>
            /// The Champ, Filtre, Modele and ProjetReadOnly list factories all read this field as
            /// their parent.
            /// </summary>
            public static ListFactory Instance;
            public ListFactory()
            {
                FInstanceTypeHandle = typeof(TmrList).TypeHandle;
                FClassParent = TList.ListFactoryBase.Instance;
            }
            
            static ListFactory()
            {
                Instance = new TmrList.ListFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrList).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = new TmrList();
                return result;
            }
        }
	}
}
