using System;
using System.IO;
using Devart.UniDac;
using mrConstante;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The engine's jobs behind the users' cipher (its key is blanked, so every connection load and
    /// every named user stop there). Each test's setup puts the project where the cipher would have
    /// left it: the connection defined through its setters with an empty password, the session
    /// user's name set without re-encrypting rights. Then the engine's own code runs on a SQLite
    /// database the test makes, over the UniDAC driver.
    /// </summary>
    public class MoteurTests : IDisposable
    {
        /// <summary>The session user, named as a login would leave it (its rights are not re-encrypted).</summary>
        private class UtilisateurSession : mrUtilisateur.TmrUtilisateur
        {
            public UtilisateurSession(mrProjet.TmrProjet aProjet, string aNom) : base(aProjet, aProjet.mrUtilisateurList) { FNom = aNom; }
        }

        private const string cModele = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<TmrModele>
  <IsTexteSQLAuto>True</IsTexteSQLAuto>
  <TableList>
    <Table><Nom>Produit</Nom><NomTable>Produit</NomTable><Table>P</Table>
      <Champ Nom=""Id""><TypeChamp>ftmrNumerique</TypeChamp><Taille>0</Taille></Champ>
      <Champ Nom=""Nom""><TypeChamp>ftmrTexte</TypeChamp><Taille>30</Taille></Champ>
    </Table>
    <Table><Nom>Commande</Nom><NomTable>Commande</NomTable><Table>C</Table>
      <Champ Nom=""ProduitId""><TypeChamp>ftmrNumerique</TypeChamp><Taille>0</Taille></Champ>
      <Champ Nom=""Montant""><TypeChamp>ftmrNumerique</TypeChamp><Taille>0</Taille></Champ>
    </Table>
  </TableList>
  <JointureList><Jointure><JointureG>P.Id</JointureG><JointureD>C.ProduitId</JointureD></Jointure></JointureList>
  <ChampBIList>
    <Champ Nom=""Produit""><TypeChamp>ftmrTexte</TypeChamp><Taille>30</Taille><mrChampSource mrTableSource=""P"">Nom</mrChampSource></Champ>
    <Champ Nom=""Montant""><TypeChamp>ftmrNumerique</TypeChamp><Taille>0</Taille><mrChampSource mrTableSource=""C"">Montant</mrChampSource></Champ>
    <Champ Nom=""TTC""><TypeChamp>ftmrNumerique</TypeChamp><Taille>0</Taille><Texte>[Montant] * 2</Texte></Champ>
  </ChampBIList>
</TmrModele>";

        private readonly string FDossier = Path.Combine(Path.GetTempPath(), "moteur-" + Guid.NewGuid().ToString("N")) + "/";
        private readonly mrProjetWeb.TmrProjetWeb FProjet;
        private readonly mrConnexion.TmrConnexion FConnexion;

        public MoteurTests()
        {
            Directory.CreateDirectory(FDossier + "Modele/Ventes");
            Directory.CreateDirectory(FDossier + "Reporting");
            File.WriteAllText(FDossier + "Modele/Ventes/Commandes.xml", cModele);
            CreerBase(FDossier + "Ventes.db", "CREATE TABLE Produit (Id INTEGER, Nom VARCHAR(30))", "CREATE TABLE Commande (ProduitId INTEGER, Montant DOUBLE)",
                "INSERT INTO Produit VALUES (1, 'Pommes')", "INSERT INTO Produit VALUES (2, 'Poires')",
                "INSERT INTO Commande VALUES (1, 10)", "INSERT INTO Commande VALUES (1, 5)", "INSERT INTO Commande VALUES (2, 7)");
            mrCommun.Units.mrCommun.mrCommun_CheminJournal = FDossier + "Moteur.log";
            mrEditeur.Units.mrEditeur.InitialiserQuelEditeur("CalvaNo");
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pSDK;
            var login = new mrLogin.TmrLogin();
            login.NomUtilisateur = "Admin";
            login.TypeLogin = TLoginType.cReseau;
            FProjet = new mrProjetWeb.TmrProjetWeb(null, login, null, "Ventes", FDossier);
            FProjet.mrUtilisateur = new UtilisateurSession(FProjet, login.NomUtilisateur);
            // What TmrConnexion.Charger would leave of Ventes/Ventes.inf, its password aside.
            FConnexion = new mrConnexion.TmrConnexion(FProjet, FProjet.mrConnSourceList, "Ventes", "SQLite", "");
            FConnexion.IsUniDAC = true;
            FConnexion.ParametreCommaText = "Database=" + FDossier + "Ventes.db,FetchRows=25";
            FConnexion.ReInitialiserConnection(false, true);
            FProjet.mrConnSourceList.Add(FConnexion);
        }

        public void Dispose()
        {
            FProjet.Liberer();
            Directory.Delete(FDossier, true);
        }

        private static void CreerBase(string aFichier, params string[] aSQL)
        {
            var connexion = new TUniConnection(null) { ProviderName = "SQLite", Database = aFichier, LoginPrompt = false };
            connexion.SpecificOptions["ForceCreateDatabase"] = "True";
            var query = new TUniQuery(null) { Connection = connexion };
            foreach (var sql in aSQL)
            {
                query.SQL.Text = sql;
                query.ExecSQL();
            }
            query.Free();
            connexion.Disconnect();
            connexion.Dispose();
        }

        private mrModele.TmrModele ChargerModele(string aNom)
        {
            var modele = new mrModele.TmrModele(FConnexion, FConnexion.mrModeleList, aNom, false);
            FConnexion.mrModeleList.Add(modele);
            modele.Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(FDossier + "Modele/Ventes/" + aNom + ".xml"), false, null);
            modele.VerifierChargement();
            return modele;
        }

        private static string Mots(string aTexte)
        {
            return string.Join(" ", aTexte.Split(new[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void E7_Modele_tables_champs_jointure_SQL_et_test_de_la_jointure()
        {
            var modele = ChargerModele("Commandes");

            Assert.Equal(2, modele.mrTableList.Count);
            Assert.Equal(new[] { "Produit", "Montant", "TTC" }, new[] { modele.mrChampBIList[0].Nom, modele.mrChampBIList[1].Nom, modele.mrChampBIList[2].Nom });
            Assert.True(modele.mrJointureList[0].IsSelected);
            Assert.Equal("SELECT P.Nom AS PRODUIT_0, C.Montant AS MONTANT_1, C.Montant * 2 AS TTC_2 FROM Produit P INNER JOIN Commande C ON P.Id = C.ProduitId",
                Mots(modele.SQL(false, true, null, null)));
            mrResourceString.Units.mrResourceString.rs_JointureRemonteElements = "jointure : %s";
            modele.TesterJointure();
            Assert.Contains("jointure : 3", File.ReadAllText(FDossier + "Moteur.log"));
        }
    }
}
