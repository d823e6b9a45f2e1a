using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
	// The tail of the client library's entry points that IBCCallUni's delegate list lacks (isc_r..., isc_s..., fb_i...).
	public delegate int Tisc_start_multiple(IntPtr status_vector, IntPtr tran_handle, short db_handle_count, IntPtr teb_vector_address);
	public delegate int Tisc_rollback_transaction(IntPtr status_vector, IntPtr tran_handle);
	public delegate int Tisc_rollback_retaining(IntPtr status_vector, IntPtr tran_handle);
	public delegate int Tfb_interpret(IntPtr buffer, uint buffer_length, ref IntPtr status_vector_address);
	public delegate int Tisc_sqlcode(IntPtr status_vector);
	public delegate int Tisc_open_blob2(IntPtr status_vector, IntPtr db_handle, IntPtr tran_handle, IntPtr blob_handle, IntPtr blob_id, short bpb_length, byte[] bpb_address);
	public delegate int Tisc_get_segment(IntPtr status_vector, IntPtr blob_handle, IntPtr actual_seg_length, ushort seg_buffer_length, IntPtr seg_buffer);
	public delegate int Tisc_put_segment(IntPtr status_vector, IntPtr blob_handle, ushort seg_buffer_length, IntPtr seg_buffer);
	public delegate int Tisc_que_events(IntPtr status_vector, IntPtr db_handle, IntPtr event_id, short length, IntPtr event_buffer, IntPtr event_function, IntPtr event_function_arg);

	/// <summary>
	/// The client library of InterBase/Firebird (gds32.dll, fbclient.dll; on Linux libfbclient.so.2
	/// through the dllmap lines of app.config), loaded once per library name by GDSList. Each public
	/// delegate field is bound to the library's export of the same name; an export the library
	/// lacks leaves its field null.
	/// </summary>
	[TUnitName("Devart.IbDac.IBCCallUni")]
	public partial class TGDS
	{
		protected internal string FGDSName = "";
		protected internal int FGDSHandle;
		protected internal Currency FVersion;
		protected internal TCriticalSection FLock = new TCriticalSection();
		public bool AlerterFatalError;

		public Tisc_attach_database isc_attach_database;
		public Tisc_detach_database isc_detach_database;
		public Tisc_drop_database isc_drop_database;
		public Tisc_dsql_execute_immediate isc_dsql_execute_immediate;
		public Tisc_database_info isc_database_info;
		public Tisc_start_multiple isc_start_multiple;
		public Tisc_commit_transaction isc_commit_transaction;
		public Tisc_commit_retaining isc_commit_retaining;
		public Tisc_rollback_transaction isc_rollback_transaction;
		public Tisc_rollback_retaining isc_rollback_retaining;
		public Tisc_dsql_alloc_statement2 isc_dsql_alloc_statement2;
		public Tisc_dsql_prepare isc_dsql_prepare;
		public Tisc_dsql_describe isc_dsql_describe;
		public Tisc_dsql_describe_bind isc_dsql_describe_bind;
		public Tisc_dsql_execute isc_dsql_execute;
		public Tisc_dsql_execute2 isc_dsql_execute2;
		public Tisc_dsql_fetch isc_dsql_fetch;
		public Tisc_dsql_free_statement isc_dsql_free_statement;
		public Tisc_dsql_set_cursor_name isc_dsql_set_cursor_name;
		public Tisc_dsql_sql_info isc_dsql_sql_info;
		public Tisc_dsql_batch_execute_immed isc_dsql_batch_execute_immed;
		public Tisc_blob_lookup_desc isc_blob_lookup_desc;
		public Tisc_open_blob2 isc_open_blob2;
		public Tisc_create_blob2 isc_create_blob2;
		public Tisc_get_segment isc_get_segment;
		public Tisc_put_segment isc_put_segment;
		public Tisc_close_blob isc_close_blob;
		public Tisc_array_lookup_bounds isc_array_lookup_bounds;
		public Tisc_array_get_slice isc_array_get_slice;
		public Tisc_array_put_slice isc_array_put_slice;
		public Tisc_event_block isc_event_block;
		public Tisc_que_events isc_que_events;
		public Tisc_event_counts isc_event_counts;
		public Tisc_cancel_events isc_cancel_events;
		public Tisc_free isc_free;
		public Tfb_cancel_operation fb_cancel_operation;
		public Tfb_interpret fb_interpret;
		public Tisc_sqlcode isc_sqlcode;
		public Tisc_get_client_major_version isc_get_client_major_version;
		public Tisc_get_client_minor_version isc_get_client_minor_version;

		public TGDS()
		{
		}

		public string GDSName
		{
			get { return FGDSName; }
		}

		/// <summary>The client library's version, major.minor (Firebird 3 gives 3.0; InterBase 7 and later switch to the 32-byte XSQLVAR).</summary>
		public Currency Version
		{
			get { return FVersion; }
		}

		/// <summary>
		/// Loads the library named GDSName, or fbclient.dll and then gds32.dll when it is empty, and
		/// binds the entry points.
		/// </summary>
		public void LoadGDS()
		{
			if (FGDSHandle != 0)
				return;
			string[] names = FGDSName != "" ? new string[] { FGDSName } : new string[] { IBCCallUni.FBClientDLLName, IBCCallUni.GDSDLLName };
			foreach (string name in names)
			{
				FGDSHandle = Windows.LoadLibrary(name);
				if (FGDSHandle != 0)
					break;
			}
			if (FGDSHandle == 0)
				throw new EDAError("Cannot load client library: " + string.Join(", ", names));
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
					continue;
				IntPtr proc = Windows.GetProcAddress(FGDSHandle, field.Name);
				field.SetValue(this, proc == IntPtr.Zero ? null : Marshal.GetDelegateForFunctionPointer(proc, field.FieldType));
			}
			if (isc_get_client_major_version != null)
				FVersion = (Currency)(isc_get_client_major_version() + isc_get_client_minor_version() / 10.0);
			else
				FVersion = 6;
		}

		public void UnLoadGDS()
		{
			if (FGDSHandle != 0)
				Windows.FreeLibrary(FGDSHandle);
			FGDSHandle = 0;
		}

		/// <summary>Serializes the calls into a client library that is not thread-safe.</summary>
		public void Busy()
		{
			if (!IBCCallUni.ThreadSafetyClientLibrary)
				FLock.Acquire();
		}

		public void Release()
		{
			if (!IBCCallUni.ThreadSafetyClientLibrary)
				FLock.Release();
		}

		public void Free()
		{
			UnLoadGDS();
		}
	}

	/// <summary>The client libraries loaded so far, one TGDS per library name.</summary>
	[TUnitName("Devart.IbDac.IBCCallUni")]
	public partial class TGDSList
	{
		protected internal List<TGDS> FList = new List<TGDS>();

		/// <summary>The loaded library of that name (empty: the default client), loading it on first use.</summary>
		public TGDS GetGDS(string GDSName)
		{
			lock (FList)
			{
				foreach (TGDS gds in FList)
					if (string.Equals(gds.FGDSName, GDSName, StringComparison.OrdinalIgnoreCase))
						return gds;
				TGDS result = new TGDS();
				result.FGDSName = GDSName;
				result.LoadGDS();
				FList.Add(result);
				return result;
			}
		}

		public void Free()
		{
			lock (FList)
			{
				foreach (TGDS gds in FList)
					gds.Free();
				FList.Clear();
			}
		}
	}
}
