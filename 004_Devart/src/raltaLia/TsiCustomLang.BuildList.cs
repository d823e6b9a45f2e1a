/*
 * Rebuilds this component's translation tables from its owner and the owner's components.
 * BuildList first handles the owner's own Caption, Hint and Font. For each, it keys the first
 * entry of FCaptions, FHints, FFonts and FCharSets by the owner's class name, or inserts a new
 * first entry when none matches. It then writes the owner's current value through
 * ReplaceStringValue and raises FOnDFMDataChangedEvent when that value differs from the FActLang
 * column. After that it prunes and recollects every string category through DelOldNames and
 * CollectStrings, using FTmpStrings as a scratch list that exists only during the call.
 */
using Borland.Delphi.Units;
using Borland.Delphi.Exceptions;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl.Designintf;
using Borland.Vcl;
using Borland.Vcl.Design.Designeditors;
using Borland.Vcl.Design.Datasetdesigner;
using Borland.Vcl.Stdctrls;
using Borland.Vcl.Stdvcl;
using Borland.Vcl.Comctrls;
using Borland.Vcl.Units.Davclasses;
using MemIni.Units;
using raltaLia;
using raltaLia.Units;

namespace raltaLia
{
  [Borland.Delphi.TUnitName("raltaLia")]
  public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IComponentEvents, Borland.Vcl.IPersistent
  {
        /// <summary>
        /// The VCL owner of this component, read through TComponentHelper; BuildList does nothing
        /// while it is null.
        /// </summary>
        private System.ComponentModel.Component Owner
        {
          get { return Borland.Vcl.TComponentHelper.get_Owner(this); }
        }

        /// <summary>
        /// Brings the string lists in line with the owner form's current state. Any exception
        /// raised inside the pass ends the remaining steps and is discarded, so a caller never sees
        /// it.
        /// </summary>
        public virtual void BuildList()
        {
          int i = 0;
          bool wasRaiseExc = false;
          int j = 0;
          int limit = 0;
          string aStr = null;
          string shortName = null;
          // Skipped while FSIBLoading is set, and when there is no owner whose properties could be
          // read.
          if (!FSIBLoading && Owner != null)
          {
            // FRaiseExc is saved here and forced off for the pass; it is restored after the try
            // block, whether or not an exception was caught.
            wasRaiseExc = FRaiseExc;
            try
            {
              FRaiseExc = false;
              // Only a Caption of a string type is handled; the owner's own entry is kept at index
              // 0 of FCaptions.
              if (ObjectHasProperty(Owner, "Caption", "", (Borland.Vcl.TTypeKinds)raltaLia.Units.raltaLia.tkStrings))
              {
                // A "ClassName.Caption" item in FSmartProps means the caption is handled by
                // RemoveSmartExcl instead of being tracked here.
                if (FSmartProps.IndexOf(Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + ".Caption") >= 0)
                  this.RemoveSmartExcl(FCaptions, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()), "Caption", TStringsType.stCaptions);
                else
                {
                  // Excluding "Caption" through FExProps, or turning TranslateOwner off, leaves
                  // the owner's caption out of FCaptions.
                  if (FExProps.IndexOf("Caption") < 0 && TranslateOwner)
                  {
                    aStr = GetObjectStrProperty(Owner, "Caption");
                    // With FAutoSkipEmpties set, an empty caption is not recorded.
                    if (!FAutoSkipEmpties || Borland.Delphi.Units.System.CompareStr(aStr, "") != 0)
                    {
                      // Nothing is recorded when IsSameAsAction reports a match for the caption
                      // category.
                      if (!this.IsSameAsAction(Owner, TStringsType.stCaptions))
                      {
                        // The new entry has the form ClassName, delimiter, caption, delimiter. The
                        // loop below then appends FNumLang - 1 more delimiters. For example, with
                        // FNumLang = 3 the loop runs for i = 2 and 3, giving "TForm1|Hello|||"
                        // when the delimiter is '|'. With FNumLang of 1 or less, no delimiters are
                        // added.
                        aStr = Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Chr(FLangDelim) + aStr + Borland.Delphi.Units.System.Chr(FLangDelim);
                        i = 2;
                        j = FNumLang;
                        if (j >= i)
                        {
                          j = j + 1;
                          do
                          {
                            aStr = aStr + Borland.Delphi.Units.System.Chr(FLangDelim);
                            i = i + 1;
                          }
                          while (i != j);
                        }
                        // The next steps re-key an existing first entry, so that an entry saved
                        // under the owner's component name, or under another key, is moved to the
                        // current class name.
                        if (FCaptions.Count > 0)
                        {
                          // Takes the key, which is the text before the first delimiter of entry
                          // 0.
                          shortName = Borland.Delphi.Units.System.Copy(FCaptions.get_Strings(0), 1, Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FCaptions.get_Strings(0)) - 1);
                          // The key is neither the class name nor the component name, so the entry
                          // is checked by its content instead.
                          if (Borland.Delphi.Units.System.CompareStr(shortName, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType())) != 0 && Borland.Delphi.Units.System.CompareStr(shortName, Borland.Vcl.TComponentHelper.get_Name(Owner)) != 0)
                          {
                            // The column ExtractTranslation returns for index 1 is compared with
                            // the live caption. When they are equal and not empty, the entry is
                            // taken to belong to the owner. Copy from the delimiter position with
                            // Int32.MaxValue keeps everything from the first delimiter to the end,
                            // so only the key is replaced.
                            shortName = MemIni.Units.MemIni.ExtractTranslation(FCaptions.get_Strings(0), FLangDelim, 1);
                            if (Borland.Delphi.Units.System.CompareStr(shortName, GetObjectStrProperty(Owner, "Caption")) == 0 && Borland.Delphi.Units.System.CompareStr(shortName, "") != 0)
                              FCaptions.set_Strings(0, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Copy(FCaptions.get_Strings(0), Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FCaptions.get_Strings(0)), 2147483647));
                          }
                          // A key equal to the owner's component name is replaced by the class
                          // name, keeping all value columns.
                          if (Borland.Delphi.Units.System.CompareStr(shortName, Borland.Vcl.TComponentHelper.get_Name(Owner)) == 0)
                            FCaptions.set_Strings(0, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Copy(FCaptions.get_Strings(0), Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FCaptions.get_Strings(0)), 2147483647));
                        }
                        // Pos returns 0 when the class name is not found anywhere in entry 0. If
                        // the component name is not found there either, the new entry is inserted
                        // at index 0 so the owner's entry always comes first.
                        if (FCaptions.Count > 0 && Borland.Delphi.Units.System.Pos(Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()), FCaptions.get_Strings(0)) == 0)
                        {
                          Borland.Delphi.AnsiString ownerName;
                          ownerName.Data = Borland.Delphi.Units.System.ToAnsiText(Borland.Vcl.TComponentHelper.get_Name(Owner));
                          Borland.Delphi.AnsiString firstEntry;
                          firstEntry.Data = Borland.Delphi.Units.System.ToAnsiText(FCaptions.get_Strings(0));
                          // The search uses the ANSI-converted forms of the owner name and of
                          // entry 0.
                          if (Borland.Delphi.Units.System.Pos(ownerName, firstEntry) == 0)
                            FCaptions.Insert(0, aStr);
                        }
                        // An empty list simply receives the new entry.
                        if (FCaptions.Count == 0)
                          FCaptions.Add(aStr);
                        aStr = GetObjectStrProperty(Owner, "Caption");
                        // The live caption is compared with the FActLang column of entry 0. When
                        // they differ, ReplaceStringValue writes the live value into that column
                        // and listeners are told that the form data changed.
                        shortName = MemIni.Units.MemIni.ExtractTranslation(FCaptions.get_Strings(0), FLangDelim, FActLang);
                        if (Borland.Delphi.Units.System.CompareStr(aStr, shortName) != 0)
                        {
                          this.ReplaceStringValue(FCaptions, aStr, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()), FActLang);
                          if (FOnDFMDataChangedEvent != null)
                            FOnDFMDataChangedEvent(this);
                        }
                      }
                    }
                  }
                }
              }
              // Same handling for the owner's Hint against FHints: smart-property removal,
              // exclusion checks, the empty-skip rule and the IsSameAsAction check.
              if (ObjectHasProperty(Owner, "Hint", "", (Borland.Vcl.TTypeKinds)raltaLia.Units.raltaLia.tkStrings))
              {
                if (FSmartProps.IndexOf(Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + ".Hint") >= 0)
                  this.RemoveSmartExcl(FHints, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()), "Hint", TStringsType.stHints);
                else
                {
                  if (FExProps.IndexOf("Hint") < 0 && TranslateOwner)
                  {
                    aStr = GetObjectStrProperty(Owner, "Hint");
                    if (!FAutoSkipEmpties || Borland.Delphi.Units.System.CompareStr(aStr, "") != 0)
                    {
                      if (!this.IsSameAsAction(Owner, TStringsType.stHints))
                      {
                        // The hint entry is ClassName, delimiter, hint, delimiter; unlike the
                        // caption and font entries, no per-language delimiters are appended.
                        aStr = Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Chr(FLangDelim) + aStr + Borland.Delphi.Units.System.Chr(FLangDelim);
                        // Re-keys FHints[0] under the class name by the same rules used for
                        // FCaptions.
                        if (FHints.Count > 0)
                        {
                          shortName = Borland.Delphi.Units.System.Copy(FHints.get_Strings(0), 1, Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FHints.get_Strings(0)) - 1);
                          if (Borland.Delphi.Units.System.CompareStr(shortName, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType())) != 0 && Borland.Delphi.Units.System.CompareStr(shortName, Borland.Vcl.TComponentHelper.get_Name(Owner)) != 0)
                          {
                            shortName = MemIni.Units.MemIni.ExtractTranslation(FHints.get_Strings(0), FLangDelim, 1);
                            if (Borland.Delphi.Units.System.CompareStr(shortName, GetObjectStrProperty(Owner, "Hint")) == 0 && Borland.Delphi.Units.System.CompareStr(shortName, "") != 0)
                              FHints.set_Strings(0, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Copy(FHints.get_Strings(0), Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FHints.get_Strings(0)), 2147483647));
                          }
                          if (Borland.Delphi.Units.System.CompareStr(shortName, Borland.Vcl.TComponentHelper.get_Name(Owner)) == 0)
                            FHints.set_Strings(0, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Copy(FHints.get_Strings(0), Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FHints.get_Strings(0)), 2147483647));
                        }
                        // Inserts the new hint entry at index 0 only when neither the class name
                        // nor the component name appears in the current first entry.
                        if (FHints.Count > 0 && Borland.Delphi.Units.System.Pos(Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()), FHints.get_Strings(0)) == 0)
                        {
                          Borland.Delphi.AnsiString ownerName;
                          ownerName.Data = Borland.Delphi.Units.System.ToAnsiText(Borland.Vcl.TComponentHelper.get_Name(Owner));
                          Borland.Delphi.AnsiString firstEntry;
                          firstEntry.Data = Borland.Delphi.Units.System.ToAnsiText(FHints.get_Strings(0));
                          if (Borland.Delphi.Units.System.Pos(ownerName, firstEntry) == 0)
                            FHints.Insert(0, aStr);
                        }
                        if (FHints.Count == 0)
                          FHints.Add(aStr);
                        aStr = GetObjectStrProperty(Owner, "Hint");
                        // Syncs the FActLang column of FHints[0] with the live hint and raises the
                        // change event when they differ.
                        shortName = MemIni.Units.MemIni.ExtractTranslation(FHints.get_Strings(0), FLangDelim, FActLang);
                        if (Borland.Delphi.Units.System.CompareStr(aStr, shortName) != 0)
                        {
                          this.ReplaceStringValue(FHints, aStr, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()), FActLang);
                          if (FOnDFMDataChangedEvent != null)
                            FOnDFMDataChangedEvent(this);
                        }
                      }
                    }
                  }
                }
              }
              // Font handling requires a class-typed property named "Font" of type TFont. Fonts
              // and charsets are kept in parallel lists, each with the owner's entry first.
              if (ObjectHasProperty(Owner, "Font", "TFont", (Borland.Vcl.TTypeKinds)(1 << (int)Borland.Vcl.TTypeKind.tkClass)))
              {
                // A smart Font property removes the owner from both FFonts and FCharSets.
                if (FSmartProps.IndexOf(Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + ".Font") >= 0)
                {
                  this.RemoveSmartExcl(FFonts, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()), "Font", TStringsType.stFonts);
                  this.RemoveSmartExcl(FCharSets, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()), "Charset", TStringsType.stCharSets);
                }
                else
                {
                  if (FExProps.IndexOf("Font") < 0 && TranslateOwner)
                  {
                    // Re-keys FFonts[0]: an entry whose index-1 column equals the owner's current
                    // font name, or whose key equals the component name, gets the class name as
                    // its key.
                    if (FFonts.Count > 0)
                    {
                      shortName = Borland.Delphi.Units.System.Copy(FFonts.get_Strings(0), 1, Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FFonts.get_Strings(0)) - 1);
                      if (Borland.Delphi.Units.System.CompareStr(shortName, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType())) != 0 && Borland.Delphi.Units.System.CompareStr(shortName, Borland.Vcl.TComponentHelper.get_Name(Owner)) != 0)
                      {
                        shortName = MemIni.Units.MemIni.ExtractTranslation(FFonts.get_Strings(0), FLangDelim, 1);
                        if (Borland.Delphi.Units.System.CompareStr(shortName, GetObjectFontName(Owner)) == 0)
                          FFonts.set_Strings(0, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Copy(FFonts.get_Strings(0), Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FFonts.get_Strings(0)), 2147483647));
                      }
                      if (Borland.Delphi.Units.System.CompareStr(shortName, Borland.Vcl.TComponentHelper.get_Name(Owner)) == 0)
                        FFonts.set_Strings(0, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Copy(FFonts.get_Strings(0), Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FFonts.get_Strings(0)), 2147483647));
                    }
                    // FCharSets[0] is re-keyed the same way, but the comparison uses the charset's
                    // name rather than its numeric value.
                    if (FCharSets.Count > 0)
                    {
                      shortName = Borland.Delphi.Units.System.Copy(FCharSets.get_Strings(0), 1, Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FCharSets.get_Strings(0)) - 1);
                      if (Borland.Delphi.Units.System.CompareStr(shortName, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType())) != 0 && Borland.Delphi.Units.System.CompareStr(shortName, Borland.Vcl.TComponentHelper.get_Name(Owner)) != 0)
                      {
                        shortName = MemIni.Units.MemIni.ExtractTranslation(FCharSets.get_Strings(0), FLangDelim, 1);
                        byte fontCharSet = GetObjectFontCharset(Owner);
                        // Scans CHARSETVALS from index 0 to 18 and takes the CHARSETSTR name at
                        // the first matching index. When nothing matches, aStr keeps whatever it
                        // held before.
                        i = 1;
                        do
                        {
                          if (raltaLia.Units.raltaLia.CHARSETVALS[i - 1] == fontCharSet)
                          {
                            aStr = raltaLia.Units.raltaLia.CHARSETSTR[i - 1];
                            break;
                          }
                          i = i + 1;
                        }
                        while (i != 20);
                        if (Borland.Delphi.Units.System.CompareStr(shortName, aStr) == 0)
                          FCharSets.set_Strings(0, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Copy(FCharSets.get_Strings(0), Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FCharSets.get_Strings(0)), 2147483647));
                      }
                      if (Borland.Delphi.Units.System.CompareStr(shortName, Borland.Vcl.TComponentHelper.get_Name(Owner)) == 0)
                        FCharSets.set_Strings(0, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Copy(FCharSets.get_Strings(0), Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.Chr(FLangDelim), FCharSets.get_Strings(0)), 2147483647));
                    }
                    // Builds the charset entry for the owner, ClassName, delimiter, charset name,
                    // delimiter, padded like the caption entry. It is only built when "Charset" is
                    // not excluded in FExProps.
                    if (FExProps.IndexOf("Charset") < 0 && TranslateOwner)
                    {
                      byte fontCharSet = GetObjectFontCharset(Owner);
                      i = 1;
                      do
                      {
                        if (raltaLia.Units.raltaLia.CHARSETVALS[i - 1] == fontCharSet)
                        {
                          shortName = raltaLia.Units.raltaLia.CHARSETSTR[i - 1];
                          break;
                        }
                        i = i + 1;
                      }
                      while (i != 20);
                      // If the lookup above found no match, shortName still holds the value left
                      // by the re-keying steps.
                      shortName = Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Chr(FLangDelim) + shortName + Borland.Delphi.Units.System.Chr(FLangDelim);
                      i = 2;
                      j = FNumLang;
                      if (j >= i)
                      {
                        j = j + 1;
                        do
                        {
                          shortName = shortName + Borland.Delphi.Units.System.Chr(FLangDelim);
                          i = i + 1;
                        }
                        while (i != j);
                      }
                    }
                    // The font entry holds the owner's current font name and the same FNumLang - 1
                    // extra delimiters.
                    aStr = Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()) + Borland.Delphi.Units.System.Chr(FLangDelim) + GetObjectFontName(Owner) + Borland.Delphi.Units.System.Chr(FLangDelim);
                    i = 2;
                    limit = FNumLang;
                    if (limit >= i)
                    {
                      limit = limit + 1;
                      do
                      {
                        aStr = aStr + Borland.Delphi.Units.System.Chr(FLangDelim);
                        i = i + 1;
                      }
                      while (i != limit);
                    }
                    // When neither the class name nor the component name appears in FFonts[0], the
                    // new font entry goes to index 0. The charset entry is inserted alongside it
                    // so both lists keep the owner first.
                    if (FFonts.Count > 0 && Borland.Delphi.Units.System.Pos(Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()), FFonts.get_Strings(0)) == 0)
                    {
                      Borland.Delphi.AnsiString ownerName;
                      ownerName.Data = Borland.Delphi.Units.System.ToAnsiText(Borland.Vcl.TComponentHelper.get_Name(Owner));
                      Borland.Delphi.AnsiString firstEntry;
                      firstEntry.Data = Borland.Delphi.Units.System.ToAnsiText(FFonts.get_Strings(0));
                      if (Borland.Delphi.Units.System.Pos(ownerName, firstEntry) == 0)
                      {
                        FFonts.Insert(0, aStr);
                        if (FExProps.IndexOf("Charset") < 0)
                          FCharSets.Insert(0, shortName);
                      }
                    }
                    // An empty FFonts gets both the font and the charset entry. Otherwise an empty
                    // FCharSets still receives its charset entry, unless "Charset" is excluded.
                    if (FFonts.Count == 0)
                    {
                      FFonts.Add(aStr);
                      if (FExProps.IndexOf("Charset") < 0)
                        FCharSets.Add(shortName);
                    }
                    else
                    {
                      if (FCharSets.Count == 0 && FExProps.IndexOf("Charset") < 0)
                        FCharSets.Add(shortName);
                    }
                    // Only the font name is synced to the FActLang column here. The charset list
                    // is not updated with the live value at this step.
                    aStr = GetObjectFontName(Owner);
                    shortName = MemIni.Units.MemIni.ExtractTranslation(FFonts.get_Strings(0), FLangDelim, FActLang);
                    if (Borland.Delphi.Units.System.CompareStr(aStr, shortName) != 0)
                    {
                      this.ReplaceStringValue(FFonts, aStr, Borland.Delphi.Delphi._TObject.ClassName(Owner.GetType()), FActLang);
                      if (FOnDFMDataChangedEvent != null)
                        FOnDFMDataChangedEvent(this);
                    }
                  }
                }
              }
              // FTmpStrings is recreated as a fresh scratch list for the collection passes and
              // cleared after each category, so data from one category cannot leak into the next.
              if (FTmpStrings != null)
                FTmpStrings.Free();
              FTmpStrings = new Borland.Vcl.TStringList();
              // Each category not excluded through FExProps is pruned first with DelOldNames and
              // then refilled by CollectStrings, which walks this component's owned components.
              if (FExProps.IndexOf("Caption") < 0)
              {
                DelOldNames(FCaptions, TStringsType.stCaptions);
                CollectStrings(this, FCaptions, TStringsType.stCaptions);
                FTmpStrings.Clear();
              }
              if (FExProps.IndexOf("Hint") < 0)
              {
                this.DelOldNames(FHints, TStringsType.stHints);
                CollectStrings(this, FHints, TStringsType.stHints);
                FTmpStrings.Clear();
              }
              if (FExProps.IndexOf("DisplayLabel") < 0)
              {
                DelOldNames(FDisplayLabels, TStringsType.stDisplayLabels);
                CollectStrings(this, FDisplayLabels, TStringsType.stDisplayLabels);
                FTmpStrings.Clear();
              }
              // Fonts are also skipped when FDontHandleFonts is set. Charsets are only pruned
              // here; nothing is collected for them.
              if (FExProps.IndexOf("Font") < 0 && !FDontHandleFonts)
              {
                DelOldNames(FFonts, TStringsType.stFonts);
                CollectStrings(this, FFonts, TStringsType.stFonts);
                DelOldNames(FCharSets, TStringsType.stCharSets);
                FTmpStrings.Clear();
              }
              // Multi-line strings, other strings and collections are always processed, whatever
              // FExProps holds. SyncComponentStrings runs right after the multi-line collection,
              // before FTmpStrings is cleared.
              DelOldNames(FMultiLines, TStringsType.stMultiLines);
              CollectStrings(this, FMultiLines, TStringsType.stMultiLines);
              SyncComponentStrings(this);
              FTmpStrings.Clear();
              DelOldNames(FOthers, TStringsType.stOtherStrings);
              CollectStrings(this, FOthers, TStringsType.stOtherStrings);
              FTmpStrings.Clear();
              DelOldNames(FCollections, TStringsType.stCollections);
              CollectStrings(this, FCollections, TStringsType.stCollections);
              FTmpStrings.Clear();
              // CheckRmdProps and UpdateExtended run last, after every list has been rebuilt.
              this.CheckRmdProps();
              this.UpdateExtended();
            }
            catch (System.Exception ex)
            {
              // The exception is stored in LastError and then cleared at once, so it is dropped
              // without being passed on.
              Borland.Delphi.Units.System.LastError = ex;
              Borland.Delphi.Units.System.LastError = null;
            }
            // FRaiseExc gets back its value from before the call. The scratch list is then freed
            // and set to null, so FTmpStrings holds a list only while BuildList is running.
            FRaiseExc = wasRaiseExc;
            if (FTmpStrings != null)
              FTmpStrings.Free();
            FTmpStrings = null;
          }
        }

  }
}
