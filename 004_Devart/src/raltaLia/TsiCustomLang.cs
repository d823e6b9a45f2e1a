/*
 * Holds the property setters and helpers of a multilingual component that keeps one text per
 * language inside delimiter-separated lines in several string lists, with a 1-based active
 * language index and a list of language names. Most setters check csLoading and do only the bare
 * assignment while the component is being streamed, deferring list rebuilding, language switching
 * or validation to normal operation; several also behave differently at design time (csDesigning).
 * Changing the language count, the delimiter or UTF-8 storage rewrites the stored lines in place.
 * Reading and writing properties of other objects goes through a per-object TsiPropInfoList lookup
 * plus TypInfo calls, with charset or UTF-8 conversion applied on write.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

namespace raltaLia
{
    [TUnitName("raltaLia")]
    public partial class TsiCustomLang : System.ComponentModel.Component, IDisposable, IComponentEvents, IPersistent
    {
        // all property kinds except tkUnknown and tkMethod
        private static readonly TTypeKinds PropertyTypeKinds = (TTypeKinds)0x3FEFE;

        /// <summary>
        /// Wraps the converted text of S in a new AnsiString so it can be passed to the UTF-8 and
        /// code-page decoders used by siSetStrProp.
        /// </summary>
        private static AnsiString ToAnsi(string S)
        {
            AnsiString Result = new AnsiString();
            Result.Data = Borland.Delphi.Units.System.ToAnsiText(S);
            return Result;
        }

        /// <summary>
        /// Returns the first Count characters of S, clamped on both ends: null or empty S and Count
        /// of zero or less give "", and a Count at or past the length gives S whole. Example:
        /// ("abcde", 3) gives "abc", ("ab", 9) gives "ab".
        /// </summary>
        private static string CopyLeft(string S, int Count)
        {
            if (string.IsNullOrEmpty(S) || Count <= 0)
                return "";
            if (Count >= S.Length)
                return S;
            return S.Substring(0, Count);
        }

        /// <summary>
        /// The old dispatcher drops its reference only when a different one is assigned, so
        /// reassigning the same dispatcher does not unregister it. FreeNotification is requested
        /// for the new one.
        /// </summary>
        internal void SetLangDispatcher([In] TsiLangDispatcher Value)
        {
            if (!Object.Equals(FLangDispatcher, Value) && FLangDispatcher != null)
                FLangDispatcher.RemovePossibleReference(this);
            FLangDispatcher = Value;
            if (Value != null)
                Value.FreeNotification(this);
            // While streaming, the language count, default language and its flag are copied from
            // the dispatcher instead of registering; outside loading, registration needs both an
            // owner and FSIBLoading being false.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
            {
                if (FLangDispatcher != null)
                {
                    FNumLang = FLangDispatcher.NumOfLanguages;
                    FDefaultLanguage = FLangDispatcher.DefaultLanguage;
                    FUseDefaultLanguage = FLangDispatcher.UseDefaultLanguage;
                }
            }
            else
                if (((FLangDispatcher != null) & (TComponentHelper.get_Owner(this) != null)) && !FSIBLoading)
                    FLangDispatcher.AddReference(this);
        }

        /// <summary>
        /// Valid values are 1..FNumLang. An out-of-range value raises only outside loading; during
        /// streaming it is silently ignored and FActLang keeps its value.
        /// </summary>
        internal void SetActLang(int Value)
        {
            TCursor TmpCursor = TCursor.crNone;
            if (Value != FActLang)
            {
                if ((Value > 0) && (Value <= FNumLang))
                {
                    // -1 in FPropForChange marks a whole-language switch, unlike the list setters,
                    // which store the code of the single list they replaced.
                    FPropForChange = -1;
                    // The busy cursor is shown only when one is configured, the screen cursor is
                    // currently the default and the component is not in the designer. TmpCursor
                    // stays crNone otherwise, which is what the finally block checks before
                    // restoring.
                    if (((FChangingCursor != TCursor.crNone) && (Forms.Screen.Cursor == TCursor.crDefault))
                        && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0))
                    {
                        TmpCursor = Forms.Screen.Cursor;
                        Forms.Screen.Cursor = FChangingCursor;
                    }
                    try
                    {
                        // At design time BuildList runs when a dispatcher is set or the component
                        // is not loading.
                        if ((FLangDispatcher != null) || ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0))
                            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                                BuildList();
                        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                        {
                            bool PermitChangeLang = true;
                            if (FDontFireChanging == false)
                                if (FOnLanguageChanging != null)
                                {
                                    // The handler can veto the switch by clearing
                                    // PermitChangeLang; the early return leaves FActLang
                                    // unchanged, and the finally block still restores the cursor.
                                    FOnLanguageChanging(this, Value, ref PermitChangeLang);
                                    if (!PermitChangeLang)
                                        return;
                                }
                        }

                        FActLang = Value;
                        // FLanguage follows the new index only when LangNames has an entry for it.
                        // Example: names ["English","German"] and Value 2 gives "German".
                        if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) &&
                            (FLangNames.Count >= FActLang))
                            FLanguage = FLangNames.get_Strings(FActLang - 1);
                        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                            ChangeLanguage();
                    }
                    finally
                    {
                        if (((FChangingCursor != TCursor.crNone) && (TmpCursor != TCursor.crNone))
                            && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0))
                            Forms.Screen.Cursor = TmpCursor;
                    }
                }
                else
                {
                    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                    {
                        // The message includes the owner's class name when an owner exists and
                        // reports the allowed upper bound from NumOfLanguages.
                        if (TComponentHelper.get_Owner(this) != null)
                            throw ELanguageError.CreateFmt(ELanguageError.LanguageErrorKind.StringNotFound, "%s: %d - is not a valid property value!\rValue must be within [1..%d]!", new object[] { TComponentHelper.get_Owner(this).GetType().Name, Value, NumOfLanguages });
                        else
                            throw ELanguageError.CreateFmt(ELanguageError.LanguageErrorKind.StringNotFound, "%d - is not a valid property value!\rValue must be within [1..%d]!", new object[] { Value, NumOfLanguages });
                    }
                }
            }
        }

        /// <summary>
        /// Values of zero or less raise; an equal value does nothing.
        /// </summary>
        internal void SetNumLang(int Value)
        {
            if (Value != FNumLang)
            {
                if (Value > 0)
                {
                    // Shrinking first cuts every line of each list type from stCaptions up to, but
                    // not including, stLocales. CopyLeft keeps the text before the position
                    // WordPosition reports for word Value+2, less one character. A computed count
                    // of zero or less leaves an empty line.
                    if (Value < FNumLang)
                    {
                        string Delim = ((char)FLangDelim).ToString();
                        for (TStringsType I = TStringsType.stCaptions; I != TStringsType.stLocales; I++)
                        {
                            TStrings TmpPropList = GetPropListByType(I);
                            if (TmpPropList != null)
                            {
                                for (int J = 0; J < TmpPropList.Count; J++)
                                    TmpPropList.set_Strings(J, CopyLeft(TmpPropList.get_Strings(J), raltaLia.Units.raltaLia.WordPosition(Value + 2, TmpPropList.get_Strings(J), Delim) - 1));
                            }
                        }
                    }
                    FNumLang = Value;
                    // At design time strings are normalized right after the count changes, before
                    // LangNames is resized; at run time this happens after the resize, together
                    // with UpdateStrCollections.
                    if ((((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)) &&
                        ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0))
                        NormalizeStrings();

                    // LangNames is padded or truncated to exactly FNumLang entries. Example: two
                    // names and Value 4 adds "Language N3" and "Language N4"; Value 1 deletes the
                    // second name.
                    if (FNumLang > FLangNames.Count)
                    {
                        {
                            while (FNumLang > FLangNames.Count)
                                FLangNames.Add("Language N" + SysUtils.IntToStr(FLangNames.Count + 1));
                        }
                    }
                    if (FNumLang < FLangNames.Count)
                    {
                        {
                            while (FNumLang < FLangNames.Count)
                                FLangNames.Delete(FLangNames.Count - 1);
                        }
                    }
                    if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) &&
                        ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0))
                    {
                        NormalizeStrings();
                        UpdateStrCollections();
                    }
                }
                else
                {
                    throw new
                      ELanguageError(SysUtils.IntToStr(Value) + " - is not a valid property value !\r" + "Value must be more than ZERO !");
                }
            }
        }

        /// <summary>
        /// Assign copies the incoming lines. The reference check skips assigning the list to
        /// itself. FPropForChange records which list changed (0 for captions) before ChangeLanguage
        /// is called.
        /// </summary>
        internal void SetCaptions(TStrings Value)
        {
            if (!Object.Equals(Value, FCaptions))
            {
                FCaptions.Assign(Value);
                FPropForChange = 0;
                ChangeLanguage();
            }
        }

        /// <summary>
        /// Same pattern as SetCaptions with change code 1.
        /// </summary>
        internal void SetHints(TStrings Value)
        {
            if (!Object.Equals(Value, FHints))
            {
                FHints.Assign(Value);
                FPropForChange = 1;
                ChangeLanguage();
            }
        }

        /// <summary>
        /// Same pattern with change code 2.
        /// </summary>
        internal void SetLabels(TStrings Value)
        {
            if (!Object.Equals(Value, FDisplayLabels))
            {
                FDisplayLabels.Assign(Value);
                FPropForChange = 2;
                ChangeLanguage();
            }
        }

        /// <summary>
        /// Same pattern with change code 6.
        /// </summary>
        internal void SetStrings(TStrings Value)
        {
            if (!Object.Equals(Value, FStrings))
            {
                FStrings.Assign(Value);
                FPropForChange = 6;
                ChangeLanguage();
            }
        }

        /// <summary>
        /// Same pattern with change code 3.
        /// </summary>
        internal void SetFonts(TStrings Value)
        {
            if (!Object.Equals(Value, FFonts))
            {
                FFonts.Assign(Value);
                FPropForChange = 3;
                ChangeLanguage();
            }
        }

        /// <summary>
        /// Same pattern with change code 4.
        /// </summary>
        internal void SetMultiLines(TStrings Value)
        {
            if (!Object.Equals(Value, FMultiLines))
            {
                FMultiLines.Assign(Value);
                FPropForChange = 4;
                ChangeLanguage();
            }
        }

        internal void SetDlgsCaptions(TStrings Value)
        {
            if (!Object.Equals(Value, FDlgsCaptions))
                FDlgsCaptions.Assign(Value); // do not change language
        }

        /// <summary>
        /// Same pattern with change code 7.
        /// </summary>
        internal void SetOthers(TStrings Value)
        {
            if (!Object.Equals(Value, FOthers))
            {
                FOthers.Assign(Value);
                FPropForChange = 7;
                ChangeLanguage();
            }
        }

        /// <summary>
        /// Same pattern with change code 8.
        /// </summary>
        internal void SetSystem(TStrings Value)
        {
            if (!Object.Equals(Value, FSystem))
            {
                FSystem.Assign(Value);
                FPropForChange = 8;
                ChangeLanguage();
            }
        }

        /// <summary>
        /// Same pattern with change code 10.
        /// </summary>
        internal void SetCharSets(TStrings Value)
        {
            if (!Object.Equals(Value, FCharSets))
            {
                FCharSets.Assign(Value);
                FPropForChange = 10;
                ChangeLanguage();
            }
        }

        /// <summary>
        /// Same pattern with change code 9.
        /// </summary>
        internal void SetCollections(TStrings Value)
        {
            if (!Object.Equals(Value, FCollections))
            {
                FCollections.Assign(Value);
                FPropForChange = 9;
                ChangeLanguage();
            }
        }

        /// <summary>
        /// Outside loading, ChangeLangDelim receives both the old and the new delimiter before the
        /// field is replaced. During loading only the field is set and no stored text is rewritten.
        /// </summary>
        internal void SetLangDelim(byte Value)
        {
            if (FLangDelim != Value)
            {
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                    ChangeLangDelim(FLangDelim, Value);
                FLangDelim = Value;
            }
        }

        /// <summary>
        /// The do-not-translate list is rebuilt only outside loading.
        /// </summary>
        internal void SetDoNotList(TStrings Value)
        {
            if (!Object.Equals(Value, FDoNotList))
            {
                FDoNotList.Assign(Value);
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                    ReBuildDoNotList();
            }
        }

        /// <summary>
        /// The incoming value is ignored; FVersion is always set to the fixed constant.
        /// </summary>
        internal void SetVersion([In] string Value)
        {
            FVersion = "6.5.4.5";
        }

        /// <summary>
        /// FNumLang is set straight from the new name count, without the line trimming or name
        /// padding that SetNumLang performs. FLanguage is refreshed only when the active index
        /// still fits the new names.
        /// </summary>
        internal void SetLangNames([In] TStrings Value)
        {
            if (!Object.Equals(FLangNames, Value))
            {
                FLangNames.Assign(Value);
                if (FActLang <= FLangNames.Count)
                    FLanguage = FLangNames.get_Strings(FActLang - 1);
                FNumLang = FLangNames.Count;
            }
        }

        internal void SetLanguage([In] string Value)
        {
            // Null and "" compare as equal here, so switching between them does nothing.
            if ((FLanguage ?? "") != (Value ?? ""))
            {
                // An unknown name raises at run time but is appended to LangNames while streaming,
                // so a stored Language value can be read before the names that contain it.
                if (FLangNames.IndexOf(Value) < 0)
                {
                    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                        throw new ELanguageError("Language name shall be included in LangNames property!");
                    else
                        FLangNames.Add(Value);
                }
                FLanguage = Value;
                // Selects the matching 1-based language through the ActiveLanguage property, which
                // runs the full SetActLang path. Example: names ["English","German"] and "German"
                // gives 2. This is skipped while loading or while FSIBLoading is set.
                if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) &&
                    (!FSIBLoading) && (FLangNames.IndexOf(FLanguage) > -1))
                    ActiveLanguage = FLangNames.IndexOf(FLanguage) + 1;
            }
        }

        internal void SetOptions([In] TsiLangOptions Value)
        {
            if (FOptions != Value)
            {
                FOptions = Value;
                // With loUseExtCommonStrings set at design time, the dialog captions and system
                // lists are emptied.
                if (((FOptions & TsiLangOptions.loUseExtCommonStrings) != 0) &&
                    ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0))
                {
                    FDlgsCaptions.Clear();
                    FSystem.Clear();
                }
            }
        }

        internal void SetNeedAllDlgs([In] bool Value)
        {
            if (Value != FNeedAllDlgs)
            {
                FNeedAllDlgs = Value;
                // FillNewDialogs runs only outside loading.
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                    FillNewDialogs();
            }
        }

        internal void SetExProps(TStrings Value)
        {
            if (!Object.Equals(Value, FExProps))
            {
                FExProps.Assign(Value);
                // Outside loading, exclusions are applied before the property list is rebuilt.
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                {
                    ExcludeProperties();
                    BuildList();
                }
            }
        }

        /// <summary>
        /// True when the owner's class name is absent from the do-not-translate list; an owner must
        /// be present.
        /// </summary>
        internal bool GetTranslateOwner()
        {
            bool Result = (FDoNotList.IndexOf(TComponentHelper.get_Owner(this).GetType().Name) < 0);
            return Result;
        }

        /// <summary>
        /// BuildList runs only outside loading.
        /// </summary>
        internal void SetStringsTypes(TStrings Value)
        {
            if (!Object.Equals(Value, FStringsTypes))
            {
                FStringsTypes.Assign(Value);
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                    BuildList();
            }
        }

        /// <summary>
        /// BuildList runs only outside loading.
        /// </summary>
        internal void SetSmartProps(TStrings Value)
        {
            if (!Object.Equals(Value, FSmartProps))
            {
                FSmartProps.Assign(Value);
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                    BuildList();
            }
        }

        internal void SetFixedLanguages(TStrings Value)
        {
            FFixedLanguages.Assign(Value);
        }

        internal void SetHandleResourceStrings([In] bool Value)
        {
            FHandleResourceStrings = Value;
        }

        /// <summary>
        /// The range 1..FNumLang is checked only outside loading, so a streamed value is stored
        /// unchecked.
        /// </summary>
        internal void SetResourceLanguageIndex([In] ushort Value)
        {
            if (FResourceLanguageIndex != Value)
            {
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                {
                    if ((Value < 1) || (Value > FNumLang))
                        throw ELanguageError.CreateFmt(ELanguageError.LanguageErrorKind.StringNotFound, "%d - is not a valid property value!\rValue must be within [1..%d]!", new object[] { Value, NumOfLanguages });
                }
                FResourceLanguageIndex = Value;
                // At run time the string collection is re-sorted on the new index; at design time
                // or while loading only the field changes.
                if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) &&
                    ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0))
                {
                    FLangStringsColl.SortID = Value; // sort using new ID
                    FLangStringsColl.Sort(true);
                }
            }
        }

        internal void SetExtendedTranslations([In] TsiExtendedItems Value)
        {
            FExtendedTranslations = Value;
        }

        /// <summary>
        /// Replaces every occurrence of the old delimiter character with the new one in each
        /// extended item's Values. Null or empty values are written back as they are.
        /// </summary>
        internal void ChangeDelimOnExtended(byte OldDelim, byte NewDelim)
        {
            for (int I = 0; I < FExtendedTranslations.Count; I++)
            {
                string TmpCopy = FExtendedTranslations[I].Values;
                if (!string.IsNullOrEmpty(TmpCopy))
                    TmpCopy = TmpCopy.Replace((char)OldDelim, (char)NewDelim);
                FExtendedTranslations[I].Values = TmpCopy;
            }
        }


        #region Object Inspector Interface Routines

        #region OI_ADDITIONAL_ROUTINES

        /// <summary>
        /// True only when the object has a property named PropName whose type kind bit is set in
        /// PropTypes and, when PropTypeName is given, whose type name matches it by siCompareText.
        /// Example: a kind with ordinal 5 is tested against mask 1 &lt;&lt; 5 = 32. A null object
        /// gives false.
        /// </summary>
        internal bool ObjectHasProperty([In] object AObject, [In] string PropName, [In] string PropTypeName, [In] TTypeKinds PropTypes)
        {
            bool Result;
            Result = false;
            if (AObject != null)
            {
                TsiPropInfoList PList = new TsiPropInfoList(AObject, PropertyTypeKinds);
                try
                {
                    MemberInfo PInfo = PList.Find(PropName);
                    if (PInfo != null)
                    {
                        TTypeKind TmpPropKind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PInfo));
                        Result = (((int)PropTypes & (1 << (int)TmpPropKind)) != 0) &&
                            (string.IsNullOrEmpty(PropTypeName) ||
                            raltaLia.Units.raltaLia.siCompareText(TPropInfoHelper.PropType(PInfo).Name, PropTypeName) == 0);
                    }
                }
                finally
                {
                    // The property list is freed in finally on every path, including when the
                    // lookup throws.
                    PList.Free();
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns "" for a null object or a missing property; otherwise reads through
        /// siGetStrprop.
        /// </summary>
        internal string GetObjectStrProperty([In] object AObject, [In] string PropName)
        {
            string Result;
            Result = "";
            if (AObject != null)
            {
                TsiPropInfoList PList = new TsiPropInfoList(AObject, PropertyTypeKinds);
                try
                {
                    MemberInfo Ppi = PList.Find(PropName);
                    if (Ppi != null)
                        Result = siGetStrprop(AObject, Ppi);
                }
                finally
                {
                    PList.Free();
                }
            }
            return Result;
        }

        /// <summary>
        /// Reads the object's Font property and returns its Name, or "" when the object is null,
        /// has no Font property or the value is not a TFont.
        /// </summary>
        internal string GetObjectFontName([In] object AObject)
        {
            string Result;
            Result = "";
            if (AObject != null)
            {
                TsiPropInfoList PList = new TsiPropInfoList(AObject, PropertyTypeKinds);
                try
                {
                    MemberInfo Ppi = PList.Find("Font");
                    if (Ppi != null)
                    {
                        TFont TmpFont = raltaLia.Units.raltaLia.siGetObjectProp(AObject, Ppi) as TFont;
                        if (TmpFont != null)
                            Result = TmpFont.Name;
                    }
                }
                finally
                {
                    PList.Free();
                }
            }
            return Result;
        }

        /// <summary>
        /// Same lookup as GetObjectFontName, returning the font charset or 0 when no TFont is
        /// found.
        /// </summary>
        internal byte GetObjectFontCharset([In] object AObject)
        {
            byte Result;
            Result = 0;
            if (AObject != null)
            {
                TsiPropInfoList PList = new TsiPropInfoList(AObject, PropertyTypeKinds);
                try
                {
                    MemberInfo Ppi = PList.Find("Font");
                    if (Ppi != null)
                    {
                        TFont TmpFont = raltaLia.Units.raltaLia.siGetObjectProp(AObject, Ppi) as TFont;
                        if (TmpFont != null)
                            Result = (byte)(TmpFont.Charset);
                    }
                }
                finally
                {
                    PList.Free();
                }
            }
            return Result;
        }

        /// <summary>
        /// A missing property is ignored silently; writes go through siSetStrProp, so the intercept
        /// hook and UTF-8 or charset conversion apply.
        /// </summary>
        internal void SetObjectStrProperty([In] object AObject, [In] string PropName, [In] string PropValue)
        {
            if (AObject != null)
            {
                TsiPropInfoList PList = new TsiPropInfoList(AObject, PropertyTypeKinds);
                try
                {
                    MemberInfo Ppi = PList.Find(PropName);
                    if (Ppi != null)
                        siSetStrProp(AObject, Ppi, PropValue);
                }
                finally
                {
                    PList.Free();
                }
            }
        }

        /// <summary>
        /// Turning the option on with an empty system list fills it with 15 lines of the form name,
        /// delimiter, locale value, delimiter, taken pairwise from LocalesNames and MyLocales.
        /// Turning it off leaves the lines in place.
        /// </summary>
        internal void SetChangeLocales([In] bool Value)
        {
            if (FSysChange != Value)
            {
                FSysChange = Value;
                if (FSysChange && (FSystem.Count == 0))
                {
                    string Delim = ((char)FLangDelim).ToString();
                    for (int I = 0; I < 15; I++)
                        FSystem.Add(raltaLia.Units.raltaLia.LocalesNames[I] + Delim + MyLocales[I] + Delim);
                }
            }
        }
        #endregion

        #region OI_DO_STORE_ROUTINES

        /// <summary>
        /// Returns true only when the list has at least one entry.
        /// </summary>
        internal bool DoStoreDNT()
        {
            bool Result = (FDoNotList.Count > 0);
            return Result;
        }

        /// <summary>
        /// Returns true only when the excluded-properties list is not empty.
        /// </summary>
        internal bool DoStoreExcluded()
        {
            bool Result = (FExProps.Count > 0);
            return Result;
        }

        /// <summary>
        /// Returns true only when there is at least one extended translation.
        /// </summary>
        internal bool DoStoreExtended()
        {
            bool Result = (FExtendedTranslations.Count > 0);
            return Result;
        }

        /// <summary>
        /// Returns true only when the smart-properties list is not empty.
        /// </summary>
        internal bool DoStoreSmart()
        {
            bool Result = (FSmartProps.Count > 0);
            return Result;
        }
        #endregion
        #endregion

        /// <summary>
        /// Builds a test-mode version of S according to the dispatcher's test mode kind; kinds not
        /// handled here return S unchanged.
        /// </summary>
        internal string CreateTestFromString([In] string S)
        {
            string Result = S;
            switch (FLangDispatcher.FTestModeInfo.FKind)
            {
                case TTestModeKind.tmkFlipCase:
                    Result = raltaLia.Units.raltaLia.siFlipCase(S);
                    break;
                // Uppercases S, then pads it until its pixel width in Tahoma 8 on the screen
                // device context reaches the width of S plus Percent percent. The percentage uses
                // integer division. Example: width 50 and Percent 30 gives a target of 50 +
                // 1500/100 = 65.
                case TTestModeKind.tmkExpandWidth:
                    {
                        Result = SysUtils.AnsiUpperCase(S);
                        int Percent = 0;
                        if (FLangDispatcher != null)
                            Percent = FLangDispatcher.FTestModeInfo.FExpandWidthPercent;
                        TCanvas Cnvs = new TCanvas();
                        var DC = Windows.GetDC(0);
                        try
                        {
                            Cnvs.Handle = DC;
                            Cnvs.Font.Name = "Tahoma";
                            Cnvs.Font.Size = 8;
                            int InsertPos = ((Result != null) ? Result.Length : 0);
                            string Padding = FLangDispatcher.FTestModeInfo.FPaddingChar.ToString();
                            // Padding goes in before the character at InsertPos, which moves two
                            // places left after each insert and wraps back near the end once it
                            // reaches 1 or less, so the padding spreads through the text.
                            while (Cnvs.TextWidth(Result) < Cnvs.TextWidth(S) + Cnvs.TextWidth(S) * Percent / 100)
                            {
                                Result = Result.Insert(InsertPos - 1, Padding);
                                InsertPos -= 2;
                                if (InsertPos <= 1)
                                    InsertPos = ((Result != null) ? Result.Length : 0) - 1;
                            }
                        }
                        finally
                        {
                            // The canvas is freed before the screen DC it borrowed is released.
                            Cnvs.Free();
                            Windows.ReleaseDC(0, DC);
                        }
                    }
                    break;
                case TTestModeKind.tmkExpandChars:
                    Result = raltaLia.Units.raltaLia.siExpandStringByChars(S, FLangDispatcher.FTestModeInfo.FExpandCharsPercent, FLangDispatcher.FTestModeInfo.FPaddingChar);
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Lets a global intercept hook rewrite the value by reference before any conversion.
        /// WideString properties are decoded from UTF-8 when FStoreAsUTF8 is set, otherwise from
        /// the current charset's code page. Other string properties are UTF-8 decoded or written
        /// unchanged.
        /// </summary>
        internal void siSetStrProp([In] object AObject, [In] MemberInfo PInfo, [In] string PropValue)
        {
            if (AObject != null)
            {
                string Str;
                Str = PropValue;
                if (raltaLia.Units.raltaLia.siInterceptStringChange != null)
                    raltaLia.Units.raltaLia.siInterceptStringChange(AObject, PInfo, ref Str);
                TTypeKind TmpPropKind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PInfo));
                // WideString property
                if (TmpPropKind == TTypeKind.tkWString)
                {
                    if (FStoreAsUTF8)
                        TypInfo.SetWideStrProp(AObject, PInfo, raltaLia.Units.raltaLia.siUTF8Decode(ToAnsi(Str)));
                    else
                        TypInfo.SetWideStrProp(AObject, PInfo, raltaLia.Units.raltaLia.AnsiStringToWideStringCP(ToAnsi(Str), CurrentCharset));
                }
                else
                    // AnsiString property
                    if (FStoreAsUTF8)
                        TypInfo.SetStrProp(AObject, PInfo, raltaLia.Units.raltaLia.siUTF8Decode(ToAnsi(Str)));
                    else
                        TypInfo.SetStrProp(AObject, PInfo, Str);
            }
        }

        /// <summary>
        /// Returns "" for a null object; otherwise reads the value with TypInfo.GetStrProp without
        /// any conversion.
        /// </summary>
        internal string siGetStrprop([In] object AObject, [In] MemberInfo PInfo)
        {
            string Result;
            Result = "";
            if (AObject != null)
            {
                object Mi = AObject;
                TTypeKind TmpPropKind = TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PInfo));
                // WideString property
                if (TmpPropKind == TTypeKind.tkWString)
                    Result = TypInfo.GetStrProp(Mi, PInfo);
                else
                    // AnsiString property
                    Result = TypInfo.GetStrProp(Mi, PInfo);
            }
            return Result;
        }

        /// <summary>
        /// Finds the property by type and name with TypInfo.GetPropInfo rather than
        /// TsiPropInfoList, so it has no kind filter. Obj must not be null. An unknown name is
        /// ignored.
        /// </summary>
        internal void IntSetStringProp([In] object Obj, [In] string PropName, [In] string PropValue)
        {
            MemberInfo PInfo = TypInfo.GetPropInfo(Obj.GetType(), PropName);
            if (PInfo != null)
            {
                siSetStrProp(Obj, PInfo, PropValue);
            }
        }


        /// <summary>
        /// Values outside 1..FNumLang are ignored silently rather than raising as SetActLang does.
        /// </summary>
        internal void SetDefaultLanguage([In] int Value)
        {
            if ((Value >= 1) && (Value <= FNumLang))
                FDefaultLanguage = Value;
        }

        internal void SetUseDefaultLanguage([In] bool Value)
        {
            FUseDefaultLanguage = Value;
        }

        internal void SetAutoSkipEmpties([In] bool Value)
        {
            if (FAutoSkipEmpties != Value)
            {
                // BuildList runs only when the option is switched on outside loading.
                FAutoSkipEmpties = Value;
                if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) && (Value))
                    BuildList();
            }
        }

        /// <summary>
        /// While loading, only the flag is set. Otherwise UTF8EncodeDecode converts the stored text
        /// to the new form before the flag changes.
        /// </summary>
        internal void SetStoreAsUTF8([In] bool Value)
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
            {
                FStoreAsUTF8 = Value;
                return;
            }
            if (Value != FStoreAsUTF8)
            {
                UTF8EncodeDecode(Value);
                FStoreAsUTF8 = Value;
            }
        }

        /// <summary>
        /// Looks up the button's name by its ordinal, turns underscores into spaces and then
        /// resolves the text through the dialog captions list.
        /// </summary>
        internal string GetDlgButtonCaption([In] TMsgDlgBtn B)
        {
            string Result;
            string Tmp = raltaLia.Units.raltaLia.DelphiButtonNames[(int)B];
            // REPLACE CONTROL (PROPERTIES) CHARACTERS
            Tmp = raltaLia.Units.raltaLia.ReplaceStr(Tmp, "_", " ", true);
            Tmp = GetTextFrom(FDlgsCaptions, Tmp, true);
            Result = Tmp;
            return Result;
        }

        /// <summary>
        /// Strips any run of delimiter characters from both ends but keeps inner ones. Example:
        /// with '~' as delimiter, "~~ab~c~" becomes "ab~c". Null or empty input is returned as is.
        /// </summary>
        internal string SpecialTrim([In] string S)
        {
            string Result;
            Result = S;
            while (!string.IsNullOrEmpty(Result) && (Result[0] == (char)FLangDelim))
                Result = Result.Remove(0, 1);
            while (!string.IsNullOrEmpty(Result) && (Result[Result.Length - 1] == (char)FLangDelim))
                Result = Result.Remove(Result.Length - 1, 1);
            return Result;
        }

        internal void SetOnLanguageChanging([In] TLanguageChangingEvent Value)
        {
            FOnLanguageChanging = Value;
        }


        /// <summary>
        /// Resizes CS_Array to FNumLang entries, copying at most that many old bytes, then sets
        /// every slot from GetCharsetForLanguage using 1-based language numbers. A count of zero or
        /// less gives an empty array.
        /// </summary>
        protected internal void InitCharsets()
        {
            // SetLength + Copy
            byte[] TmpArray = new byte[FNumLang < 0 ? 0 : FNumLang];
            if ((FNumLang > 0) && (CS_Array != null))
            {
                int Count = CS_Array.Length;
                if (Count > FNumLang)
                    Count = FNumLang;
                if (Count > 0)
                    Array.Copy(CS_Array, TmpArray, Count);
            }
            CS_Array = TmpArray;
            for (int I = 1; I <= FNumLang; I++)
                CS_Array[I - 1] = (byte)(GetCharsetForLanguage(I));
        }
    }
}
