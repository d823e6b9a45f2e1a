/*
 * Wraps MySQL client library calls behind virtual methods that a derived class must override, and
 * adds helpers that depend on the client version. CheckMySQLLib reads the client version string
 * and picks a struct layout. That layout then decides how _mysql_fetch_field_direct decodes native
 * field descriptors and whether SetTimeout acts. Bind arrays are converted to the layout the
 * client version needs and pinned in FbndsGC for one native call, and the three bind wrappers
 * release them with UnPinBinds in a finally block. Row helpers read values from a native row,
 * which is an array of pointers with one per field.
 */
namespace Devart.MyDac {
    using Borland.Delphi;
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using Borland.Vcl.Units;
    using Devart.MyDac.Units;
    using Devart.Dac;
    using Devart.Dac.Units;


	[TUnitNameAttribute("Devart.MyDac.MySqlApiUni")]
	public partial class TMySQLAPI 
	{	
		/// <summary>
		/// Client version text as returned by mysql_get_client_info, set by CheckMySQLLib and
		/// decoded again by PinBinds through ClientVer.
		/// </summary>
		protected internal string FClientVer;
		/// <summary>
		/// Layout of the native field struct chosen by CheckMySQLLib; it stays at its default until
		/// that method runs.
		/// </summary>
		protected internal TClientStructVer FClientStructVer;
		
		/// <summary>
		/// Bind array pinned directly when the client version does not need the 503 layout.
		/// </summary>
		protected internal  MYSQL_BIND[] Fbnds;
		/// <summary>
		/// Converted bind array for newer clients; it is kept after UnPinBinds so the next PinBinds
		/// can carry over its leading entries.
		/// </summary>
		protected internal  MYSQL_BIND503[] Fbnds503;
		/// <summary>
		/// Handle that pins whichever bind array PinBinds chose; it is valid only between PinBinds
		/// and UnPinBinds.
		/// </summary>
		protected internal  GCHandle FbndsGC;

		/// <summary>
		/// Returns a pinned native address for the bind array, starting at element column, for
		/// example column 2 gives the address of the third element. The caller must call UnPinBinds
		/// once the native call is done, because the handle stays allocated until then.
		/// </summary>
		protected internal  IntPtr PinBinds([In] MYSQL_BIND[] bnds, [In, DefaultParameterValue(0u)] uint column)
		{
			IntPtr result;
			int i;
			bool need503;
			int major;
			int minor;
			int release;
			MYSQL_BIND503[] oldBinds;
			MYSQL_BIND503[] newBinds;
			int newLength;
			// Decide the bind layout from the client version. Tracing the test: 4.1.22 and 5.0.2
			// leave need503 false, while 5.0.45 and 5.1.0 set it true.
			MyCallUni.DecodeVersion(ClientVer, out major, out minor, out release);
			if ((major < 5) || ((major == 5) && (minor < 1) && (release < 3)))
				need503 = false;
			else
				need503 = true;
			if (need503 == false)
				this.Fbnds = bnds;
			else
			{
				// Build a new 503 array of the caller's length, first copying as many old entries
				// as fit, so fields this loop does not set keep their earlier values.
				oldBinds = Fbnds503;
				if (bnds == null)
					newLength = 0;
				else
					newLength = bnds.Length;
				newBinds = new MYSQL_BIND503[newLength];
		    	if (newLength > 0)
		    	{
			    	if (oldBinds != null)
			    	{
			      		int count;
			      		count = oldBinds.Length;
			      		if (count > newLength)
			        		count = newLength;
			      		if (count > 0)
			        		Array.Copy(oldBinds, newBinds, count);
			    	}
			   	}
				this.Fbnds503 = newBinds;
				// Copy field by field because the two layouts differ: inter_buffer maps to
				// row_ptr, internal_length to length_value, and internal_is_null to is_null_value.
				for (i = 0; i < newLength; i++)
				{
					Fbnds503[i].length = bnds[i].length;
					Fbnds503[i].is_null = bnds[i].is_null;
					Fbnds503[i].buffer = bnds[i].buffer;
					Fbnds503[i].buffer_type = bnds[i].buffer_type;
					Fbnds503[i].buffer_length = bnds[i].buffer_length;
					Fbnds503[i].row_ptr = bnds[i].inter_buffer;
					Fbnds503[i].offset = bnds[i].offset;
					Fbnds503[i].length_value = bnds[i].internal_length;
					Fbnds503[i].param_number = bnds[i].param_number;
					Fbnds503[i].pack_length = bnds[i].pack_length;
					Fbnds503[i].is_unsigned = bnds[i].is_unsigned;
					Fbnds503[i].long_data_used = bnds[i].long_data_used;
					Fbnds503[i].is_null_value = bnds[i].internal_is_null;
					Fbnds503[i].store_param_func = bnds[i].store_param_func;
					Fbnds503[i].fetch_result = bnds[i].fetch_result;
					Fbnds503[i].skip_result = bnds[i].skip_result;
				}
			}
			// A null input gives IntPtr.Zero, and no handle is allocated in that case.
			if (bnds == null)
				result = IntPtr.Zero;
			else
				if (need503 == false)
				{
					// Pinning stops the garbage collector from moving the array while native code
					// holds the returned address.
					this.FbndsGC = GCHandle.Alloc(this.Fbnds, GCHandleType.Pinned);
					result = Marshal.UnsafeAddrOfPinnedArrayElement(this.Fbnds, (int) column);
				}
				else
				{
					this.FbndsGC = GCHandle.Alloc(this.Fbnds503, GCHandleType.Pinned);
					result = Marshal.UnsafeAddrOfPinnedArrayElement(this.Fbnds503, (int) column);
				}
			return result;
		}
		
