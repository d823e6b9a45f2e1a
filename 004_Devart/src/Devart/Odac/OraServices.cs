/*
 * Oracle update logic for datasets. The updater runs insert, update, refresh and lock statements
 * through an update query and reads back sequence values and ROWIDs. The SQL generator builds
 * those statements with EMPTY_BLOB()/EMPTY_CLOB() placeholders, NEXTVAL calls and RETURNING ...
 * INTO clauses. Both hold the owning TCustomOraDataSetService, whose KeyGeneratorField,
 * FKeySequence, FSequenceMode, IdentityField and temporary-LOB setting steer their choices. In
 * smInsert mode the sequence value is read when a record is appended; in smPost mode it is read at
 * post time. The generator's FSeqReturning and FSeqFieldDesc hold values only during
 * GenerateInsertSQL.
 */
namespace Devart.Odac
{

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

using Devart.Dac;

public partial class TCustomOraDataSetUpdater : TDADataSetUpdater
{
    /// <summary>
    /// Owner cast from the constructor's AOwner; null when the owner is not a
    /// TCustomOraDataSetService.
    /// </summary>
    protected internal TCustomOraDataSetService FDataSetService;

    protected internal void GetSequenceNextVal()
    {
        if (FDataSetService.KeyGeneratorField != null)
        {
            // ReturnParams is forced on so the block's output parameter is written back to the key
            // field. The old value is restored in finally, even when the statement fails.
            bool oldReturnParams = FDataSet.Options.ReturnParams;
            FDataSet.Options.ReturnParams = true;
            try
            {
                string paramName;
                // A field name that needs quoting is replaced by the field number as the parameter
                // name; for example, field number 3 gives :3.
                if (Devart.Odac.Units.OraClasses.OCISQLInfo.QuotesNeeded(FDataSetService.KeyGeneratorField.FieldName))
                    paramName = Borland.Vcl.Units.SysUtils.IntToStr(FDataSetService.KeyGeneratorField.FieldNo);
                else
                    paramName = Devart.Odac.Units.OraClasses.OCISQLInfo.QuoteIfNeed(FDataSetService.KeyGeneratorField.FieldName);

                // Runs begin SELECT <sequence>.NEXTVAL INTO :<param> FROM Dual; end; as an
                // stCustom statement.
                PerformSQL("begin\r\n  SELECT " + FDataSetService.FKeySequence + ".NEXTVAL INTO :" + paramName + " FROM Dual;\r\nend;",
                    TStatementTypes.stCustom);
            }
            finally
            {
                FDataSet.Options.ReturnParams = oldReturnParams;
            }
        }
    }

    protected internal override bool GetIdentityFieldValue(out object Value)
    {
        Value = null;
        // The identity value is the ROWID the update query's OCI command reports for its last
        // statement. The method returns false with a null Value when no ROWID is available.
        TOCICommand command = TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery as TCustomDADataSet) as TOCICommand;
        Debug.Assert(command != null, "Assertion failure");

        string rowId = command.GetRowId();
        bool result = !string.IsNullOrEmpty(rowId);
        if (result)
            Value = rowId;
        return result;
    }

    protected internal override bool IsNeedInsertPreconnect()
    {
        // Preconnect before insert is requested only in smInsert mode, where the sequence is read
        // when a record is appended.
        return FDataSetService.FSequenceMode == TSequenceMode.smInsert;
    }

    protected internal override string PrepareBatch(string SQL)
    {
        // Wraps batched statements in a PL/SQL block: BEGIN, the statements, then END; on separate
        // lines.
        return "BEGIN\r\n" + SQL + "\r\nEND;";
    }

