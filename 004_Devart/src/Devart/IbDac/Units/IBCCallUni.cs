/*
 * Collects the numeric codes and struct layouts of the database client's C API in one static
 * class: parameter-buffer tags, info items, BLR, DYN and SDL opcodes, SQL type codes, and XSQLDA
 * and XSQLVAR offsets for 4-byte pointers. Alongside them are the helpers that move text between
 * managed strings and unmanaged client buffers. The converters take raw pointers and a byte limit.
 * Utf8ToWs measures, then converts UTF-8 into UTF-16. Utf8ToAnsi runs through Utf8ToWs into a
 * scratch buffer and re-encodes to the ANSI code page, WsToUtf8 and AnsiToUtf8 go the other way
 * without writing a terminator, and StringToPtrGDS and the PtrToStringGDS overloads choose UTF-8
 * or ANSI from the UseUnicode flag. State is static and shared by all callers (CANCEL_OPTION,
 * ThreadSafetyClientLibrary and GDSList); the static constructor creates GDSList and hands
 * Finalization, which frees it, to the Delphi runtime's AddFinalizer.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Devart.IbDac.Units
{
    /// <summary>
    /// Every member is a constant or static, so the class is used through its name and keeps no
    /// per-instance data.
    /// </summary>
    public sealed class IBCCallUni
    {
        /// <summary>
        /// Boolean values as single bytes, the width the client API's flag arguments use rather
        /// than a .NET bool.
        /// </summary>
        public const byte ISC_TRUE = 1;
        public const byte ISC_FALSE = 0;
        /// <summary>
        /// Option codes for freeing a statement handle; 1, 2 and 4 are distinct bits.
        /// </summary>
        public const byte DSQL_close = 1;
        public const byte DSQL_drop = 2;
        public const byte DSQL_cancel = 4;
        /// <summary>
        /// Cancel modes numbered 1 to 4. They form a sequence, not bit flags: OR-ing two of them
        /// gives another member of the set, for example 1 | 2 = 3 = FB_CANCEL_RAISE.
        /// </summary>
        public const byte FB_CANCEL_DISABLE = 1;
        public const byte FB_CANCEL_ENABLE = 2;
        public const byte FB_CANCEL_RAISE = 3;
        public const byte FB_CANCEL_ABORT = 4;
        /// <summary>
        /// Static and writable, unlike the constants around it. It starts as FB_CANCEL_RAISE (3)
        /// widened to ushort, and one assignment changes it for every user of the class in the
        /// process.
        /// </summary>
        public static ushort CANCEL_OPTION = FB_CANCEL_RAISE;
        /// <summary>
        /// Width in bytes of each name field in the current XSQLVAR layout: sqlname starts at 22
        /// and relname_length at 90, and 90 - 22 = 68. The same gap separates relname (92) from
        /// ownname_length (160).
        /// </summary>
        public const byte METADATALENGTH = 68;
        /// <summary>
        /// Matches SQL_DIALECT_V6 and SQL_DIALECT_CURRENT, both 3.
        /// </summary>
        public const byte DefaultDBSQLDialect = 3;
        public const string IBDAC_EMPTY_STRING = "IBDAC_EMPTY_STRING";
        /// <summary>
        /// The same port appears as a number here and as text in DefaultIBDACSPort. Neither is
        /// derived from the other, so a change to one has to be repeated in the other.
        /// </summary>
        public const ushort DefaultIBDACPort = 3050;
        public const string DefaultIBDACSPort = "3050";
        public const string DefaultIBDACServiceName = "gds_db";
        /// <summary>
        /// Descriptor layout versions: the _V1 offsets below describe the smaller 152-byte
        /// variable, and the unsuffixed offsets describe the 300-byte one.
        /// </summary>
        public const byte SQLDA_VERSION1 = 1;
        public const byte SQLDA_VERSION2 = 2;
        /// <summary>
        /// Dialect numbers 1 to 3; SQL_DIALECT_CURRENT is another name for the highest.
        /// </summary>
        public const byte SQL_DIALECT_V5 = 1;
        public const byte SQL_DIALECT_V6_TRANSITION = 2;
        public const byte SQL_DIALECT_V6 = 3;
        public const byte SQL_DIALECT_CURRENT = SQL_DIALECT_V6;
        /// <summary>
        /// Statement kinds 1 to 13 use the same numbers as isc_info_sql_stmt_select through
        /// isc_info_sql_stmt_set_generator, so a value read under isc_info_sql_stmt_type compares
        /// directly with them. 0 and 100 have no counterpart in that list.
        /// </summary>
        public const byte SQL_UNKNOWN = 0;
        public const byte SQL_SELECT = 1;
        public const byte SQL_INSERT = 2;
        public const byte SQL_UPDATE = 3;
        public const byte SQL_DELETE = 4;
        public const byte SQL_DDL = 5;
        public const byte SQL_GET_SEGMENT = 6;
        public const byte SQL_PUT_SEGMENT = 7;
        public const byte SQL_EXEC_PROCEDURE = 8;
        public const byte SQL_START_TRANS = 9;
        public const byte SQL_COMMIT = 10;
        public const byte SQL_ROLLBACK = 11;
        public const byte SQL_SELECT_FOR_UPD = 12;
        public const byte SQL_SET_GENERATOR = 13;
        public const byte SQL_EX_EXECUTE_BLOCK = 100;
        /// <summary>
        /// Pointer width the byte layouts below assume. Each pointer slot (sqldata, sqlind, the TEB
        /// handle and tpb address) is 4 bytes wide, so these offsets match a 32-bit process only;
        /// with 8-byte pointers every offset after the first pointer slot would move.
        /// </summary>
        public const byte SizeOf_IntPtr = 4;
        /// <summary>
        /// The array-descriptor version in use is 2.
        /// </summary>
        public const byte ARR_DESC_VERSION2 = 2;
        public const byte ARR_DESC_CURRENT_VERSION = ARR_DESC_VERSION2;
        /// <summary>
        /// Smaller variable layout of 152 bytes. Each of its four names takes a 2-byte length
        /// followed by 32 bytes of text: sqlname_length at 16 and sqlname at 18, relname_length at
        /// 18 + 32 = 50, and so on until aliasname, starting at 120, ends at 120 + 32 = 152.
        /// </summary>
        public const byte SizeOfXSQLVAR_V1 = 152;
        /// <summary>
        /// In this layout type, scale, subtype and length are 2-byte fields at 0, 2, 4 and 6, and
        /// there is no precision field.
        /// </summary>
        public const byte OffsetOf_XSQLVAR_V1_sqltype = 0;
        public const byte OffsetOf_XSQLVAR_V1_sqlscale = 2;
        public const byte OffsetOf_XSQLVAR_V1_sqlsubtype = 4;
        public const byte OffsetOf_XSQLVAR_V1_sqllen = 6;
        /// <summary>
        /// Two 4-byte pointer slots, data at 8 and null indicator at 12, then the names from 16.
        /// </summary>
        public const byte OffsetOf_XSQLVAR_V1_sqldata = 8;
        public const byte OffsetOf_XSQLVAR_V1_sqlind = 12;
        public const byte OffsetOf_XSQLVAR_V1_sqlname_length = 16;
        public const byte OffsetOf_XSQLVAR_V1_sqlname = 18;
        public const byte OffsetOf_XSQLVAR_V1_relname_length = 50;
        public const byte OffsetOf_XSQLVAR_V1_relname = 52;
        public const byte OffsetOf_XSQLVAR_V1_ownname_length = 84;
        public const byte OffsetOf_XSQLVAR_V1_ownname = 86;
        public const byte OffsetOf_XSQLVAR_V1_aliasname_length = 118;
        public const byte OffsetOf_XSQLVAR_V1_aliasname = 120;
        /// <summary>
        /// A 20-byte header (OffsetOf_XSQLDA_sqlvar) plus one 152-byte variable: 20 + 152 = 172.
        /// </summary>
        public const byte SizeOfXSQLDA_V1 = 172;
        /// <summary>
        /// Current variable layout: aliasname starts at 232 and holds METADATALENGTH (68) bytes, so
        /// the record ends at 232 + 68 = 300.
        /// </summary>
        public const ushort SizeOfXSQLVAR = 300;
        public const byte OffsetOf_XSQLVAR_sqltype = 0;
        public const byte OffsetOf_XSQLVAR_sqlscale = 2;
        /// <summary>
        /// The extra 2-byte precision field at 4 pushes subtype to 6. sqllen here is 4 bytes wide
        /// (8 to 11), against 2 bytes in the V1 layout (6 to 7).
        /// </summary>
        public const byte OffsetOf_XSQLVAR_sqlprecision = 4;
        public const byte OffsetOf_XSQLVAR_sqlsubtype = 6;
        public const byte OffsetOf_XSQLVAR_sqllen = 8;
        /// <summary>
        /// Pointer slots of SizeOf_IntPtr bytes each: data in bytes 12 to 15 and the null indicator
        /// in 16 to 19.
        /// </summary>
        public const byte OffsetOf_XSQLVAR_sqldata = 12;
        public const byte OffsetOf_XSQLVAR_sqlind = 16;
        /// <summary>
        /// Each name is a 2-byte length followed by 68 bytes of text. The length fields sit at 20,
        /// 90, 160 and 230, a step of 70.
        /// </summary>
        public const byte OffsetOf_XSQLVAR_sqlname_length = 20;
        public const byte OffsetOf_XSQLVAR_sqlname = 22;
        public const byte OffsetOf_XSQLVAR_relname_length = 90;
        public const byte OffsetOf_XSQLVAR_relname = 92;
        public const byte OffsetOf_XSQLVAR_ownname_length = 160;
        public const byte OffsetOf_XSQLVAR_ownname = 162;
        public const byte OffsetOf_XSQLVAR_aliasname_length = 230;
        public const byte OffsetOf_XSQLVAR_aliasname = 232;
        /// <summary>
        /// Header plus one variable: 20 + 300 = 320. A descriptor for n columns therefore needs 320
        /// + (n - 1) * 300 bytes, for example 920 bytes for 3 columns.
        /// </summary>
        public const ushort SizeOfXSQLDA = 320;
        /// <summary>
        /// Header fields: version is 2 bytes at 0, sqldaid runs from 2 to 11, and sqldabc is 4
        /// bytes at 12. sqln and sqld are 2 bytes each at 16 and 18, and the first variable begins
        /// at 20, the header size used in the sums above.
        /// </summary>
        public const byte OffsetOf_XSQLDA_version = 0;
        public const byte OffsetOf_XSQLDA_sqldaid = 2;
        public const byte OffsetOf_XSQLDA_sqldabc = 12;
        public const byte OffsetOf_XSQLDA_sqln = 16;
        public const byte OffsetOf_XSQLDA_sqld = 18;
        public const byte OffsetOf_XSQLDA_sqlvar = 20;
        /// <summary>
        /// Three 4-byte fields (database handle, tpb length and tpb address) at 0, 4 and 8: 3 * 4 =
        /// 12.
        /// </summary>
        public const byte SizeOfISC_TEB = 12;
        public const byte OffsetOf_TISC_TEB_db_handle = 0;
        public const byte OffsetOf_TISC_TEB_tpb_length = 4;
        public const byte OffsetOf_TISC_TEB_tpb_address = 8;
        public const byte SizeOfBLOB_DESC = 70;
        public const byte SizeOfISC_ARRAY_BOUND = 4;
        /// <summary>
        /// The version 2 array descriptor is 212 bytes, 76 more than this 136-byte one.
        /// </summary>
        public const byte SizeOfISC_ARRAY_DESC = 136;
        public const byte SizeOfISC_ARRAY_DESC_V2 = 212;
        /// <summary>
        /// Bit masks from 1 to 512, one bit each, so several can be combined with OR. 256 and 512
        /// no longer fit a byte, so those two are ushort.
        /// </summary>
        public const byte sec_uid_spec = 1;
        public const byte sec_gid_spec = 2;
        public const byte sec_server_spec = 4;
        public const byte sec_password_spec = 8;
        public const byte sec_group_name_spec = 16;
        public const byte sec_first_name_spec = 32;
        public const byte sec_middle_name_spec = 64;
        public const byte sec_last_name_spec = 128;
        public const ushort sec_dba_user_name_spec = 256;
        public const ushort sec_dba_password_spec = 512;
        /// <summary>
        /// Protocol numbers 1 to 4, a plain sequence rather than bits.
        /// </summary>
        public const byte sec_protocol_tcpip = 1;
        public const byte sec_protocol_netbeui = 2;
        public const byte sec_protocol_spx = 3;
        public const byte sec_protocol_local = 4;
        /// <summary>
        /// Filter action codes 0 to 7, a plain sequence.
        /// </summary>
        public const byte isc_blob_filter_open = 0;
        public const byte isc_blob_filter_get_segment = 1;
        public const byte isc_blob_filter_close = 2;
        public const byte isc_blob_filter_create = 3;
        public const byte isc_blob_filter_put_segment = 4;
        public const byte isc_blob_filter_alloc = 5;
        public const byte isc_blob_filter_free = 6;
        public const byte isc_blob_filter_seek = 7;
        /// <summary>
        /// BLR datatype codes. They are not in numeric order, blr_blob (261) needs a ushort, and
        /// blr_date is another name for blr_timestamp (35). Numbers recur in other groups of this
        /// class (27 is both blr_double and blr_average), so a code has meaning only at the
        /// position in the stream where a datatype is expected.
        /// </summary>
        public const byte blr_text = 14;
        public const byte blr_text2 = 15;
        public const byte blr_short = 7;
        public const byte blr_long = 8;
        public const byte blr_quad = 9;
        public const byte blr_float = 10;
        public const byte blr_double = 27;
        public const byte blr_d_float = 11;
        public const byte blr_timestamp = 35;
        public const byte blr_varying = 37;
        public const byte blr_varying2 = 38;
        public const ushort blr_blob = 261;
        public const byte blr_cstring = 40;
        public const byte blr_cstring2 = 41;
        public const byte blr_blob_id = 45;
        public const byte blr_sql_date = 12;
        public const byte blr_sql_time = 13;
        public const byte blr_int64 = 16;
        public const byte blr_boolean_dtype = 17;
        public const byte blr_date = blr_timestamp;
        /// <summary>
        /// Join kinds 0 to 3. These small values overlap verb numbers below, so they are read in
        /// their own context.
        /// </summary>
        public const byte blr_inner = 0;
        public const byte blr_left = 1;
        public const byte blr_right = 2;
        public const byte blr_full = 3;
        /// <summary>
        /// Error-code kinds 0 to 4 for handlers.
        /// </summary>
        public const byte blr_gds_code = 0;
        public const byte blr_sql_code = 1;
        public const byte blr_exception = 2;
        public const byte blr_trigger_code = 3;
        public const byte blr_default_code = 4;
        /// <summary>
        /// BLR stream version numbers 4 and 5.
        /// </summary>
        public const byte blr_version4 = 4;
        public const byte blr_version5 = 5;
        public const byte blr_eoc = 76;
        /// <summary>
        /// -1 as sbyte has the bit pattern 0xFF, so stored into a byte buffer with an unchecked
        /// cast it becomes 255. isc_dyn_eoc and isc_sdl_eoc below use the same value.
        /// </summary>
        public const sbyte blr_end = -1;
        /// <summary>
        /// BLR verb codes from 1 upward; 16, 32, 33, 46, 64 and 82 are left unassigned here.
        /// </summary>
        public const byte blr_assignment = 1;
        public const byte blr_begin = 2;
        public const byte blr_dcl_variable = 3;
        public const byte blr_message = 4;
        public const byte blr_erase = 5;
        public const byte blr_fetch = 6;
        public const byte blr_for = 7;
        public const byte blr_if = 8;
        public const byte blr_loop = 9;
        public const byte blr_modify = 10;
        public const byte blr_handler = 11;
        public const byte blr_receive = 12;
        public const byte blr_select = 13;
        public const byte blr_send = 14;
        public const byte blr_store = 15;
        public const byte blr_label = 17;
        public const byte blr_leave = 18;
        public const byte blr_store2 = 19;
        public const byte blr_post = 20;
        public const byte blr_literal = 21;
        public const byte blr_dbkey = 22;
        public const byte blr_field = 23;
        public const byte blr_fid = 24;
        public const byte blr_parameter = 25;
        public const byte blr_variable = 26;
        public const byte blr_average = 27;
        public const byte blr_count = 28;
        public const byte blr_maximum = 29;
        public const byte blr_minimum = 30;
        public const byte blr_total = 31;
        public const byte blr_add = 34;
        public const byte blr_subtract = 35;
        public const byte blr_multiply = 36;
        public const byte blr_divide = 37;
        public const byte blr_negate = 38;
        public const byte blr_concatenate = 39;
        public const byte blr_substring = 40;
        public const byte blr_parameter2 = 41;
        public const byte blr_from = 42;
        public const byte blr_via = 43;
        public const byte blr_user_name = 44;
        public const byte blr_null = 45;
        public const byte blr_eql = 47;
        public const byte blr_neq = 48;
        public const byte blr_gtr = 49;
        public const byte blr_geq = 50;
        public const byte blr_lss = 51;
        public const byte blr_leq = 52;
        public const byte blr_containing = 53;
        public const byte blr_matching = 54;
        public const byte blr_starting = 55;
        public const byte blr_between = 56;
        public const byte blr_or = 57;
        public const byte blr_and = 58;
        public const byte blr_not = 59;
        public const byte blr_any = 60;
        public const byte blr_missing = 61;
        public const byte blr_unique = 62;
        public const byte blr_like = 63;
        public const byte blr_stream = 65;
        public const byte blr_set_index = 66;
        public const byte blr_rse = 67;
        public const byte blr_first = 68;
        public const byte blr_project = 69;
        public const byte blr_sort = 70;
        public const byte blr_boolean = 71;
        public const byte blr_ascending = 72;
        public const byte blr_descending = 73;
        public const byte blr_relation = 74;
        public const byte blr_rid = 75;
        public const byte blr_union = 76;
        public const byte blr_map = 77;
        public const byte blr_group_by = 78;
        public const byte blr_aggregate = 79;
        public const byte blr_join_type = 80;
        public const byte blr_rows = 81;
        /// <summary>
        /// Sub-option values 0 and 1 placed among the verbs. They overlap verb numbers only in
        /// value, as do blr_continue to blr_eof_backward and the blr_extract_ parts further down.
        /// </summary>
        public const byte blr_ties = 0;
        public const byte blr_percent = 1;
        public const byte blr_agg_count = 83;
        public const byte blr_agg_max = 84;
        public const byte blr_agg_min = 85;
        public const byte blr_agg_total = 86;
        public const byte blr_agg_average = 87;
        public const byte blr_parameter3 = 88;
        /// <summary>
        /// blr_run_count is 118, outside the 89 to 92 run its siblings use, between
        /// blr_get_bookmark (117) and blr_rs_stream (119).
        /// </summary>
        public const byte blr_run_count = 118;
        public const byte blr_run_max = 89;
        public const byte blr_run_min = 90;
        public const byte blr_run_total = 91;
        public const byte blr_run_average = 92;
        public const byte blr_agg_count2 = 93;
        public const byte blr_agg_count_distinct = 94;
        public const byte blr_agg_total_distinct = 95;
        public const byte blr_agg_average_distinct = 96;
        public const byte blr_function = 100;
        public const byte blr_gen_id = 101;
        public const byte blr_prot_mask = 102;
        public const byte blr_upcase = 103;
        public const byte blr_lock_state = 104;
        public const byte blr_value_if = 105;
        public const byte blr_matching2 = 106;
        public const byte blr_index = 107;
        public const byte blr_ansi_like = 108;
        public const byte blr_bookmark = 109;
        public const byte blr_crack = 110;
        public const byte blr_force_crack = 111;
        public const byte blr_seek = 112;
        public const byte blr_find = 113;
        public const byte blr_continue = 0;
        public const byte blr_forward = 1;
        public const byte blr_backward = 2;
        public const byte blr_bof_forward = 3;
        public const byte blr_eof_backward = 4;
        public const byte blr_lock_relation = 114;
        public const byte blr_lock_record = 115;
        public const byte blr_set_bookmark = 116;
        public const byte blr_get_bookmark = 117;
        public const byte blr_rs_stream = 119;
        public const byte blr_exec_proc = 120;
        public const byte blr_begin_range = 121;
        public const byte blr_end_range = 122;
        public const byte blr_delete_range = 123;
        public const byte blr_procedure = 124;
        public const byte blr_pid = 125;
        public const byte blr_exec_pid = 126;
        public const byte blr_singular = 127;
        public const byte blr_abort = 128;
        public const byte blr_block = 129;
        public const byte blr_error_handler = 130;
        public const byte blr_cast = 131;
        public const byte blr_release_lock = 132;
        public const byte blr_release_locks = 133;
        public const byte blr_start_savepoint = 134;
        public const byte blr_end_savepoint = 135;
        public const byte blr_find_dbkey = 136;
        public const byte blr_range_relation = 137;
        public const byte blr_delete_ranges = 138;
        public const byte blr_plan = 139;
        public const byte blr_merge = 140;
        public const byte blr_join = 141;
        public const byte blr_sequential = 142;
        public const byte blr_navigational = 143;
        public const byte blr_indices = 144;
        public const byte blr_retrieve = 145;
        public const byte blr_relation2 = 146;
        public const byte blr_rid2 = 147;
        public const byte blr_reset_stream = 148;
        public const byte blr_release_bookmark = 149;
        public const byte blr_set_generator = 150;
        public const byte blr_ansi_any = 151;
        public const byte blr_exists = 152;
        public const byte blr_cardinality = 153;
        public const byte blr_record_version = 154;
        public const byte blr_stall = 155;
        public const byte blr_seek_no_warn = 156;
        public const byte blr_find_dbkey_version = 157;
        public const byte blr_ansi_all = 158;
        public const byte blr_extract = 159;
        /// <summary>
        /// Parts for blr_extract, numbered 0 to 7 from year to yearday.
        /// </summary>
        public const byte blr_extract_year = 0;
        public const byte blr_extract_month = 1;
        public const byte blr_extract_day = 2;
        public const byte blr_extract_hour = 3;
        public const byte blr_extract_minute = 4;
        public const byte blr_extract_second = 5;
        public const byte blr_extract_weekday = 6;
        public const byte blr_extract_yearday = 7;
        /// <summary>
        /// Codes 160 to 178 continue the verb list after blr_extract (159) without gaps.
        /// </summary>
        public const byte blr_current_date = 160;
        public const byte blr_current_timestamp = 161;
        public const byte blr_current_time = 162;
        public const byte blr_add2 = 163;
        public const byte blr_subtract2 = 164;
        public const byte blr_multiply2 = 165;
        public const byte blr_divide2 = 166;
        public const byte blr_agg_total2 = 167;
        public const byte blr_agg_total_distinct2 = 168;
        public const byte blr_agg_average2 = 169;
        public const byte blr_agg_average_distinct2 = 170;
        public const byte blr_average2 = 171;
        public const byte blr_gen_id2 = 172;
        public const byte blr_set_generator2 = 173;
        public const byte blr_boolean_true = 174;
        public const byte blr_boolean_false = 175;
        public const byte blr_start_savepoint2 = 176;
        public const byte blr_release_savepoint = 177;
        public const byte blr_rollback_savepoint = 178;
        /// <summary>
        /// isc_dpb_version1 is the leading version byte of a database parameter buffer. The tags
        /// from isc_dpb_cdd_pathname on come after it, so version 1 and tag 1 share a number
        /// without clashing.
        /// </summary>
        public const byte isc_dpb_version1 = 1;
        public const byte isc_dpb_cdd_pathname = 1;
        public const byte isc_dpb_allocation = 2;
        public const byte isc_dpb_journal = 3;
        public const byte isc_dpb_page_size = 4;
        public const byte isc_dpb_num_buffers = 5;
        public const byte isc_dpb_buffer_length = 6;
        public const byte isc_dpb_debug = 7;
        public const byte isc_dpb_garbage_collect = 8;
        public const byte isc_dpb_verify = 9;
        public const byte isc_dpb_sweep = 10;
        public const byte isc_dpb_enable_journal = 11;
        public const byte isc_dpb_disable_journal = 12;
        public const byte isc_dpb_dbkey_scope = 13;
        public const byte isc_dpb_number_of_users = 14;
        public const byte isc_dpb_trace = 15;
        public const byte isc_dpb_no_garbage_collect = 16;
        public const byte isc_dpb_damaged = 17;
        public const byte isc_dpb_license = 18;
        public const byte isc_dpb_sys_user_name = 19;
        public const byte isc_dpb_encrypt_key = 20;
        public const byte isc_dpb_activate_shadow = 21;
        public const byte isc_dpb_sweep_interval = 22;
        public const byte isc_dpb_delete_shadow = 23;
        public const byte isc_dpb_force_write = 24;
        public const byte isc_dpb_begin_log = 25;
        public const byte isc_dpb_quit_log = 26;
        public const byte isc_dpb_no_reserve = 27;
        public const byte isc_dpb_user_name = 28;
        public const byte isc_dpb_password = 29;
        public const byte isc_dpb_password_enc = 30;
        public const byte isc_dpb_sys_user_name_enc = 31;
        public const byte isc_dpb_interp = 32;
        public const byte isc_dpb_online_dump = 33;
        public const byte isc_dpb_old_file_size = 34;
        public const byte isc_dpb_old_num_files = 35;
        public const byte isc_dpb_old_file = 36;
        public const byte isc_dpb_old_start_page = 37;
        public const byte isc_dpb_old_start_seqno = 38;
        public const byte isc_dpb_old_start_file = 39;
        public const byte isc_dpb_drop_walfile = 40;
        public const byte isc_dpb_old_dump_id = 41;
        public const byte isc_dpb_wal_backup_dir = 42;
        public const byte isc_dpb_wal_chkptlen = 43;
        public const byte isc_dpb_wal_numbufs = 44;
        public const byte isc_dpb_wal_bufsize = 45;
        public const byte isc_dpb_wal_grp_cmt_wait = 46;
        public const byte isc_dpb_lc_messages = 47;
        public const byte isc_dpb_lc_ctype = 48;
        public const byte isc_dpb_cache_manager = 49;
        public const byte isc_dpb_shutdown = 50;
        public const byte isc_dpb_online = 51;
        public const byte isc_dpb_shutdown_delay = 52;
        public const byte isc_dpb_reserved = 53;
        public const byte isc_dpb_overwrite = 54;
        public const byte isc_dpb_sec_attach = 55;
        public const byte isc_dpb_disable_wal = 56;
        public const byte isc_dpb_connect_timeout = 57;
        public const byte isc_dpb_dummy_packet_interval = 58;
        public const byte isc_dpb_gbak_attach = 59;
        public const byte isc_dpb_sql_role_name = 60;
        public const byte isc_dpb_set_page_buffers = 61;
        public const byte isc_dpb_working_directory = 62;
        public const byte isc_dpb_SQL_dialect = 63;
        public const byte isc_dpb_set_db_readonly = 64;
        public const byte isc_dpb_set_db_SQL_dialect = 65;
        public const byte isc_dpb_gfix_attach = 66;
        public const byte isc_dpb_gstat_attach = 67;
        public const byte isc_dpb_gbak_ods_version = 68;
        public const byte isc_dpb_gbak_ods_minor_version = 69;
        public const byte isc_dpb_set_group_commit = 70;
        public const byte isc_dpb_gbak_validate = 71;
        public const byte isc_dpb_client_interbase_var = 72;
        public const byte isc_dpb_admin_option = 73;
        public const byte isc_dpb_process_name = 74;
        public const byte isc_dpb_instance_name = 75;
        /// <summary>
        /// Equal to the highest tag, isc_dpb_instance_name (75).
        /// </summary>
        public const byte isc_dpb_last_dpb_constant = 75;
        /// <summary>
        /// Single-bit options 1 to 64 that combine with OR into one value.
        /// </summary>
        public const byte isc_dpb_pages = 1;
        public const byte isc_dpb_records = 2;
        public const byte isc_dpb_indices = 4;
        public const byte isc_dpb_transactions = 8;
        public const byte isc_dpb_no_update = 16;
        public const byte isc_dpb_repair = 32;
        public const byte isc_dpb_ignore = 64;
        /// <summary>
        /// Shutdown option bits 1 to 8, combinable with OR.
        /// </summary>
        public const byte isc_dpb_shut_cache = 1;
        public const byte isc_dpb_shut_attachment = 2;
        public const byte isc_dpb_shut_transaction = 4;
        public const byte isc_dpb_shut_force = 8;
        public const byte RDB_system = 1;
        public const byte RDB_id_assigned = 2;
        /// <summary>
        /// Transaction parameter buffer versions 1 and 3; the tags 1 to 22 below follow the version
        /// byte.
        /// </summary>
        public const byte isc_tpb_version1 = 1;
        public const byte isc_tpb_version3 = 3;
        public const byte isc_tpb_consistency = 1;
        public const byte isc_tpb_concurrency = 2;
        public const byte isc_tpb_shared = 3;
        public const byte isc_tpb_protected = 4;
        public const byte isc_tpb_exclusive = 5;
        public const byte isc_tpb_wait = 6;
        public const byte isc_tpb_nowait = 7;
        public const byte isc_tpb_read = 8;
        public const byte isc_tpb_write = 9;
        public const byte isc_tpb_lock_read = 10;
        public const byte isc_tpb_lock_write = 11;
        public const byte isc_tpb_verb_time = 12;
        public const byte isc_tpb_commit_time = 13;
        public const byte isc_tpb_ignore_limbo = 14;
        public const byte isc_tpb_read_committed = 15;
        public const byte isc_tpb_autocommit = 16;
        public const byte isc_tpb_rec_version = 17;
        public const byte isc_tpb_no_rec_version = 18;
        public const byte isc_tpb_restart_requests = 19;
        public const byte isc_tpb_no_auto_undo = 20;
        public const byte isc_tpb_no_savepoint = 21;
        public const byte isc_tpb_lock_timeout = 21;
        public const byte unique_isc_tpb_lock_timeout = 22;
        public const byte isc_tpb_last_tpb_constant = 22;
        /// <summary>
        /// Blob parameter buffer: a version byte, then tags 1 to 6; isc_bpb_last_bpb_constant
        /// repeats the highest tag.
        /// </summary>
        public const byte isc_bpb_version1 = 1;
        public const byte isc_bpb_source_type = 1;
        public const byte isc_bpb_target_type = 2;
        public const byte isc_bpb_type = 3;
        public const byte isc_bpb_source_interp = 4;
        public const byte isc_bpb_target_interp = 5;
        public const byte isc_bpb_filter_parameter = 6;
        public const byte isc_bpb_last_bpb_constant = 6;
        /// <summary>
        /// Values for the isc_bpb_type tag: 0 for a segmented blob, 1 for a stream blob.
        /// </summary>
        public const byte isc_bpb_type_segmented = 0;
        public const byte isc_bpb_type_stream = 1;
        /// <summary>
        /// Service parameter tags 1 to 13; isc_spb_last_spb_constant repeats the highest, 13.
        /// </summary>
        public const byte isc_spb_user_name = 1;
        public const byte isc_spb_sys_user_name = 2;
        public const byte isc_spb_sys_user_name_enc = 3;
        public const byte isc_spb_password = 4;
        public const byte isc_spb_password_enc = 5;
        public const byte isc_spb_command_line = 6;
        public const byte isc_spb_dbname = 7;
        public const byte isc_spb_verbose = 8;
        public const byte isc_spb_options = 9;
        public const byte isc_spb_connect_timeout = 10;
        public const byte isc_spb_dummy_packet_interval = 11;
        public const byte isc_spb_sql_role_name = 12;
        public const byte isc_spb_instance_name = 13;
        public const byte isc_spb_last_spb_constant = 13;
        /// <summary>
        /// isc_spb_current_version and isc_spb_version are both 2.
        /// </summary>
        public const byte isc_spb_version1 = 1;
        public const byte isc_spb_current_version = 2;
        public const byte isc_spb_version = 2;
        /// <summary>
        /// These values equal the database parameter tags of the same meaning: 28 is
        /// isc_dpb_user_name, 19 isc_dpb_sys_user_name, 29 isc_dpb_password, 57
        /// isc_dpb_connect_timeout, 60 isc_dpb_sql_role_name and 75 isc_dpb_instance_name. A
        /// service tag can therefore be rewritten to a database tag through them. 105 to 109 have
        /// no isc_dpb_ counterpart in this class.
        /// </summary>
        public const byte isc_spb_user_name_mapped_to_server = 28;
        public const byte isc_spb_sys_user_name_mapped_to_server = 19;
        public const byte isc_spb_sys_user_name_enc_mapped_to_server = 31;
        public const byte isc_spb_password_mapped_to_server = 29;
        public const byte isc_spb_password_enc_mapped_to_server = 30;
        public const byte isc_spb_command_line_mapped_to_server = 105;
        public const byte isc_spb_dbname_mapped_to_server = 106;
        public const byte isc_spb_verbose_mapped_to_server = 107;
        public const byte isc_spb_options_mapped_to_server = 108;
        public const byte isc_spb_user_dbname_mapped_tp_server = 109;
        public const byte isc_spb_connect_timeout_mapped_to_server = 57;
        public const byte isc_spb_dummy_packet_interval_mapped_to_server = 58;
        public const byte isc_spb_sql_role_name_mapped_to_server = 60;
        public const byte isc_spb_instance_name_mapped_to_server = 75;
        /// <summary>
        /// Framing codes in an info reply: isc_info_end (1) ends the buffer, isc_info_truncated (2)
        /// says the reply buffer was too small, and isc_info_error (3) marks an item that could not
        /// be answered.
        /// </summary>
        public const byte isc_info_end = 1;
        public const byte isc_info_truncated = 2;
        public const byte isc_info_error = 3;
        public const byte isc_info_data_not_ready = 4;
        public const byte isc_info_flag_end = 127;
        /// <summary>
        /// Database info items. isc_info_base_level and isc_info_svr_maj_ver share 13, and 46 is
        /// skipped between 45 and 47.
        /// </summary>
        public const byte isc_info_db_id = 4;
        public const byte isc_info_reads = 5;
        public const byte isc_info_writes = 6;
        public const byte isc_info_fetches = 7;
        public const byte isc_info_marks = 8;
        public const byte isc_info_implementation = 11;
        public const byte isc_info_version = 12;
        public const byte isc_info_base_level = 13;
        public const byte isc_info_svr_maj_ver = 13;
        public const byte isc_info_page_size = 14;
        public const byte isc_info_num_buffers = 15;
        public const byte isc_info_limbo = 16;
        public const byte isc_info_current_memory = 17;
        public const byte isc_info_max_memory = 18;
        public const byte isc_info_window_turns = 19;
        public const byte isc_info_license = 20;
        public const byte isc_info_allocation = 21;
        public const byte isc_info_attachment_id = 22;
        public const byte isc_info_read_seq_count = 23;
        public const byte isc_info_read_idx_count = 24;
        public const byte isc_info_insert_count = 25;
        public const byte isc_info_update_count = 26;
        public const byte isc_info_delete_count = 27;
        public const byte isc_info_backout_count = 28;
        public const byte isc_info_purge_count = 29;
        public const byte isc_info_expunge_count = 30;
        public const byte isc_info_sweep_interval = 31;
        public const byte isc_info_ods_version = 32;
        public const byte isc_info_ods_minor_version = 33;
        public const byte isc_info_no_reserve = 34;
        public const byte isc_info_logfile = 35;
        public const byte isc_info_cur_logfile_name = 36;
        public const byte isc_info_cur_log_part_offset = 37;
        public const byte isc_info_num_wal_buffers = 38;
        public const byte isc_info_wal_buffer_size = 39;
        public const byte isc_info_wal_ckpt_length = 40;
        public const byte isc_info_wal_cur_ckpt_interval = 41;
        public const byte isc_info_wal_prv_ckpt_fname = 42;
        public const byte isc_info_wal_prv_ckpt_poffset = 43;
        public const byte isc_info_wal_recv_ckpt_fname = 44;
        public const byte isc_info_wal_recv_ckpt_poffset = 45;
        public const byte isc_info_wal_grpc_wait_usecs = 47;
        public const byte isc_info_wal_num_io = 48;
        public const byte isc_info_wal_avg_io_size = 49;
        public const byte isc_info_wal_num_commits = 50;
        public const byte isc_info_wal_avg_grpc_size = 51;
        public const byte isc_info_forced_writes = 52;
        public const byte isc_info_user_names = 53;
        public const byte isc_info_page_errors = 54;
        public const byte isc_info_record_errors = 55;
        public const byte isc_info_bpage_errors = 56;
        public const byte isc_info_dpage_errors = 57;
        public const byte isc_info_ipage_errors = 58;
        public const byte isc_info_ppage_errors = 59;
        public const byte isc_info_tpage_errors = 60;
        public const byte isc_info_set_page_buffers = 61;
        public const byte isc_info_db_SQL_dialect = 62;
        public const byte isc_info_db_read_only = 63;
        public const byte isc_info_db_size_in_pages = 64;
        public const byte isc_info_db_reads = 65;
        public const byte isc_info_db_writes = 66;
        public const byte isc_info_db_fetches = 67;
        public const byte isc_info_db_marks = 68;
        public const byte isc_info_db_group_commit = 69;
        public const byte isc_info_att_charset = 70;
        public const byte isc_info_svr_min_ver = 71;
        public const byte isc_info_ib_env_var = 72;
        public const byte isc_info_server_tcp_port = 73;
        public const byte isc_info_db_preallocate = 74;
        public const byte isc_info_db_encrypted = 75;
        public const byte isc_info_db_eua_active = 76;
        /// <summary>
        /// Items 101 to 109 form a separate range above the isc_info_ items, which stop at 76.
        /// </summary>
        public const byte frb_info_att_charset = 101;
        public const byte frb_info_db_class = 102;
        public const byte frb_info_firebird_version = 103;
        public const byte frb_info_oldest_transaction = 104;
        public const byte frb_info_oldest_active = 105;
        public const byte frb_info_oldest_snapshot = 106;
        public const byte frb_info_next_transaction = 107;
        public const byte frb_info_db_provider = 108;
        public const byte frb_info_active_transactions = 109;
        /// <summary>
        /// Implementation codes. isc_info_db_impl_isc_a to isc_info_db_impl_isc_s (25 to 28) are
        /// second names for apl_68K, vax_ultr, vms and sun_68k.
        /// </summary>
        public const byte isc_info_db_impl_rdb_vms = 1;
        public const byte isc_info_db_impl_rdb_eln = 2;
        public const byte isc_info_db_impl_rdb_eln_dev = 3;
        public const byte isc_info_db_impl_rdb_vms_y = 4;
        public const byte isc_info_db_impl_rdb_eln_y = 5;
        public const byte isc_info_db_impl_jri = 6;
        public const byte isc_info_db_impl_jsv = 7;
        public const byte isc_info_db_impl_isc_a = 25;
        public const byte isc_info_db_impl_isc_u = 26;
        public const byte isc_info_db_impl_isc_v = 27;
        public const byte isc_info_db_impl_isc_s = 28;
        public const byte isc_info_db_impl_isc_apl_68K = 25;
        public const byte isc_info_db_impl_isc_vax_ultr = 26;
        public const byte isc_info_db_impl_isc_vms = 27;
        public const byte isc_info_db_impl_isc_sun_68k = 28;
        public const byte isc_info_db_impl_isc_os2 = 29;
        public const byte isc_info_db_impl_isc_sun4 = 30;
        public const byte isc_info_db_impl_isc_hp_ux = 31;
        public const byte isc_info_db_impl_isc_sun_386i = 32;
        public const byte isc_info_db_impl_isc_vms_orcl = 33;
        public const byte isc_info_db_impl_isc_mac_aux = 34;
        public const byte isc_info_db_impl_isc_rt_aix = 35;
        public const byte isc_info_db_impl_isc_mips_ult = 36;
        public const byte isc_info_db_impl_isc_xenix = 37;
        public const byte isc_info_db_impl_isc_dg = 38;
        public const byte isc_info_db_impl_isc_hp_mpexl = 39;
        public const byte isc_info_db_impl_isc_hp_ux68K = 40;
        public const byte isc_info_db_impl_isc_sgi = 41;
        public const byte isc_info_db_impl_isc_sco_unix = 42;
        public const byte isc_info_db_impl_isc_cray = 43;
        public const byte isc_info_db_impl_isc_imp = 44;
        public const byte isc_info_db_impl_isc_delta = 45;
        public const byte isc_info_db_impl_isc_next = 46;
        public const byte isc_info_db_impl_isc_dos = 47;
        public const byte isc_info_db_impl_isc_winnt = 48;
        public const byte isc_info_db_impl_isc_epson = 49;
        /// <summary>
        /// Class codes 1 to 4 and 7 to 12; 5 and 6 are not defined here.
        /// </summary>
        public const byte isc_info_db_class_access = 1;
        public const byte isc_info_db_class_y_valve = 2;
        public const byte isc_info_db_class_rem_int = 3;
        public const byte isc_info_db_class_rem_srvr = 4;
        public const byte isc_info_db_class_pipe_int = 7;
        public const byte isc_info_db_class_pipe_srvr = 8;
        public const byte isc_info_db_class_sam_int = 9;
        public const byte isc_info_db_class_sam_srvr = 10;
        public const byte isc_info_db_class_gateway = 11;
        public const byte isc_info_db_class_cache = 12;
        /// <summary>
        /// Request info items 4 to 16 reuse the numbers of database info items (4 is also
        /// isc_info_db_id). An item byte therefore means something only together with the info call
        /// it is sent with.
        /// </summary>
        public const byte isc_info_number_messages = 4;
        public const byte isc_info_max_message = 5;
        public const byte isc_info_max_send = 6;
        public const byte isc_info_max_receive = 7;
        public const byte isc_info_state = 8;
        public const byte isc_info_message_number = 9;
        public const byte isc_info_message_size = 10;
        public const byte isc_info_request_cost = 11;
        public const byte isc_info_access_path = 12;
        public const byte isc_info_req_select_count = 13;
        public const byte isc_info_req_insert_count = 14;
        public const byte isc_info_req_update_count = 15;
        public const byte isc_info_req_delete_count = 16;
        /// <summary>
        /// Access-path tags 0 to 4, then node types 1 to 21 and boolean kinds 1 to 4; the three
        /// sets overlap in value.
        /// </summary>
        public const byte isc_info_rsb_end = 0;
        public const byte isc_info_rsb_begin = 1;
        public const byte isc_info_rsb_type = 2;
        public const byte isc_info_rsb_relation = 3;
        public const byte isc_info_rsb_plan = 4;
        public const byte isc_info_rsb_unknown = 1;
        public const byte isc_info_rsb_indexed = 2;
        public const byte isc_info_rsb_navigate = 3;
        public const byte isc_info_rsb_sequential = 4;
        public const byte isc_info_rsb_cross = 5;
        public const byte isc_info_rsb_sort = 6;
        public const byte isc_info_rsb_first = 7;
        public const byte isc_info_rsb_boolean = 8;
        public const byte isc_info_rsb_union = 9;
        public const byte isc_info_rsb_aggregate = 10;
        public const byte isc_info_rsb_merge = 11;
        public const byte isc_info_rsb_ext_sequential = 12;
        public const byte isc_info_rsb_ext_indexed = 13;
        public const byte isc_info_rsb_ext_dbkey = 14;
        public const byte isc_info_rsb_left_cross = 15;
        public const byte isc_info_rsb_select = 16;
        public const byte isc_info_rsb_sql_join = 17;
        public const byte isc_info_rsb_simulate = 18;
        public const byte isc_info_rsb_sim_cross = 19;
        public const byte isc_info_rsb_once = 20;
        public const byte isc_info_rsb_procedure = 21;
        public const byte isc_info_rsb_and = 1;
        public const byte isc_info_rsb_or = 2;
        public const byte isc_info_rsb_dbkey = 3;
        public const byte isc_info_rsb_index = 4;
        /// <summary>
        /// Request states 2 to 7.
        /// </summary>
        public const byte isc_info_req_active = 2;
        public const byte isc_info_req_inactive = 3;
        public const byte isc_info_req_send = 4;
        public const byte isc_info_req_receive = 5;
        public const byte isc_info_req_select = 6;
        public const byte isc_info_req_sql_stall = 7;
        /// <summary>
        /// Blob info items 4 to 7, again overlapping the database and request items in value.
        /// </summary>
        public const byte isc_info_blob_num_segments = 4;
        public const byte isc_info_blob_max_segment = 5;
        public const byte isc_info_blob_total_length = 6;
        public const byte isc_info_blob_type = 7;
        public const byte isc_info_tra_id = 4;
        /// <summary>
        /// Service actions 1 to 15 and 20 to 28.
        /// </summary>
        public const byte isc_action_svc_backup = 1;
        public const byte isc_action_svc_restore = 2;
        public const byte isc_action_svc_repair = 3;
        public const byte isc_action_svc_add_user = 4;
        public const byte isc_action_svc_delete_user = 5;
        public const byte isc_action_svc_modify_user = 6;
        public const byte isc_action_svc_display_user = 7;
        public const byte isc_action_svc_properties = 8;
        public const byte isc_action_svc_add_license = 9;
        public const byte isc_action_svc_remove_license = 10;
        public const byte isc_action_svc_db_stats = 11;
        public const byte isc_action_svc_get_ib_log = 12;
        public const byte isc_action_svc_add_db_alias = 13;
        public const byte isc_action_svc_delete_db_alias = 14;
        public const byte isc_action_svc_display_db_alias = 15;
        public const byte isc_action_svc_nbak = 20;
        public const byte isc_action_svc_nrest = 21;
        public const byte isc_action_svc_trace_start = 22;
        public const byte isc_action_svc_trace_stop = 23;
        public const byte isc_action_svc_trace_suspend = 24;
        public const byte isc_action_svc_trace_resume = 25;
        public const byte isc_action_svc_trace_list = 26;
        public const byte isc_action_svc_set_mapping = 27;
        public const byte isc_action_svc_drop_mapping = 28;
        /// <summary>
        /// Service info items 50 to 69, a run with no gaps.
        /// </summary>
        public const byte isc_info_svc_svr_db_info = 50;
        public const byte isc_info_svc_get_license = 51;
        public const byte isc_info_svc_get_license_mask = 52;
        public const byte isc_info_svc_get_config = 53;
        public const byte isc_info_svc_version = 54;
        public const byte isc_info_svc_server_version = 55;
        public const byte isc_info_svc_implementation = 56;
        public const byte isc_info_svc_capabilities = 57;
        public const byte isc_info_svc_user_dbpath = 58;
        public const byte isc_info_svc_get_env = 59;
        public const byte isc_info_svc_get_env_lock = 60;
        public const byte isc_info_svc_get_env_msg = 61;
        public const byte isc_info_svc_line = 62;
        public const byte isc_info_svc_to_eof = 63;
        public const byte isc_info_svc_timeout = 64;
        public const byte isc_info_svc_get_licensed_users = 65;
        public const byte isc_info_svc_limbo_trans = 66;
        public const byte isc_info_svc_running = 67;
        public const byte isc_info_svc_get_users = 68;
        public const byte isc_info_svc_get_db_alias = 69;
        /// <summary>
        /// Argument tags for the user and alias actions. Numbers restart for each action, so 5 is
        /// also isc_spb_lic_key, isc_spb_bkp_file and isc_spb_prp_page_buffers.
        /// </summary>
        public const byte isc_spb_sec_userid = 5;
        public const byte isc_spb_sec_groupid = 6;
        public const byte isc_spb_sec_username = 7;
        public const byte isc_spb_sec_password = 8;
        public const byte isc_spb_sec_groupname = 9;
        public const byte isc_spb_sec_firstname = 10;
        public const byte isc_spb_sec_middlename = 11;
        public const byte isc_spb_sec_lastname = 12;
        public const byte isc_spb_sec_db_alias_name = 20;
        public const byte isc_spb_sec_db_alias_dbpath = 21;
        public const byte isc_spb_lic_key = 5;
        public const byte isc_spb_lic_id = 6;
        public const byte isc_spb_lic_desc = 7;
        /// <summary>
        /// Backup tags 5 to 7, then option bits 1 to 128 that combine with OR into one options
        /// value.
        /// </summary>
        public const byte isc_spb_bkp_file = 5;
        public const byte isc_spb_bkp_factor = 6;
        public const byte isc_spb_bkp_length = 7;
        public const byte isc_spb_bkp_ignore_checksums = 1;
        public const byte isc_spb_bkp_ignore_limbo = 2;
        public const byte isc_spb_bkp_metadata_only = 4;
        public const byte isc_spb_bkp_no_garbage_collect = 8;
        public const byte isc_spb_bkp_old_descriptions = 16;
        public const byte isc_spb_bkp_non_transportable = 32;
        public const byte isc_spb_bkp_convert = 64;
        public const byte isc_spb_bkp_expand = 128;
        /// <summary>
        /// Property tags 5 to 14, with 8 unused. The activate and online flags are bits 256 and 512
        /// and so need ushort.
        /// </summary>
        public const byte isc_spb_prp_page_buffers = 5;
        public const byte isc_spb_prp_sweep_interval = 6;
        public const byte isc_spb_prp_shutdown_db = 7;
        public const byte isc_spb_prp_deny_new_attachments = 9;
        public const byte isc_spb_prp_deny_new_transactions = 10;
        public const byte isc_spb_prp_reserve_space = 11;
        public const byte isc_spb_prp_write_mode = 12;
        public const byte isc_spb_prp_access_mode = 13;
        public const byte isc_spb_prp_set_sql_dialect = 14;
        public const ushort isc_spb_prp_activate = 256;
        public const ushort isc_spb_prp_db_online = 512;
        /// <summary>
        /// Values for the reserve, write-mode and access-mode properties, 35 to 40.
        /// </summary>
        public const byte isc_spb_prp_res_use_full = 35;
        public const byte isc_spb_prp_res = 36;
        public const byte isc_spb_prp_wm_async = 37;
        public const byte isc_spb_prp_wm_sync = 38;
        public const byte isc_spb_prp_am_readonly = 39;
        public const byte isc_spb_prp_am_readwrite = 40;
        /// <summary>
        /// Tags for limbo-transaction repair, with state values 22 to 25 and advice values 30, 31
        /// and 33.
        /// </summary>
        public const byte isc_spb_rpr_commit_trans = 15;
        public const byte isc_spb_rpr_rollback_trans = 34;
        public const byte isc_spb_rpr_recover_two_phase = 17;
        public const byte isc_spb_tra_id = 18;
        public const byte isc_spb_single_tra_id = 19;
        public const byte isc_spb_multi_tra_id = 20;
        public const byte isc_spb_tra_state = 21;
        public const byte isc_spb_tra_state_limbo = 22;
        public const byte isc_spb_tra_state_commit = 23;
        public const byte isc_spb_tra_state_rollback = 24;
        public const byte isc_spb_tra_state_unknown = 25;
        public const byte isc_spb_tra_host_site = 26;
        public const byte isc_spb_tra_remote_site = 27;
        public const byte isc_spb_tra_db_path = 28;
        public const byte isc_spb_tra_advise = 29;
        public const byte isc_spb_tra_advise_commit = 30;
        public const byte isc_spb_tra_advise_rollback = 31;
        public const byte isc_spb_tra_advise_unknown = 33;
        /// <summary>
        /// Repair option bits 1 to 128, combinable with OR.
        /// </summary>
        public const byte isc_spb_rpr_validate_db = 1;
        public const byte isc_spb_rpr_sweep_db = 2;
        public const byte isc_spb_rpr_mend_db = 4;
        public const byte isc_spb_rpr_list_limbo_trans = 8;
        public const byte isc_spb_rpr_check_db = 16;
        public const byte isc_spb_rpr_ignore_checksum = 32;
        public const byte isc_spb_rpr_kill_shadows = 64;
        public const byte isc_spb_rpr_full = 128;
        /// <summary>
        /// Restore tags 9 to 12, followed by option bits 256 to 32768. Each is one bit of a 16-bit
        /// value, so 256 | 4096 = 4352 selects both deactivate_idx and replace.
        /// </summary>
        public const byte isc_spb_res_buffers = 9;
        public const byte isc_spb_res_page_size = 10;
        public const byte isc_spb_res_length = 11;
        public const byte isc_spb_res_access_mode = 12;
        public const ushort isc_spb_res_deactivate_idx = 256;
        public const ushort isc_spb_res_no_shadow = 512;
        public const ushort isc_spb_res_no_validity = 1024;
        public const ushort isc_spb_res_one_at_a_time = 2048;
        public const ushort isc_spb_res_replace = 4096;
        public const ushort isc_spb_res_create = 8192;
        public const ushort isc_spb_res_use_all_space = 16384;
        public const ushort isc_spb_res_validate = 32768;
        /// <summary>
        /// Access modes 39 and 40, the same numbers as isc_spb_prp_am_readonly and
        /// isc_spb_prp_am_readwrite.
        /// </summary>
        public const byte isc_spb_res_am_readonly = 39;
        public const byte isc_spb_res_am_readwrite = 40;
        /// <summary>
        /// Counts 5 and 6, then statistics option bits 1 to 64.
        /// </summary>
        public const byte isc_spb_num_att = 5;
        public const byte isc_spb_num_db = 6;
        public const byte isc_spb_sts_data_pages = 1;
        public const byte isc_spb_sts_db_log = 2;
        public const byte isc_spb_sts_hdr_pages = 4;
        public const byte isc_spb_sts_idx_pages = 8;
        public const byte isc_spb_sts_sys_relations = 16;
        public const byte isc_spb_sts_record_versions = 32;
        public const byte isc_spb_sts_table = 64;
        /// <summary>
        /// Tags 5 and 6 and option bit 1 that share the nbk prefix.
        /// </summary>
        public const byte isc_spb_nbk_level = 5;
        public const byte isc_spb_nbk_file = 6;
        public const byte isc_spb_nbk_no_triggers = 1;
        /// <summary>
        /// Trace tags 1 to 3.
        /// </summary>
        public const byte isc_spb_trc_id = 1;
        public const byte isc_spb_trc_name = 2;
        public const byte isc_spb_trc_cfg = 3;
        /// <summary>
        /// Statement info items 4 to 25, then statement kinds 1 to 13 that equal SQL_SELECT to
        /// SQL_SET_GENERATOR above.
        /// </summary>
        public const byte isc_info_sql_select = 4;
        public const byte isc_info_sql_bind = 5;
        public const byte isc_info_sql_num_variables = 6;
        public const byte isc_info_sql_describe_vars = 7;
        public const byte isc_info_sql_describe_end = 8;
        public const byte isc_info_sql_sqlda_seq = 9;
        public const byte isc_info_sql_message_seq = 10;
        public const byte isc_info_sql_type = 11;
        public const byte isc_info_sql_sub_type = 12;
        public const byte isc_info_sql_scale = 13;
        public const byte isc_info_sql_length = 14;
        public const byte isc_info_sql_null_ind = 15;
        public const byte isc_info_sql_field = 16;
        public const byte isc_info_sql_relation = 17;
        public const byte isc_info_sql_owner = 18;
        public const byte isc_info_sql_alias = 19;
        public const byte isc_info_sql_sqlda_start = 20;
        public const byte isc_info_sql_stmt_type = 21;
        public const byte isc_info_sql_get_plan = 22;
        public const byte isc_info_sql_records = 23;
        public const byte isc_info_sql_batch_fetch = 24;
        public const byte isc_info_sql_precision = 25;
        public const byte isc_info_sql_stmt_select = 1;
        public const byte isc_info_sql_stmt_insert = 2;
        public const byte isc_info_sql_stmt_update = 3;
        public const byte isc_info_sql_stmt_delete = 4;
        public const byte isc_info_sql_stmt_ddl = 5;
        public const byte isc_info_sql_stmt_get_segment = 6;
        public const byte isc_info_sql_stmt_put_segment = 7;
        public const byte isc_info_sql_stmt_exec_procedure = 8;
        public const byte isc_info_sql_stmt_start_trans = 9;
        public const byte isc_info_sql_stmt_commit = 10;
        public const byte isc_info_sql_stmt_rollback = 11;
        public const byte isc_info_sql_stmt_select_for_upd = 12;
        public const byte isc_info_sql_stmt_set_generator = 13;
        /// <summary>
        /// Configuration keys numbered 0 to 33 without gaps.
        /// </summary>
        public const byte ISCCFG_LOCKMEM_KEY = 0;
        public const byte ISCCFG_LOCKSEM_KEY = 1;
        public const byte ISCCFG_LOCKSIG_KEY = 2;
        public const byte ISCCFG_EVNTMEM_KEY = 3;
        public const byte ISCCFG_DBCACHE_KEY = 4;
        public const byte ISCCFG_PRIORITY_KEY = 5;
        public const byte ISCCFG_IPCMAP_KEY = 6;
        public const byte ISCCFG_MEMMIN_KEY = 7;
        public const byte ISCCFG_MEMMAX_KEY = 8;
        public const byte ISCCFG_LOCKORDER_KEY = 9;
        public const byte ISCCFG_ANYLOCKMEM_KEY = 10;
        public const byte ISCCFG_ANYLOCKSEM_KEY = 11;
        public const byte ISCCFG_ANYLOCKSIG_KEY = 12;
        public const byte ISCCFG_ANYEVNTMEM_KEY = 13;
        public const byte ISCCFG_LOCKHASH_KEY = 14;
        public const byte ISCCFG_DEADLOCK_KEY = 15;
        public const byte ISCCFG_LOCKSPIN_KEY = 16;
        public const byte ISCCFG_CONN_TIMEOUT_KEY = 17;
        public const byte ISCCFG_DUMMY_INTRVL_KEY = 18;
        public const byte ISCCFG_TRACE_POOLS_KEY = 19;
        public const byte ISCCFG_REMOTE_BUFFER_KEY = 20;
        public const byte ISCCFG_CPU_AFFINITY_KEY = 21;
        public const byte ISCCFG_SWEEP_QUANTUM_KEY = 22;
        public const byte ISCCFG_USER_QUANTUM_KEY = 23;
        public const byte ISCCFG_SLEEP_TIME_KEY = 24;
        public const byte ISCCFG_MAX_THREADS_KEY = 25;
        public const byte ISCCFG_ADMIN_DB_KEY = 26;
        public const byte ISCCFG_USE_SANCTUARY_KEY = 27;
        public const byte ISCCFG_ENABLE_HT_KEY = 28;
        public const byte ISCCFG_USE_ROUTER_KEY = 29;
        public const byte ISCCFG_SORTMEM_BUFFER_SIZE_KEY = 30;
        public const byte ISCCFG_SQL_CMP_RECURSION_KEY = 31;
        public const byte ISCCFG_SOL_BOUND_THREADS_KEY = 32;
        public const byte ISCCFG_SOL_SYNC_SCOPE_KEY = 33;
        /// <summary>
        /// isc_err_base is isc_facility shifted left by 24 bits: 20 * 16777216 = 335544320.
        /// </summary>
        public const byte isc_facility = 20;
        public const uint isc_err_base = 335544320;
        public const byte isc_err_factor = 1;
        /// <summary>
        /// Kinds of argument in a status vector; isc_arg_end (0) ends it. 12 to 14 are not defined
        /// here.
        /// </summary>
        public const byte isc_arg_end = 0;
        public const byte isc_arg_gds = 1;
        public const byte isc_arg_string = 2;
        public const byte isc_arg_cstring = 3;
        public const byte isc_arg_number = 4;
        public const byte isc_arg_interpreted = 5;
        public const byte isc_arg_vms = 6;
        public const byte isc_arg_unix = 7;
        public const byte isc_arg_domain = 8;
        public const byte isc_arg_dos = 9;
        public const byte isc_arg_mpexl = 10;
        public const byte isc_arg_mpexl_ipc = 11;
        public const byte isc_arg_next_mach = 15;
        public const byte isc_arg_netware = 16;
        public const byte isc_arg_win32 = 17;
        public const byte isc_arg_warning = 18;
        /// <summary>
        /// DYN stream version 1; the stream end marker isc_dyn_eoc is -1 as a signed byte.
        /// </summary>
        public const byte isc_dyn_version_1 = 1;
        public const sbyte isc_dyn_eoc = -1;
        public const byte isc_dyn_begin = 2;
        public const byte isc_dyn_end = 3;
        public const byte isc_dyn_if = 4;
        /// <summary>
        /// DYN verbs and attribute codes, grouped by meaning rather than number; for example
        /// isc_dyn_def_security_class is 120 while its neighbours are small numbers.
        /// </summary>
        public const byte isc_dyn_def_database = 5;
        public const byte isc_dyn_def_global_fld = 6;
        public const byte isc_dyn_def_local_fld = 7;
        public const byte isc_dyn_def_idx = 8;
        public const byte isc_dyn_def_rel = 9;
        public const byte isc_dyn_def_sql_fld = 10;
        public const byte isc_dyn_def_view = 12;
        public const byte isc_dyn_def_trigger = 15;
        public const byte isc_dyn_def_security_class = 120;
        public const byte isc_dyn_def_dimension = 140;
        public const byte isc_dyn_def_generator = 24;
        public const byte isc_dyn_def_function = 25;
        public const byte isc_dyn_def_filter = 26;
        public const byte isc_dyn_def_function_arg = 27;
        public const byte isc_dyn_def_shadow = 34;
        public const byte isc_dyn_def_trigger_msg = 17;
        public const byte isc_dyn_def_file = 36;
        public const byte isc_dyn_mod_database = 39;
        public const byte isc_dyn_mod_rel = 11;
        public const byte isc_dyn_mod_global_fld = 13;
        public const byte isc_dyn_mod_idx = 102;
        public const byte isc_dyn_mod_local_fld = 14;
        public const byte isc_dyn_mod_sql_fld = 216;
        public const byte isc_dyn_mod_view = 16;
        public const byte isc_dyn_mod_security_class = 122;
        public const byte isc_dyn_mod_trigger = 113;
        public const byte isc_dyn_mod_trigger_msg = 28;
        public const byte isc_dyn_delete_database = 18;
        public const byte isc_dyn_delete_rel = 19;
        public const byte isc_dyn_delete_global_fld = 20;
        public const byte isc_dyn_delete_local_fld = 21;
        public const byte isc_dyn_delete_idx = 22;
        public const byte isc_dyn_delete_security_class = 123;
        public const byte isc_dyn_delete_dimensions = 143;
        public const byte isc_dyn_delete_trigger = 23;
        public const byte isc_dyn_delete_trigger_msg = 29;
        public const byte isc_dyn_delete_filter = 32;
        public const byte isc_dyn_delete_function = 33;
        public const byte isc_dyn_delete_generator = 217;
        public const byte isc_dyn_delete_shadow = 35;
        public const byte isc_dyn_grant = 30;
        public const byte isc_dyn_revoke = 31;
        public const byte isc_dyn_def_primary_key = 37;
        public const byte isc_dyn_def_foreign_key = 38;
        public const byte isc_dyn_def_unique = 40;
        public const byte isc_dyn_def_procedure = 164;
        public const byte isc_dyn_delete_procedure = 165;
        public const byte isc_dyn_def_parameter = 135;
        public const byte isc_dyn_delete_parameter = 136;
        public const byte isc_dyn_mod_procedure = 175;
        public const byte isc_dyn_def_log_file = 176;
        public const byte isc_dyn_def_cache_file = 180;
        public const byte isc_dyn_def_exception = 181;
        public const byte isc_dyn_mod_exception = 182;
        public const byte isc_dyn_del_exception = 183;
        public const byte isc_dyn_drop_log = 194;
        public const byte isc_dyn_drop_cache = 195;
        public const byte isc_dyn_def_default_log = 202;
        public const byte isc_dyn_view_blr = 43;
        public const byte isc_dyn_view_source = 44;
        public const byte isc_dyn_view_relation = 45;
        public const byte isc_dyn_view_context = 46;
        public const byte isc_dyn_view_context_name = 47;
        public const byte isc_dyn_rel_name = 50;
        public const byte isc_dyn_fld_name = 51;
        public const byte isc_dyn_new_fld_name = 215;
        public const byte isc_dyn_idx_name = 52;
        public const byte isc_dyn_description = 53;
        public const byte isc_dyn_security_class = 54;
        public const byte isc_dyn_system_flag = 55;
        public const byte isc_dyn_update_flag = 56;
        public const byte isc_dyn_prc_name = 166;
        public const byte isc_dyn_prm_name = 137;
        public const byte isc_dyn_sql_object = 196;
        public const byte isc_dyn_fld_character_set_name = 174;
        public const byte isc_dyn_restrict_or_cascade = 220;
        public const byte isc_dyn_rel_dbkey_length = 61;
        public const byte isc_dyn_rel_store_trig = 62;
        public const byte isc_dyn_rel_modify_trig = 63;
        public const byte isc_dyn_rel_erase_trig = 64;
        public const byte isc_dyn_rel_store_trig_source = 65;
        public const byte isc_dyn_rel_modify_trig_source = 66;
        public const byte isc_dyn_rel_erase_trig_source = 67;
        public const byte isc_dyn_rel_ext_file = 68;
        public const byte isc_dyn_rel_sql_protection = 69;
        public const byte isc_dyn_rel_constraint = 162;
        public const byte isc_dyn_delete_rel_constraint = 163;
        public const byte isc_dyn_rel_sql_scope = 218;
        public const byte isc_dyn_rel_sql_on_commit = 219;
        public const byte isc_dyn_fld_type = 70;
        public const byte isc_dyn_fld_length = 71;
        public const byte isc_dyn_fld_scale = 72;
        public const byte isc_dyn_fld_sub_type = 73;
        public const byte isc_dyn_fld_segment_length = 74;
        public const byte isc_dyn_fld_query_header = 75;
        public const byte isc_dyn_fld_edit_string = 76;
        public const byte isc_dyn_fld_validation_blr = 77;
        public const byte isc_dyn_fld_validation_source = 78;
        public const byte isc_dyn_fld_computed_blr = 79;
        public const byte isc_dyn_fld_computed_source = 80;
        public const byte isc_dyn_fld_missing_value = 81;
        public const byte isc_dyn_fld_default_value = 82;
        public const byte isc_dyn_fld_query_name = 83;
        public const byte isc_dyn_fld_dimensions = 84;
        public const byte isc_dyn_fld_not_null = 85;
        public const byte isc_dyn_fld_precision = 86;
        public const byte isc_dyn_fld_char_length = 172;
        public const byte isc_dyn_fld_collation = 173;
        public const byte isc_dyn_fld_default_source = 193;
        public const byte isc_dyn_del_default = 197;
        public const byte isc_dyn_del_validation = 198;
        public const byte isc_dyn_single_validation = 199;
        public const byte isc_dyn_fld_character_set = 203;
        public const byte isc_dyn_fld_source = 90;
        public const byte isc_dyn_fld_base_fld = 91;
        public const byte isc_dyn_fld_position = 92;
        public const byte isc_dyn_fld_update_flag = 93;
        public const byte isc_dyn_idx_unique = 100;
        public const byte isc_dyn_idx_inactive = 101;
        public const byte isc_dyn_idx_type = 103;
        public const byte isc_dyn_idx_foreign_key = 104;
        public const byte isc_dyn_idx_ref_column = 105;
        public const byte isc_dyn_idx_statistic = 204;
        public const byte isc_dyn_trg_type = 110;
        public const byte isc_dyn_trg_blr = 111;
        public const byte isc_dyn_trg_source = 112;
        public const byte isc_dyn_trg_name = 114;
        public const byte isc_dyn_trg_sequence = 115;
        public const byte isc_dyn_trg_inactive = 116;
        public const byte isc_dyn_trg_msg_number = 117;
        public const byte isc_dyn_trg_msg = 118;
        public const byte isc_dyn_scl_acl = 121;
        public const byte isc_dyn_grant_user = 130;
        public const byte isc_dyn_grant_proc = 186;
        public const byte isc_dyn_grant_trig = 187;
        public const byte isc_dyn_grant_view = 188;
        public const byte isc_dyn_grant_options = 132;
        public const byte isc_dyn_grant_user_group = 205;
        public const byte isc_dyn_dim_lower = 141;
        public const byte isc_dyn_dim_upper = 142;
        public const byte isc_dyn_file_name = 125;
        public const byte isc_dyn_file_start = 126;
        public const byte isc_dyn_file_length = 127;
        public const byte isc_dyn_shadow_number = 128;
        public const byte isc_dyn_shadow_man_auto = 129;
        public const byte isc_dyn_shadow_conditional = 130;
        public const byte isc_dyn_log_file_sequence = 177;
        public const byte isc_dyn_log_file_partitions = 178;
        public const byte isc_dyn_log_file_serial = 179;
        public const byte isc_dyn_log_file_overflow = 200;
        public const byte isc_dyn_log_file_raw = 201;
        public const byte isc_dyn_log_group_commit_wait = 189;
        public const byte isc_dyn_log_buffer_size = 190;
        public const byte isc_dyn_log_check_point_length = 191;
        public const byte isc_dyn_log_num_of_buffers = 192;
        public const byte isc_dyn_function_name = 145;
        public const byte isc_dyn_function_type = 146;
        public const byte isc_dyn_func_module_name = 147;
        public const byte isc_dyn_func_entry_point = 148;
        public const byte isc_dyn_func_return_argument = 149;
        public const byte isc_dyn_func_arg_position = 150;
        public const byte isc_dyn_func_mechanism = 151;
        public const byte isc_dyn_filter_in_subtype = 152;
        public const byte isc_dyn_filter_out_subtype = 153;
        public const byte isc_dyn_description2 = 154;
        public const byte isc_dyn_fld_computed_source2 = 155;
        public const byte isc_dyn_fld_edit_string2 = 156;
        public const byte isc_dyn_fld_query_header2 = 157;
        public const byte isc_dyn_fld_validation_source2 = 158;
        public const byte isc_dyn_trg_msg2 = 159;
        public const byte isc_dyn_trg_source2 = 160;
        public const byte isc_dyn_view_source2 = 161;
        public const byte isc_dyn_xcp_msg2 = 184;
        public const byte isc_dyn_generator_name = 95;
        public const byte isc_dyn_generator_id = 96;
        public const byte isc_dyn_prc_inputs = 167;
        public const byte isc_dyn_prc_outputs = 168;
        public const byte isc_dyn_prc_source = 169;
        public const byte isc_dyn_prc_blr = 170;
        public const byte isc_dyn_prc_source2 = 171;
        public const byte isc_dyn_prm_number = 138;
        public const byte isc_dyn_prm_type = 139;
        public const byte isc_dyn_xcp_msg = 185;
        public const byte isc_dyn_foreign_key_update = 205;
        public const byte isc_dyn_foreign_key_delete = 206;
        public const byte isc_dyn_foreign_key_cascade = 207;
        public const byte isc_dyn_foreign_key_default = 208;
        public const byte isc_dyn_foreign_key_null = 209;
        public const byte isc_dyn_foreign_key_none = 210;
        public const byte isc_dyn_def_sql_role = 211;
        public const byte isc_dyn_sql_role_name = 212;
        public const byte isc_dyn_grant_admin_options = 213;
        public const byte isc_dyn_del_sql_role = 214;
        public const byte isc_dyn_add_admin = 221;
        public const byte isc_dyn_drop_admin = 222;
        public const byte isc_dyn_admin_active = 223;
        public const byte isc_dyn_admin_inactive = 224;
        /// <summary>
        /// Equal to the highest code, isc_dyn_admin_inactive (224).
        /// </summary>
        public const byte isc_dyn_last_dyn_value = 224;
        /// <summary>
        /// SDL version 1, end marker -1, and codes 2 to 36 without gaps.
        /// </summary>
        public const byte isc_sdl_version1 = 1;
        public const sbyte isc_sdl_eoc = -1;
        public const byte isc_sdl_relation = 2;
        public const byte isc_sdl_rid = 3;
        public const byte isc_sdl_field = 4;
        public const byte isc_sdl_fid = 5;
        public const byte isc_sdl_struct = 6;
        public const byte isc_sdl_variable = 7;
        public const byte isc_sdl_scalar = 8;
        public const byte isc_sdl_tiny_integer = 9;
        public const byte isc_sdl_short_integer = 10;
        public const byte isc_sdl_long_integer = 11;
        public const byte isc_sdl_literal = 12;
        public const byte isc_sdl_add = 13;
        public const byte isc_sdl_subtract = 14;
        public const byte isc_sdl_multiply = 15;
        public const byte isc_sdl_divide = 16;
        public const byte isc_sdl_negate = 17;
        public const byte isc_sdl_eql = 18;
        public const byte isc_sdl_neq = 19;
        public const byte isc_sdl_gtr = 20;
        public const byte isc_sdl_geq = 21;
        public const byte isc_sdl_lss = 22;
        public const byte isc_sdl_leq = 23;
        public const byte isc_sdl_and = 24;
        public const byte isc_sdl_or = 25;
        public const byte isc_sdl_not = 26;
        public const byte isc_sdl_while = 27;
        public const byte isc_sdl_assignment = 28;
        public const byte isc_sdl_label = 29;
        public const byte isc_sdl_leave = 30;
        public const byte isc_sdl_begin = 31;
        public const byte isc_sdl_end = 32;
        public const byte isc_sdl_do3 = 33;
        public const byte isc_sdl_do2 = 34;
        public const byte isc_sdl_do1 = 35;
        public const byte isc_sdl_element = 36;
        /// <summary>
        /// Text interpretation numbers 0, 5 and 6.
        /// </summary>
        public const byte isc_interp_eng_ascii = 0;
        public const byte isc_interp_jpn_sjis = 5;
        public const byte isc_interp_jpn_euc = 6;
        /// <summary>
        /// Fetch directions 0 to 5, a plain sequence.
        /// </summary>
        public const byte isc_fetch_next = 0;
        public const byte isc_fetch_prior = 1;
        public const byte isc_fetch_first = 2;
        public const byte isc_fetch_last = 3;
        public const byte isc_fetch_absolute = 4;
        public const byte isc_fetch_relative = 5;
        /// <summary>
        /// Column type codes for sqltype. All are even. The client API sets bit 0 of sqltype for a
        /// column that allows null (449 is a nullable SQL_VARYING), so that bit has to be cleared
        /// before comparing with these. SQL_DATE is another name for SQL_TIMESTAMP (510).
        /// </summary>
        public const ushort SQL_VARYING = 448;
        public const ushort SQL_TEXT = 452;
        public const ushort SQL_DOUBLE = 480;
        public const ushort SQL_FLOAT = 482;
        public const ushort SQL_LONG = 496;
        public const ushort SQL_SHORT = 500;
        public const ushort SQL_TIMESTAMP = 510;
        public const ushort SQL_BLOB = 520;
        public const ushort SQL_D_FLOAT = 530;
        public const ushort SQL_ARRAY = 540;
        public const ushort SQL_QUAD = 550;
        public const ushort SQL_TYPE_TIME = 560;
        public const ushort SQL_TYPE_DATE = 570;
        public const ushort SQL_INT64 = 580;
        public const ushort SQL_DATE = SQL_TIMESTAMP;
        public const ushort SQL_BOOLEAN = 590;
        /// <summary>
        /// Character-set ids 0 to 4.
        /// </summary>
        public const byte CH_NONE = 0;
        public const byte CH_OCTETS = 1;
        public const byte CH_ASCII = 2;
        public const byte CH_UNICODE_FSS = 3;
        public const byte CH_UTF8 = 4;
        /// <summary>
        /// Blob subtypes 0 to 8 and 20 to 24.
        /// </summary>
        public const byte isc_blob_untyped = 0;
        public const byte isc_blob_text = 1;
        public const byte isc_blob_blr = 2;
        public const byte isc_blob_acl = 3;
        public const byte isc_blob_ranges = 4;
        public const byte isc_blob_summary = 5;
        public const byte isc_blob_format = 6;
        public const byte isc_blob_tra = 7;
        public const byte isc_blob_extfile = 8;
        public const byte isc_blob_formatted_memo = 20;
        public const byte isc_blob_paradox_ole = 21;
        public const byte isc_blob_graphic = 22;
        public const byte isc_blob_dbase_ole = 23;
        public const byte isc_blob_typed_binary = 24;
        /// <summary>
        /// Flags 1, 2 and 4, one bit each, combinable with OR.
        /// </summary>
        public const byte XMLDA_ATTRIBUTE_FLAG = 1;
        public const byte XMLDA_DISPLAY_NULL_FLAG = 2;
        public const byte XMLDA_NO_HEADER_FLAG = 4;
        public const byte MAXCHARSET_LENGTH = 32;
        /// <summary>
        /// SHORT_LEN, LONG_LEN and INT64_LEN are each one more than the longest decimal text of the
        /// signed type: -32768 is 6 characters, -2147483648 is 11 and -9223372036854775808 is 20.
        /// </summary>
        public const byte SHORT_LEN = 7;
        public const byte LONG_LEN = 12;
        public const byte INT64_LEN = 21;
        public const byte QUAD_LEN = 19;
        public const byte FLOAT_LEN = 14;
        public const byte DOUBLE_LEN = 23;
        public const byte DATE_LEN = 11;
        public const byte DATETIME_LEN = 25;
        public const byte TIME_ONLY_LEN = 13;
        public const byte DATE_ONLY_LEN = 11;
        public const byte UNKNOWN_LEN = 20;
        /// <summary>
        /// Negative codes, so they cannot be mistaken for a length of zero or more.
        /// </summary>
        public const sbyte ERR_NOT_ENOUGH_MEMORY = -1;
        public const sbyte ERR_BUFFERSIZE_NOT_ENOUGH = -2;
        /// <summary>
        /// Library file names only; nothing in this class loads them.
        /// </summary>
        public const string GDSDLLName = "gds32.dll";
        public const string FBClientDLLName = "fbclient.dll";
        public const string IBXMLDLLName = "ibxml.dll";

        /// <summary>
        /// The Windows unit's conversion from a multibyte code page to UTF-16. The source count is
        /// in bytes and the output count in UTF-16 units, and a zero output count only measures.
        /// </summary>
        internal static int MultiByteToWideChar(
            uint CodePage,
            uint dwFlags,
            IntPtr lpMultiByteStr, int cchMultiByte, IntPtr lpWideCharStr, int cchWideChar)
        {
            return Borland.Vcl.Units.Windows.MultiByteToWideChar(CodePage, dwFlags, lpMultiByteStr, cchMultiByte, lpWideCharStr, cchWideChar);
        }

        /// <summary>
        /// Converts SourceBytes bytes of UTF-8 into UTF-16 at Dest, writing at most MaxDestBytes
        /// bytes, and returns the byte count written, including the two-byte terminator when
        /// AddNull is set. It measures first and converts straight into Dest when everything fits;
        /// otherwise it converts into a temporary buffer and copies the first MaxDestBytes bytes.
        /// Example: a 6-byte source holding 5 characters with MaxDestBytes 20 writes 10 bytes, adds
        /// the terminator at offset 10 and returns 12.
        /// </summary>
        public static int Utf8ToWs(System.IntPtr Source, int SourceBytes, System.IntPtr Dest, int MaxDestBytes, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool AddNull) {
            IntPtr buf;
            IntPtr tmpbuf;
            int Result;
            // A null source or destination is reported through the Delphi runtime's AssertFailed
            // before any conversion starts.
            if (Source == System.IntPtr.Zero)
                Borland.Delphi.Units.System.AssertFailed("Utf8ToWs: Source is nil", "D:\\Projects\\Delphi\\Dac\\InterBase\\Source\\IBCCall.pas", 3513);
            if (Dest == System.IntPtr.Zero)
                Borland.Delphi.Units.System.AssertFailed("Utf8ToWs: Destination is nil", "D:\\Projects\\Delphi\\Dac\\InterBase\\Source\\IBCCall.pas", 3514);

            // Measuring pass: with no output buffer and an output count of 0, the call returns the
            // number of UTF-16 units the source needs. 65001 is the Windows code page for UTF-8,
            // and flags 0 requests the default behaviour.
            Result = MultiByteToWideChar(65001, 0, Source, SourceBytes, System.IntPtr.Zero, 0);

            // Dest holds MaxDestBytes / 2 units with integer division, so an odd last byte is not
            // counted: MaxDestBytes 9 leaves room for 4 units. A larger text goes to a temporary
            // buffer so the conversion itself never writes past Dest.
            if (Result > MaxDestBytes / 2)
            {
                // Two bytes per unit: 7 units need 7 << 1 = 14 bytes.
                tmpbuf = System.Runtime.InteropServices.Marshal.AllocHGlobal(Result << 1);
                buf = tmpbuf;
            }
            else
            {
                // Everything fits, so the text is converted directly into Dest and nothing has to
                // be freed afterwards; tmpbuf stays zero.
                tmpbuf = System.IntPtr.Zero;
                buf = Dest;
            }

            // Second pass: converts with the measured count as the limit and returns the units
            // written. If the measuring pass returned 0, this call measures again and writes
            // nothing, leaving Result at 0.
            Result = MultiByteToWideChar(65001, 0, Source, SourceBytes, buf, Result);
            // True on the temporary-buffer path; on the other path tmpbuf is zero and buf is Dest.
            if (buf == tmpbuf)
            {
                // Dest is filled completely: exactly MaxDestBytes bytes of the converted text are
                // copied, and the rest of the temporary buffer is dropped. Example: 7 units (14
                // bytes) with MaxDestBytes 8 keep the first 4 units.
                Result = MaxDestBytes;
                Devart.Dac.Units.MemUtils.CopyBuffer(tmpbuf, Dest, Result);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(tmpbuf);
            }
            else
            {
                // Units to bytes: 5 units become 10 bytes.
                Result <<= 1;
            }

            // The terminator is two zero bytes, one UTF-16 unit. With MaxDestBytes 0 or 1 there is
            // no room, so nothing is written.
            if (AddNull && MaxDestBytes > 1)
            {
                // MaxDestBytes & ~1 rounds down to an even byte count, and the last 2 of those
                // bytes are kept for the terminator, so the terminator can take the place of the
                // final unit. With MaxDestBytes 8 after truncation, Result is 8, the limit is 8 -
                // 2 = 6, the terminator goes to bytes 6 and 7, and 8 is returned; MaxDestBytes 9
                // gives the same limit of 6.
                if (Result > (MaxDestBytes & ~1) - 2)
                    Result = (MaxDestBytes & ~1) - 2;
                // Writes the 16-bit zero at byte offset Result, right after the last unit kept.
                System.Runtime.InteropServices.Marshal.WriteInt16(Dest, Result, 0);
                // With AddNull the returned count includes the terminator; without it only the
                // text bytes are counted.
                Result += 2;
            }
            // The value is in bytes, not UTF-16 units, on every path.
            return Result;
        }

        /// <summary>
        /// Converts SrcLen bytes of UTF-8 at Source into a zero-terminated ANSI string at Dest of
        /// at most DestLen bytes, and returns the bytes written including the zero. It decodes
        /// through Utf8ToWs into a scratch UTF-16 buffer, builds a managed string from it, and has
        /// ToAnsiText produce the ANSI bytes. Example: with DestLen 10 the scratch conversion is
        /// limited to 18 bytes (9 units), at most 9 ANSI bytes are copied, a zero follows them, and
        /// at most 10 is returned.
        /// </summary>
        public static int Utf8ToAnsi(System.IntPtr Source, int SrcLen, System.IntPtr Dest, int DestLen) {
            int Result;
            System.IntPtr S;
            AnsiString Str;
            byte[] Buffer;
            // Scratch space of DestLen * 2 bytes, two more than the (DestLen - 1) * 2 the
            // conversion may fill. The finally block releases it even when a later step throws.
            S = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)DestLen << 1);
            try {
                // AddNull is false, so the count covers text bytes only. The even limit keeps at
                // most DestLen - 1 UTF-16 units, one fewer than Dest has bytes, which leaves room
                // for the ANSI terminator.
                Result = (Utf8ToWs(Source, (int)SrcLen, S, ((int)DestLen - 1) << 1, false));
                // Result / 2 turns the byte count into a unit count, so the string ends where the
                // conversion stopped rather than at a zero somewhere in the scratch memory.
                Str.Data = Borland.Delphi.Units.System.ToAnsiText(System.Runtime.InteropServices.Marshal.PtrToStringUni(S, Result / 2));
                Buffer = Str.Data;
                // The ANSI byte count can differ from the character count, so the DestLen - 1
                // limit is applied again to the bytes actually produced.
                Result = (Buffer != null ? Buffer.Length : 0);
                if (Result > (int)DestLen - 1)
                    Result = (int)DestLen - 1;
                System.Runtime.InteropServices.Marshal.Copy(Str.Data, 0, Dest, (int)Result);
                // The zero goes at offset Result, right after the copied bytes; since Result is at
                // most DestLen - 1, this is within Dest.
                System.Runtime.InteropServices.Marshal.WriteByte(Dest, Result, 0);
                // The returned length counts the terminator.
                Result++;
            } finally {
                // Runs on success and on failure alike, so the scratch buffer is released on both
                // paths.
                System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)S);
            };
            return Result;
        }

        /// <summary>
        /// Encodes the zero-terminated UTF-16 text at Source as UTF-8 into Dest, copying at most
        /// DestLen bytes, and returns the number copied. No terminator is written or counted.
        /// Example: for "abc" with DestLen 2, the bytes of "ab" are copied and 2 is returned.
        /// </summary>
        public static int WsToUtf8(System.IntPtr Source, System.IntPtr Dest, int DestLen) {
            int Result;
            byte[] Buffer = default(byte[]);

            // A null Source writes nothing to Dest and returns 0.
            if (Source == System.IntPtr.Zero)
                Result = 0;
            else {
                // PtrToStringUni without a length reads up to the first 16-bit zero, so Source
                // must point at terminated text.
                Buffer = System.Text.Encoding.UTF8.GetBytes(System.Runtime.InteropServices.Marshal.PtrToStringUni(Source));
                // DestLen is a plain upper bound here; unlike AnsiToUtf8, a negative value has no
                // special meaning.
                Result = Borland.Vcl.Units.Math.Min(DestLen, Buffer != null ? Buffer.Length : 0);
                System.Runtime.InteropServices.Marshal.Copy(Buffer, 0, Dest, Result);
            };

            return Result;
        }

        /// <summary>
        /// Reads the zero-terminated text at Source in the system ANSI code page, re-encodes it as
        /// UTF-8 into Dest and returns the number of bytes copied; no terminator is written or
        /// counted. A negative DestLen removes the limit, so the whole encoded text is copied and
        /// Dest must already be large enough for it.
        /// </summary>
        public static int AnsiToUtf8(System.IntPtr Source, System.IntPtr Dest, int DestLen) {
            int Result;
            byte[] Buffer = default(byte[]);

            // A null Source writes nothing and returns 0.
            if (Source == System.IntPtr.Zero)
                Result = 0;
            else {
                // Non-ASCII text can grow in re-encoding: a letter such as é that takes one ANSI
                // byte takes two in UTF-8, so the result can be longer than the source.
                Buffer = System.Text.Encoding.UTF8.GetBytes(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(Source));
                Result = (Buffer != null ? Buffer.Length : 0);
                // The limit applies only for DestLen 0 or more; DestLen 0 copies nothing and
                // returns 0.
                if (DestLen >= 0 && Result > DestLen)
                    Result = DestLen;
                // Copying starts at the first encoded byte, so a limit keeps the leading part of
                // the text.
                System.Runtime.InteropServices.Marshal.Copy(Buffer, 0, Dest, Result);
            };

            return Result;
        }

        /// <summary>
        /// Returns the bytes for the client library: UTF-8 when UseUnicode is set, otherwise the
        /// system ANSI code page (Encoding.Default on .NET Framework), with the zero terminator of a
        /// C string (the client reads a statement or a name up to it). A null S throws
        /// ArgumentNullException.
        /// </summary>
        public static byte[] StringToPtrGDS([System.Runtime.InteropServices.In()] string S, bool UseUnicode) {
            byte[] Result;
            if (UseUnicode) {
                // The terminator is appended to the string before encoding, and U+0000 encodes to
                // a single zero byte in both encodings, so the returned array ends with one zero
                // byte.
                Result = Encoding.UTF8.GetBytes(S + "\0");
            } else {
                Result = Encoding.Default.GetBytes(S + "\0");
            };
            return Result;
        }

        /// <summary>
        /// The body is empty and neither argument is used: StringToPtrGDS returns a managed array,
        /// which the garbage collector reclaims.
        /// </summary>
        public static void FreeStringGDS(byte[] P, bool UseUnicode) {
        }

        /// <summary>
        /// Reads exactly Size bytes from P and decodes them without stopping at a zero byte. In the
        /// UTF-8 branch, a zero inside the range becomes a U+0000 character in the result, and
        /// bytes that are not valid UTF-8 become U+FFFD through Encoding.UTF8's replacement
        /// fallback instead of throwing.
        /// </summary>
        public static string PtrToStringGDS(System.IntPtr P, int Size, bool UseUnicode) {
            string Result;
            byte[] Buffer = default(byte[]);
            // The ANSI branch passes Size to Marshal.PtrToStringAnsi, which converts with the
            // system ANSI code page.
            if (UseUnicode) {
                // Max(Size, 0) keeps the array length from going negative; Size 0 gives an empty
                // buffer and an empty string.
                Buffer = new byte[Borland.Vcl.Units.Math.Max(Size, 0)];
                System.Runtime.InteropServices.Marshal.Copy(P, Buffer, 0, Size);
                Result = System.Text.Encoding.UTF8.GetString(Buffer);
            } else
                Result = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(P, Size);
            return Result;
        }

        /// <summary>
        /// Returns the bytes at P up to, but not including, the first zero byte, reading at most
        /// MaxSize bytes. Example: bytes 41 42 00 43 give a 2-byte array. If no zero appears within
        /// MaxSize bytes, exactly MaxSize bytes are returned; MaxSize 0 or less reads nothing and
        /// returns an empty array.
        /// </summary>
        internal static byte[] PtrToBytes(System.IntPtr P, [System.Runtime.InteropServices.DefaultParameterValue(2147483647)] int MaxSize) {
            int count = 0;
            // The bound is tested first, so the byte at offset MaxSize is never read.
            while (count < MaxSize && System.Runtime.InteropServices.Marshal.ReadByte(P, count) != 0)
                count++;
            // Copies count bytes, leaving out the terminator.
            byte[] result = new byte[count];
            System.Runtime.InteropServices.Marshal.Copy(P, result, 0, count);
            return result;
        }

        /// <summary>
        /// Reads zero-terminated text from P. The UTF-8 branch collects the bytes before the first
        /// zero with PtrToBytes and decodes them; the ANSI branch lets Marshal.PtrToStringAnsi find
        /// the terminator and convert with the system code page.
        /// </summary>
        public static string PtrToStringGDS(System.IntPtr P, bool UseUnicode) {
            string Result;
            byte[] Buffer;
            if (UseUnicode) {
                // int.MaxValue leaves the zero byte as the only stop, so P must point at
                // terminated memory.
                Buffer = IBCCallUni.PtrToBytes(P, int.MaxValue);
                Result = System.Text.Encoding.UTF8.GetString(Buffer);
            } else
                Result = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(P);
            return Result;
        }

        /// <summary>
        /// Static with an initial value of false, so one value is shared by all users of the class;
        /// nothing in this class reads or changes it afterwards.
        /// </summary>
        public static bool ThreadSafetyClientLibrary = false;
        public const string DACProductName = "IBDAC";

        /// <summary>
        /// Runs once, before the first static method call or non-const static field access, and
        /// after the field initializers of CANCEL_OPTION and ThreadSafetyClientLibrary. Reading
        /// only a const does not trigger it, because const values are compiled into the code that
        /// uses them.
        /// </summary>
        static IBCCallUni()
        {
            // Registers Finalization, which frees GDSList, through the runtime's AddFinalizer; the
            // list itself is created by the next line.
            Borland.Delphi.Units.System.AddFinalizer(new Borland.Delphi._FinalizeHandler(Finalization));
            // GDSList has no initializer, so it stays null until this call.
            InitGdsList();
        }

        /// <summary>
        /// Replaces GDSList with a new TGDSList. Calling it again after the static constructor
        /// swaps in another list; this method does not free the one it replaces.
        /// </summary>
        public static void InitGdsList()
        {
            GDSList = new TGDSList();
        }
        /// <summary>
        /// Frees the shared list by calling its Free method. The empty finally block adds nothing,
        /// so an exception from Free reaches the caller. GDSList keeps its reference to the object
        /// on which Free was called.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                IBCCallUni.GDSList.Free();
            }
            finally
            {

            }
        }
        /// <summary>
        /// The single list shared by all callers, created by the static constructor through
        /// InitGdsList and freed by Finalization. As a public static field, any code can read it or
        /// assign a new list.
        /// </summary>
        public static TGDSList GDSList;
    }
}
