namespace Devart.Odac.Units
{
	/// <summary>The OraErrorUni unit: its globals and routines as the Oracle classes call them.</summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraErrorUni")]
	public sealed partial class OraErrorUni
	{
	}
}
