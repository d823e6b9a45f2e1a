/*
 * Reads and writes the component's translation lists as INI-style text through streams and files,
 * and also loads them from binary files. Each save parses the stream's existing text into a
 * TsiMemIniFile, rewrites only the section for one TStringsType, and writes all the text back, so
 * other sections survive. The "All" methods step through every TStringsType from stCaptions up to,
 * but not including, stProperties, and then handle the "Extended" section. FDontChange is set
 * during batch loads and merges so that the per-type calls skip DelOldNames, UpdateStrCollections
 * and ChangeLanguage, which the batch runs itself at the end.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using MemIni;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace raltaLia {
  [TUnitName("raltaLia")]
  public partial class TsiCustomLang : Component, IDisposable, IComponentEvents, IPersistent
  {
    private const ushort FileModeOpenReadShared = 0x0040;
    private const ushort FileModeOpenReadWrite = 0x0002;
    private const ushort FileModeCreate = 0xFFFF;

    /// <summary>
    /// Returns -1 when the type has no list, otherwise the number of entries written. The stream is
    /// read from its current position, and its section is then rewritten unless DoNotEmptyStream
    /// keeps the old bytes.
    /// </summary>
    public virtual int SaveToStream(TStringsType PropType, TStream AStream, [In] string Delimiter)
    {
      int result;
      int i;
      var FileNames = raltaLia.Units.raltaLia.IniNames[(int)PropType];
      var Lst = GetPropListByType(PropType);
      result = -1;
      if (Lst == null) return result;
      var tempPropList = Lst;
      var LangDelim = ((char)FLangDelim).ToString();
      var PropList = new TStringList();
      var IniFile = new TsiMemIniFile("");
      try {
        PropList.LoadFromStream(AStream);
        IniFile.SetStrings(PropList);
        PropList.Clear();
        IniFile.WriteString("OPTIONS", "DELIMITER", Delimiter);
        IniFile.WriteBool("OPTIONS", "IsUTF8File", StoreAsUTF8);
        // The language-name section is erased and rebuilt, so it always lists exactly FNumLang
        // names.
        IniFile.EraseSection("Language names - for internal use only!");
        for (i = 1; i <= FNumLang; i++) {
          string LangName;
          if (FLangNames.Count >= i) LangName = FLangNames[i - 1];
          else LangName = "";
          // A missing or empty name becomes a numbered placeholder, e.g. the third language with
          // no name is written as "Language N3".
          if (string.IsNullOrEmpty(LangName)) LangName = "Language N" + SysUtils.IntToStr(i);
          IniFile.WriteString("Language names - for internal use only!", "Language_" + SysUtils.IntToStr(i), LangName);
        }

        IniFile.EraseSection("Language names - for intenal use only!");
        string line;
        string prefix;
        for (i = 0; i < tempPropList.Count; i++) {
          line = tempPropList[i];
          // Pos is 1-based. With FLangDelim '|' and the entry "Btn.Caption|OK|Ja", delimPos is 12,
          // so prefix is "Btn.Caption" and Substring(12) leaves "OK|Ja".
          var delimPos = Borland.Delphi.Units.System.Pos(LangDelim, line);
          prefix = delimPos > 1 ? line.Substring(0, delimPos - 1) : "";
          // For collection and list/tree item keys, every '[' becomes '-' and every ']' becomes
          // '+', so the key text holds no bracket characters.
          if (PropType == TStringsType.stCollections || PropType == TStringsType.stListView_TreeView_Items)
            prefix = prefix.Replace('[', '-').Replace(']', '+');

          if (delimPos > 0) line = line.Substring(delimPos);
          // The in-memory language delimiter is swapped for the caller's Delimiter, and newlines
          // are encoded so that each value fits on one INI line.
          line = raltaLia.Units.raltaLia.ReplaceStr(line, LangDelim, Delimiter, true);
          line = raltaLia.Units.raltaLia.siSafeEncodeNewLines(line);
          // Keys have the form "<owner class name>.<prefix>", which lets several owners share one
          // file.
          IniFile.WriteString(FileNames, TObjectHelper.ClassName(TComponentHelper.get_Owner(this)) + "." + prefix, line);
        }

        IniFile.GetStrings(PropList);
        // A blank first line is inserted whenever the text does not already start with one.
        if (PropList.Count > 0 && !string.IsNullOrEmpty(PropList[0]))
          PropList.Insert(0, "");
        // Starts on the line after this type's section header; IndexOf returns -1 when the header
        // is absent, so i becomes 0.
        i = PropList.IndexOf("[" + FileNames + "]") + 1;
        while (i < (PropList.Count - 1)) {
          var OwnerPrefix = TComponentHelper.get_Name(TComponentHelper.get_Owner(this)) + ".";
          // Lines that start with the owner's Name and a dot are deleted, and i is stepped back so
          // the line that moves up is checked next; the scan ends at the next section header.
          if (Borland.Delphi.Units.System.Pos(OwnerPrefix, PropList[i]) == 1) {
            PropList.Delete(i);
            i--;
          } else if (!string.IsNullOrEmpty(PropList[i]) && (PropList[i])[0] == '[') {
            break;
          }

          i++;
        }

        if (!DoNotEmptyStream) {
          AStream.Size = 0L;
          AStream.Position = 0L;
        }

        PropList.SaveToStream(AStream);
        result = tempPropList.Count;
      }
      finally {
        PropList.Free();
        IniFile.Free();
      }

      return result;
    }

    /// <summary>
    /// Batch load: each type is loaded and cleaned, then the Extended section, then string
    /// collections are refreshed, and the language is applied unless DontChangeLang is set.
    /// </summary>
    public virtual void LoadAllFromStream(TStream AStream, bool CanRewrite, [In] [DefaultParameterValue(false)] bool DontChangeLang)
    {
      FDontChange = true;
      var Typ = TStringsType.stCaptions;
      var DelIniOn = false;
      // When no global INI exists, one is created from the whole stream for the length of this
      // call, so LoadExtendedFromStream reads that shared copy instead of parsing the stream
      // again. It is freed only if this call created it.
      if (MemIni.Units.MemIni.siGlobalMemIniFile == null) {
        DelIniOn = true;
        MemIni.Units.MemIni.siGlobalMemIniFile = new TsiMemIniFile("");
        AStream.Position = 0L;
        MemIni.Units.MemIni.siGlobalMemIniFile.LoadFromStream(AStream);
      }

      try {
        do {
          // Old names are pruned only for types that loaded at least one entry.
          if (LoadFromStream(Typ, AStream, CanRewrite) > 0) {
            var PropList = GetPropListByType(Typ);
            if (PropList != null) DelOldNames(PropList, Typ);
          }

          // Relies on the enum order: every value from stCaptions to just before stProperties is
          // visited.
          Typ++;
        } while (Typ != TStringsType.stProperties);

        LoadExtendedFromStream(AStream, CanRewrite);
      }
      finally {
        if (DelIniOn) {
          MemIni.Units.MemIni.siGlobalMemIniFile.Free();
          MemIni.Units.MemIni.siGlobalMemIniFile = null;
        }
      }

      UpdateStrCollections();
      if (!DontChangeLang) ChangeLanguage();
      FDontChange = false;
    }

    /// <summary>
    /// Every type is written into one memory stream, each pass rewinding it so SaveToStream
    /// re-reads the text built so far and adds its own section. The result is then appended at
    /// AStream's current position.
    /// </summary>
    public virtual void SaveAllToStream(TStream AStream, [In] string Delimiter)
    {
      var Typ = TStringsType.stCaptions;
      var TempStream = new TMemoryStream();
      try {
        do {
          TempStream.Position = 0L;
          SaveToStream(Typ, TempStream, Delimiter);
          Typ++;
        } while (Typ != TStringsType.stProperties);

        SaveExtendedToStream(TempStream, Delimiter);
        TempStream.Position = 0L;
        AStream.CopyFrom(TempStream, TempStream.Size);
      }
      finally {
        TempStream.Free();
      }
    }

    /// <summary>
    /// With CanRewrite, existing extended items are cleared first; otherwise matching identifiers
    /// are overwritten and new ones added.
    /// </summary>
    public void LoadExtendedFromStream([In] TStream AStream, [In] bool CanRewrite)
    {
      TsiExtendedItem newItem;
      if (CanRewrite) FExtendedTranslations.Clear();
      var PropList = new TStringList();
      int i;
      bool IsNew;
      int ownerLen;
      string Del;
      string kk;
      string ValName;
      TsiMemIniFile ini;
      if (MemIni.Units.MemIni.siGlobalMemIniFile == null)
        ini = new TsiMemIniFile("");
      else ini = MemIni.Units.MemIni.siGlobalMemIniFile;
      try {
        // The stream is parsed only when no global INI is shared, which mirrors how ini was chosen
        // above.
        if (MemIni.Units.MemIni.siGlobalMemIniFile == null) {
          AStream.Position = 0L;
          PropList.LoadFromStream(AStream);
          ini.SetStrings(PropList);
          PropList.Clear();
        }

        // If the file has no Delimiter option, "~!@#" is used to split the stored values.
        Del = ini.ReadString("Options", "Delimiter", "~!@#");
        ini.ReadSection("Extended", PropList);
        kk = TObjectHelper.ClassName(TComponentHelper.get_Owner(this));
        ownerLen = kk == null ? 0 : kk.Length;
        for (i = 0; i < PropList.Count; i++) {
          if (Borland.Delphi.Units.System.Pos(kk + ".", PropList[i]) == 1) {
            // "_TypeKind" is 9 characters, so this skips keys whose first "_TypeKind" ends the
            // key; e.g. "TForm1.Cap_TypeKind" has length 19 and Pos 11 = 19 - 9 + 1.
            if (Borland.Delphi.Units.System.Pos("_TypeKind", PropList[i]) != PropList[i].Length - 9 + 1) {
              // Removes the owner class name and its dot, leaving the identifier.
              ValName = PropList[i].Substring(ownerLen + 1);
              IsNew = false;
              newItem = FExtendedTranslations.Find(ValName);
              if (newItem == null) {
                newItem = FExtendedTranslations.Add();
                newItem.Identifier = ValName;
                IsNew = true;
              }

              newItem.Values = raltaLia.Units.raltaLia.ReplaceStr(ini.ReadString("Extended", PropList[i], ""), Del, ((char)FLangDelim).ToString(), true);
              newItem.Values = raltaLia.Units.raltaLia.siSafeDecodeNewLines(newItem.Values);
              // The property type is resolved from the identifier path only for newly added items;
              // existing items keep their type.
              if (IsNew) newItem.PropertyType = GetPropTypeByPath(newItem.Identifier);
            }
          }
        }
      }
      finally {
        // Only a privately created ini is freed, never the shared global one.
        if (MemIni.Units.MemIni.siGlobalMemIniFile == null) ini.Free();
        PropList.Free();
      }
    }

    /// <summary>
    /// Rewrites the Options delimiter, the language names and one value plus one "_TypeKind" entry
    /// per extended item, keeping other sections. The stream is read from the start and then
    /// truncated before the new text is written.
    /// </summary>
    public void SaveExtendedToStream([In] TStream AStream, [In] string Delimiter)
    {
      int i;
      TsiMemIniFile ini;
      string st;
      var PropList = new TStringList();
      ini = new TsiMemIniFile("");
      try {
        AStream.Position = 0L;
        PropList.LoadFromStream(AStream);
        ini.SetStrings(PropList);
        PropList.Clear();
        ini.WriteString("Options", "Delimiter", Delimiter);
        ini.EraseSection("Language names - for internal use only!");
        for (i = 1; i <= FNumLang; i++) {
          if (FLangNames.Count >= i) st = FLangNames[i - 1];
          else st = "";
          if (string.IsNullOrEmpty(st)) st = "Language N" + SysUtils.IntToStr(i);
          ini.WriteString("Language names - for internal use only!", "Language_" + SysUtils.IntToStr(i), st);
        }

        for (i = 0; i < FExtendedTranslations.Count; i++) {
          st = FExtendedTranslations[i].Values;
          st = raltaLia.Units.raltaLia.ReplaceStr(st, ((char)FLangDelim).ToString(), Delimiter, true);
          st = raltaLia.Units.raltaLia.siSafeEncodeNewLines(st);
          ini.WriteString("Extended", TObjectHelper.ClassName(TComponentHelper.get_Owner(this)) + "." + FExtendedTranslations[i].Identifier, st);
          // The type kind is stored by its enum name, taken from the item's PropertyType.
          ini.WriteString("Extended", TObjectHelper.ClassName(TComponentHelper.get_Owner(this)) + "." + FExtendedTranslations[i].Identifier + "_TypeKind", TypInfo.GetEnumName(typeof(TTypeKind), (int)FExtendedTranslations[i].PropertyType));
        }

        ini.GetStrings(PropList);
        if (PropList.Count > 0 && !string.IsNullOrEmpty(PropList[0]))
          PropList.Insert(0, "");
        AStream.Size = 0L;
        PropList.SaveToStream(AStream);
      }
      finally {
        ini.Free();
        PropList.Free();
      }
    }

    /// <summary>
    /// Loads the stream over the current list and then re-adds each saved entry whose key text is
    /// no longer present, so entries from the stream win and old-only entries are kept. On an
    /// exception the list is restored from the snapshot and false is returned; false is also
    /// returned when the type has no list.
    /// </summary>
    public virtual bool MergeFromStream([In] TStringsType PropType, [In] TStream AStream)
    {
      bool result;
      var PropListSave = new TStringList();
      result = false;
      try {
        if (GetPropListByType(PropType) == null) return result;

        PropListSave.Assign(GetPropListByType(PropType));
        try {
          var DoNotChangeOld = FDontChange;
          // FDontChange is forced on for the load, so any cleanup inside it is suppressed until
          // the merge below finishes.
          FDontChange = true;
          LoadFromStream(PropType, AStream, true);
          FDontChange = DoNotChangeOld;
          for (var j = 0; j < PropListSave.Count; j++) {
            var CurrentList = GetPropListByType(PropType);
            if (!ContainsEntryText(this, ExtractKeyText(this, PropListSave[j]), CurrentList))
              GetPropListByType(PropType).Add(PropListSave[j]);
          }
        }
        catch (Exception) {
          GetPropListByType(PropType).Assign(PropListSave);
          return result;
        }

        // Cleanup and language refresh run only when no batch has set FDontChange;
        // MergeAllFromStreamDNC does its own.
        if (!FDontChange) {
          var PropList = GetPropListByType(PropType);
          if (PropList != null) DelOldNames(PropList, PropType);
          if (PropType == TStringsType.stStrings) UpdateStrCollections();
          ChangeLanguage();
        }
      }
      finally {
        PropListSave.Free();
      }

      result = true;
      return result;
    }

    /// <summary>
    /// Merges all types without refreshing per type, then applies the current language once.
    /// </summary>
    public virtual bool MergeAllFromStream(TStream AStream)
    {
      bool result = true;
      MergeAllFromStreamDNC(AStream);
      ChangeLanguage();
      return result;
    }

    /// <summary>
    /// Stops at the first type whose merge fails and returns false; later types are not merged.
    /// </summary>
    public virtual bool MergeAllFromStreamDNC(TStream AStream)
    {
      bool result;
      var Typ = TStringsType.stCaptions;
      TStrings PropList;
      result = true;
      FDontChange = true;
      do {
        if (!MergeFromStream(Typ, AStream)) {
          result = false;
          return result;
        }

        PropList = GetPropListByType(Typ);
        if (PropList != null) DelOldNames(PropList, Typ);
        Typ++;
      } while (Typ != TStringsType.stProperties);

      UpdateStrCollections();
      FDontChange = false;
      return result;
    }

    /// <summary>
    /// Returns -1 when the file does not exist, otherwise the result of LoadFromStream.
    /// </summary>
    public virtual int LoadFromFile(TStringsType PropType, [In] string AFileName,
      bool CanRewrite)
    {
      int result;
      result = -1;
      if (SysUtils.FileExists(AFileName)) {
        var fs = new TFileStream(AFileName, FileModeOpenReadShared);
        try {
          result = LoadFromStream(PropType, fs, CanRewrite);
        }
        finally {
          fs.Free();
        }
      }

      return result;
    }

    /// <summary>
    /// An existing file is opened for read-write so SaveToStream can keep its other sections;
    /// otherwise the file is created.
    /// </summary>
    public virtual int SaveToFile(TStringsType PropType, [In] string AFileName, [In] string Delimiter)
    {
      TFileStream fs;
      if (SysUtils.FileExists(AFileName)) {
        fs = new TFileStream(AFileName, FileModeOpenReadWrite);
      }
      else {
        fs = new TFileStream(AFileName, FileModeCreate);
      }

      try {
        return SaveToStream(PropType, fs, Delimiter);
      }
      finally {
        fs.Free();
      }
    }

    public virtual void LoadAllFromFile([In] string AFileName, bool CanRewrite)
    {
      if (SysUtils.FileExists(AFileName)) {
        var fs = new TFileStream(AFileName, FileModeOpenReadShared);
        try {
          LoadAllFromStream(fs, CanRewrite, false);
        }
        finally {
          fs.Free();
        }
      }
    }

    /// <summary>
    /// Each type reopens the file and merges its own section into it, followed by the Extended
    /// section.
    /// </summary>
    public virtual void SaveAllToFile([In] string AFileName, [In] string Delimiter)
    {
      var Typ = TStringsType.stCaptions;
      do {
        SaveToFile(Typ, AFileName, Delimiter);
        Typ++;
      } while (Typ != TStringsType.stProperties);

      SaveExtendedToFile(AFileName, Delimiter);
    }

    public virtual int LoadStringsFromFile([In] string AFileName,
      bool CanRewrite)
    {
      int result;
      result = LoadFromFile(TStringsType.stStrings, AFileName, CanRewrite);
      return result;
    }

    public virtual int SaveStringsToFile([In] string AFileName, [In] string Delimiter)
    {
      int result;
      result = SaveToFile(TStringsType.stStrings, AFileName, Delimiter);
      return result;
    }

    /// <summary>
    /// Returns false if the file is missing, true with no change if the type has no list, and false
    /// if loading throws, in which case the list is restored. Binary files are loaded through
    /// TSIBFileManager and text files through LoadFromFile. Saved entries are re-added by key name,
    /// not key text as in MergeFromStream.
    /// </summary>
    public virtual bool MergeFromFile([In] TStringsType PropType, [In] string AFileName)
    {
      bool result;
      TStrings PropList;
      int i;
      TStringList PropListSave;
      var BinaryFile = false;
      result = false;
      if (SysUtils.FileExists(AFileName)) {
        BinaryFile = raltaLia.Units.raltaLia.siIsBinaryFile(AFileName);
        PropListSave = new TStringList();
        var FileLangNames = new TStringList();
        try {
          PropList = GetPropListByType(PropType);
          if (PropList == null) {
            result = true;
            return result;
          }

          PropListSave.Assign(PropList);
          try {
            var DoNotChangeOld = FDontChange;
            FDontChange = true;
            GetLanguageNamesFromFile(AFileName, FileLangNames);
            if (!BinaryFile)
              LoadFromFile(PropType, AFileName, true);
            else LoadPropFromBinaryFile(PropType, AFileName);
            // When the file's language names differ from the component's, the language columns of
            // the loaded list are reordered to match FLangNames, and languages the component lacks
            // are removed. Column numbers passed on are 1-based.
            if (!SysUtils.SameText(SysUtils.Trim(FileLangNames.Text), SysUtils.Trim(FLangNames.Text))) {
              for (i = FileLangNames.Count - 1; i >= 0; i--) {
                var newPos = FLangNames.IndexOf(FileLangNames[i]);
                if (newPos != i) {
                  if (newPos == -1) {
                    raltaLia.Units.raltaLia.siRemoveLanguageInList(PropList, i + 1, FLangDelim);
                    FileLangNames.Delete(i);
                  }
                  else {
                    raltaLia.Units.raltaLia.siMoveLanguageInList(PropList, i + 1, newPos + 1, FLangDelim);
                    if (newPos < FileLangNames.Count) FileLangNames.Move(i, newPos);
                    // After a move to an earlier slot, i is raised so the loop re-checks the slot
                    // that now holds a shifted name. With file [A,B] and component [B,A]: at i=1,
                    // B moves to column 1, the list becomes [B,A] and i becomes 2; the loop then
                    // checks i=1 (A) and i=0 (B), and both match.
                    if (newPos < i) i++;
                  }
                }
              }
            }

            FDontChange = DoNotChangeOld;
            for (var j = 0; j < PropListSave.Count; j++) {
              if (!ContainsEntryName(this, ExtractKeyName(this, PropListSave[j]), PropList))
                PropList.Add(PropListSave[j]);
            }
          }
          catch (Exception) {
            PropList.Assign(PropListSave);
            return result;
          }

          if (!FDontChange) {
            PropList = GetPropListByType(PropType);
            if (PropList != null) DelOldNames(PropList, PropType);
            if (PropType == TStringsType.stStrings) UpdateStrCollections();
            ChangeLanguage();
          }
        }
        finally {
          FileLangNames.Free();
          PropListSave.Free();
        }

        result = true;
      }

      return result;
    }

    public virtual bool MergeAllFromFile([In] string AFileName)
    {
      bool result = MergeAllFromFileDNC(AFileName);
      ChangeLanguage();
      return result;
    }

    /// <summary>
    /// Batch load from one file without applying the language; the caller must call ChangeLanguage.
    /// </summary>
    public virtual void LoadAllFromFileDNC([In] string AFileName, bool CanRewrite)
    {
      FDontChange = true;
      var Typ = TStringsType.stCaptions;
      do {
        LoadFromFile(Typ, AFileName, CanRewrite);
        var PropList = GetPropListByType(Typ);
        if (PropList != null) DelOldNames(PropList, Typ);
        Typ++;
      } while (Typ != TStringsType.stProperties);

      LoadExtendedFromFile(AFileName, CanRewrite);
      UpdateStrCollections();
      FDontChange = false;
    }

    public virtual bool MergeAllFromFileDNC([In] string AFileName)
    {
      bool result;
      var Typ = TStringsType.stCaptions;
      TStrings PropList;
      result = true;
      FDontChange = true;
      do {
        if (!MergeFromFile(Typ, AFileName)) {
          result = false;
          return result;
        }

        PropList = GetPropListByType(Typ);
        if (PropList != null) DelOldNames(PropList, Typ);
        Typ++;
      } while (Typ != TStringsType.stProperties);

      UpdateStrCollections();
      FDontChange = false;
      return result;
    }

    /// <summary>
    /// Loads one type from a binary file for the owner's class and refreshes string collections
    /// when stStrings was loaded.
    /// </summary>
    public void LoadPropFromBinaryFile(TStringsType PropType, [In] string FileName)
    {
      var SIB = new TSIBFileManager();
      try {
        SIB.LoadPropFromFile(PropType, FileName, this, TObjectHelper.ClassName(TComponentHelper.get_Owner(this)));
        if (PropType == TStringsType.stStrings) UpdateStrCollections();
      }
      finally {
        SIB.Free();
      }
    }

    /// <summary>
    /// Does nothing without an owner. The dispatcher's own manager is reused when its file name
    /// matches this one; otherwise a temporary manager is created and freed.
    /// </summary>
    public void LoadAllFromBinaryFile([In] string FileName)
    {
      if (TComponentHelper.get_Owner(this) != null) {
        if (FLangDispatcher != null && FLangDispatcher.FSIBManager != null &&
            raltaLia.Units.raltaLia.siCompareText(FLangDispatcher.FileName, FileName) == 0) {
          FLangDispatcher.FSIBManager.LoadFromFile(this, TObjectHelper.ClassName(TComponentHelper.get_Owner(this)), FileName);
        }
        else {
          var SIB = new TSIBFileManager();
          try {
            SIB.LoadFromFile(this, TObjectHelper.ClassName(TComponentHelper.get_Owner(this)), FileName);
          }
          finally {
            SIB.Free();
          }
        }

        UpdateStrCollections();
        ChangeLanguage();
      }
    }

    /// <summary>
    /// Same as the file version, but always uses a temporary manager and reads from the stream at
    /// its current position.
    /// </summary>
    public void LoadAllFromBinaryStream(TStream AStream)
    {
      if (TComponentHelper.get_Owner(this) != null) {
        var SIB = new TSIBFileManager();
        try {
          SIB.LoadFromStream(this, TObjectHelper.ClassName(TComponentHelper.get_Owner(this)), AStream);
        }
        finally {
          SIB.Free();
        }

        UpdateStrCollections();
        ChangeLanguage();
      }
    }
  }
}