    protected internal override void CheckUpdateQuery(TStatementType StatementType)
    {
        base.CheckUpdateQuery(StatementType);
        // After the base check, command property 1014 of the update query is set to true every
        // time.
        TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Ibc, (TCustomDADataSet)FUpdateQuery).SetProp(1014, true);
    }

    protected internal override void SetUpdateQueryOptions(TStatementType StatementType)
    {
        // CheckIRecordSet runs before the dataset's own command is read as the copy source.
        CheckIRecordSet();
        CommandPair commands = new CommandPair();
        commands.SourceCommand = GetICommand();
        commands.DestCommand = TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Ibc, (TCustomDADataSet)FUpdateQuery);
        // Four command properties are copied by numeric id from the dataset's command to the
        // update query's command.
        CopyCommandProperty(ref commands, 1010);
        CopyCommandProperty(ref commands, 50);
        CopyCommandProperty(ref commands, 1019);
        CopyCommandProperty(ref commands, 1026);
    }

    protected internal override void UpdateExecute(TStatementTypes StatementTypes)
    {
        // When return parameters are needed or a refresh is included, every non-LOB parameter
        // becomes input/output so values written by the server come back. ftOraBlob and ftOraClob
        // parameters keep their type.
        if (NeedReturnParams() || (StatementTypes & TStatementTypes.stRefresh) != 0)
        {
            int count = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).Count;
            for (int i = 0; i < count; i++)
            {
                Borland.Vcl.TParam param = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery)[i];
                if (param.DataType != Borland.Vcl.TFieldType.ftOraBlob && param.DataType != Borland.Vcl.TFieldType.ftOraClob)
                    param.ParamType = Borland.Vcl.TParamType.ptInputOutput;
            }
        }

        if ((StatementTypes & TStatementTypes.stRefresh) != 0)
        {
            // For a refresh while editing or during cached-update processing, OLD_ROWID receives
            // the identity field's current value. This happens only if both the parameter and the
            // field exist.
            if (FDataSet.State == Borland.Vcl.TDataSetState.dsEdit || FDataSetService.IsInCacheProcessing())
            {
                if (FDataSetService.IdentityField != null)
                {
                    Borland.Vcl.TParam param = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).FindParam("OLD_ROWID");
                    Borland.Vcl.TField field = FDataSet.GetField(FDataSetService.IdentityField);
                    if (param != null && field != null)
                        param.Value = field.Value;
                }
            }
        }

        base.UpdateExecute(StatementTypes);
    }

    protected internal override void PrepareAppend()
    {
        // In smInsert mode the sequence value is fetched as soon as a record is appended.
        if (FDataSetService.KeyGeneratorField != null && FDataSetService.FSequenceMode == TSequenceMode.smInsert)
            GetSequenceNextVal();
    }

    protected internal override bool PerformAppend()
    {
        bool oldReturnParams = FDataSet.Options.ReturnParams;
        if (FDataSetService.KeyGeneratorField != null)
        {
            // Custom insert SQL may come from the dataset's SQLInsert or from the update object's
            // InsertSQL.
            bool hasInsertSQL = FDataSet.SQLInsert.Count > 0
                || (GetUpdateObject() != null && GetUpdateObject().InsertSQL.Count > 0);
            // Custom insert SQL in smPost mode gets the sequence value from a separate statement
            // before the insert. In every other case with a key generator field, ReturnParams is
            // just forced on for the insert.
            if (hasInsertSQL && FDataSetService.FSequenceMode == TSequenceMode.smPost)
                GetSequenceNextVal();
            else
                FDataSet.Options.ReturnParams = true;
        }

        try
        {
            return base.PerformAppend();
        }
        finally
        {
            // Restores ReturnParams whether the append succeeds or throws.
            FDataSet.Options.ReturnParams = oldReturnParams;
        }
    }

    protected internal Component UpdateQuery
    {
        // Exposes the update query to derived updaters such as TOraDataSetUpdater, which casts it
        // to TOraDataSet.
        get { return FUpdateQuery; }
    }

    public TCustomOraDataSetUpdater(TDataSetService AOwner) : base(AOwner)
    {
        FDataSetService = AOwner as TCustomOraDataSetService;
    }

    public override bool PerformSQL(string SQL, TStatementTypes StatementTypes)
    {
        bool result = base.PerformSQL(SQL, StatementTypes);

        // After a successful update, a ROWID that starts with '*' triggers SetIdentityFieldValue;
        // any other ROWID is left alone.
        if (result && (StatementTypes & TStatementTypes.stUpdate) != 0)
        {
            string rowId = (TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery as TCustomDADataSet) as TOCICommand).GetRowId();
            if (!string.IsNullOrEmpty(rowId) && rowId[0] == '*')
                SetIdentityFieldValue();
        }

        // Applies after a successful insert with an identity field, with OCI version at least 8150
        // and below 9000.
        if (result && Devart.Odac.Units.OraCall.OCIVersion >= 8150 && Devart.Odac.Units.OraCall.OCIVersion < 9000
            && (StatementTypes & TStatementTypes.stInsert) != 0 && FDataSetService.IdentityField != null)
        {
            TOCICommand command = TDBAccessUtils.GetICommand(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery as TCustomDADataSet) as TOCICommand;
            TOCIConnection connection = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, UsedConnection()) as TOCIConnection;
            // If no ROWID came back and the server version lies strictly between 8000 and 8100,
            // the update query's SQL is replaced by a query that returns no rows. That query is
            // executed and closed.
            if (string.IsNullOrEmpty(command.GetRowId()) && connection.GetOracleVersion() > 8000 && connection.GetOracleVersion() < 8100)
            {
                TCustomDADataSet updateQuery = FUpdateQuery as TCustomDADataSet;
                updateQuery.SQL.Text = "select 1 from dual where 1=0";
                updateQuery.Execute();
                updateQuery.Close();
            }
        }

        return result;
    }

    public override bool GetDefaultExpressionValue(string DefExpr, out object Value)
    {
        bool result = true;
        // The expression is trimmed and upper-cased first, so ' empty_clob() ' matches. The
        // upper-cased text is also what the base class receives.
        DefExpr = Devart.Dac.Units.CRFunctions._UpperCase(Borland.Vcl.Units.SysUtils.Trim(DefExpr));
        // Empty LOB constructors yield an empty string instead of being evaluated by the base
        // class.
        if (DefExpr == "EMPTY_BLOB()" || DefExpr == "EMPTY_CLOB()")
            Value = "";
        else
            result = base.GetDefaultExpressionValue(DefExpr, out Value);
        return result;
    }

    /// <summary>
    /// Reads the property from the dataset's command and writes the same value to the update
    /// query's command.
    /// </summary>
    /// <summary>Locals shared with CopyCommandProperty: the commands copied from and to.</summary>
    private struct CommandPair {
        public TCRCommand SourceCommand;
        public TCRCommand DestCommand;
    }

    private static void CopyCommandProperty(ref CommandPair commands, int Prop)
    {
        object value;
        commands.SourceCommand.GetProp(Prop, out value);
        commands.DestCommand.SetProp(Prop, value);
    }
}

