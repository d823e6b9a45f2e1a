/*
 * Copies .NET strings, bytes and numbers into native field buffers and reads some back, checking
 * each value against the target's length, scale or range. Every method takes a ConverterContext
 * that it only passes on, plus source data and a Dest pointer. When IgnoreConvertErrors is false,
 * a value that does not fit raises EDataMappingError or EDataTypeMappingError. When it is true,
 * most methods cut or clamp the value and write it anyway. Managed strings are marshalled to
 * unmanaged memory, copied from there and freed in a finally block. The Ext variants treat Dest as
 * a slot holding a pointer to a TStringHeap buffer: they dispose the old buffer and store the new
 * one.
 */
namespace Devart.Dac
{
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.FMTBcd;
using static Borland.Vcl.Units.SqlTimSt;
using static Devart.Dac.Units.CRFunctions;
using DataTypeMappingError = Devart.Dac.EDataTypeMappingError;

public partial class TDataConverters
{
	/// <summary>
	/// Copies a string's UTF-16 bytes into a fixed-length binary field, which InternalCopyToBytes
	/// pads with zeros. For example, "ab" gives 4 bytes, so with DestLen 6 the last 2 bytes become
	/// zero.
	/// </summary>
	protected internal static void InternalWStrToBytes(ConverterContext Self, [In] string WStr, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		// The shift doubles the character count into a UTF-16 byte count and leaves out the
		// terminator. A null string gives 0, and StringToHGlobalUni returns IntPtr.Zero for null,
		// which FreeHGlobal accepts.
		int sourceLen = (WStr?.Length ?? 0) << 1;
		IntPtr ptr = Marshal.StringToHGlobalUni(WStr);
		try
		{
			InternalCopyToBytes(Self, ptr, sourceLen, Dest, DestLen, IgnoreConvertErrors);
		}
		finally
		{
			Marshal.FreeHGlobal(ptr);
		}
	}

	/// <summary>
	/// Same as InternalWStrToBytes, but the target is a 2-byte length prefix followed by data,
	/// written by InternalCopyToVarBytes.
	/// </summary>
	protected internal static void InternalWStrToVarBytes(ConverterContext Self, [In] string WStr, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		int sourceLen = (WStr?.Length ?? 0) << 1;
		IntPtr ptr = Marshal.StringToHGlobalUni(WStr);
		try
		{
			InternalCopyToVarBytes(Self, ptr, sourceLen, Dest, DestLen, IgnoreConvertErrors);
		}
		finally
		{
			Marshal.FreeHGlobal(ptr);
		}
	}

	/// <summary>
	/// Same UTF-16 byte count as the other WStr helpers, written through InternalCopyToExtVarBytes
	/// into a heap buffer that Dest points to.
	/// </summary>
	protected internal static void InternalWStrToExtVarBytes(ConverterContext Self, TStringHeap StringHeap, [In] string WStr, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		int sourceLen = (WStr?.Length ?? 0) << 1;
		IntPtr ptr = Marshal.StringToHGlobalUni(WStr);
		try
		{
			InternalCopyToExtVarBytes(Self, StringHeap, ptr, sourceLen, Dest, DestLen, IgnoreConvertErrors);
		}
		finally
		{
			Marshal.FreeHGlobal(ptr);
		}
	}

	/// <summary>
	/// Copies at most DestLen bytes. Unlike InternalCopyToBytes, the bytes of Dest past SourceLen
	/// are left as they were.
	/// </summary>
	protected internal static void InternalCopyFromBytes(ConverterContext Self, IntPtr Source, int SourceLen, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		if (SourceLen > DestLen)
		{
			if (!IgnoreConvertErrors)
			{
				throw new EDataMappingError("Binary value is too long");
			}
			SourceLen = DestLen;
		}
		Devart.Dac.Units.MemUtils.CopyBuffer(Source, Dest, SourceLen);
	}

