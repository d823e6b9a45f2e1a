using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.IbDac
{
    /// <summary>
    /// The C library's struct tm that isc_encode_date/isc_decode_date fill; the glibc layout (the
    /// nine int fields, then tm_gmtoff and tm_zone), of which the client library writes the ints.
    /// </summary>
    [TUnitName("Devart.IbDac.IBCCallUni")]
    [StructLayout(LayoutKind.Sequential)]
    public struct TCTimeStructure
    {
        public int tm_sec;
        public int tm_min;
        public int tm_hour;
        public int tm_mday;
        public int tm_mon;
        public int tm_year;
        public int tm_wday;
        public int tm_yday;
        public int tm_isdst;
        public IntPtr tm_gmtoff;
        public IntPtr tm_zone;
    }

    /// <summary>The XML descriptor (IB_XMLDA) of the isc_dsql_xml_* calls of InterBase's client.</summary>
    [TUnitName("Devart.IbDac.IBCCallUni")]
    [StructLayout(LayoutKind.Sequential)]
    public struct Tib_xmlda
    {
        public IntPtr xmlda_file_name;
        public IntPtr xmlda_header_tag;
        public IntPtr xmlda_database_tag;
        public IntPtr xmlda_table_tag;
        public IntPtr xmlda_row_tag;
        public IntPtr xmlda_file_ptr;
        public IntPtr xmlda_temp_buffer;
        public IntPtr xmlda_fetch_stat;
        public uint xmlda_flags;
        public uint xmlda_more_data;
        public uint xmlda_temp_size;
        public ushort xmlda_status;
        public ushort xmlda_more;
        public ushort xmlda_version;
        public ushort xmlda_array_size;
        public int xmlda_reserved;
    }

    /// <summary>When a generator value is taken for a key field: on insert or on post.</summary>
    [TUnitName("Devart.IbDac.IBCServicesUni")]
    public enum _TGeneratorMode { _gmInsert, _gmPost }

    /// <summary>How the loader writes its rows (the loader's InsertMode option).</summary>
    [TUnitName("Devart.IbDac.IBCClassesUni")]
    public enum _TIBCInsertMode { _imInsert, _imUpdateOrInsert }
}

namespace Devart.Dac.IbDacProvider
{
    /// <summary>The network protocol of a remote connection (the prefix of the database path).</summary>
    [TUnitName("Devart.IbDac.IBCClassesUni")]
    public enum _TIBCProtocol { _TCP, _NetBEUI, _SPX }
}
