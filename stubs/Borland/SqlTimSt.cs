// Stand-in for the Delphi for .NET unit Borland.Vcl.SqlTimSt: the TSQLTimeStamp record (year, month,
// day, hour, minute, second, milliseconds, 16 bytes) and the unit functions converting it to and from
// TDateTime, text and variants. Written from the callers in 004.
using System;
using System.Globalization;
using Borland.Delphi;

namespace Borland.Vcl
{
    [Serializable]
    public struct TSQLTimeStamp
    {
        public short Year;
        public ushort Month;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public uint Fractions;

        public const int SizeOf = 16;

        public static byte[] ToBytes(TSQLTimeStamp Value)
        {
            byte[] r = new byte[SizeOf];
            BitConverter.GetBytes(Value.Year).CopyTo(r, 0);
            BitConverter.GetBytes(Value.Month).CopyTo(r, 2);
            BitConverter.GetBytes(Value.Day).CopyTo(r, 4);
            BitConverter.GetBytes(Value.Hour).CopyTo(r, 6);
            BitConverter.GetBytes(Value.Minute).CopyTo(r, 8);
            BitConverter.GetBytes(Value.Second).CopyTo(r, 10);
            BitConverter.GetBytes(Value.Fractions).CopyTo(r, 12);
            return r;
        }

        public static TSQLTimeStamp FromBytes(byte[] Value)
        {
            TSQLTimeStamp r = new TSQLTimeStamp();
            if (Value == null || Value.Length < SizeOf) return r;
            r.Year = BitConverter.ToInt16(Value, 0);
            r.Month = BitConverter.ToUInt16(Value, 2);
            r.Day = BitConverter.ToUInt16(Value, 4);
            r.Hour = BitConverter.ToUInt16(Value, 6);
            r.Minute = BitConverter.ToUInt16(Value, 8);
            r.Second = BitConverter.ToUInt16(Value, 10);
            r.Fractions = BitConverter.ToUInt32(Value, 12);
            return r;
        }

        public override string ToString() { return Units.SqlTimSt.SQLTimeStampToStr("", this); }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of SqlTimSt: TSQLTimeStamp conversions.</summary>
    [TUnitName("Borland.Vcl.SqlTimSt")]
    public static class SqlTimSt
    {
        /// <summary>The variant type code of a TSQLTimeStamp held in a variant.</summary>
        public const int varSQLTimeStamp = 0x0110;

        public static int VarSQLTimeStamp() { return varSQLTimeStamp; }

        public static Borland.Vcl.TSQLTimeStamp NullSQLTimeStamp() { return new Borland.Vcl.TSQLTimeStamp(); }

        public static bool IsNull(Borland.Vcl.TSQLTimeStamp T)
        {
            return T.Year == 0 && T.Month == 0 && T.Day == 0 && T.Hour == 0 && T.Minute == 0 && T.Second == 0 && T.Fractions == 0;
        }

        public static TDateTime SQLTimeStampToDateTime(Borland.Vcl.TSQLTimeStamp DateTime)
        {
            if (IsNull(DateTime)) return new TDateTime(0);
            // A field out of range, such as month 13, makes the System.DateTime constructor throw
            // ArgumentOutOfRangeException, where Delphi's EncodeDate raises EConvertError.
            // Fractions of 1000 or more simply add whole seconds here, while Delphi's EncodeTime
            // rejects them.
            global::System.DateTime d = new global::System.DateTime(DateTime.Year, DateTime.Month, DateTime.Day, DateTime.Hour, DateTime.Minute, DateTime.Second)
                .AddMilliseconds(DateTime.Fractions);
            return new TDateTime(d);
        }

        public static Borland.Vcl.TSQLTimeStamp DateTimeToSQLTimeStamp(TDateTime DateTime)
        {
            global::System.DateTime d = global::System.DateTime.FromOADate(global::System.Math.Round(DateTime.Value * 86400000.0) / 86400000.0);
            Borland.Vcl.TSQLTimeStamp r = new Borland.Vcl.TSQLTimeStamp();
            r.Year = (short)d.Year;
            r.Month = (ushort)d.Month;
            r.Day = (ushort)d.Day;
            r.Hour = (ushort)d.Hour;
            r.Minute = (ushort)d.Minute;
            r.Second = (ushort)d.Second;
            r.Fractions = (uint)d.Millisecond;
            return r;
        }

        /// <summary>The time stamp as text: with Format (FormatDateTime's), or the short date and long time.</summary>
        public static string SQLTimeStampToStr(string Format, Borland.Vcl.TSQLTimeStamp DateTime)
        {
            // With no format, this stub uses .NET's general pattern for the current culture. That
            // pattern ignores the SysUtils format settings and always shows the time. Delphi
            // passes the empty format to FormatDateTime, which writes 'c' and leaves the time out
            // at midnight.
            if (string.IsNullOrEmpty(Format))
                return SQLTimeStampToDateTime(DateTime).ToDateTime().ToString("G", CultureInfo.CurrentCulture);
            return SysUtils.FormatDateTime(Format, SQLTimeStampToDateTime(DateTime));
        }

        public static bool TryStrToSQLTimeStamp(string S, ref Borland.Vcl.TSQLTimeStamp TimeStamp)
        {
            global::System.DateTime d;
            if (!global::System.DateTime.TryParse(S, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                && !global::System.DateTime.TryParse(S, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return false;
            TimeStamp = DateTimeToSQLTimeStamp(new TDateTime(d));
            return true;
        }

        public static Borland.Vcl.TSQLTimeStamp StrToSQLTimeStamp(string S)
        {
            Borland.Vcl.TSQLTimeStamp r = NullSQLTimeStamp();
            if (!TryStrToSQLTimeStamp(S, ref r))
                throw new EConvertError(SysUtils.Format("'%s' is not a valid SQL timestamp", new object[] { S }));
            return r;
        }

        /// <summary>A TSQLTimeStamp from a variant: a time stamp, a date or text.</summary>
        public static Borland.Vcl.TSQLTimeStamp VarToSQLTimeStamp(object Value)
        {
            object v = Value is Variant ? ((Variant)Value).Value : Value;
            if (v is Borland.Vcl.TSQLTimeStamp) return (Borland.Vcl.TSQLTimeStamp)v;
            if (v == null || v is DBNull) return NullSQLTimeStamp();
            if (v is string) return StrToSQLTimeStamp((string)v);
            if (v is global::System.DateTime) return DateTimeToSQLTimeStamp(new TDateTime((global::System.DateTime)v));
            if (v is TDateTime) return DateTimeToSQLTimeStamp((TDateTime)v);
            return DateTimeToSQLTimeStamp(new TDateTime(Convert.ToDouble(v, CultureInfo.InvariantCulture)));
        }

        public static object VarSQLTimeStampCreate(Borland.Vcl.TSQLTimeStamp ASQLTimeStamp) { return ASQLTimeStamp; }
        public static void VarSQLTimeStampCreate(ref object ADest, Borland.Vcl.TSQLTimeStamp ASQLTimeStamp) { ADest = ASQLTimeStamp; }
        public static object VarSQLTimeStampCreate(TDateTime AValue) { return DateTimeToSQLTimeStamp(AValue); }
        public static object VarSQLTimeStampCreate(string AValue) { return StrToSQLTimeStamp(AValue); }
    }
}
