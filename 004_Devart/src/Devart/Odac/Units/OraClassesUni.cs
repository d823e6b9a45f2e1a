namespace Devart.Odac.Units
{
	/// <summary>The OraClassesUni unit: its globals and routines as the Oracle classes call them.</summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
	public sealed partial class OraClassesUni
	{
	}
}
