/*
 * Runs the engine's connection class against SQLite, Firebird and MySQL through the UniDAC layer.
 * Executer defines a connection from a layer name, a comma parameter text and a password, then
 * rebuilds its source and expects a TmrUniDACConnection. It then runs the setup statements,
 * creates and fills a produit table, reads it back through a query and lists the tables and
 * fields. The SQLite and Firebird tests each make a fresh database file and delete it afterwards,
 * while the MySQL tests use a server database that outlives the run. Every test closes the
 * connection source in finally.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The engine's connections on the UniDAC layer: TmrConnexion.ReInitialiserConnection gives them
    /// the UniDAC driver, which opens, runs statements and queries through CreerQuery/TmrQuery, and
    /// lists the tables and their fields (RafraichirNomTableList, RemplirChampList). The connection is
    /// defined through its setters, as the code would, without the loaded FetchRows.
    /// </summary>
    public class UniDACConnexionTests
    {
        [Fact]
        public void SQLiteConnectionGetsTheUniDACDriverRunsQueriesAndListsTablesAndFields()
        {
            var fichier = Path.Combine(Path.GetTempPath(), "unidac-" + Guid.NewGuid().ToString("N") + ".db");
            // A zero-byte file is a valid new SQLite database, so the tables are created inside
            // it.
            File.WriteAllBytes(fichier, new byte[0]);
            try
            {
                Executer("SQLite", "Database=" + fichier, "produit");
            }
            finally
            {
                File.Delete(fichier);
            }
        }

        [Fact]
        public void FirebirdConnectionGetsTheUniDACDriverRunsQueriesAndListsTablesAndFields()
        {
            var fichier = Path.Combine(Path.GetTempPath(), "unidac-" + Guid.NewGuid().ToString("N") + ".fdb");
            // The Firebird database file must exist before the engine connects, so it is created
            // here as SYSDBA and the creating connection is closed first.
            var creation = new Devart.IbDac.TGDSConnection();
            creation.SetDatabase(fichier);
            creation.SetUsername("SYSDBA");
            creation.CreateDatabase();
            creation.Disconnect();
            try
            {
                Executer("Firebird", "Database=" + fichier + ",User_name=SYSDBA", "produit");
            }
            finally
            {
                File.Delete(fichier);
            }
        }

        [Fact]
        public void MySQLConnectionWithItsDefaultOptionsGetsTheUniDACDriverRunsQueriesAndListsTablesAndFields()
        {
            // The engine passes no port: the client library takes MYSQL_TCP_PORT (.ci/run sets it).
            Executer("MySQL", "HostName=" + UniMySQLTests.Setting("MYSQL_HOST", "localhost") + ",Database=" + UniMySQLTests.Setting("MYSQL_DATABASE", "devart_test") + ",User_name=" + UniMySQLTests.Setting("MYSQL_USER", "devart"), "produit",
                UniMySQLTests.Setting("MYSQL_PASSWORD", "devart"), "DROP TABLE IF EXISTS produit");
        }

        [Fact]
        public void MySQLTimestampColumnIsListedAsADateTimeField()
        {
            var connexion = new ConnexionDefinie("MySQL");
            connexion.IsUniDAC = true;
            // These are the same parameters as the MySQL test of Executer, but this test creates
            // its own passage table.
            connexion.ParametreCommaText = "HostName=" + UniMySQLTests.Setting("MYSQL_HOST", "localhost") + ",Database=" + UniMySQLTests.Setting("MYSQL_DATABASE", "devart_test") + ",User_name=" + UniMySQLTests.Setting("MYSQL_USER", "devart");
            connexion.DefinirMotDePasse(UniMySQLTests.Setting("MYSQL_PASSWORD", "devart"));
            connexion.ReInitialiserConnection(false, true);
            try
            {
                connexion.mrConnectionSource.Open();
                var query = connexion.mrConnectionSource.CreerQuery();
                foreach (var sql in new[] { "DROP TABLE IF EXISTS passage", "CREATE TABLE passage (quand TIMESTAMP NULL, nombre INTEGER)" })
                {
                    query.SetSQL(sql);
                    query.Executer();
                }
                query.Liberer();
                var champs = new mrChamp.TmrChampList();
                connexion.RemplirChampList(new mrTable.TmrTable(null, null, "passage"), "passage", champs);
                // Fields are listed in column order, so TIMESTAMP must map to the date-time type
                // and INTEGER to the numeric type.
                Assert.Equal(new[] { mrConstante.TChampType.ftmrDateTime, mrConstante.TChampType.ftmrNumerique }, Enumerable.Range(0, champs.Count).Select(i => champs[i].TypeChamp).ToArray());
            }
            finally
            {
                connexion.mrConnectionSource.Close();
            }
        }

        /// <summary>
        /// What TmrConnexion.Charger leaves of a connection with a password: the clear one among its
        /// parameters (the password's setter also encrypts it with the users' cipher).
        /// </summary>
        private class ConnexionDefinie : mrConnexion.TmrConnexion
        {
            /// <summary>
            /// Every test connection gets the name "Ventes", and only the layer changes.
            /// </summary>
            public ConnexionDefinie(string aCouche) : base(null, null, "Ventes", aCouche, "") { }

            public void DefinirMotDePasse(string aMotDePasse)
            {
                // Writes the clear password straight into the parameter list, with no encryption
                // step.
                FParametre.set_Values("Password", aMotDePasse);
            }
        }

        /// <summary>
        /// Runs the statements in aAvant before the fixed CREATE and INSERT statements, then looks
        /// for aNomTableListe among the listed tables.
        /// </summary>
        private static void Executer(string aCouche, string aParametre, string aNomTableListe, string aMotDePasse = "", params string[] aAvant)
        {
            var connexion = new ConnexionDefinie(aCouche);
            connexion.IsUniDAC = true;
            connexion.ParametreCommaText = aParametre;
            connexion.DefinirMotDePasse(aMotDePasse);
            // Rebuilds mrConnectionSource from the layer and parameters set above, so the IsUniDAC
            // flag and the password must be set before this call.
            connexion.ReInitialiserConnection(false, true);
            Assert.IsType<mrUniDACConnection.TmrUniDACConnection>(connexion.mrConnectionSource);
            try
            {
                connexion.mrConnectionSource.Open();
                var query = connexion.mrConnectionSource.CreerQuery();
                foreach (var sql in aAvant.Concat(new[] { "CREATE TABLE produit (code INTEGER, nom VARCHAR(30))", "INSERT INTO produit VALUES (1, 'Pommes')", "INSERT INTO produit VALUES (2, 'Poires')" }))
                {
                    query.SetSQL(sql);
                    query.Executer();
                }
                // Descending order puts code 2 first, so the first row must read "2 Poires". Two
                // calls to Next then go past the second and last row to Eof.
                query.SetSQL("SELECT code, nom FROM produit ORDER BY code DESC");
                query.Open();
                Assert.Equal("2 Poires", query.Fields[0].AsString + " " + query.Fields[1].AsString);
                query.Next();
                query.Next();
                Assert.True(query.Eof);
                // The query is freed before the table and field lists are read.
                query.Liberer();

                connexion.RafraichirNomTableList();
                // Names are lowercased before comparing because Firebird stores unquoted names in
                // upper case.
                Assert.Contains(aNomTableListe, Enumerable.Range(0, connexion.NomTableList.Count).Select(i => connexion.NomTableList.get_Strings(i).ToLowerInvariant()));
                var table = new mrTable.TmrTable(null, null, "produit");
                var champs = new mrChamp.TmrChampList();
                connexion.RemplirChampList(table, "produit", champs);
                Assert.Equal(new[] { "code", "nom" }, Enumerable.Range(0, champs.Count).Select(i => champs[i].Nom.ToLowerInvariant()));
            }
            finally
            {
                connexion.mrConnectionSource.Close();
            }
        }
    }
}
