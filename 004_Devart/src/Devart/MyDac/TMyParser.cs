namespace Devart.MyDac {
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Devart.Dac;

    /// <summary>
    /// SQL parser for MySQL text: backquoted identifiers, strings in single or double quotes (a
    /// backslash escapes a character),
    /// '#' comments, "-- " comments, and the MySQL keywords of MyParserUni.
    /// </summary>
    [TUnitName("Devart.MyDac.MyParserUni")]
    public class TMyParser : TSQLParser {
        protected internal override void InitParser() {
            base.InitParser();
            FKeywordLexems = Devart.MyDac.Units.MyParserUni.MyKeywordLexems;
        }

        protected internal override bool IsIdentQuote(char Ch) {
            return Ch == '`';
        }

        protected internal override bool IsStringQuote(char Ch) {
            return Ch == '\'' || Ch == '"';
        }

        /// <summary>
        /// In a string a backslash escapes the character after it; a doubled quote stands for one.
        /// </summary>
        protected internal override void ToRightQuoteP(char RightQuote) {
            while (FPos < FText.Length && (FText[FPos] != RightQuote || FPos + 1 < FText.Length && FText[FPos + 1] == RightQuote))
                FPos += FText[FPos] == RightQuote || FText[FPos] == '\\' && IsStringQuote(RightQuote) ? 2 : 1;
            FPos = System.Math.Min(FPos, FText.Length);
        }

        /// <summary>A '#' starts a comment, even right after a name, so it is no letter of one.</summary>
        protected internal override bool IsAlpha(char Ch) {
            return Ch != '#' && base.IsAlpha(Ch);
        }

        /// <summary>'#' starts a comment, and "--" when a blank or a control character follows it ("1--1" is 1 - -1).</summary>
        protected internal override bool IsInlineComment(char Ch, int Pos) {
            return Ch == '#' || base.IsInlineComment(Ch, Pos) && this[Pos + 2] <= ' ';
        }

        static TMyParser() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyParserUni).TypeHandle);
        }

        public TMyParser(string Text) : base(Text) {
        }

        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public class ParserClasses : TSQLParser.SqlParserClass {
            public static ParserClasses fnd = new ParserClasses();
            public ParserClasses() {
                FInstanceTypeHandle = typeof(TMyParser).TypeHandle;
                FClassParent = TSQLParser.SqlParserClass.Instance;
            }
            public override object CreateInstance(string Text) {
                return new TMyParser(Text);
            }
        }
    }
}

namespace Devart.MyDac.Units {
    using Borland.Vcl;
    using Devart.Dac.Units;

    /// <summary>
    /// Globals of the MyParserUni unit: the SQL keywords with the MySQL ones from code 1000 on
    /// (CREATE 1003 and ALTER 1000 open a statement; FUNCTION 1012, PROCEDURE 1017 and TRIGGER
    /// 1024 after them make a routine whose body holds semicolons; DELIMITER 1005 changes the
    /// script's delimiter). A MySQL keyword takes the place of a common one of the same name.
    /// </summary>
    public sealed class MyParserUni {
        public static TStringList MyKeywordLexems;

        private static readonly string[] MyKeywords = new string[] {
            "ALTER", "BINARY", "CHARSET", "CREATE", "DEFINER", "DELIMITER", "DETERMINISTIC", "DO", "DROP",
            "DUPLICATE", "EVENT", "FIELDS", "FUNCTION", "HANDLER", "IGNORE", "KEY", "LOCK", "PROCEDURE",
            "REPLACE", "RETURNS", "SCHEMA", "SHOW", "SQL", "TABLES", "TRIGGER", "UNLOCK", "USE" };

        static MyParserUni() {
            MyKeywordLexems = new TStringList();
            for (int i = 0; i < CRParser.SQLKeywordLexems.Count; i++)
                if (System.Array.IndexOf(MyKeywords, CRParser.SQLKeywordLexems[i]) < 0)
                    MyKeywordLexems.AddObject(CRParser.SQLKeywordLexems[i], CRParser.SQLKeywordLexems.get_Objects(i));
            for (int i = 0; i < MyKeywords.Length; i++)
                MyKeywordLexems.AddObject(MyKeywords[i], (object)(1000 + i));
        }
    }
}
