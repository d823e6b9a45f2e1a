using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Connection component of the data access layer (DBAccess unit). It owns the provider
    /// connection (FIConnection), created from GetIConnectionClass, and a default transaction;
    /// the provider components (UniDAC, ODAC) say which classes to create.
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TCustomDAConnection : Component
    {
        /// <summary>
        /// Delphi's destructor: the components deriving from this one override it and end with
        /// base.Dispose(), which runs Dispose(true).
        /// </summary>
        public new virtual void Dispose()
        {
            base.Dispose();
        }

        protected internal TCRConnection FIConnection;
        protected internal string FServer = "";
        protected internal string FUsername = "";
        protected internal string FPassword = "";
        protected internal string FDatabase = "";
        protected internal int FPort;
        protected internal bool FLoginPrompt = true;
        protected internal bool FPooling;
        protected internal bool FAutoCommit = true;
        protected internal bool FStreamedConnected;
        protected internal TDAConnectionOptions FOptions;
        protected internal TPoolingOptions FPoolingOptions;
        protected internal TDATransaction FDefaultTransaction;
        protected internal List<TDATransaction> FTransactions = new List<TDATransaction>();
        protected internal List<Component> FDataSets = new List<Component>();
        protected internal TDAConnectionErrorEvent FOnError;
        protected internal TDAConnectionLoginEvent FOnLogin;
        protected internal bool Disposed_;

        static TCustomDAConnection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBAccess).TypeHandle);
        }

        public TCustomDAConnection() : this(null)
        {
        }

        public TCustomDAConnection(Component Owner) : base()
        {
            FOptions = CreateOptions();
            FPoolingOptions = CreatePoolingOptions();
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed_)
            {
                Disposed_ = true;
                try
                {
                    if (GetConnected())
                        SetConnected(false);
                }
                finally
                {
                    if (FIConnection != null)
                        FIConnection.Free();
                    FIConnection = null;
                }
            }
            base.Dispose(disposing);
        }

        public void Free()
        {
            Dispose();
        }

        protected internal virtual TDAConnectionOptions CreateOptions()
        {
            return new TDAConnectionOptions(this);
        }

        protected internal virtual TPoolingOptions CreatePoolingOptions()
        {
            return new TPoolingOptions(this);
        }

        protected internal virtual TCRConnection.ConnectionClass GetIConnectionClass()
        {
            return TCRConnection.ConnectionClass.Instance;
        }

        protected internal virtual TCRCommand.CommandClass GetICommandClass()
        {
            return TCRCommand.CommandClass.Instance;
        }

        protected internal virtual TCRRecordSet.RecordSetClass GetIRecordSetClass()
        {
            return TCRRecordSet.RecordSetClass.Instance;
        }

        protected internal virtual TCRMetaData.MetaDataFactory GetIMetaDataClass()
        {
            return TCRMetaData.MetaDataFactory.Prototype;
        }

        protected internal virtual Borland.Delphi.TClass SQLMonitorClass()
        {
            return null;
        }

        protected internal virtual TCustomConnectDialog.MetaClass ConnectDialogClass()
        {
            return null;
        }

        protected internal virtual TDAConnectStringBuilder CreateConnectStringBuilder()
        {
            return null;
        }

        protected internal virtual void CreateIConnection()
        {
            if (FIConnection == null)
                SetIConnection((TCRConnection)GetIConnectionClass().CreateInstance());
        }

        protected internal virtual void SetIConnection(TCRConnection Value)
        {
            FIConnection = Value;
            if (FIConnection != null)
                FIConnection.Component = this;
        }

        public TCRConnection GetIConnection()
        {
            return FIConnection;
        }

        /// <summary>
        /// Hands the connection settings to the provider connection and connects it.
        /// </summary>
        protected internal virtual void DoConnect()
        {
            if (FLoginPrompt && FOnLogin != null)
            {
                TStringList LoginParams = new TStringList();
                try
                {
                    LoginParams.set_Values("Username", FUsername);
                    LoginParams.set_Values("Password", FPassword);
                    LoginParams.set_Values("Server", FServer);
                    FOnLogin(this, LoginParams);
                    FUsername = LoginParams.get_Values("Username");
                    FPassword = LoginParams.get_Values("Password");
                    FServer = LoginParams.get_Values("Server");
                }
                finally
                {
                    LoginParams.Free();
                }
            }
            CreateIConnection();
            FIConnection.SetUsername(FUsername);
            FIConnection.SetPassword(FPassword);
            FIConnection.SetServer(FServer);
            FIConnection.SetDatabase(FDatabase);
            FIConnection.AutoCommit = FAutoCommit;
            FIConnection.Connect("");
        }

        protected internal virtual void DoDisconnect()
        {
            // the data sets close and drop their prepared statements while the connection is there,
            // as do the prepared SQL components
            foreach (Component DataSet in FDataSets.ToArray())
                if (DataSet is TCustomDASQL)
                    ((TCustomDASQL)DataSet).UnPrepare();
                else if (DataSet is TDAMetaData)
                    ((TDAMetaData)DataSet).Close();
                else
                    ((TCustomDADataSet)DataSet).Disconnect();
            // what is left of a transaction is ended, the connection's own rolled back and one started on it (a
            // TUniTransaction) by its DefaultCloseAction: before a pooled session goes back to its pool, and under
            // AutoCommit too, where the server's own rollback at the close left it active here
            if (FIConnection != null)
            {
                // the transaction the connection's statements use first, as before, then those started on it
                List<TDATransaction> Left = new List<TDATransaction>(FTransactions);
                TDATransaction Used = UsedTransaction();
                if (Used != null)
                    Left.Insert(0, Used);
                try
                {
                    foreach (TDATransaction Transaction in Left)
                        if (Transaction.Active && Transaction != FInternalDefTransaction)
                            Transaction.CloseTransaction();
                        else if (Transaction.Active)
                            Transaction.Rollback();
                }
                catch (Exception)
                {
                    // a session the server has lost takes no ROLLBACK: it is closed all the same
                    EndLostTransactions(Left);
                }
            }
            if (FIConnection != null && FIConnection.Pool != null)
            {
                // a pooled connection goes back to its pool; the next Connect takes one from it,
                // maybe another, whose transaction the data sets' transactions take up (CheckITransaction)
                FIConnection.ReturnToPool();
                SetIConnection(null);
            }
            else if (FIConnection != null)
                FIConnection.Disconnect();
        }

        /// <summary>
        /// Marks over the transactions of a session the server has lost, which take no ROLLBACK (nor COMMIT); a pooled
        /// session is not kept.
        /// </summary>
        protected internal void EndLostTransactions(List<TDATransaction> Left)
        {
            if (FIConnection != null && FIConnection.Pool != null)
                FIConnection.IsValid = false;
            foreach (TDATransaction Transaction in Left)
                if (Transaction.Active)
                {
                    Transaction.FITransaction.FActive = false;
                    FTransactions.Remove(Transaction);
                }
        }

        protected internal virtual bool GetConnected()
        {
            return FIConnection != null && FIConnection.GetConnected();
        }

        protected internal virtual void SetConnected(bool Value)
        {
            if (Value == GetConnected())
                return;
            if (Value)
            {
                if (FBeforeConnect != null)
                    FBeforeConnect(this);
                DoConnect();
                if (FAfterConnect != null)
                    FAfterConnect(this);
            }
            else
            {
                if (FBeforeDisconnect != null)
                    FBeforeDisconnect(this);
                DoDisconnect();
                if (FAfterDisconnect != null)
                    FAfterDisconnect(this);
            }
        }

        public void Connect()
        {
            SetConnected(true);
        }

        public void Disconnect()
        {
            SetConnected(false);
        }

        public void PerformConnect()
        {
            SetConnected(true);
        }

        /// <summary>
        /// Lets the OnError handler see the error and decide whether it is raised.
        /// </summary>
        protected internal virtual void DoError(Exception E, ref bool Fail, ref bool Reconnect, ref bool Reexecute, int ReconnectAttempt, ref TConnLostCause ConnLostCause)
        {
            if (FOnError != null && E is EDAError)
                FOnError(this, (EDAError)E, ref Fail);
        }

        protected internal virtual void SetConnectString(string Value)
        {
            if (ConnectStringBuilder() != null)
                ConnectStringBuilder().ConnectString = Value;
        }

        protected internal virtual void AssignConnectOptions(TCustomDAConnection Source)
        {
            FServer = Source.FServer;
            FUsername = Source.FUsername;
            FPassword = Source.FPassword;
            FDatabase = Source.FDatabase;
            FPort = Source.FPort;
            FAutoCommit = Source.FAutoCommit;
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TCustomDAConnection D = Dest as TCustomDAConnection;
            if (D != null)
                D.AssignConnectOptions(this);
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            if (Operation == TOperation.opRemove)
            {
                FDataSets.Remove(AComponent);
                if (AComponent is TDATransaction)
                {
                    FTransactions.Remove((TDATransaction)AComponent);
                    if (FDefaultTransaction == AComponent)
                        FDefaultTransaction = null;
                }
            }
        }

        public virtual TCustomDADataSet CreateDataSet()
        {
            TCustomDADataSet Result = new TCustomDADataSet(null);
            Result.Connection = this;
            return Result;
        }

        public virtual TCustomDASQL CreateSQL()
        {
            TCustomDASQL Result = new TCustomDASQL(null);
            Result.Connection = this;
            return Result;
        }

        public virtual TDATransaction CreateTransaction()
        {
            TDATransaction Result = new TDATransaction(null);
            Result.DefaultConnection = this;
            return Result;
        }

        public virtual TDAMetaData CreateMetaData()
        {
            TDAMetaData Result = new TDAMetaData(null);
            Result.Connection = this;
            return Result;
        }

        protected internal virtual string DefaultTableSchema()
        {
            return "";
        }

        protected internal virtual bool IsMultipleTransactionsSupported()
        {
            return false;
        }

        /// <summary>
        /// Whether a statement runs in a transaction, started for it when none is active: on a
        /// provider that needs one for each statement, and with AutoCommit off, where the statements
        /// then stay in it until Commit or Rollback.
        /// </summary>
        protected internal bool NeedTransaction()
        {
            return IsMultipleTransactionsSupported() || !FAutoCommit;
        }

        protected internal virtual TDATransaction UsedTransaction()
        {
            return DefaultTransaction;
        }

        protected internal virtual bool GetInTransaction()
        {
            return FIConnection != null && FIConnection.GetInTransaction();
        }

        public virtual void StartTransaction()
        {
            UsedTransaction().StartTransaction();
        }

        public void Commit()
        {
            UsedTransaction().Commit();
        }

        public void Rollback()
        {
            UsedTransaction().Rollback();
        }

        internal void RegisterDataSet(Component DataSet)
        {
            if (!FDataSets.Contains(DataSet))
                FDataSets.Add(DataSet);
        }

        internal void UnregisterDataSet(Component DataSet)
        {
            FDataSets.Remove(DataSet);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public string Server { get { return FServer; } set { FServer = value ?? ""; } }
        public string Username { get { return FUsername; } set { FUsername = value ?? ""; } }
        public string Password { get { return FPassword; } set { FPassword = value ?? ""; } }
        public string Database { get { return FDatabase; } set { FDatabase = value ?? ""; } }
        public int Port { get { return FPort; } set { FPort = value; } }
        public bool LoginPrompt { get { return FLoginPrompt; } set { FLoginPrompt = value; } }
        public bool Pooling { get { return FPooling; } set { FPooling = value; } }
        public bool AutoCommit { get { return FAutoCommit; } set { FAutoCommit = value; } }
        public bool Connected { get { return GetConnected(); } set { SetConnected(value); } }
        public bool InTransaction { get { return GetInTransaction(); } }
        public TDAConnectionOptions Options { get { return FOptions; } }
        public TPoolingOptions PoolingOptions { get { return FPoolingOptions; } }
        /// <summary>The transaction set by the user, else the internal one shared with the connection.</summary>
        public TDATransaction DefaultTransaction
        {
            get
            {
                if (FDefaultTransaction != null)
                    return FDefaultTransaction;
                if (FInternalDefTransaction == null)
                {
                    FInternalDefTransaction = CreateTransaction();
                    FInternalDefTransaction.FShareTransaction = true;
                }
                return FInternalDefTransaction;
            }
            set { FDefaultTransaction = value; }
        }
        public TDAConnectionErrorEvent OnError { get { return FOnError; } set { FOnError = value; } }

        public TDAConnectionLoginEvent get_OnLogin()
        {
            return FOnLogin;
        }

        public void set_OnLogin(TDAConnectionLoginEvent Value)
        {
            FOnLogin = Value;
        }

        /// <summary>
        /// Called before connecting when LoginPrompt is set: the handler reads and changes the
        /// Username, Password and Server values of LoginParams.
        /// </summary>
        public event TDAConnectionLoginEvent OnLogin
        {
            add { FOnLogin = (TDAConnectionLoginEvent)Delegate.Combine(FOnLogin, value); }
            remove { FOnLogin = (TDAConnectionLoginEvent)Delegate.Remove(FOnLogin, value); }
        }
    }

    public delegate void TDAConnectionLoginEvent(TCustomDAConnection Connection, TStrings LoginParams);

    /// <summary>
    /// Transaction component: starts, commits and rolls back the provider transaction of its
    /// default connection.
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TDATransaction : Component
    {
        /// <summary>
        /// Delphi's destructor: the components deriving from this one override it and end with
        /// base.Dispose(), which runs Dispose(true).
        /// </summary>
        public new virtual void Dispose()
        {
            // an active transaction that is freed ends by its DefaultCloseAction; one its server can no longer
            // end is over all the same, as at Disconnect
            if (!Disposed_ && GetActive())
                try
                {
                    CloseTransaction();
                }
                catch (Exception)
                {
                    FDefaultConnection?.EndLostTransactions(new List<TDATransaction> { this });
                }
            base.Dispose();
        }

        /// <summary>Ends the active transaction by its DefaultCloseAction: committed or rolled back.</summary>
        protected internal void CloseTransaction()
        {
            if (FDefaultCloseAction == TCRTransactionAction.taCommit)
                Commit();
            else
                Rollback();
        }

        protected internal TCRTransaction FITransaction;
        protected internal TCustomDAConnection FDefaultConnection;
        protected internal bool FShareTransaction;
        protected internal TCRIsolationLevel FIsolationLevel;
        protected internal TCRTransactionAction FDefaultCloseAction = TCRTransactionAction.taCommit;
        protected internal TDATransactionErrorEvent FOnError;
        /// <summary>Started by a statement that needed one (GainTransaction), not by StartTransaction.</summary>
        protected internal bool FImplicitlyStarted;
        protected internal bool Disposed_;

        public TDATransaction() : this(null)
        {
        }

        public TDATransaction(Component Owner) : base()
        {
        }

        public void Free()
        {
            Dispose();
        }

        protected internal virtual TCRTransaction.TransactionClass GetITransactionClass()
        {
            if (FDefaultConnection != null)
            {
                FDefaultConnection.CreateIConnection();
                return FDefaultConnection.FIConnection.GetTransactionClass();
            }
            return TCRTransaction.TransactionClass.Instance;
        }

        protected internal virtual void SetITransaction(TCRTransaction Value)
        {
            FITransaction = Value;
            if (FITransaction != null)
                FITransaction.Component = this;
        }

        protected internal void CheckITransaction()
        {
            // a pooled Connect may have given the default connection another connection: the
            // transaction of the one handed back is dropped, and one of the new one's taken
            if (FITransaction != null && FDefaultConnection != null && FDefaultConnection.FIConnection != null
                && !FITransaction.FConnections.Contains(FDefaultConnection.FIConnection))
                SetITransaction(null);
            if (FITransaction == null)
            {
                if (FShareTransaction && FDefaultConnection != null)
                {
                    FDefaultConnection.CreateIConnection();
                    SetITransaction(FDefaultConnection.FIConnection.GetInternalTransaction());
                }
                else
                    SetITransaction((TCRTransaction)GetITransactionClass().CreateInstance());
                if (FDefaultConnection != null)
                    FITransaction.AddConnection(FDefaultConnection.FIConnection);
            }
        }

        protected internal virtual TClass SQLMonitorClass()
        {
            return FDefaultConnection != null ? FDefaultConnection.SQLMonitorClass() : null;
        }

        protected internal virtual void CheckActive()
        {
            if (!GetActive())
                throw new EDAError("Transaction is not active");
        }

        protected internal virtual void CheckInactive()
        {
            if (GetActive())
                throw new EDAError("Transaction is active");
        }

        protected internal virtual bool CanAutoCommitExplicitTransaction()
        {
            return true;
        }

        protected internal virtual bool GetActive()
        {
            return FITransaction != null && FITransaction.GetInTransaction();
        }

        public virtual void StartTransaction()
        {
            if (FDefaultConnection != null && !FDefaultConnection.Connected)
                FDefaultConnection.Connect();
            CheckITransaction();
            // one a statement started (AutoCommit off) is committed first, as a server's START TRANSACTION does
            if (GetActive() && FImplicitlyStarted)
                FITransaction.Commit();
            FITransaction.IsolationLevel = FIsolationLevel;
            FITransaction.StartTransaction();
            FImplicitlyStarted = false;
            // the connection knows the transactions started on it until they end (TransactionCount)
            if (FDefaultConnection != null && !FDefaultConnection.FTransactions.Contains(this))
                FDefaultConnection.FTransactions.Add(this);
        }

        public virtual void Commit()
        {
            CheckActive();
            FITransaction.Commit();
            FDefaultConnection?.FTransactions.Remove(this);
        }

        public virtual void Rollback()
        {
            CheckActive();
            FITransaction.Rollback();
            FDefaultConnection?.FTransactions.Remove(this);
        }

        /// <summary>
        /// A COMMIT or ROLLBACK statement (WORK or TRANSACTION may follow, then a ';') run while the transaction is active is
        /// carried out as its Commit or Rollback, so that it ends here too and the next statement
        /// starts another; true when SQL was one.
        /// </summary>
        protected internal bool EndedBy(string SQL)
        {
            Match End = Regex.Match(SQL, @"^\s*(COMMIT|ROLLBACK)(\s+(WORK|TRANSACTION))?\s*;?\s*$", RegexOptions.IgnoreCase);
            if (!End.Success || !GetActive())
                return false;
            if (End.Groups[1].Value.ToUpperInvariant() == "COMMIT")
                Commit();
            else
                Rollback();
            return true;
        }

        public void CommitRetaining()
        {
            DoCommitRetaining();
        }

        public void RollbackRetaining()
        {
            DoRollbackRetaining();
        }

        protected internal virtual void DoCommitRetaining()
        {
            CheckActive();
            FITransaction.CommitRetaining();
        }

        protected internal virtual void DoRollbackRetaining()
        {
            CheckActive();
            FITransaction.RollbackRetaining();
        }

        protected internal virtual void DoSavepoint(string Name)
        {
            CheckActive();
            FITransaction.Savepoint(Name);
        }

        protected internal virtual void DoReleaseSavepoint(string Name)
        {
            CheckActive();
            FITransaction.ReleaseSavepoint(Name);
        }

        protected internal virtual void DoRollbackToSavepoint(string Name)
        {
            CheckActive();
            FITransaction.RollbackToSavepoint(Name);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TDATransaction D = Dest as TDATransaction;
            if (D != null)
            {
                D.FDefaultConnection = FDefaultConnection;
                D.FIsolationLevel = FIsolationLevel;
                D.FDefaultCloseAction = FDefaultCloseAction;
            }
        }

        public TCRTransaction GetITransaction()
        {
            return FITransaction;
        }

        public bool Active { get { return GetActive(); } }
        public TCustomDAConnection DefaultConnection { get { return FDefaultConnection; } set { FDefaultConnection = value; } }
        public TCRIsolationLevel IsolationLevel { get { return FIsolationLevel; } set { FIsolationLevel = value; } }
        public TCRTransactionAction DefaultCloseAction { get { return FDefaultCloseAction; } set { FDefaultCloseAction = value; } }
        public TDATransactionErrorEvent OnError { get { return FOnError; } set { FOnError = value; } }
    }

    /// <summary>
    /// SQL statement component: runs one statement with parameters through a provider command.
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TCustomDASQL : Component
    {
        /// <summary>
        /// Delphi's destructor: the components deriving from this one override it and end with
        /// base.Dispose(), which runs Dispose(true). A prepared statement is unprepared first.
        /// </summary>
        public new virtual void Dispose()
        {
            if (FPrepared)
                UnPrepare();
            base.Dispose();
        }

        protected internal TCRCommand FICommand;
        protected internal TCustomDAConnection FConnection;
        protected internal TDATransaction FTransaction;
        protected internal TStringList FSQL;
        protected internal TDAParams FParams;
        protected internal TMacros FMacros;
        protected internal bool FParamCheck = true;
        protected internal bool FAutoCommit = true;
        protected internal int FRowsAffected;
        protected internal bool FPrepared;
        protected internal string FStoredProcName = "";
        protected internal bool Disposed_;

        public TCustomDASQL() : this(null)
        {
        }

        public TCustomDASQL(Component Owner) : base()
        {
            FSQL = new TStringList();
            FSQL.OnChange += SQLChanged;
            FParams = CreateParamsObject();
            FMacros = new TMacros(this);
        }

        /// <summary>
        /// A new SQL text unprepares the statement and makes Macros hold one macro for each &amp;name
        /// in it, read with the provider's parser (its strings and comments hold none). With
        /// ParamCheck on, it makes Params hold one parameter for each name the
        /// connection's command finds in it; parameters and macros kept by name keep their values.
        /// </summary>
        protected internal virtual void SQLChanged(object Sender)
        {
            if (FPrepared)
                UnPrepare();
            if (UsedConnection() != null)
                FMacros.SetParserClass(UsedConnection().GetICommandClass().GetParserClass());
            FMacros.Scan(FSQL.Text);
            if (!FParamCheck || UsedConnection() == null)
                return;
            if (FICommand == null)
                CreateICommand();
            TParamDescs ParamDescs = new TParamDescs();
            FICommand.ParseSQL(FSQL.Text, ParamDescs, false, "");
            for (int i = FParams.Count - 1; i >= 0; i--)
                if (ParamDescs.FindParam(FParams[i].Name) == null)
                    FParams.RemoveParam(FParams[i]);
            for (int i = 0; i < ParamDescs.Count; i++)
                if (FParams.FindParam(ParamDescs[i].GetName()) == null)
                    FParams.CreateParam(TFieldType.ftUnknown, ParamDescs[i].GetName(), TParamType.ptInput);
        }

        public void Free()
        {
            Dispose();
        }

        protected internal virtual TDAParams CreateParamsObject()
        {
            return new TDAParams(this);
        }

        protected internal virtual void CreateICommand()
        {
            TCustomDAConnection Connection = UsedConnection();
            if (Connection == null)
                throw new EDAError("Connection is not defined");
            SetICommand((TCRCommand)Connection.GetICommandClass().CreateInstance());
        }

        protected internal virtual void SetICommand(TCRCommand Value)
        {
            FICommand = Value;
            if (FICommand != null)
                FICommand.Component = this;
        }

        protected internal virtual TCustomDAConnection UsedConnection()
        {
            return FConnection;
        }

        protected internal virtual TDATransaction UsedTransaction()
        {
            if (FTransaction != null)
                return FTransaction;
            return FConnection != null ? FConnection.UsedTransaction() : null;
        }

        protected internal virtual TDAFieldTypeMap.FieldTypeMapFactory GetFieldTypeMapClass()
        {
            return TDAFieldTypeMap.FieldTypeMapFactory.Prototype;
        }

        protected internal virtual void AssignParam(TParamDesc ParamDesc, TDAParam Param)
        {
        }

        protected internal virtual void AssignParamDesc(TDAParam Param, TParamDesc ParamDesc)
        {
        }

        protected internal virtual void AssignParamValue(TParamDesc ParamDesc, TDAParam Param)
        {
        }

        protected internal virtual TDAParam FindResultParam()
        {
            return null;
        }

        protected internal virtual bool NeedRecreateProcCall()
        {
            return false;
        }

        protected internal virtual void SetStoredProcName(string StoredProcName)
        {
            FStoredProcName = StoredProcName ?? "";
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TCustomDASQL D = Dest as TCustomDASQL;
            if (D != null)
            {
                D.FConnection = FConnection;
                D.FTransaction = FTransaction;
                D.FSQL.Assign(FSQL);
                D.FParamCheck = FParamCheck;
                D.FAutoCommit = FAutoCommit;
            }
        }

        /// <summary>
        /// Connects when needed and hands the provider command its connection and transaction; a
        /// provider whose statements need a transaction gets one started (AutoCommit off too), as a
        /// dataset's BeginConnection does.
        /// </summary>
        protected internal virtual void BeginConnection()
        {
            if (FICommand == null)
                CreateICommand();
            TCustomDAConnection Connection = UsedConnection();
            if (!Connection.Connected)
                Connection.Connect();
            FICommand.SetConnection(Connection.FIConnection);
            TDATransaction Transaction = UsedTransaction();
            if (Transaction != null)
            {
                Transaction.CheckITransaction();
                if (Connection.NeedTransaction())
                    TDBAccessUtils.GainTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Transaction);
                FICommand.SetTransaction(Transaction.FITransaction);
            }
        }

        /// <summary>
        /// Runs the statement Iters times with its parameters, as a dataset's InternalExecute does:
        /// a prepared statement keeps its SQL; under AutoCommit a transaction it had to start is
        /// committed, one another statement started (a query's) is committed retaining; a COMMIT or
        /// ROLLBACK ends the active transaction (EndedBy).
        /// </summary>
        protected internal virtual void InternalExecute(int Iters)
        {
            TDATransaction Transaction = UsedTransaction();
            if (Transaction != null && Transaction.EndedBy(FinalSQL))
                return;
            bool Started = Transaction != null && !Transaction.Active;
            BeginConnection();
            if (!FPrepared)
                FICommand.SetSQL(FinalSQL);
            TCustomDADataSet.WriteParams(FICommand, FParams, FPrepared, GetFieldTypeMapClass());
            if (FBeforeExecute != null)
                FBeforeExecute(this);
            TCustomDADataSet.MonitorSQL(this, UsedConnection(), FinalSQL, FParams, Debug);
            FICommand.Execute(Iters);
            FRowsAffected = FICommand.RowsAffected;
            if (Transaction != null && Transaction.FImplicitlyStarted && Transaction.Active && UsedConnection().AutoCommit && FAutoCommit)
            {
                if (Started)
                    Transaction.Commit();
                else
                    Transaction.CommitRetaining();
            }
            if (FAfterExecute != null)
                FAfterExecute(this, true);
        }

        public void Execute()
        {
            InternalExecute(1);
        }

        public void Execute(int Iters)
        {
            InternalExecute(Iters);
        }

        /// <summary>
        /// Prepares the statement with its parameters; a transaction started for it is committed
        /// under AutoCommit, as a dataset's Prepare does.
        /// </summary>
        public virtual void Prepare()
        {
            TDATransaction Transaction = UsedTransaction();
            bool Started = Transaction != null && !Transaction.Active;
            BeginConnection();
            FICommand.SetSQL(FinalSQL);
            TCustomDADataSet.WriteParams(FICommand, FParams, false, GetFieldTypeMapClass());
            FICommand.Prepare();
            FPrepared = true;
            // the connection's Disconnect unprepares it
            UsedConnection().RegisterDataSet(this);
            if (Started && Transaction.FImplicitlyStarted && UsedConnection().AutoCommit && FAutoCommit)
                Transaction.Commit();
        }

        public virtual void UnPrepare()
        {
            if (FICommand != null)
                FICommand.Unprepare();
            FPrepared = false;
            if (UsedConnection() != null)
                UsedConnection().UnregisterDataSet(this);
        }

        public string FinalSQL
        {
            get
            {
                string Result = FSQL.Text;
                if (FMacros != null && FMacros.Count > 0)
                    FMacros.Expand(ref Result);
                ExpandFinalSQL(ref Result);
                return Result;
            }
        }

        public TStrings SQL { get { return FSQL; } set { FSQL.Assign(value); } }
        public TDAParams Params { get { return FParams; } set { FParams.Assign(value); } }
        public TMacros Macros { get { return FMacros; } set { FMacros.Assign(value); } }
        public TCustomDAConnection Connection { get { return FConnection; } set { if (FConnection != value) { if (FPrepared) UnPrepare(); FICommand = null; } FConnection = value; if (FSQL.Count > 0) SQLChanged(FSQL); } }
        public TDATransaction Transaction { get { return FTransaction; } set { FTransaction = value; } }
        public bool ParamCheck { get { return FParamCheck; } set { FParamCheck = value; } }
        public bool AutoCommit { get { return FAutoCommit; } set { FAutoCommit = value; } }
        public bool Prepared { get { return FPrepared; } set { if (value) Prepare(); else UnPrepare(); } }
        public int RowsAffected { get { return FRowsAffected; } }
    }

    /// <summary>
    /// SQL statements a dataset uses to write its changes (insert, update, delete, lock,
    /// refresh), indexed by TStatementType.
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TCustomDAUpdateSQL : Component
    {
        protected internal bool Disposed_;

        /// <summary>
        /// Delphi's destructor: the components deriving from this one override it and end with
        /// base.Dispose(), which runs Dispose(true).
        /// </summary>
        public new virtual void Dispose()
        {
            base.Dispose();
        }

        protected internal TCustomDADataSet FDataSet;
        protected internal TStrings[] FSQLText = new TStrings[16];

        public TCustomDAUpdateSQL() : this(null)
        {
        }

        public TCustomDAUpdateSQL(Component Owner) : base()
        {
            for (int i = 0; i < FSQLText.Length; i++)
                FSQLText[i] = new TStringList();
        }

        [System.Runtime.CompilerServices.IndexerName("SQL")]
        public TStrings this[TStatementType StatementType]
        {
            get { return FSQLText[(int)StatementType]; }
            set { FSQLText[(int)StatementType].Assign(value); }
        }

        public TCustomDADataSet DataSet { get { return FDataSet; } set { FDataSet = value; } }
    }

    /// <summary>
    /// Class reference type of the SQL monitors (MonitorClass) and the base of the monitor
    /// components, which watch the SQL a connection runs.
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TCustomDASQLMonitor : Component
    {
        protected internal bool Disposed_;

        /// <summary>
        /// Delphi's destructor: the components deriving from this one override it and end with
        /// base.Dispose(), which runs Dispose(true).
        /// </summary>
        public new virtual void Dispose()
        {
            UnregisterMonitor();
            base.Dispose();
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MonitorClass : TClass
        {
            public static MonitorClass Instance;

            static MonitorClass()
            {
                Instance = new MonitorClass();
            }

            public MonitorClass()
            {
                FInstanceTypeHandle = typeof(TCustomDASQLMonitor).TypeHandle;
            }
        }

        protected internal bool FActive = true;
        protected internal TMonitorOptions FOptions = (TMonitorOptions)15;
        protected internal TDATraceFlags FTraceFlags = (TDATraceFlags)1643;
        protected internal TOnSQLEvent FOnSQL;
        protected internal TDBMonitorOptions FDBMonitorOptions = new TDBMonitorOptions();

        public TCustomDASQLMonitor() : this(null)
        {
        }

        /// <summary>
        /// A new monitor watches from its creation (while Active) until it is disposed.
        /// </summary>
        public TCustomDASQLMonitor(Component Owner) : base()
        {
            RegisterMonitor();
            SetMonitor();
        }

        protected internal virtual void SetMonitor()
        {
        }

        public bool Active { get { return FActive; } set { FActive = value; } }
        public TDATraceFlags TraceFlags { get { return FTraceFlags; } set { FTraceFlags = value; } }
        public TOnSQLEvent OnSQL { get { return FOnSQL; } set { FOnSQL = value; } }
        public TMonitorOptions Options { get { return FOptions; } set { FOptions = value; } }

        public TDBMonitorOptions DBMonitorOptions
        {
            get { return FDBMonitorOptions; }
            set { if (value != null) value.AssignTo(FDBMonitorOptions); }
        }
    }

    /// <summary>
    /// Metadata component: the schema rows of a MetaDataKind (tables, columns, constraints,
    /// index columns...) under the given Restrictions, read through the provider's TCRMetaData.
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TDAMetaData : TMemDataSet
    {
        protected internal TCustomDAConnection FConnection;
        protected internal TDATransaction FTransaction;
        protected internal string FMetaDataKind = "";
        protected internal TStringList FRestrictions;
        protected internal TCRMetaData FIMetaData;

        public TDAMetaData() : this(null)
        {
        }

        public TDAMetaData(Component Owner) : base(Owner)
        {
            FRestrictions = new TStringList();
        }

        protected internal virtual TCustomDAConnection UsedConnection()
        {
            return FConnection;
        }

        protected internal virtual TDATransaction UsedTransaction()
        {
            if (FTransaction != null)
                return FTransaction;
            return FConnection != null ? FConnection.UsedTransaction() : null;
        }

        protected internal virtual void SetTransaction(TDATransaction Value)
        {
            FTransaction = Value;
        }

        protected internal virtual void BeginConnection()
        {
            TCustomDAConnection Connection = UsedConnection();
            if (Connection == null)
                throw new EDAError("Connection is not defined");
            if (!Connection.Connected)
                Connection.Connect();
            // a provider whose statements need a transaction gets one started, as a data set's does
            if (Connection.IsMultipleTransactionsSupported() && UsedTransaction() != null)
                TDBAccessUtils.GainTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, UsedTransaction());
        }

        /// <summary>
        /// Under AutoCommit, the transaction BeginConnection started is committed once no data set with a
        /// cursor open in it (one still opening too) uses it, as a data set's is on its close.
        /// </summary>
        protected internal virtual void EndConnection()
        {
            TCustomDADataSet.CommitUnused(UsedConnection(), UsedTransaction(), null);
        }

        /// <summary>
        /// Asks the provider's metadata object for the rows of MetaDataKind and shows them.
        /// </summary>
        protected internal override void OpenCursor(bool InfoQuery)
        {
            BeginConnection();
            // while open, a cursor of the connection's transaction, as a data set's (CommitUnused)
            UsedConnection().RegisterDataSet(this);
            if (FIMetaData == null)
            {
                FIMetaData = (TCRMetaData)UsedConnection().GetIMetaDataClass().CreateInstance();
            }
            SetIRecordSet(FIMetaData.GetMetaData(UsedConnection().FIConnection, UsedTransaction() != null ? UsedTransaction().FITransaction : null, FMetaDataKind, FRestrictions));
            // each kind has its own columns: the field definitions are those of these rows
            FieldDefs.Updated = false;
            base.OpenCursor(InfoQuery);
        }

        protected internal override void CloseCursor()
        {
            base.CloseCursor();
            UsedConnection()?.UnregisterDataSet(this);
            EndConnection();
        }

        public TCustomDAConnection Connection { get { return FConnection; } set { FConnection = value; } }
        public TDATransaction Transaction { get { return FTransaction; } set { SetTransaction(value); } }
        public string MetaDataKind { get { return FMetaDataKind; } set { FMetaDataKind = value ?? ""; } }
        public TStrings Restrictions { get { return FRestrictions; } set { FRestrictions.Assign(value); } }
    }

    /// <summary>
    /// Script component: runs a text of several statements, split by its processor.
    /// </summary>
    [TUnitName("Devart.Dac.DAScript")]
    public partial class TDAScript : Component
    {
        protected internal bool Disposed_;

        /// <summary>
        /// Delphi's destructor: the components deriving from this one override it and end with
        /// base.Dispose(), which runs Dispose(true).
        /// </summary>
        public new virtual void Dispose()
        {
            base.Dispose();
        }

        protected internal TStringList FSQL;
        protected internal TCustomDAConnection FConnection;
        protected internal TDATransaction FTransaction;
        protected internal TCustomDASQL FCommand;
        protected internal TDAScriptProcessor FProcessor;

        public TDAScript() : this(null)
        {
        }

        public TDAScript(Component Owner) : base()
        {
            FSQL = new TStringList();
        }

        protected internal virtual TCustomDASQL CreateCommand()
        {
            return FConnection != null ? FConnection.CreateSQL() : new TCustomDASQL(null);
        }

        protected internal virtual TDAScriptProcessor.ScriptProcessorClass GetProcessorClass()
        {
            return TDAScriptProcessor.ScriptProcessorClass._instance;
        }

        protected internal virtual void SetProcessor(TDAScriptProcessor Value)
        {
            FProcessor = Value;
        }

        protected internal TCustomDADataSet FStatementDataSet;

        /// <summary>
        /// Runs the statements of SQL one after another, as the processor of the connection's
        /// provider splits them; a failing statement raises its error, the statements before it done.
        /// </summary>
        public void Execute()
        {
            TCustomDAConnection Connection = UsedConnection();
            if (Connection == null)
                throw new EDAError("Connection is not defined");
            if (!Connection.Connected)
                Connection.Connect();
            if (FProcessor != null)
                FProcessor.Free();
            SetProcessor((TDAScriptProcessor)GetProcessorClass().CreateInstance(this));
            FStatementDataSet = FDataSet != null ? FDataSet : Connection.CreateDataSet();
            try
            {
                while (FProcessor.ExecuteNext())
                {
                }
            }
            finally
            {
                if (FStatementDataSet != FDataSet)
                    FStatementDataSet.Free();
                FStatementDataSet = null;
            }
        }

        /// <summary>
        /// Runs one statement through the script's data set, under the script's transaction: one
        /// that had to start its transaction commits it under the connection's AutoCommit (the data
        /// set's rule); with the script's AutoCommit the transaction is committed after each statement.
        /// </summary>
        protected internal virtual void ExecuteStatement(string SQL)
        {
            TCustomDADataSet DataSet = FStatementDataSet;
            DataSet.Close();
            DataSet.Connection = UsedConnection();
            if (FTransaction != null)
                DataSet.Transaction = FTransaction;
            DataSet.ParamCheck = FScanParams;
            DataSet.SQL.Text = SQL;
            DataSet.Execute();
            if (FAutoCommit)
                TDBAccessUtils.AutoCommitTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, DataSet.UsedTransaction(), true);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TDAScript D = Dest as TDAScript;
            if (D != null)
            {
                D.FSQL.Assign(FSQL);
                D.FConnection = FConnection;
                D.FTransaction = FTransaction;
            }
        }

        public TStrings SQL { get { return FSQL; } set { FSQL.Assign(value); } }
        public TCustomDAConnection Connection { get { return FConnection; } set { FConnection = value; } }
        public TDATransaction Transaction { get { return FTransaction; } set { FTransaction = value; } }
    }

    /// <summary>
    /// Dump component: writes tables as SQL statements and restores them.
    /// </summary>
    [TUnitName("Devart.Dac.DADump")]
    public partial class TDADump : Component
    {
        protected internal bool Disposed_;

        /// <summary>
        /// Delphi's destructor: the components deriving from this one override it and end with
        /// base.Dispose(), which runs Dispose(true).
        /// </summary>
        public new virtual void Dispose()
        {
            base.Dispose();
        }

        protected internal TStringList FSQL;
        protected internal TCustomDAConnection FConnection;
        protected internal string FTableNames = "";
        protected internal TDADumpProcessor FProcessor;

        public TDADump() : this(null)
        {
        }

        public TDADump(Component Owner) : base()
        {
            FSQL = new TStringList();
        }

        public TStrings SQL { get { return FSQL; } set { FSQL.Assign(value); } }
        public TCustomDAConnection Connection { get { return FConnection; } set { FConnection = value; } }
        public string TableNames { get { return FTableNames; } set { FTableNames = value ?? ""; } }
    }

    /// <summary>
    /// Class methods over a dump's internals (the DADump unit's helper class).
    /// </summary>
    [TUnitName("Devart.Dac.DADump")]
    public partial class TDADumpUtils
    {
        public static TDADumpProcessor GetProcessor(TDADump Obj)
        {
            return Obj.FProcessor;
        }
    }

    /// <summary>
    /// Class methods over an alerter's internals (the DAAlerter unit's helper class).
    /// </summary>
    [TUnitName("Devart.Dac.DAAlerter")]
    public partial class TDAAlerterUtils
    {
    }
}