public partial class TCustomOraSQLGenerator : TDASQLGenerator
{
    /// <summary>
    /// Numeric field data type codes: 13, 14 and 30 count as memo/blob types, 102, 103 and 123 as
    /// Oracle LOBs, and 18 as an object type.
    /// </summary>
    private const ushort BlobDataType = 13;
    private const ushort MemoDataType = 14;
    private const ushort ObjectDataType = 18;
    private const ushort WideMemoDataType = 30;
    private const ushort OraBlobDataType = 102;
    private const ushort OraClobDataType = 103;
    private const ushort WideOraClobDataType = 123;

    protected internal TCustomOraDataSetService FDataSetService;
    /// <summary>
    /// True only inside GenerateInsertSQL when NEXTVAL goes directly into VALUES and the key is
    /// returned by RETURNING.
    /// </summary>
    protected internal bool FSeqReturning;
    /// <summary>
    /// Key field filled from the sequence during GenerateInsertSQL; null otherwise.
    /// </summary>
    protected internal TCRFieldDesc FSeqFieldDesc;
    protected internal StringBuilder FReturnSB;
    protected internal StringBuilder FIntoSB;

    private static bool IsMemoBlob(ushort dataType)
    {
        return dataType == BlobDataType || dataType == MemoDataType || dataType == WideMemoDataType;
    }

