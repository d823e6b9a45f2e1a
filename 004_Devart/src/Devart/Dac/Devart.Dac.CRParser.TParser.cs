/*
 * Splits a string into lexems one at a time. The text is set by a constructor or SetText. GetNext
 * calls InternalGetNext repeatedly and drops blanks and comments when the Omit flags ask for that.
 * InternalGetNext tries the categories in a fixed order: blank run, inline comment, block comment,
 * dollar-quoted string, q-quoted string, quoted lexem, number, word, and finally a
 * single-character symbol. All scanning shares FPos and FCurrLine. Each step first saves them into
 * FPrevPos and FPrevLine, and Back restores those saved values.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Lexer of the CRParser unit. GetNext returns the code of the next lexem: 0 at the end, the
    /// code of a symbol (its index in FSymbolLexems, from 1) or keyword (its object in
    /// FKeywordLexems), or one of the CRParser.lc... codes (identifier, number, string, blank,
    /// comment). Positions are 0-based.
    /// </summary>
    [TUnitName("Devart.Dac.CRParser")]
    public partial class TParser : IDisposable
    {
        /// <summary>
        /// Class reference for TParser. Its two CreateInstance overloads match the text and stream
        /// constructors.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ParserClass : DelphiClassRef
        {
            public static ParserClass Instance;

            static ParserClass()
            {
                Instance = new ParserClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TParser).TypeHandle);
            }

            public ParserClass()
            {
                FInstanceTypeHandle = typeof(TParser).TypeHandle;
            }

            public virtual object CreateInstance(string Text)
            {
                return CreateOf(Text);
            }

            public virtual object CreateInstance(TStream Stream, System.Text.Encoding AEncoding = null)
            {
                return CreateOf(Stream, AEncoding);
            }
        }

        protected internal string FText = "";
        protected internal int FPos;
        protected internal int FPrevPos;
        protected internal TStringList FKeywordLexems;
        protected internal TStringList FSymbolLexems;
        protected internal char DecSeparator = '.';
        protected internal bool FOmitBlank = true;
        protected internal bool FOmitComment = true;
        protected internal bool FOmitKeywords;
        protected internal bool FOmitInlineComment;
        protected internal bool FQuotedString;
        protected internal bool FUppered = true;
        protected internal string CommentBegin = "/*";
        protected internal string CommentEnd = "*/";
        // $tag$ ... $tag$ strings (PostgreSQL)
        protected internal bool DollarQuoting;
        protected internal int FCurrLine;
        protected internal int FPrevLine;
        protected internal bool Disposed_;

        static TParser()
        {
            // Runs CRParser's static initialization first, so the shared SQLKeywordLexems and
            // SymbolLexems tables that InitParser picks up are already built.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRParser).TypeHandle);
        }

        public TParser()
        {
            InitParser();
        }

        public TParser([In] string Text) : this()
        {
            SetText(Text);
        }

        public TParser([In] TStream Stream, System.Text.Encoding AEncoding = null) : this()
        {
            // Reads only what lies between the stream's current position and its end. The bytes
            // are decoded with AEncoding, or with Encoding.Default when none is given.
            byte[] Bytes = new byte[(int)(Stream.Size - Stream.Position)];
            Stream.Read(Bytes, Bytes.Length);
            SetText((AEncoding ?? System.Text.Encoding.Default).GetString(Bytes));
        }

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            Dispose();
        }

        protected internal virtual void InitParser()
        {
            // The keyword and symbol tables are shared with CRParser, not copied. A derived parser
            // can override InitParser to use other tables or settings.
            FKeywordLexems = CRParser.SQLKeywordLexems;
            FSymbolLexems = CRParser.SymbolLexems;
        }

        public void SetText(string Text)
        {
            FText = Text ?? "";
            FPos = 0;
            FPrevPos = 0;
            FCurrLine = 0;
        }

        [System.Runtime.CompilerServices.IndexerName("Chars")]
        public char this[int Index]
        {
            // Returns '\0' outside the text, so look-ahead such as this[Pos + 1] at the last
            // character never throws.
            get { return Index >= 0 && Index < FText.Length ? FText[Index] : '\0'; }
        }

        public int TextLength
        {
            get { return FText.Length; }
        }

        public string Text
        {
            get { return FText; }
        }

        public int CurrPos
        {
            get { return FPos; }
        }

        public int PrevPos
        {
            get { return FPrevPos; }
        }

        public int CurrLine
        {
            get { return FCurrLine; }
        }

        public bool OmitBlank { get { return FOmitBlank; } set { FOmitBlank = value; } }
        public bool OmitComment { get { return FOmitComment; } set { FOmitComment = value; } }
        public bool OmitKeywords { get { return FOmitKeywords; } set { FOmitKeywords = value; } }
        public bool OmitInlineComment { get { return FOmitInlineComment; } set { FOmitInlineComment = value; } }
        public bool QuotedString { get { return FQuotedString; } set { FQuotedString = value; } }
        public bool Uppered { get { return FUppered; } set { FUppered = value; } }

        protected internal virtual bool IsAlpha(char Ch)
        {
            return char.IsLetter(Ch) || Ch == '_';
        }

        protected internal virtual bool IsNumber(char Ch)
        {
            return Ch >= '0' && Ch <= '9';
        }

        protected internal virtual bool IsBlank(char Ch)
        {
            return Ch == ' ' || Ch == '\t' || Ch == '\r' || Ch == '\n';
        }

        protected internal virtual bool IsStringQuote(char Ch)
        {
            return Ch == '\'' || Ch == '"';
        }

        protected internal virtual bool IsIdentQuote(char Ch)
        {
            return false;
        }

        protected internal virtual bool IsInlineComment(char Ch, int Pos)
        {
            // The length test ensures a second character exists. For "a//" at Pos 1, the length 3
            // is at least 3, and '/' is followed by '/', so the result is true.
            return TextLength >= Pos + 2 && Ch == '/' && this[Pos + 1] == '/';
        }

        protected internal virtual bool IsCommentStart(int Pos)
        {
            // Compares at most CommentBegin.Length characters. Near the end, the shorter remainder
            // compares unequal, so no comment starts there.
            return string.CompareOrdinal(FText, Pos, CommentBegin, 0, CommentBegin.Length) == 0;
        }

        public bool IsSymbolCode(int Code)
        {
            return FSymbolLexems != null && Code >= 1 && Code <= FSymbolLexems.Count;
        }

        public string GetSymbolByCode(int Code)
        {
            return IsSymbolCode(Code) ? FSymbolLexems[Code - 1] : "";
        }

        /// <summary>
        /// Keyword code of an identifier, or the identifier code when it is no keyword.
        /// </summary>
        protected internal int KeywordCode(string Lexem)
        {
            // With OmitKeywords set, or with no keyword table, every word is reported as an
            // identifier. The lookup uses the upper-cased word, and the keyword's code is the
            // object stored beside it.
            if (!FOmitKeywords && FKeywordLexems != null)
            {
                int i = FKeywordLexems.IndexOf(Lexem.ToUpperInvariant());
                if (i >= 0)
                    return Convert.ToInt32(FKeywordLexems.get_Objects(i));
            }
            return CRParser.lcIdent;
        }

        /// <summary>
        /// Moves back to the start of the lexem GetNext returned last.
        /// </summary>
        public void Back()
        {
            // Returns to the state saved by the last InternalGetNext. Only one step back is kept,
            // so a second Back stays in the same place.
            FPos = FPrevPos;
            FCurrLine = FPrevLine;
        }

        public void ToBegin()
        {
            FPos = 0;
            FPrevPos = 0;
            FCurrLine = 0;
        }

        /// <summary>
        /// Moves to the next lexem of one of the codes and returns its code, 0 at the end.
        /// SkipSubQueries passes over what stands in brackets.
        /// </summary>
        public int ToLexem(int[] Codes, bool SkipSubQueries = false)
        {
            // Depth counts open brackets by their text. Every lexem inside brackets is passed
            // over, and so is the closing bracket itself. Example: in "a ( X ) X", searching for X
            // with SkipSubQueries skips "(", the inner X and ")", then returns the second X.
            int Depth = 0;
            string Lexem;
            while (true)
            {
                int Code = GetNext(out Lexem);
                if (Code == CRParser.lcEnd)
                    return 0;
                if (SkipSubQueries)
                {
                    if (Lexem == "(")
                        Depth++;
                    else if (Lexem == ")" && Depth > 0)
                        Depth--;
                    if (Depth > 0 || Lexem == ")")
                        continue;
                }
                if (Array.IndexOf(Codes, Code) >= 0)
                    return Code;
            }
        }

        public int ToLexem(int Code, bool SkipSubQueries = false)
        {
            return ToLexem(new int[] { Code }, SkipSubQueries);
        }

        public virtual int GetNext(out string Lexem)
        {
            int Code;
            do
            {
                // Loops past the kinds the flags drop. An inline comment reported as lcBlank under
                // OmitInlineComment is dropped by OmitBlank, even when OmitComment is false.
                Code = InternalGetNext(out Lexem);
            }
            while ((Code == CRParser.lcBlank && FOmitBlank) || (Code == CRParser.lcComment && FOmitComment));
            return Code;
        }

        /// <summary>
        /// Position of the scan (0-based) as the quote scanners see it.
        /// </summary>
        protected internal int Pos
        {
            get { return FPos; }
            set { FPos = value; }
        }

        /// <summary>
        /// Moves Pos onto the quote that closes a quoted lexem (a doubled quote is part of the
        /// text), or to the end of the text.
        /// </summary>
        protected internal virtual void ToRightQuoteP(char RightQuote)
        {
            // Starts just after the opening quote. A doubled quote is stepped over as text: in
            // 'it''s', the '' pair moves FPos by 2, and the scan stops on the final quote. Without
            // a closing quote, FPos ends at the text length.
            while (FPos < FText.Length)
            {
                if (FText[FPos] == RightQuote)
                {
                    if (FPos + 1 < FText.Length && FText[FPos + 1] == RightQuote)
                    {
                        FPos += 2;
                        continue;
                    }
                    break;
                }
                FPos++;
            }
        }

        protected internal int InternalGetNext(out string Lexem)
        {
            // Saves the positions before scanning, so Back can return to this lexem's start. The
            // previous position also moves back into FPrevPrevPos.
            FPrevPrevPos = FPrevPos;
            FPrevPos = FPos;
            FPrevLine = FCurrLine;
            Lexem = "";
            // Every branch below advances FPos by at least one character, so repeated calls always
            // reach this end result.
            if (FPos >= FText.Length)
                return CRParser.lcEnd;
            char Ch = FText[FPos];
            int Start = FPos;
            if (IsBlank(Ch))
            {
                while (FPos < FText.Length && IsBlank(FText[FPos]))
                {
                    // Lines are counted here, on each '\n' inside a run of blanks.
                    if (FText[FPos] == '\n')
                        FCurrLine++;
                    FPos++;
                }
                Lexem = FText.Substring(Start, FPos - Start);
                return CRParser.lcBlank;
            }
            if (IsInlineComment(Ch, FPos))
            {
                // An inline comment runs up to the line break but does not include it, so the
                // break comes back next as a blank.
                while (FPos < FText.Length && FText[FPos] != '\n' && FText[FPos] != '\r')
                    FPos++;
                Lexem = FText.Substring(Start, FPos - Start);
                return FOmitInlineComment ? CRParser.lcBlank : CRParser.lcComment;
            }
            if (IsCommentStart(FPos))
            {
                int End = FText.IndexOf(CommentEnd, FPos + CommentBegin.Length, StringComparison.Ordinal);
                // An unclosed block comment takes the rest of the text.
                FPos = End < 0 ? FText.Length : End + CommentEnd.Length;
                Lexem = FText.Substring(Start, FPos - Start);
                return CRParser.lcComment;
            }
            if (DollarQuoting && Ch == '$')
            {
                int TagEnd = FText.IndexOf('$', FPos + 1);
                string Tag = TagEnd < 0 ? null : FText.Substring(FPos, TagEnd - FPos + 1);
                // The tag runs from this '$' to the next '$' and is accepted when it is "$$" or
                // starts with a letter or underscore and holds no whitespace. In "$a$ x $a$", the
                // tag is "$a$", the closing tag is found at 6, and FPos becomes 9. A rejected tag
                // falls through, and the '$' later becomes a symbol.
                if (Tag != null && (Tag.Length == 2 || IsAlpha(Tag[1])) && Tag.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' }) < 0)
                {
                    int End = FText.IndexOf(Tag, TagEnd + 1, StringComparison.Ordinal);
                    FPos = End < 0 ? FText.Length : End + Tag.Length;
                    Lexem = FText.Substring(Start, FPos - Start);
                    return CRParser.lcString;
                }
            }
            // q'<c>...<c>' strings (Oracle): the closing quote follows the closing delimiter.
            if (AlternativeQuoting && (Ch == 'q' || Ch == 'Q') && FPos + 2 < FText.Length && FText[FPos + 1] == '\'')
            {
                char Open = FText[FPos + 2];
                // Bracket openers close with their partner, and any other character closes with
                // itself. In "q'[it's]'", the search for "]'" from 3 finds 7, so FPos becomes 9
                // and the inner quote stays inside the string.
                char Close = Open == '[' ? ']' : Open == '{' ? '}' : Open == '(' ? ')' : Open == '<' ? '>' : Open;
                int End = FText.IndexOf(Close + "'", FPos + 3, StringComparison.Ordinal);
                FPos = End < 0 ? FText.Length : End + 2;
                Lexem = FText.Substring(Start, FPos - Start);
                return CRParser.lcString;
            }
            if (IsStringQuote(Ch) || IsIdentQuote(Ch))
            {
                // IsIdentQuote is false at this level. A derived parser that accepts identifier
                // quotes gets such lexems back as identifiers, quotes included.
                bool Ident = !IsStringQuote(Ch);
                FPos++;
                ToRightQuoteP(Ch);
                // Steps over the closing quote only when one was found. An unterminated lexem ends
                // at the end of the text.
                if (FPos < FText.Length)
                    FPos++;
                Lexem = FText.Substring(Start, FPos - Start);
                return Ident ? CRParser.lcIdent : CRParser.lcString;
            }
            if (IsNumber(Ch))
            {
                // The decimal separator is taken only when a digit follows it. So "12.5" is one
                // number, while "12." gives "12" and then "." as the next lexem.
                while (FPos < FText.Length && (IsNumber(FText[FPos])
                    || (FText[FPos] == DecSeparator && FPos + 1 < FText.Length && IsNumber(FText[FPos + 1]))))
                    FPos++;
                Lexem = FText.Substring(Start, FPos - Start);
                return CRParser.lcNumber;
            }
            if (IsAlpha(Ch))
            {
                // A word begins with a letter or underscore and continues over letters, digits and
                // underscores.
                while (FPos < FText.Length && (IsAlpha(FText[FPos]) || IsNumber(FText[FPos])))
                    FPos++;
                Lexem = FText.Substring(Start, FPos - Start);
                return KeywordCode(Lexem);
            }
            // Any other character is a one-character lexem. A pair such as "<=" therefore comes
            // back as two lexems. A character found in FSymbolLexems gets its 1-based index, and
            // anything else gets lcSymbol.
            FPos++;
            Lexem = Ch.ToString();
            if (FSymbolLexems != null)
            {
                int i = FSymbolLexems.IndexOf(Lexem);
                if (i >= 0)
                    return i + 1;
            }
            return CRParser.lcSymbol;
        }
    }
}
