using System;
using System.Collections.Generic;
using System.IO;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The universal components over the SQLite provider, found by its name: statements and a
    /// query on a file database, with the provider's function and macro expansion in the SQL,
    /// then the jobs that every provider runs (RunJobs) and its prepared statements (RunPrepared).
    /// </summary>
    public class UniDacTests
    {
        /// <summary>
        /// What a user does through a query on a connected provider: a table created, rows inserted
        /// with parameters (text, number, NULL, dates), read back with their types, the rows updated,
        /// one edited through the dataset (its NULL memo given a text), the query reused for another
        /// SELECT, a bad statement (the server's message) and a statement opened that gives no rows
        /// (the library's own message).
        /// </summary>
        internal static void RunJobs(TUniConnection Connection, string StampType)
        {
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Query.Connection = Connection;
                Query.SQL.Text = "DROP TABLE IF EXISTS uni_jobs";
                Query.ExecSQL();
                Query.SQL.Text = "CREATE TABLE uni_jobs (id INTEGER PRIMARY KEY, name VARCHAR(30), note TEXT, born DATE, seen " + StampType + ", at TIME)";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_jobs (id, name, note, born, seen, at) VALUES (:id, :name, :note, :born, :seen, :at)";
                Query.ParamByName("id").AsInteger = 1;
                Query.ParamByName("name").AsString = "Poires d'été";
                Query.ParamByName("note").AsString = "mûres";
                Query.ParamByName("born").AsDate = new TDateTime(new DateTime(2021, 3, 4));
                Query.ParamByName("seen").AsDateTime = new TDateTime(new DateTime(2021, 3, 4, 5, 6, 7));
                Query.ParamByName("at").AsTime = new TDateTime(new DateTime(1899, 12, 30, 8, 9, 10));
                Query.ExecSQL();
                Query.ParamByName("id").AsInteger = 2;
                foreach (string Name in new[] { "name", "note", "born", "seen", "at" })
                    Query.ParamByName(Name).Clear();
                Query.ExecSQL();

                Query.SQL.Text = "SELECT id, name, note, born, seen, at FROM uni_jobs ORDER BY id";
                Query.Open();
                Assert.Equal(1, Query.FieldByName("id").AsInteger);
                Assert.Equal("Poires d'été", Query.FieldByName("name").AsString);
                Assert.Equal("mûres", Query.FieldByName("note").AsString);
                Assert.IsType<TDateField>(Query.FieldByName("born"));
                Assert.Equal(new DateTime(2021, 3, 4), Query.FieldByName("born").AsDateTime.ToDateTime());
                Assert.Equal(new DateTime(2021, 3, 4).ToString("d"), Query.FieldByName("born").AsString);
                Assert.Equal(new DateTime(2021, 3, 4, 5, 6, 7), Query.FieldByName("seen").AsDateTime.ToDateTime());
                Assert.Equal(new TimeSpan(8, 9, 10), Query.FieldByName("at").AsDateTime.ToDateTime().TimeOfDay);
                Query.Next();
                Assert.True(Query.FieldByName("name").IsNull);
                Assert.True(Query.FieldByName("born").IsNull);
                Query.Close();

                Query.SQL.Text = "UPDATE uni_jobs SET name = :name WHERE id >= :id";
                Query.ParamByName("name").AsString = "renamed";
                Query.ParamByName("id").AsInteger = 1;
                Query.ExecSQL();
                Assert.Equal(2, Query.RowsAffected);

                Query.SQL.Text = "SELECT id, name, note FROM uni_jobs ORDER BY id";
                Query.Open();
                Query.Next();
                Query.Edit();
                Query.FieldByName("name").AsString = "édité";
                Query.FieldByName("note").AsString = "pêches";
                Query.Post();
                Query.SQL.Text = "SELECT note, name FROM uni_jobs WHERE id = 2";
                Assert.False(Query.Active);
                Query.Open();
                Assert.Equal(2, Query.FieldCount);
                Assert.Equal("pêches", Query.Fields[0].AsString);
                Assert.Equal("édité", Query.Fields[1].AsString);
                Query.Close();

                Query.SQL.Text = "SELECT * FROM no_such_table";
                EDAError Error = Assert.ThrowsAny<EDAError>(() => Query.Open());
                Assert.Contains("no_such_table", Error.Message);
                Query.SQL.Text = "DELETE FROM uni_jobs WHERE id = 0";
                Assert.Equal("The SQL statement returns no rows", Assert.ThrowsAny<Exception>(() => Query.Open()).Message);
            }
            finally
            {
                Query.Free();
            }
        }

        /// <summary>
        /// Statements prepared before they run: a CREATE TABLE and an INSERT executed, a SELECT with
        /// a parameter opened twice with other values, Prepared dropped by UnPrepare, the connection
        /// closed afterwards.
        /// </summary>
        internal static void RunPrepared(TUniConnection Connection)
        {
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Query.Connection = Connection;
                Query.SQL.Text = "CREATE TABLE uni_prepared (id INTEGER, name VARCHAR(20))";
                Query.Prepare();
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_prepared (id, name) VALUES (:id, :name)";
                Query.Prepare();
                foreach (int Id in new[] { 1, 2 })
                {
                    Query.ParamByName("id").AsInteger = Id;
                    Query.ParamByName("name").AsString = "n" + Id;
                    Query.ExecSQL();
                }
                Query.SQL.Text = "SELECT name FROM uni_prepared WHERE id = :id";
                Query.Prepare();
                foreach (int Id in new[] { 2, 1 })
                {
                    Query.ParamByName("id").AsInteger = Id;
                    Query.Open();
                    Assert.Equal("n" + Id, Query.Fields[0].AsString);
                    Query.Close();
                }
                Assert.True(Query.Prepared);
                Query.UnPrepare();
                Assert.False(Query.Prepared);
            }
            finally
            {
                Query.Free();
            }
            Connection.Disconnect();
            Assert.False(Connection.Connected);
        }

        /// <summary>
        /// A field encrypted by a TUniEncryptor: the value posted through the query reads back
        /// plain, a query without encryption sees another text, a wrong password is refused by
        /// the encryptor's check of the decrypted data.
        /// </summary>
        internal static void RunEncryption(TUniConnection Connection)
        {
            TUniEncryptor Encryptor = new TUniEncryptor(null);
            TUniQuery Query = new TUniQuery(null);
            TUniQuery Plain = new TUniQuery(null);
            try
            {
                Encryptor.Password = "secret";
                Query.Connection = Connection;
                Plain.Connection = Connection;
                Plain.SQL.Text = "CREATE TABLE uni_secret (id INTEGER PRIMARY KEY, code VARCHAR(200))";
                Plain.ExecSQL();
                Query.SQL.Text = "SELECT id, code FROM uni_secret";
                Query.Encryption.Encryptor = Encryptor;
                Query.Encryption.Fields = "code";
                Query.Open();
                Query.Append();
                Query.FieldByName("id").AsInteger = 1;
                Query.FieldByName("code").AsString = "Poires d'été";
                Query.Post();
                Query.Close();
                Query.Open();
                Assert.Equal("Poires d'été", Query.FieldByName("code").AsString);
                Query.Close();
                Plain.SQL.Text = "SELECT code FROM uni_secret";
                Plain.Open();
                Assert.DoesNotContain("Poires", Plain.Fields[0].AsString);
                Plain.Close();
                Encryptor.Password = "wrong";
                Exception Error = Assert.ThrowsAny<Exception>(() => Query.Open());
                Assert.True(Error is EInvalidEncData || Error is EInvalidHash, Error.ToString());
            }
            finally
            {
                Plain.Free();
                Query.Free();
                Encryptor.Free();
            }
        }

        /// <summary>
        /// An active TUniSQLMonitor with OnSQL: a statement run by ExecSQL, a query opened and the
        /// INSERT of a posted row reach it once each with their text; once the monitor is gone,
        /// nothing more does.
        /// </summary>
        internal static void RunMonitor(TUniConnection Connection)
        {
            List<string> Texts = new List<string>();
            TUniSQLMonitor Monitor = new TUniSQLMonitor(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Monitor.OnSQL += delegate (object Sender, string Text, TDATraceFlag Flag) { Texts.Add(Text.Trim()); };
                Monitor.Active = true;
                Query.Connection = Connection;
                Query.SQL.Text = "CREATE TABLE uni_watched (id INTEGER)";
                Query.ExecSQL();
                Query.SQL.Text = "SELECT id FROM uni_watched";
                Query.Open();
                Query.Append();
                Query.Fields[0].AsInteger = 1;
                Query.Post();
                Query.Close();
                Assert.Equal(3, Texts.Count);
                Assert.Equal("CREATE TABLE uni_watched (id INTEGER)", Texts[0]);
                Assert.Equal("SELECT id FROM uni_watched", Texts[1]);
                Assert.StartsWith("INSERT INTO uni_watched", Texts[2]);
                Monitor.Dispose();
                Query.Open();
                Assert.Equal(3, Texts.Count);
            }
            finally
            {
                Query.Free();
                Monitor.Dispose();
            }
        }

        [Fact]
        public void QueryOnTheProviderNamedSQLiteReadsWhatItsStatementsWrote()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "uni-" + Guid.NewGuid().ToString("N") + ".db");
            TUniConnection Connection = new TUniConnection(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.ProviderName = "SQLite";
                Connection.Database = FileName;
                Connection.LoginPrompt = false;
                Connection.SpecificOptions["ForceCreateDatabase"] = "True";
                Connection.Connect();
                Query.Connection = Connection;
                Query.SQL.Text = "CREATE TABLE ITEMS (ID INTEGER, NAME VARCHAR(20))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO ITEMS (ID, NAME) VALUES (1, {fn CONCAT('al', 'pha')})";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO ITEMS (ID, NAME) VALUES (2, 'bravo')";
                Query.ExecSQL();

                Query.SQL.Text = "SELECT ID, NAME FROM ITEMS {if SQLITE} ORDER BY ID DESC {else} ORDER BY ID {endif}";
                Query.Open();
                Assert.Equal(2, Query.Fields[0].AsInteger);
                Assert.Equal("bravo", Query.Fields[1].AsString);
                Query.Next();
                Assert.Equal("alpha", Query.FieldByName("NAME").AsString);
                Query.Next();
                Assert.True(Query.Eof);
                RunJobs(Connection, "DATETIME");
                RunEncryption(Connection);
                RunMonitor(Connection);
                RunPrepared(Connection);
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
                File.Delete(FileName);
            }
        }
    }
}
