/*
 * Adapts the generic script and dump services to SQLite. The script processor tracks the lexemes
 * of each statement. Once a statement is found to be CREATE [TEMP] TRIGGER, it changes FBlockDepth
 * so the statement is not split until its body closes. The dump processor builds read-only,
 * unidirectional queries and writes each field as its string value. The field type map adds
 * nothing to its base.
 */
namespace Devart.SQLiteDac
{
    public partial class TLiteScriptProcessor : Devart.Dac.TDAScriptProcessor
    {
        public TLiteScriptProcessor(Devart.Dac.TDAScript Owner) : base(Owner)
        {
        }

        protected internal override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
        {
            return TLiteParser.LiteParserMeta.Instance;
        }

        /// <summary>
        /// Counts non-blank, non-comment lexemes of the current statement; Reset sets it back to
        /// zero.
        /// </summary>
        internal int FLexemNo;
        /// <summary>
        /// First word of the statement, upper-cased, compared against "CREATE".
        /// </summary>
        internal string FFirstWord;

        protected internal override void Reset()
        {
            base.Reset();
            FLexemNo = 0;
        }

        /// <summary>
        /// CREATE [TEMP] TRIGGER runs to the END of its body: in it BEGIN and CASE open a block that
        /// END closes (a BEGIN that starts a statement starts a transaction).
        /// </summary>
        protected internal override void CheckLexem(int Code, ref int StatementType, ref bool Omit)
        {
            if (Code == Devart.Dac.Units.CRParser.lcBlank || Code == Devart.Dac.Units.CRParser.lcComment)
                return;
            // Text of the lexeme just read, upper-cased with the invariant culture so keyword
            // comparison ignores case.
            string Word = FParser.Text.Substring(FParser.PrevPos, FParser.CurrPos - FParser.PrevPos).ToUpperInvariant();
            // The post-increment makes FLexemNo 2 for TRIGGER in "CREATE TRIGGER" and 3 in "CREATE
            // TEMP TRIGGER". Both pass the <= 3 test, and the TRIGGER lexeme itself does not
            // change the depth.
            if (FLexemNo++ == 0)
                FFirstWord = Word;
            else if (FLexemNo <= 3 && FFirstWord == "CREATE" && Word == "TRIGGER")
                StatementType = Devart.Dac.Units.DAScript.ST_SPECIFIC_SQL;
            else if (StatementType == Devart.Dac.Units.DAScript.ST_SPECIFIC_SQL)
                FBlockDepth += Code == 103 || Code == 105 ? 1 : Code == 151 ? -1 : 0;  // the parser's codes of BEGIN, CASE; END
        }
    }

    public partial class TCustomLiteDumpProcessor : Devart.Dac.TDADumpProcessor
    {
        public TCustomLiteDumpProcessor(Devart.Dac.TDADump Owner) : base(Owner)
        {
        }

        public override Devart.Dac.TCustomDADataSet CreateQuery()
        {
            // The query comes from the connection, so it uses that connection's dataset class.
            Devart.Dac.TCustomDADataSet query = GetConnection().CreateDataSet();
            query.ReadOnly = true;
            query.UniDirectional = true;
            Devart.Dac.TDBAccessUtils.CheckConnection(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, query);
            Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, query).SetProp(51, false);
            return query;
        }

        protected internal override Devart.Dac.TCustomDADataSet CreateDataQuery()
        {
            Devart.Dac.TCustomDADataSet query = CreateQuery();
            // The data query adds one recordset property on top of CreateQuery's settings.
            Devart.Dac.TDBAccessUtils.GetIRecordSet(Devart.Dac.TDBAccessUtils.DBAccessUtilsFactory.Ibc, query).SetProp(1003, true);
            return query;
        }

        protected internal override string GetFieldValueForDump(Borland.Vcl.TField Field)
        {
            // Writes the field's string form with no quoting or conversion here.
            return Field.AsString;
        }
    }

    public partial class TCustomLiteFieldTypeMap : Devart.Dac.TDAFieldTypeMap
    {
        public TCustomLiteFieldTypeMap()
        {
        }
    }
}

namespace Devart.SQLiteDac.Units
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteServicesUni")]
    public sealed class LiteServicesUni
    {
    }
}
