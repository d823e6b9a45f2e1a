/*
 * Starts a throwaway PostgreSQL server for this test class and checks the connection, command and
 * record set classes against it. PgServer finds the server binaries, takes a free loopback port,
 * initializes a data directory with password authentication and starts the server. xUnit builds it
 * before the first test of PgDacTests and disposes it after the last, which stops the server and
 * deletes the directory. Each test opens its own connection through Connect, runs statements with
 * Execute, reads rows with Select and disconnects in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Devart.Dac;
using Devart.PgDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// A PostgreSQL server from Debian's packages, started on 127.0.0.1 and a free port in a
    /// temporary data directory (as the postgres user when the tests run as root), with
    /// SCRAM-SHA-256 password authentication.
    /// </summary>
    public sealed class PgServer : IDisposable
    {
        /// <summary>
        /// Read by Connect, so it must be set before the constructor returns.
        /// </summary>
        public readonly int Port;
        private readonly string Dir;
        private readonly string Bin;

        public PgServer()
        {
            // Takes whichever version directory GetDirectories lists first; the constructor throws
            // if /usr/lib/postgresql is missing or empty.
            Bin = Directory.GetDirectories("/usr/lib/postgresql")[0] + "/bin/";
            Dir = Path.Combine(Path.GetTempPath(), "pgdac_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            // The password file is read by initdb through --pwfile, and it sits in the directory
            // that Dispose removes.
            File.WriteAllText(Dir + "/pw", "devart");
            // Binding to port 0 lets the system pick an unused port, which is read back and
            // released so the server can listen on it.
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();
            // When the tests run as root, the server runs as postgres, so that user needs to own
            // the directory before initdb writes the data and log there.
            if (Environment.UserName == "root")
                Run("chown", "-R postgres " + Dir);
            PgCtl(Bin + "initdb -D " + Dir + "/data -U devart --pwfile=" + Dir + "/pw -A scram-sha-256");
            // The -w flag makes pg_ctl wait until the server accepts connections, so the tests can
            // connect right away. The -k option puts the Unix socket in the temporary directory.
            PgCtl(Bin + "pg_ctl -D " + Dir + "/data -l " + Dir + "/log -w start -o \"-p " + Port + " -k " + Dir + " -c listen_addresses=127.0.0.1\"");
        }

        /// <summary>
        /// Wraps Command in single quotes for sh -c, so Command itself must contain no single
        /// quote.
        /// </summary>
        private void PgCtl(string Command)
        {
            if (Environment.UserName == "root")
                Run("su", "postgres -s /bin/sh -c '" + Command + "'");
            else
                Run("/bin/sh", "-c '" + Command + "'");
        }

        private static void Run(string File, string Args)
        {
            // Standard error is not redirected, so it goes to the test process's own stream.
            using (Process P = Process.Start(new ProcessStartInfo(File, Args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Draining standard output before WaitForExit keeps a child that writes a lot from
                // blocking on a full pipe.
                P.StandardOutput.ReadToEnd();
                P.WaitForExit();
                // A nonzero exit aborts the fixture with the command line and exit code, so a
                // failed initdb or start fails every test in the class.
                if (P.ExitCode != 0)
                    throw new InvalidOperationException(File + " " + Args + " failed: " + P.ExitCode);
            }
        }

        public void Dispose()
        {
            // Immediate mode stops the server without waiting for its sessions to end. It must
            // finish before the directory is deleted, because the server has files open in it.
            PgCtl(Bin + "pg_ctl -D " + Dir + "/data -m immediate stop");
            Directory.Delete(Dir, true);
        }
    }

    public class PgDacTests : IClassFixture<PgServer>
    {
        private readonly PgServer Server;

        public PgDacTests(PgServer Server)
        {
            this.Server = Server;
        }

        private TPgSQLConnection Connect()
        {
            TPgSQLConnection Connection = new TPgSQLConnection();
            Connection.SetServer("127.0.0.1");
            // The server's port is passed as property 39, and property 38 receives the value
            // "postgres".
            Connection.SetProp(39, Server.Port);
            Connection.SetUsername("devart");
            Connection.SetPassword("devart");
            Connection.SetProp(38, "postgres");
            Connection.Connect("");
            return Connection;
        }

        private static void Execute(TPgSQLConnection Connection, string SQL, params object[] Values)
        {
            TPgSQLCommand Command = new TPgSQLCommand();
            Command.SetConnection(Connection);
            // ParseSQL collects the :name placeholders into Command.Params. The values are then
            // matched to them by position, so Values must be in placeholder order.
            Command.SetSQL(Command.ParseSQL(SQL, Command.Params, true, ""));
            for (int i = 0; i < Values.Length; i++)
            {
                // An int gets type code 4, a double gets 5, and any other value, including a
                // string, gets 1.
                Command.Params[i].SetDataType(Values[i] is int ? (ushort)4 : Values[i] is double ? (ushort)5 : (ushort)1);
                Command.Params[i].SetValue(Values[i]);
            }
            Command.Execute(1);
            Command.Free();
        }

        /// <summary>
        /// Returns every row as an array of field values in column order. When FetchRows is
        /// positive, the record set is tied to the connection's internal transaction and gets
        /// properties 22 (false) and 21 (FetchRows). AfterFirstRow runs once, right after the first
        /// row is stored, while the record set is still open.
        /// </summary>
        private static List<object[]> Select(TPgSQLConnection Connection, string SQL, int FetchRows = 0, Action AfterFirstRow = null)
        {
            List<object[]> Rows = new List<object[]>();
            TPgSQLRecordSet RecordSet = new TPgSQLRecordSet();
            RecordSet.SetConnection(Connection);
            if (FetchRows > 0)
            {
                RecordSet.SetTransaction(Connection.GetInternalTransaction());
                RecordSet.SetProp(22, false);
                RecordSet.SetProp(21, FetchRows);
            }
            RecordSet.SetSQL(SQL);
            RecordSet.Open();
            IntPtr RecBuf;
            // One record buffer is reused for every row, and each value is copied into Row before
            // the next fetch overwrites the buffer.
            RecordSet.AllocRecBuf(out RecBuf);
            RecordSet.SetToBegin();
            while (true)
            {
                RecordSet.GetNextRecord(RecBuf);
                if (RecordSet.Eof)
                    break;
                object[] Row = new object[RecordSet.Fields.Count];
                for (int i = 0; i < Row.Length; i++)
                    RecordSet.GetFieldAsVariant(RecordSet.Fields[i], RecBuf, out Row[i]);
                Rows.Add(Row);
                if (Rows.Count == 1 && AfterFirstRow != null)
                    AfterFirstRow();
            }
            RecordSet.FreeRecBuf(RecBuf);
            RecordSet.Close();
            return Rows;
        }

        [Fact]
        public void RowsInsertedWithParametersAreReadBackThroughTheRecordSet()
        {
            TPgSQLConnection Connection = Connect();
            try
            {
                Execute(Connection, "CREATE TEMP TABLE items (id integer, name varchar(40), price float8, note text)");
                Execute(Connection, "INSERT INTO items VALUES (:id, :name, :price, :note)", 1, "one", 1.5, "first");
                // The apostrophe in "it's two" goes in as a parameter value, so the reading test
                // also shows it is not taken as a quote in the SQL.
                Execute(Connection, "INSERT INTO items VALUES (:id, :name, :price, :note)", 2, "it's two", 2.25, "second");

                List<object[]> Rows = Select(Connection, "SELECT id, name, price, note FROM items ORDER BY id");

                Assert.Equal(2, Rows.Count);
                Assert.Equal(new object[] { 2, "it's two", 2.25 }, new object[] { Rows[1][0], Rows[1][1], Rows[1][2] });
                // The text column comes back as a TBlob rather than a string, so it is read
                // through AsString.
                Assert.Equal("second", ((TBlob)Rows[1][3]).AsString);
            }
            finally
            {
                Connection.Disconnect();
            }
        }

        [Fact]
        public void AServerErrorIsRaisedAndTheConnectionStaysUsable()
        {
            TPgSQLConnection Connection = Connect();
            try
            {
                EPgError Error = Assert.Throws<EPgError>(() => Execute(Connection, "SELECT * FROM no_such_table"));
                // 42P01 is the SQL standard state PostgreSQL gives for an undefined table.
                Assert.Equal("42P01", Error.ErrorCode);
                // A query on the same connection after the error shows that the failed statement
                // did not leave the connection unusable.
                Assert.Equal(7, Convert.ToInt32(Select(Connection, "SELECT 7")[0][0]));
            }
            finally
            {
                Connection.Disconnect();
            }
        }

        [Fact]
        public void WithFetchAllOffRowsComeInChunksWhileOtherCommandsRunInTheTransaction()
        {
            TPgSQLConnection Connection = Connect();
            try
            {
                Connection.GetInternalTransaction().StartTransaction();
                // With FetchRows 3, the ten rows arrive in four fetches (3, 3, 3, 1). The CREATE
                // runs on the same connection after the first row, while the remaining rows are
                // still unfetched.
                List<object[]> Rows = Select(Connection, "SELECT g FROM generate_series(1, 10) g", 3,
                    () => Execute(Connection, "CREATE TEMP TABLE t (a integer)"));
                Connection.GetInternalTransaction().Commit();

                // All ten rows arriving in order shows that the command run in between did not cut
                // the fetch short.
                Assert.Equal(10, Rows.Count);
                Assert.Equal(10, Convert.ToInt32(Rows[9][0]));
            }
            finally
            {
                Connection.Disconnect();
            }
        }
    }
}
