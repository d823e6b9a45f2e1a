/*
 * Declares the base types of the provider layer: connection, command, transaction, pool parameters
 * and table info. Most of them carry a nested class-reference type whose static Instance is
 * created first and whose static constructor then runs the owning type's own static constructor. A
 * TCRConnection builds its internal transaction through GetTransactionClass and registers itself
 * with it. It also builds its SQL info lazily from the command class its provider supplies.
 * Commands hold SQL text and parameter descriptions and track a cursor state that Prepare and
 * Unprepare move, while transactions keep their connections and an active flag. Many virtual
 * members are base defaults that return false, empty text or null, or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Connection of the provider layer (CRAccess unit): connection settings, the connected
    /// state, the internal transaction and the type mapping. The providers do the talking to the
    /// server in Connect and Disconnect.
    /// </summary>
    [TUnitName("Devart.Dac.CRAccess")]
    public abstract partial class TCRConnection : IDisposable
    {
        /// <summary>
        /// Class reference for TCRConnection: its static constructor creates the shared Instance
        /// and then forces TCRConnection's static constructor, which in turn initialises the
        /// CRAccess unit.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ConnectionClass : DelphiClassRef
        {
            public static ConnectionClass Instance;

            static ConnectionClass()
            {
                Instance = new ConnectionClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRConnection).TypeHandle);
            }

            public ConnectionClass()
            {
                FInstanceTypeHandle = typeof(TCRConnection).TypeHandle;
            }
        }

        /// <summary>
        /// Only a flag: SetConnected and GetConnected read and write it, and nothing in this class
        /// opens or closes a server link.
        /// </summary>
        protected internal bool FConnected;
        /// <summary>
        /// Text settings start as empty strings, and their setters turn null into empty, so through
        /// the setters and properties they are never null.
        /// </summary>
        protected internal string FUsername = "";
        protected internal string FPassword = "";
        protected internal string FServer = "";
        protected internal string FDatabase = "";
        protected internal int FPort;
        protected internal bool FAutoCommit = true;
        protected internal bool FConvertEOL;
        /// <summary>
        /// Starts true and is what CheckIsValid returns in the base.
        /// </summary>
        protected internal bool FIsValid = true;
        protected internal bool FNativeConnection = true;
        protected internal TSortType FDefaultSortType = TSortType.stCaseSensitive;
        /// <summary>
        /// Created in the constructor and owned by the connection: Dispose frees it together with
        /// the type map.
        /// </summary>
        protected internal TCRTransaction FInternalTransaction;
        protected internal TCRMapRules FDataTypeMap;
        protected internal TSQLInfo FSQLInfo;
        protected internal object FComponent;
        protected internal TErrorProc FOnError;
        /// <summary>
        /// When set, ReturnToPool hands the connection to this pool instead of disconnecting it.
        /// </summary>
        protected internal TCRConnectionPool FPool;
        protected internal int FPoolVersion;
        protected internal bool Disposed_;

        /// <summary>
        /// Runs the CRAccess unit's static constructor before any connection is created.
        /// </summary>
        static TCRConnection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
        }

        public TCRConnection()
        {
            // The transaction type comes from the virtual GetTransactionClass, so a derived
            // override runs here from the base constructor, before the derived constructor's body
            // has run.
            FInternalTransaction = (TCRTransaction)GetTransactionClass().CreateInstance();
            // The connection registers itself, so its internal transaction lists it as its first
            // connection.
            FInternalTransaction.AddConnection(this);
            FDataTypeMap = new TCRMapRules();
        }

        public virtual void Dispose()
        {
            // Guarded by Disposed_, so a second Dispose or Free does not free the transaction and
            // type map again.
            if (!Disposed_)
            {
                if (FInternalTransaction != null)
                    FInternalTransaction.Free();
                if (FDataTypeMap != null)
                    FDataTypeMap.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }

        /// <summary>
        /// Each provider names its command class; CreateSQLInfo takes both the SQL info factory and
        /// the parser class from it.
        /// </summary>
        public abstract TCRCommand.CommandClass GetCommandClass();

        public virtual TCRTransaction.TransactionClass GetTransactionClass()
        {
            return TCRTransaction.TransactionClass.Instance;
        }

        public virtual TSQLInfo CreateSQLInfo()
        {
            TCRCommand.CommandClass CommandClass = GetCommandClass();
            // The SQL info is built by the command class's factory around that class's parser, so
            // overriding those two methods on a command class changes what SQLInfo returns.
            return (TSQLInfo)CommandClass.GetSQLInfoClass().CreateInstance(CommandClass.GetParserClass());
        }

        public TSQLInfo SQLInfo
        {
            get
            {
                // Built on the first read and kept, so later reads return the same object.
                if (FSQLInfo == null)
                    FSQLInfo = CreateSQLInfo();
                return FSQLInfo;
            }
        }

        public virtual void Connect(string ConnectString)
        {
        }

        public abstract void Disconnect();

        /// <summary>
        /// Copies login and behaviour settings and the error handler, but not the connected state,
        /// validity, pool, component, type map or BCD flags, so the copy still has to connect.
        /// </summary>
        public virtual void Assign(TCRConnection Source)
        {
            FUsername = Source.FUsername;
            FPassword = Source.FPassword;
            FServer = Source.FServer;
            FDatabase = Source.FDatabase;
            FPort = Source.FPort;
            FAutoCommit = Source.FAutoCommit;
            FConvertEOL = Source.FConvertEOL;
            FDefaultSortType = Source.FDefaultSortType;
            FOnError = Source.FOnError;
        }

        public virtual void AssignConnect(TCRConnection Source)
        {
        }

        public virtual bool CheckIsValid()
        {
            return FIsValid;
        }

        public virtual bool CanChangeDatabase()
        {
            return true;
        }

        public virtual string GetServerVersion()
        {
            return "";
        }

        public virtual string GetServerVersionFull()
        {
            return "";
        }

        public virtual string GetClientVersion()
        {
            return "";
        }

        /// <summary>
        /// Passes an error to the OnError handler, which may clear Fail to ignore it.
        /// </summary>
        public virtual void DoError(Exception E, ref bool Fail)
        {
            // Without a handler, Fail keeps the value the caller passed in.
            if (FOnError != null)
            {
                bool Reconnect = false, Reexecute = false;
                TConnLostCause ConnLostCause = TConnLostCause.clUnknown;
                // The handler gets false for reconnect and re-execute, a fixed 0 and an unknown
                // cause; whatever it writes back to those is dropped, and only Fail returns to the
                // caller.
                FOnError(E, ref Fail, ref Reconnect, ref Reexecute, 0, ref ConnLostCause);
            }
        }

        public virtual void ReturnToPool()
        {
            // A pooled connection is handed to its pool's PutConnection; one without a pool is
            // disconnected.
            if (FPool != null)
                FPool.PutConnection(this);
            else
                Disconnect();
        }

        /// <summary>
        /// False tells the caller that the property code was not handled here.
        /// </summary>
        public virtual bool SetProp(int Prop, object Value)
        {
            return false;
        }

        public virtual bool GetProp(int Prop, out object Value)
        {
            Value = null;
            return false;
        }

        public bool GetConnected()
        {
            return FConnected;
        }

        public void SetConnected(bool Value)
        {
            FConnected = Value;
        }

        public TCRTransaction GetInternalTransaction()
        {
            return FInternalTransaction;
        }

        public bool GetInTransaction()
        {
            // False when there is no internal transaction; otherwise the transaction's active
            // flag.
            return FInternalTransaction != null && FInternalTransaction.GetInTransaction();
        }

        public void SetUsername(string Value) { FUsername = Value ?? ""; }
        public void SetPassword(string Value) { FPassword = Value ?? ""; }
        public void SetServer(string Value) { FServer = Value ?? ""; }
        public void SetDatabase(string Value) { FDatabase = Value ?? ""; }

        /// <summary>
        /// Setters go through the Set methods, so assigning null stores an empty string.
        /// </summary>
        public string Username { get { return FUsername; } set { SetUsername(value); } }
        public string Password { get { return FPassword; } set { SetPassword(value); } }
        public string Server { get { return FServer; } set { SetServer(value); } }
        public string Database { get { return FDatabase; } set { SetDatabase(value); } }
        public bool AutoCommit { get { return FAutoCommit; } set { FAutoCommit = value; } }
        public bool IsValid { get { return FIsValid; } set { FIsValid = value; } }
        public TCRMapRules DataTypeMap { get { return FDataTypeMap; } }
        public object Component { get { return FComponent; } set { FComponent = value; } }
        public TCRConnectionPool Pool { get { return FPool; } set { FPool = value; } }
        public int PoolVersion { get { return FPoolVersion; } set { FPoolVersion = value; } }
        public TErrorProc OnError { get { return FOnError; } set { FOnError = value; } }
        protected internal bool FEnableBCD;
        protected internal bool FEnableFMTBCD;
        public bool EnableBCD { get { return FEnableBCD; } set { FEnableBCD = value; } }
        public bool EnableFMTBCD { get { return FEnableFMTBCD; } set { FEnableFMTBCD = value; } }
    }

    /// <summary>
    /// Raised by a provider when the connection is lost and the operation is to be retried.
    /// </summary>
    public class EFailOver : Exception
    {
    }

    /// <summary>
    /// Command of the provider layer: SQL text, parameter descriptions, the connection and
    /// transaction it runs on and its cursor state. Providers prepare and execute it.
    /// </summary>
    [TUnitName("Devart.Dac.CRAccess")]
    public abstract partial class TCRCommand : IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CommandClass : DelphiClassRef
        {
            public static CommandClass Instance;

            static CommandClass()
            {
                Instance = new CommandClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRCommand).TypeHandle);
            }

            public CommandClass()
            {
                FInstanceTypeHandle = typeof(TCRCommand).TypeHandle;
            }

            public virtual TCRMapRules.MapRulesClass GetMapRulesClass()
            {
                return TCRMapRules.MapRulesClass.Instance;
            }

            public virtual TSQLInfo.SQLInfoFactory GetSQLInfoClass()
            {
                return TSQLInfo.SQLInfoFactory.Prototype;
            }

            public virtual TSQLParser.SqlParserClass GetParserClass()
            {
                return TSQLParser.SqlParserClass.Instance;
            }
        }

        /// <summary>
        /// The connection supplies SQLInfo; without one, the SQLInfo property builds a fresh
        /// default one on each read.
        /// </summary>
        protected internal TCRConnection FConnection;
        protected internal TCRTransaction FTransaction;
        /// <summary>
        /// SetSQL sets both texts to the same value, null giving empty; FSQL is what the SQL
        /// property returns.
        /// </summary>
        protected internal string FSQL = "";
        protected internal string FUserSQL = "";
        protected internal TParamDescs FParams;
        protected internal bool FAutoCommit = true;
        protected internal bool FScanParams = true;
        protected internal bool FEnableBCD;
        protected internal bool FEnableFMTBCD;
        public bool EnableBCD { get { return FEnableBCD; } set { FEnableBCD = value; } }
        public bool EnableFMTBCD { get { return FEnableFMTBCD; } set { FEnableFMTBCD = value; } }
        /// <summary>
        /// Starts inactive; Prepare moves it to prepared and Unprepare back to inactive.
        /// </summary>
        protected internal TCursorState FCursorState = TCursorState.csInactive;
        protected internal TAfterExecuteEvent FAfterExecute;
        protected internal object FComponent;
        protected internal int FRowsAffected;
        protected internal bool Disposed_;

        static TCRCommand()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRAccess).TypeHandle);
        }

        public TCRCommand()
        {
            // The parameter list exists from construction on and is disposed with the command.
            FParams = new TParamDescs();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Guarded by Disposed_, so the parameter list is disposed only once.
                FParams.Dispose();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }

        public virtual TParamDesc.SelfClass GetParamDescType()
        {
            return TParamDesc.SelfClass.Instance;
        }

        public virtual TParamDesc AddParam()
        {
            // The parameter type comes from the virtual GetParamDescType, so a derived parameter
            // class can be created, appended and returned for the caller to fill.
            TParamDesc Result = (TParamDesc)GetParamDescType().CreateInstance();
            FParams.Add(Result);
            return Result;
        }

        /// <summary>What a provider's Prepare ends with: the statement is prepared.</summary>
        public virtual void Prepare()
        {
            SetCursorState(TCursorState.csPrepared);
        }

        public virtual void Unprepare()
        {
            SetCursorState(TCursorState.csInactive);
        }

        /// <summary>
        /// Returns false in the base even after Prepare has set the cursor state to prepared;
        /// GetCursorState reports the state the base tracks.
        /// </summary>
        public virtual bool GetPrepared()
        {
            return false;
        }

        public abstract void Execute(int Iters = 1);

        public virtual void BreakExec()
        {
        }

        public virtual TCursorState GetCursorState()
        {
            return FCursorState;
        }

        public virtual void SetCursorState(TCursorState Value)
        {
            FCursorState = Value;
        }

        public virtual TCRCursor GetCursor()
        {
            return null;
        }

        public virtual void SetCursor(TCRCursor Value)
        {
        }

        public virtual void SetConnection(TCRConnection Value)
        {
            FConnection = Value;
        }

        public TCRConnection GetConnection()
        {
            return FConnection;
        }

        public virtual void SetTransaction(TCRTransaction Value)
        {
            FTransaction = Value;
        }

        public TCRTransaction GetTransaction()
        {
            return FTransaction;
        }

        public virtual void SetSQL(string Value)
        {
            // Null becomes empty, and the user text and the running text are set to the same
            // value.
            FUserSQL = Value ?? "";
            FSQL = FUserSQL;
        }

        public virtual string ParseSQL(string SQL, TParamDescs Params, bool ReplaceAll, string RenamePrefix)
        {
            return SQL;
        }

        public virtual string CreateProcCall(string Name, bool NeedDescribe, bool IsQuery)
        {
            return Name;
        }

        public virtual bool SetProp(int Prop, object Value)
        {
            return false;
        }

        public virtual bool GetProp(int Prop, out object Value)
        {
            Value = null;
            return false;
        }

        public TSQLInfo SQLInfo
        {
            // Without a connection, a new TSQLInfo with the default SQL parser is built on every
            // read, so changes made to it are not kept.
            get { return FConnection != null ? FConnection.SQLInfo : new TSQLInfo(TSQLParser.SqlParserClass.Instance); }
        }

        public TParamDescs Params
        {
            get { return FParams; }
            // Replacing the list means Dispose and ClearParams then act on the new list, not on
            // the one made in the constructor.
            set { FParams = value; }
        }

        protected internal bool FExecuting;
        protected internal bool FQuoteNames;
        public bool Executing { get { return FExecuting; } set { FExecuting = value; } }

        public virtual void ClearParams()
        {
            FParams.Clear();
        }

        public string SQL
        {
            get { return FSQL; }
            set { SetSQL(value); }
        }

        public object Component
        {
            get { return FComponent; }
            set { FComponent = value; }
        }

        public int RowsAffected
        {
            get { return FRowsAffected; }
        }

        public TAfterExecuteEvent AfterExecute
        {
            get { return FAfterExecute; }
            set { FAfterExecute = value; }
        }
    }

    /// <summary>
    /// Transaction of the provider layer over one or more connections.
    /// </summary>
    [TUnitName("Devart.Dac.CRAccess")]
    public partial class TCRTransaction : IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TransactionClass : DelphiClassRef
        {
            public static TransactionClass Instance;

            static TransactionClass()
            {
                Instance = new TransactionClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRTransaction).TypeHandle);
            }

            public TransactionClass()
            {
                FInstanceTypeHandle = typeof(TCRTransaction).TypeHandle;
            }
        }

        /// <summary>
        /// Each connection appears at most once, because AddConnection skips one already listed.
        /// </summary>
        protected internal List<TCRConnection> FConnections = new List<TCRConnection>();
        /// <summary>
        /// Only a flag in the base: StartTransaction sets it, Commit and Rollback clear it, and
        /// GetInTransaction reports it.
        /// </summary>
        protected internal bool FActive;
        protected internal TCRIsolationLevel FIsolationLevel;
        protected internal bool FReadOnly;
        protected internal object FComponent;
        protected internal TErrorProc FOnError;
        protected internal bool Disposed_;

        public TCRTransaction()
        {
        }

        public virtual void Dispose()
        {
            // Only marks the transaction disposed; its connection list is left as it is.
            Disposed_ = true;
        }

        public void Free()
        {
            Dispose();
        }

        public virtual bool AddConnection(TCRConnection Connection)
        {
            // A duplicate returns false and leaves the list unchanged.
            if (FConnections.Contains(Connection))
                return false;
            FConnections.Add(Connection);
            return true;
        }

        public virtual bool RemoveConnection(TCRConnection Connection)
        {
            // True only if the connection was in the list.
            return FConnections.Remove(Connection);
        }

        public TCRConnection GetConnection(int Index)
        {
            // Index runs from 0 to ConnectionsCount - 1; any other index makes the list throw
            // ArgumentOutOfRangeException.
            return FConnections[Index];
        }

        public int ConnectionsCount
        {
            get { return FConnections.Count; }
        }

        public virtual void StartTransaction()
        {
            FActive = true;
        }

        public virtual void Commit()
        {
            FActive = false;
        }

        public virtual void Rollback()
        {
            FActive = false;
        }

        public virtual void CommitRetaining()
        {
            // Ends the transaction and starts a new one, so GetInTransaction is still true
            // afterwards; overrides of Commit and StartTransaction run in that order.
            Commit();
            StartTransaction();
        }

        public virtual void RollbackRetaining()
        {
            Rollback();
            StartTransaction();
        }

        /// <summary>
        /// The savepoint methods do nothing in the base.
        /// </summary>
        public virtual void Savepoint(string Name)
        {
        }

        public virtual void ReleaseSavepoint(string Name)
        {
        }

        public virtual void RollbackToSavepoint(string Name)
        {
        }

        public virtual bool GetInTransaction()
        {
            return FActive;
        }

        /// <summary>
        /// Takes over the state of the transaction of the connection this one shares.
        /// </summary>
        public virtual void AssignConnect(TCRTransaction Source)
        {
            // A null source gives an inactive transaction; otherwise only the active flag is
            // copied.
            FActive = Source != null && Source.FActive;
        }

        public virtual bool SetProp(int Prop, object Value)
        {
            return false;
        }

        public virtual bool GetProp(int Prop, out object Value)
        {
            Value = null;
            return false;
        }

        public TCRIsolationLevel IsolationLevel { get { return FIsolationLevel; } set { FIsolationLevel = value; } }
        public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; } }
        public object Component { get { return FComponent; } set { FComponent = value; } }
        public TErrorProc OnError { get { return FOnError; } set { FOnError = value; } }
    }

    /// <summary>
    /// Settings a connection is opened with; the pool manager keeps one pool per distinct set.
    /// </summary>
    [TUnitName("Devart.Dac.CRConnectionPool")]
    public partial class TCRConnectionParameters : MarshalByRefObject, IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ConnectionParametersClass : DelphiClassRef
        {
            public static ConnectionParametersClass Instance;

            static ConnectionParametersClass()
            {
                Instance = new ConnectionParametersClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRConnectionParameters).TypeHandle);
            }

            public ConnectionParametersClass()
            {
                FInstanceTypeHandle = typeof(TCRConnectionParameters).TypeHandle;
            }

            public override object CreateInstance()
            {
                return CreateOf();
            }
        }

        /// <summary>
        /// Pool bounds default to 0 and 100.
        /// </summary>
        public int MinPoolSize;
        public int MaxPoolSize = 100;
        public int ConnectionLifeTime;
        public bool Validate;
        public string Username = "";
        public string Password = "";
        public string Server = "";
        public TErrorProc OnError;
        protected internal bool Disposed_;

        public TCRConnectionParameters()
        {
        }

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            Dispose();
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            // A destination of any other type is left untouched without error.
            TCRConnectionParameters D = Dest as TCRConnectionParameters;
            if (D == null)
                return;
            D.MinPoolSize = MinPoolSize;
            D.MaxPoolSize = MaxPoolSize;
            D.ConnectionLifeTime = ConnectionLifeTime;
            D.Validate = Validate;
            D.Username = Username;
            D.Password = Password;
            D.Server = Server;
            D.OnError = OnError;
        }

        public void Assign(TCRConnectionParameters Source)
        {
            // The source's virtual AssignTo does the copy, so a derived source type can copy its
            // own extra fields as well.
            Source.AssignTo(this);
        }

        public virtual bool Equals(TCRConnectionParameters Obj)
        {
            // Sets match only if they have the same runtime type, user and server compare ignoring
            // case, the password compares exactly, and OnError is not compared; e.g. server "DB1"
            // with user "sa" equals server "db1" with user "SA" when password and pool settings
            // match.
            return Obj != null && Obj.GetType() == GetType() && MinPoolSize == Obj.MinPoolSize && MaxPoolSize == Obj.MaxPoolSize
                && ConnectionLifeTime == Obj.ConnectionLifeTime && Validate == Obj.Validate
                && string.Equals(Username, Obj.Username, StringComparison.OrdinalIgnoreCase)
                && Password == Obj.Password && string.Equals(Server, Obj.Server, StringComparison.OrdinalIgnoreCase);
        }

        public virtual string ConnectParamsToString()
        {
            // E.g. server "db1" and user "sa" give "Server=db1;User ID=sa"; the password is left
            // out.
            return string.Format("Server={0};User ID={1}", Server, Username);
        }

        public virtual bool SetProp(int Prop, object Value)
        {
            return false;
        }

        public string AsString
        {
            get { return ConnectParamsToString(); }
        }
    }

    /// <summary>
    /// Table of a query (name, alias) that the record set's fields come from.
    /// </summary>
    [TUnitName("Devart.Dac.CRAccess")]
    public partial class TCRTableInfo
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TableInfoClassBase : DelphiClassRef
        {
            public static TableInfoClassBase Instance;

            /// <summary>
            /// Unlike the other class references here, this one does not run TCRTableInfo's static
            /// constructor.
            /// </summary>
            static TableInfoClassBase()
            {
                Instance = new TableInfoClassBase();
            }

            public TableInfoClassBase()
            {
                FInstanceTypeHandle = typeof(TCRTableInfo).TypeHandle;
            }

            /// <summary>
            /// TCRTablesInfo.Add passes itself as the owner.
            /// </summary>
            public virtual object CreateInstance(TCRTablesInfo Owner)
            {
                return CreateOf(Owner);
            }
        }

        protected internal TCRTablesInfo FOwner;
        protected internal string FTableName = "";
        protected internal string FTableAlias = "";
        /// <summary>
        /// Position in the owner's list, set by TCRTablesInfo.Add.
        /// </summary>
        protected internal int FIndex;
        protected internal bool FIsView;

        public TCRTableInfo(TCRTablesInfo Owner)
        {
            FOwner = Owner;
        }

        public virtual string GetTableNameFull()
        {
            return FTableName;
        }

        public virtual void SetTableNameFull(string Value)
        {
            FTableName = Value ?? "";
        }

        /// <summary>
        /// Name and alias setters turn null into empty, so both stay comparable with string.Equals.
        /// </summary>
        public string TableName { get { return FTableName; } set { FTableName = value ?? ""; } }
        public string TableAlias { get { return FTableAlias; } set { FTableAlias = value ?? ""; } }
        public string TableNameFull { get { return GetTableNameFull(); } set { SetTableNameFull(value); } }
        public int Index { get { return FIndex; } set { FIndex = value; } }
        public bool IsView { get { return FIsView; } set { FIsView = value; } }
    }

    [TUnitName("Devart.Dac.CRAccess")]
    public partial class TCRTablesInfo : IDisposable
    {
        protected internal TCRTableInfo.TableInfoClassBase FTableInfoClassBase;
        protected internal List<TCRTableInfo> FList = new List<TCRTableInfo>();

        public TCRTablesInfo(TCRTableInfo.TableInfoClassBase TableInfoClassBase)
        {
            // A null class reference falls back to the base TCRTableInfo class.
            FTableInfoClassBase = TableInfoClassBase ?? TCRTableInfo.TableInfoClassBase.Instance;
        }

        public int Count
        {
            get { return FList.Count; }
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public TCRTableInfo this[int Index]
        {
            get { return FList[Index]; }
        }

        public TCRTableInfo Add()
        {
            TCRTableInfo Result = (TCRTableInfo)FTableInfoClassBase.CreateInstance(this);
            // The index is the count before adding, so tables get 0, 1, 2 in the order they are
            // added.
            Result.Index = FList.Count;
            FList.Add(Result);
            return Result;
        }

        /// <summary>
        /// The table of that name; else one the SQL names qualified (db.table, schema.table),
        /// as the server's bare name of a column's table finds it.
        /// </summary>
        public TCRTableInfo FindByName(string TableName)
        {
            // An exact name wins over a qualified one: with "orders" and "sales.orders" both
            // listed, a search for orders returns "orders", wherever it stands in the list; case
            // is ignored unless CaseSensitive is set.
            for (int i = 0; i < FList.Count; i++)
                if (string.Equals(FList[i].TableName, TableName, FCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
                    return FList[i];
            // The leading dot keeps "myorders" from matching orders; the first qualified match in
            // list order is returned, and null means no table matched.
            for (int i = 0; i < FList.Count; i++)
                if (FList[i].TableName.EndsWith("." + TableName, FCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
                    return FList[i];
            return null;
        }

        public TCRTableInfo FindByAlias(string TableAlias)
        {
            // Aliases default to empty, so searching for an empty alias returns the first table
            // whose alias was never set.
            for (int i = 0; i < FList.Count; i++)
                if (string.Equals(FList[i].TableAlias, TableAlias, FCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
                    return FList[i];
            return null;
        }

        protected internal bool FCaseSensitive;
        public bool CaseSensitive { get { return FCaseSensitive; } set { FCaseSensitive = value; } }
        protected internal int FUpdateCount;
        /// <summary>
        /// BeginUpdate and EndUpdate only raise and lower FUpdateCount, so calls must be paired for
        /// it to return to zero.
        /// </summary>
        public void BeginUpdate() { FUpdateCount++; }
        public void EndUpdate() { FUpdateCount--; }

        public void Clear()
        {
            FList.Clear();
        }

        public void Dispose()
        {
            // Disposing only empties the list; the table info objects themselves are not disposed.
            Clear();
        }

        public void Free()
        {
            Dispose();
        }

        public TCRTableInfo.TableInfoClassBase TableInfoClassBase
        {
            get { return FTableInfoClassBase; }
        }
    }

    public partial class TCRRecordSet
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class RecordSetClass : TMemData.MemDataFactory
        {
            /// <summary>
            /// The new keyword hides the base factory's Instance, so this field and the one of
            /// TMemData.MemDataFactory are different fields.
            /// </summary>
            public static new RecordSetClass Instance;

            static RecordSetClass()
            {
                Instance = new RecordSetClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRRecordSet).TypeHandle);
            }

            public RecordSetClass()
            {
                FInstanceTypeHandle = typeof(TCRRecordSet).TypeHandle;
                // TData's class reference is recorded as the parent of this class reference.
                FClassParent = TData.MetaClass.Instance;
            }

            /// <summary>
            /// Another way to read the same Instance.
            /// </summary>
            public static RecordSetClass _instance { get { return Instance; } }

            public override object CreateInstance()
            {
                return CreateOf();
            }
        }

        protected internal TCRMapRules FDataTypeMap;
        protected internal TCREncryptor FEncryptor;
    }

    public partial class TSQLParser
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class SqlParserClass : TParser.ParserClass
        {
            public static new SqlParserClass Instance;

            static SqlParserClass()
            {
                Instance = new SqlParserClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLParser).TypeHandle);
            }

            public SqlParserClass()
            {
                FInstanceTypeHandle = typeof(TSQLParser).TypeHandle;
                // The parent in the class-reference chain is the base parser's class reference.
                FClassParent = TParser.ParserClass.Instance;
            }
        }
    }
}
