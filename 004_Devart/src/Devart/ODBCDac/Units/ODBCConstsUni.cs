using Borland.Delphi;

namespace Devart.ODBCDac.Units
{
    /// <summary>Unit ODBCConstsUni: the resource strings of the ODBC-based providers.</summary>
    public sealed class ODBCConstsUni
    {
        [TResourceKeyString]
        public const string SWrongDatabaseName = "Devart.ODBCDac.ODBCConstsUni:SWrongDatabaseName";
    }
}