    private static bool IsOraLob(ushort dataType)
    {
        return dataType == OraBlobDataType || dataType == OraClobDataType || dataType == WideOraClobDataType;
    }

    protected internal virtual bool IsBlobDataType(ushort DataType)
    {
        return IsMemoBlob(DataType) || IsOraLob(DataType);
    }

    protected internal override bool IsObjectDataType(ushort DataType)
    {
        return base.IsObjectDataType(DataType) || DataType == ObjectDataType;
    }

    protected internal override bool FieldIsNull(TCRFieldDesc FieldDesc, bool OldValue)
    {
        // The sequence key is never treated as null, although its value is still empty when SQL is
        // built. This keeps it in the ModifiedFieldsOnly checks that call FieldIsNull.
        if (FieldDesc == FSeqFieldDesc)
            return false;
        return base.FieldIsNull(FieldDesc, OldValue);
    }

    protected internal virtual string GenerateIndexName(string Name)
    {
        // Quotes the name with a leading underscore; for example, IDX becomes "_IDX".
        return "\"_" + Name + "\"";
    }

    protected internal virtual int MaxIdentLength()
    {
        return 30;
    }

    protected internal virtual bool IsSubstituteParamName()
    {
        return false;
    }

    protected internal override void AddParam(StringBuilder SB, TFieldDesc FieldDesc, TStatementType StatementType,
        Borland.Vcl.TParamType ParamType, int Index = -1, bool Old = false)
    {
        // The identity field's parameter always uses the old-value form, whatever the caller
        // passed.
        if (FieldDesc == FDataSetService.IdentityField)
            Old = true;
        base.AddParam(SB, FieldDesc, StatementType, ParamType, Index, Old);
    }

    protected internal override void AddFieldToInsertSQL(TCRFieldDesc FieldDesc, int Index = -1)
    {
        ushort dataType = FieldDesc.DataType;
        // Without temporary LOB update, Oracle LOB columns are inserted as EMPTY_BLOB() or
        // EMPTY_CLOB() instead of being bound. GenerateInsertSQL then lists them in RETURNING ...
        // INTO so they come back as output parameters.
        if (dataType == OraBlobDataType && !FDataSetService.GetTemporaryLobUpdate())
        {
            AppendFieldSeparator(this);
            FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
            FFldParamSB.Append("EMPTY_BLOB()");
        }
        else if ((dataType == OraClobDataType || dataType == WideOraClobDataType) && !FDataSetService.GetTemporaryLobUpdate())
        {
            AppendFieldSeparator(this);
            FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
            FFldParamSB.Append("EMPTY_CLOB()");
        }
        else if (FSeqReturning && FieldDesc == FSeqFieldDesc)
        {
            AppendFieldSeparator(this);
            FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
            FFldParamSB.Append(FDataSetService.FKeySequence + ".NEXTVAL");
        }
        else
            base.AddFieldToInsertSQL(FieldDesc, Index);
    }

