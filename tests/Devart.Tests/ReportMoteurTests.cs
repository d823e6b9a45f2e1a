/*
 * Runs the report engine from end to end inside a temporary folder made for each test instance.
 * The constructor writes the model XML, the distribution folder file and a SQLite database, then
 * builds a web project with a session user, a SQLite connection over the universal layer, and the
 * loaded model. Report adds report fields from the model's BI fields, given as "Name:Function"
 * strings. Recharger saves a report and loads it back, so tests run on what the file keeps. Tests
 * execute reports into a fresh spreadsheet from Tableur and compare the text that Cellules or Zone
 * dumps. Dispose frees the project and deletes the folder.
 */
using System;
using System.IO;
using Devart.UniDac;
using mrConstante;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// Reports and cross tables, web reportings and pages, exports: the engine's jobs behind the
    /// users' cipher. The setup puts the project where the cipher would have left it (the session
    /// user named without re-encrypting rights, the connection defined through its setters, the
    /// browser's culture set as the web host does), loads a model of two tables joined and four BI
    /// fields, then the engine's own code runs on a SQLite database the test makes.
    /// </summary>
    public class ReportMoteurTests : IDisposable
    {
        /// <summary>
        /// The model has two tables, Produit aliased P and Commande aliased C, joined on P.Code =
        /// C.Produit, and four BI fields over their columns. Its field names must match the columns
        /// the constructor creates. The BI field "Produit" is sourced from P.Nom, so reports show
        /// product names rather than codes.
        /// </summary>
        private const string cModele = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<TmrModele>
  <TableList>
    <Table><Nom>Produit</Nom><NomTable>Produit</NomTable><Table>P</Table>
      <Champ Nom=""Code""><TypeChamp>ftmrNumerique</TypeChamp></Champ>
      <Champ Nom=""Nom""><TypeChamp>ftmrTexte</TypeChamp></Champ>
      <Champ Nom=""Categorie""><TypeChamp>ftmrTexte</TypeChamp></Champ>
    </Table>
    <Table><Nom>Commande</Nom><NomTable>Commande</NomTable><Table>C</Table>
      <Champ Nom=""Produit""><TypeChamp>ftmrNumerique</TypeChamp></Champ>
      <Champ Nom=""Montant""><TypeChamp>ftmrNumerique</TypeChamp></Champ>
      <Champ Nom=""Jour""><TypeChamp>ftmrDate</TypeChamp></Champ>
    </Table>
  </TableList>
  <JointureList><Jointure><JointureG>P.Code</JointureG><JointureD>C.Produit</JointureD></Jointure></JointureList>
  <ChampBIList>
    <Champ Nom=""Categorie""><TypeChamp>ftmrTexte</TypeChamp><mrChampSource mrTableSource=""P"">Categorie</mrChampSource></Champ>
    <Champ Nom=""Produit""><TypeChamp>ftmrTexte</TypeChamp><mrChampSource mrTableSource=""P"">Nom</mrChampSource></Champ>
    <Champ Nom=""Montant""><TypeChamp>ftmrNumerique</TypeChamp><mrChampSource mrTableSource=""C"">Montant</mrChampSource></Champ>
    <Champ Nom=""Date""><TypeChamp>ftmrDate</TypeChamp><mrChampSource mrTableSource=""C"">Jour</mrChampSource></Champ>
  </ChampBIList>
</TmrModele>";

        /// <summary>
        /// A GUID keeps each test instance's folder separate. The trailing "/" is needed because
        /// every later path is built with plain string concatenation.
        /// </summary>
        private readonly string FDossier = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N")) + "/";
        private readonly mrProjetWeb.TmrProjetWeb FProjet;
        private readonly mrConnexion.TmrConnexion FConnexion;
        private readonly mrModele.TmrModele FModele;

        /// <summary>
        /// Order matters: the files and the database exist before the model is loaded, and
        /// ChargerDossierDiffuseList comes last so it can read the distribution folder file written
        /// just below.
        /// </summary>
        public ReportMoteurTests()
        {
            Directory.CreateDirectory(FDossier + "Reporting");
            File.WriteAllText(FDossier + "Commandes.xml", cModele);
            // Declares one distribution folder, "Commercial", that refers to this project's model.
            // Report attaches every report to entry [0] of that list.
            File.WriteAllText(FDossier + "Reporting/DossierDiffuse.xml",
                @"<DossierDiffuseList><DossierDiffuse Nom=""Commercial""><TmrModele Nom=""Ventes/Commandes""/><Traduction/></DossierDiffuse></DossierDiffuseList>");
            // With this data, Fruits totals 35 (Pommes 10.5+4.5=15, Poires 20), Legumes totals 5
            // (Carottes), and the grand total is 40. Every expected sheet below follows from these
            // figures.
            MoteurTests.CreerBase(FDossier + "Ventes.db", "CREATE TABLE Produit (Code INTEGER, Nom VARCHAR(30), Categorie VARCHAR(30))", "CREATE TABLE Commande (Produit INTEGER, Montant DOUBLE, Jour DATE)",
                "INSERT INTO Produit VALUES (1, 'Pommes', 'Fruits'), (2, 'Poires', 'Fruits'), (3, 'Carottes', 'Legumes')",
                "INSERT INTO Commande VALUES (1, 10.5, '2026-01-15'), (2, 20, '2026-01-20'), (3, 5, '2026-02-01'), (1, 4.5, '2026-02-03')");
            mrEditeur.Units.mrEditeur.InitialiserQuelEditeur("CalvaNo");
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pSDK;
            new mrRangeWeb.TmrHelperWeb().ChargerMasqueAffichageWeb();
            var login = new mrLogin.TmrLogin();
            login.NomUtilisateur = "Lecteur";
            login.TypeLogin = TLoginType.cReseau;
            FProjet = new mrProjetWeb.TmrProjetWeb(null, login, null, "Ventes", FDossier);
            // The US format settings make numbers show with a "." decimal point, which is why the
            // expected cells read "4.5" and "10.5".
            FProjet.DefinirFormatSettingsUSA();
            // The session user is both the current user and a member of the user list. Sauver
            // writes its name, "Lecteur", as the reporting's recipient.
            FProjet.mrUtilisateur = new MoteurTests.UtilisateurSession(FProjet, login.NomUtilisateur);
            FProjet.mrUtilisateurList.Add(FProjet.mrUtilisateur);
            // What TmrConnexion.Charger would leave of a SQLite connection over UniDAC, its password aside.
            FConnexion = new mrConnexion.TmrConnexion(FProjet, FProjet.mrConnSourceList, "Ventes", "SQLite", "");
            FConnexion.IsUniDAC = true;
            // The comma text carries the database path and the fetch size, and is read as
            // comma-separated key=value pairs.
            FConnexion.ParametreCommaText = "Database=" + FDossier + "Ventes.db,FetchRows=25";
            FProjet.mrConnSourceList.Add(FConnexion);
            FModele = new mrModele.TmrModele(FConnexion, FConnexion.mrModeleList, "Commandes", false);
            FConnexion.mrModeleList.Add(FModele);
            // Loads the model from its XML file. VerifierChargement then runs on the loaded model
            // before any report uses it.
            FModele.Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(FDossier + "Commandes.xml"), false, null);
            FModele.VerifierChargement();
            FProjet.ChargerDossierDiffuseList();
        }

        /// <summary>
        /// The project is released first, then the whole folder is removed recursively, including
        /// the database, saved reports and exports.
        /// </summary>
        public void Dispose()
        {
            FProjet.Liberer();
            Directory.Delete(FDossier, true);
        }

        /// <summary>A report of the model, as the builder makes it: fields from the model's BI fields by function.</summary>
        private mrReport.TmrReport Report(mrReport.TmrReport aReport, TReportType aType, params string[] aChamps)
        {
            // Each entry is split on ':', and Enum.Parse turns the second part into the function,
            // throwing on an unknown name. An entry without ':' fails when indexing [1]. The
            // function picks the list: fLigne goes to rows, fColonne to columns, fIndicateur to
            // indicators, and anything else to the listing.
            aReport.EtatType = aType;
            aReport.mrDossierDiffuse = FProjet.mrDossierDiffuseList[0];
            aReport.mrModele = FModele;
            foreach (string Champ in aChamps)
            {
                string[] NomEtFonction = Champ.Split(':');
                var Fonction = (TFonctionType)Enum.Parse(typeof(TFonctionType), NomEtFonction[1]);
                var Liste = Fonction == TFonctionType.fLigne ? aReport.mrChampLigneList : Fonction == TFonctionType.fColonne ? aReport.mrChampColonneList
                    : Fonction == TFonctionType.fIndicateur ? aReport.mrChampIndicateurList : aReport.mrChampListingList;
                var ChampReport = new mrChampReport.TmrChampReport(aReport, Liste, FModele.mrChampBIList.GetByNom(NomEtFonction[0], true, false));
                ChampReport.Fonction = Fonction;
                // Indicators are summed. A numeric listing field gets the sum flag, which is what
                // adds the listing's closing total row, for example "||40" under Montant.
                if (Fonction == TFonctionType.fIndicateur)
                    ChampReport.Agregation = TAgregationType.aSomme;
                ChampReport[TAgregationType.aSomme] = Fonction == TFonctionType.fListing && ChampReport.TypeChamp == TChampType.ftmrNumerique;
                Liste.Add(ChampReport);
            }
            return aReport;
        }

        /// <summary>The report saved to its file and loaded back, as LoadFromFile reads it.</summary>
        private mrReport.TmrReport Recharger(mrReport.TmrReport aReport)
        {
            // The file is named after the report, so saving a second report of the same name
            // overwrites it. The reloaded copy has no owning list.
            aReport.SaveToFile(FDossier + aReport.Nom + ".txt");
            var Result = new mrReport.TmrReport(FProjet, null, aReport.Nom);
            Result.LoadFromFile(FDossier + aReport.Nom + ".txt");
            return Result;
        }

        private static mrFormatCellule.TmrTableur Tableur()
        {
            // The spreadsheet class comes from mrClassTableurEC and is connected before it is
            // returned, so callers can execute into it directly.
            var Result = (mrFormatCellule.TmrTableur)mrFormatCellule.Units.mrFormatCellule.mrClassTableurEC().CreateInstance(null);
            Result.SeConnecter(false, true, "", 0);
            return Result;
        }

        /// <summary>The values of a rectangle of the sheet, row by row ("." where no cell was written).</summary>
        private static string Cellules(mrFormatCellule.TmrTableur aTableur, int aLigne, int aColonne, int aHauteur, int aLargeur)
        {
            // Rows are joined by "\n" and cells by "|". A cell that was never written shows ".",
            // while a cell written empty shows nothing between its bars. For example,
            // "Fruits||20|15|." has an empty Carottes cell and an untouched fifth column.
            var Lignes = new string[aHauteur];
            for (int i = 0; i < aHauteur; i++)
            {
                var Valeurs = new string[aLargeur];
                for (int j = 0; j < aLargeur; j++)
                {
                    var Case = aTableur.GetFeuilleEC().GetCase(aLigne + i, aColonne + j, false);
                    Valeurs[j] = Case == null ? "." : Case.Valeur;
                }
                Lignes[i] = string.Join("|", Valeurs);
            }
            return string.Join("\n", Lignes);
        }

        [Fact]
        public void E8_Report_du_modele_execute_en_tableau_croise_puis_en_listing()
        {
            // Categories become rows, products become columns in name order (Carottes, Poires,
            // Pommes), and Montant is summed in each cell. Fruits under Pommes is 10.5+4.5=15.
            var Croise = Recharger(Report(new mrReport.TmrReport(FProjet, null, "Croise"), TReportType.etTableau, "Categorie:fLigne", "Produit:fColonne", "Montant:fIndicateur"));
            var Tableur0 = Tableur();
            Croise.Executer(Tableur0, null, false, false);
            // Without totals the table ends at the last category and the last product.
            Assert.Equal("|Carottes|Poires|Pommes|.\n|Montant|Montant|Montant|.\nFruits||20|15|.\nLegumes|5|||.\n.|.|.|.|.", Cellules(Tableur0, 1, 1, 5, 5));
            // Switching on sum totals for both axes adds a "Somme" row and column: Fruits
            // 20+15=35, Legumes 5, and the grand total 5+20+15=40.
            Croise.set_TotalLigneArray(TAgregationType.aSomme, true);
            Croise.set_TotalColonneArray(TAgregationType.aSomme, true);
            var Tableur1 = Tableur();
            Croise.Executer(Tableur1, null, false, false);
            // Rows: the categories, then their total; columns: the products, then their total.
            // Rows: the categories, then their total; columns: the products (each headed by the indicator), then their total.
            Assert.Equal("|Carottes|Poires|Pommes|Somme\n|Montant|Montant|Montant|Montant\nFruits||20|15|35\nLegumes|5|||5\nSomme|5|20|15|40",
                Cellules(Tableur1, 1, 1, 5, 5));

            // Listing rows come out sorted on Categorie, then Produit, then Montant, so Pommes 4.5
            // comes before Pommes 10.5. Only Montant is numeric, so the total row has only its 40.
            var Listing = Recharger(Report(new mrReport.TmrReport(FProjet, null, "Liste"), TReportType.etListing, "Categorie:fListing", "Produit:fListing", "Montant:fListing"));
            var Tableur2 = Tableur();
            Listing.Executer(Tableur2, null, false, false);
            Assert.Equal("Categorie|Produit|Montant\nFruits|Poires|20\nFruits|Pommes|4.5\nFruits|Pommes|10.5\nLegumes|Carottes|5\n||40", Cellules(Tableur2, 1, 1, 6, 3));
        }

        [Fact]
        public void E8_Listing_avec_total_sur_une_requete_sans_ligne()
        {
            // Empties the Commande table in the database the constructor made, so the query
            // returns no rows.
            MoteurTests.CreerBase(FDossier + "Ventes.db", "DELETE FROM Commande");
            var Listing = Recharger(Report(new mrReport.TmrReport(FProjet, null, "Liste"), TReportType.etListing, "Produit:fListing", "Montant:fListing"));
            var Tableur1 = Tableur();
            Listing.Executer(Tableur1, null, false, false);
            // No record, so no total row either: the listing is its label row.
            Assert.Equal("Produit|Montant\n.|.", Cellules(Tableur1, 1, 1, 2, 2));
        }

        /// <summary>
        /// The reporting is saved, loaded back, executed and saved again twice over. The second
        /// pass reads a file written from what was loaded, so the round trip has to hold its pages,
        /// fields and recipient.
        /// </summary>
        [Fact]
        public void E9_Reporting_d_une_page_charge_pour_un_destinataire_sauve_et_recharge()
        {
            // The builder's part: a reporting of one page holding a cross table, given to the session user.
            var Reporting = new mrReporting.TmrReporting(FProjet, FProjet.mrReportingList, "Tableau");
            var Page = new mrPage.TmrPage(Reporting, Reporting.mrPageList, "Synthese");
            Reporting.mrPageList.Add(Page);
            // CreateReport makes the report inside the page's list, and Report then fills in its
            // row and indicator fields.
            Page.mrReportList.Add(Report(Reporting.CreateReport(Page.mrReportList, "Croise", false), TReportType.etTableau, "Categorie:fLigne", "Montant:fIndicateur"));
            Sauver(Reporting);

            for (int Fois = 0; Fois < 2; Fois++)
            {
                // Reloading picks up the Tableau.mrg file that Sauver wrote in the Reporting
                // folder, which is entry [0].
                FProjet.ChargerReportingList(null);
                Reporting = FProjet.mrReportingList[0];
                Reporting.VerifierChargement();
                Assert.Equal("Lecteur", Reporting.mrDestinataireList[0].Nom);
                Assert.Equal("Synthese", Reporting.mrPageList[0].Nom);
                var Croise = Reporting.mrPageList[0].mrReportList[0];
                Assert.Equal(new[] { "Categorie", "Montant" }, new[] { Croise.mrChampLigneList[0].Nom, Croise.mrChampIndicateurList[0].Nom });
                var Tableur1 = Tableur();
                Croise.Executer(Tableur1, null, false, false);
                // With no column field there is a single Montant column: Fruits 35, Legumes 5, and
                // no total row.
                Assert.Equal("|Montant\nFruits|35\nLegumes|5", Cellules(Tableur1, 1, 1, 3, 2));
                // Saved again from what was loaded, then read back by the next pass.
                Sauver(Reporting);
            }
        }

        /// <summary>The reporting's file, its pages written by TmrPageList.Sauver (the rest is the host's builder's).</summary>
        private void Sauver(mrReporting.TmrReporting aReporting)
        {
            // Builds the reporting XML by hand: creator "Admin", the session user as the one
            // recipient, and the pages from TmrPageList.Sauver. The file goes where
            // ChargerReportingList reads it.
            var Document = new Borland.Vcl.TXMLDocument(FProjet);
            Document.Active = true;
            var Racine = Document.AddChild("TmrReporting");
            Racine.AddChild(mrConstante.Units.mrConstante.cCleCreateurDiffusion).Text = "Admin";
            Racine.AddChild(mrConstante.Units.mrConstante.cCleDestinataireList).AddChild("Destinataire").Text = FProjet.mrUtilisateur.Nom;
            aReporting.mrPageList.Sauver(Racine);
            Document.SaveToFile(FDossier + "Reporting/Tableau.mrg");
            Document.Free();
        }

        [Fact]
        public void E13_Lignes_d_une_requete_du_moteur_ecrites_dans_un_fichier_texte()
        {
            // Rows are ordered by Montant (4.5, 5, 10.5, 20). The export uses ';' between values
            // and '"' around texts, and writes a header row of field names first.
            var Query = FConnexion.mrConnectionSource.CreerQuery();
            Query.SetSQL("SELECT P.Nom, C.Montant, C.Jour FROM Produit P INNER JOIN Commande C ON P.Code = C.Produit ORDER BY C.Montant");
            mrCommun.Units.mrCommun.DatasetToTextFile(Query.DataSet(), FDossier + "Export.txt", ";", '"');
            Query.Liberer();
            // Texts between the delimiters, numbers and dates as the fields show them.
            Assert.Equal(new[] { "Nom;Montant;Jour", "\"Pommes\";4.5;" + Date(2026, 2, 3), "\"Carottes\";5;" + Date(2026, 2, 1),
                "\"Pommes\";10.5;" + Date(2026, 1, 15), "\"Poires\";20;" + Date(2026, 1, 20) }, File.ReadAllLines(FDossier + "Export.txt"));
        }

        /// <summary>
        /// Formats through the same DateToStr the export uses, so the expected text follows
        /// whatever date format is active.
        /// </summary>
        private static string Date(int aAnnee, int aMois, int aJour)
        {
            return Borland.Vcl.Units.SysUtils.DateToStr(Borland.Vcl.Units.SysUtils.EncodeDate(aAnnee, aMois, aJour));
        }

        [Fact]
        public void E14_Cellules_d_un_report_relues_dans_le_tableur_du_moteur_puis_mises_a_jour()
        {
            var Tableur1 = Tableur();
            // The listing is executed at row 2, column 2 instead of the sheet's origin, so zones
            // and updates are checked away from the corner.
            Recharger(Report(new mrReport.TmrReport(FProjet, null, "Liste"), TReportType.etListing, "Produit:fListing", "Montant:fListing"))
                .Executer(Tableur1, Tableur1.GetFeuilleEC().CreerRangeCase(Tableur1, 2, 2), false, false);

            // The host finds the report by the cell holding its definition, and its cells by the zone named there.
            var Reports = new mrFormatCellule.TmrRangeList();
            // Collects the ranges that carry a report's definition comment. Reports[0] is the
            // anchor cell of the one listing on the sheet.
            Tableur1.GetRangeCommentaireReportFeuilleEC(Reports);
            var Report1 = new mrReport.TmrReport(FProjet, null, "");
            Assert.True(Report1.ChargerViaCommentaire(Tableur1, Reports[0].GetCommentaire(), false, false, null, null, null));
            Assert.Equal(new[] { "Produit", "Montant" }, new[] { Report1.mrChampListingList[0].Nom, Report1.mrChampListingList[1].Nom });
            // Zone reads the rectangle named from the anchor: header, the four orders by product
            // then amount, and the total 40.
            Assert.Equal("Produit|Montant\nCarottes|5\nPoires|20\nPommes|4.5\nPommes|10.5\n|40", Zone(Tableur1, Reports[0]));

            // The sheet's reports updated on new data: each is written again over its zone.
            MoteurTests.CreerBase(FDossier + "Ventes.db", "INSERT INTO Commande VALUES (3, 7, '2026-03-01')");
            // After adding Carottes 7, the update reruns the sheet's reports in place: the total
            // rises from 40 to 47 and the zone grows by one row.
            mrReport.TmrReport.ClassMAJReportWorksheet(mrReport.TmrReport.ReportContext.gjb, Tableur1, FProjet, Tableur1.GetFeuilleEC().Nom);
            Assert.Equal("Produit|Montant\nCarottes|5\nCarottes|7\nPoires|20\nPommes|4.5\nPommes|10.5\n|47", Zone(Tableur1, Reports[0]));
            // The comment written back keeps the report's name, and a report loaded from it is found by that name.
            var Commentaire = new Borland.Vcl.TStringList();
            mrReport.Units.mrReport.InitialiserSLCommentaire(Commentaire);
            // The stored comment is decompressed into delimited key=value text, and the report's
            // name is then read by its key.
            Commentaire.DelimitedText = mrReport.Units.mrReport.DecompresserCommentaire(Reports[0].GetCommentaire());
            Assert.Equal("Liste", Commentaire.get_Values(mrConstante.Units.mrConstante.cCleNom));
            var Liste = new mrReport.TmrReportList();
            // Although the report is created with an empty name, loading from the comment restores
            // "Liste", and the list finds it by that name.
            Liste.Add(new mrReport.TmrReport(FProjet, Liste, ""));
            Assert.True(Liste[0].ChargerViaCommentaire(Tableur1, Reports[0].GetCommentaire(), false, false, null, null, null));
            Assert.Same(Liste[0], Liste.GetByNom("Liste", null));
            // Run again on fewer rows: the rows the previous run left below it go.
            MoteurTests.CreerBase(FDossier + "Ventes.db", "DELETE FROM Commande WHERE Produit = 1");
            // Deleting product 1 removes 4.5 and 10.5, leaving 5+7+20=32. The five rows written
            // now replace seven, and the last two show "." because their cells are gone.
            mrReport.TmrReport.ClassMAJReportWorksheet(mrReport.TmrReport.ReportContext.gjb, Tableur1, FProjet, Tableur1.GetFeuilleEC().Nom);
            Assert.Equal("Produit|Montant\nCarottes|5\nCarottes|7\nPoires|20\n|32\n.|.\n.|.", Cellules(Tableur1, 2, 2, 7, 2));
        }

        [Fact]
        public void Horodatage_d_un_multi_report_a_la_seconde()
        {
            // Two sub-reports over a model whose last good load, as its file stores it, was at 10:07.
            var Charge = new DateTime(2026, 1, 15, 10, 7, 0);
            // The load time is written as an OLE automation date with the invariant culture, so
            // its decimal separator is "." on any machine.
            File.WriteAllText(FDossier + "Date.xml", cModele.Replace("<TableList>", "<DateDernierETLOK>" + Charge.ToOADate().ToString(System.Globalization.CultureInfo.InvariantCulture) + "</DateDernierETLOK><TableList>"));
            var Modele = new mrModele.TmrModele(FConnexion, FConnexion.mrModeleList, "Date", false);
            Modele.Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(FDossier + "Date.xml"), false, null);
            Modele.VerifierChargement();
            // Both sub-reports share the dated model. The expected timestamp is that load time
            // formatted by DateTimeToStr, down to the second.
            var Multi = new mrReport.TmrReport(FProjet, null, "Multi") { IsMultiReport = true };
            for (int i = 0; i < 2; i++)
                Multi.mrSousReportList.Add(new mrReport.TmrReport(FProjet, Multi.mrSousReportList, "Sous" + i) { mrModele = Modele });
            Assert.Equal(Borland.Vcl.Units.SysUtils.DateTimeToStr((Borland.Delphi.TDateTime)Charge.ToOADate()), Multi.Horodater());
        }

        [Fact]
        public void Champ_sans_assistant_de_transformation_clone()
        {
            var Liste = Report(new mrReport.TmrReport(FProjet, null, "Liste"), TReportType.etListing, "Produit:fListing");
            // Clone takes the new name, keeps the fListing function, and leaves the transformation
            // assistant null.
            var Copie = (mrChampReport.TmrChampReport)Liste.mrChampListingList[0].Clone(Liste, "Copie");
            Assert.Equal(new object[] { "Copie", TFonctionType.fListing, null }, new object[] { Copie.Nom, Copie.Fonction, Copie.mrAssistantTransfo });
        }

        [Fact]
        public void Champ_renomme_dans_la_formule_d_un_champ_calcule()
        {
            var Croise = Report(new mrReport.TmrReport(FProjet, null, "Croise"), TReportType.etTableau, "Categorie:fLigne", "Montant:fIndicateur");
            var Part = new mrChampReport.TmrChampReport(Croise, Croise.mrChampIndicateurList, "Part", TChampType.ftmrNumerique, "[Montant] * 2", 0, TCalculType.cInterne);
            var Total = new mrChampReport.TmrChampReport(Croise, Croise.mrChampIndicateurList, "Total", TChampType.ftmrNumerique, "[Part] + [Montant]", 0, TCalculType.cInterne);
            Croise.mrChampIndicateurList.Add(Part);
            Croise.mrChampIndicateurList.Add(Total);
            // Renaming Part rewrites the reference to it in Total's formula, from [Part] to
            // [Ratio], and leaves [Montant] unchanged.
            Part.Nom = "Ratio";
            Assert.Equal("[Ratio] + [Montant]", Total.TexteFormule);
        }

        [Fact]
        public void Champs_calcules_dont_un_crochet_n_est_pas_ferme()
        {
            // A cross table with a calculated indicator and a spreadsheet field whose formulas open a bracket they never close.
            var Croise = Report(new mrReport.TmrReport(FProjet, null, "Croise"), TReportType.etTableau, "Categorie:fLigne", "Montant:fIndicateur");
            var Part = new mrChampReport.TmrChampReport(Croise, Croise.mrChampIndicateurList, "Part", TChampType.ftmrNumerique, "[Montant] / ([Montant", 0, TCalculType.cInterne) { Fonction = TFonctionType.fIndicateur };
            Croise.mrChampIndicateurList.Add(Part);
            var Ecart = new mrChampReport.TmrChampReport(Croise, Croise.mrChampIndicateurList, "Ecart", TChampType.ftmrNumerique, "R[-1]C + R[1", 0, TCalculType.cTableur);
            var Noms = new Borland.Vcl.TStringList();
            // The calls run in a task with a 20-second wait, so a formula reader that never
            // finishes on the unclosed bracket fails the test instead of hanging it.
            var Calcul = System.Threading.Tasks.Task.Run(() =>
            {
                // The total line size is read with indicators aligned by column, and alignment is
                // set back to line before the total column size is read.
                Croise.AlignementIndicateurTableau = TAlignementIndicateurType.alColonne;
                int Ligne = Croise.GetTailleTotalLigne();
                Croise.AlignementIndicateurTableau = TAlignementIndicateurType.alLigne;
                Part.RemplirNomChampUtilised(Noms);
                Ecart.RemplirChampSourceUtilise(new mrChamp.TmrChampList(), false, false);
                return new object[] { Ligne, Croise.GetTailleTotalColonne(), Part.IsUtilise(Croise.mrChampIndicateurList[0]), Noms.CommaText,
                    mrChampReport.TmrChampReport.ClassConvertirFormule(mrChampReport.TmrChampReport.AggregateInfo.gjd, Part, Part.TexteFormule, true) };
            });
            Assert.True(Calcul.Wait(20000), "the formulas are still being read");
            // Expected results: both total sizes are 0, Part does not count as using the first
            // indicator, Part's only referenced name is Montant, and the conversion returns the
            // formula text unchanged.
            Assert.Equal(new object[] { 0, 0, false, "Montant", "[Montant] / ([Montant" }, Calcul.Result);
        }

        private static string Zone(mrFormatCellule.TmrTableur aTableur, mrFormatCellule.TmrRange aCellule)
        {
            // GetZoneDepuis finds the zone that starts at the anchor's row and column, and its
            // position and size bound the rectangle that Cellules dumps.
            var Zone = aTableur.GetFeuilleEC().GetZoneDepuis(aCellule.GetIndexLigne(), aCellule.GetIndexColonne());
            return Cellules(aTableur, Zone.GetIndexLigne(), Zone.GetIndexColonne(), Zone.GetHauteur(), Zone.GetLargeur());
        }
    }
}
