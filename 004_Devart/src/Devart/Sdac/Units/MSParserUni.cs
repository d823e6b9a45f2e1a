using System.Runtime.CompilerServices;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Sdac.Units
{
	/// <summary>
	/// Unit MSParserUni: the SQL Server parser (TMSParser) over the common SQL keywords and TOP
	/// (1014), the SQL Server word its callers test (a TOP in a select list keeps the list in a
	/// record count).
	/// </summary>
	public sealed class MSParserUni
	{
		public static TStringList MSKeywordLexems;

		static MSParserUni()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			MSKeywordLexems = new TStringList();
			MSKeywordLexems.Assign(CRParser.SQLKeywordLexems);
			MSKeywordLexems.AddObject("TOP", 1014);
			MSKeywordLexems.CustomSort(new TStringListSortCompare(CRParser.CRCmpStrings));
		}
	}
}
