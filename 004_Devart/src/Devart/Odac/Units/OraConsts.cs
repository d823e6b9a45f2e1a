namespace Devart.Odac.Units
{
	/// <summary>The OraConsts unit: its globals and routines as the Oracle classes call them.</summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraConsts")]
	public sealed partial class OraConsts
	{
	}
}
