/*
 * Holds the class reference for TDAList. Its single Instance records TDAList's type handle, sets
 * no parent, and is what TDATransactionsClass chains to; the factory builds a TDAList with the
 * parameterless constructor.
 */
using System;
using System.Security;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.MemUtils")]
    public partial class TDAList : IDisposable
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class TDAListClass : Borland.Delphi.DelphiClassRef
        {
            public static TDAListClass Instance;

            static TDAListClass()
            {
                Instance = new TDAListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAList).TypeHandle);
            }

            public TDAListClass()
            {
                FInstanceTypeHandle = typeof(TDAList).TypeHandle;
            }

            /// <summary>
            /// Virtual, so subclass references can return their own list type from the same call.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TDAList();
                return result;
            }
        }
    }
}
