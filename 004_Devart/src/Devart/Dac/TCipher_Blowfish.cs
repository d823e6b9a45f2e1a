/*
 * Supplies the Blowfish cipher on top of TSymmetricAlgorithm. CreateEngine hands out a
 * BouncyCastle Blowfish engine. The ContextProvider subclass reports Blowfish's buffer, key-size
 * and state sizes through GetContext and creates cipher objects for a given TProtection.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.CRCipher")]
    public partial class TCipher_Blowfish : TSymmetricAlgorithm
    {
        /// <summary>
        /// Returns a new engine on every call, so callers never share cipher state through it.
        /// </summary>
        protected internal override Org.BouncyCastle.Crypto.IBlockCipher CreateEngine() { return new Org.BouncyCastle.Crypto.Engines.BlowfishEngine(); }

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class TCipherBlowfishClass : TSymmetricAlgorithm.ContextProvider
        {
            public static new TCipherBlowfishClass Instance;

            static TCipherBlowfishClass()
            {
                Instance = new TCipherBlowfishClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCipher_Blowfish).TypeHandle);
            }

            public TCipherBlowfishClass()
            {
                FInstanceTypeHandle = typeof(TCipher_Blowfish).TypeHandle;
                FClassParent = TSymmetricAlgorithm.ContextProvider.Instance;
            }

            protected internal override void GetContext(ref int BufSize, ref int UserSize, TKeySizes KeySizes)
            {
                // Blowfish works on 8-byte blocks and takes keys of 32 to 448 bits; BufSize and
                // the KeySizes bounds carry those figures.
                BufSize = 8;
                KeySizes.MinSize = 32;
                KeySizes.MaxSize = 448;
                KeySizes.SkipSize = 8;
                // The left shift by 2 multiplies the summed constants by 4; if they summed to 10,
                // UserSize would be 40.
                UserSize = (Units.CRCipher.SZ_Blowfish_Data + Units.CRCipher.SZ_Blowfish_Key) << 2;
            }

            public override object CreateInstance([DefaultParameterValue(null)] TProtection AProtection)
            {
                object result;
                result = new TCipher_Blowfish(AProtection);
                return result;
            }
        }
    }
}
