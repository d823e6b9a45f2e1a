namespace Devart.Odac.Units
{
	/// <summary>The OraClasses unit: its globals and routines as the Oracle classes call them.</summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraClasses")]
	public sealed partial class OraClasses
	{
	}
}
