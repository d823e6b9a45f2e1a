/*
 * Converts values in both directions between Oracle NUMBER objects and raw field buffers in
 * unmanaged memory. Every converter shares one signature so it can serve as a mapping routine. The
 * NUMBER side is reached by reading a pointer-sized GC handle stored at Source or Dest and
 * resolving it to a TOraNumber, whose AsInteger, AsLargeInt, AsFloat, AsBCD or AsString property
 * performs the numeric or text conversion. Narrowing and string writes go through Internal*
 * helpers inherited from TDataConverters, which receive IgnoreConvertErrors. Most converters
 * ignore StringHeap, the lengths and the scales.
 */
using System;

namespace Devart.Odac
{
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Borland.Delphi;
  using Borland.Vcl;
  using Devart.Dac;
  using Devart.Dac.Units;

  [TUnitName("Devart.Odac.OraDataTypeMap")]
  public partial class TOraDataConverters : TDataConverters
  {
    #region Unit Vars and Init
    /// <summary>
    /// Forces the class constructor of Units.OraDataTypeMap to run before any converter here is
    /// used, so that unit's static state is initialized first.
    /// </summary>
    static TOraDataConverters() {
      RuntimeHelpers.RunClassConstructor(typeof(Units.OraDataTypeMap).TypeHandle);
    }
    #endregion

