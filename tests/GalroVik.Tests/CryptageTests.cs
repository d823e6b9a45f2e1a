using System;
using GalroVik.FW.Cryptage;
using Xunit;

namespace GalroVik.Tests
{
    public class CryptageTests
    {
        [Fact]
        public void DesRendLeTexteEtRc2SansSaCleCacheeRefuse()
        {
            const string texte = "Nouvelles du 13/12 : état à jour";
            string crypte = MyDES.Crypter(texte);
            Assert.NotEqual(texte, crypte);
            Assert.Equal(texte, MyDES.DeCrypter(crypte));

            // RC2 takes its key from the hidden-string table, which is not in the tree.
            Assert.Equal(string.Empty, MyRC2Encryption.Decrypter(new byte[0]));
            Assert.Throws<ArgumentNullException>(() => MyRC2Encryption.Encrypter(texte));
        }

        [Fact]
        public void LeVerrouResteFermeSansSaTableCachee()
        {
            Assert.Equal(string.Empty, VerrouHelperV5.CrypterVerrou(string.Empty));
            // Alphabet and key are hidden strings: no key is made, encoding and decoding refuse.
            Assert.Throws<NullReferenceException>(() => VerrouHelperV5.CrypterVerrou("abc123"));
            Assert.Throws<NullReferenceException>(() => VerrouHelperV5.DecrypterVerrou("abc123"));
        }
    }
}
