// Methods of TsiCustomLang that the other parts call but that the converted files lack, written
// from their callers. An entry of a list is "Name|T1|T2|...|Tn|", "|" being the character
// FLangDelim and T1..Tn the texts of the languages 1..FNumLang.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using MemIni;

namespace raltaLia
{
    public partial class TsiCustomLang
    {
        public string Name
        {
            get { return TComponentHelper.get_Name(this); }
            set { SetName(value); }
        }

        public bool UseInheritedData { get { return FUseInheritedData; } set { FUseInheritedData = value; } }
        public bool UseDefaultLanguage { get { return FUseDefaultLanguage; } set { SetUseDefaultLanguage(value); } }
        public int DefaultLanguage { get { return FDefaultLanguage; } set { SetDefaultLanguage(value); } }

        // The translated lists are found by name (GetPropListByType); Captions ... Locales are
        // the accessor pairs get_Captions/set_Captions ... of the other parts.
        public TStrings Collections { get { return FCollections; } set { SetCollections(value); } }
        public TStrings CharSets { get { return FCharSets; } set { SetCharSets(value); } }

        public void Free() { TObjectHelper.Free(this); }

        [return: TAliasType(typeof(DelphiClassRef))]
        public DelphiClassRef ClassType() { return TObjectHelper.ClassType(this); }

        public static string ClassName(ComponentFactory Self) { return TObjectHelper.ClassName(Self); }

        public partial class ComponentFactory : DelphiClassRef
        {
            public ComponentFactory() { FInstanceTypeHandle = typeof(TsiCustomLang).TypeHandle; }

            public virtual object CreateInstance(Component AOwner) { return new TsiCustomLang(AOwner); }
        }

        private string Delim { get { return ((char)FLangDelim).ToString(); } }

        /// <summary>The entry lines end with a delimiter; this gives the texts after the name, one per slot.</summary>
        private string[] Slots(string Entry, bool HasName)
        {
            string s = Entry ?? "";
            if (s.EndsWith(Delim)) s = s.Substring(0, s.Length - 1);
            string[] p = s.Split((char)FLangDelim);
            if (!HasName) return p;
            string[] r = new string[Math.Max(p.Length - 1, 0)];
            Array.Copy(p, 1, r, 0, r.Length);
            return r;
        }

        /// <summary>Text Lang of entry S, read back from UTF-8 when the texts are stored so.</summary>
        internal string IntExtractTranslation(string S, byte Delim, int Lang)
        {
            string r = MemIni.Units.MemIni.ExtractTranslation(S, Delim, Lang);
            if (FStoreAsUTF8 && r != "")
                r = Borland.Delphi.Units.System.FromAnsiText(raltaLia.Units.raltaLia.siUTF8ToAnsi(r, GetCharsetForLanguage(Lang)).Data);
            return r;
        }

        /// <summary>The test-mode text of an entry whose active language has none: built from language 1.</summary>
        internal string CreateStrForTestMode(string S, byte Delim)
        {
            return CreateTestFromString(MemIni.Units.MemIni.ExtractTranslation(S, Delim, 1));
        }

        /// <summary>A value line with FNumLang slots, Text in slot Lang and the others empty.</summary>
        internal string BuildStringByOne(string Text, int Lang)
        {
            string r = "";
            for (int i = 1; i <= FNumLang; i++)
                r += (i == Lang ? Text : "") + Delim;
            return r;
        }

        /// <summary>The character set of language Lang for the owner (its CharSets entry), DEFAULT_CHARSET if none.</summary>
        internal byte GetCharsetForLanguage(int Lang)
        {
            Component owner = TComponentHelper.get_Owner(this);
            if (owner == null || FCharSets == null || FCharSets.Count == 0) return 1;
            string s = GetStringValue(FCharSets, TObjectHelper.ClassName(owner), Lang);
            for (int i = 0; i < raltaLia.Units.raltaLia.CHARSETSTR.Length; i++)
                if (raltaLia.Units.raltaLia.CHARSETSTR[i] == s)
                    return (byte)raltaLia.Units.raltaLia.CHARSETVALS[i];
            return 1;
        }

        internal void UpdateCurrentCharset()
        {
            CurrentCharset = (TFontCharset)GetCharsetForLanguage(FActLang);
        }

