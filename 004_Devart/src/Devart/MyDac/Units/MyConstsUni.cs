using Borland.Delphi;

namespace Devart.MyDac.Units
{
    /// <summary>
    /// The MyConsts unit's resource strings; System.LoadResString reads the text of a key from the
    /// constant of the same name.
    /// </summary>
    [TUnitName("Devart.MyDac.MyConstsUni")]
    public static class MyConstsUni
    {
        public const string SInvalidClientVersion = "Unsupported MySQL client library version";
        public const string STimestampFieldRequired = "A TIMESTAMP field is required to check the row version";
        public const string SBHTableStruct = "Table structure for table %s";
        public const string SBHTableData = "Dumping data for table %s";
    }
}
