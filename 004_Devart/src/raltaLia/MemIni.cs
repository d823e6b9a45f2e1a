// Unit MemIni of the translation suite, which the converted files call but do not hold:
// TsiMemIniFile, an INI file held in memory (a translation text file is one), the shared
// siGlobalMemIniFile and ExtractTranslation. Sections and keys are matched ignoring case and keep
// their order.
using System;
using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;

namespace MemIni
{
    public class TsiMemIniFile
    {
        private class Section
        {
            public string Name;
            public readonly List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();

            public int IndexOf(string Ident)
            {
                for (int i = 0; i < Values.Count; i++)
                    if (string.Equals(Values[i].Key, Ident, StringComparison.OrdinalIgnoreCase)) return i;
                return -1;
            }
        }

        private readonly List<Section> FSections = new List<Section>();
        private readonly string FFileName;

        /// <summary>An INI file read from FileName; an empty name or a missing file gives an empty one.</summary>
        public TsiMemIniFile(string FileName)
        {
            FFileName = FileName ?? "";
            if (FFileName != "" && Borland.Vcl.Units.SysUtils.FileExists(FFileName))
                LoadFromFile(FFileName);
        }

        public string FileName { get { return FFileName; } }

        private Section Find(string Name)
        {
            foreach (Section s in FSections)
                if (string.Equals(s.Name, Name, StringComparison.OrdinalIgnoreCase)) return s;
            return null;
        }

        private Section Get(string Name)
        {
            Section s = Find(Name);
            if (s == null) { s = new Section { Name = Name }; FSections.Add(s); }
            return s;
        }

        public void LoadFromFile(string FileName)
        {
            TStringList l = new TStringList();
            try { l.LoadFromFile(FileName); SetStrings(l); }
            finally { l.Free(); }
        }

        public void LoadFromStream(TStream Stream)
        {
            TStringList l = new TStringList();
            try { l.LoadFromStream(Stream); SetStrings(l); }
            finally { l.Free(); }
        }

        /// <summary>Replaces the content with the INI text in List.</summary>
        public void SetStrings(TStrings List)
        {
            FSections.Clear();
            Section cur = null;
            for (int i = 0; i < List.Count; i++)
            {
                string line = List.get_Strings(i).Trim();
                if (line == "" || line[0] == ';') continue;
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    cur = Get(line.Substring(1, line.Length - 2).Trim());
                    continue;
                }
                if (cur == null) continue;
                int eq = line.IndexOf('=');
                if (eq < 0) cur.Values.Add(new KeyValuePair<string, string>(line, ""));
                else cur.Values.Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1)));
            }
        }

        /// <summary>Writes the content as INI text into List.</summary>
        public void GetStrings(TStrings List)
        {
            List.Clear();
            foreach (Section s in FSections)
            {
                List.Add("[" + s.Name + "]");
                foreach (var v in s.Values) List.Add(v.Key + "=" + v.Value);
                List.Add("");
            }
        }

        public bool SectionExists(string Section) { return Find(Section) != null; }

        public string ReadString(string Section, string Ident, string Default)
        {
            Section s = Find(Section);
            int i = s == null ? -1 : s.IndexOf(Ident);
            return i < 0 ? Default : s.Values[i].Value;
        }

        public bool ReadBool(string Section, string Ident, bool Default)
        {
            string v = ReadString(Section, Ident, "");
            int n;
            return v == "" || !int.TryParse(v, out n) ? Default : n != 0;
        }

        public void WriteString(string Section, string Ident, string Value)
        {
            Section s = Get(Section);
            int i = s.IndexOf(Ident);
            var kv = new KeyValuePair<string, string>(Ident, Value ?? "");
            if (i < 0) s.Values.Add(kv); else s.Values[i] = kv;
        }

        public void WriteBool(string Section, string Ident, bool Value)
        {
            WriteString(Section, Ident, Value ? "1" : "0");
        }

        /// <summary>The keys of Section, in order.</summary>
        public void ReadSection(string Section, TStrings Strings)
        {
            Strings.Clear();
            Section s = Find(Section);
            if (s != null) foreach (var v in s.Values) Strings.Add(v.Key);
        }

        /// <summary>The lines "Key=Value" of Section, in order.</summary>
        public void ReadSectionValues(string Section, TStrings Strings)
        {
            Strings.Clear();
            Section s = Find(Section);
            if (s != null) foreach (var v in s.Values) Strings.Add(v.Key + "=" + v.Value);
        }

        public void EraseSection(string Section)
        {
            Section s = Find(Section);
            if (s != null) FSections.Remove(s);
        }

        public void Free() { FSections.Clear(); }
    }
}

namespace MemIni.Units
{
    [TUnitName("MemIni")]
    public static class MemIni
    {
        /// <summary>A translation file read once and shared by every component while a dispatcher loads it.</summary>
        public static global::MemIni.TsiMemIniFile siGlobalMemIniFile;

        /// <summary>
        /// Field Lang of an entry "Name|T1|T2|...|" ("|" being the character Delim): 0 is the
        /// name, 1 the first language; "" when the entry has no such field.
        /// </summary>
        public static string ExtractTranslation(string S, byte Delim, int Lang)
        {
            if (string.IsNullOrEmpty(S) || Lang < 0) return "";
            // S may run on over further lines (GetTextFrom passes the rest of a text from a
            // match): a leading line break is skipped and only the first line is read.
            if (S.StartsWith("\r\n")) S = S.Substring(2);
            int eol = S.IndexOfAny(new char[] { '\r', '\n' });
            if (eol >= 0) S = S.Substring(0, eol);
            string[] parts = S.Split((char)Delim);
            return Lang < parts.Length ? parts[Lang] : "";
        }
    }
}
