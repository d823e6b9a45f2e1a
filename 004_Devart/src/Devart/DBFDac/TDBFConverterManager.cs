namespace Devart.DBFDac
{
	using Borland.Delphi;
	using Devart.ODBCDac;

	using CRDataTypeMap = Devart.Dac.Units.DataTypeMap;

	/// <summary>
	/// Uses the ODBC conversions unchanged.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Devart.DBFDac.DBFDataTypeMapUni")]
	public class TDBFConverterManager : TODBCConverterManager
	{
	}

}
