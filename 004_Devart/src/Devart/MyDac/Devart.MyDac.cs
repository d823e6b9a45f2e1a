/*
 * Adapts the abstract TMySQLAPI calls to a natively loaded MySQL client library. Most methods
 * unwrap the object handle with ObjToIntPtr, call the matching Client_* routine of MySqlApiUni,
 * and wrap the result back with IntPtrToObj or ToAnsiText. The library handle lives in hMySQLLib:
 * LoadMySQLLib sets it, CheckMySQLLib raises if loading fails, and FreeMySQLLib or Dispose
 * releases it. _mysql_stmt_execute builds native parameter bindings through DescribeParamBinding
 * and WriteParamValue, then executes the prepared statement and releases every buffer it made.
 */
namespace Devart.MyDac {
  [Borland.Delphi.TUnitNameAttribute("Devart.MyDac.MySqlApiUni")]
  public partial class TMySQLAPIClient : Devart.MyDac.TMySQLAPI, System.IDisposable {
    /// <summary>
    /// Copied into ErrorCode of the EOSError raised by CheckMySQLLib.
    /// </summary>
    protected internal uint FLastError;
    /// <summary>
    /// Handle from LoadLibrary. A positive value counts as loaded, and FreeMySQLLib sets it back to
    /// 0.
    /// </summary>
    protected internal int hMySQLLib;
    protected internal bool Disposed_;
    /// <summary>
    /// Disposed_ makes a second call a no-op, so the library is freed at most once through this
    /// path.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_) {
        if (LoadedMySQLLib()) FreeMySQLLib();
        Disposed_ = true;
      };
    }
    public override uint mysql_num_fields(object pres) {
      uint Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_num_fields(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pres));
      return Result;
    }
    public override object mysql_fetch_field_direct(object pres, uint fieldnr) {
      object Result;
      System.IntPtr Buffer;
      Buffer = Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pres);
      // Buffer is reused: it first holds the result handle and then the pointer to the field
      // description returned for fieldnr.
      Buffer = Devart.MyDac.Units.MySqlApiUni.Client_mysql_fetch_field_direct(Buffer, fieldnr);
      Result = Devart.MyDac.Units.MySqlApiUni.IntPtrToObj(Buffer);
      return Result;
    }
    public override uint mysql_field_count(object pmysql) {
      uint Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_field_count(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql));
      return Result;
    }
    public override long mysql_affected_rows(object pmysql) {
      long Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_affected_rows(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql));
      return Result;
    }
    public override long mysql_insert_id(object pmysql) {
      long Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_insert_id(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql));
      return Result;
    }
    public override uint mysql_errno(object pmysql) {
      uint Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_errno(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql));
      return Result;
    }
    public override Borland.Delphi.AnsiString mysql_error(object pmysql) {
      Borland.Delphi.AnsiString Result;
      Result.Data = Borland.Delphi.Units.System.ToAnsiText(Devart.MyDac.Units.MySqlApiUni.Client_mysql_error(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql)));
      return Result;
    }
    public override Borland.Delphi.AnsiString mysql_info(object pmysql) {
      Borland.Delphi.AnsiString Result;
      Result.Data = Borland.Delphi.Units.System.ToAnsiText(Devart.MyDac.Units.MySqlApiUni.Client_mysql_info(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql)));
      return Result;
    }
    public override uint mysql_thread_id(object pmysql) {
      uint Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_thread_id(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql));
      return Result;
    }
    public override Borland.Delphi.AnsiString mysql_character_set_name(object pmysql) {
      Borland.Delphi.AnsiString Result;
      Result.Data = Borland.Delphi.Units.System.ToAnsiText(Devart.MyDac.Units.MySqlApiUni.Client_mysql_character_set_name(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql)));
      return Result;
    }
    /// <summary>
    /// The caller's handle is passed through unchanged, and the native return value is wrapped as
    /// the new connection object.
    /// </summary>
    public override object mysql_init(object pmysql) {
      object Result = Devart.MyDac.Units.MySqlApiUni.IntPtrToObj(Devart.MyDac.Units.MySqlApiUni.Client_mysql_init(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql)));
      return Result;
    }
    public override int mysql_ssl_set(object pmysql, [System.Runtime.InteropServices.In]Borland.Delphi.AnsiString key, [System.Runtime.InteropServices.In]Borland.Delphi.AnsiString cert, [System.Runtime.InteropServices.In]Borland.Delphi.AnsiString ca, [System.Runtime.InteropServices.In]Borland.Delphi.AnsiString capath, [System.Runtime.InteropServices.In]Borland.Delphi.AnsiString cipher) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_ssl_set(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql), Borland.Delphi.Units.System.__n295aa26e710f203661a48328(key.Data), Borland.Delphi.Units.System.__n295aa26e710f203661a48328(cert.Data), Borland.Delphi.Units.System.__n295aa26e710f203661a48328(ca.Data), Borland.Delphi.Units.System.__n295aa26e710f203661a48328(capath.Data), Borland.Delphi.Units.System.__n295aa26e710f203661a48328(cipher.Data));
      return Result;
    }
    public override object mysql_real_connect(object pmysql, Borland.Delphi.AnsiString host, Borland.Delphi.AnsiString user, Borland.Delphi.AnsiString passwd, Borland.Delphi.AnsiString db, uint port, Borland.Delphi.AnsiString unix_socket, uint clientflag) {
      object Result = Devart.MyDac.Units.MySqlApiUni.IntPtrToObj(Devart.MyDac.Units.MySqlApiUni.Client_mysql_real_connect(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql), Borland.Delphi.Units.System.__n295aa26e710f203661a48328(host.Data), Borland.Delphi.Units.System.__n295aa26e710f203661a48328(user.Data), Borland.Delphi.Units.System.__n295aa26e710f203661a48328(passwd.Data), Borland.Delphi.Units.System.__n295aa26e710f203661a48328(db.Data), port, Borland.Delphi.Units.System.__n295aa26e710f203661a48328(unix_socket.Data), clientflag));
      return Result;
    }
    public override void mysql_close(object sock) {
      Devart.MyDac.Units.MySqlApiUni.Client_mysql_close(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(sock));
    }
    public override int mysql_select_db(object pmysql, [System.Runtime.InteropServices.In]Borland.Delphi.AnsiString db) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_select_db(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql), Borland.Delphi.Units.System.__n295aa26e710f203661a48328(db.Data));
      return Result;
    }
    public override int mysql_real_query(object pmysql, [System.Runtime.InteropServices.In]Borland.Delphi.AnsiString q, uint length) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_real_query(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql), Borland.Delphi.Units.System.__n295aa26e710f203661a48328(q.Data), length);
      return Result;
    }
    public override int mysql_kill(object pmysql, uint pid) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_kill(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql), pid);
      return Result;
    }
    public override int mysql_ping(object pmysql) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_ping(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql));
      return Result;
    }
    public override Borland.Delphi.AnsiString mysql_get_server_info(object pmysql) {
      Borland.Delphi.AnsiString Result;
      Result.Data = Borland.Delphi.Units.System.ToAnsiText(Devart.MyDac.Units.MySqlApiUni.Client_mysql_get_server_info(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql)));
      return Result;
    }
    public override Borland.Delphi.AnsiString mysql_get_client_info() {
      Borland.Delphi.AnsiString Result;
      Result.Data = Borland.Delphi.Units.System.ToAnsiText(Devart.MyDac.Units.MySqlApiUni.Client_mysql_get_client_info());
      return Result;
    }
    public override Borland.Delphi.AnsiString mysql_get_host_info(object pmysql) {
      Borland.Delphi.AnsiString Result;
      Result.Data = Borland.Delphi.Units.System.ToAnsiText(Devart.MyDac.Units.MySqlApiUni.Client_mysql_get_host_info(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql)));
      return Result;
    }
    public override object mysql_use_result(object pmysql) {
      object Result = Devart.MyDac.Units.MySqlApiUni.IntPtrToObj(Devart.MyDac.Units.MySqlApiUni.Client_mysql_use_result(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql)));
      return Result;
    }
    /// <summary>
    /// Integer form of the option call. The option enum is narrowed to a byte, and arg is passed by
    /// reference so the native side can read it in place.
    /// </summary>
    public override int mysql_options(object pmysql, Devart.MyDac.TMySqlOption option, ref int arg) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_options(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql), (byte)option, ref arg);
      return Result;
    }
    /// <summary>
    /// String form of the option call, routed to Client_mysql_options2 with the AnsiString
    /// argument.
    /// </summary>
    public override int mysql_options(object pmysql, Devart.MyDac.TMySqlOption option, [System.Runtime.InteropServices.In]Borland.Delphi.AnsiString arg) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_options2(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql), (byte)option, arg);
      return Result;
    }
    public override void mysql_free_result(object pres) {
      Devart.MyDac.Units.MySqlApiUni.Client_mysql_free_result(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pres));
    }
    public override object mysql_fetch_row(object pres) {
      object Result = Devart.MyDac.Units.MySqlApiUni.IntPtrToObj(Devart.MyDac.Units.MySqlApiUni.Client_mysql_fetch_row(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pres)));
      return Result;
    }
    public override object mysql_fetch_lengths(object pres) {
      object Result = Devart.MyDac.Units.MySqlApiUni.IntPtrToObj(Devart.MyDac.Units.MySqlApiUni.Client_mysql_fetch_lengths(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pres)));
      return Result;
    }
    public override int mysql_server_init(int argc, System.IntPtr argv, System.IntPtr groups) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_server_init(argc, argv, groups);
      return Result;
    }
    public override void mysql_server_end() {
      Devart.MyDac.Units.MySqlApiUni.Client_mysql_server_end();
    }
    public override object mysql_stmt_init(object pmysql) {
      // Unlike the other handle-returning calls, the native result is returned without
      // IntPtrToObj.
      object Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_init(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql));
      return Result;
    }
    public override int mysql_stmt_prepare(object pmysql, Borland.Delphi.AnsiString query, uint length) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_prepare(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql), query, length);
      return Result;
    }
    public override int mysql_stmt_execute(object pstmt) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_execute(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt));
      return Result;
    }
    public override uint mysql_stmt_param_count(object pstmt) {
      uint Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_param_count(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt));
      return Result;
    }
    public override byte mysql_stmt_bind_param(object pstmt, System.IntPtr bnd) {
      byte Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_bind_param(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt), bnd);
      return Result;
    }
    public override byte mysql_stmt_bind_result(object pstmt, System.IntPtr pbnd) {
      byte Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_bind_result(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt), pbnd);
      return Result;
    }
    public override uint mysql_stmt_field_count(object pstmt) {
      uint Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_field_count(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt));
      return Result;
    }
    public override byte mysql_stmt_close(object pstmt) {
      byte Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_close(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt));
      return Result;
    }
    public override byte mysql_stmt_free_result(object pstmt) {
      byte Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_free_result(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt));
      return Result;
    }
    public override uint mysql_stmt_errno(object pstmt) {
      uint Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_errno(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt));
      return Result;
    }
    public override Borland.Delphi.AnsiString mysql_stmt_error(object pstmt) {
      Borland.Delphi.AnsiString Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_error(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt));
      return Result;
    }
    public override int mysql_stmt_fetch(object pstmt) {
      // Statement fetch maps to Client_mysql_fetch, and fetch_column below maps to
      // Client_mysql_fetch_column.
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_fetch(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt));
      return Result;
    }
    public override int mysql_stmt_fetch_column(object pstmt, System.IntPtr bnd, uint column, uint offset) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_fetch_column(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt), bnd, column, offset);
      return Result;
    }
    public override byte mysql_stmt_send_long_data(object pstmt, uint param_number, Borland.Delphi.AnsiString data, uint length) {
      byte Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_send_long_data(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt), param_number, data, length);
      return Result;
    }
    public override object mysql_stmt_result_metadata(object pstmt) {
      object Result = Devart.MyDac.Units.MySqlApiUni.IntPtrToObj(Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_result_metadata(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt)));
      return Result;
    }
    public override object mysql_stmt_param_metadata(object pstmt) {
      object Result = Devart.MyDac.Units.MySqlApiUni.IntPtrToObj(Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_param_metadata(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt)));
      return Result;
    }
    public override long mysql_stmt_affected_rows(object pstmt) {
      long Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_stmt_affected_rows(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pstmt));
      return Result;
    }
    public override byte mysql_more_results(object pmysql) {
      byte Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_more_results(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql));
      return Result;
    }
    public override int mysql_next_result(object pmysql) {
      int Result = Devart.MyDac.Units.MySqlApiUni.Client_mysql_next_result(Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pmysql));
      return Result;
    }
    /// <summary>
    /// Binds Params to the prepared statement and executes it, returning 0 on success or the
    /// non-zero native code. The return type's slot counts as a result parameter and is not sent to
    /// the server.
    /// </summary>
    public override unsafe int _mysql_stmt_execute(object pstmt, Devart.Dac.TParamDescs Params, [System.Runtime.InteropServices.In]bool Unicode) {
      ParamBindContext WB = default(ParamBindContext);
      MYSQL_BIND[] I = null;
      System.Runtime.InteropServices.GCHandle l = default(System.Runtime.InteropServices.GCHandle);
      WB.Unicode = Unicode;
      int i, j, ex;
      System.IntPtr P, Strs;
      int ParCnt, skip;
      // A leading pdResult entry is skipped. With three descriptors and a result first, skip is 1,
      // so Params[1] and Params[2] fill I[0] and I[1].
      if ((Params.Count > 0) && (Params[0].GetParamType() == Devart.Dac.TParamDirection.pdResult))
        skip = 1;
      else
        skip = 0;
      // The statement's placeholder count must match the descriptors left after the skip. On a
      // mismatch, "Assertion failure" is passed to __na9e2653a6652c9751c5e0669.
      if ((int)mysql_stmt_param_count(pstmt) != Params.Count - skip) {
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669(@"Assertion failure", @"D:\Projects\Delphi\Dac\MySql\Source\MySqlApi.pas", 2380);
      }
      
      // The binding loops are sized by the server's count, so Params[i + skip] is read for i from
      // 0 to ParCnt - 1.
      ParCnt = (int)mysql_stmt_param_count(pstmt);
      WB.ParamBlock = System.IntPtr.Zero;
      Strs = System.IntPtr.Zero;
      try {
        // With no placeholders, binding is skipped and the statement is executed directly.
        // ParamBlock and Strs stay zero, and freeing a zero pointer with FreeHGlobal does nothing.
        if (ParCnt != 0) {
          {
            MYSQL_BIND[] Copy_I = I;
            int Copy_Count = ParCnt;
            if (ParCnt < 0) {
              Copy_Count = 0;
            };
            MYSQL_BIND[] CopyI = new MYSQL_BIND[Copy_Count];
            MYSQL_BIND[] ToI = CopyI;
            if (ParCnt > 0)
              if (Copy_I != null) {
                int srclen;
                if ((srclen = Copy_I.Length) > ParCnt) {
                  srclen = ParCnt;
                };
                if (srclen > 0) {
                  System.Array.Copy(Copy_I, ToI, srclen);
                }
              };
            I = CopyI;
          }
          ;
          // One byte per parameter holds the is_null flags that each binding points at through
          // PtrOffset(Strs, i).
          Strs = System.Runtime.InteropServices.Marshal.AllocHGlobal(ParCnt);
          // The binding array is pinned so its address stays fixed while the native library holds
          // it. It is unpinned in the finally block.
          l = System.Runtime.InteropServices.GCHandle.Alloc(I, System.Runtime.InteropServices.GCHandleType.Pinned);
          P = System.Runtime.InteropServices.Marshal.UnsafeAddrOfPinnedArrayElement(I, 0);
          // All binding fields are zeroed before DescribeParamBinding fills them.
          Devart.Dac.Units.MemUtils.FillChar(P, ParCnt * sizeof(MYSQL_BIND), (byte)0);
          {
            WB.ParamBlockSize = 0;
            {
              int stop = ParCnt - 1;
              i = 0;
              if (i <= stop)
                do {
                  // First pass: each call adds its slice size to WB.ParamBlockSize and leaves the
                  // slice offset in I[i].buffer.
                  DescribeParamBinding(ref WB, Params[i + skip], ref I[i], Devart.Dac.Units.CRFunctions.PtrOffset(Strs, i));
                  ++i;
                } while (!(i == stop + 1));
            }
          }
          // The block is allocated only after all sizes are known. It is then zeroed, so unwritten
          // bytes and null parameters read as zero.
          WB.ParamBlock = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)WB.ParamBlockSize);
          Devart.Dac.Units.MemUtils.FillChar(WB.ParamBlock, (int)WB.ParamBlockSize, (byte)0);
          {
            {
              int stop1 = ParCnt - 1;
              i = 0;
              if (i <= stop1)
                do {
                  // Second pass: offsets become addresses and values are written. This must follow
                  // the allocation above, because WriteParamValue adds the offsets to
                  // WB.ParamBlock.
                  WriteParamValue(ref WB, Params[i + skip], ref I[i]);
                  ++i;
                } while (!(i == stop1 + 1));
            }
          }
          // If binding fails, LastError is cleared and the code is returned early. The finally
          // block still releases everything.
          ex = _mysql_stmt_bind_param(pstmt, I);
          if (ex != 0) {
            Borland.Delphi.Units.System.LastError = null;
            return ex;
          }
        }
        // Executes while the block, indicators, pinned arrays and ANSI copies are all still alive,
        // because the native side reads them through the bindings.
        ex = mysql_stmt_execute(pstmt);
        if (ex != 0)
          Borland.Delphi.Units.System.LastError = null;
      } finally {
        // Cleanup runs on success, early return or exception. It frees the block, unpins the
        // binding array, frees the null flags, then releases every pinned value handle and every
        // ANSI string recorded during the second pass.
        System.Runtime.InteropServices.Marshal.FreeHGlobal(WB.ParamBlock);
        if (l.IsAllocated)
          l.Free();
        System.Runtime.InteropServices.Marshal.FreeHGlobal(Strs);
        {
          {
            int stop2 = (WB.ParamsGC != null ? WB.ParamsGC.Length : 0) - 1;
            i = 0;
            if (i <= stop2)
              do {
                Devart.Dac.Units.MemUtils.FreeGCHandle(WB.ParamsGC[i]);
                ++i;
              } while (!(i == stop2 + 1));
          }
        }
        {
          {
            int stop3 = (WB.ParamsStr != null ? WB.ParamsStr.Length : 0) - 1;
            j = 0;
            if (j <= stop3)
              do {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(WB.ParamsStr[j]);
                ++j;
              } while (!(j == stop3 + 1));
          }
        }
      }
      return ex;
    }
    /// <summary>
    /// Copies the current row's column lengths from the native array into Lens, which must already
    /// have exactly one entry per field or an exception is thrown.
    /// </summary>
    public override void _mysql_fetch_lengths(object pres, [System.Runtime.InteropServices.In]int[] Lens) {
      int i;
      System.IntPtr p;
      p = Devart.MyDac.Units.MySqlApiUni.ObjToIntPtr(pres);
      i = (int)Devart.MyDac.Units.MySqlApiUni.Client_mysql_num_fields(p);
      p = Devart.MyDac.Units.MySqlApiUni.Client_mysql_fetch_lengths(p);
      if ((Lens != null ? Lens.Length : 0) != i)
        throw new System.Exception(@"Invalid fields count");
      // The lengths are C unsigned longs: 4 bytes on Windows, pointer-sized on 64-bit Linux.
      int Size = System.Environment.OSVersion.Platform == System.PlatformID.Win32NT ? 4 : System.IntPtr.Size;
      // Each native value is read at its own width and stored as int. With three fields and 8-byte
      // lengths, values are read at offsets 0, 8 and 16 and truncated.
      for (int k = 0; k < i; k++)
        Lens[k] = Size == 8 ? (int)System.Runtime.InteropServices.Marshal.ReadInt64(p, k * 8) : System.Runtime.InteropServices.Marshal.ReadInt32(p, k * 4);
    }
    public override bool LoadedMySQLLib() {
      bool Result;
      Result = hMySQLLib > 0;
      return Result;
    }
    /// <summary>
    /// The library name comes from the ClientLibraryInfo object returned for this instance. A
    /// failed LoadLibrary leaves hMySQLLib non-positive, which CheckMySQLLib detects.
    /// </summary>
    public override void LoadMySQLLib() {
      if (!LoadedMySQLLib()) {
        string LibName;
        LibName = (Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TMySQLAPIClient.ClientLibraryInfo).GetLibraryName();
        hMySQLLib = Borland.Vcl.Units.Windows.LoadLibrary(LibName);
        LoadedMySQLLib();
      }
    }
    /// <summary>
    /// The native library is released first and base.FreeMySQLLib runs afterwards, even when
    /// nothing was loaded.
    /// </summary>
    public override void FreeMySQLLib() {
      if (hMySQLLib != 0) {
        Borland.Vcl.Units.Windows.FreeLibrary(hMySQLLib);
        hMySQLLib = 0;
      };
      
      base.FreeMySQLLib();
    }
    /// <summary>
    /// Attempts a load. If the library is still not loaded, it raises an EOSError naming the
    /// expected file and carrying FLastError. base.CheckMySQLLib runs only when loading succeeded.
    /// </summary>
    public override void CheckMySQLLib() {
      LoadMySQLLib();
      if (!LoadedMySQLLib()) {
        Borland.Vcl.EOSError Err;
        {
          string Copy_LibName = (Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as TMySQLAPIClient.ClientLibraryInfo).GetLibraryName();
          string material_2;
          material_2 = @"MySQL client library couldn't be loaded. Please place " + Copy_LibName + @" file to system folder (included to PATH) or to the folder with executable unit of main program.";
          Err = new Borland.Vcl.EOSError(material_2);
        }
        Err.ErrorCode = (int)FLastError;
        throw Err;
      };
      
      base.CheckMySQLLib();
    }
    /// <summary>
    /// Forces MySqlApiUni's static initialization to run before any member of this class is used.
    /// </summary>
    static TMySQLAPIClient() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MySqlApiUni).TypeHandle);
    }
    public TMySQLAPIClient() {
    }
  }
}
