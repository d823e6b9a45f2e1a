// Unit raltaLia of the translation suite: the unit-level constants, tables and functions that
// TsiCustomLang, TsiLangDispatcher, TSIBFileManager, TsiLabel and the collections call. The
// converted files hold the classes only; this part is written from their callers.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;

namespace raltaLia.Units
{
    [TUnitName("raltaLia")]
    public static partial class raltaLia
    {
        /// <summary>Set of the string type kinds (tkString, tkLString, tkWString), as TTypeKinds bits.</summary>
        public const uint tkStrings = (1u << (int)TTypeKind.tkString) | (1u << (int)TTypeKind.tkLString) | (1u << (int)TTypeKind.tkWString);

        public const bool siLang_Def_UsedInCpp = false;

        /// <summary>When set, called with every string before it is assigned to a property.</summary>
        public static global::raltaLia.TsiInterceptStringChange siInterceptStringChange;

        /// <summary>The property each list type translates, by TStringsType (stMultiLines: the list type name).</summary>
        public static readonly string[] PropNames =
        {
            "Caption", "Hint", "DisplayLabel", "Font", "TStrings", "", "", "", "", "", "Charset", "Items", "", "Caption",
        };

        /// <summary>INI section of each list type in a translation text file, by TStringsType.</summary>
        public static readonly string[] IniNames =
        {
            "Captions", "Hints", "DisplayLabels", "Fonts", "MultiLines", "DialogsCaptions", "Strings",
            "OtherStrings", "Locales", "Collections", "CharSets", "ListView_TreeView_Items", "Properties",
        };

        /// <summary>The regional settings a translation can set, in the order of TsiCustomLang.MyLocales.</summary>
        public static readonly string[] LocalesNames =
        {
            "CurrencyString", "ThousandSeparator", "DecimalSeparator", "DateSeparator", "ShortDateFormat",
            "LongDateFormat", "TimeSeparator", "TimeAMString", "TimePMString", "ShortTimeFormat",
            "LongTimeFormat", "ShortMonthNames", "LongMonthNames", "ShortDayNames", "LongDayNames",
        };

        /// <summary>Windows character sets and their names (parallel tables).</summary>
        public static readonly int[] CHARSETVALS = { 0, 1, 2, 77, 128, 129, 130, 134, 136, 161, 162, 163, 177, 178, 186, 204, 222, 238, 255 };

        public static readonly string[] CHARSETSTR =
        {
            "ANSI_CHARSET", "DEFAULT_CHARSET", "SYMBOL_CHARSET", "MAC_CHARSET", "SHIFTJIS_CHARSET",
            "HANGEUL_CHARSET", "JOHAB_CHARSET", "GB2312_CHARSET", "CHINESEBIG5_CHARSET", "GREEK_CHARSET",
            "TURKISH_CHARSET", "VIETNAMESE_CHARSET", "HEBREW_CHARSET", "ARABIC_CHARSET", "BALTIC_CHARSET",
            "RUSSIAN_CHARSET", "THAI_CHARSET", "EASTEUROPE_CHARSET", "OEM_CHARSET",
        };

        /// <summary>Properties that the caption, hint and display-label lists already handle.</summary>
        public static readonly AnsiString[] HookedProps = { Ansi("Caption"), Ansi("Hint"), Ansi("DisplayLabel") };

        /// <summary>Type names of the list properties translated line by line, besides TStrings.</summary>
        public static readonly AnsiString[] AdditionalNames = { Ansi("TStringList"), Ansi("TWideStrings") };

        /// <summary>Component names of the dialog buttons, by TMsgDlgBtn; "_" stands for a space in their captions.</summary>
        public static readonly string[] DelphiButtonNames =
        {
            "Yes", "No", "OK", "Cancel", "Abort", "Retry", "Ignore", "All", "No_to_All", "Yes_to_All", "Help",
        };

        /// <summary>Modal result of each dialog button, by TMsgDlgBtn.</summary>
        public static readonly int[] DelphiModalResults = { 6, 7, 1, 2, 3, 4, 5, 8, 9, 10, 0 };

        /// <summary>System icon of each dialog type, by TMsgDlgType (IDI_EXCLAMATION, IDI_HAND, IDI_ASTERISK, IDI_QUESTION, none).</summary>
        public static readonly int[] IconIDs = { 32515, 32513, 32516, 32514, 0 };

        /// <summary>DrawText alignment flag of each TAlignment (DT_LEFT, DT_RIGHT, DT_CENTER).</summary>
        public static readonly int[] TextAlignments = { 0, 2, 1 };

        /// <summary>The classes the message dialogs are built with.</summary>
        public static TControl.ControlClassRef MsgDlgFormClass = new TControl.ControlClassRef(typeof(TForm));
        public static TControl.ControlClassRef MsgDlgLabelClass = new TControl.ControlClassRef(typeof(TLabel));
        public static TControl.ControlClassRef MsgDlgButtonClass = new TControl.ControlClassRef(typeof(TButton));
        public static TControl.ControlClassRef MsgDlgEditClass = new TControl.ControlClassRef(typeof(TEdit));