        /// <summary>Gives every entry of every list exactly FNumLang language slots.</summary>
        internal void NormalizeStrings()
        {
            for (TStringsType t = TStringsType.stCaptions; t < TStringsType.stProperties; t++)
            {
                TStrings l = GetPropListByType(t);
                if (l == null) continue;
                for (int i = 0; i < l.Count; i++)
                {
                    string s = l.get_Strings(i);
                    string[] slots = Slots(s, true);
                    string name = MemIni.Units.MemIni.ExtractTranslation(s, FLangDelim, 0);
                    string r = name + Delim;
                    for (int k = 0; k < FNumLang; k++) r += (k < slots.Length ? slots[k] : "") + Delim;
                    if (r != s) l.set_Strings(i, r);
                }
            }
            for (int i = 0; i < FExtendedTranslations.Count; i++)
            {
                string[] slots = Slots(FExtendedTranslations[i].Values, false);
                string r = "";
                for (int k = 0; k < FNumLang; k++) r += (k < slots.Length ? slots[k] : "") + Delim;
                FExtendedTranslations[i].Values = r;
            }
        }

        /// <summary>
        /// Rebuilds the string collections from the Strings list: FStringsColl ordered by
        /// identifier (GetText), FLangStringsColl by the texts of language ResourceLanguageIndex.
        /// </summary>
        internal void UpdateStrCollections()
        {
            FillStringsCollection(FStringsColl, 0);
            FillStringsCollection(FLangStringsColl, FResourceLanguageIndex);
        }

        private void FillStringsCollection(TsiStringsCollection Coll, int SortID)
        {
            Coll.BeginUpdate();
            try
            {
                Coll.Clear();
                Coll.FSorted = false;
                Coll.SortID = SortID;
                for (int i = 0; i < FStrings.Count; i++)
                {
                    string s = FStrings.get_Strings(i);
                    string id = MemIni.Units.MemIni.ExtractTranslation(s, FLangDelim, 0);
                    if (id == "") continue;
                    TsiStringsCollectionItem item = Coll.Add();
                    item.ID = id;
                    string[] slots = Slots(s, true);
                    for (int k = 0; k < FNumLang; k++) item.Values.Add(k < slots.Length ? slots[k] : "");
                }
            }
            finally
            {
                Coll.EndUpdate();
            }
            Coll.Sort(true);
        }

        /// <summary>Replaces the delimiter OldDelim by NewDelim in every entry of List.</summary>
        internal void ChangeDelimOnStrs(byte OldDelim, byte NewDelim, TStrings List)
        {
            for (int i = 0; i < List.Count; i++)
                List.set_Strings(i, List.get_Strings(i).Replace((char)OldDelim, (char)NewDelim));
        }

        /// <summary>Whether the property PropName of component CompName is left untranslated (excluded or smart-excluded).</summary>
        internal bool NotHandledProperty(string CompName, string PropName)
        {
            return FExProps.IndexOf(PropName) >= 0 || FExProps.IndexOf(CompName + "." + PropName) >= 0
                || FSmartProps.IndexOf(CompName + "." + PropName) >= 0;
        }

        /// <summary>Removes the entry of property PropName of component CompName from AStrings.</summary>
        internal void RemoveSmartExcl(TStrings AStrings, string CompName, string PropName, TStringsType Propty)
        {
            bool byName = Propty == TStringsType.stCaptions || Propty == TStringsType.stHints
                || Propty == TStringsType.stFonts || Propty == TStringsType.stCharSets || Propty == TStringsType.stMBCSCaptions;
            string key = byName ? CompName : CompName + "." + PropName;
            for (int i = AStrings.Count - 1; i >= 0; i--)
                if (raltaLia.Units.raltaLia.siCompareText(MemIni.Units.MemIni.ExtractTranslation(AStrings.get_Strings(i), FLangDelim, 0), key) == 0)
                    AStrings.Delete(i);
        }

