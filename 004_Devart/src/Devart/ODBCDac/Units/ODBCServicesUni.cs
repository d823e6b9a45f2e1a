namespace Devart.ODBCDac.Units
{
    /// <summary>Unit ODBCServicesUni: the ODBC server enumerator and dataset services.</summary>
    public sealed class ODBCServicesUni
    {
    }
}
