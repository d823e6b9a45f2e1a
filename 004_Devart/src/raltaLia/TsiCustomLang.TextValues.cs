/*
 * Reads and writes the per-language texts that TsiCustomLang keeps in delimited list entries of
 * the form Name<delim>T1<delim>T2<delim>, where the delimiter is the byte FLangDelim and
 * translation N is field N. ReplaceStringValue writes one translation into a list, and into the
 * ID-keyed string collections when the list is FStrings. GetStringValue, GetTextFrom and
 * GetTextFromByIndex read one back, falling back to language 1 on request and, for shared lists,
 * to another component registered with the same dispatcher. ChangeLangDelim rewrites the delimiter
 * across the lists, ReBuildDoNotList and ExcludeProperties drop entries and property kinds that
 * are not translated, and LoadFromStream fills one list from an INI-style translation file.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using System.ComponentModel;
using Borland.Delphi;
using System.Runtime.InteropServices;
using MemIni;
using Borland.Vcl.Units;
using static raltaLia.Units.raltaLia;
using static MemIni.Units.MemIni;
using static Borland.Vcl.Units.SysUtils;

namespace raltaLia
{
    [TUnitNameAttribute("raltaLia")]
    public partial class TsiCustomLang : Component, IDisposable, IComponentEvents, IPersistent
    {
        /// <summary>
        /// Stores Value as translation ALang (1-based) of the entry named AName, with names
        /// compared ignoring case. When FStoreAsUTF8 is set, Value first goes through ToAnsiText
        /// and siAnsiToUTF8 with the charset of language ALang.
        /// </summary>
        public virtual void ReplaceStringValue([In] TStrings AStrings, string Value, string AName, int ALang)
        {
            int i, j;
            int j_, i_;
            byte is_, to_;
            int k_, m_;
            string txt, old_txt;
            AnsiString AnsiValue;

            // For the FStrings list, and only while bit 16 of the component state is clear, the
            // collections FStringsColl and FLangStringsColl are updated as well. Only the first
            // item with a matching ID in each is changed, and their Values are zero-based, hence
            // ALang - 1.
            if (Equals(AStrings, FStrings) && (((int)TComponentHelper.get_ComponentState(this)) & 16) == 0)
            {
                for (i = 0, j_ = FStringsColl.Count - 1; i <= j_; i++)
                {
                    if (siCompareText(AName, FStringsColl[i].ID) == 0)
                    {
                        if (!FStoreAsUTF8)
                            FStringsColl[i].Values.set_Strings(ALang - 1, Value);
                        else
                        {
                            AnsiValue = new AnsiString();
                            AnsiValue.Data = Borland.Delphi.Units.System.ToAnsiText(Value);
                            FStringsColl[i].Values.set_Strings(ALang - 1, siAnsiToUTF8(AnsiValue, (byte)GetCharsetForLanguage(ALang)));
                        }

                        break;
                    }
                }
                for (i = 0, i_ = FLangStringsColl.Count - 1; i <= i_; i++)
                {
                    if (siCompareText(AName, FLangStringsColl[i].ID) == 0)
                    {
                        if (!FStoreAsUTF8)
                        {
                            FLangStringsColl[i].Values.set_Strings(ALang - 1, Value);
                        }
                        else
                        {
                            AnsiValue = new AnsiString();
                            AnsiValue.Data = Borland.Delphi.Units.System.ToAnsiText(Value);
                            FLangStringsColl[i].Values.set_Strings(ALang - 1, siAnsiToUTF8(AnsiValue, (byte)GetCharsetForLanguage(ALang)));
                        }
                        break;
                    }
                }
            }
            for (i = 0, k_ = AStrings.Count - 1; i <= k_; i++)
            {
                // j is the 1-based position of the first delimiter, so copying j - 1 characters
                // from position 1 yields the name field of the line.
                j = Borland.Delphi.Units.System.Pos(((char)FLangDelim).ToString(), AStrings.get_Strings(i));
                txt = Borland.Delphi.Units.System.Copy(AStrings.get_Strings(i), 1, j - 1);
                if (siCompareText(txt, AName) == 0)
                {
                    // The line is rebuilt character by character. is_ counts the delimiters seen
                    // so far. to_ is 0 while copying the part before translation ALang, 1 while
                    // skipping the old translation, and 2 once the new value is written and the
                    // rest is being copied.
                    to_ = 0;
                    is_ = 0;
                    old_txt = "";
                    for (j = 1, m_ = AStrings.get_Strings(i) != null ? AStrings.get_Strings(i).Length : 0; j <= m_; j++)
                    {
                        if (AStrings.get_Strings(i)[j - 1] == FLangDelim)
                            is_++;
                        if (is_ == ALang)
                            to_ = 1;
                        // This is the delimiter that ends the old translation: the delimiter
                        // opening field ALang and the new value are emitted, and is_ is bumped so
                        // the branch fires once. The current delimiter is then copied because to_
                        // is 2. Example with delimiter ~, ALang 2 and Value Hi: Btn~Hello~Hallo~
                        // becomes Btn~Hello~Hi~.
                        if (is_ == ALang + 1)
                        {
                            if (!FStoreAsUTF8)
                            {
                                old_txt = old_txt + ((char)FLangDelim).ToString() + Value;
                            }
                            else
                            {
                                AnsiValue = new AnsiString();
                                AnsiValue.Data = Borland.Delphi.Units.System.ToAnsiText(Value);
                                old_txt = old_txt + ((char)FLangDelim).ToString() + siAnsiToUTF8(AnsiValue, (byte)GetCharsetForLanguage(ALang));
                            }
                            to_ = 2;
                            is_++;
                        }
                        if ((to_ == 0) || (to_ == 2))
                            old_txt = old_txt + AStrings.get_Strings(i)[j - 1].ToString();
                    }
                    // If to_ is still 1, the line ended inside field ALang without a closing
                    // delimiter, so the new value is appended after old_txt. With fewer than ALang
                    // delimiters, to_ stays 0 and the line is written back unchanged.
                    if (to_ == 1)
                    {
                        if (!FStoreAsUTF8)
                        {
                            AStrings.set_Strings(i, old_txt + ((char)FLangDelim).ToString() + Value);
                        }
                        else
                        {
                            AnsiValue = new AnsiString();
                            AnsiValue.Data = Borland.Delphi.Units.System.ToAnsiText(Value);
                            AStrings.set_Strings(i, old_txt + ((char)FLangDelim).ToString() + siAnsiToUTF8(AnsiValue, (byte)GetCharsetForLanguage(ALang)));
                        }
                    }
                    else
                        AStrings.set_Strings(i, old_txt);

                    // Only the first line with a matching name is changed.
                    break;
                }
            }
        }


        /// <summary>
        /// Returns translation ALang of the first line whose name field matches AName ignoring
        /// case, or "" when none matches. A line that raises EListError on reading is treated as
        /// empty. With UTF-8 storage the text is turned back through siUTF8ToAnsi and FromAnsiText,
        /// except in FCharSets and FFonts, whose values are returned as stored.
        /// </summary>
        public string GetStringValue([In] TStrings AStrings, string AName, int ALang)
        {
            int i, j;
            string str__, result;
            result = "";
            for (i = 0, j = AStrings.Count - 1; i <= j; i++)
            {
                try
                {
                    str__ = AStrings.get_Strings(i);
                }
                catch (EListError)
                {
                    str__ = "";
                }
                // Field 0 is compared as the entry's name.
                string temp = ExtractTranslation(str__, FLangDelim, 0);
                if (siCompareText(temp, AName) == 0)
                {
                    result = ExtractTranslation(str__, FLangDelim, ALang);
                    if ((FStoreAsUTF8 == true) && (!(AStrings == FCharSets)) && (!(AStrings == FFonts)))
                    {
                        result = Borland.Delphi.Units.System.FromAnsiText(siUTF8ToAnsi(result, (byte)GetCharsetForLanguage(ALang)).Data);
                    }
                    break;
                }
            }
            return result;
        }

        
        /// <summary>
        /// Looks up TextID in AStrings and returns its text in the active language FActLang. Shared
        /// lists may first be redirected to another dispatcher component. FStrings uses the
        /// ID-keyed FStringsColl, and any other list is searched as plain text. GetDefault makes an
        /// empty translation fall back to language 1, and FRaiseExc turns a missing ID into
        /// ELanguageError instead of "".
        /// </summary>
        public string GetTextFrom([In] TStrings AStrings, [In] string TextID, bool GetDefault)
        {
            int i;
            int i_, j_;
            int k_;
            string x;
            string temp;

            string result = "";

            // With the external-common-strings options, lookups for FDlgsCaptions, FSystem and
            // FStrings are redirected to the first dispatcher component whose matching list is
            // non-empty. If that component is this one, its own list is searched below. With no
            // dispatcher the result is "".
            if ((FOptions & TsiLangOptions.loUseExtCommonStrings) > 0 && AStrings == FDlgsCaptions)
            {
                if (this.FLangDispatcher == null)
                    return result;
                for (i = 0, i_ = FLangDispatcher.FSIComponents.Count - 1; i <= i_; i++)
                {
                    if ((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang).FDlgsCaptions.Count > 0)
                    {
                        if ((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang) == this)
                            break;
                        return GetTextFrom((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang).FDlgsCaptions, TextID, GetDefault);
                    }
                }
            }
            if ((FOptions & TsiLangOptions.loUseExtCommonStrings) > 0 && AStrings == FSystem)
            {
                if (this.FLangDispatcher == null)
                    return result;
                for (i = 0, j_ = FLangDispatcher.FSIComponents.Count - 1; i <= j_; i++)
                {
                    if ((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang).FSystem.Count > 0)
                    {
                        if ((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang) == this)
                            break;
                        return GetTextFrom((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang).FSystem, TextID, GetDefault);
                    }
                }
            }
            // User-defined strings are shared under their own option, loUseExtUDStrings, not
            // loUseExtCommonStrings.
            if ((FOptions & TsiLangOptions.loUseExtUDStrings) > 0 && AStrings == FStrings)
            {
                if (this.FLangDispatcher == null)
                    return result;
                for (i = 0, k_ = FLangDispatcher.FSIComponents.Count - 1; i <= k_; i++)
                {
                    if ((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang).FStrings.Count > 0)
                    {
                        if ((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang) == this)
                            break;
                        return GetTextFrom((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang).FStrings, TextID, GetDefault);
                    }
                }
            }

            // While bit 16 of the component state is clear, FStrings lookups go to FStringsColl
            // rather than to the list text. The ID check comes before any lookup, so FRaiseExc
            // reports a missing ID even where a fallback would have given text.
            if ((((int)TComponentHelper.get_ComponentState(this)) & 16) == 0 && AStrings == FStrings)
            {
                if (FRaiseExc == true && FStringsColl.GetIDIndex(TextID) == -1)
                    throw ELanguageError.CreateFmt(ELanguageError.LanguageErrorKind.StringNotFound, Borland.Delphi.Units.System.LoadResString(typeof(raltaLia.Units.raltaLia), "raltaLia:SStringNotFound"), new object[] { TextID });

                result = FStringsColl.GetTranslationByID(TextID, FActLang);
                // In dispatcher test mode, an empty translation for any language after the first
                // is replaced by CreateTestFromString of the language-1 text. This runs before the
                // GetDefault fallback, which then applies only if the test string is empty.
                if (this.FLangDispatcher != null && FLangDispatcher.TestModeInfo.Active && 
                    string.CompareOrdinal(result, "") == 0 && FActLang > 1)
                    result = CreateTestFromString(FStringsColl.GetTranslationByID(TextID, 1));

                if ((string.CompareOrdinal(result, "") == 0) && GetDefault == true)
                    result = FStringsColl.GetTranslationByID(TextID, 1);
            }
            else
            {
                // The whole list is searched as one string for the prefix TextID plus delimiter,
                // ignoring case. The first line is checked directly, and later lines are found by
                // searching for CR LF before the prefix in the upper-cased text, so a name that
                // merely ends with TextID does not match. Example: text A~x~ CR LF B~y~ with
                // TextID b gives position 5, the CR before B.
                temp = AStrings.Text;
                if (siCompareText(Borland.Delphi.Units.System.Copy(temp, 1, (TextID?.Length ?? 0) + 1), TextID + ((char)FLangDelim).ToString()) != 0)
                {
                    i = SearchBM((string.Concat("\r\n", UpperCase(TextID + ((char)FLangDelim).ToString()))), UpperCase(temp));
                }
                else
                    i = 1;

                if (i > 0)
                {
                    // x runs from the match to the end of the whole text, and the fields are taken
                    // from it by ExtractTranslation.
                    x = Borland.Delphi.Units.System.Copy(temp, i, Int32.MaxValue);
                    temp = ExtractTranslation(x, FLangDelim, FActLang);
                    // In test mode, an empty translation for any language after the first is built
                    // by CreateStrForTestMode from the entry itself.
                    if (this.FLangDispatcher != null && this.FLangDispatcher.TestModeInfo.Active
                        && string.CompareOrdinal(temp, "") == 0 && FActLang > 1)
                        temp = CreateStrForTestMode(x, FLangDelim);

                    if (temp == "" & GetDefault == true)
                        temp = ExtractTranslation(x, FLangDelim, 1);
                    result = temp;
                }
                else
                {
                    // Without FRaiseExc a missing ID yields "".
                    if (FRaiseExc == true)
                        throw ELanguageError.CreateFmt(ELanguageError.LanguageErrorKind.StringNotFound, Borland.Delphi.Units.System.LoadResString(typeof(raltaLia.Units.raltaLia), "raltaLia:SStringNotFound"), new object[] { TextID });
                }

            }
            return result;
        }
        

        /// <summary>
        /// The result of GetTextFrom is turned into single-byte text with ToAnsiText and decoded
        /// again by AnsiStringToWideStringCP, which reads it with the runtime's ANSI encoding
        /// whatever CurrentCharset is.
        /// </summary>
        public string GetTextFromW([In] TStrings AStrings, [In] string TextID, bool GetDefault)
        {
            string result;
            AnsiString AnsiText = new AnsiString();
            AnsiText.Data = Borland.Delphi.Units.System.ToAnsiText(GetTextFrom(AStrings, TextID, GetDefault));
            result = raltaLia.Units.raltaLia.AnsiStringToWideStringCP(AnsiText, CurrentCharset);
            return result;
        }

        /// <summary>
        /// Returns translation FActLang of the line at zero-based index ID, or "" for an index
        /// outside 0..Count-1. Only FSystem and FDlgsCaptions are redirected through the dispatcher
        /// here. As in GetTextFrom, the first component whose list is non-empty answers, and if
        /// that component is this one, its own list is used.
        /// </summary>
        public string GetTextFromByIndex([In] TStrings AStrings, int ID, bool GetDefault)
        {
            int i, i_, j_;
            string result;
            result = "";
            if ((FOptions & TsiLangOptions.loUseExtCommonStrings) > 0 && AStrings == FSystem)
            {
                if (this.FLangDispatcher == null)
                    return result;
                for (i = 0, i_ = FLangDispatcher.FSIComponents.Count - 1; i <= i_; i++)
                {
                    if ((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang).FSystem.Count > 0)
                    {
                        if ((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang) == this)
                            break;
                        return GetTextFromByIndex((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang).FSystem, ID, GetDefault);
                    }
                }
            }
            if ((FOptions & TsiLangOptions.loUseExtCommonStrings) > 0 && AStrings == FDlgsCaptions)
            {
                if (this.FLangDispatcher == null)
                    return result;
                for (i = 0, j_ = FLangDispatcher.FSIComponents.Count - 1; i <= j_; i++)
                {
                    if ((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang).FDlgsCaptions.Count > 0)
                    {
                        if ((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang) == this)
                            break;
                        return GetTextFromByIndex((FLangDispatcher.FSIComponents.get_Items(i) as TsiCustomLang).FDlgsCaptions, ID, GetDefault);
                    }
                }
            }
            if (ID < 0 || ID > (AStrings.Count - 1))
            {
                result = "";
            }
            else
            {
                string res = ExtractTranslation(AStrings.get_Strings(ID), FLangDelim, FActLang);
                // GetDefault falls back to language 1 when the active translation is empty.
                if ((res == "") && (GetDefault == true))
                    res = ExtractTranslation(AStrings.get_Strings(ID), FLangDelim, 1);
                result = res;

                // UTF-8 storage is converted back with CurrentCharset, and empty text is skipped.
                if ((FStoreAsUTF8 == true) && (result != ""))
                {
                    result = Borland.Delphi.Units.System.FromAnsiText(siUTF8ToAnsi(result, (byte)CurrentCharset).Data);
                }
            }
            return result;
        }


        /// <summary>
        /// Replaces OldDelim with NewDelim in every list type from stCaptions to stCollections,
        /// which relies on those enum values being contiguous. Types whose GetPropListByType result
        /// is null are skipped, and ChangeDelimOnExtended is then called with the same pair.
        /// </summary>
        public void ChangeLangDelim(byte OldDelim, byte NewDelim)
        {
            TStringsType AType;
            TStrings List;
            AType = TStringsType.stCaptions;
            do
            {
                List = GetPropListByType(AType);
                if (List != null)
                    ChangeDelimOnStrs(OldDelim, NewDelim, List);
                // The loop steps through the enum by its byte value and stops after stCollections.
                AType = (TStringsType)((byte)AType + 1);
            } while (!(AType == TStringsType.stCollections + 1));
            ChangeDelimOnExtended(OldDelim, NewDelim);
        }
        
        
        /// <summary>
        /// Removes from every translation list the entries of the components named in FDoNotList.
        /// Each entry is tried first as the name of a component of the owner, then as the owner's
        /// class name, then, when it starts with !T, as a class name. A name match means the class
        /// forms are not tried. Each match gets opRemove on all eight lists, with FCharSets
        /// notified under stFonts.
        /// </summary>
        public void ReBuildDoNotList()
        {
            int i;
            int j_;
            Component AObj;

            for (i = 0, j_ = FDoNotList.Count - 1; i <= j_; i++)
            {
                AObj = TComponentHelper.FindComponent(TComponentHelper.get_Owner(this), FDoNotList.get_Strings(i));
                if (AObj != null)
                {
                    MakeNotification(FCaptions, AObj, TOperation.opRemove, TStringsType.stCaptions);
                    MakeNotification(FHints, AObj, TOperation.opRemove, TStringsType.stHints);
                    MakeNotification(FDisplayLabels, AObj, TOperation.opRemove, TStringsType.stDisplayLabels);
                    MakeNotification(FFonts, AObj, TOperation.opRemove, TStringsType.stFonts);
                    MakeNotification(FMultiLines, AObj, TOperation.opRemove, TStringsType.stMultiLines);
                    MakeNotification(FOthers, AObj, TOperation.opRemove, TStringsType.stOtherStrings);
                    MakeNotification(FCharSets, AObj, TOperation.opRemove, TStringsType.stFonts);
                    MakeNotification(FCollections, AObj, TOperation.opRemove, TStringsType.stCollections);
                }
                else if (string.CompareOrdinal(FDoNotList.get_Strings(i), TObjectHelper.ClassName(TComponentHelper.get_Owner(this))) == 0)
                {
                    MakeNotification(FCaptions, TComponentHelper.get_Owner(this), TOperation.opRemove, TStringsType.stCaptions);
                    MakeNotification(FHints, TComponentHelper.get_Owner(this), TOperation.opRemove, TStringsType.stHints);
                    MakeNotification(FDisplayLabels, TComponentHelper.get_Owner(this), TOperation.opRemove, TStringsType.stDisplayLabels);
                    MakeNotification(FFonts, TComponentHelper.get_Owner(this), TOperation.opRemove, TStringsType.stFonts);
                    MakeNotification(FMultiLines, TComponentHelper.get_Owner(this), TOperation.opRemove, TStringsType.stMultiLines);
                    MakeNotification(FOthers, TComponentHelper.get_Owner(this), TOperation.opRemove, TStringsType.stOtherStrings);
                    MakeNotification(FCharSets, TComponentHelper.get_Owner(this), TOperation.opRemove, TStringsType.stFonts);
                    MakeNotification(FCollections, TComponentHelper.get_Owner(this), TOperation.opRemove, TStringsType.stCollections);
                }
                else if (Borland.Delphi.Units.System.Pos("!T", FDoNotList.get_Strings(i)) == 1)
                {
                    int j;
                    int i_;
                    string s;

                    // Copying from position 2 drops only the leading !, so !TButton matches every
                    // owned component whose class name is exactly TButton, compared
                    // case-sensitively.
                    s = Borland.Delphi.Units.System.Copy(FDoNotList.get_Strings(i), 2, Int32.MaxValue);
                    for (j = 0, i_ = TComponentHelper.get_ComponentCount(TComponentHelper.get_Owner(this)) - 1; j <= i_; j++)
                    {
                        if (string.CompareOrdinal(TObjectHelper.ClassName(TComponentHelper.get_Components(TComponentHelper.get_Owner(this), j)), s) == 0)
                        {
                            AObj = TComponentHelper.get_Components(TComponentHelper.get_Owner(this), j);
                            MakeNotification(FCaptions, AObj, TOperation.opRemove, TStringsType.stCaptions);
                            MakeNotification(FHints, AObj, TOperation.opRemove, TStringsType.stHints);
                            MakeNotification(FDisplayLabels, AObj, TOperation.opRemove, TStringsType.stDisplayLabels);
                            MakeNotification(FFonts, AObj, TOperation.opRemove, TStringsType.stFonts);
                            MakeNotification(FMultiLines, AObj, TOperation.opRemove, TStringsType.stMultiLines);
                            MakeNotification(FOthers, AObj, TOperation.opRemove, TStringsType.stOtherStrings);
                            MakeNotification(FCharSets, AObj, TOperation.opRemove, TStringsType.stFonts);
                            MakeNotification(FCollections, AObj, TOperation.opRemove, TStringsType.stCollections);
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Clears the lists of the properties named in FExProps and collects the other kinds as
        /// flags, then calls PruneUnhandledEntries for each flagged type. Excluding Font also
        /// clears FCharSets. Multi-lines, other strings and collections are flagged whatever
        /// FExProps holds.
        /// </summary>
        public void ExcludeProperties()
        {
            TStringsType AType;
            StringsTypeFlags SetOfProc = 0;

            if (FExProps.IndexOf("Caption") >= 0)
            {
                FCaptions.Clear();
            }
            else
                SetOfProc |= StringsTypeFlags.stCaptions;

            if (FExProps.IndexOf("Hint") >= 0)
            {
                FHints.Clear();
            }
            else
                SetOfProc |= StringsTypeFlags.stHints;

            if (FExProps.IndexOf("DisplayLabel") >= 0)
            {
                FDisplayLabels.Clear();
            }
            else
                SetOfProc |= StringsTypeFlags.stDisplayLabels;

            if (FExProps.IndexOf("Font") >= 0)
            {
                FFonts.Clear();
                FCharSets.Clear();
            }
            else
                SetOfProc |= StringsTypeFlags.stFonts;

            if (FExProps.IndexOf("Charset") >= 0)
            {
                FCharSets.Clear();
            }
            else
                SetOfProc |= StringsTypeFlags.stCharSets;

            SetOfProc |= StringsTypeFlags.stMultiLines | StringsTypeFlags.stOtherStrings |
                StringsTypeFlags.stCollections;

            for (AType = TStringsType.stCaptions; AType <= TStringsType.stCollections; AType++)
            {
                // The flag test shifts 1 by the TStringsType ordinal, so each StringsTypeFlags bit
                // must sit at the ordinal of its type. Ordinals of 16 or more count as not set.
                if ((((byte)AType < 16 ? (ushort)SetOfProc & 1 << (byte)AType : 0)) != 0)
                    PruneUnhandledEntries(this, AType);
            }
        }

        
        /// <summary>
        /// Loads section IniNames[PropType] of a translation file into the list of PropType.
        /// Returns the number of distinct keys in that section, or -1 when the type has no list or
        /// when an exception occurs, which is swallowed. The text comes from siGlobalMemIniFile
        /// when it is set, otherwise from AStream read from position 0. The language names, UTF-8
        /// flag and fixed languages are also taken from the file.
        /// </summary>
        public virtual int LoadFromStream(TStringsType PropType, TStream AStream, bool CanRewrite)
        {
            int i;
            TStringList TempList;
            TsiMemIniFile MemFile;
            int result = -1;
            string NewStr;
            string TempStr;
            bool IsClassPrefix;
            string SectionName = raltaLia.Units.raltaLia.IniNames[(int)((byte)PropType)];
            TStrings TempStrings;
            TStrings PropList;
            PropList = GetPropListByType(PropType);
            if (PropList != null)
            {
                TempStrings = PropList;
                // CanRewrite discards the current entries; otherwise loaded entries are added
                // after those already present.
                if (CanRewrite)
                    TempStrings.Clear();
                TempList = new TStringList();
                TStringList InifileStrList = new TStringList();

                if (siGlobalMemIniFile == null)
                {
                    MemFile = new TsiMemIniFile("");
                }
                else
                    MemFile = siGlobalMemIniFile;
                try
                {
                    if (siGlobalMemIniFile == null)
                    {
                        AStream.Position = 0;
                        InifileStrList.LoadFromStream(AStream);

                        MemFile.SetStrings(InifileStrList);
                        InifileStrList.Clear();
                    }

                    // This is the delimiter between translations in the file, which is turned into
                    // FLangDelim below.
                    string delim = MemFile.ReadString("OPTIONS", "DELIMITER", "~!@#");

                    i = 1;
                    // Names are read as Language_1, Language_2 and so on, up to the first missing
                    // or empty one. Existing names are cleared only if the section exists, so a
                    // file without it keeps the current names and FNumLang becomes their count.
                    if (MemFile.SectionExists("Language names - for internal use only!"))
                        FLangNames.Clear();
                    
                    do
                    {
                        NewStr = MemFile.ReadString("Language names - for internal use only!", "Language_" + IntToStr(i), "");
                        if (string.CompareOrdinal(NewStr, "") != 0)
                            FLangNames.Add(NewStr);

                        i++;
                    } while (!(string.CompareOrdinal(NewStr, "") == 0));
                    FNumLang = FLangNames.Count;

                    FStoreAsUTF8 = MemFile.ReadBool("OPTIONS", "IsUTF8File", false);

                    FFixedLanguages.Clear();
                    // Each Language_FixedN flag refers to the N-th name just read, so it depends
                    // on FLangNames being in file order.
                    for (i = 1; i <= FNumLang; i++)
                    {
                        if (MemFile.ReadBool("OPTIONS", "Language_Fixed" + IntToStr(i), false))
                            FFixedLanguages.Add(FLangNames.get_Strings(i - 1));
                    }

                    // A sorted, case-insensitive list with dupIgnore holds each key once, in
                    // sorted order, whatever the section's own order.
                    TempList.Duplicates = TDuplicates.dupIgnore;
                    TempList.CaseSensitive = false;
                    TempList.Sorted = true;
                    MemFile.ReadSection(SectionName, InifileStrList);
                    for (i = 0; i <= InifileStrList.Count - 1; i++)
                        TempList.Add(InifileStrList.get_Strings(i));
                    for (i = 0; i <= TempList.Count - 1; i++)
                    {
                        NewStr = TempList.get_Strings(i) + ((char)FLangDelim).ToString();
                        // For these two types, - and + in a key become [ and ].
                        if (PropType == TStringsType.stCollections || PropType == TStringsType.stListView_TreeView_Items)
                        {
                            NewStr = ReplaceStr(NewStr, "-", "[", false);
                            NewStr = ReplaceStr(NewStr, "+", "]", false);
                        }
                        // Only keys prefixed with the owner's name or class name and a dot are
                        // loaded, compared ignoring case. IsClassPrefix is true unless the key
                        // starts with the owner's name in exact case. The prefix and dot are cut
                        // off: owner Form1 and key Form1.Button1 give Button1 plus the delimiter,
                        // as the 1-based Copy starts at length + 2.
                        if (Borland.Delphi.Units.System.Pos(UpperCase(TComponentHelper.get_Name(TComponentHelper.get_Owner(this))) + ".", UpperCase(NewStr)) == 1 ||
                                    Borland.Delphi.Units.System.Pos(UpperCase(TObjectHelper.ClassName(TComponentHelper.get_Owner(this))) + ".", UpperCase(NewStr)) == 1)
                        {
                            AnsiString NamePrefix = new AnsiString();
                            NamePrefix.Data = Borland.Delphi.Units.System.ToAnsiText(TComponentHelper.get_Name(TComponentHelper.get_Owner(this)) + ".");
                            AnsiString AnsiNewStr = new AnsiString();
                            AnsiNewStr.Data = Borland.Delphi.Units.System.ToAnsiText(NewStr);
                            IsClassPrefix = !(Borland.Delphi.Units.System.Pos(NamePrefix, AnsiNewStr) == 1);
                            if (IsClassPrefix)
                            {
                                NewStr = Borland.Delphi.Units.System.Copy(NewStr, (TObjectHelper.ClassName(TComponentHelper.get_Owner(this))?.Length ?? 0) + 2, Int32.MaxValue);
                            }
                            else
                            {
                                NewStr = Borland.Delphi.Units.System.Copy(NewStr, (TComponentHelper.get_Name(TComponentHelper.get_Owner(this))?.Length ?? 0) + 2, Int32.MaxValue);
                            }
                            // The component name, meaning the text before the first dot or the
                            // whole name without its trailing delimiter, is looked up in
                            // FDoNotList, and listed components are skipped.
                            if (Borland.Delphi.Units.System.Pos(".", NewStr) == 0)
                            {
                                if (this.FDoNotList.IndexOf(Borland.Delphi.Units.System.Copy(NewStr, 1, (NewStr?.Length ?? 0) - 1)) > -1)
                                    continue;
                            }
                            else if (FDoNotList.IndexOf(Borland.Delphi.Units.System.Copy(NewStr, 1, Borland.Delphi.Units.System.Pos(".", NewStr) - 1)) > -1)
                                continue;
                            // A key for which ReadString returns its default is skipped.
                            TempStr = MemFile.ReadString(SectionName, TempList.get_Strings(i), "ÿ");
                            if (string.CompareOrdinal(TempStr, "ÿ") != 0)
                            {
                                if (Borland.Delphi.Units.System.Pos(delim, TempStr) == 0)
                                    NewStr = NewStr + TempStr + ((char)FLangDelim).ToString();
                                // Every file delimiter, matched ignoring case, becomes FLangDelim.
                                // Example with file delimiter ~!@# and FLangDelim |: value
                                // OK~!@#Ja after key Button1 gives Button1|OK|Ja, and the closing
                                // | is added below.
                                TempStr = ReplaceStr(TempStr, delim, ((char)FLangDelim).ToString(), true);
                                NewStr = NewStr + TempStr;

                                // Escaped line breaks and backslashes are decoded after the key
                                // and value are joined.
                                NewStr = siSafeDecodeNewLines(NewStr);
                                if (NewStr != "")
                                {
                                    // Each loaded entry is made to end with the delimiter.
                                    if (NewStr[(NewStr?.Length ?? 0) - 1] != FLangDelim)
                                        NewStr = NewStr + ((char)FLangDelim).ToString();
                                }
                                // The owner's own entry, whose remaining name is the owner's class
                                // name or name followed by the delimiter, is inserted at the top
                                // of the list; all others are appended.
                                if (IsClassPrefix)
                                {
                                    if (Borland.Delphi.Units.System.Pos(UpperCase(TObjectHelper.ClassName(TComponentHelper.get_Owner(this))) + ((char)FLangDelim).ToString(), UpperCase(NewStr)) != 1)
                                    {
                                        TempStrings.Add(NewStr);
                                    }
                                    else TempStrings.Insert(0, NewStr);
                                }
                                else if (Borland.Delphi.Units.System.Pos(UpperCase(TComponentHelper.get_Name(TComponentHelper.get_Owner(this))) + ((char)FLangDelim).ToString(), UpperCase(NewStr)) != 1)
                                {
                                    TempStrings.Add(NewStr);
                                }
                                else TempStrings.Insert(0, NewStr);
                            }
                        }
                    }
                    // Unless FDontChange is set, DelOldNames removes stale names, the string
                    // collections are rebuilt for stStrings, and ChangeLanguage applies the
                    // current language again.
                    if (!FDontChange)
                    {
                        PropList = GetPropListByType(PropType);
                        if (PropList != null)
                        {
                            DelOldNames(PropList, PropType);
                        }
                        if (PropType == TStringsType.stStrings)
                            UpdateStrCollections();
                        ChangeLanguage();
                    }
                    // The count covers all distinct keys read, including keys skipped for their
                    // prefix, for FDoNotList or for an unreadable value.
                    result = TempList.Count;
                }
                catch (Exception)
                {
                }
                finally
                {
                    // siGlobalMemIniFile is not freed here; only a file created by this call is.
                    if (siGlobalMemIniFile == null)
                        MemFile.Free();
                    InifileStrList.Free();
                    TempList.Free();
                }
            }
            return result;
        }
    }
}
