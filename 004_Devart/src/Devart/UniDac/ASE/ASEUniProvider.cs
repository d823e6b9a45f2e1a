/*
 * Gives UniDAC an ASE SQL formatter that swaps in ASE function and macro tables.
 */
namespace Devart.UniDac.ASE
{
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.ASEDac;
	using Devart.Dac;

	[Borland.Delphi.TUnitNameAttribute("Devart.UniDac.ASE.ASEUniProvider")]
	public partial class TASEConnectDialogService : TConnectDialogService
	{
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.UniDac.ASE.ASEUniProvider")]
	public partial class TASEFormatter : TUniSqlFormatter
	{
		public TASEFormatter() : base()
		{
			// Assigned after the base constructor, so these tables overwrite whatever it set.
			FFunctions = Units.ASEUniProvider.ASEFunctions;
			FPredefinedMacros = Units.ASEUniProvider.ASEMacros;
		}
	}

}
