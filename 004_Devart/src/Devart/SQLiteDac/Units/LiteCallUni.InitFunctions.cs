/*
 * Declares SQLite result codes, extended error codes, column-type codes and text-encoding codes as
 * constants, and fills a TSQLite3API function table with the matching LiteCallCLRUni members.
 * Loading the class runs its static constructor, which sets the two bind-destructor sentinels,
 * registers Finalization with the Delphi runtime and creates the LockInit critical section. That
 * lock is a static shared by every user of the class and lives until Finalization frees it at
 * shutdown. InitFunctions must run on an API instance before any of its sqlite3_* fields are
 * called through it.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.SQLiteDac.Units
{
    public sealed class LiteCallUni
    {
        /// <summary>
        /// Only the native library file name is kept here; the shown code never loads or refers to
        /// it.
        /// </summary>
        public const string SQLiteDLLName = "sqlite3.dll";
        /// <summary>
        /// Primary result codes are the values sqlite3_* calls return; SQLITE_ROW and SQLITE_DONE,
        /// below, are the step results for "row ready" and "statement finished".
        /// </summary>
        public const byte SQLITE_OK = 0;
        public const byte SQLITE_ERROR = 1;
        public const byte SQLITE_INTERNAL = 2;
        public const byte SQLITE_PERM = 3;
        public const byte SQLITE_ABORT = 4;
        public const byte SQLITE_BUSY = 5;
        public const byte SQLITE_LOCKED = 6;
        public const byte SQLITE_NOMEM = 7;
        public const byte SQLITE_READONLY = 8;
        public const byte SQLITE_INTERRUPT = 9;
        public const byte SQLITE_IOERR = 10;
        public const byte SQLITE_CORRUPT = 11;
        public const byte SQLITE_NOTFOUND = 12;
        public const byte SQLITE_FULL = 13;
        public const byte SQLITE_CANTOPEN = 14;
        public const byte SQLITE_PROTOCOL = 15;
        public const byte SQLITE_EMPTY = 16;
        public const byte SQLITE_SCHEMA = 17;
        public const byte SQLITE_TOOBIG = 18;
        public const byte SQLITE_CONSTRAINT = 19;
        public const byte SQLITE_MISMATCH = 20;
        public const byte SQLITE_MISUSE = 21;
        public const byte SQLITE_NOLFS = 22;
        public const byte SQLITE_AUTH = 23;
        public const byte SQLITE_FORMAT = 24;
        public const byte SQLITE_RANGE = 25;
        public const byte SQLITE_NOTADB = 26;
        public const byte SQLITE_ROW = 100;
        public const byte SQLITE_DONE = 101;

        /// <summary>
        /// Passed as the destructor argument of the bind and result calls; zero means SQLite may
        /// use the caller's buffer without copying it, so that buffer must stay valid while SQLite
        /// uses it.
        /// </summary>
        public static System.IntPtr SQLITE_STATIC;
        /// <summary>
        /// The value -1 tells SQLite to make its own copy of the data before the call returns, so
        /// the caller may free or reuse its buffer right away.
        /// </summary>
        public static System.IntPtr SQLITE_TRANSIENT;

        /// <summary>
        /// The finalization handler is registered before the lock is created, but it only runs at
        /// shutdown, by which time LockInit has been assigned.
        /// </summary>
        static LiteCallUni()
        {
            SQLITE_STATIC = IntPtr.Zero;
            SQLITE_TRANSIENT = new IntPtr(-1);
            Borland.Delphi.Units.System.AddFinalizationHandler(Finalization);
            CreateLockInit();
        }

        /// <summary>
        /// Throws on every call, so its int return type never yields a value; the int result only
        /// lets it have the shape of an integer-returning API entry.
        /// </summary>
        internal static int NotLink()
        {
            throw new System.Exception("SQLite function is not linked");
        }

        /// <summary>
        /// Assigns each sqlite3_* field of the given table, overwriting any earlier value, so after
        /// the call every entry listed here calls straight into LiteCallCLRUni. The table is filled
        /// in place and nothing is returned. Fields of TSQLite3API that are not named here keep
        /// whatever value they had before.
        /// </summary>
        internal static void InitFunctions(TSQLite3API API)
        {
            API.sqlite3_open = LiteCallCLRUni.sqlite3_open;
            API.sqlite3_open16 = LiteCallCLRUni.sqlite3_open16;
            API.sqlite3_open_v2 = LiteCallCLRUni.sqlite3_open_v2;
            API.sqlite3_close = LiteCallCLRUni.sqlite3_close;
            API.sqlite3_errcode = LiteCallCLRUni.sqlite3_errcode;
            API.sqlite3_extended_errcode = LiteCallCLRUni.sqlite3_extended_errcode;
            API.sqlite3_extended_result_codes = LiteCallCLRUni.sqlite3_extended_result_codes;
            API.sqlite3_errmsg = LiteCallCLRUni.sqlite3_errmsg;
            API.sqlite3_last_insert_rowid = LiteCallCLRUni.sqlite3_last_insert_rowid;
            API.sqlite3_changes = LiteCallCLRUni.sqlite3_changes;
            API.sqlite3_prepare_v2 = LiteCallCLRUni.sqlite3_prepare_v2;
            API.sqlite3_step = LiteCallCLRUni.sqlite3_step;
            API.sqlite3_reset = LiteCallCLRUni.sqlite3_reset;
            API.sqlite3_finalize = LiteCallCLRUni.sqlite3_finalize;
            API.sqlite3_column_count = LiteCallCLRUni.sqlite3_column_count;
            API.sqlite3_column_type = LiteCallCLRUni.sqlite3_column_type;
            API.sqlite3_column_name = LiteCallCLRUni.sqlite3_column_name;
            API.sqlite3_column_origin_name = LiteCallCLRUni.sqlite3_column_origin_name;
            API.sqlite3_column_table_name = LiteCallCLRUni.sqlite3_column_table_name;
            API.sqlite3_column_database_name = LiteCallCLRUni.sqlite3_column_database_name;
            API.sqlite3_column_decltype = LiteCallCLRUni.sqlite3_column_decltype;
            API.sqlite3_column_blob = LiteCallCLRUni.sqlite3_column_blob;
            API.sqlite3_column_bytes = LiteCallCLRUni.sqlite3_column_bytes;
            API.sqlite3_column_double = LiteCallCLRUni.sqlite3_column_double;
            API.sqlite3_column_int = LiteCallCLRUni.sqlite3_column_int;
            API.sqlite3_column_int64 = LiteCallCLRUni.sqlite3_column_int64;
            API.sqlite3_column_text = LiteCallCLRUni.sqlite3_column_text;
            API.sqlite3_bind_parameter_count = LiteCallCLRUni.sqlite3_bind_parameter_count;
            API.sqlite3_bind_blob = LiteCallCLRUni.sqlite3_bind_blob;
            API.sqlite3_bind_double = LiteCallCLRUni.sqlite3_bind_double;
            API.sqlite3_bind_int = LiteCallCLRUni.sqlite3_bind_int;
            API.sqlite3_bind_int64 = LiteCallCLRUni.sqlite3_bind_int64;
            API.sqlite3_bind_null = LiteCallCLRUni.sqlite3_bind_null;
            API.sqlite3_bind_text = LiteCallCLRUni.sqlite3_bind_text;
            API.sqlite3_result_blob = LiteCallCLRUni.sqlite3_result_blob;
            API.sqlite3_result_double = LiteCallCLRUni.sqlite3_result_double;
            API.sqlite3_result_error = LiteCallCLRUni.sqlite3_result_error;
            API.sqlite3_result_error16 = LiteCallCLRUni.sqlite3_result_error16;
            API.sqlite3_result_error_toobig = LiteCallCLRUni.sqlite3_result_error_toobig;
            API.sqlite3_result_error_nomem = LiteCallCLRUni.sqlite3_result_error_nomem;
            API.sqlite3_result_error_code = LiteCallCLRUni.sqlite3_result_error_code;
            API.sqlite3_result_int = LiteCallCLRUni.sqlite3_result_int;
            API.sqlite3_result_int64 = LiteCallCLRUni.sqlite3_result_int64;
            API.sqlite3_result_null = LiteCallCLRUni.sqlite3_result_null;
            API.sqlite3_result_text = LiteCallCLRUni.sqlite3_result_text;
            API.sqlite3_result_text16 = LiteCallCLRUni.sqlite3_result_text16;
            API.sqlite3_result_text16le = LiteCallCLRUni.sqlite3_result_text16le;
            API.sqlite3_result_text16be = LiteCallCLRUni.sqlite3_result_text16be;
            API.sqlite3_result_value = LiteCallCLRUni.sqlite3_result_value;
            API.sqlite3_result_zeroblob = LiteCallCLRUni.sqlite3_result_zeroblob;
            API.sqlite3_value_blob = LiteCallCLRUni.sqlite3_value_blob;
            API.sqlite3_value_bytes = LiteCallCLRUni.sqlite3_value_bytes;
            API.sqlite3_value_bytes16 = LiteCallCLRUni.sqlite3_value_bytes16;
            API.sqlite3_value_double = LiteCallCLRUni.sqlite3_value_double;
            API.sqlite3_value_int = LiteCallCLRUni.sqlite3_value_int;
            API.sqlite3_value_int64 = LiteCallCLRUni.sqlite3_value_int64;
            API.sqlite3_value_text = LiteCallCLRUni.sqlite3_value_text;
            API.sqlite3_value_text16 = LiteCallCLRUni.sqlite3_value_text16;
            API.sqlite3_value_type = LiteCallCLRUni.sqlite3_value_type;
            API.sqlite3_user_data = LiteCallCLRUni.sqlite3_user_data;
            API.sqlite3_libversion = LiteCallCLRUni.sqlite3_libversion;
            API.sqlite3_libversion_number = LiteCallCLRUni.sqlite3_libversion_number;
            API.sqlite3_create_collation = LiteCallCLRUni.sqlite3_create_collation;
            API.sqlite3_create_collation16 = LiteCallCLRUni.sqlite3_create_collation16;
            API.sqlite3_create_function = LiteCallCLRUni.sqlite3_create_function;
            API.sqlite3_create_function16 = LiteCallCLRUni.sqlite3_create_function16;
            API.sqlite3_enable_shared_cache = LiteCallCLRUni.sqlite3_enable_shared_cache;
            API.sqlite3_busy_timeout = LiteCallCLRUni.sqlite3_busy_timeout;
            API.sqlite3_busy_handler = LiteCallCLRUni.sqlite3_busy_handler;
            // The key and rekey entries are bound like all the others; they give the encryption
            // calls a place in the table.
            API.sqlite3_key = LiteCallCLRUni.sqlite3_key;
            API.sqlite3_rekey = LiteCallCLRUni.sqlite3_rekey;
        }

        /// <summary>
        /// Frees the shared lock when the Delphi runtime shuts down; it is registered by the static
        /// constructor and is not meant to be called directly.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                LockInit.Free();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Replaces LockInit with a new critical section; calling it a second time leaves the
        /// earlier instance unreferenced and never freed.
        /// </summary>
        public static void CreateLockInit()
        {
            LockInit = new TCriticalSection();
        }

        #region Error Codes

        /// <summary>
        /// Each extended code is its primary code plus a multiple of 256, so the low byte gives the
        /// primary code back: 266 = 10 + 1*256 is IOERR, and 522 = 10 + 2*256 is IOERR again.
        /// </summary>
        public const ushort SQLITE_IOERR_READ = 266;
        public const ushort SQLITE_IOERR_SHORT_READ = 522;
        public const ushort SQLITE_IOERR_WRITE = 778;
        public const ushort SQLITE_IOERR_FSYNC = 1034;
        public const ushort SQLITE_IOERR_DIR_FSYNC = 1290;
        public const ushort SQLITE_IOERR_TRUNCATE = 1546;
        public const ushort SQLITE_IOERR_FSTAT = 1802;
        public const ushort SQLITE_IOERR_UNLOCK = 2058;
        public const ushort SQLITE_IOERR_RDLOCK = 2314;
        public const ushort SQLITE_IOERR_DELETE = 2570;
        public const ushort SQLITE_IOERR_BLOCKED = 2826;
        public const ushort SQLITE_IOERR_NOMEM = 3082;
        public const ushort SQLITE_IOERR_ACCESS = 3338;
        public const ushort SQLITE_IOERR_CHECKRESERVEDLOCK = 3594;
        public const ushort SQLITE_IOERR_LOCK = 3850;
        public const ushort SQLITE_IOERR_CLOSE = 4106;
        public const ushort SQLITE_IOERR_DIR_CLOSE = 4362;
        public const ushort SQLITE_IOERR_SHMOPEN = 4618;
        public const ushort SQLITE_IOERR_SHMSIZE = 4874;
        public const ushort SQLITE_IOERR_SHMLOCK = 5130;
        public const ushort SQLITE_IOERR_SHMMAP = 5386;
        public const ushort SQLITE_IOERR_SEEK = 5642;
        /// <summary>
        /// The same rule covers the other families: 262 = 6 + 256 (LOCKED), 261 = 5 + 256 (BUSY)
        /// and 516 = 4 + 2*256 (ABORT).
        /// </summary>
        public const ushort SQLITE_LOCKED_SHAREDCACHE = 262;
        public const ushort SQLITE_BUSY_RECOVERY = 261;
        public const ushort SQLITE_CANTOPEN_NOTEMPDIR = 270;
        public const ushort SQLITE_CANTOPEN_ISDIR = 526;
        public const ushort SQLITE_CORRUPT_VTAB = 267;
        public const ushort SQLITE_READONLY_RECOVERY = 264;
        public const ushort SQLITE_READONLY_CANTLOCK = 520;
        public const ushort SQLITE_ABORT_ROLLBACK = 516;

        #endregion

        #region Column Types

        /// <summary>
        /// These are the storage-class values that sqlite3_column_type and sqlite3_value_type
        /// return for a column or value.
        /// </summary>
        public const byte SQLITE_INTEGER = 1;
        public const byte SQLITE_FLOAT = 2;
        public const byte SQLITE_TEXT = 3;
        public const byte SQLITE_BLOB = 4;
        public const byte SQLITE_NULL = 5;

        #endregion

        #region Text Representations

        /// <summary>
        /// These are text-encoding codes for the create_function and create_collation calls;
        /// SQLITE_ANY lets SQLite pick the encoding.
        /// </summary>
        public const byte SQLITE_UTF8 = 1;
        public const byte SQLITE_UTF16LE = 2;
        public const byte SQLITE_UTF16BE = 3;
        public const byte SQLITE_UTF16 = 4;
        public const byte SQLITE_ANY = 5;

        #endregion

        /// <summary>
        /// The encryption algorithm used when no other one is chosen.
        /// </summary>
        public const TLiteEncryptionAlgorithm DefaultEncryptionAlgorithm = TLiteEncryptionAlgorithm.leDefault;

        /// <summary>
        /// Assigned by CreateLockInit in the static constructor and freed by Finalization, so it is
        /// null only until the class has been initialized.
        /// </summary>
        public static TCriticalSection LockInit = null;
    }
}
