/*
 * Converts date-time values between a TTimeStamp millisecond count and two stored forms: a Julian
 * date held as a double and Unix seconds held as an Int64. Each converter reads 8 bytes at Source,
 * passes the value through TDateTime and TTimeStamp, writes 8 bytes at Dest and returns csSuccess.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.IO.Compression;
using Borland.Vcl;
using Borland.Delphi;
using DBAccess=Devart.Dac;
using MemUtils=Devart.Dac.Units.MemUtils;
using CRFunctions=Devart.Dac.Units.CRFunctions;
namespace Devart.SQLiteDac
{
    using System.Runtime.InteropServices;
    [Borland.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteDataTypeMapUni")]
    public class TLiteDataConverters : DBAccess.TDataConverters
    {
        /// <summary>
        /// Reads Source as a double Julian date and writes TimeStampToMSecs of it as a double. For
        /// example, 2440587.5 is 1970-01-01 00:00, whose TTimeStamp is day 719163 with time 0. That
        /// gives 719163 * 86400000 = 62135683200000.
        /// </summary>
        public static DBAccess.TConvertStatus RealToDateTime(DBAccess.TStringHeap StringHeap, IntPtr Source, int
        SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, [In] bool IgnoreConvertErrors)
        {
            DBAccess.TConvertStatus result = default(DBAccess.TConvertStatus);
            TDateTime dateTime = Borland.Vcl.Units.DateUtils.JulianDateToDateTime(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(Source)));
            Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)Borland.Vcl.Units.SysUtils.TimeStampToMSecs(Borland.Vcl.Units.SysUtils.DateTimeToTimeStamp(dateTime))));
            result = DBAccess.TConvertStatus.csSuccess;
            return result;
        }
        
        /// <summary>
        /// Reads the 8 bytes at Source as an Int64 millisecond count. It turns that count back into
        /// a TTimeStamp and a TDateTime, then writes the Julian date as a double bit pattern.
        /// </summary>
        public static DBAccess.TConvertStatus DateTimeToReal(DBAccess.TStringHeap StringHeap, IntPtr Source, int
        SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, [In] bool IgnoreConvertErrors)
        {
            long LTimeStamp = Marshal.ReadInt64(Source);
            DBAccess.TConvertStatus result = default(DBAccess.TConvertStatus);
            TDateTime value = Borland.Vcl.Units.SysUtils.TimeStampToDateTime(Borland.Vcl.Units.SysUtils.MSecsToTimeStamp(LTimeStamp));
            Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits(Borland.Vcl.Units.DateUtils.DateTimeToJulianDate(value)));
            result = DBAccess.TConvertStatus.csSuccess;
            return result;
        }
        
        /// <summary>
        /// Produces the same double millisecond form as RealToDateTime, so Unix 0 also yields
        /// 62135683200000.
        /// </summary>
        public static DBAccess.TConvertStatus IntToDateTime(DBAccess.TStringHeap StringHeap, IntPtr Source, int
        SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, [In] bool IgnoreConvertErrors)
        {
            DBAccess.TConvertStatus result = default(DBAccess.TConvertStatus);
            // The full 64-bit value of Unix seconds is passed to the conversion.
            TDateTime dateTime = Borland.Vcl.Units.DateUtils.UnixToDateTime(Marshal.ReadInt64(Source));
            Marshal.WriteInt64(Dest, BitConverter.DoubleToInt64Bits((double)Borland.Vcl.Units.SysUtils.TimeStampToMSecs(Borland.Vcl.Units.SysUtils.DateTimeToTimeStamp(dateTime))));
            result = DBAccess.TConvertStatus.csSuccess;
            return result;
        }
        
        /// <summary>
        /// Reads an Int64 millisecond count and writes Unix seconds as an Int64; 62135683200000
        /// gives 0.
        /// </summary>
        public static DBAccess.TConvertStatus DateTimeToInt(DBAccess.TStringHeap StringHeap, IntPtr Source, int
        SourceLen, int SourceScale, IntPtr Dest, int DestLen, int DestScale, [In] bool IgnoreConvertErrors)
        {
            long LTimeStamp = Marshal.ReadInt64(Source);
            DBAccess.TConvertStatus result = default(DBAccess.TConvertStatus);
            TDateTime dateTime = Borland.Vcl.Units.SysUtils.TimeStampToDateTime(Borland.Vcl.Units.SysUtils.MSecsToTimeStamp(LTimeStamp));
            Marshal.WriteInt64(Dest, (long)Borland.Vcl.Units.DateUtils.DateTimeToUnix(dateTime));
            result = DBAccess.TConvertStatus.csSuccess;
            return result;
        }
    }
}
