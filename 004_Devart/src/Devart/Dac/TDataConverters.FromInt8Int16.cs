/*
 * Converts one 8- or 16-bit integer, signed or unsigned, read from unmanaged memory at Source into
 * another representation written at Dest, plus one helper that turns a raw SQL timestamp into a
 * TTimeStamp. Every public converter shares one signature (heap, source pointer, length and scale,
 * destination pointer, length and scale, error flag), so any of them can be called the same way.
 * Numeric converters read and write Dest directly. Narrowing ones test the bits that cannot fit,
 * throw EDataTypeMappingError unless IgnoreConvertErrors is set, and otherwise write the nearest
 * bound of the target type. String, BCD, FMTBCD and byte-array targets format or copy the value
 * and hand it to the shared Internal* writers with ConverterContext.Default.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
	public partial class TDataConverters
	{
        /// <summary>
        /// Copies exactly sizeof(TSQLTimeStamp) bytes from Source into a managed buffer, rebuilds
        /// the struct with FromBytes, then converts it to TDateTime and from that to TTimeStamp.
        /// Source must point to at least that many readable bytes.
        /// </summary>
        protected internal static unsafe void InternalSQLTimeStampToTimeStamp(TDataConverters.ConverterContext Self, IntPtr Source, out Borland.Vcl.TTimeStamp Value)
		{
			Borland.Vcl.TSQLTimeStamp TimeStamp;
			System.Byte[] Buffer = new System.Byte[sizeof(Borland.Vcl.TSQLTimeStamp)];
			Marshal.Copy(Source, Buffer, 0, sizeof(Borland.Vcl.TSQLTimeStamp));
			TimeStamp = Borland.Vcl.TSQLTimeStamp.FromBytes(Buffer);
			// The TDateTime step bridges the two timestamp types: SQLTimeStampToDateTime produces
			// the TDateTime, and DateTimeToTimeStamp splits it into the TTimeStamp result.
			Value = (Borland.Vcl.TTimeStamp) Borland.Vcl.Units.SysUtils.DateTimeToTimeStamp(Borland.Vcl.Units.SqlTimSt.SQLTimeStampToDateTime(TimeStamp));
		}
		
		/// <summary>
		/// Same-type copy of one byte; lengths, scales, heap and error flag are not read, and no
		/// range check is needed because the type does not change.
		/// </summary>
		public static void CopyByte(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteByte(Dest, Marshal.ReadByte(Source));
		}
		
		/// <summary>
		/// Copies two bytes as one Int16; like the other Copy* methods it only moves bits.
		/// </summary>
		public static void CopyInt16(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt16(Dest, Marshal.ReadInt16(Source));
		}
		
		/// <summary>
		/// Copies four bytes as one Int32.
		/// </summary>
		public static void CopyInt32(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt32(Dest, Marshal.ReadInt32(Source));
		}
		
		/// <summary>
		/// Copies eight bytes as one Int64.
		/// </summary>
		public static void CopyInt64(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt64(Dest, Marshal.ReadInt64(Source));
		}
		
		/// <summary>
		/// Copies one pointer-sized value, four or eight bytes depending on the process bitness;
		/// only the address moves, not the memory it refers to.
		/// </summary>
		public static void CopyPtr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteIntPtr(Dest, Marshal.ReadIntPtr(Source));
		}
		
		/// <summary>
		/// Bit 0x80 is the sign bit of the source byte, so any byte with it set is a negative Int8
		/// with no UInt8 equivalent. For example, 0xFE is -2 and fails, while 0x7F is 127 and is
		/// copied unchanged.
		/// </summary>
		public static void Int8ToUInt8(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Byte v = Marshal.ReadByte(Source);
			if ((v & 0x80) != 0)
			{ 
				// With the flag clear the method throws before anything is written, so Dest keeps
				// its previous contents.
				if (!IgnoreConvertErrors)
					throw Devart.Dac.EDataTypeMappingError.CreateFmt(Devart.Dac.EDataMappingError.MappingErrorKind.OutOfRange, "Value is out of range: %s", new object[] { Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) (System.SByte) v) });
				// When errors are ignored, a negative source saturates to 0, the lowest UInt8
				// value.
				Marshal.WriteByte(Dest, 0);
			}
			else
			{ 
				Marshal.WriteByte(Dest, v);
			}
		}
		
		/// <summary>
		/// The SByte cast sign-extends, so 0xFF becomes -1 (0xFFFF) and not 255. Every Int8 fits in
		/// Int16, so there is no range check.
		/// </summary>
		public static void Int8ToInt16(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt16(Dest, (System.Int16) (System.SByte) Marshal.ReadByte(Source));
		}
		
		/// <summary>
		/// Same sign test as Int8ToUInt8; a negative value throws or becomes 0, and 0..127 widens
		/// unchanged.
		/// </summary>
		public static void Int8ToUInt16(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Byte v = Marshal.ReadByte(Source);
			if ((v & 0x80) != 0)
			{ 
				if (!IgnoreConvertErrors)
					throw Devart.Dac.EDataTypeMappingError.CreateFmt(Devart.Dac.EDataMappingError.MappingErrorKind.OutOfRange, "Value is out of range: %s", new object[] { Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) (System.SByte) v) });
				Marshal.WriteInt16(Dest, 0);
			}
			else
			{ 
				// Only 0..127 reaches this line, so widening the byte gives the same number as the
				// signed value.
				Marshal.WriteInt16(Dest, v);
			}
		}
		
		/// <summary>
		/// Sign-extends to 32 bits, so -128 (0x80) becomes 0xFFFFFF80.
		/// </summary>
		public static void Int8ToInt32(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt32(Dest, (System.Int32) (System.SByte) Marshal.ReadByte(Source));
		}
		
		/// <summary>
		/// Negative Int8 values throw or become a 32-bit 0; 0..127 widens unchanged.
		/// </summary>
		public static void Int8ToUInt32(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Byte v = Marshal.ReadByte(Source);
			if ((v & 0x80) != 0)
			{ 
				if (!IgnoreConvertErrors)
					throw Devart.Dac.EDataTypeMappingError.CreateFmt(Devart.Dac.EDataMappingError.MappingErrorKind.OutOfRange, "Value is out of range: %s", new object[] { Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) (System.SByte) v) });
				Marshal.WriteInt32(Dest, 0);
			}
			else
			{ 
				Marshal.WriteInt32(Dest, v);
			}
		}
		
		/// <summary>
		/// Sign-extends to 64 bits; every Int8 fits, so no check is needed.
		/// </summary>
		public static void Int8ToInt64(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt64(Dest, (System.Int64) (System.SByte) Marshal.ReadByte(Source));
		}
		
		/// <summary>
		/// The Float destination is written as an eight-byte IEEE 754 double. DoubleToInt64Bits
		/// gives its bit pattern so WriteInt64 can store the exact eight bytes; -3 becomes the
		/// double -3.0.
		/// </summary>
		public static void Int8ToFloat(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Double v = (System.SByte) Marshal.ReadByte(Source);
			Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits(v));
		}
		
		/// <summary>
		/// The integer is multiplied by 10000 before InternalWriteBCD, so that writer receives the
		/// value scaled by four decimal digits. For example, -5 is passed as -50000; the extremes,
		/// -1280000 and 1270000, easily fit Int32.
		/// </summary>
		public static void Int8ToBCD(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Int32 v = (System.SByte) Marshal.ReadByte(Source) * 10000;
			Devart.Dac.TDataConverters.InternalWriteBCD(TDataConverters.ConverterContext.Default, Dest, DestLen, DestScale, v, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Builds the FMTBCD through decimal text: the signed value is formatted with IntToStr (-7
		/// gives "-7"), parsed by StrToBcd, normalized, and written with the destination length and
		/// scale. The TBcd made by __Initialize__ is replaced by the StrToBcd result.
		/// </summary>
		public static void Int8ToFMTBCD(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Int32 v; 
			Borland.Vcl.TBcd vv = new Borland.Vcl.TBcd(); vv.__Initialize__();
			v = (System.SByte) Marshal.ReadByte(Source);
			vv = Borland.Vcl.Units.FMTBcd.StrToBcd(Borland.Vcl.Units.SysUtils.IntToStr(v));
			vv.Normalize();
			Devart.Dac.TDataConverters.InternalWriteFMTBCD(TDataConverters.ConverterContext.Default, Dest, vv, DestLen, DestScale, IgnoreConvertErrors); 
		}
		
		/// <summary>
		/// The boolean target is written as 16 bits holding the sign-extended source, so any
		/// nonzero byte gives a nonzero result. For example, 0x80 is stored as 0xFF80.
		/// </summary>
		public static void Int8ToBool(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt16(Dest, (System.Int16) (System.SByte) Marshal.ReadByte(Source));
		}
		
		/// <summary>
		/// InternalInt8ToStr formats the signed value, ToAnsiText turns the .NET string into ANSI
		/// text inside an AnsiString, and InternalWriteAStr stores it at Dest, bounded by DestLen.
		/// </summary>
		public static void Int8ToAStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalInt8ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Borland.Delphi.AnsiString vv = new Borland.Delphi.AnsiString();
			vv.Data = Borland.Delphi.Units.System.ToAnsiText(v);
			Devart.Dac.TDataConverters.InternalWriteAStr(TDataConverters.ConverterContext.Default, vv, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Same formatting as Int8ToAStr, but the .NET string goes straight to the wide-string
		/// writer with no ANSI step.
		/// </summary>
		public static void Int8ToWStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalInt8ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Devart.Dac.TDataConverters.InternalWriteWStr(TDataConverters.ConverterContext.Default, v, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Like Int8ToAStr, but the Ext writer also receives StringHeap. The Ext* converters in
		/// this group are the ones that pass the heap on.
		/// </summary>
		public static void Int8ToExtAStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalInt8ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Borland.Delphi.AnsiString vv = new Borland.Delphi.AnsiString();
			vv.Data = Borland.Delphi.Units.System.ToAnsiText(v);
			Devart.Dac.TDataConverters.InternalWriteExtAStr(TDataConverters.ConverterContext.Default, StringHeap, vv, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Wide-string counterpart of Int8ToExtAStr; the formatted text and StringHeap go to
		/// InternalWriteExtWStr.
		/// </summary>
		public static void Int8ToExtWStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalInt8ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Devart.Dac.TDataConverters.InternalWriteExtWStr(TDataConverters.ConverterContext.Default, StringHeap, v, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Copies the raw source byte as binary. The size is fixed at 1 from the source type, and
		/// SourceLen is not consulted.
		/// </summary>
		public static void Int8ToBytes(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Devart.Dac.TDataConverters.InternalCopyToBytes(TDataConverters.ConverterContext.Default, Source, 1, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Varying-length binary copy of the single source byte, bounded by DestLen.
		/// </summary>
		public static void Int8ToVarBytes(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Devart.Dac.TDataConverters.InternalCopyToVarBytes(TDataConverters.ConverterContext.Default, Source, 1, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Heap-backed varying binary copy of the single source byte; StringHeap is passed through
		/// to the writer.
		/// </summary>
		public static void Int8ToExtVarBytes(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Devart.Dac.TDataConverters.InternalCopyToExtVarBytes(TDataConverters.ConverterContext.Default, StringHeap, Source, 1, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Values 128..255 have bit 0x80 set and exceed Int8's maximum of 127. They throw, or
		/// saturate to 127 when errors are ignored; 0..127 is copied as is.
		/// </summary>
		public static void UInt8ToInt8(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Byte v = Marshal.ReadByte(Source);
			if ((v & 0x80) != 0)
			{ 
				if (!IgnoreConvertErrors)
					throw Devart.Dac.EDataTypeMappingError.CreateFmt(Devart.Dac.EDataMappingError.MappingErrorKind.OutOfRange, "Value is out of range: %s", new object[] { Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) (System.SByte) v) });
				Marshal.WriteByte(Dest, 127);
			}
			else
			{ 
				Marshal.WriteByte(Dest, v);
			}
		}
		
		/// <summary>
		/// The byte is zero-extended (the UInt64 step keeps 0..255 non-negative), so 0xFF becomes
		/// 255, unlike Int8ToInt16 where it becomes -1. Every UInt8 fits, so there is no check.
		/// </summary>
		public static void UInt8ToInt16(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt16(Dest, (System.Int16) (System.UInt64) Marshal.ReadByte(Source));
		}
		
		/// <summary>
		/// Produces the same 16 bits as UInt8ToInt16; 0..255 is valid in both target types.
		/// </summary>
		public static void UInt8ToUInt16(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt16(Dest, (System.Int16) (System.UInt64) Marshal.ReadByte(Source));
		}
		
		/// <summary>
		/// Zero-extends to 32 bits; 200 stays 200.
		/// </summary>
		public static void UInt8ToInt32(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt32(Dest, (System.Int32) (System.UInt64) Marshal.ReadByte(Source));
		}
		
		/// <summary>
		/// Zero-extends to 32 bits, the same bits as UInt8ToInt32.
		/// </summary>
		public static void UInt8ToUInt32(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt32(Dest, (System.Int32) (System.UInt64) Marshal.ReadByte(Source));
		}
		
		/// <summary>
		/// Zero-extends to 64 bits.
		/// </summary>
		public static void UInt8ToInt64(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt64(Dest, (System.Int64) (System.UInt64) Marshal.ReadByte(Source));
		}
		
		/// <summary>
		/// Stores 0..255 as the bit pattern of an eight-byte double, the same way Int8ToFloat does.
		/// </summary>
		public static void UInt8ToFloat(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Double v = (System.UInt64) Marshal.ReadByte(Source);
			Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits(v));
		}
		
		/// <summary>
		/// The multiplication by 10000u is unsigned, so the largest result is 255 × 10000 =
		/// 2550000. It is widened through UInt64 to Int64 for InternalWriteBCD without changing
		/// sign.
		/// </summary>
		public static void UInt8ToBCD(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.UInt32 v = Marshal.ReadByte(Source) * 10000u;
			Devart.Dac.TDataConverters.InternalWriteBCD(TDataConverters.ConverterContext.Default, Dest, DestLen, DestScale, (System.Int64) ((System.UInt64) v), IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Same text route as Int8ToFMTBCD, but the byte is read unsigned, so 200 formats as "200".
		/// </summary>
		public static void UInt8ToFMTBCD(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Int32 v; 
			Borland.Vcl.TBcd vv = new Borland.Vcl.TBcd(); vv.__Initialize__();
			v = Marshal.ReadByte(Source);
			vv = Borland.Vcl.Units.FMTBcd.StrToBcd(Borland.Vcl.Units.SysUtils.IntToStr(v));
			vv.Normalize();
			Devart.Dac.TDataConverters.InternalWriteFMTBCD(TDataConverters.ConverterContext.Default, Dest, vv, DestLen, DestScale, IgnoreConvertErrors); 
		}
		
		/// <summary>
		/// Writes the zero-extended byte as a 16-bit boolean, so any nonzero source gives a nonzero
		/// result.
		/// </summary>
		public static void UInt8ToBool(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt16(Dest, (System.Int16) (System.UInt64) Marshal.ReadByte(Source));
		}
		
		/// <summary>
		/// Uses InternalUInt8ToStr, so the text is the unsigned value, then converts it to ANSI and
		/// writes it bounded by DestLen.
		/// </summary>
		public static void UInt8ToAStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalUInt8ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Borland.Delphi.AnsiString vv = new Borland.Delphi.AnsiString();
			vv.Data = Borland.Delphi.Units.System.ToAnsiText(v);
			Devart.Dac.TDataConverters.InternalWriteAStr(TDataConverters.ConverterContext.Default, vv, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Unsigned text written through the wide-string writer.
		/// </summary>
		public static void UInt8ToWStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalUInt8ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Devart.Dac.TDataConverters.InternalWriteWStr(TDataConverters.ConverterContext.Default, v, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Unsigned text converted to ANSI and written through the heap-backed writer with
		/// StringHeap.
		/// </summary>
		public static void UInt8ToExtAStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalUInt8ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Borland.Delphi.AnsiString vv = new Borland.Delphi.AnsiString();
			vv.Data = Borland.Delphi.Units.System.ToAnsiText(v);
			Devart.Dac.TDataConverters.InternalWriteExtAStr(TDataConverters.ConverterContext.Default, StringHeap, vv, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Unsigned text written through the heap-backed wide-string writer.
		/// </summary>
		public static void UInt8ToExtWStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalUInt8ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Devart.Dac.TDataConverters.InternalWriteExtWStr(TDataConverters.ConverterContext.Default, StringHeap, v, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Raw one-byte binary copy, identical to the Int8 version because only bits move.
		/// </summary>
		public static void UInt8ToBytes(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Devart.Dac.TDataConverters.InternalCopyToBytes(TDataConverters.ConverterContext.Default, Source, 1, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Varying-length binary copy of the one source byte.
		/// </summary>
		public static void UInt8ToVarBytes(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Devart.Dac.TDataConverters.InternalCopyToVarBytes(TDataConverters.ConverterContext.Default, Source, 1, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Heap-backed varying binary copy of the one source byte.
		/// </summary>
		public static void UInt8ToExtVarBytes(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Devart.Dac.TDataConverters.InternalCopyToExtVarBytes(TDataConverters.ConverterContext.Default, StringHeap, Source, 1, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// The value is examined as raw UInt16 bits. It fits Int8 exactly when its top nine bits
		/// (mask 0xFF80) are all zero (0..127) or all one (-128..-1). For example, 300 is 0x012C,
		/// masks to 0x0100 and fails; -100 is 0xFF9C, masks to 0xFF80 and passes.
		/// </summary>
		public static void Int16ToInt8(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.UInt16 v = (System.UInt16) Marshal.ReadInt16(Source);
			if ((v & 0xff80) != 0 && (v & 0xff80) != 0xff80)
			{ 
				if (!IgnoreConvertErrors)
					throw Devart.Dac.EDataTypeMappingError.CreateFmt(Devart.Dac.EDataMappingError.MappingErrorKind.OutOfRange, "Value is out of range: %s", new object[] { Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) (System.Int16) v) });
				// When errors are ignored, the sign bit chooses the bound: positives such as 300
				// become 127, and negatives such as -200 (0xFF38) become 0x80, which is -128 as
				// Int8.
				if ((0x8000 & v) == 0)
				{ 
					Marshal.WriteByte(Dest, 127);
				}
				else
				{ 
					Marshal.WriteByte(Dest, 0x80);
				}
			}
			else
			{ 
				// Keeping only the low byte preserves the value, because the upper bits were pure
				// sign extension; 0xFF9C becomes 0x9C, which is -100.
				Marshal.WriteByte(Dest, (System.Byte) v);
			}
		}
		
		/// <summary>
		/// Fits UInt8 only when the high byte is zero, i.e. 0..255; every negative value has high
		/// bits set and fails. When ignored, 256 becomes 255 and -1 (0xFFFF) becomes 0, chosen by
		/// the sign bit.
		/// </summary>
		public static void Int16ToUInt8(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.UInt16 v = (System.UInt16) Marshal.ReadInt16(Source);
			if ((v & 0xff00) != 0)
			{ 
				if (!IgnoreConvertErrors)
					throw Devart.Dac.EDataTypeMappingError.CreateFmt(Devart.Dac.EDataMappingError.MappingErrorKind.OutOfRange, "Value is out of range: %s", new object[] { Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) (System.Int16) v) });
				if ((0x8000 & v) == 0)
				{ 
					Marshal.WriteByte(Dest, 255);
				}
				else
				{ 
					Marshal.WriteByte(Dest, 0);
				}
			}
			else
			{ 
				Marshal.WriteByte(Dest, (System.Byte) v);
			}
		}
		
		/// <summary>
		/// Only negative values (bit 15 set) fail; they throw or become 0, and 0..32767 keeps the
		/// same bits.
		/// </summary>
		public static void Int16ToUInt16(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.UInt16 v = (System.UInt16) Marshal.ReadInt16(Source);
			if ((0x8000 & v) != 0)
			{ 
				if (!IgnoreConvertErrors)
					throw Devart.Dac.EDataTypeMappingError.CreateFmt(Devart.Dac.EDataMappingError.MappingErrorKind.OutOfRange, "Value is out of range: %s", new object[] { Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) (System.Int16) v) });
				Marshal.WriteInt16(Dest, 0);
			}
			else
			{ 
				Marshal.WriteInt16(Dest, (System.Int16) v);
			}
		}
		
		/// <summary>
		/// Implicit widening sign-extends, so -1 becomes 0xFFFFFFFF; every Int16 fits Int32.
		/// </summary>
		public static void Int16ToInt32(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt32(Dest, Marshal.ReadInt16(Source));
		}
		
		/// <summary>
		/// Negative values throw or become a 32-bit 0. Otherwise Source is read again and cast to
		/// UInt16, so the zero-extended 0..32767 is written.
		/// </summary>
		public static void Int16ToUInt32(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.UInt16 v = (System.UInt16) Marshal.ReadInt16(Source);
			if ((0x8000 & v) != 0)
			{ 
				if (!IgnoreConvertErrors)
					throw Devart.Dac.EDataTypeMappingError.CreateFmt(Devart.Dac.EDataMappingError.MappingErrorKind.OutOfRange, "Value is out of range: %s", new object[] { Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) (System.Int16) v) });
				Marshal.WriteInt32(Dest, 0);
			}
			else
			{ 
				Marshal.WriteInt32(Dest, (System.UInt16) Marshal.ReadInt16(Source));
			}
		}
		
		/// <summary>
		/// Sign-extending widen to 64 bits; every Int16 fits.
		/// </summary>
		public static void Int16ToInt64(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt64(Dest, Marshal.ReadInt16(Source));
		}
		
		/// <summary>
		/// Stores the signed value as the bit pattern of an eight-byte double.
		/// </summary>
		public static void Int16ToFloat(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Double v = Marshal.ReadInt16(Source);
			Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits(v));
		}
		
		/// <summary>
		/// Scales by 10000 as in Int8ToBCD. The extremes, -327680000 and 327670000, stay within
		/// Int32, so the product cannot overflow.
		/// </summary>
		public static void Int16ToBCD(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Int32 v = (System.Int16) Marshal.ReadInt16(Source) * 10000;
			Devart.Dac.TDataConverters.InternalWriteBCD(TDataConverters.ConverterContext.Default, Dest, DestLen, DestScale, v, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Formats the signed 16-bit value as decimal text, parses it into a TBcd, normalizes it,
		/// and writes it with the destination length and scale.
		/// </summary>
		public static void Int16ToFMTBCD(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.Int16 v; 
			Borland.Vcl.TBcd vv = new Borland.Vcl.TBcd(); vv.__Initialize__();
			v = Marshal.ReadInt16(Source);
			vv = Borland.Vcl.Units.FMTBcd.StrToBcd(Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) v));
			vv.Normalize();
			Devart.Dac.TDataConverters.InternalWriteFMTBCD(TDataConverters.ConverterContext.Default, Dest, vv, DestLen, DestScale, IgnoreConvertErrors); 
		}
		
		/// <summary>
		/// Copies the 16 bits unchanged into the 16-bit boolean slot, so any nonzero value stays
		/// nonzero.
		/// </summary>
		public static void Int16ToBool(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt16(Dest, Marshal.ReadInt16(Source));
		}
		
		/// <summary>
		/// InternalInt16ToStr formats the signed value, which is then converted to ANSI and written
		/// bounded by DestLen.
		/// </summary>
		public static void Int16ToAStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalInt16ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Borland.Delphi.AnsiString vv = new Borland.Delphi.AnsiString();
			vv.Data = Borland.Delphi.Units.System.ToAnsiText(v);
			Devart.Dac.TDataConverters.InternalWriteAStr(TDataConverters.ConverterContext.Default, vv, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Signed text written through the wide-string writer.
		/// </summary>
		public static void Int16ToWStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalInt16ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Devart.Dac.TDataConverters.InternalWriteWStr(TDataConverters.ConverterContext.Default, v, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Signed text converted to ANSI and written through the heap-backed writer with
		/// StringHeap.
		/// </summary>
		public static void Int16ToExtAStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalInt16ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Borland.Delphi.AnsiString vv = new Borland.Delphi.AnsiString();
			vv.Data = Borland.Delphi.Units.System.ToAnsiText(v);
			Devart.Dac.TDataConverters.InternalWriteExtAStr(TDataConverters.ConverterContext.Default, StringHeap, vv, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Signed text written through the heap-backed wide-string writer.
		/// </summary>
		public static void Int16ToExtWStr(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.String v;
			Devart.Dac.TDataConverters.InternalInt16ToStr(TDataConverters.ConverterContext.Default, Source, out v, IgnoreConvertErrors);
			Devart.Dac.TDataConverters.InternalWriteExtWStr(TDataConverters.ConverterContext.Default, StringHeap, v, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Copies the two raw source bytes in memory order as binary; the size is fixed at 2 from
		/// the source type.
		/// </summary>
		public static void Int16ToBytes(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Devart.Dac.TDataConverters.InternalCopyToBytes(TDataConverters.ConverterContext.Default, Source, 2, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Varying-length binary copy of the two source bytes.
		/// </summary>
		public static void Int16ToVarBytes(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Devart.Dac.TDataConverters.InternalCopyToVarBytes(TDataConverters.ConverterContext.Default, Source, 2, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// Heap-backed varying binary copy of the two source bytes.
		/// </summary>
		public static void Int16ToExtVarBytes(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Devart.Dac.TDataConverters.InternalCopyToExtVarBytes(TDataConverters.ConverterContext.Default, StringHeap, Source, 2, Dest, DestLen, IgnoreConvertErrors);
		}
		
		/// <summary>
		/// The source is unsigned, so there is no negative case; only 0..127 clears mask 0xFF80.
		/// For example, 128 fails and saturates to 127, while 100 is copied.
		/// </summary>
		public static void UInt16ToInt8(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.UInt16 v = (System.UInt16) Marshal.ReadInt16(Source);
			if ((v & 0xff80) != 0)
			{ 
				if (!IgnoreConvertErrors)
					throw Devart.Dac.EDataTypeMappingError.CreateFmt(Devart.Dac.EDataMappingError.MappingErrorKind.OutOfRange, "Value is out of range: %s", new object[] { Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) v) });
				Marshal.WriteByte(Dest, 127);
			}
			else
			{ 
				Marshal.WriteByte(Dest, (System.Byte) v);
			}
		}

        /// <summary>
        /// Fits only when the high byte is zero (0..255); 1000 (0x03E8) fails and saturates to 255.
        /// </summary>
        public static void UInt16ToUInt8(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.UInt16 v = (System.UInt16) Marshal.ReadInt16(Source);
			if ((v & 0xff00) != 0)
			{ 
				if (!IgnoreConvertErrors)
					throw Devart.Dac.EDataTypeMappingError.CreateFmt(Devart.Dac.EDataMappingError.MappingErrorKind.OutOfRange, "Value is out of range: %s", new object[] { Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) v) });
				Marshal.WriteByte(Dest, 255);
			}
			else
			{ 
				Marshal.WriteByte(Dest, (System.Byte) v);
			}
		}
		
		/// <summary>
		/// 32768..65535 have bit 15 set and exceed Int16's maximum. The message formats the
		/// unsigned value (40000 shows as 40000), and when errors are ignored the result saturates
		/// to 32767.
		/// </summary>
		public static void UInt16ToInt16(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			System.UInt16 v = (System.UInt16) Marshal.ReadInt16(Source);
			if ((0x8000 & v) != 0)
			{ 
				if (!IgnoreConvertErrors)
					throw Devart.Dac.EDataTypeMappingError.CreateFmt(Devart.Dac.EDataMappingError.MappingErrorKind.OutOfRange, "Value is out of range: %s", new object[] { Borland.Vcl.Units.SysUtils.IntToStr((System.Int32) v) });
				Marshal.WriteInt16(Dest, 32767);
			}
			else
			{ 
				Marshal.WriteInt16(Dest, (System.Int16) v);
			}
		}
		
		/// <summary>
		/// The UInt16 cast makes the widening zero-extend, so 0xFFFF becomes 65535 rather than -1.
		/// Every UInt16 fits Int32, so there is no check.
		/// </summary>
		public static void UInt16ToInt32(TStringHeap StringHeap, IntPtr Source, System.Int32 SourceLen, System.Int32 SourceScale, IntPtr Dest, System.Int32 DestLen, System.Int32 DestScale, System.Boolean IgnoreConvertErrors)
		{
			Marshal.WriteInt32(Dest, (System.UInt16) Marshal.ReadInt16(Source));
		}
	}
}
