/*
 * Encodes a string, cut to 50 characters, by shifting each character's position in a character
 * table and decodes it back. CrypterVerrou draws a random shift and stores it as the first output
 * character, then offsets every character by it plus a per-position key character. DecrypterVerrou
 * reads the shift back from that first character and subtracts the same offsets.
 */
using System;
using System.Text;
using System.Linq;

namespace GalroVik.FW.Cryptage
{
    /// <summary>
    /// Helper pour la nouvelle méthode de cryptage du verrou
    /// </summary>
    public static class VerrouHelperV5
    {
        static readonly Random Rnd = new Random();

        /// <summary>
        /// Méthode de cryptage du verrou
        /// </summary>
        /// <param name="chaine"></param>
        /// <returns></returns>
        public static string CrypterVerrou(string chaine)
        {
            int sommeposition;
            var bst = new StringBuilder();
            if (0 < chaine.Length)
            {
                // The shift is 0 to 30, so the marker written next sits at table index 3 to 33,
                // and the same input encodes differently on each call.
                sommeposition = Rnd.Next(31);
                if (chaine.Length > 50)
                    chaine = chaine.Substring(0, 50);
                bst.Append(StringResources.jq(314624154)[sommeposition + 3].ToString());
                // With shift 5, a character at table index 10 and a key character at index 20 give
                // (10 + 20 + 5 + 2) % 36 = 1.
                for (int i = 0; i < chaine.Length; i++)
                    bst.Append(StringResources.jq(314624154)[(StringResources.jq(314624154).IndexOf(chaine[i]) + StringResources.jq(314624154).IndexOf(StringResources.jq(314624161)[i]) + sommeposition + 2) % 36]);
            }
            return bst.ToString();
        }

        /// <summary>
        /// Méthode de décryptage du verrou
        /// </summary>
        /// <param name="chaine"></param>
        /// <returns></returns>
        public static string DecrypterVerrou(string chaine)
        {
            var sb = new StringBuilder();
            chaine = chaine.ToLower();
            if (0 < chaine.Length)
            {
                var sommeposition = StringResources.jq(314624154).IndexOf(chaine[0]) - 3;
                // A marker below index 3 cannot come from CrypterVerrou, so the lowercased input
                // is returned unchanged.
                if (0 > sommeposition)
                    return chaine;
                chaine = chaine.Substring(1);
                for (int i = 0; i < chaine.Length; i++)
                {
                    int j = StringResources.jq(314624154).IndexOf(chaine[i]) - StringResources.jq(314624154).IndexOf(StringResources.jq(314624161)[i]) - sommeposition - 2;
                    // Adds 36 until the index is non-negative, which undoes the modulo: 1 - 20 - 5
                    // - 2 = -26 becomes 10.
                    for (; j < 0; j += 36) ;
                    sb.Append(StringResources.jq(314624154)[j].ToString());
                }
            }
            return sb.ToString();
        }
    }
}
