/*
 * Turns a string into RC2-encrypted bytes and back again. Both methods build their key from the
 * same StringResources value and their IV from that value's characters in reverse order. Each uses
 * a fresh provider with default settings, and both encode text as UTF-8, so Decrypter returns what
 * Encrypter was given.
 */
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GalroVik.FW.Cryptage
{
    /// <summary>
    /// Cryptage des news avant réception du serveur
    /// </summary>
    public static class MyRC2Encryption
    {
        /// <summary>
        /// Crypter une string
        /// </summary>
        /// <param name="input">string a crypter</param>
        /// <returns>string crypté</returns>
        public static byte[] Encrypter(string input)
        {
            var saSource = Encoding.UTF8.GetBytes(input);
            var myRc2 = new RC2CryptoServiceProvider();
            using (var ms = new MemoryStream())
            using (var cs = new CryptoStream(ms, myRc2.CreateEncryptor(Encoding.ASCII.GetBytes(StringResources.jq(314624099)), Encoding.ASCII.GetBytes(new string(StringResources.jq(314624099).ToCharArray().Reverse().ToArray())))
                                                   , CryptoStreamMode.Write))
            {
                cs.Write(saSource, 0, saSource.Length);
                // Writes the padded last block into the stream; without this the returned bytes
                // would lack the final block.
                cs.FlushFinalBlock();

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Décrypter une string
        /// </summary>
        /// <param name="input">Une string a décrypter</param>
        /// <returns>string décrypté</returns>
        public static string Decrypter(byte[] input)
        {
            // Null or empty input yields an empty string without running the decryptor.
            if (input == null || input.Length == 0) return string.Empty;
            var fobMyAlg = new RC2CryptoServiceProvider();
            using (var ms = new MemoryStream())
            using (var cs = new CryptoStream(ms, fobMyAlg.CreateDecryptor(Encoding.ASCII.GetBytes(StringResources.jq(314624099)), Encoding.ASCII.GetBytes(new string(StringResources.jq(314624099).ToCharArray().Reverse().ToArray())))
                                                   , CryptoStreamMode.Write))
            {
                cs.Write(input, 0, input.Length);
                // Checks and strips the padding; a wrong key or altered bytes can throw here.
                cs.FlushFinalBlock();

                // UTF-8 mirrors the encoding used by Encrypter.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
    }
}
