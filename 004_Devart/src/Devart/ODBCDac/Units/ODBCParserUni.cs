namespace Devart.ODBCDac.Units
{
    /// <summary>Unit ODBCParserUni: the ODBC SQL parser (TODBCParser).</summary>
    public sealed class ODBCParserUni
    {
    }
}
