/*
 * Saves a language, reloads it with LangueRUIBase.Initialiser and checks the current language, the
 * thread's UI culture and resource lookup.
 */
using System.Globalization;
using System.Threading;
using GalroVik;
using GalroVik.Annexe;
using Xunit;

namespace GalroVik.Tests
{
    public class TraductionTests
    {
        [Fact]
        public void LaLangueEnregistreeEstRelueEtSertALaTraduction()
        {
            // Initialiser reads back what EnregistrerCulture saved, so the two are called in this
            // order.
            Anglais.ANGLAIS.EnregistrerCulture();
            LangueRUIBase.Initialiser();

            Assert.Same(Anglais.ANGLAIS, LangueRUIBase.LangueEC);
            Assert.Equal("en", FctGene.CultureInfoCourante().Name);
            Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
            // The resource set ships without texts: a key it lacks shows GetRessource's marker.
            Assert.Equal("<<rs_Yes", Traduction.rs_Yes);
            Assert.Equal("<<", Traduction.GetRessource("", new CultureInfo("fr")));

            // Saving French and reinitialising switches the culture back.
            Francais.FRANCAIS.EnregistrerCulture();
            LangueRUIBase.Initialiser();
            Assert.Equal("fr", FctGene.CultureInfoCourante().Name);
        }
    }
}
