/*
 * Provides the class reference for TScRandom, a TProtection subclass. Its single Instance chains
 * to TProtectionClass.Instance and is itself the parent of TScRandomLfsrClass.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.CRRNG")]
    public partial class TScRandom : TProtection
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TScRandomClass : TProtection.TProtectionClass
        {
            /// <summary>
            /// Hides TProtectionClass.Instance; both singletons exist side by side, linked through
            /// FClassParent.
            /// </summary>
            public static new TScRandomClass Instance;

            static TScRandomClass()
            {
                Instance = new TScRandomClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TScRandom).TypeHandle);
            }

            public TScRandomClass()
            {
                FInstanceTypeHandle = typeof(TScRandom).TypeHandle;
                FClassParent = TProtection.TProtectionClass.Instance;
            }

            /// <summary>
            /// Each call returns a new TScRandom built by its parameterless constructor;
            /// TScRandomLfsrClass overrides this again.
            /// </summary>
            public override object CreateInstance()
            {
                object result;
                result = new TScRandom();
                return result;
            }
        }
    }
}
