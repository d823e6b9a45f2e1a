/*
 * Runs the universal query components against PostgreSQL through an ODBC driver, using the
 * PgServer fixture only for its port. The single test connects with an ODBC connection string
 * built from that port. It then creates a table, inserts one row through named parameters and
 * reads it back with a parameterized SELECT. Last, it hands the live connection to
 * UniDacTests.RunJobs with TIMESTAMP as the date-time type name. The finally block frees the query
 * and the connection whichever step fails.
 */
using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The universal components over the provider named ODBC, through Debian's PostgreSQL ODBC
    /// driver on the server PgServer starts: a statement with parameters, a query reading the row
    /// back, then the jobs every provider runs (UniDacTests.RunJobs).
    /// </summary>
    public class UniODBCTests : IClassFixture<PgServer>
    {
        /// <summary>
        /// Fixture shared by the class's tests; only its Port is read here.
        /// </summary>
        private readonly PgServer Server;

        public UniODBCTests(PgServer Server)
        {
            this.Server = Server;
        }

        [Fact]
        public void QueryOnTheProviderNamedODBCReadsWhatItsParameterizedStatementWrote()
        {
            TUniConnection Connection = new TUniConnection(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.ProviderName = "ODBC";
                // The whole ODBC connection string goes into Server: the braced driver name picks
                // the PostgreSQL Unicode driver, and the port comes from the fixture.
                Connection.Server = "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=" + Server.Port + ";Database=postgres";
                Connection.Username = "devart";
                Connection.Password = "devart";
                Connection.LoginPrompt = false;
                Connection.Connect();
                Query.Connection = Connection;
                Query.SQL.Text = "CREATE TABLE uni_odbc_items (id INTEGER, name VARCHAR(20))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO uni_odbc_items (id, name) VALUES (:id, :name)";
                Query.ParamByName("id").AsInteger = 7;
                Query.ParamByName("name").AsString = "seven";
                Query.ExecSQL();

                Query.SQL.Text = "SELECT name FROM uni_odbc_items WHERE id = :id";
                // The new text has its own :id marker, so id is assigned again for this SELECT.
                Query.ParamByName("id").AsInteger = 7;
                Query.Open();
                Assert.Equal("seven", Query.Fields[0].AsString);
                Query.Next();
                Assert.True(Query.Eof);
                UniDacTests.RunJobs(Connection, "TIMESTAMP");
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
