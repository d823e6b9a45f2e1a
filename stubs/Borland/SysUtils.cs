// Stand-in for the Delphi for .NET RTL unit SysUtils: the types (TReplaceFlags, TFormatSettings,
// TTimeStamp, TSearchRec, ExceptionHelper, EOSError, ERangeError, EAbort) in Borland.Vcl and the unit
// class Borland.Vcl.Units.SysUtils (conversions, Format with Delphi specifiers, dates as OLE dates,
// file routines, the global format settings). Written from the callers in 004.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>Element of TReplaceFlags (Delphi set element ordinals).</summary>
    public enum TReplaceFlag { rfReplaceAll, rfIgnoreCase }

    /// <summary>Options of StringReplace, as a set: bit n is TReplaceFlag n.</summary>
    [Flags]
    [TSetElementType(typeof(TReplaceFlag))]
    public enum TReplaceFlags { rfReplaceAll = 1, rfIgnoreCase = 2 }

    /// <summary>Marks a string that holds a file name.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class TFileNameAttribute : Attribute { }

    /// <summary>Delphi TTimeStamp: Date counts days from 0001-01-01 (day 1), Time milliseconds since midnight.</summary>
    public struct TTimeStamp
    {
        public int Time;
        public int Date;
    }

    /// <summary>Delphi TFormatSettings: the settings that the formatting and parsing routines use.</summary>
    public struct TFormatSettings
    {
        public byte CurrencyFormat;
        public byte NegCurrFormat;
        public string ThousandSeparator;
        public string DecimalSeparator;
        public byte CurrencyDecimals;
        public string DateSeparator;
        public string TimeSeparator;
        public string ListSeparator;
        public string CurrencyString;
        public string ShortDateFormat;
        public string LongDateFormat;
        public string TimeAMString;
        public string TimePMString;
        public string ShortTimeFormat;
        public string LongTimeFormat;
        public string[] ShortMonthNames;
        public string[] LongMonthNames;
        public string[] ShortDayNames;
        public string[] LongDayNames;
        public ushort TwoDigitYearCenturyWindow;

        /// <summary>Allocates the name arrays (12 months, 7 days starting on Sunday).</summary>
        public void __Initialize__()
        {
            ShortMonthNames = new string[12];
            LongMonthNames = new string[12];
            ShortDayNames = new string[7];
            LongDayNames = new string[7];
        }

        /// <summary>Gives this copy its own name arrays, so that changing it leaves the original alone.</summary>
        public void __nc8d204cec111633a37a5c28c()
        {
            ShortMonthNames = ShortMonthNames == null ? new string[12] : (string[])ShortMonthNames.Clone();
            LongMonthNames = LongMonthNames == null ? new string[12] : (string[])LongMonthNames.Clone();
            ShortDayNames = ShortDayNames == null ? new string[7] : (string[])ShortDayNames.Clone();
            LongDayNames = LongDayNames == null ? new string[7] : (string[])LongDayNames.Clone();
        }
    }

    /// <summary>Delphi TSearchRec: one entry found by FindFirst/FindNext.</summary>
    public struct TSearchRec
    {
        public int Time;
        public long Size;
        public int Attr;
        public string Name;
        internal int ExcludeAttr;
        internal string[] FEntries;
        internal int FIndex;
        internal int FAttr;
    }

    /// <summary>Class constructors of Delphi's Exception (CreateFmt, CreateHelp...) over a class reference.</summary>
    public static class ExceptionHelper
    {
        /// <summary>Creates an exception of the class AClass names, with message Msg.</summary>
        public static Exception Create(__na21253d601aa31a4612b438b AClass, string Msg)
        {
            Type t = AClass == null ? null : AClass.InstanceType();
            if (t == null || !typeof(Exception).IsAssignableFrom(t))
                return new Exception(Msg);
            // A metaclass that declares a virtual constructor for a message is used first.
            MethodInfo m = null;
            for (Type mt = AClass.GetType(); mt != null && m == null; mt = mt.BaseType)
                m = mt.GetMethod("CreateInstance", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new Type[] { typeof(string) }, null);
            if (m != null && m.DeclaringType != typeof(__na21253d601aa31a4612b438b))
            {
                Exception e = m.Invoke(AClass, new object[] { Msg }) as Exception;
                if (e != null) return e;
            }
            ConstructorInfo c = t.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(string) }, null);
            if (c != null) return (Exception)c.Invoke(new object[] { Msg });
            return new Exception(Msg);
        }

        public static Exception CreateFmt(__na21253d601aa31a4612b438b AClass, string Msg, object[] Args)
        {
            return Create(AClass, Borland.Vcl.Units.SysUtils.Format(Msg, Args));
        }

        public static Exception CreateHelp(__na21253d601aa31a4612b438b AClass, string Msg, int AHelpContext)
        {
            Exception e = Create(AClass, Msg);
            // The help context is kept in the exception's Data under "HelpContext", because
            // System.Exception has no HelpContext property like Delphi's Exception.
            e.Data["HelpContext"] = AHelpContext;
            return e;
        }

        public static Exception CreateFmtHelp(__na21253d601aa31a4612b438b AClass, string Msg, object[] Args, int AHelpContext)
        {
            return CreateHelp(AClass, Borland.Vcl.Units.SysUtils.Format(Msg, Args), AHelpContext);
        }

        public static int HResult(Exception Self) { return Self == null ? 0 : Self.HResult; }
    }

    /// <summary>Raised by a failing operating-system call; ErrorCode is the system error.</summary>
    public class EOSError : Exception
    {
        public int ErrorCode;
        public EOSError() { }
        public EOSError(string Message) : base(Message) { }
        public EOSError(string Message, Exception InnerException) : base(Message, InnerException) { }
    }

    /// <summary>Raised for a value out of its range.</summary>
    public class ERangeError : Exception
    {
        public ERangeError() { }
        public ERangeError(string Message) : base(Message) { }
        public ERangeError(string Message, Exception InnerException) : base(Message, InnerException) { }
    }

    /// <summary>The silent exception raised by Abort.</summary>
    public class EAbort : Exception
    {
        public EAbort() : base("Operation aborted") { }
        public EAbort(string Message) : base(Message) { }
    }
}

namespace Borland.Vcl.Units
{
    using Borland.Vcl;

    /// <summary>Unit class of SysUtils.</summary>
    [TUnitName("Borland.Vcl.SysUtils")]
    public static partial class SysUtils
    {
        // ---------------------------------------------------------------- constants

        public const int faReadOnly = 0x01;
        internal const int faHidden = 0x02;
        internal const int faSysFile = 0x04;
        internal const int faVolumeID = 0x08;
        public const int faDirectory = 0x10;
        public const int faArchive = 0x20;
        public const int faAnyFile = 0x3F;

        public const int fmOpenRead = 0x0000;
        public const int fmShareDenyWrite = 0x0020;
        public const int fmShareDenyNone = 0x0040;

        public const int SecsPerDay = 24 * 60 * 60;
        public const int MSecsPerDay = SecsPerDay * 1000;
        /// <summary>Days between 0001-01-01 (TTimeStamp day 1 being that day) and 1899-12-30.</summary>
        private const int DateDelta = 693594;

        public static readonly char PathDelim = Path.DirectorySeparatorChar;
        public static readonly char DriveDelim = ':';

        // ---------------------------------------------------------------- global format settings

        public static string ThousandSeparator;
        public static string DecimalSeparator;
        public static string DateSeparator;
        public static string TimeSeparator;
        public static string ListSeparator;
        public static string CurrencyString;
        public static byte CurrencyFormat;
        public static byte NegCurrFormat;
        public static byte CurrencyDecimals;
        public static string ShortDateFormat;
        public static string LongDateFormat;
        public static string ShortTimeFormat;
        public static string LongTimeFormat;
        public static string TimeAMString;
        public static string TimePMString;
        public static string[] ShortMonthNames;
        public static string[] LongMonthNames;
        public static string[] ShortDayNames;
        public static string[] LongDayNames;
        public static int TwoDigitYearCenturyWindow = 50;
        /// <summary>Strings StrToBool accepts as true and false, and BoolToStr writes with UseBoolStrs.</summary>
        public static string[] TrueBoolStrs;
        public static string[] FalseBoolStrs;

        /// <summary>
        /// This holds System.PlatformID. Win32NT gives 2, the same as Delphi's
        /// VER_PLATFORM_WIN32_NT, but Unix gives 4, which matches no Windows platform value. The
        /// two version fields below are then whatever the runtime reports for that system.
        /// </summary>
        public static readonly int Win32Platform = (int)Environment.OSVersion.Platform;
        public static readonly int Win32MajorVersion = Environment.OSVersion.Version.Major;
        public static readonly int Win32MinorVersion = Environment.OSVersion.Version.Minor;

