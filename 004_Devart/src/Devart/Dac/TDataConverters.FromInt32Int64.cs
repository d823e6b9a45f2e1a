/*
 * Converts one value read from an unmanaged Source address into a target form written at the Dest
 * address. The source is an unsigned 16- or 32-bit integer, a signed 32- or 64-bit integer, or a
 * double. The target is another integer width, a double stored as its raw 64 bits, BCD, FMTBCD, a
 * two-byte boolean, ANSI or wide text, or a byte buffer. Each method reads the source with Marshal
 * at that type's width. It then writes the result itself or hands it to shared Internal* helpers
 * of TDataConverters, always passing ConverterContext.Read. Dest must have room for the bytes the
 * chosen target writes.
 */
namespace Devart.Dac
{
    public partial class TDataConverters
    {
        #region Методы

        #region  из UInt16

        /// <summary>
        /// Преобразует значение типа UInt16 в UInt32
        /// </summary>
        public static void UInt16ToUInt32(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            // ReadInt16 returns a signed short, so the ushort cast reinterprets its bits: a stored
            // 0xFFFF becomes 65535 rather than -1. That value is then widened to 32 bits for the
            // four-byte write, so the unsigned meaning survives.
            System.Runtime.InteropServices.Marshal.WriteInt32(
                Dest, 
                ((ushort)System.Runtime.InteropServices.Marshal.ReadInt16(Source)));
        }

        /// <summary>
        /// Преобразует значение типа UInt16 в Int64
        /// </summary>
        public static void UInt16ToInt64(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            // The ushort, ulong, long cast chain zero-extends, so a stored 0xFFFF yields 65535 in
            // all 64 bits and never a sign-extended -1. Eight bytes are written at Dest.
            System.Runtime.InteropServices.Marshal.WriteInt64(
                Dest, 
                ((long)((ulong)((ushort)System.Runtime.InteropServices.Marshal.ReadInt16(Source)))));
        }

        /// <summary>
        /// Преобразует значение типа UInt16 во Float
        /// </summary>
        public static void UInt16ToFloat(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            // Every UInt16 value, 0 to 65535, is exactly representable as a double, so no rounding
            // occurs in this step.
            double Value = ((uint)((ushort)System.Runtime.InteropServices.Marshal.ReadInt16(Source)));
            // The double is stored as its IEEE 754 bit pattern through an Int64 write, so Dest
            // receives eight bytes that read back unchanged as a double. Every Float target in
            // this file uses the same pattern.
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits(Value));
        }

