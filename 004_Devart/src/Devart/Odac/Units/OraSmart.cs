namespace Devart.Odac.Units
{
	/// <summary>The OraSmart unit: its globals and routines as the Oracle classes call them.</summary>
	[Borland.Delphi.TUnitName("Devart.Odac.OraSmart")]
	public sealed partial class OraSmart
	{
	}
}
