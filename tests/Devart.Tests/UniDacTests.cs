using System;
using System.IO;
using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The universal components over the SQLite provider, found by its name: statements and a
    /// query on a file database, with the provider's function and macro expansion in the SQL.
    /// </summary>
    public class UniDacTests
    {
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
