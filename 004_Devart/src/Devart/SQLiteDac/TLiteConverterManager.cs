/*
 * Turns a column's declared SQL type name, or an integer type code from 1 to 5, into a numeric
 * data-type code such as 601 or 605, and in the constructor passes codes from the same range as
 * the first argument of many inherited AddFetchConverter calls. The two static GetDBType overloads
 * read no instance state, and the constructor does not call them, so the overloads and the
 * constructor share only these code values. 605 comes back for the name "NULL", for any name that
 * matches no rule, and for integer code 5; the integer overload throws for any value outside 1 to
 * 5.
 */
using System;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    #region TLiteConverterManager
    public partial class TLiteConverterManager : TConverterManager
    {
        /// <summary>
        /// Each call gives a code followed by one, two, five or six more integers, and calls are
        /// grouped by code, so codes with the same tail pattern get identical blocks. Most codes
        /// here are ones a GetDBType overload returns, though 607, 613 and 614 are not among them.
        /// </summary>
        public TLiteConverterManager(){
            // 604, the code returned for the exact name "BLOB" and for integer code 4, gets the
            // same four calls as 617 and 603 below: single values 14 and 30, then the pairs (1,
            // 14) and (25, 30).
            this.AddFetchConverter(604, 14);
            this.AddFetchConverter(604, 30);
            this.AddFetchConverter(604, 1, 14);
            this.AddFetchConverter(604, 25, 30);
            // 617 is returned for any name starting with "CLOB".
            this.AddFetchConverter(617, 14);
            this.AddFetchConverter(617, 30);
            this.AddFetchConverter(617, 1, 14);
            this.AddFetchConverter(617, 25, 30);
            // 603 is returned for the exact name "TEXT" and for integer code 3.
            this.AddFetchConverter(603, 14);
            this.AddFetchConverter(603, 30);
            this.AddFetchConverter(603, 1, 14);
            this.AddFetchConverter(603, 25, 30);
            // 601 is returned only for the exact name "INTEGER" and for integer code 1. The
            // six-value form leaves the four middle positions at -1 and pairs each of 2, 3, 9, 4,
            // 24 and 11 with a final 11.
            this.AddFetchConverter(601, -1, -1, -1, -1, 2, 11);
            this.AddFetchConverter(601, -1, -1, -1, -1, 3, 11);
            this.AddFetchConverter(601, -1, -1, -1, -1, 9, 11);
            this.AddFetchConverter(601, -1, -1, -1, -1, 4, 11);
            this.AddFetchConverter(601, -1, -1, -1, -1, 24, 11);
            this.AddFetchConverter(601, -1, -1, -1, -1, 11, 11);
            // Among the -1 blocks only 601 gets this extra (5, 5) entry; 611 to 614 otherwise
            // share its exact tail values.
            this.AddFetchConverter(601, -1, -1, -1, -1, 5, 5);
            // 606 (TINYINT names) and 608 (SMALLINT or INT2), along with 607 below, end every pair
            // with 3. The same six values 2, 3, 9, 4, 24 and 11 sit in the next-to-last position
            // of every -1 block.
            this.AddFetchConverter(606, -1, -1, -1, -1, 2, 3);
            this.AddFetchConverter(606, -1, -1, -1, -1, 3, 3);
            this.AddFetchConverter(606, -1, -1, -1, -1, 9, 3);
            this.AddFetchConverter(606, -1, -1, -1, -1, 4, 3);
            this.AddFetchConverter(606, -1, -1, -1, -1, 24, 3);
            this.AddFetchConverter(606, -1, -1, -1, -1, 11, 3);
            this.AddFetchConverter(608, -1, -1, -1, -1, 2, 3);
            this.AddFetchConverter(608, -1, -1, -1, -1, 3, 3);
            this.AddFetchConverter(608, -1, -1, -1, -1, 9, 3);
            this.AddFetchConverter(608, -1, -1, -1, -1, 4, 3);
            this.AddFetchConverter(608, -1, -1, -1, -1, 24, 3);
            this.AddFetchConverter(608, -1, -1, -1, -1, 11, 3);
            this.AddFetchConverter(607, -1, -1, -1, -1, 2, 3);
            this.AddFetchConverter(607, -1, -1, -1, -1, 3, 3);
            this.AddFetchConverter(607, -1, -1, -1, -1, 9, 3);
            this.AddFetchConverter(607, -1, -1, -1, -1, 4, 3);
            this.AddFetchConverter(607, -1, -1, -1, -1, 24, 3);
            this.AddFetchConverter(607, -1, -1, -1, -1, 11, 3);
            // 609 (exactly "INT", or any other name containing "INT") and 610 (MEDIUMINT names)
            // use 4 as the final value instead.
            this.AddFetchConverter(609, -1, -1, -1, -1, 2, 4);
            this.AddFetchConverter(609, -1, -1, -1, -1, 3, 4);
            this.AddFetchConverter(609, -1, -1, -1, -1, 9, 4);
            this.AddFetchConverter(609, -1, -1, -1, -1, 4, 4);
            this.AddFetchConverter(609, -1, -1, -1, -1, 24, 4);
            this.AddFetchConverter(609, -1, -1, -1, -1, 11, 4);
            this.AddFetchConverter(610, -1, -1, -1, -1, 2, 4);
            this.AddFetchConverter(610, -1, -1, -1, -1, 3, 4);
            this.AddFetchConverter(610, -1, -1, -1, -1, 9, 4);
            this.AddFetchConverter(610, -1, -1, -1, -1, 4, 4);
            this.AddFetchConverter(610, -1, -1, -1, -1, 24, 4);
            this.AddFetchConverter(610, -1, -1, -1, -1, 11, 4);
            // 611 (BIGINT names) and 612 (UNSIGNED BIGINT, INT8, INT64), with 613 and 614, end
            // with 11 like 601 but without its (5, 5) entry.
            this.AddFetchConverter(611, -1, -1, -1, -1, 2, 11);
            this.AddFetchConverter(611, -1, -1, -1, -1, 3, 11);
            this.AddFetchConverter(611, -1, -1, -1, -1, 9, 11);
            this.AddFetchConverter(611, -1, -1, -1, -1, 4, 11);
            this.AddFetchConverter(611, -1, -1, -1, -1, 24, 11);
            this.AddFetchConverter(611, -1, -1, -1, -1, 11, 11);
            this.AddFetchConverter(612, -1, -1, -1, -1, 2, 11);
            this.AddFetchConverter(612, -1, -1, -1, -1, 3, 11);
            this.AddFetchConverter(612, -1, -1, -1, -1, 9, 11);
            this.AddFetchConverter(612, -1, -1, -1, -1, 4, 11);
            this.AddFetchConverter(612, -1, -1, -1, -1, 24, 11);
            this.AddFetchConverter(612, -1, -1, -1, -1, 11, 11);
            this.AddFetchConverter(613, -1, -1, -1, -1, 2, 11);
            this.AddFetchConverter(613, -1, -1, -1, -1, 3, 11);
            this.AddFetchConverter(613, -1, -1, -1, -1, 9, 11);
            this.AddFetchConverter(613, -1, -1, -1, -1, 4, 11);
            this.AddFetchConverter(613, -1, -1, -1, -1, 24, 11);
            this.AddFetchConverter(613, -1, -1, -1, -1, 11, 11);
            this.AddFetchConverter(614, -1, -1, -1, -1, 2, 11);
            this.AddFetchConverter(614, -1, -1, -1, -1, 3, 11);
            this.AddFetchConverter(614, -1, -1, -1, -1, 9, 11);
            this.AddFetchConverter(614, -1, -1, -1, -1, 4, 11);
            this.AddFetchConverter(614, -1, -1, -1, -1, 24, 11);
            this.AddFetchConverter(614, -1, -1, -1, -1, 11, 11);
            // For 620, returned only for the exact name "NUMERIC", the -1 placeholders become
            // concrete values. The pair 1 and 4 leads to final 3, 5 and 9 to final 4, and 10 with
            // -1 to final 11. These finals match the tails used for 606 to 608, 609 to 610, and
            // 611 to 614, and each pair is followed by 0, 0.
            this.AddFetchConverter(620, 1, 4, 0, 0, 2, 3);
            this.AddFetchConverter(620, 1, 4, 0, 0, 3, 3);
            this.AddFetchConverter(620, 1, 4, 0, 0, 9, 3);
            this.AddFetchConverter(620, 1, 4, 0, 0, 4, 3);
            this.AddFetchConverter(620, 1, 4, 0, 0, 24, 3);
            this.AddFetchConverter(620, 1, 4, 0, 0, 11, 3);
            this.AddFetchConverter(620, 5, 9, 0, 0, 2, 4);
            this.AddFetchConverter(620, 5, 9, 0, 0, 3, 4);
            this.AddFetchConverter(620, 5, 9, 0, 0, 9, 4);
            this.AddFetchConverter(620, 5, 9, 0, 0, 4, 4);
            this.AddFetchConverter(620, 5, 9, 0, 0, 24, 4);
            this.AddFetchConverter(620, 5, 9, 0, 0, 11, 4);
            this.AddFetchConverter(620, 10, -1, 0, 0, 2, 11);
            this.AddFetchConverter(620, 10, -1, 0, 0, 3, 11);
            this.AddFetchConverter(620, 10, -1, 0, 0, 9, 11);
            this.AddFetchConverter(620, 10, -1, 0, 0, 4, 11);
            this.AddFetchConverter(620, 10, -1, 0, 0, 24, 11);
            this.AddFetchConverter(620, 10, -1, 0, 0, 11, 11);
            // These three calls put 1 in the fourth position with -1 around it and end with a
            // single value, 5, 27 or 28, so they pass five values after the code instead of six.
            this.AddFetchConverter(620, -1, -1, 1, -1, 5);
            this.AddFetchConverter(620, -1, -1, 1, -1, 27);
            this.AddFetchConverter(620, -1, -1, 1, -1, 28);
            // 621 ("DECIMAL") and 622 ("NUMBER") repeat the 620 block value for value. The three
            // blocks differ only in their first argument, so keeping them in step means editing
            // each copy.
            this.AddFetchConverter(621, 1, 4, 0, 0, 2, 3);
            this.AddFetchConverter(621, 1, 4, 0, 0, 3, 3);
            this.AddFetchConverter(621, 1, 4, 0, 0, 9, 3);
            this.AddFetchConverter(621, 1, 4, 0, 0, 4, 3);
            this.AddFetchConverter(621, 1, 4, 0, 0, 24, 3);
            this.AddFetchConverter(621, 1, 4, 0, 0, 11, 3);
            this.AddFetchConverter(621, 5, 9, 0, 0, 2, 4);
            this.AddFetchConverter(621, 5, 9, 0, 0, 3, 4);
            this.AddFetchConverter(621, 5, 9, 0, 0, 9, 4);
            this.AddFetchConverter(621, 5, 9, 0, 0, 4, 4);
            this.AddFetchConverter(621, 5, 9, 0, 0, 24, 4);
            this.AddFetchConverter(621, 5, 9, 0, 0, 11, 4);
            this.AddFetchConverter(621, 10, -1, 0, 0, 2, 11);
            this.AddFetchConverter(621, 10, -1, 0, 0, 3, 11);
            this.AddFetchConverter(621, 10, -1, 0, 0, 9, 11);
            this.AddFetchConverter(621, 10, -1, 0, 0, 4, 11);
            this.AddFetchConverter(621, 10, -1, 0, 0, 24, 11);
            this.AddFetchConverter(621, 10, -1, 0, 0, 11, 11);
            this.AddFetchConverter(621, -1, -1, 1, -1, 5);
            this.AddFetchConverter(621, -1, -1, 1, -1, 27);
            this.AddFetchConverter(621, -1, -1, 1, -1, 28);
            this.AddFetchConverter(622, 1, 4, 0, 0, 2, 3);
            this.AddFetchConverter(622, 1, 4, 0, 0, 3, 3);
            this.AddFetchConverter(622, 1, 4, 0, 0, 9, 3);
            this.AddFetchConverter(622, 1, 4, 0, 0, 4, 3);
            this.AddFetchConverter(622, 1, 4, 0, 0, 24, 3);
            this.AddFetchConverter(622, 1, 4, 0, 0, 11, 3);
            this.AddFetchConverter(622, 5, 9, 0, 0, 2, 4);
            this.AddFetchConverter(622, 5, 9, 0, 0, 3, 4);
            this.AddFetchConverter(622, 5, 9, 0, 0, 9, 4);
            this.AddFetchConverter(622, 5, 9, 0, 0, 4, 4);
            this.AddFetchConverter(622, 5, 9, 0, 0, 24, 4);
            this.AddFetchConverter(622, 5, 9, 0, 0, 11, 4);
            this.AddFetchConverter(622, 10, -1, 0, 0, 2, 11);
            this.AddFetchConverter(622, 10, -1, 0, 0, 3, 11);
            this.AddFetchConverter(622, 10, -1, 0, 0, 9, 11);
            this.AddFetchConverter(622, 10, -1, 0, 0, 4, 11);
            this.AddFetchConverter(622, 10, -1, 0, 0, 24, 11);
            this.AddFetchConverter(622, 10, -1, 0, 0, 11, 11);
            this.AddFetchConverter(622, -1, -1, 1, -1, 5);
            this.AddFetchConverter(622, -1, -1, 1, -1, 27);
            this.AddFetchConverter(622, -1, -1, 1, -1, 28);
            // 625 and 626, returned for "BINARY" and "VARBINARY", take 1 and 25, the same values
            // that 604, 617 and 603 pair with 14 and 30 above.
            this.AddFetchConverter(625, 1);
            this.AddFetchConverter(625, 25);
            this.AddFetchConverter(626, 1);
            this.AddFetchConverter(626, 25);
            // 627 ("DATE") and 628 ("TIME") each get one call with 8. 629 ("DATETIME") gets 7 and
            // 6, and 630 ("TIMESTAMP") gets all three.
            this.AddFetchConverter(627, 8);
            this.AddFetchConverter(628, 8);
            this.AddFetchConverter(629, 7);
            this.AddFetchConverter(629, 6);
            this.AddFetchConverter(630, 7);
            this.AddFetchConverter(630, 6);
            this.AddFetchConverter(630, 8);
            // 605 gets twenty one-value calls. They cover 14, 30, 1, 25, 8, 7 and 6 from the
            // shorter forms, every next-to-last and final value of the -1 blocks (2, 3, 9, 4, 24,
            // 11, 5), the 27 and 28 of the numeric blocks, and also 0, 10, 21 and 22.
            this.AddFetchConverter(605, 0);
            this.AddFetchConverter(605, 10);
            this.AddFetchConverter(605, 1);
            this.AddFetchConverter(605, 25);
            this.AddFetchConverter(605, 14);
            this.AddFetchConverter(605, 30);
            this.AddFetchConverter(605, 2);
            this.AddFetchConverter(605, 3);
            this.AddFetchConverter(605, 9);
            this.AddFetchConverter(605, 4);
            this.AddFetchConverter(605, 24);
            this.AddFetchConverter(605, 11);
            this.AddFetchConverter(605, 27);
            this.AddFetchConverter(605, 28);
            this.AddFetchConverter(605, 5);
            this.AddFetchConverter(605, 6);
            this.AddFetchConverter(605, 7);
            this.AddFetchConverter(605, 8);
            this.AddFetchConverter(605, 21);
            this.AddFetchConverter(605, 22);
        }

        /// <summary>
        /// Classifies a declared type name by testing rules in a fixed order and returning the code
        /// of the first match, or 605 when nothing matches. The == tests are ordinal and
        /// case-sensitive, AnsiStartsStr is a case-sensitive prefix test, and Pos returns a 1-based
        /// index with 0 for no match, so "&gt; 0" means "contains". A lowercase name such as
        /// "integer" therefore matches nothing and gives 605.
        /// </summary>
        public static UInt16 GetDBType(LiteConverterManagerMeta @Self, ref String SQLTypeName){
            // Order carries meaning: the specific integer prefixes must run before the catch-all
            // Pos("INT") test, and VARCHAR must run before CHAR. For example, "SMALLINT" stops at
            // 608 and "INTEGER" gives 601, but "INTEGER(10)" and "UNSIGNED INT" miss every earlier
            // test and fall to the contains-INT rule, giving 609. Likewise "NVARCHAR(20)" gives
            // 616 while "CHARACTER(5)" gives 615.
            UInt16 Result;
            // Prefix and contains rules accept trailing text, so "DOUBLE PRECISION" gives 619,
            // "FLOAT8" gives 618 and "BOOLEAN" gives 624. NUMERIC, DECIMAL, NUMBER, TEXT, BLOB,
            // REAL, MONEY, BINARY, DATE, TIME and the other == tests must match the whole string,
            // so "NUMERIC(10,2)" and "DECIMAL(8,2)" fall through to 605, and "DATETIME" reaches
            // 629 instead of stopping at "DATE".
            if (SQLTypeName == "NULL")
                Result = 605;
            else
                if (SQLTypeName == "INT2" || Borland.Vcl.Units.StrUtils.AnsiStartsStr("SMALLINT", SQLTypeName) || Borland.Vcl.Units.StrUtils.AnsiStartsStr("SMALL INT", SQLTypeName))
                    Result = 608;
                else
                    if (Borland.Vcl.Units.StrUtils.AnsiStartsStr("TINYINT", SQLTypeName) || Borland.Vcl.Units.StrUtils.AnsiStartsStr("TINY INT", SQLTypeName))
                        Result = 606;
                    else
                        if (Borland.Vcl.Units.StrUtils.AnsiStartsStr("BIGINT", SQLTypeName) || Borland.Vcl.Units.StrUtils.AnsiStartsStr("BIG INT", SQLTypeName))
                            Result = 611;
                        else
                            if (Borland.Vcl.Units.StrUtils.AnsiStartsStr("UNSIGNED BIGINT", SQLTypeName) || Borland.Vcl.Units.StrUtils.AnsiStartsStr("UNSIGNED BIG INT", SQLTypeName) || SQLTypeName == "INT8" || SQLTypeName == "INT64")
                                Result = 612;
                            else
                                if (SQLTypeName == "INTEGER")
                                    Result = 601;
                                else
                                    if (SQLTypeName == "INT")
                                        Result = 609;
                                    else
                                        if (Borland.Vcl.Units.StrUtils.AnsiStartsStr("MEDIUMINT", SQLTypeName) || Borland.Vcl.Units.StrUtils.AnsiStartsStr("MEDIUM INT", SQLTypeName))
                                            Result = 610;
                                        else
                                            if (Borland.Delphi.Units.System.Pos("INT", SQLTypeName) > 0)
                                                Result = 609;
                                            else
                                                if (Borland.Delphi.Units.System.Pos("VARCHAR", SQLTypeName) > 0)
                                                    Result = 616;
                                                else
                                                    if (Borland.Delphi.Units.System.Pos("CHAR", SQLTypeName) > 0)
                                                        Result = 615;
                                                    else
                                                        if (SQLTypeName == "TEXT")
                                                            Result = 603;
                                                        else
                                                            if (Borland.Vcl.Units.StrUtils.AnsiStartsStr("CLOB", SQLTypeName))
                                                                Result = 617;
                                                            else
                                                                if (SQLTypeName == "BLOB")
                                                                    Result = 604;
                                                                else
                                                                    if (Borland.Vcl.Units.StrUtils.AnsiStartsStr("FLOAT", SQLTypeName))
                                                                        Result = 618;
                                                                    else
                                                                        if (SQLTypeName == "REAL")
                                                                            Result = 602;
                                                                        else
                                                                            if (Borland.Vcl.Units.StrUtils.AnsiStartsStr("DOUBLE", SQLTypeName))
                                                                                Result = 619;
                                                                            else
                                                                                if (SQLTypeName == "NUMERIC")
                                                                                    Result = 620;
                                                                                else
                                                                                    if (SQLTypeName == "DECIMAL")
                                                                                        Result = 621;
                                                                                    else
                                                                                        if (SQLTypeName == "NUMBER")
                                                                                            Result = 622;
                                                                                        else
                                                                                            if (SQLTypeName == "MONEY")
                                                                                                Result = 623;
                                                                                            else
                                                                                                if (Borland.Vcl.Units.StrUtils.AnsiStartsStr("BOOL", SQLTypeName))
                                                                                                    Result = 624;
                                                                                                else
                                                                                                    if (SQLTypeName == "BINARY")
                                                                                                        Result = 625;
                                                                                                    else
                                                                                                        if (SQLTypeName == "VARBINARY")
                                                                                                            Result = 626;
                                                                                                        else
                                                                                                            if (SQLTypeName == "DATE")
                                                                                                                Result = 627;
                                                                                                            else
                                                                                                                if (SQLTypeName == "TIME")
                                                                                                                    Result = 628;
                                                                                                                else
                                                                                                                    if (SQLTypeName == "DATETIME")
                                                                                                                        Result = 629;
                                                                                                                    else
                                                                                                                        if (SQLTypeName == "TIMESTAMP")
                                                                                                                            Result = 630;
                                                                                                                        else
                                                                                                                            Result = 605;
            // SQLTypeName is passed by ref but only read here, so the caller's string comes back
            // unchanged.
            return Result;
        }

        /// <summary>
        /// Maps integer codes 1 to 5 onto the same results the name overload gives for "INTEGER", a
        /// FLOAT name, "TEXT", "BLOB" and "NULL": 1 gives 601, 2 gives 618, 3 gives 603, 4 gives
        /// 604 and 5 gives 605. Any other value, including 0 or a negative, raises
        /// InvalidOperationException instead of returning a fallback, so callers must stay within
        /// that range.
        /// </summary>
        public static UInt16 GetDBType(LiteConverterManagerMeta @Self, int SQLType){
            // Every case that returns assigns Result itself, so this initial 605 is not what a
            // caller gets for an unlisted code; those throw instead.
            UInt16 Result = 605;
            switch (SQLType) {
                case 1:
                    Result = 601;
                    break;
                case 2:
                    Result = 618;
                    break;
                case 3:
                    Result = 603;
                    break;
                case 4:
                    Result = 604;
                    break;
                // Case 5 sets the same 605 explicitly, so it is the only input, besides names the
                // string overload can't place, that yields this code.
                case 5:
                    Result = 605;
                    break;
                // The exception text is a fixed assertion message with a source location and does
                // not include SQLType, so the failing value has to be found from the caller.
                default:
                    throw new InvalidOperationException(String.Format("Assertion failure ({0}, line {1})", "D:\\Projects\\Delphi\\Dac\\SQLite\\Source\\LiteDataTypeMap.pas", 494));
            }
            return Result;
        }
    }
    #endregion
}
