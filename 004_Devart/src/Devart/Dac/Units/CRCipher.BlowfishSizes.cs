/*
 * Stores the element counts of the Blowfish table and key arrays in integer fields, so later code
 * can read the sizes without touching the arrays. It also names the six cipher types this partial
 * class refers to.
 */
namespace Devart.Dac.Units {
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;

    /// <summary>
    /// Cipher support for symmetric methods such as Rijndael (AES), Triple DES, DES, CAST128, Blowfish and RC4.
    /// </summary>
    public unsafe sealed partial class CRCipher {

        internal static uint[,] Blowfish_Data;
        internal static uint[] Blowfish_Key;

        internal static int SZ_Blowfish_Data;
        internal static int SZ_Blowfish_Key;

        /// <summary>
        /// Run this only after both arrays are assigned, because Length on a null array throws. For
        /// the two-dimensional table, Length is the product of both dimensions: a 3 by 5 table
        /// gives 15.
        /// </summary>
        public unsafe static void InitBlowfishSizes() {
            SZ_Blowfish_Data = Blowfish_Data.Length;
            SZ_Blowfish_Key = Blowfish_Key.Length;
        }

        #region Private types
        class CipherTypes {
            private TCipher_Blowfish TCipher_Blowfish;
            private TCipher_Rijndael TCipher_Rijndael;
            private TCipher_1DES TCipher_1DES;
            private TCipher_3DES TCipher_3DES;
            private TCipher_Cast128 TCipher_Cast128;
            private TCipher_RC4 TCipher_RC4;
        }
        #endregion
    }
}
