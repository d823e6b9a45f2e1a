/*
 * Checks the IbDac and UniDac components against Firebird database files that each test creates in
 * the temp directory and deletes in a finally block. The first test and the events test drive
 * IbDac's TGDSConnection, transaction, command and record set directly, through the local Execute
 * and Select helpers and CRAccessHelper. The others open a TUniConnection from NewUniConnection
 * over the provider named InterBase and run queries, scripts, loaders, metadata reads, pooling and
 * procedure calls, several of them through shared checks in UniDacTests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Devart.Dac;
using Devart.IbDac;
using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// Firebird's embedded engine (Debian's firebird3.0-server-core) through its client library
    /// (libfbclient2) on a database file the connection creates: IbDac's own connection,
    /// transaction, command and record set, then the universal components over the provider named
    /// InterBase (with the checks of UniDacTests that it calls, the provider's macros and a connect
    /// string's charset).
    /// </summary>
    public class IbDacTests
    {
        /// <summary>
        /// Only a path is built, no file: the GUID in its "N" form keeps each database apart from
        /// any other file in the temp directory, and the callers delete the file in their finally
        /// blocks.
        /// </summary>
        private static string NewDatabase()
        {
            return Path.Combine(Path.GetTempPath(), "ibdac-" + Guid.NewGuid().ToString("N") + ".fdb");
        }

        /// <summary>
        /// A new database file, created through IbDac's connection.
        /// </summary>
        private static string CreatedDatabase(string Clause = null)
        {
            // The creating connection is disconnected and freed at once, so only the file is left
            // for the universal connections to open; Clause, when given, goes in as the
            // connection's params text, as "DEFAULT CHARACTER SET UTF8" does for the UTF8 tests.
            string FileName = NewDatabase();
            TGDSConnection Creator = new TGDSConnection();
            Creator.SetDatabase(FileName);
            Creator.SetUsername("SYSDBA");
            if (Clause != null)
                Creator.SetParams(new Borland.Vcl.TStringList { Text = Clause });
            Creator.CreateDatabase();
            Creator.Disconnect();
            Creator.Free();
            return FileName;
        }

        /// <summary>
        /// The command runs in the connection's internal transaction, so the caller must have
        /// started that transaction and is the one that commits or rolls it back.
        /// </summary>
        private static void Execute(TGDSConnection Connection, string SQL, params object[] Values)
        {
            TGDSCommand Command = new TGDSCommand();
            Command.SetConnection(Connection);
            Command.SetTransaction(Connection.GetInternalTransaction());
            // ParseSQL's result, not the raw text, becomes the command's SQL, and it fills Params
            // in the order the placeholders appear, so Values must follow that order: for "UPDATE
            // ITEMS SET NAME = :NAME WHERE ID = :ID" the values are "BRAVO" then 2.
            Command.SetSQL(Command.ParseSQL(SQL, Command.Params, true, ""));
            for (int i = 0; i < Values.Length; i++)
            {
                // The runtime type picks the code from MemDataTypes: 1 gives Integer, 1.25 Float,
                // a DateTime DateTime, and "alpha" or any other value String.
                Command.Params[i].SetDataType(Values[i] is int ? MemDataTypes.Integer : Values[i] is double ? MemDataTypes.Float
                    : Values[i] is DateTime ? MemDataTypes.DateTime : MemDataTypes.String);
                Command.Params[i].SetValue(Values[i]);
            }
            Command.Execute(1);
            Command.Free();
        }

        /// <summary>
        /// The record set gets the internal transaction before CRAccessHelper.Select connects,
        /// opens and frees it, so the caller must start that transaction first.
        /// </summary>
        private static List<object[]> Select(TGDSConnection Connection, string SQL)
        {
            TGDSRecordSet RecordSet = new TGDSRecordSet();
            RecordSet.SetTransaction(Connection.GetInternalTransaction());
            return CRAccessHelper.Select(Connection, RecordSet, SQL);
        }

        /// <summary>
        /// Type codes passed to SetDataType, named for the four kinds of value Execute binds.
        /// </summary>
        private static class MemDataTypes
        {
            public const ushort String = 1, Integer = 4, Float = 5, DateTime = 8;
        }

        [Fact]
        public void RowsWrittenThroughIbDacAreReadBackUpdatedAndRolledBack()
        {
            // The database is created through the connection the test then uses, so that
            // connection stays attached for every step below.
            string FileName = NewDatabase();
            TGDSConnection Connection = new TGDSConnection();
            try
            {
                Connection.SetDatabase(FileName);
                Connection.SetUsername("SYSDBA");
                Connection.CreateDatabase();
                // One transaction object serves every step: each StartTransaction below follows
                // the Commit or Rollback of the one before.
                TCRTransaction Transaction = Connection.GetInternalTransaction();
                Transaction.StartTransaction();
                Execute(Connection, "CREATE TABLE ITEMS (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(20), PRICE DOUBLE PRECISION, MADE TIMESTAMP)");
                // The table is committed before the rows go in, in a transaction of their own.
                Transaction.Commit();

                Transaction.StartTransaction();
                // 2024-02-29 13:45:10, a leap day with seconds, must come back whole; row 2 gets
                // its NULL price as a literal in the SQL, not through a parameter.
                Execute(Connection, "INSERT INTO ITEMS (ID, NAME, PRICE, MADE) VALUES (:ID, :NAME, :PRICE, :MADE)", 1, "alpha", 1.25, new DateTime(2024, 2, 29, 13, 45, 10));
                Execute(Connection, "INSERT INTO ITEMS (ID, NAME, PRICE) VALUES (:ID, :NAME, NULL)", 2, "bravo");
                Execute(Connection, "UPDATE ITEMS SET NAME = :NAME WHERE ID = :ID", "BRAVO", 2);
                Transaction.Commit();

                // The DELETE is rolled back, so the SELECT below must still find both committed
                // rows.
                Transaction.StartTransaction();
                Execute(Connection, "DELETE FROM ITEMS");
                Transaction.Rollback();

                Transaction.StartTransaction();
                List<object[]> Rows = Select(Connection, "SELECT ID, NAME, PRICE, MADE FROM ITEMS ORDER BY ID");
                Assert.Equal(2, Rows.Count);
                Assert.Equal(new object[] { 1, "alpha", 1.25 }, new[] { Rows[0][0], Rows[0][1], Rows[0][2] });
                // The timestamp goes through Convert.ToDateTime, since the value read back is not
                // taken to be a DateTime already.
                Assert.Equal(new DateTime(2024, 2, 29, 13, 45, 10), Convert.ToDateTime(Rows[0][3]));
                Assert.Equal("BRAVO", Rows[1][1]);
                // Row 2's price was written as NULL, which may read back as null or as DBNull.
                Assert.True(Rows[1][2] == null || Rows[1][2] is DBNull);

                // ID 1 already exists, so this insert breaks the primary key and fails with error
                // code -803.
                EIBCError E = Assert.Throws<EIBCError>(() => Execute(Connection, "INSERT INTO ITEMS (ID) VALUES (1)"));
                Assert.Equal(-803, E.ErrorCode);
                // the provider's own message has its text, not its resource key
                Assert.Equal("The SQL text is empty", Assert.ThrowsAny<Exception>(() => Execute(Connection, " ")).Message);
                // a statement goes to the client as a C string, the zero that ends it included
                Assert.Equal(new byte[] { 0x41, 0 }, Devart.IbDac.Units.IBCCallUni.StringToPtrGDS("A", true));
                // This rollback ends the transaction the reads and the refused statements ran in,
                // leaving nothing open before Disconnect.
                Transaction.Rollback();
            }
            finally
            {
                // The connection is ended before its database file is deleted.
                Connection.Disconnect();
                Connection.Free();
                File.Delete(FileName);
            }
        }

        [Fact]
        public void QueryOnTheProviderNamedInterBaseReadsWhatItsStatementsWrote()
        {
            string FileName = CreatedDatabase();
            // NewUniConnection returns an unopened connection; the Connect below opens it before
            // the shared checks run.
            TUniConnection Connection = NewUniConnection(FileName);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Connect();
                // The shared checks run one after another on this one connection and database, so
                // the tables they make stay beside the ones made here.
                UniDacTests.RunPrepared(Connection);
                UniDacTests.RunDefaults(Connection, "UNI_DEFAULTS");
                UniDacTests.RunLongStrings(Connection, "UNI_LONGS");
                UniDacTests.RunJoin(Connection);
                UniDacTests.RunMasterDetail(Connection);
                UniDacTests.RunSQL(Connection);
                UniDacTests.RunLoader(Connection, "UNI_LOAD");
                UniDacTests.RunScript(Connection);
                UniDacTests.RunBlobs(Connection, "BLOB SUB_TYPE BINARY");
                UniDacTests.RunEncryption(Connection, "BLOB SUB_TYPE TEXT", "BLOB SUB_TYPE BINARY");
                Query.Connection = Connection;
                // a key a BEFORE INSERT trigger fills from a generator, which KeyGenerator names (as unquoted in SQL); an identity column
                // (nom quoted: the refused row's message names it as RunServerKey writes it)
                foreach (string SQL in new[] { "CREATE TABLE UNI_TRIGGER_KEY (ID INTEGER NOT NULL PRIMARY KEY, \"nom\" VARCHAR(20) NOT NULL, NOTE VARCHAR(20))",
                    "CREATE GENERATOR G_TRIGGER_KEY", "CREATE TRIGGER T_TRIGGER_KEY FOR UNI_TRIGGER_KEY BEFORE INSERT AS BEGIN IF (NEW.ID IS NULL) THEN NEW.ID = GEN_ID(G_TRIGGER_KEY, 1); END",
                    "INSERT INTO UNI_TRIGGER_KEY (\"nom\", NOTE) VALUES ('a', '1')",
                    "CREATE TABLE UNI_IDENTITY_KEY (ID INTEGER GENERATED BY DEFAULT AS IDENTITY PRIMARY KEY, \"nom\" VARCHAR(20) NOT NULL, NOTE VARCHAR(20))",
                    "INSERT INTO UNI_IDENTITY_KEY (\"nom\", NOTE) VALUES ('a', '1')" })
                {
                    // The statements run in array order: the trigger needs its table and
                    // generator, and each INSERT needs its table, so each key table holds one row
                    // before RunServerKey.
                    Query.SQL.Text = SQL;
                    Query.ExecSQL();
                }
                UniDacTests.RunServerKey(Connection, "UNI_TRIGGER_KEY", Key => { Key.KeyFields = "id"; Key.SpecificOptions["KeyGenerator"] = "g_trigger_key"; });
                // the identity's key is learned through its own generator (nothing gives the INSERT's RETURNING back)
                Query.SQL.Text = "SELECT RDB$GENERATOR_NAME FROM RDB$RELATION_FIELDS WHERE RDB$RELATION_NAME = 'UNI_IDENTITY_KEY' AND RDB$FIELD_NAME = 'ID'";
                // The identity column's generator has a name the server chose, so it is read from
                // RDB$RELATION_FIELDS for column ID of UNI_IDENTITY_KEY and then given to
                // KeyGenerator.
                Query.Open();
                string Generator = Query.Fields[0].AsString;
                Query.Close();
                UniDacTests.RunServerKey(Connection, "UNI_IDENTITY_KEY", Key => { Key.KeyFields = "id"; Key.SpecificOptions["KeyGenerator"] = Generator; });
                Query.SQL.Text = "CREATE TABLE UNI_ITEMS (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(20), MADE DATE, NOTE BLOB SUB_TYPE TEXT)";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO UNI_ITEMS (ID, NAME, MADE, NOTE) VALUES (:ID, :NAME, :MADE, :NOTE)";
                // Row 1 gets every column; for row 2 only ID changes, and Clear on the other three
                // parameters writes NULL into NAME, MADE and NOTE.
                Query.ParamByName("ID").AsInteger = 1;
                Query.ParamByName("NAME").AsString = "alpha";
                Query.ParamByName("MADE").AsDateTime = (Borland.Delphi.TDateTime)new DateTime(2024, 2, 29);
                Query.ParamByName("NOTE").AsMemo = "mûres";
                Query.ExecSQL();
                // RowsAffected counts the one row the INSERT wrote.
                Assert.Equal(1, Query.RowsAffected);
                Query.ParamByName("ID").AsInteger = 2;
                foreach (string Name in new[] { "NAME", "MADE", "NOTE" })
                    Query.ParamByName(Name).Clear();
                Query.ExecSQL();
                // A new SQL text gives a new parameter list, so NAME and ID are set again by name.
                Query.SQL.Text = "UPDATE UNI_ITEMS SET NAME = :NAME WHERE ID = :ID";
                Query.ParamByName("NAME").AsString = "Poires d'été";
                Query.ParamByName("ID").AsInteger = 1;
                Query.ExecSQL();

                // The cursor starts on ID 1, whose NAME the UPDATE changed; Next moves to ID 2,
                // whose NOTE the Edit and Post turn from NULL into "pêches".
                Query.SQL.Text = "SELECT ID, NAME, NOTE FROM UNI_ITEMS ORDER BY ID";
                Query.Open();
                Assert.Equal("Poires d'été", Query.FieldByName("NAME").AsString);
                Query.Next();
                Query.Edit();
                Query.FieldByName("NOTE").AsString = "pêches";
                Query.Post();
                Query.Close();
                // after a query (its transaction still running, its Post in it)
                Connection.StartTransaction();
                Query.SQL.Text = "DELETE FROM UNI_ITEMS";
                Query.ExecSQL();
                // Both rows are deleted, then the rollback brings them back for the reads that
                // follow.
                Assert.Equal(2, Query.RowsAffected);
                Connection.Rollback();

                // MADE is cast to VARCHAR(10) so the date reads as the server's text "2024-02-29"
                // rather than through a client date format.
                Query.SQL.Text = "SELECT ID, NAME, CAST(MADE AS VARCHAR(10)) AS MADE, NOTE FROM UNI_ITEMS ORDER BY ID";
                Query.Open();
                Assert.Equal(1, Query.Fields[0].AsInteger);
                Assert.Equal("2024-02-29", Query.FieldByName("MADE").AsString);
                Assert.Equal("mûres", Query.FieldByName("NOTE").AsString);
                Query.Next();
                // Row 2 keeps the NULLs of its INSERT, except NOTE, which its Post filled.
                Assert.True(Query.FieldByName("NAME").IsNull);
                Assert.Equal("pêches", Query.FieldByName("NOTE").AsString);
                Assert.True(Query.FieldByName("MADE").IsNull);
                Query.Next();
                // Eof after two rows shows the rolled-back DELETE left exactly the two rows.
                Assert.True(Query.Eof);
                Query.Close();
                // AS in a select list opens no block: the parameter after it is still a parameter
                Query.SQL.Text = "SELECT NAME AS N FROM UNI_ITEMS WHERE ID = :ID";
                Query.ParamByName("ID").AsInteger = 1;
                Query.Open();
                Assert.Equal("Poires d'été", Query.FieldByName("N").AsString);
                Query.Close();

                // the provider's condition and a macro under the condition InterBase
                TUniMacro Macro = (TUniMacro)Connection.get_Macros().Add();
                // The macro's condition names the provider, so {QUI} becomes NAME, and {if
                // INTERBASE} keeps the DESC branch: of IDs 1 and 2 the first row read is 2, and
                // the second field's name is NAME, the macro's value.
                Macro.Name = "QUI";
                Macro.Value = "NAME";
                Macro.Condition = "InterBase";
                Query.SQL.Text = "SELECT ID, {QUI} FROM UNI_ITEMS {if INTERBASE} ORDER BY ID DESC {else} ORDER BY ID {endif}";
                Query.Open();
                Assert.Equal(2, Query.Fields[0].AsInteger);
                Assert.Equal("NAME", Query.Fields[1].FieldName);
                Query.Close();

                Query.SQL.Text = "SELECT * FROM MISSING";
                // A missing table fails at Open with an EUniError that carries the server's "Table
                // unknown".
                Assert.Contains("Table unknown", Assert.Throws<EUniError>(() => Query.Open()).Message);
                // Names are given upper-cased, as the server stores a name written unquoted.
                UniDacTests.RunMetaData(Connection, Nom => Nom.ToUpperInvariant(), "PK_UNI_META");
                // a table name given quoted is the name as written
                Query.SQL.Text = "CREATE TABLE \"Mixed\" (\"a.b\" INTEGER)";
                Query.ExecSQL();
                // The table and column come back as written, "Mixed" and "a.b", read together as
                // one string for the one row.
                Assert.Equal(new[] { "Mixed a.b" }, UniDacTests.MetaData(Connection, "Columns", "TABLE_NAME=\"Mixed\"", "TABLE_NAME", "COLUMN_NAME"));
                // a closed metadata's read transaction is committed under AutoCommit, as a query's is
                Assert.False(Connection.InTransaction);
                // a metadata read left open (fetched 25 rows at a time) keeps its cursor while another
                // metadata read, then a query, opens and closes in its transaction
                int Count = UniDacTests.MetaData(Connection, "Columns", "", "COLUMN_NAME").Length, Read = 0;
                // Count, read in one pass just above, is the number of columns over all tables;
                // this second read of the same kind stays open across the reads below.
                TUniMetaData Columns = new TUniMetaData(null) { Connection = Connection, MetaDataKind = "Columns" };
                try
                {
                    Columns.Open();
                    UniDacTests.MetaData(Connection, "Tables", "", "TABLE_NAME");
                    // Open stood on the first column and this Next moves to the second, so the
                    // loop counts the rest: Read ends at Count - 1.
                    Columns.Next();
                    Query.SQL.Text = "SELECT ID FROM UNI_ITEMS";
                    Query.Open();
                    Query.Close();
                    for (; !Columns.Eof; Columns.Next())
                        Read++;
                }
                finally
                {
                    // Freed in finally, so a failure in the reads above still releases the open
                    // metadata read.
                    Columns.Free();
                }
                // More than 25 columns means the open read fetched more than once, so its cursor
                // had to outlive the reads run meanwhile.
                Assert.True(Count > 25);
                Assert.Equal(Count - 1, Read);
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
                File.Delete(FileName);
            }
        }

        /// <summary>
        /// In a database whose default character set is UTF8, an accented encrypted memo (a text
        /// blob) is stored and reads back, with and without UseUnicode.
        /// </summary>
        [Fact]
        public void AnEncryptedMemoInAUtf8DatabaseReadsBack()
        {
            // The database's default character set is UTF8, set through the creating connection's
            // params.
            string FileName = CreatedDatabase("DEFAULT CHARACTER SET UTF8");
            TUniConnection Connection = NewUniConnection(FileName);
            TUniQuery Query = new TUniQuery(null) { Connection = Connection };
            try
            {
                foreach (string UseUnicode in new[] { "True", "False" })
                {
                    // Disconnecting first makes the changed UseUnicode apply when the connection
                    // next opens.
                    Connection.Disconnect();
                    Connection.SpecificOptions["UseUnicode"] = UseUnicode;
                    UniDacTests.RunEncryption(Connection, "BLOB SUB_TYPE TEXT", "BLOB SUB_TYPE BINARY");
                    // uni_secret is dropped after each pass so the next pass finds no table of
                    // that name.
                    Query.SQL.Text = "DROP TABLE uni_secret";
                    Query.ExecSQL();
                }
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
                File.Delete(FileName);
            }
        }

        /// <summary>
        /// The second connection's transaction waits a second for the row's lock.
        /// </summary>
        [Fact]
        public void AnEditRereadsItsRowAndLocksItUnderPessimisticLocking()
        {
            string FileName = CreatedDatabase();
            try
            {
                // The factory hands RunEditLocks a new, unopened connection on the same file each
                // time it is called, so more than one connection can work on the same row.
                UniDacTests.RunEditLocks(() => NewUniConnection(FileName), null);
            }
            finally
            {
                File.Delete(FileName);
            }
        }

        [Fact]
        public void WithAutoCommitOffTheStatementsStayInOneTransaction()
        {
            string FileName = CreatedDatabase();
            try
            {
                // Every connection the factory makes opens the same file.
                UniDacTests.RunAutoCommitOff(() => NewUniConnection(FileName));
            }
            finally
            {
                File.Delete(FileName);
            }
        }

        private static TUniConnection NewUniConnection(string FileName)
        {
            // The connection is returned unopened; LoginPrompt is off so Connect asks for nothing,
            // and Charset UTF8 with UseUnicode True are defaults that some tests change before
            // connecting.
            TUniConnection Connection = new TUniConnection(null);
            Connection.ProviderName = "InterBase";
            Connection.Database = FileName;
            Connection.Username = "SYSDBA";
            Connection.LoginPrompt = false;
            Connection.SpecificOptions["Charset"] = "UTF8";
            Connection.SpecificOptions["UseUnicode"] = "True";
            return Connection;
        }

        private static string ReadNames(TUniQuery Query)
        {
            // Names come in ID order, each followed by ';': rows 1 'un' and 2 'deux' give
            // "un;deux;", an empty table "".
            Query.SQL.Text = "SELECT NAME FROM UNI_AUTO ORDER BY ID";
            Query.Open();
            string Result = "";
            for (; !Query.Eof; Query.Next())
                Result += Query.Fields[0].AsString + ";";
            Query.Close();
            return Result;
        }

        /// <summary>
        /// Under AutoCommit (the default) an INSERT and an Edit/Post run after a SELECT left open
        /// are committed: a second connection sees them, and they are there after a reconnect; once the
        /// SELECTs are closed, the table can be dropped.
        /// </summary>
        [Fact]
        public void RowsWrittenAfterAQueryAreCommittedUnderAutoCommit()
        {
            string FileName = CreatedDatabase();
            TUniConnection Connection = NewUniConnection(FileName);
            TUniConnection Other = NewUniConnection(FileName);
            TUniQuery Query = new TUniQuery(null);
            TUniQuery Select = new TUniQuery(null);
            TUniQuery OtherQuery = new TUniQuery(null);
            try
            {
                // Query writes and Select reads on the same connection; OtherQuery reads through a
                // second connection, which sees only committed rows.
                Query.Connection = Connection;
                Select.Connection = Connection;
                OtherQuery.Connection = Other;
                Query.SQL.Text = "CREATE TABLE UNI_AUTO (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(20))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO UNI_AUTO (ID, NAME) VALUES (1, 'un')";
                Query.ExecSQL();
                Select.SQL.Text = "SELECT ID, NAME FROM UNI_AUTO";
                // Select stays open from here until after the Post, so the INSERT and the Edit
                // below run while its read is still active.
                Select.Open();
                Query.SQL.Text = "INSERT INTO UNI_AUTO (ID, NAME) VALUES (2, 'deux')";
                Query.ExecSQL();
                // Select stands on row 1, so its NAME 'un' becomes "édité".
                Select.Edit();
                Select.FieldByName("NAME").AsString = "édité";
                Select.Post();
                Assert.Equal("édité;deux;", ReadNames(OtherQuery));
                Select.Close();
                // With Select closed and the connection dropped, the read below runs on a fresh
                // attachment and finds only what was committed.
                Connection.Disconnect();
                Assert.Equal("édité;deux;", ReadNames(Query));
                // the closed SELECTs' transactions are ended: the table can be dropped
                Query.SQL.Text = "DROP TABLE UNI_AUTO";
                Query.ExecSQL();
            }
            finally
            {
                Select.Free();
                Query.Free();
                OtherQuery.Free();
                Connection.Disconnect();
                Connection.Dispose();
                Other.Disconnect();
                Other.Dispose();
                File.Delete(FileName);
            }
        }

        /// <summary>
        /// A prepared TUniSQL, freed, leaves its table: a DROP TABLE of it goes through.
        /// </summary>
        [Fact]
        public void AFreedPreparedStatementLeavesItsTableToBeDropped()
        {
            string FileName = CreatedDatabase();
            TUniConnection Connection = NewUniConnection(FileName);
            TUniSQL SQL = new TUniSQL(null) { Connection = Connection };
            TUniQuery Query = new TUniQuery(null) { Connection = Connection };
            try
            {
                // The table is created under AutoCommit before the prepared INSERT uses it.
                Query.SQL.Text = "CREATE TABLE UNI_FREED (ID INTEGER)";
                Query.ExecSQL();
                SQL.SQL.Text = "INSERT INTO UNI_FREED (ID) VALUES (1)";
                // Prepared, executed, then freed: the DROP below goes through only if freeing
                // released what the statement held on the table.
                SQL.Prepare();
                SQL.Execute();
                SQL.Free();
                Query.SQL.Text = "DROP TABLE UNI_FREED";
                Query.ExecSQL();
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
                File.Delete(FileName);
            }
        }

        [Fact]
        public void CharsetOfAConnectStringReadsBackAndCarriesAccents()
        {
            string FileName = CreatedDatabase();
            TUniConnection First = new TUniConnection(null), Connection = new TUniConnection(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                // The whole connection is described by one string, with Charset and UseUnicode
                // among its keys.
                First.ConnectString = "Provider Name=InterBase;Database=" + FileName + ";User ID=SYSDBA;Login Prompt=False;Charset=UTF8;UseUnicode=True";
                Assert.Contains("Charset=UTF8", First.ConnectString);
                // a refused string leaves the connection as it was
                Assert.Contains("Unknown parameter Unknown", Assert.ThrowsAny<Exception>(() => First.ConnectString = "Provider Name=InterBase;Unknown=1").Message);
                Assert.Contains("Charset=UTF8", First.ConnectString);
                // The second connection takes its settings from the string the first reads back,
                // so Charset must survive that round trip to reach the server.
                Connection.ConnectString = First.ConnectString;
                Connection.Connect();
                Query.Connection = Connection;
                // NAME is ISO8859_1 on the server while the connection speaks UTF8, so the server
                // converts the text both ways.
                Query.SQL.Text = "CREATE TABLE CS_ITEMS (NAME VARCHAR(20) CHARACTER SET ISO8859_1)";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO CS_ITEMS (NAME) VALUES (:NAME)";
                Query.ParamByName("NAME").AsString = "Poires d'été";
                Query.ExecSQL();
                Query.SQL.Text = "SELECT NAME, CHAR_LENGTH(NAME) FROM CS_ITEMS";
                Query.Open();
                Assert.Equal("Poires d'été", Query.Fields[0].AsString);
                // 12 characters on the server (with no charset it would hold the 14 bytes of UTF-8)
                Assert.Equal(12, Query.Fields[1].AsInteger);
                Query.Close();
                // without UseUnicode too, a literal and a CHAR(10) value read without the blanks
                // that pad them (under UTF8 to four bytes a character)
                Connection.Disconnect();
                Connection.SpecificOptions["UseUnicode"] = "False";
                Connection.Connect();
                // CODE is CHAR(10) in UTF8, so the server pads "code" with blanks that the read
                // must drop.
                Query.SQL.Text = "CREATE TABLE CS_CODES (CODE CHAR(10) CHARACTER SET UTF8)";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO CS_CODES (CODE) VALUES (:CODE)";
                Query.ParamByName("CODE").AsString = "code";
                Query.ExecSQL();
                // 'ib' is a literal column of the SELECT, read back as "ib" with no padding.
                Query.SQL.Text = "SELECT 'ib', CODE FROM CS_CODES";
                Query.Open();
                Assert.Equal("ib", Query.Fields[0].AsString);
                Assert.Equal("code", Query.Fields[1].AsString);
                Query.Close();
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
                First.Dispose();
                File.Delete(FileName);
            }
        }

        /// <summary>
        /// Options.TrimFixedChar off keeps the blanks that pad a CHAR value to its length, in a database
        /// without a charset and in a UTF8 one without UseUnicode (whose CHAR comes padded to four bytes
        /// a character); on, they are cut.
        /// </summary>
        [Fact]
        public void TrimFixedCharOffKeepsTheBlanksOfACharValue()
        {
            // The checks run once on a database with no default charset and once on a UTF8 one,
            // each with its own file, connection and query.
            foreach (string Clause in new[] { null, "DEFAULT CHARACTER SET UTF8" })
            {
                string FileName = CreatedDatabase(Clause);
                TUniConnection Connection = NewUniConnection(FileName);
                TUniQuery Query = new TUniQuery(null) { Connection = Connection };
                // Reads every row as "CODE|literal;": with padding kept, "ab" in CHAR(10) gives
                // "ab" and 8 blanks, and 'xy' in CHAR(4) gives "xy" and 2 blanks.
                string Rows()
                {
                    Query.Open();
                    string Result = "";
                    for (; !Query.Eof; Query.Next())
                        Result += Query.Fields[0].AsString + "|" + Query.Fields[1].AsString + ";";
                    Query.Close();
                    return Result;
                }
                try
                {
                    // UseUnicode is on for the database without a charset and off for the UTF8
                    // one.
                    Connection.SpecificOptions["UseUnicode"] = Clause == null ? "True" : "False";
                    Query.SQL.Text = "CREATE TABLE UNI_FIXED (CODE CHAR(10))";
                    Query.ExecSQL();
                    Query.SQL.Text = "INSERT INTO UNI_FIXED (CODE) VALUES (:CODE)";
                    // Only the UTF8 database gets the accented code, which comes after "ab" in the
                    // ORDER BY below.
                    foreach (string Code in Clause == null ? new[] { "ab" } : new[] { "ab", "été" })
                    {
                        Query.ParamByName("CODE").AsString = Code;
                        Query.ExecSQL();
                    }
                    Query.SQL.Text = "SELECT CODE, CAST('xy' AS CHAR(4)) FROM UNI_FIXED ORDER BY CODE";
                    Query.Options.TrimFixedChar = false;
                    // "été" padded keeps ten characters in all, "été" and 7 blanks, as "ab" does.
                    Assert.Equal(Clause == null ? "ab        |xy  ;" : "ab        |xy  ;été       |xy  ;", Rows());
                    Query.Options.TrimFixedChar = true;
                    Assert.Equal(Clause == null ? "ab|xy;" : "ab|xy;été|xy;", Rows());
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

        [Fact]
        public void EventsPostedByAnotherConnectionReachTheAlerter()
        {
            // Listener creates the database and stays attached for the alerter; Poster is a second
            // attachment that posts the events.
            string FileName = NewDatabase();
            TGDSConnection Listener = new TGDSConnection();
            TGDSConnection Poster = new TGDSConnection();
            TGDSAlerter Alerter = new TGDSAlerter();
            try
            {
                Listener.SetDatabase(FileName);
                Listener.SetUsername("SYSDBA");
                Listener.CreateDatabase();
                Alerter.Connection = Listener;
                // Only E1 and E2 are registered, and OnEvent records each callback as
                // "name=count".
                Alerter.EventNames.Add("E1");
                Alerter.EventNames.Add("E2");
                List<string> Events = new List<string>();
                Alerter.OnEvent = (Name, Count) => Events.Add(Name + "=" + Count);
                Alerter.Start();
                Poster.SetDatabase(FileName);
                Poster.SetUsername("SYSDBA");
                Poster.Connect("");
                Poster.GetInternalTransaction().StartTransaction();
                // One block posts E1 twice and E2 once; posted events are delivered when the
                // transaction commits, so nothing is expected before the Commit.
                Execute(Poster, "EXECUTE BLOCK AS BEGIN POST_EVENT 'E1'; POST_EVENT 'E1'; POST_EVENT 'E2'; END");
                Poster.GetInternalTransaction().Commit();
                // the host's thread takes the alerter window's messages
                for (int i = 0; i < 100 && Events.Count < 2; i++)
                {
                    // Polling stops at two entries or after 100 rounds of 50 ms, about five
                    // seconds.
                    System.Threading.Thread.Sleep(50);
                    Borland.Vcl.tagMSG Msg;
                    // Every message waiting on this thread is taken and dispatched, which is how
                    // the alerter's window gets its notices.
                    while (Borland.Vcl.Units.Windows.PeekMessage(out Msg, 0, 0, 0, 1))
                        Borland.Vcl.Units.Windows.DispatchMessage(ref Msg);
                }
                // The callbacks' order is not fixed, so the entries are sorted; the two E1 posts
                // come as one callback with count 2.
                Events.Sort();
                Assert.Equal(new[] { "E1=2", "E2=1" }, Events);
            }
            finally
            {
                // The alerter stops before either connection goes away.
                Alerter.Stop();
                Poster.Disconnect();
                Listener.Disconnect();
                File.Delete(FileName);
            }
        }

        [Fact]
        public void WithPoolingTheSecondConnectIsServedByThePool()
        {
            string FileName = CreatedDatabase();
            TUniConnection Connection = NewUniConnection(FileName);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                // Pooling is set before the first Connect, so each Disconnect hands the internal
                // connection back to the pool.
                Connection.Pooling = true;
                TCRConnection[] Pooled = new TCRConnection[2];
                Query.Connection = Connection;
                // CURRENT_CONNECTION gives the server's attachment id, and the parameter shows the
                // query really runs: N 20 gives 40, then 21 gives 42.
                Query.SQL.Text = "SELECT CURRENT_CONNECTION AS C, CAST(:N AS INTEGER) * 2 AS TWICE FROM RDB$DATABASE";
                int[] Attachments = new int[2];
                for (int i = 0; i < 2; i++)
                {
                    Connection.Connect();
                    Query.ParamByName("N").AsInteger = 20 + i;
                    Query.Open();
                    Attachments[i] = Query.FieldByName("C").AsInteger;
                    Assert.Equal(40 + 2 * i, Query.FieldByName("TWICE").AsInteger);
                    Query.Close();
                    // The internal connection is taken while still connected, then checked after
                    // Disconnect to belong to a pool.
                    Pooled[i] = Connection.GetIConnection();
                    Connection.Disconnect();
                    Assert.False(Pooled[i].Pool == null);
                }
                // The second Connect got the same internal connection and the same server
                // attachment, so nothing was opened anew.
                Assert.Same(Pooled[0], Pooled[1]);
                Assert.Equal(Attachments[0], Attachments[1]);
                ((TCRLocalConnectionPool)Pooled[0].Pool).Clear();
                // The pool is cleared first so RunPooling starts with no connection left from the
                // loop above; its second statement ends a server attachment by id through the
                // monitoring table MON$ATTACHMENTS.
                UniDacTests.RunPooling(() => NewUniConnection(FileName), "SELECT CURRENT_CONNECTION, CAST(:N AS INTEGER) * 2 FROM RDB$DATABASE",
                    "DELETE FROM MON$ATTACHMENTS WHERE MON$ATTACHMENT_ID = :ID");
            }
            finally
            {
                Query.Free();
                Connection.Dispose();
                File.Delete(FileName);
            }
        }

        /// <summary>
        /// A script's own commands: SET TERM around a procedure whose body holds ';', then its call;
        /// SET SQL DIALECT, SET NAMES, CREATE DATABASE, CONNECT and SET AUTODDL, then a table made in
        /// the new database, which DROP DATABASE removes.
        /// </summary>
        [Fact]
        public void AScriptRunsItsOwnCommands()
        {
            // Other is only a path: the second script creates that database itself.
            string FileName = CreatedDatabase(), Other = NewDatabase();
            TUniConnection Connection = NewUniConnection(FileName);
            TUniScript Script = new TUniScript(null) { Connection = Connection };
            TUniQuery Query = new TUniQuery(null) { Connection = Connection };
            try
            {
                // SET TERM ^ makes ^ end a statement so the procedure body's ';' stay inside it,
                // and SET TERM ; ^ restores ';'; P_LOG(21) inserts 21 and 42, whose sum is 63.
                Script.SQL.Text = "CREATE TABLE T_LOG (N INTEGER);\nSET TERM ^ ;\n"
                    + "CREATE PROCEDURE P_LOG (A INTEGER) AS BEGIN INSERT INTO T_LOG VALUES (:A); INSERT INTO T_LOG VALUES (:A * 2); END^\n"
                    + "SET TERM ; ^\nEXECUTE PROCEDURE P_LOG(21);";
                Script.Execute();
                Query.SQL.Text = "SELECT SUM(N) FROM T_LOG";
                Query.Open();
                Assert.Equal(63, Query.Fields[0].AsInteger);
                Query.Close();

                // CONNECT moves the script's connection to the new database, and AUTODDL ON
                // commits CREATE TABLE so the INSERT after it finds T_NEW.
                Script.SQL.Text = "SET SQL DIALECT 3;\nSET NAMES UTF8;\nCREATE DATABASE '" + Other + "' USER 'SYSDBA' DEFAULT CHARACTER SET UTF8;\n"
                    + "CONNECT '" + Other + "' USER 'SYSDBA';\nSET AUTODDL ON;\nCREATE TABLE T_NEW (NOM VARCHAR(10));\nINSERT INTO T_NEW VALUES ('été');";
                Script.Execute();
                // Connection.Database now names the file CONNECT opened.
                Assert.Equal(Other, Connection.Database);
                Query.SQL.Text = "SELECT NOM FROM T_NEW";
                Query.Open();
                Assert.Equal("été", Query.Fields[0].AsString);
                Query.Close();
                // DROP DATABASE drops the database the connection is on, the one made above, which
                // removes its file.
                Script.SQL.Text = "DROP DATABASE;";
                Script.Execute();
                Assert.False(File.Exists(Other));
            }
            finally
            {
                Query.Free();
                Script.Dispose();
                Connection.Disconnect();
                Connection.Dispose();
                File.Delete(FileName);
                // File.Delete throws nothing for a missing file, so Other is deleted whether or
                // not DROP DATABASE ran.
                File.Delete(Other);
            }
        }

        /// <summary>
        /// COMMIT and ROLLBACK sent as statements end the transaction, AutoCommit off: a script runs
        /// past its COMMITs, whose rows another connection sees; ExecSQL("ROLLBACK") undoes an insert.
        /// </summary>
        [Fact]
        public void CommitAndRollbackStatementsEndTheTransaction()
        {
            string FileName = CreatedDatabase();
            TUniConnection Connection = NewUniConnection(FileName), Other = NewUniConnection(FileName);
            TUniScript Script = new TUniScript(null) { Connection = Connection };
            TUniQuery Query = new TUniQuery(null) { Connection = Connection }, OtherQuery = new TUniQuery(null) { Connection = Other };
            try
            {
                // The table is made under AutoCommit, before it is switched off.
                Query.SQL.Text = "CREATE TABLE UNI_AUTO (ID INTEGER, NAME VARCHAR(20))";
                Query.ExecSQL();
                Connection.AutoCommit = false;
                // COMMIT and COMMIT WORK each end the transaction inside the script, so the second
                // connection reads both rows.
                Script.SQL.Text = "INSERT INTO UNI_AUTO VALUES (1, 'un');\nCOMMIT;\nINSERT INTO UNI_AUTO VALUES (2, 'deux');\nCOMMIT WORK;";
                Script.Execute();
                Assert.Equal("un;deux;", ReadNames(OtherQuery));
                // under AutoDDL (the default) a DDL statement is committed: the INSERT after it finds its table
                Script.SQL.Text = "CREATE TABLE UNI_DDL (ID INTEGER);\nINSERT INTO UNI_DDL VALUES (1);";
                Script.Execute();
                // so is a RECREATE; SET GENERATOR (which the server gives no row count for) runs too
                Script.SQL.Text = "CREATE GENERATOR G_DDL;\nSET GENERATOR G_DDL TO 10;\nRECREATE TABLE UNI_RE (ID INTEGER);\nINSERT INTO UNI_RE VALUES (1);";
                Script.Execute();
                // With AutoDDL off the CREATE TABLE stays uncommitted, and the INSERT after it
                // cannot see the table.
                Script.SpecificOptions.set_Values("AutoDDL", "False");
                Script.SQL.Text = "CREATE TABLE UNI_NO_DDL (ID INTEGER);\nINSERT INTO UNI_NO_DDL VALUES (1);";
                Assert.Contains("Table unknown", Assert.ThrowsAny<Exception>(() => Script.Execute()).Message);
                // The rollback undoes the uncommitted CREATE TABLE before a new transaction
                // starts.
                Connection.Rollback();
                Connection.StartTransaction();
                Query.SQL.Text = "INSERT INTO UNI_AUTO VALUES (3, 'trois')";
                Query.ExecSQL();
                // ROLLBACK is sent as an ordinary statement and ends the transaction, so 'trois'
                // is gone and the names stay "un;deux;".
                Query.SQL.Text = "ROLLBACK";
                Query.ExecSQL();
                Assert.False(Connection.InTransaction);
                Assert.Equal("un;deux;", ReadNames(Query));
            }
            finally
            {
                Script.Dispose();
                Query.Free();
                OtherQuery.Free();
                Connection.Disconnect();
                Connection.Dispose();
                Other.Disconnect();
                Other.Dispose();
                File.Delete(FileName);
            }
        }

        /// <summary>
        /// An open query's Refresh after the connection's Rollback or Commit (which closed its cursor)
        /// reads the rows again.
        /// </summary>
        [Fact]
        public void RefreshAfterRollbackOrCommitRereadsTheRows()
        {
            string FileName = CreatedDatabase();
            TUniConnection Connection = NewUniConnection(FileName);
            TUniQuery Query = new TUniQuery(null) { Connection = Connection }, Select = new TUniQuery(null) { Connection = Connection };
            try
            {
                Query.SQL.Text = "CREATE TABLE UNI_AUTO (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(20))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO UNI_AUTO VALUES (1, 'un')";
                Query.ExecSQL();
                Select.SQL.Text = "SELECT NAME FROM UNI_AUTO ORDER BY ID";
                // The transaction starts before Select opens, so Select's cursor and the INSERT
                // below both belong to it.
                Connection.StartTransaction();
                Select.Open();
                Query.SQL.Text = "INSERT INTO UNI_AUTO VALUES (2, 'deux')";
                Query.ExecSQL();
                // The rollback undoes row 2 and closes Select's cursor; Refresh reads again and
                // finds the one committed row.
                Connection.Rollback();
                Select.Refresh();
                Assert.Equal(1, Select.RecordCount);
                Connection.StartTransaction();
                // Query still holds the INSERT of row 2, run again in a new transaction and
                // committed, so the next Refresh finds two rows.
                Query.ExecSQL();
                Connection.Commit();
                Select.Refresh();
                Assert.Equal(2, Select.RecordCount);
            }
            finally
            {
                Select.Free();
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
                File.Delete(FileName);
            }
        }

        /// <summary>
        /// A load over an existing key: with InsertMode imUpdateOrInsert the row is updated, with
        /// the default (imInsert) the load fails on the key.
        /// </summary>
        [Fact]
        public void ALoadOverAnExistingKeyUpdatesItsRowWithUpdateOrInsert()
        {
            string FileName = CreatedDatabase();
            TUniConnection Connection = NewUniConnection(FileName);
            TUniQuery Query = new TUniQuery(null) { Connection = Connection };
            // The loader writes into T_KEYS through the same connection the query uses.
            TUniLoader Loader = new TUniLoader(null) { Connection = Connection, TableName = "T_KEYS" };
            try
            {
                Query.SQL.Text = "CREATE TABLE T_KEYS (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(10))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO T_KEYS VALUES (1, 'old')";
                Query.ExecSQL();
                // The handler gives each Load its rows by row number: row 1 with the existing key
                // 1 and row 2 with the new key 2.
                Loader.set_OnPutData(Sender =>
                {
                    Loader.PutColumnData("ID", 1, 1);
                    Loader.PutColumnData("NAME", 1, "new");
                    Loader.PutColumnData("ID", 2, 2);
                    Loader.PutColumnData("NAME", 2, "two");
                });
                // Under the default insert mode key 1 conflicts and the message names the primary
                // key; it is upper-cased since only the word is checked, not its case.
                Assert.Contains("PRIMARY", Assert.ThrowsAny<Exception>(() => Loader.Load()).Message.ToUpperInvariant());
                Loader.SpecificOptions["InsertMode"] = "imUpdateOrInsert";
                // Update-or-insert rewrites row 1 and writes row 2; had the failed load already
                // written row 2, it is updated to the same value, so the result below holds either
                // way.
                Loader.Load();
                // LIST joins the "ID=NAME" pairs with a blank, in the ID order of the subquery.
                Query.SQL.Text = "SELECT LIST(ID || '=' || NAME, ' ') FROM (SELECT ID, NAME FROM T_KEYS ORDER BY ID)";
                Query.Open();
                Assert.Equal("1=new 2=two", Query.Fields[0].AsString);
            }
            finally
            {
                Loader.Free();
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
                File.Delete(FileName);
            }
        }

        [Fact]
        public void AProcedureCallGivesItsOutParameters()
        {
            string FileName = CreatedDatabase();
            TUniConnection Connection = NewUniConnection(FileName);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.Connect();
                Query.Connection = Connection;
                Query.SQL.Text = "CREATE PROCEDURE P_CALC (A INTEGER, B INTEGER) RETURNS (SOMME INTEGER, PRODUIT INTEGER) AS BEGIN SOMME = A + B; PRODUIT = A * B; END";
                Query.ExecSQL();
                // CreateProcCall builds the call to P_CALC with its input and output parameters;
                // the name is given in lower case.
                Query.CreateProcCall("p_calc");
                Query.ParamByName("A").AsInteger = 6;
                Query.ParamByName("B").AsInteger = 7;
                Query.Execute();
                // 6 + 7 = 13 and 6 × 7 = 42 come back in the output parameters.
                Assert.Equal(13, Query.ParamByName("SOMME").AsInteger);
                Assert.Equal(42, Query.ParamByName("PRODUIT").AsInteger);

                Query.SQL.Text = "EXECUTE PROCEDURE P_CALC(:A, :B)";
                Query.ParamByName("A").AsInteger = 2;
                Query.ParamByName("B").AsInteger = 5;
                // This first run has no output parameters declared; the two declared next receive
                // 2 + 5 = 7 and 2 × 5 = 10 on the second run.
                Query.ExecSQL();
                Query.Params.CreateParam(Borland.Vcl.TFieldType.ftInteger, "SOMME", Borland.Vcl.TParamType.ptOutput);
                Query.Params.CreateParam(Borland.Vcl.TFieldType.ftInteger, "PRODUIT", Borland.Vcl.TParamType.ptOutput);
                Query.ExecSQL();
                Assert.Equal(7, Query.ParamByName("SOMME").AsInteger);
                Assert.Equal(10, Query.ParamByName("PRODUIT").AsInteger);
                // with DescribeParams the outputs the server describes need not be declared
                Query.SpecificOptions["DescribeParams"] = "True";
                Query.SQL.Text = "EXECUTE PROCEDURE P_CALC(:A, :B)";
                Query.ParamByName("A").AsInteger = 3;
                Query.ParamByName("B").AsInteger = 4;
                Query.ExecSQL();
                // Inputs 3 and 4 give 7 and 12, in output parameters the query made from the
                // server's description.
                Assert.Equal(7, Query.ParamByName("SOMME").AsInteger);
                Assert.Equal(12, Query.ParamByName("PRODUIT").AsInteger);

                // A missing procedure fails when its call is built, and the message names it.
                Assert.Contains("P_MISSING", Assert.ThrowsAny<Exception>(() => Query.CreateProcCall("p_missing")).Message.ToUpperInvariant());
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
