// Stand-in for the Delphi for .NET unit Borland.Vcl.IniFiles: TCustomIniFile and TIniFile, reading and
// writing an ini file (sections in brackets, name=value lines; names compared without case).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Borland.Vcl
{
    public abstract class TCustomIniFile : IDisposable
    {
        private readonly string FFileName;

        protected TCustomIniFile(string FileName) { FFileName = FileName ?? ""; }

        public string FileName { get { return FFileName; } }

        public abstract string ReadString(string Section, string Ident, string Default);
        public abstract void WriteString(string Section, string Ident, string Value);
        public abstract void ReadSection(string Section, TStrings Strings);
        public abstract void ReadSections(TStrings Strings);
        public abstract void DeleteKey(string Section, string Ident);
        public abstract void EraseSection(string Section);

        public virtual bool SectionExists(string Section)
        {
            TStringList s = new TStringList();
            ReadSection(Section, s);
            return s.Count > 0;
        }

        public virtual bool ValueExists(string Section, string Ident)
        {
            TStringList s = new TStringList();
            ReadSection(Section, s);
            return s.IndexOf(Ident) >= 0;
        }

        public int ReadInteger(string Section, string Ident, int Default)
        {
            string s = ReadString(Section, Ident, "");
            int result;
            if (s.StartsWith("$") && int.TryParse(s.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out result)) return result;
            return int.TryParse(s, out result) ? result : Default;
        }

        public void WriteInteger(string Section, string Ident, int Value) { WriteString(Section, Ident, Value.ToString()); }

        public bool ReadBool(string Section, string Ident, bool Default) { return ReadInteger(Section, Ident, Default ? 1 : 0) != 0; }
        public void WriteBool(string Section, string Ident, bool Value) { WriteString(Section, Ident, Value ? "1" : "0"); }

        /// <summary>
        /// UpdateFile is empty in this base, whereas Delphi declares TCustomIniFile.UpdateFile
        /// abstract.
        /// </summary>
        public virtual void UpdateFile() { }
        public virtual void Dispose() { }
        public void Free() { Dispose(); }
    }

    /// <summary>An ini file on disk: read when created, written back after each change.</summary>
    public class TIniFile : TCustomIniFile
    {
        private readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> FSections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        public TIniFile(string FileName) : base(FileName)
        {
            if (!File.Exists(FileName)) return;
            List<KeyValuePair<string, string>> current = null;
            foreach (string raw in File.ReadAllLines(FileName, Encoding.Default))
            {
                string line = raw.Trim();
                // Comment lines and blank lines are dropped on reading, and UpdateFile writes back
                // only sections and entries, so any change removes them from the file; the Windows
                // profile functions behind Delphi's TIniFile leave the file's other lines in
                // place.
                if (line == "" || line.StartsWith(";")) continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = Section(line.Substring(1, line.Length - 2).Trim(), true);
                    continue;
                }
                if (current == null) continue;
                int p = line.IndexOf('=');
                if (p < 0) current.Add(new KeyValuePair<string, string>(line, ""));
                else current.Add(new KeyValuePair<string, string>(line.Substring(0, p).Trim(), line.Substring(p + 1).Trim()));
            }
        }

        private List<KeyValuePair<string, string>> Section(string Name, bool Create)
        {
            foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> s in FSections)
                if (string.Equals(s.Key, Name, StringComparison.OrdinalIgnoreCase)) return s.Value;
            if (!Create) return null;
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
            FSections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(Name, result));
            return result;
        }

        private static int IndexOfKey(List<KeyValuePair<string, string>> Section, string Ident)
        {
            for (int i = 0; i < Section.Count; i++)
                if (string.Equals(Section[i].Key, Ident, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public override string ReadString(string Section, string Ident, string Default)
        {
            List<KeyValuePair<string, string>> s = this.Section(Section, false);
            int i = s == null ? -1 : IndexOfKey(s, Ident);
            return i < 0 ? Default : s[i].Value;
        }

        public override void WriteString(string Section, string Ident, string Value)
        {
            List<KeyValuePair<string, string>> s = this.Section(Section, true);
            int i = IndexOfKey(s, Ident);
            KeyValuePair<string, string> entry = new KeyValuePair<string, string>(Ident, Value ?? "");
            if (i < 0) s.Add(entry); else s[i] = entry;
            UpdateFile();
        }

        public override void ReadSection(string Section, TStrings Strings)
        {
            Strings.BeginUpdate();
            try
            {
                Strings.Clear();
                List<KeyValuePair<string, string>> s = this.Section(Section, false);
                if (s != null) foreach (KeyValuePair<string, string> e in s) Strings.Add(e.Key);
            }
            finally { Strings.EndUpdate(); }
        }

        public override void ReadSections(TStrings Strings)
        {
            Strings.BeginUpdate();
            try
            {
                Strings.Clear();
                foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> s in FSections) Strings.Add(s.Key);
            }
            finally { Strings.EndUpdate(); }
        }

        public override bool ValueExists(string Section, string Ident)
        {
            List<KeyValuePair<string, string>> s = this.Section(Section, false);
            return s != null && IndexOfKey(s, Ident) >= 0;
        }

        public override void DeleteKey(string Section, string Ident)
        {
            List<KeyValuePair<string, string>> s = this.Section(Section, false);
            int i = s == null ? -1 : IndexOfKey(s, Ident);
            if (i < 0) return;
            s.RemoveAt(i);
            UpdateFile();
        }

        public override void EraseSection(string Section)
        {
            int n = FSections.RemoveAll(delegate (KeyValuePair<string, List<KeyValuePair<string, string>>> s) { return string.Equals(s.Key, Section, StringComparison.OrdinalIgnoreCase); });
            if (n > 0) UpdateFile();
        }

        public override void UpdateFile()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> s in FSections)
            {
                if (sb.Length > 0) sb.Append("\r\n");
                sb.Append('[').Append(s.Key).Append("]\r\n");
                foreach (KeyValuePair<string, string> e in s.Value) sb.Append(e.Key).Append('=').Append(e.Value).Append("\r\n");
            }
            File.WriteAllText(FileName, sb.ToString(), Encoding.Default);
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of IniFiles (named as a resource owner only).</summary>
    public static class IniFiles
    {
    }
}