        /// <summary>
        /// InternalWriteBCD receives the value scaled by 10000, as in every BCD method here; for
        /// example 123 arrives as 1230000. A uint is wide enough for this source: the largest
        /// input, 65535, gives 655350000, well under the uint limit of 4294967295.
        /// </summary>
        public static void UInt16ToBCD(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            uint Value;
            Value = (uint)((ushort)System.Runtime.InteropServices.Marshal.ReadInt16(Source)) * (uint)10000;
            TDataConverters.InternalWriteBCD(ConverterContext.Read, Dest, DestLen, DestScale, Value, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// FMTBCD targets are built from decimal text. IntToStr formats the value, StrToBcd parses
        /// it, and EnforcePrecision is applied. Only then does InternalWriteFMTBCD store it, using
        /// DestLen and DestScale. The ushort cast before storing into the int keeps a stored 0xFFFF
        /// as 65535 in the text.
        /// </summary>
        public static void UInt16ToFMTBCD(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            int Value;
            Borland.Vcl.TBcd Bcd = new Borland.Vcl.TBcd();
            Value = (ushort)System.Runtime.InteropServices.Marshal.ReadInt16(Source);
            Bcd = Borland.Vcl.Units.FMTBcd.StrToBcd(Borland.Vcl.Units.SysUtils.IntToStr(Value));
            Bcd.EnforcePrecision();
            TDataConverters.InternalWriteFMTBCD(ConverterContext.Read, Dest, Bcd, DestLen, DestScale, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// The boolean slot is two bytes wide, and the 16 source bits are copied into it unchanged,
        /// so a nonzero source stays nonzero in the target.
        /// </summary>
        public static void UInt16ToBool(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.Runtime.InteropServices.Marshal.WriteInt16(Dest, System.Runtime.InteropServices.Marshal.ReadInt16(Source));
        }

        /// <summary>
        /// Text targets take two stages. InternalUInt16ToStr renders the value at Source into a
        /// string. For the ANSI targets, ToAnsiText converts that string into the AnsiString's
        /// Data. InternalWriteAStr then stores it, receiving DestLen and IgnoreConvertErrors. The
        /// same string helper feeds the WStr, ExtAStr and ExtWStr methods below.
        /// </summary>
        public static void UInt16ToAStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            Borland.Delphi.AnsiString AStr;
            TDataConverters.InternalUInt16ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            AStr.Data = Borland.Delphi.Units.System.ToAnsiText(Str);
            TDataConverters.InternalWriteAStr(
                ConverterContext.Read, 
                AStr, 
                Dest, 
                DestLen, 
                IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// The wide-string target skips the ANSI conversion and hands the rendered string straight
        /// to InternalWriteWStr with DestLen.
        /// </summary>
        public static void UInt16ToWStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            TDataConverters.InternalUInt16ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            TDataConverters.InternalWriteWStr(ConverterContext.Read, Str, Dest, DestLen, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// The Ext string and Ext byte methods are the only ones in this file that pass StringHeap
        /// on to their writer helper. Apart from that, this follows the same render, convert and
        /// write order as UInt16ToAStr.
        /// </summary>
        public static void UInt16ToExtAStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            Borland.Delphi.AnsiString AStr;
            TDataConverters.InternalUInt16ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            AStr.Data = Borland.Delphi.Units.System.ToAnsiText(Str);
            TDataConverters.InternalWriteExtAStr(
                ConverterContext.Read, 
                StringHeap, 
                AStr, 
                Dest, 
                DestLen, 
                IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// Like UInt16ToWStr, but the string goes to InternalWriteExtWStr together with StringHeap.
        /// </summary>
        public static void UInt16ToExtWStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            TDataConverters.InternalUInt16ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            TDataConverters.InternalWriteExtWStr(ConverterContext.Read, StringHeap, Str, Dest, DestLen, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// The byte-copy helpers get the fixed width of the source type as the length: 2 here, 4
        /// for the Int32 and UInt32 sources, 8 for Int64. DestLen is passed alongside so the helper
        /// can compare the two.
        /// </summary>
        public static void UInt16ToBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToBytes(ConverterContext.Read, Source, 2, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Same two-byte source width as UInt16ToBytes, handed to the VarBytes copy helper.
        /// </summary>
        public static void UInt16ToVarBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToVarBytes(ConverterContext.Read, Source, 2, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Same two-byte source width, plus StringHeap, handed to the ExtVarBytes copy helper.
        /// </summary>
        public static void UInt16ToExtVarBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToExtVarBytes(ConverterContext.Read, StringHeap, Source, 2, Dest, DestLen, IgnoreConvertErrors);
        }

        #endregion  из UInt16

        #region  из Int32

        /// <summary>
        /// Narrowing from Int32 is done entirely by the InternalInt32To* helpers. Each method only
        /// reads the signed 32-bit value and passes it on with Dest and IgnoreConvertErrors, so
        /// range rules for these targets live in those helpers.
        /// </summary>
        public static void Int32ToInt8(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalInt32ToInt8(
                ConverterContext.Read, 
                System.Runtime.InteropServices.Marshal.ReadInt32(Source), 
                Dest, 
                IgnoreConvertErrors);
        }

        public static void Int32ToUInt8(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalInt32ToUInt8(
                ConverterContext.Read, 
                System.Runtime.InteropServices.Marshal.ReadInt32(Source), 
                Dest, 
                IgnoreConvertErrors);
        }

        public static void Int32ToInt16(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalInt32ToInt16(
                ConverterContext.Read, 
                System.Runtime.InteropServices.Marshal.ReadInt32(Source), 
                Dest, 
                IgnoreConvertErrors);
        }

        public static void Int32ToUInt16(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalInt32ToUInt16(
                ConverterContext.Read, 
                System.Runtime.InteropServices.Marshal.ReadInt32(Source), 
                Dest, 
                IgnoreConvertErrors);
        }

        /// <summary>
        /// Even this same-width conversion goes through a helper, because the signed value read
        /// here and the unsigned target do not share a range.
        /// </summary>
        public static void Int32ToUInt32(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalInt32ToUInt32(
                ConverterContext.Read, 
                System.Runtime.InteropServices.Marshal.ReadInt32(Source), 
                Dest, 
                IgnoreConvertErrors);
        }

        /// <summary>
        /// The int-to-long cast sign-extends, so -1 stays -1 in the eight-byte result.
        /// UInt32ToInt64 instead zero-extends the same bits.
        /// </summary>
        public static void Int32ToInt64(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.Runtime.InteropServices.Marshal.WriteInt64(
                Dest, 
                (long)System.Runtime.InteropServices.Marshal.ReadInt32(Source));
        }

        /// <summary>
        /// Every Int32 value is exactly representable as a double. The result is written as its raw
        /// 64-bit pattern, like the other Float targets.
        /// </summary>
        public static void Int32ToFloat(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            double Value = System.Runtime.InteropServices.Marshal.ReadInt32(Source);
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits(Value));
        }

        /// <summary>
        /// The int is widened to long before the multiplication by 10000. This keeps int.MaxValue,
        /// 2147483647, from overflowing 32-bit arithmetic; it becomes 21474836470000. Negative
        /// values keep their sign, so -5 becomes -50000.
        /// </summary>
        public static void Int32ToBCD(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long Value;
            Value = (long)System.Runtime.InteropServices.Marshal.ReadInt32(Source) * (long)10000;
            TDataConverters.InternalWriteBCD(ConverterContext.Read, Dest, DestLen, DestScale, Value, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// Same decimal-text route to FMTBCD as UInt16ToFMTBCD. A negative value reaches StrToBcd
        /// as text with a leading minus sign.
        /// </summary>
        public static void Int32ToFMTBCD(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            int Value;
            Borland.Vcl.TBcd Bcd = new Borland.Vcl.TBcd();
            Value = System.Runtime.InteropServices.Marshal.ReadInt32(Source);
            Bcd = Borland.Vcl.Units.FMTBcd.StrToBcd(Borland.Vcl.Units.SysUtils.IntToStr(Value));
            Bcd.EnforcePrecision();
            TDataConverters.InternalWriteFMTBCD(ConverterContext.Read, Dest, Bcd, DestLen, DestScale, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// The cast to short keeps only the low 16 bits of the Int32 before the two-byte boolean
        /// write.
        /// </summary>
        public static void Int32ToBool(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.Runtime.InteropServices.Marshal.WriteInt16(Dest, (short)System.Runtime.InteropServices.Marshal.ReadInt32(Source));
        }

        /// <summary>
        /// Same two-stage text path as the UInt16 string methods, with InternalInt32ToStr producing
        /// the string from the four bytes at Source.
        /// </summary>
        public static void Int32ToAStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            Borland.Delphi.AnsiString AStr;
            TDataConverters.InternalInt32ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            AStr.Data = Borland.Delphi.Units.System.ToAnsiText(Str);
            TDataConverters.InternalWriteAStr(
                ConverterContext.Read, 
                AStr, 
                Dest, 
                DestLen, 
                IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// The wide target takes the rendered string directly, with no ANSI step.
        /// </summary>
        public static void Int32ToWStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            TDataConverters.InternalInt32ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            TDataConverters.InternalWriteWStr(ConverterContext.Read, Str, Dest, DestLen, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// ANSI conversion as in Int32ToAStr, with StringHeap also passed to the Ext writer.
        /// </summary>
        public static void Int32ToExtAStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            Borland.Delphi.AnsiString AStr;
            TDataConverters.InternalInt32ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            AStr.Data = Borland.Delphi.Units.System.ToAnsiText(Str);
            TDataConverters.InternalWriteExtAStr(
                ConverterContext.Read, 
                StringHeap, 
                AStr, 
                Dest, 
                DestLen, 
                IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// Wide text written through the Ext helper, which is also given StringHeap.
        /// </summary>
        public static void Int32ToExtWStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            TDataConverters.InternalInt32ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            TDataConverters.InternalWriteExtWStr(ConverterContext.Read, StringHeap, Str, Dest, DestLen, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// The copy helper is given four bytes, the width of an Int32.
        /// </summary>
        public static void Int32ToBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToBytes(ConverterContext.Read, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void Int32ToVarBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToVarBytes(ConverterContext.Read, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void Int32ToExtVarBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToExtVarBytes(ConverterContext.Read, StringHeap, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        #endregion  из Int32

        #region  из UInt32

        /// <summary>
        /// An unsigned source needs only an upper-bound check. The mask 0xFFFFFF80 keeps every bit
        /// from bit 7 upward, so the test is nonzero exactly when Value exceeds 127: 127 passes,
        /// and 128 (0x80) fails.
        /// </summary>
        public static void UInt32ToInt8(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            uint Value;
            Value = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(Source);
            if ((Value & (uint)0xFFFFFF80U) > 0)
            {
                // If IgnoreConvertErrors is false, the method throws an OutOfRange
                // EDataTypeMappingError whose message carries the decimal value. If it is true,
                // the byte saturates at the Int8 maximum of 127 instead of wrapping to the low
                // bits.
                if (!IgnoreConvertErrors)
                {
                    throw EDataTypeMappingError.CreateFmt(
                        EDataMappingError.MappingErrorKind.OutOfRange, 
                        "Value is out of range: %s", 
                        new object[] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
                }
                System.Runtime.InteropServices.Marshal.WriteByte(Dest, (byte)127);
            }
            else
            {
                // On this branch Value is between 0 and 127, so the byte cast loses nothing.
                System.Runtime.InteropServices.Marshal.WriteByte(Dest, (byte)Value);
            }
        }

        /// <summary>
        /// The mask 0xFFFFFF00 is nonzero exactly when Value exceeds 255. Out-of-range input
        /// throws, or stores 255 when errors are ignored.
        /// </summary>
        public static void UInt32ToUInt8(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            uint Value;
            Value = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(Source);
            if ((Value & (uint)0xFFFFFF00U) > 0)
            {
                if (!IgnoreConvertErrors)
                {
                    throw EDataTypeMappingError.CreateFmt(
                        EDataMappingError.MappingErrorKind.OutOfRange, 
                        "Value is out of range: %s", 
                        new object[] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
                }
                System.Runtime.InteropServices.Marshal.WriteByte(Dest, (byte)255);
            }
            else
            {
                System.Runtime.InteropServices.Marshal.WriteByte(Dest, (byte)Value);
            }
        }

        /// <summary>
        /// The mask 0xFFFF8000 trips for any Value above 32767; for example 32768 is 0x8000. When
        /// errors are ignored, short.MaxValue is stored.
        /// </summary>
        public static void UInt32ToInt16(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            uint Value;
            Value = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(Source);
            if ((Value & (uint)0xFFFF8000U) > 0)
            {
                if (!IgnoreConvertErrors)
                {
                    throw EDataTypeMappingError.CreateFmt(
                        EDataMappingError.MappingErrorKind.OutOfRange, 
                        "Value is out of range: %s", 
                        new object[] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
                }
                System.Runtime.InteropServices.Marshal.WriteInt16(Dest, short.MaxValue);
            }
            else
            {
                System.Runtime.InteropServices.Marshal.WriteInt16(Dest, (short)Value);
            }
        }

        /// <summary>
        /// The mask 0xFFFF0000 trips above 65535. When errors are ignored, the method writes
        /// (short)-1, whose bit pattern 0xFFFF reads back as 65535, the UInt16 maximum.
        /// </summary>
        public static void UInt32ToUInt16(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            uint Value;
            Value = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(Source);
            if ((Value & (uint)0xFFFF0000U) > 0)
            {
                if (!IgnoreConvertErrors)
                {
                    throw EDataTypeMappingError.CreateFmt(
                        EDataMappingError.MappingErrorKind.OutOfRange, 
                        "Value is out of range: %s", 
                        new object[] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
                }
                System.Runtime.InteropServices.Marshal.WriteInt16(Dest, (short)(-1));
            }
            else
            {
                // The short cast only reinterprets bits. For example 40000 is stored as 0x9C40,
                // which reads as 40000 again when treated as unsigned.
                System.Runtime.InteropServices.Marshal.WriteInt16(Dest, (short)Value);
            }
        }

        /// <summary>
        /// Only the top bit matters here. The mask 0x80000000 is set exactly for values of
        /// 2147483648 and above, which an int cannot hold; when errors are ignored, the result
        /// clamps to int.MaxValue.
        /// </summary>
        public static void UInt32ToInt32(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            uint Value;
            Value = (uint)System.Runtime.InteropServices.Marshal.ReadInt32(Source);
            if ((Value & (uint)0x80000000U) > 0)
            {
                if (!IgnoreConvertErrors)
                {
                    throw EDataTypeMappingError.CreateFmt(
                        EDataMappingError.MappingErrorKind.OutOfRange, 
                        "Value is out of range: %s", 
                        new object[] { Borland.Vcl.Units.SysUtils.IntToStr(Value) });
                }
                System.Runtime.InteropServices.Marshal.WriteInt32(Dest, int.MaxValue);
            }
            else
            {
                System.Runtime.InteropServices.Marshal.WriteInt32(Dest, (int)Value);
            }
        }

        /// <summary>
        /// The uint, ulong, long cast chain zero-extends, so stored bits 0xFFFFFFFF become
        /// 4294967295 rather than -1.
        /// </summary>
        public static void UInt32ToInt64(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.Runtime.InteropServices.Marshal.WriteInt64(
                Dest, 
                ((long)((ulong)((uint)System.Runtime.InteropServices.Marshal.ReadInt32(Source)))));
        }

        /// <summary>
        /// The uint cast before widening to double matters. Bits 0xFFFFFFFF give 4294967295.0,
        /// whereas reading them as int would give -1.0.
        /// </summary>
        public static void UInt32ToFloat(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            double Value = ((uint)System.Runtime.InteropServices.Marshal.ReadInt32(Source));
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits(Value));
        }

        /// <summary>
        /// Zero-extension to long happens before the scaling by 10000, so the multiplication runs
        /// in 64 bits. The largest input, 4294967295, becomes 42949672950000, well inside the long
        /// range.
        /// </summary>
        public static void UInt32ToBCD(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long Value;
            Value = ((long)((ulong)((uint)System.Runtime.InteropServices.Marshal.ReadInt32(Source)))) * (long)10000;
            TDataConverters.InternalWriteBCD(ConverterContext.Read, Dest, DestLen, DestScale, Value, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// The value is carried as a long so that IntToStr prints inputs of 2147483648 and above as
        /// positive. As an int, bits 0x80000000 would have been rendered as -2147483648.
        /// </summary>
        public static void UInt32ToFMTBCD(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long Value;
            Borland.Vcl.TBcd Bcd = new Borland.Vcl.TBcd();
            Value = ((long)((ulong)((uint)System.Runtime.InteropServices.Marshal.ReadInt32(Source))));
            Bcd = Borland.Vcl.Units.FMTBcd.StrToBcd(Borland.Vcl.Units.SysUtils.IntToStr(Value));
            Bcd.EnforcePrecision();
            TDataConverters.InternalWriteFMTBCD(ConverterContext.Read, Dest, Bcd, DestLen, DestScale, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// Only the low 16 bits of the UInt32 survive the short cast before the boolean write.
        /// </summary>
        public static void UInt32ToBool(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.Runtime.InteropServices.Marshal.WriteInt16(Dest, (short)System.Runtime.InteropServices.Marshal.ReadInt32(Source));
        }

        /// <summary>
        /// Same text path as the other AStr methods, with InternalUInt32ToStr producing the string.
        /// </summary>
        public static void UInt32ToAStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            Borland.Delphi.AnsiString AStr;
            TDataConverters.InternalUInt32ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            AStr.Data = Borland.Delphi.Units.System.ToAnsiText(Str);
            TDataConverters.InternalWriteAStr(
                ConverterContext.Read, 
                AStr, 
                Dest, 
                DestLen, 
                IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// The unsigned rendering from InternalUInt32ToStr is written as wide text.
        /// </summary>
        public static void UInt32ToWStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            TDataConverters.InternalUInt32ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            TDataConverters.InternalWriteWStr(ConverterContext.Read, Str, Dest, DestLen, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// ANSI conversion as in UInt32ToAStr, with StringHeap also passed to the Ext writer.
        /// </summary>
        public static void UInt32ToExtAStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            Borland.Delphi.AnsiString AStr;
            TDataConverters.InternalUInt32ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            AStr.Data = Borland.Delphi.Units.System.ToAnsiText(Str);
            TDataConverters.InternalWriteExtAStr(
                ConverterContext.Read, 
                StringHeap, 
                AStr, 
                Dest, 
                DestLen, 
                IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// Wide text written through the Ext helper together with StringHeap.
        /// </summary>
        public static void UInt32ToExtWStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            TDataConverters.InternalUInt32ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            TDataConverters.InternalWriteExtWStr(ConverterContext.Read, StringHeap, Str, Dest, DestLen, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// Four bytes, the UInt32 width, are handed to the copy helper.
        /// </summary>
        public static void UInt32ToBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToBytes(ConverterContext.Read, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void UInt32ToVarBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToVarBytes(ConverterContext.Read, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void UInt32ToExtVarBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToExtVarBytes(ConverterContext.Read, StringHeap, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        #endregion  из UInt32

        #region  из Int64

        /// <summary>
        /// Narrowing from Int64 is delegated entirely to the InternalInt64To* helpers. The Float
        /// methods at the end of the file reuse these helpers after converting the double to a
        /// long.
        /// </summary>
        public static void Int64ToInt8(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long Value;
            Value = System.Runtime.InteropServices.Marshal.ReadInt64(Source);
            TDataConverters.InternalInt64ToInt8(ConverterContext.Read, Value, Dest, IgnoreConvertErrors);
            return;
        }

        public static void Int64ToUInt8(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long Value;
            Value = System.Runtime.InteropServices.Marshal.ReadInt64(Source);
            TDataConverters.InternalInt64ToUInt8(ConverterContext.Read, Value, Dest, IgnoreConvertErrors);
            return;
        }

        public static void Int64ToInt16(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long Value;
            Value = System.Runtime.InteropServices.Marshal.ReadInt64(Source);
            TDataConverters.InternalInt64ToInt16(ConverterContext.Read, Value, Dest, IgnoreConvertErrors);
            return;
        }

        public static void Int64ToUInt16(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long Value;
            Value = System.Runtime.InteropServices.Marshal.ReadInt64(Source);
            TDataConverters.InternalInt64ToUInt16(ConverterContext.Read, Value, Dest, IgnoreConvertErrors);
            return;
        }

        public static void Int64ToInt32(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long Value;
            Value = System.Runtime.InteropServices.Marshal.ReadInt64(Source);
            TDataConverters.InternalInt64ToInt32(ConverterContext.Read, Value, Dest, IgnoreConvertErrors);
            return;
        }

        public static void Int64ToUInt32(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long Value;
            Value = System.Runtime.InteropServices.Marshal.ReadInt64(Source);
            TDataConverters.InternalInt64ToUInt32(ConverterContext.Read, Value, Dest, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// A double holds integers exactly only up to 2^53 in magnitude, so larger Int64 values are
        /// rounded to the nearest representable double. For example, 9007199254740993 is stored as
        /// 9007199254740992.
        /// </summary>
        public static void Int64ToFloat(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            double Value;
            Value = (double)System.Runtime.InteropServices.Marshal.ReadInt64(Source);
            System.Runtime.InteropServices.Marshal.WriteInt64(Dest, System.BitConverter.DoubleToInt64Bits(Value));
        }

        /// <summary>
        /// Scaling by 10000 would overflow a long for large inputs, so the value is limited first.
        /// 922337203685477 is the largest magnitude whose product with 10000, 9223372036854770000,
        /// still fits under long.MaxValue, 9223372036854775807. The next integer up would give
        /// 9223372036854780000, which does not fit.
        /// </summary>
        public static void Int64ToBCD(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long Value;
            Value = System.Runtime.InteropServices.Marshal.ReadInt64(Source);
            // At or beyond either threshold, the scaled value is replaced by the product at the
            // threshold itself. An input of 10^16 is therefore passed on as 9223372036854770000.
            // This clamping raises no exception; IgnoreConvertErrors only reaches
            // InternalWriteBCD.
            if (Value <= -(long)922337203685477L)
            {
                Value = -(long)9223372036854770000L;
            }
            else if (Value >= 922337203685477L)
            {
                Value = 9223372036854770000L;
            }
            else
            {
                // Inside the thresholds the product is exact; for example -42 becomes -420000.
                Value *= (long)10000;
            }
            TDataConverters.InternalWriteBCD(ConverterContext.Read, Dest, DestLen, DestScale, Value, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// Holding the value as a long keeps the full 64-bit range through IntToStr. Even
        /// long.MinValue reaches StrToBcd as its 19-digit negative text.
        /// </summary>
        public static void Int64ToFMTBCD(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long Value;
            Borland.Vcl.TBcd Bcd = new Borland.Vcl.TBcd();
            Value = System.Runtime.InteropServices.Marshal.ReadInt64(Source);
            Bcd = Borland.Vcl.Units.FMTBcd.StrToBcd(Borland.Vcl.Units.SysUtils.IntToStr(Value));
            Bcd.EnforcePrecision();
            TDataConverters.InternalWriteFMTBCD(ConverterContext.Read, Dest, Bcd, DestLen, DestScale, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// The short cast keeps only the low 16 of the 64 source bits for the boolean slot.
        /// </summary>
        public static void Int64ToBool(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            System.Runtime.InteropServices.Marshal.WriteInt16(Dest, (short)System.Runtime.InteropServices.Marshal.ReadInt64(Source));
        }

        /// <summary>
        /// Same two-stage text path as the other AStr methods, with InternalInt64ToStr reading the
        /// eight bytes at Source.
        /// </summary>
        public static void Int64ToAStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            Borland.Delphi.AnsiString AStr;
            TDataConverters.InternalInt64ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            AStr.Data = Borland.Delphi.Units.System.ToAnsiText(Str);
            TDataConverters.InternalWriteAStr(
                ConverterContext.Read, 
                AStr, 
                Dest, 
                DestLen, 
                IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// The wide target takes the Int64 rendering directly.
        /// </summary>
        public static void Int64ToWStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            TDataConverters.InternalInt64ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            TDataConverters.InternalWriteWStr(ConverterContext.Read, Str, Dest, DestLen, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// ANSI conversion as in Int64ToAStr, with StringHeap also passed to the Ext writer.
        /// </summary>
        public static void Int64ToExtAStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            Borland.Delphi.AnsiString AStr;
            TDataConverters.InternalInt64ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            AStr.Data = Borland.Delphi.Units.System.ToAnsiText(Str);
            TDataConverters.InternalWriteExtAStr(
                ConverterContext.Read, 
                StringHeap, 
                AStr, 
                Dest, 
                DestLen, 
                IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// Wide text written through the Ext helper together with StringHeap.
        /// </summary>
        public static void Int64ToExtWStr(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string Str;
            TDataConverters.InternalInt64ToStr(ConverterContext.Read, Source, out Str, IgnoreConvertErrors);
            TDataConverters.InternalWriteExtWStr(ConverterContext.Read, StringHeap, Str, Dest, DestLen, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// Eight bytes, the Int64 width, are handed to the copy helper.
        /// </summary>
        public static void Int64ToBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToBytes(ConverterContext.Read, Source, 8, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void Int64ToVarBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToVarBytes(ConverterContext.Read, Source, 8, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void Int64ToExtVarBytes(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TDataConverters.InternalCopyToExtVarBytes(ConverterContext.Read, StringHeap, Source, 8, Dest, DestLen, IgnoreConvertErrors);
        }

        #endregion  из Int64

        #region  из Float

        /// <summary>
        /// Narrowing from a double takes two steps. InternalFloatToInt64 turns the double at Source
        /// into a long. The Int64 narrowing helper then range-checks that long and writes it. Both
        /// steps receive IgnoreConvertErrors, so the target range rules match those of the Int64
        /// methods above.
        /// </summary>
        public static void FloatToInt8(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long TempValue;
            TDataConverters.InternalFloatToInt64(ConverterContext.Read, Source, out TempValue, IgnoreConvertErrors);
            TDataConverters.InternalInt64ToInt8(ConverterContext.Read, TempValue, Dest, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// Same two-step path, ending in the UInt8 narrowing helper.
        /// </summary>
        public static void FloatToUInt8(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long TempValue;
            TDataConverters.InternalFloatToInt64(ConverterContext.Read, Source, out TempValue, IgnoreConvertErrors);
            TDataConverters.InternalInt64ToUInt8(ConverterContext.Read, TempValue, Dest, IgnoreConvertErrors);
            return;
        }

        /// <summary>
        /// Same two-step path, ending in the Int16 narrowing helper.
        /// </summary>
        public static void FloatToInt16(TStringHeap StringHeap, nint Source, int SourceLen, int SourceScale, nint Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long TempValue;
            TDataConverters.InternalFloatToInt64(ConverterContext.Read, Source, out TempValue, IgnoreConvertErrors);
            TDataConverters.InternalInt64ToInt16(ConverterContext.Read, TempValue, Dest, IgnoreConvertErrors);
            return;
        }

        #endregion  из Float

        #endregion  Методы
    }
}
