/*
 * Handles Oracle-style identifiers for the SQL layer. It decides which characters force quoting
 * and normalizes dotted and "@"-linked names one piece at a time. It splits an object name into
 * schema, table and database link, and scans a parsed statement for the tables it lists.
 * ParseTablesInfo sends each table name and alias it finds through NormalizeName, which recurses
 * down to single identifiers and then upper-cases, quotes or unquotes them. ParseSPName and
 * GetFinalSPName read and write a trailing ":n" overload number on procedure names, and a nested
 * factory builds instances after forcing the owning unit's class constructor to run.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.Odac
{
    [global::Borland.Delphi.TUnitName("Devart.Odac.OraClasses")]
    public partial class TOCISQLInfo : TSQLInfo
    {
        /// <summary>
        /// Returns false when Ch may appear unquoted for the given case. '#', '$', '0'-'9' and '_'
        /// are always allowed, plus 'A'-'Z' under icUpper, 'a'-'z' under icLower, and both letter
        /// ranges for any other case. Every other character returns true, so 'a' under icUpper
        /// needs quotes.
        /// </summary>
        protected internal virtual bool NextCharQuotesNeed(char Ch, TIdentCase IdCase)
        {
            switch (IdCase)
            {
                case (Devart.Dac.TIdentCase.icUpper):
                    if (((Ch >= (char)35) && (Ch <= (char)36)) || ((Ch >= (char)48) && (Ch <= (char)57)) || ((Ch >= (char)65) && (Ch <= (char)90)) || (Ch == (char)95))
                        return false;
                    else
                        return true;
                case (Devart.Dac.TIdentCase.icLower):
                    if (((Ch >= (char)35) && (Ch <= (char)36)) || ((Ch >= (char)48) && (Ch <= (char)57)) || (Ch == (char)95) || ((Ch >= (char)97) && (Ch <= (char)122)))
                        return false;
                    else
                        return true;
                default:
                    if (((Ch >= (char)35) && (Ch <= (char)36)) || ((Ch >= (char)48) && (Ch <= (char)57)) || ((Ch >= (char)65) && (Ch <= (char)90)) || (Ch == (char)95) || ((Ch >= (char)97) && (Ch <= (char)122)))
                        return false;
                    else
                        return true;
            }
        }

        /// <summary>
        /// Always reports upper case, which matches NormalizeName upper-casing unquoted single
        /// names.
        /// </summary>
        public override TIdentCase IdentCase()
        {
            TIdentCase result = TIdentCase.icUpper;
            return result;
        }

        /// <summary>
        /// Splits a qualified name at its first separator ("." is tried before "@"), normalizes
        /// each side recursively with the same flags and quote characters, and rejoins them with
        /// that separator. Only single identifiers reach the case and quoting step at the bottom.
        /// </summary>
        public virtual string NormalizeName([In] string Value, [In] char LeftQ, [In] char RightQ, [Optional, DefaultParameterValue(false)] bool QuoteNames, [Optional, DefaultParameterValue(false)] bool UnQuoteNames)
        {
            int DotPos, MogPos;
            string result;
            if (this.IsQuoted(Value))
            {
                // For a quoted value the dot is searched together with the closing quote before
                // it, and DotPos is not decremented, so the left piece keeps that quote. In
                // "A"."B" Pos gives 3, the left piece is positions 1..3 and the right piece starts
                // at 5.
                DotPos = Borland.Delphi.Units.System.Pos(System.String.Concat(Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(RightQ), "."), Value);
                // The "@" is searched together with the opening quote after it, and subtracting 1
                // leaves the number of characters before the "@".
                MogPos = Borland.Delphi.Units.System.Pos(System.String.Concat("@", Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(LeftQ)), Value) - 1;
            }
            else
            {
                // Pos is 1-based and returns 0 when the text is absent, so after subtracting 1
                // each value is the length before the separator, or -1. For "scott.emp" DotPos is
                // 5: the left piece is positions 1..5 and the right piece starts at 7.
                DotPos = Borland.Delphi.Units.System.Pos(".", Value) - 1;
                MogPos = Borland.Delphi.Units.System.Pos("@", Value) - 1;
            }
            // A separator at the very start (0) or no separator (-1) leaves the value unsplit.
            // Because the dot is checked first, "a.b@l" splits at the dot and the recursive call
            // on "b@l" handles the "@".
            if (DotPos > 0)
                result = System.String.Concat(this.NormalizeName(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Value, 1, DotPos), LeftQ, RightQ, QuoteNames, UnQuoteNames), ".", this.NormalizeName(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Value, DotPos + 2, Value.Length - DotPos + 1), LeftQ, RightQ, QuoteNames, UnQuoteNames));
            else if (MogPos > 0)
                result = System.String.Concat(this.NormalizeName(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Value, 1, MogPos), LeftQ, RightQ, QuoteNames, UnQuoteNames), "@", this.NormalizeName(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Value, MogPos + 2, Value.Length - MogPos + 1), LeftQ, RightQ, QuoteNames, UnQuoteNames));
            else
            {
                // Unquoted names are upper-cased unless QuoteNames asks to keep them as written;
                // quoted names keep their case.
                if (!this.IsQuoted(Value) && !QuoteNames)
                    result = Devart.Dac.Units.CRFunctions._UpperCase(Value);
                else result = Value;
                // UnQuoteNames wins when both flags are set. Otherwise quotes are added when
                // QuoteNames is set or QuotesNeeded reports that the text needs them, and UnQuote
                // is applied in every other case.
                if (!UnQuoteNames && (QuoteNames || this.QuotesNeeded(result)))
                    result = this.Quote(result, LeftQ, RightQ);
                else
                    result = this.UnQuote(result);
            }

            return result;
        }

        public override string NormalizeName([In] string Value, [Optional, DefaultParameterValue(false)] bool QuoteNames, [Optional, DefaultParameterValue(false)] bool UnQuoteNames)
        {
            // Same normalization, using this object's own LeftQuote and RightQuote characters.
            string result = this.NormalizeName(Value, this.LeftQuote(), this.RightQuote(), QuoteNames, UnQuoteNames);
            return result;
        }

        /// <summary>
        /// Walks 1-based positions up to one past the end and flips S_Quote at each '"', so "." and
        /// "@" inside double quotes are ignored. Each unquoted "." and the final position close the
        /// segment that started at i: it becomes Table, and the previous Table moves to Schema. An
        /// unquoted "@" does the same, puts the rest into DBLink and stops. "scott.emp@remote"
        /// gives Schema "scott", Table "emp" and DBLink "remote"; "a.b.c" keeps only "b" and "c",
        /// and Catalog stays empty.
        /// </summary>
        public override void SplitObjectName([In] string Name, ref Devart.Dac.TExtTableInfo Info)
        {
            Info.Table = "";
            Info.Schema = "";
            Info.Catalog = "";
            Info.DBLink = "";
            int i, j;
            int NameLength = Name?.Length ?? 0;
            i = 1;
            bool S_Quote = false;
            for (j = 1; j <= NameLength + 1; j++)
            {
                if (j <= NameLength)
                    if ((Name[j - 1] == (char)34))
                        S_Quote = !S_Quote;
                // The j == NameLength + 1 test comes first, so Name[j - 1] is never read past the
                // end, and that extra position acts as a closing separator.
                if ((j == NameLength + 1) || ((S_Quote == false) && (Name[j - 1] == (char)46)))
                {
                    if (i > 1)
                        Info.Schema = Info.Table;
                    Info.Table = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Name, i, j - i);
                    i = j + 1;
                }
                // Testing j <= NameLength first guards the index. Breaking here skips the end
                // position, so the link text never overwrites Table.
                if ((j <= NameLength) && (S_Quote == false) && (Name[j - 1] == (char)64))
                {
                    if (i > 1)
                        Info.Schema = Info.Table;
                    Info.Table = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Name, i, j - i);
                    Info.DBLink = Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Name, j + 1, int.MaxValue);
                    break;
                }
            }
        }

        /// <summary>
        /// Fills TablesInfo with the table names and aliases found in SQL. The list is read only
        /// after the parser reaches lexeme 138 and then lexeme 112; otherwise TablesInfo stays
        /// empty. Each comma-separated item is either a name-like token (code -103 or any code of
        /// 100 or more) with optional parts, or a parenthesised block that is skipped.
        /// </summary>
        public override void ParseTablesInfo([In] string SQL, Devart.Dac.TCRTablesInfo TablesInfo)
        {
            TablesInfo.Clear();
            int i;
            TOraParser Parser = new TOraParser(SQL);

            // EndUpdate and Parser.Free in the finally block balance this, even when an item ends
            // the loop early through a break.
            TablesInfo.BeginUpdate();
            // Blanks and comments are skipped, so every GetNext returns a meaningful token.
            Parser.OmitBlank = true;
            Parser.OmitComment = true;

            try
            {
                if (Parser.ToLexem(138, false) != 0)
                {
                    i = Parser.ToLexem(112, true);
                    if (i != 0)
                    {
                        string aName;
                        do
                        {
                            i = Parser.GetNext(out aName);
                            // A table item: aTightName grows as name, optional "." and name, then
                            // optional "@" and link, before the alias is read.
                            if ((i == -103) || (i >= 100))
                            {
                                string aTightName;
                                aTightName = aName;
                                Parser.GetNext(out aName);
                                // If a "." follows the first name, the dot and the next token are
                                // appended. When that token is not name-like, the whole list ends
                                // without adding this table.
                                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aName, ".") == 0)
                                {
                                    aTightName = System.String.Concat(aTightName, aName);
                                    i = Parser.GetNext(out aName);
                                    if ((i != -103) && (i < 100))
                                        break;
                                    aTightName = System.String.Concat(aTightName, aName);
                                }
                                else
                                    Parser.Back();
                                // When no dot followed, Back() is called first, so in both cases
                                // this read starts after the name part and looks for "@".
                                i = Parser.GetNext(out aName);
                                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aName, "@") == 0)
                                {
                                    i = Parser.GetNext(out aName);
                                    if ((i == -103) || (i >= 100))
                                    {
                                        aTightName = System.String.Concat(aTightName, "@");
                                        for (; ; )
                                        {
                                            int j = i;
                                            string aDot = aName;
                                            aTightName = System.String.Concat(aTightName, aName);
                                            i = Parser.GetNext(out aName);
                                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aName, ".") == 0) && ((j == -103) || (j >= 100)))
                                                continue;
                                            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aDot, ".") != 0) || ((i != -103) && (i < 100)))
                                                break;
                                        }
                                    }
                                }
                                // After code 1013, a following "(" block is skipped. If no ")" is
                                // found, the item list ends.
                                if (i == 1013)
                                {
                                    i = Parser.GetNext(out aName);
                                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aName, "(") == 0)
                                    {
                                        if (!Parser.ToLexem(")"))
                                            break;
                                        i = Parser.GetNext(out aName);
                                    }
                                }
                                string aTableAlias;
                                // By C# precedence this reads (i == -103) || (i >= 100 && ...), so
                                // a -103 token is always taken as the alias. Codes of 100 or more
                                // qualify only when they are not 121, 116, 122, 135 or 113 and are
                                // not a clause lexeme. The token after the alias is then read so
                                // the loop can test it for ",".
                                if ((i == -103) || (i >= 100) && (i != 121) && (i != 116) && (i != 122) && (i != 135) && (i != 113) && !Parser.IsClauseLexem(i))
                                {
                                    aTableAlias = aName;
                                    Parser.GetNext(out aName);
                                }
                                else
                                    aTableAlias = "";
                                Devart.Dac.TCRTableInfo TableInfo = TablesInfo.Add();
                                // Neither part is quoted or unquoted by force, so unquoted names
                                // come out upper-cased.
                                TableInfo.TableName = this.NormalizeName(aTightName, false, false);
                                TableInfo.TableAlias = this.NormalizeName(aTableAlias, false, false);
                            }
                            else
                            {
                                // A non-name item must start with "(", and anything else ends the
                                // list. Its contents are skipped by counting nesting in
                                // aParentFunc until the matching ")" or until GetNext returns 0.
                                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aName, "(") != 0)
                                    break;
                                int aParentFunc;
                                aParentFunc = 0;
                                while ((Parser.GetNext(out aName) != 0) && ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aName, ")") != 0) || (aParentFunc > 0)))
                                {
                                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aName, "(") == 0)
                                        aParentFunc++;
                                    else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aName, ")") == 0)
                                        aParentFunc--;
                                }
                                // One token is read after the closing ")". If it is not ",", one
                                // more is consumed before the loop tests for ",".
                                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aName, ")") == 0)
                                    Parser.GetNext(out aName);
                                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aName, ",") != 0)
                                    Parser.GetNext(out aName);
                            }
                        }
                        while (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aName, ",") == 0);
                    }
                }
            }
            finally
            {
                TablesInfo.EndUpdate();
                Parser.Free();
            }
        }

        /// <summary>
        /// Splits a trailing overload number off a procedure name. The scan runs right to left and
        /// stops at the first '"' or '.', so only a ':' after the last dot or quote counts, and a
        /// second ':' in that tail makes the result false. For "pkg.proc:2", nFound is 9, Overload
        /// becomes 2 and Name becomes "pkg.proc". If the trimmed text after ':' is not an integer,
        /// or parsing fails in any other way, Name is FullName and Overload is 0.
        /// </summary>
        [TMethod(4)]
        public static bool ParseSPName(TOCISQLInfo.SqlInfoClassFactory Self, [In] string FullName, ref string Name, ref int Overload)
        {
            int i, nFound;
            bool result = false;
            nFound = 0;
            // A null or empty FullName leaves i at 0, skips the scan and returns false.
            i = FullName?.Length ?? 0;
            if (i >= 1)
            {
                do
                {
                    if ((FullName[i - 1] == (char)34) || (FullName[i - 1] == (char)46))
                        break;
                    if (FullName[i - 1] == (char)58)
                        if (nFound == 0)
                        {
                            result = true;
                            nFound = i;
                        }
                        else
                        {
                            result = false;
                            break;
                        }
                    i--;
                }
                while (!(i == 0));
            }
            if (result)
            {
                if (Borland.Vcl.Units.SysUtils.TryStrToInt(Borland.Vcl.Units.SysUtils.Trim(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(FullName, nFound + 1, int.MaxValue)), out Overload))
                    Name = Borland.Vcl.Units.SysUtils.Trim(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(FullName, 1, nFound - 1));
                else
                {
                    result = false;
                    Name = FullName;
                    Overload = 0;
                }
            }
            else
            {
                Name = FullName;
                Overload = 0;
            }
            return result;
        }

        /// <summary>
        /// Applies Overload to a procedure name. A ":n" suffix that ParseSPName accepts is
        /// replaced; otherwise ":Overload" is appended. "proc:1" with Overload 3 becomes "proc:3".
        /// An empty Name, or an Overload of 0 or less, returns Name unchanged.
        /// </summary>
        [TMethod(4)]
        public static string GetFinalSPName(TOCISQLInfo.SqlInfoClassFactory Self, [In] string Name, int Overload)
        {
            string aName = null;
            int aOverload = 0;
            string result;
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Name, "") != 0) && (Overload > 0))
                if (ParseSPName(Self, Name, ref aName, ref aOverload))
                    result = System.String.Concat(aName, ":", Borland.Vcl.Units.SysUtils.IntToStr(Overload));
                else
                    result = System.String.Concat(Name, ":", Borland.Vcl.Units.SysUtils.IntToStr(Overload));
            else
                result = Name;
            return result;
        }

        static TOCISQLInfo()
        {
            // Runs the OraClasses unit's class constructor before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClasses).TypeHandle);
        }

        public TOCISQLInfo([In] Devart.Dac.TSQLParser.SqlParserClass ParserClass) : base(ParserClass)
        {
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class SqlInfoClassFactory : TSQLInfo.SQLInfoFactory
        {
            /// <summary>
            /// Records the type to create and links to the base factory's prototype as parent.
            /// </summary>
            public SqlInfoClassFactory() : base()
            {
                FInstanceTypeHandle = typeof(TOCISQLInfo).TypeHandle;
                FClassParent = TSQLInfo.SQLInfoFactory.Prototype;
            }

            /// <summary>
            /// Prototype is assigned before TOCISQLInfo's static constructor is forced to run, so
            /// it is already set when that constructor runs.
            /// </summary>
            static SqlInfoClassFactory()
            {
                Prototype = new SqlInfoClassFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOCISQLInfo).TypeHandle);
            }

            public override object CreateInstance(TSQLParser.SqlParserClass ParserClass)
            {
                object result = new TOCISQLInfo(ParserClass);
                return result;
            }
        }
    }
}
