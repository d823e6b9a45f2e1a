/*
 * Interop declarations for the MySQL client library, plus two small helpers. The enums hold the
 * option, protocol and column-type numbers that go to the C API. There is one sequential struct
 * per client layout of MYSQL_FIELD, two layouts of MYSQL_BIND, MYSQL_TIME, and CULong for the C
 * unsigned long. TMySQLRecordset.DescribeFieldDesc reads columns only through the layout-free
 * TMYSQL_FIELD class. The helpers turn a version string into three numbers and a DateTime into a
 * MYSQL_TIME.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Devart.MyDac
{
    /// <summary>
    /// Options of mysql_options, numbered as the MySQL C API numbers them.
    /// </summary>
    [TUnitName("Devart.MyDac.MyCallUni")]
    public enum TMySqlOption
    {
        /// <summary>
        /// Members take the implicit values 0 to 12 in this order (CONNECT_TIMEOUT 0, PROTOCOL 9,
        /// WRITE_TIMEOUT 12), and these must match the option numbers of the C API. Inserting or
        /// moving a member renumbers every member after it.
        /// </summary>
        MYSQL_OPT_CONNECT_TIMEOUT, MYSQL_OPT_COMPRESS, MYSQL_OPT_NAMED_PIPE, MYSQL_INIT_COMMAND,
        MYSQL_READ_DEFAULT_FILE, MYSQL_READ_DEFAULT_GROUP, MYSQL_SET_CHARSET_DIR, MYSQL_SET_CHARSET_NAME,
        MYSQL_OPT_LOCAL_INFILE, MYSQL_OPT_PROTOCOL, MYSQL_SHARED_MEMORY_BASE_NAME, MYSQL_OPT_READ_TIMEOUT,
        MYSQL_OPT_WRITE_TIMEOUT
    }

    [TUnitName("Devart.MyDac.MyCallUni")]
    public enum MYSQL_PROTOCOL_TYPE
    {
        /// <summary>
        /// Implicit values 0 to 4 in this order; as in TMySqlOption, each member's position is its
        /// number.
        /// </summary>
        MYSQL_PROTOCOL_DEFAULT, MYSQL_PROTOCOL_TCP, MYSQL_PROTOCOL_SOCKET, MYSQL_PROTOCOL_PIPE, MYSQL_PROTOCOL_MEMORY
    }

    /// <summary>
    /// Layout of the client library's MYSQL_FIELD: 3.x, 4.0, 4.1.0 and 4.1.1 or later.
    /// </summary>
    [TUnitName("Devart.MyDac.MyCallUni")]
    public enum TClientStructVer { cv3, cv4, cv410, cv411 }

    /// <summary>
    /// Column types of the MySQL protocol (enum_field_types).
    /// </summary>
    [TUnitName("Devart.MyDac.MyCallUni")]
    public enum TMySqlFieldType
    {
        /// <summary>
        /// The values are explicit because the numbering jumps from 16 to 246. The native _type
        /// member is read straight into this enum, so a number not listed here still passes through
        /// and lands in the default (string) case of DescribeFieldDesc.
        /// </summary>
        mtDecimal = 0, mtTiny = 1, mtShort = 2, mtLong = 3, mtFloat = 4, mtDouble = 5, mtNull = 6,
        mtTimestamp = 7, mtLongLong = 8, mtInt24 = 9, mtDate = 10, mtTime = 11, mtDateTime = 12,
        mtYear = 13, mtNewDate = 14, mtVarChar = 15, mtBit = 16, mtNewDecimal = 246, mtEnum = 247,
        mtSet = 248, mtTinyBlob = 249, mtMediumBlob = 250, mtLongBlob = 251, mtBlob = 252,
        mtVarString = 253, mtString = 254, mtGeometry = 255
    }

    /// <summary>
    /// A result column as the API hands it on, whatever the client's struct layout.
    /// </summary>
    [TUnitName("Devart.MyDac.MyCallUni")]
    public class TMYSQL_FIELD
    {
        /// <summary>
        /// Names are kept as raw bytes. FieldText decodes them as UTF-8 on a Unicode connection and
        /// as ANSI text otherwise, and reads null data as an empty string.
        /// </summary>
        public AnsiString Name;
        public AnsiString OrgName;
        public AnsiString Table;
        public AnsiString OrgTable;
        public AnsiString Db;
        public uint Flags;
        public TMySqlFieldType _type;
        /// <summary>
        /// Byte length of the column. DescribeFieldDesc divides it by 3 for a character column on a
        /// Unicode connection, so 30 gives a string of 10.
        /// </summary>
        public uint LengthInBytes;
        /// <summary>
        /// DescribeFieldDesc counts a column as binary only when this is 63 and flag bit 128 is
        /// set; for 63 it also keeps the byte length undivided.
        /// </summary>
        public int CharsetNr;
        public uint Decimals;
    }

    [StructLayout(LayoutKind.Sequential, Pack=8)]
    public struct TMYSQL_FIELD3
    {
        public Borland.Delphi.AnsiString name;
        public Borland.Delphi.AnsiString table;
        public IntPtr def;
        public TMySqlFieldType _type;
        public uint length;
        public uint max_length;
        public uint flags;
        public uint decimals;
    }

    /// <summary>MYSQL_FIELD of the 4.0 clients.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TMYSQL_FIELD4
    {
        /// <summary>
        /// Sequential layout puts each member where the native struct has it, so a missing, added
        /// or reordered member shifts every member after it. LPStr members are read as strings from
        /// their char pointers; the IntPtr ones stay raw pointers.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)] public string name;
        [MarshalAs(UnmanagedType.LPStr)] public string table;
        public IntPtr org_table;
        public IntPtr db;
        public IntPtr def;
        /// <summary>
        /// CULong gives these the width of the native unsigned long rather than a fixed four bytes.
        /// </summary>
        public CULong length;
        public CULong max_length;
        public uint flags;
        public uint decimals;
        public TMySqlFieldType _type;
    }

    /// <summary>MYSQL_FIELD of the 4.1.0 client.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TMYSQL_FIELD410
    {
        [MarshalAs(UnmanagedType.LPStr)] public string name;
        [MarshalAs(UnmanagedType.LPStr)] public string org_name;
        [MarshalAs(UnmanagedType.LPStr)] public string table;
        [MarshalAs(UnmanagedType.LPStr)] public string org_table;
        public IntPtr db;
        public IntPtr def;
        public CULong length;
        public CULong max_length;
        public uint flags;
        public uint decimals;
        /// <summary>
        /// charsetnr first appears in this layout; TMYSQL_FIELD4 has no such member.
        /// </summary>
        public uint charsetnr;
        public TMySqlFieldType _type;
    }

    /// <summary>MYSQL_FIELD of the 4.1.1 and later clients (MariaDB Connector/C included).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TMYSQL_FIELD411
    {
        [MarshalAs(UnmanagedType.LPStr)] public string name;
        [MarshalAs(UnmanagedType.LPStr)] public string org_name;
        [MarshalAs(UnmanagedType.LPStr)] public string table;
        public IntPtr org_table;
        public IntPtr db;
        public IntPtr catalog;
        public IntPtr def;
        public CULong length;
        public CULong max_length;
        public uint name_length;
        public uint org_name_length;
        public uint table_length;
        public uint org_table_length;
        public uint db_length;
        public uint catalog_length;
        public uint def_length;
        public uint flags;
        public uint decimals;
        public uint charsetnr;
        public TMySqlFieldType _type;
        public IntPtr extension;
    }

    /// <summary>
    /// MYSQL_BIND as the code fills it (the 4.1 field names); TMySQLAPI.PinBinds copies it into
    /// MYSQL_BIND503 for the 5.0.3 and later clients.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MYSQL_BIND
    {
        /// <summary>
        /// buffer_length and the counters are 4-byte uint here. MYSQL_BIND503 uses CULong for the
        /// lengths and moves buffer_type after all the pointers, so the two layouts can only be
        /// copied member by member, never as one block of memory.
        /// </summary>
        public IntPtr length;
        public IntPtr is_null;
        public IntPtr buffer;
        public TMySqlFieldType buffer_type;
        public uint buffer_length;
        public IntPtr inter_buffer;
        public uint offset;
        public uint internal_length;
        public uint param_number;
        public uint pack_length;
        public byte is_unsigned;
        public byte long_data_used;
        public byte internal_is_null;
        public IntPtr store_param_func;
        public IntPtr fetch_result;
        public IntPtr skip_result;
    }

    /// <summary>MYSQL_BIND of the 5.0.3 and later clients; unsigned long is pointer-sized off Windows.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MYSQL_BIND503
    {
        public IntPtr length;
        public IntPtr is_null;
        public IntPtr buffer;
        public IntPtr error;
        public IntPtr row_ptr;
        public IntPtr store_param_func;
        public IntPtr fetch_result;
        public IntPtr skip_result;
        public CULong buffer_length;
        public CULong offset;
        public CULong length_value;
        public uint param_number;
        public uint pack_length;
        public TMySqlFieldType buffer_type;
        public byte error_value;
        public byte is_unsigned;
        public byte long_data_used;
        public byte is_null_value;
        public IntPtr extension;
    }

    /// <summary>
    /// The C API's unsigned long: 4 bytes on Windows, pointer-sized on Linux and macOS.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CULong
    {
        /// <summary>
        /// UIntPtr has the pointer width of the running process; the two conversions let code
        /// assign and read the value as a plain uint.
        /// </summary>
        public UIntPtr Value;
        public static implicit operator CULong(uint V) { CULong R; R.Value = (UIntPtr)V; return R; }
        public static implicit operator uint(CULong V) { return (uint)V.Value; }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MYSQL_TIME
    {
        /// <summary>
        /// Members follow the C struct in order. DateTimeToMYSQL_TIME fills the date, the time and
        /// the microseconds, and leaves neg at zero.
        /// </summary>
        public uint year;
        public uint month;
        public uint day;
        public uint hour;
        public uint minute;
        public uint second;
        public CULong second_part;
        public byte neg;
        public int time_type;
    }

    /// <summary>
    /// What the two binding passes of TMySQLAPIClient._mysql_stmt_execute share.
    /// </summary>
    public struct ParamBindContext
    {
        public bool Unicode;
        public IntPtr ParamBlock;
        public uint ParamBlockSize;
        public byte[] UTF8Buff;
        public IntPtr[] ParamsGC;
        public IntPtr[] ParamsStr;
    }
}

namespace Devart.MyDac.Units
{
    [TUnitName("Devart.MyDac.MyCallUni")]
    public static class MyCallUni
    {
        /// <summary>
        /// Reads "major.minor.release" from a client or server version string such as
        /// "10.11.6-MariaDB"; missing parts are 0.
        /// </summary>
        public static void DecodeVersion(string Version, out int Major, out int Minor, out int Release)
        {
            // Parts stay 0 for any part the string lacks, so "5.7" gives 5, 7, 0, and null or a
            // string with no digit gives 0, 0, 0.
            int[] Parts = new int[3];
            int Part = 0;
            int i = 0;
            if (Version == null)
                Version = "";
            // Leading characters that are not digits are skipped, so a prefix such as "v" does not
            // stop the scan.
            while (i < Version.Length && !char.IsDigit(Version[i]))
                i++;
            // Trace of "10.11.6-MariaDB": the digits build 10, a dot moves to Part 1, then 11,
            // then 6, and the '-' ends the loop with 10, 11, 6. A fourth dot-separated part is
            // never read, because Part reaching 3 ends the loop.
            for (; i < Version.Length && Part < 3; i++)
            {
                char C = Version[i];
                if (char.IsDigit(C))
                    Parts[Part] = Parts[Part] * 10 + (C - '0');
                else if (C == '.')
                    Part++;
                else
                    break;
            }
            Major = Parts[0];
            Minor = Parts[1];
            Release = Parts[2];
        }

        /// <summary>
        /// A date and time for a MYSQL_TIME bind (MYSQL_TIMESTAMP_DATETIME).
        /// </summary>
        public static MYSQL_TIME DateTimeToMYSQL_TIME(DateTime Value)
        {
            // default zeroes every member, neg among them.
            MYSQL_TIME Result = default(MYSQL_TIME);
            Result.year = (uint)Value.Year;
            Result.month = (uint)Value.Month;
            Result.day = (uint)Value.Day;
            Result.hour = (uint)Value.Hour;
            Result.minute = (uint)Value.Minute;
            Result.second = (uint)Value.Second;
            // A tick is 100 ns, so the ticks past the whole second divided by 10 give
            // microseconds. For example, .1234567 s is 1,234,567 ticks and becomes 123,456 µs,
            // with the seventh digit dropped.
            Result.second_part = (uint)(Value.Ticks % TimeSpan.TicksPerSecond / 10);
            Result.time_type = 1;
            return Result;
        }
    }
}
