/*
 * Wraps one MySQL client session behind the shared TCRConnection base. It picks an API object
 * (embedded, direct or client library), opens a handle with mysql_init, applies timeout, charset,
 * SSL, HTTP or protocol options, connects, then reads the server version, sends SET NAMES and
 * checks the session sql_mode. FMySQLAPI and the FMySQL handle are the state every native call
 * shares, so the API must be chosen and its library checked before Connect, and the handle is live
 * only between Connect or AssignConnect and Disconnect. Failed calls go through the Check
 * overloads into MySQLError or MySQLStmtError, which build an EMyError and let OnError decide
 * whether it is raised or the call is aborted.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.MyDac.Units;

namespace Devart.MyDac
{
    /// <summary>
    /// <para>
    ///  Represents a unique MySQL database session.
    /// </para>
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("Devart.MyDac.MyClassesUni")]
    public partial class TMySQLConnection : TCRConnection
    {
        /// <summary>
        /// Forces the type initializer of MyClassesUni to run before this class is first used, so
        /// its static members, such as CurrentProjectOutputDir read by NormalizeEmbParam, have been
        /// initialized.
        /// </summary>
        static TMySQLConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(MyClassesUni).TypeHandle);
        }

        /// <summary>
        /// Converts a .NET string into the byte-backed AnsiString that the API calls take, leaving
        /// the encoding to ToAnsiText.
        /// </summary>
        private static AnsiString ToAnsiString(string Value)
        {
            AnsiString Result = default(AnsiString);
            Result.Data = Borland.Delphi.Units.System.ToAnsiText(Value);
            return Result;
        }

        /// <summary>
        /// Turns API-returned bytes back into a string, treating the first zero byte as the
        /// terminator and decoding with Encoding.Default. A null buffer gives an empty string, and
        /// the bytes of "abc", then 0, then "xyz" give "abc".
        /// </summary>
        private static string FromAnsiString(AnsiString Value)
        {
            if (Value.Data == null)
                return string.Empty;
            // IndexOf returns -1 when no terminator is present, and in that case the whole array
            // is decoded.
            int Length = System.Array.IndexOf(Value.Data, (byte)0);
            if (Length < 0)
                Length = Value.Data.Length;
            return Encoding.Default.GetString(Value.Data, 0, Length);
        }

        private static string GetSessionSqlMode(TMySQLConnection Self)
        {
            string Result = default(string);
            TMySQLRecordset Rs = new TMySQLRecordset();
            try
            {
                Rs.FCommand.FConnection = Self;
                Rs.FCommand.SQL = "SELECT @@session.sql_mode";
                Rs.SetProp(27, (object)false);
                Rs.SetProp(25, (object)true);
                Rs.SetProp(22, (object)true);
                Rs.Open();
                if (Rs.RecordCount != 0)
                {
                    IntPtr Buffer = IntPtr.Zero;
                    // A record buffer is allocated only when a row exists. GetNextRecord fills it,
                    // and field 1 is the single column the query selects.
                    Rs.AllocRecBuf(out Buffer);
                    try
                    {
                        Rs.GetNextRecord(Buffer);
                        if (!Rs.GetNull(1, Buffer))
                        {
                            object TempVariant = null;
                            Rs.GetFieldAsVariant(1, Buffer, out TempVariant);
                            Result = Convert.ToString(TempVariant);
                        }
                    }
                    finally
                    {
                        // Only a buffer that was actually assigned is freed.
                        if (Buffer != IntPtr.Zero)
                            Rs.FreeRecBuf(Buffer);
                    }
                }
            }
            finally
            {
                Rs.Free();
            }
        
        
        
            return Result;
        }

        /// <summary>
        /// Applies every pre-connect option to the fresh FMySQL handle and records in Context what
        /// Connect needs afterwards: whether UTF-8 credentials are required, and the shared-memory
        /// name. It must run after mysql_init and before mysql_real_connect. Each mysql_options
        /// result goes through Check, so a rejected option raises through MySQLError.
        /// </summary>
        private static void SetConnectOptions([System.Runtime.InteropServices.In] ref ConnectContext Context, [System.Runtime.InteropServices.In] TMySQLConnection Self)
        {
            int CommaPos;
            MYSQL_PROTOCOL_TYPE ProtocolType = default(MYSQL_PROTOCOL_TYPE);
            int OptionValue;

            Self.Check(Self.FMySQLAPI.mysql_options(Self.FMySQL, TMySqlOption.MYSQL_OPT_CONNECT_TIMEOUT, ref Self.FConnectionTimeout), Self.Component);
            // UTF-8 is used when UseUnicode is on or when the charset name is utf8 in any letter
            // case. Connect then encodes the user name and password as UTF-8 as well.
            Context.Utf8CharsetUsed = ((Self.FUseUnicode || (System.String.CompareOrdinal(SysUtils.LowerCase(Self.FCharset), "utf8") == 0))) ? (bool)true : (bool)false;
            if (Context.Utf8CharsetUsed)
            {
                AnsiString CharsetName = default(AnsiString);
                // The charset name is built directly as ASCII bytes rather than through
                // ToAnsiString.
                CharsetName.Data = Encoding.ASCII.GetBytes("utf8");
                Self.Check(Self.FMySQLAPI.mysql_options(Self.FMySQL, TMySqlOption.MYSQL_SET_CHARSET_NAME, CharsetName), Self.Component);
            }
            // Only the direct API accepts a custom IO handler. For the other APIs, FIOHandler is
            // not applied here.
            if ((Self.FMySQLAPI is TMySQLAPIDirect))
                ((TMySQLAPIDirect)Self.FMySQLAPI).SetIOHandler(Self.FMySQL, Self.FIOHandler);
            // The SSL path fields are rewritten in place with forward slashes, so the change
            // persists on the connection. The certificate-directory argument of mysql_ssl_set is
            // passed as a default AnsiString.
            if (Self.FProtocol == TMyProtocol.mpSSL)
            {
                Self.FSSL_Key = SysUtils.StringReplace(Self.FSSL_Key, "\\", "/", TReplaceFlags.rfReplaceAll);
                Self.FSSL_Cert = SysUtils.StringReplace(Self.FSSL_Cert, "\\", "/", TReplaceFlags.rfReplaceAll);
                Self.FSSL_CA = SysUtils.StringReplace(Self.FSSL_CA, "\\", "/", TReplaceFlags.rfReplaceAll);
                Self.FMySQLAPI.mysql_ssl_set(Self.FMySQL, ToAnsiString(Self.FSSL_Key), ToAnsiString(Self.FSSL_Cert), ToAnsiString(Self.FSSL_CA), default(AnsiString), ToAnsiString(Self.FSSL_Cipher));
            }
            else if (Self.FProtocol == TMyProtocol.mpHttp)
            {
                // The HTTP protocol is handled only by the direct API, so any other API gets a
                // "Wrong protocol" database error.
                if (!(Self.FMySQLAPI is TMySQLAPIDirect))
                    Db.DatabaseError("Wrong protocol", null);
                ((TMySQLAPIDirect)Self.FMySQLAPI).SetHttpOptions(Self.FMySQL, Self.FHttpOptions);
            }
            else if (Self.FProtocol != TMyProtocol.mpDefault)
            {
                // A 4.1-style client takes an explicit protocol through MYSQL_OPT_PROTOCOL. For
                // older clients only the named-pipe switch below is set, and every other protocol
                // sets no option.
                if (Self.IsClient41)
                {
                    ProtocolType = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_DEFAULT;
                    switch (Self.FProtocol)
                    {
                        case TMyProtocol.mpTCP:
                        {
                            ProtocolType = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_TCP;
                            break;
                        }
                        case TMyProtocol.mpPipe:
                        {
                            ProtocolType = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_PIPE;
                            break;
                        }
                        case TMyProtocol.mpSocket:
                        {
                            ProtocolType = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_SOCKET;
                            break;
                        }
                        case TMyProtocol.mpMemory:
                        {
                            ProtocolType = MYSQL_PROTOCOL_TYPE.MYSQL_PROTOCOL_MEMORY;
                            break;
                        }
                        default:
                        {
                            // mpDefault, mpSSL and mpHttp are handled before this switch, so any
                            // other enum value reaching it is reported as a wrong protocol.
                            Db.DatabaseError("Wrong protocol", null);
                            break;
                        }
                    }
                    // mysql_options takes this value by reference, so the enum is first copied
                    // into the int variable.
                    OptionValue = (byte) ProtocolType;
                    Self.Check(Self.FMySQLAPI.mysql_options(Self.FMySQL, TMySqlOption.MYSQL_OPT_PROTOCOL, ref OptionValue), Self.Component);
                    if (Self.FProtocol == TMyProtocol.mpMemory)
                    {
                        // For shared memory, FServer may be written as host,name. Pos is 1-based,
                        // so for "srv,mem" CommaPos is 4 and Substring(4) yields "mem". Without a
                        // comma, no base-name option is set, and Connect cuts the host from the
                        // same string.
                        CommaPos = Borland.Delphi.Units.System.Pos(",", Self.FServer);
                        if (CommaPos > 0)
                        {
                            // The name is stored in Context, which belongs to the caller, rather
                            // than in a local variable of this method.
                            Context.MemoryName = ToAnsiString(Self.FServer.Substring(CommaPos));
                            Self.Check(Self.FMySQLAPI.mysql_options(Self.FMySQL, TMySqlOption.MYSQL_SHARED_MEMORY_BASE_NAME, Context.MemoryName), Self.Component);
                        }
                    }
                }
                else if (Self.FProtocol == TMyProtocol.mpPipe)
                {
                    // An old client enables named pipes with MYSQL_OPT_NAMED_PIPE, and the value 0
                    // is passed by reference as the option argument.
                    OptionValue = 0;
                    Self.Check(Self.FMySQLAPI.mysql_options(Self.FMySQL, TMySqlOption.MYSQL_OPT_NAMED_PIPE, ref OptionValue), Self.Component);
                }
            }
        }

        /// <summary>
        /// Rewrites one embedded-server path parameter in FEmbParams so it has no leading slash,
        /// uses forward slashes and, for a relative --basedir, sits under the project output
        /// directory. For example, "\.\data" for --basedir with output dir "out" becomes ".\data",
        /// then "out\.\data", then "out/./data". Parameters that are absent or empty are left
        /// untouched.
        /// </summary>
        private static void NormalizeEmbParam([System.Runtime.InteropServices.In] TMySQLConnection Self, [System.Runtime.InteropServices.In] string ParamName)
        {
            string s = default(string);
            s = Self.FEmbParams.get_Values(ParamName);
            if (!string.IsNullOrEmpty(s))
            {
                if (!string.IsNullOrEmpty(s))
                {
                    if ((s[0] == '/') || (s[0] == '\\'))
                        s = s.Substring(1);
                }
                // Only --basedir values starting with '.' are anchored, and only when
                // CurrentProjectOutputDir is non-empty. Other parameters keep their relative form.
                if ((!string.IsNullOrEmpty(s) && (s[0] == '.')) && (System.String.CompareOrdinal(ParamName, "--basedir") == 0) && !string.IsNullOrEmpty(MyClassesUni.CurrentProjectOutputDir))
                { s = SysUtils.IncludeTrailingBackslash(MyClassesUni.CurrentProjectOutputDir) + s; }
                s = SysUtils.StringReplace(s, "\\", "/", TReplaceFlags.rfReplaceAll);
                Self.FEmbParams.set_Values(ParamName, s);
            }
        }

        /// <summary>
        /// Holds a single handler, not a list. Add replaces whatever was stored, and remove clears
        /// it only when the same delegate is passed. Access is synchronized on the instance, like
        /// the get_ and set_ accessors it calls.
        /// </summary>
        [BrowsableAttribute(false)]
        public event TGetMySQLConnection GetMySQLConnection
        { [MethodImpl(MethodImplOptions.Synchronized)] add {set_GetMySQLConnection(value);} [MethodImpl(MethodImplOptions.Synchronized)] remove {if (((object)this.get_GetMySQLConnection() == (object)value)) set_GetMySQLConnection(default(TGetMySQLConnection));} }

        /// <summary>
        /// Uses the same single-handler add and remove rules as GetMySQLConnection.
        /// </summary>
        [BrowsableAttribute(false)]
        public event TReturnMySQLConnection ReturnMySQLConnection
        { [MethodImpl(MethodImplOptions.Synchronized)] add {set_ReturnMySQLConnection(value);} [MethodImpl(MethodImplOptions.Synchronized)] remove {if (((object)this.get_ReturnMySQLConnection() == (object)value)) set_ReturnMySQLConnection(default(TReturnMySQLConnection));} }

        /// <summary>
        /// The API object that every native call goes through. It is chosen by SetMySQLAPI and
        /// defaults to the direct API in the constructor.
        /// </summary>
        protected internal TMySQLAPI FMySQLAPI;

        /// <summary>
        /// Native session handle from mysql_init, where null means no session. After AssignConnect
        /// it is shared with the source connection rather than owned.
        /// </summary>
        protected internal object FMySQL;

        protected internal string FDatabase;

        protected internal int FPort;

        protected internal bool FCompress;

        protected internal bool FUseUnicode;

        protected internal string FCharset;

        protected internal int FConnectionTimeout;

        /// <summary>
        /// With mpDefault, SetConnectOptions sets no protocol option.
        /// </summary>
        protected internal TMyProtocol FProtocol = TMyProtocol.mpDefault;

        protected internal bool FOptimizedBigInt;

        protected internal bool FNullForZeroDelphiDate;

        protected internal bool FEmbedded;

        protected internal bool FDirect;

        protected internal bool FCheckPrecision;

        /// <summary>
        /// When false, CheckNoBackslashEscapesMode skips the sql_mode query and assumes backslash
        /// escapes are needed.
        /// </summary>
        protected internal bool FCheckBackslashes = false;

        /// <summary>
        /// Result of the last sql_mode check. It is false only when the session mode contains
        /// NO_BACKSLASH_ESCAPES.
        /// </summary>
        protected internal bool FNeedBackslashes = true;

        protected internal bool FInteractive;

        /// <summary>
        /// Switches DoError from the base handling to a direct OnError call.
        /// </summary>
        protected internal bool FAdditional;

        /// <summary>
        /// Embedded-server arguments as name=value lines. The list is owned by this object, freed
        /// in Dispose, and handed to the embedded API by CheckMySQLLib.
        /// </summary>
        protected internal TStringList FEmbParams = new TStringList();

        /// <summary>
        /// The SSL settings are used only when FProtocol is mpSSL, and SetConnectOptions normalizes
        /// the path fields.
        /// </summary>
        protected internal string FSSL_Cipher;

        protected internal string FSSL_CA;

        protected internal string FSSL_Key;

        protected internal string FSSL_Cert;

        /// <summary>
        ///  Server version description.
        /// </summary>
        protected internal string FServerVer;

        /// <summary>
        ///  Server major version.
        /// </summary>
        protected internal int FServerPrimaryVer;

        /// <summary>
        ///  Server minor version.
        /// </summary>
        protected internal int FServerMinorVer;

        /// <summary>
        ///  Server release version.
        /// </summary>
        protected internal int FServerReleaseVer;

        protected internal TGetMySQLConnection FGetMySQLConnection;

        protected internal TReturnMySQLConnection FReturnMySQLConnection;

        /// <summary>
        /// True for client structure versions cv411 and cv410 and for the enum's default value.
        /// This decides whether Connect adds the extra client flag and whether SetConnectOptions
        /// uses MYSQL_OPT_PROTOCOL.
        /// </summary>
        protected internal bool GetIsClient41()
        {
            bool Result = default(bool);
            if (FMySQLAPI == null)
                Borland.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2335);
            Result = FMySQLAPI.ClientStructVer == TClientStructVer.cv411 || FMySQLAPI.ClientStructVer == TClientStructVer.cv410 || FMySQLAPI.ClientStructVer == default(TClientStructVer);
            return Result;
        }

        /// <summary>
        /// True for server 4.1 and later, judged from the numbers Connect decoded: 4.0 gives false,
        /// while 4.1 and 5.0 give true. Before a connect the version is 0.0, so the result is
        /// false.
        /// </summary>
        protected internal bool GetIsServer41()
        {
            bool Result = default(bool);
            if (FMySQLAPI == null)
                Borland.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2346);
            Result = (FServerPrimaryVer == 4 && FServerMinorVer >= 1) || (FServerPrimaryVer >= 5);
        
            return Result;
        }

        /// <summary>
        /// Only a changed name is applied. On a live connection a non-empty name is switched at
        /// once with mysql_select_db; otherwise the name is kept for the next Connect. An empty
        /// name never triggers a switch.
        /// </summary>
        protected internal void SetDatabase(string Value)
        {
            if ((System.String.CompareOrdinal(FDatabase, Value) != 0))
            {
                FDatabase = Value;
                if (FConnected && !string.IsNullOrEmpty(Value))
                    Check(this.FMySQLAPI.mysql_select_db(this.FMySQL, ToAnsiString(this.FDatabase)), this.Component);
            }
        }

        /// <summary>
        /// Executes one SQL text through a temporary command that uses the connection timeout as
        /// its command timeout. The command is freed even if execution raises.
        /// </summary>
        protected internal void ExecStatement(string SQL)
        {
            TMySQLCommand Cmd = new TMySQLCommand();
            try
            {
                Cmd.SetConnection(this);
                Cmd.Component = this.Component;
                Cmd.SetSQL(SQL);
                Cmd.FCommandTimeout = this.FConnectionTimeout;
                Cmd.Execute(1);
            }
            finally
            {
                Cmd.Free();
            }
        
        }

        /// <summary>
        /// Sends SET NAMES only to servers newer than 4.0, meaning the primary version is at least
        /// 4 and not exactly 4.0. For 3.23 or 4.0, FUseUnicode is cleared instead, while 4.1 and
        /// 5.x get the statement. UseUnicode wins over Charset. Because the charset name is spliced
        /// into the SQL text, any character other than ASCII letters, digits and underscore is
        /// rejected first.
        /// </summary>
        protected internal void TryToApplyUseUnicode()
        {
            if ((FServerPrimaryVer >= 4) && ((FServerPrimaryVer != 4) || (FServerMinorVer != 0)))
            {
                if (FUseUnicode)
                {
                    ExecStatement("SET NAMES utf8");
                }
                else if (!string.IsNullOrEmpty(FCharset))
                {
                    foreach (char Ch in FCharset)
                        if (!(Ch >= 'a' && Ch <= 'z') && !(Ch >= 'A' && Ch <= 'Z') && !(Ch >= '0' && Ch <= '9') && Ch != '_')
                            Db.DatabaseError("Invalid charset name", null);
                    ExecStatement("SET NAMES " + FCharset);
                }
                return /* TryToApplyUseUnicode */;
            }
            // here mysql doesn't support this
            FUseUnicode = false;
        
        
        }

        /// <summary>
        /// Sets FNeedBackslashes from the session sql_mode when FCheckBackslashes is on. Pos is
        /// 1-based and returns 0 when the text is not found, which means escaping is still needed.
        /// With the check off, no query is sent and escaping is assumed.
        /// </summary>
        protected internal void CheckNoBackslashEscapesMode()
        {
            if (FCheckBackslashes)
            { FNeedBackslashes = Borland.Delphi.Units.System.Pos("NO_BACKSLASH_ESCAPES", SysUtils.UpperCase(GetSessionSqlMode(this))) <= 0; }
            else
            { FNeedBackslashes = true; }
        }

        /// <summary>
        /// With Additional off, the base error handling runs. With it on, OnError is called
        /// directly, with the reconnect and re-execute flags starting false. Only Fail is returned
        /// to the caller; the handler's values for the other flags are not used afterwards.
        /// </summary>
        public override void DoError(Exception E, ref bool Fail)
        {
            bool Reconnect = default(bool);
            bool Reexecute = default(bool);
            TConnLostCause ConnLostCause = default(TConnLostCause);
            if (!Additional)
                base.DoError(E, ref Fail);
            else
            {
                Reconnect = false;
                Reexecute = false;
                if (OnError != null)
                    OnError.Invoke(E, ref Fail, ref Reconnect, ref Reexecute, 0, ref ConnLostCause);
            }
        
        }

        /// <summary>
        /// Embedded takes precedence over direct, and with neither flag set the client-library API
        /// is used. Connect reads only FMySQLAPI, so this must be called again after changing
        /// FEmbedded or FDirect.
        /// </summary>
        protected internal void SetMySQLAPI()
        {
            if (FEmbedded)
                FMySQLAPI = MySqlApiUni.MyAPIEmbedded;
            else if (FDirect)
                FMySQLAPI = MySqlApiDirectUni.MyAPIDirect;
            else
                FMySQLAPI = MySqlApiUni.MyAPIClient;
        }

        /// <summary>
        /// Replaces all embedded parameters from a text of name=value lines, trimmed as a whole. It
        /// then normalizes the path-valued parameters listed below so their values use forward
        /// slashes.
        /// </summary>
        protected internal void SetEmbParamsStr(string EmbParams)
        {
            FEmbParams.Text = SysUtils.Trim(EmbParams);
            NormalizeEmbParam(this, "--basedir");
            NormalizeEmbParam(this, "--datadir");
            NormalizeEmbParam(this, "--character-sets-dir");
            NormalizeEmbParam(this, "--tmpdir");
            NormalizeEmbParam(this, "--log-bin");
            NormalizeEmbParam(this, "--log-bin-index");
        }

        /// <summary>
        /// Re-exposes the base BCD switches to this class and its assembly.
        /// </summary>
        protected internal bool EnableBCD
        { get {return base.EnableBCD;} set {base.EnableBCD = value;} }

        protected internal bool EnableFMTBCD
        { get {return base.EnableFMTBCD;} set {base.EnableFMTBCD = value;} }

        /// <summary>
        ///  Creates a new instance of the TMySQLConnection component.
        /// </summary>
        public TMySQLConnection() : 
            base()
        {
            // The defaults are a 15-second connect timeout, no handle and the direct API, so a new
            // connection can connect without calling SetMySQLAPI.
            this.FConnectionTimeout = 15;
            this.FMySQL = null;
            this.FDirect = true;
            this.FMySQLAPI = MySqlApiDirectUni.MyAPIDirect;
        }

        /// <summary>
        /// FEmbParams is freed only once, because Disposed_ guards against a second call.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                FEmbParams.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Commands created for this connection use the MySQL command class.
        /// </summary>
        public override TCRCommand.CommandClass GetCommandClass()
        {
            TCRCommand.CommandClass Result = default(TCRCommand.CommandClass);
            Result = TMySQLCommand.MySQLCommandClass.Default;
            return Result;
        }

        /// <summary>
        /// Transactions created for this connection use the MySQL transaction class.
        /// </summary>
        public override TCRTransaction.TransactionClass GetTransactionClass()
        {
            TCRTransaction.TransactionClass Result = default(TCRTransaction.TransactionClass);
            Result = TMySQLTransaction.MySQLTransactionClass.Default;
            return Result;
        }

        /// <summary>
        ///  Copies the properties of the source TMySQLConnection object to this object.
        /// </summary>
        public override void Assign(TCRConnection Source)
        {
            // After the base copy, settings are copied from Source, including the chosen API
            // object. The FMySQL handle and the connected state are not copied; AssignConnect adds
            // those.
            TMySQLConnection SourceConnection = default(TMySQLConnection);
            base.Assign(Source);
            SourceConnection = (TMySQLConnection)(Source is TMySQLConnection ? Source : null);
            FConnectionTimeout = SourceConnection.FConnectionTimeout;
            FDatabase = SourceConnection.FDatabase;
            FPort = SourceConnection.FPort;
            FCompress = SourceConnection.FCompress;
            FUseUnicode = SourceConnection.FUseUnicode;
            FCharset = SourceConnection.FCharset;
            FProtocol = SourceConnection.FProtocol;
            FMySQLAPI = SourceConnection.FMySQLAPI;
            FDirect = SourceConnection.FDirect;
            FEmbedded = SourceConnection.FEmbedded;
            FOptimizedBigInt = SourceConnection.FOptimizedBigInt;
            FNullForZeroDelphiDate = SourceConnection.FNullForZeroDelphiDate;
            FCheckPrecision = SourceConnection.FCheckPrecision;
            FInteractive = SourceConnection.FInteractive;
        }

        /// <summary>
        ///  Copies a reference to a MySQL database connection of the source TMySQLConnection object to this object.
        /// </summary>
        public override void AssignConnect(TCRConnection Source)
        {
            // Makes this object share Source's open session. It first drops its own session,
            // copies the settings, then takes the same FMySQL handle and marks it non-native, so
            // Disconnect here never closes a session the source still uses. Passing this object
            // does nothing, and passing null only disconnects.
            TMySQLConnection SourceConnection = default(TMySQLConnection);
            if (!System.Object.Equals(Source, this))
            {
                Disconnect();
                if (Source != null)
                {
                    SourceConnection = (TMySQLConnection)(Source is TMySQLConnection ? Source : null);
                    Assign(SourceConnection);
                    FMySQL = SourceConnection.FMySQL;
                    FInternalTransaction.AssignConnect(SourceConnection.FInternalTransaction);
                    FConnected = true;
                    FNativeConnection = false;
                }
            }
        }

        /// <summary>
        ///  Performs an exception check.
        /// </summary>
        /// <remarks>
        ///  The Check method checks <em>Status</em>, and if it is unsuccessful, the method calls MySQLError to generate an exception.
        /// </remarks>
        /// <param name="Status">
        ///  Value being checked.
        /// </param>
        /// <param name="Component">
        ///  Component that raises the exception.
        /// </param>
        public virtual void Check([System.Runtime.InteropServices.In] object Status, object Component)
        {
            // Used for handle-like results such as the one from mysql_init, where null signals
            // failure.
            if (Status == null)
                MySQLError(Component);
        }

        /// <summary>
        ///  Performs an exception check.
        /// </summary>
        /// <param name="Status">
        ///  Status of the performed operation; zero means success.
        /// </param>
        /// <param name="Component">
        ///  Component that raises the exception.
        /// </param>
        public virtual void Check([System.Runtime.InteropServices.In] int Status, object Component)
        {
            if (Status != 0)
                MySQLError(Component);
        }

        /// <summary>
        ///  Performs a check.
        /// </summary>
        /// <remarks>
        ///  The Check method performs a check, and if it is unsuccessful, the method calls MySQLError to generate an exception.
        /// </remarks>
        /// <param name="Component">
        ///  Component that raises the exception.
        /// </param>
        public virtual void Check(object Component)
        {
            // This overload checks the handle's own error number instead of a return value, and
            // any non-zero code raises.
            if (this.FMySQLAPI.mysql_errno(this.FMySQL) != 0)
                MySQLError(Component);
        }

        /// <summary>
        ///  Raises an exception for the last error of the connection.
        /// </summary>
        /// <param name="Component">
        ///  Component that raises the exception.
        /// </param>
        public void MySQLError(object Component)
        {
            // Builds an EMyError from the handle's last error code and message. The message is
            // decoded as UTF-8 when UseUnicode is on, and as ANSI otherwise.
            EMyError E = null;
            uint ErrCode = 0;
            bool Fail = default(bool);
            AnsiString tmpString;
            string ErrMessage = default(string);

            ErrCode = FMySQLAPI.mysql_errno(FMySQL);
            tmpString = FMySQLAPI.mysql_error(FMySQL);
            if (FUseUnicode)
                ErrMessage = CRFunctions.Utf8Decode(tmpString);
            else
                ErrMessage = FromAnsiString(tmpString);
            E = new EMyError((int)ErrCode, ErrMessage);
            try
            {
                E.Component = Component as System.ComponentModel.Component;
                // Fail starts true, and an OnError handler reached through DoError may clear it.
                // The error is then suppressed, SysUtils.Abort ends the call instead, and the
                // finally block frees the unused exception object. A raised exception is not freed
                // here.
                Fail = true;
                if (OnError != null)
                    this.DoError(E, ref Fail);
                if (Fail)
                    throw E;
                SysUtils.Abort();
            }
            finally
            {
                if (!Fail)
                    E.Free();
            }
        }

        /// <summary>
        ///  Performs an exception check.
        /// </summary>
        /// <remarks>
        ///  The CheckStmt method checks <em>Status</em>, and if it is unsuccessful, the method calls MySQLStmtError to generate an exception.
        /// </remarks>
        /// <param name="stmt">
        ///  Prepared statement.
        /// </param>
        /// <param name="Status">
        ///  Value being checked.
        /// </param>
        /// <param name="Component">
        ///  Component that raises the exception.
        /// </param>
        public virtual void CheckStmt(object stmt, [System.Runtime.InteropServices.In] int Status, object Component)
        {
            if (Status != 0)
                MySQLStmtError(stmt, Component);
        }

        /// <summary>
        /// Follows the same flow as MySQLError, but the code and message come from the statement
        /// handle stmt instead of the session.
        /// </summary>
        public void MySQLStmtError(object stmt, object Component)
        {
            EMyError E = null;
            uint ErrCode = 0;
            bool Fail = default(bool);
            AnsiString tmpString;
            string ErrMessage = default(string);
            ErrCode = FMySQLAPI.mysql_stmt_errno(stmt);
            tmpString = FMySQLAPI.mysql_stmt_error(stmt);
            if (FUseUnicode)
                ErrMessage = CRFunctions.Utf8Decode(tmpString);
            else
                ErrMessage = FromAnsiString(tmpString);
            E = new EMyError((int)ErrCode, ErrMessage);
            E.Component = Component as System.ComponentModel.Component;
            Fail = true;
            if (this.OnError != null)
                DoError(E, ref Fail);
            if (Fail)
                throw E;
            SysUtils.Abort();
        }

        /// <summary>
        ///  Establishes connection with a MySQL server.
        /// </summary>
        /// <remarks>
        ///  <para>
        ///   This method uses the Server, Database, Port, Username and Password settings of the connection. If the connection is successful, Connected becomes <b>true</b>.
        ///  </para>
        /// </remarks>
        /// <param name="ConnectString">
        ///  Connection string passed to the base connection.
        /// </param>
        public override void Connect(string ConnectString)
        {
            ConnectContext Context = default(ConnectContext);
            int i = 0;
            string Host = default(string);
            AnsiString AHost = default(AnsiString);
            AnsiString AUser;
            AnsiString APwd;

            // Calling Connect on a live connection does nothing.
            if (!FConnected)
            {
                // Version fields are cleared before the attempt so a failure does not report the
                // previous server's numbers.
                FServerVer = "";
                FServerPrimaryVer = 0;
                FServerMinorVer = 0;
                // Checks the client library, and hands over embedded parameters, before any API
                // call.
                CheckMySQLLib();
                try
                {
                    // A leftover handle is released first, and the assert below requires that
                    // Disconnect cleared it.
                    if (FMySQL != null)
                        this.Disconnect();
                    if (FMySQL != null)
                        Borland.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2015);
                    // mysql_init allocates the handle, and Check(object) raises if it returns
                    // null.
                    FMySQL = FMySQLAPI.mysql_init(FMySQL);
                    Check(FMySQL, Component);
                    SetConnectOptions(ref Context, this);
                    // Client flags start at 2 and gain 65536 for a 4.1 client, 32 for compression
                    // and 1024 for interactive sessions. For example, a 4.1 client with
                    // compression sends 2 + 65536 + 32 = 65570.
                    uint ClientFlags = 2;
                    if (IsClient41)
                        ClientFlags = ClientFlags + 65536;
                    if (FCompress)
                        ClientFlags = ClientFlags + 32;
                    if (FInteractive)
                        ClientFlags = ClientFlags + 1024;
                    // An empty server means localhost, written with an explicit trailing zero
                    // byte. With a comma, only the part before it is the host: "srv,mem" gives Pos
                    // 4 and Substring(0, 3) = "srv".
                    if (string.IsNullOrEmpty(FServer))
                        AHost.Data = Encoding.ASCII.GetBytes("localhost\0");
                    else
                    {
                        i = Borland.Delphi.Units.System.Pos(",", FServer);
                        if (i > 0)
                            Host = FServer.Substring(0, i - 1);
                        else
                            Host = FServer;
                        AHost = ToAnsiString(Host);
                    }
                    // Credentials are UTF-8 encoded whenever SetConnectOptions chose the utf8
                    // charset, so they match the session character set.
                    if (Context.Utf8CharsetUsed)
                    {
                        AUser = CRFunctions.Utf8Encode(this.FUsername);
                        APwd = CRFunctions.Utf8Encode(this.FPassword);
                    }
                    else
                    {
                        AUser = ToAnsiString(this.FUsername);
                        APwd = ToAnsiString(this.FPassword);
                    }
                    // The port is passed unsigned. 0 lets the client library use its default port.
                    Check(this.FMySQLAPI.mysql_real_connect(this.FMySQL, AHost, AUser, APwd, ToAnsiString(FDatabase), (uint) FPort, default(AnsiString), ClientFlags), this.Component);
                    // The connected flags are set before base.Connect and the post-connect steps.
                    // An error in those steps therefore goes through Disconnect, which closes the
                    // native handle.
                    FConnected = true;
                    FNativeConnection = true;
                    base.Connect(ConnectString);
                    // The server info string is decoded into the major, minor and release numbers
                    // that IsServer41, TryToApplyUseUnicode and GetServerVersion read, so
                    // TryToApplyUseUnicode must come after this decode.
                    FServerVer = FromAnsiString(FMySQLAPI.mysql_get_server_info(FMySQL));
                    MyCallUni.DecodeVersion(FServerVer, out FServerPrimaryVer, out FServerMinorVer, out FServerReleaseVer);
                    TryToApplyUseUnicode();
                    CheckNoBackslashEscapesMode();
                }
                catch (EFailOver)
                {
                }
                catch (Exception)
                {
                    // An EFailOver is caught above and swallowed without disconnecting. Any other
                    // error tears down the half-opened session, ignores errors from that teardown,
                    // and rethrows the original exception.
                    try
                    {
                        Disconnect();
                    }
                    catch (Exception)
                    {
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// mysql_close is called only for a handle this object opened itself, and a handle shared
        /// through AssignConnect is just dropped. The handle and the connected flag are cleared in
        /// every case.
        /// </summary>
        public override void Disconnect()
        {
            if (this.FMySQL != null)
                if (FNativeConnection)
                    this.FMySQLAPI.mysql_close(this.FMySQL);
            this.FMySQL = null;
            this.FConnected = false;
        }

        /// <summary>
        /// Maps numeric property ids to fields; for example, 38 returns FDatabase and 39 returns
        /// FPort. Id 49 is not cached but asks the handle for mysql_insert_id, so it needs a live
        /// session. Unknown ids go to the base class, whose result becomes the return value.
        /// </summary>
        public override bool GetProp(int Prop, [Variant] out object Value)
        {
            bool Result = default(bool);
            Result = true;
            switch (Prop)
            {
                case 38:
                {
                    Value = FDatabase;
                    break;
                }
                case 1001:
                {
                    Value = FConnectionTimeout;
                    break;
                }
                case 39:
                {
                    Value = FPort;
                    break;
                }
                case 1007:
                {
                    Value = FCompress;
                    break;
                }
                case 49:
                {
                    Value = FMySQLAPI.mysql_insert_id(FMySQL);
                    break;
                }
                case 1018:
                {
                    Value = FUseUnicode;
                    break;
                }
                case 1009:
                {
                    Value = FCharset;
                    break;
                }
                case 1035:
                {
                    Value = FCheckBackslashes;
                    break;
                }
                case 1036:
                {
                    Value = FNeedBackslashes;
                    break;
                }
                case 1042:
                {
                    Value = FInteractive;
                    break;
                }
                default:
                {
                    Result = base.GetProp(Prop, out Value);
                    break;
                }
            }
            return Result;
        }

        public override bool CheckIsValid()
        {
            bool Result = default(bool);
            // The connection counts as valid only with an API object, a handle, and mysql_ping
            // returning 0 on both calls. The result is also stored in FIsValid.
            FIsValid = FMySQLAPI != null && FMySQL != null && FMySQLAPI.mysql_ping(FMySQL) == 0 && FMySQLAPI.mysql_ping(FMySQL) == 0;
            Result = this.FIsValid;
            return Result;
        }

        public void CheckMySQLLib()
        {
            // For the embedded API, FEmbParams is handed over before the API's own CheckMySQLLib
            // runs.
            if (CRFunctions.IsClass(FMySQLAPI, TMySQLAPIEmbedded.MySqlApiEmbeddedFactory.MySqlApiEmbeddedPrototype))
                ((TMySQLAPIEmbedded)FMySQLAPI).Params = FEmbParams;
            FMySQLAPI.CheckMySQLLib();
        }

        public override string GetServerVersion()
        {
            string Result = default(string);
            // Builds major.minor.release from the decoded numbers, so 5, 7 and 31 give "5.7.31".
            // Before the first connect all three are 0, giving "0.0.0". GetServerVersionFull
            // returns the server's raw string instead.
            Result = SysUtils.IntToStr(FServerPrimaryVer) + "." + SysUtils.IntToStr(FServerMinorVer) + "." + SysUtils.IntToStr(FServerReleaseVer);
            return Result;
        }

        public override string GetServerVersionFull()
        {
            string Result = default(string);
            Result = FServerVer;
            return Result;
        }

        public override string GetClientVersion()
        {
            string Result = default(string);
            // Loads the client library on demand if needed, so the version can be read without
            // connecting.
            if (FMySQLAPI.LoadedMySQLLib())
                Result = FMySQLAPI.ClientVer;
            else
            {
                CheckMySQLLib();
                Result = FMySQLAPI.ClientVer;
            }
        
            return Result;
        }

        /// <summary>
        ///  Gets thread ID.
        /// </summary>
        /// <remarks>
        ///  The GetThreadId function returns the ID of the server thread that serves this connection.
        /// </remarks>
        /// <returns>
        ///  The thread ID.
        /// </returns>
        public uint GetThreadId()
        {
            uint Result = default(uint);
            if (FMySQLAPI == null)
                Borland.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MyClasses.pas", 2364);
            // Asks the handle for the server-side thread id of the current session through the
            // MySQLAPI property, which returns FMySQLAPI.
            Result = MySQLAPI.mysql_thread_id(FMySQL);
            return Result;
        }

        /// <summary>
        /// Delegates to GetIsClient41. It depends only on the chosen API, so it can be read before
        /// connecting.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool IsClient41
        {
            get
            {
                bool Result = default(bool);
                Result = GetIsClient41();
                return Result;
            }
        }

        /// <summary>
        ///  Shows whether the MySQL server version is 4.1 and greater.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool IsServer41
        {
            get
            {
                bool Result = default(bool);
                Result = GetIsServer41();
                return Result;
            }
        }

        /// <summary>
        ///  Major version of the server.
        /// </summary>
        [BrowsableAttribute(false)]
        public int ServerPrimaryVer
        {
            get
            {
                int Result = default(int);
                Result = FServerPrimaryVer;
                return Result;
            }
        }

        /// <summary>
        /// Minor version decoded at Connect, or 0 before the first connect.
        /// </summary>
        [BrowsableAttribute(false)]
        public int ServerMinorVer
        {
            get
            {
                int Result = default(int);
                Result = FServerMinorVer;
                return Result;
            }
        }

        /// <summary>
        ///  Release version of the server.
        /// </summary>
        [BrowsableAttribute(false)]
        public int ServerReleaseVer
        {
            get
            {
                int Result = default(int);
                Result = FServerReleaseVer;
                return Result;
            }
        }

        /// <summary>
        /// The API object that all native calls use, as chosen by SetMySQLAPI.
        /// </summary>
        [BrowsableAttribute(false)]
        public TMySQLAPI MySQLAPI
        {
            get
            {
                TMySQLAPI Result = default(TMySQLAPI);
                Result = FMySQLAPI;
                return Result;
            }
        }

        /// <summary>
        /// Raw session handle, or null when disconnected.
        /// </summary>
        [BrowsableAttribute(false)]
        public object MySQL
        {
            get
            {
                object Result = default(object);
                Result = FMySQL;
                return Result;
            }
        }

        /// <summary>
        /// These synchronized accessors back the GetMySQLConnection and ReturnMySQLConnection
        /// events.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TGetMySQLConnection get_GetMySQLConnection()
        { TGetMySQLConnection Result = default(TGetMySQLConnection); Result = FGetMySQLConnection; return Result; }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_GetMySQLConnection(TGetMySQLConnection Value)
        { FGetMySQLConnection = Value; }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TReturnMySQLConnection get_ReturnMySQLConnection()
        { TReturnMySQLConnection Result = default(TReturnMySQLConnection); Result = FReturnMySQLConnection; return Result; }

        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_ReturnMySQLConnection(TReturnMySQLConnection Value)
        { FReturnMySQLConnection = Value; }

        /// <summary>
        /// When true, DoError calls OnError directly instead of the base handling.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool Additional
        {
            get
            {
                bool Result = default(bool);
                Result = FAdditional;
                return Result;
            }
            set
            {
                FAdditional = value;
            }
        }

        /// <summary>
        /// Exposes the base FReconnected flag, which this class reads and writes only through this
        /// property.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool Reconnected
        {
            get
            {
                bool Result = default(bool);
                Result = FReconnected;
                return Result;
            }
            set
            {
                FReconnected = value;
            }
        }
    }
}