        /// <summary>
        /// Tells the list of type Propty that AComponent is inserted or removed: on removal its
        /// entries ("Name" or "Name.Property", the owner's under its class name) are dropped.
        /// </summary>
        internal void MakeNotification(TStrings AStrings, Component AComponent, TOperation Operation, TStringsType Propty)
        {
            if (Operation != TOperation.opRemove || AStrings == null || AComponent == null) return;
            string name = AComponent == TComponentHelper.get_Owner(this) ? TObjectHelper.ClassName(AComponent) : TComponentHelper.get_Name(AComponent);
            if (string.IsNullOrEmpty(name)) return;
            for (int i = AStrings.Count - 1; i >= 0; i--)
            {
                string key = MemIni.Units.MemIni.ExtractTranslation(AStrings.get_Strings(i), FLangDelim, 0);
                if (raltaLia.Units.raltaLia.siCompareText(key, name) == 0
                    || key.StartsWith(name + ".", StringComparison.OrdinalIgnoreCase))
                    AStrings.Delete(i);
            }
        }

        /// <summary>Whether the caption or hint of Comp comes from its action, so that it needs no entry of its own.</summary>
        internal bool IsSameAsAction(Component Comp, TStringsType Propty)
        {
            if (Comp == null) return false;
            PropertyInfo p = Comp.GetType().GetProperty("Action", BindingFlags.Public | BindingFlags.Instance);
            object action = p == null ? null : p.GetValue(Comp, null);
            if (action == null) return false;
            string prop = Propty == TStringsType.stHints ? "Hint" : "Caption";
            return GetObjectStrProperty(action, prop) == GetObjectStrProperty(Comp, prop);
        }

        /// <summary>Whether properties of type TypeName are lists translated line by line.</summary>
        internal bool IsHandledTStrings(string TypeName)
        {
            return raltaLia.Units.raltaLia.siCompareText(TypeName, "TStrings") == 0 || FStringsTypes.IndexOf(TypeName) >= 0;
        }

        /// <summary>Drops the entries of components and properties that no longer exist.</summary>
        internal void CheckRmdProps()
        {
            for (TStringsType t = TStringsType.stCaptions; t <= TStringsType.stCollections; t++)
            {
                if (t == TStringsType.stDlgsCaptions || t == TStringsType.stStrings || t == TStringsType.stLocales) continue;
                TStrings l = GetPropListByType(t);
                if (l != null) RemoveInvalidStrings(this, l, t);
            }
        }

        /// <summary>
        /// The object and property that a path "Component.Property[.Sub...]" (or
        /// "Component.Collection[i].Property") names, from the owner; false if it names none.
        /// </summary>
        private bool ResolvePath(string Path, out object Target, out MemberInfo Prop)
        {
            Target = null;
            Prop = null;
            Component owner = TComponentHelper.get_Owner(this);
            if (owner == null || string.IsNullOrEmpty(Path)) return false;
            int dot = Path.IndexOf('.');
            if (dot <= 0) return false;
            string comp = Path.Substring(0, dot);
            string rest = Path.Substring(dot + 1);
            object obj = comp == TComponentHelper.get_Name(owner) || comp == TObjectHelper.ClassName(owner)
                ? owner : (object)TComponentHelper.FindComponent(owner, comp);
            while (obj != null && (rest.IndexOf('.') >= 0 || rest.IndexOf('[') >= 0))
            {
                MemberInfoCapture data = new MemberInfoCapture();
                obj = ResolvePropertyTarget(ref data, rest, obj);
                int next = rest.IndexOf('.', Math.Max(rest.IndexOf(']'), 0));
                if (next < 0) return false;
                rest = rest.Substring(next + 1);
            }
            if (obj == null) return false;
            TsiPropInfoList l = new TsiPropInfoList(obj, PropertyKinds);
            try { Prop = l.Find(rest); }
            finally { l.Free(); }
            Target = obj;
            return Prop != null;
        }

        /// <summary>The type kind of the property a path names, tkUnknown if it names none.</summary>
        internal TTypeKind GetPropTypeByPath(string Path)
        {
            object target;
            MemberInfo prop;
            return ResolvePath(Path, out target, out prop) ? TTypeInfoHelper.Kind(TPropInfoHelper.PropType(prop)) : TTypeKind.tkUnknown;
        }

        /// <summary>Refreshes the property types of the extended translations.</summary>
        internal void UpdateExtended()
        {
            for (int i = 0; i < FExtendedTranslations.Count; i++)
                FExtendedTranslations[i].PropertyType = GetPropTypeByPath(FExtendedTranslations[i].Identifier);
        }