		/// <summary>
		/// Frees the pin taken by PinBinds when the handle is non-zero, then resets Fbnds to an
		/// empty array; Fbnds503 is left as it is.
		/// </summary>
		protected internal  void UnPinBinds()
		{
			if ((IntPtr) this.FbndsGC != IntPtr.Zero)
				FbndsGC.Free();
			this.Fbnds = new MYSQL_BIND[0];
		}
		
		/// <summary>
		/// This member and the other members here that throw work only through a derived class
		/// override; the base version throws an exception whose message comes from the
		/// abstract-error resource.
		/// </summary>
		public virtual uint mysql_num_fields(object pres)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual object mysql_fetch_field_direct(object pres, uint fieldnr)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual uint mysql_field_count(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual long mysql_affected_rows(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual long mysql_insert_id(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual uint mysql_errno(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual AnsiString mysql_error(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual AnsiString mysql_info(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual uint mysql_thread_id(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual AnsiString mysql_character_set_name(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual object mysql_init(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_ssl_set(object pmysql, [In] AnsiString key, [In] 
			AnsiString cert, [In] AnsiString ca, [In] AnsiString capath, [In] AnsiString cipher)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual object mysql_real_connect(object pmysql, AnsiString host, AnsiString 
			user, AnsiString passwd, AnsiString db, uint port, AnsiString unix_socket, uint clientflag)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual void mysql_close(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_select_db(object pmysql, [In] AnsiString db)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_real_query(object pmysql, [In] AnsiString q, uint length)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_kill(object pmysql, uint pid)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_ping(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual AnsiString mysql_get_server_info(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual AnsiString mysql_get_client_info()
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual AnsiString mysql_get_host_info(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual object mysql_use_result(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_options(object pmysql, TMySqlOption option, ref 
			int arg)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_options(object pmysql, TMySqlOption option, [In] AnsiString 
			arg)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual void mysql_free_result(object pres)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual object mysql_fetch_row(object pres)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual object mysql_fetch_lengths(object pres)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_server_init(int argc, IntPtr argv, 
			IntPtr groups)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual void mysql_server_end()
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual object mysql_stmt_init(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_stmt_prepare(object pmysql, AnsiString query, uint 
			length)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_stmt_execute(object pstmt)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual uint mysql_stmt_param_count(object pstmt)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		/// <summary>
		/// Receives the native address produced by PinBinds, not a managed array;
		/// _mysql_stmt_bind_param supplies it.
		/// </summary>
		public virtual byte mysql_stmt_bind_param(object pstmt, IntPtr 
			bnd)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual byte mysql_stmt_bind_result(object pstmt, IntPtr 
			pbnd)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual uint mysql_stmt_field_count(object pstmt)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual byte mysql_stmt_close(object pstmt)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual byte mysql_stmt_free_result(object pstmt)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual uint mysql_stmt_errno(object pstmt)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual AnsiString mysql_stmt_error(object pstmt)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_stmt_fetch(object pstmt)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		/// <summary>
		/// bnd points at the element for column inside the pinned array, as
		/// _mysql_stmt_fetch_column arranges.
		/// </summary>
		public virtual int mysql_stmt_fetch_column(object pstmt, IntPtr 
			bnd, uint column, uint offset)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual byte mysql_stmt_send_long_data(object pstmt, uint param_number, 
			AnsiString data, uint length)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual object mysql_stmt_result_metadata(object pstmt)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}

		public virtual object mysql_stmt_param_metadata(object pstmt)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}

		public virtual long mysql_stmt_affected_rows(object pstmt)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual byte mysql_more_results(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual int mysql_next_result(object pmysql)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		/// <summary>
		/// The base class reports the library as loaded, and its load and free methods do nothing;
		/// a derived class can override all three.
		/// </summary>
		public virtual bool LoadedMySQLLib()
		{
			bool result = true;
			return result;
		}
		
		public virtual void LoadMySQLLib()
		{
		}
		
		public virtual void FreeMySQLLib()
		{
		}
		
		/// <summary>
		/// Must run before ClientStructVer, SetTimeout or _mysql_fetch_field_direct are relied on.
		/// Mapping: major 3 gives cv3; 4.0.x gives cv4; 4.1.0 gives cv410; 4.1.7 gives cv411; any
		/// 5.x or 6.x gives cv411. Any other major version throws an exception with the
		/// invalid-client-version message.
		/// </summary>
		public virtual void CheckMySQLLib()
		{
			int major;
			int minor;
			int release;
			this.FClientVer = Borland.Delphi.Units.System.FromAnsiText(this.mysql_get_client_info().Data);
			MyCallUni.DecodeVersion(this.ClientVer, out major, out minor, out release);
			switch (major)
			{
				case 3:
					this.FClientStructVer = TClientStructVer.cv3;
					break;
				case 4:
					// Within major 4, the release is checked only when minor is not 0, so 4.2.0
					// also maps to cv410.
					if (minor == 0)
						this.FClientStructVer = TClientStructVer.cv4;
					else
						if (release == 0)
							this.FClientStructVer = TClientStructVer.cv410;
						else
							this.FClientStructVer = TClientStructVer.cv411;
					break;
				case 5:
				case 6:
					this.FClientStructVer = TClientStructVer.cv411;
					break;

				default:
					throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(MyConstsUni), "Devart.MyDac.MyConstsUni:SInvalidClientVersion"));
			}
		}
		
		/// <summary>
		/// Clamps a field length to 65535; for example 4294967295 becomes 65535, while 255 is
		/// returned unchanged.
		/// </summary>
		public static uint CorrectFieldLen([In] uint FieldLen)
		{
			uint result;
			result = FieldLen;
			if (result > 65535)
				result = 65535;
			return result;
		}
		
		/// <summary>
		/// Reads the native field descriptor for field fieldnr and copies it into a TMYSQL_FIELD,
		/// using the struct layout picked by CheckMySQLLib. The Unicode flag is not read here.
		/// </summary>
		public virtual TMYSQL_FIELD _mysql_fetch_field_direct(object pres, uint 
			fieldnr, [In] bool Unicode)
		{
			TMYSQL_FIELD result = new TMYSQL_FIELD();
			object pField;
			IntPtr p;
			pField = this.mysql_fetch_field_direct(pres, fieldnr);
			p = MySqlApiUni.ObjToIntPtr(pField);
			// A null descriptor triggers an assertion failure before any struct is read.
			if (pField == null)
				Borland.Delphi.Units.System.AssertionFailed("Assertion failure", "D:\\Projects\\Delphi\\Dac\\MySql\\Source\\MySqlApi.pas", 1400);
			switch (this.ClientStructVer)
			{
				// The cv3 layout has no original name, original table, database or charset, so
				// OrgName repeats Name, OrgTable is cleared, CharsetNr is 0 and Db is left unset.
				case TClientStructVer.cv3:
					TMYSQL_FIELD3 field;
					field = (TMYSQL_FIELD3) Marshal.PtrToStructure(p, typeof(TMYSQL_FIELD3));
					result.Name = field.name;
					result.OrgName = field.name;
					result.Table = field.table;
					result.OrgTable.Data = null;
					result.Flags = field.flags;
					result._type = field._type;
					result.LengthInBytes = CorrectFieldLen(field.length);
					result.CharsetNr = 0;
					result.Decimals = field.decimals;
					break;
				// The cv4 layout stores the original table and database as native string pointers,
				// which are read as ANSI text.
				case TClientStructVer.cv4:
					TMYSQL_FIELD4 field4;
					field4 = (TMYSQL_FIELD4) Marshal.PtrToStructure(p, typeof(TMYSQL_FIELD4));
					result.Name = field4.name;
					result.OrgName = field4.name;
					result.Table = field4.table;
					result.OrgTable.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(field4.org_table));
					result.Db.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(field4.db));
					result.Flags = field4.flags;
					result._type = field4._type;
					result.LengthInBytes = CorrectFieldLen(field4.length);
					result.CharsetNr = 0;
					result.Decimals = field4.decimals;
					break;
				// cv410 is the first layout here with org_name and charsetnr. Its org_table is
				// copied as it stands, while db is read through a pointer.
				case TClientStructVer.cv410:
					TMYSQL_FIELD410 field41;
					field41 = (TMYSQL_FIELD410) Marshal.PtrToStructure(p, typeof(TMYSQL_FIELD410));
					result.Name = field41.name;
					result.OrgName = field41.org_name;
					result.Table = field41.table;
					result.OrgTable = field41.org_table;
					result.Db.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(field41.db));
					result.Flags = field41.flags;
					result._type = field41._type;
					result.LengthInBytes = CorrectFieldLen(field41.length);
					result.CharsetNr = (int) field41.charsetnr;
					result.Decimals = field41.decimals;
					break;
				// cv411 reads both org_table and db through native string pointers.
				case TClientStructVer.cv411:
					TMYSQL_FIELD411 field411;
					field411 = (TMYSQL_FIELD411) Marshal.PtrToStructure(p, typeof(TMYSQL_FIELD411));
					result.Name = field411.name;
					result.OrgName = field411.org_name;
					result.Table = field411.table;
					result.OrgTable.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(field411.org_table));
					result.Db.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(field411.db));
					result.Flags = field411.flags;
					result._type = field411._type;
					result.LengthInBytes = CorrectFieldLen(field411.length);
					result.CharsetNr = (int) field411.charsetnr;
					result.Decimals = field411.decimals;
					break;

				default:
					throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(MyConstsUni), "Devart.MyDac.MyConstsUni:SInvalidClientVersion"));
			}
			return result;
		}
		
		public virtual object _mysql_fetch_row(object pres)
		{
			object result;
			result = this.mysql_fetch_row(pres);
			return result;
		}
		
		public virtual int _mysql_stmt_fetch(object pstmt, out object row)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		/// <summary>
		/// Fills Lens with the native byte length of each column in the current row. Lens must have
		/// exactly as many slots as the result has fields, otherwise this throws. Each length is a
		/// 32-bit value at byte offset i*4, so field 3 is read at byte 12.
		/// </summary>
		public virtual void _mysql_fetch_lengths(object pres, [In] int[] Lens)
		{
			int i;
			int fieldCount;
			object pLens;
			fieldCount = (int) this.mysql_num_fields(pres);
			if (((Lens != null) ? Lens.Length : 0) != fieldCount)
				throw new Exception("Invalid fields count");
			pLens = this.mysql_fetch_lengths(pres);
			for (i = 0; i < fieldCount; i++)
				Lens[i] = Marshal.ReadInt32(MySqlApiUni.ObjToIntPtr(pLens), i << 2);
		}
		
		/// <summary>
		/// The row is an array of native pointers, one per field, each IntPtr.Size wide; a zero
		/// pointer gives true. On a 64-bit process, field 2 is read at byte 16.
		/// </summary>
		public virtual bool _mysql_fetch_value_is_null(object row, uint fieldnr)
		{
			IntPtr temp = Marshal.ReadIntPtr(MySqlApiUni.ObjToIntPtr(row), IntPtr.Size * (int) fieldnr);
	    	bool result = (temp == IntPtr.Zero);
			return result;
		}
		
		/// <summary>
		/// Returns the raw native pointer for the field; pres is not read.
		/// </summary>
		public virtual IntPtr _mysql_fetch_value_ptr(object pres, object 
			row, uint fieldnr)
		{
			IntPtr temp = Marshal.ReadIntPtr(MySqlApiUni.ObjToIntPtr(row), IntPtr.Size * (int) fieldnr);
			IntPtr result = temp;
			return result;
		}
		
		/// <summary>
		/// Copies Len bytes into Buff at Off and then writes a zero byte after them, so Buff needs
		/// at least Off + Len + 1 bytes.
		/// </summary>
		public virtual void _mysql_fetch_value_to_buff(object row, uint fieldnr, 
			byte[] Buff, int Off, int Len)
		{
			IntPtr temp = Marshal.ReadIntPtr(MySqlApiUni.ObjToIntPtr(row), IntPtr.Size * (int) fieldnr);
			Marshal.Copy(temp, Buff, Off, Len);
		
	    	Buff[Off + Len] = 0;
		}
		
		/// <summary>
		/// Copies exactly Len bytes to native memory through MemUtils.CopyBuffer and adds no
		/// terminator.
		/// </summary>
		public virtual void _mysql_fetch_value_to_buff(object row, uint fieldnr, 
			IntPtr pBuff, int Len)
		{
			IntPtr temp = this._mysql_fetch_value_ptr(null, row, fieldnr);
    		MemUtils.CopyBuffer(temp, pBuff, Len);
		}
		
		/// <summary>
		/// Same copy-and-terminate steps as the byte-array _mysql_fetch_value_to_buff, reached here
		/// through _mysql_fetch_value_ptr.
		/// </summary>
		public virtual void _mysql_fetch_value_to_str(object row, uint fieldnr, 
			byte[] Buff, int Off, int Len)
		{
			IntPtr p = this._mysql_fetch_value_ptr(null, row, fieldnr);
    		Marshal.Copy(p, Buff, Off, Len);
   			Buff[Off + Len] = 0;
		}
		
		/// <summary>
		/// Copies through MemUtils.StrLCopy with Len as the limit, instead of the plain byte copy
		/// used by the buffer variant.
		/// </summary>
		public virtual void _mysql_fetch_value_to_str(object row, uint fieldnr, 
			IntPtr pBuff, int Len)
		{
			IntPtr p = this._mysql_fetch_value_ptr(null, row, fieldnr);
    		MemUtils.StrLCopy(pBuff, p, Len);
		}
		
		/// <summary>
		/// Returns a fresh array of Len + 1 bytes filled from the field, so Off is always 0. For
		/// example, Len 5 gives a 6-byte array that holds the value plus the byte that follows it
		/// natively.
		/// </summary>
		public virtual byte[] _mysql_fetch_value_arr(object row, uint fieldnr, 
			out int Off, int Len)
		{
			byte[] result;
			int size;
			Off = 0;
		    size = Len + 1;
		    if (size < 0)
		      size = 0;
		    result = new byte[size];
			IntPtr temp = Marshal.ReadIntPtr(MySqlApiUni.ObjToIntPtr(row), IntPtr.Size * (int) fieldnr);
			Marshal.Copy(temp, result, 0, Len + 1);
			return result;
		}
		
		/// <summary>
		/// Reads the field as ANSI text up to its first zero byte, so a value with an embedded zero
		/// comes back cut off at that byte.
		/// </summary>
		public virtual AnsiString _mysql_fetch_value_str(object row, uint fieldnr)
		{
			AnsiString result = new AnsiString();
			IntPtr temp = Marshal.ReadIntPtr(MySqlApiUni.ObjToIntPtr(row), IntPtr.Size * (int) fieldnr);
			result.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(temp));
			return result;
		}
		
		public virtual int _mysql_stmt_execute(object pstmt, TParamDescs Params, 
			[In] bool Unicode)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		/// <summary>
		/// Pins the bind array from element 0, hands its address to the native call, and unpins it
		/// in finally so the handle is freed even if the call throws.
		/// </summary>
		public virtual byte _mysql_stmt_bind_param(object pstmt, [In] MYSQL_BIND[] bnds)
		{
			byte result = 0;
			IntPtr pbnds;
			pbnds = this.PinBinds(bnds, 0);
			try
			{
				result = this.mysql_stmt_bind_param(pstmt, pbnds);
			}
			finally
			{
				this.UnPinBinds();
			}
			return result;
		}
		
		/// <summary>
		/// Uses the same pin, call and unpin order as _mysql_stmt_bind_param, but for result binds.
		/// </summary>
		public virtual byte _mysql_stmt_bind_result(object pstmt, [In] MYSQL_BIND[] 
			bnds)
		{
			byte result = 0;
			IntPtr pbnds;
			pbnds = this.PinBinds(bnds, 0);
			try
			{
				result = this.mysql_stmt_bind_result(pstmt, pbnds);
			}
			finally
			{
				this.UnPinBinds();
			}
			return result;
		}
		
		/// <summary>
		/// Pins from element column, not from 0, so the native call receives the address of that
		/// column's bind entry.
		/// </summary>
		public virtual int _mysql_stmt_fetch_column(object pstmt, ref MYSQL_BIND[] 
			bnds, uint column, uint offset)
		{
			int result = 0;
			IntPtr pbnds;
			pbnds = this.PinBinds(bnds, column);
			try
			{
				result = this.mysql_stmt_fetch_column(pstmt, pbnds, column, offset);
			}
			finally
			{
				this.UnPinBinds();
			}
			return result;
		}
		
		public virtual void _mysql_stmt_fetch_lengths(object prow, [In] int[] Lens)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		public virtual IntPtr _mysql_stmt_fetch_value_ptr(object pstmt, uint fieldnr)
		{
			throw new Exception(Borland.Delphi.Units.System.LoadResString(typeof(SysConst), "Borland.Vcl.SysConst:SAbstractError"));
		}
		
		/// <summary>
		/// Sets the read and write timeouts only for the cv3, cv410 and cv411 layouts; for cv4
		/// nothing happens. A timeout of 0 becomes 31536000 seconds (365 × 86400), and the same
		/// value is passed for both options.
		/// </summary>
		public  void SetTimeout(object pmysql, int Timeout)
		{
			if ((TClientStructVer.cv3 == this.ClientStructVer) || (TClientStructVer.cv410 == this.ClientStructVer) || (TClientStructVer.cv411 == this.ClientStructVer))
			{
				if (Timeout == 0)
					Timeout = 31536000;
				this.mysql_options(pmysql, TMySqlOption.MYSQL_OPT_READ_TIMEOUT, ref Timeout);
				this.mysql_options(pmysql, TMySqlOption.MYSQL_OPT_WRITE_TIMEOUT, ref Timeout);
			}
		}
		
		[Browsable(false)]
		public TClientStructVer ClientStructVer
		{
			get
			{
				TClientStructVer result;
				result = this.FClientStructVer;
				return result;
			}
		}
		
		[Browsable(false)]
		public string ClientVer
		{
			get
			{
				string result;
				result = this.FClientVer;
				return result;
			}
		}
		
		/// <summary>
		/// This static helper and those below it forward to the runtime's object helper, casting
		/// the class reference to DelphiClassRef.
		/// </summary>
		[TMethodAttribute(4)]
		public static string ClassName(MySQLAPIClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName((DelphiClassRef) Self);
		}
		
		[TMethodAttribute(4)]
		public static bool ClassNameIs(MySQLAPIClass Self, [In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs((DelphiClassRef) Self, Name);
		}
		
		[TMethodAttribute(4)]
		[return: TAliasTypeAttribute(typeof(DelphiClassRef))]
		public static DelphiClassRef ClassParent(MySQLAPIClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent((DelphiClassRef) Self);
		}
		
		[TMethodAttribute(4)]
		public static Type ClassInfo(MySQLAPIClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo((DelphiClassRef) Self);
		}
		
		[TMethodAttribute(4)]
		public static bool InheritsFrom(MySQLAPIClass Self, DelphiClassRef AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom((DelphiClassRef) Self, AClass);
		}
		
		[TMethodAttribute(4)]
		public static MemberInfo MethodAddress(MySQLAPIClass Self, [In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress((DelphiClassRef) Self, AName);
		}
		
		[TMethodAttribute(4)]
		public static string MethodName(MySQLAPIClass Self, MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName((DelphiClassRef) Self, ACode);
		}
		
		/// <summary>
		/// This instance helper and those below it pass this to the same runtime object helper.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress((object) this, AName);
		}
		
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free((object) this);
		}
		
		[return: TAliasTypeAttribute(typeof(DelphiClassRef))]
		public DelphiClassRef ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType((object) this);
		}
		
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Forces the MySqlApiUni type initializer to run before this class is first used.
		/// </summary>
		static TMySQLAPI()
		{
			RuntimeHelpers.RunClassConstructor(typeof(MySqlApiUni).TypeHandle);
		}
	}
}
