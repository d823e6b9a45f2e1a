/*
 * Converts one field value between in-memory storage formats. The sources are 8-byte doubles, BCD
 * values held as a 64-bit integer scaled by 10000, FMTBCD values held as a TBcd structure, and
 * booleans held as 16-bit integers. Every converter has the same signature: it reads the value at
 * Source, writes the result at Dest, and lets IgnoreConvertErrors decide whether lost data raises
 * an error. Integer targets pass through an Int64 that an Internal*ToInt64 reader produces and an
 * InternalInt64To* writer stores. String targets pass through a .NET string that is narrowed to
 * ANSI text for the A variants, and byte targets copy the source's raw bytes. Only the Ext
 * variants hand StringHeap on to their writer.
 */
namespace Devart.Dac {
  using System;
  using System.Text;
  using System.Runtime.InteropServices;
  using Devart.Dac.Design;
  using Devart.Dac.Utils;

  using Borland.Delphi;
  using System.Runtime.CompilerServices;
  using Devart.Dac.Units;

  using Borland.Vcl.Units;
  using Borland.Vcl;
  using ASystem = Borland.Delphi.Units.System;

  public partial class TDataConverters {
#region 04. Data type conversions: Float data-types -> low-level data-types
    #region Subsection "Data type conversions: Float data-types -> SmallInt, Word, Integer, Cardinal, MTInt64"
/// <summary>
/// Reads the double into a long through InternalFloatToInt64, then leaves the UInt16 target to
/// InternalInt64ToUInt16 with the same error flag, so a value outside the target range is judged by
/// that writer and not here.
/// </summary>
public static void FloatToUInt16(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  // The intermediate is always a long, so one float reader serves every integer width; how a
  // fractional part is handled is decided inside InternalFloatToInt64.
  InternalFloatToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToUInt16(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same two steps as FloatToUInt16, with InternalInt64ToInt32 writing the 32-bit signed result.
/// </summary>
public static void FloatToInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalFloatToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToInt32(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same two steps as FloatToUInt16, with InternalInt64ToUInt32 writing the 32-bit unsigned result.
/// </summary>
public static void FloatToUInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalFloatToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToUInt32(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Int64 is the intermediate type itself, so the long from InternalFloatToInt64 is written straight
/// into the 8 bytes at Dest with no second range step.
/// </summary>
public static void FloatToInt64(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalFloatToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  Marshal.WriteInt64(Dest, IntValue);
}
    #endregion

    #region Subsection "Data type conversions: Float data-types -> BCD, FMTBCD"
/// <summary>
/// Produces this class's BCD layout, a 64-bit integer holding the value times 10000, so four
/// decimal places are kept exactly: 1.2345 is stored as 12345.
/// </summary>
public static void FloatToBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  // The double is rebuilt from the 64 raw bits at Source and scaled at once, so both checks below
  // see the scaled value.
  double Value = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source)) * 10000;
  // An infinite or NaN result throws OverflowException whatever IgnoreConvertErrors says. Such a
  // result comes from an infinite or NaN source, or from a source so large that multiplying by
  // 10000 passes the double range.
  if (double.IsInfinity(Value) || double.IsNaN(Value)) {
    throw new OverflowException();
  }
  // A fraction left after scaling means more than four decimal places. For 1.23456 the scaled
  // value is 12345.6, which raises the mapping error unless errors are ignored.
  if (!IgnoreConvertErrors && (ASystem.Frac((double)(Value)) != 0)) {
    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.EDataMapping, "Value cannot be converted: %s", new object[] { SysUtils.FloatToStr(Value) });
  }
  // With errors ignored, Trunc drops the extra digits toward zero instead of rounding: 12345.6
  // becomes 12345 and -12345.6 becomes -12345. InternalWriteBCD then receives the destination's
  // DestLen and DestScale.
  InternalWriteBCD(ConverterContext.dmrErrDataConvert, Dest, DestLen, DestScale, ASystem.Trunc((double)(Value)), IgnoreConvertErrors);
}

/// <summary>
/// No factor of 10000 is applied, because a TBcd carries its own precision and scale.
/// FMTBcd.DoubleToBcd builds it from the double, and InternalWriteFMTBCD gets DestLen, DestScale
/// and the error flag.
/// </summary>
public static void FloatToFMTBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  double Value = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source));
  TBcd BcdValue = FMTBcd.DoubleToBcd(Value);
  InternalWriteFMTBCD(ConverterContext.dmrErrDataConvert, Dest, BcdValue, DestLen, DestScale, IgnoreConvertErrors);
}
    #endregion

    #region Subsection "Data type conversions: Float data-types -> Boolean"
