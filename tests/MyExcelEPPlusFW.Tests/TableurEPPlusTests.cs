using System;
using System.Drawing;
using System.IO;
using System.Linq;
using MyExcelEPPlus.FW.Classe;
using MyTableur.FW.Classe;
using MyTableur.FW.MyEnum;
using MyTableur.FW.Struct;
using OfficeOpenXml.ConditionalFormatting;
using Start;
using Xunit;

namespace MyExcelEPPlusFW.Tests
{
    /// <summary>
    /// Les travaux du tableur, menés comme l'hôte : moteur EPPlus enregistré dans la fabrique, appelé par TableurBase
    /// </summary>
    public class TableurEPPlusTests : IDisposable
    {
        private readonly string chemin = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");

        public TableurEPPlusTests()
        {
            FabriqueTableur.Initialiser(() => new MyTableurEPPlus("Feuil1"), (fichier, isVisible) => new MyTableurEPPlus(fichier, null));
        }

        public void Dispose()
        {
            File.Delete(chemin);
        }

        private static readonly FormatCellule Texte = FormatCellule.Creer(true, Color.LightGray, EnumAlignementHorizontal.Centre);

        /// <summary>
        /// Grille [colonne, ligne] 2 x 2 écrite en Données!C5 : un titre fusionné, un montant masqué, une cellule vide sans format
        /// </summary>
        private static TableurBase EcrireGrille(object montant)
        {
            var tableur = FabriqueTableur.SeConnecter();
            var grille = new CelluleTableur[2, 2];
            grille[0, 0] = new CelluleTableur(Texte, "Titre", null, null) { ColumnSpan = 2, IsFusion = true };
            grille[0, 1] = new CelluleTableur(null, null, null, null);
            grille[1, 1] = new CelluleTableur(Texte, montant, "#,##0.00", null);
            tableur.Ecrire(tableur.GetRange("Données!C5"), grille, true, true, false, null, null, null, null, null, false);
            return tableur;
        }

        [Fact]
        public void ClasseurCreeEtEnregistre_RouvertAvecSesFeuilles()
        {
            using (var tableur = FabriqueTableur.SeConnecter())
            {
                tableur.CreerFeuille("Synthèse");
                tableur.DefinirFeuille("Données");
                tableur.EnregistrerSous(chemin, EnumFormat.Excel);
            }
            using (var relu = FabriqueTableur.OuvrirClasseur(chemin, false))
            {
                Assert.Equal(new[] { "Feuil1", "Synthèse", "Données" }, relu.GetFeuilles(false));
            }
        }

        [Fact]
        public void Ecrire_GrilleALaCelluleDonnee_AvecMasqueFusionEtCelluleSansFormat()
        {
            using (var tableur = EcrireGrille(1234.5))
            {
                var titre = (MyRangeEPPlus)tableur.GetRange("Données!C5");
                var montant = (MyRangeEPPlus)tableur.GetRange("Données!D6");
                Assert.Equal("Titre", titre.Valeur);
                Assert.True(titre.MyRange.Merge && titre.MyRange.Style.Font.Bold);
                Assert.Equal(1234.5, montant.Valeur);
                Assert.Equal("#,##0.00", montant.MyRange.Style.Numberformat.Format);
                Assert.Null(tableur.GetRange("Données!A1").Valeur);
            }
        }

        [Fact]
        public void Ecrire_AlertesClassiqueEtIcones_SansTroisiemeAlerte()
        {
            var alerte = new Alerte
            {
                IsAlerte = true, IsAlerteAvanced = true, TypeAlerteAvancee = EnumAlerteAvanced.Icone1,
                Alerte1 = new AlerteClassique { IsAlerte = true, OperateurTableur = EnumOperateurTableur.SuperieurA, Valeur1 = "1000", Valeur2 = "", Format = Texte },
                Alerte2 = new AlerteClassique { IsAlerte = false, Valeur1 = "", Valeur2 = "" }
            };
            using (var tableur = FabriqueTableur.SeConnecter())
            {
                var cellule = tableur.GetRange("Feuil1!B2");
                tableur.Ecrire(cellule, new[,] { { new CelluleTableur(Texte, 1500.0, null, alerte) } }, true, true, false, null, null, null, null, null, false);
                var regles = ((MyRangeEPPlus)cellule).MyRange.Worksheet.ConditionalFormatting;
                Assert.Equal(eExcelConditionalFormattingRuleType.ThreeIconSet, regles[0].Type);
                Assert.Equal(eExcelConditionalFormattingRuleType.GreaterThan, regles[1].Type);
                Assert.Equal("B2", regles[1].Address.Address);
            }
        }

        [Fact]
        public void Commentaire_EcritPuisRelu()
        {
            using (var tableur = FabriqueTableur.SeConnecter())
            {
                var cellule = tableur.GetRange("Feuil1!C3");
                tableur.EcrireCommentaire(cellule, 0, 0, "Source : démo");
                Assert.Equal("Source : démo", tableur.LireCommentaire(cellule));
                Assert.Equal("C3", tableur.GetTousLesCommentaires(true).Single().Item1.Adresse);
            }
        }

        [Fact]
        public void LirePlage_RendLesValeursLigneParLigne()
        {
            using (var tableur = EcrireGrille(12.5))
            {
                var lignes = tableur.LirePlage(new FeuillePlage("Données!C5:D6"));
                Assert.Equal(new object[] { "Titre", null }, lignes[0]);
                Assert.Equal(new object[] { null, 12.5 }, lignes[1]);
            }
        }

        [Fact]
        public void Comparer_DeuxClasseursEnregistres()
        {
            var autre = Path.ChangeExtension(chemin, ".autre.xlsx");
            try
            {
                using (var tableur = EcrireGrille(1234.5)) tableur.EnregistrerSous(chemin, EnumFormat.Excel);
                using (var tableur = EcrireGrille(99.0)) tableur.EnregistrerSous(autre, EnumFormat.Excel);
                using (var premier = FabriqueTableur.OuvrirClasseur(chemin, false))
                using (var second = FabriqueTableur.OuvrirClasseur(autre, false))
                {
                    string message;
                    Assert.True(premier.GetRange("Données!C5").Equals(second.GetRange("Données!C5"), out message), message);
                    Assert.False(premier.GetRange("Données!D6").Equals(second.GetRange("Données!D6"), out message));
                    Assert.Contains("1234.5", message);
                }
            }
            finally
            {
                File.Delete(autre);
            }
        }
    }
}