        static SysUtils()
        {
            TFormatSettings fs = default(TFormatSettings);
            FillFormatSettings(CultureInfo.CurrentCulture, ref fs);
            SetGlobals(fs);
            TrueBoolStrs = new string[] { "True" };
            FalseBoolStrs = new string[] { "False" };
        }

        /// <summary>The global settings, as a TFormatSettings record.</summary>
        internal static TFormatSettings Globals()
        {
            TFormatSettings fs = default(TFormatSettings);
            fs.ThousandSeparator = ThousandSeparator;
            fs.DecimalSeparator = DecimalSeparator;
            fs.DateSeparator = DateSeparator;
            fs.TimeSeparator = TimeSeparator;
            fs.ListSeparator = ListSeparator;
            fs.CurrencyString = CurrencyString;
            fs.CurrencyFormat = CurrencyFormat;
            fs.NegCurrFormat = NegCurrFormat;
            fs.CurrencyDecimals = CurrencyDecimals;
            fs.ShortDateFormat = ShortDateFormat;
            fs.LongDateFormat = LongDateFormat;
            fs.ShortTimeFormat = ShortTimeFormat;
            fs.LongTimeFormat = LongTimeFormat;
            fs.TimeAMString = TimeAMString;
            fs.TimePMString = TimePMString;
            fs.ShortMonthNames = ShortMonthNames;
            fs.LongMonthNames = LongMonthNames;
            fs.ShortDayNames = ShortDayNames;
            fs.LongDayNames = LongDayNames;
            fs.TwoDigitYearCenturyWindow = (ushort)TwoDigitYearCenturyWindow;
            return fs;
        }

        private static void SetGlobals(TFormatSettings fs)
        {
            ThousandSeparator = fs.ThousandSeparator;
            DecimalSeparator = fs.DecimalSeparator;
            DateSeparator = fs.DateSeparator;
            TimeSeparator = fs.TimeSeparator;
            ListSeparator = fs.ListSeparator;
            CurrencyString = fs.CurrencyString;
            CurrencyFormat = fs.CurrencyFormat;
            NegCurrFormat = fs.NegCurrFormat;
            CurrencyDecimals = fs.CurrencyDecimals;
            ShortDateFormat = fs.ShortDateFormat;
            LongDateFormat = fs.LongDateFormat;
            ShortTimeFormat = fs.ShortTimeFormat;
            LongTimeFormat = fs.LongTimeFormat;
            TimeAMString = fs.TimeAMString;
            TimePMString = fs.TimePMString;
            ShortMonthNames = fs.ShortMonthNames;
            LongMonthNames = fs.LongMonthNames;
            ShortDayNames = fs.ShortDayNames;
            LongDayNames = fs.LongDayNames;
        }

        /// <summary>Fills Settings from the locale LCID (Windows locale identifier).</summary>
        public static void GetLocaleFormatSettings(int LCID, ref TFormatSettings Settings)
        {
            CultureInfo ci;
            try { ci = CultureInfo.GetCultureInfo(LCID); }
            catch (ArgumentException) { ci = CultureInfo.CurrentCulture; }
            FillFormatSettings(ci, ref Settings);
        }

        private static void FillFormatSettings(CultureInfo ci, ref TFormatSettings fs)
        {
            NumberFormatInfo nf = ci.NumberFormat;
            DateTimeFormatInfo df = ci.DateTimeFormat;
            fs.__Initialize__();
            fs.ThousandSeparator = nf.NumberGroupSeparator;
            fs.DecimalSeparator = nf.NumberDecimalSeparator;
            fs.CurrencyString = nf.CurrencySymbol;
            fs.CurrencyDecimals = (byte)nf.CurrencyDecimalDigits;
            fs.CurrencyFormat = (byte)nf.CurrencyPositivePattern;
            fs.NegCurrFormat = (byte)nf.CurrencyNegativePattern;
            fs.ListSeparator = ci.TextInfo.ListSeparator;
            fs.DateSeparator = df.DateSeparator;
            fs.TimeSeparator = df.TimeSeparator;
            fs.ShortDateFormat = DotNetToDelphiFormat(df.ShortDatePattern);
            fs.LongDateFormat = DotNetToDelphiFormat(df.LongDatePattern);
            fs.ShortTimeFormat = DotNetToDelphiFormat(df.ShortTimePattern);
            fs.LongTimeFormat = DotNetToDelphiFormat(df.LongTimePattern);
            fs.TimeAMString = string.IsNullOrEmpty(df.AMDesignator) ? "AM" : df.AMDesignator;
            fs.TimePMString = string.IsNullOrEmpty(df.PMDesignator) ? "PM" : df.PMDesignator;
            for (int i = 0; i < 12; i++)
            {
                fs.ShortMonthNames[i] = df.AbbreviatedMonthNames[i];
                fs.LongMonthNames[i] = df.MonthNames[i];
            }
            for (int i = 0; i < 7; i++)
            {
                fs.ShortDayNames[i] = df.AbbreviatedDayNames[i];
                fs.LongDayNames[i] = df.DayNames[i];
            }
            fs.TwoDigitYearCenturyWindow = 50;
        }

