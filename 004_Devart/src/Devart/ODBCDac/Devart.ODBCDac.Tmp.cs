/*
 * Adapts the shared data-access base classes to ODBC: a metadata argument holder, a transaction, a
 * data source enumerator with its factory, and a loader. The transaction drives the first
 * connection in its list through raw ODBC calls: it sets isolation and turns autocommit off to
 * begin, and ends with SQLEndTran followed by turning autocommit back on. The enumerator lazily
 * gets and initialises a shared ODBC environment, then walks the data source names into a string
 * list. Each static constructor forces its unit's class constructor to run, so unit-level setup
 * happens before any of these types is used.
 */
namespace Devart.ODBCDac {
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Devart.Dac;
    using Devart.Dac.Units;
    using Devart.ODBCDac.Units;
    
    [TUnitName("Devart.ODBCDac.ODBCClassesUni")]
    public partial class TMetaDataArgs {
        
        /// <summary>
        /// Catalog, schema, object and column names form the filter for an ODBC catalog query, with
        /// ObjectType narrowing the kind of object.
        /// </summary>
        public string CatalogName;
        
        public string SchemaName;
        
        public string ObjectName;
        
        public string ObjectType;
        
        public string ColumnName;
        
        /// <summary>
        /// Param1 to Param3 are extra small integer arguments; nothing here gives them a fixed
        /// meaning.
        /// </summary>
        public short Param1;
        
        public short Param2;
        
        public short Param3;
        
