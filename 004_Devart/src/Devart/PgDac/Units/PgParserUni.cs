using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.PgDac.Units
{
    /// <summary>
    /// Globals of the PgParserUni unit: the SQL keywords with the PostgreSQL ones added.
    /// </summary>
    public sealed partial class PgParserUni
    {
        public static TStringList PgKeywordLexems;

        static PgParserUni()
        {
            PgKeywordLexems = new TStringList();
            for (int i = 0; i < CRParser.SQLKeywordLexems.Count; i++)
                PgKeywordLexems.AddObject(CRParser.SQLKeywordLexems[i], CRParser.SQLKeywordLexems.get_Objects(i));
            PgKeywordLexems.AddObject("EXCEPT", (object)1000);
        }
    }
}