    protected internal override void AddFieldToUpdateSQL(TCRFieldDesc FieldDesc, bool ModifiedFieldsOnly, int Index = -1)
    {
        // Without temporary LOB update, a LOB column is set to a new empty LOB. When only modified
        // fields are written and the new value is null, it is set to NULL instead.
        if (IsOraLob(FieldDesc.DataType) && !FDataSetService.GetTemporaryLobUpdate())
        {
            // The separator is added here directly, not through AppendFieldSeparator, which would
            // also write to FFldParamSB.
            if (FFldSB.Length > 0)
                FFldSB.Append(", ");
            FFldSB.Append(FieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
            FFldSB.Append('=');
            if (ModifiedFieldsOnly && FieldIsNull(FieldDesc, false))
                FFldSB.Append("NULL");
            else if (FieldDesc.DataType == OraBlobDataType)
                FFldSB.Append("EMPTY_BLOB()");
            else
                FFldSB.Append("EMPTY_CLOB()");
        }
        else
            base.AddFieldToUpdateSQL(FieldDesc, ModifiedFieldsOnly, Index);
    }

    protected internal override void GenerateInsertSQL(TKeyAndDataFields KeyAndDataFields, bool ModifiedFieldsOnly, int Index = -1)
    {
        // A sequence is used only in smPost mode, and only while the key generator field is still
        // null at post time.
        bool useSequence = FDataSetService.KeyGeneratorField != null
            && FDataSetService.FSequenceMode == TSequenceMode.smPost
            && FDataSetService.KeyGeneratorField.IsNull;

        if (useSequence)
        {
            TCustomDAConnection connection = FDataSetService.UsedConnection();
            TOCIConnection ociConnection = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, connection) as TOCIConnection;
            // OCI80 call style with server version 8000 or higher puts NEXTVAL inline and returns
            // the key through RETURNING. Otherwise a PL/SQL block selects NEXTVAL into an output
            // parameter before the INSERT, and the footer closes that block.
            FSeqReturning = ociConnection.GetOCICallStyle() == OciCallStyle.OCI80 && ociConnection.GetOracleVersion() >= 8000;
            // The sequence fills the first key field.
            FSeqFieldDesc = KeyAndDataFields.KeyFieldDescs[0];
            if (!FSeqReturning)
            {
                FHeaderSB.Append("begin\r\n  SELECT ");
                FHeaderSB.Append(FDataSetService.FKeySequence);
                FHeaderSB.Append(".NEXTVAL INTO ");
                AddParam(FHeaderSB, (TFieldDesc)FSeqFieldDesc, TStatementType.stInsert, Borland.Vcl.TParamType.ptOutput, Index, false);
                FHeaderSB.Append(" FROM Dual;\r\n\r\n  ");
            }
        }

        StringBuilder returnSB = new StringBuilder(100);
        StringBuilder intoSB = new StringBuilder(100);
        try
        {
            TCRFieldDesc[] dataFieldDescs = KeyAndDataFields.DataFieldDescs;
            int fieldCount = dataFieldDescs != null ? dataFieldDescs.Length : 0;

            // hasLobs is true when temporary LOB update is off and any data field is an Oracle
            // LOB.
            bool hasLobs = false;
            if (!FDataSetService.GetTemporaryLobUpdate())
            {
                for (int i = 0; i < fieldCount; i++)
                    if (IsOraLob(KeyAndDataFields.DataFieldDescs[i].DataType))
                        hasLobs = true;
            }

            base.GenerateInsertSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
            // If the first pass produced no columns, for example nothing modified under
            // ModifiedFieldsOnly, the builders are cleared. The insert is then regenerated with
            // all fields.
            if (FFldSB.Length == 0)
            {
                Clear();
                base.GenerateInsertSQL(KeyAndDataFields, false, Index);
            }

            if (FDataSetService.IsDMLRefresh() || hasLobs || useSequence)
            {
                dataFieldDescs = KeyAndDataFields.DataFieldDescs;
                fieldCount = dataFieldDescs != null ? dataFieldDescs.Length : 0;
                for (int i = 0; i < fieldCount; i++)
                {
                    TCRFieldDesc fieldDesc = KeyAndDataFields.DataFieldDescs[i];

                    // A field is returned in three cases. The first is DML refresh on a field that
                    // is not a memo/blob type. The second is an Oracle LOB inserted as an empty
                    // LOB, when all fields are written or the LOB is not null. The third is the
                    // inline sequence key.
                    bool include = FDataSetService.IsDMLRefresh() && !IsMemoBlob(fieldDesc.DataType);
                    if (!include && hasLobs && IsOraLob(fieldDesc.DataType)
                        && (!ModifiedFieldsOnly || !FieldIsNull(fieldDesc, false)))
                        include = true;
                    if (!include && FSeqFieldDesc == fieldDesc && FSeqReturning)
                        include = true;

                    if (include)
                    {
                        // Names and output parameters are appended in step, so the nth RETURNING
                        // column matches the nth INTO parameter.
                        if (returnSB.Length > 0)
                        {
                            returnSB.Append(", ");
                            intoSB.Append(", ");
                        }
                        returnSB.Append(fieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
                        AddParam(intoSB, (TFieldDesc)fieldDesc, TStatementType.stInsert, Borland.Vcl.TParamType.ptOutput, Index, false);
                    }
                }
            }

            if (returnSB.Length > 0)
            {
                // The footer becomes RETURNING col1, col2 followed by INTO with the matching
                // output parameters.
                FFooterSB.Append("\r\nRETURNING\r\n  ");
                FFooterSB.Append(returnSB.ToString());
            }
            if (intoSB.Length > 0)
            {
                FFooterSB.Append("\r\nINTO\r\n  ");
                FFooterSB.Append(intoSB.ToString());
            }
            // Closes the begin block opened in the header when the sequence value was selected
            // separately.
            if (useSequence && !FSeqReturning)
                FFooterSB.Append(";\r\nend;");
        }
        finally
        {
            // Reset in finally so later statements from this generator treat no field as the
            // sequence key.
            FSeqFieldDesc = null;
            FSeqReturning = false;
        }
    }

    protected internal override void GenerateUpdateSQL(TKeyAndDataFields KeyAndDataFields, bool ModifiedFieldsOnly, int Index = -1)
    {
        base.GenerateUpdateSQL(KeyAndDataFields, ModifiedFieldsOnly, Index);
        // An empty SET list means no UPDATE was built, so no RETURNING clause is added.
        if (FFldSB.Length == 0)
            return;

        TCRFieldDesc[] dataFieldDescs = KeyAndDataFields.DataFieldDescs;
        int fieldCount = dataFieldDescs != null ? dataFieldDescs.Length : 0;

        bool hasLobs = false;
        if (!FDataSetService.GetTemporaryLobUpdate())
        {
            for (int i = 0; i < fieldCount; i++)
                if (IsOraLob(KeyAndDataFields.DataFieldDescs[i].DataType))
                    hasLobs = true;
        }

        StringBuilder returnSB = new StringBuilder(100);
        StringBuilder intoSB = new StringBuilder(100);
        if (FDataSetService.IsDMLRefresh() || hasLobs)
        {
            dataFieldDescs = KeyAndDataFields.DataFieldDescs;
            fieldCount = dataFieldDescs != null ? dataFieldDescs.Length : 0;
            for (int i = 0; i < fieldCount; i++)
            {
                TCRFieldDesc fieldDesc = KeyAndDataFields.DataFieldDescs[i];

                // Unlike inserts, DML refresh here leaves out Oracle LOBs as well. A LOB is
                // returned only when hasLobs holds and either all fields are written or the LOB
                // was modified.
                bool include = FDataSetService.IsDMLRefresh()
                    && !IsMemoBlob(fieldDesc.DataType) && !IsOraLob(fieldDesc.DataType);
                if (!include && hasLobs && IsOraLob(fieldDesc.DataType)
                    && (!ModifiedFieldsOnly || FieldModified(fieldDesc)))
                    include = true;

                if (include)
                {
                    if (returnSB.Length > 0)
                    {
                        returnSB.Append(", ");
                        intoSB.Append(", ");
                    }
                    returnSB.Append(fieldDesc.ActualNameQuoted(SQLInfo(), FDataSet.Options.QuoteNames));
                    AddParam(intoSB, (TFieldDesc)fieldDesc, TStatementType.stUpdate, Borland.Vcl.TParamType.ptOutput, Index, false);
                }
            }

            if (returnSB.Length != 0)
            {
                FFooterSB.Append("\r\nRETURNING\r\n  ");
                FFooterSB.Append(returnSB.ToString());
            }
            if (intoSB.Length > 0)
                FFooterSB.Append("\r\nINTO\r\n  ");
            FFooterSB.Append(intoSB.ToString());
        }
    }

    protected internal override void GenerateRefreshSQL(TKeyAndDataFields KeyAndDataFields, bool ModifiedFieldsOnly)
    {
        // At design time, with full refresh or a read-only dataset, the header holds just a WHERE
        // clause built from the key conditions. Otherwise the base class builds the refresh SQL.
        if (FDesignMode && (FDataSetService.IsFullRefresh() || FDataSet.ReadOnly))
        {
            GenerateConditions(FHeaderSB, TStatementType.stRefresh, ModifiedFieldsOnly, KeyAndDataFields, -1);
            FHeaderSB.Insert(0, "WHERE\r\n  ");
        }
        else
            base.GenerateRefreshSQL(KeyAndDataFields, ModifiedFieldsOnly);
    }

    protected internal override void GenerateLockSQL(TKeyAndDataFields KeyAndDataFields, int Index = -1)
    {
        // Builds SELECT rowid FROM <table> WHERE <conditions> FOR UPDATE NOWAIT. NOWAIT makes
        // Oracle raise an error instead of waiting when the row is already locked.
        FHeaderSB.Append("SELECT rowid FROM ");
        FHeaderSB.Append(SQLInfo().NormalizeName(FTableInfo.TableNameFull, FDataSet.Options.QuoteNames, false));
        FMiddleSB.Append("\r\nWHERE\r\n  ");
        GenerateConditions(FCondSB, TStatementType.stLock, false, KeyAndDataFields, Index);
        FFooterSB.Append("\r\nFOR UPDATE NOWAIT");
    }

    public TCustomOraSQLGenerator(TDADataSetService Owner) : base(Owner)
    {
        FDataSetService = Owner as TCustomOraDataSetService;
    }

    public override string GenerateSQL(TStatementType StatementType, bool ModifiedFieldsOnly, TDAParams Params, int Index = -1)
    {
        // In compatibility mode no SQL is generated and an empty string is returned.
        if (FDataSetService.CompatibilityMode())
            return "";
        return base.GenerateSQL(StatementType, ModifiedFieldsOnly, Params, Index);
    }

    public override string GenerateTableSQL(string TableName, string OrderFields)
    {
        FDataSetService.CheckIRecordSet();
        string normalizedName = SQLInfo().NormalizeName(TableName, FDataSet.Options.QuoteNames, false);
        string keyFields = FDataSetService.GetKeyFields();
        // With no key fields defined and a writable dataset, key fields are looked up in the
        // database.
        if (string.IsNullOrEmpty(keyFields) && !FDataSet.ReadOnly)
            keyFields = FDataSetService.GetDBKeyList(TableName, "");

        string sql;
        // With no key fields, or key ROWID in any case, RowId is selected along with all columns;
        // for example, table EMP gives SELECT T.RowId, T.* FROM EMP T.
        if (string.IsNullOrEmpty(keyFields) || Devart.Dac.Units.CRFunctions._UpperCase(keyFields) == "ROWID")
            sql = "SELECT T.RowId, T.*\r\nFROM " + normalizedName + " T\r\n";
        else
            sql = "SELECT T.*\r\nFROM " + normalizedName + " T\r\n";

        // OrderFields separates names with semicolons, which become commas; for example, 'A;B'
        // gives ORDER BY A,B.
        if (!string.IsNullOrEmpty(OrderFields))
            sql = sql + "ORDER BY " + OrderFields.Replace(';', ',') + "\r\n";

        return sql;
    }

    public virtual string GenerateSelectValues(string ValuesList)
    {
        // Evaluates expressions against Oracle's Dual table; for example, 'SYSDATE' gives SELECT
        // SYSDATE FROM Dual.
        return "SELECT " + ValuesList + " FROM Dual";
    }

    private static void AppendFieldSeparator(TCustomOraSQLGenerator generator)
    {
        // Adds ', ' to both the column list and the values list only when a column is already
        // present, which keeps the two lists aligned.
        if (generator.FFldSB.Length > 0)
        {
            generator.FFldSB.Append(", ");
            generator.FFldParamSB.Append(", ");
        }
    }
}
}