        private static AnsiString Ansi(string S)
        {
            AnsiString a = new AnsiString();
            a.Data = Borland.Delphi.Units.System.ToAnsiText(S);
            return a;
        }

        public static int Max(int A, int B) { return A > B ? A : B; }

        /// <summary>Case-insensitive comparison: negative, zero or positive.</summary>
        public static int siCompareText(string S1, string S2)
        {
            return string.Compare(S1 ?? "", S2 ?? "", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Case-sensitive comparison: negative, zero or positive.</summary>
        public static int siCompareStr(string S1, string S2)
        {
            return string.CompareOrdinal(S1 ?? "", S2 ?? "");
        }

        /// <summary>The value of the object-typed property PropInfo of Obj, or null.</summary>
        public static object siGetObjectProp(object Obj, MemberInfo PropInfo)
        {
            if (Obj == null || PropInfo == null) return null;
            PropertyInfo p = PropInfo as PropertyInfo;
            if (p != null) return p.GetIndexParameters().Length == 0 ? p.GetValue(Obj, null) : null;
            FieldInfo f = PropInfo as FieldInfo;
            return f != null ? f.GetValue(Obj) : null;
        }

        /// <summary>S with every SrchStr replaced by ReplStr, matched ignoring case when IgnoreCase.</summary>
        public static string ReplaceStr(string S, string SrchStr, string ReplStr, bool IgnoreCase)
        {
            if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(SrchStr)) return S ?? "";
            StringBuilder sb = new StringBuilder();
            StringComparison cmp = IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int start = 0, i;
            while ((i = S.IndexOf(SrchStr, start, cmp)) >= 0)
            {
                sb.Append(S, start, i - start).Append(ReplStr);
                start = i + SrchStr.Length;
            }
            return sb.Append(S, start, S.Length - start).ToString();
        }

        /// <summary>The 1-based position of word N of S, words being separated by any of WordDelims; 0 if none.</summary>
        public static int WordPosition(int N, string S, string WordDelims)
        {
            int count = 0, i = 0;
            S = S ?? "";
            while (i < S.Length && count != N)
            {
                while (i < S.Length && WordDelims.IndexOf(S[i]) >= 0) i++;
                if (i < S.Length) count++;
                if (count != N)
                    while (i < S.Length && WordDelims.IndexOf(S[i]) < 0) i++;
                else
                    return i + 1;
            }
            return 0;
        }

        /// <summary>Word N (1-based) of S, words being separated by any of WordDelims; "" if none.</summary>
        public static string ExtractWord(int N, string S, string WordDelims)
        {
            int i = WordPosition(N, S, WordDelims);
            if (i == 0) return "";
            int j = i - 1;
            while (j < S.Length && WordDelims.IndexOf(S[j]) < 0) j++;
            return S.Substring(i - 1, j - i + 1);
        }

        /// <summary>The 1-based position of Pattern in Text, 0 if absent.</summary>
        public static int SearchBM(string Pattern, string Text)
        {
            if (string.IsNullOrEmpty(Pattern) || Text == null) return 0;
            return Text.IndexOf(Pattern, StringComparison.Ordinal) + 1;
        }

        /// <summary>How many times C occurs in S.</summary>
        public static int siCharCount(string S, string C)
        {
            if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(C)) return 0;
            int n = 0, i = 0;
            while ((i = S.IndexOf(C, i, StringComparison.Ordinal)) >= 0) { n++; i += C.Length; }
            return n;
        }

        /// <summary>S with upper and lower case swapped (test mode).</summary>
        public static string siFlipCase(string S)
        {
            if (S == null) return "";
            char[] c = S.ToCharArray();
            for (int i = 0; i < c.Length; i++)
                c[i] = char.IsUpper(c[i]) ? char.ToLower(c[i]) : char.IsLower(c[i]) ? char.ToUpper(c[i]) : c[i];
            return new string(c);
        }

        /// <summary>S lengthened by Percent percent of its length with PaddingChar (test mode).</summary>
        public static string siExpandStringByChars(string S, int Percent, char PaddingChar)
        {
            S = S ?? "";
            int extra = S.Length * Percent / 100;
            return extra > 0 ? S + new string(PaddingChar, extra) : S;
        }

