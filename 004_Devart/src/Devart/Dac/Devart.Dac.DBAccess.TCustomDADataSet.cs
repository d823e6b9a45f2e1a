using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Options of a data access dataset (how it fetches, refreshes and writes its changes).
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TDADataSetOptions : MarshalByRefObject
    {
        protected internal TCustomDADataSet FOwner;
        public bool StrictUpdate = true;
        public bool ReturnParams;
        public bool FullRefresh;
        public int UpdateBatchSize = 1;
        public bool TrimVarChar;
        public bool TrimFixedChar = true;
        public bool SetEmptyStrToNull;
        public bool PrepareUpdateSQL;
        public bool LongStrings = true;
        public bool UpdateAllFields;
        public bool NumberRange;
        public bool LocalMasterDetail;
        public bool FlatBuffers;
        public bool FieldsAsString;
        public bool CacheLobs = true;
        public bool DeferredLobRead;
        public bool AutoPrepare;
        public bool QuoteNames;
        public bool QueryRecCount;
        protected internal bool FRequiredFields = true;
        public bool RemoveOnRefresh = true;
        public bool DefaultValues;
        public bool FieldsOrigin;
        public bool CompressBlobMode;
        public bool EnableBCD;
        public bool EnableFMTBCD;
        protected internal bool FAutoClose;

        public TDADataSetOptions(TCustomDADataSet Owner)
        {
            FOwner = Owner;
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TDADataSetOptions S = Source as TDADataSetOptions;
            if (S != null)
                S.AssignTo(this);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TDADataSetOptions D = Dest as TDADataSetOptions;
            if (D == null)
                return;
            D.StrictUpdate = StrictUpdate;
            D.ReturnParams = ReturnParams;
            D.FullRefresh = FullRefresh;
            D.UpdateBatchSize = UpdateBatchSize;
            D.TrimVarChar = TrimVarChar;
            D.TrimFixedChar = TrimFixedChar;
            D.SetEmptyStrToNull = SetEmptyStrToNull;
            D.PrepareUpdateSQL = PrepareUpdateSQL;
            D.LongStrings = LongStrings;
            D.UpdateAllFields = UpdateAllFields;
            D.NumberRange = NumberRange;
            D.LocalMasterDetail = LocalMasterDetail;
            D.FlatBuffers = FlatBuffers;
            D.FieldsAsString = FieldsAsString;
            D.CacheLobs = CacheLobs;
            D.DeferredLobRead = DeferredLobRead;
            D.AutoPrepare = AutoPrepare;
            D.QuoteNames = QuoteNames;
            D.QueryRecCount = QueryRecCount;
            D.RequiredFields = RequiredFields;
            D.RemoveOnRefresh = RemoveOnRefresh;
            D.DefaultValues = DefaultValues;
            D.FieldsOrigin = FieldsOrigin;
            D.CompressBlobMode = CompressBlobMode;
            D.EnableBCD = EnableBCD;
            D.EnableFMTBCD = EnableFMTBCD;
            D.FAutoClose = FAutoClose;
        }

        /// <summary>
        /// Off, no field is required and the server is left to refuse a missing value: the owner's
        /// LocalConstraints, its field definitions made again.
        /// </summary>
        public bool RequiredFields
        {
            get { return FRequiredFields; }
            set
            {
                FRequiredFields = value;
                if (FOwner != null)
                {
                    FOwner.LocalConstraints = value;
                    FOwner.FieldDefs.Updated = false;
                }
            }
        }

        public bool AutoClose
        {
            get { return FAutoClose; }
            set { FAutoClose = value; }
        }
    }

    /// <summary>
    /// Dataset of the data access layer: a TMemDataSet whose records come from a provider record
    /// set (FIRecordSet) running the dataset's SQL on its connection, with parameters, macros,
    /// update statements and refresh options.
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TCustomDADataSet : TMemDataSet
    {
        protected internal TCustomDAConnection FConnection;
        protected internal TDATransaction FTransaction;
        protected internal TDATransaction FUpdateTransaction;
        protected internal TCRRecordSet FIRecordSet;
        protected internal TCRCommand FICommand;
        protected internal TCustomDASQL FCommand;
        protected internal TDADataSetOptions FOptions;
        protected internal TRefreshOptions FRefreshOptions;
        protected internal TStrings[] FUpdateSQL = new TStrings[16];
        protected internal TCustomDAUpdateSQL FUpdateObject;
        protected internal TMacros FMacros;
        protected internal int FRowsAffected;
        protected internal long FLastInsertId;
        protected internal bool FDebug;
        protected internal bool FLockDebug;
        protected internal bool FDMLRefresh;
        protected internal bool FFetchAll;
        protected internal int FFetchRows = 25;
        protected internal bool FReadOnly;
        protected internal bool FUniDirectional;
        protected internal bool FAutoCommit = true;
        protected internal string FFilterSQL = "";
        protected internal string FKeyFields = "";
        protected internal TLockMode FLockMode;
        protected internal TDAEncryption FEncryption;
        protected internal TUpdateExecuteEvent FBeforeUpdateExecute;
        protected internal TUpdateExecuteEvent FAfterUpdateExecute;
        protected internal int FConnectionCount;

        public TCustomDADataSet() : this(null)
        {
        }

        public TCustomDADataSet(Component Owner) : base(Owner)
        {
            FOptions = CreateOptions();
            FEncryption = CreateEncryption();
            for (int i = 0; i < FUpdateSQL.Length; i++)
                FUpdateSQL[i] = new TStringList();
            CreateCommand();
            // A new SQL text closes the dataset and drops its prepared statement and field definitions.
            FCommand.FSQL.OnChange += delegate (object Sender) { UnPrepare(); };
        }

        /// <summary>
        /// The data set leaves its connection's list, whose data sets a Disconnect closes.
        /// </summary>
        public override void Dispose()
        {
            if (FConnection != null)
                FConnection.UnregisterDataSet(this);
            base.Dispose();
        }

        protected internal virtual TDADataSetOptions CreateOptions()
        {
            return new TDADataSetOptions(this);
        }

        protected internal virtual TDAEncryption CreateEncryption()
        {
            return null;
        }

        /// <summary>
        /// Opens the dataset for an internal read with all rows fetched and debugging off, keeping
        /// the settings in Info for Restore. An open dataset is refreshed only when Refresh is set.
        /// </summary>
        protected internal virtual void QuickOpen(ref TQuickOpenInfo Info, bool Refresh = false)
        {
            Info.OldActive = Active;
            Info.OldDebug = Debug;
            Info.OldFetchAll = FetchAll;
            Info.OldFetchRows = FetchRows;
            if (Active && !Refresh)
                return;
            Debug = false;
            FetchAll = true;
            if (Active)
                this.Refresh();
            else
                Open();
        }

        /// <summary>
        /// Sets back what QuickOpen changed; the dataset is closed again when it was closed before
        /// and RestoreActive is set.
        /// </summary>
        protected internal virtual void Restore(TQuickOpenInfo Info, bool RestoreActive = true)
        {
            if (RestoreActive)
                Active = Info.OldActive;
            Debug = Info.OldDebug;
            FetchAll = Info.OldFetchAll;
            FetchRows = Info.OldFetchRows;
        }

        /// <summary>
        /// The statement component that holds the SQL text and parameters of the dataset.
        /// </summary>
        protected internal virtual void CreateCommand()
        {
            FCommand = new TCustomDASQL(null);
        }

        /// <summary>
        /// Makes the provider record set of the connection (or a plain in-memory one when
        /// no connection is set).
        /// </summary>
        protected internal override void CreateIRecordSet()
        {
            TCustomDAConnection Connection = UsedConnection();
            if (Connection != null)
                SetIRecordSet((TData)Connection.GetIRecordSetClass().CreateInstance());
            else
                base.CreateIRecordSet();
        }

        protected internal override void SetIRecordSet(TData Value)
        {
            base.SetIRecordSet(Value);
            FIRecordSet = Value as TCRRecordSet;
            FICommand = FIRecordSet != null ? FIRecordSet.GetCommand() : null;
            // a new record set takes the encryptor and encrypted fields (later changes reach it through TDAEncryption)
            if (FIRecordSet != null && FEncryption != null)
            {
                FIRecordSet.Encryptor = FEncryption.Encryptor;
                FIRecordSet.SetProp(56, FEncryption.Fields);
            }
        }

        public void CheckIRecordSet()
        {
            if (Data == null || (FIRecordSet == null && UsedConnection() != null))
                CreateIRecordSet();
        }

        protected internal virtual TCustomDAConnection UsedConnection()
        {
            return FConnection;
        }

        protected internal virtual TDATransaction GetTransaction()
        {
            return FTransaction;
        }

        protected internal virtual void SetTransaction(TDATransaction Value)
        {
            FTransaction = Value;
        }

        protected internal virtual TDATransaction UsedTransaction()
        {
            if (FTransaction != null)
                return FTransaction;
            TCustomDAConnection Connection = UsedConnection();
            return Connection != null ? Connection.UsedTransaction() : null;
        }

        public TDATransaction UsedUpdateTransaction()
        {
            return FUpdateTransaction ?? UsedTransaction();
        }

        /// <summary>
        /// Connects the connection if needed and hands the provider record set its connection,
        /// transaction, Options.TrimFixedChar, Options.LongStrings and Options.DefaultValues; EndConnection
        /// undoes the count.
        /// </summary>
        protected internal virtual void BeginConnection(bool NoConnectCheck = true)
        {
            TCustomDAConnection Connection = UsedConnection();
            if (Connection == null)
                throw new EDAError("Connection is not defined");
            if (!Connection.Connected)
                Connection.Connect();
            FConnectionCount++;
            CheckIRecordSet();
            if (FIRecordSet != null)
            {
                FIRecordSet.SetConnection(Connection.FIConnection);
                FIRecordSet.TrimFixedChar = Options.TrimFixedChar;
                // a changed LongStrings changes the fields' types: their definitions are made again
                if (FIRecordSet.FLongStrings != Options.LongStrings)
                    FieldDefs.Updated = false;
                FIRecordSet.SetProp(25, Options.LongStrings);
                FIRecordSet.SetProp(52, Options.DefaultValues);
                TDATransaction Transaction = UsedTransaction();
                if (Transaction != null)
                {
                    Transaction.CheckITransaction();
                    // a provider whose statements need a transaction gets one started, as AutoCommit off does
                    if (Connection.NeedTransaction())
                        TDBAccessUtils.GainTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Transaction);
                    FIRecordSet.SetTransaction(Transaction.FITransaction);
                }
            }
        }

        protected internal virtual void EndConnection()
        {
            if (FConnectionCount > 0)
                FConnectionCount--;
        }

        protected internal override void OpenCursor(bool InfoQuery)
        {
            if (UsedConnection() != null)
            {
                BeginConnection();
                if (FIRecordSet != null)
                {
                    // a call prepared with its output parameters (for ExecSQL) opens unprepared
                    for (int i = 0; i < Params.Count && Prepared; i++)
                        if (Params[i].ParamType >= TParamType.ptOutput)
                            UnPrepare();
                    if (!Prepared)
                        FIRecordSet.SetSQL(FinalSQL);
                    if (IsMasterDatasetActive() && !IsConnectedToMaster())
                        SetMasterParams(Params);
                    WriteParams(false);
                }
                MonitorSQL();
            }
            base.OpenCursor(InfoQuery);
        }

        /// <summary>
        /// Refresh reopens the cursor in the transaction, started again when a Commit or Rollback ended it.
        /// </summary>
        protected internal override void DataReopen()
        {
            BeginConnection();
            try
            {
                base.DataReopen();
            }
            finally
            {
                EndConnection();
            }
        }

        /// <summary>
        /// Under AutoCommit, a transaction a statement started is committed once no other data set of
        /// the connection has a cursor open in it, one still opening included (on Firebird a read
        /// transaction holds the tables it read).
        /// </summary>
        protected internal override void CloseCursor()
        {
            base.CloseCursor();
            if (UsedConnection() != null)
            {
                EndConnection();
                CommitUnused(UsedConnection(), UsedTransaction(), this);
            }
        }

        /// <summary>
        /// Under AutoCommit, commits a transaction a statement started once no data set of the connection
        /// but Closing has a cursor open in it (one still opening included), an open metadata read neither.
        /// </summary>
        internal static void CommitUnused(TCustomDAConnection Connection, TDATransaction Transaction, object Closing)
        {
            if (Transaction != null && Transaction.FImplicitlyStarted && Transaction.Active && Connection != null && Connection.AutoCommit
                && !Connection.FDataSets.Exists(D => D != Closing && (D is TCustomDADataSet DataSet && DataSet.IsCursorOpen() && DataSet.UsedTransaction() == Transaction
                    || D is TDAMetaData MetaData && MetaData.IsCursorOpen() && MetaData.UsedTransaction() == Transaction)))
                Transaction.Commit();
        }

        /// <summary>
        /// Runs the statement; one that had to start its transaction commits it when the
        /// connection's AutoCommit is on, one run in the transaction another statement started
        /// (a query's, whose cursor still reads in it) commits it retaining. A COMMIT or ROLLBACK
        /// ends the active transaction (EndedBy).
        /// </summary>
        protected internal virtual void InternalExecute()
        {
            TDATransaction Transaction = UsedTransaction();
            if (Transaction != null && Transaction.EndedBy(FinalSQL))
                return;
            bool Started = Transaction != null && !Transaction.Active && UsedConnection().IsMultipleTransactionsSupported();
            BeginConnection();
            try
            {
                if (!Prepared)
                    FIRecordSet.SetSQL(FinalSQL);
                WriteParams();
                MonitorSQL();
                FIRecordSet.ExecCommand();
                ReadParams();
                FRowsAffected = FICommand != null ? FICommand.RowsAffected : 0;
                if (Started)
                    TDBAccessUtils.AutoCommitTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Transaction, UsedConnection().AutoCommit);
                else if (Transaction != null && Transaction.FImplicitlyStarted && Transaction.Active && UsedConnection().AutoCommit)
                    Transaction.CommitRetaining();
            }
            finally
            {
                EndConnection();
            }
        }

        public void Execute()
        {
            if (IsQuery)
                Open();
            else
                InternalExecute();
        }

        protected internal virtual bool GetIsQuery()
        {
            string S = FinalSQL.TrimStart().ToUpperInvariant();
            for (int i = 0; i < Params.Count; i++)
                if (Params[i].ParamType >= TParamType.ptOutput)
                    return false;  // its row goes into the output parameters
            return S.StartsWith("SELECT") || S.StartsWith("WITH");
        }

        /// <summary>
        /// True when the SQL returns rows.
        /// </summary>
        public bool IsQuery
        {
            get { return GetIsQuery(); }
        }

        public virtual bool Fetched()
        {
            return FIRecordSet == null || FIRecordSet.FNoData || FIRecordSet.FFetchAll;
        }

        protected internal virtual bool GetFetchAll()
        {
            return FFetchAll;
        }

        protected internal virtual void SetFetchAll(bool Value)
        {
            FFetchAll = Value;
            if (FIRecordSet != null)
                FIRecordSet.SetProp(22, Value);
        }

        protected internal virtual TCRCursor GetCRCursor()
        {
            return FICommand != null ? FICommand.GetCursor() : null;
        }

        protected internal virtual void SetCRCursor(TCRCursor Value)
        {
            if (FICommand != null)
                FICommand.SetCursor(Value);
        }

        public TUpdateRecAction InternalGetUpdateResult()
        {
            return Data != null ? Data.GetUpdateResult() : TUpdateRecAction.urNone;
        }

        protected internal virtual void AssignFieldValue(TDAParam Param, TFieldDesc FieldDesc, bool Old)
        {
            IntPtr RecBuf;
            if (Old)
                RecBuf = GetOldRecBuf();
            else
                GetActiveRecBuf(out RecBuf);
            object Value;
            Data.GetFieldAsVariant(FieldDesc.FieldNo, RecBuf, out Value);
            // A blob goes as its content: the text of a memo, the bytes of a binary blob.
            if (Value is TBlob)
            {
                Param.DataType = FieldDesc.DataType == MemData.dtBlob ? TFieldType.ftBlob : TFieldType.ftMemo;
                Value = FieldDesc.DataType == MemData.dtBlob ? (object)((TBlob)Value).AsBytes : ((TBlob)Value).AsString;
            }
            Param.FEncryptor = FieldDesc is TCRFieldDesc ? ((TCRFieldDesc)FieldDesc).get_Encryptor() : null;
            // an encrypted value is encrypted as its field's type (a wide text as UTF-16, a blob read as
            // text as bytes), as the record set decrypts it
            if (Param.FEncryptor != null)
                Param.DataType = GetFieldTypeMapClass().GetFieldType(FieldDesc.DataType);
            Param.Value = Value;
        }

        public bool CanRefreshField(TField Field)
        {
            return Field.FieldKind == TFieldKind.fkData && !Field.IsBlob();
        }

        public bool AssignedBeforeUpdateExecute()
        {
            return FBeforeUpdateExecute != null;
        }

        protected internal virtual void DoBeforeUpdateExecute(TCustomDADataSet Sender, TStatementTypes StatementTypes, TDAParams Params)
        {
            if (FBeforeUpdateExecute != null)
                FBeforeUpdateExecute(Sender, StatementTypes, Params);
        }

        protected internal virtual void DoAfterUpdateExecute(TCustomDADataSet Sender, TStatementTypes StatementTypes, TDAParams Params)
        {
            if (FAfterUpdateExecute != null)
                FAfterUpdateExecute(Sender, StatementTypes, Params);
        }

        public TDAParam FindParam(string Value)
        {
            return Params.FindParam(Value);
        }

        /// <summary>
        /// Master/detail by parameters (a MasterSource without MasterFields and DetailFields): the
        /// parameters named as a field of the master take that field's value.
        /// </summary>
        public virtual void SetMasterParams(TDAParams Params)
        {
            for (int i = 0; i < Params.Count; i++)
                if (DataSource.DataSet.FindField(Params[i].Name) is TField Field)
                    Params[i].Value = Field.Value;
        }

        /// <summary>By parameters, each record of the master opens the detail again with its values.</summary>
        protected internal override bool MDLinksRefreshed()
        {
            return base.MDLinksRefreshed() || !IsConnectedToMaster();
        }

        protected internal override void RefreshDetail(object Sender)
        {
            base.RefreshDetail(Sender);
            if (Active && !UseLocalMasterDetailFilter())
            {
                Close();
                Open();
            }
        }

        public virtual bool IsMasterDatasetActive()
        {
            return DataSource != null && DataSource.DataSet != null && DataSource.DataSet.Active;
        }

        #region SQL text

        protected internal virtual string SQLAddWhere(string SQLText, string Condition)
        {
            return SQLText + " WHERE " + Condition;
        }

        protected internal virtual string SQLDeleteWhere(string SQLText)
        {
            return SQLText;
        }

        protected internal virtual string SQLGetFrom(string SQLText)
        {
            return "";
        }

        protected internal virtual string SQLGetWhere(string SQLText)
        {
            return "";
        }

        protected internal virtual string SQLGetOrderBy(string SQLText)
        {
            return "";
        }

        protected internal virtual string SQLSetOrderBy(string SQLText, string Fields)
        {
            return SQLText;
        }

        public string BaseSQL
        {
            get { return FCommand.SQL.Text; }
        }

        public string FinalSQL
        {
            get
            {
                string Result = FCommand.FinalSQL;
                if (FFilterSQL != "")
                    Result = SQLAddWhere(Result, FFilterSQL);
                return Result;
            }
        }

        #endregion

        /// <summary>
        /// Prepares the statement; a transaction started for it is committed under AutoCommit, as
        /// InternalExecute does, so the run that follows starts and commits its own.
        /// </summary>
        public override void Prepare()
        {
            TDATransaction Transaction = UsedTransaction();
            bool Started = Transaction != null && !Transaction.Active && UsedConnection().IsMultipleTransactionsSupported();
            BeginConnection();
            FIRecordSet.SetSQL(FinalSQL);
            WriteParams();
            base.Prepare();
            if (Started)
                TDBAccessUtils.AutoCommitTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Transaction, UsedConnection().AutoCommit);
        }

        public override void UnPrepare()
        {
            base.UnPrepare();
            if (FConnectionCount > 0)
                EndConnection();
        }

        public TCustomDAConnection Connection
        {
            get { return FConnection; }
            set
            {
                if (FConnection != value)
                {
                    if (Active)
                        Close();
                    if (FConnection != null)
                        FConnection.UnregisterDataSet(this);
                    FConnection = value;
                    FCommand.Connection = value;
                    if (value != null)
                        value.RegisterDataSet(this);
                }
            }
        }

        public TDATransaction Transaction { get { return GetTransaction(); } set { SetTransaction(value); } }
        public TDATransaction UpdateTransaction { get { return FUpdateTransaction; } set { FUpdateTransaction = value; } }
        public TStrings SQL { get { return FCommand.SQL; } set { FCommand.SQL = value; } }
        public TDAParams Params { get { return FCommand.Params; } set { FCommand.Params = value; } }
        public TMacros Macros { get { return FCommand.Macros; } }
        public TMacro MacroByName(string Name) { return FCommand.Macros.MacroByName(Name); }
        public TDADataSetOptions Options { get { return FOptions; } }
        public TRefreshOptions RefreshOptions { get { return FRefreshOptions; } set { FRefreshOptions = value; } }
        public TCustomDAUpdateSQL UpdateObject { get { return FUpdateObject; } set { FUpdateObject = value; } }
        public TSQLInfo SQLInfo { get { return FICommand != null ? FICommand.SQLInfo : new TSQLInfo(TSQLParser.SqlParserClass.Instance); } }
        public bool Debug { get { return FDebug; } set { FDebug = value; } }
        public bool FetchAll { get { return GetFetchAll(); } set { SetFetchAll(value); } }
        public int FetchRows { get { return FFetchRows; } set { FFetchRows = value; } }
        public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; } }
        public bool UniDirectional { get { return FUniDirectional; } set { FUniDirectional = value; } }
        public bool AutoCommit { get { return FAutoCommit; } set { FAutoCommit = value; } }
        public string FilterSQL { get { return FFilterSQL; } set { FFilterSQL = value ?? ""; } }
        public string KeyFields { get { return FKeyFields; } set { FKeyFields = value ?? ""; } }
        public TLockMode LockMode { get { return FLockMode; } set { FLockMode = value; } }
        public TDAEncryption Encryption { get { return FEncryption; } set { FEncryption = value; } }
        public bool ParamCheck { get { return FCommand.ParamCheck; } set { FCommand.ParamCheck = value; } }
        public string Name { get { return TComponentHelper.get_Name(this); } set { TComponentHelper.SetName(this, value); } }
        public int RowsAffected { get { return FRowsAffected; } }
        public TUpdateExecuteEvent BeforeUpdateExecute { get { return FBeforeUpdateExecute; } set { FBeforeUpdateExecute = value; } }
        public TUpdateExecuteEvent AfterUpdateExecute { get { return FAfterUpdateExecute; } set { FAfterUpdateExecute = value; } }
    }

    public delegate void TUpdateExecuteEvent(TCustomDADataSet Sender, TStatementTypes StatementTypes, TDAParams Params);
}
