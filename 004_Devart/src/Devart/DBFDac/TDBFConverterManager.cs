namespace Devart.DBFDac
{
	using Borland.Delphi;
	using Devart.ODBCDac;

	using CRDataTypeMap = Devart.Dac.Units.CRDataTypeMap;

	/// <summary>
	/// Uses the ODBC conversions unchanged.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Devart.DBFDac.DBFDataTypeMapUni")]
	public partial class TDBFConverterManager : TODBCConverterManager
	{
	}

}
