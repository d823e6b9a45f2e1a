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
    /// database the test makes (the warehouse table's drop also on a Firebird one), over the UniDAC driver.
    /// </summary>
    public class MoteurTests : IDisposable
    {
        /// <summary>The session user, named as a login would leave it (its rights are not re-encrypted).</summary>
        internal class UtilisateurSession : mrUtilisateur.TmrUtilisateur
        {
            public UtilisateurSession(mrProjet.TmrProjet aProjet, string aNom) : base(aProjet, aProjet.mrUtilisateurList) { FNom = aNom; }
        }

        /// <summary>
        /// The data product's project Ventes, its preferences set as the registry would give them:
        /// the warehouse table of each model named goes with the model's name.
        /// </summary>
        internal class ProjetData : mrProjetData.TmrProjetData
        {
            private class Preferences : mrPreferenceData.TmrPreferenceData
            {
                public Preferences(ProjetData aProjet, string[] aModeles) : base(aProjet)
                {
                    FModeleTableSupprimeeList.CommaText = string.Join(",", aModeles);
                }
            }

            public ProjetData(mrLogin.TmrLogin aLogin, string aDossier, params string[] aModeles) : base(null, aLogin, null, "Ventes", aDossier)
            {
                FmrPreferenceData = new Preferences(this, aModeles);
            }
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
  <TmrFiltreList><Nom>Racine</Nom><Operateur>opOu</Operateur><FiltreList>
    <Filtre><Champ>Produit</Champ><Operateur>opEgal</Operateur><Valeur1>Poires</Valeur1></Filtre>
    <Filtre><Champ>Montant</Champ><Operateur>opSuperieur</Operateur><Valeur1>8</Valeur1></Filtre>
  </FiltreList></TmrFiltreList>
</TmrModele>";

        // A users file as the program wrote it: the rights and counters are the texts the cipher
        // left there, which loading keeps as they are. Admin first, the session user second, then
        // Paul in the group Magasiniers, each with a filter on a BI field of the model it names (his
        // second names a field the model lacks).
        private const string cDroits = @"<MotDePasse>m</MotDePasse><MotDePasseUnicode>u</MotDePasseUnicode><DateGeneration>g</DateGeneration>
    <IsGroupe>False</IsGroupe><IsData>d</IsData><IsBuilder>b</IsBuilder><IsViewer>v</IsViewer><IsMessenger>m</IsMessenger><IsPage>p</IsPage>
    <IsCenter>c</IsCenter><IsGestionModele>g</IsGestionModele><IsGestionUtilisateur>u</IsGestionUtilisateur><IsGestionPassword>w</IsGestionPassword><IsConstructionViewer>x</IsConstructionViewer>
    <Tentative>t</Tentative><IsBloque>b</IsBloque><DateBlocageFini>f</DateBlocageFini>";
        private static readonly string cUtilisateurs = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<UtilisateurList>
  <Utilisateur Nom=""Admin"">" + cDroits + @"<TmrModeleAutoriseList/></Utilisateur>
  <Utilisateur Nom=""Marie"">" + cDroits + @"
    <TmrModeleAutoriseList><Modele Dossier=""Commercial"">Ventes/Commandes</Modele></TmrModeleAutoriseList>
  </Utilisateur>
  <Utilisateur Nom=""Magasiniers"">" + cDroits.Replace("<IsGroupe>False", "<IsGroupe>True") + @"<TmrModeleAutoriseList/>
    <TmrFiltreList><FiltreList><Filtre><Champ>Produit</Champ><Operateur>opEgal</Operateur><Valeur1>Pommes</Valeur1><Modele>Ventes/Commandes</Modele></Filtre></FiltreList></TmrFiltreList>
  </Utilisateur>
  <Utilisateur Nom=""Paul"">" + cDroits + @"<UtilisateurParent>Magasiniers</UtilisateurParent>
    <TmrModeleAutoriseList><Modele Dossier=""Commercial"">Ventes/Commandes</Modele></TmrModeleAutoriseList>
    <TmrFiltreList><FiltreList><Filtre><Champ>Montant</Champ><Operateur>opSuperieur</Operateur><Valeur1>6</Valeur1><Modele>Ventes/Commandes</Modele></Filtre>
      <Filtre><Champ>Ville</Champ><Operateur>opEgal</Operateur><Valeur1>Nantes</Valeur1><Modele>Ventes/Commandes</Modele></Filtre></FiltreList></TmrFiltreList>
  </Utilisateur>
</UtilisateurList>";

        private readonly string FDossier = Path.Combine(Path.GetTempPath(), "moteur-" + Guid.NewGuid().ToString("N")) + "/";
        private readonly TProduitType FProduit = mrProjet.Units.mrProjet.QuelProduit;
        private readonly string FJournal = mrCommun.Units.mrCommun.mrCommun_CheminJournal;
        private readonly mrProjetWeb.TmrProjetWeb FProjet;
        private mrConnexion.TmrConnexion FConnexion;

        public MoteurTests()
        {
            Directory.CreateDirectory(FDossier + "Modele/Ventes");
            Directory.CreateDirectory(FDossier + "Reporting");
            File.WriteAllText(FDossier + "Modele/Ventes/Commandes.xml", cModele);
            File.WriteAllText(FDossier + "Utilisateur.xml", cUtilisateurs);
            File.WriteAllText(FDossier + "Reporting/DossierDiffuse.xml", "<DossierDiffuseList><DossierDiffuse Nom=\"Commercial\"><TmrModele Nom=\"Ventes/Commandes\"/>"
                + "<Traduction><Traduction Id=\"2\" Valeur=\"Sales\"/></Traduction></DossierDiffuse></DossierDiffuseList>");
            File.WriteAllText(FDossier + "Reporting/Ventes.mrg", "<TmrReporting><CreateurDiffusion>Admin</CreateurDiffusion></TmrReporting>");
            CreerBase(FDossier + "Ventes.db", "CREATE TABLE Produit (Id INTEGER, Nom VARCHAR(30))", "CREATE TABLE Commande (ProduitId INTEGER, Montant DOUBLE)",
                "INSERT INTO Produit VALUES (1, 'Pommes')", "INSERT INTO Produit VALUES (2, 'Poires')",
                "INSERT INTO Commande VALUES (1, 10)", "INSERT INTO Commande VALUES (1, 5)", "INSERT INTO Commande VALUES (2, 7)");
            mrCommun.Units.mrCommun.mrCommun_CheminJournal = FDossier + "Moteur.log";
            mrEditeur.Units.mrEditeur.InitialiserQuelEditeur("CalvaNo");
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pSDK;
            var login = new mrLogin.TmrLogin();
            login.NomUtilisateur = "Marie";
            login.TypeLogin = TLoginType.cReseau;
            FProjet = new mrProjetWeb.TmrProjetWeb(null, login, null, "Ventes", FDossier);
            FProjet.mrUtilisateur = new UtilisateurSession(FProjet, login.NomUtilisateur);
            Charger();
        }

        /// <summary>
        /// The project folder loaded as the web host loads it (the users found again once the
        /// shared folders are there), then its connection defined through
        /// its setters as TmrConnexion.Charger would have left Ventes/Ventes.inf (which stays out
        /// of the folder: its load re-encrypts the password), with an empty password.
        /// </summary>
        private void Charger()
        {
            FProjet.ChargerToutWeb();
            FProjet.ChargerEtInitialiserUtilisateur();
            FConnexion = Definir(FProjet.mrConnSourceList.GetByNom("Ventes", null), "Ventes.db");
            for (int i = 0; i < FConnexion.mrModeleList.Count; i++)
                FConnexion.mrModeleList[i].VerifierChargement();
        }

        private mrConnexion.TmrConnexion Definir(mrConnexion.TmrConnexion aConnexion, string aBase, string aCouche = "SQLite")
        {
            aConnexion.CoucheDBExpress = aCouche;
            aConnexion.IsUniDAC = true;
            aConnexion.SyntaxeSQL = mrConnexion.TmrConnexion.ClassSyntaxeSQLParDefaut(mrConnexion.TmrConnexion.ConnectionClass.Instance, aCouche, "", true);
            aConnexion.ParametreCommaText = "Database=" + FDossier + aBase + (aCouche == "Firebird" ? ",User_name=SYSDBA" : "") + ",FetchRows=25";
            aConnexion.ReInitialiserConnection(false, true);
            return aConnexion;
        }

        /// <summary>The rows that aSQL reads through aConnection, each as its values joined by spaces.</summary>
        private static string[] Lire(mrConnection.TmrConnection aConnection, string aSQL)
        {
            var query = aConnection.CreerQuery();
            query.SetSQL(aSQL);
            query.DataSet().Open();
            var lignes = new System.Collections.Generic.List<string>();
            for (; !query.DataSet().Eof; query.DataSet().Next())
            {
                var valeurs = new string[query.DataSet().Fields.Count];
                for (int i = 0; i < valeurs.Length; i++)
                    valeurs[i] = query.DataSet().Fields[i].AsString;
                lignes.Add(string.Join(" ", valeurs));
            }
            query.DataSet().Close();
            query.Liberer();
            return lignes.ToArray();
        }

        public void Dispose()
        {
            FProjet.mrConnSourceList.FermerConnexionList();
            mrProjet.Units.mrProjet.QuelProduit = FProduit;
            mrCommun.Units.mrCommun.mrCommun_CheminJournal = FJournal;
            Directory.Delete(FDossier, true);
        }

        internal static void CreerBase(string aFichier, params string[] aSQL)
        {
            var connexion = new TUniConnection(null) { ProviderName = "SQLite", Database = aFichier, LoginPrompt = false };
            connexion.SpecificOptions["ForceCreateDatabase"] = "True";
            connexion.Connect();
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

        private static string Mots(string aTexte)
        {
            return string.Join(" ", aTexte.Split(new[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>The query a listing of the model's first two BI fields runs for aProjet's session user.</summary>
        private static string SQLListing(mrProjet.TmrProjet aProjet, mrModele.TmrModele aModele)
        {
            var report = new mrReport.TmrReport(aProjet, null, "Listing") { EtatType = TReportType.etListing, mrModele = aModele };
            for (int i = 0; i < 2; i++)
                report.mrChampListingList.Add(new mrChampReport.TmrChampReport(report, report.mrChampListingList, aModele.mrChampBIList[i]) { Fonction = TFonctionType.fListing });
            return Mots(report.SQLSansChargement(aModele.mrTableList, report.mrChampListingList, false, false, false, false));
        }

        [Fact]
        public void E5_Projet_charge_sauve_et_recharge()
        {
            // The session user, second in the users file, has the model her shared folder gives her.
            Assert.Equal(new[] { 1, 1, 1, 1, 4 }, new[] { FProjet.mrConnSourceList.Count, FConnexion.mrModeleList.Count, FProjet.mrDossierDiffuseList.Count, FProjet.mrReportingList.Count, FProjet.mrUtilisateurList.Count });
            var modele = FConnexion.mrModeleList[0];
            // The users' filters, once the reporting is loaded, in the SQL of a report run (the
            // product that lets them in there): Marie, in no group, reads every row the model's
            // filter lets through; Paul his group's condition and his own (his model loaded when
            // they look their fields up), the one on a field the model lacks dropped.
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pMyReport;
            FProjet.mrReportingList[0].VerifierChargement();
            Assert.Equal(new[] { "Pommes 10", "Poires 7" }, Lire(FConnexion.mrConnectionSource, SQLListing(FProjet, modele)));
            var login = new mrLogin.TmrLogin();
            login.NomUtilisateur = "Paul";
            var projet = new mrProjetWeb.TmrProjetWeb(null, login, null, "Ventes", FDossier);
            projet.mrUtilisateur = new UtilisateurSession(projet, login.NomUtilisateur);
            projet.ChargerToutWeb();
            projet.ChargerEtInitialiserUtilisateur();
            var connexion = Definir(projet.mrConnSourceList.GetByNom("Ventes", null), "Ventes.db");
            projet.mrReportingList[0].VerifierChargement();
            string sqlPaul = SQLListing(projet, connexion.mrModeleList[0]);
            Assert.EndsWith("WHERE ( P.Nom = 'Poires' OR C.Montant > 8 ) AND (( C.Montant > 6 ) AND ( P.Nom = 'Pommes' ))", sqlPaul);
            Assert.Equal(new[] { "Pommes 10" }, Lire(connexion.mrConnectionSource, sqlPaul));
            projet.mrConnSourceList.FermerConnexionList();
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pSDK;
            // Edited and saved: the join's kind, the filter (its operator, a value, a sub-group), a
            // second shared folder giving the model to every user.
            modele.mrJointureList[0].TypeJointure = TJointureType.tjGauche;
            var racine = modele.mrFiltreWhere;
            racine.OperateurLogique = TOperateurLogique.opEt;
            ((mrFiltre.TmrFiltre)racine.mrFiltreList[1]).Valeur1.CommaText = "6";
            var filtre = new mrFiltre.TmrFiltre(modele) { mrChamp = modele.mrChampBIList[0], mrGroupeParent = new mrFiltre.TmrFiltreGroupe(modele, racine, "Groupe1") };
            filtre.Valeur1.CommaText = "Pommes";
            filtre.mrGroupeParent.mrFiltreList.Add(filtre);
            modele.SetIsModified(false);
            var direction = new mrDossierDiffuse.TmrDossierDiffuse(FProjet, "Direction");
            FProjet.mrDossierDiffuseList.Add(direction);
            direction.AjouterModele(modele, true);
            FProjet.mrConnSourceList.SauverModeleList();
            Assert.True(FProjet.SauverDossierDiffuseList());
            Assert.True(FProjet.SauverUtilisateurList(null, true, false));
            string sql = Mots(modele.SQL(false, true, null, null));

            Charger();

            modele = FConnexion.mrModeleList[0];
            Assert.Equal(sql.Replace("INNER JOIN", "LEFT OUTER JOIN"), Mots(modele.SQL(false, true, null, null)));
            Assert.Equal(new[] { "Produit", "Montant", "TTC" }, new[] { modele.mrChampBIList[0].Nom, modele.mrChampBIList[1].Nom, modele.mrChampBIList[2].Nom });
            Assert.Equal("Sales", FProjet.mrDossierDiffuseList.GetByNom("Commercial", null).mrTraductionList.get_Values("2"));
            Assert.Same(modele, FProjet.mrDossierDiffuseList.GetByNom("Direction", null).mrModeleList[0]);
            var autorises = FProjet.mrUtilisateur.mrModeleAutoriseList;
            Assert.Equal(new[] { "Commercial", "Direction" }, new[] { autorises[0].mrDossierDiffuse.Nom, autorises[1].mrDossierDiffuse.Nom });
            Assert.Equal(1, FProjet.mrReportingList.Count);
            // The filter as saved, in the SQL of the product that lets it in there.
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pMyReport;
            Assert.EndsWith("WHERE ( P.Nom = 'Poires' AND C.Montant > 6 AND ( P.Nom = 'Pommes' ))", Mots(modele.SQL(false, true, null, null)));
            // Rights: the model taken back from her through the second folder.
            direction = FProjet.mrDossierDiffuseList.GetByNom("Direction", null);
            FProjet.mrUtilisateur.InterdireModele(direction, modele);
            Assert.Null(autorises.ModeleAutorise(direction, modele));
        }

        [Fact]
        public void E10_Filtre_en_SQL_et_en_memoire()
        {
            var modele = FConnexion.mrModeleList[0];
            // The filter goes to the database for the product that lets it in there.
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pMyReport;
            string sql = modele.SQL(false, true, null, null);
            Assert.EndsWith("WHERE ( P.Nom = 'Poires' OR C.Montant > 8 )", Mots(sql));
            var lignes = Lire(FConnexion.mrConnectionSource, sql);
            Assert.Equal(new[] { "Pommes 10 20", "Poires 7 14" }, lignes);
            // The SDK tests it in memory on the rows, the fields holding each row's values.
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pSDK;
            var passe = new System.Collections.Generic.List<string>();
            foreach (var ligne in new[] { "Pommes 10 20", "Pommes 5 10", "Poires 7 14" })
            {
                modele.mrChampBIList[0].SetValeurTexte(ligne.Split(' ')[0]);
                modele.mrChampBIList[1].SetValeurTexte(ligne.Split(' ')[1]);
                if (modele.mrFiltreWhere.ResultatFiltre(new mrChamp.TmrNoLigne()))
                    passe.Add(ligne);
            }
            Assert.Equal(lignes, passe);
        }

        [Fact]
        public void E10_Filtre_relu_de_son_commentaire_garde_son_agregation()
        {
            var modele = FConnexion.mrModeleList[0];
            var filtre = (mrFiltre.TmrFiltre)modele.mrFiltreWhere.mrFiltreList[1];
            filtre.Agregation = TAgregationType.aSomme;
            string commentaire = filtre.Commentaire();
            filtre.Agregation = TAgregationType.aAucune;
            filtre.ChargerViaCommentaire(modele, commentaire);
            Assert.Equal(TAgregationType.aSomme, filtre.Agregation);
        }

        [Fact]
        public void E10_Valeur_de_filtre_date_d_une_connexion_fichier_reste_un_seul_litteral()
        {
            var fichier = new mrConnexion.TmrConnexion(FProjet, null, "Fichiers", "Fichier", "");
            fichier.SyntaxeSQL = mrConnexion.TmrConnexion.ClassSyntaxeSQLParDefaut(mrConnexion.TmrConnexion.ConnectionClass.Instance, "Fichier", "", false);
            Assert.Equal("'2024-03-05'", fichier.FormaterValeur("2024-03-05", TChampType.ftmrDate, TFiltreOperateurType.opEgal, TAgregationType.aNombreDe, false, false, false, true));
            // A count of dates written with a Swiss thousands separator.
            Assert.Equal("'1''000'", fichier.FormaterValeur("1'000", TChampType.ftmrDate, TFiltreOperateurType.opEgal, TAgregationType.aNombreDe, false, false, false, true));
        }

        [Fact]
        public void E16_Chargement_de_l_entrepot()
        {
            // The data product's project, its warehouse a second SQLite database defined as the source is.
            var projet = new mrProjetData.TmrProjetData(null, FProjet.mrLogin, null, "Ventes", FDossier);
            projet.mrUtilisateur = new UtilisateurSession(projet, "Admin");
            projet.ChargerTout(null, true, false, "", false, null, false);
            var source = Definir(projet.mrConnSourceList.GetByNom("Ventes", null), "Ventes.db");
            var modele = source.mrModeleList[0];
            modele.VerifierChargement();
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pData;
            CreerBase(FDossier + "Entrepot.db");
            projet.mrConnDW = new mrConnexion.TmrConnexion(projet, projet.mrConnSourceList, mrConstante.Units.mrConstante.cDatawarehouse, "SQLite", "");
            var entrepot = Definir(projet.mrConnDW, "Entrepot.db").mrConnectionDestination;

            projet.EcrireDebutETL();
            var creation = entrepot.CreerQuery();
            creation.SetSQL(modele.GetRequeteCreerTable());
            creation.Executer();
            var insertion = (TUniQuery)entrepot.CreerQuery().DataSet();
            insertion.SQL.Text = "INSERT INTO " + modele.NomTableSQL(true) + " VALUES (:PRODUIT, :MONTANT, :TTC)";
            foreach (var ligne in Lire(source.mrConnectionSource, modele.SQL(false, true, null, null)))
            {
                insertion.ParamByName("PRODUIT").AsString = ligne.Split(' ')[0];
                insertion.ParamByName("MONTANT").AsFloat = double.Parse(ligne.Split(' ')[1]);
                insertion.ParamByName("TTC").AsFloat = double.Parse(ligne.Split(' ')[2]);
                insertion.ExecSQL();
            }
            projet.EcrireFinETL();

            // What an insert-or-update load reads back from the warehouse, in the order of its key.
            modele.ChampInsertUpdate = modele.mrChampBIList[1];
            Assert.Equal(new[] { "Pommes 5.0 10.0", "Poires 7.0 14.0", "Pommes 10.0 20.0" }, Lire(entrepot, modele.SQLDWSelectInsertUpdate()));
            var execution = File.ReadAllText(FDossier + "DataRun.ini");
            Assert.Contains("[Execution]", execution);
            Assert.Contains("DebutETL=", execution);
            Assert.Contains("FinETL=", execution);
            projet.mrConnSourceList.FermerConnexionList();
        }

        /// <summary>
        /// The drop of a model's warehouse table, as a rename of the model does it: its existence
        /// checked on a fresh connection, the table read through the engine's source connection, then
        /// SupprimerTableBD, which reads the table's primary key and index columns from the metadata
        /// before the DROP; a new connection no longer finds it.
        /// </summary>
        [Theory]
        [InlineData("SQLite", "Entrepot.db")]
        [InlineData("Firebird", "Entrepot.fdb")]
        public void E16_Suppression_de_la_table_de_l_entrepot(string aCouche, string aBase)
        {
            var projet = new mrProjetData.TmrProjetData(null, FProjet.mrLogin, null, "Ventes", FDossier);
            projet.mrUtilisateur = new UtilisateurSession(projet, "Admin");
            projet.ChargerTout(null, true, false, "", false, null, false);
            var modele = Definir(projet.mrConnSourceList.GetByNom("Ventes", null), "Ventes.db").mrModeleList[0];
            modele.VerifierChargement();
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pData;
            var entrepot = new TUniConnection(null) { ProviderName = aCouche == "SQLite" ? "SQLite" : "InterBase", Database = FDossier + aBase, Username = "SYSDBA", LoginPrompt = false };
            if (aCouche == "SQLite")
                CreerBase(entrepot.Database);
            else
            {
                var creation = new Devart.IbDac.TGDSConnection();
                creation.SetDatabase(entrepot.Database);
                creation.SetUsername("SYSDBA");
                creation.CreateDatabase();
                creation.Disconnect();
            }
            projet.mrConnDW = new mrConnexion.TmrConnexion(projet, projet.mrConnSourceList, mrConstante.Units.mrConstante.cDatawarehouse, aCouche, "");
            Definir(projet.mrConnDW, aBase, aCouche);
            string table = modele.NomTableSQL(true);
            var query = new TUniQuery(null) { Connection = entrepot };
            // the table as the load creates it, its first field the primary key, with an index
            modele.mrChampBIList[0].IsClePrimaire = true;
            string creer = modele.GetRequeteCreerTable();
            foreach (var sql in new[] { creer.Substring(0, creer.LastIndexOf(')')) + ", PRIMARY KEY (" + modele.mrChampBIList[0].NomSQL + "))", "CREATE INDEX IX_MONTANT ON " + table + " (MONTANT)" })
            {
                query.SQL.Text = sql;
                query.ExecSQL();
            }
            entrepot.Disconnect();

            Assert.True(projet.mrConnDW.IsTableBDExist(table));
            Assert.Empty(Lire(projet.mrConnDW.mrConnectionSource, "SELECT * FROM " + table));
            Assert.True(projet.mrConnDW.SupprimerTableBD(table, modele, false, false));
            projet.mrConnDW.mrConnectionSource.Close();
            var tables = new Borland.Vcl.TStringList();
            entrepot.GetTableNames(tables, false, false);
            Assert.Equal(0, tables.Count);
            query.Free();
            entrepot.Disconnect();
            entrepot.Dispose();
            projet.mrConnSourceList.FermerConnexionList();
        }

        /// <summary>
        /// The indexes of a warehouse table checked against the model before a load: a primary key
        /// over the model's two key fields agrees with it.
        /// </summary>
        [Fact]
        public void E16_Cle_primaire_de_l_entrepot_sur_deux_champs_conforme_au_modele()
        {
            var projet = new mrProjetData.TmrProjetData(null, FProjet.mrLogin, null, "Ventes", FDossier);
            projet.mrUtilisateur = new UtilisateurSession(projet, "Admin");
            projet.ChargerTout(null, true, false, "", false, null, false);
            var modele = Definir(projet.mrConnSourceList.GetByNom("Ventes", null), "Ventes.db").mrModeleList[0];
            modele.VerifierChargement();
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pData;
            CreerBase(FDossier + "Entrepot.db");
            projet.mrConnDW = new mrConnexion.TmrConnexion(projet, projet.mrConnSourceList, mrConstante.Units.mrConstante.cDatawarehouse, "SQLite", "");
            Definir(projet.mrConnDW, "Entrepot.db");
            string table = modele.NomTableSQL(true);
            modele.mrChampBIList[0].IsClePrimaire = true;
            modele.mrChampBIList[1].IsClePrimaire = true;
            string creer = modele.GetRequeteCreerTable();
            CreerBase(FDossier + "Entrepot.db", creer.Substring(0, creer.LastIndexOf(')')) + ", PRIMARY KEY (" + modele.mrChampBIList[0].NomSQL + ", " + modele.mrChampBIList[1].NomSQL + "))",
                "CREATE INDEX IX_TTC ON " + table + " (" + modele.mrChampBIList[2].NomSQL + ")");

            Assert.True(projet.mrConnDW.SupprimerIndexBD(table, modele, false));
            projet.mrConnDW.FermerConnexion();
            projet.mrConnSourceList.FermerConnexionList();
        }

        /// <summary>
        /// A model renamed twice, its warehouse table made before each rename as a load makes it:
        /// each rename drops the table of the name before, so neither is left.
        /// </summary>
        [Theory]
        [InlineData("SQLite", "Entrepot.db")]
        [InlineData("Firebird", "Entrepot.fdb")]
        public void E16_Renommage_du_modele_deux_fois(string aCouche, string aBase)
        {
            var projet = new ProjetData(FProjet.mrLogin, FDossier, "Ventes/Commandes2", "Ventes/Commandes");
            projet.mrUtilisateur = new UtilisateurSession(projet, "Admin");
            projet.ChargerTout(null, true, false, "", false, null, false);
            var modele = Definir(projet.mrConnSourceList.GetByNom("Ventes", null), "Ventes.db").mrModeleList[0];
            modele.VerifierChargement();
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pData;
            if (aCouche == "SQLite")
                CreerBase(FDossier + aBase);
            else
            {
                var creation = new Devart.IbDac.TGDSConnection();
                creation.SetDatabase(FDossier + aBase);
                creation.SetUsername("SYSDBA");
                creation.CreateDatabase();
                creation.Disconnect();
            }
            projet.mrConnDW = new mrConnexion.TmrConnexion(projet, projet.mrConnSourceList, mrConstante.Units.mrConstante.cDatawarehouse, aCouche, "");
            var entrepot = Definir(projet.mrConnDW, aBase, aCouche).mrConnectionDestination;
            foreach (var nom in new[] { "Commandes2", "Commandes" })
            {
                var creation = entrepot.CreerQuery();
                creation.SetSQL(modele.GetRequeteCreerTable());
                creation.Executer();
                creation.Liberer();
                modele.Nom = nom;
            }
            projet.mrConnDW.RafraichirNomTableList();
            Assert.Equal("", projet.mrConnDW.NomTableList.CommaText);
            projet.mrConnDW.FermerConnexion();
            projet.mrConnSourceList.FermerConnexionList();
        }

        [Fact]
        public void Modele_dont_le_champ_de_suppression_manque_se_charge()
        {
            // The data product's model: its delete-insert field is gone, its values stored in their numeric form.
            mrProjet.Units.mrProjet.QuelProduit = TProduitType.pData;
            File.WriteAllText(FDossier + "Suppression.xml", cModele.Replace("<TableList>", "<ChampDeleteInsert>ABSENT</ChampDeleteInsert>"
                + "<ValeurDeleteInsertBis>46037</ValeurDeleteInsertBis><ValeurDeleteInsert>Pommes</ValeurDeleteInsert><TableList>"));
            var modele = new mrModele.TmrModele(FConnexion, FConnexion.mrModeleList, "Suppression", false);
            modele.Charger(mrLogin.Units.mrLogin.CreerChargementInfoFichier(FDossier + "Suppression.xml"), false, null);
            modele.VerifierChargement();
            Assert.Null(modele.mrChampDeleteInsert);
            Assert.Equal("Pommes", modele.ValeurDeleteInsertCommaText);
        }

        [Fact]
        public void Report_sur_un_modele_charge_sans_entrepot_lit_sa_table()
        {
            var modele = FConnexion.mrModeleList[0];
            modele.IsChargement = true;
            var report = new mrReport.TmrReport(FProjet, null, "Ventes") { EtatType = TReportType.etListing, mrModele = modele };
            var champ = new mrChampReport.TmrChampReport(report, report.mrChampListingList, modele.mrChampBIList[0]) { Fonction = TFonctionType.fListing };
            report.mrChampListingList.Add(champ);
            Assert.Equal("SELECT SVENTES_COMMANDES.Produit AS PRODUIT_0 FROM SVENTES_COMMANDES", Mots(report.SQLAvecChargement()));
        }

        [Fact]
        public void E7_Modele_tables_champs_jointure_SQL_et_test_de_la_jointure()
        {
            var modele = FConnexion.mrModeleList[0];

            Assert.Equal(2, modele.mrTableList.Count);
            Assert.Equal(new[] { "Produit", "Montant", "TTC" }, new[] { modele.mrChampBIList[0].Nom, modele.mrChampBIList[1].Nom, modele.mrChampBIList[2].Nom });
            Assert.True(modele.mrJointureList[0].IsSelected);
            Assert.Equal("SELECT P.Nom AS PRODUIT_0, C.Montant AS MONTANT_1, C.Montant * 2 AS TTC_2 FROM Produit P INNER JOIN Commande C ON P.Id = C.ProduitId",
                Mots(modele.SQL(false, true, null, null)));
            mrResourceString.Units.mrResourceString.rs_JointureRemonteElements = "jointure : %s";
            modele.TesterJointure();
            Assert.Contains("jointure : 3", File.ReadAllText(FDossier + "Moteur.log"));
        }

        [Fact]
        public void E7_Une_premiere_description_d_un_champ_de_table_reecrit_les_formules_qui_le_nomment()
        {
            var modele = FConnexion.mrModeleList[0];
            var nom = modele.mrTableList[0].mrChampList.GetByNomSQL("Nom");
            var ttc = modele.mrChampBIList[2];
            ttc.TexteFormule = "Length([(P).(Nom)]) * 2";
            nom.DescriptionBDD = "Libellé";
            Assert.Equal("Length([(P).(Nom : Libellé)]) * 2", ttc.TexteFormule);
        }
    }
}
