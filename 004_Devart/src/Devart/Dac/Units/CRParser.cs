using System;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac.Units
{
    /// <summary>
    /// Unit CRParser: lexem codes of TParser and its symbol and SQL keyword tables. Symbols are
    /// coded by their place in SymbolLexems (from 1: "(" is 8, "," 12, ";" 17, "=" 19), or in
    /// SQLSymbolLexems for the SQL parsers, where brackets are no coded symbol (lcSymbol); keywords
    /// carry their code as the object of their entry, 100 and up by their place in SQLKeywords.
    /// </summary>
    public sealed class CRParser
    {
        public const int lcEnd = 0;
        public const int lcLexem = -100;
        public const int lcSymbol = -102;
        public const int lcIdent = -103;
        public const int lcNumber = -105;
        public const int lcString = -106;
        public const int lcBlank = -107;
        public const int lcComment = -108;

        public static TStringList SymbolLexems;
        public static TStringList SQLSymbolLexems;
        public static TStringList SQLKeywordLexems;

        // The codes the parsers of the library test: ALL 100, AS 102, BEGIN 103, BY 104, DISTINCT
        // 107, EXECUTE 109, FOR 111, FROM 112, FULL 113, GROUP 114, HAVING 115, INNER 116, INTERSECT
        // 118, INTO 119, JOIN 121, LEFT 122, LIMIT 123, MINUS 125, OFFSET 127, OR 130, ORDER 131,
        // RETURNING 134, RIGHT 135, SELECT 138, TRANSACTION 141, UNION 142, WHERE 144, WITH 145.
        // The other words fill the places between them and follow WITH; a provider's parser adds
        // its own words from 1000 on.
        private static readonly string[] SQLKeywords = new string[] {
            "ALL", "AND", "AS", "BEGIN", "BY", "CASE", "DELETE", "DISTINCT", "ELSE", "EXECUTE", "EXISTS", "FOR",
            "FROM", "FULL", "GROUP", "HAVING", "INNER", "INSERT", "INTERSECT", "INTO", "IS", "JOIN", "LEFT",
            "LIMIT", "LIKE", "MINUS", "NOT", "OFFSET", "ON", "NULL", "OR", "ORDER", "OUTER", "PROCEDURE",
            "RETURNING", "RIGHT", "CROSS", "DESC", "SELECT", "SET", "TABLE", "TRANSACTION", "UNION", "UPDATE",
            "WHERE", "WITH", "ANY", "ASC", "BETWEEN", "CALL", "COUNT", "END", "IN", "THEN", "TO", "VALUES",
            "WHEN" };

        static CRParser()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            SymbolLexems = new TStringList();
            foreach (char Ch in "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~")
                SymbolLexems.Add(Ch.ToString());
            // The SQL parsers' own order: ':' is 3, ',' 4 and ';' 7, and brackets stay lcSymbol (the
            // codes their callers test).
            SQLSymbolLexems = new TStringList();
            foreach (char Ch in ".=:,<>;!\"#$%&'*+-/?@[\\]^_`{|}~")
                SQLSymbolLexems.Add(Ch.ToString());
            SQLKeywordLexems = new TStringList();
            for (int i = 0; i < SQLKeywords.Length; i++)
                SQLKeywordLexems.AddObject(SQLKeywords[i], (object)(100 + i));
            SQLKeywordLexems.CustomSort(new TStringListSortCompare(CRCmpStrings));
        }

        public CRParser()
        {
        }

        /// <summary>
        /// Orders the entries of a lexem list ordinally, so lookups do not depend on the culture.
        /// </summary>
        public static int CRCmpStrings(TStringList List, int Index1, int Index2)
        {
            return string.CompareOrdinal(List[Index1], List[Index2]);
        }
    }
}
