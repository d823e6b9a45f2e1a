/*
 * These tests cover the SQLite engine, from the raw connection up to a data set. Connect opens a
 * database file, Execute runs one statement on a new command, and Select reads all rows through a
 * new record set. The tests that use a file give it a unique temporary name and, in finally,
 * disconnect, free the connection and delete the file. The nested classes hand the SQLite
 * connection, command, record set and data set service to the generic components, so a TLiteQuery
 * on a TLiteDAConnection can edit rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Devart.Dac;
using Devart.SQLiteDac;
using Devart.SQLiteDac.Units;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The SQLite engine over Debian's libsqlite3: a connection on a file database, commands with
    /// parameters, and a record set that fetches the rows into the in-memory record engine.
    /// </summary>
    public class SQLiteTests
    {
        // The SQLite classes as a provider hands them to the data access components.
        private class TLiteDAConnection : TCustomDAConnection
        {
            protected override TCRConnection.ConnectionClass GetIConnectionClass() { return TSQLiteConnection.SqliteConnectionMeta.Instance; }
            protected override TCRCommand.CommandClass GetICommandClass() { return TSQLiteCommand.SqliteCommandMeta.Instance; }
            /// <summary>
            /// Connection and command classes come from shared Instance objects, while each call
            /// here builds a new record set factory.
            /// </summary>
            protected override TCRRecordSet.RecordSetClass GetIRecordSetClass() { return new LiteRecordSetRef(); }
        }

        /// <summary>
        /// Factory that stores TSQLiteRecordSet's type handle and builds a new record set on each
        /// CreateInstance.
        /// </summary>
        private class LiteRecordSetRef : TCRRecordSet.RecordSetClass
        {
            public LiteRecordSetRef() { FInstanceTypeHandle = typeof(TSQLiteRecordSet).TypeHandle; }
            public override object CreateInstance() { return new TSQLiteRecordSet(); }
        }

        private class LiteServiceRef : TDADataSetService.DataSetServiceFactory
        {
            public LiteServiceRef() { FInstanceTypeHandle = typeof(TCustomLiteDataSetService).TypeHandle; }
            /// <summary>
            /// The service is created for the data set that asks for it, which is passed as AOwner.
            /// </summary>
            public override object CreateInstance(Devart.Dac.TMemDataSet AOwner) { return new TCustomLiteDataSetService(AOwner); }
        }

        private class TLiteQuery : TCustomDADataSet
        {
            protected override TDataSetService.DataSetServiceFactory GetDataSetServiceClass() { return new LiteServiceRef(); }
        }

        private static TSQLiteConnection Connect(string FileName)
        {
            TSQLiteConnection Connection = new TSQLiteConnection();
            // Forcing creation lets the connect succeed on a temp path that has no file yet.
            Connection.SetProp(LiteClassesUni.prForceCreateDatabase, true);
            Connection.SetProp(38, FileName);
            Connection.Connect("");
            return Connection;
        }

        private static void Execute(TSQLiteConnection Connection, string SQL, params object[] Values)
        {
            // Values are given in the order the parameters appear in SQL, as the inserts below
            // pass :ID, :NAME, :PRICE.
            CRAccessHelper.Execute(Connection, new TSQLiteCommand(), SQL, Values);
        }

        private static List<object[]> Select(TSQLiteConnection Connection, string SQL)
        {
            return CRAccessHelper.Select(Connection, new TSQLiteRecordSet(), SQL);
        }

        [Fact]
        public void RowsInsertedWithParametersAreReadBackThroughTheRecordSet()
        {
            // The "N" format gives 32 hex digits without hyphens, so each test gets a file of its
            // own and no state is shared.
            string FileName = Path.Combine(Path.GetTempPath(), "sqlite-" + Guid.NewGuid().ToString("N") + ".db");
            TSQLiteConnection Connection = Connect(FileName);
            try
            {
                Assert.True(Connection.GetConnected());
                Execute(Connection, "CREATE TABLE ITEMS (ID INTEGER PRIMARY KEY, NAME VARCHAR(20), PRICE DOUBLE)");
                // Rows go in out of key order (2 before 1), so only the ORDER BY below puts alpha
                // first.
                Execute(Connection, "INSERT INTO ITEMS (ID, NAME, PRICE) VALUES (:ID, :NAME, :PRICE)", 2, "bravo", 2.5);
                Execute(Connection, "INSERT INTO ITEMS (ID, NAME, PRICE) VALUES (:ID, :NAME, :PRICE)", 1, "alpha", 1.25);
                // PRICE is a literal NULL here, so only two values are bound.
                Execute(Connection, "INSERT INTO ITEMS (ID, NAME, PRICE) VALUES (:ID, :NAME, NULL)", 3, "charlie");

                List<object[]> Rows = Select(Connection, "SELECT ID, NAME, PRICE FROM ITEMS ORDER BY ID");
                Assert.Equal(3, Rows.Count);
                // The whole row is compared element by element, so ID must come back as an int and
                // PRICE as a double.
                Assert.Equal(new object[] { 1, "alpha", 1.25 }, Rows[0]);
                Assert.Equal(new object[] { 2, "bravo", 2.5 }, Rows[1]);
                Assert.Equal(3, Convert.ToInt32(Rows[2][0]));
                // A NULL column may arrive either as null or as DBNull.
                Assert.True(Rows[2][2] == null || Rows[2][2] is DBNull);
            }
            finally
            {
                Connection.Disconnect();
                Connection.Free();
                File.Delete(FileName);
            }
        }

        [Fact]
        public void AnSQLiteErrorIsRaisedWithItsCodeAndMessage()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "sqlite-" + Guid.NewGuid().ToString("N") + ".db");
            TSQLiteConnection Connection = Connect(FileName);
            try
            {
                ESQLiteError E = Assert.Throws<ESQLiteError>(() => Execute(Connection, "SELECT * FROM MISSING"));
                // 1 is SQLite's generic error result code.
                Assert.Equal(1, E.ErrorCode);
                Assert.Contains("no such table", E.Message);
            }
            finally
            {
                Connection.Disconnect();
                Connection.Free();
                File.Delete(FileName);
            }
        }
        [Fact]
        public void EditsPostedThroughADataSetAreWrittenToTheTable()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "sqlite-" + Guid.NewGuid().ToString("N") + ".db");
            TSQLiteConnection Connection = Connect(FileName);
            // These rows go in through the low-level connection before the data set's own
            // connection opens the same file.
            Execute(Connection, "CREATE TABLE ITEMS (ID INTEGER PRIMARY KEY, NAME VARCHAR(20))");
            Execute(Connection, "INSERT INTO ITEMS (ID, NAME) VALUES (1, 'alpha')");
            Execute(Connection, "INSERT INTO ITEMS (ID, NAME) VALUES (2, 'bravo')");
            TLiteDAConnection DAConnection = new TLiteDAConnection();
            TLiteQuery Query = new TLiteQuery();
            try
            {
                DAConnection.Database = FileName;
                DAConnection.Connect();
                Query.Connection = DAConnection;
                Query.SQL.Text = "SELECT ID, NAME FROM ITEMS ORDER BY ID";
                Query.Open();
                // Open leaves the cursor on the first row (ID 1), so this edit renames alpha.
                Query.Edit();
                Query.FieldByName("NAME").AsString = "ALPHA";
                Query.Post();
                Query.Append();
                Query.FieldByName("ID").AsInteger = 3;
                Query.FieldByName("NAME").AsString = "charlie";
                Query.Post();
                // Locate with no options moves to the row whose ID is 2, so the Delete removes
                // bravo.
                Assert.True(Query.Locate("ID", 2, 0));
                Query.Delete();

                // The rows are read back through the first connection, which shows the edits
                // reached the file itself.
                List<object[]> Rows = Select(Connection, "SELECT ID, NAME FROM ITEMS ORDER BY ID");
                Assert.Equal(2, Rows.Count);
                Assert.Equal(new object[] { 1, "ALPHA" }, Rows[0]);
                Assert.Equal(new object[] { 3, "charlie" }, Rows[1]);
            }
            finally
            {
                // The query closes before its connection, and both connections close before the
                // file is deleted.
                Query.Close();
                DAConnection.Disconnect();
                Connection.Disconnect();
                Connection.Free();
                File.Delete(FileName);
            }
        }

        [Fact]
        public void MappingRulesWrittenAsTextAreAddedToAConnectionsRules()
        {
            new TSQLiteRecordSet().Free(); // registers the SQLite type names
            // The rules are parsed against a connection that is never connected.
            TDAConnectionMapRules Rules = new TDAConnectionMapRules(new TLiteDAConnection());
            // blanks around the mapping symbol are allowed
            Rules.AddRules("Integer->String(20); Real -> Float");
            // The rule's DBType must match the one the type map holds for the name "Integer".
            Assert.Equal(Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.FindTypeInfo("Integer", 0).DBType, Rules[0].DBType);
            Assert.Equal(Borland.Vcl.TFieldType.ftString, Rules[0].FieldType);
            // The length comes from the "(20)" after String.
            Assert.Equal(20, Rules[0].FieldLength);
            Assert.Equal(Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.FindTypeInfo("Real", 0).DBType, Rules[1].DBType);
            Assert.Equal(Borland.Vcl.TFieldType.ftFloat, Rules[1].FieldType);
        }

        [Fact]
        public void ABinaryValueLongerThanItsDeclaredLengthIsCutToIt()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "sqlite-" + Guid.NewGuid().ToString("N") + ".db");
            TSQLiteConnection Connection = Connect(FileName);
            try
            {
                Execute(Connection, "CREATE TABLE CODES (ID INTEGER PRIMARY KEY, CODE BINARY(4))");
                // SQLite does not enforce declared lengths, so all six bytes are stored.
                Execute(Connection, "INSERT INTO CODES (ID, CODE) VALUES (1, X'010203040506')");

                List<object[]> Rows = Select(Connection, "SELECT ID, CODE FROM CODES");
                Assert.Single(Rows);
                Assert.Equal(1, Convert.ToInt32(Rows[0][0]));
                // Only the first four bytes are kept, matching BINARY(4).
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, (byte[])Rows[0][1]);
            }
            finally
            {
                Connection.Disconnect();
                Connection.Free();
                File.Delete(FileName);
            }
        }
    }
}
