/*
 * Exercises the universal components over the PostgreSQL provider against the server the PgServer
 * fixture starts; every connection comes from NewConnection, which reads the fixture's port. The
 * main test creates uni_items and runs a sequence of checks on one connection, with later steps
 * relying on tables and values earlier ones left. These cover {fn} and {if} expansion, posts
 * through capitalised, schema-qualified and quoted names, server-filled keys, read-only detection,
 * the script parser and the shared UniDacTests routines. The other tests cover pooling, a new
 * database's table list, function calls with OUT parameters, Unicode text and arrays, a reused
 * parameter name, and recovery after a refused or unconvertible value.
 */
using System;
using System.Linq;
using Devart.Dac;
using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The universal components over the provider named PostgreSQL, on the server PgServer starts:
    /// statements with the provider's function expansion, a query reading the rows back under the
    /// provider's macro, then the checks of UniDacTests that it calls (RunJobs, RunJoin, RunMasterDetail, RunDefaults, RunServerKey, RunSQL, RunScript,
    /// RunPrepared, RunLoader, RunEncryption, RunMonitor, RunPooling, RunEditLocks, RunAutoCommitOff).
    /// </summary>
    public class UniPostgreSQLTests : IClassFixture<PgServer>
    {
        /// <summary>
        /// Shared by the class's tests: every connection built here targets its port and the
        /// postgres database, unless a test changes Database.
        /// </summary>
        private readonly PgServer Server;

        public UniPostgreSQLTests(PgServer Server)
        {
            this.Server = Server;
        }

        [Fact]
        public void QueryOnTheProviderNamedPostgreSQLReadsWhatItsStatementsWrote()
        {
            // Built unconnected; Connect runs inside the try, so a failed login still reaches the
            // finally.
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Connect();
                Query.Connection = Connection;
                Query.SQL.Text = "CREATE TABLE uni_items (id INTEGER, name VARCHAR(20))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_items (id, name) VALUES (1, {fn CONCAT('al', 'pha')})";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_items (id, name) VALUES (2, 'bravo')";
                Query.ExecSQL();

                // Under this provider the {if POSTGRESQL} branch is kept, so rows come in
                // descending order: 2/bravo, then alpha, then Eof. Ascending order would mean the
                // {else} branch was used.
                Query.SQL.Text = "SELECT id, name FROM uni_items {if POSTGRESQL} ORDER BY id DESC {else} ORDER BY id {endif}";
                Query.Open();
                Assert.Equal(2, Query.Fields[0].AsInteger);
                Assert.Equal("bravo", Query.Fields[1].AsString);
                Query.Next();
                Assert.Equal("alpha", Query.FieldByName("name").AsString);
                Query.Next();
                Assert.True(Query.Eof);
                // Runs while uni_items still holds exactly 1=alpha and 2=bravo, the rows
                // RunUnpreparedExecute expects; the edits below rename both.
                RunUnpreparedExecute(Connection);
                // an unquoted name is the server's lower-case one: a row of a query naming its table in capitals is posted, its renamed column to that column
                Query.SQL.Text = "SELECT id, name AS libelle FROM UNI_Items WHERE id = 1";
                Query.Open();
                Query.Edit();
                Query.Fields[1].AsString = "Alpha";
                Query.Post();
                Query.Close();
                Query.Open();
                Assert.Equal("Alpha", Query.Fields[1].AsString);
                Query.Close();
                // a schema-qualified table: its row is posted, with the fields' table read from the server and without
                foreach (string Ext in new[] { "True", "False" })
                {
                    // Each pass writes a different name, "BravoTrue" then "BravoFalse", so the
                    // reread proves that pass's own Post reached the server.
                    Query.SpecificOptions["ExtendedFieldsInfo"] = Ext;
                    Query.SQL.Text = "SELECT id, name FROM public.uni_items WHERE id = 2";
                    Query.Open();
                    Query.Edit();
                    Query.Fields[1].AsString = "Bravo" + Ext;
                    Query.Post();
                    Query.Close();
                    Query.Open();
                    Assert.Equal("Bravo" + Ext, Query.Fields[1].AsString);
                    Query.Close();
                }
                // The loop left the option at False; it is set back to True before the posts
                // through quoted names.
                Query.SpecificOptions["ExtendedFieldsInfo"] = "True";
                // a quoted name in a qualified one (public."Mixed"), a quoted name holding a dot ("a.b"): their rows are posted
                foreach (string Table in new[] { "public.\"Mixed\"", "\"a.b\"" })
                {
                    // Each table has a primary key, and its own quoted name is written into name,
                    // e.g. the text "a.b" with its quotes, so the reread compares the exact
                    // spelling.
                    Query.SQL.Text = "CREATE TABLE " + Table + " (id INTEGER PRIMARY KEY, name VARCHAR(20))";
                    Query.ExecSQL();
                    Query.SQL.Text = "INSERT INTO " + Table + " VALUES (1, 'a')";
                    Query.ExecSQL();
                    Query.SQL.Text = "SELECT id, name FROM " + Table;
                    Query.Open();
                    Query.Edit();
                    Query.Fields[1].AsString = Table;
                    Query.Post();
                    Query.Close();
                    Query.Open();
                    Assert.Equal(Table, Query.Fields[1].AsString);
                    Query.Close();
                }
                // PostgreSQL has no DATETIME type, so the jobs get TIMESTAMP; RunJoin gets the
                // schema qualifier public. with its trailing dot.
                UniDacTests.RunJobs(Connection, "TIMESTAMP");
                UniDacTests.RunJoin(Connection, "public.");
                UniDacTests.RunMasterDetail(Connection);
                UniDacTests.RunDefaults(Connection, "uni_defaults");
                // a NOT NULL column the server fills (a serial) is not required: a row appended without it posts
                Query.SQL.Text = "CREATE TABLE uni_serial (id SERIAL PRIMARY KEY, name VARCHAR(10) NOT NULL)";
                Query.ExecSQL();
                Query.SQL.Text = "SELECT id, name FROM uni_serial";
                Query.Open();
                Query.Append();
                Query.FieldByName("name").AsString = "un";
                Query.Post();
                // name is NOT NULL with no default, so it stays Required; only the server-filled
                // id was left out of the append.
                Assert.True(Query.FieldByName("name").Required);
                Query.Close();
                // a SERIAL key, and an identity column (no default, so required but for its sequence), named by KeyFields
                // and the KeySequence option: an appended row holds its key
                foreach (string[] Key in new[] { new[] { "uni_key", "SERIAL" }, new[] { "uni_ident", "INTEGER GENERATED BY DEFAULT AS IDENTITY" } })
                {
                    // Each table gets a first row inserted without id, so its key generator has
                    // already been used once before RunServerKey. The KeySequence value follows
                    // PostgreSQL's default <table>_id_seq naming, e.g. uni_key_id_seq.
                    Query.SQL.Text = "CREATE TABLE " + Key[0] + " (id " + Key[1] + " PRIMARY KEY, nom VARCHAR(20) NOT NULL, note VARCHAR(20))";
                    Query.ExecSQL();
                    Query.SQL.Text = "INSERT INTO " + Key[0] + " (nom, note) VALUES ('a', '1')";
                    Query.ExecSQL();
                    UniDacTests.RunServerKey(Connection, Key[0], KeyQuery => { KeyQuery.KeyFields = "id"; KeyQuery.SpecificOptions["KeySequence"] = Key[0] + "_id_seq"; });
                }
                // no column of the updating table (the FROM's first): the data set is read-only, not a Post that writes nothing
                Query.SQL.Text = "SELECT b.kind FROM uni_ja a JOIN uni_jb b ON b.ja_id = a.id";
                Query.Open();
                // Edit itself is refused, with the data set's read-only message, before any Post
                // could run.
                Assert.Equal("Cannot modify a read-only dataset", Assert.ThrowsAny<Exception>(() => Query.Edit()).Message);
                Query.Close();
                // no column of a table, only an expression: read-only
                Query.SQL.Text = "SELECT COUNT(*) FROM uni_ja";
                Query.Open();
                Assert.False(Query.CanModify);
                Query.Close();
                // without ExtendedFieldsInfo the tables of a join's columns are not read: its columns are read-only
                Query.SQL.Text = "SELECT a.id, a.name, b.kind FROM uni_ja a JOIN uni_jb b ON b.ja_id = a.id";
                // Set after the text and left False for this Query's later opens in the method.
                Query.SpecificOptions["ExtendedFieldsInfo"] = "False";
                Query.Open();
                Assert.True(Query.FieldByName("name").ReadOnly);
                Query.Close();
                UniDacTests.RunSQL(Connection);
                UniDacTests.RunScript(Connection);
                // the provider's parser reads a function's $$ body, ';' inside it, as one lexem, and a &name in a $$ string as no macro
                TUniScript Script = new TUniScript(null) { Connection = Connection };
                // The $$ body holds two ';'-ended statements; a split there would cut the CREATE
                // short. An SQL function returns its last SELECT, so f_deux() gives 2.
                Script.SQL.Text = "CREATE FUNCTION f_deux() RETURNS INTEGER AS $$ SELECT 1; SELECT 2; $$ LANGUAGE SQL;\nSELECT f_deux();";
                Script.Execute();
                Script.Dispose();
                // &tab sits inside a dollar-quoted string, so it stays literal and reads back as
                // "&tab".
                Query.SQL.Text = "SELECT f_deux(), $$&tab$$";
                Query.Open();
                Assert.Equal(2, Query.Fields[0].AsInteger);
                Assert.Equal("&tab", Query.Fields[1].AsString);
                Query.Close();
                // PostgreSQL's text and binary column types.
                UniDacTests.RunEncryption(Connection, "TEXT", "BYTEA");
                UniDacTests.RunMonitor(Connection);
                UniDacTests.RunPrepared(Connection);
                UniDacTests.RunLoader(Connection, "uni_load");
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
            // PostgreSQL's statement that caps a lock wait at one second.
            UniDacTests.RunEditLocks(NewConnection, "SET lock_timeout = '1s'");
        }

        [Fact]
        public void WithAutoCommitOffTheStatementsStayInOneTransaction()
        {
            UniDacTests.RunAutoCommitOff(NewConnection);
        }

        /// <summary>
        /// Returns a new, unconnected component on each call, so the shared routines that take this
        /// method as a factory each get their own connection.
        /// </summary>
        private TUniConnection NewConnection()
        {
            TUniConnection Connection = new TUniConnection(null);
            Connection.ProviderName = "PostgreSQL";
            Connection.Server = "127.0.0.1";
            Connection.Port = Server.Port;
            Connection.Database = "postgres";
            Connection.Username = "devart";
            Connection.Password = "devart";
            Connection.LoginPrompt = false;
            return Connection;
        }

        [Fact]
        public void WithPoolingTheSecondConnectIsServedByThePool()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                // The two rounds below show that after Disconnect the internal connection has a
                // Pool and the server session survives.
                Connection.Pooling = true;
                TCRConnection[] Pooled = new TCRConnection[2];
                Query.Connection = Connection;
                // pg_backend_pid identifies the server session; the doubled parameter shows each
                // round ran with its own value: 20 gives 40, 21 gives 42.
                Query.SQL.Text = "SELECT pg_backend_pid() AS pid, CAST(:n AS INTEGER) * 2 AS twice";
                int[] Pids = new int[2];
                for (int i = 0; i < 2; i++)
                {
                    Connection.Connect();
                    Query.ParamByName("n").AsInteger = 20 + i;
                    Query.Open();
                    Pids[i] = Query.FieldByName("pid").AsInteger;
                    Assert.Equal(40 + 2 * i, Query.FieldByName("twice").AsInteger);
                    Query.Close();
                    // Read while still connected, so it names the internal connection this round
                    // used.
                    Pooled[i] = Connection.GetIConnection();
                    Connection.Disconnect();
                    Assert.False(Pooled[i].Pool == null);
                }
                // The same internal object and the same backend pid show that the second Connect
                // reused the pooled session.
                Assert.Same(Pooled[0], Pooled[1]);
                Assert.Equal(Pids[0], Pids[1]);
                ((TCRLocalConnectionPool)Pooled[0].Pool).Clear();
                // PostgreSQL forms of RunPooling's statements: one returns the session id and
                // twice N, the other ends a session by id. The casts give the parameters an
                // INTEGER type.
                UniDacTests.RunPooling(NewConnection, "SELECT pg_backend_pid(), CAST(:N AS INTEGER) * 2", "SELECT pg_terminate_backend(CAST(:ID AS INTEGER))");
            }
            finally
            {
                Query.Free();
                Connection.Dispose();
            }
        }

        [Fact]
        public void ANewDatabaseListsItsTwoTables()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            Borland.Vcl.TStringList Tables = new Borland.Vcl.TStringList();
            try
            {
                Query.Connection = Connection;
                // No explicit Connect: ExecSQL opens the connection, first on postgres for CREATE
                // DATABASE, then on uni_tables once Database is changed.
                Query.SQL.Text = "CREATE DATABASE uni_tables";
                Query.ExecSQL();
                Connection.Disconnect();
                Connection.Database = "uni_tables";
                // Created as uni_b then uni_a, so the expected "uni_a,uni_b" shows the list comes
                // back sorted, not in creation order.
                foreach (string Table in new[] { "uni_b", "uni_a" })
                {
                    Query.SQL.Text = "CREATE TABLE " + Table + " (id INTEGER)";
                    Query.ExecSQL();
                }
                Connection.GetTableNames(Tables);
                Assert.Equal("uni_a,uni_b", Tables.CommaText);
            }
            finally
            {
                Tables.Free();
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
            }
        }

        [Fact]
        public void AFunctionCallGivesItsOutParameters()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Connect();
                Query.Connection = Connection;
                // The OUT parameters make the call return one row (somme, produit): 6 and 7 give
                // 13 and 42.
                Query.SQL.Text = "CREATE OR REPLACE FUNCTION f_calc(a INTEGER, b INTEGER, OUT somme INTEGER, OUT produit INTEGER) AS $$ SELECT a + b, a * b $$ LANGUAGE SQL";
                Query.ExecSQL();
                // Builds the call and its input and output parameters from the server's
                // description of f_calc, so the function must exist first; f_missing below raises
                // an error naming it.
                Query.CreateProcCall("f_calc");
                Query.ParamByName("a").AsInteger = 6;
                Query.ParamByName("b").AsInteger = 7;
                Query.Execute();
                Assert.Equal(13, Query.ParamByName("somme").AsInteger);
                Assert.Equal(42, Query.ParamByName("produit").AsInteger);
                // opened, the call gives its outputs as the row's fields
                Query.Open();
                Assert.Equal(13, Query.FieldByName("somme").AsInteger);
                Assert.Equal(42, Query.FieldByName("produit").AsInteger);
                Query.Close();
                // prepared (with its outputs, for ExecSQL) and then opened, likewise
                Query.Prepare();
                Query.Open();
                Assert.Equal(13, Query.FieldByName("somme").AsInteger);
                Query.Close();

                // a function with no input opens, and its outputs of other types get plain values (bytes for a bytea, a string for an interval)
                Query.SpecificOptions["CommandTimeout"] = "20"; // a misread row fails instead of hanging
                // Ten OUT values of different types. The bytea holds a zero byte in the middle, so
                // a value cut at that byte fails the byte comparison.
                Query.SQL.Text = "CREATE OR REPLACE FUNCTION f_types(OUT b BYTEA, OUT d DATE, OUT ts TIMESTAMP, OUT t TIME, OUT n NUMERIC, OUT f FLOAT8, OUT ok BOOLEAN, OUT big BIGINT, OUT v VARCHAR, OUT i INTERVAL) AS $$ "
                    + "SELECT '\\x41004243'::BYTEA, DATE '2024-02-29', TIMESTAMP '2024-02-29 13:14:15.5', TIME '13:14:15', 12.345, 1.5, TRUE, 9000000000, 'héllo', INTERVAL '1 day 02:03:04' $$ LANGUAGE SQL";
                Query.ExecSQL();
                Query.CreateProcCall("f_types");
                Query.Open();
                // The interval comes back as PostgreSQL's text form of it.
                Assert.Equal("1 day 02:03:04", Query.FieldByName("i").AsString);
                Query.Close();
                // ExecSQL runs unprepared and then prepared, and both paths must fill every OUT
                // parameter with the same values.
                foreach (bool Prepared in new[] { false, true })
                {
                    if (Prepared)
                        Query.Prepare();
                    Query.ExecSQL();
                    Assert.Equal(new byte[] { 0x41, 0, 0x42, 0x43 }, (byte[])Query.ParamByName("b").Value);
                    // TIME comes back as a DateTime on the zero day of Delphi's TDateTime, with
                    // only its time part set. NUMERIC and FLOAT8 come back as doubles, BIGINT as a
                    // long, INTERVAL as text; object equality requires exactly these types.
                    Assert.Equal(new object[] { new DateTime(2024, 2, 29), new DateTime(2024, 2, 29, 13, 14, 15, 500), new DateTime(1899, 12, 30, 13, 14, 15), 12.345, 1.5, true, 9000000000L, "héllo", "1 day 02:03:04" },
                        new[] { "d", "ts", "t", "n", "f", "ok", "big", "v", "i" }.Select(Name => Query.ParamByName(Name).Value));
                }

                Assert.Contains("f_missing", Assert.ThrowsAny<Exception>(() => Query.CreateProcCall("f_missing")).Message);
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
            }
        }

        [Fact]
        public void AFunctionCallGivesItsTextOutParameter()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Connect();
                Query.Connection = Connection;
                // r is t with "!" appended and n its length: "déjà vu" gives "déjà vu!" and 7,
                // equal to C#'s Length for these characters.
                Query.SQL.Text = "CREATE OR REPLACE FUNCTION f_txt(t TEXT, OUT r TEXT, OUT n INTEGER) AS $$ SELECT t || '!', length(t) $$ LANGUAGE SQL";
                Query.ExecSQL();
                Query.CreateProcCall("f_txt");
                foreach (string T in new[] { "abc", "déjà vu" })
                {
                    Query.ParamByName("t").AsString = T;
                    Query.ExecSQL();
                    Assert.Equal(T + "!", Query.ParamByName("r").AsString);
                    Assert.Equal(T.Length, Query.ParamByName("n").AsInteger);
                }
                // Opens with the last value set, "déjà vu".
                Query.Open();
                Assert.Equal("déjà vu!", Query.FieldByName("r").AsString);
                Query.Close();
                Query.Prepare();
                Query.Open();
                Assert.Equal("déjà vu!", Query.FieldByName("r").AsString);
                Query.Close();
                Query.UnPrepare();
                // t becomes NULL, and NULL || '!' is NULL, so r reads as null after the unprepared
                // call.
                Query.ParamByName("t").Clear();
                Query.ExecSQL();
                Assert.True(Query.ParamByName("r").IsNull);
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
            }
        }

        /// <summary>
        /// Without UseUnicode, on a UTF8 server, ten accented characters in VARCHAR(10) and CHAR(10)
        /// read back whole, and with TrimFixedChar off 'été' in CHAR(10) keeps its seven blanks.
        /// </summary>
        [Fact]
        public void WithoutUseUnicodeAccentedCharactersReadBackWhole()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Query.Connection = Connection;
                // Each accented value is ten characters but twenty UTF-8 bytes, so it fails to
                // read whole if it is sized or cut in bytes.
                Query.SQL.Text = "SELECT CAST('éèêëàâäôöû' AS VARCHAR(10)), CAST('éèêëàâäôöû' AS CHAR(10)), CAST('été' AS CHAR(10))";
                // With trimming off, the CHAR(10) padding stays: "été" plus seven blanks.
                Query.Options.TrimFixedChar = false;
                Query.Open();
                Assert.Equal("éèêëàâäôöû|éèêëàâäôöû|été       ", Query.Fields[0].AsString + "|" + Query.Fields[1].AsString + "|" + Query.Fields[2].AsString);
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
            }
        }

        /// <summary>
        /// Under UseUnicode an array (a parameter, a column, the catalog's argument lists that
        /// CreateProcCall reads) goes as text, as without it: the call gives its varchar output.
        /// </summary>
        [Fact]
        public void UnderUseUnicodeArraysGoAsTextAndAFunctionCallGivesItsOutput()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                // Set before Connect, so the whole session runs under UseUnicode.
                Connection.SpecificOptions["UseUnicode"] = "True";
                Connection.Connect();
                Query.Connection = Connection;
                // The array parameter goes as its text literal and is cast on the server; both
                // arrays come back in brace text form.
                Query.SQL.Text = "SELECT CAST(:a AS INTEGER[]), ARRAY['été', 'b']";
                Query.ParamByName("a").AsString = "{1,2,3}";
                Query.Open();
                Assert.Equal("{1,2,3} {été,b}", Query.Fields[0].AsString + " " + Query.Fields[1].AsString);
                Query.Close();
                Query.SQL.Text = "CREATE OR REPLACE FUNCTION f_vc(t VARCHAR, OUT r VARCHAR) AS $$ SELECT (t || '!')::varchar $$ LANGUAGE SQL";
                Query.ExecSQL();
                Query.CreateProcCall("f_vc");
                Query.ParamByName("t").AsString = "déjà vu";
                Query.ExecSQL();
                Assert.Equal("déjà vu!", Query.ParamByName("r").AsString);
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
            }
        }

        [Fact]
        public void ATUniSQLRunAgainAfterTheServerRefusedItSendsItsNewValues()
        {
            TUniConnection Connection = NewConnection();
            TUniSQL SQL = new TUniSQL(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Connect();
                SQL.Connection = Connection;
                // A TEMP table exists only in this session, so it needs no drop and is not seen by
                // other tests' connections.
                SQL.SQL.Text = "CREATE TEMP TABLE refus (id INTEGER PRIMARY KEY, nom VARCHAR(20))";
                SQL.Execute();
                SQL.SQL.Text = "INSERT INTO refus (id, nom) VALUES (:id, :nom)";
                // The second row repeats id 3, so the primary key makes the server refuse it with
                // an EDAError. The third Execute must then send 9 and "neuf", giving "3 trois, 9
                // neuf".
                foreach (object[] Row in new[] { new object[] { 3, "trois" }, new object[] { 3, "doublon" }, new object[] { 9, "neuf" } })
                {
                    SQL.Params.ParamByName("id").AsInteger = (int)Row[0];
                    SQL.Params.ParamByName("nom").AsString = (string)Row[1];
                    if ((string)Row[1] == "doublon")
                        Assert.ThrowsAny<EDAError>(() => SQL.Execute());
                    else
                        SQL.Execute();
                }
                Query.Connection = Connection;
                Query.SQL.Text = "SELECT string_agg(id || ' ' || nom, ', ' ORDER BY id) FROM refus";
                Query.Open();
                Assert.Equal("3 trois, 9 neuf", Query.Fields[0].AsString);
            }
            finally
            {
                Query.Free();
                SQL.Free();
                Connection.Disconnect();
                Connection.Dispose();
            }
        }

        [Fact]
        public void AParameterNameUsedTwiceTakesItsValueAtBothPlaces()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Connect();
                Query.Connection = Connection;
                // Both :a markers take 7: g > 7 AND g < 9 gives 8, and OR g = 7 adds 7, hence "7
                // 8"; an unset second :a would drop the 7.
                Query.SQL.Text = "SELECT string_agg(CAST(g AS TEXT), ' ' ORDER BY g) FROM generate_series(1, 10) g WHERE g > :a AND g < :b OR g = :a";
                Query.ParamByName("a").AsInteger = 7;
                Query.ParamByName("b").AsInteger = 9;
                Query.Open();
                Assert.Equal("7 8", Query.Fields[0].AsString);
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
            }
        }

        [Fact]
        public void AValueOfTheWrongTypeGivesTheConversionErrorAndTheConnectionGoesOn()
        {
            TUniConnection Connection = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Connect();
                Query.Connection = Connection;
                Query.SQL.Text = "SELECT g FROM generate_series(1, 3) g WHERE g = :n";
                Query.ParamByName("n").AsString = "douze";
                // The error is exactly a FormatException. The same query then opens with 2 on the
                // same connection, showing the failed open left it usable.
                Assert.IsType<FormatException>(Assert.ThrowsAny<Exception>(() => Query.Open()));
                Query.ParamByName("n").AsInteger = 2;
                Query.Open();
                Assert.Equal(2, Query.Fields[0].AsInteger);
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
            }
        }

        /// <summary>
        /// With the specific option UnpreparedExecute (the simple query protocol), a SELECT without
        /// and with a parameter opens with its rows, unprepared and prepared.
        /// </summary>
        private static void RunUnpreparedExecute(TUniConnection Connection)
        {
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Query.Connection = Connection;
                Query.SpecificOptions["UnpreparedExecute"] = "True";
                Query.SpecificOptions["CommandTimeout"] = "20"; // a read that waits for nothing fails instead of hanging
                // Four runs, unprepared and prepared, each without and with the :id filter; the
                // expected rows are the whole table or only id 2.
                foreach (bool Prepared in new[] { false, true })
                    foreach (string Where in new[] { "", " WHERE id = :id" })
                    {
                        Query.SQL.Text = "SELECT id, name FROM uni_items" + Where + " ORDER BY id";
                        if (Where != "")
                            Query.ParamByName("id").AsInteger = 2;
                        if (Prepared)
                            Query.Prepare();
                        Query.Open();
                        string Rows = "";
                        for (; !Query.Eof; Query.Next())
                            Rows += Query.Fields[0].AsInteger + "=" + Query.Fields[1].AsString + " ";
                        // Relies on uni_items holding exactly 1=alpha and 2=bravo at this point.
                        Assert.Equal(Where == "" ? "1=alpha 2=bravo " : "2=bravo ", Rows);
                        Query.Close();
                    }
            }
            finally
            {
                // Only the query is freed: the connection belongs to the caller, which keeps using
                // it.
                Query.Free();
            }
        }
    }
}