        /// <summary>Sets each property named by an extended translation to its text in the active language.</summary>
        internal void ChangeLangForExtended()
        {
            for (int i = 0; i < FExtendedTranslations.Count; i++)
            {
                TsiExtendedItem item = FExtendedTranslations[i];
                string[] slots = Slots(item.Values, false);
                string s = FActLang - 1 < slots.Length ? slots[FActLang - 1] : "";
                if (s == "" && FTranslateType == TTranslateType.ttGetDefault && slots.Length > 0) s = slots[0];
                if (s == "") continue;
                object target;
                MemberInfo prop;
                if (ResolvePath(item.Identifier, out target, out prop))
                    siSetStrProp(target, prop, s);
            }
        }

        /// <summary>The language names of a translation file, text (.sil) or binary (.sib).</summary>
        internal void GetLanguageNamesFromFile(string AFileName, TStrings Names)
        {
            Names.Clear();
            if (raltaLia.Units.raltaLia.siIsBinaryFile(AFileName))
            {
                TSIBFileManager m = new TSIBFileManager(AFileName, DefaultFlag.None);
                try
                {
                    if (m.GetCompCount() > 0) Names.Assign(m.GetsiComponents(0).LangNames);
                }
                finally { m.Free(); }
                return;
            }
            TsiMemIniFile ini = new TsiMemIniFile(AFileName);
            try
            {
                for (int i = 1; ; i++)
                {
                    string s = ini.ReadString("Language names - for internal use only!", "Language_" + i, "");
                    if (s == "") break;
                    Names.Add(s);
                }
            }
            finally { ini.Free(); }
        }

        private static readonly string[] DialogTexts =
        {
            "Warning", "Error", "Information", "Confirm",
            "Yes", "No", "OK", "Cancel", "Abort", "Retry", "Ignore", "All", "No to All", "Yes to All", "Help",
        };

        /// <summary>Fills the dialog captions with their English texts, in every language.</summary>
        internal void FillDialogs()
        {
            FDlgsCaptions.Clear();
            FillNewDialogs();
        }

        /// <summary>Adds the dialog captions that are missing.</summary>
        internal void FillNewDialogs()
        {
            foreach (string t in DialogTexts)
            {
                bool found = false;
                for (int i = 0; i < FDlgsCaptions.Count && !found; i++)
                    found = raltaLia.Units.raltaLia.siCompareText(MemIni.Units.MemIni.ExtractTranslation(FDlgsCaptions.get_Strings(i), FLangDelim, 0), t) == 0;
                if (!found)
                {
                    string r = t + Delim;
                    for (int k = 1; k <= FNumLang; k++) r += t + Delim;
                    FDlgsCaptions.Add(r);
                }
            }
        }

        /// <summary>Re-encodes every stored text to UTF-8 (ToUTF8) or back, each in its language's character set.</summary>
        internal void UTF8EncodeDecode(bool ToUTF8)
        {
            for (TStringsType t = TStringsType.stCaptions; t < TStringsType.stProperties; t++)
            {
                TStrings l = GetPropListByType(t);
                if (l == null || l == FFonts || l == FCharSets) continue;
                for (int i = 0; i < l.Count; i++)
                {
                    string s = l.get_Strings(i);
                    string[] slots = Slots(s, true);
                    string r = MemIni.Units.MemIni.ExtractTranslation(s, FLangDelim, 0) + Delim;
                    for (int k = 0; k < slots.Length; k++)
                    {
                        byte cs = GetCharsetForLanguage(k + 1);
                        string v = slots[k];
                        if (v != "")
                        {
                            if (ToUTF8)
                            {
                                AnsiString a = new AnsiString();
                                a.Data = Borland.Delphi.Units.System.ToAnsiText(v);
                                v = raltaLia.Units.raltaLia.siAnsiToUTF8(a, cs);
                            }
                            else
                                v = Borland.Delphi.Units.System.FromAnsiText(raltaLia.Units.raltaLia.siUTF8ToAnsi(v, cs).Data);
                        }
                        r += v + Delim;
                    }
                    l.set_Strings(i, r);
                }
            }
            if (FStrings.Count > 0) UpdateStrCollections();
        }
    }

    public partial class TsiLangDispatcher
    {
        public partial class DispatcherClass
        {
            public static DispatcherClass Prototype;
        }
    }

    public partial class TSIBFileManager
    {
        protected internal bool Disposed_;

        public partial class FileManagerClassRef
        {
            public static FileManagerClassRef Instance2;
        }
    }
}
