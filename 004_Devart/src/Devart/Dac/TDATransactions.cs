/*
 * Supplies the class reference for TDATransactions, a TDAList subclass. Its single Instance
 * records the subclass's type handle, points to TDAListClass.Instance as parent, and overrides the
 * parameterless factory.
 */
using System;
using System.Security;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBAccess")]
    public partial class TDATransactions : TDAList
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TDATransactionsClass : TDAList.TDAListClass
        {
            /// <summary>
            /// Hides TDAListClass.Instance, so each of the two types keeps its own singleton.
            /// </summary>
            public static new TDATransactionsClass Instance;

            static TDATransactionsClass()
            {
                Instance = new TDATransactionsClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDATransactions).TypeHandle);
            }

            public TDATransactionsClass()
            {
                FInstanceTypeHandle = typeof(TDATransactions).TypeHandle;
                FClassParent = TDAList.TDAListClass.Instance;
            }

            /// <summary>
            /// A TDAListClass reference set to this Instance therefore returns a TDATransactions
            /// from CreateInstance().
            /// </summary>
            public override object CreateInstance()
            {
                object result;
                result = new TDATransactions();
                return result;
            }
        }
    }
}
