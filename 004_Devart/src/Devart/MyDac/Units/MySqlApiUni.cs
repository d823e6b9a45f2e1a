/*
 * Binds the MySQL C client library's functions through P/Invoke and adapts those whose native
 * types don't match the managed callers. Pointer-sized counts, ids and flags travel as UIntPtr,
 * returned C strings are read by PtrToStr, and ANSI text sent as byte arrays gets a terminating
 * zero from ToZ. The static constructor creates the client and embedded API objects once, before
 * any member is used. ObjToIntPtr and IntPtrToObj carry handles between the API's object form and
 * IntPtr, mapping null and the zero pointer to each other. ConvertInternalTypeMySQLFormat and
 * BCDParamDescToStr prepare parameter types and decimal values.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using Devart.Dac;

namespace Devart.MyDac.Units
{
    /// <summary>
    /// The MySqlApi unit: the client library's entry points (libmysql.dll, mapped by Mono's dllmap to
    /// the MariaDB client library off Windows), the shared API objects and the pointer helpers.
    /// </summary>
    [TUnitName("Devart.MyDac.MySqlApiUni")]
    public static class MySqlApiUni
    {
        /// <summary>
        /// Every import in the class names this one library, so redirecting this single name
        /// relocates all of them at once.
        /// </summary>
        private const string LibMySQL = "libmysql.dll";

        public static TMySQLAPIClient MyAPIClient;
        public static TMySQLAPIEmbedded MyAPIEmbedded;

        /// <summary>
        /// A static constructor runs before the first access to any static member, so both API
        /// objects exist before any helper or import is reached, and each is created once per
        /// application domain.
        /// </summary>
        static MySqlApiUni()
        {
            MyAPIClient = new TMySQLAPIClient();
            MyAPIEmbedded = new TMySQLAPIEmbedded();
        }

        /// <summary>A handle the API keeps as object (a boxed IntPtr, or null) back as a pointer.</summary>
        public static IntPtr ObjToIntPtr(object Obj)
        {
            // A null object stands for the zero pointer, the reverse of IntPtrToObj.
            if (Obj == null)
                return IntPtr.Zero;
            // This unboxes, so any Obj other than a boxed IntPtr raises InvalidCastException;
            // handles are expected in the form IntPtrToObj produces.
            return (IntPtr)Obj;
        }

        /// <summary>A native pointer as the API keeps it: null for a zero pointer.</summary>
        public static object IntPtrToObj(IntPtr Ptr)
        {
            // A zero pointer becomes null, so a missing handle tests as null on the object side;
            // any other value is boxed and comes back unchanged through ObjToIntPtr.
            if (Ptr == IntPtr.Zero)
                return null;
            return Ptr;
        }

        /// <summary>
        /// The MySQL column type a parameter of this internal data type is bound as.
        /// </summary>
        public static TMySqlFieldType ConvertInternalTypeMySQLFormat(ushort DataType)
        {
            // Several internal codes share one MySQL type: 2, 3 and 34 give mtShort, 4 and 9 give
            // mtLong, and 11 and 24 give mtLongLong. Any code not listed, such as 1, falls to the
            // default and is bound as mtString.
            switch (DataType)
            {
                case 0: return TMySqlFieldType.mtNull;
                case 2: return TMySqlFieldType.mtShort;
                case 3: return TMySqlFieldType.mtShort;
                case 4: return TMySqlFieldType.mtLong;
                case 5: return TMySqlFieldType.mtDouble;
                case 6: return TMySqlFieldType.mtDate;
                case 7: return TMySqlFieldType.mtTime;
                case 8: return TMySqlFieldType.mtDateTime;
                case 9: return TMySqlFieldType.mtLong;
                case 10: return TMySqlFieldType.mtTiny;
                case 11: case 24: return TMySqlFieldType.mtLongLong;
                case 27: case 28: return TMySqlFieldType.mtNewDecimal;
                case 34: return TMySqlFieldType.mtShort;
                // Four separate codes all end as mtBlob.
                case 13: case 21: case 22: case 25: return TMySqlFieldType.mtBlob;
                default: return TMySqlFieldType.mtString;
            }
        }

        /// <summary>The decimal text of a BCD parameter, with a dot as the decimal separator.</summary>
        public static string BCDParamDescToStr(TParamDesc ParamDesc)
        {
            object Value = ParamDesc.Value;
            // Null and DBNull both give an empty string, so an unset parameter and a database NULL
            // yield the same text.
            if (Value == null || Value is DBNull)
                return "";
            // Convert.ToDecimal throws for a value it can't convert. The invariant culture keeps
            // the separator a dot in every locale, so 12.5 gives "12.5" even where the current
            // culture writes "12,5".
            return Convert.ToDecimal(Value).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string PtrToStr(IntPtr P)
        {
            // A zero pointer gives null, not an empty string; otherwise the bytes up to the first
            // zero byte are decoded as ANSI text.
            return P == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(P);
        }

        private static byte[] ToZ(AnsiString S)
        {
            // Null Data counts as empty, so an empty string still yields a single zero byte.
            byte[] Data = S.Data ?? new byte[0];
            // The array is one byte longer than the data, and its last byte stays zero to end the
            // C string; for example, 3 data bytes give a 4-byte array.
            byte[] Result = new byte[Data.Length + 1];
            Array.Copy(Data, Result, Data.Length);
            return Result;
        }

        /// <summary>
        /// Public imports are called as declared. Most private ones are wrapped by the Client_
        /// method on the following line, which converts their strings or pointer-sized values.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_num_fields")] public static extern uint Client_mysql_num_fields(IntPtr res);
        [DllImport(LibMySQL, EntryPoint = "mysql_fetch_field_direct")] public static extern IntPtr Client_mysql_fetch_field_direct(IntPtr res, uint fieldnr);
        [DllImport(LibMySQL, EntryPoint = "mysql_field_count")] public static extern uint Client_mysql_field_count(IntPtr mysql);
        [DllImport(LibMySQL, EntryPoint = "mysql_affected_rows")] public static extern long Client_mysql_affected_rows(IntPtr mysql);
        [DllImport(LibMySQL, EntryPoint = "mysql_insert_id")] public static extern long Client_mysql_insert_id(IntPtr mysql);
        [DllImport(LibMySQL, EntryPoint = "mysql_errno")] public static extern uint Client_mysql_errno(IntPtr mysql);
        /// <summary>
        /// mysql_error points into the connection's own buffer; the wrapper copies the text into a
        /// managed string at once.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_error")] private static extern IntPtr mysql_error(IntPtr mysql);
        public static string Client_mysql_error(IntPtr mysql) { return PtrToStr(mysql_error(mysql)); }
        [DllImport(LibMySQL, EntryPoint = "mysql_info")] private static extern IntPtr mysql_info(IntPtr mysql);
        public static string Client_mysql_info(IntPtr mysql) { return PtrToStr(mysql_info(mysql)); }
        /// <summary>
        /// The native id is pointer-sized, so the import takes it as UIntPtr and the wrapper
        /// narrows it to uint.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_thread_id")] private static extern UIntPtr mysql_thread_id(IntPtr mysql);
        public static uint Client_mysql_thread_id(IntPtr mysql) { return (uint)mysql_thread_id(mysql); }
        [DllImport(LibMySQL, EntryPoint = "mysql_character_set_name")] private static extern IntPtr mysql_character_set_name(IntPtr mysql);
        public static string Client_mysql_character_set_name(IntPtr mysql) { return PtrToStr(mysql_character_set_name(mysql)); }
        [DllImport(LibMySQL, EntryPoint = "mysql_init")] public static extern IntPtr Client_mysql_init(IntPtr mysql);
        /// <summary>
        /// These strings pass as given: unlike in the mysql_real_connect wrapper, empty ones are
        /// not turned into NULL.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_ssl_set")] public static extern int Client_mysql_ssl_set(IntPtr mysql, string key, string cert, string ca, string capath, string cipher);
        /// <summary>
        /// The client flag is pointer-sized natively; the wrapper below widens its uint argument to
        /// UIntPtr.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_real_connect")] private static extern IntPtr mysql_real_connect(IntPtr mysql, string host, string user, string passwd, string db, uint port, string unix_socket, UIntPtr clientflag);
        /// <summary>
        /// user and passwd are not checked, so an empty one is sent as an empty string and a null
        /// one as NULL.
        /// </summary>
        public static IntPtr Client_mysql_real_connect(IntPtr mysql, string host, string user, string passwd, string db, uint port, string unix_socket, uint clientflag)
        {
            // An empty host, database or socket is passed as NULL, as the C API expects for "none".
            return mysql_real_connect(mysql, string.IsNullOrEmpty(host) ? null : host, user, passwd, string.IsNullOrEmpty(db) ? null : db, port, string.IsNullOrEmpty(unix_socket) ? null : unix_socket, (UIntPtr)clientflag);
        }
        [DllImport(LibMySQL, EntryPoint = "mysql_close")] public static extern void Client_mysql_close(IntPtr sock);
        [DllImport(LibMySQL, EntryPoint = "mysql_select_db")] public static extern int Client_mysql_select_db(IntPtr mysql, string db);
        [DllImport(LibMySQL, EntryPoint = "mysql_real_query")] private static extern int mysql_real_query(IntPtr mysql, byte[] q, UIntPtr length);
        /// <summary>
        /// The text becomes ANSI bytes first. length, not the array size, tells the library how
        /// many bytes form the query, so it is expected to count the converted bytes.
        /// </summary>
        public static int Client_mysql_real_query(IntPtr mysql, string q, uint length) { return mysql_real_query(mysql, Borland.Delphi.Units.System.ToAnsiText(q), (UIntPtr)length); }
        [DllImport(LibMySQL, EntryPoint = "mysql_kill")] private static extern int mysql_kill(IntPtr mysql, UIntPtr pid);
        /// <summary>
        /// As with the thread id, the native id parameter is pointer-sized and is widened from
        /// uint.
        /// </summary>
        public static int Client_mysql_kill(IntPtr mysql, uint pid) { return mysql_kill(mysql, (UIntPtr)pid); }
        [DllImport(LibMySQL, EntryPoint = "mysql_ping")] public static extern int Client_mysql_ping(IntPtr mysql);
        [DllImport(LibMySQL, EntryPoint = "mysql_get_server_info")] private static extern IntPtr mysql_get_server_info(IntPtr mysql);
        public static string Client_mysql_get_server_info(IntPtr mysql) { return PtrToStr(mysql_get_server_info(mysql)); }
        [DllImport(LibMySQL, EntryPoint = "mysql_get_client_info")] private static extern IntPtr mysql_get_client_info();
        /// <summary>
        /// Never called. It exists only so Client_mysql_get_client_info can test whether the loaded
        /// library exports this entry point.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mariadb_get_infov")] private static extern int mariadb_get_infov(IntPtr mysql, int value, IntPtr arg);

        /// <summary>
        /// The client library's version. MariaDB Connector/C (the client library off Windows)
        /// numbers itself 3.x while its C API and MYSQL_FIELD are those of the MySQL 5 client, so
        /// it reports "5.5.5-" before its own number, as MariaDB servers do for MySQL clients.
        /// </summary>
        public static string Client_mysql_get_client_info()
        {
            // A zero pointer yields null here, making the result null, or just "5.5.5-" on the
            // prefixed branch.
            string Version = PtrToStr(mysql_get_client_info());
            try
            {
                // Prelink resolves the import without calling it and throws
                // EntryPointNotFoundException when the library lacks the export, so that export
                // alone picks the branch.
                Marshal.Prelink(typeof(MySqlApiUni).GetMethod("mariadb_get_infov", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static));
                return "5.5.5-" + Version;
            }
            catch (EntryPointNotFoundException)
            {
                return Version;
            }
        }
        [DllImport(LibMySQL, EntryPoint = "mysql_get_host_info")] private static extern IntPtr mysql_get_host_info(IntPtr mysql);
        public static string Client_mysql_get_host_info(IntPtr mysql) { return PtrToStr(mysql_get_host_info(mysql)); }
        [DllImport(LibMySQL, EntryPoint = "mysql_use_result")] public static extern IntPtr Client_mysql_use_result(IntPtr mysql);
        /// <summary>
        /// Two imports share mysql_options: this one passes an int option value by reference, the
        /// one below a zero-terminated byte string.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_options")] public static extern int Client_mysql_options(IntPtr mysql, int option, ref int arg);
        [DllImport(LibMySQL, EntryPoint = "mysql_options")] private static extern int mysql_options(IntPtr mysql, int option, byte[] arg);
        /// <summary>
        /// ToZ supplies the zero byte at which the C side stops reading the string.
        /// </summary>
        public static int Client_mysql_options2(IntPtr mysql, int option, AnsiString arg) { return mysql_options(mysql, option, ToZ(arg)); }
        [DllImport(LibMySQL, EntryPoint = "mysql_free_result")] public static extern void Client_mysql_free_result(IntPtr res);
        [DllImport(LibMySQL, EntryPoint = "mysql_fetch_row")] public static extern IntPtr Client_mysql_fetch_row(IntPtr res);
        [DllImport(LibMySQL, EntryPoint = "mysql_fetch_lengths")] public static extern IntPtr Client_mysql_fetch_lengths(IntPtr res);
        /// <summary>
        /// argv and groups are raw pointers, so the caller builds any native arrays and keeps them
        /// alive for the call.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_server_init")] public static extern int Client_mysql_server_init(int argc, IntPtr argv, IntPtr groups);
        [DllImport(LibMySQL, EntryPoint = "mysql_server_end")] public static extern void Client_mysql_server_end();
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_init")] public static extern IntPtr Client_mysql_stmt_init(IntPtr mysql);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_prepare")] private static extern int mysql_stmt_prepare(IntPtr stmt, byte[] query, UIntPtr length);
        /// <summary>
        /// ToZ adds a trailing zero to the query, but length travels separately, so only length
        /// bytes are read and the terminator is not counted.
        /// </summary>
        public static int Client_mysql_stmt_prepare(IntPtr stmt, AnsiString query, uint length) { return mysql_stmt_prepare(stmt, ToZ(query), (UIntPtr)length); }
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_execute")] public static extern int Client_mysql_stmt_execute(IntPtr stmt);
        /// <summary>
        /// The native count is pointer-sized and is narrowed to uint by the wrapper.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_param_count")] private static extern UIntPtr mysql_stmt_param_count(IntPtr stmt);
        public static uint Client_mysql_stmt_param_count(IntPtr stmt) { return (uint)mysql_stmt_param_count(stmt); }
        /// <summary>
        /// bnd points to a native MYSQL_BIND array the caller lays out; a nonzero byte result
        /// signals failure.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_bind_param")] public static extern byte Client_mysql_stmt_bind_param(IntPtr stmt, IntPtr bnd);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_bind_result")] public static extern byte Client_mysql_stmt_bind_result(IntPtr stmt, IntPtr bnd);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_field_count")] public static extern uint Client_mysql_stmt_field_count(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_close")] public static extern byte Client_mysql_stmt_close(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_free_result")] public static extern byte Client_mysql_stmt_free_result(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_errno")] public static extern uint Client_mysql_stmt_errno(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_error")] private static extern IntPtr mysql_stmt_error(IntPtr stmt);
        public static AnsiString Client_mysql_stmt_error(IntPtr stmt) { return PtrToStr(mysql_stmt_error(stmt)); }
        /// <summary>
        /// Named Client_mysql_fetch but bound to mysql_stmt_fetch, so it takes a statement handle,
        /// not a result handle as Client_mysql_fetch_row does.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_fetch")] public static extern int Client_mysql_fetch(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_fetch_column")] private static extern int mysql_stmt_fetch_column(IntPtr stmt, IntPtr bnd, uint column, UIntPtr offset);
        /// <summary>
        /// Reads one column of the current row into bnd starting at offset, which lets a long value
        /// be read in pieces; offset is widened to UIntPtr.
        /// </summary>
        public static int Client_mysql_fetch_column(IntPtr stmt, IntPtr bnd, uint column, uint offset) { return mysql_stmt_fetch_column(stmt, bnd, column, (UIntPtr)offset); }
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_send_long_data")] private static extern byte mysql_stmt_send_long_data(IntPtr stmt, uint param_number, byte[] data, UIntPtr length);
        /// <summary>
        /// The data gets a trailing zero from ToZ, but only length bytes are sent, so the caller
        /// passes the data's own byte count.
        /// </summary>
        public static byte Client_mysql_stmt_send_long_data(IntPtr stmt, uint param_number, AnsiString data, uint length) { return mysql_stmt_send_long_data(stmt, param_number, ToZ(data), (UIntPtr)length); }
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_result_metadata")] public static extern IntPtr Client_mysql_stmt_result_metadata(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_param_metadata")] public static extern IntPtr Client_mysql_stmt_param_metadata(IntPtr stmt);
        [DllImport(LibMySQL, EntryPoint = "mysql_stmt_affected_rows")] public static extern long Client_mysql_stmt_affected_rows(IntPtr stmt);
        /// <summary>
        /// mysql_more_results reports nonzero while further results are pending; mysql_next_result
        /// then moves on to the next one.
        /// </summary>
        [DllImport(LibMySQL, EntryPoint = "mysql_more_results")] public static extern byte Client_mysql_more_results(IntPtr mysql);
        [DllImport(LibMySQL, EntryPoint = "mysql_next_result")] public static extern int Client_mysql_next_result(IntPtr mysql);
    }
}

namespace Devart.MyDac
{
    public partial class TMySQLAPIEmbedded
    {
        /// <summary>The embedded server's start parameters (name=value lines).</summary>
        public Borland.Vcl.TStrings Params;
    }
}