    #region Methods
    /// <summary>
    /// Reads the NUMBER as a 32-bit AsInteger and leaves narrowing to one signed byte, and any
    /// range handling, to InternalInt32ToInt8 under IgnoreConvertErrors.
    /// </summary>
    public static void NumberToInt8(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { InternalInt32ToInt8(ConversionMode.Default, (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsInteger, Dest, IgnoreConvertErrors); }
    
    public static void NumberToUInt8(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { InternalInt32ToUInt8(ConversionMode.Default, (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsInteger, Dest, IgnoreConvertErrors); }
    
    public static void NumberToInt16(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { InternalInt32ToInt16(ConversionMode.Default, (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsInteger, Dest, IgnoreConvertErrors); }
    
    public static void NumberToUInt16(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { InternalInt32ToUInt16(ConversionMode.Default, (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsInteger, Dest, IgnoreConvertErrors); }
    
    /// <summary>
    /// Writes AsInteger straight into four bytes at Dest, with no helper, so IgnoreConvertErrors
    /// has no effect here.
    /// </summary>
    public static void NumberToInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { Marshal.WriteInt32(Dest, (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsInteger); }
    
    /// <summary>
    /// Goes through the 64-bit AsLargeInt rather than AsInteger so values from 2147483648 to
    /// 4294967295 can reach the narrowing helper intact.
    /// </summary>
    public static void NumberToUInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { InternalInt64ToUInt32(ConversionMode.Default, (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsLargeInt, Dest, IgnoreConvertErrors); }
    
    public static void NumberToInt64(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { Marshal.WriteInt64(Dest, (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsLargeInt); }
    
    /// <summary>
    /// Stores the double as its 64-bit bit pattern via WriteInt64, so Dest needs eight bytes.
    /// </summary>
    public static void NumberToFloat(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsFloat)); }
    
    public static void NumberToBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
    {
      // This BCD form is a 64-bit integer holding the value times 10000; for example 12.3456
      // becomes 123456.
      double tmp;
      tmp = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsFloat*10000;
      // A nonzero fraction after scaling means more than four decimal places; for example 1.23456
      // gives 12345.6, which throws unless IgnoreConvertErrors is set.
      if ((!IgnoreConvertErrors) && ((Borland.Delphi.Units.System.Frac(tmp)) != 0)) 
        throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.TargetValueCannotBeConverted, "Value cannot be converted: %s", new object[]{((Borland.Vcl.Units.SysUtils.FloatToStr(tmp)))}); 
      // When errors are ignored, Convert.ToInt64 rounds to the nearest integer, with ties going to
      // the even value, so 12345.6 is stored as 12346.
      InternalWriteBCD(ConversionMode.Default, Dest, DestLen, DestScale, System.Convert.ToInt64(tmp), IgnoreConvertErrors);
    }
    
    /// <summary>
    /// Passes the NUMBER's TBcd to the helper together with DestLen and DestScale, which set the
    /// target precision and scale.
    /// </summary>
    public static void NumberToFMTBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { InternalWriteFMTBCD(ConversionMode.Default, Dest, (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsBCD, DestLen, DestScale, IgnoreConvertErrors); }
    
    public static void NumberToAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
    {
      // The NUMBER's text is converted to ANSI before it is written inline into Dest, limited to
      // DestLen.
      AnsiString tmp = default(AnsiString);
      tmp.Data = Borland.Delphi.Units.System.ToAnsiText((MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsString);
      InternalWriteAStr(ConversionMode.Default, tmp, Dest, DestLen, IgnoreConvertErrors);
    }
    
    public static void NumberToWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { InternalWriteWStr(ConversionMode.Default, (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsString, Dest, DestLen, IgnoreConvertErrors); }
    
    /// <summary>
    /// Same as NumberToAStr, except that the extended-string helper also receives StringHeap.
    /// </summary>
    public static void NumberToExtAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
    {
      AnsiString tmp = default(AnsiString);
      tmp.Data = Borland.Delphi.Units.System.ToAnsiText((MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsString);
      InternalWriteExtAStr(ConversionMode.Default, StringHeap, tmp, Dest, DestLen, IgnoreConvertErrors);
    }
    
    /// <summary>
    /// Unicode counterpart of NumberToExtAStr. The string is passed without ANSI conversion.
    /// </summary>
    public static void NumberToExtWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { InternalWriteExtWStr(ConversionMode.Default, StringHeap, (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Source)) as TOraNumber).AsString, Dest, DestLen, IgnoreConvertErrors); }
    
    /// <summary>
    /// The byte is reinterpreted as signed, so 0xFF is stored as -1, while UInt8ToNumber stores
    /// 255.
    /// </summary>
    public static void Int8ToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsInteger = (sbyte)Marshal.ReadByte(Source); }
    
    public static void UInt8ToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsInteger = Marshal.ReadByte(Source); }
    
    public static void Int16ToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsInteger = Marshal.ReadInt16(Source); }
    
    /// <summary>
    /// The cast to ushort keeps 0xFFFF as 65535 instead of -1.
    /// </summary>
    public static void UInt16ToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsInteger = (ushort)Marshal.ReadInt16(Source); }
    
    public static void Int32ToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsInteger = Marshal.ReadInt32(Source); }
    
    /// <summary>
    /// Uses AsLargeInt because an unsigned value above 2147483647 does not fit AsInteger; for
    /// example 0xFFFFFFFF is stored as 4294967295.
    /// </summary>
    public static void UInt32ToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsLargeInt = (uint)Marshal.ReadInt32(Source); }
    
    public static void Int64ToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsLargeInt = Marshal.ReadInt64(Source); }
    
    /// <summary>
    /// Reverses NumberToFloat: the eight bytes at Source are read as a bit pattern and
    /// reinterpreted as a double.
    /// </summary>
    public static void FloatToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsFloat = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source)); }

    public static void BCDToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
    {
      // Undoes the times-10000 scaling of NumberToBCD; for example 123456 becomes 12.3456.
      double tmp;
      (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsFloat = (tmp = System.Convert.ToDouble(Marshal.ReadInt64(Source))) / 10000;
    }
    
    public static void FMTBCDToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
    {
      TBcd tmp;
      // Decodes the FMTBCD buffer at Source into a TBcd, which is then assigned without further
      // precision checks.
      InternalReadFMTBCD(ConversionMode.Default, Source, out tmp);
      (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsBCD = tmp;
    }

    /// <summary>
    /// Reads a null-terminated ANSI string and ignores SourceLen, so the buffer must be terminated;
    /// the NUMBER's AsString setter parses the text.
    /// </summary>
    public static void AStrToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsString = Marshal.PtrToStringAnsi(Source); }
    
    /// <summary>
    /// Same as AStrToNumber, but reads a null-terminated UTF-16 string.
    /// </summary>
    public static void WStrToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest)) as TOraNumber).AsString = Marshal.PtrToStringUni(Source); }
    
    /// <summary>
    /// Extended string buffers hold a pointer to the text, so the pointer is dereferenced once and
    /// the plain ANSI converter does the rest.
    /// </summary>
    public static void ExtAStrToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { AStrToNumber(StringHeap, Marshal.ReadIntPtr(Source), SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors); }

    /// <summary>
    /// Dereferences the stored pointer, then delegates to the UTF-16 reader in the same way.
    /// </summary>
    public static void ExtWStrToNumber(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors) { WStrToNumber(StringHeap, Marshal.ReadIntPtr(Source), SourceLen, SourceScale, Dest, DestLen, DestScale, IgnoreConvertErrors); }
    #endregion
  }
}
