/*
 * Checks that a universal query takes its parameters from the :name markers of its current SQL
 * text, on a throwaway SQLite file. An INSERT gets both values through ParamByName. After the text
 * is replaced by a SELECT with one marker, Params holds exactly one entry, so name from the
 * earlier text is gone. A GUID makes the file name unique per run, and the file is deleted after
 * the connection is disconnected and disposed.
 */
using System;
using System.IO;
using Devart.UniDac;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// Parameters of a universal query come from the ':name' markers of its SQL text.
    /// </summary>
    public class UniParamsTests
    {
        [Fact]
        public void ParamsNamedInTheSqlTextAreSetByNameAndReadBack()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "uniparams-" + Guid.NewGuid().ToString("N") + ".db");
            TUniConnection Connection = new TUniConnection(null);
            TUniQuery Query = new TUniQuery(null);
            try
            {
                Connection.ProviderName = "SQLite";
                Connection.Database = FileName;
                Connection.LoginPrompt = false;
                // ForceCreateDatabase lets Connect create the file, which does not exist yet.
                Connection.SpecificOptions["ForceCreateDatabase"] = "True";
                Connection.Connect();
                Query.Connection = Connection;
                Query.SQL.Text = "CREATE TABLE ITEMS (ID INTEGER, NAME VARCHAR(20))";
                Query.ExecSQL();
                Query.SQL.Text = "INSERT INTO ITEMS (ID, NAME) VALUES (:id, :name)";
                Query.ParamByName("id").AsInteger = 7;
                Query.ParamByName("name").AsString = "seven";
                Query.ExecSQL();

                Query.SQL.Text = "SELECT NAME FROM ITEMS WHERE ID = :id";
                Assert.Equal(1, Query.Params.Count);
                Query.ParamByName("id").AsInteger = 7;
                Query.Open();
                Assert.Equal("seven", Query.Fields[0].AsString);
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
