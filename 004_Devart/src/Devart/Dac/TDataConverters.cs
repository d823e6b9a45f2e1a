/*
 * Converts field values between raw buffers addressed by IntPtr and text, in both directions.
 * Readers decode one fixed layout from Source (integers, doubles, scaled BCD, date and time
 * stamps, blob handles, plain or length-prefixed byte runs) and return a string or AnsiString.
 * Writers trim the input text, parse it, and either write the result to Dest themselves or pass it
 * to a narrowing or writing helper along with the same ConverterContext and IgnoreConvertErrors
 * flag. A parse failure raises EDataTypeMappingError naming the untrimmed input, unless
 * IgnoreConvertErrors is set, in which case the method writes a zero, false or empty default
 * instead.
 */
namespace Devart.Dac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac;
    using Devart.Dac.Units;

    [TUnitName("Devart.Dac.CRDataTypeMap")]
    public partial class TDataConverters
    {

        /// <summary>
        /// Casting the byte to sbyte keeps the sign, so a stored 0xFF is shown as "-1" rather than
        /// "255".
        /// </summary>
        protected internal static void InternalInt8ToStr(ConverterContext Self, IntPtr Source, [Out] out string Str, bool IgnoreConvertErrors)
        {
            Str = SysUtils.IntToStr((sbyte)Marshal.ReadByte(Source));
        }
        
        protected internal static void InternalUInt8ToStr(ConverterContext Self, IntPtr Source, [Out] out string Str, bool IgnoreConvertErrors)
        {
            Str = SysUtils.IntToStr(Marshal.ReadByte(Source));
        }
        
        protected internal static void InternalInt16ToStr(ConverterContext Self, IntPtr Source, [Out] out string Str, bool IgnoreConvertErrors)
        {
            Str = SysUtils.IntToStr(Marshal.ReadInt16(Source));
        }
        
        /// <summary>
        /// ReadInt16 returns a signed value, so the ushort cast is what makes a stored 0xFFFF show
        /// as "65535" instead of "-1".
        /// </summary>
        protected internal static void InternalUInt16ToStr(ConverterContext Self, IntPtr Source, [Out] out string Str, bool IgnoreConvertErrors)
        {
            Str = SysUtils.IntToStr((ushort)Marshal.ReadInt16(Source));
        }
        
        protected internal static void InternalInt32ToStr(ConverterContext Self, IntPtr Source, [Out] out string Str, bool IgnoreConvertErrors)
        {
            Str = SysUtils.IntToStr(Marshal.ReadInt32(Source));
        }
        
        /// <summary>
        /// The uint cast followed by widening to long keeps values at or above 2^31 positive; a
        /// stored 0xFFFFFFFF becomes "4294967295".
        /// </summary>
        protected internal static void InternalUInt32ToStr(ConverterContext Self, IntPtr Source, [Out] out string Str, bool IgnoreConvertErrors)
        {
            Str = SysUtils.IntToStr((long)(uint)Marshal.ReadInt32(Source));
        }
        
        protected internal static void InternalInt64ToStr(ConverterContext Self, IntPtr Source, [Out] out string Str, bool IgnoreConvertErrors)
        {
            Str = SysUtils.IntToStr(Marshal.ReadInt64(Source));
        }
        
        /// <summary>
        /// The double is stored as its raw 64-bit pattern, so it is read as Int64 and reinterpreted
        /// bit for bit rather than converted numerically.
        /// </summary>
        protected internal static void InternalFloatToStr(ConverterContext Self, IntPtr Source, [Out] out string Str, bool IgnoreConvertErrors)
        {
            double value = default;
            value = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source));
            Str = SysUtils.FloatToStr(value);
        }
        
        /// <summary>
        /// The plain BCD layout is a 64-bit integer scaled by 10000, so four decimal places are
        /// implied: a stored 123456 formats as 12.3456.
        /// </summary>
        protected internal static void InternalBCDToStr(ConverterContext Self, IntPtr Source, [Out] out string Str, bool IgnoreConvertErrors)
        {
            double value = default;
            value = Marshal.ReadInt64(Source) / 10000D;
            Str = SysUtils.FloatToStr(value);
        }
        
        /// <summary>
        /// The format BCD value is decoded by InternalReadFMTBCD into a TBcd, which is initialized
        /// first, and then formatted by FMTBcd.
        /// </summary>
        protected internal static void InternalFMTBCDToStr(ConverterContext Self, IntPtr Source, [Out] out string Str, bool IgnoreConvertErrors)
        {
            TBcd bcd = default(TBcd);
            bcd.__Initialize__();
            InternalReadFMTBCD(Self, Source, out bcd);
            Str = FMTBcd.BcdToStr(bcd);
        }
        
        /// <summary>
        /// Any nonzero 16-bit value reads as true, which matches InternalStrToBool writing -1 for
        /// true and 0 for false.
        /// </summary>
        protected internal static void InternalBoolToStr(ConverterContext Self, IntPtr Source, [Out] out string Str)
        {
            if (Marshal.ReadInt16(Source) != 0)
            {
                Str = "True";
            }
            else
            {
                Str = "False";
            }
        }
        
        /// <summary>
        /// The buffer holds only the day number of a TTimeStamp; the time part is forced to zero so
        /// the formatted result has no time of day.
        /// </summary>
        protected internal static void InternalDateToStr(ConverterContext Self, IntPtr Source, [Out] out string Str)
        {
            TTimeStamp timeStamp = default(TTimeStamp);
            timeStamp.Date = Marshal.ReadInt32(Source);
            timeStamp.Time = 0;
            Str = SysUtils.DateToStr(MemUtils.TimeStampToDateTime(timeStamp));
        }
        
        /// <summary>
        /// The buffer holds only the time part; a fixed day number is put in Date so that
        /// TimeStampToDateTime gets a complete stamp and only the time reaches TimeToStr.
        /// </summary>
        protected internal static void InternalTimeToStr(ConverterContext Self, IntPtr Source, [Out] out string Str)
        {
            TTimeStamp timeStamp = default(TTimeStamp);
            timeStamp.Date = 693594;
            timeStamp.Time = Marshal.ReadInt32(Source);
            Str = SysUtils.TimeToStr(MemUtils.TimeStampToDateTime(timeStamp));
        }
        
        /// <summary>
        /// Date and time share one double counting milliseconds, the same value
        /// InternalStrToDateTime produces with TimeStampToMSecs; it is rounded to a whole Int64
        /// before becoming a time stamp again.
        /// </summary>
        protected internal static void InternalDateTimeToStr(ConverterContext Self, IntPtr Source, [Out] out string Str)
        {
            double msecs = default;
            msecs = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source));
            Str = SysUtils.DateTimeToStr(MemUtils.TimeStampToDateTime(SysUtils.MSecsToTimeStamp(System.Convert.ToInt64(System.Math.Round(msecs)))));
        }
        
        /// <summary>
        /// The struct is copied out of unmanaged memory as exactly sizeof(TSQLTimeStamp) bytes and
        /// rebuilt with FromBytes, mirroring InternalStrToSQLTimeStamp, which writes it with
        /// ToBytes.
        /// </summary>
        protected internal static unsafe void InternalSQLTimeStampToStr(ConverterContext Self, IntPtr Source, [Out] out string Value)
        {
            TSQLTimeStamp timeStamp = default(TSQLTimeStamp);
            byte[] buffer = new byte[sizeof(TSQLTimeStamp)];
            Marshal.Copy(Source, buffer, 0, sizeof(TSQLTimeStamp));
            timeStamp = TSQLTimeStamp.FromBytes(buffer);
            Value = SqlTimSt.SQLTimeStampToStr("", timeStamp);
        }
        
        /// <summary>
        /// Every integer writer parses through Int64 whatever the target width, so text such as
        /// "300" parses without error here and only the narrowing helper sees the out-of-range
        /// value.
        /// </summary>
        protected internal static void InternalStrToInt8(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            long value = default;
            // Leading and trailing blanks are trimmed before parsing, so " 42 " is accepted; the
            // error message still quotes the original text.
            if (!SysUtils.TryStrToInt64(SysUtils.Trim(Str), out value))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid integer value", args);
                }
                // With IgnoreConvertErrors set, unparsable text is stored as zero rather than
                // leaving Dest unchanged.
                value = 0;
            }
            // The parsed value and the error flag go to InternalInt64ToInt8, which writes the
            // single byte to Dest.
            InternalInt64ToInt8(Self, value, Dest, IgnoreConvertErrors);
        }
        
        protected internal static void InternalStrToUInt8(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            long value = default;
            if (!SysUtils.TryStrToInt64(SysUtils.Trim(Str), out value))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid integer value", args);
                }
                value = 0;
            }
            // Same parse-then-narrow path as the signed version; negative text parses
            // successfully, and InternalInt64ToUInt8 receives the negative value.
            InternalInt64ToUInt8(Self, value, Dest, IgnoreConvertErrors);
        }
        
        protected internal static void InternalStrToInt16(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            long value = default;
            if (!SysUtils.TryStrToInt64(SysUtils.Trim(Str), out value))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid integer value", args);
                }
                value = 0;
            }
            InternalInt64ToInt16(Self, value, Dest, IgnoreConvertErrors);
        }
        
        protected internal static void InternalStrToUInt16(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            long value = default;
            if (!SysUtils.TryStrToInt64(SysUtils.Trim(Str), out value))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid integer value", args);
                }
                value = 0;
            }
            InternalInt64ToUInt16(Self, value, Dest, IgnoreConvertErrors);
        }
        
        protected internal static void InternalStrToInt32(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            long value = default;
            if (!SysUtils.TryStrToInt64(SysUtils.Trim(Str), out value))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid integer value", args);
                }
                value = 0;
            }
            InternalInt64ToInt32(Self, value, Dest, IgnoreConvertErrors);
        }
        
        protected internal static void InternalStrToUInt32(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            long value = default;
            if (!SysUtils.TryStrToInt64(SysUtils.Trim(Str), out value))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid integer value", args);
                }
                value = 0;
            }
            // Values up to the full Int64 range parse here and are passed on; the 32-bit unsigned
            // narrowing is left to InternalInt64ToUInt32.
            InternalInt64ToUInt32(Self, value, Dest, IgnoreConvertErrors);
        }
        
        /// <summary>
        /// The only integer writer that needs no narrowing step, so the parsed value goes straight
        /// to Dest as eight bytes.
        /// </summary>
        protected internal static void InternalStrToInt64(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            long value = default;
            if (!SysUtils.TryStrToInt64(SysUtils.Trim(Str), out value))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid integer value", args);
                }
                value = 0;
            }
            Marshal.WriteInt64(Dest, value);
        }
        
        protected internal static void InternalStrToFloat(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            double value = default;
            if (!SysUtils.TryStrToFloat(SysUtils.Trim(Str), out value))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid numeric value", args);
                }
                value = 0;
            }
            // The double is written as its raw bit pattern, the inverse of InternalFloatToStr.
            Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(value));
        }
        
        /// <summary>
        /// DestLen and DestScale are not used here; they are only passed on to InternalWriteBCD
        /// together with the scaled integer.
        /// </summary>
        protected internal static void InternalStrToBCD(ConverterContext Self, [In] string Str, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            long bcdValue = default;
            double fraction = default;
            double value = default;
            if (!SysUtils.TryStrToFloat(SysUtils.Trim(Str), out value))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid numeric value", args);
                }
                value = 0;
            }
            // Frac of the value times 10000 shows whether the input has more than four decimals:
            // "1.23456" gives about 2345.6, which has a fraction left over and is rejected unless
            // errors are ignored.
            fraction = Borland.Delphi.Units.System.Frac(value) * 10000;
            // An infinite or NaN intermediate throws OverflowException even when
            // IgnoreConvertErrors is set, because no scaled integer can represent it.
            if (double.IsNaN(fraction) || double.IsInfinity(fraction))
            {
                throw new OverflowException();
            }
            if (!IgnoreConvertErrors && Borland.Delphi.Units.System.Frac(fraction) != 0)
            {
                object[] args = default;
                args = new object[] {Str};
                throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "Value cannot be converted: %s", args);
            }
            // Scaling and rounding give the stored form: "12.5" becomes 125000, and with errors
            // ignored "1.23456" rounds to 12346.
            value = value * 10000;
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                throw new OverflowException();
            }
            bcdValue = System.Convert.ToInt64(System.Math.Round(value));
            InternalWriteBCD(Self, Dest, DestLen, DestScale, bcdValue, IgnoreConvertErrors);
        }
        
        protected internal static void InternalStrToFMTBCD(ConverterContext Self, [In] string Str, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TBcd bcd = default(TBcd);
            bcd.__Initialize__();
            if (!FMTBcd.TryStrToBcd(SysUtils.Trim(Str), ref bcd))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid numeric value", args);
                }
                // The fallback is a TBcd built from zero and then passed through daz before being
                // written.
                bcd = FMTBcd.DoubleToBcd(0);
                bcd.daz();
            }
            // Precision and scale checks for the target are left to InternalWriteFMTBCD, which
            // receives DestLen, DestScale and the error flag.
            InternalWriteFMTBCD(Self, Dest, bcd, DestLen, DestScale, IgnoreConvertErrors);
        }
        
        protected internal static void InternalStrToBool(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            bool value = default;
            // TryStrToBool is called with false as its last argument; the result is stored as a
            // 16-bit -1 or 0, which InternalBoolToStr reads back as any nonzero value versus zero.
            if (!SysUtils.TryStrToBool(SysUtils.Trim(Str), out value, false))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid boolean value", args);
                }
                value = false;
            }
            Marshal.WriteInt16(Dest, (short)(value ? -1 : 0));
        }
        
        protected internal static void InternalStrToDate(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            TDateTime dateValue = default;
            TTimeStamp timeStamp = default(TTimeStamp);
            // Only the Date part of the converted time stamp is written, so a time of day in the
            // input text is dropped.
            if (!SysUtils.TryStrToDate(SysUtils.Trim(Str), out dateValue))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid date or time value", args);
                }
                dateValue = (TDateTime)0;
            }
            timeStamp = SysUtils.DateTimeToTimeStamp(dateValue);
            Marshal.WriteInt32(Dest, timeStamp.Date);
        }
        
        protected internal static void InternalStrToTime(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            TDateTime timeValue = default;
            TTimeStamp timeStamp = default(TTimeStamp);
            if (!SysUtils.TryStrToTime(SysUtils.Trim(Str), out timeValue))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid date or time value", args);
                }
                // The fallback TDateTime zero still passes through DateTimeToTimeStamp, so the
                // value written is the Time part of that conversion.
                timeValue = (TDateTime)0;
            }
            timeStamp = SysUtils.DateTimeToTimeStamp(timeValue);
            // Only the Time part is written, as a 32-bit integer, matching the layout
            // InternalTimeToStr reads.
            Marshal.WriteInt32(Dest, timeStamp.Time);
        }
        
        protected internal static void InternalStrToDateTime(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            double msecs = default;
            TDateTime dateTimeValue = default;
            if (!SysUtils.TryStrToDateTime(SysUtils.Trim(Str), out dateTimeValue))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid date or time value", args);
                }
                dateTimeValue = (TDateTime)0;
            }
            // The date and time are stored as a double holding milliseconds from TimeStampToMSecs,
            // the inverse of InternalDateTimeToStr.
            msecs = SysUtils.TimeStampToMSecs(SysUtils.DateTimeToTimeStamp(dateTimeValue));
            Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(msecs));
        }
        
        protected internal static unsafe void InternalStrToSQLTimeStamp(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            TSQLTimeStamp timeStamp = default(TSQLTimeStamp);
            byte[] buffer = default;
            if (!SqlTimSt.TryStrToSQLTimeStamp(SysUtils.Trim(Str), ref timeStamp))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid date or time value", args);
                }
                // The fallback stamp is made from TDateTime zero so the buffer always receives a
                // complete TSQLTimeStamp.
                timeStamp = SqlTimSt.DateTimeToSQLTimeStamp((TDateTime)0);
            }
            buffer = TSQLTimeStamp.ToBytes(timeStamp);
            // Exactly sizeof(TSQLTimeStamp) bytes are copied, so Dest must have at least that much
            // room.
            Marshal.Copy(buffer, 0, Dest, sizeof(TSQLTimeStamp));
        }
        
        protected internal static void InternalStrToGUID(ConverterContext Self, [In] string Str, IntPtr Dest, bool IgnoreConvertErrors)
        {
            string guidText = default;
            Guid guid = default;
            AnsiString ansiGuid = default(AnsiString);
            // Strings of length two or more get any missing braces added, so a bare
            // "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx" becomes "{...}" before parsing; shorter or
            // null input is passed to the parser as it is.
            if (((guidText = Str)?.Length ?? 0) > 1)
            {
                if (guidText[0] != '{')
                {
                    guidText = String.Concat("{", guidText);
                }
                if (guidText[guidText.Length - 1] != '}')
                {
                    guidText = guidText + "}";
                }
            }
            // Trimming is applied after the braces are added, so blanks are checked against the
            // first and last characters rather than the digits.
            if (!CRFunctions.TryStrToGUID(SysUtils.Trim(guidText), out guid))
            {
                if (!IgnoreConvertErrors)
                {
                    object[] args = default;
                    args = new object[] {Str};
                    throw EDataTypeMappingError.CreateFmt(EDataMappingError.MappingErrorKind.InvalidValue, "%s is an invalid GUID value", args);
                }
                guid = SysUtils.StringToGUID("{00000000-0000-0000-0000-000000000000}");
            }
            // The GUID is turned back into text in its canonical form, so the written value does
            // not depend on how the input was written.
            guidText = SysUtils.GUIDToString(guid);
            ansiGuid.Data = Borland.Delphi.Units.System.ToAnsiText(guidText);
            // 38 is the length of a braced GUID string (32 hex digits, 4 hyphens, 2 braces), which
            // is the length passed to InternalWriteAStr.
            InternalWriteAStr(Self, ansiGuid, Dest, 38, IgnoreConvertErrors);
        }
        
        /// <summary>
        /// A memo field stores a GCHandle rather than the text; the handle target is resolved to a
        /// TBlob and its contents are read as an ANSI string.
        /// </summary>
        protected internal static void InternalMemoToAStr(ConverterContext Self, IntPtr Source, [Out] out AnsiString AStr)
        {
            TBlob blob = default;
            IntPtr handle = default;
            handle = Marshal.ReadIntPtr(Source);
            blob = MemUtils.GetGCHandleTarget(handle) as TBlob;
            AStr = blob.AsAnsiString;
        }
        
        /// <summary>
        /// Same handle lookup as InternalMemoToAStr, but the blob is read through AsWideString.
        /// </summary>
        protected internal static void InternalMemoToWStr(ConverterContext Self, IntPtr Source, [Out] out string WStr)
        {
            TBlob blob = default;
            IntPtr handle = default;
            handle = Marshal.ReadIntPtr(Source);
            blob = MemUtils.GetGCHandleTarget(handle) as TBlob;
            WStr = blob.AsWideString;
        }
        
        /// <summary>
        /// The body matches InternalMemoToAStr; the wide-memo source differs only in how the blob
        /// holds its data, and AsAnsiString returns ANSI text.
        /// </summary>
        protected internal static void InternalWideMemoToAStr(ConverterContext Self, IntPtr Source, [Out] out AnsiString AStr)
        {
            TBlob blob = default;
            IntPtr handle = default;
            handle = Marshal.ReadIntPtr(Source);
            blob = MemUtils.GetGCHandleTarget(handle) as TBlob;
            AStr = blob.AsAnsiString;
        }
        
        /// <summary>
        /// Resolves the stored handle to its TBlob exactly as the other memo readers do and returns
        /// AsWideString.
        /// </summary>
        protected internal static void InternalWideMemoToWStr(ConverterContext Self, IntPtr Source, [Out] out string WStr)
        {
            TBlob blob = default;
            IntPtr handle = default;
            handle = Marshal.ReadIntPtr(Source);
            blob = MemUtils.GetGCHandleTarget(handle) as TBlob;
            WStr = blob.AsWideString;
        }
        
        /// <summary>
        /// Trailing zero bytes are trimmed first: bytes 41 42 00 00 with SourceLen 4 stop at length
        /// 2; a run of all zeros leaves length 0.
        /// </summary>
        protected internal static void InternalBytesToAStr(ConverterContext Self, IntPtr Source, int SourceLen, [Out] out AnsiString AStr)
        {
            if (SourceLen > 0)
            {
                do
                {
                    if (Marshal.ReadByte(Source, SourceLen - 1) != 0)
                    {
                        break;
                    }
                    SourceLen--;
                }
                while (!(SourceLen <= 0));
            }
            // The copy gets one extra zero byte at the end, and the bytes are decoded with the
            // system default ANSI code page before being stored as AnsiString data.
            byte[] buffer = new byte[SourceLen + 1];
            Marshal.Copy(Source, buffer, 0, SourceLen);
            buffer[SourceLen] = 0;
            AStr.Data = Borland.Delphi.Units.System.ToAnsiText(System.Text.Encoding.Default.GetString(buffer));
        }
        
        protected internal static void InternalBytesToWStr(ConverterContext Self, IntPtr Source, int SourceLen, [Out] out string WStr)
        {
            // Masking with -2 clears the lowest bit, rounding the byte count down to whole UTF-16
            // units: 5 becomes 4, so a trailing odd byte is ignored.
            SourceLen &= (-2);
            if (SourceLen > 0)
            {
                // Trailing 16-bit zero units are trimmed two bytes at a time, the wide counterpart
                // of the byte trimming in InternalBytesToAStr.
                do
                {
                    if (Marshal.ReadInt16(Source, SourceLen - 2) != 0)
                    {
                        break;
                    }
                    SourceLen -= 2;
                }
                while (!(SourceLen <= 0));
            }
            // Two zero bytes are appended, and the whole buffer is decoded as little-endian
            // UTF-16.
            byte[] buffer = new byte[SourceLen + 2];
            Marshal.Copy(Source, buffer, 0, SourceLen);
            buffer[SourceLen] = 0;
            buffer[SourceLen + 1] = 0;
            WStr = System.Text.Encoding.Unicode.GetString(buffer);
        }
        
        /// <summary>
        /// The varying-bytes layout starts with a 16-bit length prefix and the data follows at
        /// offset 2; unlike the fixed-length readers, trailing zeros are not trimmed.
        /// </summary>
        protected internal static void InternalVarBytesToAStr(ConverterContext Self, IntPtr Source, [Out] out AnsiString AStr)
        {
            int length = default;
            int offset = default;
            byte[] buffer = default;
            length = Marshal.ReadInt16(Source);
            offset = 2;
            buffer = new byte[length + 1];
            Marshal.Copy(new IntPtr(Source.ToInt64() + offset), buffer, 0, length);
            buffer[length] = 0;
            AStr.Data = Borland.Delphi.Units.System.ToAnsiText(System.Text.Encoding.Default.GetString(buffer));
        }
        
        protected internal static void InternalVarBytesToWStr(ConverterContext Self, IntPtr Source, [Out] out string WStr)
        {
            int length = default;
            int offset = default;
            byte[] buffer = default;
            // The length prefix is rounded down to an even byte count so only whole UTF-16 units
            // are decoded: a prefix of 7 copies 6 bytes.
            length = Marshal.ReadInt16(Source) & (-2);
            offset = 2;
            buffer = new byte[length + 2];
            Marshal.Copy(new IntPtr(Source.ToInt64() + offset), buffer, 0, length);
            buffer[length] = 0;
            buffer[length + 1] = 0;
            WStr = System.Text.Encoding.Unicode.GetString(buffer);
        }
        
        /// <summary>
        /// The length comes from the raw AnsiString bytes, while the copied data is that text
        /// decoded with the default code page and encoded again by StringToHGlobalAnsi; null data
        /// gives length 0.
        /// </summary>
        protected internal static void InternalAStrToBytes(ConverterContext Self, [In] AnsiString AStr, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
        {
            int length = default;
            IntPtr buffer = default;
            length = !(AStr.Data is null) ? AStr.Data.Length : 0;
            buffer = Marshal.StringToHGlobalAnsi(AStr.Data is null ? null : System.Text.Encoding.Default.GetString(AStr.Data));
            try
            {
                // InternalCopyToBytes reads from the temporary unmanaged copy, and the finally
                // block frees that memory even if the copy throws.
                InternalCopyToBytes(Self, buffer, length, Dest, DestLen, IgnoreConvertErrors);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
        
        /// <summary>
        /// Prepares the unmanaged ANSI copy the same way as InternalAStrToBytes, then hands it to
        /// InternalCopyToVarBytes, which writes it in the length-prefixed layout.
        /// </summary>
        protected internal static void InternalAStrToVarBytes(ConverterContext Self, [In] AnsiString AStr, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
        {
            int length = default;
            IntPtr buffer = default;
            length = !(AStr.Data is null) ? AStr.Data.Length : 0;
            buffer = Marshal.StringToHGlobalAnsi(AStr.Data is null ? null : System.Text.Encoding.Default.GetString(AStr.Data));
            try
            {
                InternalCopyToVarBytes(Self, buffer, length, Dest, DestLen, IgnoreConvertErrors);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
        
        /// <summary>
        /// Same temporary unmanaged copy as the other AnsiString writers, with the TStringHeap
        /// passed through to InternalCopyToExtVarBytes.
        /// </summary>
        protected internal static void InternalAStrToExtVarBytes(ConverterContext Self, TStringHeap StringHeap, [In] AnsiString AStr, IntPtr Dest, int DestLen, bool IgnoreConvertErrors)
        {
            int length = default;
            IntPtr buffer = default;
            length = !(AStr.Data is null) ? AStr.Data.Length : 0;
            buffer = Marshal.StringToHGlobalAnsi(AStr.Data is null ? null : System.Text.Encoding.Default.GetString(AStr.Data));
            try
            {
                InternalCopyToExtVarBytes(Self, StringHeap, buffer, length, Dest, DestLen, IgnoreConvertErrors);
            }
            finally
            {
                // The temporary buffer is owned by this method and freed here once
                // InternalCopyToExtVarBytes returns or throws.
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