        public void Free() {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(DelphiClassRef))]
        public DelphiClassRef ClassType() {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// The class-level helpers below all take the factory as Self, cast it to DelphiClassRef
        /// and pass it to TObjectHelper, so they answer for the class rather than for an instance.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(MetaDataArgsFactory Self) {
            return TObjectHelper.ClassName((DelphiClassRef)Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(MetaDataArgsFactory Self, [In()] string Name) {
            return TObjectHelper.ClassNameIs((DelphiClassRef)Self, Name);
        }
        
        [TMethodAttribute(4u)]
        [return: TAliasType(typeof(DelphiClassRef))]
        public static DelphiClassRef ClassParent(MetaDataArgsFactory Self) {
            return TObjectHelper.ClassParent((DelphiClassRef)Self);
        }
        
        [TMethodAttribute(4u)]
        public static Type ClassInfo(MetaDataArgsFactory Self) {
            return TObjectHelper.ClassInfo((DelphiClassRef)Self);
        }
        
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(MetaDataArgsFactory Self, DelphiClassRef AClass) {
            return TObjectHelper.InheritsFrom((DelphiClassRef)Self, AClass);
        }
        
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(MetaDataArgsFactory Self, [In()] string AName) {
            return TObjectHelper.MethodAddress((DelphiClassRef)Self, AName);
        }
        
        [TMethodAttribute(4u)]
        public static string MethodName(MetaDataArgsFactory Self, MemberInfo ACode) {
            return TObjectHelper.MethodName((DelphiClassRef)Self, ACode);
        }
        
        public object FieldAddress([In()] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
        static TMetaDataArgs() {
            RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
        }
        
        public TMetaDataArgs() {
        }
    }
    
    [TUnitName("Devart.ODBCDac.ODBCClassesUni")]
    public partial class TODBCTransaction : TCRTransaction {
        
        public override void StartTransaction() {
            // Only FConnections[0] is used by every method here, so an empty list fails before
            // anything is indexed.
            if ((this.FConnections.Count == 0)) {
                throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SNoConnectionsInTransaction"));
            }
            TODBCConnection Connection = (this.FConnections[0] as TODBCConnection);
            if (!(Connection.GetConnected())) {
                throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionInTransactionNotActive"));
            }
            int IsolationLevel = 0;
            // Maps the framework level onto the ODBC isolation value, for example ilRepeatableRead
            // gives 4; ilIsolated and ilSnapshot share 8, and any other level throws before any
            // connection attribute is changed.
            switch (this.FIsolationLevel) {
                case TCRIsolationLevel.ilReadUnCommitted:
                    IsolationLevel = 1;
                    break;
                case TCRIsolationLevel.ilReadCommitted:
                    IsolationLevel = 2;
                    break;
                case TCRIsolationLevel.ilRepeatableRead:
                    IsolationLevel = 4;
                    break;
                case TCRIsolationLevel.ilIsolated:
                case TCRIsolationLevel.ilSnapshot:
                    IsolationLevel = 8;
                    break;
                default:
                    throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SUnsupportedIsolationLevel"));
            }
            // Isolation is set while autocommit is still on, and only then is autocommit switched
            // off to open the transaction; if either Check throws, FActive stays false.
            Connection.Check(Connection.Cli.SQLSetConnectAttrInt(Connection.FSQLHDbc, ODBCConsts.SQL_ATTR_TXN_ISOLATION, IsolationLevel, 0));
            Connection.Check(Connection.Cli.SQLSetConnectAttrInt(Connection.FSQLHDbc, ODBCConsts.SQL_ATTR_AUTOCOMMIT, ODBCConsts.SQL_AUTOCOMMIT_OFF, 0));
            this.FActive = true;
            // FNativeTransaction tells Commit and Rollback that the ODBC transaction must be ended
            // and autocommit restored.
            this.FNativeTransaction = true;
        }
        
        public override void Commit() {
            // CheckActive comes before indexing FConnections, so calling this on an inactive
            // transaction fails through that check.
            this.CheckActive();
            TODBCConnection Connection = (this.FConnections[0] as TODBCConnection);
            if (this.FNativeTransaction) {
                // The handle type 2 and the FSQLHDbc connection handle make this end the
                // transaction on that one connection only.
                Connection.Check(Connection.Cli.SQLEndTran(2, Connection.FSQLHDbc, ODBCConsts.SQL_COMMIT));
                Connection.Check(Connection.Cli.SQLSetConnectAttrInt(Connection.FSQLHDbc, ODBCConsts.SQL_ATTR_AUTOCOMMIT, ODBCConsts.SQL_AUTOCOMMIT_ON, 0));
            }
            // FActive is cleared even when FNativeTransaction is false, so no ODBC call is made in
            // that case.
            this.FActive = false;
        }
        
        public override void Rollback() {
            this.CheckActive();
            TODBCConnection Connection = (this.FConnections[0] as TODBCConnection);
            if (this.FNativeTransaction) {
                Connection.Check(Connection.Cli.SQLEndTran(2, Connection.FSQLHDbc, ODBCConsts.SQL_ROLLBACK));
                Connection.Check(Connection.Cli.SQLSetConnectAttrInt(Connection.FSQLHDbc, ODBCConsts.SQL_ATTR_AUTOCOMMIT, ODBCConsts.SQL_AUTOCOMMIT_ON, 0));
            }
            // As in Commit, autocommit is restored before the transaction is marked inactive, and
            // a failing Check leaves FActive true.
            this.FActive = false;
        }
        
        public override void Savepoint([In()] string Name) {
            this.CheckActive();
            TODBCConnection Connection = (this.FConnections[0] as TODBCConnection);
            // The name is appended unchanged to the SQL text, so it must already be a valid
            // identifier for the server; the same holds for the two methods below.
            Connection.ExecSQL(("SAVEPOINT " + Name));
        }
        
        public override void ReleaseSavepoint([In()] string Name) {
            this.CheckActive();
            TODBCConnection Connection = (this.FConnections[0] as TODBCConnection);
            Connection.ExecSQL(("RELEASE SAVEPOINT " + Name));
        }
        
        public override void RollbackToSavepoint([In()] string Name) {
            this.CheckActive();
            TODBCConnection Connection = (this.FConnections[0] as TODBCConnection);
            Connection.ExecSQL(("ROLLBACK TO SAVEPOINT " + Name));
        }
        
        static TODBCTransaction() {
            RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
        }
        
        public TODBCTransaction() {
        }
    }
    
    [TUnitName("Devart.ODBCDac.ODBCServicesUni")]
    public partial class TODBCServerEnumerator : TCRServerEnumerator, IDisposable {
        
        /// <summary>
        /// Left null until GetServerList first needs it, then kept for later calls.
        /// </summary>
        internal IODBCEnvironment FODBCEnv;
        
        protected internal bool Disposed_;
        
        public TODBCServerEnumerator() : 
                base() {
            this.FODBCEnv = null;
        }
        
        /// <summary>
        /// Only drops the environment reference; Disposed_ makes repeated calls do nothing.
        /// </summary>
        public virtual void Dispose() {
            if (!(this.Disposed_)) {
                this.FODBCEnv = null;
                this.Disposed_ = true;
            }
        }
        
        public override void GetServerList(TStrings List) {
            short WRes;
            IntPtr PServerName;
            string ServerName;
            short ServerNameLen = 0;
            short Dummy2 = 0;
            // The list is cleared first, so a failure partway through leaves only the names read
            // so far.
            List.Clear();
            if ((this.FODBCEnv == null)) {
                this.FODBCEnv = ODBCCallUni.GetODBCEnvironment();
            }
            if (!(this.FODBCEnv.IsInited())) {
                // An environment that is not yet initialised is initialised here, so the SQLHEnv
                // handle passed below is always one it has set up.
                this.FODBCEnv.InitEnvironment();
            }
            // A 512-byte unmanaged buffer receives each name; the finally block frees it whether
            // the loop returns or a call throws.
            PServerName = Marshal.AllocHGlobal(512);
            try {
                // The first call uses SQL_FETCH_FIRST and each later one SQL_FETCH_NEXT, with
                // IntPtr.Zero and 0 so no description is returned.
                WRes = this.FODBCEnv.Cli().SQLDataSources(this.FODBCEnv.SQLHEnv(), ODBCConsts.SQL_FETCH_FIRST, PServerName, 256, ref ServerNameLen, IntPtr.Zero, 0, ref Dummy2);
                while (true) {
                    // A return of 100 is the only exit from the loop; LastError is reset before
                    // returning.
                    if ((WRes == 100)) {
                        Borland.Delphi.Units.System.LastError = null;
                        return;
                    }
                    ServerName = ODBCCallUni.PtrToXString(PServerName);
                    List.Add(ServerName);
                    WRes = this.FODBCEnv.Cli().SQLDataSources(this.FODBCEnv.SQLHEnv(), ODBCConsts.SQL_FETCH_NEXT, PServerName, 256, ref ServerNameLen, IntPtr.Zero, 0, ref Dummy2);
                }
            }
            finally {
                Marshal.FreeHGlobal(PServerName);
            }
        }
        
        static TODBCServerEnumerator() {
            RuntimeHelpers.RunClassConstructor(typeof(ODBCServicesUni).TypeHandle);
        }
    }
    
	[TUnitName("Devart.ODBCDac.ODBCServicesUni")]
	public partial class TODBCServerEnumerator : TCRServerEnumerator, IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCServerEnumeratorFactory : TCRServerEnumerator.ServerEnumeratorFactory
		{
			/// <summary>
			/// Set once by the static constructor and used as the shared factory for this
			/// enumerator type.
			/// </summary>
			public static ODBCServerEnumeratorFactory Instance;

			public ODBCServerEnumeratorFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCServerEnumerator).TypeHandle;
				// Links this factory to the base enumerator prototype, so class-parent lookups go
				// to the base factory.
				this.FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Prototype;
			}

			static ODBCServerEnumeratorFactory()
			{
				ODBCServerEnumeratorFactory.Instance = new ODBCServerEnumeratorFactory();
				// Makes the enumerator's own static setup, and with it the ODBCServicesUni unit's,
				// run before the factory is used.
				RuntimeHelpers.RunClassConstructor(typeof(TODBCServerEnumerator).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TODBCServerEnumerator();
				return result;
			}
		}
	}

    [TUnitName("Devart.ODBCDac.ODBCClassesUni")]
    public partial class TODBCLoader : TCRSimpleLoader {
        
        protected internal override void CreateCommand() {
            // Supplies the ODBC command that the simple loader base runs; the base decides when
            // this is called.
            FCommand = new TODBCCommand();
        }
        
        public TODBCLoader() : 
                base() {
        }
        
        public override void Dispose() {
            // Disposed_ guards against a second base.Dispose call.
            if (!(this.Disposed_)) {
                base.Dispose();
                this.Disposed_ = true;
            }
        }
        
        public override bool SetProp(int Prop, [In()] [Variant()] object Value) {
            // Both property methods just defer to the base loader; no property is handled at the
            // ODBC level.
            bool Result = base.SetProp(Prop, Value);
            return Result;
        }
        
        public override bool GetProp(int Prop, [Variant()] ref object Value) {
            bool Result = base.GetProp(Prop, ref Value);
            return Result;
        }
        
        static TODBCLoader() {
            RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
        }
    }
}
