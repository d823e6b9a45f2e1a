namespace Devart.Odac.Units
{
	/// <summary>The OraParserUni unit: its globals and routines as the Oracle classes call them.</summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraParserUni")]
	public sealed partial class OraParserUni
	{
	}
}
