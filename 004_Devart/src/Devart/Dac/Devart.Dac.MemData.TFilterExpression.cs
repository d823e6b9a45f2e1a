/*
 * Turns a filter string into a tree once and then tests record buffers against it. Parse first
 * splits the text into tokens, then a recursive descent reads them with binding from loosest to
 * tightest: OR, AND, NOT, one comparison, and finally a primary. FTokens and FPos are only used
 * while parsing. Field names are resolved to TFieldDesc through the TData during Parse, so an
 * unknown field fails there, not during evaluation. Evaluate walks the tree for one record,
 * reading field values with GetFieldAsVariant and comparing with TData.CompareValues.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Borland.Delphi;

namespace Devart.Dac
{
    /// <summary>
    /// A filter text of a TData parsed into a tree of TExpressionType nodes: comparisons
    /// (= &lt;&gt; &lt; &gt; &lt;= &gt;= LIKE, NOT LIKE, IS [NOT] NULL) between fields and constants,
    /// joined by AND, OR and NOT. A string constant ending with '*' matches by prefix unless
    /// partial compare is off; case follows FilterCaseInsensitive.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public class TFilterExpression
    {
        /// <summary>
        /// ntValue nodes carry Value (null for NULL), ntField nodes carry FieldDesc, and ntNot uses
        /// only Left.
        /// </summary>
        protected internal class TExpressionNode
        {
            public TExpressionType NodeType;
            public TExpressionNode Left;
            public TExpressionNode Right;
            public TFieldDesc FieldDesc;
            public object Value;
        }

        protected internal TData FData;
        protected internal TExpressionNode FRoot;
        private List<string> FTokens;
        /// <summary>
        /// Index of the next unread token in FTokens.
        /// </summary>
        private int FPos;

        protected internal TFilterExpression(TData Data)
        {
            FData = Data;
        }

        public static TFilterExpression Parse(string Text, TData Data)
        {
            TFilterExpression Result = new TFilterExpression(Data);
            Result.FTokens = Tokenize(Text);
            Result.FPos = 0;
            Result.FRoot = Result.ParseOr();
            // All tokens must be consumed. In "A = 1 B" parsing stops before B, so B is reported
            // as unexpected.
            if (Result.FPos < Result.FTokens.Count)
                throw new Exception("Invalid filter expression: unexpected " + Result.FTokens[Result.FPos]);
            return Result;
        }

        private static List<string> Tokenize(string Text)
        {
            List<string> Tokens = new List<string>();
            int i = 0;
            while (i < Text.Length)
            {
                char c = Text[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '\'')
                {
                    // A leading quote marks the token as a string constant; ParsePrimary strips it
                    // off again.
                    StringBuilder S = new StringBuilder("'");
                    i++;
                    while (i < Text.Length)
                    {
                        if (Text[i] == '\'')
                        {
                            // A doubled quote stands for one quote, so 'O''Brien' yields the token
                            // 'O'Brien. An unterminated string runs to the end of the text.
                            if (i + 1 < Text.Length && Text[i + 1] == '\'')
                            {
                                S.Append('\'');
                                i += 2;
                                continue;
                            }
                            i++;
                            break;
                        }
                        S.Append(Text[i++]);
                    }
                    Tokens.Add(S.ToString());
                }
                else if (c == '[' || c == '"')
                {
                    char Close = c == '[' ? ']' : '"';
                    int End = Text.IndexOf(Close, i + 1);
                    if (End < 0)
                        End = Text.Length;
                    // Bracketed or double-quoted names get a leading '[' as a marker, so [Order
                    // Date] becomes the token [Order Date. Without a closing character the name
                    // runs to the end of the text.
                    Tokens.Add("[" + Text.Substring(i + 1, End - i - 1));
                    // Steps past the closing character.
                    i = End + 1;
                }
                else if ("<>=!".IndexOf(c) >= 0)
                {
                    // The length check keeps Substring(i, 2) inside the text; other characters
                    // from this set become one-character tokens.
                    if (i + 1 < Text.Length && (Text.Substring(i, 2) == "<>" || Text.Substring(i, 2) == "<=" || Text.Substring(i, 2) == ">=" || Text.Substring(i, 2) == "!="))
                    {
                        Tokens.Add(Text.Substring(i, 2));
                        i += 2;
                    }
                    else
                        Tokens.Add(Text.Substring(i++, 1));
                }
                else if (c == '(' || c == ')')
                {
                    Tokens.Add(c.ToString());
                    i++;
                }
                else
                {
                    int Start = i;
                    // A word stops at whitespace or any operator, parenthesis or quote character,
                    // so "A=1" splits into A, = and 1.
                    while (i < Text.Length && !char.IsWhiteSpace(Text[i]) && "<>=!()'[\"".IndexOf(Text[i]) < 0)
                        i++;
                    Tokens.Add(Text.Substring(Start, i - Start));
                }
            }
            return Tokens;
        }

        private string Peek()
        {
            // Returns null at the end of the tokens instead of throwing, so lookahead can stop
            // quietly.
            return FPos < FTokens.Count ? FTokens[FPos] : null;
        }

        private bool PeekWord(string Word)
        {
            string T = Peek();
            return T != null && string.Equals(T, Word, StringComparison.OrdinalIgnoreCase);
        }

        private string Next()
        {
            // Any parse step that needs another token turns a truncated filter such as "A =" into
            // this error.
            if (FPos >= FTokens.Count)
                throw new Exception("Invalid filter expression: unexpected end");
            return FTokens[FPos++];
        }

        private static TExpressionNode Node(TExpressionType NodeType, TExpressionNode Left, TExpressionNode Right)
        {
            TExpressionNode Result = new TExpressionNode();
            Result.NodeType = NodeType;
            Result.Left = Left;
            Result.Right = Right;
            return Result;
        }

        private TExpressionNode ParseOr()
        {
            TExpressionNode Left = ParseAnd();
            // Builds a left-leaning chain: "a OR b OR c" becomes Or(Or(a, b), c).
            while (PeekWord("OR"))
            {
                Next();
                Left = Node(TExpressionType.ntOr, Left, ParseAnd());
            }
            return Left;
        }

        private TExpressionNode ParseAnd()
        {
            // AND binds tighter than OR, so "a OR b AND c" becomes Or(a, And(b, c)).
            TExpressionNode Left = ParseNot();
            while (PeekWord("AND"))
            {
                Next();
                Left = Node(TExpressionType.ntAnd, Left, ParseNot());
            }
            return Left;
        }

        private TExpressionNode ParseNot()
        {
            if (PeekWord("NOT"))
            {
                Next();
                // Recursing allows stacked NOT; "NOT A = 1" becomes Not(Equal(A, 1)).
                return Node(TExpressionType.ntNot, ParseNot(), null);
            }
            return ParseCompare();
        }

        private TExpressionNode ParseCompare()
        {
            TExpressionNode Left = ParsePrimary();
            string T = Peek();
            // At most one comparison per operand. Its right side is a primary, so in "A = B = C"
            // the second '=' is left over and Parse rejects it.
            if (T == null)
                return Left;
            TExpressionType NodeType;
            switch (T.ToUpperInvariant())
            {
                case "=": NodeType = TExpressionType.ntEqual; break;
                case "<>":
                case "!=": NodeType = TExpressionType.ntNoEqual; break;
                case "<": NodeType = TExpressionType.ntLess; break;
                case ">": NodeType = TExpressionType.ntMore; break;
                case "<=": NodeType = TExpressionType.ntLessEqual; break;
                case ">=": NodeType = TExpressionType.ntMoreEqual; break;
                case "LIKE": NodeType = TExpressionType.ntLike; break;
                case "IS":
                {
                    // IS [NOT] NULL becomes Equal or NoEqual against a value node holding null;
                    // Eval gives those nodes special null semantics.
                    Next();
                    bool Negate = false;
                    if (PeekWord("NOT"))
                    {
                        Next();
                        Negate = true;
                    }
                    if (!string.Equals(Next(), "NULL", StringComparison.OrdinalIgnoreCase))
                        throw new Exception("Invalid filter expression: NULL expected");
                    TExpressionNode NullValue = Node(TExpressionType.ntValue, null, null);
                    return Node(Negate ? TExpressionType.ntNoEqual : TExpressionType.ntEqual, Left, NullValue);
                }
                case "NOT":
                    // NOT counts as an operator only when LIKE follows. Otherwise it is left
                    // unconsumed for the caller.
                    if (FPos + 1 < FTokens.Count && string.Equals(FTokens[FPos + 1], "LIKE", StringComparison.OrdinalIgnoreCase))
                    {
                        Next();
                        NodeType = TExpressionType.ntNotLike;
                        break;
                    }
                    return Left;
                default:
                    return Left;
            }
            // Consumes the operator token before reading the right operand.
            Next();
            return Node(NodeType, Left, ParsePrimary());
        }

        private TExpressionNode ParsePrimary()
        {
            // A parenthesised group restarts at ParseOr and must be closed by ')'.
            string T = Next();
            if (T == "(")
            {
                TExpressionNode Inner = ParseOr();
                if (Next() != ")")
                    throw new Exception("Invalid filter expression: ')' expected");
                return Inner;
            }
            TExpressionNode Result = Node(TExpressionType.ntValue, null, null);
            if (T.StartsWith("'"))
                Result.Value = T.Substring(1);
            else if (T.StartsWith("["))
            {
                Result.NodeType = TExpressionType.ntField;
                // The '[' marker forces a field lookup, so a field named NULL, TRUE or 1 must be
                // bracketed.
                Result.FieldDesc = FData.FieldByName(T.Substring(1));
            }
            else if (string.Equals(T, "NULL", StringComparison.OrdinalIgnoreCase))
                Result.Value = null;
            else if (string.Equals(T, "TRUE", StringComparison.OrdinalIgnoreCase))
                Result.NodeType = TExpressionType.ntTrue;
            else if (string.Equals(T, "FALSE", StringComparison.OrdinalIgnoreCase))
                Result.NodeType = TExpressionType.ntFalse;
            else
            {
                decimal Number;
                // Invariant culture with Float style, so "1.5e2" gives 150 and "1,5" is not a
                // number.
                if (decimal.TryParse(T, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Number))
                    Result.Value = Number;
                else
                {
                    Result.NodeType = TExpressionType.ntField;
                    // Any remaining word is taken as a field name; FieldByName throws if the TData
                    // has none.
                    Result.FieldDesc = FData.FieldByName(T);
                }
            }
            return Result;
        }

        public bool Evaluate(IntPtr RecBuf)
        {
            return ToBool(Eval(FRoot, RecBuf));
        }

        private static bool ToBool(object Value)
        {
            if (Value == null)
                return false;
            if (Value is bool)
                return (bool)Value;
            // Non-bool values are converted, so a decimal 0 is false and any other number is true;
            // a string other than True or False throws.
            return Convert.ToBoolean(Value);
        }

        private object Eval(TExpressionNode N, IntPtr RecBuf)
        {
            switch (N.NodeType)
            {
                case TExpressionType.ntTrue:
                    return true;
                case TExpressionType.ntFalse:
                    return false;
                case TExpressionType.ntValue:
                    return N.Value;
                case TExpressionType.ntField:
                {
                    object Value;
                    // Reads the field by FieldNo from the given record buffer.
                    FData.GetFieldAsVariant(N.FieldDesc.FieldNo, RecBuf, out Value);
                    if (Value is DateTime)
                        return Value;
                    return Value;
                }
                case TExpressionType.ntAnd:
                    // Short-circuits, so the right side is not evaluated once the left decides.
                    return ToBool(Eval(N.Left, RecBuf)) && ToBool(Eval(N.Right, RecBuf));
                case TExpressionType.ntOr:
                    return ToBool(Eval(N.Left, RecBuf)) || ToBool(Eval(N.Right, RecBuf));
                case TExpressionType.ntNot:
                    return !ToBool(Eval(N.Left, RecBuf));
                case TExpressionType.ntLike:
                case TExpressionType.ntNotLike:
                {
                    object L = Eval(N.Left, RecBuf), R = Eval(N.Right, RecBuf);
                    // A null on either side makes both LIKE and NOT LIKE false.
                    if (L == null || R == null)
                        return false;
                    // '%' becomes any run of characters and '_' one character, anchored at both
                    // ends: 'AB%' becomes ^AB.*$, which matches "ABC" but not "XABC". Singleline
                    // lets '.' match line breaks.
                    string Pattern = "^" + Regex.Escape(Convert.ToString(R)).Replace("%", ".*").Replace("_", ".") + "$";
                    bool Match = Regex.IsMatch(Convert.ToString(L), Pattern,
                        FData.FilterCaseInsensitive ? RegexOptions.IgnoreCase | RegexOptions.Singleline : RegexOptions.Singleline);
                    return N.NodeType == TExpressionType.ntLike ? Match : !Match;
                }
                default:
                {
                    object L = Eval(N.Left, RecBuf), R = Eval(N.Right, RecBuf);
                    if (L == null || R == null)
                    {
                        // = is true only when both sides are null, <> when exactly one is, and
                        // ordering comparisons are false.
                        bool BothNull = L == null && R == null;
                        return N.NodeType == TExpressionType.ntEqual ? BothNull : (N.NodeType == TExpressionType.ntNoEqual ? !BothNull : false);
                    }
                    TCompareOptions Options = FData.FilterCaseInsensitive ? TCompareOptions.coCaseInsensitive : 0;
                    // A string constant compared with a DateTime field is parsed with
                    // DateTime.Parse in the current culture. Against any other non-string value it
                    // is converted to that value's type: for an int field, '5' becomes 5. A failed
                    // conversion throws.
                    if (R is string && L is DateTime)
                        R = DateTime.Parse((string)R);
                    else if (R is string && !(L is string))
                        R = Convert.ChangeType(R, L.GetType());
                    // Prefix matching applies only to = and <> with a string constant after
                    // conversion: 'Sm*' = Smith is true because "Smith" starts with "Sm".
                    if (R is string && ((string)R).EndsWith("*") && !FData.FilterNoPartialCompare
                        && (N.NodeType == TExpressionType.ntEqual || N.NodeType == TExpressionType.ntNoEqual))
                    {
                        string Prefix = ((string)R).Substring(0, ((string)R).Length - 1);
                        bool Match = Convert.ToString(L).StartsWith(Prefix,
                            FData.FilterCaseInsensitive ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture);
                        return N.NodeType == TExpressionType.ntEqual ? Match : !Match;
                    }
                    // The sign of the comparison picks the result; an operator not listed returns
                    // false.
                    int Cmp = TData.CompareValues(L, R, Options);
                    switch (N.NodeType)
                    {
                        case TExpressionType.ntEqual: return Cmp == 0;
                        case TExpressionType.ntNoEqual: return Cmp != 0;
                        case TExpressionType.ntLess: return Cmp < 0;
                        case TExpressionType.ntMore: return Cmp > 0;
                        case TExpressionType.ntLessEqual: return Cmp <= 0;
                        case TExpressionType.ntMoreEqual: return Cmp >= 0;
                    }
                    return false;
                }
            }
        }
    }
}
