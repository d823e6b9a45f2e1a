// Stand-in for the Delphi for .NET RTL unit StrUtils: the unit class Borland.Vcl.Units.StrUtils
// with the string functions the converted code calls (1-based positions, clipped counts).
using System;
using System.Text;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of StrUtils.</summary>
    [TUnitName("Borland.Vcl.StrUtils")]
    public static partial class StrUtils
    {
        /// <summary>The first Count characters of AText.</summary>
        public static string LeftStr(string AText, int Count)
        {
            if (string.IsNullOrEmpty(AText) || Count <= 0) return "";
            return Count >= AText.Length ? AText : AText.Substring(0, Count);
        }

        /// <summary>The last Count characters of AText.</summary>
        public static string RightStr(string AText, int Count)
        {
            if (string.IsNullOrEmpty(AText) || Count <= 0) return "";
            return Count >= AText.Length ? AText : AText.Substring(AText.Length - Count);
        }

        /// <summary>Count characters of AText from the 1-based AStart.</summary>
        public static string MidStr(string AText, int AStart, int Count) { return Borland.Delphi.Units.System.Copy(AText, AStart, Count); }

        public static string AnsiLeftStr(string AText, int Count) { return LeftStr(AText, Count); }
        public static string AnsiRightStr(string AText, int Count) { return RightStr(AText, Count); }

        public static string ReverseString(string AText)
        {
            if (string.IsNullOrEmpty(AText)) return "";
            char[] a = AText.ToCharArray();
            Array.Reverse(a);
            return new string(a);
        }

        public static string IfThen(bool AValue, string ATrue, string AFalse = "") { return AValue ? ATrue : AFalse; }

        /// <summary>True when AText starts with ASubText, case-sensitive.</summary>
        public static bool AnsiStartsStr(string ASubText, string AText)
        {
            return (AText ?? "").StartsWith(ASubText ?? "", StringComparison.CurrentCulture);
        }

        /// <summary>True when AText starts with ASubText, case-insensitive.</summary>
        public static bool StartsText(string ASubText, string AText)
        {
            return (AText ?? "").StartsWith(ASubText ?? "", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>1-based position of SubStr in S searching from the 1-based Offset; 0 when absent.</summary>
        public static int PosEx(string SubStr, string S, int Offset = 1)
        {
            if (string.IsNullOrEmpty(SubStr) || string.IsNullOrEmpty(S) || Offset < 1 || Offset > S.Length) return 0;
            return S.IndexOf(SubStr, Offset - 1, StringComparison.Ordinal) + 1;
        }

        /// <summary>Every occurrence of AFromText replaced, case-sensitive.</summary>
        public static string ReplaceStr(string AText, string AFromText, string AToText)
        {
            return SysUtils.StringReplace(AText, AFromText, AToText, TReplaceFlags.rfReplaceAll);
        }

        public static string DupeString(string AText, int ACount)
        {
            if (string.IsNullOrEmpty(AText) || ACount <= 0) return "";
            StringBuilder sb = new StringBuilder(AText.Length * ACount);
            for (int i = 0; i < ACount; i++) sb.Append(AText);
            return sb.ToString();
        }
    }
}
