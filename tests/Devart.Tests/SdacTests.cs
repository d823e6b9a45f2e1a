using Borland.Vcl;
using Devart.Dac;
using Devart.Sdac;
using Devart.UniDac;
using Devart.UniDac.SQLServer;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// SQL Server over OLE DB: no OLE DB provider (a COM server) is registered here, so a
    /// connection ends in the provider's own error; the rules the SQL Server classes apply to
    /// statements hold without a server.
    /// </summary>
    public class SdacTests
    {
        [Fact]
        public void ConnectionOnTheProviderNamedSQLServerEndsInTheProvidersError()
        {
            TUniConnection Connection = new TUniConnection(null);
            try
            {
                Connection.ProviderName = "SQL Server";
                Connection.Server = "localhost";
                Connection.Database = "master";
                Connection.Username = "sa";
                Connection.Password = "devart";
                Connection.LoginPrompt = false;
                EDatabaseError E = Assert.Throws<EDatabaseError>(() => Connection.Connect());
                Assert.Equal("Required provider is not installed", E.Message);
                Assert.False(Connection.Connected);
            }
            finally
            {
                Connection.Dispose();
            }
        }

        [Fact]
        public void SqlServerStatementsFollowTheProvidersNameFunctionAndTypeRules()
        {
            TSQLServerUniProvider Provider = new TSQLServerUniProvider();
            TUniSqlFormatter Formatter = (TUniSqlFormatter)Provider.GetSqlFormatterClass().CreateInstance();
            string SQL = "SELECT {fn CONCAT(name, 'x')}, {fn TRUNCATE(2.78, 1)} FROM t {if SQLSERVER}WHERE a = 1{else}WHERE b = 1{endif}";
            Formatter.Expand(ref SQL);
            Assert.Equal("SELECT name + 'x', ROUND(2.78, 1, 1) FROM t WHERE a = 1", SQL);

            TOLEDBConnection Connection = (TOLEDBConnection)Provider.GetConnectionClass().CreateInstance();
            TOLEDBSQLInfo Info = (TOLEDBSQLInfo)Connection.SQLInfo;
            Assert.Equal("[Order Date]", Info.Quote("Order Date"));
            Assert.True(Info.IsQuoted("\"Order Date\""));
            string Database, Owner, Name;
            Info.SplitObjectName("sales.dbo.[Order Items]", out Database, out Owner, out Name);
            Assert.Equal(new[] { "sales", "dbo", "Order Items" }, new[] { Database, Owner, Name });
            TStringList Names = new TStringList();
            Info.NamesToList("[Order Date]; code,, name", Names);
            Assert.Equal("Order Date|code|name", string.Join("|", Names[0], Names[1], Names[2]));
            Assert.Equal(3, Names.Count);

            // A numeric column is a Decimal; a rule of the record set maps it to a float field.
            Assert.Equal(Devart.Sdac.Units.MSDataTypeMapUni.msDecimal, TMSConverterManager.GetDBType(TMSConverterManager.ConverterOwner.Instance, 131, 0, 10));
            TOLEDBRecordSet RecordSet = (TOLEDBRecordSet)Provider.GetRecordSetClass().CreateInstance();
            RecordSet.DataTypeMap.AddRule("", Devart.Sdac.Units.MSDataTypeMapUni.msDecimal, -1, -1, -1, -1, 5, -1, -1, false);
            Assert.Equal(5, RecordSet.GetMapFetchConverter(Devart.Sdac.Units.MSDataTypeMapUni.msDecimal, 10, 2).InternalDataType);

            // A server cursor is fetched row by row, never all at once.
            RecordSet.SetProp(22, true);
            RecordSet.SetProp(1009, TMSCursorType.ctKeyset);
            object FetchAll;
            RecordSet.GetProp(22, out FetchAll);
            Assert.False((bool)FetchAll);
        }

        [Fact]
        public void DecimalOfPrecision38IsBoundAsANumericOf16Bytes()
        {
            // SQL Server's widest decimal: 38 digits fill the 16 bytes of DB_NUMERIC, no more.
            TBcd Bcd = Borland.Vcl.Units.FMTBcd.StrToBcd("12345678901234567890123456789012345678");
            Devart.Sdac.Units.OLEDBCUni.DB_NUMERIC Numeric = Devart.Sdac.Units.OLEDBAccessUni.BcdToDBNumeric(Bcd);
            Assert.Equal(38, Numeric.precision);
            Assert.Equal("12345678901234567890123456789012345678", Borland.Vcl.Units.FMTBcd.BcdToStr(Devart.Sdac.Units.OLEDBAccessUni.DBNumericToBCD(Numeric)));
        }
    }
}