        /// <summary>Line breaks and backslashes escaped, so that a text fits on one INI line.</summary>
        public static string siSafeEncodeNewLines(string S)
        {
            if (string.IsNullOrEmpty(S)) return S ?? "";
            return S.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        /// <summary>Undoes siSafeEncodeNewLines.</summary>
        public static string siSafeDecodeNewLines(string S)
        {
            if (string.IsNullOrEmpty(S) || S.IndexOf('\\') < 0) return S ?? "";
            StringBuilder sb = new StringBuilder(S.Length);
            for (int i = 0; i < S.Length; i++)
            {
                if (S[i] == '\\' && i + 1 < S.Length)
                {
                    char n = S[i + 1];
                    if (n == 'r') { sb.Append('\r'); i++; continue; }
                    if (n == 'n') { sb.Append('\n'); i++; continue; }
                    if (n == '\\') { sb.Append('\\'); i++; continue; }
                }
                sb.Append(S[i]);
            }
            return sb.ToString();
        }

        /// <summary>A C/C++ escaped literal (\n, \t, \", \\, \xHH ...) as the text it stands for.</summary>
        public static string StrEscapedToString(string S)
        {
            if (string.IsNullOrEmpty(S) || S.IndexOf('\\') < 0) return S ?? "";
            StringBuilder sb = new StringBuilder(S.Length);
            for (int i = 0; i < S.Length; i++)
            {
                if (S[i] != '\\' || i + 1 >= S.Length) { sb.Append(S[i]); continue; }
                char n = S[++i];
                switch (n)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'a': sb.Append('\a'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'v': sb.Append('\v'); break;
                    case '0': sb.Append('\0'); break;
                    case 'x':
                        int j = i + 1, v = 0;
                        while (j < S.Length && j < i + 3 && Uri.IsHexDigit(S[j])) v = v * 16 + Convert.ToInt32(S[j++].ToString(), 16);
                        if (j == i + 1) sb.Append('x'); else { sb.Append((char)v); i = j - 1; }
                        break;
                    default: sb.Append(n); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Text held in an AnsiString, read in character set Charset. The single-byte text of this
        /// runtime is in its ANSI encoding (Borland.Delphi.Units.System.AnsiEncoding), which can hold
        /// every character, so it is decoded with that encoding.
        /// </summary>
        public static string AnsiStringToWideStringCP(AnsiString S, TFontCharset Charset)
        {
            return Borland.Delphi.Units.System.FromAnsiText(S.Data);
        }

        /// <summary>UTF-8 bytes held in an AnsiString, as text.</summary>
        public static string siUTF8Decode(AnsiString S)
        {
            return S.Data == null ? "" : Encoding.UTF8.GetString(S.Data);
        }

        /// <summary>Single-byte text of character set Charset, as it is stored in a UTF-8 translation file.</summary>
        public static string siAnsiToUTF8(AnsiString S, byte Charset)
        {
            return AnsiStringToWideStringCP(S, (TFontCharset)Charset);
        }

        /// <summary>Text stored in a UTF-8 translation file, as single-byte text of character set Charset.</summary>
        public static AnsiString siUTF8ToAnsi(string S, byte Charset)
        {
            return Ansi(S ?? "");
        }

        /// <summary>Whether FileName is a binary translation file (SIB), which starts with its header.</summary>
        public static bool siIsBinaryFile(string FileName)
        {
            const string Header = "SIB file:";
            try
            {
                using (var f = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    byte[] b = new byte[Header.Length];
                    int n = f.Read(b, 0, b.Length);
                    return n == b.Length && Encoding.ASCII.GetString(b) == Header;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string[] SplitEntry(string S, char Delim)
        {
            return (S ?? "").Split(Delim);
        }

        /// <summary>Removes translation Lang (1-based) from every entry "Name|T1|T2|...|" of List.</summary>
        public static void siRemoveLanguageInList(TStrings List, int Lang, byte Delim)
        {
            char d = (char)Delim;
            for (int i = 0; i < List.Count; i++)
            {
                var parts = new System.Collections.Generic.List<string>(SplitEntry(List.get_Strings(i), d));
                if (Lang < parts.Count - (parts[parts.Count - 1] == "" ? 1 : 0))
                {
                    parts.RemoveAt(Lang);
                    List.set_Strings(i, string.Join(d.ToString(), parts.ToArray()));
                }
            }
        }

        /// <summary>Moves translation FromLang to position ToLang (both 1-based) in every entry of List.</summary>
        public static void siMoveLanguageInList(TStrings List, int FromLang, int ToLang, byte Delim)
        {
            char d = (char)Delim;
            for (int i = 0; i < List.Count; i++)
            {
                var parts = new System.Collections.Generic.List<string>(SplitEntry(List.get_Strings(i), d));
                bool closed = parts.Count > 1 && parts[parts.Count - 1] == "";
                if (closed) parts.RemoveAt(parts.Count - 1);
                while (parts.Count <= Math.Max(FromLang, ToLang)) parts.Add("");
                string t = parts[FromLang];
                parts.RemoveAt(FromLang);
                parts.Insert(ToLang, t);
                List.set_Strings(i, string.Join(d.ToString(), parts.ToArray()) + (closed ? d.ToString() : ""));
            }
        }

        /// <summary>Average character width and the line height of the canvas font.</summary>
        public static TPoint SiGetAveCharSize(TCanvas Canvas)
        {
            const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
            TSize s = Canvas.TextExtent(Letters);
            TPoint p = new TPoint();
            p.X = s.cx / Letters.Length;
            p.Y = s.cy;
            return p;
        }
    }
}
