/*
 * Declares the class reference for the abstract TCRVio type. Its single Instance records TCRVio's
 * type handle, sets no parent, and is the root that TCRVioTcpClass chains to.
 */
using System;
using System.Security;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.CRVio")]
    public abstract partial class TCRVio
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TCRVioClass : DelphiClassRef
        {
            public static TCRVioClass Instance;

            static TCRVioClass()
            {
                Instance = new TCRVioClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRVio).TypeHandle);
            }

            public TCRVioClass()
            {
                FInstanceTypeHandle = typeof(TCRVio).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                object result;
                // TCRVio is abstract, so this parameterless factory cannot use new; it calls
                // Activator instead, which lets non-public constructors qualify. Subclass
                // references such as TCRVioTcpClass override it.
                result = Activator.CreateInstance(typeof(TCRVio), true);
                return result;
            }
        }
    }
}
