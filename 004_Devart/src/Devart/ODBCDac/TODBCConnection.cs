/*
 * Owns one ODBC connection handle and reports every failed call as an EODBCError. Connect obtains
 * and initializes the environment on first use, allocates the handle, applies the timeout and
 * connects with a string built from the server, user and password settings. It then reads the
 * driver's ODBC version and identifier case, and Disconnect and Dispose release the handle again.
 * Calls into Cli go through Check, which hands failures to ProcessError so DoError can choose
 * between throwing and aborting. AssignConnect borrows another connection's handle without owning
 * it, and an internal record set created at construction runs ExecSQL.
 */
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac;
using Devart.ODBCDac.Units;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Devart.ODBCDac
{
    public partial class TODBCConnection : TCRConnection
    {
        /// <summary>
        /// Null until Connect fetches it or AssignConnect copies it; Cli, and every method that
        /// uses Cli, throws NullReferenceException while it is null.
        /// </summary>
        internal IODBCEnvironment FODBCEnv;
        internal IntPtr FSQLHDbc;
        internal bool FUseUnicode;
        internal int FConnectionTimeout;
        internal TDSNType FDSNType;
        /// <summary>
        /// Major version in the high byte and minor version in the low byte, as packed by
        /// ObtainDriverInfo; AssignConnect copies it unchanged.
        /// </summary>
        internal ushort FDriverODBCVer;
        internal TIdentCase FIdentCase;
        internal bool FDetectFieldsOnPrepare;
        protected internal TODBCRecordSet FRecordSet;
        /// <summary>
        /// Disconnect resets both caches to the empty string, and AssignConnect copies them from
        /// the source connection.
        /// </summary>
        protected internal string FCachedCatalog;
        protected internal string FCachedSchema;
        internal TODBCCliAPI GetCli()
        {
            TODBCCliAPI Result = FODBCEnv.Cli();
            return Result;
        }

        /// <summary>
        /// Check runs before the buffer is read, so a failing SQLGetInfo raises through
        /// ProcessError while the finally block still frees the 256-character buffer.
        /// </summary>
        internal string GetDriverInfo(ushort InfoType)
        {
            string Result;
            IntPtr result;
            short StringLengthPtr = 0;
            result = Marshal.AllocHGlobal(256 * 2);
            try
            {
                Check(Cli.SQLGetInfoStr(FSQLHDbc, InfoType, result, 256, ref StringLengthPtr));
                Result = ODBCCallUni.PtrToXString(result);
            }
            finally
            {
                Marshal.FreeHGlobal(result);
            }
            return Result;
        }

        internal void ObtainDriverInfo()
        {
            int N, R, i;
            // GetDriverODBCVersion goes through GetDriverInfo, so this needs a live handle;
            // Connect calls it right after SQLDriverConnect succeeds.
            string VersionString = GetDriverODBCVersion();
            N = Borland.Delphi.Units.System.Pos(".", VersionString);
            if (N > 0)
            {
                // Text that StrToIntDef cannot parse counts as 0 rather than raising.
                i = Borland.Vcl.Units.SysUtils.StrToIntDef(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(VersionString, 1, N - 1), 0);
                R = Borland.Vcl.Units.SysUtils.StrToIntDef(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(VersionString, N + 1, int.MaxValue), 0);
            }
            else
            {
                i = Borland.Vcl.Units.SysUtils.StrToIntDef(VersionString, 0);
                R = 0;
            }

            // Packs the two numbers into one value; for i = 3 and R = 80 this gives 3 << 8 | 80 =
            // 848, whose high byte 3 is what IsBlockFetchAllowed tests.
            FDriverODBCVer = (ushort)(i << 8 | R);
            int IdentInfo = 0;
            Check(Cli.SQLGetInfoInt(FSQLHDbc, SQLConst.SQL_IDENTIFIER_CASE, ref IdentInfo, 4, System.IntPtr.Zero));
            switch (IdentInfo)
            {
                case CliDefs.SQL_IC_UPPER:
                    FIdentCase = TIdentCase.icUpper;
                    break;

                case CliDefs.SQL_IC_LOWER:
                    FIdentCase = TIdentCase.icLower;
                    break;

                case CliDefs.SQL_IC_MIXED:
                    FIdentCase = TIdentCase.icMixed;
                    break;

                case CliDefs.SQL_IC_SENSITIVE:
                    FIdentCase = TIdentCase.icMixedCaseSensitive;
                    break;

                // Unrecognized answers are treated as mixed case, the same as SQL_IC_MIXED.
                default:
                    FIdentCase = TIdentCase.icMixed;
                    break;
            }
        }


        /// <summary>
        /// Connect calls this only while FODBCEnv is null; an override can supply a different
        /// environment.
        /// </summary>
        protected internal virtual IODBCEnvironment GetODBCEnv()
        {
            IODBCEnvironment Result = ODBCCallUni.GetODBCEnvironment();
            return Result;
        }

        public override TSQLInfo CreateSQLInfo()
        {
            TSQLInfo Result = base.CreateSQLInfo();
            (Result as TODBCSQLInfo).FConnection = this;
            return Result;
        }

        protected internal virtual string GetConnectionString()
        {
            // An explicit FDSNType wins. ntUnknown falls back to guessing from FServer, testing
            // "=" before ".dsn", so text containing both counts as a connection string. Pos is
            // case-sensitive, so ".DSN" falls through to a plain DSN name.
            TDSNType DSNType = FDSNType;
            if (DSNType == TDSNType.ntUnknown)
            {
                if (Borland.Delphi.Units.System.Pos("=", FServer) > 0)
                    DSNType = TDSNType.ntConnectionString;
                else if (Borland.Delphi.Units.System.Pos(".dsn", FServer) > 0)
                    DSNType = TDSNType.ntFile;
                else
                    DSNType = TDSNType.ntName;
            }

            string Result = "";
            switch (DSNType)
            {
                case TDSNType.ntName:
                    // For example, FServer "Sales" with user "u" and password "p" gives
                    // "DSN=Sales;UID=u;PWD=p".
                    Result = CRFunctions._Format("DSN=%s;UID=%s;PWD=%s", new object[] { FServer, FUsername, FPassword });
                    break;

                case TDSNType.ntFile:
                    Result = CRFunctions._Format("FILEDSN=%s;UID=%s;PWD=%s", new object[] { FServer, FUsername, FPassword });
                    break;

                case TDSNType.ntConnectionString:
                    Result = FServer;
                    // Credentials already written inline in FServer win: UID= and PWD= are
                    // appended only when Pos finds no such key and the helper test on the stored
                    // value passes, so "Driver=X" with user "u" becomes "Driver=X;UID=u".
                    if (Borland.Delphi.Units.System.Pos("UID=", Result) == 0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FUsername, "") != 0)
                        Result = Result + ";UID=" + FUsername;
                    if (Borland.Delphi.Units.System.Pos("PWD=", Result) == 0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FPassword, "") != 0)
                        Result = Result + ";PWD=" + FPassword;
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Empty hook that runs at the end of a successful native Connect, after the driver info is
        /// read and before the base Connect.
        /// </summary>
        protected internal virtual void ApplyConnectProps()
        {
        }

        /// <summary>
        /// These Is...Allowed methods and OutParamIsInOut are fixed defaults a subclass can
        /// override; of them, only IsBlockFetchAllowed depends on the connected driver.
        /// </summary>
        protected internal virtual bool IsCommentAllowed()
        {
            bool Result = true;
            return Result;
        }

        protected internal virtual bool IsEmptyStringAllowed()
        {
            bool Result = true;
            return Result;
        }

        protected internal virtual bool IsBlockFetchAllowed()
        {
            // Depends on ObtainDriverInfo having run; before that FDriverODBCVer is 0, so block
            // fetch is reported as not allowed.
            bool Result = (uint)(FDriverODBCVer >> 8) >= 3;
            return Result;
        }

        protected internal virtual bool IsReturnValueAllowed()
        {
            bool Result = true;
            return Result;
        }

        protected internal virtual bool OutParamIsInOut()
        {
            bool Result = false;
            return Result;
        }

        protected internal void CheckRecordSet()
        {
            // Created lazily through the virtual GetRecordSetClass factory; a factory result that
            // is not a TODBCRecordSet leaves FRecordSet null, and the next line then throws.
            if (FRecordSet == null)
            {
                FRecordSet = (GetRecordSetClass().CreateInstance() as TCRRecordSet) as TODBCRecordSet;
                FRecordSet.SetConnection(this);
            }
        }

        /// <summary>
        /// Walks the installed driver list and compares names case-insensitively; the loop stops
        /// on SQL_NO_DATA, an error or a match.
        /// </summary>
        protected internal bool IsDriverPresent(string Name)
        {
            short DescLength = 0, DriverAttributesLength = 0;
            short RetCode;
            bool Result = false;
            IntPtr ptr;
            // Room for 256 two-byte characters, the length passed to both SQLDrivers calls; the
            // environment handle comes through FODBCEnv, which must already be set.
            ptr = Marshal.AllocHGlobal(256 * 2);
            try
            {
                RetCode = Cli.SQLDrivers(Cli.SQLHEnv(), CliDefs.SQL_FETCH_FIRST, ptr, 256, ref DescLength, System.IntPtr.Zero, 0, ref DriverAttributesLength);
                while (true)
                {
                    if (RetCode == SQLConst.SQL_NO_DATA || ODBCCallUni.IsODBCError(RetCode))
                    {
                        break;
                    }

                    string Driver = ODBCCallUni.PtrToXString(ptr);
                    if (CRFunctions._SameText(Driver, Name))
                    {
                        Result = true;
                        break;
                    }

                    RetCode = Cli.SQLDrivers(Cli.SQLHEnv(), SQLConst.SQL_FETCH_NEXT, ptr, 256, ref DescLength, System.IntPtr.Zero, 0, ref DriverAttributesLength);
                }

            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            };
            return Result;
        }

        protected internal bool EnableBCD
        {
            get
            {
                bool Result = base.EnableBCD;
                return Result;
            }

            set
            {
                base.EnableBCD = value;
            }
        }

        protected internal bool EnableFMTBCD
        {
            get
            {
                bool Result = base.EnableFMTBCD;
                return Result;
            }

            set
            {
                base.EnableFMTBCD = value;
            }
        }

        public TODBCConnection() : base()
        {
            // Field detection on prepare is on until SetProp changes it.
            FDetectFieldsOnPrepare = true;
            // Calls the virtual GetRecordSetClass during construction, so a subclass override runs
            // before that subclass's own constructor body.
            CheckRecordSet();
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                // Disconnect runs while FODBCEnv is still set, because its Cli calls reach the
                // driver through it; clearing FODBCEnv first would make them throw.
                Disconnect();
                FRecordSet.Free();
                FODBCEnv = null;
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override TCRCommand.CommandClass GetCommandClass()
        {
            TCRCommand.CommandClass Result = TODBCCommand.ODBCCommandFactory.SharedInstance;
            return Result;
        }

        public override TCRTransaction.TransactionClass GetTransactionClass()
        {
            TCRTransaction.TransactionClass Result = TODBCTransaction.ODBCTransactionFactory.Instance;
            return Result;
        }

        public virtual TCRRecordSet.RecordSetClass GetRecordSetClass()
        {
            TCRRecordSet.RecordSetClass Result = TODBCRecordSet.ODBCRecordSetClass.SharedInstance;
            return Result;
        }

        /// <summary>
        /// Each handled id is stored into its field without further checks; Convert.ToBoolean and
        /// Convert.ToInt32 throw on values they cannot convert, and ids not listed go to the base,
        /// whose answer becomes the result.
        /// </summary>
        public override bool SetProp(int Prop, object Value)
        {
            bool Result = true;
            switch (Prop)
            {
                case 1001:
                    FUseUnicode = Convert.ToBoolean(Value);
                    break;

                case 1002:
                    FConnectionTimeout = Convert.ToInt32(Value);
                    break;

                case 1004:
                    FDSNType = (TDSNType)Value;
                    break;

                case 1005:
                    FDetectFieldsOnPrepare = Convert.ToBoolean(Value);
                    break;

                default:
                    Result = base.SetProp(Prop, Value);
                    break;
            }

            return Result;
        }

        public override bool GetProp(int Prop, out object Value)
        {
            bool Result = true;
            switch (Prop)
            {
                case 40:
                    // Id 40 always reports 8000, whatever the connection state.
                    Value = 8000;
                    break;

                case 1001:
                    Value = FUseUnicode;
                    break;

                case 1002:
                    Value = FConnectionTimeout;
                    break;

                case 1004:
                    Value = FDSNType;
                    break;

                case 1005:
                    Value = FDetectFieldsOnPrepare;
                    break;

                default:
                    Result = base.GetProp(Prop, out Value);
                    break;
            }

            return Result;
        }

        public void Check(short ErrorCode)
        {
            // Only error return codes lead anywhere; diagnostics are then read from FSQLHDbc, and
            // Component becomes the error's component.
            if (ODBCCallUni.IsODBCError(ErrorCode))
                ProcessError(SQLConst.SQL_HANDLE_DBC, FSQLHDbc, ErrorCode, Component);
        }

        public virtual void ProcessError(short HandleType, IntPtr Handle, short ErrorCode, object Component)
        {
            EODBCError EODBCError;
            // Free stays true, and the finally block frees the error, unless DoError leaves Fail
            // set, in which case the object survives to be thrown; if DoError itself throws, the
            // error is freed and DoError's exception propagates.
            bool Free = true;
            EODBCError = Cli.GetODBCError(HandleType, Handle, ErrorCode);
            bool Fail;
            try
            {
                EODBCError.Component = Component as System.ComponentModel.Component;
                Fail = true;
                DoError(EODBCError, ref Fail);
                if (Fail)
                    Free = false;
            }
            finally
            {
                if (Free)
                    EODBCError.Free();
            };
            // When a handler cleared Fail, Abort takes the place of the ODBC error, so the caller
            // still does not continue normally.
            if (Fail)
                throw EODBCError;
            else
                Borland.Vcl.Units.SysUtils.Abort();
        }

        public override void Connect(string ConnectString)
        {
            if (!FConnected)
            {
                if (FODBCEnv == null)
                    FODBCEnv = GetODBCEnv();
                if (!FODBCEnv.IsInited())
                    FODBCEnv.InitEnvironment();
                // This sits before the try, so a failed allocation raises without the cleanup
                // below.
                Check(Cli.SQLAllocHandle(SQLConst.SQL_HANDLE_DBC, Cli.SQLHEnv(), ref FSQLHDbc));
                try
                {
                    // A zero timeout skips the attribute call and leaves the driver's default in
                    // place.
                    if (FConnectionTimeout != 0)
                        Check(Cli.SQLSetConnectAttrInt(FSQLHDbc, 103, FConnectionTimeout, 0));
                    string str = GetConnectionString();
                    short ConnStrOutLen = 0;
                    Check(Cli.SQLDriverConnect(FSQLHDbc, 0, str, (short)(str?.Length ?? 0), System.IntPtr.Zero, 0, ref ConnStrOutLen, 0));
                    // The flags are set before the driver queries; if any later step throws, the
                    // general handler below frees the handle and clears FConnected again.
                    FConnected = true;
                    FNativeConnection = true;
                    ObtainDriverInfo();
                    ApplyConnectProps();
                    base.Connect(ConnectString);
                }
                catch (Devart.Dac.EFailOver E)
                {
                    // An EFailOver is not rethrown: LastError is set and cleared, and Connect
                    // returns with whatever handle and flags the failing step left.
                    Borland.Delphi.Units.System.LastError = E;
                    Borland.Delphi.Units.System.LastError = null;
                }
                catch (Exception Error)
                {
                    // A RuntimeWrappedException is unwrapped so that LastError holds the object
                    // that was actually thrown.
                    object ExceptionObject = Error is global::System.Runtime.CompilerServices.RuntimeWrappedException ? (Error as global::System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : Error;
                    Borland.Delphi.Units.System.LastError = ExceptionObject;
                    if (FSQLHDbc != System.IntPtr.Zero)
                    {
                        // The handle is freed and zeroed so that a later Connect allocates a fresh
                        // one; the bare throw keeps the original stack trace.
                        Cli.SQLFreeHandle(SQLConst.SQL_HANDLE_DBC, FSQLHDbc);
                        FSQLHDbc = System.IntPtr.Zero;
                    }

                    FConnected = false;
                    throw;
                }
            }
        }

        public override void Disconnect()
        {
            if (FConnected)
            {
                // Cleared first so the connection reads as disconnected even if SQLDisconnect
                // fails and Check throws; the finally block still frees the handle.
                FConnected = false;
                try
                {
                    // A handle borrowed through AssignConnect is neither disconnected nor freed
                    // here; it is only cleared below.
                    if (FNativeConnection)
                    {
                        Check(Cli.SQLDisconnect(FSQLHDbc));
                    }
                }
                finally
                {
                    if (FNativeConnection)
                        Cli.SQLFreeHandle(SQLConst.SQL_HANDLE_DBC, FSQLHDbc);
                    FSQLHDbc = System.IntPtr.Zero;
                    // Resetting to true means a handle allocated by the next Connect is owned and
                    // freed normally.
                    FNativeConnection = true;
                    FCachedCatalog = "";
                    FCachedSchema = "";
                }
            }
        }

        public override bool CheckIsValid()
        {
            bool Result = true;
            return Result;
        }

        public override void Assign(TCRConnection Source)
        {
            base.Assign(Source);
            // Source must be a TODBCConnection; any other type makes the as-cast null, and the
            // next line throws.
            TODBCConnection SourceConnection = Source as TODBCConnection;
            FUseUnicode = SourceConnection.FUseUnicode;
            FConnectionTimeout = SourceConnection.FConnectionTimeout;
            FDSNType = SourceConnection.FDSNType;
        }

        public override void AssignConnect(TCRConnection Source)
        {
            // Assigning a connection to itself does nothing. Otherwise the current connection is
            // dropped first, and a null Source leaves this one simply disconnected.
            if (!object.Equals(Source, this))
            {
                Disconnect();
                if (Source != null)
                {
                    TODBCConnection SourceConnection = Source as TODBCConnection;
                    Assign(SourceConnection);
                    FODBCEnv = SourceConnection.FODBCEnv;
                    FSQLHDbc = SourceConnection.FSQLHDbc;
                    FDriverODBCVer = SourceConnection.FDriverODBCVer;
                    FIdentCase = SourceConnection.FIdentCase;
                    FCachedCatalog = SourceConnection.FCachedCatalog;
                    FCachedSchema = SourceConnection.FCachedSchema;
                    FInternalTransaction.AssignConnect(SourceConnection.FInternalTransaction);
                    // The copied handle is marked connected but not native, so the source stays
                    // the owner that disconnects and frees it.
                    FConnected = true;
                    FNativeConnection = false;
                }
            }
        }

        public override string GetServerVersion()
        {
            string Result = GetDriverInfo(SQLConst.SQL_DBMS_VER);
            return Result;
        }

        public override string GetServerVersionFull()
        {
            // Joins two driver queries with a space, so name "X" and version "1.0" give "X 1.0".
            string Result = GetDriverInfo(SQLConst.SQL_DBMS_NAME) + " " + GetDriverInfo(SQLConst.SQL_DBMS_VER);
            return Result;
        }

        public override string GetClientVersion()
        {
            string Result = GetDriverInfo(SQLConst.SQL_DRIVER_VER);
            return Result;
        }

        public string GetDriverODBCVersion()
        {
            string Result = GetDriverInfo(77);
            return Result;
        }

        public override bool CanChangeDatabase()
        {
            bool Result = false;
            return Result;
        }

        /// <summary>
        /// Returns empty here; an override supplies the catalog, which GetCachedCatalog then keeps
        /// until Disconnect resets the cache.
        /// </summary>
        public virtual string GetCurrentCatalog()
        {
            string Result = "";
            return Result;
        }

        public virtual string GetCachedCatalog()
        {
            // Refreshed from GetCurrentCatalog only when the helper comparison with the empty
            // string returns zero.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FCachedCatalog, "") == 0)
                FCachedCatalog = GetCurrentCatalog();
            string Result = FCachedCatalog;
            return Result;
        }

        public virtual string GetCurrentSchema()
        {
            string Result = "";
            return Result;
        }

        public virtual string GetCachedSchema()
        {
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FCachedSchema, "") == 0)
                FCachedSchema = GetCurrentSchema();
            string Result = FCachedSchema;
            return Result;
        }

        public void ExecSQL(string SQL)
        {
            // Every ExecSQL call shares the one internal record set, replacing its SQL before
            // executing.
            CheckRecordSet();
            FRecordSet.SetSQL(SQL);
            FRecordSet.ExecCommand();
        }

        [BrowsableAttribute(false)]
        public TODBCCliAPI Cli
        {
            get
            {
                TODBCCliAPI Result = GetCli();
                return Result;
            }
        }

        [BrowsableAttribute(false)]
        public IntPtr SQLHDbc
        {
            get
            {
                IntPtr Result = FSQLHDbc;
                return Result;
            }
        }

    }
}
