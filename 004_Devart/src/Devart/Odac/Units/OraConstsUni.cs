namespace Devart.Odac.Units
{
	/// <summary>The OraConstsUni unit: its globals and routines as the Oracle classes call them.</summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraConstsUni")]
	public sealed partial class OraConstsUni
	{
	}
}
