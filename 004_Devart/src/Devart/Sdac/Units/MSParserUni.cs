using System.Runtime.CompilerServices;

namespace Devart.Sdac.Units
{
	/// <summary>Unit MSParserUni: the SQL Server parser (TMSParser) over the common SQL keywords.</summary>
	public sealed class MSParserUni
	{
		static MSParserUni()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
		}
	}
}
