using System;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;

namespace GalroVik.FW
{
    public static class Divers
    {
        /// <summary>
        /// extension de type string renvoit vrai si la string est vraiment numérique, par double.TryParse, si elle est nulle false
        /// </summary>
        /// <param name="maChaine"></param>
        /// <returns></returns>
        public static bool IsNumerique(this string maChaine)
        {
            if (maChaine == null) return false;
            Double result;
            // Current culture and NumberStyles.Any: currency symbols, thousands separators,
            // parentheses and exponents are accepted. "1,5" passes or fails depending on the
            // culture. Leading and trailing spaces are ignored.
            return Double.TryParse(maChaine.Trim(),
                NumberStyles.Any,
                CultureInfo.CurrentCulture, out result);
        }

        /// <summary>
        /// Test si l'équipement est joignable via pin
        /// </summary>
        /// <param name="ip">l'ip</param>
        /// <returns></returns>
        public static bool PinguerIP(IPAddress ip)
        {
            using (Ping pingSender = new Ping())
            {
                // Blocks the caller until a reply or the default timeout. Exceptions from Send
                // propagate to the caller instead of returning false.
                PingReply reply = pingSender.Send(ip);
                return (reply.Status == IPStatus.Success);
            }

        }

    }
}