        /// <summary>Converts a .NET date/time pattern to Delphi's format letters.</summary>
        private static string DotNetToDelphiFormat(string P)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < P.Length; i++)
            {
                char c = P[i];
                int n = 1;
                while (i + n < P.Length && P[i + n] == c) n++;
                switch (c)
                {
                    case 'M': sb.Append('m', n); break;
                    case 'm': sb.Append('n', n); break;
                    case 'H': sb.Append('h', n); break;
                    case 'f': sb.Append('z', global::System.Math.Min(n, 3)); break;
                    case 't': sb.Append("ampm"); break;
                    case '/': sb.Append('/'); break;
                    case ':': sb.Append(':'); break;
                    case '\'':
                    case '"':
                        {
                            int j = P.IndexOf(c, i + 1);
                            if (j < 0) j = P.Length - 1;
                            sb.Append('"').Append(P.Substring(i + 1, j - i - 1)).Append('"');
                            i = j;
                            continue;
                        }
                    case '\\':
                        if (i + 1 < P.Length) { sb.Append('"').Append(P[i + 1]).Append('"'); i++; }
                        continue;
                    default:
                        if (char.IsLetter(c) && "dyhsgz".IndexOf(char.ToLowerInvariant(c)) < 0)
                            sb.Append('"').Append(c, n).Append('"');
                        else if (c == 'g')
                            { }
                        else
                            sb.Append(c, n);
                        break;
                }
                i += n - 1;
            }
            return sb.ToString().Trim();
        }

        // ---------------------------------------------------------------- strings

        public static string Trim(string S) { return S == null ? "" : S.Trim(TrimChars); }
        public static string TrimLeft(string S) { return S == null ? "" : S.TrimStart(TrimChars); }
        public static string TrimRight(string S) { return S == null ? "" : S.TrimEnd(TrimChars); }

        private static readonly char[] TrimChars = MakeTrimChars();

        private static char[] MakeTrimChars()
        {
            char[] r = new char[33];
            for (int i = 0; i <= 32; i++) r[i] = (char)i;
            return r;
        }

        /// <summary>Upper case of the ASCII letters only.</summary>
        public static string UpperCase(string S)
        {
            if (string.IsNullOrEmpty(S)) return "";
            char[] a = S.ToCharArray();
            for (int i = 0; i < a.Length; i++) if (a[i] >= 'a' && a[i] <= 'z') a[i] = (char)(a[i] - 32);
            return new string(a);
        }

        /// <summary>Lower case of the ASCII letters only.</summary>
        public static string LowerCase(string S)
        {
            if (string.IsNullOrEmpty(S)) return "";
            char[] a = S.ToCharArray();
            for (int i = 0; i < a.Length; i++) if (a[i] >= 'A' && a[i] <= 'Z') a[i] = (char)(a[i] + 32);
            return new string(a);
        }

        public static string AnsiUpperCase(string S) { return (S ?? "").ToUpper(CultureInfo.CurrentCulture); }
        public static string AnsiLowerCase(string S) { return (S ?? "").ToLower(CultureInfo.CurrentCulture); }
        public static string WideUpperCase(string S) { return AnsiUpperCase(S); }
        public static string WideLowerCase(string S) { return AnsiLowerCase(S); }

        /// <summary>Ordinal, case-sensitive comparison.</summary>
        public static int CompareStr(string S1, string S2) { return string.CompareOrdinal(S1 ?? "", S2 ?? ""); }

        /// <summary>Ordinal comparison with the ASCII letters folded to upper case.</summary>
        public static int CompareText(string S1, string S2) { return string.CompareOrdinal(UpperCase(S1), UpperCase(S2)); }

        public static bool SameText(string S1, string S2) { return CompareText(S1, S2) == 0; }

        public static int AnsiCompareText(string S1, string S2) { return string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCultureIgnoreCase); }
        public static int AnsiCompareStr(string S1, string S2) { return string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCulture); }
        public static int WideCompareText(string S1, string S2) { return AnsiCompareText(S1, S2); }
        public static bool WideSameText(string S1, string S2) { return AnsiCompareText(S1, S2) == 0; }

        /// <summary>1-based position of SubStr in S, 0 when absent.</summary>
        public static int AnsiPos(string SubStr, string S) { return Borland.Delphi.Units.System.Pos(SubStr, S); }

        /// <summary>Replaces the first, or with rfReplaceAll every, occurrence of OldPattern.</summary>
        public static string StringReplace(string S, string OldPattern, string NewPattern, TReplaceFlags Flags)
        {
            if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(OldPattern)) return S ?? "";
            NewPattern = NewPattern ?? "";
            StringComparison cmp = (Flags & TReplaceFlags.rfIgnoreCase) != 0 ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal;
            StringBuilder sb = new StringBuilder();
            int start = 0;
            while (start <= S.Length)
            {
                int p = S.IndexOf(OldPattern, start, cmp);
                if (p < 0) break;
                sb.Append(S, start, p - start).Append(NewPattern);
                start = p + OldPattern.Length;
                if ((Flags & TReplaceFlags.rfReplaceAll) == 0) break;
            }
            sb.Append(S, start, S.Length - start);
            return sb.ToString();
        }

        public static string QuotedStr(string S) { return AnsiQuotedStr(S, '\''); }

        public static string AnsiQuotedStr(string S, char Quote)
        {
            string q = Quote.ToString();
            return q + (S ?? "").Replace(q, q + q) + q;
        }

        /// <summary>Removes the quotes around S and undoubles the inner ones; S itself when it does not start with Quote.</summary>
        public static string AnsiDequotedStr(string S, char Quote)
        {
            if (string.IsNullOrEmpty(S) || S[0] != Quote) return S ?? "";
            StringBuilder sb = new StringBuilder();
            int i = 1;
            while (i < S.Length)
            {
                if (S[i] == Quote)
                {
                    if (i + 1 < S.Length && S[i + 1] == Quote) { sb.Append(Quote); i += 2; continue; }
                    // An empty quoted string such as '' gives "" here. Delphi's AnsiDequotedStr
                    // returns S itself whenever the text it extracts is empty.
                    return sb.ToString();
                }
                sb.Append(S[i]);
                i++;
            }
            return S;
        }

        /// <summary>1-based index of the last character of S that is in Delimiters, 0 when none.</summary>
        public static int LastDelimiter(string Delimiters, string S)
        {
            if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(Delimiters)) return 0;
            if (Delimiters.IndexOf(PathDelim) >= 0) Delimiters += "\\/"; // a path: the files write '\', this system '/'
            return S.LastIndexOfAny(Delimiters.ToCharArray()) + 1;
        }

        /// <summary>True when the character at the 1-based Index of S is in Delimiters.</summary>
        public static bool IsDelimiter(string Delimiters, string S, int Index)
        {
            if (string.IsNullOrEmpty(S) || Index < 1 || Index > S.Length || Delimiters == null) return false;
            if (Delimiters.IndexOf(PathDelim) >= 0) Delimiters += "\\/";
            return Delimiters.IndexOf(S[Index - 1]) >= 0;
        }

        // ---------------------------------------------------------------- integers

        public static string IntToStr(int Value) { return Value.ToString(CultureInfo.InvariantCulture); }
        public static string IntToStr(long Value) { return Value.ToString(CultureInfo.InvariantCulture); }

        public static string IntToHex(int Value, int Digits) { return Value.ToString("X" + global::System.Math.Max(Digits, 0)); }
        public static string IntToHex(long Value, int Digits) { return Value.ToString("X" + global::System.Math.Max(Digits, 0)); }

        /// <summary>Delphi integer syntax: optional sign, decimal or hex ($, 0x) digits, no spaces inside.</summary>
        private static bool ParseInt64(string S, out long Value)
        {
            Value = 0;
            if (S == null) return false;
            string s = S.Trim();
            if (s.Length == 0) return false;
            int i = 0;
            bool neg = false;
            if (s[0] == '+' || s[0] == '-') { neg = s[0] == '-'; i++; }
            bool hex = false;
            if (i < s.Length && s[i] == '$') { hex = true; i++; }
            else if (i + 1 < s.Length && s[i] == '0' && (s[i + 1] == 'x' || s[i + 1] == 'X')) { hex = true; i += 2; }
            if (i >= s.Length) return false;
            ulong v = 0;
            for (; i < s.Length; i++)
            {
                char c = s[i];
                int d = c >= '0' && c <= '9' ? c - '0' : hex && c >= 'a' && c <= 'f' ? c - 'a' + 10 : hex && c >= 'A' && c <= 'F' ? c - 'A' + 10 : -1;
                if (d < 0) return false;
                ulong nv = v * (ulong)(hex ? 16 : 10) + (ulong)d;
                if (nv / (ulong)(hex ? 16 : 10) != v) return false;
                v = nv;
            }
            if (hex) { Value = neg ? -(long)v : (long)v; return true; }
            if (neg) { if (v > 9223372036854775808UL) return false; Value = (long)(0 - v); return true; }
            if (v > long.MaxValue) return false;
            Value = (long)v;
            return true;
        }

        public static bool TryStrToInt(string S, out int Value)
        {
            long v;
            Value = 0;
            if (!ParseInt64(S, out v) || v < int.MinValue || v > uint.MaxValue) return false;
            Value = unchecked((int)v);
            return true;
        }

        public static bool TryStrToInt64(string S, out long Value) { return ParseInt64(S, out Value); }

        public static int StrToInt(string S)
        {
            int v;
            if (!TryStrToInt(S, out v)) throw new EConvertError(string.Format("'{0}' is not a valid integer value", S));
            return v;
        }

        public static long StrToInt64(string S)
        {
            long v;
            if (!ParseInt64(S, out v)) throw new EConvertError(string.Format("'{0}' is not a valid integer value", S));
            return v;
        }

        public static int StrToIntDef(string S, int Default)
        {
            int v;
            return TryStrToInt(S, out v) ? v : Default;
        }

        public static int InterlockedIncrement(ref int Addend) { return System.Threading.Interlocked.Increment(ref Addend); }

        // ---------------------------------------------------------------- booleans

        private static void VerifyBoolStrs()
        {
            if (TrueBoolStrs == null || TrueBoolStrs.Length == 0) TrueBoolStrs = new string[] { "True" };
            if (FalseBoolStrs == null || FalseBoolStrs.Length == 0) FalseBoolStrs = new string[] { "False" };
        }

        /// <summary>"True"/"False" (the first of TrueBoolStrs/FalseBoolStrs) with UseBoolStrs, else "-1"/"0".</summary>
        public static string BoolToStr(bool B, bool UseBoolStrs = false)
        {
            if (!UseBoolStrs) return B ? "-1" : "0";
            VerifyBoolStrs();
            return B ? TrueBoolStrs[0] : FalseBoolStrs[0];
        }

        /// <summary>A number (not zero is true) or one of TrueBoolStrs/FalseBoolStrs, without case.</summary>
        public static bool TryStrToBool(string S, out bool Value, bool UseBoolStrs = false)
        {
            Value = false;
            if (S == null) return false;
            double d;
            if (TryStrToFloat(S, out d)) { Value = d != 0; return true; }
            VerifyBoolStrs();
            string t = S.Trim();
            foreach (string x in TrueBoolStrs) if (SameText(t, x)) { Value = true; return true; }
            foreach (string x in FalseBoolStrs) if (SameText(t, x)) { Value = false; return true; }
            // 'True' and 'False' are accepted even when TrueBoolStrs and FalseBoolStrs hold other
            // words. Apart from numbers, Delphi's TryStrToBool accepts only the words in those two
            // arrays.
            if (SameText(t, "True")) { Value = true; return true; }
            if (SameText(t, "False")) { Value = false; return true; }
            return false;
        }

        public static bool StrToBool(string S, bool UseBoolStrs = false)
        {
            bool v;
            if (!TryStrToBool(S, out v, UseBoolStrs)) throw new EConvertError(string.Format("'{0}' is not a valid boolean value", S));
            return v;
        }

        public static bool StrToBoolDef(string S, bool Default, bool UseBoolStrs = false)
        {
            bool v;
            return TryStrToBool(S, out v, UseBoolStrs) ? v : Default;
        }

        // ---------------------------------------------------------------- floats

        /// <summary>Delphi float syntax: optional sign, digits with the decimal separator, optional exponent.</summary>
        public static bool TryStrToFloat(string S, out double Value, TFormatSettings FormatSettings)
        {
            return ParseFloat(S, FormatSettings.DecimalSeparator, out Value);
        }

        public static bool TryStrToFloat(string S, out double Value) { return ParseFloat(S, DecimalSeparator, out Value); }

        private static bool ParseFloat(string S, string DecSep, out double Value)
        {
            Value = 0;
            string n = NormalizeNumber(S, DecSep);
            return n != null && double.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out Value) && !double.IsInfinity(Value);
        }

        /// <summary>S in invariant notation when it is a Delphi float literal with DecSep, else null.</summary>
        private static string NormalizeNumber(string S, string DecSep)
        {
            if (S == null) return null;
            string s = S.Trim();
            if (s.Length == 0) return null;
            char dec = string.IsNullOrEmpty(DecSep) ? '.' : DecSep[0];
            StringBuilder sb = new StringBuilder(s.Length);
            int i = 0;
            if (s[i] == '+' || s[i] == '-') sb.Append(s[i++]);
            int digits = 0;
            while (i < s.Length && char.IsDigit(s[i])) { sb.Append(s[i++]); digits++; }
            if (i < s.Length && s[i] == dec)
            {
                sb.Append('.');
                i++;
                while (i < s.Length && char.IsDigit(s[i])) { sb.Append(s[i++]); digits++; }
            }
            if (digits == 0) return null;
            if (i < s.Length && (s[i] == 'e' || s[i] == 'E'))
            {
                sb.Append('E');
                i++;
                if (i < s.Length && (s[i] == '+' || s[i] == '-')) sb.Append(s[i++]);
                int ed = 0;
                while (i < s.Length && char.IsDigit(s[i])) { sb.Append(s[i++]); ed++; }
                if (ed == 0) return null;
            }
            return i == s.Length ? sb.ToString() : null;
        }

        public static double StrToFloat(string S)
        {
            double v;
            if (!TryStrToFloat(S, out v)) throw new EConvertError(string.Format("'{0}' is not a valid floating point value", S));
            return v;
        }

        public static double StrToFloat(string S, TFormatSettings FormatSettings)
        {
            double v;
            if (!TryStrToFloat(S, out v, FormatSettings)) throw new EConvertError(string.Format("'{0}' is not a valid floating point value", S));
            return v;
        }

        public static double StrToFloatDef(string S, double Default)
        {
            double v;
            return TryStrToFloat(S, out v) ? v : Default;
        }

        public static string FloatToStr(double Value) { return FormatGeneral(Value, 15, DecimalSeparator); }
        public static string FloatToStr(double Value, TFormatSettings FormatSettings) { return FormatGeneral(Value, 15, FormatSettings.DecimalSeparator); }

        /// <summary>Decimal digits of V rounded to Precision significant digits, and the decimal exponent.</summary>
        private static void Digits(double V, int Precision, out string Mantissa, out int Exponent)
        {
            string e = global::System.Math.Abs(V).ToString("E" + (Precision - 1), CultureInfo.InvariantCulture);
            int ep = e.IndexOf('E');
            Mantissa = e.Substring(0, ep).Replace(".", "");
            Exponent = int.Parse(e.Substring(ep + 1), CultureInfo.InvariantCulture);
        }

        /// <summary>Delphi's general float format: shortest of fixed and scientific, Precision significant digits.</summary>
        internal static string FormatGeneral(double V, int Precision, string DecSep)
        {
            if (double.IsNaN(V)) return "NAN";
            if (double.IsPositiveInfinity(V)) return "INF";
            if (double.IsNegativeInfinity(V)) return "-INF";
            if (V == 0) return "0";
            if (Precision < 1 || Precision > 18) Precision = 15;
            string m; int exp;
            Digits(V, Precision, out m, out exp);
            m = m.TrimEnd('0');
            if (m.Length == 0) m = "0";
            StringBuilder sb = new StringBuilder();
            if (V < 0) sb.Append('-');
            if (exp >= Precision || exp < -4)
            {
                sb.Append(m[0]);
                if (m.Length > 1) sb.Append(DecSep).Append(m, 1, m.Length - 1);
                sb.Append('E').Append(exp < 0 ? "-" : "").Append(global::System.Math.Abs(exp));
            }
            else if (exp < 0)
            {
                sb.Append('0').Append(DecSep).Append('0', -exp - 1).Append(m);
            }
            else
            {
                if (m.Length <= exp + 1) sb.Append(m).Append('0', exp + 1 - m.Length);
                else sb.Append(m, 0, exp + 1).Append(DecSep).Append(m, exp + 1, m.Length - exp - 1);
            }
            return sb.ToString();
        }

        /// <summary>Fixed notation with Decimals decimals, thousands grouped when ThousandSep is given.</summary>
        internal static string FormatFixed(double V, int Decimals, string DecSep, string ThousandSep)
        {
            if (double.IsNaN(V) || double.IsInfinity(V)) return FormatGeneral(V, 15, DecSep);
            string s = global::System.Math.Abs(V).ToString("F" + global::System.Math.Max(0, global::System.Math.Min(Decimals, 18)), CultureInfo.InvariantCulture);
            int dot = s.IndexOf('.');
            string ip = dot < 0 ? s : s.Substring(0, dot);
            string fp = dot < 0 ? "" : s.Substring(dot + 1);
            if (!string.IsNullOrEmpty(ThousandSep) && ip.Length > 3)
            {
                StringBuilder g = new StringBuilder();
                for (int i = 0; i < ip.Length; i++)
                {
                    if (i > 0 && (ip.Length - i) % 3 == 0) g.Append(ThousandSep);
                    g.Append(ip[i]);
                }
                ip = g.ToString();
            }
            bool neg = V < 0 && HasNonZeroDigit(ip + fp);
            return (neg ? "-" : "") + ip + (fp.Length > 0 ? DecSep + fp : "");
        }

        private static bool HasNonZeroDigit(string S)
        {
            foreach (char c in S) if (c >= '1' && c <= '9') return true;
            return false;
        }

        /// <summary>Scientific notation: one digit, Precision-1 decimals, E, sign and three exponent digits.</summary>
        internal static string FormatExponent(double V, int Precision, string DecSep)
        {
            if (double.IsNaN(V) || double.IsInfinity(V)) return FormatGeneral(V, 15, DecSep);
            if (Precision < 1 || Precision > 18) Precision = 15;
            string m; int exp;
            if (V == 0) { m = new string('0', Precision); exp = 0; }
            else Digits(V, Precision, out m, out exp);
            StringBuilder sb = new StringBuilder();
            if (V < 0) sb.Append('-');
            sb.Append(m[0]);
            if (m.Length > 1) sb.Append(DecSep).Append(m, 1, m.Length - 1);
            sb.Append('E').Append(exp < 0 ? '-' : '+').Append(global::System.Math.Abs(exp).ToString("000"));
            return sb.ToString();
        }

        // ---------------------------------------------------------------- currency

        /// <summary>The value with as many decimals as it needs (at most four).</summary>
        public static string CurrToStr(Currency Value)
        {
            string s = Value.ToDecimal().ToString("0.####", CultureInfo.InvariantCulture);
            return s.Replace(".", DecimalSeparator);
        }

        private static bool TryStrToCurr(string S, out Currency Value)
        {
            Value = default(Currency);
            string n = NormalizeNumber(S, DecimalSeparator);
            decimal d;
            if (n == null || !decimal.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return false;
            if (d > 922337203685477.5807m || d < -922337203685477.5808m) return false;
            Value = new Currency(d);
            return true;
        }

        public static Currency StrToCurr(string S)
        {
            Currency v;
            if (!TryStrToCurr(S, out v)) throw new EConvertError(string.Format("'{0}' is not a valid floating point value", S));
            return v;
        }

        public static Currency StrToCurrDef(string S, Currency Default)
        {
            Currency v;
            return TryStrToCurr(S, out v) ? v : Default;
        }

        // ---------------------------------------------------------------- Format

        public static string Format(string AFormat, params object[] Args) { return Format(AFormat, Args, Globals()); }

        public static string WideFormat(string AFormat, object[] Args) { return Format(AFormat, Args); }

        /// <summary>
        /// Delphi Format: %[index:][-][width][.precision]type with type d, u, e, f, g, n, m, p, s, x;
        /// %% is a percent sign; * takes width or precision from the arguments.
        /// </summary>
        public static string Format(string AFormat, object[] Args, TFormatSettings FS)
        {
            if (AFormat == null) return "";
            if (Args == null) Args = new object[0];
            StringBuilder sb = new StringBuilder();
            int argIndex = 0;
            int i = 0, n = AFormat.Length;
            while (i < n)
            {
                char c = AFormat[i];
                if (c != '%') { sb.Append(c); i++; continue; }
                i++;
                if (i >= n) throw FormatError(AFormat);
                if (AFormat[i] == '%') { sb.Append('%'); i++; continue; }
                // index, left-justify, width, precision
                int j = i;
                int val;
                if (ReadNumber(AFormat, ref j, Args, ref argIndex, out val) && j < n && AFormat[j] == ':')
                {
                    argIndex = val;
                    i = j + 1;
                }
                bool left = false;
                if (i < n && AFormat[i] == '-') { left = true; i++; }
                int width = -1;
                if (ReadNumber(AFormat, ref i, Args, ref argIndex, out val)) width = val;
                int prec = -1;
                if (i < n && AFormat[i] == '.')
                {
                    i++;
                    if (ReadNumber(AFormat, ref i, Args, ref argIndex, out val)) prec = val;
                    else prec = 0;
                }
                if (i >= n) throw FormatError(AFormat);
                char type = char.ToLowerInvariant(AFormat[i]);
                i++;
                if (argIndex >= Args.Length) throw FormatError(AFormat);
                object arg = Borland.Vcl.Units.Variants.Unwrap(Args[argIndex++]);
                string s = FormatArg(type, arg, prec, FS, AFormat);
                if (width > s.Length) s = left ? s.PadRight(width) : s.PadLeft(width);
                sb.Append(s);
            }
            return sb.ToString();
        }

        private static bool ReadNumber(string F, ref int I, object[] Args, ref int ArgIndex, out int Value)
        {
            Value = 0;
            if (I < F.Length && F[I] == '*')
            {
                if (ArgIndex >= Args.Length) throw FormatError(F);
                Value = Convert.ToInt32(Args[ArgIndex++], CultureInfo.InvariantCulture);
                I++;
                return true;
            }
            int start = I;
            while (I < F.Length && char.IsDigit(F[I])) { Value = Value * 10 + (F[I] - '0'); I++; }
            return I > start;
        }

        private static EConvertError FormatError(string F)
        {
            return new EConvertError(string.Format("Format '{0}' invalid or incompatible with argument", F));
        }

        private static bool IsInteger(object A)
        {
            return A is int || A is long || A is short || A is sbyte || A is byte || A is ushort || A is uint || A is ulong || A is Enum;
        }

        private static bool IsFloat(object A)
        {
            return A is double || A is float || A is decimal || A is Currency || A is TDateTime;
        }

        private static double ToDouble(object A)
        {
            if (A is Currency) return ((Currency)A).ToDouble();
            if (A is TDateTime) return ((TDateTime)A).Value;
            return Convert.ToDouble(A, CultureInfo.InvariantCulture);
        }

        private static string FormatArg(char Type, object Arg, int Prec, TFormatSettings FS, string F)
        {
            switch (Type)
            {
                case 'd':
                case 'u':
                    {
                        if (!IsInteger(Arg)) throw FormatError(F);
                        string s;
                        bool neg = false;
                        if (Arg is ulong) s = ((ulong)Arg).ToString(CultureInfo.InvariantCulture);
                        else
                        {
                            long v = Convert.ToInt64(Arg, CultureInfo.InvariantCulture);
                            if (Type == 'u' && v < 0) v = v & 0xFFFFFFFFL;
                            neg = v < 0;
                            s = neg ? (v == long.MinValue ? "9223372036854775808" : (-v).ToString(CultureInfo.InvariantCulture)) : v.ToString(CultureInfo.InvariantCulture);
                        }
                        if (Prec > s.Length) s = s.PadLeft(Prec, '0');
                        return neg ? "-" + s : s;
                    }
                case 'x':
                    {
                        if (!IsInteger(Arg)) throw FormatError(F);
                        string s = Arg is ulong ? ((ulong)Arg).ToString("X") : Arg is long ? ((long)Arg).ToString("X") : unchecked((uint)Convert.ToInt64(Arg, CultureInfo.InvariantCulture)).ToString("X");
                        return Prec > s.Length ? s.PadLeft(Prec, '0') : s;
                    }
                case 'p':
                    {
                        long v = Arg is IntPtr ? ((IntPtr)Arg).ToInt64() : IsInteger(Arg) ? Convert.ToInt64(Arg, CultureInfo.InvariantCulture) : (Arg == null ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(Arg));
                        return v.ToString(IntPtr.Size == 8 ? "X16" : "X8");
                    }
                case 's':
                    {
                        // Any other argument, such as an integer or a float, is converted to text
                        // here. Delphi's Format raises EConvertError when %s gets a number.
                        string s;
                        if (Arg == null) s = "";
                        else if (Arg is AnsiString) s = ((AnsiString)Arg).ToString();
                        else if (Arg is byte[]) s = Borland.Delphi.Units.System.FromAnsiText((byte[])Arg);
                        else if (Arg is string || Arg is char || Arg is char[]) s = Arg is char[] ? new string((char[])Arg) : Arg.ToString();
                        else s = Convert.ToString(Arg, CultureInfo.CurrentCulture);
                        return Prec >= 0 && Prec < s.Length ? s.Substring(0, Prec) : s;
                    }
                case 'e':
                case 'f':
                case 'g':
                case 'n':
                case 'm':
                    {
                        if (!IsFloat(Arg) && !IsInteger(Arg)) throw FormatError(F);
                        double v = ToDouble(Arg);
                        string dec = FS.DecimalSeparator ?? ".";
                        switch (Type)
                        {
                            case 'e': return FormatExponent(v, Prec < 0 ? 15 : Prec, dec);
                            case 'f': return FormatFixed(v, Prec < 0 ? 2 : Prec, dec, null);
                            case 'g': return FormatGeneral(v, Prec < 0 ? 15 : Prec, dec);
                            case 'n': return FormatFixed(v, Prec < 0 ? 2 : Prec, dec, FS.ThousandSeparator);
                            default: return FormatMoney(v, Prec < 0 ? FS.CurrencyDecimals : Prec, FS);
                        }
                    }
                default:
                    throw FormatError(F);
            }
        }

        /// <summary>Money format from CurrencyString, CurrencyFormat and NegCurrFormat (the Windows patterns).</summary>
        private static string FormatMoney(double V, int Decimals, TFormatSettings FS)
        {
            string num = FormatFixed(global::System.Math.Abs(V), Decimals, FS.DecimalSeparator ?? ".", FS.ThousandSeparator);
            string cur = FS.CurrencyString ?? "";
            if (V >= 0 || !HasNonZeroDigit(num))
            {
                switch (FS.CurrencyFormat)
                {
                    case 0: return cur + num;
                    case 1: return num + cur;
                    case 2: return cur + " " + num;
                    default: return num + " " + cur;
                }
            }
            string[] neg = { "({0}{1})", "-{0}{1}", "{0}-{1}", "{0}{1}-", "({1}{0})", "-{1}{0}", "{1}-{0}", "{1}{0}-",
                             "-{1} {0}", "-{0} {1}", "{1} {0}-", "{0} {1}-", "{0} -{1}", "{1}- {0}", "({0} {1})", "({1} {0})" };
            return string.Format(neg[FS.NegCurrFormat % 16], cur, num);
        }

        // ---------------------------------------------------------------- dates and times

        public static TDateTime Now() { return new TDateTime(DateTime.Now.ToOADate()); }
        public static TDateTime Date() { return new TDateTime(DateTime.Today.ToOADate()); }
        public static TDateTime Time() { return new TDateTime(DateTime.Now.TimeOfDay.TotalDays); }
        public static TDateTime MinDateTime() { return new TDateTime(-693593.0); }
        public static int CurrentYear() { return DateTime.Now.Year; }

        internal static bool IsLeapYear(int Year) { return Year % 4 == 0 && (Year % 100 != 0 || Year % 400 == 0); }

        public static bool TryEncodeDate(int Year, int Month, int Day, out TDateTime Result)
        {
            Result = new TDateTime(0);
            if (Year < 1 || Year > 9999 || Month < 1 || Month > 12 || Day < 1 || Day > DateTime.DaysInMonth(Year, Month)) return false;
            Result = new TDateTime((new DateTime(Year, Month, Day) - new DateTime(1899, 12, 30)).TotalDays);
            return true;
        }

        public static TDateTime EncodeDate(int Year, int Month, int Day)
        {
            TDateTime r;
            if (!TryEncodeDate(Year, Month, Day, out r)) throw new EConvertError("Invalid argument to date encode");
            return r;
        }

        /// <summary>D moved by NumberOfMonths months, its day cut to the last of the month reached, its time kept.</summary>
        public static TDateTime IncMonth(TDateTime D, int NumberOfMonths = 1)
        {
            ushort y = 0, m = 0, d = 0;
            DecodeDate(D, ref y, ref m, ref d);
            int mois = y * 12 + m - 1 + NumberOfMonths;
            int annee = mois / 12, moisAnnee = mois % 12 + 1;
            return DateUtils.RecodeDate(D, annee, moisAnnee, global::System.Math.Min(d, DateTime.DaysInMonth(annee, moisAnnee)));
        }

        public static bool TryEncodeTime(int Hour, int Min, int Sec, int MSec, out TDateTime Result)
        {
            Result = new TDateTime(0);
            if (Hour < 0 || Hour >= 24 || Min < 0 || Min >= 60 || Sec < 0 || Sec >= 60 || MSec < 0 || MSec >= 1000) return false;
            Result = new TDateTime((Hour * 3600000.0 + Min * 60000.0 + Sec * 1000.0 + MSec) / MSecsPerDay);
            return true;
        }

        public static TDateTime EncodeTime(int Hour, int Min, int Sec, int MSec)
        {
            TDateTime r;
            if (!TryEncodeTime(Hour, Min, Sec, MSec, out r)) throw new EConvertError("Invalid argument to time encode");
            return r;
        }

        /// <summary>Whole milliseconds since 1899-12-30 of D (the time taken without sign before that day).</summary>
        private static long ToMSecs(TDateTime D, out long Days)
        {
            double v = D.Value;
            Days = (long)global::System.Math.Truncate(v);
            return (long)global::System.Math.Round(global::System.Math.Abs(v - Days) * MSecsPerDay);
        }

        public static void DecodeDate(TDateTime D, ref ushort Year, ref ushort Month, ref ushort Day)
        {
            long days;
            long ms = ToMSecs(D, out days);
            if (ms >= MSecsPerDay) days += D.Value >= 0 ? 1 : -1;
            DateTime dt = new DateTime(1899, 12, 30).AddDays(days);
            Year = (ushort)dt.Year; Month = (ushort)dt.Month; Day = (ushort)dt.Day;
        }

        public static void DecodeTime(TDateTime D, ref ushort Hour, ref ushort Min, ref ushort Sec, ref ushort MSec)
        {
            long days;
            long ms = ToMSecs(D, out days) % MSecsPerDay;
            Hour = (ushort)(ms / 3600000); ms %= 3600000;
            Min = (ushort)(ms / 60000); ms %= 60000;
            Sec = (ushort)(ms / 1000);
            MSec = (ushort)(ms % 1000);
        }

        /// <summary>1 for Sunday to 7 for Saturday.</summary>
        public static int DayOfWeek(TDateTime D)
        {
            long days = (long)global::System.Math.Floor(D.Value);
            return (int)(((days - 1) % 7 + 7) % 7) + 1;
        }

        public static void ReplaceTime(ref TDateTime D, TDateTime NewTime)
        {
            double day = global::System.Math.Truncate(D.Value);
            double t = global::System.Math.Abs(NewTime.Value - global::System.Math.Truncate(NewTime.Value));
            D = new TDateTime(day >= 0 ? day + t : day - t);
        }

        public static TTimeStamp DateTimeToTimeStamp(TDateTime D)
        {
            TTimeStamp ts;
            long days;
            long ms = ToMSecs(D, out days);
            ts.Time = (int)ms;
            ts.Date = (int)(DateDelta + days);
            return ts;
        }

        public static TDateTime TimeStampToDateTime(TTimeStamp TS)
        {
            double days = TS.Date - DateDelta;
            double t = TS.Time / (double)MSecsPerDay;
            return new TDateTime(days < 0 ? days - t : days + t);
        }

        public static TTimeStamp MSecsToTimeStamp(long MSecs)
        {
            TTimeStamp ts;
            ts.Date = (int)(MSecs / MSecsPerDay);
            ts.Time = (int)(MSecs % MSecsPerDay);
            return ts;
        }

        public static double TimeStampToMSecs(TTimeStamp TS) { return (double)TS.Date * MSecsPerDay + TS.Time; }

        public static string DateToStr(TDateTime D) { return FormatDateTime(ShortDateFormat, D); }
        public static string DateToStr(TDateTime D, TFormatSettings FS) { return FormatDateTime(FS.ShortDateFormat, D, FS); }
        public static string TimeToStr(TDateTime D) { return FormatDateTime(LongTimeFormat, D); }
        public static string TimeToStr(TDateTime D, TFormatSettings FS) { return FormatDateTime(FS.LongTimeFormat, D, FS); }
        public static string DateTimeToStr(TDateTime D) { return FormatDateTime("c", D); }
        public static string DateTimeToStr(TDateTime D, TFormatSettings FS) { return FormatDateTime("c", D, FS); }

        public static string FormatDateTime(string Format, TDateTime D) { return FormatDateTime(Format, D, Globals()); }
        public static string FormatDateTime(string Format, DateTime D) { return FormatDateTime(Format, new TDateTime(D), Globals()); }

        /// <summary>
        /// Delphi date format: c d dd ddd dddd ddddd dddddd m mm mmm mmmm yy yyyy h hh n nn s ss z zzz
        /// t tt am/pm a/p ampm / : and quoted text; m after h is minutes.
        /// </summary>
        public static string FormatDateTime(string Format, TDateTime D, TFormatSettings FS)
        {
            StringBuilder sb = new StringBuilder();
            AppendDateTime(sb, string.IsNullOrEmpty(Format) ? "c" : Format, D, FS, 0);
            return sb.ToString();
        }

        private static void AppendDateTime(StringBuilder sb, string F, TDateTime D, TFormatSettings FS, int Depth)
        {
            ushort y = 0, mo = 0, d = 0, h = 0, mi = 0, s = 0, ms = 0;
            DecodeDate(D, ref y, ref mo, ref d);
            DecodeTime(D, ref h, ref mi, ref s, ref ms);
            bool hasAmPm = F.IndexOf("am/pm", StringComparison.OrdinalIgnoreCase) >= 0 || F.IndexOf("a/p", StringComparison.OrdinalIgnoreCase) >= 0
                || F.IndexOf("ampm", StringComparison.OrdinalIgnoreCase) >= 0;
            bool lastWasHour = false;
            int i = 0;
            while (i < F.Length)
            {
                char c = F[i];
                char lc = char.ToLowerInvariant(c);
                int n = 1;
                while (i + n < F.Length && char.ToLowerInvariant(F[i + n]) == lc) n++;
                switch (lc)
                {
                    case '"':
                    case '\'':
                        {
                            int j = F.IndexOf(c, i + 1);
                            if (j < 0) j = F.Length;
                            sb.Append(F, i + 1, j - i - 1);
                            i = j + 1;
                            continue;
                        }
                    case 'c':
                        if (Depth < 2)
                        {
                            AppendDateTime(sb, FS.ShortDateFormat ?? "", D, FS, Depth + 1);
                            if (D.Value - global::System.Math.Truncate(D.Value) != 0)
                            {
                                sb.Append(' ');
                                AppendDateTime(sb, FS.LongTimeFormat ?? "", D, FS, Depth + 1);
                            }
                        }
                        i += 1;
                        continue;
                    case 'y':
                        sb.Append(n <= 2 ? (y % 100).ToString("00") : y.ToString("0000"));
                        break;
                    case 'm':
                        if (lastWasHour && n <= 2) sb.Append(n == 1 ? mi.ToString() : mi.ToString("00"));
                        else if (n == 1) sb.Append(mo);
                        else if (n == 2) sb.Append(mo.ToString("00"));
                        else if (n == 3) sb.Append(Name(FS.ShortMonthNames, mo - 1));
                        else sb.Append(Name(FS.LongMonthNames, mo - 1));
                        break;
                    case 'd':
                        if (n == 1) sb.Append(d);
                        else if (n == 2) sb.Append(d.ToString("00"));
                        else if (n == 3) sb.Append(Name(FS.ShortDayNames, DayOfWeek(D) - 1));
                        else if (n == 4) sb.Append(Name(FS.LongDayNames, DayOfWeek(D) - 1));
                        else if (Depth < 2) AppendDateTime(sb, n == 5 ? (FS.ShortDateFormat ?? "") : (FS.LongDateFormat ?? ""), D, FS, Depth + 1);
                        break;
                    case 'h':
                        {
                            int hh = h;
                            if (hasAmPm) { hh = h % 12; if (hh == 0) hh = 12; }
                            sb.Append(n == 1 ? hh.ToString() : hh.ToString("00"));
                            lastWasHour = true;
                            i += n;
                            continue;
                        }
                    case 'n':
                        sb.Append(n == 1 ? mi.ToString() : mi.ToString("00"));
                        break;
                    case 's':
                        sb.Append(n == 1 ? s.ToString() : s.ToString("00"));
                        break;
                    case 'z':
                        sb.Append(n < 3 ? ms.ToString() : ms.ToString("000"));
                        break;
                    case 't':
                        if (Depth < 2) AppendDateTime(sb, n == 1 ? (FS.ShortTimeFormat ?? "") : (FS.LongTimeFormat ?? ""), D, FS, Depth + 1);
                        break;
                    case 'a':
                        if (string.Compare(F, i, "am/pm", 0, 5, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            string ap = h < 12 ? "am" : "pm";
                            sb.Append(char.IsUpper(F[i]) ? ap.ToUpperInvariant() : ap);
                            i += 5; continue;
                        }
                        if (string.Compare(F, i, "a/p", 0, 3, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            string ap = h < 12 ? "a" : "p";
                            sb.Append(char.IsUpper(F[i]) ? ap.ToUpperInvariant() : ap);
                            i += 3; continue;
                        }
                        if (string.Compare(F, i, "ampm", 0, 4, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            sb.Append(h < 12 ? FS.TimeAMString : FS.TimePMString);
                            i += 4; continue;
                        }
                        sb.Append(c);
                        i += 1;
                        continue;
                    case '/':
                        sb.Append(FS.DateSeparator);
                        i += 1;
                        continue;
                    case ':':
                        sb.Append(FS.TimeSeparator);
                        i += 1;
                        continue;
                    // Letters with no case here, such as the era specifiers e and g, are copied as
                    // they stand. Delphi's FormatDateTime writes the era year and era name for
                    // them.
                    default:
                        sb.Append(F, i, n);
                        i += n;
                        continue;
                }
                if (lc != ' ') lastWasHour = false;
                i += n;
            }
        }

        private static string Name(string[] Names, int Index)
        {
            return Names != null && Index >= 0 && Index < Names.Length ? Names[Index] ?? "" : "";
        }

        /// <summary>Numbers of a date or time and the words (AM/PM, month names) between separators.</summary>
        private static List<string> SplitParts(string S, string Seps)
        {
            List<string> parts = new List<string>();
            StringBuilder cur = new StringBuilder();
            foreach (char c in S)
            {
                if (Seps.IndexOf(c) >= 0 || char.IsWhiteSpace(c))
                {
                    if (cur.Length > 0) { parts.Add(cur.ToString()); cur.Length = 0; }
                }
                else cur.Append(c);
            }
            if (cur.Length > 0) parts.Add(cur.ToString());
            return parts;
        }

        /// <summary>Order of day, month and year in ShortDateFormat ("DMY", "MDY" or "YMD").</summary>
        private static string DateOrder(string F)
        {
            string u = (F ?? "").ToUpperInvariant();
            int d = u.IndexOf('D'), m = u.IndexOf('M'), y = u.IndexOf('Y');
            if (y >= 0 && (y < m || m < 0) && (y < d || d < 0)) return "YMD";
            if (m >= 0 && (m < d || d < 0)) return "MDY";
            return "DMY";
        }

        private static bool TryParseDate(string S, TFormatSettings FS, out TDateTime Value)
        {
            Value = new TDateTime(0);
            string sep = (FS.DateSeparator ?? "/");
            List<string> p = SplitParts(S.Trim(), sep);
            if (p.Count < 2 || p.Count > 3) return false;
            int[] v = new int[3];
            int[] len = new int[3];
            for (int i = 0; i < p.Count; i++)
            {
                int x;
                if (!int.TryParse(p[i], NumberStyles.None, CultureInfo.InvariantCulture, out x))
                {
                    // month names are accepted in the month position
                    x = -1;
                    for (int k = 0; k < 12 && x < 0; k++)
                        if (SameText(p[i], Name(FS.LongMonthNames, k)) || SameText(p[i], Name(FS.ShortMonthNames, k))) x = k + 1;
                    if (x < 0) return false;
                }
                v[i] = x;
                len[i] = p[i].Length;
            }
            string order = DateOrder(FS.ShortDateFormat);
            int year, month, day, ylen = 4;
            if (p.Count == 2)
            {
                year = DateTime.Now.Year;
                if (order == "MDY") { month = v[0]; day = v[1]; }
                else if (order == "DMY") { day = v[0]; month = v[1]; }
                else { month = v[0]; day = v[1]; }
            }
            else if (order == "YMD") { year = v[0]; ylen = len[0]; month = v[1]; day = v[2]; }
            else if (order == "MDY") { month = v[0]; day = v[1]; year = v[2]; ylen = len[2]; }
            else { day = v[0]; month = v[1]; year = v[2]; ylen = len[2]; }
            // The two-digit year is put in the current year's century and moved up by 100 when it
            // falls below the current year minus the window, so it never lands in an earlier
            // century. Delphi starts from the century of the current year minus the window. With
            // the window at 50, a two-digit year 50 or more ahead of the current year's last two
            // digits therefore lands in the previous century in Delphi, but in the current one
            // here.
            if (p.Count == 3 && ylen <= 2)
            {
                int now = DateTime.Now.Year;
                int century = now - now % 100;
                year += century;
                int window = FS.TwoDigitYearCenturyWindow;
                if (window > 0)
                {
                    int threshold = now - window;
                    if (year < threshold) year += 100;
                }
            }
            return TryEncodeDate(year, month, day, out Value);
        }

        private static bool TryParseTime(string S, TFormatSettings FS, out TDateTime Value)
        {
            Value = new TDateTime(0);
            string s = S.Trim();
            int pm = -1;
            foreach (string[] ap in new string[][] { new[] { FS.TimeAMString, "AM", "A" }, new[] { FS.TimePMString, "PM", "P" } })
            {
                foreach (string a in ap)
                {
                    if (string.IsNullOrEmpty(a)) continue;
                    if (s.EndsWith(a, StringComparison.OrdinalIgnoreCase)) { s = s.Substring(0, s.Length - a.Length).Trim(); pm = ap[1] == "PM" ? 1 : 0; break; }
                    if (s.StartsWith(a, StringComparison.OrdinalIgnoreCase)) { s = s.Substring(a.Length).Trim(); pm = ap[1] == "PM" ? 1 : 0; break; }
                }
                if (pm >= 0) break;
            }
            string tsep = FS.TimeSeparator ?? ":";
            string dsep = FS.DecimalSeparator ?? ".";
            List<string> p = SplitParts(s, tsep + dsep);
            if (p.Count < 1 || p.Count > 4) return false;
            int[] v = new int[4];
            for (int i = 0; i < p.Count; i++)
                if (!int.TryParse(p[i], NumberStyles.None, CultureInfo.InvariantCulture, out v[i])) return false;
            if (p.Count == 1 && pm < 0) return false;
            int h = v[0];
            if (pm >= 0)
            {
                if (h < 1 || h > 12) return false;
                if (pm == 0 && h == 12) h = 0;
                else if (pm == 1 && h < 12) h += 12;
            }
            return TryEncodeTime(h, v[1], v[2], v[3], out Value);
        }

        private static bool TryParseDateTime(string S, TFormatSettings FS, out TDateTime Value)
        {
            Value = new TDateTime(0);
            if (S == null) return false;
            string s = S.Trim();
            if (s.Length == 0) return false;
            TDateTime d, t;
            if (TryParseDate(s, FS, out d)) { Value = d; return true; }
            // the date part ends at the first space followed by the time part
            int sp = s.IndexOf(' ');
            while (sp > 0)
            {
                if (TryParseDate(s.Substring(0, sp), FS, out d) && TryParseTime(s.Substring(sp + 1), FS, out t))
                {
                    Value = new TDateTime(d.Value >= 0 ? d.Value + t.Value : d.Value - t.Value);
                    return true;
                }
                sp = s.IndexOf(' ', sp + 1);
            }
            if (TryParseTime(s, FS, out t)) { Value = t; return true; }
            return false;
        }

        public static bool TryStrToDate(string S, out TDateTime Value) { return TryStrToDate(S, out Value, Globals()); }
        public static bool TryStrToDate(string S, out TDateTime Value, TFormatSettings FS)
        {
            Value = new TDateTime(0);
            return S != null && TryParseDate(S, FS, out Value);
        }

        public static bool TryStrToTime(string S, out TDateTime Value) { return TryStrToTime(S, out Value, Globals()); }
        public static bool TryStrToTime(string S, out TDateTime Value, TFormatSettings FS)
        {
            Value = new TDateTime(0);
            return S != null && TryParseTime(S, FS, out Value);
        }

        public static bool TryStrToDateTime(string S, out TDateTime Value) { return TryParseDateTime(S, Globals(), out Value); }
        public static bool TryStrToDateTime(string S, out TDateTime Value, TFormatSettings FS) { return TryParseDateTime(S, FS, out Value); }

        public static TDateTime StrToDate(string S) { return StrToDate(S, Globals()); }
        public static TDateTime StrToDate(string S, TFormatSettings FS)
        {
            TDateTime v;
            if (!TryStrToDate(S, out v, FS)) throw new EConvertError(string.Format("'{0}' is not a valid date", S));
            return v;
        }

        public static TDateTime StrToTime(string S) { return StrToTime(S, Globals()); }
        public static TDateTime StrToTime(string S, TFormatSettings FS)
        {
            TDateTime v;
            if (!TryStrToTime(S, out v, FS)) throw new EConvertError(string.Format("'{0}' is not a valid time", S));
            return v;
        }

        public static TDateTime StrToDateTime(string S) { return StrToDateTime(S, Globals()); }
        public static TDateTime StrToDateTime(string S, TFormatSettings FS)
        {
            TDateTime v;
            if (!TryParseDateTime(S, FS, out v)) throw new EConvertError(string.Format("'{0}' is not a valid date and time", S));
            return v;
        }

        public static TDateTime StrToDateTimeDef(string S, TDateTime Default, TFormatSettings FS)
        {
            TDateTime v;
            return TryParseDateTime(S, FS, out v) ? v : Default;
        }

        public static TDateTime StrToDateTimeDef(string S, TDateTime Default) { return StrToDateTimeDef(S, Default, Globals()); }

        // ---------------------------------------------------------------- GUIDs

        public static string GUIDToString(Guid G) { return G.ToString("B").ToUpperInvariant(); }

        public static Guid StringToGUID(string S)
        {
            Guid g;
            if (S == null || S.Length != 38 || !Guid.TryParseExact(S, "B", out g))
                throw new EConvertError(string.Format("'{0}' is not a valid GUID value", S));
            return g;
        }

        public static int CreateGUID(out Guid G) { G = Guid.NewGuid(); return 0; }

        // ---------------------------------------------------------------- files

        /// <summary>File name with backslashes turned into this system's separator.</summary>
        private static string NativePath(string S)
        {
            if (S == null) return "";
            return Path.DirectorySeparatorChar == '\\' ? S : S.Replace('\\', Path.DirectorySeparatorChar);
        }

        private static int LastPathDelim(string S)
        {
            // '/' counts as a path delimiter here, as well as '\\' and ':'. Delphi's
            // ExtractFilePath and ExtractFileName look only for its PathDelim and ':'.
            return S == null ? -1 : S.LastIndexOfAny(new char[] { '\\', '/', ':' });
        }

        public static bool FileExists(string FileName) { return !string.IsNullOrEmpty(FileName) && File.Exists(NativePath(FileName)); }

        public static bool DeleteFile(string FileName)
        {
            try
            {
                if (!FileExists(FileName)) return false;
                File.Delete(NativePath(FileName));
                return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        public static bool RenameFile(string OldName, string NewName)
        {
            try
            {
                string o = NativePath(OldName), n = NativePath(NewName);
                if (System.IO.Directory.Exists(o)) System.IO.Directory.Move(o, n);
                else File.Move(o, n);
                return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
            catch (ArgumentException) { return false; }
        }

        public static bool ForceDirectories(string Dir)
        {
            if (string.IsNullOrEmpty(Dir)) throw new EOSError("Cannot create directory");
            // A directory that cannot be created lets the exception from CreateDirectory through
            // here, instead of returning False as Delphi's ForceDirectories does.
            System.IO.Directory.CreateDirectory(NativePath(Dir));
            return true;
        }

        public static bool RemoveDir(string Dir, bool Recursive = false)
        {
            try
            {
                System.IO.Directory.Delete(NativePath(Dir), Recursive);
                return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
            catch (ArgumentException) { return false; }
        }

        public static string ExtractFilePath(string FileName)
        {
            int i = LastPathDelim(FileName);
            return i < 0 ? "" : FileName.Substring(0, i + 1);
        }

        public static string ExtractFileName(string FileName)
        {
            if (FileName == null) return "";
            return FileName.Substring(LastPathDelim(FileName) + 1);
        }

        public static string ExpandFileName(string FileName)
        {
            if (string.IsNullOrEmpty(FileName)) return "";
            return Path.GetFullPath(NativePath(FileName));
        }

        public static string IncludeTrailingBackslash(string S) { return IncludeTrailingPathDelimiter(S); }

        public static string IncludeTrailingPathDelimiter(string S)
        {
            S = S ?? "";
            if (S.Length > 0 && (S[S.Length - 1] == '\\' || S[S.Length - 1] == '/')) return S;
            return S + PathDelim;
        }

        public static string ExcludeTrailingPathDelimiter(string S)
        {
            S = S ?? "";
            return S.Length > 0 && (S[S.Length - 1] == '\\' || S[S.Length - 1] == '/') ? S.Substring(0, S.Length - 1) : S;
        }

        public static string GetEnvironmentVariable(string Name) { return Environment.GetEnvironmentVariable(Name) ?? ""; }

        /// <summary>Sets the read-only, hidden, system and archive attributes; 0 on success, else the error code.</summary>
        public static int FileSetAttr(string FileName, int Attr)
        {
            try
            {
                FileAttributes a = 0;
                if ((Attr & faReadOnly) != 0) a |= FileAttributes.ReadOnly;
                if ((Attr & faHidden) != 0) a |= FileAttributes.Hidden;
                if ((Attr & faSysFile) != 0) a |= FileAttributes.System;
                if ((Attr & faArchive) != 0) a |= FileAttributes.Archive;
                File.SetAttributes(NativePath(FileName), a == 0 ? FileAttributes.Normal : a);
                return 0;
            }
            catch (FileNotFoundException) { return 2; }
            catch (DirectoryNotFoundException) { return 3; }
            catch (UnauthorizedAccessException) { return 5; }
            catch (IOException) { return 32; }
        }

        private static int AttrOf(FileAttributes a)
        {
            int r = 0;
            if ((a & FileAttributes.ReadOnly) != 0) r |= faReadOnly;
            if ((a & FileAttributes.Hidden) != 0) r |= faHidden;
            if ((a & FileAttributes.System) != 0) r |= faSysFile;
            if ((a & FileAttributes.Directory) != 0) r |= faDirectory;
            if ((a & FileAttributes.Archive) != 0) r |= faArchive;
            return r;
        }

        /// <summary>First entry matching Path (wildcards in the name part); 0 when found, else an error code (2 none, 3 no directory).</summary>
        public static int FindFirst(string Path, int Attr, ref TSearchRec F)
        {
            string p = NativePath(Path);
            string dir = System.IO.Path.GetDirectoryName(p);
            string pattern = System.IO.Path.GetFileName(p);
            if (string.IsNullOrEmpty(dir)) dir = ".";
            if (string.IsNullOrEmpty(pattern)) pattern = "*";
            if (pattern == "*.*") pattern = "*";
            if (!System.IO.Directory.Exists(dir)) { F.FEntries = null; return 3; }
            // The entries "." and ".." are never listed here, while Delphi's FindFirst on Windows
            // returns them when searching inside a directory.
            try { F.FEntries = System.IO.Directory.GetFileSystemEntries(dir, pattern); }
            catch (UnauthorizedAccessException) { F.FEntries = null; return 5; }
            global::System.Array.Sort(F.FEntries, StringComparer.Ordinal);
            F.FIndex = -1;
            F.FAttr = Attr;
            F.ExcludeAttr = ~Attr & (faHidden | faSysFile | faVolumeID | faDirectory);
            return FindNext(ref F) == 0 ? 0 : 2;
        }

        /// <summary>Next entry; 0 when found, 18 when there are no more.</summary>
        public static int FindNext(ref TSearchRec F)
        {
            if (F.FEntries == null) return 18;
            while (++F.FIndex < F.FEntries.Length)
            {
                string e = F.FEntries[F.FIndex];
                FileSystemInfo info = System.IO.Directory.Exists(e) ? (FileSystemInfo)new DirectoryInfo(e) : new FileInfo(e);
                int attr = AttrOf(info.Attributes);
                if ((attr & F.ExcludeAttr) != 0) continue;
                F.Name = info.Name;
                F.Attr = attr;
                F.Size = info is FileInfo ? ((FileInfo)info).Length : 0;
                F.Time = DateTimeToFileDate(info.LastWriteTime);
                return 0;
            }
            return 18;
        }

        public static void FindClose(ref TSearchRec F) { F.FEntries = null; }

        /// <summary>DOS packed date and time of a file.</summary>
        private static int DateTimeToFileDate(DateTime D)
        {
            if (D.Year < 1980) return 0;
            int date = ((D.Year - 1980) << 9) | (D.Month << 5) | D.Day;
            int time = (D.Hour << 11) | (D.Minute << 5) | (D.Second / 2);
            return (date << 16) | time;
        }

        // ---------------------------------------------------------------- exceptions and objects

        /// <summary>Raises the silent exception that ends the current operation.</summary>
        public static void Abort() { throw new EAbort(); }

        /// <summary>Frees the object and clears the reference.</summary>
        public static void FreeAndNil(ref object Obj)
        {
            object o = Obj;
            Obj = null;
            TObjectHelper.Free(o);
        }

        /// <summary>Reports an exception that nothing handled (written to the error output: there is no window here).</summary>
        public static void ShowException(object ExceptObject, IntPtr ExceptAddr)
        {
            Exception e = ExceptObject as Exception;
            Console.Error.WriteLine(e != null ? e.GetType().Name + ": " + e.Message : Convert.ToString(ExceptObject));
        }
    }
}
