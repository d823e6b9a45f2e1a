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
    /// InterBase (with the prepared statements of UniDacTests.RunPrepared).
    /// </summary>
    public class IbDacTests
    {
        private static string NewDatabase()
        {
            return Path.Combine(Path.GetTempPath(), "ibdac-" + Guid.NewGuid().ToString("N") + ".fdb");
        }

        private static void Execute(TGDSConnection Connection, string SQL, params object[] Values)
        {
            TGDSCommand Command = new TGDSCommand();
            Command.SetConnection(Connection);
            Command.SetTransaction(Connection.GetInternalTransaction());
            Command.SetSQL(Command.ParseSQL(SQL, Command.Params, true, ""));
            for (int i = 0; i < Values.Length; i++)
            {
                Command.Params[i].SetDataType(Values[i] is int ? MemDataTypes.Integer : Values[i] is double ? MemDataTypes.Float
                    : Values[i] is DateTime ? MemDataTypes.DateTime : MemDataTypes.String);
                Command.Params[i].SetValue(Values[i]);
            }
            Command.Execute(1);
            Command.Free();
        }

        private static List<object[]> Select(TGDSConnection Connection, string SQL)
        {
            TGDSRecordSet RecordSet = new TGDSRecordSet();
            RecordSet.SetTransaction(Connection.GetInternalTransaction());
            return CRAccessHelper.Select(Connection, RecordSet, SQL);
        }

        private static class MemDataTypes
        {
            public const ushort String = 1, Integer = 4, Float = 5, DateTime = 8;
        }

        [Fact]
        public void RowsWrittenThroughIbDacAreReadBackUpdatedAndRolledBack()
        {
            string FileName = NewDatabase();
            TGDSConnection Connection = new TGDSConnection();
            try
            {
                Connection.SetDatabase(FileName);
                Connection.SetUsername("SYSDBA");
                Connection.CreateDatabase();
                TCRTransaction Transaction = Connection.GetInternalTransaction();
                Transaction.StartTransaction();
                Execute(Connection, "CREATE TABLE ITEMS (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(20), PRICE DOUBLE PRECISION, MADE TIMESTAMP)");
                Transaction.Commit();

                Transaction.StartTransaction();
                Execute(Connection, "INSERT INTO ITEMS (ID, NAME, PRICE, MADE) VALUES (:ID, :NAME, :PRICE, :MADE)", 1, "alpha", 1.25, new DateTime(2024, 2, 29, 13, 45, 10));
                Execute(Connection, "INSERT INTO ITEMS (ID, NAME, PRICE) VALUES (:ID, :NAME, NULL)", 2, "bravo");
                Execute(Connection, "UPDATE ITEMS SET NAME = :NAME WHERE ID = :ID", "BRAVO", 2);
                Transaction.Commit();

                Transaction.StartTransaction();
                Execute(Connection, "DELETE FROM ITEMS");
                Transaction.Rollback();

                Transaction.StartTransaction();
                List<object[]> Rows = Select(Connection, "SELECT ID, NAME, PRICE, MADE FROM ITEMS ORDER BY ID");
                Assert.Equal(2, Rows.Count);
                Assert.Equal(new object[] { 1, "alpha", 1.25 }, new[] { Rows[0][0], Rows[0][1], Rows[0][2] });
                Assert.Equal(new DateTime(2024, 2, 29, 13, 45, 10), Convert.ToDateTime(Rows[0][3]));
                Assert.Equal("BRAVO", Rows[1][1]);
                Assert.True(Rows[1][2] == null || Rows[1][2] is DBNull);

                EIBCError E = Assert.Throws<EIBCError>(() => Execute(Connection, "INSERT INTO ITEMS (ID) VALUES (1)"));
                Assert.Equal(-803, E.ErrorCode);
                Transaction.Rollback();
            }
            finally
            {
                Connection.Disconnect();
                Connection.Free();
                File.Delete(FileName);
            }
        }

        [Fact]
        public void QueryOnTheProviderNamedInterBaseReadsWhatItsStatementsWrote()
        {
            string FileName = NewDatabase();
            TGDSConnection Creator = new TGDSConnection();
            Creator.SetDatabase(FileName);
            Creator.SetUsername("SYSDBA");
            Creator.CreateDatabase();
            Creator.Disconnect();
            TUniConnection Connection = new TUniConnection(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.ProviderName = "InterBase";
                Connection.Database = FileName;
                Connection.Username = "SYSDBA";
                Connection.LoginPrompt = false;
                Connection.SpecificOptions["Charset"] = "UTF8";
                Connection.SpecificOptions["UseUnicode"] = "True";
                Connection.Connect();
                UniDacTests.RunPrepared(Connection);
                UniDacTests.RunBlobs(Connection, "BLOB SUB_TYPE BINARY");
                Query.Connection = Connection;
                Query.SQL.Text = "CREATE TABLE UNI_ITEMS (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(20), MADE DATE, NOTE BLOB SUB_TYPE TEXT)";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO UNI_ITEMS (ID, NAME, MADE, NOTE) VALUES (:ID, :NAME, :MADE, :NOTE)";
                Query.ParamByName("ID").AsInteger = 1;
                Query.ParamByName("NAME").AsString = "alpha";
                Query.ParamByName("MADE").AsDateTime = (Borland.Delphi.TDateTime)new DateTime(2024, 2, 29);
                Query.ParamByName("NOTE").AsMemo = "mûres";
                Query.ExecSQL();
                Assert.Equal(1, Query.RowsAffected);
                Query.ParamByName("ID").AsInteger = 2;
                foreach (string Name in new[] { "NAME", "MADE", "NOTE" })
                    Query.ParamByName(Name).Clear();
                Query.ExecSQL();
                Query.SQL.Text = "UPDATE UNI_ITEMS SET NAME = :NAME WHERE ID = :ID";
                Query.ParamByName("NAME").AsString = "Poires d'été";
                Query.ParamByName("ID").AsInteger = 1;
                Query.ExecSQL();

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
                Assert.Equal(2, Query.RowsAffected);
                Connection.Rollback();

                Query.SQL.Text = "SELECT ID, NAME, CAST(MADE AS VARCHAR(10)) AS MADE, NOTE FROM UNI_ITEMS ORDER BY ID";
                Query.Open();
                Assert.Equal(1, Query.Fields[0].AsInteger);
                Assert.Equal("2024-02-29", Query.FieldByName("MADE").AsString);
                Assert.Equal("mûres", Query.FieldByName("NOTE").AsString);
                Query.Next();
                Assert.True(Query.FieldByName("NAME").IsNull);
                Assert.Equal("pêches", Query.FieldByName("NOTE").AsString);
                Assert.True(Query.FieldByName("MADE").IsNull);
                Query.Next();
                Assert.True(Query.Eof);
                Query.Close();
                // AS in a select list opens no block: the parameter after it is still a parameter
                Query.SQL.Text = "SELECT NAME AS N FROM UNI_ITEMS WHERE ID = :ID";
                Query.ParamByName("ID").AsInteger = 1;
                Query.Open();
                Assert.Equal("Poires d'été", Query.FieldByName("N").AsString);
                Query.Close();

                Query.SQL.Text = "SELECT * FROM MISSING";
                Assert.Contains("Table unknown", Assert.Throws<EUniError>(() => Query.Open()).Message);
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
                Creator.Free();
                File.Delete(FileName);
            }
        }

        [Fact]
        public void EventsPostedByAnotherConnectionReachTheAlerter()
        {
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
                Alerter.EventNames.Add("E1");
                Alerter.EventNames.Add("E2");
                List<string> Events = new List<string>();
                Alerter.OnEvent = (Name, Count) => Events.Add(Name + "=" + Count);
                Alerter.Start();
                Poster.SetDatabase(FileName);
                Poster.SetUsername("SYSDBA");
                Poster.Connect("");
                Poster.GetInternalTransaction().StartTransaction();
                Execute(Poster, "EXECUTE BLOCK AS BEGIN POST_EVENT 'E1'; POST_EVENT 'E1'; POST_EVENT 'E2'; END");
                Poster.GetInternalTransaction().Commit();
                // the host's thread takes the alerter window's messages
                for (int i = 0; i < 100 && Events.Count < 2; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    Borland.Vcl.tagMSG Msg;
                    while (Borland.Vcl.Units.Windows.PeekMessage(out Msg, 0, 0, 0, 1))
                        Borland.Vcl.Units.Windows.DispatchMessage(ref Msg);
                }
                Events.Sort();
                Assert.Equal(new[] { "E1=2", "E2=1" }, Events);
            }
            finally
            {
                Alerter.Stop();
                Poster.Disconnect();
                Listener.Disconnect();
                File.Delete(FileName);
            }
        }
    }
}
