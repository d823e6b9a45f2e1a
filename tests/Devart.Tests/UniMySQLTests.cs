using System;
using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The universal components over the provider named MySQL, on the server .ci/run starts (the
    /// MYSQL_* settings point at it): statements, a query reading the rows back, then the checks
    /// of UniDacTests that it calls (RunJobs, RunJoin, RunMasterDetail, RunServerKey, RunSQL, RunScript, RunLongStrings, RunLoader, RunMetaData, RunEncryption)
    /// and a script with the provider's DELIMITER, pooling (UniDacTests.RunPooling), a row's lock (RunEditLocks) and AutoCommit off (RunAutoCommitOff).
    /// </summary>
    public class UniMySQLTests
    {
        internal static string Setting(string Name, string Default)
        {
            string Value = Environment.GetEnvironmentVariable(Name);
            return string.IsNullOrEmpty(Value) ? Default : Value;
        }

        private static TUniConnection NewConnection()
        {
            TUniConnection Connection = new TUniConnection(null);
            Connection.ProviderName = "MySQL";
            Connection.Server = Setting("MYSQL_HOST", "localhost");
            Connection.Port = int.Parse(Setting("MYSQL_PORT", "3306"));
            Connection.Username = Setting("MYSQL_USER", "devart");
            Connection.Password = Setting("MYSQL_PASSWORD", "devart");
            Connection.Database = Setting("MYSQL_DATABASE", "devart_test");
            Connection.LoginPrompt = false;
            return Connection;
        }

        [Fact]
        public void QueryOnTheProviderNamedMySQLReadsWhatItsStatementsWrote()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Connect();
                Query.Connection = Connection;
                // a load over an existing key: DuplicateKeys dkIgnore skips the row, dkReplace replaces it
                Query.SQL.Text = "DROP TABLE IF EXISTS uni_keys";
                Query.ExecSQL();
                Query.SQL.Text = "CREATE TABLE uni_keys (id INTEGER PRIMARY KEY, name VARCHAR(10))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_keys VALUES (1, 'old')";
                Query.ExecSQL();
                TUniLoader Loader = new TUniLoader(null) { Connection = Connection, TableName = "uni_keys" };
                Loader.set_OnPutData(Sender =>
                {
                    Loader.PutColumnData("id", 1, 1);
                    Loader.PutColumnData("name", 1, "new");
                    Loader.PutColumnData("id", 2, 2);
                    Loader.PutColumnData("name", 2, "two");
                });
                foreach (string Mode in new[] { "dkIgnore", "dkReplace" })
                {
                    Loader.SpecificOptions["DuplicateKeys"] = Mode;
                    Loader.Load();
                    Query.SQL.Text = "SELECT GROUP_CONCAT(id, '=', name ORDER BY id SEPARATOR ' ') FROM uni_keys";
                    Query.Open();
                    Assert.Equal(Mode == "dkIgnore" ? "1=old 2=two" : "1=new 2=two", Query.Fields[0].AsString);
                    Query.Close();
                }
                Loader.Free();
                // an edit and a delete find their row by its primary key of two columns, not by a FLOAT's inexact value
                Query.SQL.Text = "CREATE TABLE uni_pk (a INT, b VARCHAR(5), f FLOAT, PRIMARY KEY (a, b))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_pk VALUES (1, 'x', 0.1), (1, 'y', 0.1)";
                Query.ExecSQL();
                Query.SQL.Text = "SELECT a, b, f FROM uni_pk ORDER BY b";
                Query.Open();
                Query.Delete();
                Query.Edit();
                Query.FieldByName("f").AsFloat = 2;
                Query.Post();
                Query.Close();
                Query.SQL.Text = "SELECT GROUP_CONCAT(b, f) FROM uni_pk";
                Query.Open();
                Assert.Equal("y2", Query.Fields[0].AsString);
                Query.Close();
                Query.SQL.Text = "DROP TABLE IF EXISTS uni_items";
                Query.ExecSQL();
                Query.SQL.Text = "CREATE TABLE uni_items (id INTEGER, name VARCHAR(20))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_items (id, name) VALUES (1, {fn CONCAT('al', 'pha')}), (2, 'bravo')";
                Query.ExecSQL();

                Query.SQL.Text = "SELECT id, name FROM uni_items {if MYSQL} ORDER BY id DESC {else} ORDER BY id {endif}";
                Query.Open();
                Assert.Equal(2, Query.Fields[0].AsInteger);
                Assert.Equal("bravo", Query.Fields[1].AsString);
                Query.Next();
                Assert.Equal("alpha", Query.FieldByName("name").AsString);
                Query.Next();
                Assert.True(Query.Eof);
                // a table named with its database: its row is posted
                Query.SQL.Text = "SELECT id, name FROM " + Connection.Database + ".uni_items WHERE id = 2";
                Query.Open();
                Query.Edit();
                Query.Fields[1].AsString = "Bravo";
                Query.Post();
                Query.Close();
                Query.Open();
                Assert.Equal("Bravo", Query.Fields[1].AsString);
                Query.Close();
                // no updating table in a derived table (MariaDB names it by its alias), no column of it in an expression: read-only
                foreach (string SQL in new[] { "SELECT * FROM (SELECT id, name FROM uni_items) t", "SELECT COUNT(*) FROM uni_items" })
                {
                    Query.SQL.Text = SQL;
                    Query.Open();
                    Assert.False(Query.CanModify, SQL);
                    Query.Close();
                }
                // under LocalUpdate the derived table's row is edited in the data set only
                Query.SQL.Text = "SELECT * FROM (SELECT id, name FROM uni_items) t ORDER BY id";
                Query.LocalUpdate = true;
                Query.Open();
                Query.Edit();
                Query.FieldByName("name").AsString = "local";
                Query.Post();
                Assert.Equal("local", Query.FieldByName("name").AsString);
                Query.Close();
                Query.Open();
                Assert.Equal("alpha", Query.FieldByName("name").AsString);
                Query.Close();
                Query.LocalUpdate = false;
                UniDacTests.RunJobs(Connection, "DATETIME");
                UniDacTests.RunJoin(Connection, "`" + Setting("MYSQL_DATABASE", "devart_test") + "`.");
                UniDacTests.RunMasterDetail(Connection);
                foreach (string SQL in new[] { "DROP TABLE IF EXISTS uni_key", "CREATE TABLE uni_key (id INT AUTO_INCREMENT PRIMARY KEY, nom VARCHAR(20) NOT NULL, note VARCHAR(20))",
                    "INSERT INTO uni_key (nom, note) VALUES ('a', '1')", "DROP TABLE IF EXISTS uni_def", "CREATE TABLE uni_def (id INT, qty INT NOT NULL DEFAULT 5)" })
                {
                    Query.SQL.Text = SQL;
                    Query.ExecSQL();
                }
                // a NOT NULL column with a DEFAULT is not required: the row posted without it takes the server's default
                Query.SQL.Text = "SELECT id, qty FROM uni_def";
                Query.Open();
                Query.Append();
                Query.Fields[0].AsInteger = 1;
                Query.Post();
                Query.Close();
                Query.Open();
                Assert.Equal(5, Query.Fields[1].AsInteger);
                Query.Close();
                UniDacTests.RunServerKey(Connection, "uni_key", null);
                UniDacTests.RunSQL(Connection);
                UniDacTests.RunScript(Connection);
                // the provider's parser: a ';' in a backquoted name or in a string after a backslash's quote splits nothing, DELIMITER sets the one of a procedure's body
                TUniScript Script = new TUniScript(null) { Connection = Connection };
                Script.SQL.Text = "CREATE TABLE uni_delim (`note;x` VARCHAR(20));\nDELIMITER //\nCREATE PROCEDURE p_deux() BEGIN INSERT INTO uni_delim VALUES ('a;b');"
                    + " INSERT INTO uni_delim VALUES ('c'); END//\nDELIMITER ;\nCALL p_deux();\nINSERT INTO uni_delim VALUES ('d\\';e');";
                Script.Execute();
                Script.Dispose();
                Query.SQL.Text = "SELECT GROUP_CONCAT(`note;x` ORDER BY `note;x`) FROM uni_delim";
                Query.Open();
                Assert.Equal("a;b,c,d';e", Query.Fields[0].AsString);
                Query.Close();
                // a &name in a '#' comment, even right after a name, is no macro; a '#' in a string starts no comment
                Query.SQL.Text = "SELECT '#' AS n#&tab\n, &col";
                Assert.Equal(1, Query.Macros.Count);
                Query.MacroByName("col").Value = "2";
                Query.Open();
                Assert.Equal("# 2", Query.Fields[0].AsString + " " + Query.Fields[1].AsString);
                Query.Close();
                // "--" starts a comment only before a blank: in "1--&col" it is a minus twice, the macro after it
                Query.SQL.Text = "SELECT 1--&col";
                Query.MacroByName("col").Value = "1";
                Query.Open();
                Assert.Equal(2, Query.Fields[0].AsInteger);
                Query.Close();
                UniDacTests.RunLongStrings(Connection, "uni_longs");
                UniDacTests.RunLoader(Connection, "uni_load");
                UniDacTests.RunMetaData(Connection, Nom => Nom, "PRIMARY");
                Query.SQL.Text = "DROP TABLE IF EXISTS uni_secret";
                Query.ExecSQL();
                UniDacTests.RunEncryption(Connection, "TEXT", "BLOB");
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
            }
        }

        [Fact]
        public void AnEditRereadsItsRowAndLocksItUnderPessimisticLocking()
        {
            UniDacTests.RunEditLocks(NewConnection, "SET innodb_lock_wait_timeout = 1");
        }

        [Fact]
        public void WithAutoCommitOffTheStatementsStayInOneTransaction()
        {
            UniDacTests.RunAutoCommitOff(NewConnection);
        }

        [Fact]
        public void WithPoolingAConnectionPastItsLifetimeIsReplaced()
        {
            UniDacTests.RunPooling(NewConnection, "SELECT CONNECTION_ID(), :N * 2", "KILL :ID");
        }

        [Fact]
        public void AProcedureCallGivesItsOutParameters()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Connect();
                Query.Connection = Connection;
                Query.SQL.Text = "DROP PROCEDURE IF EXISTS p_calc";
                Query.ExecSQL();
                Query.SQL.Text = "CREATE PROCEDURE p_calc(a INT, b INT, OUT somme INT, OUT produit INT) BEGIN SET somme = a + b; SET produit = a * b; END";
                Query.ExecSQL();
                Query.CreateProcCall("p_calc");
                Query.ParamByName("a").AsInteger = 6;
                Query.ParamByName("b").AsInteger = 7;
                Query.ExecSQL();
                Assert.Equal(13, Query.ParamByName("somme").AsInteger);
                Assert.Equal(42, Query.ParamByName("produit").AsInteger);
                // an INOUT parameter goes in with its value; a text OUT one reads as text
                Query.SQL.Text = "CREATE OR REPLACE PROCEDURE p_acc(a INT, INOUT acc INT, OUT msg VARCHAR(20)) BEGIN SET acc = acc * 10 + a; SET msg = CONCAT('acc=', acc); END";
                Query.ExecSQL();
                Query.CreateProcCall("p_acc");
                Query.ParamByName("a").AsInteger = 3;
                Query.ParamByName("acc").AsInteger = 4;
                Query.ExecSQL();
                Assert.Equal(43, Query.ParamByName("acc").AsInteger);
                Assert.Equal("acc=43", Query.ParamByName("msg").AsString);
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
            }
        }

        [Fact]
        public void ProviderOptionsGoThroughTheConnectString()
        {
            TUniConnection First = NewConnection(), Connection = new TUniConnection(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                First.SpecificOptions["Charset"] = "utf8mb4";
                First.SpecificOptions["UseUnicode"] = "True";
                Connection.ConnectString = First.ConnectString;
                Assert.Contains("Charset=utf8mb4", Connection.ConnectString);
                Connection.Connect();
                Query.Connection = Connection;
                // the variable's text reads whole (under UseUnicode the session is utf8)
                Query.SQL.Text = "SELECT @@character_set_client, CHAR_LENGTH(@@character_set_client)";
                Query.Open();
                Assert.StartsWith("utf8", Query.Fields[0].AsString);
                Assert.Equal(Query.Fields[1].AsInteger, Query.Fields[0].AsString.Length);
                Query.Close();
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
                First.Dispose();
            }
        }
    }
}
