/*
 * Converts PostgreSQL date, time, timestamp, interval, geometric and large-object values between
 * their stored fields, .NET DateTime and the server's text forms. Times are stored in
 * microseconds, so conversions to DateTime multiply by ten to get .NET ticks, and conversions from
 * DateTime divide by ten. The string setters parse with ForcePostgreFormat on, and the date
 * getters format with the invariant culture, so text in the server's form round-trips. Large
 * objects go through the connection's protocol object: each read or write prepares a one-row
 * query, binds its parameters in binary, fetches a single value and unprepares the statement.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using PgObjects = Devart.PgDac.Units.PgObjectsUni;

namespace Devart.PgDac
{
    /// <summary>
    /// A date, time or timestamp as the server keeps it: days since 2000-01-01 and microseconds
    /// within the day, with an optional time zone offset in seconds.
    /// </summary>
    public abstract partial class TCustomPgTimeStamp
    {
        /// <summary>
        /// This is 86400 seconds times 1,000,000, because Ticks holds microseconds, not .NET's
        /// 100-nanosecond ticks.
        /// </summary>
        public const long McSecsPerDay = 86400000000L;
        protected internal static readonly DateTime PgEpoch = new DateTime(2000, 1, 1);

        public int Days;
        public long Ticks;
        public bool HasTimeZone;
        public int TimeZoneOffset;

        public void Assign(TCustomPgTimeStamp Source)
        {
            Days = Source.Days;
            Ticks = Source.Ticks;
            HasTimeZone = Source.HasTimeZone;
            TimeZoneOffset = Source.TimeZoneOffset;
        }

        public int Compare(TCustomPgTimeStamp Value)
        {
            int Result = Days.CompareTo(Value.Days);
            return Result != 0 ? Result : Ticks.CompareTo(Value.Ticks);
        }

        public DateTime AsDateTime
        {
            // Multiplying by 10 turns microseconds into .NET ticks: Days 1 and Ticks 1,500,000
            // give one day and 1.5 seconds past the epoch.
            get { return PgEpoch.AddDays(Days).AddTicks(Ticks * 10); }
        }

        /// <summary>
        /// Minutes are written only when the offset is not whole hours, and leftover seconds are
        /// dropped. For example, -19800 gives "-05" then ":30", so "-05:30", while 3600 gives
        /// "+01".
        /// </summary>
        protected static string ZoneToString(int Offset)
        {
            int Abs = Math.Abs(Offset);
            string S = (Offset < 0 ? "-" : "+") + (Abs / 3600).ToString("00");
            if (Abs % 3600 != 0)
                S += ":" + (Abs % 3600 / 60).ToString("00");
            return S;
        }

        /// <summary>
        /// Fractional digits appear only when they are non-zero, and trailing zeros are trimmed.
        /// For example, 45,296,500,000 gives 45296 seconds, which is 12:34:56, and 500000
        /// microseconds, which becomes ".5".
        /// </summary>
        protected static string TimeToString(long Ticks)
        {
            long Sec = Ticks / 1000000;
            long Mc = Ticks % 1000000;
            string S = (Sec / 3600).ToString("00") + ":" + (Sec % 3600 / 60).ToString("00") + ":" + (Sec % 60).ToString("00");
            if (Mc != 0)
                S += "." + Mc.ToString("000000").TrimEnd('0');
            return S;
        }

        public abstract string AsString { get; set; }

        /// <summary>
        /// Reads "[-]YYYY-MM-DD" (ForcePostgreFormat) or a date in the local short format.
        /// </summary>
        protected static void ParseDate(string S, ref int Pos, ref int Days, bool ForcePostgreFormat)
        {
            // Pos is a 1-based index into S that the scan helpers move past what they read;
            // callers start it at 1.
            int Year = 0, Month = 0, Day = 0;
            PgObjects.ScanBlanks(S, ref Pos);
            if (!PgObjects.ScanDate(S, ref Pos, ref Year, ref Month, ref Day, ForcePostgreFormat))
                throw new EConvertError("Invalid date: " + S);
            // Dates before the epoch give negative Days, so the day before it gives -1. A scanned
            // date that DateTime cannot represent throws from the DateTime constructor, not as
            // EConvertError.
            Days = (int)(new DateTime(Year, Month, Day) - PgEpoch).TotalDays;
        }

        protected static void ParseTime(string S, ref int Pos, ref long Ticks, ref int TZOffset, bool ForcePostgreFormat)
        {
            int Hour = 0, Min = 0, Sec = 0, McSec = 0;
            PgObjects.ScanBlanks(S, ref Pos);
            if (!PgObjects.ScanTime(S, ref Pos, ref Hour, ref Min, ref Sec, ref McSec, ref TZOffset, ForcePostgreFormat))
                throw new EConvertError("Invalid time: " + S);
            // Builds microseconds. For example, 01:02:03 with McSec 250000 gives
            // ((60+2)*60+3)*1,000,000+250,000 = 3,723,250,000.
            Ticks = ((Hour * 60L + Min) * 60 + Sec) * 1000000 + McSec;
        }
    }

    public partial class TPgDate
    {
        public static void FromDateTime(DateFactory Self, TDateTime Value, ref int Days)
        {
            // Date drops the time of day, so only whole days since the epoch are stored.
            Days = (int)(Value.ToDateTime().Date - PgEpoch).TotalDays;
        }

        public static void FromSQLTimeStamp(DateFactory Self, TSQLTimeStamp Value, ref int Days)
        {
            Days = (int)(new DateTime(Value.Year, Value.Month, Value.Day) - PgEpoch).TotalDays;
        }

        public static void FromString(DateFactory Self, string Value, ref int Days, bool ForcePostgreFormat)
        {
            int Pos = 1;
            ParseDate(Value, ref Pos, ref Days, ForcePostgreFormat);
        }

        public override string AsString
        {
            get { return PgEpoch.AddDays(Days).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
            // The setter always parses the PostgreSQL form, whatever the local date format is.
            set { FromString(null, value, ref Days, true); }
        }
    }

    public partial class TPgTime
    {
        public static void FromDateTime(TimeFactory Self, TDateTime Value, ref long Ticks)
        {
            // Dividing .NET ticks by 10 gives microseconds and drops any 100-nanosecond remainder.
            Ticks = Value.ToDateTime().TimeOfDay.Ticks / 10;
        }

        public static void FromSQLTimeStamp(TimeFactory Self, TSQLTimeStamp Value, ref long Ticks)
        {
            // Fractions is taken as milliseconds and scaled to microseconds.
            Ticks = ((Value.Hour * 60L + Value.Minute) * 60 + Value.Second) * 1000000 + Value.Fractions * 1000L;
        }

        public static void FromString(TimeFactory Self, string Value, ref long Ticks, ref int TimeZoneOffset, bool ForcePostgreFormat)
        {
            int Pos = 1;
            ParseTime(Value, ref Pos, ref Ticks, ref TimeZoneOffset, ForcePostgreFormat);
        }

        public override string AsString
        {
            get { return TimeToString(Ticks) + (HasTimeZone ? ZoneToString(TimeZoneOffset) : ""); }
            set
            {
                // int.MaxValue marks "no zone read". TimeZoneOffset changes only if the parse
                // writes a value, and HasTimeZone is not changed here.
                int Offset = int.MaxValue;
                FromString(null, value, ref Ticks, ref Offset, true);
                if (Offset != int.MaxValue)
                    TimeZoneOffset = Offset;
            }
        }
    }

    public partial class TPgTimeStamp
    {
        /// <summary>
        /// Uses the same days-plus-microseconds arithmetic as AsDateTime, with the values passed in
        /// rather than read from fields.
        /// </summary>
        public static TDateTime ToDateTime(TimeStampFactory Self, int Days, long Ticks)
        {
            return new TDateTime(PgEpoch.AddDays(Days).AddTicks(Ticks * 10));
        }

        public static void FromDateTime(TimeStampFactory Self, TDateTime Value, ref int Days, ref long Ticks)
        {
            DateTime D = Value.ToDateTime();
            Days = (int)(D.Date - PgEpoch).TotalDays;
            // Stores only the time-of-day part, in microseconds; the date part has already gone
            // into Days.
            Ticks = D.TimeOfDay.Ticks / 10;
        }

        public static void FromSQLTimeStamp(TimeStampFactory Self, TSQLTimeStamp Value, ref int Days, ref long Ticks)
        {
            TPgDate.FromSQLTimeStamp(null, Value, ref Days);
            TPgTime.FromSQLTimeStamp(null, Value, ref Ticks);
        }

        public static void FromString(TimeStampFactory Self, string Value, ref int Days, ref long Ticks, bool ForcePostgreFormat)
        {
            int Pos = 1;
            int Offset = int.MaxValue;
            ParseDate(Value, ref Pos, ref Days, ForcePostgreFormat);
            // Ticks is reset first so a date-only string gives midnight.
            Ticks = 0;
            PgObjects.ScanBlanks(Value, ref Pos);
            // A time is parsed only if text remains after the date and the blanks.
            if (Pos <= Value.Length)
                ParseTime(Value, ref Pos, ref Ticks, ref Offset, ForcePostgreFormat);
            // When the text carried a zone, Days and Ticks are shifted by that offset. The
            // object's own HasTimeZone and TimeZoneOffset fields are not set by this method.
            if (Offset != int.MaxValue)
                PgObjects.ServerTimeToLocalTime(ref Days, ref Ticks, ref Offset);
        }

        public override string AsString
        {
            // Writes the time after the date even at midnight, which appears as "00:00:00".
            get { return PgEpoch.AddDays(Days).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + " " + TimeToString(Ticks) + (HasTimeZone ? ZoneToString(TimeZoneOffset) : ""); }
            set { FromString(null, value, ref Days, ref Ticks, true); }
        }

        public partial class TimeStampFactory
        {
            /// <summary>
            /// The shared class reference under the name the unit functions use.
            /// </summary>
            public static TimeStampFactory fow { get { return Instance; } }
        }
    }

    /// <summary>
    /// An interval: months, days and seconds kept apart as the server keeps them.
    /// </summary>
    public partial class TPgInterval
    {
        /// <summary>
        /// Years are folded into MonthsFull (12 per year), and any hours, minutes and seconds go
        /// into SecondsFull, which may be fractional or negative.
        /// </summary>
        public int MonthsFull;
        public int Days;
        public double SecondsFull;

        public void Assign(TPgInterval Source)
        {
            MonthsFull = Source.MonthsFull;
            Days = Source.Days;
            SecondsFull = Source.SecondsFull;
        }

        /// <summary>
        /// Compares as the server does, a month counted as 30 days.
        /// </summary>
        public int Compare(TPgInterval Value)
        {
            // Each side is reduced to seconds in double arithmetic. For example, 1 mon and 30 days
            // both give 2,592,000, so they compare equal.
            return ((MonthsFull * 30.0 + Days) * 86400 + SecondsFull).CompareTo((Value.MonthsFull * 30.0 + Value.Days) * 86400 + Value.SecondsFull);
        }

        /// <summary>
        /// Reads the server's output form: "1 year 2 mons 3 days 04:05:06.5", each part optional and signed.
        /// </summary>
        public static void FromString(IntervalFactory Self, string Value, ref int MonthsFull, ref int Days, ref double SecondsFull)
        {
            MonthsFull = 0;
            Days = 0;
            SecondsFull = 0;
            // Null or blank input yields no parts and a zero interval.
            string[] Parts = (Value ?? "").Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < Parts.Length; i++)
            {
                string P = Parts[i];
                // A token with a colon is a signed time. For example, "-04:05:06.5" gives
                // 14400+300+6.5 = 14706.5, which is subtracted.
                if (P.IndexOf(':') >= 0)
                {
                    bool Neg = P.StartsWith("-");
                    string[] T = P.TrimStart('-', '+').Split(':');
                    double S = double.Parse(T[0], CultureInfo.InvariantCulture) * 3600 + double.Parse(T[1], CultureInfo.InvariantCulture) * 60
                        + (T.Length > 2 ? double.Parse(T[2], CultureInfo.InvariantCulture) : 0);
                    SecondsFull += Neg ? -S : S;
                    continue;
                }
                // Any other token must be an integer followed by a unit word that is consumed with
                // it. For example, "1 year 2 mons" gives 12+2 = 14 months. A missing or unknown
                // unit such as "hours" throws EConvertError, and a non-integer count throws from
                // int.Parse.
                int N = int.Parse(P, CultureInfo.InvariantCulture);
                string Unit = i + 1 < Parts.Length ? Parts[++i].ToLowerInvariant() : "";
                if (Unit.StartsWith("year"))
                    MonthsFull += N * 12;
                else if (Unit.StartsWith("mon"))
                    MonthsFull += N;
                else if (Unit.StartsWith("day"))
                    Days += N;
                else
                    throw new EConvertError("Invalid interval: " + Value);
            }
        }

        public string AsString
        {
            get
            {
                List<string> Parts = new List<string>();
                // Integer division and remainder truncate toward zero, so 14 months prints "1 year
                // 2 mons" and -14 prints "-1 years -2 mons".
                if (MonthsFull / 12 != 0)
                    Parts.Add((MonthsFull / 12) + (Math.Abs(MonthsFull / 12) == 1 ? " year" : " years"));
                if (MonthsFull % 12 != 0)
                    Parts.Add((MonthsFull % 12) + (Math.Abs(MonthsFull % 12) == 1 ? " mon" : " mons"));
                if (Days != 0)
                    Parts.Add(Days + (Math.Abs(Days) == 1 ? " day" : " days"));
                // An all-zero interval still prints "00:00:00" rather than an empty string.
                if (SecondsFull != 0 || Parts.Count == 0)
                {
                    double S = Math.Abs(SecondsFull);
                    long Whole = (long)Math.Floor(S);
                    string Time = (Whole / 3600).ToString("00") + ":" + (Whole % 3600 / 60).ToString("00") + ":" + (Whole % 60).ToString("00");
                    // The fraction is rounded to 6 digits and formatted as "0.5", and Substring(1)
                    // drops the leading zero to leave ".5".
                    double Frac = Math.Round(S - Whole, 6);
                    if (Frac > 0)
                        Time += Frac.ToString("0.######", CultureInfo.InvariantCulture).Substring(1);
                    // One sign goes before the whole time part, matching the signed token that
                    // FromString reads.
                    Parts.Add((SecondsFull < 0 ? "-" : "") + Time);
                }
                return string.Join(" ", Parts.ToArray());
            }
            set { FromString(null, value, ref MonthsFull, ref Days, ref SecondsFull); }
        }
    }

    /// <summary>
    /// A geometric value as a list of points, written and read in the server's text forms.
    /// </summary>
    public abstract partial class TPgGeometric
    {
        /// <summary>
        /// Holds the coordinates flat as x0, y0, x1, y1 and so on, with a circle's radius as a
        /// third value after its centre.
        /// </summary>
        protected internal double[] FValues = new double[0];

        public void Assign(TPgGeometric Source)
        {
            // The array is cloned so the two objects do not share coordinates.
            FValues = (double[])Source.FValues.Clone();
        }

        protected static double[] ParseNumbers(string Value)
        {
            List<double> Result = new List<double>();
            // Brackets, commas and spaces all act as separators, so "((1,2),(3,4))" gives 1, 2, 3,
            // 4. Any other text makes double.Parse throw.
            foreach (string N in (Value ?? "").Split(new char[] { '(', ')', '[', ']', '<', '>', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                Result.Add(double.Parse(N, CultureInfo.InvariantCulture));
            return Result.ToArray();
        }

        /// <summary>
        /// Needs at least 2*Count values in FValues. The "R" format writes each double so it parses
        /// back to the same value.
        /// </summary>
        protected string Points(int Count)
        {
            StringBuilder S = new StringBuilder();
            for (int i = 0; i < Count; i++)
            {
                if (i > 0)
                    S.Append(',');
                S.Append('(').Append(FValues[2 * i].ToString("R", CultureInfo.InvariantCulture)).Append(',')
                    .Append(FValues[2 * i + 1].ToString("R", CultureInfo.InvariantCulture)).Append(')');
            }
            return S.ToString();
        }

        public virtual string AsString
        {
            // Integer division means an odd trailing value is not written.
            get { return Points(FValues.Length / 2); }
            set { FValues = ParseNumbers(value); }
        }
    }

    public partial class TPgLSeg
    {
        public override string AsString
        {
            // A segment always writes two points, so FValues must hold at least four numbers.
            get { return "[" + Points(2) + "]"; }
            set { FValues = ParseNumbers(value); }
        }
    }

    public partial class TPgPath
    {
        /// <summary>
        /// A closed path is written in parentheses, an open one in brackets.
        /// </summary>
        public bool IsClosedPath = true;

        public override string AsString
        {
            get { return IsClosedPath ? "(" + Points(FValues.Length / 2) + ")" : "[" + Points(FValues.Length / 2) + "]"; }
            set
            {
                // A leading '[' after blanks marks an open path; anything else, including null, is
                // read as closed.
                IsClosedPath = !(value ?? "").TrimStart().StartsWith("[");
                FValues = ParseNumbers(value);
            }
        }
    }

    public partial class TPgPolygon
    {
        public override string AsString
        {
            get { return "(" + Points(FValues.Length / 2) + ")"; }
            set { FValues = ParseNumbers(value); }
        }
    }

    public partial class TPgCircle
    {
        public override string AsString
        {
            // Writes the centre, then the radius as the third value, or 0 if absent. For example,
            // "<(1,2),3>" parses to 1, 2, 3 and prints back the same.
            get { return "<" + Points(1) + "," + (FValues.Length > 2 ? FValues[2] : 0).ToString("R", CultureInfo.InvariantCulture) + ">"; }
            set { FValues = ParseNumbers(value); }
        }
    }

    /// <summary>
    /// A large object on the server, named by its OID, read and written whole.
    /// </summary>
    public partial class TPgSQLLargeObject
    {
        protected internal TPgSQLConnection FConnection;
        public int OID;
        public bool Cached;

        public TPgSQLLargeObject(TPgSQLConnection Connection) : base(false)
        {
            FConnection = Connection;
        }

        public TPgSQLConnection Connection
        {
            get { return FConnection; }
            set { FConnection = value; }
        }

        public bool IsCreated()
        {
            // An OID of 0 means the object does not exist on the server yet.
            return OID != 0;
        }

        /// <summary>
        /// Runs a one-row query with parameters sent in binary (oid and bytea) and returns the
        /// first column as sent in FormatCode.
        /// </summary>
        private byte[] QueryValue(string SQL, int[] ParamTypes, object[] Params, short FormatCode)
        {
            TPgSQLProtocol Protocol = FConnection.GetProtocol();
            TPgSQLStatement Stmt = new TPgSQLStatement();
            Protocol.PrepareStmt(Stmt, new AnsiString(Encoding.UTF8.GetBytes(SQL)), TParsedStmtType.stSelect, ParamTypes);
            try
            {
                // All parameters are sent in binary format (code 1), and the callback below writes
                // them that way.
                for (int i = 0; i < Stmt.FParams.Length; i++)
                    Stmt.FParams[i].FormatCode = 1;
                Stmt.FResultSet.FFields[0].FormatCode = FormatCode;
                Protocol.BindExecutePreparedStmt(Stmt, delegate(TPgSQLNet Dest, int ParamNo, TPgSQLItemDesc ItemDesc)
                {
                    // Byte arrays go as they are. Integers are taken from BitConverter and
                    // reversed, which on a little-endian machine gives the big-endian order of the
                    // binary wire format.
                    byte[] Data = Params[ParamNo] is byte[] ? (byte[])Params[ParamNo] : BitConverter.GetBytes((int)Params[ParamNo]);
                    if (!(Params[ParamNo] is byte[]))
                        Array.Reverse(Data);
                    // Each value is written as a 32-bit length followed by its bytes.
                    Dest.WriteInt32(Data.Length);
                    Dest.WriteBytes(Data, 0, Data.Length);
                });
                byte[] Result = null;
                Protocol.FetchStmt(Stmt, 1, IntPtr.Zero, delegate(TPgSQLNet Source, int Size, IntPtr Block, int Row, int Col)
                {
                    // A negative size means SQL NULL, so Result stays null.
                    if (Size >= 0)
                    {
                        Result = new byte[Size];
                        if (Size > 0)
                            Source.ReadBytes(ref Result, 0, Size);
                    }
                });
                // The statement is closed before returning, and the finally block unprepares it
                // even when a step throws.
                Protocol.CloseStmt(Stmt);
                return Result;
            }
            finally
            {
                Protocol.UnPrepareStmt(Stmt);
            }
        }

        /// <summary>
        /// Loads the whole object into the blob (lo_get).
        /// </summary>
        public void ReadBlob(ref PPieceHeader Piece)
        {
            // The result is fetched in binary, so it arrives as the raw bytea content; a NULL
            // result becomes an empty array before the blob is cleared and refilled.
            byte[] Data = QueryValue("SELECT lo_get($1)", new int[] { TPgSQLTypes.OID_OID }, new object[] { OID }, 1) ?? new byte[0];
            Clear();
            AsBytes = Data;
        }

        /// <summary>
        /// Stores the blob as the object's content: a new object when it has no OID yet, else the
        /// old content replaced (lo_unlink, lo_from_bytea under the same OID).
        /// </summary>
        public void WriteBlob()
        {
            // The old object is unlinked first so that lo_from_bytea can create it again under the
            // same OID. With OID 0, lo_from_bytea lets the server choose a new OID.
            if (OID != 0)
                QueryValue("SELECT lo_unlink($1)", new int[] { TPgSQLTypes.OID_OID }, new object[] { OID }, 0);
            byte[] Result = QueryValue("SELECT lo_from_bytea($1, $2)", new int[] { TPgSQLTypes.OID_OID, TPgSQLTypes.OID_BYTEA },
                new object[] { OID, AsBytes }, 0);
            // The result comes back in text format (code 0), so the new OID arrives as ASCII
            // digits; for example, "16393" sets OID to 16393.
            OID = int.Parse(Encoding.ASCII.GetString(Result));
        }
    }
}
