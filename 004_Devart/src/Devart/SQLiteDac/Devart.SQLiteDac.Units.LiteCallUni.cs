/*
 * Wraps the SQLite C API behind one delegate field per native function, and manages loading and
 * unloading the native library behind them. Initialize, under a lock shared by all instances,
 * either loads the library named by ClientLibrary and has LiteCallUni.InitFunctions fill the
 * delegates, or in direct mode loads nothing; UnInitialize undoes this. Callers keep the native
 * connection handle in SQLite and call through the delegates, while the error helpers turn result
 * codes and messages into text. Assign copies the handle and delegates to another instance, and
 * the members at the end forward Delphi object-model calls to TObjectHelper.
 */
using Borland.Delphi;
using Borland.Vcl.Units;
using Devart.Dac.Units;
using Devart.SQLiteDac.Units;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Devart.SQLiteDac {
    [TUnitName("Devart.SQLiteDac.LiteCallUni")]
    public partial class TSQLite3API : IDisposable {
        // Properties
        [Browsable(false)]
        public string ClientLibrary
        {
            get
            {
                return this.FClientLibrary;
            }
            // Only Initialize reads this, and only in non-direct mode while not yet initialized,
            // so a new value takes effect only after UnInitialize and Initialize run again.
            set
            {
                this.FClientLibrary = value;
            }
        }
        /// <summary>
        /// Set by Initialize and cleared by UnInitialize, both under the shared lock; Dispose
        /// checks it to decide whether anything needs unloading.
        /// </summary>
        [Browsable(false)]
        public bool Initialized => this.FInitialized;
        [Browsable(false)]
        public bool Direct
        {
            get
            {
                return this.FDirect;
            }
            // Both Initialize and UnInitialize read this, so changing it between them changes the
            // outcome: for example, initializing with Direct false and then setting it true makes
            // UnInitialize skip FreeLibrary and keep hLiteLib.
            set
            {
                this.FDirect = value;
            }
        }
        // Fields
        internal int hLiteLib;
        internal string FClientLibrary;
        internal bool FDirect;
        internal bool FInitialized;
        /// <summary>
        /// Native connection handle, where zero means no connection, which GetLiteErrorCode reports
        /// as error code 0. Nothing in this class opens or closes it; Assign copies it to the
        /// target.
        /// </summary>
        public nint SQLite = 0;
        /// <summary>
        /// One delegate per exported SQLite function, named as the export. In non-direct mode
        /// LiteCallUni.InitFunctions assigns them after the library loads, and Assign copies every
        /// one of them.
        /// </summary>
        public Tsqlite3_open sqlite3_open;
        public _sqlite3_open16 sqlite3_open16;
        public _sqlite3_open_v2 sqlite3_open_v2;
        public _sqlite3_close sqlite3_close;
        public _sqlite3_errcode sqlite3_errcode;
        public _sqlite3_extended_errcode sqlite3_extended_errcode;
        public _sqlite3_extended_result_codes sqlite3_extended_result_codes;
        public _sqlite3_errmsg sqlite3_errmsg;
        public _sqlite3_last_insert_rowid sqlite3_last_insert_rowid;
        public _sqlite3_changes sqlite3_changes;
        public _sqlite3_prepare_v2 sqlite3_prepare_v2;
        public _sqlite3_step sqlite3_step;
        public _sqlite3_reset sqlite3_reset;
        public _sqlite3_finalize sqlite3_finalize;
        public _sqlite3_column_count sqlite3_column_count;
        public _sqlite3_column_type sqlite3_column_type;
        public _sqlite3_column_name sqlite3_column_name;
        public _sqlite3_column_origin_name sqlite3_column_origin_name;
        public _sqlite3_column_table_name sqlite3_column_table_name;
        public _sqlite3_column_database_name sqlite3_column_database_name;
        public _sqlite3_column_decltype sqlite3_column_decltype;
        public _sqlite3_column_blob sqlite3_column_blob;
        public _sqlite3_column_bytes sqlite3_column_bytes;
        public _sqlite3_column_double sqlite3_column_double;
        public _sqlite3_column_int sqlite3_column_int;
        public _sqlite3_column_int64 sqlite3_column_int64;
        public _sqlite3_column_text sqlite3_column_text;
        public _sqlite3_bind_parameter_count sqlite3_bind_parameter_count;
        public _sqlite3_bind_blob sqlite3_bind_blob;
        public _sqlite3_bind_double sqlite3_bind_double;
        public _sqlite3_bind_int sqlite3_bind_int;
        public _sqlite3_bind_int64 sqlite3_bind_int64;
        public _sqlite3_bind_null sqlite3_bind_null;
        public _sqlite3_bind_text sqlite3_bind_text;
        public _sqlite3_result_blob sqlite3_result_blob;
        public _sqlite3_result_double sqlite3_result_double;
        public _sqlite3_result_error sqlite3_result_error;
        public _sqlite3_result_error16 sqlite3_result_error16;
        public _sqlite3_result_error_toobig sqlite3_result_error_toobig;
        public _sqlite3_result_error_nomem sqlite3_result_error_nomem;
        public _sqlite3_result_error_code sqlite3_result_error_code;
        public _sqlite3_result_int sqlite3_result_int;
        public _sqlite3_result_int64 sqlite3_result_int64;
        public _sqlite3_result_null sqlite3_result_null;
        public _sqlite3_result_text sqlite3_result_text;
        public _sqlite3_result_text16 sqlite3_result_text16;
        public _sqlite3_result_text16le sqlite3_result_text16le;
        public _sqlite3_result_text16be sqlite3_result_text16be;
        public _sqlite3_result_value sqlite3_result_value;
        public _sqlite3_result_zeroblob sqlite3_result_zeroblob;
        public _sqlite3_value_blob sqlite3_value_blob;
        public _sqlite3_value_bytes sqlite3_value_bytes;
        public _sqlite3_value_bytes16 sqlite3_value_bytes16;
        public _sqlite3_value_double sqlite3_value_double;
        public _sqlite3_value_int sqlite3_value_int;
        public _sqlite3_value_int64 sqlite3_value_int64;
        public _sqlite3_value_text sqlite3_value_text;
        public _sqlite3_value_text16 sqlite3_value_text16;
        public _sqlite3_value_type sqlite3_value_type;
        public _sqlite3_user_data sqlite3_user_data;
        public _sqlite3_libversion sqlite3_libversion;
        public _sqlite3_libversion_number sqlite3_libversion_number;
        public _sqlite3_create_collation sqlite3_create_collation;
        public _sqlite3_create_collation16 sqlite3_create_collation16;
        public _sqlite3_create_function sqlite3_create_function;
        public _sqlite3_create_function16 sqlite3_create_function16;
        public _sqlite3_enable_shared_cache sqlite3_enable_shared_cache;
        public _sqlite3_busy_timeout sqlite3_busy_timeout;
        public _sqlite3_busy_handler sqlite3_busy_handler;
        public _sqlite3_key sqlite3_key;
        public _sqlite3_rekey sqlite3_rekey;
        // Methods
        internal void LoadClientLibrary()
        {
            // LoadLibraryEx returns 0 on failure, which Initialize checks and turns into an
            // exception.
            this.hLiteLib = Windows.LoadLibraryEx(this.FClientLibrary, 0, 8u);
        }
        internal void UnLoadClientLibrary()
        {
            // The handle is reset to 0 after freeing so UnInitialize and IsMetaDataAPIAvailable
            // then see that no library is held.
            Windows.FreeLibrary(this.hLiteLib);
            this.hLiteLib = 0;
        }
        /// <summary>
        /// Lets Dispose do its work once; a second call finds it true and returns at once.
        /// </summary>
        protected internal bool Disposed_ = false;

        public TSQLite3API()
        {
            // An instance starts with no library, not initialized and in non-direct mode, so
            // Initialize loads a library unless Direct is set first.
            this.hLiteLib = 0;
            this.FInitialized = false;
            this.FDirect = false;
        }
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                // Unloading goes through UnInitialize so it takes the shared lock like an explicit
                // call.
                if (this.FInitialized)
                    this.UnInitialize();
                this.Disposed_ = true;
            }
        }
        public void Initialize()
        {
            // LockInit is reached through the LiteCallUni type, so Initialize and UnInitialize on
            // every instance are serialized by the same lock, and the finally block releases it
            // even when loading throws.
            LiteCallUni.LockInit.Enter();
            try
            {
                // A second Initialize only clears LastError and returns; it does not reload the
                // library or pick up a changed ClientLibrary.
                if (this.FInitialized)
                {
                    Borland.Delphi.Units.System.LastError = null;
                    return;
                }
                if (!this.FDirect)
                {
                    // When ClientLibrary has not been set, the default file name is used in
                    // non-direct mode.
                    if (string.IsNullOrEmpty(this.FClientLibrary))
                        this.FClientLibrary = "sqlite3.dll";
                    this.LoadClientLibrary();
                    // On failure FInitialized stays false and the exception passes through the
                    // finally block, so a later Initialize tries the load again.
                    if (this.hLiteLib == 0)
                        throw new Exception("Cannot load client library: " + this.FClientLibrary);
                    // InitFunctions runs only after a nonzero library handle has been obtained.
                    LiteCallUni.InitFunctions(this);
                }
                // In direct mode the instance is marked initialized without loading anything; the
                // delegate fields keep whatever values they already hold.
                this.FInitialized = true;
            }
            finally
            {
                LiteCallUni.LockInit.Leave();
            }
        }
        public void UnInitialize()
        {
            LiteCallUni.LockInit.Enter();
            try
            {
                // Calling UnInitialize when not initialized changes nothing besides clearing
                // LastError, so repeated calls do no further work.
                if (!this.FInitialized)
                {
                    Borland.Delphi.Units.System.LastError = null;
                    return;
                }
                // The flag is cleared before the library is freed, and the delegate fields are
                // left as they are, so they still hold their previous values after unloading.
                this.FInitialized = false;
                // A library is freed only in non-direct mode and only while a handle is held; with
                // Direct true nothing is freed.
                if (!this.FDirect && this.hLiteLib != 0)
                    this.UnLoadClientLibrary();
            }
            finally
            {
                LiteCallUni.LockInit.Leave();
            }
        }
        public void GetLiteErrorCode(ref int ErrorCode)
        {
            // Uses the extended code, so the result can be a value such as 266, whose low 8 bits
            // (266 & 0xFF = 10) give the primary code; GetPredefinedErrorMsg has entries for both
            // forms.
            if (this.SQLite != 0)
                ErrorCode = this.sqlite3_extended_errcode(this.SQLite);
            else
               ErrorCode = 0;
        }
        /// <summary>
        /// True when the loaded library exports the column metadata functions (origin, table and
        /// database name), which SQLite has only when built with SQLITE_ENABLE_COLUMN_METADATA.
        /// </summary>
        public bool IsMetaDataAPIAvailable()
        {
            // Probes the export by name rather than calling through the sqlite3_column_origin_name
            // delegate, and returns false whenever no library handle is held, for instance in
            // direct mode, where Initialize loads none.
            return this.hLiteLib != 0 && Windows.GetProcAddress(this.hLiteLib, "sqlite3_column_origin_name") != IntPtr.Zero;
        }
        public void GetLiteErrorMsg(ref string ErrorMsg)
        {
            AnsiString ansiMessage = new AnsiString();
            // sqlite3_errmsg returns UTF-8 text; its bytes are read as an ANSI string, held in an
            // AnsiString and then decoded by CRFunctions.Utf8Decode to give the message.
            ansiMessage.Data = Borland.Delphi.Units.System.ToAnsiText(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(this.sqlite3_errmsg(this.SQLite)));
            ErrorMsg = CRFunctions.Utf8Decode(ansiMessage);
        }
        public void GetPredefinedErrorMsg(int ErrorCode, ref string ErrorMsg)
        {
            // Maps codes to fixed English text without calling into the library, so it works
            // before Initialize as well. Primary codes 0 to 26 come first, then 100 and 101 from
            // sqlite3_step; extended codes keep the primary code in the low 8 bits and a variant
            // number above it, e.g. 522 = 2 * 256 + 10 is the second I/O error variant.
            switch (ErrorCode)
            {
                case 0:
                    ErrorMsg = "not an error";
                    break;
                case 1:
                    ErrorMsg = "SQL error or missing database";
                    break;
                case 2:
                    ErrorMsg = "Internal logic error in SQLite";
                    break;
                case 3:
                    ErrorMsg = "Access permission denied";
                    break;
                case 4:
                    ErrorMsg = "Callback routine requested an abort";
                    break;
                case 5:
                    ErrorMsg = "The database file is locked";
                    break;
                case 6:
                    ErrorMsg = "A table in the database is locked";
                    break;
                case 7:
                    ErrorMsg = "A malloc() failed";
                    break;
                case 8:
                    ErrorMsg = "Attempt to write a readonly database";
                    break;
                case 9:
                    ErrorMsg = "Operation terminated by sqlite3_interrupt()";
                    break;
                case 10:
                    ErrorMsg = "Some kind of disk I/O error occurred";
                    break;
                case 11:
                    ErrorMsg = "The database disk image is malformed";
                    break;
                case 12:
                    ErrorMsg = "NOT USED. Table or record not found";
                    break;
                case 13:
                    ErrorMsg = "Insertion failed because database is full";
                    break;
                case 14:
                    ErrorMsg = "Unable to open the database file";
                    break;
                case 15:
                    ErrorMsg = "NOT USED. Database lock protocol error";
                    break;
                case 16:
                    ErrorMsg = "Database is empty ";
                    break;
                case 17:
                    ErrorMsg = "The database schema changed";
                    break;
                case 18:
                    ErrorMsg = "String or BLOB exceeds size limit";
                    break;
                case 19:
                    ErrorMsg = "Abort due to constraint violation";
                    break;
                case 20:
                    ErrorMsg = "Data type mismatch";
                    break;
                case 21:
                    ErrorMsg = "Library used incorrectly";
                    break;
                case 22:
                    ErrorMsg = "Uses OS features not supported on host";
                    break;
                case 23:
                    ErrorMsg = "Authorization denied";
                    break;
                case 24:
                    ErrorMsg = "Auxiliary database format error";
                    break;
                case 25:
                    ErrorMsg = "2nd parameter to sqlite3_bind out of range";
                    break;
                case 26:
                    ErrorMsg = "File opened that is not a database file";
                    break;
                case 100:
                    ErrorMsg = "sqlite3_step() has another row ready";
                    break;
                case 101:
                    ErrorMsg = "sqlite3_step() has finished executing";
                    break;
                // The extended I/O error codes all have low byte 10 and rise in steps of 256, from
                // 266 (1 * 256 + 10) to 5642 (22 * 256 + 10) with no gaps.
                case 266:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_READ";
                    break;
                case 522:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_SHORT_READ";
                    break;
                case 778:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_WRITE";
                    break;
                case 1034:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_FSYNC";
                    break;
                case 1290:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_DIR_FSYNC";
                    break;
                case 1546:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_TRUNCATE";
                    break;
                case 1802:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_FSTAT";
                    break;
                case 2058:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_UNLOCK";
                    break;
                case 2314:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_RDLOCK";
                    break;
                case 2570:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_DELETE";
                    break;
                case 2826:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_BLOCKED";
                    break;
                case 3082:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_NOMEM";
                    break;
                case 3338:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_ACCESS";
                    break;
                case 3594:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_CHECKRESERVEDLOCK";
                    break;
                case 3850:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_LOCK";
                    break;
                case 4106:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_CLOSE";
                    break;
                case 4362:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_DIR_CLOSE";
                    break;
                case 4618:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_SHMOPEN";
                    break;
                case 4874:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_SHMSIZE";
                    break;
                case 5130:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_SHMLOCK";
                    break;
                case 5386:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_SHMMAP";
                    break;
                case 5642:
                    ErrorMsg = "SQLite extended error: SQLITE_IOERR_SEEK";
                    break;
                // The remaining extended codes use the same layout over other primary codes: 262
                // and 261 over 6 and 5, 270 and 526 over 14, 267 over 11, 264 and 520 over 8, and
                // 516 over 4.
                case 262:
                    ErrorMsg = "SQLite extended error: SQLITE_LOCKED_SHAREDCACHE";
                    break;
                case 261:
                    ErrorMsg = "SQLite extended error: SQLITE_BUSY_RECOVERY";
                    break;
                case 270:
                    ErrorMsg = "SQLite extended error: SQLITE_CANTOPEN_NOTEMPDIR";
                    break;
                case 526:
                    ErrorMsg = "SQLite extended error: SQLITE_CANTOPEN_ISDIR";
                    break;
                case 267:
                    ErrorMsg = "SQLite extended error: SQLITE_CORRUPT_VTAB";
                    break;
                case 264:
                    ErrorMsg = "SQLite extended error: SQLITE_READONLY_RECOVERY";
                    break;
                case 520:
                    ErrorMsg = "SQLite extended error: SQLITE_READONLY_CANTLOCK";
                    break;
                case 516:
                    ErrorMsg = "SQLite extended error: SQLITE_ABORT_ROLLBACK";
                    break;
                // Any code not listed, including any other extended variant, yields this text.
                default:
                    ErrorMsg = "Unknown error";
                    break;
            }
        }
        public virtual void Assign(TSQLite3API Source)
        {
            // Copies the connection handle and all delegates, but not ClientLibrary, Direct,
            // Initialized or the library handle, so the target shares the source's connection yet
            // holds none of its library: the target's UnInitialize frees nothing the source
            // loaded, and its IsMetaDataAPIAvailable checks its own handle. A delegate field added
            // to the class must be added here as well, or the target keeps its old value for it.
            this.SQLite = Source.SQLite;
            this.sqlite3_open = Source.sqlite3_open;
            this.sqlite3_open16 = Source.sqlite3_open16;
            this.sqlite3_open_v2 = Source.sqlite3_open_v2;
            this.sqlite3_close = Source.sqlite3_close;
            this.sqlite3_errcode = Source.sqlite3_errcode;
            this.sqlite3_extended_errcode = Source.sqlite3_extended_errcode;
            this.sqlite3_extended_result_codes = Source.sqlite3_extended_result_codes;
            this.sqlite3_errmsg = Source.sqlite3_errmsg;
            this.sqlite3_last_insert_rowid = Source.sqlite3_last_insert_rowid;
            this.sqlite3_changes = Source.sqlite3_changes;
            this.sqlite3_prepare_v2 = Source.sqlite3_prepare_v2;
            this.sqlite3_step = Source.sqlite3_step;
            this.sqlite3_reset = Source.sqlite3_reset;
            this.sqlite3_finalize = Source.sqlite3_finalize;
            this.sqlite3_column_count = Source.sqlite3_column_count;
            this.sqlite3_column_type = Source.sqlite3_column_type;
            this.sqlite3_column_name = Source.sqlite3_column_name;
            this.sqlite3_column_origin_name = Source.sqlite3_column_origin_name;
            this.sqlite3_column_table_name = Source.sqlite3_column_table_name;
            this.sqlite3_column_database_name = Source.sqlite3_column_database_name;
            this.sqlite3_column_decltype = Source.sqlite3_column_decltype;
            this.sqlite3_column_blob = Source.sqlite3_column_blob;
            this.sqlite3_column_bytes = Source.sqlite3_column_bytes;
            this.sqlite3_column_double = Source.sqlite3_column_double;
            this.sqlite3_column_int = Source.sqlite3_column_int;
            this.sqlite3_column_int64 = Source.sqlite3_column_int64;
            this.sqlite3_column_text = Source.sqlite3_column_text;
            this.sqlite3_bind_parameter_count = Source.sqlite3_bind_parameter_count;
            this.sqlite3_bind_blob = Source.sqlite3_bind_blob;
            this.sqlite3_bind_double = Source.sqlite3_bind_double;
            this.sqlite3_bind_int = Source.sqlite3_bind_int;
            this.sqlite3_bind_int64 = Source.sqlite3_bind_int64;
            this.sqlite3_bind_null = Source.sqlite3_bind_null;
            this.sqlite3_bind_text = Source.sqlite3_bind_text;
            this.sqlite3_result_blob = Source.sqlite3_result_blob;
            this.sqlite3_result_double = Source.sqlite3_result_double;
            this.sqlite3_result_error = Source.sqlite3_result_error;
            this.sqlite3_result_error16 = Source.sqlite3_result_error16;
            this.sqlite3_result_error_toobig = Source.sqlite3_result_error_toobig;
            this.sqlite3_result_error_nomem = Source.sqlite3_result_error_nomem;
            this.sqlite3_result_error_code = Source.sqlite3_result_error_code;
            this.sqlite3_result_int = Source.sqlite3_result_int;
            this.sqlite3_result_int64 = Source.sqlite3_result_int64;
            this.sqlite3_result_null = Source.sqlite3_result_null;
            this.sqlite3_result_text = Source.sqlite3_result_text;
            this.sqlite3_result_text16 = Source.sqlite3_result_text16;
            this.sqlite3_result_text16le = Source.sqlite3_result_text16le;
            this.sqlite3_result_text16be = Source.sqlite3_result_text16be;
            this.sqlite3_result_value = Source.sqlite3_result_value;
            this.sqlite3_result_zeroblob = Source.sqlite3_result_zeroblob;
            this.sqlite3_value_blob = Source.sqlite3_value_blob;
            this.sqlite3_value_bytes = Source.sqlite3_value_bytes;
            this.sqlite3_value_bytes16 = Source.sqlite3_value_bytes16;
            this.sqlite3_value_double = Source.sqlite3_value_double;
            this.sqlite3_value_int = Source.sqlite3_value_int;
            this.sqlite3_value_int64 = Source.sqlite3_value_int64;
            this.sqlite3_value_text = Source.sqlite3_value_text;
            this.sqlite3_value_text16 = Source.sqlite3_value_text16;
            this.sqlite3_value_type = Source.sqlite3_value_type;
            this.sqlite3_user_data = Source.sqlite3_user_data;
            this.sqlite3_libversion = Source.sqlite3_libversion;
            this.sqlite3_libversion_number = Source.sqlite3_libversion_number;
            this.sqlite3_create_collation = Source.sqlite3_create_collation;
            this.sqlite3_create_collation16 = Source.sqlite3_create_collation16;
            this.sqlite3_create_function = Source.sqlite3_create_function;
            this.sqlite3_create_function16 = Source.sqlite3_create_function16;
            this.sqlite3_enable_shared_cache = Source.sqlite3_enable_shared_cache;
            this.sqlite3_busy_timeout = Source.sqlite3_busy_timeout;
            this.sqlite3_busy_handler = Source.sqlite3_busy_handler;
            this.sqlite3_key = Source.sqlite3_key;
            this.sqlite3_rekey = Source.sqlite3_rekey;
        }
        /// <summary>
        /// This and the members below forward to TObjectHelper to give the class the Delphi TObject
        /// members; the static ones cast the instance pointer to DelphiClassRef before forwarding.
        /// </summary>
        public void Free() => TObjectHelper.Free((object)this);

        [return: TAliasType(typeof(DelphiClassRef))]
        public DelphiClassRef ClassType() => TObjectHelper.ClassType((object)this);

        [TMethod(4u)]
        public static string ClassName(InstancePointer Self) => TObjectHelper.ClassName((DelphiClassRef)Self);
        [TMethod(4u)]
        public static bool ClassNameIs(InstancePointer Self, [In] string Name) => TObjectHelper.ClassNameIs((DelphiClassRef)Self, Name);
        [TMethod(4u)]
        [return: TAliasType(typeof(DelphiClassRef))]
        public static DelphiClassRef ClassParent(InstancePointer Self) => TObjectHelper.ClassParent((DelphiClassRef)Self);
        [TMethod(4u)]
        public static Type ClassInfo(InstancePointer Self) => TObjectHelper.ClassInfo((DelphiClassRef)Self);
        [TMethod(4u)]
        public static bool InheritsFrom(InstancePointer Self, DelphiClassRef AClass) => TObjectHelper.InheritsFrom((DelphiClassRef)Self, AClass);
        [TMethod(4u)]
        public static MemberInfo MethodAddress(InstancePointer Self, [In] string AName) => TObjectHelper.MethodAddress((DelphiClassRef)Self, AName);
        [TMethod(4u)]
        public static string MethodName(InstancePointer Self, MemberInfo ACode) => TObjectHelper.MethodName((DelphiClassRef)Self, ACode);

        /// <summary>
        /// FieldAddress and Dispatch pass the instance itself rather than a class reference.
        /// </summary>
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress((object)this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch((object)this, ref Message);
        }
}
