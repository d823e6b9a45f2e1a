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
    /// then the checks that each provider's test calls (RunJobs, RunLongStrings, RunJoin, RunMasterDetail, RunDefaults, RunServerKey, RunSQL, RunScript,
    /// RunPrepared, RunLoader, RunMetaData, RunBlobs, RunEncryption, RunMonitor, RunPooling, RunEditLocks, RunAutoCommitOff).
    /// </summary>
    public class UniDacTests
    {
        /// <summary>
        /// What a user does through a query on a connected provider: a table created, rows inserted
        /// with parameters (text, number, NULL, dates), read back with their types, the rows updated,
        /// one edited through the dataset (its NULL memo given a text), the query reused for another
        /// SELECT, a join of columns sharing names (the second id read as id_1), a bad statement (the server's message) and a statement opened that gives no rows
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
                // columns sharing a name each get their own field, the repeated name made distinct
                Query.SQL.Text = "SELECT a.id, a.name, b.id, b.name FROM uni_jobs a JOIN uni_jobs b ON b.id = a.id + 1";
                Query.Open();
                Assert.Equal("1 renamed 2 édité", string.Join(" ", Array.ConvertAll(new[] { "id", "name", "id_1", "name_1" }, Name => Query.FieldByName(Name).AsString)));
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
        /// Options.DefaultValues: off, a query of one table leaves DefaultExpression empty; on, each
        /// field holds its column's default, and opened again (the reading of the defaults closing
        /// the former one's query) an Append gives the new record those defaults, and leaves null
        /// (to the server) those that are the server's expressions. Table is named as the server
        /// keeps an unquoted name; a text default's cast ('abc'::character varying) is left aside.
        /// </summary>
        internal static void RunDefaults(TUniConnection Connection, string Table)
        {
            TUniQuery Query = new TUniQuery(null) { Connection = Connection };
            try
            {
                Query.SQL.Text = "CREATE TABLE " + Table + " (id INTEGER, qty INTEGER DEFAULT 5, name VARCHAR(20) DEFAULT 'abc', made DATE DEFAULT CURRENT_DATE, note VARCHAR(20) DEFAULT NULL)";
                Query.ExecSQL();
                Query.SQL.Text = "SELECT id, qty, name, made, note FROM " + Table;
                foreach (bool On in new[] { false, true })
                {
                    Query.Options.DefaultValues = On;
                    Query.Open();
                    Assert.Equal(On ? "5 'abc'" : " ", Query.FieldByName("qty").DefaultExpression + " " + Query.FieldByName("name").DefaultExpression.Split(':')[0]);
                    Query.Close();
                }
                Query.Open();
                Query.Append();
                Assert.Equal("5 abc", Query.FieldByName("qty").AsString + " " + Query.FieldByName("name").AsString);
                Assert.True(Query.FieldByName("made").IsNull && Query.FieldByName("note").IsNull);
                Query.Cancel();
            }
            finally
            {
                Query.Free();
            }
        }

        /// <summary>
        /// A new row whose key the server fills: Table (id, nom VARCHAR(20) NOT NULL, note VARCHAR(20))
        /// holds the row 1 a 1, its key id given by the server; KeyOptions sets what the provider needs
        /// to learn the key. Appended without its key and posted, the row holds its key 2 and an Edit
        /// changes that row; under roAfterInsert a Post ends the insert once; a row without nom is
        /// refused naming nom, and the data set takes the next row; under CachedUpdates a row applied holds its key and its edit updates it, its delete deletes it. With Options.RequiredFields off nom is
        /// not required: the server refuses that row (its EDAError naming nom). Under roAfterUpdate a posted row
        /// of swapped aliases (nom AS note, note AS nom) is read back into the fields of its columns.
        /// </summary>
        internal static void RunServerKey(TUniConnection Connection, string Table, Action<TUniQuery> KeyOptions)
        {
            TUniQuery Query = new TUniQuery(null) { Connection = Connection };
            string Rows()
            {
                Query.Close();
                Query.Open();
                List<string> Lines = new List<string>();
                for (; !Query.Eof; Query.Next())
                    Lines.Add(Query.FieldByName("id").AsString + " " + Query.FieldByName("nom").AsString + " " + Query.FieldByName("note").AsString);
                Lines.Sort();
                return string.Join("; ", Lines);
            }
            void Append(string Nom, string Note)
            {
                Query.Append();
                if (Nom != null)
                    Query.FieldByName("nom").AsString = Nom;
                Query.FieldByName("note").AsString = Note;
                Query.Post();
            }
            try
            {
                Query.SQL.Text = "SELECT * FROM " + Table;
                KeyOptions?.Invoke(Query);
                Query.Open();
                Append("b", "5");
                Assert.Equal(2, Query.FieldByName("id").AsInteger);
                Query.Edit();
                Query.FieldByName("nom").AsString = "b2";
                Query.Post();
                Assert.Equal("1 a 1; 2 b2 5", Rows());
                Query.RefreshOptions = TRefreshOptions.roAfterInsert;
                Append("c", "6");
                Assert.Equal(TDataSetState.dsBrowse, Query.State);
                Assert.Equal(3, Query.FieldByName("id").AsInteger);
                Assert.Contains("nom", Assert.ThrowsAny<Exception>(() => Append(null, "7")).Message);
                Query.Cancel();
                Append("d", "8");
                Assert.Equal("1 a 1; 2 b2 5; 3 c 6; 4 d 8", Rows());
                // under CachedUpdates the applied row holds its key and is no longer pending, so its edit
                // (without CommitUpdates) updates it and its delete deletes it
                Query.Close();
                Query.CachedUpdates = true;
                Query.Open();
                Append("e", "9");
                Query.ApplyUpdates();
                Assert.False(Query.UpdatesPending);
                Assert.Equal(5, Query.FieldByName("id").AsInteger);
                Query.Edit();
                Query.FieldByName("nom").AsString = "e2";
                Query.Post();
                Query.ApplyUpdates();
                Append("f", "10");
                Query.ApplyUpdates();
                Query.Delete();
                Query.ApplyUpdates();
                Assert.Equal("1 a 1; 2 b2 5; 3 c 6; 4 d 8; 5 e2 9", Rows());
                Query.Close();
                Query.CachedUpdates = false;
                // Options.RequiredFields off: nom is not required, the row without it is refused by the server
                Query.Options.RequiredFields = false;
                Query.Close();
                Query.Open();
                Assert.False(Query.FieldByName("nom").Required);
                Assert.Contains("nom", Assert.ThrowsAny<EDAError>(() => Append(null, "9")).Message, StringComparison.OrdinalIgnoreCase);
                Query.Cancel();
                // under roAfterUpdate the row read back gives each aliased field its own column
                Query.Close();
                Query.SQL.Text = "SELECT id, {if INTERBASE}\"nom\"{else}nom{endif} AS note, note AS nom FROM " + Table + " WHERE id = 1";
                Query.RefreshOptions = TRefreshOptions.roAfterUpdate;
                Query.Open();
                Query.Edit();
                Query.FieldByName("note").AsString = "a2";
                Query.Post();
                Assert.Equal("a2 1", Query.FieldByName("note").AsString + " " + Query.FieldByName("nom").AsString);
            }
            finally
            {
                Query.Free();
            }
        }

        /// <summary>
        /// Options.LongStrings off reads a VARCHAR(300) as a memo, whose accented text is posted;
        /// on again, it is a string holding that text. Table is named as the server keeps an
        /// unquoted name.
        /// </summary>
        internal static void RunLongStrings(TUniConnection Connection, string Table)
        {
            TUniQuery Query = new TUniQuery(null) { Connection = Connection };
            try
            {
                Query.SQL.Text = "CREATE TABLE " + Table + " (ID INTEGER NOT NULL PRIMARY KEY, TEXTE VARCHAR(300))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO " + Table + " (ID, TEXTE) VALUES (1, 'long')";
                Query.ExecSQL();
                Query.SQL.Text = "SELECT ID, TEXTE FROM " + Table;
                Query.Options.LongStrings = false;
                Query.Open();
                Assert.True(Query.Fields[1].IsBlob());
                Assert.Equal("long", Query.Fields[1].AsString);
                Query.Edit();
                Query.Fields[1].AsString = "l'été";
                Query.Post();
                Query.Close();
                Query.Options.LongStrings = true;
                Query.Open();
                Assert.False(Query.Fields[1].IsBlob());
                Assert.Equal("l'été", Query.Fields[1].AsString);
            }
            finally
            {
                Query.Free();
            }
        }

        /// <summary>
        /// A row of a two-table join edited, another deleted: the changes go to the table the FROM
        /// names first (Qualifier before its name: db. or schema.), its row found by its own columns,
        /// none of the other table's. The other table's fields are read-only (Options.SetFieldsReadOnly),
        /// so not required: an insert gives the updating table's columns only.
        /// </summary>
        internal static void RunJoin(TUniConnection Connection, string Qualifier = "")
        {
            TUniQuery Query = new TUniQuery(null) { Connection = Connection };
            try
            {
                foreach (string SQL in new[] { "CREATE TABLE uni_ja (id INTEGER NOT NULL PRIMARY KEY, name VARCHAR(20))",
                    "CREATE TABLE uni_jb (bid INTEGER NOT NULL PRIMARY KEY, ja_id INTEGER, kind VARCHAR(20))",
                    "INSERT INTO uni_ja (id, name) VALUES (1, 'un')", "INSERT INTO uni_ja (id, name) VALUES (2, 'deux')",
                    "INSERT INTO uni_ja (id, name) VALUES (3, 'trois')", "INSERT INTO uni_jb (bid, ja_id, kind) VALUES (1, 2, 'x')",
                    "INSERT INTO uni_jb (bid, ja_id, kind) VALUES (2, 3, 'y')" })
                {
                    Query.SQL.Text = SQL;
                    Query.ExecSQL();
                }
                Query.SQL.Text = "SELECT a.id, a.name, b.bid, b.kind FROM " + Qualifier + "uni_ja a JOIN uni_jb b ON b.ja_id = a.id WHERE a.id = :id";
                Query.ParamByName("id").AsInteger = 2;
                Query.Open();
                Query.Edit();
                Query.FieldByName("name").AsString = "zwei";
                Query.Post();
                Query.Close();
                Query.ParamByName("id").AsInteger = 3;
                Query.Open();
                Query.Delete();
                Assert.True(Query.FieldByName("kind").ReadOnly);
                Query.Append();
                Query.FieldByName("id").AsInteger = 4;
                Query.Post();
                Query.Close();
                Query.SQL.Text = "SELECT name FROM uni_ja ORDER BY id";
                Query.Open();
                Assert.Equal("un", Query.Fields[0].AsString);
                Query.Next();
                Assert.Equal("zwei", Query.Fields[0].AsString);
                Query.Next();
                Assert.True(Query.Fields[0].IsNull);
                Query.Next();
                Assert.True(Query.Eof);
            }
            finally
            {
                Query.Free();
            }
        }

        /// <summary>
        /// Master/detail by a parameter: the detail (WHERE master_id = :id, MasterSource the master's
        /// data source) holds the rows of the master's record, follows its Next, and an Edit of the
        /// detail is posted when the master leaves its record, writing that row (an empty detail would make it an insert).
        /// </summary>
        internal static void RunMasterDetail(TUniConnection Connection)
        {
            TUniQuery Master = new TUniQuery(null) { Connection = Connection };
            TUniQuery Detail = new TUniQuery(null) { Connection = Connection };
            TDataSource Source = new TDataSource(null) { DataSet = Master };
            try
            {
                foreach (string SQL in new[] { "CREATE TABLE uni_md (did INTEGER NOT NULL PRIMARY KEY, master_id INTEGER, what VARCHAR(20))",
                    "INSERT INTO uni_md (did, master_id, what) VALUES (1, 1, 'a')", "INSERT INTO uni_md (did, master_id, what) VALUES (2, 2, 'b')" })
                {
                    Master.SQL.Text = SQL;
                    Master.ExecSQL();
                }
                Master.SQL.Text = "SELECT DISTINCT master_id AS id FROM uni_md ORDER BY master_id";
                Master.Open();
                Detail.SQL.Text = "SELECT did, master_id, what FROM uni_md WHERE master_id = :id";
                Detail.MasterSource = Source;
                Detail.Open();
                Assert.Equal("a", Detail.FieldByName("what").AsString);
                Master.Next();
                Assert.Equal("2 b", Detail.FieldByName("did").AsString + " " + Detail.FieldByName("what").AsString);
                Detail.Edit();
                Detail.FieldByName("what").AsString = "bb";
                Master.Prior();
                Master.SQL.Text = "SELECT COUNT(*), MAX(what) FROM uni_md";
                Master.Open();
                Assert.Equal("2 bb", Master.Fields[0].AsString + " " + Master.Fields[1].AsString);
            }
            finally
            {
                Detail.Free();
                Source.Free();
                Master.Free();
            }
        }

        /// <summary>
        /// The loader on a connected provider: it reads the columns of its table, refuses a column
        /// the table lacks with its own message, loads three rows put by OnPutData (a name in the
        /// second only), then the three rows of an in-memory data set into a second table and those
        /// of a query on the same connection into a third (the rows read back each time: a value not
        /// given, as made never is, reads as NULL).
        /// Table is named as the server keeps an unquoted name (upper case on InterBase). The
        /// connection is closed afterwards.
        /// </summary>
        internal static void RunLoader(TUniConnection Connection, string Table)
        {
            TUniQuery Query = new TUniQuery(null);
            TUniLoader Loader = new TUniLoader(null);
            TCustomDADataSet DataSet = MemDataSetTests.Filled(false);
            void ReadBack(string Name, params string[] Names)
            {
                Query.SQL.Text = "SELECT id, name, made FROM " + Name + " ORDER BY id";
                Query.Open();
                for (int Row = 1; Row <= 3; Row++, Query.Next())
                {
                    Assert.Equal(Row, Query.Fields[0].AsInteger);
                    Assert.Equal(Names[Row - 1], Query.Fields[1].IsNull ? null : Query.Fields[1].AsString);
                    Assert.True(Query.Fields[2].IsNull);
                }
                Assert.True(Query.Eof);
                Query.Close();
            }
            try
            {
                Query.Connection = Connection;
                foreach (string Name in new[] { Table, Table + "2", Table + "3" })
                {
                    Query.SQL.Text = "CREATE TABLE " + Name + " (id INTEGER, name VARCHAR(20), made DATE)";
                    Query.ExecSQL();
                }
                Loader.Connection = Connection;
                Loader.TableName = Table;
                Assert.Equal(3, Loader.Columns.Count);
                Loader.set_OnPutData(Sender => Loader.PutColumnData("nosuch", 1, 1));
                Assert.Equal("Column nosuch not found", Assert.ThrowsAny<Exception>(() => Loader.Load()).Message);
                Loader.set_OnPutData(Sender =>
                {
                    for (int Row = 1; Row <= 3; Row++)
                    {
                        Loader.PutColumnData("id", Row, Row);
                        if (Row == 2)
                            Loader.PutColumnData("name", Row, "n" + Row);
                    }
                });
                Loader.Load();
                ReadBack(Table, null, "n2", null);
                Loader.TableName = Table + "2";
                Loader.LoadFromDataSet(DataSet);
                ReadBack(Table + "2", "alpha", "bravo", "charlie");
                // from a query on the same connection: the load commits, then the query is closed
                Loader.TableName = Table + "3";
                Query.SQL.Text = "SELECT id, name FROM " + Table + "2";
                Loader.LoadFromDataSet(Query);
                ReadBack(Table + "3", "alpha", "bravo", "charlie");
            }
            finally
            {
                DataSet.Free();
                Loader.Free();
                Query.Free();
            }
            Connection.Disconnect();
        }

        /// <summary>
        /// Statements prepared before they run: a CREATE TABLE and an INSERT executed, a SELECT with
        /// a parameter opened twice with other values, Prepared dropped by UnPrepare and by a
        /// Disconnect, the query opened again after the reconnect, the connection closed afterwards.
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
                // a prepared query is unprepared by Disconnect and runs again after the reconnect
                Query.Prepare();
                Connection.Disconnect();
                Assert.False(Query.Prepared);
                Connection.Connect();
                Query.Open();
                Assert.Equal("n1", Query.Fields[0].AsString);
                Query.Close();
            }
            finally
            {
                Query.Free();
            }
            Connection.Disconnect();
            Assert.False(Connection.Connected);
        }

        /// <summary>
        /// A script of a CREATE TABLE, three INSERTs (a ';' in a string), an UPDATE and comments
        /// (one holding a ';') gives its rows read back; a script with a bad statement raises the
        /// provider's error, the statement before it done and the one after it not run; a query with a
        /// table macro reads the table its value names, then another (uni_sql of RunSQL); the
        /// connection closed afterwards.
        /// </summary>
        internal static void RunScript(TUniConnection Connection)
        {
            TUniScript Script = new TUniScript(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Script.Connection = Connection;
                Script.SQL.Text = "CREATE TABLE uni_script (id INTEGER, name VARCHAR(20));\n"
                    + "INSERT INTO uni_script (id, name) VALUES (1, 'a;b');\n"
                    + "INSERT INTO uni_script (id, name) VALUES (2, 'two');\n"
                    + "/* a comment; not a statement */\n"
                    + "INSERT INTO uni_script (id, name) VALUES (3, 'three');\n"
                    + "UPDATE uni_script SET name = 'deux' WHERE id = 2;\n"
                    + "-- the end; nothing to run";
                Script.Execute();
                Script.SQL.Text = "INSERT INTO uni_script (id, name) VALUES (4, 'four');\n"
                    + "INSERT INTO no_such_table (id) VALUES (5);\n"
                    + "INSERT INTO uni_script (id, name) VALUES (6, 'six');";
                EDAError Error = Assert.ThrowsAny<EDAError>(() => Script.Execute());
                Assert.Contains("no_such_table", Error.Message.ToLowerInvariant());

                Query.Connection = Connection;
                Query.SQL.Text = "SELECT id, name FROM uni_script ORDER BY id";
                Query.Open();
                string Rows = "";
                for (; !Query.Eof; Query.Next())
                    Rows += Query.Fields[0].AsInteger + "=" + Query.Fields[1].AsString + " ";
                Assert.Equal("1=a;b 2=deux 3=three 4=four ", Rows);
                // a table macro: the query opens the table its value names, a '&tab' in a string left as it is
                Query.SQL.Text = "SELECT '&tab' AS m, t.* FROM &tab t ORDER BY id";
                Query.MacroByName("tab").Value = "uni_script";
                Query.Open();
                Assert.Equal("&tab a;b", Query.Fields[0].AsString + " " + Query.FieldByName("name").AsString);
                Query.MacroByName("tab").Value = "uni_sql";
                Query.Open();
                Assert.Equal("&tab é1", Query.Fields[0].AsString + " " + Query.FieldByName("nom").AsString);
            }
            finally
            {
                Query.Free();
                Script.Dispose();
            }
            Connection.Disconnect();
        }

        /// <summary>
        /// The rows of one kind of metadata, each as the given fields' values joined by spaces,
        /// read through a TUniMetaData on the connection.
        /// </summary>
        internal static string[] MetaData(TUniConnection Connection, string Kind, string Restrictions, params string[] Fields)
        {
            TUniMetaData MetaData = new TUniMetaData(null);
            try
            {
                MetaData.Connection = Connection;
                MetaData.MetaDataKind = Kind;
                MetaData.Restrictions.Text = Restrictions.Replace(";", "\r\n");
                MetaData.Open();
                var Rows = new System.Collections.Generic.List<string>();
                for (; !MetaData.Eof; MetaData.Next())
                    Rows.Add(string.Join(" ", Array.ConvertAll(Fields, Name => MetaData.FieldByName(Name).AsString)));
                return Rows.ToArray();
            }
            finally
            {
                MetaData.Free();
            }
        }

        /// <summary>
        /// The metadata of a table with a primary key, a default and an index of two columns, read
        /// on a fresh connection: "Tables" and "Columns" with their name restrictions, "Constraints"
        /// (PRIMARY KEY, under the name the provider gives it), "IndexColumns" and "Indexes" (UNIQUE
        /// 1 or 0) give the rows of its DDL, as the PostgreSQL metadata does; Nom writes a name as
        /// the provider keeps it.
        /// </summary>
        internal static void RunMetaData(TUniConnection Connection, Func<string, string> Nom, string ClePrimaire)
        {
            string Table = Nom("uni_meta"), Id = Nom("id"), Name = Nom("name"), Price = Nom("price"), Index = Nom("ix_uni_meta");
            Connection.Disconnect();
            TUniQuery Query = new TUniQuery(null) { Connection = Connection };
            Query.SQL.Text = "CREATE TABLE uni_meta (id INT NOT NULL, name VARCHAR(20), price DOUBLE PRECISION DEFAULT 0, CONSTRAINT pk_uni_meta PRIMARY KEY (id))";
            Query.ExecSQL();
            Query.SQL.Text = "CREATE INDEX ix_uni_meta ON uni_meta (name, price)";
            Query.ExecSQL();
            Query.Free();
            Connection.Disconnect();
            Connection.Connect();
            Assert.Equal(new[] { Table + " TABLE" }, MetaData(Connection, "Tables", "TABLE_NAME=" + Table, "TABLE_NAME", "TABLE_TYPE"));
            Assert.Equal(new[] { Table + " " + Id + " 1 0", Table + " " + Name + " 2 1", Table + " " + Price + " 3 1" },
                MetaData(Connection, "Columns", "TABLE_NAME=" + Table, "TABLE_NAME", "COLUMN_NAME", "POSITION", "NULLABLE"));
            Assert.Equal(new[] { Price + " 3 0" }, MetaData(Connection, "Columns", "TABLE_NAME=" + Table + ";COLUMN_NAME=" + Price, "COLUMN_NAME", "POSITION", "DEFAULT_VALUE"));
            Assert.Equal(new[] { Table + " " + ClePrimaire + " PRIMARY KEY" },
                MetaData(Connection, "Constraints", "TABLE_NAME=" + Table + ";CONSTRAINT_TYPE=PRIMARY KEY", "TABLE_NAME", "CONSTRAINT_NAME", "CONSTRAINT_TYPE"));
            Assert.Equal(new[] { Index + " " + Name + " 1", Index + " " + Price + " 2", ClePrimaire + " " + Id + " 1" },
                MetaData(Connection, "IndexColumns", "TABLE_NAME=" + Table, "INDEX_NAME", "COLUMN_NAME", "COLUMN_POSITION"));
            Assert.Equal(new[] { Index + " 0", ClePrimaire + " 1" }, MetaData(Connection, "Indexes", "TABLE_NAME=" + Table, "INDEX_NAME", "UNIQUE"));
            Assert.Equal(new[] { Table + " " + Index }, MetaData(Connection, "Indexes", "TABLE_NAME=" + Table + ";INDEX_NAME=" + Index, "TABLE_NAME", "INDEX_NAME"));
        }

        /// <summary>
        /// A new TUniSQL prepares and runs a CREATE TABLE, runs an INSERT with parameters twice as
        /// it is and twice prepared (rows read back), runs a DELETE prepared before a Disconnect
        /// after the reconnect, then a statement on a missing table, prepared or run, gives the provider's
        /// error as an EUniError.
        /// </summary>
        internal static void RunSQL(TUniConnection Connection)
        {
            TUniSQL SQL = new TUniSQL(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                SQL.Connection = Connection;
                SQL.SQL.Text = "CREATE TABLE uni_sql (id INTEGER, nom VARCHAR(20))";
                SQL.Prepare();
                SQL.Execute();
                SQL.SQL.Text = "INSERT INTO uni_sql (id, nom) VALUES (:id, :nom)";
                foreach (int Id in new[] { 1, 2, 3, 4 })
                {
                    if (Id == 3)
                        SQL.Prepare();
                    SQL.Params.ParamByName("id").AsInteger = Id;
                    SQL.Params.ParamByName("nom").AsString = "é" + Id;
                    SQL.Execute();
                }
                Assert.True(SQL.Prepared);
                SQL.UnPrepare();
                Query.Connection = Connection;
                Query.SQL.Text = "SELECT id, nom FROM uni_sql ORDER BY id";
                Query.Open();
                foreach (int Id in new[] { 1, 2, 3, 4 })
                {
                    Assert.Equal(Id, Query.Fields[0].AsInteger);
                    Assert.Equal("é" + Id, Query.Fields[1].AsString);
                    Query.Next();
                }
                Assert.True(Query.Eof);
                Query.Close();
                // a prepared statement is unprepared by Disconnect and runs again after the reconnect
                SQL.SQL.Text = "DELETE FROM uni_sql WHERE id = :id";
                SQL.Params.ParamByName("id").AsInteger = 4;
                SQL.Prepare();
                Connection.Disconnect();
                Assert.False(SQL.Prepared);
                Connection.Connect();
                SQL.Execute();
                Assert.Equal(1, SQL.RowsAffected);
                SQL.SQL.Text = "DELETE FROM no_such_table";
                // from Prepare where the provider prepares on the server (MySQL's prepare is the client's)
                Assert.Contains("no_such_table", Assert.Throws<EUniError>(() => { SQL.Prepare(); SQL.Execute(); }).Message, StringComparison.OrdinalIgnoreCase);
                Assert.Contains("no_such_table", Assert.Throws<EUniError>(() => SQL.Execute()).Message, StringComparison.OrdinalIgnoreCase);
            }
            finally
            {
                Query.Free();
                SQL.Free();
            }
        }

        /// <summary>
        /// Fields encrypted by a TUniEncryptor, under each of its algorithms: a text, an accented
        /// memo and the 256 byte values posted through the query read back plain, a query without
        /// encryption sees other data; the row, which has no key field, is edited; a wrong password
        /// is refused by the encryptor's check of the decrypted data, and under ihSkipData or
        /// ihIgnoreError reads the text as when only its stored hash is altered, with no error.
        /// </summary>
        internal static void RunEncryption(TUniConnection Connection, string MemoType, string BlobType)
        {
            byte[] All = new byte[256];
            for (int i = 0; i < All.Length; i++)
                All[i] = (byte)i;
            string Memo = "Crème brûlée à l'été";
            TUniEncryptor Encryptor = new TUniEncryptor(null);
            TUniQuery Query = new TUniQuery(null);
            TUniQuery Plain = new TUniQuery(null);
            try
            {
                Query.Connection = Connection;
                Plain.Connection = Connection;
                Plain.SQL.Text = "CREATE TABLE uni_secret (id INTEGER, code VARCHAR(200), memo " + MemoType + ", data " + BlobType + ")";
                Plain.ExecSQL();
                Query.SQL.Text = "SELECT id, code, memo, data FROM uni_secret";
                Query.Encryption.Encryptor = Encryptor;
                Query.Encryption.Fields = "code, memo, data";
                foreach (TCREncryptionAlgorithm Algorithm in Enum.GetValues(typeof(TCREncryptionAlgorithm)))
                {
                    Encryptor.EncryptionAlgorithm = Algorithm;
                    Encryptor.Password = "Clé-Secrète-7";
                    Plain.SQL.Text = "DELETE FROM uni_secret";
                    Plain.ExecSQL();
                    Query.Open();
                    Query.Append();
                    Query.FieldByName("id").AsInteger = 1;
                    Query.FieldByName("code").AsString = "Poires d'été";
                    Query.FieldByName("memo").AsString = Memo;
                    Query.FieldByName("data").AsBytes = All;
                    Query.Post();
                    Query.Close();
                    Query.Open();
                    Assert.Equal("Poires d'été", Query.FieldByName("code").AsString);
                    Assert.Equal(Memo, Query.FieldByName("memo").AsString);
                    Assert.Equal(All, Query.FieldByName("data").AsBytes);
                    Query.Edit(); // no key field: the update finds the row by its other fields
                    Query.FieldByName("code").AsString = "Pêches";
                    Query.Post();
                    Query.Close();
                    Query.Open();
                    Assert.Equal("Pêches", Query.FieldByName("code").AsString);
                    Query.Close();
                    Plain.SQL.Text = "SELECT code, memo, data FROM uni_secret";
                    Plain.Open();
                    Assert.DoesNotContain("Pêches", Plain.Fields[0].AsString);
                    Assert.NotEqual(Memo, Plain.Fields[1].AsString);
                    Assert.NotEqual(All, Plain.Fields[2].AsBytes);
                    Plain.Close();
                    Encryptor.Password = "wrong";
                    Exception Error = Assert.ThrowsAny<Exception>(() => Query.Open());
                    Assert.True(Error is EInvalidEncData || Error is EInvalidHash, Algorithm + ": " + Error);
                }
                // the text's stored hash altered (its last hex digit), then the right one and a wrong password
                Plain.Open();
                string Code = Plain.Fields[0].AsString;
                Plain.Close();
                Plain.SQL.Text = "UPDATE uni_secret SET code = :code";
                foreach (TCRInvalidHashAction Action in new[] { TCRInvalidHashAction.ihSkipData, TCRInvalidHashAction.ihIgnoreError })
                {
                    Encryptor.InvalidHashAction = Action;
                    Encryptor.Password = "Clé-Secrète-7";
                    Plain.ParamByName("code").AsString = Code.Substring(0, Code.Length - 1) + (Code.EndsWith("0") ? "1" : "0");
                    Plain.ExecSQL();
                    Query.Open();
                    Assert.Equal(Action == TCRInvalidHashAction.ihSkipData, Query.FieldByName("code").IsNull);
                    Query.Close();
                    Plain.ParamByName("code").AsString = Code;
                    Plain.ExecSQL();
                    Encryptor.Password = "wrong";
                    Query.Open();
                    Assert.Equal(Action == TCRInvalidHashAction.ihSkipData, Query.FieldByName("code").IsNull);
                    Query.Close();
                }
            }
            finally
            {
                Plain.Free();
                Query.Free();
                Encryptor.Free();
            }
        }

        /// <summary>
        /// Binary values written through a parameter (AsBlob) and through an Edit/Post: the 256
        /// byte values and bytes with a NUL inside read back equal; the connection closed afterwards.
        /// </summary>
        internal static void RunBlobs(TUniConnection Connection, string BlobType)
        {
            byte[] All = new byte[256];
            for (int i = 0; i < All.Length; i++)
                All[i] = (byte)i;
            byte[] Nul = { 0x41, 0x80, 0xFF, 0x00, 0x42 };
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Query.Connection = Connection;
                Query.SQL.Text = "CREATE TABLE uni_blobs (id INTEGER NOT NULL PRIMARY KEY, data " + BlobType + ")";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_blobs (id, data) VALUES (:id, :data)";
                foreach (int Id in new[] { 1, 2 })
                {
                    Query.ParamByName("id").AsInteger = Id;
                    Query.ParamByName("data").AsBlob = Id == 1 ? All : Nul;
                    Query.ExecSQL();
                }
                Query.SQL.Text = "SELECT id, data FROM uni_blobs ORDER BY id";
                Query.Open();
                Assert.Equal(All, Query.FieldByName("data").AsBytes);
                Query.Edit();
                Query.FieldByName("data").AsBytes = Nul;
                Query.Post();
                Query.Next();
                Assert.Equal(Nul, Query.FieldByName("data").AsBytes);
                Query.Edit();
                Query.FieldByName("data").AsBytes = All;
                Query.Post();
                Query.Close();
                Query.Open();
                Assert.Equal(Nul, Query.FieldByName("data").AsBytes);
                Query.Next();
                Assert.Equal(All, Query.FieldByName("data").AsBytes);
                Query.Close();
            }
            finally
            {
                Query.Free();
            }
            Connection.Disconnect();
        }

        /// <summary>
        /// An active TUniSQLMonitor with OnSQL: a statement run by ExecSQL, a query opened, the
        /// INSERT of a posted row and a TUniSQL's statement reach it once each with their text;
        /// once the monitor is gone, nothing more does.
        /// </summary>
        internal static void RunMonitor(TUniConnection Connection)
        {
            List<string> Texts = new List<string>();
            TUniSQLMonitor Monitor = new TUniSQLMonitor(null);
            TUniQuery Query = new TUniQuery(null);
            TUniSQL SQL = new TUniSQL(null);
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
                SQL.Connection = Connection;
                SQL.SQL.Text = "DELETE FROM uni_watched";
                SQL.Execute();
                Assert.Equal(4, Texts.Count);
                Assert.Equal("CREATE TABLE uni_watched (id INTEGER)", Texts[0]);
                Assert.Equal("SELECT id FROM uni_watched", Texts[1]);
                Assert.StartsWith("INSERT INTO uni_watched", Texts[2]);
                Assert.Equal("DELETE FROM uni_watched", Texts[3]);
                Monitor.Dispose();
                Query.Open();
                Assert.Equal(4, Texts.Count);
            }
            finally
            {
                SQL.Free();
                Query.Free();
                Monitor.Dispose();
            }
        }

        /// <summary>
        /// A row in Edit while a second connection writes it (LockWait, when given, bounds how long
        /// that one waits for a lock): under RefreshOptions roBeforeEdit Edit reads the other's change;
        /// under LockMode lmPessimistic the other's UPDATE fails on the row's lock while it is in Edit,
        /// and goes through after Cancel and after Post; a Delete under it removes the row. The row is
        /// found by its KeyFields (not all providers tell their key columns). Under CachedUpdates a posted
        /// edit's lock goes with CancelUpdates.
        /// </summary>
        internal static void RunEditLocks(Func<TUniConnection> NewConnection, string LockWait)
        {
            TUniConnection Connection = NewConnection(), Other = NewConnection();
            TUniQuery Query = new TUniQuery(null) { Connection = Connection };
            TUniSQL Writer = new TUniSQL(null) { Connection = Other };
            void Write(string SQL)
            {
                Writer.SQL.Text = SQL;
                Writer.Execute();
            }
            try
            {
                Write("CREATE TABLE uni_lock (id INTEGER NOT NULL PRIMARY KEY, name VARCHAR(20))");
                Write("INSERT INTO uni_lock (id, name) VALUES (1, 'un')");
                if (LockWait != null)
                    Write(LockWait);
                Query.SQL.Text = "SELECT id, name FROM uni_lock";
                Query.KeyFields = "id";
                Query.RefreshOptions = TRefreshOptions.roBeforeEdit;
                Query.Open();
                Write("UPDATE uni_lock SET name = 'autre' WHERE id = 1");
                Query.Edit();
                Assert.Equal("autre", Query.FieldByName("name").AsString);
                Query.Cancel();
                Query.LockMode = TLockMode.lmPessimistic;
                Query.Edit();
                Assert.ThrowsAny<Exception>(() => Write("UPDATE uni_lock SET name = 'bloqué' WHERE id = 1"));
                Query.Cancel();
                Write("UPDATE uni_lock SET name = 'libre' WHERE id = 1");
                Query.Edit();
                Query.FieldByName("name").AsString = "posté";
                Query.Post();
                Write("UPDATE uni_lock SET name = 'relâché' WHERE id = 1");
                Query.Delete();
                Assert.Equal(0, Query.RecordCount);
                Query.Close();
                // cached, a posted edit keeps its lock until CancelUpdates lets it go
                Write("INSERT INTO uni_lock (id, name) VALUES (2, 'deux')");
                Query.CachedUpdates = true;
                Query.Open();
                Query.Edit();
                Query.FieldByName("name").AsString = "caché";
                Query.Post();
                Query.CancelUpdates();
                Write("UPDATE uni_lock SET name = 'rendu' WHERE id = 2");
                Query.Close();
                Write("DROP TABLE uni_lock");
            }
            finally
            {
                Writer.Free();
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
                Other.Disconnect();
                Other.Dispose();
            }
        }

        /// <summary>
        /// AutoCommit off on one of two connections NewConnection gives: the INSERTs of an ExecSQL, a
        /// TUniSQL and a data set's Post stay in one transaction (InTransaction), which the other
        /// connection does not see and Rollback ends; an INSERT and Commit, which it then sees; a script's
        /// ROLLBACK line ends the transaction its INSERT ran in, a TUniSQL's COMMIT the next one; what
        /// a Disconnect leaves uncommitted is rolled back, under AutoCommit too after StartTransaction.
        /// The other reads with its cursor closed (a SQLite reader holds the file against the writer's commit).
        /// </summary>
        internal static void RunAutoCommitOff(Func<TUniConnection> NewConnection)
        {
            TUniConnection Connection = NewConnection(), Other = NewConnection();
            TUniQuery Query = new TUniQuery(null) { Connection = Connection }, Reader = new TUniQuery(null) { Connection = Other };
            TUniSQL Writer = new TUniSQL(null) { Connection = Connection };
            TUniScript Script = new TUniScript(null) { Connection = Connection };
            string Seen()
            {
                Reader.SQL.Text = "SELECT id FROM uni_autocommit ORDER BY id";
                Reader.Open();
                string Ids = "";
                for (; !Reader.Eof; Reader.Next())
                    Ids += Reader.Fields[0].AsInteger + " ";
                Reader.Close();
                return Ids;
            }
            try
            {
                Reader.SQL.Text = "CREATE TABLE uni_autocommit (id INTEGER NOT NULL PRIMARY KEY)";
                Reader.ExecSQL();
                Connection.AutoCommit = false;
                Query.SQL.Text = "INSERT INTO uni_autocommit (id) VALUES (1)";
                Query.ExecSQL();
                Assert.True(Connection.InTransaction);
                Writer.SQL.Text = "INSERT INTO uni_autocommit (id) VALUES (2)";
                Writer.Execute();
                Query.SQL.Text = "SELECT id FROM uni_autocommit";
                Query.Open();
                Query.Append();
                Query.Fields[0].AsInteger = 3;
                Query.Post();
                Query.Close();
                Assert.Equal("", Seen());
                Connection.Rollback();
                Assert.False(Connection.InTransaction);
                Assert.Equal("", Seen());
                Writer.SQL.Text = "INSERT INTO uni_autocommit (id) VALUES (4)";
                Writer.Execute();
                Connection.Commit();
                Assert.Equal("4 ", Seen());
                Script.SQL.Text = "INSERT INTO uni_autocommit (id) VALUES (5);\nROLLBACK;\nINSERT INTO uni_autocommit (id) VALUES (6);";
                Script.Execute();
                Assert.True(Connection.InTransaction);
                Assert.Equal("4 ", Seen());
                Writer.SQL.Text = "Commit;";
                Writer.Execute();
                Assert.False(Connection.InTransaction);
                Assert.Equal("4 6 ", Seen());
                Query.SQL.Text = "INSERT INTO uni_autocommit (id) VALUES (7)";
                Query.ExecSQL();
                Connection.Disconnect();
                Connection.Connect();
                Assert.False(Connection.InTransaction);
                Assert.Equal("4 6 ", Seen());
                // StartTransaction ends the transaction a statement started, as a server's START TRANSACTION does
                Query.ExecSQL();
                Connection.StartTransaction();
                Writer.SQL.Text = "INSERT INTO uni_autocommit (id) VALUES (8)";
                Writer.Execute();
                Connection.Rollback();
                Assert.Equal("4 6 7 ", Seen());
                // under AutoCommit, a Disconnect ends the transaction StartTransaction began: after Connect none is active
                Connection.Disconnect();
                Connection.AutoCommit = true;
                Connection.StartTransaction();
                Writer.Execute();
                Connection.Disconnect();
                Connection.Connect();
                Assert.False(Connection.InTransaction);
                Assert.Equal("4 6 7 ", Seen());
                Connection.Disconnect();
                Reader.SQL.Text = "DROP TABLE uni_autocommit";
                Reader.ExecSQL();
            }
            finally
            {
                Script.Dispose();
                Writer.Free();
                Query.Free();
                Reader.Free();
                Connection.Disconnect();
                Connection.Dispose();
                Other.Disconnect();
                Other.Dispose();
            }
        }

        /// <summary>
        /// Pooling with a half-second ConnectionLifetime on connections NewConnection gives; SQL reads
        /// the server's id of the session and twice its parameter N. A connection left in the pool past
        /// its lifetime is not handed out again: the next Connect has a new session, with the right
        /// values; a second connection while the first is in use has a session of its own. The first
        /// one's query runs in an explicit transaction, started and committed each time. Before that, a
        /// transaction left open at Disconnect, the connection's and a TUniTransaction's, is rolled back: the
        /// next Connect, served by the pool, finds neither their rows nor a transaction. When the server ends
        /// the session inside one (Kill, given its id as ID), pooled or not, Disconnect, after the TUniTransaction's Free
        /// too, still closes it and the next Connect has a live session without them. A TUniTransaction left open ends by
        /// its DefaultCloseAction.
        /// </summary>
        internal static void RunPooling(Func<TUniConnection> NewConnection, string SQL, string Kill)
        {
            TUniConnection First = NewConnection(), Second = NewConnection();
            TUniQuery Query = new TUniQuery(null);
            TUniTransaction Transaction = new TUniTransaction(null) { DefaultConnection = First };
            TUniTransaction Other = new TUniTransaction(null) { DefaultConnection = First };
            int Session(TUniConnection Connection, int N)
            {
                Connection.Pooling = true;
                Connection.PoolingOptions.ConnectionLifetime = 500;
                Connection.Connect();
                Query.Connection = Connection;
                Query.Transaction = Connection == First ? Transaction : null;
                if (Connection == First)
                    Transaction.StartTransaction();
                Query.SQL.Text = SQL;
                Query.ParamByName("N").AsInteger = N;
                Query.Open();
                Assert.Equal(2 * N, Query.Fields[1].AsInteger);
                int Id = Query.Fields[0].AsInteger;
                Query.Close();
                if (Connection == First)
                    Transaction.Commit();
                return Id;
            }
            try
            {
                First.Pooling = true;
                First.Connect();
                Query.Connection = First;
                Query.SQL.Text = "CREATE TABLE pool_rows (n INTEGER)";
                Query.ExecSQL();
                TCRConnection Pooled = First.GetIConnection();
                // pooled, the connection's own transaction; not pooled, a TUniTransaction's; pooled, a TUniTransaction's
                // freed before the Disconnect
                foreach (int Case in new[] { 0, 1, 2 })
                {
                    bool Own = Case == 0;
                    TUniConnection Lost = NewConnection();
                    Lost.Pooling = Case != 1;
                    TUniTransaction Left = new TUniTransaction(null) { DefaultConnection = Lost };
                    TUniQuery Ended = new TUniQuery(null) { Connection = Lost };
                    Ended.SQL.Text = SQL;
                    Ended.ParamByName("N").AsInteger = 0;
                    Ended.Open();
                    Query.SQL.Text = Kill;
                    Query.ParamByName("ID").AsInteger = Ended.Fields[0].AsInteger;
                    Ended.Close();
                    if (Own)
                        Lost.StartTransaction();
                    else
                        Left.StartTransaction();
                    Ended.Transaction = Own ? null : Left;
                    Ended.SQL.Text = "INSERT INTO pool_rows VALUES (1)";
                    Ended.ExecSQL();
                    Query.ExecSQL();
                    System.Threading.Thread.Sleep(200);
                    if (Case == 2)
                        Left.Free();
                    Lost.Disconnect();
                    Lost.Connect();
                    Assert.False(Lost.InTransaction || Left.Active);
                    Ended.SQL.Text = "SELECT COUNT(*) FROM pool_rows";
                    Ended.Open();
                    Assert.Equal(0, Ended.Fields[0].AsInteger);
                    Ended.Free();
                    Left.Free();
                    Lost.Dispose();
                }
                // left open at Disconnect, the connection's own transaction and a TUniTransaction's are rolled back, one
                // under taCommit committed; a TUniTransaction freed is rolled back (its default) at once
                TUniTransaction Freed = new TUniTransaction(null) { DefaultConnection = First };
                TUniTransaction Committing = new TUniTransaction(null) { DefaultConnection = First, DefaultCloseAction = TCRTransactionAction.taCommit };
                foreach (TUniTransaction Left in new[] { null, Other, Freed, Committing })
                {
                    if (Left == null)
                        First.StartTransaction();
                    else
                        Left.StartTransaction();
                    Query.Transaction = Left;
                    Query.SQL.Text = "INSERT INTO pool_rows VALUES (1)";
                    Query.ExecSQL();
                    Query.Transaction = null;
                    if (Left == Freed)
                        Left.Free();
                    else
                    {
                        First.Disconnect();
                        First.Connect();
                        Assert.Same(Pooled, First.GetIConnection());
                    }
                    Assert.Equal(0, First.TransactionCount);
                    Query.SQL.Text = "SELECT COUNT(*) FROM pool_rows";
                    Query.Open();
                    Assert.Equal(Left == Committing ? 1 : 0, Query.Fields[0].AsInteger);
                    Query.Close();
                    Assert.False(First.InTransaction);
                }
                Query.SQL.Text = "DROP TABLE pool_rows";
                Query.ExecSQL();
                First.Disconnect();
                ((TCRLocalConnectionPool)Pooled.Pool).Clear();
                int Old = Session(First, 1);
                First.Disconnect();
                System.Threading.Thread.Sleep(1000);
                int New = Session(First, 2);
                Assert.NotEqual(Old, New);
                Assert.NotEqual(New, Session(Second, 3));
                TCRLocalConnectionPool Pool = (TCRLocalConnectionPool)First.GetIConnection().Pool;
                Second.Disconnect();
                First.Disconnect();
                Pool.Clear();
            }
            finally
            {
                Query.Free();
                Transaction.Free();
                Other.Free();
                First.Dispose();
                Second.Dispose();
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
                Query.Close();
                // DATEADD keeps the time of day: two hours added to 10:00 give 12:00
                Query.SQL.Text = "SELECT {fn DATEADD(hour, 2, '2024-01-01 10:00:00')}";
                Query.Open();
                Assert.Equal("2024-01-01 12:00:00", Query.Fields[0].AsString);
                Query.Close();
                // a trigger's body holds ';' (and a CASE ... END); BEGIN; ... COMMIT; runs statement by statement
                TUniScript Script = new TUniScript(null) { Connection = Connection };
                Script.SQL.Text = "CREATE TABLE LOG (WHAT TEXT);\nCREATE TRIGGER ITEMS_INS AFTER INSERT ON ITEMS BEGIN\n"
                    + "  INSERT INTO LOG (WHAT) VALUES ('new ' || NEW.NAME);\n"
                    + "  UPDATE ITEMS SET NAME = CASE WHEN NEW.ID > 2 THEN upper(NEW.NAME) END WHERE ID = NEW.ID;\nEND;\n"
                    + "BEGIN;\nINSERT INTO ITEMS (ID, NAME) VALUES (3, 'charlie');\nCOMMIT;";
                Script.Execute();
                Script.Dispose();
                Query.SQL.Text = "SELECT NAME, (SELECT WHAT FROM LOG) FROM ITEMS WHERE ID = 3";
                Query.Open();
                Assert.Equal("CHARLIE", Query.Fields[0].AsString);
                Assert.Equal("new charlie", Query.Fields[1].AsString);
                Query.Close();
                Assert.Equal("Stored procedures are not supported", Assert.ThrowsAny<Exception>(() => Query.CreateProcCall("p")).Message);
                // an in-memory database opens without ForceCreateDatabase; a missing file is refused in words
                TUniConnection Memory = new TUniConnection(null) { ProviderName = "SQLite", Database = ":memory:", LoginPrompt = false };
                Memory.Connect();
                Memory.Disconnect();
                Memory.Database = FileName + ".none";
                Assert.Equal("Database " + FileName + ".none does not exist", Assert.ThrowsAny<Exception>(() => Memory.Connect()).Message);
                Memory.Dispose();
                RunLongStrings(Connection, "LONGS");
                RunJobs(Connection, "DATETIME");
                RunJoin(Connection);
                RunMasterDetail(Connection);
                RunDefaults(Connection, "uni_defaults");
                Query.SQL.Text = "CREATE TABLE uni_key (id INTEGER PRIMARY KEY AUTOINCREMENT, nom VARCHAR(20) NOT NULL, note VARCHAR(20))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_key (nom, note) VALUES ('a', '1')";
                Query.ExecSQL();
                RunServerKey(Connection, "uni_key", null);
                // without UseUnicode a VARCHAR(10) holds ten accented characters (more bytes): a TUniSQL parameter's, an Append's, an Edit's
                Query.SQL.Text = "CREATE TABLE uni_accents (id INTEGER, nom VARCHAR(10))";
                Query.ExecSQL();
                TUniSQL Accents = new TUniSQL(null) { Connection = Connection };
                Accents.SQL.Text = "INSERT INTO uni_accents (id, nom) VALUES (1, :nom)";
                Accents.Params.ParamByName("nom").AsString = "Éléphante";
                Accents.Execute();
                Accents.Free();
                Query.SQL.Text = "SELECT id, nom FROM uni_accents ORDER BY id";
                Query.Open();
                Assert.Equal("Éléphante", Query.FieldByName("nom").AsString);
                Query.Edit();
                Query.FieldByName("nom").AsString = "Éléphantes";
                Query.Post();
                Query.Append();
                Query.FieldByName("id").AsInteger = 2;
                Query.FieldByName("nom").AsString = "Éléphante";
                Query.Post();
                Query.Close();
                Query.Open();
                string Edited = Query.FieldByName("nom").AsString;
                Query.Next();
                Assert.Equal("Éléphantes Éléphante", Edited + " " + Query.FieldByName("nom").AsString);
                Query.Close();
                // with UseUnicode the field's size is the declared length, in UTF-16 units: five characters outside the BMP
                TUniQuery Wide = new TUniQuery(null) { Connection = new TUniConnection(null) { ProviderName = "SQLite", Database = FileName, LoginPrompt = false } };
                Wide.Connection.SpecificOptions["UseUnicode"] = "True";
                Wide.SQL.Text = "INSERT INTO uni_accents (id, nom) VALUES (3, :nom)";
                string Emoji = string.Concat(System.Linq.Enumerable.Repeat("\U0001F600", 5));
                Wide.Params.ParamByName("nom").AsString = Emoji;
                Wide.ExecSQL();
                Wide.SQL.Text = "SELECT nom FROM uni_accents WHERE id = 3";
                Wide.Open();
                Assert.Equal(10, Wide.Fields[0].Size);
                Assert.Equal(Emoji, Wide.Fields[0].AsString);
                Wide.Connection.Dispose();
                Wide.Free();
                // a constraint ON CONFLICT ROLLBACK ends the transaction on the server: the Rollback after it
                // ends it here too (SQLite's ROLLBACK fails), and Disconnect has none left to roll back
                Query.SQL.Text = "CREATE TABLE uni_conflict (id INTEGER UNIQUE ON CONFLICT ROLLBACK)";
                Query.ExecSQL();
                Connection.StartTransaction();
                Query.SQL.Text = "INSERT INTO uni_conflict (id) VALUES (1)";
                Query.ExecSQL();
                Assert.ThrowsAny<Exception>(() => Query.ExecSQL());
                Assert.Equal("cannot rollback - no transaction is active", Assert.ThrowsAny<Exception>(() => Connection.Rollback()).Message);
                Assert.False(Connection.InTransaction);
                RunSQL(Connection);
                // a prepared TUniSQL given another connection leaves the first: each disconnects
                TUniConnection Other = new TUniConnection(null) { ProviderName = "SQLite", Database = FileName, LoginPrompt = false };
                TUniSQL Moved = new TUniSQL(null) { Connection = Connection };
                Moved.SQL.Text = "DELETE FROM uni_sql WHERE id = 3";
                Moved.Prepare();
                Moved.Connection = Other;
                Moved.Prepare();
                Moved.Execute();
                Assert.Equal(1, Moved.RowsAffected);
                Connection.Disconnect();
                Assert.True(Moved.Prepared);
                Other.Disconnect();
                Assert.False(Moved.Prepared);
                Moved.Free();
                Other.Dispose();
                RunScript(Connection);
                RunBlobs(Connection, "BLOB");
                RunEncryption(Connection, "TEXT", "BLOB");
                RunMonitor(Connection);
                RunPrepared(Connection);
                RunLoader(Connection, "uni_load");
                RunMetaData(Connection, Nom => Nom, "sqlite_autoindex_uni_meta_1");
                RunAutoCommitOff(() => new TUniConnection(null) { ProviderName = "SQLite", Database = FileName, LoginPrompt = false });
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
