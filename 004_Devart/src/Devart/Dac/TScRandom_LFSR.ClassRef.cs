/*
 * Supplies the class reference for TScRandom_LFSR, which derives from TScRandom. Its single
 * Instance chains to TScRandomClass.Instance and overrides the parameterless factory.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.CRRNG")]
    public partial class TScRandom_LFSR : TScRandom
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TScRandomLfsrClass : TScRandom.TScRandomClass
        {
            public static new TScRandomLfsrClass Instance;

            static TScRandomLfsrClass()
            {
                Instance = new TScRandomLfsrClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TScRandom_LFSR).TypeHandle);
            }

            public TScRandomLfsrClass()
            {
                FInstanceTypeHandle = typeof(TScRandom_LFSR).TypeHandle;
                // Touching TScRandomClass.Instance runs its static constructor, which reads
                // TProtectionClass.Instance. The chain from TScRandom_LFSR to TScRandom to
                // TProtection is therefore complete by the time this assignment finishes.
                FClassParent = TScRandom.TScRandomClass.Instance;
            }

            public override object CreateInstance()
            {
                object result;
                result = new TScRandom_LFSR();
                return result;
            }
        }
    }
}
