using System;
using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The universal components over the provider named MySQL, on the server .ci/run starts (the
    /// MYSQL_* settings point at it): statements, a query reading the rows back, then the jobs
    /// every provider runs (UniDacTests.RunJobs) and field encryption (UniDacTests.RunEncryption).
    /// </summary>
    public class UniMySQLTests
    {
        private static string Setting(string Name, string Default)
        {
            string Value = Environment.GetEnvironmentVariable(Name);
            return string.IsNullOrEmpty(Value) ? Default : Value;
        }

        [Fact]
        public void QueryOnTheProviderNamedMySQLReadsWhatItsStatementsWrote()
        {
            TUniConnection Connection = new TUniConnection(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.ProviderName = "MySQL";
                Connection.Server = Setting("MYSQL_HOST", "localhost");
                Connection.Port = int.Parse(Setting("MYSQL_PORT", "3306"));
                Connection.Username = Setting("MYSQL_USER", "devart");
                Connection.Password = Setting("MYSQL_PASSWORD", "devart");
                Connection.Database = Setting("MYSQL_DATABASE", "devart_test");
                Connection.LoginPrompt = false;
                // Through the client library: the direct protocol is not in the tree.
                Connection.SpecificOptions["Direct"] = "False";
                Connection.Connect();
                Query.Connection = Connection;
                Query.SQL.Text = "DROP TABLE IF EXISTS uni_items";
                Query.ExecSQL();
                Query.SQL.Text = "CREATE TABLE uni_items (id INTEGER, name VARCHAR(20))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_items (id, name) VALUES (1, {fn CONCAT('al', 'pha')}), (2, 'bravo')";
                Query.ExecSQL();

                Query.SQL.Text = "SELECT id, name FROM uni_items {if MYSQL} ORDER BY id DESC {else} ORDER BY id {endif}";
                Query.Open();
                Assert.Equal(2, Query.Fields[0].AsInteger);
                Assert.Equal("bravo", Query.Fields[1].AsString);
                Query.Next();
                Assert.Equal("alpha", Query.FieldByName("name").AsString);
                Query.Next();
                Assert.True(Query.Eof);
                UniDacTests.RunJobs(Connection, "DATETIME");
                Query.SQL.Text = "DROP TABLE IF EXISTS uni_secret";
                Query.ExecSQL();
                UniDacTests.RunEncryption(Connection, "TEXT", "BLOB");
            }
            finally
            {
                Query.Free();
                Connection.Disconnect();
                Connection.Dispose();
            }
        }
    }
}
