/*
 * Exercises a MySQL connection against a live server. Each test opens its own connection through
 * Connect, which reads environment settings with fallbacks, and disconnects in a finally block.
 * Execute and Select pass a fresh command or recordset to CRAccessHelper on every call, so no
 * statement state carries over between calls. Tests that make a table give it a random suffix and
 * drop it with IF EXISTS during cleanup.
 */
using System;
using System.Collections.Generic;
using Devart.Dac;
using Devart.MyDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The MySQL engine over Debian's MariaDB client library and server (.ci/run starts it; the
    /// MYSQL_HOST, MYSQL_PORT, MYSQL_USER, MYSQL_PASSWORD and MYSQL_DATABASE settings point at it).
    /// </summary>
    public class MyDacTests
    {
        private static string Setting(string Name, string Default)
        {
            string Value = Environment.GetEnvironmentVariable(Name);
            // An empty variable counts as unset, so the default is used.
            return string.IsNullOrEmpty(Value) ? Default : Value;
        }

        private static TMySQLConnection Connect()
        {
            TMySQLConnection Connection = new TMySQLConnection();
            Connection.SetServer(Setting("MYSQL_HOST", "localhost"));
            // int.Parse throws a FormatException on a non-numeric MYSQL_PORT before any connection
            // is attempted.
            Connection.SetProp(39, int.Parse(Setting("MYSQL_PORT", "3306")));
            Connection.SetUsername(Setting("MYSQL_USER", "devart"));
            Connection.SetPassword(Setting("MYSQL_PASSWORD", "devart"));
            Connection.SetProp(38, Setting("MYSQL_DATABASE", "devart_test"));
            Connection.SetProp(1018, true);
            Connection.Connect("");
            return Connection;
        }

        private static void Execute(TMySQLConnection Connection, string SQL, params object[] Values)
        {
            CRAccessHelper.Execute(Connection, new TMySQLCommand(), SQL, Values);
        }

        private static List<object[]> Select(TMySQLConnection Connection, string SQL)
        {
            return CRAccessHelper.Select(Connection, new TMySQLRecordset(), SQL);
        }

        [Fact]
        public void RowsInsertedWithParametersAreReadBackThroughTheRecordSet()
        {
            TMySQLConnection Connection = Connect();
            // Guid format "N" gives 32 hex digits with no hyphens. The first eight form the
            // suffix, for example ITEMS_3f2a9c1b, so repeated or parallel runs do not reuse a
            // table.
            string Table = "ITEMS_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            try
            {
                Assert.True(Connection.GetConnected());
                Execute(Connection, "CREATE TABLE " + Table + " (ID INT PRIMARY KEY, NAME VARCHAR(20), PRICE DOUBLE, MADE DATETIME)");
                Execute(Connection, "INSERT INTO " + Table + " (ID, NAME, PRICE) VALUES (:ID, :NAME, :PRICE)", 2, "l'été \\ 2", 2.5);
                Execute(Connection, "INSERT INTO " + Table + " (ID, NAME, PRICE, MADE) VALUES (:ID, :NAME, NULL, '2024-02-29 13:45:10')", 1, "alpha");

                List<object[]> Rows = Select(Connection, "SELECT ID, NAME, PRICE, MADE FROM " + Table + " ORDER BY ID");

                Assert.Equal(2, Rows.Count);
                Assert.Equal(1, Convert.ToInt32(Rows[0][0]));
                Assert.Equal("alpha", Rows[0][1]);
                Assert.True(Rows[0][2] == null || Rows[0][2] is DBNull);
                Assert.Equal(new DateTime(2024, 2, 29, 13, 45, 10), Rows[0][3]);
                Assert.Equal("l'été \\ 2", Rows[1][1]);
                Assert.Equal(2.5, Convert.ToDouble(Rows[1][2]));
            }
            finally
            {
                // IF EXISTS keeps cleanup from failing again when the CREATE itself failed.
                Execute(Connection, "DROP TABLE IF EXISTS " + Table);
                Connection.Disconnect();
            }
        }

        [Fact]
        public void AServerErrorRaisesEMyErrorAndTheConnectionGoesOn()
        {
            TMySQLConnection Connection = Connect();
            try
            {
                EMyError E = Assert.Throws<EMyError>(() => Execute(Connection, "SELECT * FROM NO_SUCH_TABLE_" + Guid.NewGuid().ToString("N")));
                Assert.Equal(1146, E.ErrorCode);
                // A plain query after the error shows that the same connection still works.
                Assert.Equal(7, Convert.ToInt32(Select(Connection, "SELECT 3 + 4")[0][0]));
            }
            finally
            {
                Connection.Disconnect();
            }
        }

        [Fact]
        public void ARolledBackTransactionLeavesNoRow()
        {
            TMySQLConnection Connection = Connect();
            string Table = "TX_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            TMySQLTransaction Transaction = new TMySQLTransaction();
            try
            {
                // InnoDB is needed because non-transactional MySQL engines keep rows after a
                // rollback, which would break the final assertion.
                Execute(Connection, "CREATE TABLE " + Table + " (ID INT) ENGINE=InnoDB");
                Transaction.AddConnection(Connection);
                Transaction.StartTransaction();
                Execute(Connection, "INSERT INTO " + Table + " (ID) VALUES (:ID)", 1);
                // Inside the open transaction, the connection sees its own uncommitted row.
                Assert.Single(Select(Connection, "SELECT ID FROM " + Table));
                Transaction.Rollback();
                Assert.False(Transaction.GetInTransaction());
                Assert.Empty(Select(Connection, "SELECT ID FROM " + Table));
            }
            finally
            {
                Execute(Connection, "DROP TABLE IF EXISTS " + Table);
                Connection.Disconnect();
            }
        }
    }
}
