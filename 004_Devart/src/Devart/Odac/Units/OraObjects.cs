namespace Devart.Odac.Units
{
	/// <summary>The OraObjects unit: its globals and routines as the Oracle classes call them.</summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraObjects")]
	public sealed partial class OraObjects
	{
	}
}