	/// <summary>
	/// The source layout is a signed 16-bit length followed by the data, so the data starts 2 bytes
	/// after Source. For example, a prefix of 5 with DestLen 3 and errors ignored copies the first
	/// 3 data bytes.
	/// </summary>
	protected internal static void InternalCopyFromVarBytes(ConverterContext Self, IntPtr Source, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		int length = Marshal.ReadInt16(Source);
		if (length > DestLen)
		{
			if (!IgnoreConvertErrors)
			{
				throw new EDataMappingError("Binary value is too long");
			}
			length = DestLen;
		}
		IntPtr data;
		// The address arithmetic goes through ToInt32 only when pointers are 4 bytes, because
		// ToInt32 throws on a 64-bit address that does not fit.
		if (IntPtr.Size == 4)
		{
			data = new IntPtr(Source.ToInt32() + 2);
		}
		else
		{
			data = new IntPtr(Source.ToInt64() + 2);
		}
		Devart.Dac.Units.MemUtils.CopyBuffer(data, Dest, length);
	}

	/// <summary>
	/// Fills a fixed-length field: the data is copied, then the rest of Dest is zeroed. For
	/// example, SourceLen 4 and DestLen 6 give 4 data bytes and 2 zero bytes.
	/// </summary>
	protected internal static void InternalCopyToBytes(ConverterContext Self, IntPtr Source, int SourceLen, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		if (SourceLen > DestLen)
		{
			if (!IgnoreConvertErrors)
			{
				throw new EDataMappingError("Binary value is too long");
			}
			SourceLen = DestLen;
		}
		Devart.Dac.Units.MemUtils.CopyBuffer(Source, Dest, SourceLen);
		IntPtr tail;
		if (IntPtr.Size == 4)
		{
			tail = new IntPtr(Dest.ToInt32() + SourceLen);
		}
		else
		{
			tail = new IntPtr(Dest.ToInt64() + SourceLen);
		}
		// This count is never negative, because SourceLen was clamped to DestLen above.
		Devart.Dac.Units.MemUtils.FillChar(tail, DestLen - SourceLen, 0);
	}

	/// <summary>
	/// DestLen includes the 2-byte prefix, so only DestLen - 2 data bytes fit. For example, DestLen
	/// 10 and SourceLen 12 with errors ignored write prefix 8 and copy 8 bytes.
	/// </summary>
	protected internal static void InternalCopyToVarBytes(ConverterContext Self, IntPtr Source, int SourceLen, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		if (DestLen < 2)
		{
			// A destination with no room for the 2-byte length prefix is reported through this
			// assertion call.
			__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRDataTypeMap.pas", 2834);
		}
		if (SourceLen > DestLen - 2)
		{
			if (!IgnoreConvertErrors)
			{
				throw new EDataMappingError("Binary value is too long");
			}
			SourceLen = DestLen - 2;
		}
		Marshal.WriteInt16(Dest, 0, (short)SourceLen);
		IntPtr data;
		if (IntPtr.Size == 4)
		{
			data = new IntPtr(Dest.ToInt32() + 2);
		}
		else
		{
			data = new IntPtr(Dest.ToInt64() + 2);
		}
		Devart.Dac.Units.MemUtils.CopyBuffer(Source, data, SourceLen);
	}

	/// <summary>
	/// bufLen is SourceLen + 2 capped at DestLen, so the buffer holds the prefix and data. For
	/// example, SourceLen 6 and DestLen 20 give bufLen 8. SourceLen 30 and DestLen 20 give bufLen
	/// 20, and InternalCopyToVarBytes then throws, or stores 18 bytes when errors are ignored.
	/// </summary>
	protected internal static void InternalCopyToExtVarBytes(ConverterContext Self, TStringHeap StringHeap, IntPtr Source, int SourceLen, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		int bufLen;
		if (DestLen > SourceLen + 2)
		{
			bufLen = SourceLen + 2;
		}
		else
		{
			bufLen = DestLen;
		}
		// Dest holds a pointer to the heap buffer rather than the data itself, so the old buffer
		// is released before a new one replaces it.
		StringHeap.DisposeBuf(Marshal.ReadIntPtr(Dest));
		IntPtr buf = StringHeap.NewBuf(bufLen);
		// The new pointer is stored before the copy. If the copy throws, Dest still holds the
		// new buffer and not the one that was just disposed.
		Marshal.WriteIntPtr(Dest, buf);
		InternalCopyToVarBytes(Self, Source, SourceLen, buf, bufLen, IgnoreConvertErrors);
	}

