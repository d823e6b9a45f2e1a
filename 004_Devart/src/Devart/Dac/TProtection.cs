/*
 * Gives TProtection a class reference. Its single Instance records the type handle, sets no
 * parent, and is the parent of both TScRandomClass and ContextProvider.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.CRDECUtil")]
    public partial class TProtection : IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TProtectionClass : DelphiClassRef
        {
            public static TProtectionClass Instance;

            static TProtectionClass()
            {
                Instance = new TProtectionClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TProtection).TypeHandle);
            }

            public TProtectionClass()
            {
                FInstanceTypeHandle = typeof(TProtection).TypeHandle;
            }

            /// <summary>
            /// Builds a TProtection around another TProtection that is passed in; the argument goes
            /// to the constructor unchecked, so null passes through here.
            /// </summary>
            public virtual object CreateInstance(TProtection AProtection)
            {
                object result;
                result = new TProtection(AProtection);
                return result;
            }
        }
    }
}
