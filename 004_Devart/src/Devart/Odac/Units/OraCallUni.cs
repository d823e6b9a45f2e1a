namespace Devart.Odac.Units
{
	/// <summary>The OraCallUni unit: its globals and routines as the Oracle classes call them.</summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraCallUni")]
	public sealed partial class OraCallUni
	{
	}
}
