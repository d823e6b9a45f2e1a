/*
 * Adapts the generic script processor to MySQL. It supplies the MySQL parser class and follows the
 * first lexems of each statement in CheckLexem, setting StatementType to 32768 for certain code
 * pairs. Code 1005 switches to delimiter handling, and Reset must run between statements so that
 * counting starts again. Optimization is allowed only when IsClient41 and IsServer41 both hold and
 * the base agrees.
 */
namespace Devart.MyDac {
    using Borland.Vcl;
    using System.Runtime.InteropServices;
    using Devart.MyDac.Units;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Borland.Vcl.Units;

    [Borland.Delphi.TUnitName("Devart.MyDac.MyScriptProcessorUni")]
    public class TMyScriptProcessor : Devart.Dac.TDAScriptProcessor {
        /// <summary>The class reference the UniDAC MySQL provider names.</summary>
        public class MyScriptProcessorClass : TDAScriptProcessor.ScriptProcessorClass
        {
            public static MyScriptProcessorClass Default = new MyScriptProcessorClass();
            public MyScriptProcessorClass() { FInstanceTypeHandle = typeof(TMyScriptProcessor).TypeHandle; }
            public override object CreateInstance(Devart.Dac.TDAScript Owner) { return new TMyScriptProcessor(Owner); }
        }

        /// <summary>
        /// Code of the current statement's first counted lexem.
        /// </summary>
        internal int FFirstCode;
        /// <summary>
        /// One-based lexem position, from 1 after Reset; once it reaches 3, CheckLexem changes
        /// nothing more except for code 1005.
        /// </summary>
        internal int FLexemNo;
        protected internal override Devart.Dac.TSQLParser.SqlParserClass GetParserClass() {
            Devart.Dac.TSQLParser.SqlParserClass Result = TMyParser.ParserClasses.fnd;
            return Result;
        }
        protected internal override void Reset() {
            base.Reset();
            FLexemNo = 1;
        }
        protected internal override void CheckLexem(int Code, ref int StatementType, ref bool Omit) {
            // Codes -107 and -108 are ignored and do not advance the count.
            if (((Code != -107) & (Code != -108))) {
                // Code 1005 sets delimiter state and StatementType 1, unless the statement is
                // already typed 32768.
                if (((Code == 1005) & (StatementType != 32768))) {
                    FDelimiterState = Devart.Dac.TDelimiterState.dsDelimiter;
                    StatementType = 1;
                }
                switch (FLexemNo) {
                    case (1):
                        {
                            FFirstCode = Code;
                            FLexemNo += 1;
                        }
                        break;
                    case (2):
                        // After a first code of 1003 or 1000, codes below 1000 keep the count at
                        // 2, so a later lexem can still decide. Code 1017, 1012 or 1024 marks the
                        // statement 32768.
                        if ((FFirstCode == 1003) | (FFirstCode == 1000)) {
                            if ((Code >= 1000)) {
                                FLexemNo += 1;
                            }
                            if (((Code == 1017) | (Code == 1012)) | (Code == 1024)) {
                                StatementType = 32768;
                            }
                        }
                        else {
                            FLexemNo += 1;
                        }
                        break;
                }
            }
        }
        protected internal override bool CanOptimize([In] string SQL, [In] int StatementType) {
            // The cast throws if the connection is not a TMySQLConnection.
            TMySQLConnection MySQLConnection = ((TMySQLConnection)(TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, UsedConnection())));
            bool Result = (((MySQLConnection.IsClient41 
                        && MySQLConnection.IsServer41) 
                        && base.CanOptimize(SQL, StatementType)));
            return Result;
        }
        /// <summary>
        /// Returns true unconditionally, overriding the base decision.
        /// </summary>
        protected internal override bool IsBlankEndsDelimeter() {
            bool Result = true;
            return Result;
        }
        public TMyScriptProcessor(Devart.Dac.TDAScript Owner) : 
                base(Owner) {
        }
    }
}
