using System;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac.Units
{
    /// <summary>
    /// Unit CRParser: lexem codes of TParser and its symbol and SQL keyword tables. Symbols are
    /// coded by their place in SymbolLexems (from 1: "(" is 8, "," 12, ";" 17, "=" 19), or in
    /// SQLSymbolLexems for the SQL parsers; keywords
    /// carry their code as the object of their entry. The keyword codes are the ones the parsers
    /// of the library test for (FROM 112, GROUP 114, HAVING 115, INTERSECT 118, MINUS 125, ORDER
    /// 131, UNION 142, WHERE 144, COUNT 145).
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

        private static readonly string[] SQLKeywords = new string[] {
            "ALL", "AND", "ANY", "AS", "ASC", "BETWEEN", "BY", "CASE", "DELETE", "DESC", "DISTINCT", "EXISTS",
            "FROM", "FULL", "GROUP", "HAVING", "IN", "INSERT", "INTERSECT", "INTO", "IS", "JOIN", "LEFT", "LIKE",
            "LIMIT", "MINUS", "NOT", "NULL", "OFFSET", "ON", "OR", "ORDER", "OUTER", "PROCEDURE", "RETURNING",
            "RIGHT", "SELECT", "SET", "TABLE", "THEN", "TO", "TOP", "UNION", "UPDATE", "WHERE", "COUNT",
            "VALUES", "WHEN", "WITH", "ELSE", "END", "FOR", "INNER", "CROSS", "BEGIN", "EXECUTE", "CALL" };

        static CRParser()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            SymbolLexems = new TStringList();
            foreach (char Ch in "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~")
                SymbolLexems.Add(Ch.ToString());
            // The SQL parsers' own order: ':' is 3, ',' 4 and ';' 7 (the codes their callers test).
            SQLSymbolLexems = new TStringList();
            foreach (char Ch in "():,.=;!\"#$%&'*+-/<>?@[\\]^_`{|}~")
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
