/*
 * Loads one language's translations from a sectioned language file into the component's
 * per-property string lists and its extended-translation collection, and reads translated strings
 * back by text identifier. Each stored line is an identifier followed by one value per language,
 * separated by the FLangDelim character, and languages are numbered from 1 in FLangNames order.
 * LoadLanguage runs LoadLanguageByProp for each property type below stExtended and then
 * LoadLanguageByExt. It holds FDontChange true so the refresh (DelOldNames, UpdateStrCollections,
 * ChangeLanguage) runs once at the end instead of after every section. The GetText variants read
 * FStrings for the active language FActLang, and the fallback variants swap FActLang briefly and
 * restore it.
 */
namespace raltaLia
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using MemIni;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using Sys = Borland.Delphi.Units.System;

    [TUnitName("raltaLia")]
    public partial class TsiCustomLang : Component, IDisposable, IComponentEvents, IPersistent
    {
        /// <summary>
        /// Merges one language column from the file section for PropType into the matching property
        /// list. Nothing happens when the file is missing, LangName is empty or GetPropListByType
        /// returns null. A language absent from the file throws when FRaiseExc is set and otherwise
        /// returns quietly.
        /// </summary>
        public virtual void LoadLanguageByProp(TStringsType PropType, [In] string AFileName, [In] string LangName)
        {
            if (SysUtils.FileExists(AFileName) && (Sys.StrCompare(LangName, "") != 0))
            {
                int k;
                int l;
                int m;
                string str;
                string str2;
                string str3;
                TStringList list;
                // Section name for this property type, looked up in IniNames by the enum's
                // ordinal.
                string str4 = raltaLia.Units.raltaLia.IniNames[(byte) PropType];
                TStrings propListByType;
                TStrings strs = GetPropListByType(PropType);
                if (strs != null)
                {
                    propListByType = strs;
                    list = new TStringList();
                    TStrings strs2 = new TStringList();
                    bool flag;
                    bool found;
                    int langIndex;
                    int langNumber;
                    TsiMemIniFile @as = new TsiMemIniFile(AFileName);
                    try
                    {
                        // Separator between language columns inside a file value, defaulting to
                        // "~!@#" when OPTIONS has no DELIMITER key; it is separate from
                        // FLangDelim, which separates columns in the in-memory lists.
                        str3 = @as.ReadString("OPTIONS", "DELIMITER", "~!@#");
                        langIndex = 0;
                        found = false;
                        // Reads Language_1, Language_2, ... until LangName matches or a key comes
                        // back empty. On a match langIndex is the language's column in the file,
                        // e.g. Language_2 equal to LangName gives langIndex 2.
                        do
                        {
                            langIndex++;
                            str2 = @as.ReadString("Language names - for internal use only!", "Language_" + SysUtils.IntToStr(langIndex), "");
                            if (Sys.StrCompare(str2, LangName) == 0)
                            {
                                found = true;
                            }
                        }
                        while (!found && (Sys.StrCompare(str2, "") != 0));
                        if (!found)
                        {
                            if (FRaiseExc)
                            {
                                throw new Exception(LangName + " not found in " + AFileName);
                            }
                            // Returning inside the try still runs the finally block, so the file
                            // object and both lists are freed.
                            return;
                        }
                        // langNumber is the 1-based slot in the component's own language list,
                        // which need not match the file's column order: a new name is appended and
                        // takes FNumLang after the increment, while an existing name at index 0
                        // gives slot 1.
                        langNumber = FLangNames.IndexOf(LangName);
                        if (langNumber == -1)
                        {
                            FNumLang++;
                            FLangNames.Add(LangName);
                            langNumber = FNumLang;
                        }
                        else
                        {
                            langNumber++;
                        }
                        // Keys and key/value lines are read separately, and entry k of strs2 is
                        // paired with entry k of list below.
                        @as.ReadSection(str4, strs2);
                        @as.ReadSectionValues(str4, list);
                        for (k = 0; k <= strs2.Count - 1; k++)
                        {
                            str = strs2.get_Strings(k);
                            // Only keys starting with the owner's class name and a dot are used;
                            // all other keys are skipped.
                            if (Sys.Pos(TObjectHelper.ClassName(Sys.ClassOf(TComponentHelper.get_Owner(this))) + ".", str) == 1)
                            {
                                if ((PropType == TStringsType.stCollections) || (PropType == TStringsType.stListView_TreeView_Items))
                                {
                                    // For collection and list/tree item paths, "-" and "+" in the
                                    // key become "[" and "]".
                                    str = raltaLia.Units.raltaLia.ReplaceStr(str, "-", "[", false);
                                    str = raltaLia.Units.raltaLia.ReplaceStr(str, "+", "]", false);
                                }
                                str2 = list.get_Strings(k);
                                // Drops the first langIndex-1 columns by deleting through each
                                // delimiter in turn. Example with delimiter "~!@#", value
                                // "Hello~!@#Hallo~!@#Bonjour" and langIndex 2: one pass leaves
                                // "Hallo~!@#Bonjour", and the cut below leaves "Hallo".
                                for (l = 0; l <= langIndex - 2; l++)
                                {
                                    m = Sys.Pos(str3, str2);
                                    if (m > 0)
                                    {
                                        Sys.Delete(ref str2, 1, m + (str3.Length - 1));
                                    }
                                }
                                // Cuts from the next delimiter onward so only the wanted column
                                // remains; when no delimiter follows, the value is the last column
                                // and is kept whole.
                                m = Sys.Pos(str3, str2);
                                if (m > 0)
                                {
                                    Sys.Delete(ref str2, m, 0xffff);
                                }
                                string str5 = TObjectHelper.ClassName(Sys.ClassOf(TComponentHelper.get_Owner(this))) + ".";
                                // Removes the owner-class prefix so the key matches the
                                // identifiers stored in the property list.
                                Sys.Delete(ref str, 1, str5.Length);
                                flag = false;
                                for (l = 0; l <= propListByType.Count - 1; l++)
                                {
                                    // Matching the identifier plus FLangDelim at position 1 keeps
                                    // "Caption" from matching a line for "Caption2".
                                    if (Sys.Pos(str + Sys.CharToString((char) FLangDelim), propListByType.get_Strings(l)) == 1)
                                    {
                                        flag = true;
                                        break;
                                    }
                                }
                                // An existing line has only slot langNumber replaced; otherwise a
                                // new line is added with the value placed in slot langNumber by
                                // BuildStringByOne.
                                if (flag)
                                {
                                    ReplaceStringValue(propListByType, str2, str, langNumber);
                                }
                                else
                                {
                                    propListByType.Add(str + Sys.CharToString((char) FLangDelim) + BuildStringByOne(str2, langNumber));
                                }
                            }
                        }
                        // Skipped when called from LoadLanguage, which sets FDontChange and
                        // refreshes once after all sections.
                        if (!FDontChange)
                        {
                            strs = GetPropListByType(PropType);
                            if (strs != null)
                            {
                                DelOldNames(strs, PropType);
                            }
                            if (PropType == TStringsType.stStrings)
                            {
                                // Only the stStrings type also feeds the string collection, so
                                // only it triggers UpdateStrCollections.
                                UpdateStrCollections();
                            }
                            ChangeLanguage();
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        @as.Free();
                        strs2.Free();
                        list.Free();
                    }
                }
            }
        }

        /// <summary>
        /// Same language lookup and column extraction as LoadLanguageByProp, but reads the
        /// "Extended" section and fills FExtendedTranslations instead of a property list; it does
        /// not call DelOldNames or UpdateStrCollections.
        /// </summary>
        public virtual void LoadLanguageByExt([In] string AFileName, [In] string LangName)
        {
            if (SysUtils.FileExists(AFileName) && (Sys.StrCompare(LangName, "") != 0))
            {
                int i;
                int j;
                int k;
                int l;
                TsiExtendedItem item;
                // str names the section for the two reads below and is then reused as the current
                // key inside the loop.
                string str = "Extended";
                TStringList list = new TStringList();
                TStrings strs2 = new TStringList();
                TsiMemIniFile @as = new TsiMemIniFile(AFileName);
                try
                {
                    string str2 = @as.ReadString("OPTIONS", "DELIMITER", "~!@#");
                    string str3;
                    int num2 = 0;
                    bool flag = false;
                    do
                    {
                        num2++;
                        str3 = @as.ReadString("Language names - for internal use only!", "Language_" + SysUtils.IntToStr(num2), "");
                        if (Sys.StrCompare(str3, LangName) == 0)
                        {
                            flag = true;
                        }
                    }
                    while (!flag && (Sys.StrCompare(str3, "") != 0));
                    if (!flag)
                    {
                        if (FRaiseExc)
                        {
                            throw new Exception(LangName + " not found in " + AFileName);
                        }
                        return;
                    }
                    k = FLangNames.IndexOf(LangName);
                    if (k == -1)
                    {
                        FNumLang++;
                        FLangNames.Add(LangName);
                        k = FNumLang;
                    }
                    else
                    {
                        k++;
                    }
                    @as.ReadSection(str, strs2);
                    @as.ReadSectionValues(str, list);
                    for (j = 0; j <= strs2.Count - 1; j++)
                    {
                        str = strs2.get_Strings(j);
                        if (Sys.Pos(TObjectHelper.ClassName(Sys.ClassOf(TComponentHelper.get_Owner(this))) + ".", str) == 1)
                        {
                            // Skips keys whose first "_TypeKind" occurrence ends the key;
                            // "_TypeKind" has 9 characters, so a trailing match starts at Length -
                            // 8.
                            if (Sys.Pos("_TypeKind", str) != (str.Length - 9) + 1)
                            {
                                str3 = list.get_Strings(j);
                                for (i = 0; i <= num2 - 2; i++)
                                {
                                    l = Sys.Pos(str2, str3);
                                    if (l > 0)
                                    {
                                        Sys.Delete(ref str3, 1, l + (str2.Length - 1));
                                    }
                                }
                                l = Sys.Pos(str2, str3);
                                if (l > 0)
                                {
                                    Sys.Delete(ref str3, l, 0xffff);
                                }
                                string str4 = TObjectHelper.ClassName(Sys.ClassOf(TComponentHelper.get_Owner(this))) + ".";
                                Sys.Delete(ref str, 1, str4.Length);
                                // A new identifier gets a Values string holding the text in slot
                                // k, and its PropertyType worked out from the identifier path.
                                item = FExtendedTranslations.Find(str);
                                if (item == null)
                                {
                                    item = FExtendedTranslations.Add();
                                    item.Identifier = str;
                                    item.Values = BuildStringByOne(str3, k);
                                    item.PropertyType = GetPropTypeByPath(item.Identifier);
                                }
                                else
                                {
                                    // Rebuilds Values for slots 1 to FNumLang, writing str3 into
                                    // slot k and copying every other slot with ExtractWord, each
                                    // followed by FLangDelim. Writing the delimiter as "|",
                                    // FNumLang 3, k 2 and old "a|b|c|" give "a|new|c|".
                                    str = item.Values;
                                    item.Values = "";
                                    for (i = 1; i <= FNumLang; i++)
                                    {
                                        if (i == k)
                                        {
                                            item.Values = item.Values + str3 + Sys.CharToString((char) FLangDelim);
                                        }
                                        else
                                        {
                                            item.Values = item.Values + raltaLia.Units.raltaLia.ExtractWord(i, str, Sys.CharToString((char) FLangDelim)) + Sys.CharToString((char) FLangDelim);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (!FDontChange)
                    {
                        ChangeLanguage();
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    @as.Free();
                    strs2.Free();
                    list.Free();
                }
            }
        }

        /// <summary>
        /// Loads every section of the file for one language, relying on the TStringsType ordinals
        /// running from stCaptions up to stExtended; stExtended itself is handled by
        /// LoadLanguageByExt.
        /// </summary>
        public virtual void LoadLanguage([In] string AFileName, [In] string LangName)
        {
            this.FDontChange = true;
            TStringsType propType = TStringsType.stCaptions;
            do
            {
                LoadLanguageByProp(propType, AFileName, LangName);
                TStrings strings = GetPropListByType(propType);
                if (strings != null)
                {
                    // DelOldNames is called here for each type because LoadLanguageByProp skips it
                    // while FDontChange is set.
                    DelOldNames(strings, propType);
                }
                propType++;
            }
            while (propType != TStringsType.stExtended);
            LoadLanguageByExt(AFileName, LangName);
            // The refresh that the per-section loads skipped runs once here, after every section
            // has been merged.
            UpdateStrCollections();
            ChangeLanguage();
            this.FDontChange = false;
        }

        /// <summary>
        /// A missing file is ignored; the stream is freed even if LoadExtendedFromStream throws,
        /// and CanRewrite is passed through unchanged.
        /// </summary>
        public void LoadExtendedFromFile([In] string FileName, [In] bool CanRewrite)
        {
            if (SysUtils.FileExists(FileName))
            {
                TFileStream stream = new TFileStream(FileName, 0);
                try
                {
                    LoadExtendedFromStream(stream, CanRewrite);
                }
                finally
                {
                    stream.Free();
                }
            }
        }

        /// <summary>
        /// Writes the whole component through a TSIBFileManager opened with siWrite; the manager is
        /// freed even if saving throws.
        /// </summary>
        public void SaveAllToBinaryFile([In] string FileName)
        {
            TSIBFileManager sIBFileManager = new TSIBFileManager(FileName, DefaultFlag.siWrite);
            try
            {
                sIBFileManager.Add(this);
                sIBFileManager.SaveToFile(FileName);
            }
            finally
            {
                sIBFileManager.Free();
            }
        }

        /// <summary>
        /// An existing file and a new one are opened with different stream modes before
        /// SaveExtendedToStream writes the extended translations using Delimiter.
        /// </summary>
        public void SaveExtendedToFile([In] string FileName, [In] string Delimiter)
        {
            TFileStream stream;
            if (SysUtils.FileExists(FileName))
            {
                stream = new TFileStream(FileName, 2);
            }
            else
            {
                stream = new TFileStream(FileName, 0xffff);
            }
            try
            {
                SaveExtendedToStream(stream, Delimiter);
            }
            finally
            {
                stream.Free();
            }
        }

        /// <summary>
        /// Looks up TextID in FStrings through GetTextFrom, whose third argument is true only when
        /// FTranslateType is ttGetDefault; with UsedInCPP the result also goes through
        /// StrEscapedToString.
        /// </summary>
        public string GetText([In] string TextID)
        {
            string text = GetTextFrom(FStrings, TextID, this.FTranslateType == TTranslateType.ttGetDefault);
            if (UsedInCPP)
            {
                text = raltaLia.Units.raltaLia.StrEscapedToString(text);
            }
            return text;
        }

        /// <summary>
        /// With FUseDefaultLanguage it tries the active language, then FDefaultLanguage, then
        /// GetTextFrom with true; the last result is returned without StrEscapedToString. Without
        /// it the lookup goes straight to GetTextFrom with true.
        /// </summary>
        public string GetTextOrDefault([In] string TextID)
        {
            string str;
            int activeLanguageBackup;
            if (this.FUseDefaultLanguage)
            {
                str = GetText(TextID);
                if (Sys.StrCompare(str, "") == 0)
                {
                    // GetText reads FActLang, so the language is swapped for the second lookup and
                    // put back before returning.
                    activeLanguageBackup = FActLang;
                    FActLang = FDefaultLanguage;
                    str = GetText(TextID);
                    if (Sys.StrCompare(str, "") == 0)
                    {
                        str = GetTextFrom(FStrings, TextID, true);
                    }
                    FActLang = activeLanguageBackup;
                }
                return str;
            }
            str = GetTextFrom(FStrings, TextID, true);
            if (UsedInCPP)
            {
                str = raltaLia.Units.raltaLia.StrEscapedToString(str);
            }
            return str;
        }

        /// <summary>
        /// GetText's result is converted to ANSI text and then widened using the code page of
        /// CurrentCharset.
        /// </summary>
        public string GetTextW([In] string TextID)
        {
            AnsiString str = new AnsiString();
            string str2;
            str.Data = Sys.ToAnsiText(GetText(TextID));
            str2 = raltaLia.Units.raltaLia.AnsiStringToWideStringCP(str, CurrentCharset);
            return str2;
        }

        public string GetTextOrDefaultW([In] string TextID)
        {
            AnsiString str = new AnsiString();
            string str2;
            str.Data = Sys.ToAnsiText(GetTextOrDefault(TextID));
            str2 = raltaLia.Units.raltaLia.AnsiStringToWideStringCP(str, CurrentCharset);
            return str2;
        }

        /// <summary>
        /// Falls back to language ADefined only when the text is empty and ADefined is a valid
        /// 1-based number from 1 to FNumLang; otherwise the empty result is returned as is.
        /// </summary>
        public string GetTextOrDefined([In] string TextID, [In] int ADefined)
        {
            int activeLanguageBackup;
            string str;
            str = GetText(TextID);
            if ((Sys.StrCompare(str, "") == 0) && ((ADefined >= 1) && (ADefined <= FNumLang)))
            {
                activeLanguageBackup = FActLang;
                FActLang = ADefined;
                str = GetText(TextID);
                FActLang = activeLanguageBackup;
            }
            return str;
        }

        /// <summary>
        /// Same fallback as GetTextOrDefined, but both lookups go through GetTextW.
        /// </summary>
        public string GetTextOrDefinedW([In] string TextID, [In] int ADefined)
        {
            int activeLanguageBackup;
            string str;
            str = GetTextW(TextID);
            if ((Sys.StrCompare(str, "") == 0) && ((ADefined >= 1) && (ADefined <= FNumLang)))
            {
                activeLanguageBackup = FActLang;
                FActLang = ADefined;
                str = GetTextW(TextID);
                FActLang = activeLanguageBackup;
            }
            return str;
        }

        /// <summary>
        /// Integer IDs are looked up as decimal strings, e.g. 42 reads the entry "42".
        /// </summary>
        public string GetTextbyInt(int ID)
        {
            string str;
            str = GetText(SysUtils.IntToStr(ID));
            return str;
        }

        /// <summary>
        /// Replaces the FStrings line for TextID and adds an FStringsColl item for it. Values
        /// beyond FNumLang are dropped, and any exception makes the method return false.
        /// </summary>
        public bool AddString([In] string TextID, [In] params string[] AStrings)
        {
            int j;
            int k;
            try
            {
                // Only the first matching line is removed before the new one is added.
                for (j = 0; j <= FStrings.Count - 1; j++)
                {
                    if (Sys.Pos(TextID + Sys.CharToString((char) FLangDelim), FStrings.get_Strings(j)) == 1)
                    {
                        FStrings.Delete(j);
                        break;
                    }
                }
                string str = TextID + Sys.CharToString((char) FLangDelim);
                int count = (AStrings != null) ? AStrings.Length : 0;
                for (k = 0; k <= count - 1; k++)
                {
                    if ((k + 1) > FNumLang)
                    {
                        break;
                    }
                    // With FStoreAsUTF8 each value is converted to UTF-8 using the charset of its
                    // 1-based language, k+1.
                    if (FStoreAsUTF8)
                    {
                        AnsiString ansiText = new AnsiString();
                        ansiText.Data = Sys.ToAnsiText(AStrings[k]);
                        str = str + raltaLia.Units.raltaLia.siAnsiToUTF8(ansiText, (byte) GetCharsetForLanguage(k + 1)) + Sys.CharToString((char) FLangDelim);
                    }
                    else
                    {
                        str = str + AStrings[k] + Sys.CharToString((char) FLangDelim);
                    }
                }
                // Pads the languages without a value, so the line always holds TextID and
                // FNumLang+1 delimiters. Example: FNumLang 3 and one value run k from 0 to 1,
                // adding two delimiters after "ID|Hello|" to give "ID|Hello|||".
                for (k = count - 1; k <= FNumLang - 2; k++)
                {
                    str = str + Sys.CharToString((char) FLangDelim);
                }
                FStrings.Add(str);
                // The collection item gets the values one per line, after the identifier prefix is
                // stripped and each FLangDelim is turned into a line break; the collection is then
                // sorted again.
                TsiStringsCollectionItem collItem = FStringsColl.Add(TextID);
                string str2 = TextID + Sys.CharToString((char) FLangDelim);
                Sys.Delete(ref str, 1, str2.Length);
                str = raltaLia.Units.raltaLia.ReplaceStr(str, Sys.CharToString((char) FLangDelim), "\r\n", true);
                collItem.Values.Text = str;
                FStringsColl.Sort(false);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes only the first line whose identifier is TextID and returns whether one was
        /// found; FStringsColl is left unchanged.
        /// </summary>
        public bool DeleteString([In] string TextID)
        {
            int j;
            bool flag = false;
            for (j = 0; j <= FStrings.Count - 1; j++)
            {
                if (Sys.Pos(TextID + Sys.CharToString((char) FLangDelim), FStrings.get_Strings(j)) == 1)
                {
                    FStrings.Delete(j);
                    flag = true;
                    break;
                }
            }
            return flag;
        }
    }
}
