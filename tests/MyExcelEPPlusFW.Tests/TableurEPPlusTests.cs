/*
 * Drives the spreadsheet layer as its host does: the EPPlus engine is registered in
 * FabriqueTableur and every workbook is reached through TableurBase. The constructor registers the
 * two factory functions before each test; SeConnecter then gives a new in-memory workbook and
 * OuvrirClasseur opens a saved file. The helpers write a small grid at Données!C5 and build a
 * one-threshold alert. The tests check values, formats, merges, grouping, comments, conditional
 * formatting and the comparison of ranges and workbooks. Dispose deletes the workbook saved at
 * chemin.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using MyExcelEPPlus.FW.Classe;
using MyExcelEPPlus.FW.Helper;
using MyTableur.FW.Classe;
using MyTableur.FW.MyEnum;
using MyTableur.FW.Struct;
using OfficeOpenXml;
using OfficeOpenXml.ConditionalFormatting;
using OfficeOpenXml.ConditionalFormatting.Contracts;
using Start;
using Xunit;

namespace MyExcelEPPlusFW.Tests
{
    /// <summary>
    /// Les travaux du tableur, menés comme l'hôte : moteur EPPlus enregistré dans la fabrique, appelé par TableurBase
    /// </summary>
    public class TableurEPPlusTests : IDisposable
    {
        /// <summary>
        /// A GUID name per test instance keeps saved workbooks apart.
        /// </summary>
        private readonly string chemin = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");

        public TableurEPPlusTests()
        {
            // The first function makes a new workbook whose first sheet is Feuil1; the second
            // opens a file and does not use the isVisible flag.
            FabriqueTableur.Initialiser(() => new MyTableurEPPlus("Feuil1"), (fichier, isVisible) => new MyTableurEPPlus(fichier, null));
        }

        public void Dispose()
        {
            File.Delete(chemin);
        }

        /// <summary>
        /// Shared by the grid cells and the alert format; the bold font checked on the title comes
        /// from this format.
        /// </summary>
        private static readonly FormatCellule Texte = FormatCellule.Creer(true, Color.LightGray, EnumAlignementHorizontal.Centre);

        /// <summary>
        /// Grille [colonne, ligne] 2 x 2 écrite en Données!C5 : un titre fusionné, un montant masqué, une cellule vide sans format
        /// </summary>
        private static TableurBase EcrireGrille(object montant)
        {
            var tableur = FabriqueTableur.SeConnecter();
            // Index [0,0] lands at C5, [0,1] at C6 and [1,1] at D6; [1,0], at D5, stays null, as
            // the title's two-column span covers it.
            var grille = new CelluleTableur[2, 2];
            grille[0, 0] = new CelluleTableur(Texte, "Titre", null, null) { ColumnSpan = 2, IsFusion = true };
            grille[0, 1] = new CelluleTableur(null, null, null, null);
            grille[1, 1] = new CelluleTableur(Texte, montant, "#,##0.00", null);
            tableur.Ecrire(tableur.GetRange("Données!C5"), grille, true, true, false, null, null, null, null, null, false);
            return tableur;
        }

        /// <summary>
        /// Alerte classique : valeur inférieure au seuil donné
        /// </summary>
        private static Alerte AlerteInferieurA(string seuil)
        {
            // Only the first classic alert is on; the second is switched off with empty values.
            return new Alerte
            {
                IsAlerte = true,
                Alerte1 = new AlerteClassique { IsAlerte = true, OperateurTableur = EnumOperateurTableur.InferieurA, Valeur1 = seuil, Valeur2 = "", Format = Texte },
                Alerte2 = new AlerteClassique { IsAlerte = false, Valeur1 = "", Valeur2 = "" }
            };
        }

        [Fact]
        public void ClasseurCreeEtEnregistre_RouvertAvecSesFeuilles()
        {
            using (var tableur = FabriqueTableur.SeConnecter())
            {
                // GetFeuilles later lists Feuil1, Synthèse and Données in the order they were
                // added; selecting Synthèse!B2 makes Synthèse the active sheet that is saved.
                tableur.CreerFeuille("Synthèse");
                tableur.DefinirFeuille("Données");
                tableur.SetSelectionActive(new FeuillePlage("Synthèse", "B2"));
                tableur.EnregistrerSous(chemin, EnumFormat.Excel);
            }
            // Opened without a sheet name, the workbook's active sheet is the one saved as active
            using (var relu = FabriqueTableur.OuvrirClasseur(chemin, false))
            {
                Assert.Equal(new[] { "Feuil1", "Synthèse", "Données" }, relu.GetFeuilles(false));
                // NomClasseur reads back the name of the sheet that was active when saved.
                Assert.Equal("Synthèse", relu.NomClasseur);
                // One empty cell reads as one row holding a single null.
                Assert.Equal(new object[] { null }, relu.LirePlage(new FeuillePlage("B2")).Single());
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
                // The merge comes from ColumnSpan with IsFusion, and the bold from Texte.
                Assert.True(titre.MyRange.Merge && titre.MyRange.Style.Font.Bold);
                Assert.Equal(1234.5, montant.Valeur);
                Assert.Equal("#,##0.00", montant.MyRange.Style.Numberformat.Format);
                Assert.Null(tableur.GetRange("Données!A1").Valeur);
                // C5:D6 covers rows 5 and 6, so two rows.
                Assert.Equal(2, tableur.GetRange("Données!C5:D6").GetNbLigne());
                // at a cell of a sheet other than the active one, the grid and its alert go to the cell's sheet
                var ventes = (MyRangeEPPlus)tableur.GetRange("'Ventes T2'!C4");
                // The sheet made here is not the one the grid goes to; its C4 stays empty.
                tableur.CreerFeuille("Notes S1");
                tableur.Ecrire(ventes, new[,] { { new CelluleTableur(Texte, 12.5, null, AlerteInferieurA("0")) } }, true, true, false, null, null, null, null, null, false);
                Assert.Equal(12.5, ventes.Valeur);
                // Exactly one conditional-format rule, from the alert, lands on the target sheet.
                Assert.Single(ventes.MyRange.Worksheet.ConditionalFormatting);
                Assert.Null(tableur.GetRange("'Notes S1'!C4").Valeur);
            }
        }

        [Fact]
        public void Ecrire_SurUneGrillePlusAncienne_VideValeursEtFormatsEtGroupeLeDetail()
        {
            using (var tableur = EcrireGrille(1234.5))
            {
                var grille = new CelluleTableur[2, 2];
                // Only [0,0] is set, spanning rows 5 and 6 and marked as detail; the rest of the
                // older grid has nothing written over it.
                grille[0, 0] = new CelluleTableur(null, "Région", null, null) { RowSpan = 2, IsDrill = true };
                tableur.Ecrire(tableur.GetRange("Données!C5"), grille, true, true, false, null, null, null, null, null, true);
                var montant = (MyRangeEPPlus)tableur.GetRange("Données!D6");
                // D6 loses its value, its bold and its mask, falling back to General, and C5's
                // merge is undone.
                Assert.Null(montant.Valeur);
                Assert.False(montant.MyRange.Style.Font.Bold);
                Assert.Equal("General", montant.MyRange.Style.Numberformat.Format);
                Assert.False(((MyRangeEPPlus)tableur.GetRange("Données!C5")).MyRange.Merge);
                // the detail cell's rows are grouped one level deep, and UnDrill takes the level back
                var feuille = montant.MyRange.Worksheet;
                // Levels read for rows 4 to 7 are 0, 1, 1, 0, so only rows 5 and 6, the ones the
                // RowSpan of 2 covers from C5, carry the level.
                Assert.Equal(new[] { 0, 1, 1, 0 }, new[] { 4, 5, 6, 7 }.Select(ligne => feuille.Row(ligne).OutlineLevel));
                tableur.GetRange("Données!C5:C6").UnDrill();
                Assert.Equal(0, feuille.Row(5).OutlineLevel);
            }
        }

        [Fact]
        public void Ecrire_MasqueEnEurosEtSeuilNegatif_GardesTelsQuels()
        {
            using (var tableur = FabriqueTableur.SeConnecter())
            {
                var cellule = (MyRangeEPPlus)tableur.GetRange("Feuil1!B2");
                // The mask with a euro sign and the negative threshold are given as strings and
                // come back exactly as given: the first rule's formula is the text "-0.02".
                tableur.Ecrire(cellule, new[,] { { new CelluleTableur(Texte, -0.05, "#,##0.00 €", AlerteInferieurA("-0.02")) } }, true, true, false, null, null, null, null, null, false);
                Assert.Equal("#,##0.00 €", cellule.MyRange.Style.Numberformat.Format);
                Assert.Equal("-0.02", ((IExcelConditionalFormattingWithFormula)cellule.MyRange.Worksheet.ConditionalFormatting[0]).Formula);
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
                // With both the advanced and the classic alert on, the icon set is added before
                // the greater-than rule, and that rule covers B2 alone.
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
                // the offsets count down and to the right of the cell, each text is a line
                tableur.EcrireCommentaire(tableur.GetRange("Feuil1!B2"), 1, 2, "Source : démo", "2026");
                // Offsets 1 and 2 move one row down and two columns right of B2, to D3; the two
                // texts are joined by a newline.
                Assert.Equal("Source : démo\n2026", tableur.LireCommentaire(tableur.GetRange("Feuil1!D3")));
                // GetTousLesCommentaires finds that comment alone, at D3.
                Assert.Equal("D3", tableur.GetTousLesCommentaires(true).Single().Item1.Adresse);
            }
        }

        [Fact]
        public void LirePlage_RendLesValeursLigneParLigne()
        {
            using (var tableur = EcrireGrille(12.5))
            {
                // Each row is an object array across the columns: C5 holds the title, D5 under the
                // merge and C6 read as null, and D6 holds the amount.
                var lignes = tableur.LirePlage(new FeuillePlage("Données!C5:D6"));
                Assert.Equal(new object[] { "Titre", null }, lignes[0]);
                Assert.Equal(new object[] { null, 12.5 }, lignes[1]);
            }
        }

        [Fact]
        public void Comparer_PlagesDePlusieursCellules_AuxMemesValeurs()
        {
            // Two separate in-memory workbooks get the same grid, so their C6:D6 ranges compare
            // equal; the message is shown only if they do not.
            using (var premier = EcrireGrille(12.5))
            using (var second = EcrireGrille(12.5))
            {
                string message;
                Assert.True(premier.GetRange("Données!C6:D6").Equals(second.GetRange("Données!C6:D6"), out message), message);
            }
        }

        [Fact]
        public void Comparer_DeuxClasseursEnregistres()
        {
            // The second file sits beside chemin; finally deletes it, while Dispose deletes
            // chemin.
            var autre = Path.ChangeExtension(chemin, ".autre.xlsx");
            try
            {
                // The two saved workbooks differ only in the amount at D6: 1234.5 against 99.
                using (var tableur = EcrireGrille(1234.5)) tableur.EnregistrerSous(chemin, EnumFormat.Excel);
                using (var tableur = EcrireGrille(99.0)) tableur.EnregistrerSous(autre, EnumFormat.Excel);
                using (var premier = FabriqueTableur.OuvrirClasseur(chemin, false))
                using (var second = FabriqueTableur.OuvrirClasseur(autre, false))
                {
                    string message;
                    Assert.True(premier.GetRange("Données!C5").Equals(second.GetRange("Données!C5"), out message), message);
                    Assert.False(premier.GetRange("Données!D6").Equals(second.GetRange("Données!D6"), out message));
                    // The message names the first workbook's differing value.
                    Assert.Contains("1234.5", message);

                    // A changed fill colour, font name, mask or merge is seen, and so is a changed alert threshold
                    var changements = new (string Adresse, Action<ExcelWorksheet> Changer, string Texte)[]
                    {
                        ("C5", f => f.Cells["C5"].Style.Fill.BackgroundColor.SetColor(Color.Yellow), "remplissages"),
                        ("C6", f => f.Cells["C6"].Style.Font.Name = "Verdana", "polices"),
                        ("E6", f => f.Cells["E6"].Style.Numberformat.Format = "0.0", "masques"),
                        ("E7", f => f.Cells["E7:F7"].Merge = true, "fusions"),
                    };
                    foreach (var (adresse, changer, texte) in changements)
                    {
                        changer(((MyRangeEPPlus)second.GetRange("Données!" + adresse)).MyRange.Worksheet);
                        Assert.False(premier.GetRange("Données!" + adresse).Equals(second.GetRange("Données!" + adresse), out message));
                        Assert.Contains(texte, message);
                    }
                    // E8 gets the same value in both workbooks but thresholds -0.02 and 0.02, so
                    // only the alert differs.
                    foreach (var tableur in new[] { premier, second })
                    {
                        var seuil = new[,] { { new CelluleTableur(null, 1.0, null, AlerteInferieurA(tableur == premier ? "-0.02" : "0.02")) } };
                        tableur.Ecrire(tableur.GetRange("Données!E8"), seuil, true, true, false, null, null, null, null, null, false);
                    }
                    // The helper compares the two sheets' whole conditional-formatting
                    // collections, and its message names the cell whose rule differs.
                    Assert.False(HelperEPPlus.ComparerConditionalFormatting(((MyRangeEPPlus)premier.GetRange("Données!E8")).MyRange.Worksheet.ConditionalFormatting,
                        ((MyRangeEPPlus)second.GetRange("Données!E8")).MyRange.Worksheet.ConditionalFormatting, out message));
                    Assert.Contains("E8", message);
                }
            }
            finally
            {
                File.Delete(autre);
            }
        }
    }
}
