// Stand-in for the Delphi for .NET RTL unit DateUtils: the unit class Borland.Vcl.Units.DateUtils
// with the date parts, spans and conversions the converted code calls (TDateTime is an OLE date).
using System;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of DateUtils.</summary>
    [TUnitName("Borland.Vcl.DateUtils")]
    public static partial class DateUtils
    {
        /// <summary>Julian date of 1899-12-30 00:00.</summary>
        private const double JulianEpoch = 2415018.5;
        /// <summary>1970-01-01 as a TDateTime.</summary>
        private const double UnixDateDelta = 25569.0;

        private static void Decode(TDateTime D, out ushort Y, out ushort M, out ushort Dd, out ushort H, out ushort N, out ushort S, out ushort Ms)
        {
            Y = 0; M = 0; Dd = 0; H = 0; N = 0; S = 0; Ms = 0;
            SysUtils.DecodeDate(D, ref Y, ref M, ref Dd);
            SysUtils.DecodeTime(D, ref H, ref N, ref S, ref Ms);
        }

        public static ushort YearOf(TDateTime D) { ushort y, m, d, h, n, s, ms; Decode(D, out y, out m, out d, out h, out n, out s, out ms); return y; }
        public static ushort MonthOf(TDateTime D) { ushort y, m, d, h, n, s, ms; Decode(D, out y, out m, out d, out h, out n, out s, out ms); return m; }
        public static ushort DayOf(TDateTime D) { ushort y, m, d, h, n, s, ms; Decode(D, out y, out m, out d, out h, out n, out s, out ms); return d; }
        public static ushort DayOfTheMonth(TDateTime D) { return DayOf(D); }
        public static ushort HourOf(TDateTime D) { ushort y, m, d, h, n, s, ms; Decode(D, out y, out m, out d, out h, out n, out s, out ms); return h; }
        public static ushort MinuteOf(TDateTime D) { ushort y, m, d, h, n, s, ms; Decode(D, out y, out m, out d, out h, out n, out s, out ms); return n; }
        public static ushort SecondOf(TDateTime D) { ushort y, m, d, h, n, s, ms; Decode(D, out y, out m, out d, out h, out n, out s, out ms); return s; }

        /// <summary>The date part (time 00:00).</summary>
        public static TDateTime DateOf(TDateTime D) { return new TDateTime(global::System.Math.Truncate(D.Value)); }

        /// <summary>The time part (date 1899-12-30).</summary>
        public static TDateTime TimeOf(TDateTime D) { return new TDateTime(global::System.Math.Abs(D.Value - global::System.Math.Truncate(D.Value))); }

        public static TDateTime EncodeDateTime(int Year, int Month, int Day, int Hour, int Minute, int Second, int MilliSecond)
        {
            TDateTime d = SysUtils.EncodeDate(Year, Month, Day);
            TDateTime t = SysUtils.EncodeTime(Hour, Minute, Second, MilliSecond);
            return new TDateTime(d.Value >= 0 ? d.Value + t.Value : d.Value - t.Value);
        }

        /// <summary>1 for Monday to 7 for Sunday (ISO 8601).</summary>
        public static ushort DayOfTheWeek(TDateTime D) { return (ushort)((SysUtils.DayOfWeek(D) + 5) % 7 + 1); }

        /// <summary>1 for January 1st.</summary>
        public static ushort DayOfTheYear(TDateTime D)
        {
            return (ushort)(global::System.Math.Truncate(D.Value) - SysUtils.EncodeDate(YearOf(D), 1, 1).Value + 1);
        }

        public static ushort DaysInAYear(ushort Year) { return (ushort)(SysUtils.IsLeapYear(Year) ? 366 : 365); }
        public static ushort DaysInYear(TDateTime D) { return DaysInAYear(YearOf(D)); }
        public static ushort DaysInAMonth(ushort Year, ushort Month) { return (ushort)DateTime.DaysInMonth(Year, Month); }
        public static ushort DaysInMonth(TDateTime D) { return DaysInAMonth(YearOf(D), MonthOf(D)); }

        public static ushort MinuteOfTheDay(TDateTime D) { return (ushort)(HourOf(D) * 60 + MinuteOf(D)); }
        public static ushort SecondOfTheHour(TDateTime D) { return (ushort)(MinuteOf(D) * 60 + SecondOf(D)); }

        /// <summary>ISO 8601 week of the year (weeks start on Monday; week 1 holds the first Thursday).</summary>
        public static ushort WeekOf(TDateTime D)
        {
            double day = global::System.Math.Truncate(D.Value);
            // the Thursday of the same week decides the year of the week
            double thursday = day - (DayOfTheWeek(D) - 4);
            TDateTime th = new TDateTime(thursday);
            double jan1 = SysUtils.EncodeDate(YearOf(th), 1, 1).Value;
            return (ushort)((thursday - jan1) / 7 + 1);
        }

        /// <summary>Week of the month (ISO: weeks start on Monday; week 1 holds the month's first Thursday).</summary>
        public static ushort WeekOfTheMonth(TDateTime D)
        {
            double day = global::System.Math.Truncate(D.Value);
            double thursday = day - (DayOfTheWeek(D) - 4);
            TDateTime th = new TDateTime(thursday);
            double first = SysUtils.EncodeDate(YearOf(th), MonthOf(th), 1).Value;
            return (ushort)((thursday - first) / 7 + 1);
        }

        public static TDateTime IncMinute(TDateTime D, long NumberOfMinutes = 1)
        {
            return AddMSecs(D, NumberOfMinutes * 60000.0);
        }

        public static TDateTime IncDay(TDateTime D, long NumberOfDays = 1) { return AddMSecs(D, NumberOfDays * (double)SysUtils.MSecsPerDay); }
        public static TDateTime IncWeek(TDateTime D, long NumberOfWeeks = 1) { return IncDay(D, NumberOfWeeks * 7); }
        public static TDateTime IncYear(TDateTime D, int NumberOfYears = 1) { return SysUtils.IncMonth(D, NumberOfYears * 12); }
        public static TDateTime IncHour(TDateTime D, long NumberOfHours = 1) { return AddMSecs(D, NumberOfHours * 3600000.0); }
        public static TDateTime IncSecond(TDateTime D, long NumberOfSeconds = 1) { return AddMSecs(D, NumberOfSeconds * 1000.0); }

        /// <summary>The date of D changed to AYear-AMonth-ADay, its time kept.</summary>
        public static TDateTime RecodeDate(TDateTime D, int AYear, int AMonth, int ADay)
        {
            TDateTime d = SysUtils.EncodeDate(AYear, AMonth, ADay);
            double t = TimeOf(D).Value;
            return new TDateTime(d.Value >= 0 ? d.Value + t : d.Value - t);
        }

        /// <summary>Adds milliseconds on the time line (OLE dates before 1899-12-30 count the time forward).</summary>
        private static TDateTime AddMSecs(TDateTime D, double MSecs)
        {
            double linear = D.Value >= 0 ? D.Value : global::System.Math.Truncate(D.Value) - (D.Value - global::System.Math.Truncate(D.Value));
            linear += MSecs / SysUtils.MSecsPerDay;
            if (linear >= 0) return new TDateTime(linear);
            double day = global::System.Math.Floor(linear);
            return new TDateTime(day - (linear - day));
        }

        /// <summary>Days between the two moments, with the fraction.</summary>
        public static double DaySpan(TDateTime ANow, TDateTime AThen)
        {
            return global::System.Math.Abs(Linear(ANow) - Linear(AThen));
        }

        public static double WeekSpan(TDateTime ANow, TDateTime AThen) { return DaySpan(ANow, AThen) / 7; }
        /// <summary>Months between the two moments, a month being 30.4375 days.</summary>
        public static double MonthSpan(TDateTime ANow, TDateTime AThen) { return DaySpan(ANow, AThen) / 30.4375; }
        /// <summary>Years between the two moments, a year being 365.25 days.</summary>
        public static double YearSpan(TDateTime ANow, TDateTime AThen) { return DaySpan(ANow, AThen) / 365.25; }
        public static double HourSpan(TDateTime ANow, TDateTime AThen) { return DaySpan(ANow, AThen) * 24; }
        public static double MinuteSpan(TDateTime ANow, TDateTime AThen) { return DaySpan(ANow, AThen) * 1440; }
        public static double SecondSpan(TDateTime ANow, TDateTime AThen) { return DaySpan(ANow, AThen) * SysUtils.SecsPerDay; }

        private static double Linear(TDateTime D)
        {
            return D.Value >= 0 ? D.Value : global::System.Math.Truncate(D.Value) - (D.Value - global::System.Math.Truncate(D.Value));
        }

        public static double DateTimeToJulianDate(TDateTime D) { return Linear(D) + JulianEpoch; }

        /// <summary>
        /// Converts without any range check, so a Julian date outside the TDateTime range still
        /// yields a value here. The public DateUtils JulianDateToDateTime raises EConvertError when
        /// TryJulianDateToDateTime fails.
        /// </summary>
        public static TDateTime JulianDateToDateTime(double AValue)
        {
            double linear = AValue - JulianEpoch;
            if (linear >= 0) return new TDateTime(linear);
            double day = global::System.Math.Floor(linear);
            return new TDateTime(day - (linear - day));
        }

        public static long DateTimeToUnix(TDateTime D) { return (long)global::System.Math.Round((Linear(D) - UnixDateDelta) * SysUtils.SecsPerDay); }

        public static TDateTime UnixToDateTime(long USec) { return AddMSecs(new TDateTime(UnixDateDelta), USec * 1000.0); }
    }
}
