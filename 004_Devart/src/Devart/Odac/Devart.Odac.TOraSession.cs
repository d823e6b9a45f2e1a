/*
 * Implements an Oracle session component on top of TCustomDAConnection. Most setters store a value
 * in a field and, when the internal OCI connection FIConnection already exists, also pass it to
 * that connection through SetProp with a numeric property id. Connecting and disconnecting go
 * through DoConnect and DoDisconnect. These check Direct mode and the Oracle home, link a proxy
 * session, start or stop tracing and raise OnConnectChange. Each instance joins the shared
 * Ora.Sessions list under its lock when constructed and leaves it in Dispose, which also passes
 * the Ora.DefSession role on. OraCall holds the home name and OCI state for the whole process, so
 * changing the home or a Direct/OCI mismatch disconnects every registered session.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Odac
{
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    using Borland.Delphi;
    using Borland.Vcl;
 
    using Borland.Vcl.Units;

    using Devart.Dac;
    using Devart.Odac;

    using Devart.Dac.Units;
    using Devart.Odac.Units;

    // The types this file names under their short names.
    using nj = System.IntPtr;
    using cle = OciCallStyle;
    using cld = TOCICallStyleSet;
    using clk = TConnectMode;
    using mi = EOraError;
    using ma = TOraParser;
    using nh = TOCIConnection;
    using lx = TOCIRecordSet;

    /// <summary>
    /// Represents a unique session to the data.
    /// </summary>
    [TUnitNameAttribute("Devart.Odac.Ora")]
    public partial class TOraSession : TCustomDAConnection
    {
        /// <summary>
        /// Property ids passed to FIConnection.SetProp by the setters below; PropStatementCacheSize
        /// is also used twice by ClearStatementCache.
        /// </summary>
        private const int PropThreadSafety = 1002;
        private const int PropConnectMode = 1008;
        private const int PropInternalName = 1012;
        private const int PropStatementCacheSize = 1034;
        private const int PropHomeName = 1042;
        private const int PropSchema = 1047;

        /// <summary>
        /// The flag is always kept in FThreadSafety, even before any internal connection exists; it
        /// reaches FIConnection only when one is already there.
        /// </summary>
        internal void SetThreadSafety(bool Value)
        {
            this.FThreadSafety = Value;
            if (this.FIConnection != null)
            {
                this.FIConnection.SetProp(PropThreadSafety, Value);
            }
        }

        /// <summary>
        /// Gives an empty string instead of failing when no internal connection has been created
        /// yet.
        /// </summary>
        internal string GetOracleVersion()
        {
            string Result;
            if (this.FIConnection != null)
            {
                Result = this.FIConnection.GetServerVersion();
            }
            else
            {
                Result = "";
            }
            return Result;
        }

        /// <summary>
        /// Backs both the SQL and OraSQL properties. CheckCommand runs before FCommand is read, and
        /// the as-cast yields null when FCommand is not a TOraSQL.
        /// </summary>
        internal TOraSQL GetSQL()
        {
            this.CheckCommand();
            TOraSQL Result = this.FCommand as TOraSQL;
            return Result;
        }

        /// <summary>
        /// nj is an alias for System.IntPtr. The result is IntPtr.Zero both when there is no
        /// internal connection and when the Direct option is on, so callers must test for zero
        /// before using the handle.
        /// </summary>
        internal nj GetLDA()
        {
            nj Result;
            if ((this.FIConnection != null) && !this.FOptions.FDirect)
            {
                Result = this.FIConnection.GetLDA();
            }
            else
            {
                Result = IntPtr.Zero;
            }
            return Result;
        }

        /// <summary>
        /// Returns a handle only for the OCI80 call style; with no connection or any other style
        /// the result is IntPtr.Zero. Reading OCICallStyle here goes through GetOCICallStyle, which
        /// also refreshes FOCICallStyle from the connection.
        /// </summary>
        internal IntPtr GetOCISvcCtx()
        {
            IntPtr Result;
            if ((this.FIConnection != null) && (this.OCICallStyle == cle.OCI80))
            {
                Result = this.FIConnection.GetSvcCtx();
            }
            else
            {
                Result = IntPtr.Zero;
            }
            return Result;
        }

        /// <summary>
        /// Attaches an externally created service context handle. It is refused with
        /// SCannotPerformIfPooling while pooling is on, and it always disconnects first, so passing
        /// IntPtr.Zero only disconnects and attaches nothing.
        /// </summary>
        internal void SetOCISvcCtx(IntPtr Value)
        {
            if (this.Pooling)
            {
                throw new Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotPerformIfPooling"));
            }
            this.Disconnect();
            if (Value != IntPtr.Zero)
            {
                // The internal connection is created on demand so the handle has an object to be
                // stored in.
                if (this.FIConnection == null)
                {
                    this.CreateIConnection();
                }
                // OCI is initialised before the call style is checked, because
                // OraCall.PossibleOCICallStyles is read on the next lines.
                if (!OraCall.OCIInited)
                {
                    OraClasses.OCIInit();
                }
                cle callStyle = this.OCICallStyle;
                // The style set is tested as a bit mask: a style with numeric value n is allowed
                // when bit 1 << n is set. For example, a style value of 2 tests mask bit 4. If the
                // session has no style (None) or its style is not in the mask, the connection
                // falls back to the global OraCall.OCICallStyle.
                if ((callStyle == cle.None) || ((((int) OraCall.PossibleOCICallStyles) & (1 << ((int) callStyle))) == 0))
                {
                    this.FIConnection.SetOCICallStyle(OraCall.OCICallStyle);
                }
                this.FIConnection.SetSvcCtx(Value);
            }
        }

        /// <summary>
        /// Whenever a connection exists its live style overwrites the cached FOCICallStyle, so the
        /// field follows the connection. Without one, the last stored value is returned, which is
        /// None from the constructor until a style is set.
        /// </summary>
        internal cle GetOCICallStyle()
        {
            if (this.FIConnection != null)
            {
                this.FOCICallStyle = this.FIConnection.GetOCICallStyle();
            }
            cle Result = this.FOCICallStyle;
            return Result;
        }

        /// <summary>
        /// Has no effect at all in Direct mode. Changing to a different style on an existing
        /// connection disconnects it first; setting the style it already has leaves the connection
        /// open.
        /// </summary>
        internal void SetOCICallStyle(cle Value)
        {
            if (!this.FOptions.FDirect)
            {
                if ((this.FIConnection != null) && (Value != this.OCICallStyle))
                {
                    this.Disconnect();
                }
                this.FOCICallStyle = Value;
                if (this.FIConnection != null)
                {
                    this.FIConnection.SetOCICallStyle(Value);
                }
            }
        }

        /// <summary>
        /// Copies the settings into the existing object with Assign instead of replacing the
        /// reference, so FOptions stays the instance that CreateOptions built.
        /// </summary>
        internal void SetOptions(TOraSessionOptions Value)
        {
            this.FOptions.Assign(Value);
        }

        /// <summary>
        /// Same as SetOptions: FPoolingOptions keeps its instance and only its contents change.
        /// </summary>
        internal void SetPoolingOptions(TOraPoolingOptions Value)
        {
            this.FPoolingOptions.Assign(Value);
        }

        /// <summary>
        /// Returns 0 when no internal connection exists.
        /// </summary>
        internal int GetLastError()
        {
            int Result;
            if (this.FIConnection != null)
            {
                Result = this.FIConnection.GetLastError();
            }
            else
            {
                Result = 0;
            }
            return Result;
        }

        /// <summary>
        /// Does nothing without an internal connection; the value is not kept anywhere else in that
        /// case.
        /// </summary>
        internal void SetLastError(int Value)
        {
            if (this.FIConnection != null)
            {
                this.FIConnection.SetLastError(Value);
            }
        }

        /// <summary>
        /// Performs two separate checks. One compares against the process-wide
        /// OraCall.OracleHomeName and can affect every session. The other compares against this
        /// session's own FHomeName.
        /// </summary>
        internal void SetHomeName(string Value)
        {
            // While bit 2 of the component state is set, the streamed Connected flag is saved here
            // and put back after the disconnect calls below, so the value seen before the switch
            // survives it.
            bool FStreamedConnected2;
            if ((((int) TComponentHelper.get_ComponentState((Component) this)) & 2) != 0)
            {
                FStreamedConnected2 = this.FStreamedConnected;
            }
            else
            {
                FStreamedConnected2 = false;
            }
            // The global switch happens only when __n5c13c701d68c16d38d30a747 returns nonzero for
            // Value and the global home name. This session and all sessions in Ora.Sessions are
            // disconnected, the OCI library is freed unless Direct is on, and the global name is
            // replaced.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, OraCall.OracleHomeName) != 0)
            {
                this.Disconnect();
                Ora.DisconnectSessions();
                if (!this.Options.Direct)
                {
                    OraCall.FreeOCI();
                }
                OraCall.OracleHomeName = Value;
                if ((((int) TComponentHelper.get_ComponentState((Component) this)) & 2) != 0)
                {
                    this.FStreamedConnected = FStreamedConnected2;
                }
            }
            // The per-session name is pushed to FIConnection when one exists and is then cached,
            // so HomeName reads back the new value.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, this.FHomeName) != 0)
            {
                if (this.FIConnection != null)
                {
                    this.FIConnection.SetProp(PropHomeName, Value);
                }
                this.FHomeName = Value;
            }
        }

        /// <summary>
        /// Maps the global home name to a TOracleHome value. Position i in OraCall.OracleHomes
        /// gives i + 1, and no match leaves ohDefault. For example, with homes A, B and C and a
        /// global name equal to B, the result is value 2. Names are matched with AnsiCompareText,
        /// and OCI detection runs first when OCI is not initialised.
        /// </summary>
        internal TOracleHome GetHome()
        {
            if (!OraCall.OCIInited)
            {
                OraCall.DetectOCI();
            }
            TOracleHome Result = TOracleHome.ohDefault;
            // A null OracleHomes array counts as zero entries, so lastIndex is -1 and the loop
            // body never runs.
            int lastIndex = ((OraCall.OracleHomes != null) ? OraCall.OracleHomes.Length : 0) - 1;
            for (int index = 0; index <= lastIndex; index++)
            {
                if (MemUtils.AnsiCompareText(OraCall.OracleHomes[index].Name, OraCall.OracleHomeName) == 0)
                {
                    Result = (TOracleHome) (((byte) index) + 1);
                    break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Inverse of GetHome: value n selects OracleHomes[n - 1] and applies its name through
        /// SetHomeName, with all the disconnects that can bring. ohDefault and values above the
        /// array length are ignored. For example, with two homes, value 1 selects the first and
        /// value 3 changes nothing.
        /// </summary>
        internal void SetHome(TOracleHome Value)
        {
            if (!OraCall.OCIInited)
            {
                OraCall.DetectOCI();
            }
            if ((Value != TOracleHome.ohDefault) && ((int) Value <= (((OraCall.OracleHomes != null) ? OraCall.OracleHomes.Length : 0))))
            {
                this.SetHomeName(OraCall.OracleHomes[((byte) Value) - 1].Name);
            }
        }

        /// <summary>
        /// ConnectPrompt reads and writes LoginPrompt, so the two properties always hold the same
        /// value.
        /// </summary>
        internal bool GetConnectPrompt()
        {
            bool Result = this.LoginPrompt;
            return Result;
        }

        internal void SetConnectPrompt(bool Value)
        {
            this.LoginPrompt = Value;
        }

        /// <summary>
        /// The mode is always cached in FConnectMode, but it is pushed to the internal connection
        /// only while pooling is off.
        /// </summary>
        internal void SetConnectMode(clk Value)
        {
            this.FConnectMode = Value;
            if (!this.Pooling && (this.FIConnection != null))
            {
                this.FIConnection.SetProp(PropConnectMode, Value);
            }
        }

        /// <summary>
        /// Returns the cached FSchema when the session is not connected or when bit 0x10 of the
        /// component state is set. Otherwise it asks the live connection for its current schema.
        /// </summary>
        internal string GetSchema()
        {
            string Result;
            if (!this.Connected || (((((int) TComponentHelper.get_ComponentState((Component) this)) & 0x10))) != 0)
            {
                Result = this.FSchema;
            }
            else
            {
                Result = this.FIConnection.GetCurrentSchema();
            }
            return Result;
        }

        /// <summary>
        /// Changes nothing unless __n5c13c701d68c16d38d30a747 returns nonzero for the old and new
        /// values. The new value reaches FIConnection only if a connection already exists, and it
        /// is cached in FSchema either way.
        /// </summary>
        internal void SetSchema(string Value)
        {
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FSchema, Value) != 0)
            {
                if (this.FIConnection != null)
                {
                    this.FIConnection.SetProp(PropSchema, Value);
                }
                this.FSchema = Value;
            }
        }

        /// <summary>
        /// Backs stored_Schema, deciding whether FSchema is written out by the component.
        /// </summary>
        internal bool IsSchemaStored()
        {
            bool Result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(this.FSchema, "") != 0;
            return Result;
        }

        internal TOraSession GetProxySession()
        {
            TOraSession Result = this.FProxySession;
            return Result;
        }

        /// <summary>
        /// Assigning the current proxy again does nothing. A pooled proxy is rejected before
        /// anything changes. Otherwise this session disconnects, drops the free notification on the
        /// old proxy and registers one on the new, so Notification can clear FProxySession if the
        /// proxy is destroyed.
        /// </summary>
        internal void SetProxySession(TOraSession Value)
        {
            if (!object.Equals(this.FProxySession, Value))
            {
                if (!object.Equals(Value, null) && Value.Pooling)
                {
                    throw new Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotPerformIfPooling"));
                }
                this.Disconnect();
                if (!object.Equals(this.FProxySession, null))
                {
                    this.RemoveFreeNotification(this.FProxySession);
                }
                this.FProxySession = Value;
                if (!object.Equals(this.FProxySession, null))
                {
                    this.FreeNotification(this.FProxySession);
                }
            }
        }

        /// <summary>
        /// The name is cached in FInternalName even when no connection exists, and it is also
        /// pushed through PropInternalName when one does.
        /// </summary>
        internal void SetInternalName([In] String AValue)
        {
            if (this.FIConnection != null)
            {
                this.FIConnection.SetProp(PropInternalName, AValue);
            }
            this.FInternalName = AValue;
        }

        /// <summary>
        /// Runs SQL on a temporary TOraQuery bound to this session, with its Debug output off, and
        /// adds the first column of every row to List as a string. List is cleared only after Open
        /// succeeds, so a failing query leaves the old contents in place. The query is freed in
        /// finally even when an exception is raised.
        /// </summary>
        internal void GetObjectList(TStrings List, string SQL)
        {
            TOraQuery query = new TOraQuery(null);
            try
            {
                query.Session = this;
                query.Debug = false;
                query.SQL.Text = SQL;
                query.Open();
                List.Clear();
                if (!query.Eof)
                {
                    while (!query.Eof)
                    {
                        List.Add(Variants.VarToStr(query.Fields[0].Value));
                        query.Next();
                    }
                }
            }
            finally
            {
                query.Free();
            }
        }

        /// <summary>
        /// Disconnects all registered sessions when the Direct option disagrees with the loaded
        /// OCI. That is the case when Direct is on and the possible call styles are anything other
        /// than OCI80, or when Direct is off and OCI80 is all that is possible. DoConnect calls
        /// this before anything else.
        /// </summary>
        internal void CheckDirect()
        {
            if (((OraCall.PossibleOCICallStyles != cld.OCI80) && this.Options.Direct) || ((OraCall.PossibleOCICallStyles == cld.OCI80) && !this.Options.Direct))
            {
                Ora.DisconnectSessions();
            }
        }

        /// <summary>
        /// Assigning the same tracer does nothing. Otherwise the old tracer is stopped and the new
        /// one started, each only when it is enabled and the session is connected, so swapping
        /// tracers on a closed session starts nothing.
        /// </summary>
        internal void SetTrace(TOraTrace Value)
        {
            if (!object.Equals(this.FTrace, Value))
            {
                if (!object.Equals(this.FTrace, null) && (this.FTrace.Enabled && this.Connected))
                {
                    this.FTrace.StopTrace();
                }
                this.FTrace = Value;
                if (!object.Equals(this.FTrace, null) && (this.FTrace.Enabled && this.Connected))
                {
                    this.FTrace.StartTrace();
                }
            }
        }

        /// <summary>
        /// These factories are called by the base class. The constructor casts base.Options and
        /// base.PoolingOptions to TOraSessionOptions and TOraPoolingOptions, and those casts hold
        /// only because these methods return those types.
        /// </summary>
        protected internal override TDAConnectionOptions CreateOptions()
        {
            TDAConnectionOptions Result = new TOraSessionOptions(this);
            return Result;
        }

        protected internal override TDAConnectStringBuilder CreateConnectStringBuilder()
        {
            TDAConnectStringBuilder Result = new TOraSessionStringBuilder(this);
            return Result;
        }

        protected internal override TPoolingOptions CreatePoolingOptions()
        {
            TPoolingOptions Result = new TOraPoolingOptions(this);
            return Result;
        }

        /// <summary>
        /// Sets a value indicating whether the connection to the database is open.
        /// </summary>
        protected internal override void SetConnected(bool Value)
        {
            // While bit 2 of the component state is set, the value is only remembered in
            // FStreamedConnected instead of being applied. It is remembered when NeverConnect is
            // off or bit 0x10 is also set. Outside that state the base class really opens or
            // closes the connection.
            if ((((int) TComponentHelper.get_ComponentState((Component) this)) & 2) != 0)
            {
                if (!this.FOptions.NeverConnect || (((((int) TComponentHelper.get_ComponentState((Component) this)) & 0x10))) != 0)
                {
                    this.FStreamedConnected = Value;
                }
            }
            else
            {
                base.SetConnected(Value);
            }
        }

        /// <summary>
        /// Sets the connect string; a string in the Oracle logon form is split into user name, password, server and connect mode.
        /// </summary>
        protected internal override void SetConnectString(string Value)
        {
            // The incoming string is placed in an aaf object because IsOracleConnectString takes
            // that object by reference.
            aaf connectString = new aaf();
            connectString.Value = Value;
            string username = null;
            string password = null;
            string server = null;
            clk connectMode = default(clk);
            // Nothing happens when __n5c13c701d68c16d38d30a747 returns 0 for the new string and
            // the current ConnectString. A string accepted by IsOracleConnectString is split by
            // OraClasses.ParseConnectString after a disconnect. Its parts then go through the
            // Username, Password, Server and ConnectMode setters. Any other form is handled by the
            // base implementation.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(connectString.Value, this.ConnectString) != 0)
            {
                if (IsOracleConnectString(ref connectString))
                {
                    this.Disconnect();
                    OraClasses.ParseConnectString(connectString.Value, ref username, ref password, ref server, ref connectMode);
                    this.Username = username;
                    this.Password = password;
                    this.Server = server;
                    this.ConnectMode = connectMode;
                }
                else
                {
                    base.SetConnectString(connectString.Value);
                }
            }
        }

        /// <summary>
        /// Creates and initializes the internal IConnection interface.
        /// </summary>
        protected internal override void CreateIConnection()
        {
            // Creates the connection only once; later calls do nothing, which lets SetOCISvcCtx
            // and ChangePassword call it without checking first.
            if (this.FIConnection == null)
            {
                this.SetIConnection(this.GetOCIConnection());
            }
        }

        /// <summary>
        /// Returns a reference to the connection class that will be instantiated for internal IConnection.
        /// </summary>
        protected internal override TCRConnection.ConnectionClass GetIConnectionClass()
        {
            // This and the next three getters return the Oracle-specific connection, command,
            // recordset and metadata classes. The base class uses them to create its internal
            // objects.
            TCRConnection.ConnectionClass Result = TOCIConnection.OCIConnectionClass.Instance;
            return Result;
        }

        /// <summary>
        /// Returns a reference to the command class that will be instantiated for internal ICommand.
        /// </summary>
        protected internal override TCRCommand.CommandClass GetICommandClass()
        {
            TCRCommand.CommandClass Result = TOCICommand.OciCommandFactory.Instance;
            return Result;
        }

        /// <summary>
        /// Returns a reference to the recordset class that will be instantiated for internal IRecordSet.
        /// </summary>
        protected internal override TCRRecordSet.RecordSetClass GetIRecordSetClass()
        {
            TCRRecordSet.RecordSetClass Result = TOCIRecordSet.OCIRecordSetClass.Instance;
            return Result;
        }

        /// <summary>
        /// Returns a reference to the metadata class that will be instantiated for internal IMetaData.
        /// </summary>
        protected internal override TCRMetaData.MetaDataFactory GetIMetaDataClass()
        {
            TCRMetaData.MetaDataFactory Result = TOCIMetaData.OciMetaDataClass.Instance;
            return Result;
        }

        /// <summary>
        /// Sets the internal IConnection interface.
        /// </summary>
        protected internal override void SetIConnection(TCRConnection Value)
        {
            // The base class stores the generic reference first, and FIConnection keeps a typed
            // copy for the Oracle-specific calls in this class. Casting null yields null, so
            // SetIConnection(null), as used by ChangePassword, clears both references.
            base.SetIConnection(Value);
            this.FIConnection = (nh) Value;
        }

        /// <summary>
        /// Establishes a session to the database.
        /// </summary>
        protected internal override void DoConnect()
        {
            // The order of steps matters. CheckDirect can disconnect every session, and outside
            // Direct mode the session's home name is applied again so the global home matches it
            // before OCI is used. The proxy rules are then checked before base.DoConnect opens the
            // connection.
            this.CheckDirect();
            if (!this.Options.Direct)
            {
                this.SetHomeName(this.HomeName);
            }
            // A proxy requires that neither session uses pooling, that the proxy is already
            // connected and that Direct mode is off; each violation throws before any connection
            // is attempted.
            if (!object.Equals(this.FProxySession, null))
            {
                if (this.FProxySession.Pooling || this.Pooling)
                {
                    throw new Exception(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SCannotPerformIfPooling"));
                }
                if (!this.FProxySession.Connected)
                {
                    throw new Exception("Operation is not allowed when the proxy connection is closed");
                }
                if (this.Options.Direct)
                {
                    throw new Exception("The ProxySession feature not supported in Direct mode");
                }
                // The proxy's internal connection is handed to this one. Without a proxy, any
                // earlier ProxyConnection is cleared, so a reused internal connection does not
                // keep a stale proxy.
                if (this.FIConnection != null)
                {
                    this.FIConnection.ProxyConnection = this.FProxySession.FIConnection;
                }
            }
            else if (this.FIConnection != null)
            {
                this.FIConnection.ProxyConnection = null;
            }
            base.DoConnect();
            // Tracing starts only once the connection is open, and OnConnectChange fires with true
            // as the very last step.
            if (!object.Equals(this.FTrace, null) && this.FTrace.Enabled)
            {
                this.FTrace.StartTrace();
            }
            if (!object.Equals(this.FOnConnectChange, null))
            {
                this.FOnConnectChange(this, true);
            }
        }

        /// <summary>
        /// Closes a session to the database.
        /// </summary>
        protected internal override void DoDisconnect()
        {
            // Mirror of DoConnect: tracing stops while the connection is still open, and
            // OnConnectChange fires with false after the base disconnect has finished.
            if (!object.Equals(this.FTrace, null) && this.FTrace.Enabled)
            {
                this.FTrace.StopTrace();
            }
            base.DoDisconnect();
            if (!object.Equals(this.FOnConnectChange, null))
            {
                this.FOnConnectChange(this, false);
            }
        }

        /// <summary>
        /// Return value of properties of this component into property of other component.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            // Copies the Oracle-specific settings after the base ones, but only when the
            // destination is also a TOraSession; other destinations get just the base copy. The
            // schema comes from FSchema rather than the Schema property, so a connected source
            // passes its stored value, not its live schema.
            base.AssignTo(Dest);
            TOraSession destSession = Dest as TOraSession;
            if (destSession != null)
            {
                destSession.HomeName = this.HomeName;
                destSession.Options.Direct = this.Options.Direct;
                destSession.Schema = this.FSchema;
                destSession.ThreadSafety = this.ThreadSafety;
                destSession.ConnectMode = this.ConnectMode;
                destSession.InternalName = this.InternalName;
            }
        }

        /// <summary>
        /// Reads the start of a DDL statement with a TOraParser (ma) and, when it names a
        /// compilable object, collects that object's errors from sys.All_Errors. It returns null
        /// when the statement does not match the expected token sequence. The Debug flag of the
        /// shared SQL command is switched off during the lookup and restored in finally, and the
        /// parser is freed there too.
        /// </summary>
        protected internal string GetCompilationError(string SQL)
        {
            string Result = null;
            int code;
            bool debug = this.SQL.Debug;
            this.SQL.Debug = false;
            ma PW = new ma(SQL);
            try
            {
                string value;
                // After a first code of 0x3eb, an optional 130 must be followed by 0x3fc, or the
                // method returns null. An optional FORCE word is then skipped. A first code of
                // 0x3e8 just moves on by one token, and any other first code returns null at once.
                code = PW.GetNext(out value);
                if (code == 0x3eb)
                {
                    code = PW.GetNext(out value);
                    if (code == 130)
                    {
                        code = PW.GetNext(out value);
                        if (code == 0x3fc)
                        {
                            code = PW.GetNext(out value);
                        }
                        else
                        {
                            return Result;
                        }
                    }
                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(SysUtils.UpperCase(value), "FORCE") == 0)
                    {
                        code = PW.GetNext(out value);
                    }
                }
                else if (code == 0x3e8)
                {
                    code = PW.GetNext(out value);
                }
                else
                {
                    return Result;
                }
                value = SysUtils.UpperCase(value);
                // The current token is taken as the object kind when its code is 0x3ef, 0x3ea,
                // 0x3fe or 0x3ec, or when its upper-cased text is TYPE or VIEW. Anything else
                // leaves Result null.
                if ((code == 0x3ef) || (code == 0x3ea) || (code == 0x3fe) || (code == 0x3ec) || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, "TYPE") == 0) || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, "VIEW") == 0))
                {
                    string tp = value;
                    code = PW.GetNext(out value);
                    // PACKAGE followed by code 0x3e9 forms a two-word kind, PACKAGE plus the next
                    // word, and the object name is then read one token later.
                    if ((code == 0x3e9) && (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(tp, "PACKAGE") == 0))
                    {
                        tp = tp + " " + value;
                        PW.GetNext(out value);
                    }
                    string objectName = value;
                    PW.GetNext(out value);
                    // If the token after the name is a dot, the first part was a schema. Only the
                    // part after the dot is kept as the name, and the schema is not used in the
                    // lookup.
                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, ".") == 0)
                    {
                        PW.GetNext(out value);
                        objectName = value;
                    }
                    objectName = OraClasses.OCISQLInfo.NormalizeName(objectName, false, true);
                    // The PL/SQL block loops over All_Errors rows for this name and kind in
                    // Sequence order. It prefixes each error with Line/Position padded to 8
                    // characters when either is nonzero. Error text is split on Chr(10),
                    // continuation lines are indented by 10 spaces, and each piece ends with
                    // Chr(13), all built up in the Res bind.
                    this.SQL.Text = "declare\r\nCURSOR Cur IS\r\nSELECT Line,Position,Text\r\nFROM sys.All_Errors\r\nWHERE Name = :Name and Type = :Type\r\nORDER BY Sequence;\r\nRec User_Errors%ROWTYPE;\r\nStartPos INTEGER;\r\nEndPos INTEGER;\r\nbegin\r\n:Res := '';\r\nfor Rec in Cur loop\r\nif Rec.Line <> 0 or Rec.Position <> 0 then\r\n:Res := :Res || RPad(Rec.Line || '/' || Rec.Position, 8);\r\nend if;\r\nStartPos := 1;\r\nEndPos := 1;\r\nwhile EndPos > 0 and StartPos <= Length(Rec.Text) loop\r\nEndPos := InStr(Rec.Text, Chr(10), StartPos);\r\nif EndPos > 0 then\r\nif EndPos <> StartPos then\r\nif StartPos > 1 then\r\n:Res := :Res || RPad(' ', 10);\r\nend if;\r\n:Res := :Res || LTrim(SubStr(Rec.Text, StartPos, EndPos - StartPos)) || Chr(13);\r\nend if;\r\nelse\r\nif StartPos > 1 then\r\n:Res := :Res || RPad(' ', 10);\r\nend if;\r\n:Res := :Res || LTrim(SubStr(Rec.Text, StartPos)) || Chr(13);\r\nend if;\r\nStartPos := EndPos + 1;\r\nend loop;\r\nend loop;\r\nend;";
                    this.SQL["Res"] = "";
                    this.SQL["Name"] = objectName;
                    this.SQL["Type"] = SysUtils.UpperCase(tp);
                    // Res is declared an output string parameter so that its value can be read
                    // back after Execute.
                    this.SQL.ParamByName("Res").ParamType = TParamType.ptOutput;
                    this.SQL.ParamByName("Res").DataType = TFieldType.ftString;
                    this.SQL.Execute();
                    Result = Variants.VarToStr(this.SQL["Res"]);
                    // When the comparison with an empty string returns 0, the text No errors is
                    // returned instead.
                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Result, "") == 0)
                    {
                        Result = "No errors";
                    }
                }
            }
            finally
            {
                PW.Free();
                this.SQL.Debug = debug;
            }
            return Result;
        }

        /// <summary>
        /// Returns type of SQLMonitor instance.
        /// </summary>
        protected internal override Borland.Delphi.TClass SQLMonitorClass()
        {
            Borland.Delphi.TClass Result = TOraSQLMonitor.MonitorFactory.Instance;
            return Result;
        }

        /// <summary>
        /// Returns the class of the connect dialog.
        /// </summary>
        protected internal override TCustomConnectDialog.MetaClass ConnectDialogClass()
        {
            // Returns null when no Ora.DefConnectDialogClassProc is registered, or when that
            // procedure returns something that is not a TCustomConnectDialog.MetaClass.
            TCustomConnectDialog.MetaClass Result;
            if (!object.Equals(Ora.DefConnectDialogClassProc, null))
            {
                Result = Ora.DefConnectDialogClassProc() as TCustomConnectDialog.MetaClass;
            }
            else
            {
                Result = null;
            }
            return Result;
        }

        /// <summary>
        /// Handles a failover notification of the connection.
        /// </summary>
        protected internal void DoOnFailover(uint FailoverState, uint FailoverType, ref bool Retry)
        {
            // On failover state 1, which ConvertFailoverState maps to fsEnd, and only inside a
            // transaction, every dataset's record set is unprepared and marked not prepared. Each
            // dataset is treated as a TOraDataSet. lx is an alias for TOCIRecordSet.
            if (((FailoverState == 1) && this.GetInTransaction()))
            {
                int lastIndex = this.DataSetCount - 1;
                for (int index = 0; index <= lastIndex; index++)
                {
                    TOraDataSet dataSet = this[index] as TOraDataSet;
                    lx recordSet = dataSet.FIRecordSet;
                    TOraClassesUtils.InternalUnPrepare(TOraClassesUtils.OraClassesUtilsClass.Instance, dataSet.FIRecordSet);
                    recordSet.Prepared = false;
                }
            }
            // The handler gets the converted state and type, and Retry is passed on by reference
            // so a change made by the handler reaches the caller of DoOnFailover.
            if (!object.Equals(this.FFailoverEvent, null))
            {
                this.FFailoverEvent(this, ConvertFailoverState(FailoverState), ConvertFailoverType(FailoverType), ref Retry);
            }
        }

        /// <summary>
        /// Raises the OnInfoMessage event.
        /// </summary>
        protected internal void DoOnInfoMessage(mi Error)
        {
            // mi is an alias for EOraError; the message is passed to the handler only when one is
            // set.
            if (!object.Equals(this.FOnInfoMessage, null))
            {
                this.FOnInfoMessage(this, Error);
            }
        }

        /// <summary>
        /// Gets the name of the schema that is cached by Oracle.
        /// </summary>
        protected internal string GetCachedSchema()
        {
            // Returns an empty string when the session is not connected, and otherwise takes the
            // value from the connection.
            string Result;
            if (this.Connected)
            {
                Result = this.FIConnection.GetCachedSchema();
            }
            else
            {
                Result = "";
            }
            return Result;
        }

        /// <summary>
        /// Overrides property of tComponent type to clear <b>ProxySession</b> property when it destroying.
        /// </summary>
        protected internal override void Notification(Component AComponent, TOperation Operation)
        {
            // Only the field is cleared, without going through SetProxySession, so no disconnect
            // happens here. The base notification handling still runs for every component and
            // operation.
            if ((Operation == TOperation.opRemove) && object.Equals(AComponent, this.FProxySession))
            {
                this.FProxySession = null;
            }
            base.Notification(AComponent, Operation);
        }

        /// <summary>
        /// Adds the Direct option and the stored FSchema to the base connect options, reading both
        /// from Source as a TOraSession.
        /// </summary>
        protected internal override void AssignConnectOptions(TCustomDAConnection Source)
        {
            base.AssignConnectOptions(Source);
            this.Options.Direct = (Source as TOraSession).Options.Direct;
            this.Schema = (Source as TOraSession).FSchema;
        }

        /// <summary>
        /// Writes go through SetTrace, so replacing the tracer also stops and starts tracing as
        /// described there.
        /// </summary>
        protected internal TOraTrace Trace
        {
            get
            {
                TOraTrace Result = this.FTrace;
                return Result;
            }
            set
            {
                this.SetTrace(value);
            }
        }

        //////////PUBLIC REGION////////////

        /// <summary>
        /// Creates and initializes a new instance of the TOraSession class.
        /// </summary>
        /// <param name="Owner">Belonging object of TOraSession or NIL.</param>
        public TOraSession(Component Owner) : base(Owner)
        {
            // Sets the defaults: thread safety on, an empty home name and no call style. FOptions
            // and FPoolingOptions are typed views of the objects the base constructor built
            // through CreateOptions and CreatePoolingOptions.
            this.FThreadSafety = true;
            this.FHomeName = "";
            this.FOCICallStyle = cle.None;
            this.FOptions = (TOraSessionOptions) base.Options;
            this.FPoolingOptions = (TOraPoolingOptions) base.PoolingOptions;
            // Under the Ora.Sessions lock, the first session created becomes Ora.DefSession when
            // none is set. A new session copies HomeName and Direct from the first registered
            // session, so sessions start out aligned, and is then appended. FHomeName is assigned
            // directly, so no disconnect happens during construction.
            TList sessions = Ora.Sessions.LockList();
            try
            {
                if (object.Equals(Ora.DefSession, null))
                {
                    Ora.DefSession = this;
                }
                if (sessions.Count > 0)
                {
                    this.FHomeName = (sessions.get_Items(0) as TOraSession).HomeName;
                    this.Options.FDirect = (sessions.get_Items(0) as TOraSession).Options.FDirect;
                }
                sessions.Add(this);
            }
            finally
            {
                Ora.Sessions.UnlockList();
            }
            this.FChangeNotifications = new TDAList();
        }

        /// <summary>
        /// Destructor for objects of TOraSession class.
        /// </summary>
        public override void Dispose()
        {
            // The Disposed_ guard makes repeated calls do nothing. Direct is saved before
            // base.Dispose and read again after it, when deciding whether to call FreeNet.
            if (!this.Disposed_)
            {
                bool direct = this.Options.FDirect;
                try
                {
                    // Active change notifications remove their registration for this session
                    // before the list itself is freed.
                    int lastIndex = this.FChangeNotifications.Count - 1;
                    for (int index = 0; index <= lastIndex; index++)
                    {
                        if (((TOraChangeNotification) this.FChangeNotifications[index]).Active)
                        {
                            ((TOraChangeNotification) this.FChangeNotifications[index]).RemoveRegistration(this);
                        }
                    }
                    this.FChangeNotifications.Free();
                    base.Dispose();
                }
                finally
                {
                    // Unregistration runs in finally, so the session leaves Ora.Sessions even if
                    // disposal throws. If it was the default session, the first remaining session
                    // takes over. When none remain and this session used Direct mode,
                    // OraNet.FreeNet is called.
                    if ((Ora.Sessions != null))
                    {
                        TList sessions = Ora.Sessions.LockList();
                        try
                        {
                            sessions.Remove(this);
                            if (object.Equals(Ora.DefSession, this))
                            {
                                if (sessions.Count > 0)
                                {
                                    Ora.DefSession = sessions.get_Items(0) as TOraSession;
                                }
                                else
                                {
                                    Ora.DefSession = null;
                                    if (direct)
                                    {
                                        OraNet.Units.OraNet.FreeNet();
                                    }
                                }
                            }
                        }
                        finally
                        {
                            Ora.Sessions.UnlockList();
                        }
                    }
                    else
                    {
                        // Without a session list, the default session is simply cleared.
                        Ora.DefSession = null;
                    }
                }
                // The trace object is detached from this session after unregistration, and
                // Disposed_ is set only at the very end.
                if (!object.Equals(this.FTrace, null))
                {
                    this.FTrace.Session = null;
                }
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Starts a transaction.
        /// </summary>
        public override void StartTransaction()
        {
            // Uses the default isolation level and an empty rollback segment and transaction name.
            this.StartTransaction(default(TOraIsolationLevel), "", "");
        }

        /// <summary>
        /// Starts a transaction and sets his isolation level, rollback segment and transaction name.
        /// </summary>
        /// <param name="IsolationLevel">Isolation level.</param>
        /// <param name="RollbackSegment">Rollback segment.</param>
        /// <param name="Name">Transaction name.</param>
        public void StartTransaction(TOraIsolationLevel IsolationLevel, [In, DefaultParameterValue("")]  string RollbackSegment, [In, DefaultParameterValue("")]  string Name)
        {
            // The default transaction must be a TOraTransaction; otherwise the assertion routine
            // is called before any property is set.
            TOraTransaction transaction = this.DefaultTransaction as TOraTransaction;
            if (object.Equals(transaction, null))
            {
                Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\Ora.pas", 2668);
            }
            // All three settings are written to the transaction before it starts, so they apply to
            // this transaction.
            transaction.IsolationLevel = IsolationLevel;
            transaction.RollbackSegment = RollbackSegment;
            transaction.TransactionName = Name;
            transaction.StartTransaction();
        }

        /// <summary>
        /// Sets savepoint.
        /// </summary>
        /// <param name="Name">Name of savepoint.</param>
        public void Savepoint([In] String Name)
        {
            this.DoSavepoint(Name);
        }

        /// <summary>
        /// Rollbacks to savepoint.
        /// </summary>
        /// <param name="Name">Name of savepoint.</param>
        public void RollbackToSavepoint([In] String Name)
        {
            this.DoRollbackToSavepoint(Name);
        }

        /// <summary>
        /// Returns a TOraParam object indexed by name.
        /// </summary>
        public TOraParam ParamByName(string Name)
        {
            // Same lookup as the base class, cast to TOraParam; the result is null if the
            // parameter is not of that type.
            TOraParam Result = base.ParamByName(Name) as TOraParam;
            return Result;
        }

        /// <summary>
        /// Clears statement cache.
        /// </summary>
        /// <remarks>Subsequent execution of a SQL statement will cause information about this statement to be cached again.</remarks>
        public void ClearStatementCache()
        {
            // Needs an open connection and raises SConnectionIsClosed otherwise. The cache-size
            // property is set to 0 and then back to Options.StatementCacheSize; that pair of calls
            // is how the cache is cleared here.
            if (!this.Connected)
            {
                Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"), null);
            }
            this.FIConnection.SetProp(PropStatementCacheSize, (sbyte) 0);
            this.FIConnection.SetProp(PropStatementCacheSize, this.Options.StatementCacheSize);
        }

        /// <summary>
        /// Assigns connect property to connection from other component.
        /// </summary>
        public void AssignConnect(TOraSession Source)
        {
            // Typed overload that only narrows the parameter type and passes Source to the base
            // method.
            base.AssignConnect(Source);
        }

        /// <summary>
        /// Constructs an object that implements the DataSet interface.
        /// </summary>
        /// <returns>A TCustomDADataSet object.</returns>
        public override TCustomDADataSet CreateDataSet()
        {
            // Each factory creates the object with a null owner and binds it to this session, so
            // the caller holds the only reference and must free it, as GetSequenceNames does.
            TCustomDADataSet Result = new TOraDataSet(null);
            Result.Connection = this;
            return Result;
        }

        /// <summary>
        /// Constructs an object that implements the SQL interface.
        /// </summary>
        /// <returns>A TCustomDASQL object.</returns>
        public override TCustomDASQL CreateSQL()
        {
            TCustomDASQL Result = new TOraSQL(null);
            Result.Connection = this;
            return Result;
        }

        /// <summary>
        /// Constructs an object that implements the Transaction interface.
        /// </summary>
        /// <returns>A TDATransaction object.</returns>
        public override TDATransaction CreateTransaction()
        {
            TDATransaction Result = new TOraTransaction(null);
            Result.DefaultConnection = this;
            return Result;
        }

        public override TDAMetaData CreateMetaData()
        {
            TDAMetaData Result = new TOraMetaData(null);
            Result.Connection = this;
            return Result;
        }

        /// <summary>
        /// Encrypts specifed columns in specifed table.
        /// </summary>
        /// <param name="TableName">Name of table to encrypt columns.</param>
        /// <param name="Encryptor">Encryptor object which is used for encrypting columns.</param>
        /// <param name="Fields">Column list, separated by commas.</param>
        public void EncryptTable([In] String TableName, TOraEncryptor Encryptor, [In] String Fields)
        {
            // Typed overload that only narrows the Encryptor type and passes everything to the
            // base method.
            base.EncryptTable(TableName, Encryptor, Fields);
        }

        public void ChangePassword(string NewPassword)
        {
            // Works on a closed session too: the internal connection is created if needed and
            // given the current username, password and server. On success the new password is
            // stored both in FPassword and on the connection. If the session is not connected but
            // the connection came from a pool, it is returned to the pool and the reference is
            // cleared.
            this.CreateIConnection();
            if (!this.FIConnection.GetConnected())
            {
                this.FIConnection.SetUsername(this.Username);
                this.FIConnection.SetPassword(this.Password);
                this.FIConnection.SetServer(this.InternalGetServer());
            }
            this.FIConnection.ChangePassword(NewPassword);
            this.FPassword = NewPassword;
            this.FIConnection.SetPassword(this.FPassword);
            if (!this.Connected && !object.Equals(this.FIConnection.Pool, null))
            {
                this.FIConnection.ReturnToPool();
                this.SetIConnection(null);
            }
        }

        /// <summary>
        /// Fills strings with sequence names.
        /// </summary>
        /// <param name="List">List of strings that will be filled.</param>
        /// <param name="AllSequences">Specifies whether names of sequences withoun schema prefix should be received.</param>        
        public void GetSequenceNames(TStrings List, [DefaultParameterValue(false)]  bool AllSequences)
        {
            // Reads the sequences metadata kind. Without AllSequences, the SCOPE=LOCAL restriction
            // limits the list and names are added without a prefix. With AllSequences, a non-empty
            // SEQUENCE_SCHEMA is prefixed, so schema HR and sequence EMP_SEQ give HR.EMP_SEQ. List
            // is cleared only after Open succeeds, and the metadata object is freed in finally.
            TDAMetaData metaData = this.CreateMetaData();
            try
            {
                metaData.MetaDataKind = "sequences";
                if (!AllSequences)
                {
                    metaData.Restrictions.Add("SCOPE=LOCAL");
                }
                metaData.Open();
                List.Clear();
                while (!metaData.Eof)
                {
                    string sequenceName = Variants.VarToStr(metaData.FieldByName("SEQUENCE_NAME").Value);
                    if (AllSequences)
                    {
                        string schemaName = Variants.VarToStr(metaData.FieldByName("SEQUENCE_SCHEMA").Value);
                        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(schemaName, "") != 0)
                        {
                            sequenceName = schemaName + "." + sequenceName;
                        }
                    }
                    List.Add(sequenceName);
                    metaData.Next();
                }
            }
            finally
            {
                metaData.Free();
            }
        }

        /// <summary>
        /// Contains current session connection in form of Lda_Def.
        /// </summary>
        [Browsable(false)]
        public nj LDA
        {
            // Reads IntPtr.Zero in Direct mode or before an internal connection exists.
            get
            {
                return this.GetLDA();
            }
        }

        /// <summary>
        /// User-controlled Oracle service context handle.
        /// </summary>
        [Browsable(false)]
        public IntPtr OCISvcCtx
        {
            get
            {
                return this.GetOCISvcCtx();
            }
            // Assigning this property always disconnects the session first, as SetOCISvcCtx does.
            set
            {
                this.SetOCISvcCtx(value);
            }
        }

        /// <summary>
        /// The current OCI call style.
        /// </summary>
        [Browsable(false)]
        public cle OCICallStyle
        {
            get
            {
                // Each read also refreshes the cached FOCICallStyle from the connection when one
                // exists.
                return this.GetOCICallStyle();
            }
            set
            {
                this.SetOCICallStyle(value);
            }
        }

        /// <summary>
        /// Contains the error number of the last executed SQL method.
        /// </summary>
        [Browsable(false)]
        public int LastError
        {
            get
            {
                // Both accessors work only when an internal connection exists: reads give 0 and
                // writes are dropped without one.
                return this.GetLastError();
            }
            set
            {
                this.SetLastError(value);
            }
        }

        /// <summary>
        /// Specifies the oracle version of server.
        /// </summary>
        [Browsable(false)]
        public string OracleVersion
        {
            get
            {
                return this.GetOracleVersion();
            }
            
        }

        /// <summary>
        /// Represents Oracle command object for DDL operations.
        /// </summary>
        [Browsable(false)]
        public TOraSQL SQL
        {
            // SQL and OraSQL return the same command object. GetCompilationError overwrites its
            // text and parameters, so any prior content of this command is lost after that call.
            get
            {
                return this.GetSQL();
            }
        }

        /// <summary>
        /// Represents Oracle command object for DDL operations.
        /// </summary>
        [Browsable(false)]
        public TOraSQL OraSQL
        {
            get
            {
                return this.GetSQL();
            }
        }
    
        /// <summary>
        /// Identifies the NET/Oracle session in which the SQL statement.
        /// </summary>
        [Browsable(false)]
        public string InternalName
        {
            get
            {
                // Returns the cached field, not a value read back from the connection.
                string Result = this.FInternalName;
                return Result;
            }
            [param: In]
            set
            {
                this.SetInternalName(value);
            }
        }

        /// <summary>
        /// Specifies the session through which this session connects as a proxy.
        /// </summary>
        [Browsable(false)]
        public TOraSession ProxySession
        {
            get
            {
                // Setting this property can disconnect the session and throws when the new proxy
                // uses pooling.
                TOraSession Result = this.GetProxySession();
                return Result;
            }
            set
            {
                this.SetProxySession(value);
            }
        }

        /// <summary>
        /// Prevents concurrent use of the connection.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        public bool ThreadSafety
        {
            get
            {
                bool Result = this.FThreadSafety;
                return Result;
            }
            set
            {
                this.SetThreadSafety(value);
            }
        }

        /// <summary>
        /// Alias for LoginPrompt, exposed under another name.
        /// </summary>
        public bool ConnectPrompt
        {
            get
            {
                bool Result = this.GetConnectPrompt();
                return Result;
            }
            set
            {
                this.SetConnectPrompt(value);
            }
        }

        /// <summary>
        /// Always false, so ConnectPrompt is reported as not stored and only LoginPrompt carries
        /// the value.
        /// </summary>
        public bool stored_ConnectPrompt()
        {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// Controls whether the session logs on to the database with the SYSDBA or SYSOPER status.
        /// </summary>
        [DefaultValue(default(clk))]
        [Browsable(true)]
        public clk ConnectMode
        {
            get
            {
                clk Result = this.FConnectMode;
                return Result;
            }
            set
            {
                this.SetConnectMode(value);
            }
        }

        /// <summary>
        /// Specifies connection options.
        /// </summary>
        [Browsable(true)]
        public TOraSessionOptions Options
        {
            get
            {
                TOraSessionOptions Result = this.FOptions;
                return Result;
            }
            set
            {
                this.SetOptions(value);
            }
        }

        /// <summary>
        /// Specifies pooling options.
        /// </summary>
        [Browsable(true)]
        public TOraPoolingOptions PoolingOptions
        {
            get
            {
                TOraPoolingOptions Result = this.FPoolingOptions;
                return Result;
            }
            set
            {
                this.SetPoolingOptions(value);
            }
        }

        /// <summary>
        /// Destribated client connection to thread connection pool.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        public bool Pooling
        {
            get
            {
                bool Result = base.Pooling;
                return Result;
            }
            set
            {
                base.Pooling = value;
            }
        }

        /// <summary>
        /// Passes straight through to the base map rules; stored_DataTypeMap likewise defers to the
        /// base decision.
        /// </summary>
        public Devart.Dac.TDAMapRules DataTypeMap
        {
            get
            {
                Devart.Dac.TDAMapRules Result = base.DataTypeMap;
                return Result;
            }
            set
            {
                base.DataTypeMap = value;
            }
        }

        public bool stored_DataTypeMap()
        {
            bool Result = base.stored_DataTypeMap();
            return Result;
        }

        /// <summary>
        /// Indicates whether to use Debug output.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        public bool Debug
        {
            get
            {
                bool Result = base.Debug;
                return Result;
            }
            set
            {
                base.Debug = value;
            }
        }

        /// <summary>
        /// Specifies the user name for a data source connection.
        /// </summary>
        [Browsable(true)]
        public string Username
        {
            get
            {
                string Result = base.Username;
                return Result;
            }
            [param: In]
            set
            {
                base.Username = value;
            }
        }

        /// <summary>
        /// Passes through to the base password; stored_Password leaves the storage decision to the
        /// base class.
        /// </summary>
        public string Password
        {
            get
            {
                string Result = base.Password;
                return Result;
            }
            [param: In]
            set
            {
                base.Password = value;
            }
        }

        public bool stored_Password()
        {
            bool Result = base.stored_Password();
            return Result;
        }

        /// <summary>
        /// The name or IP address of the server to connect to.
        /// </summary>
        [Browsable(true)]
        public string Server
        {
            get
            {
                string Result = base.Server;
                return Result;
            }
            [param: In]
            set
            {
                base.Server = value;
            }
        }

        /// <summary>
        /// Connect string.
        /// </summary>
        /// <remarks>
        /// The base form of a connection string contains the data source name, user name, and password parameters.
        /// </remarks>
        public string ConnectString
        {
            get
            {
                string Result = base.ConnectString;
                return Result;
            }
            set
            {
                base.ConnectString = value;
            }
        }

        public bool stored_ConnectString()
        {
            bool Result = base.stored_ConnectString();
            return Result;
        }

        /// <summary>
        /// Specifies whether data is committed after executing each SQL statement.
        /// </summary>
        [DefaultValue(true)]
        [Browsable(true)]
        public bool AutoCommit
        {
            get
            {
                bool Result = base.AutoCommit;
                return Result;
            }
            set
            {
                base.AutoCommit = value;
            }
        }

        public bool Connected
        {
            get
            {
                bool Result = base.Connected;
                return Result;
            }
            set
            {
                base.Connected = value;
            }
        }

        /// <summary>
        /// Reports the base IsConnectedStored result for the Connected property.
        /// </summary>
        public bool stored_Connected()
        {
            bool Result = base.IsConnectedStored();
            return Result;
        }

        [Browsable(true)]
        public TCustomConnectDialog ConnectDialog
        {
            get
            {
                TCustomConnectDialog Result = base.ConnectDialog;
                return Result;
            }
            set
            {
                base.ConnectDialog = value;
            }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        public bool LoginPrompt
        {
            get
            {
                bool Result = base.LoginPrompt;
                return Result;
            }
            set
            {
                base.LoginPrompt = value;
            }
        }

        /// <summary>
        /// The accessor methods carry MethodImplOptions.Synchronized, so each call locks on this
        /// instance for its duration.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterConnect()
        {
            TNotifyEvent Result = base.get_AfterConnect();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterConnect(TNotifyEvent Value)
        {
            base.set_AfterConnect(Value);
        }

        /// <summary>
        /// The event wrappers forward to the base events, so handlers are combined by the base
        /// class rather than held here.
        /// </summary>
        public event TNotifyEvent AfterConnect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterConnect += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterConnect -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeConnect()
        {
            TNotifyEvent Result = base.get_BeforeConnect();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeConnect(TNotifyEvent Value)
        {
            base.set_BeforeConnect(Value);
        }

        public event TNotifyEvent BeforeConnect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeConnect += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeConnect -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_AfterDisconnect()
        {
            TNotifyEvent Result = base.get_AfterDisconnect();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_AfterDisconnect(TNotifyEvent Value)
        {
            base.set_AfterDisconnect(Value);
        }

        public event TNotifyEvent AfterDisconnect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.AfterDisconnect += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.AfterDisconnect -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_BeforeDisconnect()
        {
            TNotifyEvent Result = base.get_BeforeDisconnect();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_BeforeDisconnect(TNotifyEvent Value)
        {
            base.set_BeforeDisconnect(Value);
        }

        public event TNotifyEvent BeforeDisconnect
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.BeforeDisconnect += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.BeforeDisconnect -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDAConnectionLoginEvent get_OnLogin()
        {
            TDAConnectionLoginEvent Result = base.get_OnLogin();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnLogin(TDAConnectionLoginEvent Value)
        {
            base.set_OnLogin(Value);
        }

        public event TDAConnectionLoginEvent OnLogin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnLogin += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnLogin -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDAConnectionErrorEvent get_OnError()
        {
            TDAConnectionErrorEvent Result = base.OnError;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnError(TDAConnectionErrorEvent Value)
        {
            base.OnError = Value;
        }

        public event TDAConnectionErrorEvent OnError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnError -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TConnectionLostEvent get_OnConnectionLost()
        {
            TConnectionLostEvent Result = base.get_OnConnectionLost();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnConnectionLost(TConnectionLostEvent Value)
        {
            base.set_OnConnectionLost(Value);
        }

        public event TConnectionLostEvent OnConnectionLost
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnConnectionLost += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnConnectionLost -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TConnectChangeEvent get_OnConnectChange()
        {
            TConnectChangeEvent Result = this.FOnConnectChange;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnConnectChange(TConnectChangeEvent Value)
        {
            this.FOnConnectChange = Value;
        }

        /// <summary>
        /// OnConnectChange holds a single handler. Add replaces any earlier handler, and remove
        /// clears it only when the given delegate is the same object as the stored one. An equal
        /// but separately created delegate is not removed.
        /// </summary>
        public event TConnectChangeEvent OnConnectChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnConnectChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(this.get_OnConnectChange(), value))
                {
                    this.set_OnConnectChange(null);
                }
            }
        }

        /// <summary>
        /// Reads and writes go through GetHome and SetHome, which translate between list positions
        /// and OraCall.OracleHomes names.
        /// </summary>
        public Devart.Odac.TOracleHome Home
        {
            get
            {
                Devart.Odac.TOracleHome Result = this.GetHome();
                return Result;
            }
            set
            {
                this.SetHome(value);
            }
        }

        /// <summary>
        /// Always false, so Home is reported as not stored; HomeName carries the value instead.
        /// </summary>
        public bool stored_Home()
        {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// Specifies the Oracle home name that will be used to make connection.
        /// </summary>
        [Browsable(true)]
        public string HomeName
        {
            get
            {
                string Result = this.FHomeName;
                return Result;
            }
            set
            {
                this.SetHomeName(value);
            }
        }

        /// <summary>
        /// Reads go through GetSchema, so a connected session reports its live schema, while writes
        /// update only FSchema and the connection property.
        /// </summary>
        public string Schema
        {
            get
            {
                string Result = this.GetSchema();
                return Result;
            }
            set
            {
                this.SetSchema(value);
            }
        }

        public bool stored_Schema()
        {
            bool Result = this.IsSchemaStored();
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TFailoverEvent get_OnFailover()
        {
            TFailoverEvent Result = this.FFailoverEvent;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnFailover(TFailoverEvent Value)
        {
            this.FFailoverEvent = Value;
        }

        /// <summary>
        /// Same single-handler rules as OnConnectChange: add replaces, and remove clears only the
        /// identical delegate object.
        /// </summary>
        public event TFailoverEvent OnFailover
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnFailover(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(this.get_OnFailover(), value))
                {
                    this.set_OnFailover(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TInfoMessageEvent get_OnInfoMessage()
        {
            TInfoMessageEvent Result = this.FOnInfoMessage;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnInfoMessage(TInfoMessageEvent Value)
        {
            this.FOnInfoMessage = Value;
        }

        /// <summary>
        /// Same single-handler rules as OnConnectChange apply to the info-message handler.
        /// </summary>
        public event TInfoMessageEvent OnInfoMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnInfoMessage(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.ReferenceEquals(this.get_OnInfoMessage(), value))
                {
                    this.set_OnInfoMessage(null);
                }
            }
        }

        static TOraSession()
        {
            // Runs the Ora class constructor before TOraSession is used, so the Ora type is
            // initialised before any instance reads Ora.Sessions or Ora.DefSession.
            RuntimeHelpers.RunClassConstructor(typeof(Ora).TypeHandle);
        }

        /// <summary>
        /// Maps the single-bit callback values 1, 2, 4, 8 and 16 to TFailoverState. Any other
        /// value, including a combination such as 3, becomes the raw value 0xff cast to the enum.
        /// </summary>
        private static TFailoverState ConvertFailoverState(uint Value)
        {
            TFailoverState Result;
            switch (Value)
            {
                case 1:
                {
                    Result = TFailoverState.fsEnd;
                    break;
                }
                case 2:
                {
                    Result = TFailoverState.fsAbort;
                    break;
                }
                case 4:
                {
                    Result = TFailoverState.fsReauth;
                    break;
                }
                case 8:
                {
                    Result = TFailoverState.fsBegin;
                    break;
                }
                case 0x10:
                {
                    Result = TFailoverState.fsError;
                    break;
                }
                default:
                {
                    Result = (TFailoverState) 0xff;
                    break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Maps the values 1, 2, 4 and 8 to TFailoverType; any other value becomes the raw value
        /// 0xff cast to the enum.
        /// </summary>
        private static TFailoverType ConvertFailoverType(uint Value)
        {
            TFailoverType Result;
            switch (Value)
            {
                case 1:
                {
                    Result = TFailoverType.ftNone;
                    break;
                }
                case 2:
                {
                    Result = TFailoverType.ftSession;
                    break;
                }
                case 4:
                {
                    Result = TFailoverType.ftSelect;
                    break;
                }
                case 8:
                {
                    Result = TFailoverType.ftTransaction;
                    break;
                }
                default:
                {
                    Result = (TFailoverType) 0xff;
                    break;
                }
            }
            return Result;
        }

        /// <summary>
        /// The result is true only when ToLexem(15, false) on a parser over the string returns 15.
        /// The parser is freed in finally, and the string itself is left unchanged.
        /// </summary>
        private static bool IsOracleConnectString([In] ref aaf connectString)
        {
            bool Result;
            Devart.Dac.TParser lbdParser = new Devart.Dac.TParser(connectString.Value);
            try
            {
                Result = (lbdParser.ToLexem(15, false) == 15);
            }
            finally
            {
                lbdParser.Free();
            }
            return Result;
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class TOraSessionClass : TCustomDAConnection.TClass
        {
            /// <summary>
            /// The single metaclass object for TOraSession, created in the static constructor
            /// below.
            /// </summary>
            public static new TOraSessionClass ClassInstance;

            /// <summary>
            /// Records TOraSession as the instance type and links the TCustomDAConnection metaclass
            /// as its parent.
            /// </summary>
            public TOraSessionClass()
            {
                this.FInstanceTypeHandle = typeof(TOraSession).TypeHandle;
                this.FClassParent = TCustomDAConnection.TClass.ClassInstance;
            }

            static TOraSessionClass()
            {
                // The singleton is assigned first, and then TOraSession's own static constructor
                // is made to run.
                ClassInstance = new TOraSession.TOraSessionClass();
                RuntimeHelpers.RunClassConstructor(typeof(TOraSession).TypeHandle);
            }

            /// <summary>
            /// Creates a TOraSession with the given owner, so code holding only the metaclass can
            /// construct sessions.
            /// </summary>
            public override object Create(Component Owner)
            {
                object Result = new TOraSession(Owner);
                return Result;
            }
        }
    }

}
