using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The universal components over the provider named PostgreSQL, on the server PgServer starts:
    /// statements with the provider's function expansion, a query reading the rows back under the
    /// provider's macro, then the jobs every provider runs (UniDacTests.RunJobs) and its prepared
    /// statements (UniDacTests.RunPrepared).
    /// </summary>
    public class UniPostgreSQLTests : IClassFixture<PgServer>
    {
        private readonly PgServer Server;

        public UniPostgreSQLTests(PgServer Server)
        {
            this.Server = Server;
        }

        [Fact]
        public void QueryOnTheProviderNamedPostgreSQLReadsWhatItsStatementsWrote()
        {
            TUniConnection Connection = new TUniConnection(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.ProviderName = "PostgreSQL";
                Connection.Server = "127.0.0.1";
                Connection.Port = Server.Port;
                Connection.Database = "postgres";
                Connection.Username = "devart";
                Connection.Password = "devart";
                Connection.LoginPrompt = false;
                Connection.Connect();
                Query.Connection = Connection;
                Query.SQL.Text = "CREATE TABLE uni_items (id INTEGER, name VARCHAR(20))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_items (id, name) VALUES (1, {fn CONCAT('al', 'pha')})";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_items (id, name) VALUES (2, 'bravo')";
                Query.ExecSQL();

                Query.SQL.Text = "SELECT id, name FROM uni_items {if POSTGRESQL} ORDER BY id DESC {else} ORDER BY id {endif}";
                Query.Open();
                Assert.Equal(2, Query.Fields[0].AsInteger);
                Assert.Equal("bravo", Query.Fields[1].AsString);
                Query.Next();
                Assert.Equal("alpha", Query.FieldByName("name").AsString);
                Query.Next();
                Assert.True(Query.Eof);
                UniDacTests.RunJobs(Connection, "TIMESTAMP");
                UniDacTests.RunEncryption(Connection);
                UniDacTests.RunMonitor(Connection);
                UniDacTests.RunPrepared(Connection);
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
