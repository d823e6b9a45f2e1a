// The native entry points of the SQLite client library (unit LiteCallCLRUni) and the delegate
// types of TSQLite3API's function table (unit LiteCallUni). The library is named as the code names it,
// "sqlite3.dll"; under Mono the dllmap of Devart.dll.config maps it to Debian's libsqlite3.so.0.
using System;
using System.Runtime.InteropServices;

namespace Devart.SQLiteDac
{
    /// <summary>
    /// Delegate types that match the exports declared in LiteCallCLRUni below, one for each entry
    /// and with the same parameter lists. An int return is a SQLite result code, and SQLITE_OK
    /// means success. Text goes in and comes out as IntPtr, so nothing here marshals strings; the
    /// caller picks the encoding and owns the buffer.
    /// </summary>
    public delegate int Tsqlite3_open(IntPtr filename, out IntPtr ppDb);
    /// <summary>
    /// The filename pointer must hold UTF-16 text in native byte order, unlike sqlite3_open, which
    /// takes UTF-8.
    /// </summary>
    public delegate int _sqlite3_open16(IntPtr filename, out IntPtr ppDb);
    /// <summary>
    /// flags combines SQLite open flags such as read-only, read-write and create. Passing
    /// IntPtr.Zero as zVfs selects the default VFS.
    /// </summary>
    public delegate int _sqlite3_open_v2(IntPtr filename, out IntPtr ppDb, int flags, IntPtr zVfs);
    /// <summary>
    /// Closing fails with SQLITE_BUSY while prepared statements of the handle are still
    /// unfinalized, so every statement must be finalized before this call.
    /// </summary>
    public delegate int _sqlite3_close(IntPtr db);
    public delegate int _sqlite3_errcode(IntPtr db);
    /// <summary>
    /// Returns the detailed code even when extended result codes are switched off; sqlite3_errcode
    /// gives the primary code of the same last failure.
    /// </summary>
    public delegate int _sqlite3_extended_errcode(IntPtr db);
    public delegate int _sqlite3_extended_result_codes(IntPtr db, int onoff);
    /// <summary>
    /// The returned UTF-8 text is owned by SQLite and may be overwritten by the next call on the
    /// handle, so it must be copied at once and never freed.
    /// </summary>
    public delegate IntPtr _sqlite3_errmsg(IntPtr db);
    public delegate long _sqlite3_last_insert_rowid(IntPtr db);
    /// <summary>
    /// Counts only the rows changed directly by the most recent INSERT, UPDATE or DELETE on this
    /// handle.
    /// </summary>
    public delegate int _sqlite3_changes(IntPtr db);
    /// <summary>
    /// An nByte below zero makes SQLite read zSql up to its NUL terminator, and a positive nByte is
    /// a length in bytes. Only the first statement of the text is compiled; passing pzTail as
    /// IntPtr.Zero means the position of the remaining text is not reported.
    /// </summary>
    public delegate int _sqlite3_prepare_v2(IntPtr db, IntPtr zSql, int nByte, out IntPtr ppStmt, IntPtr pzTail);
    /// <summary>
    /// Returns SQLITE_ROW while a row is ready to be read through the column functions, and
    /// SQLITE_DONE when the statement has finished.
    /// </summary>
    public delegate int _sqlite3_step(IntPtr stmt);
    /// <summary>
    /// Rewinds the statement so it can be stepped again; the values bound to it are kept.
    /// </summary>
    public delegate int _sqlite3_reset(IntPtr stmt);
    public delegate int _sqlite3_finalize(IntPtr stmt);
    public delegate int _sqlite3_column_count(IntPtr stmt);
    /// <summary>
    /// Column indexes start at zero, while the bind functions count parameters from one. The type
    /// code is only meaningful right after step has returned a row and before any conversion call
    /// on that column.
    /// </summary>
    public delegate int _sqlite3_column_type(IntPtr stmt, int iCol);
    public delegate IntPtr _sqlite3_column_name(IntPtr stmt, int iCol);
    /// <summary>
    /// This function and the table and database name functions return NULL for expression columns.
    /// They exist only in SQLite builds with column metadata enabled.
    /// </summary>
    public delegate IntPtr _sqlite3_column_origin_name(IntPtr stmt, int iCol);
    public delegate IntPtr _sqlite3_column_table_name(IntPtr stmt, int iCol);
    public delegate IntPtr _sqlite3_column_database_name(IntPtr stmt, int iCol);
    /// <summary>
    /// Yields the type text from the column's declaration, or NULL when the column is an
    /// expression.
    /// </summary>
    public delegate IntPtr _sqlite3_column_decltype(IntPtr stmt, int iCol);
    /// <summary>
    /// Call this or sqlite3_column_text first and sqlite3_column_bytes afterwards, because a text
    /// conversion can change the byte count. The pointer stays valid only until the next step,
    /// reset or finalize.
    /// </summary>
    public delegate IntPtr _sqlite3_column_blob(IntPtr stmt, int iCol);
    public delegate int _sqlite3_column_bytes(IntPtr stmt, int iCol);
    public delegate double _sqlite3_column_double(IntPtr stmt, int iCol);
    public delegate int _sqlite3_column_int(IntPtr stmt, int iCol);
    public delegate long _sqlite3_column_int64(IntPtr stmt, int iCol);
    public delegate IntPtr _sqlite3_column_text(IntPtr stmt, int iCol);
    public delegate int _sqlite3_bind_parameter_count(IntPtr stmt);
    /// <summary>
    /// destructor is SQLITE_STATIC when the buffer outlives the statement's use of it, or
    /// SQLITE_TRANSIENT to make SQLite copy it at once. n is the length in bytes; for text, a
    /// negative n reads up to the NUL terminator.
    /// </summary>
    public delegate int _sqlite3_bind_blob(IntPtr stmt, int index, IntPtr value, int n, IntPtr destructor);
    public delegate int _sqlite3_bind_double(IntPtr stmt, int index, double value);
    public delegate int _sqlite3_bind_int(IntPtr stmt, int index, int value);
    public delegate int _sqlite3_bind_int64(IntPtr stmt, int index, long value);
    public delegate int _sqlite3_bind_null(IntPtr stmt, int index);
    public delegate int _sqlite3_bind_text(IntPtr stmt, int index, IntPtr value, int n, IntPtr destructor);
    /// <summary>
    /// The result functions set the return value of a user function. They are called inside its
    /// callback, through the context that SQLite passed in.
    /// </summary>
    public delegate void _sqlite3_result_blob(IntPtr context, IntPtr value, int n, IntPtr destructor);
    public delegate void _sqlite3_result_double(IntPtr context, double value);
    /// <summary>
    /// msg is UTF-8, and a negative n takes the text up to its NUL terminator. Calling this makes
    /// the SQL statement that invoked the function fail with that message.
    /// </summary>
    public delegate void _sqlite3_result_error(IntPtr context, IntPtr msg, int n);
    public delegate void _sqlite3_result_error16(IntPtr context, IntPtr msg, int n);
    public delegate void _sqlite3_result_error_toobig(IntPtr context);
    public delegate void _sqlite3_result_error_nomem(IntPtr context);
    public delegate void _sqlite3_result_error_code(IntPtr context, int code);
    public delegate void _sqlite3_result_int(IntPtr context, int value);
    public delegate void _sqlite3_result_int64(IntPtr context, long value);
    public delegate void _sqlite3_result_null(IntPtr context);
    public delegate void _sqlite3_result_text(IntPtr context, IntPtr value, int n, IntPtr destructor);
    public delegate void _sqlite3_result_text16(IntPtr context, IntPtr value, int n, IntPtr destructor);
    public delegate void _sqlite3_result_text16le(IntPtr context, IntPtr value, int n, IntPtr destructor);
    public delegate void _sqlite3_result_text16be(IntPtr context, IntPtr value, int n, IntPtr destructor);
    public delegate void _sqlite3_result_value(IntPtr context, IntPtr value);
    public delegate void _sqlite3_result_zeroblob(IntPtr context, int n);
    /// <summary>
    /// The value functions read the arguments of a user function: each IntPtr is one element of the
    /// argument array that TCallBackLiteFunction receives as pData.
    /// </summary>
    public delegate IntPtr _sqlite3_value_blob(IntPtr value);
    public delegate int _sqlite3_value_bytes(IntPtr value);
    /// <summary>
    /// Gives the byte length of the value as UTF-16 text, not a character count;
    /// sqlite3_value_bytes gives the UTF-8 length.
    /// </summary>
    public delegate int _sqlite3_value_bytes16(IntPtr value);
    public delegate double _sqlite3_value_double(IntPtr value);
    public delegate int _sqlite3_value_int(IntPtr value);
    public delegate long _sqlite3_value_int64(IntPtr value);
    public delegate IntPtr _sqlite3_value_text(IntPtr value);
    public delegate IntPtr _sqlite3_value_text16(IntPtr value);
    public delegate int _sqlite3_value_type(IntPtr value);
    /// <summary>
    /// Returns the pApp pointer that was given to sqlite3_create_function for the function that is
    /// running now.
    /// </summary>
    public delegate IntPtr _sqlite3_user_data(IntPtr context);
    public delegate IntPtr _sqlite3_libversion();
    /// <summary>
    /// The number encodes the version as major times 1000000, plus minor times 1000, plus release.
    /// </summary>
    public delegate int _sqlite3_libversion_number();
    /// <summary>
    /// eTextRep tells SQLite which encoding the comparer expects the two strings in. pArg comes
    /// back as the first argument of xCompare.
    /// </summary>
    public delegate int _sqlite3_create_collation(IntPtr db, IntPtr zName, int eTextRep, IntPtr pArg, IntPtr xCompare);
    public delegate int _sqlite3_create_collation16(IntPtr db, IntPtr zName, int eTextRep, IntPtr pArg, IntPtr xCompare);
    /// <summary>
    /// An nArg of -1 accepts any number of arguments. A scalar function passes xFunc with xStep and
    /// xFinal set to zero, and an aggregate does the reverse. pApp is read back with
    /// sqlite3_user_data.
    /// </summary>
    public delegate int _sqlite3_create_function(IntPtr db, IntPtr zFunctionName, int nArg, int eTextRep, IntPtr pApp, IntPtr xFunc, IntPtr xStep, IntPtr xFinal);
    public delegate int _sqlite3_create_function16(IntPtr db, IntPtr zFunctionName, int nArg, int eTextRep, IntPtr pApp, IntPtr xFunc, IntPtr xStep, IntPtr xFinal);
    /// <summary>
    /// The setting is process-wide and applies to connections opened after the call.
    /// </summary>
    public delegate int _sqlite3_enable_shared_cache(int enable);
    /// <summary>
    /// Installs a busy handler that sleeps and retries for up to ms milliseconds. It replaces any
    /// handler set through sqlite3_busy_handler, and a value of zero or less turns the wait off.
    /// </summary>
    public delegate int _sqlite3_busy_timeout(IntPtr db, int ms);
    public delegate int _sqlite3_busy_handler(IntPtr db, IntPtr handler, IntPtr arg);
    /// <summary>
    /// key sets the key of an opened database and rekey changes it; nKey is the key length in
    /// bytes.
    /// </summary>
    public delegate int _sqlite3_key(IntPtr db, IntPtr key, int nKey);
    public delegate int _sqlite3_rekey(IntPtr db, IntPtr key, int nKey);
    /// <summary>
    /// Cdecl matches how SQLite calls xFunc. Context is the sqlite3_context of the call, ParamCount
    /// is the number of arguments, and pData points to an array of that many sqlite3_value
    /// pointers. The delegate instance whose pointer is handed to SQLite must stay referenced while
    /// the function is registered, or the garbage collector may free it while SQLite still calls
    /// it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void TCallBackLiteFunction(IntPtr Context, int ParamCount, IntPtr pData);
    /// <summary>
    /// SQLite calls this for each comparison with pUserData, the pArg of sqlite3_create_collation,
    /// and two strings given by byte length and pointer, which are not necessarily NUL-terminated.
    /// It returns a negative number, zero or a positive number for less, equal or greater.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int TCallBackLiteCollation(IntPtr pUserData, int StrSize1, IntPtr pStr1, int StrSize2, IntPtr pStr2);
    /// <summary>
    /// A managed comparer with the same sign convention as TCallBackLiteCollation, but it takes
    /// decoded strings.
    /// </summary>
    public delegate int TLiteCollation(string Str1, string Str2);

