/*
 * Runs MySQL statements over the client library's text protocol and turns their results into
 * records. TMySQLCommand.Execute fills each :Name mark with its parameter's literal and sends the
 * bytes with mysql_real_query. For a statement with columns it keeps the streaming result of
 * mysql_use_result in FResult. TMySQLRecordset describes the columns from that result in
 * InternalInitFields, then calls Fetch repeatedly, each call converting up to FFetchRows rows of
 * text into one record block. CloseResult, reached from FinishFetch, InternalClose, Dispose and
 * the next Execute, frees the result and reads off later results, which the connection needs
 * before it can run another statement. TMySQLTransaction sends plain transaction statements to
 * each connection it holds.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.MyDac.Units;
using TCommandType = Devart.Dac.TCommandType;

namespace Devart.MyDac
{
    /// <summary>
    /// A statement on a MySQL connection, run through the client library's text protocol: the
    /// parameters go into the statement as literals, and a statement that returns rows leaves its
    /// result open for TMySQLRecordset to fetch.
    /// </summary>
    [TUnitName("Devart.MyDac.MyClassesUni")]
    public partial class TMySQLCommand : TCRCommand
    {
        /// <summary>
        /// Class descriptor that builds TMySQLCommand instances and hands out the MySQL map-rules,
        /// SQL-info and parser factories for them.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MySQLCommandClass : TCRCommand.CommandClass
        {
            public static MySQLCommandClass Default;

            static MySQLCommandClass()
            {
                Default = new MySQLCommandClass();
            }

            public MySQLCommandClass()
            {
                FInstanceTypeHandle = typeof(TMySQLCommand).TypeHandle;
                FClassParent = TCRCommand.CommandClass.Instance;
            }

            public override object CreateInstance()
            {
                return new TMySQLCommand();
            }

            public override TCRMapRules.MapRulesClass GetMapRulesClass()
            {
                return TMyMapRules.TMyMapRulesClass.Instance;
            }

            public override TSQLInfo.SQLInfoFactory GetSQLInfoClass()
            {
                return TMySQLInfo.TMySQLInfoClass.Instance;
            }

            public override TSQLParser.SqlParserClass GetParserClass()
            {
                return TMyParser.ParserClasses.fnd;
            }
        }

        /// <summary>
        /// Kept by SetProp and GetProp under property 1016, which TMySQLRecordset forwards here.
        /// </summary>
        protected internal int FCommandTimeout;
        /// <summary>The open result (MYSQL_RES) of a statement that returned rows, else null.</summary>
        protected internal object FResult;
        /// <summary>
        /// Column count from mysql_field_count after the last Execute. Above 0, the statement
        /// returned a result, and InternalInitFields describes this many columns.
        /// </summary>
        protected internal uint FFieldCount;

        public TMySQLConnection Connection
        {
            // Null when the connection is not a TMySQLConnection.
            get { return FConnection as TMySQLConnection; }
        }

        /// <summary>
        /// Where the :Name parameter marks of SQL stand (start, length and name, which may be
        /// quoted as :`Name` or :"Name"); quoted text and comments are passed over.
        /// </summary>
        protected internal static System.Collections.Generic.List<Tuple<int, int, string>> FindParamMarks(string SQL)
        {
            System.Collections.Generic.List<Tuple<int, int, string>> Result = new System.Collections.Generic.List<Tuple<int, int, string>>();
            int i = 0;
            // Trace of "SELECT ':x' FROM t WHERE a = :id AND b = :`my name`": the quoted ':x' is
            // skipped whole, and :id gives (29, 3, "id"). :`my name` gives a length of 10 and the
            // name my name, with the backquotes trimmed.
            while (i < SQL.Length)
            {
                char C = SQL[i];
                if (C == '\'' || C == '"' || C == '`')
                {
                    // Inside single or double quotes a backslash skips the next character, so
                    // 'it\'s' ends at its last quote; inside backquotes it does not. A doubled
                    // quote closes and reopens the literal, which comes to the same thing. An
                    // unclosed quote runs to the end of the text.
                    int j = i + 1;
                    while (j < SQL.Length && SQL[j] != C)
                        j += SQL[j] == '\\' && C != '`' ? 2 : 1;
                    i = Math.Min(j + 1, SQL.Length);
                }
                else if (C == '-' && i + 1 < SQL.Length && SQL[i + 1] == '-' || C == '#')
                {
                    // Any "--", with or without a blank after it, hides the rest of the line;
                    // because && binds tighter than ||, a '#' alone does too. i is left on the
                    // newline, which the next pass steps over.
                    int j = SQL.IndexOf('\n', i);
                    i = j < 0 ? SQL.Length : j;
                }
                else if (C == ':' && i + 1 < SQL.Length && (char.IsLetterOrDigit(SQL[i + 1]) || SQL[i + 1] == '_' || SQL[i + 1] == '`' || SQL[i + 1] == '"')
                    && (i == 0 || SQL[i - 1] != ':'))
                {
                    // A colon right after another colon never starts a mark. In "a::b" neither
                    // colon starts one: the first is followed by a colon, and the second is
                    // preceded by one.
                    int j = i + 1;
                    char Q = SQL[j] == '`' || SQL[j] == '"' ? SQL[j] : '\0';
                    // A quoted name runs to its closing quote, or to the end of the text when
                    // there is none, and may hold any characters.
                    if (Q != '\0')
                        j = SQL.IndexOf(Q, j + 1) < 0 ? SQL.Length : SQL.IndexOf(Q, j + 1) + 1;
                    // A bare name takes letters, digits, '_' and '.', so ":t.id" yields the name
                    // t.id.
                    while (Q == '\0' && j < SQL.Length && (char.IsLetterOrDigit(SQL[j]) || SQL[j] == '_' || SQL[j] == '.'))
                        j++;
                    // Item2 counts the colon too. Trim(Q) strips the quotes of a quoted name; with
                    // Q set to '\0' it leaves a bare name as it is.
                    Result.Add(Tuple.Create(i, j - i, SQL.Substring(i + 1, j - i - 1).Trim(Q)));
                    i = j;
                }
                else
                    i++;
            }
            return Result;
        }

        /// <summary>
        /// Adds a parameter to Params for each :Name of SQL not there yet; the statement keeps its
        /// marks, which GetFinalSQL fills at execution.
        /// </summary>
        public override string ParseSQL(string SQL, TParamDescs Params, bool ReplaceAll, string RenamePrefix)
        {
            // With Params null nothing is added. Either way the SQL comes back unchanged, marks
            // included.
            if (Params != null)
                foreach (Tuple<int, int, string> Mark in FindParamMarks(SQL ?? ""))
                {
                    bool Found = false;
                    // Names compare without case, so :Id and :ID share one parameter, and a
                    // repeated mark adds nothing.
                    for (int i = 0; i < Params.Count && !Found; i++)
                        Found = string.Equals(Params[i].GetName(), Mark.Item3, StringComparison.OrdinalIgnoreCase);
                    if (!Found)
                    {
                        TParamDesc Param = (TParamDesc)GetParamDescType().CreateInstance();
                        Param.SetName(Mark.Item3);
                        Params.Add(Param);
                    }
                }
            return SQL;
        }

        /// <summary>
        /// The statement with each :Name replaced by the literal of its parameter (by name, else by
        /// position); bytes (a blob's, an encrypted value's) as a hex literal, whole.
        /// </summary>
        public string GetFinalSQL()
        {
            // With no parameters the text goes out as written, marks and all.
            if (FParams == null || FParams.Count == 0)
                return FSQL;
            TMySQLConnection Con = Connection;
            StringBuilder SB = new StringBuilder(FSQL.Length + 32);
            int ParamNo = 0;
            int Pos = 0;
            foreach (Tuple<int, int, string> Mark in FindParamMarks(FSQL))
            {
                SB.Append(FSQL, Pos, Mark.Item1 - Pos);
                // A mark is matched by name first; otherwise it takes the parameter at its
                // position among all marks, a count that includes marks matched by name. Example:
                // marks :a and :b with parameters named a and x give a and then FParams[1], which
                // is x.
                TParamDesc Param = FindParam(Mark.Item3);
                if (Param == null && ParamNo < FParams.Count)
                    Param = FParams[ParamNo];
                ParamNo++;
                // A mark with no parameter is copied back verbatim. A NULL parameter passes null
                // as the value. Without a connection the call gets Unicode off, backslash escaping
                // on and server version 5.
                if (Param == null)
                    SB.Append(FSQL, Mark.Item1, Mark.Item2);
                else
                    MyClassesUni.AppendValueToSQL(SB, Param.GetDataType(), Param.GetNull() ? null : Param.GetValue(), true,
                        Con != null && Con.FUseUnicode, Con == null || Con.FNeedBackslashes, Con != null ? Con.FServerPrimaryVer : 5, "");
                // Pos moves past the mark, colon and quotes included, so the next copy starts
                // right after it.
                Pos = Mark.Item1 + Mark.Item2;
            }
            SB.Append(FSQL, Pos, FSQL.Length - Pos);
            return SB.ToString();
        }

        private TParamDesc FindParam(string Name)
        {
            // Returns the first match without case, or null.
            for (int i = 0; i < FParams.Count; i++)
                if (string.Equals(FParams[i].GetName(), Name, StringComparison.OrdinalIgnoreCase))
                    return FParams[i];
            return null;
        }

        /// <summary>
        /// Sends the statement. A statement that returns rows keeps its result in FResult
        /// (csExecuted); any other gives RowsAffected, and the results that follow it are read off.
        /// </summary>
        public override void Execute(int Iters = 1)
        {
            TMySQLConnection Con = Connection;
            if (Con == null)
                throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));
            // A result left open by the last run is freed and the pending results read off first.
            // After mysql_use_result the connection cannot take a new query until that is done.
            CloseResult();
            string SQL = GetFinalSQL();
            AnsiString Q = default(AnsiString);
            // The text becomes UTF-8 bytes on a Unicode connection and ANSI bytes otherwise. The
            // byte count, not the character count, goes to mysql_real_query, so multibyte
            // characters are sent whole.
            Q.Data = Con.FUseUnicode ? Encoding.UTF8.GetBytes(SQL) : Borland.Delphi.Units.System.ToAnsiText(SQL);
            SetCursorState(TCursorState.csExecuting);
            try
            {
                Con.Check(Con.FMySQLAPI.mysql_real_query(Con.FMySQL, Q, (uint)Q.Data.Length), FComponent);
                // A field count above 0 means the statement produced a result set, even one with
                // no rows. For a "SET ...; CALL ..." text from CreateProcCall it is the SET's
                // count, which is 0.
                FFieldCount = Con.FMySQLAPI.mysql_field_count(Con.FMySQL);
                if (FFieldCount > 0)
                {
                    // mysql_use_result streams the rows: each one comes from the server as Fetch
                    // asks for it. The result stays open in FResult until FinishFetch or
                    // CloseResult frees it.
                    FResult = Con.FMySQLAPI.mysql_use_result(Con.FMySQL);
                    Con.Check(FResult, FComponent);
                    FRowsAffected = 0;
                    SetCursorState(TCursorState.csExecuted);
                }
                else
                {
                    FRowsAffected = (int)Con.FMySQLAPI.mysql_affected_rows(Con.FMySQL);
                    // The later results of a multi-statement text are drained before ReadOutParams
                    // sends its SELECT on the same connection, which cannot run while results are
                    // pending.
                    SkipMoreResults();
                    SetCursorState(TCursorState.csInactive);
                    ReadOutParams();
                }
            }
            catch
            {
                // Any failure, in the query or in reading back outputs, sets the cursor back to
                // csInactive before the exception goes on unchanged.
                SetCursorState(TCursorState.csInactive);
                throw;
            }
            // Runs only after a run that succeeded.
            if (FAfterExecute != null)
                FAfterExecute(this, true);
        }

        /// <summary>
        /// Builds CALL Name(...) from the procedure's parameters as the server lists them: an
        /// input is a :Name mark, an output the session variable @Name that Execute reads back
        /// (an INOUT one is set from its :Name mark before the call).
        /// </summary>
        public override string CreateProcCall(string Name, bool NeedDescribe, bool IsQuery)
        {
            // The parameter list is rebuilt from the server's description, so values set before
            // are dropped.
            FParams.Clear();
            string Args = "", Sets = "";
            // Rows come in ORDINAL_POSITION order, which keeps the arguments in the order the
            // procedure declares them. Name fills this query's :Name mark as a string.
            foreach (object[] Row in SelectRows("SELECT PARAMETER_NAME, PARAMETER_MODE FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() "
                + "AND SPECIFIC_NAME = :Name AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ORDINAL_POSITION", Name))
            {
                TParamDesc Param = AddParam();
                Param.SetName(Convert.ToString(Row[0]));
                // Any mode that is neither IN nor OUT, that is INOUT, becomes pdInputOutput.
                Param.SetParamType("IN".Equals(Row[1]) ? TParamDirection.pdInput : "OUT".Equals(Row[1]) ? TParamDirection.pdOutput : TParamDirection.pdInputOutput);
                // Example: p(IN a, OUT b, INOUT c) gives "SET @c = :c; CALL p(:a, @b, @c)". The
                // procedure name is put into the text as given.
                Args += (Args == "" ? "" : ", ") + (Param.GetParamType() == TParamDirection.pdInput ? ":" : "@") + Param.GetName();
                if (Param.GetParamType() == TParamDirection.pdInputOutput)
                    Sets += "SET @" + Param.GetName() + " = :" + Param.GetName() + "; ";
            }
            return Sets + "CALL " + Name + "(" + Args + ")";
        }

        /// <summary>After a procedure call, its output parameters take the values of their @Name.</summary>
        protected internal void ReadOutParams()
        {
            string Select = "";
            // Each parameter whose direction compares above pdInput becomes a column; for b and c
            // this builds "SELECT @b, @c".
            for (int i = 0; i < FParams.Count; i++)
                if (FParams[i].GetParamType() > TParamDirection.pdInput)
                    Select += (Select == "" ? "SELECT @" : ", @") + FParams[i].GetName();
            if (Select == "")
                return;
            // A SELECT of variables gives one row. Its columns come in the order of the filtered
            // parameters, which the second loop walks with n.
            object[] Values = SelectRows(Select, null)[0];
            for (int i = 0, n = 0; i < FParams.Count; i++)
                if (FParams[i].GetParamType() > TParamDirection.pdInput)
                    FParams[i].SetValue(Values[n++]);
        }

        /// <summary>The rows a SELECT gives on this command's connection (a text blob as its text); Value fills its :mark, if any.</summary>
        private System.Collections.Generic.List<object[]> SelectRows(string SQL, object Value)
        {
            System.Collections.Generic.List<object[]> Rows = new System.Collections.Generic.List<object[]>();
            // A separate recordset with its own command, so this command's parameters and state
            // stay untouched.
            TMySQLRecordset RecordSet = new TMySQLRecordset();
            IntPtr Buf = IntPtr.Zero;
            try
            {
                RecordSet.SetConnection(FConnection);
                RecordSet.SetSQL(SQL);
                // ParseSQL adds a parameter per mark; Value goes into the first one only, as a
                // string.
                RecordSet.FCommand.ParseSQL(SQL, RecordSet.FCommand.Params, true, "");
                if (Value != null)
                {
                    RecordSet.FCommand.Params[0].SetDataType(MemData.dtString);
                    RecordSet.FCommand.Params[0].SetValue(Value);
                }
                RecordSet.Open();
                // One record buffer is reused for every row, and each value is copied out before
                // the next read.
                RecordSet.AllocRecBuf(out Buf);
                for (RecordSet.GetNextRecord(Buf); !RecordSet.Eof; RecordSet.GetNextRecord(Buf))
                {
                    object[] Row = new object[RecordSet.Fields.Count];
                    for (int i = 0; i < Row.Length; i++)
                    {
                        RecordSet.GetFieldAsVariant(RecordSet.Fields[i], Buf, out Row[i]);
                        if (Row[i] is TBlob)
                            Row[i] = ((TBlob)Row[i]).AsString;  // a string @variable reads as a text blob
                    }
                    Rows.Add(Row);
                }
                RecordSet.Close();
            }
            finally
            {
                // The buffer and the recordset are released even when Open or a fetch throws.
                if (Buf != IntPtr.Zero)
                    RecordSet.FreeRecBuf(Buf);
                RecordSet.Free();
            }
            return Rows;
        }

        /// <summary>Reads off the results of the statements that followed the first one.</summary>
        protected internal void SkipMoreResults()
        {
            TMySQLConnection Con = Connection;
            // mysql_more_results is nonzero while results remain. mysql_next_result returns 0 on
            // success, -1 when there are none and above 0 on error; only the error case is passed
            // to Check, as 1.
            while (Con.FMySQLAPI.mysql_more_results(Con.FMySQL) != 0)
            {
                Con.Check(Con.FMySQLAPI.mysql_next_result(Con.FMySQL) > 0 ? 1 : 0, FComponent);
                // A later result with columns is opened and freed unread; freeing a
                // mysql_use_result result reads off its remaining rows.
                if (Con.FMySQLAPI.mysql_field_count(Con.FMySQL) > 0)
                {
                    object Res = Con.FMySQLAPI.mysql_use_result(Con.FMySQL);
                    if (Res != null)
                        Con.FMySQLAPI.mysql_free_result(Res);
                }
            }
        }

        /// <summary>Frees the open result; the rows not fetched yet are read off with it.</summary>
        public void CloseResult()
        {
            if (FResult != null)
            {
                TMySQLConnection Con = Connection;
                // FResult is cleared before the free, so a throw from mysql_free_result or
                // SkipMoreResults cannot lead to the same result being freed twice.
                object Res = FResult;
                FResult = null;
                // With no connection handle the result is only dropped.
                if (Con != null && Con.FMySQL != null)
                {
                    Con.FMySQLAPI.mysql_free_result(Res);
                    SkipMoreResults();
                }
            }
            // Any state past csPrepared returns to csInactive; a prepared or inactive command
            // keeps its state.
            if (GetCursorState() > TCursorState.csPrepared)
                SetCursorState(TCursorState.csInactive);
        }

        public override bool SetProp(int Prop, object Value)
        {
            if (Prop == 1016)
            {
                FCommandTimeout = Convert.ToInt32(Value);
                return true;
            }
            return base.SetProp(Prop, Value);
        }

        public override bool GetProp(int Prop, out object Value)
        {
            if (Prop == 1016)
            {
                Value = FCommandTimeout;
                return true;
            }
            return base.GetProp(Prop, out Value);
        }

        public override void Dispose()
        {
            // The result is freed while the connection is still reachable, before the base
            // disposes the rest.
            CloseResult();
            base.Dispose();
        }
    }

    /// <summary>
    /// The rows of a MySQL statement: the columns are described from the result's fields and the
    /// rows are fetched into blocks of FFetchRows records.
    /// </summary>
    [TUnitName("Devart.MyDac.MyClassesUni")]
    public partial class TMySQLRecordset : TCRRecordSet
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MySQLRecordsetClass : TCRRecordSet.RecordSetClass
        {
            public static MySQLRecordsetClass Default;

            static MySQLRecordsetClass()
            {
                Default = new MySQLRecordsetClass();
            }

            public MySQLRecordsetClass()
            {
                FInstanceTypeHandle = typeof(TMySQLRecordset).TypeHandle;
            }

            public override object CreateInstance()
            {
                return new TMySQLRecordset();
            }
        }

        /// <summary>
        /// Typed view of the base command, kept in step by SetCommand.
        /// </summary>
        protected internal new TMySQLCommand FCommand;
        /// <summary>A zero date ('0000-00-00') is read as NULL.</summary>
        protected internal bool FNullForZeroDate = true;
        /// <summary>Every column that is not a BLOB or TEXT is described as a string of its text.</summary>
        protected internal bool FFieldsAsString;
        /// <summary>A TINYINT(1) column is described as a boolean.</summary>
        protected internal bool FEnableBoolean = true;
        /// <summary>Kept for the dataset and its update queries; the rows are read on the dataset's own connection.</summary>
        protected internal bool FCreateConnection = true;
        /// <summary>A BINARY or VARBINARY column is read as a string; otherwise as its bytes.</summary>
        protected internal bool FBinaryAsString = true;

        public TMySQLRecordset()
        {
            // FetchAll on, with blocks of 25 records; Fetch reads at most FFetchRows rows per
            // call.
            FFetchAll = true;
            FFetchRows = 25;
        }

        protected internal override void CreateCommand()
        {
            SetCommand(new TMySQLCommand());
        }

        protected internal override void SetCommand(TCRCommand Value)
        {
            base.SetCommand(Value);
            FCommand = Value as TMySQLCommand;
        }

        public override TFieldDesc.FieldDescKind2 GetFieldDescType()
        {
            return TMySQLFieldDesc.TMySQLFieldDescClass.Instance;
        }

        /// <summary>Runs the statement unless describing the fields already did.</summary>
        public override void ExecCommand()
        {
            // InternalInitFields may already have run the statement to describe it. While that
            // result is open in csExecuted the statement is not sent again, since Execute would
            // free the result first.
            if (FCommand.FResult == null || FCommand.GetCursorState() != TCursorState.csExecuted)
                base.ExecCommand();
            CommandType = FCommand.FResult != null ? TCommandType.ctCursor : TCommandType.ctStatement;
        }

        protected internal override void InternalInitFields()
        {
            // Describing columns needs an open result, so the statement runs here when none is
            // open; one that returns no rows raises SNotRows.
            if (FCommand.FResult == null)
            {
                FCommand.Execute(1);
                CommandType = FCommand.FResult != null ? TCommandType.ctCursor : TCommandType.ctStatement;
            }
            if (FCommand.FResult == null)
                throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNotRows"));
            TMySQLConnection Con = FCommand.Connection;
            // Open describes the fields once before the first fetch and once after the execution.
            ClearFields();
            // TablesInfo is filled from the SQL so that DescribeFieldDesc can tie each column to
            // its table.
            FCommand.SQLInfo.ParseTablesInfo(FCommand.SQL, TablesInfo);
            for (uint i = 0; i < FCommand.FFieldCount; i++)
            {
                // Column i comes from the result by its 0-based index; FieldNo is 1-based and
                // ActualFieldNo 0-based. ReadFieldValues reads value i for FFields[i], so the
                // fields must stay in result order.
                TMYSQL_FIELD F = Con.FMySQLAPI._mysql_fetch_field_direct(FCommand.FResult, i, Con.FUseUnicode);
                TMySQLFieldDesc Field = (TMySQLFieldDesc)GetFieldDescType().CreateInstance();
                DescribeFieldDesc(Field, F, Con.FUseUnicode);
                Field.FieldNo = (ushort)(i + 1);
                Field.ActualFieldNo = (int)i;
                FFields.Add(Field);
            }
        }

        /// <summary>The internal type, length and flags of a result column.</summary>
        protected internal void DescribeFieldDesc(TMySQLFieldDesc Field, TMYSQL_FIELD F, bool Unicode)
        {
            Field.Name = FieldText(F.Name, Unicode);
            Field.ActualName = FieldText(F.OrgName, Unicode);
            // the column's table (none for an expression, which is read-only; the FROM's entry named with its database or without): a join's updating table writes its own columns only;
            // after a FROM whose first entry is a subquery (a derived table, which MariaDB names by its alias) none is added
            string Table = FieldText(F.OrgTable, Unicode);
            Field.ReadOnly = Table == "";
            // The table is looked up as db.table first, then by its bare name: a column of orders
            // in shop tries "shop.orders", then "orders".
            Field.TableInfo = Table == "" ? null : TablesInfo.FindByName(FieldText(F.Db, Unicode) + "." + Table) ?? TablesInfo.FindByName(Table);
            if (Table != "" && Field.TableInfo == null && TablesInfo.Count > 0)
                (Field.TableInfo = TablesInfo.Add()).TableName = Table;
            Field.FMySQLType = F._type;
            Field.FIsUnsigned = (F.Flags & 32) != 0;
            Field.IsKey = Field.FIsPrimaryKey = (F.Flags & 2) != 0;
            // A column counts as binary only when both conditions hold: the bit 128 flag and
            // charset number 63.
            Field.FIsBinary = (F.Flags & 128) != 0 && F.CharsetNr == 63;
            Field.IsAutoIncrement = (F.Flags & 512) != 0;
            // NOT NULL, unless the server fills it (AUTO_INCREMENT, or a DEFAULT: no NO_DEFAULT_VALUE flag, 4096)
            Field.Required = (F.Flags & 1) != 0 && (F.Flags & 4096) != 0 && !Field.IsAutoIncrement;
            Field.DBType = (ushort)F._type;
            Field.DBLength = (int)F.LengthInBytes;
            Field.Scale = (int)F.Decimals;
            if (FFieldsAsString && !IsBlobColumn(F._type))
            {
                Field.DataType = Unicode ? MemData.dtWideString : MemData.dtString;
                // Text lengths shrink to characters: a utf8 VARCHAR(10) reports 30 bytes and gets
                // 10 on a Unicode connection. Charset 63 and number or date columns keep their
                // byte length, since their text is one byte a character. Max keeps a zero-length
                // column at 1.
                Field.Length = Math.Max(1, (int)F.LengthInBytes / (Unicode && F.CharsetNr != 63 && !IsNumberOrDateColumn(F._type) ? 3 : 1));
                return;
            }
            switch (F._type)
            {
                case TMySqlFieldType.mtTiny:
                    // A TINYINT whose length is 1, as TINYINT(1) reports, becomes boolean when
                    // FEnableBoolean is on; other widths stay integers.
                    Field.DataType = FEnableBoolean && F.LengthInBytes == 1 ? MemData.dtBoolean : MemData.dtInteger;
                    break;
                case TMySqlFieldType.mtShort:
                case TMySqlFieldType.mtInt24:
                case TMySqlFieldType.mtYear:
                    Field.DataType = MemData.dtInteger;
                    break;
                case TMySqlFieldType.mtLong:
                    // An unsigned INT reaches 4294967295, beyond int, so it goes to Largeint; a
                    // signed one fits.
                    Field.DataType = Field.FIsUnsigned ? MemData.dtLargeint : MemData.dtInteger;
                    break;
                case TMySqlFieldType.mtLongLong:
                case TMySqlFieldType.mtBit:
                    // BIT arrives as raw bytes, which ConvertValue packs into a long.
                    Field.DataType = MemData.dtLargeint;
                    break;
                case TMySqlFieldType.mtFloat:
                case TMySqlFieldType.mtDouble:
                case TMySqlFieldType.mtDecimal:
                case TMySqlFieldType.mtNewDecimal:
                    Field.DataType = MemData.dtFloat;
                    // Length carries the byte length of the column's text.
                    Field.Length = (int)F.LengthInBytes;
                    break;
                case TMySqlFieldType.mtDate:
                case TMySqlFieldType.mtNewDate:
                    Field.DataType = MemData.dtDate;
                    break;
                case TMySqlFieldType.mtTime:
                    Field.DataType = MemData.dtTime;
                    break;
                case TMySqlFieldType.mtDateTime:
                case TMySqlFieldType.mtTimestamp:
                    Field.DataType = MemData.dtDateTime;
                    break;
                case TMySqlFieldType.mtTinyBlob:
                case TMySqlFieldType.mtMediumBlob:
                case TMySqlFieldType.mtLongBlob:
                case TMySqlFieldType.mtBlob:
                case TMySqlFieldType.mtGeometry:
                    // Binary blobs and geometry are bytes; text blobs become memos, wide on a
                    // Unicode connection.
                    Field.DataType = Field.FIsBinary || F._type == TMySqlFieldType.mtGeometry ? MemData.dtBlob : (Unicode ? MemData.dtWideMemo : MemData.dtMemo);
                    break;
                default:
                    // A binary CHAR or VARCHAR becomes bytes only with BinaryAsString off.
                    if (Field.FIsBinary && !FBinaryAsString)
                    {
                        Field.DataType = MemData.dtBlob;
                        break;
                    }
                    // CHAR, VARCHAR, ENUM, SET and NULL columns: a string of the column's length in
                    // characters (its byte length over the charset's widest character: three bytes
                    // in the utf8 a Unicode connection sets).
                    Field.DataType = Unicode ? MemData.dtWideString : MemData.dtString;
                    Field.Length = Math.Max(1, (int)F.LengthInBytes / (Unicode && F.CharsetNr != 63 ? 3 : 1));
                    // without LongStrings, one of 255 characters or more is a memo
                    if (!FLongStrings && Field.Length >= 255)
                        Field.DataType = Unicode ? MemData.dtWideMemo : MemData.dtMemo;
                    break;
            }
        }

        /// <summary>
        /// The types that FFieldsAsString leaves to the normal mapping.
        /// </summary>
        private static bool IsBlobColumn(TMySqlFieldType Type)
        {
            return Type == TMySqlFieldType.mtTinyBlob || Type == TMySqlFieldType.mtMediumBlob || Type == TMySqlFieldType.mtLongBlob
                || Type == TMySqlFieldType.mtBlob || Type == TMySqlFieldType.mtGeometry;
        }

        /// <summary>
        /// The types whose text is taken as one byte a character, so their byte length is their
        /// length in characters.
        /// </summary>
        private static bool IsNumberOrDateColumn(TMySqlFieldType Type)
        {
            switch (Type)
            {
                case TMySqlFieldType.mtTiny: case TMySqlFieldType.mtShort: case TMySqlFieldType.mtInt24: case TMySqlFieldType.mtYear:
                case TMySqlFieldType.mtLong: case TMySqlFieldType.mtLongLong: case TMySqlFieldType.mtBit:
                case TMySqlFieldType.mtFloat: case TMySqlFieldType.mtDouble: case TMySqlFieldType.mtDecimal: case TMySqlFieldType.mtNewDecimal:
                case TMySqlFieldType.mtDate: case TMySqlFieldType.mtNewDate: case TMySqlFieldType.mtTime:
                case TMySqlFieldType.mtDateTime: case TMySqlFieldType.mtTimestamp:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Null data gives "", which DescribeFieldDesc takes as no table.
        /// </summary>
        private static string FieldText(AnsiString S, bool Unicode)
        {
            if (S.Data == null)
                return "";
            return Unicode ? Encoding.UTF8.GetString(S.Data) : Borland.Delphi.Units.System.FromAnsiText(S.Data);
        }

        protected internal override void InternalClose()
        {
            // The result is freed and drained before the base closes, so the connection can take
            // new statements again.
            FCommand.CloseResult();
            base.InternalClose();
        }

        /// <summary>
        /// Fills one block with up to FFetchRows rows; false when the result had no row left. After
        /// the last row the result is freed (csFetched).
        /// </summary>
        protected internal override unsafe bool Fetch(bool FetchBack = false)
        {
            TCursorState State = FCommand.GetCursorState();
            // Nothing is fetched when the cursor is inactive or fetched, or when no result is
            // open.
            if (State == TCursorState.csInactive || State == TCursorState.csFetched || FCommand.FResult == null)
                return false;
            bool Cancel;
            // A cancel returns before the try, so DoAfterFetch runs only for a fetch that started.
            DoBeforeFetch(out Cancel);
            if (Cancel)
                return false;
            try
            {
                TMySQLConnection Con = FCommand.Connection;
                // The first row is read before a block is allocated, so an exhausted result
                // allocates none.
                object Row = Con.FMySQLAPI.mysql_fetch_row(FCommand.FResult);
                if (Row == null)
                {
                    FinishFetch(Con);
                    return false;
                }
                PBlockHeader Block;
                // The block holds FFetchRows items, each a TItemHeader followed by RecordSize
                // bytes; pBuf starts after the block header.
                BlockMan.AllocBlock(out Block, (ushort)FFetchRows);
                IntPtr pBuf = CRFunctions.PtrOffset((IntPtr)Block, sizeof(TBlockHeader));
                int Count = 0;
                int[] Lens = new int[FCommand.FFieldCount];
                while (true)
                {
                    IntPtr RecBuf = CRFunctions.PtrOffset(pBuf, sizeof(TItemHeader));
                    // The record is zeroed and its complex fields created before values go in, so
                    // a blob column has its TBlob for ReadFieldValues to write into.
                    MemUtils.FillChar(RecBuf, RecordSize, 0);
                    CreateComplexFields(RecBuf, true);
                    // The lengths are needed because a value may hold zero bytes, and the pointer
                    // alone gives no end.
                    Con.FMySQLAPI._mysql_fetch_lengths(FCommand.FResult, Lens);
                    ReadFieldValues(Con, Row, Lens, RecBuf);
                    Count++;
                    // The loop stops at a full block before reading another row, so no row is read
                    // past it. With 25 per block and 60 rows, the calls give 25, 25 and 10
                    // records; the third sees the end and calls FinishFetch, and a fourth returns
                    // false on csFetched. With exactly 50 rows, the second block ends in
                    // csFetching, and the third call finds no row and returns false.
                    if (Count == FFetchRows)
                        break;
                    pBuf = CRFunctions.PtrOffset(pBuf, RecordSize + sizeof(TItemHeader));
                    Row = Con.FMySQLAPI.mysql_fetch_row(FCommand.FResult);
                    if (Row == null)
                        break;
                }
                CreateBlockStruct(Block, Count, false);
                // Row null means the loop ended at the end of the result rather than at a full
                // block.
                if (Row == null)
                    FinishFetch(Con);
                else
                    FCommand.SetCursorState(TCursorState.csFetching);
                return true;
            }
            finally
            {
                DoAfterFetch();
            }
        }

        private void FinishFetch(TMySQLConnection Con)
        {
            // mysql_fetch_row gives NULL at the end and on an error alike.
            Con.Check(FCommand.FComponent);
            // CloseResult goes first because it sets any state past csPrepared back to csInactive;
            // csFetched is set after it.
            FCommand.CloseResult();
            FCommand.SetCursorState(TCursorState.csFetched);
        }

        /// <summary>Converts the text of each column of the row into the record buffer.</summary>
        protected internal void ReadFieldValues(TMySQLConnection Con, object Row, int[] Lens, IntPtr RecBuf)
        {
            for (int i = 0; i < FFields.Count; i++)
            {
                TFieldDesc Field = FFields[i];
                // Calculated fields are skipped, so no value is read into them from the row.
                if (Field.FieldDescKind == TFieldDescKind.fdkCalculated)
                    continue;
                // A null pointer is SQL NULL.
                IntPtr P = Con.FMySQLAPI._mysql_fetch_value_ptr(null, Row, (uint)i);
                if (P == IntPtr.Zero)
                {
                    SetNull(Field.FieldNo, RecBuf, true);
                    continue;
                }
                byte[] Bytes = new byte[Lens[i]];
                Marshal.Copy(P, Bytes, 0, Bytes.Length);
                object Value = ConvertValue(Field, Bytes, Con.FUseUnicode);
                // A null from ConvertValue, as for a zero date or a date text that does not parse,
                // stores NULL too.
                if (Value == null)
                {
                    SetNull(Field.FieldNo, RecBuf, true);
                    continue;
                }
                if (MemData.IsBlobFieldType(Field.DataType))
                {
                    TBlob Blob = GetObject(Field.FieldNo, RecBuf) as TBlob;
                    // Bytes are stored as they are; a string becomes UTF-16 for a Unicode blob and
                    // ANSI otherwise. An empty value writes nothing but still clears the null
                    // flag, so it reads as empty, not NULL.
                    byte[] Data = Value as byte[] ?? (Blob != null && Blob.IsUnicode ? Encoding.Unicode.GetBytes((string)Value) : Borland.Delphi.Units.System.ToAnsiText((string)Value));
                    if (Blob != null && Data.Length > 0)
                    {
                        // Data is pinned so its address stays fixed while Blob.Write copies from
                        // it.
                        GCHandle H = GCHandle.Alloc(Data, GCHandleType.Pinned);
                        try { Blob.Write(0, (uint)Data.Length, H.AddrOfPinnedObject()); }
                        finally { H.Free(); }
                    }
                    SetNull(Field.FieldNo, RecBuf, false);
                }
                else
                    PutFieldAsVariant(Field.FieldNo, RecBuf, Value, true);
            }
        }

        /// <summary>
        /// The .NET value of a column's text: numbers and dates parsed with the invariant culture,
        /// text decoded as UTF-8 in Unicode mode; null for a zero date when FNullForZeroDate.
        /// </summary>
        protected internal object ConvertValue(TFieldDesc Field, byte[] Bytes, bool Unicode)
        {
            TMySQLFieldDesc MyField = Field as TMySQLFieldDesc;
            string S;
            switch (Field.DataType)
            {
                case MemData.dtInteger:
                    return int.Parse(Encoding.ASCII.GetString(Bytes), CultureInfo.InvariantCulture);
                case MemData.dtBoolean:
                    // Any nonzero number is true, so "2" reads as true.
                    return int.Parse(Encoding.ASCII.GetString(Bytes), CultureInfo.InvariantCulture) != 0;
                case MemData.dtLargeint:
                    if (MyField != null && MyField.FMySQLType == TMySqlFieldType.mtBit)
                    {
                        // BIT bytes come most significant first: b'1010000001' arrives as 0x02
                        // 0x81 and becomes 0x281, which is 641.
                        long Bits = 0;
                        foreach (byte B in Bytes)
                            Bits = (Bits << 8) | B;
                        return Bits;
                    }
                    S = Encoding.ASCII.GetString(Bytes);
                    // Text without a minus is parsed as ulong and cast, so an unsigned BIGINT
                    // above long.MaxValue wraps: 18446744073709551615 becomes -1.
                    return S.StartsWith("-") ? long.Parse(S, CultureInfo.InvariantCulture) : unchecked((long)ulong.Parse(S, CultureInfo.InvariantCulture));
                case MemData.dtFloat:
                    return double.Parse(Encoding.ASCII.GetString(Bytes), CultureInfo.InvariantCulture);
                case MemData.dtDate:
                case MemData.dtDateTime:
                {
                    S = Encoding.ASCII.GetString(Bytes);
                    if (S.StartsWith("0000-00-00") && FNullForZeroDate)
                        return null;
                    DateTime D;
                    // Accepts a DATE, a DATETIME, or a DATETIME with a fraction of up to six
                    // digits, such as "2001-02-03 04:05:06.5"; any other text gives null.
                    if (!DateTime.TryParseExact(S, new string[] { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFF" },
                            CultureInfo.InvariantCulture, DateTimeStyles.None, out D))
                        return null;
                    return D;
                }
                case MemData.dtTime:
                {
                    S = Encoding.ASCII.GetString(Bytes);
                    // The sign is stripped before parsing and put back by Negate, so "-01:30:00"
                    // gives a value an hour and a half before midnight of the OLE Automation day
                    // zero.
                    TimeSpan T = TimeSpan.Parse(S.TrimStart('-'), CultureInfo.InvariantCulture);
                    return DateTime.FromOADate(0).Add(S.StartsWith("-") ? T.Negate() : T);
                }
                case MemData.dtBlob:
                    return Bytes;
                default:
                    // Any other type is text: UTF-8 on a Unicode connection, ANSI otherwise.
                    return Unicode ? Encoding.UTF8.GetString(Bytes) : Borland.Delphi.Units.System.FromAnsiText(Bytes);
            }
        }

        public override bool SetProp(int Prop, object Value)
        {
            // Codes this class handles itself; 1016 goes to the command, and any other code to the
            // base.
            switch (Prop)
            {
                case 1005:
                    FFieldsAsString = Convert.ToBoolean(Value);
                    return true;
                case 1006:
                    FNullForZeroDate = Convert.ToBoolean(Value);
                    return true;
                case 1014:
                    FEnableBoolean = Convert.ToBoolean(Value);
                    return true;
                case 1015:
                    FCreateConnection = Convert.ToBoolean(Value);
                    return true;
                case 1016:
                    // CommandTimeout belongs to the command that runs the statement.
                    return FCommand.SetProp(Prop, Value);
                case 1034:
                    FBinaryAsString = Convert.ToBoolean(Value);
                    return true;
            }
            return base.SetProp(Prop, Value);
        }

        public override bool GetProp(int Prop, out object Value)
        {
            switch (Prop)
            {
                case 1005:
                    Value = FFieldsAsString;
                    return true;
                case 1006:
                    Value = FNullForZeroDate;
                    return true;
                case 1014:
                    Value = FEnableBoolean;
                    return true;
                case 1015:
                    Value = FCreateConnection;
                    return true;
                case 1016:
                    return FCommand.GetProp(Prop, out Value);
                case 1034:
                    Value = FBinaryAsString;
                    return true;
            }
            return base.GetProp(Prop, out Value);
        }

        public override void Dispose()
        {
            // The command's open result is freed before the base disposes, when a command exists.
            if (FCommand != null)
                FCommand.CloseResult();
            base.Dispose();
        }
    }

    /// <summary>A transaction on one MySQL connection, run with the server's own statements.</summary>
    [TUnitName("Devart.MyDac.MyClassesUni")]
    public partial class TMySQLTransaction : TCRTransaction
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MySQLTransactionClass : TCRTransaction.TransactionClass
        {
            public static MySQLTransactionClass Default;

            static MySQLTransactionClass()
            {
                Default = new MySQLTransactionClass();
            }

            public MySQLTransactionClass()
            {
                FInstanceTypeHandle = typeof(TMySQLTransaction).TypeHandle;
                FClassParent = TCRTransaction.TransactionClass.Instance;
            }

            public override object CreateInstance()
            {
                return new TMySQLTransaction();
            }
        }

        private void Exec(string SQL)
        {
            // The statement goes to each connection in turn; an exception from one leaves the ones
            // after it without the statement.
            for (int i = 0; i < FConnections.Count; i++)
                ((TMySQLConnection)FConnections[i]).ExecStatement(SQL);
        }

        public override void StartTransaction()
        {
            // SET TRANSACTION without SESSION or GLOBAL applies only to the next transaction, so
            // it is sent right before START TRANSACTION. A level not listed sends nothing, and the
            // server's current level holds.
            switch (FIsolationLevel)
            {
                case TCRIsolationLevel.ilReadCommitted:
                    Exec("SET TRANSACTION ISOLATION LEVEL READ COMMITTED");
                    break;
                case TCRIsolationLevel.ilReadUnCommitted:
                    Exec("SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED");
                    break;
                case TCRIsolationLevel.ilRepeatableRead:
                    Exec("SET TRANSACTION ISOLATION LEVEL REPEATABLE READ");
                    break;
                case TCRIsolationLevel.ilIsolated:
                    Exec("SET TRANSACTION ISOLATION LEVEL SERIALIZABLE");
                    break;
            }
            Exec(FReadOnly ? "START TRANSACTION READ ONLY" : "START TRANSACTION");
            // The base bookkeeping runs only after the server statements succeeded on every
            // connection.
            base.StartTransaction();
        }

        public override void Commit()
        {
            Exec("COMMIT");
            base.Commit();
        }

        public override void Rollback()
        {
            Exec("ROLLBACK");
            base.Rollback();
        }

        public override void Savepoint(string Name)
        {
            // The name goes into the text as given, with no quoting.
            Exec("SAVEPOINT " + Name);
        }

        public override void ReleaseSavepoint(string Name)
        {
            Exec("RELEASE SAVEPOINT " + Name);
        }

        public override void RollbackToSavepoint(string Name)
        {
            Exec("ROLLBACK TO SAVEPOINT " + Name);
        }
    }
}