	/// <summary>
	/// Requires an exact length match, so a shorter source is rejected too. With errors ignored,
	/// InternalCopyFromBytes still clamps an overlong source.
	/// </summary>
	protected internal static void InternalExactCopyFromBytes(ConverterContext Self, IntPtr Source, int SourceLen, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		if (SourceLen != DestLen && !IgnoreConvertErrors)
		{
			throw new EDataMappingError("Invalid binary value");
		}
		InternalCopyFromBytes(Self, Source, SourceLen, Dest, DestLen, IgnoreConvertErrors);
	}

	/// <summary>
	/// Compares the source's own length prefix with DestLen before delegating. An ignored mismatch
	/// falls through to the clamping in InternalCopyFromVarBytes.
	/// </summary>
	protected internal static void InternalExactCopyFromVarBytes(ConverterContext Self, IntPtr Source, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		int length = Marshal.ReadInt16(Source);
		if (length != DestLen && !IgnoreConvertErrors)
		{
			throw new EDataMappingError("Invalid binary value");
		}
		InternalCopyFromVarBytes(Self, Source, Dest, DestLen, IgnoreConvertErrors);
	}

	protected internal static void InternalWriteBCD(ConverterContext Self, IntPtr Dest, int DestLen, int DestScale, long i64, bool IgnoreConvertErrors)
	{
		// A zero DestLen together with a non-positive DestScale skips the scale check, and the
		// value is stored unchanged.
		if (DestLen > 0 || DestScale > 0)
		{
			// The value is stored scaled by 10000, as the error text shows by dividing by 10000.0.
			// Only scales 0..3 are checked, so scale 4 and above never raise an error here. The
			// remainder test is "!= 0", so a negative value with excess digits is also reported.
			if (DestScale >= 0 && DestScale < 4 && i64 % Devart.Dac.Units.CRDataTypeMap.DecValue[DestScale] != 0L)
			{
				if (!IgnoreConvertErrors)
				{
					throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "%s has invalid scale", new object[1] { Borland.Vcl.Units.SysUtils.FloatToStr(i64 / 10000.0) });
				}
				// C# integer division truncates toward zero, so the excess digits are dropped and
				// a negative value moves toward zero.
				i64 = i64 / Devart.Dac.Units.CRDataTypeMap.DecValue[DestScale] * Devart.Dac.Units.CRDataTypeMap.DecValue[DestScale];
			}
		}
		Marshal.WriteInt64(Dest, i64);
	}

	/// <summary>
	/// Reads the same fixed 34-byte block that InternalWriteFMTBCD writes, so a value written there
	/// reads back here.
	/// </summary>
	protected internal static void InternalReadFMTBCD(ConverterContext Self, IntPtr Source, out TBcd Value)
	{
		byte[] buffer = new byte[34];
		Marshal.Copy(Source, buffer, 0, 34);
		Value = TBcd.FromBytes(buffer);
		Value.daz();
	}

