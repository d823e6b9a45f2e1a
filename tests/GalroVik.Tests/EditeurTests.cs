/*
 * Checks that Editeur gives the assembly version as major.minor.build, knows the Server product
 * and has a non-empty name.
 */
using GalroVik.FW.MyEditeur.MyEnum;
using GalroVik.MyEditeur;
using Xunit;

namespace GalroVik.Tests
{
    public class EditeurTests
    {
        [Fact]
        public void LEditeurLitProduitsEtVersionDeLAssemblage()
        {
            var version = typeof(Editeur).Assembly.GetName().Version;
            Assert.Equal(version.Major + "." + version.Minor + "." + version.Build, Editeur.VersionComplete);
            Assert.True(Editeur.NomProduits.ContainsKey(EnumProduit.Server));
            Assert.False(string.IsNullOrEmpty(Editeur.Nom));
        }
    }
}
