/*
 * Supplies the date and time helpers for the PostgreSQL layer: offset lookups from the machine's
 * time zone, and span arithmetic on Delphi TDateTime values and on (Days, Ticks) pairs whose Ticks
 * are microseconds within a day. It also holds a hand-written scanner for date and time text. The
 * scanners use 1-based positions, share a Pos passed by ref, and skip spaces before each token, so
 * Pos can move even when a scan fails. ScanDate and ScanTime use either the fixed PostgreSQL
 * layout or the current SysUtils locale separators and order.
 */
using System;
using Borland.Delphi;
using Borland.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.PgDac.Units
{
	public sealed class PgObjectsUni
	{
		static PgObjectsUni()
		{
			InitializeUnit();
		}
		
		
		public const uint POSTGRES_EPOCH_JDATE = 2451545;
		
		
		public const double PostgresBaseDate = 36526;
		
		
		public const uint McSecsPerSec = 1000000;
		
		
		/// <summary>
		/// Equals 86400 × McSecsPerSec and is the exclusive upper bound for Ticks in a (Days,
		/// Ticks) pair; it is a long because it exceeds the int range.
		/// </summary>
		public const long McSecsPerDay = 86400000000;
		
		
		public const short JulianMinYear = -4713;
		
		
		public const byte JulianMinMonth = 11;
		
		
		public const byte JulianMinDay = 24;
		
		
		public const uint JulianMaxYear = 5874898;
		
		public static int GetUTCOffsetByUTCTime(TDateTime Time)
		{
			int Result;
			// GetUtcOffset returns local time minus UTC for that instant, daylight saving
			// included, rounded to whole seconds; for example, +02:00 gives 7200.
			Result = (int)System.Math.Round(TimeZone.CurrentTimeZone.GetUtcOffset((DateTime)Time).TotalSeconds);
			return Result;
		}
		
		public static int GetUTCOffset(TDateTime Time)
		{
			int Result;
			Result = (int)System.Math.Round(TimeZone.CurrentTimeZone.GetUtcOffset((DateTime)Time).TotalSeconds);
			return Result;
		}
		
		/// <summary>
		/// Adds a span in days under the Delphi convention that a negative value's fraction is
		/// still the time of day. The day and the absolute fraction are summed separately, one
		/// carry or borrow brings the fraction back into [0, 1), and the sign is then reapplied.
		/// Example: -1.25 plus -0.5 gives Frac -0.25, which borrows to Int -2 and Frac 0.75, so the
		/// result is -2.75.
		/// </summary>
		public static TDateTime AddTimeSpan(TDateTime Value, double Span)
		{
			TDateTime Result;
			double Frac;
			double Int;
			double Int2;
			double Frac2;
			Int = Borland.Delphi.Units.System.Int((double)Value);
			Frac = System.Math.Abs(Borland.Delphi.Units.System.Frac((double)Value));
			Int2 = Borland.Delphi.Units.System.Int(Span);
			Frac2 = Borland.Delphi.Units.System.Frac(Span);
			Int += Int2;
			Frac += Frac2;
			if (Frac < 0)
			{
				Int--;
				Frac++;
			}
			else if (Frac >= 1)
			{
				Int++;
				Frac--;
			}
			if (Int >= 0)
			{
				Result = (TDateTime)(Int + Frac);
			}
			else
			{
				Result = (TDateTime)(Int - Frac);
			}
			return Result;
		}
		
		/// <summary>
		/// A single carry or borrow keeps Ticks in [0, McSecsPerDay) only if it started there and
		/// |Span| is under a day. Example: Days 10, Ticks 1000, Span -3600000000 gives Days 9,
		/// Ticks 82800001000.
		/// </summary>
		public static void AddTimeSpan(ref int Days, ref long Ticks, long Span)
		{
			Ticks += Span;
			if (Ticks < 0)
			{
				Days--;
				Ticks += McSecsPerDay;
			}
			else if (Ticks >= McSecsPerDay)
			{
				Days++;
				Ticks -= McSecsPerDay;
			}
		}
		
		public static TDateTime UTCTimeToLocalTime(TDateTime UTCTime)
		{
			TDateTime Result;
			double Add;
			// The offset in seconds becomes a fraction of a day (7200 / 86400 ≈ 0.0833), and the
			// result is clamped at MinDateTime.
			Add = GetUTCOffsetByUTCTime(UTCTime) / (double)SysUtils.SecsPerDay;
			Result = AddTimeSpan(UTCTime, Add);
			if (Result < SysUtils.MinDateTime())
			{
				Result = SysUtils.MinDateTime();
			}
			return Result;
		}
		
		public static TDateTime LocalTimeToUTCTime(TDateTime LocalTime)
		{
			TDateTime Result;
			double Add;
			Add = GetUTCOffset(LocalTime) / (double)SysUtils.SecsPerDay;
			Result = AddTimeSpan(LocalTime, -Add);
			if (Result < SysUtils.MinDateTime())
			{
				Result = SysUtils.MinDateTime();
			}
			return Result;
		}
		
		public static void UTCTimeToLocalTime(ref int Days, ref long Ticks)
		{
			int Offset;
			Offset = GetUTCOffsetByUTCTime(TPgTimeStamp.ToDateTime(TPgTimeStamp.TimeStampFactory.fow, Days, Ticks));
			UTCTimeToLocalTime(ref Days, ref Ticks, Offset);
		}
		
		public static void UTCTimeToLocalTime(ref int Days, ref long Ticks, int Offset)
		{
			AddTimeSpan(ref Days, ref Ticks, Offset * McSecsPerSec);
		}
		
		public static void LocalTimeToUTCTime(ref int Days, ref long Ticks)
		{
			int Offset;
			Offset = GetUTCOffsetByUTCTime(TPgTimeStamp.ToDateTime(TPgTimeStamp.TimeStampFactory.fow, Days, Ticks));
			LocalTimeToUTCTime(ref Days, ref Ticks, Offset);
		}
		
		public static void LocalTimeToUTCTime(ref int Days, ref long Ticks, int Offset)
		{
			AddTimeSpan(ref Days, ref Ticks, -Offset * McSecsPerSec);
		}
		
		/// <summary>
		/// Treats the pair as wall-clock time at the server Offset and shifts it to UTC. It then
		/// applies the machine's offset for that instant and returns that offset in Offset.
		/// Example: 12:00 at 3600 becomes 11:00 UTC; with a local offset of 7200 the pair becomes
		/// 13:00.
		/// </summary>
		public static void ServerTimeToLocalTime(ref int Days, ref long Ticks, ref int Offset)
		{
			LocalTimeToUTCTime(ref Days, ref Ticks, Offset);
			Offset = GetUTCOffsetByUTCTime(TPgTimeStamp.ToDateTime(TPgTimeStamp.TimeStampFactory.fow, Days, Ticks));
			UTCTimeToLocalTime(ref Days, ref Ticks, Offset);
		}
		
		/// <summary>
		/// Works like Delphi's 1-based Copy: an Index below 1 counts as 1; a null or too-short
		/// string, or a non-positive Count, yields an empty string; and Count is cut to the
		/// characters that remain.
		/// </summary>
		private static string Copy(string S, int Index, int Count)
		{
			int Length = S?.Length ?? 0;
			if (Index < 1)
			{
				Index = 1;
			}
			if (Index > Length || Count <= 0)
			{
				return "";
			}
			if (Count > Length - Index + 1)
			{
				Count = Length - Index + 1;
			}
			return S.Substring(Index - 1, Count);
		}
		
		internal static void ScanBlanks([System.Runtime.InteropServices.In] string S, ref int Pos)
		{
			int I = Pos;
			while (I <= (S?.Length ?? 0) && S[I - 1] == ' ')
				I++;
			Pos = I;
		}
		
		/// <summary>
		/// On success, Number, Pos and CharCount (the digit count) are set. On failure, Number is
		/// unchanged, CharCount is 0 and Pos has still skipped any spaces. CharCount lets ScanDate
		/// tell a two-digit year from a longer one.
		/// </summary>
		internal static bool ScanNumber([System.Runtime.InteropServices.In] string S, ref int Pos, ref int Number, ref byte CharCount)
		{
			bool Result;
			int I;
			int cn;
			Result = false;
			CharCount = 0;
			ScanBlanks(S, ref Pos);
			I = Pos;
			cn = 0;
			while (I <= (S?.Length ?? 0) && (S[I - 1] >= '0' && S[I - 1] <= '9'))
			{
				cn = (cn * 10) + (S[I - 1] - '0');
				I++;
			}
			if (I > Pos)
			{
				CharCount = (byte)(I - Pos);
				Pos = I;
				Number = cn;
				Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Keeps leading zeros, so the fraction in 10:00:00.05 stays "05" and ScanTimeParts reads
		/// it as 50000 microseconds rather than 5.
		/// </summary>
		internal static bool ScanNumberToString([System.Runtime.InteropServices.In] string S, ref int Pos, ref string Number, ref byte CharCount)
		{
			bool Result;
			int I;
			Result = false;
			CharCount = 0;
			ScanBlanks(S, ref Pos);
			I = Pos;
			while (I <= (S?.Length ?? 0) && (S[I - 1] >= '0' && S[I - 1] <= '9'))
			{
				I++;
			}
			if (I > Pos)
			{
				CharCount = (byte)(I - Pos);
				Number = Copy(S, Pos, CharCount);
				Pos = I;
				Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Compares Symbol with the equally long slice at Pos and advances only on a match; a null
		/// or empty Symbol returns false without moving Pos.
		/// </summary>
		internal static bool ScanString([System.Runtime.InteropServices.In] string S, ref int Pos, [System.Runtime.InteropServices.In] string Symbol)
		{
			bool Result;
			Result = false;
			if (!string.IsNullOrEmpty(Symbol))
			{
				ScanBlanks(S, ref Pos);
				if (MemUtils.AnsiCompareText(Symbol, Copy(S, Pos, Symbol?.Length ?? 0)) == 0)
				{
					Pos += Symbol?.Length ?? 0;
					Result = true;
				}
			}
			return Result;
		}
		
		internal static bool ScanChar([System.Runtime.InteropServices.In] string S, ref int Pos, char Ch)
		{
			bool Result;
			Result = false;
			ScanBlanks(S, ref Pos);
			if (Pos <= (S?.Length ?? 0) && S[Pos - 1] == Ch)
			{
				Pos++;
				Result = true;
			}
			return Result;
		}
		
		internal enum DateOrder
		{
			doMDY,
			doDMY,
			doYMD
		}

		/// <summary>
		/// Frame of ScanTime shared with its nested ScanMeridiem and ScanTimeParts.
		/// </summary>
		internal struct TimeScanState
		{
			public string S;
			public int BaseHour;
			public char TimeSep;
			public char DecSep;
		}

		/// <summary>
		/// The first D, M, Y or E found decides the order, and the mask 223 clears the lowercase
		/// bit so case is ignored. For example, dd.mm.yyyy gives doDMY, yyyy-mm-dd gives doYMD, and
		/// a format with none of these letters gives doMDY.
		/// </summary>
		internal static DateOrder GetDateOrder([System.Runtime.InteropServices.In] string DateFormat)
		{
			DateOrder Result;
			int I;
			Result = DateOrder.doMDY;
			I = 1;
			while (I <= (DateFormat?.Length ?? 0))
			{
				switch  ((char)(DateFormat[I - 1] & 223))
				{
					case 'E' :
						Result = DateOrder.doYMD;
						return Result;
					case 'Y' :
						Result = DateOrder.doYMD;
						return Result;
					case 'M' :
						Result = DateOrder.doMDY;
						return Result;
					case 'D' :
						Result = DateOrder.doDMY;
						return Result;
					default :
						I++;
						break;
				}
			}
			return Result;
		}
		
		internal static bool ScanDate([System.Runtime.InteropServices.In] string S, ref int Pos, ref int Year, ref int Month, ref int Day, bool ForcePostgreFormat)
		{
			bool Result;
			int I = 0;
			int J = 0;
			int K = 0;
			byte L;
			byte M = 0;
			byte N = 0;
			char DateSep;
			DateOrder DateOrder;
			Result = false;
			Year = 0;
			Month = 0;
			Day = 0;
			L = 0;
			if (ScanNumber(S, ref Pos, ref I, ref L))
			{
				ScanBlanks(S, ref Pos);
				// A forced format, or a four-digit first number followed by '-', selects
				// year-month-day with '-'; otherwise the locale separator and ShortDateFormat
				// order apply.
				if (ForcePostgreFormat || (L == 4 && Pos <= (S?.Length ?? 0) && S[Pos - 1] == '-'))
				{
					DateSep = '-';
					DateOrder = DateOrder.doYMD;
				}
				else
				{
					DateSep = SysUtils.DateSeparator[0];
					DateOrder = GetDateOrder(SysUtils.ShortDateFormat);
				}
				if (ScanChar(S, ref Pos, DateSep) && ScanNumber(S, ref Pos, ref J, ref M) && ScanChar(S, ref Pos, DateSep) && ScanNumber(S, ref Pos, ref K, ref N))
				{
					switch  (DateOrder)
					{
						case DateOrder.doMDY :
							Year = K;
							L = N;
							Month = I;
							Day = J;
							break;
						case DateOrder.doDMY :
							Year = K;
							L = N;
							Month = J;
							Day = I;
							break;
						case DateOrder.doYMD :
							Year = I;
							L = L;
							Month = J;
							Day = K;
							break;
					}
					// L now holds the digit count of the year field. A two-digit year is placed in
					// the century of CurrentYear minus the window, and moves forward one century
					// if it falls below that pivot. With a pivot of 1975, 07 becomes 2007 and 80
					// becomes 1980.
					if (L <= 2)
					{
						int TmpYear = SysUtils.CurrentYear() - SysUtils.TwoDigitYearCenturyWindow;
						Year += TmpYear / 100 * 100;
						if (SysUtils.TwoDigitYearCenturyWindow > 0 && Year < TmpYear)
						{
							Year += 100;
						}
					}
					ScanChar(S, ref Pos, SysUtils.DateSeparator[0]);
					Result = true;
				}
			}
			return Result;
		}
		
		/// <summary>
		/// Truncates or right-pads with '0', so "5" becomes "500000" and "1234567" becomes
		/// "123456"; there is no rounding.
		/// </summary>
		internal static string FitToLength([System.Runtime.InteropServices.In] string S, int Count)
		{
			string Result;
			if ((S?.Length ?? 0) > Count)
			{
				Result = Copy(S, 1, Count);
			}
			else if ((S?.Length ?? 0) < Count)
			{
				Result = S + Borland.Delphi.Units.System.StringOfChar('0', Count - (S?.Length ?? 0));
			}
			else
			{
				Result = S;
			}
			return Result;
		}
		
		internal static void ScanMeridiem([System.Runtime.InteropServices.In] ref int Pos, [System.Runtime.InteropServices.In] ref TimeScanState a)
		{
			if (ScanString(a.S, ref Pos, SysUtils.TimeAMString) || ScanString(a.S, ref Pos, "AM"))
			{
				a.BaseHour = 0;
			}
			else if (ScanString(a.S, ref Pos, SysUtils.TimePMString) || ScanString(a.S, ref Pos, "PM"))
			{
				a.BaseHour = 12;
			}
		}
		
		/// <summary>
		/// An hour is required, while minutes, seconds and a fraction are each optional; a
		/// separator followed by no digits fails. The fraction may follow DecSep or, when DecSep is
		/// not '.', a dot.
		/// </summary>
		internal static bool ScanTimeParts([System.Runtime.InteropServices.In] ref int Pos, [System.Runtime.InteropServices.In] ref TimeScanState a, ref int Hour, ref int Min, ref int Sec, ref int McSec)
		{
			byte L = 0;
			string fr = null;
			bool Result;
			Result = false;
			Min = 0;
			Sec = 0;
			McSec = 0;
			if (ScanNumber(a.S, ref Pos, ref Hour, ref L))
			{
				if (ScanChar(a.S, ref Pos, a.TimeSep))
				{
					if (!ScanNumber(a.S, ref Pos, ref Min, ref L))
					{
						return false;
					}
					if (ScanChar(a.S, ref Pos, a.TimeSep))
					{
						if (!ScanNumber(a.S, ref Pos, ref Sec, ref L))
						{
							return false;
						}
						if (ScanChar(a.S, ref Pos, a.DecSep) || (a.DecSep != '.' && ScanChar(a.S, ref Pos, '.')))
						{
							if (!ScanNumberToString(a.S, ref Pos, ref fr, ref L))
							{
								return false;
							}
							McSec = SysUtils.StrToInt(FitToLength(fr, 6));
						}
					}
				}
				Result = true;
			}
			return Result;
		}
		
		internal static bool ScanTime([System.Runtime.InteropServices.In] string S, ref int Pos, ref int Hour, ref int Min, ref int Sec, ref int McSec, ref int TZOffset, bool ForcePostgreFormat)
		{
			int Hour2 = 0;
			int Min2 = 0;
			int Sec2 = 0;
			int McSec2 = 0;
			TimeScanState a = default(TimeScanState);
			bool Result = false;
			// Int32.MaxValue means no zone offset was found, and a BaseHour of -1 means no AM/PM
			// marker was seen. Outside the forced format, the marker may come before the time,
			// after it, or after the offset.
			TZOffset = Int32.MaxValue;
			a.S = S;
			a.BaseHour = -1;
			if (ForcePostgreFormat)
			{
				a.DecSep = '.';
				a.TimeSep = ':';
			}
			else
			{
				a.DecSep = SysUtils.DecimalSeparator[0];
				a.TimeSep = SysUtils.TimeSeparator[0];
				ScanMeridiem(ref Pos, ref a);
				if (a.BaseHour >= 0)
				{
					ScanBlanks(a.S, ref Pos);
				}
			}
			if (ScanTimeParts(ref Pos, ref a, ref Hour, ref Min, ref Sec, ref McSec))
			{
				if (!ForcePostgreFormat && a.BaseHour < 0)
				{
					ScanMeridiem(ref Pos, ref a);
				}
				ScanBlanks(a.S, ref Pos);
				if (Pos <= (a.S?.Length ?? 0) && (a.S[Pos - 1] == '+' || a.S[Pos - 1] == '-'))
				{
					bool neg = a.S[Pos - 1] == '-';
					Pos++;
					if (!ScanTimeParts(ref Pos, ref a, ref Hour2, ref Min2, ref Sec2, ref McSec2))
					{
						return false;
					}
					// The offset uses the same separators as the time; for example, +05:30 gives
					// 19800 and -08 gives -28800.
					TZOffset = Hour2 * 3600 + Min2 * 60 + Sec2;
					if (neg)
					{
						TZOffset = -TZOffset;
					}
				}
				if (!ForcePostgreFormat && a.BaseHour < 0)
				{
					ScanMeridiem(ref Pos, ref a);
				}
				// 12 AM becomes 0, 12 PM stays 12 and 3 PM becomes 15; an hour of 0 or above 12
				// with a marker fails the scan.
				if (a.BaseHour >= 0)
				{
					if (Hour == 0 || Hour > 12)
					{
						return false;
					}
					if (Hour == 12)
					{
						Hour = 0;
					}
					Hour = Hour + a.BaseHour;
				}
				Result = true;
			}
			return Result;
		}
		
		public static void InitializeUnit()
		{
		}
	}
}
