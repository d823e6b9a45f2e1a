/*
 * Holds the Oracle classes' shared globals, a hidden window whose procedure runs a record set's
 * AfterFetch when a message carrying its GC handle is dispatched, and conversions between Oracle's
 * 7-byte DATE, TDateTime, millisecond counts and TSQLTimeStamp. The DATE routines read and write
 * an unmanaged buffer byte by byte through Marshal. The millisecond forms go through SysUtils time
 * stamps, so OraDateToMSecs and MSecsToOraDate wrap the two DATE routines. The timestamp pair
 * converts fractions between nanoseconds and milliseconds, and ParseConnectString splits a logon
 * string on its first '@' and then its first '/'.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Odac.Units
{
	/// <summary>The OraClasses unit: its globals and the date conversions the classes share.</summary>
	[TUnitName("Devart.Odac.OraClasses")]
	public sealed partial class OraClasses
	{
		public static bool OldTimeStampLTZRepresentation;

		public static TOCISQLInfo OCISQLInfo = new TOCISQLInfo(TOraParser.OraParserFactory.Instance);

		private const int WM_AFTERFETCH = 1028;

		/// <summary>
		/// The window the fetch threads post to, so that what must run on the caller's thread (the
		/// record set's AfterFetch) runs when its messages are dispatched.
		/// </summary>
		internal static uint hODACWindow = CreateODACWindow();

		/// <summary>
		/// Registers the class with ODACWndProc as its procedure before creating the window,
		/// because CreateWindowEx finds the class by the same name; the window gets zero size,
		/// style and parent.
		/// </summary>
		private static uint CreateODACWindow()
		{
			Borland.Vcl.tagWNDCLASS WndClass = new Borland.Vcl.tagWNDCLASS { lpfnWndProc = ODACWndProc, lpszClassName = "ODACUtilWnd" };
			Borland.Vcl.Units.Windows.RegisterClass(ref WndClass);
			return Borland.Vcl.Units.Windows.CreateWindowEx(0, "ODACUtilWnd", "", 0, 0, 0, 0, 0, 0, 0, 0, IntPtr.Zero);
		}

		private static int ODACWndProc(uint hWnd, uint Msg, int wParam, int lParam)
		{
			// Only WM_AFTERFETCH is acted on; wParam carries a GC handle, and a target that is not
			// a TOCIRecordSet is ignored. Every message returns 0.
			if (Msg == WM_AFTERFETCH)
			{
				TOCIRecordSet RecordSet = Devart.Dac.Units.MemUtils.GetGCHandleTarget((IntPtr)wParam) as TOCIRecordSet;
				if (RecordSet != null)
					RecordSet.DoAfterFetch();
			}
			return 0;
		}

		public static void OCIInit()
		{
			OraCall.CheckOCI();
		}

		/// <summary>Reads Oracle's 7-byte DATE: century + 100, year + 100, month, day, hour + 1, minute + 1, second + 1.</summary>
		public static TDateTime OraDateToDateTime(IntPtr Buf)
		{
			// The first two bytes are century and year, each plus 100: bytes 119 and 199 give (119
			// - 100) * 100 + 199 - 100 = 1999.
			int year = (Marshal.ReadByte(Buf, 0) - 100) * 100 + Marshal.ReadByte(Buf, 1) - 100;
			// Hour, minute and second are stored plus one, so a byte of 1 means zero; DateTime
			// throws on any part out of range, as with an all-zero buffer whose year comes out
			// negative.
			var value = new DateTime(year, Marshal.ReadByte(Buf, 2), Marshal.ReadByte(Buf, 3), Marshal.ReadByte(Buf, 4) - 1, Marshal.ReadByte(Buf, 5) - 1, Marshal.ReadByte(Buf, 6) - 1);
			return (TDateTime)value;
		}

		/// <summary>An Oracle DATE as milliseconds since 1/1/0001 (the record set's dfMSecs form).</summary>
		public static double OraDateToMSecs(IntPtr Buf)
		{
			return Borland.Vcl.Units.SysUtils.TimeStampToMSecs(Borland.Vcl.Units.SysUtils.DateTimeToTimeStamp(OraDateToDateTime(Buf)));
		}

		public static void MSecsToOraDate(double MSecs, IntPtr Buf)
		{
			// The long cast truncates MSecs to whole milliseconds, and DateTimeToOraDate then
			// drops every fraction of a second.
			DateTimeToOraDate(Borland.Vcl.Units.SysUtils.TimeStampToDateTime(Borland.Vcl.Units.SysUtils.MSecsToTimeStamp((long)MSecs)), Buf);
		}

		public static void DateTimeToOraDate(TDateTime Value, IntPtr Buf)
		{
			DateTime d = (DateTime)Value;
			// A year of 1999 is split into 19 + 100 = 119 and 99 + 100 = 199; DateTime years stay
			// within 1 to 9999, so both bytes fit.
			Marshal.WriteByte(Buf, 0, (byte)(d.Year / 100 + 100));
			Marshal.WriteByte(Buf, 1, (byte)(d.Year % 100 + 100));
			Marshal.WriteByte(Buf, 2, (byte)d.Month);
			Marshal.WriteByte(Buf, 3, (byte)d.Day);
			// Time parts are written plus one, the inverse of the minus one in OraDateToDateTime.
			Marshal.WriteByte(Buf, 4, (byte)(d.Hour + 1));
			Marshal.WriteByte(Buf, 5, (byte)(d.Minute + 1));
			Marshal.WriteByte(Buf, 6, (byte)(d.Second + 1));
		}

		public static void OraTimeStampToSQLTimeStamp(TOraTimeStamp OraTS, ref TSQLTimeStamp SQLTS)
		{
			short year = 0; byte month = 0, day = 0, hour = 0, min = 0, sec = 0; uint fsec = 0;
			OraTS.GetDate(ref year, ref month, ref day);
			OraTS.GetTime(ref hour, ref min, ref sec, ref fsec);
			SetSQLTimeStamp(ref SQLTS, year, month, day, hour, min, sec, fsec);
		}

		public static void OraTimeStampToSQLTimeStamp(OraDateTime OraTS, ref TSQLTimeStamp SQLTS)
		{
			short year = 0; byte month = 0, day = 0, hour = 0, min = 0, sec = 0; uint fsec = 0;
			OraTS.GetDate(ref year, ref month, ref day);
			OraTS.GetTime(ref hour, ref min, ref sec, ref fsec);
			SetSQLTimeStamp(ref SQLTS, year, month, day, hour, min, sec, fsec);
		}

		/// <summary>OCI keeps nanoseconds; TSQLTimeStamp keeps milliseconds in Fractions.</summary>
		private static void SetSQLTimeStamp(ref TSQLTimeStamp SQLTS, short Year, byte Month, byte Day, byte Hour, byte Min, byte Sec, uint FSec)
		{
			SQLTS.Year = Year;
			SQLTS.Month = Month;
			SQLTS.Day = Day;
			SQLTS.Hour = Hour;
			SQLTS.Minute = Min;
			SQLTS.Second = Sec;
			// Integer division truncates: 123456789 ns becomes 123 ms.
			SQLTS.Fractions = FSec / 1000000;
		}

		public static void SQLTimeStampToOraTimeStamp(TOraTimeStamp OraTS, TSQLTimeStamp SQLTS)
		{
			OraTS.SetDate(SQLTS.Year, (byte)SQLTS.Month, (byte)SQLTS.Day);
			// Milliseconds go back to nanoseconds; whatever was cut below a millisecond on the way
			// in stays lost.
			OraTS.SetTime((byte)SQLTS.Hour, (byte)SQLTS.Minute, (byte)SQLTS.Second, SQLTS.Fractions * 1000000);
		}

		public static void SQLTimeStampToOraTimeStamp(OraDateTime OraTS, TSQLTimeStamp SQLTS)
		{
			OraTS.SetDate(SQLTS.Year, (byte)SQLTS.Month, (byte)SQLTS.Day);
			OraTS.SetTime((byte)SQLTS.Hour, (byte)SQLTS.Minute, (byte)SQLTS.Second, SQLTS.Fractions * 1000000);
		}

		/// <summary>Splits the logon form user/password@server; the rest of the string is left as it is.</summary>
		public static void ParseConnectString(string ConnectString, ref string Username, ref string Password, ref string Server, ref TConnectMode ConnectMode)
		{
			// A null string is read as empty, leaving Server and Password untouched and Username
			// empty.
			string s = (ConnectString ?? "").Trim();
			// Everything after the first '@' is the server, so "u/p@srv" gives Server "srv" and
			// leaves "u/p" to split; without '@', Server keeps its incoming value.
			int at = s.IndexOf('@');
			if (at >= 0)
			{
				Server = s.Substring(at + 1).Trim();
				s = s.Substring(0, at);
			}
			int slash = s.IndexOf('/');
			if (slash >= 0)
			{
				// The password is kept untrimmed, unlike Username and Server; without '/',
				// Password keeps its incoming value.
				Password = s.Substring(slash + 1);
				s = s.Substring(0, slash);
			}
			Username = s.Trim();
		}
	}
}
