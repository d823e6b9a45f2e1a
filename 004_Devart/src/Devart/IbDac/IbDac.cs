/*
 * Declares internal value structs for this layer and public delegate types shaped like the isc_
 * client API entry points, plus a few small enums. Most delegates carry handles, status vectors
 * and buffers as IntPtr, so callers must provide native memory and read results back from it. A
 * few take byte[] instead, which the marshaler passes as a pointer to the array contents. The
 * structs are plain field bundles with no behavior and share no state.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using System.Text;
using System.Runtime.InteropServices;
using Devart.Dac;

namespace Devart.IbDac
{
	/// <summary>
	/// Auto layout lets the runtime reorder fields, so this and the other Auto structs here cannot
	/// be marshaled to native code by layout; the marshaler rejects them.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct ComplexFieldInfo
	{
		public int ComplexFieldOffset;
		public PBlockHeader Block;
		public int ItemSize;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct TpbInfo
	{
		/// <summary>
		/// The only field, so a default instance reports a TPBSize of 0.
		/// </summary>
		public int TPBSize;
	}

	/// <summary>
	/// Indices is a reference type, so copying the struct copies the reference and both copies
	/// share one array; a default instance has Indices null.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct IndexedResult
	{
		public object Result;
		public int[] Indices;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct IndexedValues
	{
		public object Values;
		public int[] Indices;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct IndexHolder
	{
		public int[] Indices;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct TableColumnName
	{
		public string TableName;
		public string ColumnName;
	}

	/// <summary>
	/// ItemCount is stored separately from Indices, and nothing in this struct keeps it equal to
	/// Indices.Length.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct IndexedItemSet
	{
		public object Values;
		public int[] Indices;
		public string Result;
		public int ItemCount;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct IndexList
	{
		public int[] Indices;
	}

	/// <summary>
	/// Groups the source and destination record sets and commands into one value; because these are
	/// class references, copying the struct does not copy the objects.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct RecordSetCopyContext
	{
		public TCRRecordSet SourceRecordSet;
		public TCRRecordSet DestRecordSet;
		public TCRCommand SourceCommand;
		public TCRCommand DestCommand;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct KeyAndDataHolder
	{
		public TKeyAndDataFields KeyAndDataFields;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ParamFetchContext
	{
		/// <summary>
		/// A StringBuilder reference, so appends made through any copy of this struct land in the
		/// same builder.
		/// </summary>
		public StringBuilder ReturnSB;
		public string FieldName;
		public TDAParam Param;
		public TDAParamInfo ParamInfo;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct SqlParseResult
	{
		public int Code;
		public TParser SQLParser;
		public string SqlText;
	}

	public enum TARRAYDESCType : byte
	{
		adGDS,
		adGDS7
	}
	public delegate int TBLOB_close(IntPtr blob_stream);
	/// <summary>
	/// These blob helpers take the blob id and the database and transaction handles as raw
	/// pointers, plus one more untyped pointer argument.
	/// </summary>
	public delegate int TBLOB_display(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
	public delegate int TBLOB_dump(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
	public delegate int TBLOB_edit(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
	public delegate int TBLOB_get(IntPtr blob_stream);
	public delegate int TBLOB_load(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
	public delegate IntPtr TBLOB_open(IntPtr blob_handle, IntPtr isc_arg2, int isc_arg3);
	/// <summary>
	/// AnsiChar passes a single one-byte character per call.
	/// </summary>
	public delegate int TBLOB_put(AnsiChar put_char, IntPtr blob_stream);
	public delegate int TBLOB_text_dump(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
	public delegate int TBLOB_text_load(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4);
	public delegate IntPtr TBopen(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr open_mode);
	public delegate IntPtr TBopen2(IntPtr blob_ID, IntPtr db_handle, IntPtr tran_handle, IntPtr isc_arg4, ushort isc_arg5);
	/// <summary>
	/// Carries an integer count with the event name, where TCRAlerterEventCallback carries a
	/// message string.
	/// </summary>
	public delegate void TGDSAlerterEventCallback(string EventName, int EventCount);
	public enum TIBCIsolationLevel : byte
	{
		iblSnapshot,
		iblReadCommitted,
		iblReadOnlyReadCommitted,
		iblTableStability,
		iblReadOnlyTableStability,
		iblCustom
	}
	/// <summary>
	/// Length is a short, so one call cannot describe more than 32767 bytes.
	/// </summary>
	public delegate void TISC_CALLBACK(IntPtr P, short Length, IntPtr Updated);
	public enum TXSQLVARType : byte
	{
		vtGDS,
		vtGDS7
	}
	public delegate int Tfb_cancel_operation(IntPtr status_vector, IntPtr stmt_handle, ushort options);
	public delegate int Tisc_array_gen_sdl(IntPtr status_vector, IntPtr isc_array_desc, IntPtr isc_arg3, IntPtr isc_arg4, IntPtr isc_arg5);
	public delegate int Tisc_array_get_slice(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr dest_array, IntPtr slice_length);
	public delegate int Tisc_array_lookup_bounds(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);
	public delegate int Tisc_array_lookup_desc(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor);
	public delegate int Tisc_array_put_slice(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr array_id, IntPtr descriptor, IntPtr source_array, IntPtr slice_length);
	public delegate int Tisc_array_set_desc(IntPtr status_vector, IntPtr table_name, IntPtr column_name, IntPtr sql_dtype, IntPtr sql_length, IntPtr sql_dimensions, IntPtr descriptor);
	/// <summary>
	/// Both lengths are short, capping each at 32767. parm_buffer is a byte[] that the marshaler
	/// passes directly, while db_name must already point to native memory.
	/// </summary>
	public delegate int Tisc_attach_database(IntPtr status_vector, short db_name_length, IntPtr db_name, IntPtr db_handle, short parm_buffer_length, byte[] parm_buffer);
	public delegate void Tisc_blob_default_desc(IntPtr descriptor, IntPtr table_name, IntPtr column_name);
	public delegate void Tisc_blob_default_desc2(IntPtr descriptor, IntPtr table_name, IntPtr column_name);
	public delegate int Tisc_blob_gen_bpb(IntPtr status_vector, IntPtr to_descriptor, IntPtr from_descriptor, ushort bpb_buffer_length, IntPtr bpb_buffer, IntPtr bpb_length);
	public delegate int Tisc_blob_gen_bpb2(IntPtr status_vector, IntPtr to_descriptor, IntPtr from_descriptor, ushort bpb_buffer_length, IntPtr bpb_buffer, IntPtr bpb_length);
	public delegate int Tisc_blob_info(IntPtr status_vector, IntPtr blob_handle, short item_list_buffer_length, IntPtr item_list_buffer, short result_buffer_length, IntPtr result_buffer);
	/// <summary>
	/// Table and column names go as byte arrays here, whereas the 2 variant below takes them as raw
	/// pointers.
	/// </summary>
	public delegate int Tisc_blob_lookup_desc(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, byte[] table_name, byte[] column_name, IntPtr descriptor, IntPtr @global);
	public delegate int Tisc_blob_lookup_desc2(IntPtr status_vector, IntPtr db_handle, IntPtr trans_handle, IntPtr table_name, IntPtr column_name, IntPtr descriptor, IntPtr @global);
	public delegate int Tisc_blob_set_desc(IntPtr status_vector, IntPtr table_name, IntPtr column_name, short subtype, short charset, short segment_size, IntPtr descriptor);
	public delegate int Tisc_blob_set_desc2(IntPtr status_vector, IntPtr table_name, IntPtr column_name, short subtype, short charset, short segment_size, IntPtr descriptor);
	public delegate int Tisc_cancel_blob(IntPtr status_vector, IntPtr blob_handle);
	public delegate int Tisc_cancel_events(IntPtr status_vector, IntPtr db_handle, IntPtr event_id);
	public delegate int Tisc_close_blob(IntPtr status_vector, IntPtr blob_handle);
	public delegate int Tisc_commit_retaining(IntPtr status_vector, IntPtr tran_handle);
	public delegate int Tisc_commit_transaction(IntPtr status_vector, IntPtr tran_handle);
	public delegate int Tisc_create_blob2(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr blob_handle, IntPtr blob_id, short bpb_length, byte[] bpb_address);
	public delegate int Tisc_database_info(IntPtr status_vector, IntPtr db_handle, short item_list_buffer_length, IntPtr item_list_buffer, short result_buffer_length, IntPtr result_buffer);
	public delegate void Tisc_decode_date(IntPtr ib_date, ref TCTimeStructure tm_date);
	public delegate void Tisc_decode_sql_date(IntPtr ib_date, ref TCTimeStructure tm_date);
	public delegate void Tisc_decode_sql_time(IntPtr ib_time, ref TCTimeStructure tm_date);
	public delegate int Tisc_detach_database(IntPtr status_vector, IntPtr db_handle);
	public delegate int Tisc_drop_database(IntPtr status_vector, IntPtr db_handle);
	public delegate int Tisc_dsql_alloc_statement2(IntPtr status_vector, IntPtr db_handle, IntPtr stmt_handle);
	public delegate int Tisc_dsql_batch_execute_immed(IntPtr status_vector, IntPtr db_handle, IntPtr tr_handle, int dialect, uint number_of_sql, IntPtr sql, IntPtr rows_affected);
	public delegate int Tisc_dsql_describe(IntPtr status_vector, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);
	public delegate int Tisc_dsql_describe_bind(IntPtr status_vector, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);
	/// <summary>
	/// Like the other _m delegates, this passes buffers and lengths as separate numbered pointer
	/// and ushort arguments rather than one xsqlda pointer.
	/// </summary>
	public delegate int Tisc_dsql_exec_immed3_m(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, ushort isc_arg7, IntPtr isc_arg8, ushort isc_arg9, ushort isc_arg10, IntPtr isc_arg11, ushort isc_arg12, IntPtr isc_arg13, ushort isc_arg14, ushort isc_arg15, IntPtr isc_arg16);
	public delegate int Tisc_dsql_execute(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);
	/// <summary>
	/// Takes separate input and output descriptor pointers, where Tisc_dsql_execute takes a single
	/// one.
	/// </summary>
	public delegate int Tisc_dsql_execute2(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, ushort dialect, IntPtr in_xsqlda, IntPtr out_xsqlda);
	public delegate int Tisc_dsql_execute2_m(IntPtr status_vector, IntPtr tran_handle, IntPtr statement_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, ushort isc_arg7, IntPtr isc_arg8, ushort isc_arg9, IntPtr isc_arg10, ushort isc_arg11, ushort isc_arg12, IntPtr isc_arg13);
	/// <summary>
	/// length is a ushort, so statement text must fit within 65535 bytes.
	/// </summary>
	public delegate int Tisc_dsql_execute_immediate(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, ushort length, IntPtr statement, ushort dialect, IntPtr xsqlda);
	public delegate int Tisc_dsql_fetch(IntPtr status_vector, IntPtr stmt_handle, ushort dialect, IntPtr xsqlda);
	public delegate int Tisc_dsql_fetch_m(IntPtr status_vector, IntPtr statement_handle, ushort isc_arg3, IntPtr isc_arg4, ushort isc_arg5, ushort isc_arg6, IntPtr isc_arg7);
	public delegate int Tisc_dsql_free_statement(IntPtr status_vector, IntPtr stmt_handle, ushort options);
	public delegate int Tisc_dsql_insert_m(IntPtr status_vector, IntPtr statement_handle, ushort isc_arg3, IntPtr isc_arg4, ushort isc_arg5, ushort isc_arg6, IntPtr isc_arg7);
	/// <summary>
	/// statement is a byte[], so SQL text must be encoded to bytes first, and its ushort length
	/// caps it at 65535 bytes.
	/// </summary>
	public delegate int Tisc_dsql_prepare(IntPtr status_vector, IntPtr tran_handle, IntPtr stmt_handle, ushort length, byte[] statement, ushort dialect, IntPtr xsqlda);
	public delegate int Tisc_dsql_prepare_m(IntPtr status_vector, IntPtr tran_handle, IntPtr statement_handle, ushort isc_arg4, IntPtr isc_arg5, ushort isc_arg6, ushort isc_arg7, IntPtr isc_arg8, ushort isc_arg9, IntPtr isc_arg10);
	public delegate int Tisc_dsql_set_cursor_name(IntPtr status_vector, IntPtr stmt_handle, IntPtr cursor_name, ushort _type);
	public delegate int Tisc_dsql_sql_info(IntPtr status_vector, IntPtr stmt_handle, short item_length, IntPtr items, short buffer_length, IntPtr buffer);
	/// <summary>
	/// ib_xmlda is ref, so the callee can update the caller's struct in place.
	/// </summary>
	public delegate int Tisc_dsql_xml_buffer_fetch(IntPtr status, IntPtr stmt, IntPtr buffer, int buffer_size, ushort da_version, IntPtr sqlda, ref Tib_xmlda ib_xmlda);
	public delegate int Tisc_dsql_xml_fetch(IntPtr status, IntPtr stmt, ushort da_version, IntPtr sqlda, ref Tib_xmlda ib_xmlda);
	public delegate int Tisc_dsql_xml_fetch_all(IntPtr status, IntPtr stmt, ushort da_version, IntPtr sqlda, ref Tib_xmlda ib_xmlda);
	public delegate void Tisc_encode_date(ref TCTimeStructure tm_date, IntPtr ib_date);
	public delegate void Tisc_encode_sql_date(ref TCTimeStructure tm_date, IntPtr ib_date);
	public delegate void Tisc_encode_sql_time(ref TCTimeStructure tm_date, IntPtr ib_time);
	/// <summary>
	/// Takes exactly fifteen event pointer slots after id_count; the two buffer pointers are ref,
	/// so the callee writes their addresses back.
	/// </summary>
	public delegate int Tisc_event_block(ref IntPtr event_buffer, ref IntPtr result_buffer, ushort id_count, IntPtr event_1, IntPtr event_2, IntPtr event_3, IntPtr event_4, IntPtr event_5, IntPtr event_6, IntPtr event_7, IntPtr event_8, IntPtr event_9, IntPtr event_10, IntPtr event_11, IntPtr event_12, IntPtr event_13, IntPtr event_14, IntPtr event_15);
	public delegate void Tisc_event_counts(IntPtr status_vector, short buffer_length, IntPtr event_buffer, IntPtr result_buffer);
	public delegate int Tisc_free(IntPtr Buffer);
	/// <summary>
	/// Major and minor versions come back as ints, while Tisc_get_client_version writes into a
	/// buffer the caller supplies.
	/// </summary>
	public delegate int Tisc_get_client_major_version();
	public delegate int Tisc_get_client_minor_version();
	public delegate void Tisc_get_client_version(IntPtr buffer);
}