	protected internal static void InternalWriteFMTBCD(ConverterContext Self, IntPtr Dest, TBcd Bcd, int DestLen, int DestScale, bool IgnoreConvertErrors)
	{
		Bcd.daz();
		// Scale is checked before precision because normalizing to DestScale changes the
		// precision, which is then measured again. For example, 123.456 with DestLen 5 and
		// DestScale 2 has scale 3, so it throws or is normalized to precision 6 - 3 + 2 = 5, which
		// then fits. A negative DestLen or DestScale skips its own check.
		if (DestLen > 0 || DestScale > 0)
		{
			int precision = GetBcdPrecision(Bcd);
			int scale = GetBcdScale(Bcd);
			if (DestScale >= 0 && scale > DestScale)
			{
				if (!IgnoreConvertErrors)
				{
					throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "%s has invalid scale", new object[1] { BcdToStr(Bcd) });
				}
				NormalizeBcd(Bcd, ref Bcd, (ushort)(precision - scale + DestScale), (ushort)DestScale);
				precision = GetBcdPrecision(Bcd);
			}
			if (DestLen >= 0 && precision > DestLen)
			{
				if (!IgnoreConvertErrors)
				{
					throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { BcdToStr(Bcd) });
				}
				// An out-of-range value is clamped to the largest magnitude of its sign. For
				// example, 12345.6 with DestLen 5 and DestScale 2 becomes 999.99, or -999.99 if it
				// is negative.
				if (IsBcdNegative(Bcd))
				{
					// The value is built with the current DecimalSeparator so that StrToBcd parses
					// it under the same settings.
					Bcd = StrToBcd("-" + StringOfChar('9', DestLen - DestScale) + Borland.Vcl.Units.SysUtils.DecimalSeparator + StringOfChar('9', DestScale));
					Bcd.daz();
				}
				else
				{
					Bcd = StrToBcd(StringOfChar('9', DestLen - DestScale) + Borland.Vcl.Units.SysUtils.DecimalSeparator + StringOfChar('9', DestScale));
					Bcd.daz();
				}
			}
		}
		// Exactly 34 bytes go to Dest, matching the size that InternalReadFMTBCD reads.
		byte[] array = TBcd.ToBytes(Bcd);
		Marshal.Copy(array, 0, Dest, 34);
	}

	/// <summary>
	/// Length is counted in bytes of AStr.Data, and a null Data counts as 0. Dest needs DestLen + 1
	/// bytes because a zero terminator follows the text. For example, 3 bytes with DestLen 2 and
	/// errors ignored store 2 bytes and then a zero.
	/// </summary>
	protected internal static void InternalWriteAStr(ConverterContext Self, [In] AnsiString AStr, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		byte[] data = AStr.Data;
		int length = (data != null) ? data.Length : 0;
		if (length > DestLen)
		{
			if (!IgnoreConvertErrors)
			{
				throw new EDataMappingError("String value is too long");
			}
			length = DestLen;
		}
		IntPtr ptr = Marshal.StringToHGlobalAnsi(__n295aa26e710f203661a48328(AStr.Data));
		try
		{
			Devart.Dac.Units.MemUtils.CopyBuffer(ptr, Dest, length);
		}
		finally
		{
			Marshal.FreeHGlobal(ptr);
		}
		// The terminator goes right after the copied bytes, so it also ends a truncated value.
		Marshal.WriteByte(Dest, length, 0);
	}

	/// <summary>
	/// The old heap string that Dest points to is disposed, and a new one holding the first length
	/// bytes is allocated and stored in Dest.
	/// </summary>
	protected internal static void InternalWriteExtAStr(ConverterContext Self, TStringHeap StringHeap, [In] AnsiString AStr, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		byte[] data = AStr.Data;
		int length = (data != null) ? data.Length : 0;
		if (length > DestLen)
		{
			if (!IgnoreConvertErrors)
			{
				throw new EDataMappingError("String value is too long");
			}
			length = DestLen;
		}
		StringHeap.DisposeBuf(Marshal.ReadIntPtr(Dest));
		IntPtr ptr = Marshal.StringToHGlobalAnsi(__n295aa26e710f203661a48328(AStr.Data));
		try
		{
			Marshal.WriteIntPtr(Dest, StringHeap.AllocStr(ptr, false, length));
		}
		finally
		{
			Marshal.FreeHGlobal(ptr);
		}
	}

	/// <summary>
	/// Length is counted in characters, and each character takes 2 bytes. A 2-byte zero terminator
	/// follows, so Dest needs (DestLen + 1) * 2 bytes. For example, "abcd" with DestLen 3 and
	/// errors ignored copies 6 bytes and writes the terminator at offset 6.
	/// </summary>
	protected internal static void InternalWriteWStr(ConverterContext Self, [In] string WStr, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		int length = WStr?.Length ?? 0;
		if (length > DestLen)
		{
			if (!IgnoreConvertErrors)
			{
				throw new EDataMappingError("String value is too long");
			}
			length = DestLen;
		}
		IntPtr ptr = Marshal.StringToHGlobalUni(WStr);
		try
		{
			Devart.Dac.Units.MemUtils.CopyBuffer(ptr, Dest, length << 1);
		}
		finally
		{
			Marshal.FreeHGlobal(ptr);
		}
		Marshal.WriteInt16(Dest, length << 1, (short)0);
	}

	/// <summary>
	/// Same as InternalWriteExtAStr, but DestLen and length count UTF-16 characters and the buffer
	/// comes from AllocWideStr.
	/// </summary>
	protected internal static void InternalWriteExtWStr(ConverterContext Self, TStringHeap StringHeap, [In] string WStr, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
	{
		int length = WStr?.Length ?? 0;
		if (length > DestLen)
		{
			if (!IgnoreConvertErrors)
			{
				throw new EDataMappingError("String value is too long");
			}
			length = DestLen;
		}
		StringHeap.DisposeBuf(Marshal.ReadIntPtr(Dest));
		IntPtr ptr = Marshal.StringToHGlobalUni(WStr);
		try
		{
			Marshal.WriteIntPtr(Dest, StringHeap.AllocWideStr(ptr, false, length));
		}
		finally
		{
			Marshal.FreeHGlobal(ptr);
		}
	}

	/// <summary>
	/// Masking with -128 keeps the bits above bit 6. A result of 0 means 0..127 and a result of
	/// -128 means -128..-1, so any other result is out of range. For example, 200 gives 128 and is
	/// out of range, while -5 gives -128 and fits.
	/// </summary>
	protected internal static void InternalInt32ToInt8(ConverterContext Self, int Value, IntPtr Dest, bool IgnoreConvertErrors)
	{
		if ((Value & -128) != 0 && (Value & -128) != -128)
		{
			if (!IgnoreConvertErrors)
			{
				throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
			}
			// The sign bit picks the clamp. Byte 128 is the bit pattern of -128 in a signed 8-bit
			// field.
			if ((Value & int.MinValue) == 0)
			{
				Marshal.WriteByte(Dest, (byte)127);
			}
			else
			{
				Marshal.WriteByte(Dest, (byte)128);
			}
		}
		else
		{
			Marshal.WriteByte(Dest, (byte)Value);
		}
	}

	protected internal static void InternalInt32ToUInt8(ConverterContext Self, int Value, IntPtr Dest, bool IgnoreConvertErrors)
	{
		// Only 0..255 leave no bits under the -256 mask. Negative values clamp to 0 and large ones
		// clamp to 255.
		if ((Value & -256) != 0)
		{
			if (!IgnoreConvertErrors)
			{
				throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
			}
			if ((Value & int.MinValue) == 0)
			{
				Marshal.WriteByte(Dest, byte.MaxValue);
			}
			else
			{
				Marshal.WriteByte(Dest, (byte)0);
			}
		}
		else
		{
			Marshal.WriteByte(Dest, (byte)Value);
		}
	}

	protected internal static void InternalInt32ToInt16(ConverterContext Self, int Value, IntPtr Dest, bool IgnoreConvertErrors)
	{
		// Same mask test as InternalInt32ToInt8, for the range -32768..32767.
		if ((Value & -32768) != 0 && (Value & -32768) != -32768)
		{
			if (!IgnoreConvertErrors)
			{
				throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
			}
			if ((Value & int.MinValue) == 0)
			{
				Marshal.WriteInt16(Dest, (short)32767);
			}
			else
			{
				Marshal.WriteInt16(Dest, (short)-32768);
			}
		}
		else
		{
			Marshal.WriteInt16(Dest, (short)Value);
		}
	}

	protected internal static void InternalInt32ToUInt16(ConverterContext Self, int Value, IntPtr Dest, bool IgnoreConvertErrors)
	{
		// Only 0..65535 pass. On overflow, -1 written as a short is the bit pattern of 65535.
		if ((Value & -65536) != 0)
		{
			if (!IgnoreConvertErrors)
			{
				throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
			}
			if ((Value & int.MinValue) == 0)
			{
				Marshal.WriteInt16(Dest, (short)-1);
			}
			else
			{
				Marshal.WriteInt16(Dest, (short)0);
			}
		}
		else
		{
			// The cast through ushort keeps the low 16 bits. For example, 40000 is stored as the
			// bit pattern of 40000.
			Marshal.WriteInt16(Dest, (short)(ushort)Value);
		}
	}

	protected internal static void InternalInt32ToUInt32(ConverterContext Self, int Value, IntPtr Dest, bool IgnoreConvertErrors)
	{
		// Any negative value sets the sign bit and is out of range. It clamps to 0, while every
		// non-negative int fits.
		if ((Value & int.MinValue) != 0)
		{
			if (!IgnoreConvertErrors)
			{
				throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
			}
			Marshal.WriteInt32(Dest, 0);
		}
		else
		{
			Marshal.WriteInt32(Dest, Value);
		}
	}

	/// <summary>
	/// The 64-bit versions below repeat the 32-bit mask tests, with masks widened to long.
	/// </summary>
	protected internal static void InternalInt64ToInt8(ConverterContext Self, long Value, IntPtr Dest, bool IgnoreConvertErrors)
	{
		if ((Value & -128L) != 0L && (Value & -128L) != -128L)
		{
			if (!IgnoreConvertErrors)
			{
				throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
			}
			if ((Value & long.MinValue) == 0L)
			{
				Marshal.WriteByte(Dest, (byte)127);
			}
			else
			{
				Marshal.WriteByte(Dest, (byte)128);
			}
		}
		else
		{
			Marshal.WriteByte(Dest, (byte)Value);
		}
	}

	protected internal static void InternalInt64ToUInt8(ConverterContext Self, long Value, IntPtr Dest, bool IgnoreConvertErrors)
	{
		if ((Value & -256L) != 0L)
		{
			if (!IgnoreConvertErrors)
			{
				throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
			}
			if ((Value & long.MinValue) == 0L)
			{
				Marshal.WriteByte(Dest, byte.MaxValue);
			}
			else
			{
				Marshal.WriteByte(Dest, (byte)0);
			}
		}
		else
		{
			Marshal.WriteByte(Dest, (byte)Value);
		}
	}

	protected internal static void InternalInt64ToInt16(ConverterContext Self, long Value, IntPtr Dest, bool IgnoreConvertErrors)
	{
		if ((Value & -32768L) != 0L && (Value & -32768L) != -32768L)
		{
			if (!IgnoreConvertErrors)
			{
				throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
			}
			if ((Value & long.MinValue) == 0L)
			{
				Marshal.WriteInt16(Dest, (short)32767);
			}
			else
			{
				Marshal.WriteInt16(Dest, (short)-32768);
			}
		}
		else
		{
			Marshal.WriteInt16(Dest, (short)Value);
		}
	}

	protected internal static void InternalInt64ToUInt16(ConverterContext Self, long Value, IntPtr Dest, bool IgnoreConvertErrors)
	{
		if ((Value & -65536L) != 0L)
		{
			if (!IgnoreConvertErrors)
			{
				throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
			}
			if ((Value & long.MinValue) == 0L)
			{
				Marshal.WriteInt16(Dest, (short)-1);
			}
			else
			{
				Marshal.WriteInt16(Dest, (short)0);
			}
		}
		else
		{
			Marshal.WriteInt16(Dest, (short)Value);
		}
	}

	protected internal static void InternalInt64ToInt32(ConverterContext Self, long Value, IntPtr Dest, bool IgnoreConvertErrors)
	{
		// The mask covers every bit above bit 30. For example, 3000000000 leaves nonzero bits that
		// differ from the mask, so it is out of range and clamps to int.MaxValue.
		if ((Value & -2147483648L) != 0L && (Value & -2147483648L) != -2147483648L)
		{
			if (!IgnoreConvertErrors)
			{
				throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
			}
			if ((Value & long.MinValue) == 0L)
			{
				Marshal.WriteInt32(Dest, int.MaxValue);
			}
			else
			{
				Marshal.WriteInt32(Dest, int.MinValue);
			}
		}
		else
		{
			Marshal.WriteInt32(Dest, (int)Value);
		}
	}

	protected internal static void InternalInt64ToUInt32(ConverterContext Self, long Value, IntPtr Dest, bool IgnoreConvertErrors)
	{
		// Only values with no bits in the upper 32 pass. On positive overflow, -1 is the bit
		// pattern of 4294967295.
		if ((Value & -4294967296L) != 0L)
		{
			if (!IgnoreConvertErrors)
			{
				throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value is out of range: %s", new object[1] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
			}
			if ((Value & long.MinValue) == 0L)
			{
				Marshal.WriteInt32(Dest, -1);
			}
			else
			{
				Marshal.WriteInt32(Dest, 0);
			}
		}
		else
		{
			Marshal.WriteInt32(Dest, (int)Value);
		}
	}

	/// <summary>
	/// Reads 8 bytes and reinterprets them as a double. A value with a fractional part is rejected
	/// unless errors are ignored, in which case it goes straight to the conversion call.
	/// </summary>
	protected internal static void InternalFloatToInt64(ConverterContext Self, IntPtr Source, out long Value, bool IgnoreConvertErrors)
	{
		double floatValue = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source));
		if (!IgnoreConvertErrors && Frac(floatValue) != 0.0)
		{
			throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value cannot be converted: %s", new object[1] { Borland.Vcl.Units.SysUtils.FloatToStr(floatValue) });
		}
		Value = __nc995c433d07adee8dfab3c3e(floatValue);
	}

	/// <summary>
	/// The stored Int64 is scaled by 10000. For example, 123400 gives 12. With 123456 the method
	/// throws, or returns 12 when errors are ignored. Division truncates, so -15000 gives -1.
	/// </summary>
	protected internal static void InternalBCDToInt64(ConverterContext Self, IntPtr Source, out long Value, bool IgnoreConvertErrors)
	{
		Value = Marshal.ReadInt64(Source);
		if (!IgnoreConvertErrors && Value % 10000L != 0L)
		{
			throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value cannot be converted: %s", new object[1] { Borland.Vcl.Units.SysUtils.FloatToStr(Value / 10000.0) });
		}
		Value /= 10000L;
	}

	protected internal static void InternalFMTBCDToInt64(ConverterContext Self, IntPtr Source, out long Value, bool IgnoreConvertErrors)
	{
		TBcd bcd;
		TBcd Output = default(TBcd);
		// Output is initialized before it is passed by ref to NormalizeBcd.
		Output.__Initialize__();
		InternalReadFMTBCD(Self, Source, out bcd);
		if (!IgnoreConvertErrors && !IsBcdInt(bcd))
		{
			throw DataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.eub, "Value cannot be converted: %s", new object[1] { BcdToStr(bcd) });
		}
		// Normalizing to scale 0 with the same precision removes the fractional digits, so the
		// string form parses as an integer.
		NormalizeBcd(bcd, ref Output, bcd.Precision, 0);
		Value = Borland.Vcl.Units.SysUtils.StrToInt64(BcdToStr(Output));
	}

	/// <summary>
	/// Goes through DateTime to build a TSQLTimeStamp and copies its native size into Dest. Taking
	/// sizeof of this struct is what needs the unsafe modifier.
	/// </summary>
	protected internal static unsafe void InternalTimeStampToSQLTimeStamp(ConverterContext Self, TTimeStamp TS, IntPtr Dest)
	{
		TSQLTimeStamp tSQLTimeStamp = Borland.Vcl.Units.SqlTimSt.DateTimeToSQLTimeStamp(Devart.Dac.Units.MemUtils.TimeStampToDateTime(TS));
		byte[] array = TSQLTimeStamp.ToBytes(tSQLTimeStamp);
		Marshal.Copy(array, 0, Dest, sizeof(TSQLTimeStamp));
	}
}
}