/// <summary>
/// The boolean target is a 16-bit integer. The double is truncated toward zero and cast to short,
/// so 2.7 is stored as 2 and 0.5 as 0, and IgnoreConvertErrors is never consulted.
/// </summary>
public static void FloatToBool(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  double Value = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source));
  Marshal.WriteInt16(Dest, (short)(ASystem.Trunc((double)(Value))));
}
    #endregion

    #region Subsection "Data type conversions: Float data-types -> String, WideString"
/// <summary>
/// InternalFloatToStr formats the double, ASystem.ToAnsiText narrows the .NET string to ANSI text,
/// and InternalWriteAStr stores it with DestLen as the destination limit.
/// </summary>
public static void FloatToAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  AnsiString AnsiValue = new AnsiString();
  InternalFloatToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  AnsiValue.Data = ASystem.ToAnsiText(StrValue);
  InternalWriteAStr(ConverterContext.dmrErrDataConvert, AnsiValue, Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same formatting as FloatToAStr, but the string goes to InternalWriteWStr as wide characters with
/// no ANSI step.
/// </summary>
public static void FloatToWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  InternalFloatToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  InternalWriteWStr(ConverterContext.dmrErrDataConvert, StrValue, Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Differs from FloatToAStr only in its writer, InternalWriteExtAStr, which also receives
/// StringHeap.
/// </summary>
public static void FloatToExtAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  AnsiString AnsiValue = new AnsiString();
  InternalFloatToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  AnsiValue.Data = ASystem.ToAnsiText(StrValue);
  InternalWriteExtAStr(ConverterContext.dmrErrDataConvert, StringHeap, AnsiValue, Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Differs from FloatToWStr only in its writer, InternalWriteExtWStr, which also receives
/// StringHeap.
/// </summary>
public static void FloatToExtWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  InternalFloatToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  InternalWriteExtWStr(ConverterContext.dmrErrDataConvert, StringHeap, StrValue, Dest, DestLen, IgnoreConvertErrors);
}
    #endregion

    #region Subsection "Data type conversions: Float data-types -> binary data-types: Bytes, VarBytes, ExtVarBytes"
/// <summary>
/// Copies the double's 8 raw bytes rather than a formatted number, so the destination gets the IEEE
/// 754 bit pattern.
/// </summary>
public static void FloatToBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToBytes(ConverterContext.dmrErrDataConvert, Source, sizeof(double), Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same 8-byte copy as FloatToBytes, through the VarBytes writer.
/// </summary>
public static void FloatToVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToVarBytes(ConverterContext.dmrErrDataConvert, Source, sizeof(double), Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same 8-byte copy, through the ExtVarBytes writer, which also receives StringHeap.
/// </summary>
public static void FloatToExtVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToExtVarBytes(ConverterContext.dmrErrDataConvert, StringHeap, Source, sizeof(double), Dest, DestLen, IgnoreConvertErrors);
}
    #endregion
#endregion

#region 05. Data type conversions: decimal data-types -> low-level data-types
    #region Subsection "Data type conversions: decimal data-types -> SmallInt, Word, Integer, Cardinal, MTInt64"
/// <summary>
/// InternalBCDToInt64 reads the scaled integer at Source and yields the long that
/// InternalInt64ToInt8 stores. Every integer-target BCD converter below follows this pattern and
/// differs only in its writer.
/// </summary>
public static void BCDToInt8(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToInt8(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same pattern with InternalInt64ToUInt8 as the writer.
/// </summary>
public static void BCDToUInt8(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToUInt8(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same pattern with InternalInt64ToInt16 as the writer.
/// </summary>
public static void BCDToInt16(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToInt16(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same pattern with InternalInt64ToUInt16 as the writer.
/// </summary>
public static void BCDToUInt16(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToUInt16(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same pattern with InternalInt64ToInt32 as the writer.
/// </summary>
public static void BCDToInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToInt32(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same pattern with InternalInt64ToUInt32 as the writer.
/// </summary>
public static void BCDToUInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToUInt32(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// The long from InternalBCDToInt64 already has the target width, so it is written to Dest without
/// a range step.
/// </summary>
public static void BCDToInt64(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  Marshal.WriteInt64(Dest, IntValue);
}
    #endregion

    #region Subsection "Data type conversions: decimal data-types -> Float, Double, Extended"
/// <summary>
/// Undoes the scaling used by FloatToBCD: the stored long is divided by 10000, so 12345 becomes
/// 1.2345, and the double's bits go out as 8 bytes. No error is raised, since every long gives a
/// finite double, but longs beyond 2^53 in magnitude are rounded to the nearest double first.
/// </summary>
public static void BCDToFloat(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  double Value = (double)(Marshal.ReadInt64(Source)) / 10000;
  Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(Value));
}
    #endregion

    #region Subsection "Data type conversions: decimal data-types -> BCD, FMTBCD"
/// <summary>
/// Source and destination share the scaled-long layout, so the raw long goes unchanged to
/// InternalWriteBCD along with the destination's DestLen and DestScale.
/// </summary>
public static void BCDToBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long Value = Marshal.ReadInt64(Source);
  InternalWriteBCD(ConverterContext.dmrErrDataConvert, Dest, DestLen, DestScale, Value, IgnoreConvertErrors);
}

/// <summary>
/// Builds the TBcd from the long's decimal text rather than from a double, so no digit is lost:
/// 12345 becomes the string "12345" and then a TBcd.
/// </summary>
public static void BCDToFMTBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = Marshal.ReadInt64(Source);
  TBcd BcdValue = FMTBcd.StrToBcd(SysUtils.IntToStr(IntValue));
  // Dividing by 10000 removes the BCD scale; without it the FMTBCD would be 10000 times too large.
  // For example, 12345 becomes 1.2345.
  BcdValue = BcdValue / 10000d;
  InternalWriteFMTBCD(ConverterContext.dmrErrDataConvert, Dest, BcdValue, DestLen, DestScale, IgnoreConvertErrors);
}
    #endregion

    #region Subsection "Data type conversions: decimal data-types -> Boolean"
/// <summary>
/// The long from InternalBCDToInt64 is cast to short and stored as the 16-bit boolean. The written
/// value is the low 16 bits of that number, not a value reduced to 0 or 1.
/// </summary>
public static void BCDToBool(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;
  InternalBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  Marshal.WriteInt16(Dest, (short)(IntValue));
}
    #endregion

    #region Subsection "Data type conversions: decimal data-types -> String, WideString"
    #region Subsection "Data type conversions: decimal data-types -> null-terminated String"
/// <summary>
/// InternalBCDToStr supplies the text, which then takes the same ANSI path as FloatToAStr.
/// </summary>
public static void BCDToAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  AnsiString AnsiValue = new AnsiString();
  InternalBCDToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  AnsiValue.Data = ASystem.ToAnsiText(StrValue);
  InternalWriteAStr(ConverterContext.dmrErrDataConvert, AnsiValue, Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// InternalBCDToStr supplies the text, which is written as wide characters.
/// </summary>
public static void BCDToWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  InternalBCDToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  InternalWriteWStr(ConverterContext.dmrErrDataConvert, StrValue, Dest, DestLen, IgnoreConvertErrors);
}
    #endregion

    #region Subsection "Data type conversions: decimal data-types -> length-prefixed String"
/// <summary>
/// Same text as BCDToAStr, written by InternalWriteExtAStr with StringHeap.
/// </summary>
public static void BCDToExtAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  AnsiString AnsiValue = new AnsiString();
  InternalBCDToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  AnsiValue.Data = ASystem.ToAnsiText(StrValue);
  InternalWriteExtAStr(ConverterContext.dmrErrDataConvert, StringHeap, AnsiValue, Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same text as BCDToWStr, written by InternalWriteExtWStr with StringHeap.
/// </summary>
public static void BCDToExtWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  InternalBCDToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  InternalWriteExtWStr(ConverterContext.dmrErrDataConvert, StringHeap, StrValue, Dest, DestLen, IgnoreConvertErrors);
}
    #endregion
    #endregion

    #region Subsection "Data type conversions: decimal data-types -> binary data-types: Bytes, VarBytes, ExtVarBytes"
/// <summary>
/// 8 is the size of the scaled long that holds a BCD value, so the stored integer's bytes are
/// copied, not decimal digits.
/// </summary>
public static void BCDToBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToBytes(ConverterContext.dmrErrDataConvert, Source, 8, Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same 8-byte copy, through the VarBytes writer.
/// </summary>
public static void BCDToVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToVarBytes(ConverterContext.dmrErrDataConvert, Source, 8, Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same 8-byte copy, through the ExtVarBytes writer with StringHeap.
/// </summary>
public static void BCDToExtVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToExtVarBytes(ConverterContext.dmrErrDataConvert, StringHeap, Source, 8, Dest, DestLen, IgnoreConvertErrors);
}
    #endregion
#endregion

#region 06. Data type conversions: FMTBCD -> low-level data-types
    #region Subsection "Data type conversions: FMTBCD -> SmallInt, Word, Integer, Cardinal, MTInt64"
/// <summary>
/// InternalFMTBCDToInt64 reduces the TBcd at Source to a long, and InternalInt64ToInt8 stores it.
/// The FMTBCD integer converters below differ only in their writer.
/// </summary>
public static void FMTBCDToInt8(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalFMTBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToInt8(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same pattern with InternalInt64ToUInt8 as the writer.
/// </summary>
public static void FMTBCDToUInt8(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalFMTBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToUInt8(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same pattern with InternalInt64ToInt16 as the writer.
/// </summary>
public static void FMTBCDToInt16(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalFMTBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToInt16(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same pattern with InternalInt64ToUInt16 as the writer.
/// </summary>
public static void FMTBCDToUInt16(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalFMTBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToUInt16(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same pattern with InternalInt64ToInt32 as the writer.
/// </summary>
public static void FMTBCDToInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalFMTBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToInt32(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// Same pattern with InternalInt64ToUInt32 as the writer.
/// </summary>
public static void FMTBCDToUInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalFMTBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  InternalInt64ToUInt32(ConverterContext.dmrErrDataConvert, IntValue, Dest, IgnoreConvertErrors);
}

/// <summary>
/// The long from InternalFMTBCDToInt64 is written straight to the 8 bytes at Dest.
/// </summary>
public static void FMTBCDToInt64(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;

  InternalFMTBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  Marshal.WriteInt64(Dest, IntValue);
}
    #endregion

    #region Subsection "Data type conversions: FMTBCD -> Float, Double, Extended"
/// <summary>
/// InternalReadFMTBCD fills the TBcd without an error flag, and FMTBcd.BcdToDouble converts it. The
/// double's bits are written as 8 bytes with no overflow or precision check, unlike the 4-byte
/// single path below.
/// </summary>
public static void FMTBCDToFloat(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  double Value;
  TBcd BcdValue = new TBcd();
  InternalReadFMTBCD(ConverterContext.dmrErrDataConvert, Source, out BcdValue);
  Value = FMTBcd.BcdToDouble(BcdValue);
  Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(Value));
}

/// <summary>
/// Writes a 4-byte single, while FMTBCDToFloat writes an 8-byte double.
/// </summary>
public static void FMTBCDToSingle(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  float Value, Value2;
  int pInt;
  TBcd BcdValue = new TBcd();

  InternalReadFMTBCD(ConverterContext.dmrErrDataConvert, Source, out BcdValue);
  // The value goes through a double before narrowing. A TBcd beyond the single range of about
  // 3.4e38 becomes infinity in the cast and is caught below.
  Value = (float)(FMTBcd.BcdToDouble(BcdValue));
  // Overflow or NaN throws OverflowException whatever IgnoreConvertErrors says.
  if (float.IsInfinity(Value) || float.IsNaN(Value)) {
    throw new OverflowException();
  }
  Value2 = Value;
  // GetBytes followed by ToInt32 reinterprets the float's four bytes as an int, so
  // Marshal.WriteInt32 stores the exact bit pattern. Both calls use the machine's byte order, so
  // the bytes match a direct float write.
  pInt = BitConverter.ToInt32(BitConverter.GetBytes(Value2), 0);
  Marshal.WriteInt32(Dest, pInt);
}
    #endregion

    #region Subsection "Data type conversions: FMTBCD -> BCD, FMTBCD"
/// <summary>
/// Turns the TBcd into the scaled-long BCD layout by multiplying by 10000 and parsing the decimal
/// text, so 1.25 becomes 12500 without passing through a double.
/// </summary>
public static void FMTBCDToBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long Value;
  TBcd BcdValue = new TBcd();
  TBcd BcdValueNorm = new TBcd();

  InternalReadFMTBCD(ConverterContext.dmrErrDataConvert, Source, out BcdValue);
  // When errors are not ignored, only a TBcd with at most four decimal places passes this check,
  // and any further fraction is reported.
  if (!CRFunctions.IsBcdInt(BcdValue * 10000d)) {
    if (!IgnoreConvertErrors) {
      throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.EDataMapping, "Value cannot be converted: %s", new object[] { FMTBcd.BcdToStr(BcdValue) });
    }
    // With errors ignored, the TBcd is normalized to four fractional digits at its own precision.
    // This lets BcdToStr give an integer string after the multiplication below, so 1.23456
    // continues with four fractional digits.
    FMTBcd.NormalizeBcd(BcdValue, ref BcdValueNorm, BcdValue.Precision, 4);
  }
  else {
    // A value with at most four decimal places needs no normalization and is scaled as it is.
    BcdValueNorm = BcdValue;
  }
  // Scaling comes after normalization, so the product has no fractional part; for 1.2345 it is
  // 12345.
  BcdValueNorm = BcdValueNorm * 10000d;
  // The digit string is parsed instead of going through a double, so no binary rounding enters. A
  // scaled value outside the long range cannot be parsed by StrToInt64.
  Value = SysUtils.StrToInt64(FMTBcd.BcdToStr(BcdValueNorm));
  InternalWriteBCD(ConverterContext.dmrErrDataConvert, Dest, DestLen, DestScale, Value, IgnoreConvertErrors);
}

/// <summary>
/// The TBcd is read and passed back unchanged. Any adjustment to the destination's DestLen and
/// DestScale happens inside InternalWriteFMTBCD.
/// </summary>
public static void FMTBCDToFMTBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  TBcd BcdValue = new TBcd();

  InternalReadFMTBCD(ConverterContext.dmrErrDataConvert, Source, out BcdValue);
  InternalWriteFMTBCD(ConverterContext.dmrErrDataConvert, Dest, BcdValue, DestLen, DestScale, IgnoreConvertErrors);
}
    #endregion

    #region Subsection "Data type conversions: FMTBCD -> Boolean"
/// <summary>
/// As in BCDToBool, the long from InternalFMTBCDToInt64 is cast to short, so only its low 16 bits
/// reach the boolean.
/// </summary>
public static void FMTBCDToBool(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  long IntValue = 0;
  
  InternalFMTBCDToInt64(ConverterContext.dmrErrDataConvert, Source, out IntValue, IgnoreConvertErrors);
  Marshal.WriteInt16(Dest, (short)(IntValue));
}
    #endregion
    #region Subsection "Data type conversions: FMTBCD -> String, WideString"
    #region Subsection "Data type conversions: FMTBCD -> null-terminated String"
/// <summary>
/// InternalFMTBCDToStr supplies the text, which is narrowed to ANSI and written by
/// InternalWriteAStr.
/// </summary>
public static void FMTBCDToAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  AnsiString AnsiValue = new AnsiString();
  InternalFMTBCDToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  AnsiValue.Data = ASystem.ToAnsiText(StrValue);
  InternalWriteAStr(ConverterContext.dmrErrDataConvert, AnsiValue, Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// InternalFMTBCDToStr supplies the text, which is written as wide characters.
/// </summary>
public static void FMTBCDToWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  InternalFMTBCDToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  InternalWriteWStr(ConverterContext.dmrErrDataConvert, StrValue, Dest, DestLen, IgnoreConvertErrors);
}
    #endregion

    #region Subsection "Data type conversions: FMTBCD -> length-prefixed String"
/// <summary>
/// Same text as FMTBCDToAStr, written by InternalWriteExtAStr with StringHeap.
/// </summary>
public static void FMTBCDToExtAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  AnsiString AnsiValue = new AnsiString();
  InternalFMTBCDToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  AnsiValue.Data = ASystem.ToAnsiText(StrValue);
  InternalWriteExtAStr(ConverterContext.dmrErrDataConvert, StringHeap, AnsiValue, Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same text as FMTBCDToWStr, written by InternalWriteExtWStr with StringHeap.
/// </summary>
public static void FMTBCDToExtWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  InternalFMTBCDToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue, IgnoreConvertErrors);
  InternalWriteExtWStr(ConverterContext.dmrErrDataConvert, StringHeap, StrValue, Dest, DestLen, IgnoreConvertErrors);
}
    #endregion
    #endregion

    #region Subsection "Data type conversions: FMTBCD -> binary data-types: Bytes, VarBytes, ExtVarBytes"
/// <summary>
/// The method is marked unsafe because C# allows sizeof on the TBcd struct only in an unsafe
/// context. The whole structure's bytes are copied.
/// </summary>
unsafe public static void FMTBCDToBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToBytes(ConverterContext.dmrErrDataConvert, Source, sizeof(TBcd), Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same TBcd-sized copy, through the VarBytes writer.
/// </summary>
unsafe public static void FMTBCDToVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToVarBytes(ConverterContext.dmrErrDataConvert, Source, sizeof(TBcd), Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same TBcd-sized copy, through the ExtVarBytes writer with StringHeap.
/// </summary>
unsafe public static void FMTBCDToExtVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToExtVarBytes(ConverterContext.dmrErrDataConvert, StringHeap, Source, sizeof(TBcd), Dest, DestLen, IgnoreConvertErrors);
}
    #endregion
#endregion

#region 07. Data type conversions: Boolean -> low-level data-types (except Boolean)
    #region Subsection "Data type conversions: Boolean -> SmallInt, Word, Integer, Cardinal, MTInt64"
/// <summary>
/// The 16-bit boolean is cast to a byte, which keeps its low 8 bits; BoolToUInt8 writes the same
/// byte.
/// </summary>
public static void BoolToInt8(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  Marshal.WriteByte(Dest, (byte)(Marshal.ReadInt16(Source)));
}

/// <summary>
/// Identical to BoolToInt8, since signed and unsigned bytes share the same bits.
/// </summary>
public static void BoolToUInt8(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  Marshal.WriteByte(Dest, (byte)(Marshal.ReadInt16(Source)));
}

/// <summary>
/// Int16 and UInt16 targets both receive the raw 16 bits unchanged.
/// </summary>
public static void BoolToInt16(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  Marshal.WriteInt16(Dest, Marshal.ReadInt16(Source));
}

/// <summary>
/// Identical to BoolToInt16.
/// </summary>
public static void BoolToUInt16(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  Marshal.WriteInt16(Dest, Marshal.ReadInt16(Source));
}

/// <summary>
/// The short is sign-extended to 32 bits, so a stored -1 is written as -1, which is 0xFFFFFFFF when
/// BoolToUInt32 writes it.
/// </summary>
public static void BoolToInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  Marshal.WriteInt32(Dest, Marshal.ReadInt16(Source));
}

/// <summary>
/// Same sign-extending copy as BoolToInt32.
/// </summary>
public static void BoolToUInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  Marshal.WriteInt32(Dest, Marshal.ReadInt16(Source));
}

/// <summary>
/// The short is sign-extended to 64 bits before the write.
/// </summary>
public static void BoolToInt64(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  Marshal.WriteInt64(Dest, Marshal.ReadInt16(Source));
}
    #endregion

    #region Subsection "Data type conversions: Boolean -> Float, Double, Extended"
/// <summary>
/// A short converts exactly to a double, so 1 is written as the bits of 1.0.
/// </summary>
public static void BoolToFloat(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  double Value = Marshal.ReadInt16(Source);
  Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(Value));
}
    #endregion

    #region Subsection "Data type conversions: Boolean -> BCD, FMTBCD"
/// <summary>
/// Multiplies by 10000 to match the scaled-long BCD layout, so a stored 1 becomes 10000, meaning
/// 1.0000.
/// </summary>
public static void BoolToBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  int Value = Marshal.ReadInt16(Source) * 10000;
  InternalWriteBCD(ConverterContext.dmrErrDataConvert, Dest, DestLen, DestScale, Value, IgnoreConvertErrors);
}

/// <summary>
/// No factor of 10000 is needed, because TBcd holds its own scale; IntegerToBcd turns 1 into the
/// decimal 1.
/// </summary>
public static void BoolToFMTBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  TBcd Value = new TBcd();
  Value = FMTBcd.IntegerToBcd(Marshal.ReadInt16(Source));
  InternalWriteFMTBCD(ConverterContext.dmrErrDataConvert, Dest, Value, DestLen, DestScale, IgnoreConvertErrors);
}
    #endregion

    #region Subsection "Data type conversions: Boolean -> String, WideString"
    #region Subsection "Data type conversions: Boolean -> null-terminated String"
/// <summary>
/// InternalBoolToStr takes no IgnoreConvertErrors flag; its text then follows the usual ANSI path.
/// </summary>
public static void BoolToAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  AnsiString AnsiValue = new AnsiString();
  InternalBoolToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue);
  AnsiValue.Data = ASystem.ToAnsiText(StrValue);
  InternalWriteAStr(ConverterContext.dmrErrDataConvert, AnsiValue, Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same text as BoolToAStr, written as wide characters.
/// </summary>
public static void BoolToWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  InternalBoolToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue);
  InternalWriteWStr(ConverterContext.dmrErrDataConvert, StrValue, Dest, DestLen, IgnoreConvertErrors);
}
    #endregion

    #region Subsection "Data type conversions: Boolean -> length-prefixed String"
/// <summary>
/// Same text as BoolToAStr, written by InternalWriteExtAStr with StringHeap.
/// </summary>
public static void BoolToExtAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  AnsiString AnsiValue = new AnsiString();
  InternalBoolToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue);
  AnsiValue.Data = ASystem.ToAnsiText(StrValue);
  InternalWriteExtAStr(ConverterContext.dmrErrDataConvert, StringHeap, AnsiValue, Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same text as BoolToWStr, written by InternalWriteExtWStr with StringHeap.
/// </summary>
public static void BoolToExtWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  string StrValue;
  InternalBoolToStr(ConverterContext.dmrErrDataConvert, Source, out StrValue);
  InternalWriteExtWStr(ConverterContext.dmrErrDataConvert, StringHeap, StrValue, Dest, DestLen, IgnoreConvertErrors);
}
    #endregion
    #endregion

    #region Subsection "Data type conversions: Boolean -> binary data-types: Bytes, VarBytes, ExtVarBytes"
/// <summary>
/// Copies the two raw bytes of the 16-bit boolean.
/// </summary>
public static void BoolToBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToBytes(ConverterContext.dmrErrDataConvert, Source, sizeof(Int16), Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same 2-byte copy, through the VarBytes writer.
/// </summary>
public static void BoolToVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToVarBytes(ConverterContext.dmrErrDataConvert, Source, sizeof(Int16), Dest, DestLen, IgnoreConvertErrors);
}

/// <summary>
/// Same 2-byte copy, through the ExtVarBytes writer with StringHeap.
/// </summary>
public static void BoolToExtVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) {
  InternalCopyToExtVarBytes(ConverterContext.dmrErrDataConvert, StringHeap, Source, sizeof(Int16), Dest, DestLen, IgnoreConvertErrors);
}
    #endregion
#endregion

}
}
