/*
 * Tests run the ODBC connection, command and record set classes against the server that the shared
 * fixture starts, and check the class tree and meta-class results of the providers built on them.
 * Connect opens a connection on the fixture's port, and Execute runs a single statement whose
 * ":NAME" placeholders are bound by position. Reads go through one record buffer: allocate it,
 * rewind, call GetNextRecord until Eof, copy each field out as a variant, then free the buffer,
 * close and free the record set. Each test that connects disconnects in a finally block.
 */
using System;
using System.Collections.Generic;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The ODBC engine over unixODBC (libodbc.so.2) and Debian's PostgreSQL ODBC driver, on the
    /// PostgreSQL server that PgServer starts on loopback.
    /// </summary>
    public class ODBCTests : IClassFixture<PgServer>
    {
        /// <summary>
        /// The one fixture instance that xUnit shares across this class's tests; only its Port is
        /// read, in Connect.
        /// </summary>
        private readonly PgServer Server;

        public ODBCTests(PgServer Server)
        {
            this.Server = Server;
        }

        /// <summary>
        /// ParseSQL fills Command.Params from the placeholders in the order they appear, so
        /// Values[i] binds to the i-th placeholder. The Values must therefore follow the
        /// statement's placeholder order, not column order.
        /// </summary>
        private static void Execute(TODBCConnection Connection, string SQL, params object[] Values)
        {
            TODBCCommand Command = new TODBCCommand();
            Command.SetConnection(Connection);
            Command.SetSQL(SQL);
            Command.ParseSQL(SQL, Command.Params, true, "");
            for (int i = 0; i < Values.Length; i++)
                Command.Params[i].SetValue(Values[i]);
            Command.Execute(1);
            Command.Free();
        }

        /// <summary>
        /// The driver, host and port go in the connection string, and the credentials go through
        /// their own setters. The caller owns the open connection and must disconnect it.
        /// </summary>
        private TODBCConnection Connect()
        {
            TODBCConnection Connection = new TODBCConnection();
            Connection.SetServer("Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=" + Server.Port + ";Database=postgres");
            Connection.SetUsername("devart");
            Connection.SetPassword("devart");
            Connection.Connect("");
            return Connection;
        }

        /// <summary>
        /// Rows are inserted out of ID order and with trailing columns left out, so ORDER BY ID and
        /// the NULLs of omitted columns are both checked.
        /// </summary>
        [Fact]
        public void RowsInsertedWithParametersAreReadBackThroughTheRecordSet()
        {
            TODBCConnection Connection = Connect();
            try
            {
                Assert.True(Connection.GetConnected());
                Execute(Connection, "CREATE TABLE ODBC_ITEMS (ID INTEGER PRIMARY KEY, NAME VARCHAR(20), PRICE DOUBLE PRECISION, MADE TIMESTAMP)");
                Execute(Connection, "INSERT INTO ODBC_ITEMS (ID, NAME, PRICE, MADE) VALUES (:ID, :NAME, :PRICE, :MADE)", 2, "bravo", 2.5, new DateTime(2024, 5, 6, 7, 8, 9));
                // MADE is omitted here, so row ID 1 reads back with null in its fourth slot.
                Execute(Connection, "INSERT INTO ODBC_ITEMS (ID, NAME, PRICE) VALUES (:ID, :NAME, :PRICE)", 1, "alpha", 1.25);
                Execute(Connection, "INSERT INTO ODBC_ITEMS (ID, NAME) VALUES (:ID, :NAME)", 3, "charlie");

                TODBCRecordSet RecordSet = new TODBCRecordSet();
                RecordSet.SetConnection(Connection);
                RecordSet.SetSQL("SELECT ID, NAME, PRICE, MADE FROM ODBC_ITEMS ORDER BY ID");
                RecordSet.Open();
                List<object[]> Rows = new List<object[]>();
                IntPtr RecBuf;
                // One buffer serves every row, which is why each value is copied out before the
                // next GetNextRecord overwrites it.
                RecordSet.AllocRecBuf(out RecBuf);
                RecordSet.SetToBegin();
                while (true)
                {
                    // Eof is tested after the fetch: the call that runs past the last row sets
                    // Eof, and the loop leaves before reading that stale buffer.
                    RecordSet.GetNextRecord(RecBuf);
                    if (RecordSet.Eof)
                        break;
                    object[] Row = new object[RecordSet.Fields.Count];
                    for (int i = 0; i < Row.Length; i++)
                        RecordSet.GetFieldAsVariant(RecordSet.Fields[i], RecBuf, out Row[i]);
                    Rows.Add(Row);
                }
                RecordSet.FreeRecBuf(RecBuf);
                RecordSet.Close();
                RecordSet.Free();

                Assert.Equal(3, Rows.Count);
                // Assert.Equal compares the arrays element by element. This means INTEGER must
                // come back as int, DOUBLE PRECISION as double, and the missing timestamp as null.
                Assert.Equal(new object[] { 1, "alpha", 1.25, null }, Rows[0]);
                Assert.Equal(new object[] { 2, "bravo", 2.5, new DateTime(2024, 5, 6, 7, 8, 9) }, Rows[1]);
                Assert.Equal(3, Rows[2][0]);
                Assert.Null(Rows[2][2]);
            }
            finally
            {
                Connection.Disconnect();
            }
        }

        [Fact]
        public void RecordSetClassesOfTheODBCBasedProvidersHaveTheODBCRecordSetClassAsParent()
        {
            // ClassParent gives each provider's record set class its direct parent class
            // reference, and InstanceType maps that to the .NET type compared with TODBCRecordSet.
            foreach (DelphiClassRef C in new DelphiClassRef[] { ADSDac.TADSRecordSet.RecordSetFactory.Instance,
                AccessDac.TAccessRecordSet.AccessRecordSetFactory.Instance, DBFDac.TDBFRecordSet.DBFRecordSetMeta.Instance,
                ASEDac.TASERecordSet.ASERecordSetMeta.Instance, DB2Dac.TDB2RecordSet.DB2RecordSetFactory.Instance })
                Assert.Equal(typeof(TODBCRecordSet), TObjectHelper.ClassParent(C).InstanceType());
        }

        [Fact]
        public void SybaseAndDB2CommandsGiveTheirOwnSQLInfoAndMapRules()
        {
            // Each command meta-class answers with its own SQL info and map rules classes, not the
            // ODBC ones.
            Assert.Equal(typeof(ASEDac.TASESQLInfo), ASEDac.TASECommand.ASECommandMeta.Instance.GetSQLInfoClass().InstanceType());
            Assert.Equal(typeof(ASEDac.TASEMapRules), ASEDac.TASECommand.ASECommandMeta.Instance.GetMapRulesClass().InstanceType());
            Assert.Equal(typeof(DB2Dac.TDB2MapRules), DB2Dac.TDB2Command.DB2CommandFactory.Instance.GetMapRulesClass().InstanceType());
        }

        /// <summary>
        /// A VARCHAR(3) value that fills its whole length ("abc") is read as a wide string. The
        /// INTEGER stored right after it must still read back as 70007.
        /// </summary>
        [Fact]
        public void AWideStringFillingItsLengthLeavesTheNextFieldWhole()
        {
            TODBCConnection Connection = Connect();
            try
            {
                // The timestamp column makes the fetch go row by row through ReadFetchBlock.
                Execute(Connection, "CREATE TABLE ODBC_WIDE (NAME VARCHAR(3), ID INTEGER, MADE TIMESTAMP)");
                Execute(Connection, "INSERT INTO ODBC_WIDE (NAME, ID, MADE) VALUES (:NAME, :ID, :MADE)", "abc", 70007, new DateTime(2024, 5, 6));
                TODBCRecordSet RecordSet = new TODBCRecordSet();
                RecordSet.SetConnection(Connection);
                RecordSet.SetSQL("SELECT NAME, ID, MADE FROM ODBC_WIDE");
                RecordSet.Open();
                IntPtr RecBuf;
                RecordSet.AllocRecBuf(out RecBuf);
                RecordSet.SetToBegin();
                RecordSet.GetNextRecord(RecBuf);
                object Name, Id;
                RecordSet.GetFieldAsVariant(RecordSet.Fields[0], RecBuf, out Name);
                RecordSet.GetFieldAsVariant(RecordSet.Fields[1], RecBuf, out Id);
                // Confirms that the column took the wide string path this test targets.
                Assert.Equal(MemData.dtWideString, RecordSet.Fields[0].DataType);
                RecordSet.FreeRecBuf(RecBuf);
                RecordSet.Close();
                RecordSet.Free();
                Assert.Equal("abc", Name);
                Assert.Equal(70007, Id);
            }
            finally
            {
                Connection.Disconnect();
            }
        }
    }
}
