/*
 * Sizes and fills the native MYSQL_BIND records that carry prepared-statement parameters, in two
 * passes driven by _mysql_stmt_execute. DescribeParamBinding runs once per parameter before any
 * value memory exists. It sets the null flag and the native buffer type, and reserves a slice of a
 * shared parameter block by storing the slice's offset in buffer and adding its size to
 * WB.ParamBlockSize. After the block is allocated, WriteParamValue runs once per parameter, turns
 * the offset into an address and writes the value. Strings, arrays and blobs can instead be
 * pointed at memory recorded in WB.ParamsStr, WB.ParamsGC or the blob, which the caller frees.
 */
namespace Devart.MyDac {
  public partial class TMySQLAPIClient {
    private static unsafe void DescribeParamBinding([System.Runtime.InteropServices.In]ref ParamBindContext WB, Devart.Dac.TParamDesc ParamDesc, ref MYSQL_BIND pBnd, System.IntPtr is_null) {
      // length stays zero, so the native side takes the value length from buffer_length.
      pBnd.length = System.IntPtr.Zero;
      // is_null points at this parameter's own byte in the caller's indicator block, so the flag
      // written next belongs to this parameter only.
      pBnd.is_null = is_null;
      if (ParamDesc.GetNull())
        System.Runtime.InteropServices.Marshal.WriteByte(pBnd.is_null, (byte)1);
      else
        System.Runtime.InteropServices.Marshal.WriteByte(pBnd.is_null, (byte)0);
      ushort ilen = ParamDesc.GetDataType();
      pBnd.buffer_type = Devart.MyDac.Units.MySqlApiUni.ConvertInternalTypeMySQLFormat(ilen);
      // At this stage buffer holds an offset into the not-yet-allocated parameter block, not an
      // address. WriteParamValue converts it with PtrOffset. For example, after two 4-byte
      // parameters the third gets offset 8.
      pBnd.buffer = (System.IntPtr)(long)(ulong)WB.ParamBlockSize;
      int VarType;
      string Str;
      switch (ilen) {
        case 0: case 13:
          // These types reserve nothing here. WriteParamValue points them at separately allocated
          // memory.
          pBnd.buffer_length = 0;
          WB.ParamBlockSize = WB.ParamBlockSize + pBnd.buffer_length;
          break;
        case 1: case 14: case 21: case 22: case 25: case 30:
          VarType = Borland.Vcl.Units.Variants.VarType(ParamDesc.Value);
          // Space in the block is reserved only for Unicode text that is neither a 0x2011 variant
          // nor a TBlob. A zero buffer_length here is what later keeps WriteParamValue out of its
          // UTF-8 branch and sends the value to separate memory instead.
          if (!WB.Unicode || (VarType == 0x2011) || (ParamDesc.Value is Devart.Dac.TBlob))
            pBnd.buffer_length = 0;
          else
            pBnd.buffer_length = (uint)(((Str = Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value)) != null ? Str.Length : 0) * 3);
          WB.ParamBlockSize = WB.ParamBlockSize + pBnd.buffer_length;
          break;
        case 2: case 10:
          pBnd.buffer_length = 1;
          WB.ParamBlockSize = WB.ParamBlockSize + pBnd.buffer_length;
          break;
        case 3: case 34:
          pBnd.buffer_length = 2;
          WB.ParamBlockSize = WB.ParamBlockSize + pBnd.buffer_length;
          break;
        case 4:
          pBnd.buffer_length = 4;
          WB.ParamBlockSize = WB.ParamBlockSize + pBnd.buffer_length;
          break;
        case 5:
          pBnd.buffer_length = 8;
          WB.ParamBlockSize = WB.ParamBlockSize + pBnd.buffer_length;
          break;
        case 6: case 7: case 8:
          // The date and time types share one slot the size of MYSQL_TIME, which WriteParamValue
          // fills with StructureToPtr.
          pBnd.buffer_length = (uint)sizeof(MYSQL_TIME);
          WB.ParamBlockSize = WB.ParamBlockSize + pBnd.buffer_length;
          break;
        case 9:
          pBnd.buffer_length = 4;
          WB.ParamBlockSize = WB.ParamBlockSize + pBnd.buffer_length;
          break;
        case 11: case 24:
          pBnd.buffer_length = 8;
          WB.ParamBlockSize = WB.ParamBlockSize + pBnd.buffer_length;
          break;
        case 27:
          // Codes 27 and 28 reserve fixed room for the decimal text that WriteParamValue writes
          // with its terminator.
          pBnd.buffer_length = 26;
          WB.ParamBlockSize = WB.ParamBlockSize + pBnd.buffer_length;
          break;
        case 28:
          pBnd.buffer_length = 78;
          WB.ParamBlockSize = WB.ParamBlockSize + pBnd.buffer_length;
          break;
        default:
          // Any type code without a case passes an "Invalid internal field type" message, with the
          // code in hex and decimal, to __na9e2653a6652c9751c5e0669.
          Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669(Borland.Vcl.Units.SysUtils.Format(@"Invalid internal field type $%X (%d)", new object[] {((object)(ilen)), ((object)(ilen))}), @"D:\Projects\Delphi\Dac\MySql\Source\MySqlApi.pas", 2190);
          break;
      }
    }
    /// <summary>
    /// Second pass. WB.ParamBlock must already be allocated and zeroed at WB.ParamBlockSize bytes.
    /// pBnd.buffer must still hold the offset stored by DescribeParamBinding for the same
    /// parameter.
    /// </summary>
    private static unsafe void WriteParamValue([System.Runtime.InteropServices.In]ref ParamBindContext WB, Devart.Dac.TParamDesc ParamDesc, ref MYSQL_BIND pBnd) {
      uint CopyLen;
      ushort ilen = ParamDesc.GetDataType();
      // Resolves the stored offset to an address inside the block. Null parameters stop after
      // this, so their slice keeps the zero bytes from the caller's fill.
      pBnd.buffer = Devart.Dac.Units.CRFunctions.PtrOffset(WB.ParamBlock, (int)pBnd.buffer);
      if (!ParamDesc.GetNull()) {
        int VarType = Borland.Vcl.Units.Variants.VarType(ParamDesc.Value);
        System.IntPtr buf;
        System.IntPtr buf2;
        Devart.Dac.TBlob blob;
        long Int64r;
        MYSQL_TIME tt;
        Borland.Delphi.AnsiString s;
        string ReadableWStr;
        string Str;
        // A non-zero buffer_length under Unicode means text space was reserved in the block, so
        // the value goes there as UTF-8.
        if (WB.Unicode && (pBnd.buffer_length > 0)) {
          ushort ilen2 = ParamDesc.GetDataType();
          switch (ilen2) {
            case 1: case 14: case 25: case 30:
              ReadableWStr = Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value);
              // One byte is added to the bound for the terminator that is written into the scratch
              // buffer.
              CopyLen = (uint)((((ReadableWStr != null ? ReadableWStr.Length : 0)) * 3) + 1);
              // WB.UTF8Buff is a scratch array shared by all parameters of one execution. It is
              // only replaced by a larger copy when the current one is too small, so it ends up as
              // large as the longest string needs.
              if (CopyLen > ((WB.UTF8Buff != null ? WB.UTF8Buff.Length : 0)))
                unsafe {
                  {
                    byte[] Copy_WB_UTF8Buff = WB.UTF8Buff;
                    uint Copy_Count = CopyLen;
                    // A bound that would be negative as an int gives an empty array rather than a
                    // failing allocation.
                    if ((int)CopyLen < 0) {
                      Copy_Count = 0;
                    };
                    byte[] CopyUTF8Buff = new byte[Copy_Count];
                    byte[] ToUTF8Buff = CopyUTF8Buff;
                    if ((int)CopyLen > 0)
                      if (Copy_WB_UTF8Buff != null) {
                        int srclen;
                        if ((srclen = Copy_WB_UTF8Buff.Length) > (int)CopyLen) {
                          srclen = (int)CopyLen;
                        };
                        if (srclen > 0) {
                          System.Array.Copy(Copy_WB_UTF8Buff, ToUTF8Buff, srclen);
                        }
                      };
                    WB.UTF8Buff = CopyUTF8Buff;
                  }
                }
              // GetBytes returns the real encoded length, which can be smaller than the reserved
              // Length * 3. That count becomes both the copy size and the final buffer_length.
              CopyLen = (uint)System.Text.Encoding.UTF8.GetBytes(ReadableWStr, 0, (ReadableWStr != null ? ReadableWStr.Length : 0), WB.UTF8Buff, 0);
              // The terminating zero is written to the scratch buffer only; the copy and
              // buffer_length exclude it, staying within the space reserved in the first pass.
              WB.UTF8Buff[CopyLen] = ((byte)0);
              System.Runtime.InteropServices.Marshal.Copy(WB.UTF8Buff, 0, pBnd.buffer, (int)CopyLen);
              pBnd.buffer_length = CopyLen;
              // Returns so the general switch below does not handle the value a second time.
              return;
            default:
              break;
          }
        }
        switch (ilen) {
          case 1: case 13: case 14: case 21: case 22: case 25: case 30:
            // A 0x2011 variant is bound in place: its data is pinned and buffer points at the
            // pinned object rather than at the block.
            if (VarType == 0x2011) {
              CopyLen = (uint)((WB.ParamsGC != null ? WB.ParamsGC.Length : 0));
              {
                nint[] Copy_WB_ParamsGC = WB.ParamsGC;
                // The list grows by one entry per array parameter.
                int Copy_Count = (int)(CopyLen + 1);
                nint[] CopyParamsGC = new nint[Copy_Count];
                nint[] ToParamsGC = CopyParamsGC;
                if (Copy_Count > 0)
                  if (Copy_WB_ParamsGC != null) {
                    int srclen;
                    if ((srclen = Copy_WB_ParamsGC.Length) > Copy_Count) {
                      srclen = Copy_Count;
                    };
                    if (srclen > 0) {
                      System.Array.Copy(Copy_WB_ParamsGC, ToParamsGC, srclen);
                    }
                  };
                WB.ParamsGC = CopyParamsGC;
              }
              // The handle is stored before its address is taken, so the caller's cleanup loop
              // frees it even if a later step fails.
              WB.ParamsGC[CopyLen] = Devart.Dac.Units.MemUtils.AllocGCHandle(ParamDesc.Value, true);
              buf2 = Devart.Dac.Units.MemUtils.GetAddrOfPinnedObject(WB.ParamsGC[CopyLen]);
              // The length is the element count of dimension 1: bounds 0..9 give 10.
              CopyLen = (uint)(Borland.Vcl.Units.Variants.VarArrayHighBound(ParamDesc.Value, 1) - Borland.Vcl.Units.Variants.VarArrayLowBound(ParamDesc.Value, 1) + 1);
              pBnd.buffer = buf2;
              pBnd.buffer_length = CopyLen;
            } else if (ParamDesc.Value is Devart.Dac.TBlob) {
              if (ParamDesc.Value == null) {
                Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669(@"Assertion failure", @"D:\Projects\Delphi\Dac\MySql\Source\MySqlApi.pas", 2257);
              };
              blob = ParamDesc.Value as Devart.Dac.TBlob;
              // Defrag is called before the first piece is read, and the data is then taken as
              // starting right after that piece's header. An empty blob with no piece binds a zero
              // pointer with its Size.
              blob.Defrag();
              pBnd.buffer_length = blob.Size;
              if ((System.IntPtr)blob.FirstPiece() == System.IntPtr.Zero) {
                pBnd.buffer = System.IntPtr.Zero;
              } else {
                pBnd.buffer = Devart.Dac.Units.CRFunctions.PtrOffset((System.IntPtr)blob.FirstPiece(), sizeof(Devart.Dac.TPieceHeader));
              };
            } else {
              CopyLen = (uint)((WB.ParamsStr != null ? WB.ParamsStr.Length : 0));
              {
                nint[] Copy_WB_ParamsStr = WB.ParamsStr;
                int Copy_Count = (int)(CopyLen + 1);
                nint[] CopyParamsStr = new nint[Copy_Count];
                nint[] ToParamsStr = CopyParamsStr;
                if (Copy_Count > 0)
                  if (Copy_WB_ParamsStr != null) {
                    int srclen;
                    if ((srclen = Copy_WB_ParamsStr.Length) > Copy_Count) {
                      srclen = Copy_Count;
                    };
                    if (srclen > 0) {
                      System.Array.Copy(Copy_WB_ParamsStr, ToParamsStr, srclen);
                    }
                  };
                WB.ParamsStr = CopyParamsStr;
              }
              // The ANSI copy is recorded in WB.ParamsStr so the caller frees it with FreeHGlobal
              // after execution.
              WB.ParamsStr[CopyLen] = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value));
              pBnd.buffer = WB.ParamsStr[CopyLen];
              // buffer_length is the string's length in characters, so the unmanaged copy's
              // terminator is not sent.
              CopyLen = (uint)(((Str = Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value)) != null ? Str.Length : 0));
              pBnd.buffer_length = CopyLen;
            }
            break;
          default:
            // Fixed-size types write straight into their slice of the block at the address
            // resolved above.
            buf = pBnd.buffer;
            switch (ilen) {
              case 2:
                System.Runtime.InteropServices.Marshal.WriteByte(buf, (byte)Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value));
                break;
              case 3:
                System.Runtime.InteropServices.Marshal.WriteInt16(buf, (short)Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value));
                break;
              case 4:
                System.Runtime.InteropServices.Marshal.WriteInt32(buf, Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value));
                break;
              case 5:
                // The double's raw bits are stored as an Int64, which fills the 8-byte slot with
                // the IEEE representation.
                System.Runtime.InteropServices.Marshal.WriteInt64(buf, System.BitConverter.DoubleToInt64Bits(Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value)));
                break;
              case 6: case 7: case 8:
                tt = Devart.MyDac.Units.MyCallUni.DateTimeToMYSQL_TIME(Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value));
                System.Runtime.InteropServices.Marshal.StructureToPtr(tt, buf, false);
                break;
              case 9:
                // The value is narrowed to 16 bits and then widened to fill the 4-byte slot.
                System.Runtime.InteropServices.Marshal.WriteInt32(buf, ((int)((ushort)Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value))));
                break;
              case 10:
                // Negating the 0/1 result gives 0 for false, and -1 cast to a byte, 255, for true.
                System.Runtime.InteropServices.Marshal.WriteByte(buf, (byte)-((Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value) ? 1 : 0)));
                break;
              case 11: case 24:
                Int64r = Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value);
                System.Runtime.InteropServices.Marshal.WriteInt64(buf, Int64r);
                break;
              case 27: case 28:
                s.Data = Borland.Delphi.Units.System.ToAnsiText(Devart.MyDac.Units.MySqlApiUni.BCDParamDescToStr(ParamDesc));
                CopyLen = (uint)((s.Data != null ? s.Data.Length : 0));
                // One byte more than the text length is copied so the terminator lands in the
                // slot, while buffer_length excludes it.
                Devart.Dac.Units.MemUtils.CopyBufferAnsi(s, buf, (int)(CopyLen + 1));
                pBnd.buffer_length = CopyLen;
                break;
              case 34:
                // The value is narrowed to a byte and written into the 2-byte slot reserved for
                // codes 3 and 34.
                System.Runtime.InteropServices.Marshal.WriteInt16(buf, (short)((byte)Borland.Vcl.VariantHelper.op_Implicit(ParamDesc.Value)));
                break;
              default:
                Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669(Borland.Vcl.Units.SysUtils.Format(@"Invalid internal field type $%X (%d)", new object[] {((object)(ilen)), ((object)(ilen))}), @"D:\Projects\Delphi\Dac\MySql\Source\MySqlApi.pas", 2359);
                break;
            }
            break;
        }
      }
    }
  }
}
