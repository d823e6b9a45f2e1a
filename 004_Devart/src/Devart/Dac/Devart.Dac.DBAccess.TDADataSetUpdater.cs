/*
 * Writes a data set's edits back to the server and reads server values back into its records. For
 * each insert, update, delete, lock or refresh it picks or builds one command component per
 * statement type, fills that command's parameters from the current record, runs it, and copies
 * returned rows or output parameters into the record buffer. PerformAppend, PerformUpdate and
 * PerformDelete go through PerformSQL, which chains CheckUpdateSQL (choose the SQL), WriteUQParams
 * (bind the parameters) and UpdateExecute (run it with monitoring). Pessimistic and optimistic
 * locks share savepoint state through FFixedTransaction and FLockTrStarted; a lock sets that state
 * and a later unlock, commit or cache callback has to clear it. When cached updates are applied
 * with a batch size above one, statements and parameters collect in FBatchSQLs and FBatchParams
 * until FlushBatch runs them as one command.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using Borland.Delphi;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;
using static Borland.Delphi.Units.System;

namespace Devart.Dac
{
    /// <summary>
    /// Defines the refresh and update behavior of a TDADataSet object. Encapsulates checking of update conditions and SQL statement execution, related to updates.
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TDADataSetUpdater : TDataSetUpdater, IDisposable
    {
        /// <summary>
        /// Variant type code that LockCompare compares with Variants.VarType to treat a value as a
        /// date.
        /// </summary>
        private const int VarDate = 7;

        /// <summary>
        /// Element type passed to VarArrayCreate when PerformSQL builds the array of key values for
        /// a quick refresh.
        /// </summary>
        private const int VarVariant = 12;

        /// <summary>
        /// Target type for Variants.VarAsType in DateValue, which turns a date variant into its day
        /// count.
        /// </summary>
        private const int VarDouble = 5;

        /// <summary>
        /// The owner cast to its data-access service type; the constructor throws when the owner is
        /// of another type, so this field is never null after construction.
        /// </summary>
        protected internal TDADataSetService FDataSetService;
        
        /// <summary>
        /// Records how SetSavepoint opened the lock transaction or savepoint; RollbackToSavepoint
        /// and EndUpdate read it to choose between a full rollback, a savepoint rollback and a
        /// commit, and ResetLockCachedUpdatesSavepoint clears it.
        /// </summary>
        protected internal TLockTrStarted FLockTrStarted;
        
        /// <summary>
        /// One reusable command component per statement type, indexed by the type's byte value; the
        /// constructor creates 10 slots and Dispose frees every filled one.
        /// </summary>
        protected internal Component[] FUpdateComponents;
        
        /// <summary>
        /// The component chosen by the last CheckUpdateQuery or CheckUpdateSQL call; WriteUQParams,
        /// UpdateExecute and PerformSQL all act on it, so they must run after one of those calls.
        /// </summary>
        protected internal Component FUpdateQuery;
        
        /// <summary>
        /// Statement texts joined with semicolons while batching; CheckUpdateSQL appends to it and
        /// ClearBatch empties it after each flush.
        /// </summary>
        protected internal StringBuilder FBatchSQLs;
        
        /// <summary>
        /// Parameters collected for every batched statement; WriteUQParams creates the list on
        /// first use and PerformSQL copies it in one step into the batch command.
        /// </summary>
        protected internal TDAParams FBatchParams;
        
        /// <summary>
        /// Number of statements now in FBatchSQLs; it also numbers the parameter prefix of the next
        /// statement, so equal parameter names in two batched statements stay distinct.
        /// </summary>
        protected internal int FBatchStatements;
        
        /// <summary>
        /// True only while PerformRefreshRecordInUpdate runs; CopyRecordToBuffer then does not
        /// write the refreshed buffer back with PutRecord.
        /// </summary>
        protected internal bool FRefreshInUpdate;
        
        /// <summary>
        /// When true, a lock whose query returns the row compares the server values with the record
        /// and raises a record-changed error on any difference; the constructor sets it to true.
        /// </summary>
        protected internal bool FCheckOnLock;

        /// <summary>
        /// Set by the first Dispose so that later calls free nothing a second time.
        /// </summary>
        protected internal bool Disposed_;

        /// <summary>
        /// The method defines whether specified parameters should be executed in the TDADataSet.UpdateObject.
        /// <para><b>Note:</b> recommended for use in descendant classes.</para>
        /// </summary>
        /// <param name="Param">
        /// TDAParam to be checked.
        /// </param>
        /// <returns>
        /// true if parameter should be executed in the TDADataSet.UpdateObject and should be taken from the TDADataSet.UpdateObject and not from the TDADataSet.Params; false otherwise.
        /// </returns>
        protected internal virtual bool UseParamType(TDAParam Param)
        {
            // In this class the answer is false for every parameter, so WriteUQParams sets each
            // parameter to input direction and AssignParamValue never takes its output-parameter
            // branch.
            bool result = false;
            return result;
        }

        /// <summary>
        /// The method defines whether output parameters and result-set should be returned during update operation.
        /// <para><b>Note:</b> can be overridden in descendant classes.</para>
        /// </summary>
        /// <returns>
        /// true if params and RecordSet should be returned; false otherwise.
        /// </returns>
        protected internal virtual bool NeedReturnParams()
        {
            // Either option is enough. With neither set, PerformSQL copies nothing back after an
            // insert, update or delete unless a refresh is part of the statement set.
            bool result = FDataSet.Options.ReturnParams || FDataSet.FDMLRefresh;
            return result;
        }

        /// <summary>
        /// The method defines how output parameters and result-set should be returned - as parameters or as fields.
        /// <para><b>Note:</b> can be overridden in descendant classes.</para>
        /// </summary>
        /// <returns>
        /// true if parameters should be returned as fields; false otherwise.
        /// </returns>
        protected internal virtual bool ReturnParamsAsFields()
        {
            // With false, PerformSQL reads returned values from the command's parameters through
            // RefreshReturnParams instead of from the first returned row.
            bool result = false;
            return result;
        }

        /// <summary>
        /// The method defines whether to do cursor refresh or not after insert.
        /// <para><b>Note:</b> can be overridden in descendant classes.</para>
        /// </summary>
        /// <returns>
        /// false if there is no need to do cursor refreshing after insert.; true otherwise.
        /// </returns>
        protected internal virtual bool RefreshAfterInsertAllowed()
        {
            // Refresh after insert is refused only when DML refresh is on and full refresh is off;
            // in that case NeedReturnParams is already true, so the insert's own returned values
            // fill the record.
            bool result = !(FDataSet.FDMLRefresh && !FDataSet.Options.FullRefresh);
            return result;
        }

        /// <summary>
        /// The method defines whether to do cursor precommit or not in case of insert.
        /// <para><b>Note:</b> <seealso cref="IsNeedEditPreconnect"/> should be overridden accordingly.</para>
        /// </summary>
        /// <returns>
        /// false to notify that there is no need to do cursor precommit; true otherwise.
        /// </returns>
        protected internal virtual bool IsNeedInsertPreconnect()
        {
            bool result = false;
            return result;
        }

        /// <summary>
        /// The method defines whether to do cursor precommit or not in case of edit.
        /// <para><b>Note:</b> <seealso cref="IsNeedInsertPreconnect"/> should be overridden accordingly.</para>
        /// </summary>
        /// <returns>
        /// false to notify that there is no need to do cursor precommit; true otherwise.
        /// </returns>
        protected internal virtual bool IsNeedEditPreconnect()
        {
            bool result = false;
            return result;
        }

        /// <summary>
        /// The method defines conditions for cursor precommit.
        /// <para><b>Note:</b> can be overridden in descendant classes.</para>
        /// </summary>
        /// <returns>
        /// true to notify that cursor should be precommited; false otherwise.
        /// </returns>
        protected internal virtual bool IsPreconnected()
        {
            // Both hooks return false here, so the base class never reports a preconnected cursor;
            // a descendant turns it on for a state by overriding the matching hook.
            bool result = (FDataSet.State == TDataSetState.dsEdit) && IsNeedEditPreconnect() ||
                (FDataSet.State == TDataSetState.dsInsert) && IsNeedInsertPreconnect();
            return result;
        }

        /// <summary>
        /// The method defines whether cursor can be refreshed by using reexecute of the lock query with 'FOR UPDATE' clause or not.
        /// <para><b>Note:</b> can be overridden in descendant classes.</para>
        /// </summary>
        /// <returns>
        /// false if cursor can't be refreshed by using reexecute of the lock query with 'FOR UPDATE' clause and some other query should be reexecuted; true otherwise.
        /// </returns>
        protected internal virtual bool CanRefreshByLock()
        {
            string LockSQL = GetUpdateStatement(TStatementType.stLock);
            string RefreshSQL = GetUpdateStatement(TStatementType.stRefresh);
            // The lock can act as the refresh when its text is empty or is only a FOR clause
            // (GetUpdateStatement puts the refresh query in front of that clause), and either no
            // refresh before edit is requested or that refresh needs no separate SQL and no full
            // refresh. Example: lock text 'for update' with roBeforeEdit off gives true, because
            // the test is made on the upper-cased text.
            bool result = (string.IsNullOrEmpty(LockSQL) || Pos("FOR", CRFunctions._UpperCase(LockSQL)) == 1) &&
            ((FDataSet.RefreshOptions & TRefreshOptions.roBeforeEdit) == 0 || (string.IsNullOrEmpty(RefreshSQL) && !FDataSetService.IsFullRefresh()));
            return result;
        }

        /// <summary>
        /// Returns the object that performs batch operations.
        /// </summary>
        protected internal TCRCommand GetICommand()
        {
            TCRCommand result = FDataSet.FICommand;
            return result;
        }

        /// <summary>
        /// Provides access to RecordSet object works with DataSet memory data.
        /// </summary>
        protected internal TCRRecordSet GetIRecordSet()
        {
            TCRRecordSet result = FDataSet.FIRecordSet;
            return result;
        }

        /// <summary>
        /// Allocates the RecordSet object.
        /// </summary>
        protected internal void CheckIRecordSet()
        {
            FDataSet.CheckIRecordSet();
        }

        /// <summary>
        /// Returns the lock mode for the current component.
        /// </summary>
        protected internal TLockMode GetLockMode()
        {
            TLockMode result = FDataSet.LockMode;
            return result;
        }

        /// <summary>
        /// Returns the UpdateObject component assigned to current DataSet.
        /// </summary>
        protected internal TCustomDAUpdateSQL GetUpdateObject()
        {
            TCustomDAUpdateSQL result = FDataSet.UpdateObject;
            return result;
        }

        /// <summary>
        /// Returns an SQL statement of a type <paramref name="StatementType"/>.
        /// </summary>
        /// <param name="StatementType">An SQL statement type.</param>
        protected internal string GetUpdateSQL(TStatementType StatementType)
        {
            // Reads the stored text as it is; GetUpdateStatement is the variant that expands a
            // leading WHERE or FOR.
            string result = FDataSet.FUpdateSQL[(byte)(StatementType)].Text;
            return result;
        }

        /// <summary>
        /// Returns the connection used by a TDADataSet object.
        /// </summary>
        protected internal TCustomDAConnection UsedConnection()
        {
            TCustomDAConnection result = FDataSet.UsedConnection();
            return result;
        }

        /// <summary>
        /// Returns the transaction component used by a TDADataSet object.
        /// </summary>
        protected internal TDATransaction UsedTransaction()
        {
            TDATransaction result = FDataSet.UsedTransaction();
            return result;
        }

        /// <summary>
        /// Returns a transaction used in update query methods, typically, it returns <see cref="TDADataSetUpdater.UsedTransaction"/>. If TDADataSet.FUpdateTransaction property is assigned, the value defines the returning result.
        /// </summary>
        protected internal TDATransaction UsedUpdateTransaction()
        {
            TDATransaction result = FDataSet.UsedUpdateTransaction();
            return result;
        }

        /// <summary>
        /// The method sets number of rows affected by the last update operation.
        /// </summary>
        /// <param name="Value">
        /// Number of rows to be set.
        /// </param>
        protected internal void SetRowsAffected(int Value)
        {
            FDataSet.FRowsAffected = Value;
        }

        /// <summary>
        /// Opens a connection to BD.
        /// </summary>
        protected internal void BeginConnection()
        {
            // Passes true to the data set's BeginConnection; every caller in this class pairs the
            // call with EndConnection in a finally block.
            FDataSet.BeginConnection(true);
        }

        /// <summary>
        /// Ends a specific connection and transaction types.
        /// </summary>
        protected internal void EndConnection()
        {
            FDataSet.EndConnection();
        }


        /// <summary>
        /// Sets identity field value to the correspondent field in memory.
        /// </summary>
        protected internal void SetIdentityFieldValue()
        {
            object Value;
            // Nothing happens unless the service knows an identity field and GetIdentityFieldValue
            // supplies a value; that hook returns false in this class, so a descendant must
            // override it.
            if (FDataSetService.FIdentityField != null && GetIdentityFieldValue(out Value))
            {
                Borland.Vcl.TField Field = FDataSet.GetField(FDataSetService.FIdentityField);
                // A field description with no TField object is written straight into the new
                // record buffer; when GetNewRecBuf returns zero, the value is dropped.
                if (Field == null)
                {
                    IntPtr Buffer = FDataSet.GetNewRecBuf();
                    if (Buffer != IntPtr.Zero)
                        FDataSet.Data.PutFieldAsVariant(FDataSetService.FIdentityField.FieldNo, Buffer, Value, false);
                }
                else
                {
                    bool ReadOnly;
                    ReadOnly = Field.ReadOnly;
                    try
                    {
                        // The temporary state and the cleared ReadOnly flag allow NewValue to be
                        // assigned on a read-only identity field; the finally block restores both
                        // even if the assignment throws.
                        FDataSet.SetTempState(FDataSet.State);
                        Field.ReadOnly = false;
                        Field.NewValue = Value;
                    }
                    finally
                    {
                        Field.ReadOnly = ReadOnly;
                        FDataSet.RestoreState(FDataSet.State);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the value for identity field.
        /// </summary>
        /// <param name="Value">
        /// The identity field value for the last insert operation.
        /// </param>
        protected internal virtual bool GetIdentityFieldValue([Variant] out object Value)
        {
            Value = null;
            bool result = false;
            return result;
        }

        /// <summary>
        /// Both savepoint names come from here; the cached-updates name carries its own prefix, so
        /// it never equals the plain lock name of the same data set.
        /// </summary>
        protected internal string GetSavepointName(bool CachedUpdates)
        {
            string result;
            if (CachedUpdates)
                result = "LOCK_CU_" + FDataSet.Name;
            else
                result = "LOCK_" + FDataSet.Name;
            // Names are cut to 30 characters. Example: a data set name of 25 characters under
            // cached updates gives 'LOCK_CU_' plus 25, which is 33 characters, and only the first
            // 30 are kept.
            if ((result != null ? result.Length : 0) > 30)
                result = CopyStr(result, 1, 30);
            return result;
        }

        protected internal string GetLockSavepointName()
        {
            string result = GetSavepointName(false);
            return result;
        }

        protected internal string GetLockCachedUpdatesSavepointName()
        {
            string result = GetSavepointName(true);
            return result;
        }

        /// <summary>
        /// Determine whether it is possible to emulate savepoints with using the existing connection.
        /// </summary>
        protected internal virtual bool SavepointAllowed()
        {
            // Returning false makes SetSavepoint skip the savepoint and RollbackToSavepoint fall
            // back to a retaining or full rollback.
            bool result = true;
            return result;
        }

        /// <summary>
        /// Opens the point that a later RollbackToSavepoint returns to and pins the update
        /// transaction in FFixedTransaction, so SelectUpdateTransaction sends later update commands
        /// to the same transaction.
        /// </summary>
        protected internal virtual void SetSavepoint(string SavepointName, bool CachedUpdates)
        {
            TDATransaction Tr = UsedUpdateTransaction();
            // An inactive transaction is started here and FLockTrStarted records that the lock
            // owns it; a later unlock then rolls back the whole transaction instead of a
            // savepoint.
            if (!Tr.Active)
            {
                Tr.StartTransaction();
                if (CachedUpdates)
                    FLockTrStarted = TLockTrStarted.ltsOnLockCachedUpdates;
                else
                    FLockTrStarted = TLockTrStarted.ltsOnLock;
            }
            else
            {
                if (SavepointAllowed())
                    Tr.DoSavepoint(SavepointName);
                // In an already active transaction outside cached updates the lock owns nothing of
                // its own; in cached updates only the cached-updates variant records that a
                // savepoint came before the lock, and a plain lock keeps the previous state.
                if (!FDataSet.CachedUpdates)
                    FLockTrStarted = TLockTrStarted.ltsNone;
                else
                    if (CachedUpdates)
                        FLockTrStarted = TLockTrStarted.ltsBeforeLockCachedUpdates;
            }
            FFixedTransaction = Tr;
        }

        protected internal void SetLockSavepoint()
        {
            SetSavepoint(GetLockSavepointName(), false);
        }

        protected internal void SetLockCachedUpdatesSavepoint()
        {
            SetSavepoint(GetLockCachedUpdatesSavepointName(), true);
        }

        /// <summary>
        /// Undoes a lock in the way SetSavepoint began it. Example: a plain lock that started the
        /// transaction (ltsOnLock) rolls it back entirely; a lock inside an active transaction
        /// rolls back to the named savepoint when savepoints are allowed, or otherwise does a
        /// retaining rollback if the connection supports multiple transactions and a full rollback
        /// if not.
        /// </summary>
        protected internal virtual void RollbackToSavepoint(string SavepointName, bool CachedUpdates)
        {
            if (FFixedTransaction != null)
            {
                // Any exception from the rollback is swallowed, so unlocking does not raise;
                // whatever FLockTrStarted holds afterwards decides whether the pin is kept.
                try
                {
                    if (!CachedUpdates && FLockTrStarted == TLockTrStarted.ltsOnLock)
                    {
                        FFixedTransaction.Rollback();
                        FLockTrStarted = TLockTrStarted.ltsNone;
                    }
                    else
                    if (CachedUpdates && FLockTrStarted == TLockTrStarted.ltsOnLockCachedUpdates)
                    {
                        FFixedTransaction.Rollback();
                        FLockTrStarted = TLockTrStarted.ltsNone;
                    }
                    else
                    if (SavepointAllowed())
                    {
                        FFixedTransaction.DoRollbackToSavepoint(SavepointName);
                        // After a savepoint rollback for cached updates, the marker is cleared
                        // only if it is the before-lock state that SetSavepoint set.
                        if (CachedUpdates && FLockTrStarted == TLockTrStarted.ltsBeforeLockCachedUpdates)
                            FLockTrStarted = TLockTrStarted.ltsNone;
                    }
                    else
                    {
                        if (UsedConnection().IsMultipleTransactionsSupported())
                            FFixedTransaction.DoRollbackRetaining();
                        else
                            FFixedTransaction.Rollback();
                        FLockTrStarted = TLockTrStarted.ltsNone;
                    }

                }
                catch
                {
                }
                // Outside cached updates the pin is always dropped; in cached updates it stays
                // while FLockTrStarted still names an open lock, so the cached-updates lock keeps
                // its transaction across records.
                if (!FDataSet.CachedUpdates || (FLockTrStarted == TLockTrStarted.ltsNone))
                    FFixedTransaction = null;
            }
        }

        protected internal void RollbackToLockSavepoint()
        {
            RollbackToSavepoint(GetLockSavepointName(), false);
        }

        protected internal void RollbackToLockCachedUpdatesSavepoint()
        {
            RollbackToSavepoint(GetLockCachedUpdatesSavepointName(), true);
        }

        /// <summary>
        /// Drops the cached-updates lock without any rollback; FinishCachedUpdate calls it once the
        /// cache has been applied.
        /// </summary>
        protected internal void ResetLockCachedUpdatesSavepoint()
        {
            FFixedTransaction = null;
            FLockTrStarted = TLockTrStarted.ltsNone;
        }

        /// <summary>
        /// Maps a parameter name to a data set field and reports through Old whether the field's
        /// old value is wanted. Example: 'OLD_PRICE' with no field of that exact name becomes
        /// 'PRICE' with Old true; if a field is really named 'OLD_PRICE', that field is returned
        /// with Old false. ParamName is passed by ref because the shortened name is handed back to
        /// the caller.
        /// </summary>
        protected internal virtual Borland.Vcl.TField FieldByParamName(ref string ParamName, out bool Old, out int AFieldNo)
        {
            // CompareText ignores case, so 'old_' and 'Old_' select the old value as well.
            Old = SysUtils.CompareText(CopyStr(ParamName, 1, 4), "OLD_") == 0;
            Borland.Vcl.TField result = null;
            if (Old)
            {
                result = FDataSet.FindField(ParamName);
                if (result != null)
                    Old = false;
                else
                    ParamName = CopyStr(ParamName, 5, (ParamName != null ? ParamName.Length : 0) - 4);
            }
            if (result == null)
            {
                // A name that starts with a digit and parses as an unsigned integer is taken as a
                // field number: '3' returns the field whose FieldNo is 3 and sets AFieldNo to 3.
                // NumberStyles.None refuses signs, spaces and other characters, so '3A' goes on to
                // the name lookup.
                AnsiChar C = (AnsiChar)(byte)ParamName[0];
                int FieldNo;
                if ((byte)C >= (byte)'0' && (byte)C <= (byte)'9' && int.TryParse(ParamName, NumberStyles.None, CultureInfo.InvariantCulture, out FieldNo))
                {
                    AFieldNo = FieldNo;
                    result = FindDataSetFieldByNo(this, AFieldNo);
                }
                else
                    AFieldNo = -1;
            }
            else
                AFieldNo = -1;
            // The name lookup is the fallback on every path, including a number that matched no
            // field.
            if (result == null)
                result = FDataSet.FindField(ParamName);
            return result;
        }

        /// <summary>
        /// Returns the stored SQL for a statement type and expands two shorthands. A refresh text
        /// that starts with WHERE, e.g. 'WHERE ID = :ID', loses its five-letter keyword, and 'ID =
        /// :ID' is added as a condition to the data set's base or final SQL. A lock text that
        /// starts with FOR is placed after the expanded refresh statement on a new line. Other
        /// types return their text unchanged, and a missing list gives an empty string.
        /// </summary>
        protected internal virtual string GetUpdateStatement([In] TStatementType StatementType)
        {
            TStrings S = FDataSet.FUpdateSQL[(byte)(StatementType)];
            string result;
            if (S == null)
                result = "";
            else
            {
                result = S.Text;
                if (StatementType == TStatementType.stRefresh)
                {
                    result = SysUtils.Trim(result);
                    if (Pos("WHERE", CRFunctions._UpperCase(result)) == 1)
                    {
                        string T;
                        // The global compatibility switch decides whether the condition is added
                        // to the base SQL or to the final SQL.
                        if (DBAccess.SQLGeneratorCompatibility)
                            T = FDataSet.BaseSQL;
                        else
                            T = FDataSet.FinalSQL;
                        result = FDataSet.SQLAddWhere(T, SysUtils.Trim(CopyStr(result, 6, result != null ? result.Length : 0)));
                    }
                }
                else
                    if (StatementType == TStatementType.stLock)
                {
                    result = SysUtils.Trim(result);
                    if (Pos("FOR", CRFunctions._UpperCase(result)) == 1)
                        result = GetUpdateStatement(TStatementType.stRefresh) + "\r\n" + result;
                }
            }
            return result;
        }

        /// <summary>
        /// Fetches or creates the command component for one statement type, binds it to the current
        /// connection and transaction, copies the data set's options onto it, and stores it back in
        /// FUpdateComponents so the next call reuses it.
        /// </summary>
        protected internal virtual void CheckUpdateQuery([In] TStatementType StatementType)
        {
            StatementInfo Info = new StatementInfo();
            Info.StatementType = StatementType;
            FUpdateQuery = FUpdateComponents[(byte)(Info.StatementType)];
            if (FUpdateQuery == null)
            {
                // A new component can only be made through the connection, so a missing connection
                // stops here with an InvalidOperationException.
                if (UsedConnection() == null)
                    AssertionFailure("Assertion failure");
                FUpdateQuery = UsedConnection().CreateDataSet();
            }
            else
                if (CRFunctions.IsClass(FUpdateQuery, TCustomDADataSet.CustomDataSetClassFactory.Instance))
                (FUpdateQuery as TCustomDADataSet).Connection = UsedConnection();
            else
                        if (FUpdateQuery is TCustomDASQL)
                (FUpdateQuery as TCustomDASQL).Connection = UsedConnection();
            else
                AssertionFailure("FUpdateQuery is " + FUpdateQuery.GetType().Name);
            TDBAccessUtils.SetLockDebug(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery, true);
            // The command is closed before its transaction and options change; its record set is
            // then created, checked and pointed at the component so that results belong to it.
            if (FUpdateQuery is TCustomDADataSet)
            {
                (FUpdateQuery as TCustomDADataSet).Close();
                (FUpdateQuery as TCustomDADataSet).Transaction = SelectUpdateTransaction(ref Info, this);
                (FUpdateQuery as TCustomDADataSet).Encryption = FDataSet.Encryption;
                (FUpdateQuery as TCustomDADataSet).CheckIRecordSet();
                (FUpdateQuery as TCustomDADataSet).CheckDataSetService();
                (FUpdateQuery as TCustomDADataSet).FIRecordSet.Component = FUpdateQuery;
                // A batch command receives its parameters by assignment from FBatchParams in
                // PerformSQL, so parameter parsing is turned off and earlier parameters are
                // removed.
                if (Info.StatementType == TStatementType.stBatchUpdate)
                {
                    (FUpdateQuery as TCustomDADataSet).ParamCheck = false;
                    (FUpdateQuery as TCustomDADataSet).Params.Clear();
                }
                (FUpdateQuery as TCustomDADataSet).ReadOnly = true;
                (FUpdateQuery as TCustomDADataSet).Options.NumberRange = false;
                (FUpdateQuery as TCustomDADataSet).Options.TrimFixedChar = FDataSet.Options.TrimFixedChar;
                (FUpdateQuery as TCustomDADataSet).Options.TrimVarChar = FDataSet.Options.TrimVarChar;
                (FUpdateQuery as TCustomDADataSet).Options.SetEmptyStrToNull = FDataSet.Options.SetEmptyStrToNull;
                (FUpdateQuery as TCustomDADataSet).Options.FlatBuffers = true;
                (FUpdateQuery as TCustomDADataSet).Options.FullRefresh = FDataSet.Options.FullRefresh;
                // Only the three refresh kinds take the data set's long-strings option; other
                // kinds keep the component's own setting.
                if (Info.StatementType == TStatementType.stRefresh || Info.StatementType == TStatementType.stRefreshQuick || Info.StatementType == TStatementType.stRefreshCheckDeleted)
                    (FUpdateQuery as TCustomDADataSet).Options.LongStrings = FDataSet.Options.LongStrings;
                // Hook for descendants to set server-specific options after the common ones; empty
                // in this class.
                SetUpdateQueryOptions(Info.StatementType);
            }
            else
                    if (FUpdateQuery is TCustomDASQL)
                (FUpdateQuery as TCustomDASQL).Transaction = SelectUpdateTransaction(ref Info, this);
            FUpdateComponents[(byte)Info.StatementType] = FUpdateQuery;
        }

        protected internal virtual void SetUpdateQueryOptions([In] TStatementType StatementType)
        {
        }

        /// <summary>
        /// Prepares FUpdateQuery for a set of statement types: picks the component, chooses the SQL
        /// text, adds the statement to the batch while batching, and arranges preparation.
        /// ParamsInfo is filled only when the SQL generator wrote the text; otherwise it stays null
        /// and WriteUQParams matches parameters by name.
        /// </summary>
        protected internal virtual void CheckUpdateSQL([In] string SQL, [In] TStatementTypes StatementTypes, out TDAParamsInfo ParamsInfo, [DefaultParameterValue(true)] bool UseGenerator)
        {
            ParamsInfo = null;
            bool IsOwnQuery = true;
            bool Generated = false;
            TStatementTypes Types = StatementTypes;
            // A lock already carries the refresh, because GetUpdateStatement puts the refresh
            // query in front of it, so the refresh bit is dropped: stLock plus stRefresh becomes
            // stLock alone.
            if (((Types & TStatementTypes.stLock) != 0) && ((Types & TStatementTypes.stRefresh) != 0))
                Types &= ~TStatementTypes.stRefresh;
            TStatementType NewStatementType = TStatementType.stCustom;
            TStatementType StatementType = TStatementType.stQuery;
            // Finds the single type in the set by testing each bit below 10; a second set bit
            // turns the result into stCustom and ends the scan. Example: stUpdate alone gives
            // stUpdate, while stInsert together with stDelete gives stCustom.
            do
            {
                if (((ushort)Types & (1 << (byte)StatementType)) != 0)
                {
                    if (NewStatementType != TStatementType.stCustom)
                        NewStatementType = TStatementType.stCustom;
                    else
                        NewStatementType = StatementType;
                    if (NewStatementType == TStatementType.stCustom)
                        break;
                }
                StatementType = (TStatementType)((byte)StatementType + 1);
            }
            while ((byte)StatementType != 10);
            // Cleared so that the finally block can detect when neither the update object nor
            // CheckUpdateQuery supplied a component.
            FUpdateQuery = null;
            try
            {
                if (GetUpdateObject() != null)
                {
                    FUpdateQuery = GetUpdateObject().GetObjectIndex((sbyte)NewStatementType);
                    if (FUpdateQuery != null)
                    {
                        IsOwnQuery = false;
                        // An update object's component must carry SQL of its own unless it is a
                        // data set whose SQL is generated automatically; an empty one raises the
                        // empty-SQL database error.
                        if (!(FUpdateQuery is TCustomDADataSet) || !(FUpdateQuery as TCustomDADataSet).SQLAutoGenerated())
                        {
                            if (TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).Count == 0)
                                Db.DatabaseError(LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUpdateObjectEmptySQL"), null);
                        }
                    }
                }
                if (FUpdateQuery == null)
                    CheckUpdateQuery(NewStatementType);
            }
            finally
            {
                if (FUpdateQuery == null)
                    AssertionFailure("FUpdateQuery = nil. StatementTypes = " + SysUtils.IntToStr((int)(ushort)StatementTypes));
            }
            // The settings below apply only to this class's own components; a component taken from
            // the update object is used as it is configured.
            if (IsOwnQuery)
            {
                // Auto-commit is set only for insert, update, delete or batch statements, and only
                // when the service reports auto-commit; lock and refresh commands get it turned
                // off.
                TDBAccessUtils.SetAutoCommit(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery,
                    (StatementTypes & (TStatementTypes.stInsert | TStatementTypes.stUpdate | TStatementTypes.stDelete | TStatementTypes.stBatchUpdate)) != 0 && FDataSetService.IsAutoCommit());
                string SQL1 = SQL;
                // The SQL comes from the first non-empty source in this order: the collected batch
                // text, the SQL argument, the update object's text for this type, the data set's
                // stored statement with macros expanded, and lastly the generator when
                // UseGenerator is true.
                if (NewStatementType == TStatementType.stBatchUpdate)
                    SQL1 = PrepareBatch(FBatchSQLs.ToString());
                else
                        if (SysUtils.SameText(SQL1, ""))
                {
                    TStrings ST;
                    if (GetUpdateObject() != null)
                        ST = GetUpdateObject().GetSQLIndex((sbyte)NewStatementType);
                    else
                        ST = null;
                    if (ST != null)
                        SQL1 = ST.Text;
                    if (SysUtils.SameText(SQL1, ""))
                    {
                        SQL1 = GetUpdateStatement(NewStatementType);
                        if (!string.IsNullOrEmpty(SQL1) && FDataSet.Macros.Count > 0)
                            FDataSet.Macros.Expand(ref SQL1);
                        if ((SysUtils.SameText(SQL1, "")) && UseGenerator)
                        {
                            Generated = true;
                            int BatchStatementsInString;
                            if (BatchUpdate())
                                BatchStatementsInString = FBatchStatements;
                            else
                                BatchStatementsInString = -1;
                            bool OptionParams;
                            bool Prepared;
                            TDAParams QueryParams;
                            // With a filter or a server-side master-detail link, a quick or
                            // check-deleted refresh gets no parameter list, so the generator adds
                            // no parameters and the statement is not marked for preparation.
                            if ((NewStatementType == TStatementType.stRefreshCheckDeleted || NewStatementType == TStatementType.stRefreshQuick) && (!string.IsNullOrEmpty(FDataSet.FilterSQL) || (FDataSet.DataSource != null && !string.IsNullOrEmpty(FDataSet.MasterFields) && !string.IsNullOrEmpty(FDataSet.DetailFields) && !FDataSet.Options.LocalMasterDetail)))
                                QueryParams = null;
                            else
                                QueryParams = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery);
                            // The generator writes only modified fields unless the data set is in
                            // design mode or UpdateAllFields is set; BatchStatementsInString,
                            // which is -1 outside batching, numbers the parameters of a batched
                            // statement.
                            SQL1 = FDataSetService.FSQLGenerator.GenerateSQL(NewStatementType, !((TComponentHelper.get_ComponentState(FDataSet) & TComponentState.csDesigning) != 0) && !FDataSet.Options.UpdateAllFields, QueryParams, BatchStatementsInString);
                            if ((NewStatementType == TStatementType.stInsert || NewStatementType == TStatementType.stUpdate || NewStatementType == TStatementType.stDelete))
                                OptionParams = true;
                            else
                                OptionParams = false;
                            // The generated statement is marked for preparation except for the
                            // quick refresh kinds and for a refresh of a data set that has
                            // parameters or uses full refresh.
                            if (QueryParams == null)
                                Prepared = false;
                            else
                                Prepared = !((NewStatementType == TStatementType.stRefreshQuick || NewStatementType == TStatementType.stRefreshCheckDeleted) || (((FDataSet.Params.Count > 0) || FDataSetService.IsFullRefresh()) && (NewStatementType == TStatementType.stRefresh)));
                            // The text is assigned again only when it differs, when update SQL is
                            // not kept prepared, or in disconnected mode; otherwise the existing
                            // text and its preparation are kept.
                            if ((TDBAccessUtils.GetSQLText(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery) ?? "") != (SQL1 ?? "") || !FDataSet.Options.PrepareUpdateSQL || UsedConnection().Options.DisconnectedMode)
                                TDBAccessUtils.SetSQLText(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery, SQL1, Prepared, OptionParams);
                            ParamsInfo = FDataSetService.FSQLGenerator.ParamsInfo;
                        }
                    }
                }
                // Lock and refresh statements run at once even while batching; every other
                // statement is appended to the batch text instead of being run.
                if (BatchUpdate() && (NewStatementType != TStatementType.stBatchUpdate) && (NewStatementType != TStatementType.stLock) && (NewStatementType != TStatementType.stRefresh))
                {
                    // Hand-written SQL has its parameters renamed with the indexed prefix and the
                    // current statement number; generated SQL already carries such names.
                    if (!Generated)
                        SQL1 = GetICommand().ParseSQL(SQL1, (TParamDescs)null, true, ":" + FDataSetService.FSQLGenerator.IndexedPrefix() + SysUtils.IntToStr(FBatchStatements) + "_");
                    if (!string.IsNullOrEmpty(SQL1))
                    {
                        // Example: after two appends the text is 'S1;', a line break and 'S2;',
                        // and FBatchStatements is 2.
                        if (FBatchSQLs.Length != 0)
                            FBatchSQLs.Append("\r\n");
                        FBatchSQLs.Append(SQL1);
                        FBatchSQLs.Append(';');
                        FBatchStatements++;
                    }
                }
                if (FUpdateQuery == null)
                    AssertionFailure("Assertion failure");
                string NewSQL;
                // For text that the generator did not write, a changed text replaces the old one
                // and clears the parameters so that they are rebuilt from the new text.
                if (!Generated)
                {
                    NewSQL = TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).Text;
                    if ((NewSQL ?? "") != (SQL1 ?? ""))
                    {
                        TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).Clear();
                        TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).Text = SQL1;
                    }
                }
                // Batched statements are never prepared one by one; a data set component prepares
                // itself on first use, while a SQL component is prepared at once.
                if (FDataSet.Options.PrepareUpdateSQL && !UsedConnection().Options.DisconnectedMode && !BatchUpdate())
                {
                    if (FUpdateQuery is TCustomDADataSet)
                        (FUpdateQuery as TCustomDADataSet).Options.AutoPrepare = true;
                    else
                        if (FUpdateQuery is TCustomDASQL)
                        (FUpdateQuery as TCustomDASQL).Prepared = true;
                }
            }
        }

        /// <summary>
        /// Runs FUpdateQuery and reports it to the SQL monitor before and after, unless the data
        /// set's lock-debug flag is set; StartTime is shared by ref between the two monitor calls.
        /// </summary>
        protected internal virtual void UpdateExecute([In] TStatementTypes StatementTypes)
        {
            int I;
            uint StartTime = 0U;
            string StrStatementTypes = default(string);
            if (!FDataSet.FLockDebug)
            {
                if (TCustomDASQLMonitor.HasMonitor(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorClass) ||
                (FDataSet.Debug))
                {
                    StrStatementTypes = "";
                    I = 0;
                    // Lists the set types by their names without the first two characters.
                    // Example: stLock with stRefresh gives 'Lock,Refresh'.
                    do
                    {
                        if (((ushort)StatementTypes & (1 << I)) != 0)
                        {
                            if (!string.IsNullOrEmpty(StrStatementTypes))
                                StrStatementTypes += ",";
                            string TypeName = TypInfo.GetEnumName(typeof(TStatementType), I);
                            StrStatementTypes = StrStatementTypes + CopyStr(TypeName, 3, TypeName != null ? TypeName.Length : 0);
                        }
                        I++;
                    }
                    while (I != 10);
                    TCustomDASQLMonitor.SQLExecute(UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorClass, FDataSet, TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).Text, TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery), StrStatementTypes, ref StartTime, true);
                }
            }
            // Execution takes place whether or not a monitor is attached; only the two reports
            // depend on those flags.
            TDBAccessUtils.Execute(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery);
            if (!FDataSet.FLockDebug)
            {
                if (TCustomDASQLMonitor.HasMonitor(FDataSet.UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorClass) ||
                (FDataSet.Debug))
                {
                    TCustomDASQLMonitor.SQLExecute(FDataSet.UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorClass, FDataSet, TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).Text, TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery), StrStatementTypes, ref StartTime, false);
                }
            }
        }

        /// <summary>
        /// With false for every field, a quick refresh records nothing; a descendant marks the
        /// fields whose fetched values PerformSQL passes, row by row, to SaveMaxRefreshQuickValue.
        /// </summary>
        protected internal virtual bool IsRefreshQuickField(TFieldDesc FieldDesc)
        {
            bool result = false;
            return result;
        }

        /// <summary>
        /// Called by PerformSQL for each quick-refresh row and each field accepted by
        /// IsRefreshQuickField; empty in this class.
        /// </summary>
        protected internal virtual void SaveMaxRefreshQuickValue(TFieldDesc FieldDesc, [In] [Variant] object Value)
        {
        }

        /// <summary>
        /// Hook run before an insert; it does nothing in this class.
        /// </summary>
        protected internal virtual void PrepareAppend()
        {
        }

        /// <summary>
        /// Before an edit, optionally refreshes and locks the current record; in cached updates
        /// with the old cached-update lock mode, nothing happens here.
        /// </summary>
        protected internal virtual void PrepareUpdate()
        {
            if (!((FDataSet.CachedUpdates && DBAccess.OldCachedUpdateLockMode)))
            {
                TStatementTypes LockStatements = 0;
                if ((FDataSet.RefreshOptions & TRefreshOptions.roBeforeEdit) != 0)
                {
                    // In cached updates a record that is still an unapplied insert is not
                    // refreshed from the server; any other record is refreshed, either inside the
                    // lock statement or at once on its own.
                    if (!FDataSet.CachedUpdates || (FDataSet.InternalGetUpdateResult() == TUpdateRecAction.urApplied) || (((TMemDataSet)FDataSet).UpdateStatus() != TUpdateStatus.usInserted))
                    {
                        if (CanRefreshByLock())
                            LockStatements |= TStatementTypes.stRefresh;
                        else
                            PerformRefreshRecord();
                    }
                }
                if (GetLockMode() == TLockMode.lmPessimistic)
                {
                    // Pessimistic locking locks the row unless, in cached updates, the record
                    // already holds unapplied changes and the last apply result is not 'applied'.
                    if (!FDataSet.CachedUpdates || (FDataSet.InternalGetUpdateResult() == TUpdateRecAction.urApplied) || (((TMemDataSet)FDataSet).UpdateStatus() == TUpdateStatus.usUnmodified))
                        LockStatements |= TStatementTypes.stLock;
                }
                if (LockStatements != 0)
                {
                    // The savepoint is set before the lock runs, so a failed or released lock can
                    // be rolled back to it; in cached updates the cached-updates savepoint is set
                    // first.
                    if ((LockStatements & TStatementTypes.stLock) != 0)
                    {
                        if (FDataSet.CachedUpdates)
                            PrepareCachedUpdate();
                        SetLockSavepoint();
                    }
                    try
                    {
                        PerformSQL("", LockStatements);
                    }
                    catch
                    {
                        // A failed statement undoes the lock and the cached-updates savepoint,
                        // ignores errors from that cleanup, and rethrows the original exception.
                        if ((LockStatements & TStatementTypes.stLock) != 0)
                        {
                            try
                            {
                                PerformUnLock();
                            }
                            catch
                            {
                            }
                            if (FDataSet.CachedUpdates)
                                try
                                {
                                    UnPrepareCachedUpdate();
                                }
                                catch
                                {
                                }
                        }
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Locks the current row before a delete under pessimistic locking, with the same
        /// cached-update conditions and failure cleanup as PrepareUpdate but without any refresh.
        /// </summary>
        protected internal virtual void PrepareDelete()
        {
            if (!((FDataSet.CachedUpdates && DBAccess.OldCachedUpdateLockMode)) && GetLockMode() == TLockMode.lmPessimistic)
            {
                if (!FDataSet.CachedUpdates || (FDataSet.InternalGetUpdateResult() == TUpdateRecAction.urApplied) || (((TMemDataSet)FDataSet).UpdateStatus() == TUpdateStatus.usUnmodified))
                {
                    if (FDataSet.CachedUpdates)
                        PrepareCachedUpdate();
                    try
                    {
                        PerformLock();
                    }
                    catch
                    {
                        try
                        {
                            PerformUnLock();
                        }
                        catch
                        {
                        }
                        if (FDataSet.CachedUpdates)
                            try
                            {
                                UnPrepareCachedUpdate();
                            }
                            catch
                            {
                            }
                        throw;
                    }
                }
            }
        }

        protected internal virtual void UnPrepareAppendUpdateDelete()
        {
            // Releases a pessimistic lock when an operation ends; a record in insert state was
            // never locked by this class, so it is skipped.
            if (!((FDataSet.CachedUpdates && DBAccess.OldCachedUpdateLockMode)) && GetLockMode() == TLockMode.lmPessimistic && FDataSet.State != TDataSetState.dsInsert)
            {
                if (!FDataSet.CachedUpdates || (FDataSet.InternalGetUpdateResult() == TUpdateRecAction.urApplied) || (((TMemDataSet)FDataSet).UpdateStatus() == TUpdateStatus.usUnmodified))
                {
                    PerformUnLock();
                    if (FDataSet.CachedUpdates)
                        UnPrepareCachedUpdate();
                }
            }
        }

        protected internal virtual void PrepareCachedUpdate()
        {
            // The cached-updates savepoint is taken only while the cache holds no updated or
            // deleted record, that is, for the first locked change of the cache.
            if (FDataSet.CachedUpdates && !DBAccess.OldCachedUpdateLockMode && GetLockMode() == TLockMode.lmPessimistic && !FDataSet.Data.HasUpdatedOrDeletedRecords())
                SetLockCachedUpdatesSavepoint();
        }

        protected internal virtual void FinishCachedUpdate()
        {
            // Once the cache is applied, the savepoint is dropped without a rollback; the
            // condition matches PrepareCachedUpdate, so set and drop stay paired.
            if (FDataSet.CachedUpdates && !DBAccess.OldCachedUpdateLockMode && GetLockMode() == TLockMode.lmPessimistic && !FDataSet.Data.HasUpdatedOrDeletedRecords())
                ResetLockCachedUpdatesSavepoint();
        }

        protected internal virtual void UnPrepareCachedUpdate()
        {
            // Rolls back to the cached-updates savepoint when the change that took it is undone
            // while the cache still holds no other updated or deleted records.
            if (FDataSet.CachedUpdates && !DBAccess.OldCachedUpdateLockMode && GetLockMode() == TLockMode.lmPessimistic && !FDataSet.Data.HasUpdatedOrDeletedRecords())
                RollbackToLockCachedUpdatesSavepoint();
        }

        protected internal virtual void UnLockCachedUpdate()
        {
            // Unlike UnPrepareCachedUpdate, this rolls back only when the cache does hold updated
            // or deleted records, as CacheCanceled needs.
            if (FDataSet.CachedUpdates && !DBAccess.OldCachedUpdateLockMode && GetLockMode() == TLockMode.lmPessimistic && FDataSet.Data.HasUpdatedOrDeletedRecords())
                RollbackToLockCachedUpdatesSavepoint();
        }

        /// <summary>
        /// Returns true in every case, including at Eof, where no lock is sent.
        /// </summary>
        protected internal virtual bool PerformLock()
        {
            bool result = true;
            if (!FDataSet.Eof)
            {
                // Syncs the underlying cursor to the active record so that the lock parameters are
                // read from the right row.
                FDataSet.UpdateCursorPos();
                SetLockSavepoint();
                PerformSQL("", TStatementTypes.stLock);
            }
            return result;
        }

        protected internal virtual bool PerformUnLock()
        {
            bool result = true;
            RollbackToLockSavepoint();
            return result;
        }

        /// <summary>
        /// Ends the lock after an update or delete: a failure under optimistic locking releases the
        /// lock, and with auto-commit a transaction that the lock itself started is committed and
        /// unpinned.
        /// </summary>
        protected internal void EndUpdate(bool Success)
        {
            if (!Success && GetLockMode() == TLockMode.lmOptimistic)
                PerformUnLock();
            if (FFixedTransaction != null && FDataSetService.IsAutoCommit())
            {
                TLockTrStarted LTT = FLockTrStarted;
                // Only the lock states with ordinals 1 and 2 are handled; any other state leaves
                // the pinned transaction alone. Without multiple-transaction support this is a
                // plain commit; otherwise the transaction's auto-commit step is told whether both
                // the connection and the data set auto-commit.
                if ((byte)(LTT) >= 1 && (byte)(LTT) < 3)
                {
                    if (!UsedConnection().IsMultipleTransactionsSupported())
                        FFixedTransaction.Commit();
                    else
                        FFixedTransaction.AutoCommitTransaction(UsedConnection().AutoCommit && FDataSet.AutoCommit);
                    FFixedTransaction = null;
                }
            }
        }

        /// <summary>
        /// Runs the insert; with StrictUpdate a false result raises the update-failed error with a
        /// count of 0. On success the identity value, the last insert id and an optional refresh
        /// are applied in that order, so the refresh sees the identity value.
        /// </summary>
        protected internal override bool PerformAppend()
        {
            bool result = PerformSQL("", TStatementTypes.stInsert);
            if (!result && FDataSet.Options.StrictUpdate)
                Db.DatabaseError(SysUtils.Format(LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUpdateFailed"), new object[] { 0 }), null);
            if (result)
            {
                SetIdentityFieldValue();
                // applied from the cache, an inserted row's old values are its new ones, its key included
                if (FDataSet.FInCacheProcessing)
                    MemUtils.CopyBuffer(GetIRecordSet().FNewCacheRecBuf, GetIRecordSet().FOldCacheRecBuf, GetIRecordSet().RecordSize);
                // The id is copied only from a data set component; a SQL command component leaves
                // FLastInsertId unchanged.
                if (FUpdateQuery != null && FUpdateQuery is TCustomDADataSet)
                    FDataSet.FLastInsertId = (FUpdateQuery as TCustomDADataSet).FLastInsertId;
                if (((FDataSet.RefreshOptions & TRefreshOptions.roAfterInsert) != 0) && RefreshAfterInsertAllowed())
                    PerformRefreshRecordInUpdate();
            }
            return result;
        }

        /// <summary>
        /// Runs one update or delete between BeginConnection and EndConnection. Under optimistic
        /// locking the row is locked first, which with FCheckOnLock set also compares it with the
        /// server; then the statement runs, an update may be refreshed, and EndUpdate closes the
        /// lock.
        /// </summary>
        protected internal virtual bool PerformUpdateDelete([In] TStatementType StatementType)
        {
            bool result = false;
            BeginConnection();
            try
            {
                if (GetLockMode() == TLockMode.lmOptimistic)
                {
                    if (!FDataSet.CachedUpdates || (FDataSet.InternalGetUpdateResult() == TUpdateRecAction.urApplied) || (((TMemDataSet)FDataSet).UpdateStatus() == TUpdateStatus.usUnmodified))
                    {
                        if (FDataSet.CachedUpdates)
                            PrepareCachedUpdate();
                        try
                        {
                            PerformLock();
                        }
                        catch
                        {
                            try
                            {
                                PerformUnLock();
                            }
                            catch
                            {
                            }
                            if (FDataSet.CachedUpdates)
                                try
                                {
                                    UnPrepareCachedUpdate();
                                }
                                catch
                                {
                                }
                            throw;
                        }
                    }
                }
                try
                {
                    // Turns the single type into its flag bit; stDelete, for instance, becomes the
                    // TStatementTypes flag whose bit position is stDelete's ordinal.
                    result = PerformSQL("", (TStatementTypes)(1 << (byte)StatementType));
                    // After an update the record is refreshed only when roAfterUpdate is set and
                    // either full refresh is on or DML refresh is off.
                    if ((StatementType == TStatementType.stUpdate) && (result && ((FDataSet.RefreshOptions & TRefreshOptions.roAfterUpdate) != 0) && (FDataSetService.IsFullRefresh() || !FDataSetService.IsDMLRefresh())))
                        PerformRefreshRecordInUpdate();
                    EndUpdate(result);
                }
                catch
                {
                    // On any failure an optimistic lock and its cached-updates savepoint are
                    // undone, errors from that cleanup are ignored, and the original exception is
                    // rethrown.
                    if (GetLockMode() == TLockMode.lmOptimistic)
                    {
                        try
                        {
                            PerformUnLock();
                        }
                        catch
                        {
                        }
                        if (FDataSet.CachedUpdates)
                            try
                            {
                                UnPrepareCachedUpdate();
                            }
                            catch
                            {
                            }
                    }
                    throw;
                }
            }
            finally
            {
                EndConnection();
            }
            return result;
        }

        protected internal override bool PerformDelete()
        {
            // A delete takes the same lock, run and unlock path as an update.
            bool result = PerformUpdateDelete(TStatementType.stDelete);
            return result;
        }

        protected internal override bool PerformUpdate()
        {
            bool result = PerformUpdateDelete(TStatementType.stUpdate);
            return result;
        }

        protected internal virtual bool PerformRefreshRecord()
        {
            // In cached updates and outside cache processing, a modified record is reverted first,
            // so the refresh shows server values rather than unapplied edits.
            if (FDataSet.CachedUpdates && (((TMemDataSet)FDataSet).UpdateStatus() == TUpdateStatus.usModified) && !FDataSetService.IsInCacheProcessing())
                FDataSet.RevertRecord();
            // References to complex field objects in the active buffer are released first;
            // CopyRecordToBuffer adds references for the refreshed objects.
            FDataSet.FreeRefComplexFields(FDataSet.ActiveBuffer(), true);
            bool result = PerformSQL("", TStatementTypes.stRefresh);
            return result;
        }

        protected internal virtual bool PerformRefreshRecordInUpdate()
        {
            // The flag tells CopyRecordToBuffer not to put the record back, and the finally block
            // clears it even when the refresh throws.
            FRefreshInUpdate = true;
            try
            {
                return PerformRefreshRecord();
            }
            finally
            {
                FRefreshInUpdate = false;
            }
        }

        /// <summary>
        /// Refreshes the whole data set from the server without reopening it: optionally removes
        /// rows deleted on the server, then merges changed and new rows, and returns to the key
        /// that was current. The data set must have key fields.
        /// </summary>
        protected internal virtual bool PerformRefreshQuick([In] bool CheckDeleted)
        {
            bool result = true;
            ((TMemDataSet)FDataSet).DoBeforeRefresh();
            BeginConnection();
            try
            {
                TCRFieldDesc[] KeyFieldDescs;
                FDataSetService.GetKeyFieldDescs(out KeyFieldDescs, false);
                int KeyCount = (KeyFieldDescs != null ? KeyFieldDescs.Length : 0);
                if (KeyCount == 0)
                    Db.DatabaseError(LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SKeyFieldsReq"), null);
                FDataSet.CheckBrowseMode();
                // Runs only when the service has an updating table, that is, when its index is not
                // -1.
                if (FDataSetService.FUpdatingTableInfoIdx != -1)
                {
                    bool StrictUpdate;
                    bool Filtered;
                    StrictUpdate = FDataSet.Options.StrictUpdate;
                    Filtered = FDataSet.Filtered;
                    FDataSet.DisableControls();
                    try
                    {
                        // Filtering and StrictUpdate are off while the merge runs; the finally
                        // block restores both, enables controls again and fires the after-refresh
                        // event.
                        FDataSet.Filtered = false;
                        FDataSet.Options.StrictUpdate = false;
                        {
                            Borland.Vcl.TField[] KeyFields;
                            object KeyValues;
                            // The current keys are saved before the merge so the cursor can be put
                            // back; if that row no longer exists, the cursor goes to the first
                            // record.
                            FDataSet.GetCurrentKeysAndValues(out KeyFieldDescs, out KeyFields, out KeyValues);
                            // The deleted-row check is skipped on an empty data set, which has no
                            // rows to remove.
                            if (CheckDeleted && !FDataSet.IsEmpty())
                                PerformSQL("", TStatementTypes.stRefreshCheckDeleted);
                            PerformSQL("", TStatementTypes.stRefreshQuick);
                            if (!FDataSet.LocateEx(KeyFields, KeyFieldDescs, KeyValues, 0))
                                FDataSet.First();
                        }
                    }
                    finally
                    {
                        FDataSet.Options.StrictUpdate = StrictUpdate;
                        FDataSet.Filtered = Filtered;
                        FDataSet.EnableControls();
                        ((TMemDataSet)FDataSet).DoAfterRefresh();
                    }
                }
            }
            finally
            {
                EndConnection();
            }
            return result;
        }

        /// <summary>
        /// Applies one record of a delta data set: builds the statement without the generator,
        /// binds each parameter from the delta field of the same name, and runs it. Returns false
        /// when this kind has no SQL.
        /// </summary>
        protected internal bool PerformPSUpdateRecord(Borland.Vcl.TUpdateKind UpdateKind, Borland.Vcl.TDataSet Delta)
        {
            Borland.Vcl.TField Field;
            TDAParam Param;
            bool IsOld;
            int I;
            bool Result;
            int QueryFieldCount;
            TDAParams QueryParams;
            string S;
            object Val;
            TStatementTypes StatementType = 0;
            TStatementType Kind = DBAccess.UpdateKindToStatementType(UpdateKind);
            // Only ordinals below 16 fit into the flag set; a larger kind leaves StatementType
            // empty.
            if ((byte)(Kind) < 16)
                StatementType |= (TStatementTypes)(1 << (byte)(Kind));
            TDAParamsInfo ParamsInfo;
            CheckUpdateSQL("", StatementType, out ParamsInfo, false);
            // Resolve parameters
            if (TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).Count == 0)
                Result = false;
            else
            {
                QueryParams = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery);
                QueryFieldCount = QueryParams.Count;
                for (I = 0; I < QueryFieldCount; I++)
                {
                    Param = QueryParams[I];
                    S = Param.Name;
                    // An 'OLD_' prefix, in any letter case, selects the field's old value:
                    // 'OLD_ID' binds the old value of the delta's ID field.
                    IsOld = CRFunctions._SameText(CopyStr(S, 1, 4), "OLD_");
                    if (IsOld)
                        DeleteStr(ref S, 1, 4);
                    Field = Delta.FindField(S);
                    if (Field != null)
                    {
                        if (IsOld)
                            Param.AssignFieldValue(Field, Field.OldValue);
                        else
                        {
                            // A field left unchanged in the delta has a clear new value, so its
                            // old value is bound instead.
                            Val = Field.NewValue;
                            if (Variants.VarIsClear(Val))
                                Val = Field.OldValue;
                            Param.AssignFieldValue(Field, Val);
                        }
                    }
                }
                // Perform query
                UpdateExecute(StatementType);
                Result = true;
            }
            return Result;
        }

        protected internal override bool CacheChanged()
        {
            // Each cache callback returns true; this one undoes the cached-updates savepoint
            // through UnPrepareCachedUpdate.
            UnPrepareCachedUpdate();
            bool result = true;
            return result;
        }

        protected internal override bool CacheApplied()
        {
            FinishCachedUpdate();
            bool result = true;
            return result;
        }

        protected internal override bool CacheCanceled()
        {
            UnLockCachedUpdate();
            bool result = true;
            return result;
        }

        protected internal override bool BatchUpdate()
        {
            // Batching needs all three conditions: applying from the cache, a batch size above
            // one, and no update object. Example: UpdateBatchSize 1 runs every statement on its
            // own.
            bool result = FDataSetService.IsInCacheProcessing() && (FDataSet.Options.UpdateBatchSize > 1) && (GetUpdateObject() == null);
            return result;
        }

        protected internal override bool CanFlushBatch()
        {
            // Example: with UpdateBatchSize 50, the batch may be flushed once 50 statements have
            // been collected.
            bool result = BatchUpdate() && (FBatchStatements > 0) && (FBatchStatements >= FDataSet.Options.UpdateBatchSize);
            return result;
        }

        protected internal void ClearBatch()
        {
            FBatchSQLs.Length = 0;
            FBatchParams.Clear();
            FBatchStatements = 0;
        }

        protected internal override void FlushBatch()
        {
            if (FBatchStatements > 0)
            {
                // ClearBatch runs in the finally block, so a failed batch is discarded and the
                // next one starts empty.
                try
                {
                    PerformSQL("", TStatementTypes.stBatchUpdate);
                }
                finally
                {
                    ClearBatch();
                }
            }
        }

        protected internal virtual string PrepareBatch(string SQL)
        {
            // Hook to adjust the joined batch text before it becomes the command's SQL; the text
            // is returned unchanged here.
            string result = SQL;
            return result;
        }

        protected internal void UnprepareUpdateObjects()
        {
            // Only data set components are unprepared; SQL command components are left as they
            // are.
            for (int I = 0; I < FUpdateComponents.Length; I++)
            {
                if (FUpdateComponents[I] is TCustomDADataSet)
                    (FUpdateComponents[I] as TCustomDADataSet).UnPrepare();
            }
        }

        /// <summary>
        /// A date or timestamp variant as the number of days of its TDateTime.
        /// </summary>
        private static double DateValue([In] [Variant] object Value)
        {
            // An SQL timestamp variant is converted through TDateTime first; any other value is
            // cast directly to a double.
            if (Variants.VarType(Value) == SqlTimSt.VarSQLTimeStamp())
                return SqlTimSt.SQLTimeStampToDateTime(SqlTimSt.VarToSQLTimeStamp(Value)).Value;
            return (double)Variants.VarAsType(Value, VarDouble);
        }

        protected internal virtual bool LockCompare([In] [Variant] object Value1, [In] [Variant] object Value2)
        {
            // Values equal under VarEqual always match; otherwise two values of the same date or
            // timestamp type match when their day counts differ by less than DateTimeFilterDelta.
            // Example: two dates whose TDateTime values differ by less than that delta compare as
            // equal.
            bool result = MemUtils.VarEqual(Value1, Value2);
            if (!result)
            {
                if (Variants.VarType(Value1) == Variants.VarType(Value2))
                    if ((Variants.VarType(Value1) == VarDate || Variants.VarType(Value1) == SqlTimSt.VarSQLTimeStamp()) && (System.Math.Abs(DateValue(Value1) - DateValue(Value2)) < MemData.DateTimeFilterDelta))
                        result = true;
            }
            return result;
        }

        public TDADataSetUpdater(TDataSetService AOwner) : base(AOwner)
        {
            // Ten slots, one per statement type ordinal used by CheckUpdateQuery and
            // CheckUpdateSQL; an owner that is not a TDADataSetService makes construction fail
            // with InvalidOperationException.
            FUpdateComponents = new Component[10];
            FDataSetService = AOwner as TDADataSetService;
            if (FDataSetService == null)
                AssertionFailure("Assertion failure");
            FDataSet = FDataSetService.FDataSet;
            // FBatchParams is not created here; WriteUQParams creates it for the first batched
            // statement.
            FBatchSQLs = new StringBuilder(100);
            FCheckOnLock = true;
        }

        public virtual void Dispose()
        {
            // Guarded by Disposed_, so repeated calls free nothing twice; every stored command
            // component is freed together with the updater.
            if (!Disposed_)
            {
                if (FBatchParams != null)
                    FBatchParams.Free();
                TObjectHelper.Free(FBatchSQLs);
                for (int I = 0; I < FUpdateComponents.Length; I++)
                {
                    TObjectHelper.Free(FUpdateComponents[I]);
                    FUpdateComponents[I] = null;
                }
                Disposed_ = true;
            }
        }

        [return: Variant]
        public object SelectDbValue([In] string OperationName, [In] string SQL)
        {
            object result;
            // Uses the stCustom component, whose transaction follows SelectUpdateTransaction,
            // replaces its SQL and returns the first column of the first row; the query is closed
            // before the monitor's second report.
            CheckUpdateQuery(TStatementType.stCustom);
            var Query = FUpdateQuery as TCustomDADataSet;
            Query.SQL.Text = SQL;
            BeginConnection();
            try
            {
                TCustomDASQLMonitor.MonitorClass monitorClass = UsedConnection().SQLMonitorClass() as TCustomDASQLMonitor.MonitorClass;
                uint StartTime = 0U;
                if (!FDataSet.FLockDebug)
                {
                    if (TCustomDASQLMonitor.HasMonitor(monitorClass) ||
                                (FDataSet.Debug))
                        TCustomDASQLMonitor.SQLExecute(monitorClass, FDataSet, SQL, Query.Params, OperationName, ref StartTime, true);
                }
                // Execute opens the result set; reading Fields[0] needs at least one returned
                // column.
                Query.Execute();
                result = Query.Fields[0].Value;
                Query.Close();
                if (!FDataSet.FLockDebug)
                {
                    if (TCustomDASQLMonitor.HasMonitor(monitorClass) ||
                                (FDataSet.Debug))
                        TCustomDASQLMonitor.SQLExecute(monitorClass, FDataSet, SQL, Query.Params, OperationName, ref StartTime, false);
                }
            }
            finally
            {
                EndConnection();
            }
            return result;
        }

        public virtual bool GetDefaultExpressionValue(string DefExpr, [Variant] out object Value)
        {
            Value = null;
            bool result = false;
            return result;
        }

        /// <summary>
        /// Fills the parameters of FUpdateQuery, or their batch copy, from the current record. Each
        /// parameter is matched first through ParamsInfo from the generator, then by name through
        /// FieldByParamName, then through a record-set field or a data set parameter; if all of
        /// these fail, a database error is raised unless a BeforeUpdateExecute handler is assigned.
        /// </summary>
        public void WriteUQParams(TDAParamsInfo ParamsInfo, [In] TStatementTypes StatementTypes)
        {
            bool Old = default(bool);
            int I;
            Borland.Vcl.TField Field;
            TDAParams Params;
            TDAParam SourceParam, Param;
            string FieldName;
            int QueryFieldNo;
            TFieldDesc IRecordSetFieldDesc;
            int Offset, QueryParamCount, StatementParamCount;
            TDAParams QueryParams;
            if (BatchUpdate())
            {
                // The batch parameter list is created once, and its owner is cleared.
                if (FBatchParams == null)
                {
                    FBatchParams = FDataSet.FCommand.CreateParamsObject();
                    FBatchParams.FOwner = null;
                }
                QueryParams = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery);
                FBatchParams.BeginUpdate();
                try
                {
                    QueryParamCount = QueryParams.Count;
                    // This statement's parameters are appended after those of earlier batched
                    // statements; Offset is the count before appending, so the loop below fills
                    // only the new ones. Example: 6 collected plus 3 new gives an Offset of 6 and
                    // fills indexes 6 to 8.
                    for (I = 0; I < QueryParamCount; I++)
                        FBatchParams.CreateParam(QueryParams[I].DataType, QueryParams[I].Name, QueryParams[I].ParamType);
                }
                finally
                {
                    // Item updates are off while the parameter references are rebuilt and are
                    // turned back on afterwards.
                    FBatchParams.FNeedsUpdateItem = false;
                    FBatchParams.EndUpdate();
                    DBAccess.RecreateParamsRef(FBatchParams);
                    FBatchParams.FNeedsUpdateItem = true;
                }
                Params = FBatchParams;
                Offset = Params.Count - TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).Count;
            }
            else
            {
                Params = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery);
                Offset = 0;
            }
            QueryParamCount = Params.Count;
            for (I = Offset; I < QueryParamCount; I++)
            {
                Param = Params[I];
                QueryFieldNo = -1;
                FieldName = "";
                Field = null;
                // StatementParamCount indexes ParamsInfo. For a refresh the generated parameters
                // are the last ParamsInfo.Count ones: with 5 parameters and 3 entries, indexes 0
                // and 1 give -2 and -1 and fall back to the name lookup, and index 2 gives entry
                // 0.
                if (BatchUpdate())
                    StatementParamCount = I - Offset;
                else
                if ((StatementTypes & TStatementTypes.stRefresh) != 0 && ParamsInfo != null)
                    StatementParamCount = I - (Params.Count - ParamsInfo.Count);
                else
                    StatementParamCount = I;
                // Quick and check-deleted refreshes never use ParamsInfo; their parameters are
                // always matched by name.
                if (ParamsInfo != null && (StatementTypes & (TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) == 0)
                    if (StatementParamCount >= 0 || (StatementTypes & TStatementTypes.stRefresh) == 0)
                    {
                        Old = ParamsInfo[StatementParamCount].Old;
                        Field = ParamsInfo[StatementParamCount].Field;
                    }
                if (ParamsInfo == null || Field == null)
                {
                    FieldName = FDataSet.SQLInfo.UnQuote(Param.Name);
                    FieldName = StripBatchPrefix(this, FieldName);
                    // In a master-detail link without field lists, a refresh parameter that names
                    // a data set parameter is not mapped to a field; it is copied from that data
                    // set parameter further down.
                    if (FDataSet.MasterSource != null && string.IsNullOrEmpty(FDataSet.MasterFields) && string.IsNullOrEmpty(FDataSet.DetailFields) && (FDataSet.Params.Count > 0 && (StatementTypes & TStatementTypes.stRefresh) != 0))
                    {
                        if (FDataSet.FindParam(FieldName) == null)
                            Field = FieldByParamName(ref FieldName, out Old, out QueryFieldNo);
                    }
                    else
                        Field = FieldByParamName(ref FieldName, out Old, out QueryFieldNo);
                }
                // During an insert that is not a deferred post, the new value is bound even for an
                // OLD_ parameter.
                if (Field != null)
                    AssignParamValue(this, Param, Field, Old && !(FDataSet.State == TDataSetState.dsInsert && !FDataSet.FInDeferredPost));
                else
                {
                    if (string.IsNullOrEmpty(FieldName))
                        AssertionFailure("Assertion failure");
                    IRecordSetFieldDesc = null;
                    if (QueryFieldNo >= 0)
                        IRecordSetFieldDesc = FindRecordSetFieldByNo(this, QueryFieldNo);
                    if (IRecordSetFieldDesc == null)
                        IRecordSetFieldDesc = GetIRecordSet().FindField(FieldName);
                    // Record-set fields whose data type matches the codes tested here are assigned
                    // directly from the record set, without a TField.
                    if (IRecordSetFieldDesc != null && (IRecordSetFieldDesc.DataType == 15 || (IRecordSetFieldDesc.DataType >= (ushort) 17) && (IRecordSetFieldDesc.DataType < (ushort) 19)))
                        FDataSet.AssignFieldValue(Param, IRecordSetFieldDesc, false);
                    else
                    {
                        SourceParam = FDataSet.FindParam(FieldName);
                        // A data set parameter of that name supplies the value for the refresh
                        // kinds, or when it is a result parameter; otherwise the record-set field
                        // is used with the same old-value rule as above.
                        if (SourceParam != null && ((StatementTypes & (TStatementTypes.stRefresh | TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) != 0 || SourceParam.ParamType == Borland.Vcl.TParamType.ptResult))
                            Param.Assign(SourceParam);
                        else
                        if (IRecordSetFieldDesc != null)
                            FDataSet.AssignFieldValue(Param, IRecordSetFieldDesc, Old && !(FDataSet.State == TDataSetState.dsInsert && !FDataSet.FInDeferredPost));
                        else
                        if (!FDataSet.AssignedBeforeUpdateExecute())
                            Db.DatabaseError(SysUtils.Format(LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNoCorrespondParam"), new object[] { Param.Name }), null);
                    }
                }
                // For quick refreshes with an active master data set, SetMasterParams fills the
                // master link parameters.
                if ((StatementTypes & (TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) != 0 && FDataSet.IsMasterDatasetActive())
                    FDataSet.SetMasterParams(Params);
                // Direction is reset to input unless UseParamType lets the update object's
                // direction stand.
                if (!UseParamType(Param))
                    Param.ParamType = TParamType.ptInput;
            }
        }

        /// <summary>
        /// Runs one statement kind from start to end: CheckUpdateSQL, parameter binding, the
        /// BeforeUpdateExecute event, execution, and copying results into the record. Returns false
        /// only when the chosen component has no SQL; other failures throw. While batching, a
        /// non-batch call only binds parameters, and the statement runs later with stBatchUpdate.
        /// </summary>
        public virtual unsafe bool PerformSQL([In] string SQL, [In] TStatementTypes StatementTypes)
        {
            bool result;
            StatementContext ARec = new StatementContext();
            ARec.StatementTypes = StatementTypes;
            BeginConnection();
            try
            {
                IntPtr FirstRecBuf, NewRecBuf, TempRecBuf;
                string indexedFieldNames, idx;
                TCRFieldDesc[] RecordSetKeyFieldDescs;
                Borland.Vcl.TField[] UpdateQueryKeyFields, RecordSetKeyFields;
                object KeyVals, MaxValue;
                TOnModifyRecord OnModifyRecord;
                TFieldDesc FieldDesc;
                TDAParamsInfo ParamsInfo;
                CheckUpdateSQL(SQL, ARec.StatementTypes, out ParamsInfo, true);
                // Returning here still runs EndConnection through the outer finally block.
                if (TDBAccessUtils.GetSQL(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).Count == 0)
                    return false;
                // The batch flush takes the collected parameters in one step instead of binding
                // them from the current record.
                if (ARec.StatementTypes == TStatementTypes.stBatchUpdate)
                {
                    TDAParams QueryParams = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery);
                    QueryParams.Assign(FBatchParams);
                    DBAccess.RecreateParamsRef(QueryParams);
                }
                else
                    WriteUQParams(ParamsInfo, ARec.StatementTypes);
                // Only the flush or a statement outside batching is executed; a batched insert,
                // update or delete stops after binding, and no affected-row count is read for it.
                if (!BatchUpdate() || (ARec.StatementTypes == TStatementTypes.stBatchUpdate))
                {
                    // The change type is ctUserChecked while the event handler and the execution
                    // run, and the finally block sets it back to ctGenerated even when execution
                    // throws.
                    TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).FParamsChangeType = TParamsChangeType.ctUserChecked;
                    FDataSet.DoBeforeUpdateExecute(FDataSet, ARec.StatementTypes, TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery));
                    // With a handler assigned, every parameter must have a known data type once
                    // the handler has run; an ftUnknown parameter raises a database error that
                    // names it.
                    if (FDataSet.AssignedBeforeUpdateExecute())
                    {
                        int DParamsCount = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).Count;
                        for (int I = 0; I < DParamsCount; I++)
                        {
                            if (TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery)[I].DataType == TFieldType.ftUnknown)
                                Db.DatabaseError(SysUtils.Format(LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnknownParamDataType"), new object[] { TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery)[I].Name }), null);
                        }
                    }
                    try
                    {
                        UpdateExecute(ARec.StatementTypes);
                    }
                    finally
                    {
                        TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery).FParamsChangeType = TParamsChangeType.ctGenerated;
                    }
                }
                TCRRecordSet RecordSet;
                if (FUpdateQuery is TCustomDADataSet)
                    RecordSet = (FUpdateQuery as TCustomDADataSet).FIRecordSet;
                else
                    RecordSet = null;
                // A pointer-sized scratch buffer through which the copy helpers move shared object
                // handles; the finally block frees it and closes the command.
                NewRecBuf = MemUtils.AllocValueBuffer(sizeof(IntPtr));
                try
                {
                    // Check-deleted: walks the data set from the first row and removes every row
                    // whose key is not found in the server result; the cursor moves on with Next
                    // only when the key is found.
                    if (ARec.StatementTypes == TStatementTypes.stRefreshCheckDeleted && (FUpdateQuery is TCustomDADataSet))
                    {
                        FDataSet.UpdateCursorPos();
                        FDataSet.First();
                        FDataSet.GetCurrentKeys(out RecordSetKeyFieldDescs, out RecordSetKeyFields);
                        ResolveKeyFieldsUQ(this, RecordSetKeyFieldDescs, RecordSetKeyFields, out UpdateQueryKeyFields);
                        indexedFieldNames = "";
                        int KeyCount = (RecordSetKeyFieldDescs != null ? RecordSetKeyFieldDescs.Length : 0);
                        for (int I = 0; I < KeyCount; I++)
                        {
                            if (!string.IsNullOrEmpty(indexedFieldNames))
                                indexedFieldNames = indexedFieldNames + ";";
                            indexedFieldNames = indexedFieldNames + RecordSetKeyFieldDescs[I].Name;
                        }
                        idx = (FUpdateQuery as TCustomDADataSet).IndexFieldNames;
                        // The command is indexed on the key fields for the Locate calls, and its
                        // previous IndexFieldNames is restored after it is closed.
                        try
                        {
                            (FUpdateQuery as TCustomDADataSet).IndexFieldNames = indexedFieldNames;
                            while (!FDataSet.Eof)
                            {
                                FDataSet.GetCurrentValues(RecordSetKeyFieldDescs, out KeyVals);
                                if (!(FUpdateQuery as TCustomDADataSet).Locate(UpdateQueryKeyFields, KeyVals, 0))
                                {
                                    GetIRecordSet().RemoveRecord();
                                    FDataSet.Resync(0);
                                }
                                else
                                    FDataSet.Next();
                            }
                        }
                        finally
                        {
                            (FUpdateQuery as TCustomDADataSet).Close();
                            (FUpdateQuery as TCustomDADataSet).IndexFieldNames = idx;
                        }
                        FDataSet.Resync(0);
                    }
                    else
                    if ((ARec.StatementTypes & (TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) != 0 && (FUpdateQuery is TCustomDADataSet))
                    {
                        // Quick refresh: RowsAffected is the number of returned rows; each row is
                        // located in the data set by key, a missing one is first appended as an
                        // empty record, and the row's values are then copied over the located or
                        // new record.
                        FDataSet.FRowsAffected = (FUpdateQuery as TCustomDADataSet).RecordCount;
                        FDataSet.UpdateCursorPos();
                        RecordSet.AllocRecBuf(out FirstRecBuf);
                        try
                        {
                            (FUpdateQuery as TCustomDADataSet).First();
                            FDataSet.GetCurrentKeys(out RecordSetKeyFieldDescs, out RecordSetKeyFields);
                            ResolveKeyFieldsUQ(this, RecordSetKeyFieldDescs, RecordSetKeyFields, out UpdateQueryKeyFields);
                            while (!(FUpdateQuery as TCustomDADataSet).Eof)
                            {
                                int[] dims = new int[2];
                                dims[0] = 0;
                                // The key array runs from 0 to the key count minus one. Example:
                                // two key fields give bounds 0 to 1, filled from the command's
                                // current row.
                                dims[1] = (UpdateQueryKeyFields != null ? UpdateQueryKeyFields.Length : 0) - 1;
                                KeyVals = Variants.VarArrayCreate(dims, VarVariant);
                                int KeyFieldCount = (UpdateQueryKeyFields != null ? UpdateQueryKeyFields.Length : 0);
                                for (int I = 0; I < KeyFieldCount; I++)
                                {
                                    VariantHelper.set_Items(KeyVals, new int[] { I }, UpdateQueryKeyFields[I].Value);
                                }
                                if (!FDataSet.LocateEx(RecordSetKeyFields, RecordSetKeyFieldDescs, KeyVals, 0))
                                {
                                    FDataSet.FIRecordSet.AllocRecBuf(out TempRecBuf);
                                    // OnAppend is cleared so that appending the blank row triggers
                                    // no append handling, and the finally block restores it.
                                    OnModifyRecord = GetIRecordSet().OnAppend;
                                    try
                                    {
                                        GetIRecordSet().OnAppend = null;
                                        GetIRecordSet().InitRecord(TempRecBuf);
                                        ((TMemData)GetIRecordSet()).AppendRecord(TempRecBuf);
                                        FDataSet.Resync(0);
                                    }
                                    finally
                                    {
                                        GetIRecordSet().OnAppend = OnModifyRecord;
                                        GetIRecordSet().FreeRecBuf(TempRecBuf);
                                    }
                                }
                                ((TMemData)RecordSet).GetRecord(FirstRecBuf);
                                CopyRecordToBuffer(ref ARec, this, RecordSet, FirstRecBuf, NewRecBuf);
                                int FieldCount = RecordSet.Fields.Count;
                                for (int I = 0; I < FieldCount; I++)
                                {
                                    FieldDesc = RecordSet.Fields[I];
                                    if (IsRefreshQuickField(FieldDesc))
                                    {
                                        RecordSet.GetFieldAsVariant(FieldDesc.FieldNo, FirstRecBuf, out MaxValue);
                                        SaveMaxRefreshQuickValue(FieldDesc, MaxValue);
                                    }
                                }
                                (FUpdateQuery as TCustomDADataSet).Next();
                            }
                        }
                        finally
                        {
                            GetIRecordSet().FreeRecBuf(FirstRecBuf);
                        }
                        GetIRecordSet().SortItems();
                        FDataSet.Resync(0);
                    }
                    else if ((ARec.StatementTypes & (TStatementTypes.stLock | TStatementTypes.stRefresh)) != 0 && (FUpdateQuery is TCustomDADataSet) && (FUpdateQuery as TCustomDADataSet).IsQuery)
                    {
                        // Refresh
                        FDataSet.FRowsAffected = (FUpdateQuery as TCustomDADataSet).RecordCount;
                        // With StrictUpdate, a lock or refresh must return exactly one row; 0 or 2
                        // rows raise the refresh-failed error with that count.
                        if ((FDataSet.Options.StrictUpdate) && (FDataSet.FRowsAffected != 1))
                            Db.DatabaseError(SysUtils.Format(LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SRefreshFailed"), new object[] { FDataSet.FRowsAffected }), null);
                        // The first row is copied back on a refresh; on a lock it is used only
                        // when FCheckOnLock is set and no refresh ran before the edit, and the
                        // copy then compares values instead of writing them.
                        if (((ARec.StatementTypes & TStatementTypes.stRefresh) != 0 || (((ARec.StatementTypes & TStatementTypes.stLock) != 0) && FCheckOnLock &&
                                    ((FDataSet.RefreshOptions & TRefreshOptions.roBeforeEdit) == 0))))
                            RefreshFirstRecord(this, ref ARec, RecordSet, NewRecBuf);
                    }
                    else
                    if (!BatchUpdate())
                    {
                        // Update||Insert||Delete
                        FDataSet.FRowsAffected = TDBAccessUtils.GetRowsAffected(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery);
                        if (FDataSet.Options.StrictUpdate)
                        {
                            // StrictUpdate requires exactly one affected row. Example: a delete
                            // that matches no row gives 0 and raises the update-failed error with
                            // 0.
                            if ((FDataSet.FRowsAffected == 0) || (FDataSet.FRowsAffected > 1))
                                Db.DatabaseError(SysUtils.Format(LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUpdateFailed"), new object[] { FDataSet.FRowsAffected }), null);
                        }
                        // Returned values come either from a result row or, by default, from the
                        // output parameters.
                        if (NeedReturnParams() || (ARec.StatementTypes & TStatementTypes.stRefresh) != 0)
                        {
                            if (ReturnParamsAsFields())
                                RefreshFirstRecord(this, ref ARec, RecordSet, NewRecBuf);
                            else
                                RefreshReturnParams(this, RecordSet, NewRecBuf, ParamsInfo);
                        }
                    }
                    // With multiple transactions and a pinned transaction, a lock that returned no
                    // result set is taken off the transaction's count of uncommitted statements.
                    if ((ARec.StatementTypes & TStatementTypes.stLock) != 0 && (UsedConnection().IsMultipleTransactionsSupported()) &&
                                (FFixedTransaction != null))
                    {
                        if (!(FUpdateQuery is TCustomDADataSet))
                            AssertionFailure("Assertion failure");
                        if (!(FUpdateQuery as TCustomDADataSet).IsQuery)
                            --FFixedTransaction.FUnCommitedStatementCount;
                    }
                    // AfterUpdateExecute fires only where execution took place.
                    if (!BatchUpdate() || (ARec.StatementTypes == TStatementTypes.stBatchUpdate))
                        FDataSet.DoAfterUpdateExecute(FDataSet, ARec.StatementTypes, TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FUpdateQuery));
                    result = true;
                }
                finally
                {
                    MemUtils.FreeValueBuffer(NewRecBuf);
                    if (FUpdateQuery is TCustomDADataSet)
                        (FUpdateQuery as TCustomDADataSet).Close();
                }
            }
            finally
            {
                EndConnection();
            }
            return result;
        }

        [Browsable(false)]
        public Component UpdateQuery
        {
            get
            {
                // The component last chosen by CheckUpdateQuery or CheckUpdateSQL; null before the
                // first statement.
                Component result = FUpdateQuery;
                return result;
            }
        }

        [Browsable(false)]
        public bool CheckOnLock
        {
            get
            {
                bool result = FCheckOnLock;
                return result;
            }
            set
            {
                // PerformSQL and CopyRecordToBuffer read the flag at each lock; changing it resets
                // no other state.
                FCheckOnLock = value;
            }
        }

        #region Utility functions
        private static void AssertionFailure(string Message)
        {
            // Every internal check in this class fails through this exception type.
            throw new InvalidOperationException(Message);
        }

        /// <summary>
        /// One-based substring: an Index below 1 starts at 1, a count past the end is cut short,
        /// and a start past the end or a count of zero or less gives an empty string. Example:
        /// CopyStr('OLD_ID', 5, 2) gives 'ID'.
        /// </summary>
        private static string CopyStr(string S, int Index, int Count)
        {
            int Length = S != null ? S.Length : 0;
            if (Index < 1)
                Index = 1;
            if (Count <= 0 || Index > Length)
                return "";
            if (Count > Length - Index + 1)
                Count = Length - Index + 1;
            return S.Substring(Index - 1, Count);
        }

        /// <summary>
        /// One-based removal that leaves S unchanged when the start is out of range or the count is
        /// zero or less. Example: 'OLD_ID' with 1 and 4 becomes 'ID'.
        /// </summary>
        private static void DeleteStr(ref string S, int Index, int Count)
        {
            int Length = S != null ? S.Length : 0;
            if (Index < 1 || Index > Length || Count <= 0)
                return;
            if (Count > Length - Index + 1)
                Count = Length - Index + 1;
            S = S.Remove(Index - 1, Count);
        }

        /// <summary>
        /// Linear search of the data set's TField list by FieldNo; returns null when no field has
        /// that number.
        /// </summary>
        private static Borland.Vcl.TField FindDataSetFieldByNo([In] TDADataSetUpdater Self, int FieldNo)
        {
            int FieldCount = Self.FDataSet.Fields.Count;
            for (int I = 0; I < FieldCount; I++)
            {
                Borland.Vcl.TField result = Self.FDataSet.Fields[I];
                if (result.FieldNo == FieldNo)
                    return result;
            }
            return null;
        }

        private static TDATransaction SelectUpdateTransaction([In] ref StatementInfo Args, [In] TDADataSetUpdater Self)
        {
            TDATransaction result;
            // A pinned lock transaction takes precedence, so a lock and the following update share
            // it; otherwise custom and refresh statements use the main transaction unless an
            // update transaction is assigned and active, and all other kinds use the update
            // transaction.
            if (Self.FFixedTransaction != null)
                result = Self.FFixedTransaction;
            else
            {
                bool UseMainTransaction;
                if ((Args.StatementType == TStatementType.stCustom || Args.StatementType == TStatementType.stRefresh))
                    UseMainTransaction = (Self.FDataSet.FUpdateTransaction == null || !Self.FDataSet.FUpdateTransaction.Active);
                else
                    UseMainTransaction = false;

                if (UseMainTransaction)
                    result = Self.UsedTransaction();
                else
                    result = Self.UsedUpdateTransaction();
            }

            return result;
        }

        /// <summary>
        /// Linear search of the record set's field descriptions by FieldNo; returns null when none
        /// matches.
        /// </summary>
        private static TFieldDesc FindRecordSetFieldByNo([In] TDADataSetUpdater Self, int FieldNo)
        {
            int FieldCount = Self.GetIRecordSet().Fields.Count;
            for (int I = 0; I < FieldCount; I++)
            {
                TFieldDesc result = Self.GetIRecordSet().Fields[I];
                if (result.FieldNo == FieldNo)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// While batching, removes the indexed prefix, statement number and underscore that
        /// CheckUpdateSQL added. Example: a name made of the prefix, '12_' and 'ID' loses
        /// everything up to the first underscore found from the third character on, leaving 'ID'.
        /// </summary>
        private static string StripBatchPrefix([In] TDADataSetUpdater Self, string Value)
        {
            int I, P;
            string result = Value;
            if (Self.BatchUpdate())
            {
                P = Pos(Self.FDataSetService.FSQLGenerator.IndexedPrefix(), Value);
                if (P == 1)
                {
                    I = P + 2;
                    while ((I <= (result != null ? result.Length : 0)) && result[I-1] != '_')
                    {
                        ++I;
                    }
                    DeleteStr(ref result, P, I - P + 1);
                }
            }
            return result;
        }

        private static void AssignParamValue([In] TDADataSetUpdater Self, TDAParam Param, Borland.Vcl.TField Field, bool Old)
        {
            // Output and result parameters of an update object get the field's data type and a
            // null value instead of field data.
            if (Self.UseParamType(Param))
            {
                if (Param.ParamType == Borland.Vcl.TParamType.ptOutput || Param.ParamType == Borland.Vcl.TParamType.ptResult)
                {
                    Param.DataType = Field.DataType;
                    Param.Value = Variants.Null();
                    return;
                }
            }
            // The record-set field is looked up by number first, then by name; if neither matches,
            // the no-corresponding-parameter error is raised.
            TFieldDesc FD = FindRecordSetFieldByNo(Self, Field.FieldNo);
            if (FD == null)
                FD = Self.GetIRecordSet().FindField(Field.FieldName);
            if (FD == null)
                Db.DatabaseError(SysUtils.Format(LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNoCorrespondParam"), new object[] { Param.Name }), null);
            Self.FDataSet.AssignFieldValue(Param, FD, Old);
        }

        /// <summary>
        /// Used by CopyRecordToBuffer to find the TField for a record-set field number; null when
        /// none matches.
        /// </summary>
        private static Borland.Vcl.TField FindFieldByNumber([In] TDADataSetUpdater Self, int FieldNo)
        {
            int FieldCount = Self.FDataSet.Fields.Count;
            for (int I = 0; I < FieldCount; I++)
            {
                Borland.Vcl.TField result = Self.FDataSet.Fields[I];
                if (result.FieldNo == FieldNo)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Copies output values from the command's parameters into the current record after an
        /// insert, update or delete. Each parameter is matched to its field through ParamsInfo at
        /// the same index, or by name; OLD_ parameters and fields that the data set cannot refresh
        /// are skipped.
        /// </summary>
        private static void RefreshReturnParams([In] TDADataSetUpdater Self, TCRRecordSet RecordSet, IntPtr Buffer, TDAParamsInfo ParamsInfo)
        {
            TDAParam Param;
            TFieldDesc IRFD;
            int QueryFieldNo;
            string FieldName;
            bool Old;
            Borland.Vcl.TField Field1;
            int ParamCount = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Self.FUpdateQuery).Count;
            for (int I = 0; I < ParamCount; I++)
            {
                Param = TDBAccessUtils.GetParams(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Self.FUpdateQuery)[I];
                // When UseParamType is false every parameter is considered; otherwise only
                // output-side parameters are.
                if (!Self.UseParamType(Param) || Param.ParamType >= Borland.Vcl.TParamType.ptOutput)
                {
                    if (ParamsInfo != null)
                    {
                        Old = ParamsInfo[I].Old;
                        Field1 = ParamsInfo[I].Field;
                    }
                    else
                    {
                        FieldName = Self.FDataSet.SQLInfo.UnQuote(Param.Name);
                        Field1 = Self.FieldByParamName(ref FieldName, out Old, out QueryFieldNo);
                    }
                    if (Field1 != null && !Old && Self.FDataSet.CanRefreshField(Field1))
                    {
                        bool ReadOnly;
                        ReadOnly = Field1.ReadOnly;
                        // A read-only field is unlocked under a temporary state for the write and
                        // is locked again afterwards.
                        if (Field1.ReadOnly)
                        {
                            Self.FDataSet.SetTempState(Self.FDataSet.State);
                            Field1.ReadOnly = false;
                        }
                        IRFD = Self.GetIRecordSet().Fields[Field1.FieldNo-1];
                        // Complex field types other than the codes excluded here are written by
                        // swapping the shared object in the record buffer rather than through a
                        // variant.
                        if ((Param.ParamObject != null) && (RecordSet != null) &&
                        (GetClassRef(RecordSet) as TCRRecordSet.RecordSetClass).IsComplexFieldType(IRFD.DataType) &&
                        (IRFD.DataType != 20) && (IRFD.DataType != 26) && (IRFD.DataType != 23) && (IRFD.DataType != 19))
                        {
                            IntPtr NewBuffer;
                            bool NotNull;
                            // The target is the cache's new record buffer during cache processing,
                            // and the active record buffer otherwise.
                            if (Self.FDataSet.FInCacheProcessing)
                                NewBuffer = Self.GetIRecordSet().NewCacheRecBuf;
                            else
                                NewBuffer = Self.FDataSet.ActiveBuffer();
                            Self.GetIRecordSet().GetField(IRFD.FieldNo, NewBuffer, Buffer, false, out NotNull);
                            // The shared object held in the current buffer is released before the
                            // parameter's object is written in its place. The new object gets an
                            // extra reference, so the count stays balanced.
                            TSharedObject TempSO = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TSharedObject;
                            TempSO?.Free();
                            TempSO = Param.ParamObject;
                            TempSO.AddRef();
                            Marshal.WriteIntPtr(Buffer, TempSO.GCHandle);
                            if (Param.IsNull)
                            {
                                Self.GetIRecordSet().PutField(IRFD.FieldNo, NewBuffer, Buffer, false, false);
                                Self.GetIRecordSet().SetNull(IRFD.FieldNo, NewBuffer, true);
                            }
                            else
                                Self.GetIRecordSet().PutField(IRFD.FieldNo, NewBuffer, Buffer, false, false);
                            // For the data types tested here, the blob has rollback enabled while
                            // the data set is editing or inserting.
                            if (IRFD.DataType >= 13 && (IRFD.DataType < 15 || IRFD.DataType == 30))
                            {
                                if (Self.FDataSet.State == TDataSetState.dsEdit || Self.FDataSet.State == TDataSetState.dsInsert)
                                    (TempSO as TBlob).EnableRollback();
                            }
                        }
                        else
                        if (Param.IsNull)
                            Field1.NewValue = Variants.Null();
                        else
                        if (!MemUtils.VarEqual(Field1.Value, Param.Value))
                            Field1.NewValue = Param.Value;
                        if (ReadOnly)
                        {
                            Field1.ReadOnly = true;
                            Self.FDataSet.RestoreState(Self.FDataSet.State);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies one source row into the target record buffer field by field, matching source
        /// columns to the data set's fields; for a lock check it instead compares each server value
        /// with the record's value and raises a record-changed error on mismatch.
        /// </summary>
        private static unsafe void CopyRecordToBuffer([In] ref StatementContext Args, [In] TDADataSetUpdater Self, TData SrcRecordSet, IntPtr SrcRecBuf, IntPtr Buffer)
        {
            TFieldDesc SrcFieldDesc;
            int SrcField;
            TFieldDesc IRFD;
            IntPtr NewBuffer;
            if (Self.FDataSet.FInCacheProcessing)
                NewBuffer = Self.GetIRecordSet().NewCacheRecBuf;
            else
                NewBuffer = Self.FDataSet.ActiveBuffer();
            string FieldName;
            int QueryFieldNo;
            bool NotNull;
            TSharedObject TempSO;
            object SrcV, NewV;
            Borland.Vcl.TField Field;
            TFieldDesc TempIRFD;
            TCRRecordSet IRS = Self.FDataSet.FIRecordSet;
            int FieldCount = SrcRecordSet.FieldCount;
            for (int It = 0; It < FieldCount; It++)
            {
                // Child fields of structured fields are skipped; only top-level source fields are
                // copied.
                if (!SrcRecordSet.Fields[It].HasParent())
                {
                    SrcFieldDesc = SrcRecordSet.Fields[It];
                    FieldName = SrcFieldDesc.Name;
                    IRFD = null;
                    // A column goes to the updating table's field of that column first (an aliased field
                    // has its column as ActualName), then to the field of its name.
                    string ColumnName = string.IsNullOrEmpty(SrcFieldDesc.ActualName) ? FieldName : SrcFieldDesc.ActualName;
                    for (int i = 0; i < IRS.Fields.Count && IRFD == null; i++)
                        if (IRS.Fields[i] is TCRFieldDesc FD && SysUtils.SameText(FD.ActualName, ColumnName) && (FD.TableInfo == null || FD.TableInfo == Self.FDataSetService.UpdatingTableInfo))
                            IRFD = FD;
                    // The name is decoded as an indexed field name only when no column matched; -1
                    // falls back to a plain name lookup.
                    QueryFieldNo = IRFD == null ? Self.FDataSetService.FSQLGenerator.DecodeFieldIndex(FieldName) : -1;
                    if (QueryFieldNo >= 0)
                        IRFD = IRS.Fields[QueryFieldNo];
                    if (IRFD == null)
                        IRFD = IRS.FindField(SrcFieldDesc.Name);
                    if (IRFD != null)
                    {
                        if ((GetClassRef(SrcRecordSet) as TData.MetaClass).IsComplexFieldType(SrcFieldDesc.DataType) &&
                        (SrcFieldDesc.DataType != 20) && (SrcFieldDesc.DataType != 26) && (SrcFieldDesc.DataType != 23) && (SrcFieldDesc.DataType != 19))
                        {
                            // Complex objects are copied only for the refresh kinds: the target's
                            // current object is released, the source object gets an extra
                            // reference, and its handle is put into the target.
                            if ((Args.StatementTypes & (TStatementTypes.stRefresh | TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) != 0)
                            {
                                SrcField = IRFD.FieldNo;
                                IRS.GetField((ushort) SrcField, NewBuffer, Buffer, false, out NotNull);
                                TempSO = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TSharedObject;
                                TempSO?.Free();
                                SrcRecordSet.GetField(SrcFieldDesc.FieldNo, SrcRecBuf, Buffer, false, out NotNull);
                                TempSO = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TSharedObject;
                                TempSO.AddRef();
                                IRS.PutField((ushort) SrcField, NewBuffer, Buffer, false, false);
                                if (NotNull)
                                    IRS.SetNull((ushort) SrcField, NewBuffer, true);
                                if (SrcFieldDesc.DataType >= 13 && (SrcFieldDesc.DataType < 15 || SrcFieldDesc.DataType == 30))
                                {
                                    if (Self.FDataSet.State == TDataSetState.dsEdit || Self.FDataSet.State == TDataSetState.dsInsert)
                                        (TempSO as TBlob).EnableRollback();
                                }
                            }
                        }
                        else
                            if (SrcFieldDesc.DataType == 19)
                        {
                            // For this data type the raw handle is copied between record buffers
                            // at the field offset, releasing the old object and adding a reference
                            // to the new one; the null flag is then set from the source.
                            SrcField = IRFD.FieldNo;
                            TempIRFD = IRS.Fields[SrcField-1];
                            Borland.Vcl.Units.DBCommon.CopyBuffer(IntPtr.Add(NewBuffer, TempIRFD.Offset), Buffer, (uint) (sizeof(IntPtr)));

                            TempSO = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TSharedObject;
                            TempSO?.Free();
                            NotNull = SrcRecordSet.GetNull(SrcFieldDesc.FieldNo, SrcRecBuf);
                            TempIRFD = SrcRecordSet.Fields[SrcFieldDesc.FieldNo-1];
                            Borland.Vcl.Units.DBCommon.CopyBuffer(IntPtr.Add(SrcRecBuf, TempIRFD.Offset), Buffer, (uint) (sizeof(IntPtr)));

                            TempSO = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Buffer)) as TSharedObject;
                            TempSO.AddRef();
                            TempIRFD = IRS.Fields[SrcField-1];
                            Borland.Vcl.Units.DBCommon.CopyBuffer(Buffer, IntPtr.Add(NewBuffer, TempIRFD.Offset), (uint) (sizeof(IntPtr)));

                            IRS.SetNull((ushort) SrcField, NewBuffer, NotNull);
                        }
                        else
                        {
                            SrcRecordSet.GetFieldAsVariant(SrcFieldDesc.FieldNo, SrcRecBuf, out SrcV);
                            Field = FindFieldByNumber(Self, IRFD.FieldNo);
                            if (Field != null)
                            {
                                // A lock with FCheckOnLock set and no refresh before edit only
                                // compares values: the record's old value in editing states or
                                // cached updates, and its new value otherwise, must match the
                                // server value under LockCompare.
                                if ((Args.StatementTypes & TStatementTypes.stLock) != 0 && Self.FCheckOnLock && (Self.FDataSet.RefreshOptions & TRefreshOptions.roBeforeEdit) == 0)
                                {
                                    if (Self.FDataSet.State == TDataSetState.dsEdit || Self.FDataSet.State == TDataSetState.dsInsert || Self.FDataSet.State == TDataSetState.dsSetKey ||
                                    (Self.FDataSet.CachedUpdates))
                                        NewV = Field.OldValue;
                                    else
                                        NewV = Field.NewValue;
                                    if (!Self.LockCompare(NewV, SrcV))
                                        Db.DatabaseError(LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SRecordChanged"), null);
                                }
                                else
                                    IRS.PutFieldAsVariant(IRFD.FieldNo, NewBuffer, SrcV, true);
                            }
                        }
                    }
                }
            }
            // When the record set's last field is a cached one, the data set recomputes its cached
            // values for the new buffer.
            if (IRS.Fields.Count > 0 && IRS.Fields[IRS.Fields.Count - 1].FieldDescKind == TFieldDescKind.fdkCached)
                Self.FDataSet.DoGetCachedBuffer(NewBuffer, IntPtr.Zero);
            // After a refresh outside cache processing, the buffer is written back to the record
            // store unless the refresh runs inside an update, and its complex-field references are
            // marked as held.
            if ((Args.StatementTypes & (TStatementTypes.stRefresh | TStatementTypes.stRefreshQuick | TStatementTypes.stRefreshCheckDeleted)) != 0 && !Self.FDataSet.FInCacheProcessing)
            {
                if (!Self.FRefreshInUpdate)
                    ((TMemData)IRS).PutRecord(NewBuffer);
                IRS.AddRefComplexFields(NewBuffer);
                PRecInfo RecInfo;
                RecInfo = (PRecInfo)IntPtr.Add(NewBuffer, Self.FDataSet.FRecInfoOfs);
                RecInfo.RefComplexFields = true;
            }
        }

        /// <summary>
        /// Rewinds the source record set and copies its first row; an empty result copies nothing.
        /// </summary>
        private static void RefreshFirstRecord([In] TDADataSetUpdater Self, [In] ref StatementContext Args, TCRRecordSet RecordSet, IntPtr Buffer)
        {
            IntPtr RecordSetBuffer;
            RecordSet.AllocRecBuf(out RecordSetBuffer);
            try
            {
                ((TMemData) RecordSet).SetToBegin();
                RecordSet.GetNextRecord(RecordSetBuffer);
                if (!RecordSet.Eof)
                    CopyRecordToBuffer(ref Args, Self, RecordSet, RecordSetBuffer, Buffer);
            }
            finally
            {
                Self.GetIRecordSet().FreeRecBuf(RecordSetBuffer);
            }
        }

        /// <summary>
        /// Maps each data set key to the command's field of the same name, using the TField name
        /// or, where no TField exists, the description name; a name with no match leaves a null
        /// entry.
        /// </summary>
        private static void ResolveKeyFieldsUQ([In] TDADataSetUpdater Self, [In] TCRFieldDesc[] KeyFieldDescs, [In] Borland.Vcl.TField[] KeyFields, out Borland.Vcl.TField[] KeyFieldsUQ)
        {
            if (!(Self.FUpdateQuery is TCustomDADataSet))
                AssertionFailure("Assertion failure");
            int N = (KeyFields != null ? KeyFields.Length : 0);
            KeyFieldsUQ = new Borland.Vcl.TField[N];
            for (int I = 0; I < N; I++)
            {
                if (KeyFields[I] != null)
                    KeyFieldsUQ[I] = (Self.FUpdateQuery as TCustomDADataSet).Fields.FindField((KeyFields[I]).FieldName);
                else
                    KeyFieldsUQ[I] = (Self.FUpdateQuery as TCustomDADataSet).Fields.FindField((KeyFieldDescs[I]).Name);
            }
        }
        #endregion
    } // TDADataSetUpdater
} // namespace Devart.Dac
