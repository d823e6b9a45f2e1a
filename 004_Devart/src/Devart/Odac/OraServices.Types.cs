// Types of the OraServices unit that its callers use and no file declared.
using Borland.Delphi;
using Devart.Dac;

namespace Devart.Odac
{
	/// <summary>Lists the Oracle servers this machine knows.</summary>
	[TUnitName("Devart.Odac.OraServices")]
	public partial class TOraServerEnumerator : TCRServerEnumerator
	{
	}

	[TUnitName("Devart.Odac.OraScriptProcessorUni")]
	public partial class TCustomOraScriptProcessor : TDAScriptProcessor
	{
		public TCustomOraScriptProcessor(TDAScript Owner) : base(Owner)
		{
		}
	}
}
