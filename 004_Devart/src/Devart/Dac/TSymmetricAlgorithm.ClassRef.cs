/*
 * Defines ContextProvider, the class reference for TSymmetricAlgorithm beneath TProtection's. Its
 * single Instance chains to TProtectionClass.Instance, reports an algorithm's buffer, state and
 * key-size figures through GetContext, and creates algorithms for a given TProtection. Cipher
 * references such as TCipherBlowfishClass override both.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.CRSymmetricAlgorithm")]
    public partial class TSymmetricAlgorithm : TProtection
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class ContextProvider : TProtection.TProtectionClass
        {
            public static new ContextProvider Instance;

            static ContextProvider()
            {
                Instance = new ContextProvider();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSymmetricAlgorithm).TypeHandle);
            }

            public ContextProvider()
            {
                FInstanceTypeHandle = typeof(TSymmetricAlgorithm).TypeHandle;
                FClassParent = TProtection.TProtectionClass.Instance;
            }

            /// <summary>
            /// Writes its answers into the two ref ints and the KeySizes object. KeySizes is
            /// dereferenced, so a null argument throws NullReferenceException. The base reports
            /// zero for every value.
            /// </summary>
            protected internal virtual void GetContext(ref int BufSize, ref int UserSize, TKeySizes KeySizes)
            {
                BufSize = 0;
                KeySizes.MinSize = 0;
                KeySizes.MaxSize = 0;
                KeySizes.SkipSize = 0;
                UserSize = 0;
            }

            /// <summary>
            /// AProtection goes to the constructor as given; null is its recorded default.
            /// </summary>
            public override object CreateInstance([DefaultParameterValue(null)] TProtection AProtection)
            {
                object result;
                result = new TSymmetricAlgorithm(AProtection);
                return result;
            }
        }
    }
}
