// Stand-in for the Delphi for .NET unit Borland.Vcl.DBCommon: buffer copying and the index that an
// ORDER BY clause stands for. Written from the callers in 004.
using System;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of DBCommon: buffer copying and the index of an ORDER BY clause.</summary>
    [TUnitName("Borland.Vcl.DBCommon")]
    public static class DBCommon
    {
        public static void CopyBuffer(IntPtr Source, IntPtr Dest, uint Count)
        {
            if (Count == 0 || Source == IntPtr.Zero || Dest == IntPtr.Zero) return;
            byte[] b = new byte[Count];
            Marshal.Copy(Source, b, 0, (int)Count);
            Marshal.Copy(b, 0, Dest, (int)Count);
        }

        internal static void FillZero(IntPtr Dest, int Count)
        {
            if (Count > 0 && Dest != IntPtr.Zero) Marshal.Copy(new byte[Count], 0, Dest, Count);
        }

        internal static string ReadAnsi(IntPtr Buffer, int MaxLen)
        {
            int n = 0;
            while (n < MaxLen && Marshal.ReadByte(Buffer, n) != 0) n++;
            byte[] b = new byte[n];
            Marshal.Copy(Buffer, b, 0, n);
            return Borland.Delphi.Units.System.FromAnsiText(b);
        }

        internal static string ReadUni(IntPtr Buffer, int MaxLen)
        {
            int n = 0;
            while (n < MaxLen && Marshal.ReadInt16(Buffer, n * 2) != 0) n++;
            char[] c = new char[n];
            Marshal.Copy(Buffer, c, 0, n);
            return new string(c);
        }

        /// <summary>
        /// The index an ORDER BY clause of SQL stands for: its fields ';'-separated, the DESC ones also
        /// in DescFields. Null when the statement has no ORDER BY.
        /// </summary>
        public static TIndexDef GetIndexForOrderBy(string SQL, TDataSet DataSet)
        {
            if (string.IsNullOrEmpty(SQL)) return null;
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(SQL,
                @"\border\s+by\s+(.*?)(\s+(for|limit|offset|fetch|union|rows|plan)\b|;|$)",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.RightToLeft);
            if (!m.Success) return null;
            StringBuilder fields = new StringBuilder(), desc = new StringBuilder();
            foreach (string part in m.Groups[1].Value.Split(','))
            {
                string[] words = part.Trim().Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                string name = words[0].Trim('"', '[', ']', '`');
                int dot = name.LastIndexOf('.');
                if (dot >= 0) name = name.Substring(dot + 1).Trim('"', '[', ']', '`');
                int no;
                if (int.TryParse(name, out no) && DataSet != null && no >= 1 && no <= DataSet.FieldCount) name = DataSet.Fields[no - 1].FieldName;
                if (fields.Length > 0) fields.Append(';');
                fields.Append(name);
                if (words.Length > 1 && string.Equals(words[1], "DESC", StringComparison.OrdinalIgnoreCase))
                {
                    if (desc.Length > 0) desc.Append(';');
                    desc.Append(name);
                }
            }
            if (fields.Length == 0) return null;
            TIndexDef result = new TIndexDef(null);
            result.Fields = fields.ToString();
            result.DescFields = desc.ToString();
            return result;
        }
    }
}
