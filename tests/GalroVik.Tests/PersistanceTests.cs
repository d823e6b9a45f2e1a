/*
 * Checks that IsolatedStoragePersistance saves key/value pairs, updates them across saves and
 * reads them back from a new instance.
 */
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using GalroVik.Annexe;
using Xunit;

namespace GalroVik.Tests
{
    public class PersistanceTests
    {
        /// <summary>
        /// Names the config file and puts it in the current user's store for this assembly.
        /// </summary>
        private sealed class Parametres : IsolatedStoragePersistance
        {
            public Parametres() : base("galrovik_tests.cfg")
            {
                _IsolatedStorageFile = IsolatedStorageFile.GetUserStoreForAssembly();
            }
        }

        /// <summary>
        /// Reads the arguments as alternating key and value, so it expects an even count:
        /// Valeurs("a", "1", "b", "2") gives two pairs.
        /// </summary>
        private static List<KeyValuePair<string, string>> Valeurs(params string[] cv)
        {
            var liste = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < cv.Length; i += 2)
                liste.Add(new KeyValuePair<string, string>(cv[i], cv[i + 1]));
            return liste;
        }

        [Fact]
        public void LesParametresSontEnregistresMisAJourEtRelus()
        {
            var parametres = new Parametres();
            // Deleting first keeps values from an earlier run out of the test.
            parametres.DeleteConfig();

            parametres.Enregistrer(Valeurs("Serveur", "localhost", "Port", "25", "NomComplet", "Jean Dupont", "Taux(%)", "5.5", "Libelle", "ancien"));
            // This save changes Port, Taux(%) and Libelle, adds Langue and Nom, and leaves Serveur
            // and NomComplet as they were; the empty save after it changes nothing read below.
            parametres.Enregistrer(Valeurs("Port", "2525", "Langue", "fr", "Nom", "Dupont", "Taux(%)", "7", "Libelle", "Total $0 HT"));
            parametres.Enregistrer(Valeurs());

            var relus = new Parametres();
            Assert.Equal("localhost", relus.LireValeur("Serveur"));
            Assert.Equal("2525", relus.LireValeur("Port"));
            Assert.Equal("fr", relus.LireValeur("Langue"));
            // a new key whose name stands inside an existing key's name is added beside it
            Assert.Equal("Dupont", relus.LireValeur("Nom"));
            Assert.Equal("Jean Dupont", relus.LireValeur("NomComplet"));
            // keys and values are written as they are, regex characters included
            Assert.Equal("7", relus.LireValeur("Taux(%)"));
            Assert.Equal("Total $0 HT", relus.LireValeur("Libelle"));

            relus.DeleteConfig();
            Assert.Equal(string.Empty, relus.LireConfig());
        }
    }
}
