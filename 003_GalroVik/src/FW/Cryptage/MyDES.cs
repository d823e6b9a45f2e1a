using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GalroVik.FW.Cryptage
{
    /// <summary>
    /// Cryptage des news avant réception du serveur
    /// </summary>
    public static class MyDES
    {
        private static readonly KeyMaterial<byte> key = new KeyMaterial<byte>("KEY_PLACEHOLDER");

        /// <summary>
        /// Zero padding is kept on decryption, so Crypter writes its own length byte for DeCrypter
        /// to trim with. The IV is left random here.
        /// </summary>
        private static DES DefineDes()
        {
            DES des = DES.Create();
            des.Padding = PaddingMode.Zeros;
            des.Key = key.ToEffectif();
            des.Mode = CipherMode.CBC;
            return des;
        }

        /// <summary>
        /// Crypte une chaine
        /// </summary>
        /// <param name="input">chaine clair</param>
        /// <returns>chaine cryptée en base 64</returns>
        public static string Crypter(string input)
        {
            byte[] inputArray = Encoding.Unicode.GetBytes(input);

            var des = DefineDes();
            // In CBC only the first block depends on the IV. Prepending the IV as an 8-byte block
            // lets DeCrypter drop that block with any IV of its own.
            des.GenerateIV();

            inputArray = des.IV.Concat(inputArray).ToArray();
            // Always adds 1 to 8 zero bytes, so the last byte is padding and never data.
            inputArray = inputArray.Concat(new byte[(8 - inputArray.Length % 8)]).ToArray();  // nombre de byte multiple de 8
            // Example: "abc" gives 6 bytes + 8 of IV = 14, padded to 16, last byte 6. "abcd" gives
            // 16, padded to 24, last byte 0.
            inputArray[inputArray.Length-1] = (byte)((input.Length * 2) % 8);                   // dernier byte le reste / 8

            return System.Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(inputArray, 0, inputArray.Length));
        }

        /// <summary>
        /// Décrypte une chaine
        /// </summary>
        /// <param name="input">chaine cryptée en base 64</param>
        /// <returns>chaine en clair</returns>
        public static string DeCrypter(string input)
        {
            byte[] inputArray = System.Convert.FromBase64String(input);            
            var des = DefineDes();            
            byte[] resultArray = des.CreateDecryptor().TransformFinalBlock(inputArray, 0, inputArray.Length);
            string chaine = Encoding.Unicode.GetString(resultArray.Skip(8).ToArray());
            if (string.IsNullOrEmpty(chaine)) return chaine;

            // Drops 4 - last/2 padding chars. For "abc": 8 bytes = 4 chars, last byte 6 removes 1,
            // leaving 3. For "abcd": 8 chars, last byte 0 removes 4.
            return chaine.Substring(0, chaine.Length - (4 - resultArray.Last() / 2));
        }
    }
}
