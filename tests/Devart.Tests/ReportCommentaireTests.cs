/*
 * Saves a report's definition as comment text and loads it into a fresh report in the same
 * project, then compares the options that came through. Projet prepares the web display mask and a
 * project holding one folder. Recharger does the round trip with fixed Commentaire arguments and
 * fails the test if the load reports false. The listing test also repeats the round trip on the
 * copy and expects identical text.
 */
using mrConstante;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// A report's definition is saved as the text of its comment and read back from it
    /// (TmrReport.Commentaire / ChargerViaCommentaire), as a page, a sheet or a file stores it.
    /// </summary>
    public class ReportCommentaireTests
    {
        private static mrProjet.TmrProjet Projet()
        {
            // The web display mask is loaded before the project is built, and every test starts
            // with this call through Projet.
            new mrRangeWeb.TmrHelperWeb().ChargerMasqueAffichageWeb();
            var projet = new mrProjet.TmrProjet(null, null, null, "Projet", "/tmp/");
            projet.mrDossierDiffuseList.Add(new mrDossierDiffuse.TmrDossierDiffuse(projet, projet.mrDossierDiffuseList, "Dossier"));
            return projet;
        }

        private static mrReport.TmrReport Recharger(mrProjet.TmrProjet projet, mrReport.TmrReport report)
        {
            // The copy is created empty in the same project, so everything the asserts see comes
            // only from the comment text.
            var copie = new mrReport.TmrReport(projet, null, "Copie");
            Assert.True(copie.ChargerViaCommentaire(null, report.Commentaire(1, 1, 1, 1, "", false, false, false), false, true, null, null, null));
            return copie;
        }

        [Fact]
        public void Listing_keeps_its_options_and_fields()
        {
            var projet = Projet();
            var report = new mrReport.TmrReport(projet, null, "Ventes");
            report.EtatType = TReportType.etListing;
            report.IsDistinct = true;
            var champ = new mrChampReport.TmrChampReport(report, report.mrChampListingList, "Marge", TChampType.ftmrNumerique, "1+1", (byte)10, TCalculType.cInterne);
            champ.Fonction = TFonctionType.fListing;
            // Only the sum aggregation is set, so the false check on aMoyenne shows that unset
            // flags are not turned on by the load.
            champ[TAgregationType.aSomme] = true;
            champ.NomZoneListing = "zone marge";
            report.mrChampListingList.Add(champ);

            var copie = Recharger(projet, report);

            Assert.Equal(TReportType.etListing, copie.EtatType);
            Assert.True(copie.IsDistinct);
            Assert.Equal(1, copie.mrChampListingList.Count);
            Assert.Equal("Marge", copie.mrChampListingList[0].Nom);
            Assert.Equal("1+1", copie.mrChampListingList[0].TexteFormule);
            Assert.True(copie.mrChampListingList[0][TAgregationType.aSomme]);
            Assert.False(copie.mrChampListingList[0][TAgregationType.aMoyenne]);
            Assert.Equal("zone marge", copie.mrChampListingList[0].NomZoneListing);
            // A second round trip gives the same text: nothing grows or drifts.
            Assert.Equal(copie.Commentaire(1, 1, 1, 1, "", false, false, false), Recharger(projet, copie).Commentaire(1, 1, 1, 1, "", false, false, false));
        }

        [Fact]
        public void Table_keeps_its_total_flags_up_to_the_last_aggregation()
        {
            var projet = Projet();
            var report = new mrReport.TmrReport(projet, null, "Croise");
            report.EtatType = TReportType.etTableau;
            // Each total array gets one flag: the sum for lines and aDefaut for columns. The
            // asserts then check both the set flags and neighbours that must stay false.
            report.set_TotalLigneArray(TAgregationType.aSomme, true);
            report.set_TotalColonneArray(TAgregationType.aDefaut, true);
            report.PositionTotalLigne = TPositionTotalType.ptTete;

            var copie = Recharger(projet, report);

            Assert.True(copie.get_TotalLigneArray(TAgregationType.aSomme));
            Assert.False(copie.get_TotalLigneArray(TAgregationType.aMoyenne));
            Assert.True(copie.get_TotalColonneArray(TAgregationType.aDefaut));
            Assert.False(copie.get_TotalColonneArray(TAgregationType.aSomme));
            Assert.Equal(TPositionTotalType.ptTete, copie.PositionTotalLigne);
        }
    }
}
