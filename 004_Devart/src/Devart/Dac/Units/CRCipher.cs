using Borland.Vcl.Classes;
using Borland.Vcl.Units;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Sysinit;

namespace Devart.Dac.Units
{
    /// <summary>
    /// Class CRCipher
    /// </summary>
    public sealed partial class CRCipher
    {
		/// <summary>
		/// Static arrays shared by every caller; none is assigned here, so each stays null until it
		/// is set.
		/// </summary>
		internal static uint[,] Blowfish_Data;
		internal static uint[] Blowfish_Key;
		internal static byte[,] Rijndael_S;
		internal static uint[,] Rijndael_T;
		internal static uint[] Rijndael_Key;
		internal static byte[] DES_PC1;
		internal static byte[] DES_PC2;
		internal static uint[,] DES_Data;
		internal static uint[,] Cast128_Data;
		internal static uint[,] Cast128_Key;
		/// <summary>
		/// Cached element counts, which stay zero until InitBlowfishSizes runs.
		/// </summary>
		internal static int SZ_Blowfish_Data;
		internal static int SZ_Blowfish_Key;

        public static void InitBlowfishSizes() {
            // Length on a two-dimensional array counts every element, so a 4 by 256 table gives
            // 1024; a null array throws here.
            SZ_Blowfish_Data = Blowfish_Data.Length;
            SZ_Blowfish_Key = Blowfish_Key.Length;
        }
    }
}
