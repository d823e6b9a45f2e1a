#pragma warning disable 1591

namespace mrProjetData
{
	using Borland.Vcl.Units;
	using Borland.Vcl;
	using Borland.Delphi;

	[Borland.Delphi.TUnitNameAttribute("mrProjetData")]
	public  partial class TmrProjetData : mrProjet.TmrProjet
	{
	}
}
#pragma warning restore 1591