    public enum TLiteEncryptionAlgorithm
    {
        leDefault
    }
}

namespace Devart.SQLiteDac.Units
{
    /// <summary>
    /// P/Invoke declarations that LiteCallUni.InitFunctions binds into a TSQLite3API.
    /// </summary>
    public sealed class LiteCallCLRUni
    {
        /// <summary>
        /// Cdecl is required because the SQLite exports use the C calling convention. On 32-bit
        /// Windows the DllImport default is StdCall, and that mismatch leaves the stack unbalanced.
        /// Each extern mirrors a delegate type above.
        /// </summary>
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_open(IntPtr filename, out IntPtr ppDb);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_open16(IntPtr filename, out IntPtr ppDb);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_open_v2(IntPtr filename, out IntPtr ppDb, int flags, IntPtr zVfs);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_close(IntPtr db);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_errcode(IntPtr db);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_extended_errcode(IntPtr db);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_extended_result_codes(IntPtr db, int onoff);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_errmsg(IntPtr db);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern long sqlite3_last_insert_rowid(IntPtr db);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_changes(IntPtr db);
        /// <summary>
        /// The statement handle comes back through ppStmt and must end with sqlite3_finalize. For
        /// text that holds only whitespace or comments the call succeeds yet leaves ppStmt zero, so
        /// a zero handle after success must be expected.
        /// </summary>
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_prepare_v2(IntPtr db, IntPtr zSql, int nByte, out IntPtr ppStmt, IntPtr pzTail);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_step(IntPtr stmt);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_reset(IntPtr stmt);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_finalize(IntPtr stmt);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_column_count(IntPtr stmt);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_column_type(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_name(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_origin_name(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_table_name(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_database_name(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_decltype(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_blob(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_column_bytes(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern double sqlite3_column_double(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_column_int(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern long sqlite3_column_int64(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_column_text(IntPtr stmt, int iCol);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_parameter_count(IntPtr stmt);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_blob(IntPtr stmt, int index, IntPtr value, int n, IntPtr destructor);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_double(IntPtr stmt, int index, double value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_int(IntPtr stmt, int index, int value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_int64(IntPtr stmt, int index, long value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_null(IntPtr stmt, int index);
        /// <summary>
        /// Strings must first be converted into a native UTF-8 buffer. With SQLITE_STATIC, that
        /// buffer must stay alive until the statement is reset or rebound.
        /// </summary>
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_bind_text(IntPtr stmt, int index, IntPtr value, int n, IntPtr destructor);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_blob(IntPtr context, IntPtr value, int n, IntPtr destructor);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_double(IntPtr context, double value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_error(IntPtr context, IntPtr msg, int n);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_error16(IntPtr context, IntPtr msg, int n);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_error_toobig(IntPtr context);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_error_nomem(IntPtr context);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_error_code(IntPtr context, int code);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_int(IntPtr context, int value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_int64(IntPtr context, long value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_null(IntPtr context);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_text(IntPtr context, IntPtr value, int n, IntPtr destructor);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_text16(IntPtr context, IntPtr value, int n, IntPtr destructor);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_text16le(IntPtr context, IntPtr value, int n, IntPtr destructor);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_text16be(IntPtr context, IntPtr value, int n, IntPtr destructor);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_value(IntPtr context, IntPtr value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern void sqlite3_result_zeroblob(IntPtr context, int n);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_value_blob(IntPtr value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_value_bytes(IntPtr value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_value_bytes16(IntPtr value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern double sqlite3_value_double(IntPtr value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_value_int(IntPtr value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern long sqlite3_value_int64(IntPtr value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_value_text(IntPtr value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_value_text16(IntPtr value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_value_type(IntPtr value);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_user_data(IntPtr context);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr sqlite3_libversion();
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_libversion_number();
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_create_collation(IntPtr db, IntPtr zName, int eTextRep, IntPtr pArg, IntPtr xCompare);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_create_collation16(IntPtr db, IntPtr zName, int eTextRep, IntPtr pArg, IntPtr xCompare);
        /// <summary>
        /// Registration binds the function to this db handle only, so each new connection must
        /// register it again.
        /// </summary>
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_create_function(IntPtr db, IntPtr zFunctionName, int nArg, int eTextRep, IntPtr pApp, IntPtr xFunc, IntPtr xStep, IntPtr xFinal);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_create_function16(IntPtr db, IntPtr zFunctionName, int nArg, int eTextRep, IntPtr pApp, IntPtr xFunc, IntPtr xStep, IntPtr xFinal);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_enable_shared_cache(int enable);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_busy_timeout(IntPtr db, int ms);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_busy_handler(IntPtr db, IntPtr handler, IntPtr arg);
        /// <summary>
        /// These two entries are exported only by SQLite builds with encryption. With a plain
        /// library a call throws EntryPointNotFoundException, because a P/Invoke target is looked
        /// up at its first call.
        /// </summary>
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_key(IntPtr db, IntPtr key, int nKey);
        [DllImport(LiteCallUni.SQLiteDLLName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int sqlite3_rekey(IntPtr db, IntPtr key, int nKey);
    }
}
