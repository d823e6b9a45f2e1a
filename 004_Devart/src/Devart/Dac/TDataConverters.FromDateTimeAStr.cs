/*
 * Converts date, time, date-time and SQL time stamp values held in unmanaged memory into other
 * field forms, and parses null-terminated ANSI text into numeric, boolean, temporal, string, memo
 * and byte targets. Every converter shares one signature: it reads from Source and writes to Dest,
 * and passes the lengths, scale, string heap and error flag on only where a helper takes them.
 * Temporal values travel either as a TTimeStamp (a day count plus milliseconds of the day) or as
 * an 8-byte double of total milliseconds. Text output goes through one of the shared Internal
 * write helpers, chosen by the target kind. All helpers receive the shared
 * ConverterContext.Instance, and the converters keep no state of their own.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using Devart.Dac.Units;

using AnsiString = Borland.Delphi.AnsiString;

namespace Devart.Dac
{
    public partial class TDataConverters
    {
        /// <summary>
        /// Reads the 4-byte day count at Source as a time stamp with zero milliseconds and stores
        /// its total milliseconds as a double at Dest. For Date = 1 the result is 1 × 86,400,000 =
        /// 86,400,000.
        /// </summary>
        public static void DateToDateTime(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TTimeStamp ts = new TTimeStamp();
            // Only the first four bytes at Source are read; SourceLen is not consulted.
            ts.Date = Marshal.ReadInt32(Source);
            // Time is cleared so the stored value marks the very start of that day.
            ts.Time = 0;
            // TimeStampToMSecs returns Date × 86,400,000 + Time as a Comp, which is cast to double
            // here.
            double ms = (double)SysUtils.TimeStampToMSecs(ts);
            // A non-finite result is rejected before anything is written, so Dest is left
            // untouched when this throws.
            if (double.IsNaN(ms) || double.IsInfinity(ms))
                throw new OverflowException();
            // The double's raw bits are stored as an Int64 because Marshal has no double writer;
            // DateTimeToDate and DateTimeToTime read it back with Int64BitsToDouble.
            Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(ms));
        }

        /// <summary>
        /// Builds the same midnight time stamp as DateToDateTime and passes it to the shared SQL
        /// time stamp writer, which fills the struct at Dest.
        /// </summary>
        public static void DateToSQLTimeStamp(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TTimeStamp ts = new TTimeStamp();
            ts.Date = Marshal.ReadInt32(Source);
            ts.Time = 0;
            InternalTimeStampToSQLTimeStamp(ConverterContext.Instance, ts, Dest);
        }

        /// <summary>
        /// Date text comes from InternalDateToStr. The A variants wrap the .NET string in an
        /// AnsiString because the ANSI writers take that type, while the W variants pass the string
        /// unchanged.
        /// </summary>
        public static void DateToAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalDateToStr(ConverterContext.Instance, Source, out s);
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(s);
            // DestLen and IgnoreConvertErrors go to the writer, so it decides what happens when
            // the text does not fit in Dest.
            InternalWriteAStr(ConverterContext.Instance, a, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void DateToWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalDateToStr(ConverterContext.Instance, Source, out s);
            InternalWriteWStr(ConverterContext.Instance, s, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Ext variants also hand StringHeap to their writer; the plain AStr and WStr variants do
        /// not receive the heap.
        /// </summary>
        public static void DateToExtAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalDateToStr(ConverterContext.Instance, Source, out s);
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(s);
            InternalWriteExtAStr(ConverterContext.Instance, StringHeap, a, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void DateToExtWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalDateToStr(ConverterContext.Instance, Source, out s);
            InternalWriteExtWStr(ConverterContext.Instance, StringHeap, s, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Copies the raw 4-byte day count into Dest without formatting. The fixed length 4 matches
        /// the Int32 that the other Date converters read.
        /// </summary>
        public static void DateToBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToBytes(ConverterContext.Instance, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Same 4-byte copy as DateToBytes, but through the VarBytes helper.
        /// </summary>
        public static void DateToVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToVarBytes(ConverterContext.Instance, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Same 4-byte copy, routed through the helper that also receives StringHeap.
        /// </summary>
        public static void DateToExtVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToExtVarBytes(ConverterContext.Instance, StringHeap, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Treats the 4-byte value at Source as milliseconds of the day and pins the date part to
        /// the fixed day count 693594, so every time maps onto one shared day. With Time =
        /// 3,600,000 the result is 693594 × 86,400,000 + 3,600,000 = 59,926,525,200,000.
        /// </summary>
        public static void TimeToDateTime(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TTimeStamp ts = new TTimeStamp();
            // TimeToSQLTimeStamp uses the same constant, so both targets carry the same day for a
            // given time.
            ts.Date = 693594;
            ts.Time = Marshal.ReadInt32(Source);
            double ms = (double)SysUtils.TimeStampToMSecs(ts);
            // Same non-finite guard as DateToDateTime; Dest is not written when it throws.
            if (double.IsNaN(ms) || double.IsInfinity(ms))
                throw new OverflowException();
            Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(ms));
        }

        /// <summary>
        /// Builds the same pinned-day time stamp as TimeToDateTime and hands it to the shared SQL
        /// time stamp writer.
        /// </summary>
        public static void TimeToSQLTimeStamp(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TTimeStamp ts = new TTimeStamp();
            ts.Date = 693594;
            ts.Time = Marshal.ReadInt32(Source);
            InternalTimeStampToSQLTimeStamp(ConverterContext.Instance, ts, Dest);
        }

        /// <summary>
        /// Same text path as the Date converters, except that InternalTimeToStr produces the
        /// string.
        /// </summary>
        public static void TimeToAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalTimeToStr(ConverterContext.Instance, Source, out s);
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(s);
            InternalWriteAStr(ConverterContext.Instance, a, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void TimeToWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalTimeToStr(ConverterContext.Instance, Source, out s);
            InternalWriteWStr(ConverterContext.Instance, s, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void TimeToExtAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalTimeToStr(ConverterContext.Instance, Source, out s);
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(s);
            InternalWriteExtAStr(ConverterContext.Instance, StringHeap, a, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void TimeToExtWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalTimeToStr(ConverterContext.Instance, Source, out s);
            InternalWriteExtWStr(ConverterContext.Instance, StringHeap, s, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// The time value is copied as its raw 4 bytes, not as text.
        /// </summary>
        public static void TimeToBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToBytes(ConverterContext.Instance, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void TimeToVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToVarBytes(ConverterContext.Instance, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void TimeToExtVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToExtVarBytes(ConverterContext.Instance, StringHeap, Source, 4, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Reverses the DateTime encoding. The 8 bytes at Source are read as a double of
        /// milliseconds, converted to Comp, and split by MSecsToTimeStamp into whole days and the
        /// remaining milliseconds. Only the day count is stored. For 86,405,000 ms the split gives
        /// Date 1 and Time 5,000, so 1 is written.
        /// </summary>
        public static void DateTimeToDate(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            double ms = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source));
            Marshal.WriteInt32(Dest, SysUtils.MSecsToTimeStamp(Borland.Delphi.Units.System.ToComp(ms)).Date);
        }

        /// <summary>
        /// Same split as DateTimeToDate, but it keeps the milliseconds within the day. For
        /// 86,405,000 ms it writes 5,000, and a value produced by DateToDateTime yields 0.
        /// </summary>
        public static void DateTimeToTime(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            double ms = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source));
            Marshal.WriteInt32(Dest, SysUtils.MSecsToTimeStamp(Borland.Delphi.Units.System.ToComp(ms)).Time);
        }

        /// <summary>
        /// Both parts of the split time stamp go to the shared SQL time stamp writer, so the time
        /// of day is kept.
        /// </summary>
        public static void DateTimeToSQLTimeStamp(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            double ms = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source));
            TTimeStamp ts = SysUtils.MSecsToTimeStamp(Borland.Delphi.Units.System.ToComp(ms));
            InternalTimeStampToSQLTimeStamp(ConverterContext.Instance, ts, Dest);
        }

        /// <summary>
        /// InternalDateTimeToStr reads the 8-byte value at Source itself. The result is then
        /// written like the Date and Time text conversions.
        /// </summary>
        public static void DateTimeToAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalDateTimeToStr(ConverterContext.Instance, Source, out s);
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(s);
            InternalWriteAStr(ConverterContext.Instance, a, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void DateTimeToWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalDateTimeToStr(ConverterContext.Instance, Source, out s);
            InternalWriteWStr(ConverterContext.Instance, s, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void DateTimeToExtAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalDateTimeToStr(ConverterContext.Instance, Source, out s);
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(s);
            InternalWriteExtAStr(ConverterContext.Instance, StringHeap, a, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void DateTimeToExtWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalDateTimeToStr(ConverterContext.Instance, Source, out s);
            InternalWriteExtWStr(ConverterContext.Instance, StringHeap, s, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Copies 8 raw bytes, the size of the double that the DateTime converters write.
        /// </summary>
        public static void DateTimeToBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToBytes(ConverterContext.Instance, Source, 8, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void DateTimeToVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToVarBytes(ConverterContext.Instance, Source, 8, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void DateTimeToExtVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToExtVarBytes(ConverterContext.Instance, StringHeap, Source, 8, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// InternalSQLTimeStampToTimeStamp parses the struct at Source into days and milliseconds.
        /// Only Date is written as a 4-byte value, so the time of day is dropped.
        /// </summary>
        public static void SQLTimeStampToDate(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TTimeStamp ts;
            InternalSQLTimeStampToTimeStamp(ConverterContext.Instance, Source, out ts);
            Marshal.WriteInt32(Dest, ts.Date);
        }

        /// <summary>
        /// Keeps only the milliseconds of the day from the parsed time stamp, so the date part is
        /// dropped.
        /// </summary>
        public static void SQLTimeStampToTime(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TTimeStamp ts;
            InternalSQLTimeStampToTimeStamp(ConverterContext.Instance, Source, out ts);
            Marshal.WriteInt32(Dest, ts.Time);
        }

        /// <summary>
        /// Parses the struct, then encodes it like DateToDateTime as Date × 86,400,000 + Time in a
        /// double, with the same non-finite guard.
        /// </summary>
        public static void SQLTimeStampToDateTime(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TTimeStamp ts;
            InternalSQLTimeStampToTimeStamp(ConverterContext.Instance, Source, out ts);
            double ms = (double)SysUtils.TimeStampToMSecs(ts);
            if (double.IsNaN(ms) || double.IsInfinity(ms))
                throw new OverflowException();
            Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(ms));
        }

        /// <summary>
        /// Text comes from InternalSQLTimeStampToStr and follows the same ANSI path as the other
        /// AStr targets.
        /// </summary>
        public static void SQLTimeStampToAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalSQLTimeStampToStr(ConverterContext.Instance, Source, out s);
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(s);
            InternalWriteAStr(ConverterContext.Instance, a, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void SQLTimeStampToWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalSQLTimeStampToStr(ConverterContext.Instance, Source, out s);
            InternalWriteWStr(ConverterContext.Instance, s, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void SQLTimeStampToExtAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalSQLTimeStampToStr(ConverterContext.Instance, Source, out s);
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(s);
            InternalWriteExtAStr(ConverterContext.Instance, StringHeap, a, Dest, DestLen, IgnoreConvertErrors);
        }

        public static void SQLTimeStampToExtWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            string s;
            InternalSQLTimeStampToStr(ConverterContext.Instance, Source, out s);
            InternalWriteExtWStr(ConverterContext.Instance, StringHeap, s, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// unsafe is needed only for sizeof on the TSQLTimeStamp struct, which sets the number of
        /// raw bytes copied.
        /// </summary>
        public static unsafe void SQLTimeStampToBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToBytes(ConverterContext.Instance, Source, sizeof(TSQLTimeStamp), Dest, DestLen, IgnoreConvertErrors);
        }

        public static unsafe void SQLTimeStampToVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToVarBytes(ConverterContext.Instance, Source, sizeof(TSQLTimeStamp), Dest, DestLen, IgnoreConvertErrors);
        }

        public static unsafe void SQLTimeStampToExtVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalCopyToExtVarBytes(ConverterContext.Instance, StringHeap, Source, sizeof(TSQLTimeStamp), Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Every AStr parser reads Source with Marshal.PtrToStringAnsi, which stops at the first
        /// null byte. The text must therefore be null-terminated, and SourceLen has no effect. A
        /// zero Source pointer yields a null string. The parsed value is written to Dest by the
        /// matching InternalStrTo helper.
        /// </summary>
        public static void AStrToInt8(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToInt8(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        public static void AStrToUInt8(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToUInt8(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        public static void AStrToInt16(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToInt16(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        public static void AStrToUInt16(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToUInt16(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        public static void AStrToInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToInt32(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        public static void AStrToUInt32(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToUInt32(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        public static void AStrToInt64(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToInt64(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        /// <summary>
        /// The float parse goes through InternalStrToFloat, which gets no DestLen or scale.
        /// </summary>
        public static void AStrToFloat(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToFloat(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        /// <summary>
        /// Unlike the other numeric parsers, the decimal parsers also pass DestLen and DestScale,
        /// so the target's size and scale reach the helper.
        /// </summary>
        public static void AStrToBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToBCD(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, DestLen, DestScale, IgnoreConvertErrors);
        }

        public static void AStrToFMTBCD(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToFMTBCD(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, DestLen, DestScale, IgnoreConvertErrors);
        }

        public static void AStrToBool(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToBool(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        /// <summary>
        /// Parsing of date, time and date-time text is left entirely to the shared helpers, which
        /// receive the decoded .NET string.
        /// </summary>
        public static void AStrToDate(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToDate(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        public static void AStrToTime(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToTime(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        public static void AStrToDateTime(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToDateTime(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        /// <summary>
        /// The SQL time stamp parser likewise takes only the text, Dest and the error flag.
        /// </summary>
        public static void AStrToSQLTimeStamp(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalStrToSQLTimeStamp(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, IgnoreConvertErrors);
        }

        /// <summary>
        /// Decodes the text to a .NET string and converts it back to ANSI before writing. This lets
        /// it go through InternalWriteAStr with DestLen, like every other AStr target here.
        /// </summary>
        public static void AStrToAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(Source));
            InternalWriteAStr(ConverterContext.Instance, a, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Same round trip, but through the Ext writer, which also gets StringHeap.
        /// </summary>
        public static void AStrToExtAStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(Source));
            InternalWriteExtAStr(ConverterContext.Instance, StringHeap, a, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// WStr targets take the decoded .NET string directly, with no ANSI step.
        /// </summary>
        public static void AStrToWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalWriteWStr(ConverterContext.Instance, Marshal.PtrToStringAnsi(Source), Dest, DestLen, IgnoreConvertErrors);
        }

        public static void AStrToExtWStr(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            InternalWriteExtWStr(ConverterContext.Instance, StringHeap, Marshal.PtrToStringAnsi(Source), Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Dest holds a GCHandle pointer to the target blob rather than a text buffer. The handle
        /// is resolved and the blob's content is replaced by the text. If the handle's target is
        /// not a TBlob, the as cast gives null and the assignment throws NullReferenceException.
        /// DestLen and IgnoreConvertErrors are not used, so no length limit is applied here.
        /// </summary>
        public static void AStrToMemo(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            // ReadIntPtr takes the handle value stored at Dest, and GetGCHandleTarget turns it
            // back into the object.
            TBlob blob = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest))) as TBlob;
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(Source));
            (blob).AsAnsiString = a;
        }

        /// <summary>
        /// Same handle lookup as AStrToMemo, but the decoded string is stored through AsWideString
        /// with no ANSI step.
        /// </summary>
        public static void AStrToWideMemo(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            TBlob blob = (MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Dest))) as TBlob;
            (blob).AsWideString = Marshal.PtrToStringAnsi(Source);
        }

        /// <summary>
        /// The text is wrapped as an AnsiString and passed with DestLen to the byte helper, as for
        /// the other fixed byte targets.
        /// </summary>
        public static void AStrToBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(Source));
            InternalAStrToBytes(ConverterContext.Instance, a, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// Same ANSI wrapping as AStrToBytes, sent to the VarBytes helper.
        /// </summary>
        public static void AStrToVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(Source));
            InternalAStrToVarBytes(ConverterContext.Instance, a, Dest, DestLen, IgnoreConvertErrors);
        }

        /// <summary>
        /// The Ext variant also passes StringHeap, like the other Ext converters.
        /// </summary>
        public static void AStrToExtVarBytes(TStringHeap StringHeap, IntPtr Source, int SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, bool IgnoreConvertErrors)
        {
            AnsiString a;
            a.Data = Borland.Delphi.Units.System.ToAnsiText(Marshal.PtrToStringAnsi(Source));
            InternalAStrToExtVarBytes(ConverterContext.Instance, StringHeap, a, Dest, DestLen, IgnoreConvertErrors);
        }
    }
}
