using Microsoft.Win32;

namespace GalroVik.FW.Helper
{
    /// <summary>
    /// Lecture et écriture de valeurs dans la base de registre
    /// </summary>
    public static class RegistreHelper
    {
        public enum NiveauRegistre
        {
            HKCU,
            HKLM
        }

        private static RegistryKey Racine(NiveauRegistre niveau)
        {
            return niveau == NiveauRegistre.HKLM ? Registry.LocalMachine : Registry.CurrentUser;
        }

        /// <summary>
        /// Valeur de nom sous la clé, null si la clé ou la valeur n'existe pas
        /// </summary>
        public static string LireCle(NiveauRegistre niveau, string cle, string nom)
        {
            using (RegistryKey registryKey = Racine(niveau).OpenSubKey(cle))
            {
                return registryKey?.GetValue(nom) as string;
            }
        }

        /// <summary>
        /// Écrit la valeur de nom sous la clé, créée au besoin
        /// </summary>
        public static void EcrireCle(NiveauRegistre niveau, string cle, string nom, string valeur)
        {
            using (RegistryKey registryKey = Racine(niveau).CreateSubKey(cle))
            {
                registryKey.SetValue(nom, valeur);
            }
        }
    }
}
