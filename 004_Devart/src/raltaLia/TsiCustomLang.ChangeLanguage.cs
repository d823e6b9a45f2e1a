//raltaLia.pas: TsiCustomLang
using System;
using System.IO;
using System.Collections; //used for .NET ArrayList
using System.Reflection;
using System.Reflection.Emit;
using System.ComponentModel;
using System.Collections.Specialized; //StringCollection
using System.ComponentModel.Design.Serialization;
using Borland.Delphi;
using System.Resources; //ResourceManager
using Borland.Vcl;
using System.Collections.Generic;

namespace raltaLia
{
[TUnitName("raltaLia")]
public partial class TsiCustomLang : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IComponentEvents, Borland.Vcl.IPersistent
{
public virtual void ChangeLanguage() {
  int I;
  string S;
  string S1;
  TFont Hf;
  if ( ! (FSIBLoading) && Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this)) != null && ! (BlockLanguageChanging))
  {
    if ( FLangDispatcher == null || ! (FLangDispatcher.TestModeInfo.Active)) I = 0; else I = 1;
    // Capture carries the test-mode flag by ref through every TranslateStrings call below.
    TestModeCapture Capture = new TestModeCapture();
    Capture.TestMode = I != 0;
    // The current charset is refreshed before any text is applied.
    UpdateCurrentCharset();
    // ChangeLangForExtended runs either here or at the end, depending on FTranslateExtendedFirst.
    // Either way it runs only on a full change, when FPropForChange is -1, and not when a single
    // category is being retranslated.
    if ((FTranslateExtendedFirst) && (FPropForChange == -1))
      ChangeLangForExtended();
    try
    {
      // Entry 0 of FCaptions may hold the owner's own caption. It is applied only if
      // TranslateOwner is set, the owner has a string Caption property, and "OwnerClass.Caption"
      // is not listed in FSmartProps.
      if ((FCaptions.Count > 0) && TranslateOwner && FSmartProps.IndexOf(Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.ClassOf((System.Object)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this))))) + ".Caption") < 0 &&
        ObjectHasProperty(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this)),"Caption","",(Borland.Vcl.TTypeKinds)(int)(uint) Borland.Delphi.Units.System.ConvertSet((ulong)(uint)raltaLia.Units.raltaLia.tkStrings,4,0,4,0)))
      {
        S = FCaptions.get_Strings(0);
        // The name part of the entry, the text before the first delimiter character (the char with
        // code FLangDelim), must match the owner's class name. siCompareText returning 0 means
        // they are equal.
        if (raltaLia.Units.raltaLia.siCompareText(Borland.Delphi.Units.System.Copy(S,1,Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.CharToString((char)(FLangDelim)),S) - 1), Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.ClassOf((System.Object)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this))))))== 0)
        {
          // The text for the active language FActLang is extracted. If it is empty, test mode with
          // a non-first language builds a test-mode string instead, and ttGetDefault falls back to
          // the text at index 0.
          S1 = IntExtractTranslation(S, FLangDelim, FActLang);
          if(Capture.TestMode && Borland.Delphi.Units.System.CompareStr(S1,"") == 0 && FActLang > 1)
            S1 = CreateStrForTestMode(S, FLangDelim);
          if(Borland.Delphi.Units.System.CompareStr(S1,"") == 0 && FTranslateType == TTranslateType.ttGetDefault ) S1 = GetTextFromByIndex(FCaptions, 0, true);

          // If every fallback still gives an empty string, the owner's Caption is left unchanged.
          if(Borland.Delphi.Units.System.CompareStr(S1,"") != 0 ) SetObjectStrProperty(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this)), "Caption", S1);
        }
      }

      // This block mirrors the Caption block, using entry 0 of FHints, the "OwnerClass.Hint"
      // smart-prop key and the owner's string Hint property.
      if ((FHints.Count > 0) && TranslateOwner && FSmartProps.IndexOf(Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.ClassOf((System.Object)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this))))) + ".Hint") < 0 &&
        ObjectHasProperty(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this)),"Hint","",(Borland.Vcl.TTypeKinds)(int)(uint) Borland.Delphi.Units.System.ConvertSet((ulong)(uint)raltaLia.Units.raltaLia.tkStrings,4,0,4,0)))
      {
        S = FHints.get_Strings(0);
        if (raltaLia.Units.raltaLia.siCompareText(Borland.Delphi.Units.System.Copy(S,1,Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.CharToString((char)(FLangDelim)),S) - 1), Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.ClassOf((System.Object)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this))))))== 0)
        {
          S1 = IntExtractTranslation(S, FLangDelim, FActLang);
          if(Capture.TestMode && Borland.Delphi.Units.System.CompareStr(S1,"") == 0 && FActLang > 1)
            S1 = CreateStrForTestMode(S, FLangDelim);
          if(Borland.Delphi.Units.System.CompareStr(S1,"") == 0 && FTranslateType == TTranslateType.ttGetDefault) S1 = GetTextFromByIndex(FHints, 0, true);
          if(Borland.Delphi.Units.System.CompareStr(S1,"") != 0 ) SetObjectStrProperty(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this)), "Hint", S1);
        }
      }

    }
    catch(System.Exception I1)
    {
      // Any exception while translating the owner's Caption or Hint is caught here, so the
      // category translations below still run.
      Borland.Delphi.Units.System.LastError = I1;
      Borland.Delphi.Units.System.LastError = null;
    }

    //Strings translation
    if ((FPropForChange == -1) || (FPropForChange == 0))
    {
      TranslateStrings(ref Capture, this, FCaptions, TStringsType.stCaptions);
    }
    if ((FPropForChange == -1) || (FPropForChange == 1))
    {
      TranslateStrings(ref Capture, this, FHints, TStringsType.stHints);
    }
    if ((FPropForChange == -1) || (FPropForChange == 2))
    {
      TranslateStrings(ref Capture, this, FDisplayLabels, TStringsType.stDisplayLabels);
    }
    if ((FPropForChange == -1) || (FPropForChange == 3) || (FPropForChange == 10))
    {
      // Font names for child components are translated only when FDontHandleFonts is false. The
      // constructor sets that flag when the owner has no TFont Font property.
      if (!(FDontHandleFonts))
        TranslateStrings(ref Capture, this, FFonts, TStringsType.stFonts);
    }
    // The owner's own font is handled here regardless of FPropForChange. It needs a TFont Font
    // property, entry 0 of FFonts naming the owner's class, and no "OwnerClass.Font" entry in
    // FSmartProps.
    if ((FFonts.Count > 0) && TranslateOwner && FSmartProps.IndexOf(Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.ClassOf((System.Object)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this))))) + ".Font") < 0 &&
        ObjectHasProperty(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this)),"Font","TFont",(Borland.Vcl.TTypeKinds)128))
    {
        S = FFonts.get_Strings(0);
        if (raltaLia.Units.raltaLia.siCompareText(Borland.Delphi.Units.System.Copy(S, 1, Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.CharToString((char)(FLangDelim)), S) - 1), Borland.Delphi.TObjectHelper.ClassName( Borland.Delphi.Units.System.ClassOf((System.Object)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this))))))== 0)
        {
          // Unlike Caption and Hint, the font name uses MemIni's ExtractTranslation and has no
          // test-mode fallback.
          S1 = MemIni.Units.MemIni.ExtractTranslation(S, FLangDelim, FActLang);
          if (Borland.Delphi.Units.System.CompareStr(S1,"") == 0 && FTranslateType == TTranslateType.ttGetDefault ) S1 = GetTextFromByIndex(FFonts, 0, true);
          if (Borland.Delphi.Units.System.CompareStr(S1,"") != 0)
          {
            // The owner's Font object is read and its Name is set to the translated font name.
            Hf = raltaLia.Units.raltaLia.siGetObjectProp(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this)), Borland.Vcl.Units.TypInfo.GetPropInfo((System.Object)Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)(this)), "Font", (TTypeKinds)(0))) as Borland.Vcl.TFont;
            Hf.Name = S1;
          }
          // The charset name for the owner's class and the active language is looked up in
          // FCharSets.
          S =  GetStringValue(FCharSets, Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.ClassOf((System.Object)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this))))),FActLang);
          I = 1;
          do {
            if(Borland.Delphi.Units.System.CompareStr(raltaLia.Units.raltaLia.CHARSETSTR[I-1],S) == 0)
            {
              Hf = raltaLia.Units.raltaLia.siGetObjectProp(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)( this)), Borland.Vcl.Units.TypInfo.GetPropInfo((System.Object)Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)(this)), "Font", (TTypeKinds)(0))) as Borland.Vcl.TFont;
              Hf.Charset = (TFontCharset)(int)(raltaLia.Units.raltaLia.CHARSETVALS[I-1]);
              break;
            }
            I++;
          } while(I != 20);

        }
    }
    if ((FPropForChange == -1) || (FPropForChange == 4))
    {
      TranslateStrings(ref Capture, this, FMultiLines, TStringsType.stMultiLines);
    }

    if ((FPropForChange == -1) || (FPropForChange == 7))
    {
      TranslateStrings(ref Capture, this, FOthers, TStringsType.stOtherStrings);
    }
    if ((FPropForChange == -1) || (FPropForChange == 8)) {
      // Locale strings are translated only when FSysChange is set, even if FPropForChange is 8.
      if (FSysChange){
        TranslateStrings(ref Capture, this, FSystem, TStringsType.stLocales);
      }
    }
    if ((FPropForChange == -1) || (FPropForChange == 9)) {
      TranslateStrings(ref Capture, this, FCollections, TStringsType.stCollections);
    }
    if (!(FTranslateExtendedFirst) && (FPropForChange == -1))
      ChangeLangForExtended();
    // Subscribers are notified only after every selected category, and the extended translations,
    // have been applied.
    if(FOnChangeLanguage != null)
      get_OnChangeLanguage()( this);
  }
}

/// <summary>
/// Only one instance is allowed per owner. The owner's component list is scanned, and an exception
/// is thrown before base Create runs if another TsiCustomLang is found.
/// </summary>
public TsiCustomLang(System.ComponentModel.Component AOwner) {
  MyLocales = new string[15];
  FSIBLoading = false;
  FDontFireChanging = false;
  FOnDFMDataChangedEvent = null;
  {
    if (AOwner != null)
    {
      int LastIndex = Borland.Vcl.TComponentHelper.get_ComponentCount(AOwner)-1;
      for (System.Int32 I = 0; I <= LastIndex; I++) {
        if( Borland.Vcl.TComponentHelper.get_Components(AOwner, I) is TsiCustomLang)
        {
          throw   new System.Exception("Only one TsiCustomLang component per Form/DataModule allowed!");
        }
      }

    }
    Borland.Vcl.TComponentHelper.Create((System.ComponentModel.Component)(this),AOwner);
    FLangDispatcher = null;
    // FActLang and FNumLang start at language 1 of 1. The delimiter is the character with code 1,
    // and FPropForChange -1 means a full change.
    this.FActLang = 1;
    this.FNumLang = 1;
    this.FPropForChange = -1;
    this.FSysChange = false;
    this.FDontChange = false;
    this.FLangDelim = 1;
    this.FVersion = "6.5.4.5";
    this.FTranslateType = TTranslateType.ttNoChange;
    this.FCaptions = new Borland.Vcl.TStringList();
    this.FHints = new Borland.Vcl.TStringList();
    this.FDisplayLabels = new Borland.Vcl.TStringList();
    this.FStrings = new Borland.Vcl.TStringList();
    this.FFonts = new Borland.Vcl.TStringList();
    this.FMultiLines = new Borland.Vcl.TStringList();
    this.FOthers = new Borland.Vcl.TStringList();
    this.FDlgsCaptions = new Borland.Vcl.TStringList();
    this.FSystem = new Borland.Vcl.TStringList();
    this.FCharSets = new Borland.Vcl.TStringList();
    this.FCollections = new Borland.Vcl.TStringList();
    this.FDoNotList = new Borland.Vcl.TStringList();
    this.FLangNames = new Borland.Vcl.TStringList();
    // One default language name is added so that FLanguage has a valid entry to point at.
    this.FLangNames.Add("Language N1");
    this.FLanguage = this.FLangNames.get_Strings(0);
    FillDialogs();

    // MyLocales snapshots the SysUtils format settings in effect at construction, in 15 fixed
    // slots. Slots 0 to 10 hold single settings, and slots 11 to 14 hold comma-joined month and
    // day names.
    this.MyLocales[0] = Borland.Vcl.Units.SysUtils.CurrencyString;
    this.MyLocales[1] = Borland.Vcl.Units.SysUtils.ThousandSeparator;
    this.MyLocales[2] = Borland.Vcl.Units.SysUtils.DecimalSeparator;
    this.MyLocales[3] = Borland.Vcl.Units.SysUtils.DateSeparator;
    this.MyLocales[4] = Borland.Vcl.Units.SysUtils.ShortDateFormat;
    this.MyLocales[5] = Borland.Vcl.Units.SysUtils.LongDateFormat;
    this.MyLocales[6] = Borland.Vcl.Units.SysUtils.TimeSeparator;
    this.MyLocales[7] = Borland.Vcl.Units.SysUtils.TimeAMString;
    this.MyLocales[8] = Borland.Vcl.Units.SysUtils.TimePMString;
    this.MyLocales[9] = Borland.Vcl.Units.SysUtils.ShortTimeFormat;
    this.MyLocales[10] = Borland.Vcl.Units.SysUtils.LongTimeFormat;
    this.MyLocales[11] = "";
    for (System.Int32 I = 1; I <= 12; I++) {
      this.MyLocales[11] = this.MyLocales[11] + Borland.Vcl.Units.SysUtils.ShortMonthNames[I-1] + ",";
    }

    ref string ShortMonths = ref this.MyLocales[11];
    string ShortMonthsText =  this.MyLocales[11];
    // Delete at the last position, 1-based, removes the trailing comma. For example,
    // "Jan,Feb,...,Dec," becomes "Jan,Feb,...,Dec". The same step follows each of the four name
    // lists.
    Borland.Delphi.Units.System.Delete(ref ShortMonths, ((ShortMonthsText == null) ? 0 : ShortMonthsText.Length), 1);

    this.MyLocales[12] = "";
    for (System.Int32 I = 1; I <= 12; I++) {
      this.MyLocales[12] = this.MyLocales[12] + Borland.Vcl.Units.SysUtils.LongMonthNames[I - 1] + ",";
    }

    ref string LongMonths = ref this.MyLocales[12];
    string LongMonthsText = this.MyLocales[12];
    Borland.Delphi.Units.System.Delete(ref LongMonths, ((LongMonthsText == null) ? 0 : LongMonthsText.Length), 1);

    this.MyLocales[13] = "";
    for (System.Int32 I = 1; I <= 7; I++) {
      this.MyLocales[13] = this.MyLocales[13] + Borland.Vcl.Units.SysUtils.ShortDayNames[I - 1] + ",";
    }

    ref string ShortDays = ref this.MyLocales[13];
    string ShortDaysText = this.MyLocales[13];
    Borland.Delphi.Units.System.Delete(ref ShortDays, ((ShortDaysText == null) ? 0 : ShortDaysText.Length), 1);
    this.MyLocales[14] = "";
    for (System.Int32 I = 1; I <= 7; I++) {
      this.MyLocales[14] = this.MyLocales[14] + Borland.Vcl.Units.SysUtils.LongDayNames[I - 1] + ",";
    }

    ref string LongDays = ref this.MyLocales[14];
    string LongDaysText = this.MyLocales[14];
    Borland.Delphi.Units.System.Delete(ref LongDays, ((LongDaysText == null) ? 0 : LongDaysText.Length), 1);

    this.FOptions = (TsiLangOptions)0;
    this.FNeedAllDlgs = false;
    this.FChangingCursor = unchecked((Borland.Vcl.TCursor)(-1));
    this.FExProps = new Borland.Vcl.TStringList();
    this.FRaiseExc = false;
    this.FOverrideActionsValues = false;
    this.FStringsTypes = new Borland.Vcl.TStringList();
    for (System.Int32 I = 1; I <= 2; I++) {
      // FStringsTypes starts with the first two entries of AdditionalNames, each converted from
      // bytes to a string.
      this.FStringsTypes.Add(Borland.Delphi.Units.System.BytesToString(raltaLia.Units.raltaLia.AdditionalNames[I-1].Data));
    }
    this.FSmartProps = new Borland.Vcl.TStringList();
    this.FOnInher = false;
    this.FFixedLanguages = new Borland.Vcl.TStringList();
    this.FStringsColl = new TsiStringsCollection(TsiStringsCollectionItem.StringsCollectionItemClassRef.Instance, this);
    this.FLangStringsColl = new TsiStringsCollection(TsiStringsCollectionItem.StringsCollectionItemClassRef.Instance, this);
    this.FExtendedTranslations = new TsiExtendedItems(TsiExtendedItem.ExtendedItemClassRef.Instance, this);
    this.FResourceLanguageIndex = 1;
    this.IgnoreRemoval = false;
    // With no owner, fonts are handled by default. Otherwise font handling is turned off when the
    // owner has no TFont Font property, which ChangeLanguage checks before translating FFonts.
    if (AOwner == null ) this.FDontHandleFonts = false; else
    this.FDontHandleFonts = (ObjectHasProperty(AOwner,"Font","TFont",(Borland.Vcl.TTypeKinds)128) != true);
    this.FTranslateExtendedFirst = false;
    this.DoNotEmptyStream = false;
    this.FUseInheritedData = false;
    this.FUseDefaultLanguage = false;
    this.FDefaultLanguage = 1;
    this.FAutoSkipEmpties = true;
    // These are the default contents of FExProps, one property name per line.
    this.FExProps.Text = "Category\r\n" + "SecondaryShortCuts\r\n" + "HelpKeyword\r\n" +
    "InitialDir\r\n" + "HelpKeyword\r\n" + "ActivePage\r\n" +
    "ImeName\r\n" + "DefaultExt\r\n" + "FileName\r\n" +
    "FieldName\r\n" + "PickList\r\n" + "DisplayFormat\r\n" +
    "EditMask\r\n" + "KeyList\r\n" + "LookupDisplayFields\r\n" +
    "DropDownSpecRow\r\n" + "TableName\r\n" + "DatabaseName\r\n" +
    "IndexName\r\n" + "MasterFields\r\n" + "SQL\r\n" +
    "DeleteSQL\r\n" + "UpdateSQL\r\n" + "ModifySQL\r\n" +
    "KeyFields\r\n" + "LookupKeyFields\r\n" + "LookupResultField\r\n" +
    "DataField\r\n" + "KeyField\r\n" + "ListField";
    //Charset support
    CurrentCharset = (TFontCharset)(1);
    FStoreAsUTF8 = false;
    UsedInCPP = raltaLia.Units.raltaLia.siLang_Def_UsedInCpp;
    BlockLanguageChanging = false;
  }
}

//:
// Destructor --> Destroy
//: TsiCustomLang.Destroy
public virtual void Dispose() {
  // Disposed_ makes repeated Dispose calls do nothing after the first.
  if (!Disposed_)
  {
    if (!(this.FLangDispatcher == null))
    {
      // The dispatcher is told to drop its reference to this component before any lists are freed.
      this.FLangDispatcher.RemovePossibleReference(this);
    }
    this.FLangNames.Free();
    this.FCaptions.Free();
    this.FHints.Free();
    this.FDisplayLabels.Free();
    this.FStrings.Free();
    this.FFonts.Free();
    this.FMultiLines.Free();
    this.FDlgsCaptions.Free();
    this.FOthers.Free();
    this.FSystem.Free();
    this.FCharSets.Free();
    this.FCollections.Free();
    this.FDoNotList.Free();
    this.FExProps.Free();
    // FTmpStrings is created lazily in DelOldNames, so it may still be null here.
    if (FTmpStrings != null)
      this.FTmpStrings.Free();
    this.FStringsTypes.Free();
    this.FSmartProps.Free();
    this.FFixedLanguages.Free();
    this.FStringsColl.Free();
    this.FLangStringsColl.Free();
    this.FExtendedTranslations.Free();
    base.Dispose();
    Disposed_ = true;
  }
}

//: TsiCustomLang.DelOldNames
//: Purpose : Del Old Names
public void DelOldNames(Borland.Vcl.TStrings AStrings, TStringsType Propty) {
  System.Int32 I;
  string RealName;
  string S;
  System.Int32 J;
  TsiPropInfoList AProps;
  System.Int32 num;
  System.ComponentModel.Component Comp;
  bool IsProp;
  object Pt;
  // Types with ordinal 5 or 6, and stLocales, are left untouched. All other lists are cleaned.
  if (((byte)(Propty) < 5) || (((byte)(Propty) >= 7) && (Propty != TStringsType.stLocales)))
  {
    //delete empty strings
    
    int LastIndex = AStrings.Count-1;
    for (I = 0; I <= LastIndex; I++) {
      RealName = AStrings.get_Strings(I);
      // Trailing delimiters are stripped while the entry has more than FNumLang+1 of them. For
      // example, with FNumLang 2 and the delimiter shown as |, "Btn|a|b||" has 4 delimiters, so it
      // loses one and becomes "Btn|a|b|", where it stops at 3.
      while(!(Borland.Delphi.Units.System.CompareStr(RealName,"") == 0) && raltaLia.Units.raltaLia.siCharCount(RealName, Borland.Delphi.Units.System.CharToString((char)(FLangDelim))) > FNumLang + 1 && RealName[RealName.Length-1] == (char)(FLangDelim))
            Borland.Delphi.Units.System.Delete(ref RealName,RealName.Length,1);
      AStrings.set_Strings(I, RealName);
    }

    // Entries removed below are moved into FTmpStrings rather than discarded.
    if (FTmpStrings == null)
      FTmpStrings = new TStringList();
    
    System.ComponentModel.Component OwnerComp;
    if (Propty == TStringsType.stCollections)
    {
      //delete strings from Components which not exist or not own collection items
      
      for (I = 0; I <= AStrings.Count-1; I++) {
        // For collections, the name part has the form "Comp.Prop[J].Sub" or
        // "Comp.Properties.Prop[J].Sub". S is the component name before the first dot.
        RealName = Borland.Delphi.Units.System.Copy(AStrings.get_Strings(I),1,Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.CharToString((char)(FLangDelim)),AStrings.get_Strings(I))-1);
        S =  Borland.Delphi.Units.System.Copy(RealName,1,Borland.Delphi.Units.System.Pos(".",RealName)-1);
        if(Borland.Vcl.TComponentHelper.FindComponent(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)(this)),S) == null)
        {
          FTmpStrings.Add(AStrings.get_Strings(I));
          AStrings.Delete(I);
          I--;
        }
        else
        {
          // For example, "Comp.Columns[2].Title" leaves "Columns[2].Title", which is cut to
          // "Columns[2]". For the "Properties." form, that prefix is removed first.
          RealName =  Borland.Delphi.Units.System.Copy(RealName,Borland.Delphi.Units.System.Pos(".",RealName)+1,Int32.MaxValue);
          IsProp = false;
          if(Borland.Delphi.Units.System.Pos("Properties.",RealName) != 1)
          {
            RealName =  Borland.Delphi.Units.System.Copy(RealName,1,Borland.Delphi.Units.System.Pos(".",RealName)-1);
          }
          else
          {
            IsProp = true;
            Borland.Delphi.Units.System.Delete(ref RealName,1,Borland.Delphi.Units.System.Pos(".",RealName));
            RealName =  Borland.Delphi.Units.System.Copy(RealName,1,Borland.Delphi.Units.System.Pos(".",RealName)-1);
          }
          // J is the text between '[' and the last character, so J is 2 and RealName is "Columns"
          // in the example. This assumes the index closes with ']'.
          J = Borland.Vcl.Units.SysUtils.StrToInt(Borland.Delphi.Units.System.Copy(RealName,Borland.Delphi.Units.System.Pos("[",RealName)+1,((RealName == null) ? 0 : RealName.Length)-Borland.Delphi.Units.System.Pos("[",RealName)-1));
          RealName =  Borland.Delphi.Units.System.Copy(RealName,1,Borland.Delphi.Units.System.Pos("[",RealName)-1);
          if(!IsProp)
          {
            Pt = Borland.Vcl.TComponentHelper.FindComponent(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)(this)),S);
            AProps = new TsiPropInfoList(Pt, (Borland.Vcl.TTypeKinds)261886);
          }
          else
          {
            Pt = Borland.Vcl.TComponentHelper.FindComponent(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)(this)),S);
            // For "Properties." names, the property list is taken from the component's Properties
            // object rather than from the component itself.
            Pt = raltaLia.Units.raltaLia.siGetObjectProp(Pt,Borland.Vcl.Units.TypInfo.GetPropInfo(Borland.Delphi.TObjectHelper.ClassInfo(Borland.Delphi.TObjectHelper.ClassType(Pt)), "Properties"));
            AProps = new TsiPropInfoList(Pt, (Borland.Vcl.TTypeKinds)261886);
          }

          try
          {
            int LastProp = AProps.Count-1;
            for (num = 0; num <= LastProp; num++) {
              // An entry is moved out only when a matching TCollection property exists and J is
              // not below its Count. An entry naming no matching property stays.
              if(Borland.Delphi.Units.System.CompareStr(AProps[num].Name,RealName) == 0)
              {
                if(raltaLia.Units.raltaLia.siGetObjectProp(Pt,AProps[num]) is Borland.Vcl.TCollection)
                {
                  if(J < ((Borland.Vcl.TCollection)(raltaLia.Units.raltaLia.siGetObjectProp(Pt,AProps[num]))).Count)
                  {
                    break; //Propty exists;
                  }
                  else  //index of property is wrong
                  {
                    FTmpStrings.Add(AStrings.get_Strings(I));
                    AStrings.Delete(I);
                    I--;
                    break;
                  }
                }
              }
            }
          }
          finally
          {
            AProps.Free();
          }
        }
      }
      //delete empty item;
      if(FAutoSkipEmpties)
        for (I =AStrings.Count-1; I >= 0; I--) {
          // Empty translations are removed when SpecialTrim shortens an entry by at least
          // FNumLang+1 characters. The loop runs backwards so that deletions do not shift
          // unchecked entries.
          if(SpecialTrim(AStrings.get_Strings(I)).Length <= AStrings.get_Strings(I).Length -FNumLang-1) //skip empty items
            AStrings.Delete(I);
        }
    }
    else
    {
      //skip the owner's own .Caption, .Hint and .Font items
      I = (((byte)(Propty) < 2) || (Propty == TStringsType.stFonts) || (Propty == TStringsType.stCharSets)) ? 1 : 0;
      // If the owner lacks the matching Caption, Hint or TFont Font property, index 0 is not
      // reserved and checking starts at 0.
      if (I == 1) {
        if(((Propty == TStringsType.stCaptions) && (ObjectHasProperty(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)(this)),"Caption","",(TTypeKinds)(int)(uint) Borland.Delphi.Units.System.ConvertSet((ulong)(uint)raltaLia.Units.raltaLia.tkStrings,4,0,4,0)) == false)) || ((Propty == TStringsType.stHints) && (ObjectHasProperty(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)(this)),"Hint","",(TTypeKinds)(int)(uint) Borland.Delphi.Units.System.ConvertSet((ulong)(uint)raltaLia.Units.raltaLia.tkStrings,4,0,4,0)) == false)) || (((Propty == TStringsType.stFonts) || (Propty == TStringsType.stCharSets)) && (ObjectHasProperty(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)(this)),"Font","TFont",(TTypeKinds)128) == false)))
          I--;
      }
      if(((byte)(Propty) < 2) && (I == 1) && IsSameAsAction(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)(this)),Propty)  && AStrings.Count > 0 && 
          (Borland.Delphi.Units.System.Pos(Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.ClassOf((System.Object)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)(this))))) + Borland.Delphi.Units.System.CharToString((char)(FLangDelim)),AStrings.get_Strings(0)) > 0))
      {
        AStrings.Delete(0);  //only for ActionStrings
        I--;
      }
      //delete strings from Components which not exist
      OwnerComp = (System.ComponentModel.Component)(Borland.Vcl.TComponentHelper.get_Owner((System.ComponentModel.Component)(this)));
      while(I <= AStrings.Count - 1)
      {
        RealName = Borland.Delphi.Units.System.Copy( AStrings.get_Strings(I),1,Borland.Delphi.Units.System.Pos(Borland.Delphi.Units.System.CharToString((char)(FLangDelim)),AStrings.get_Strings(I))-1);

        switch(Propty) {
          case TStringsType.stMultiLines:
          case TStringsType.stOtherStrings:
          case TStringsType.stCollections:
          case  TStringsType.stListView_TreeView_Items: {
            // For these types, only the text before the first dot is the component name. An entry
            // is kept if that name is the owner's class name or a component found on the owner.
            RealName =  Borland.Delphi.Units.System.Copy(RealName,1,Borland.Delphi.Units.System.Pos(".",RealName)-1);
            if((Borland.Delphi.Units.System.CompareStr( Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.Units.System.ClassOf( (System.Object)(OwnerComp))),RealName) == 0) || Borland.Vcl.TComponentHelper.FindComponent(OwnerComp,RealName) != null)
              break;

            FTmpStrings.Add(AStrings.get_Strings(I));
            AStrings.Delete(I);
            continue;
          }
          default: {
            // For the other types, the whole name part must be a component on the owner. Otherwise
            // the entry is moved to FTmpStrings.
            if(Borland.Vcl.TComponentHelper.FindComponent(OwnerComp,RealName) == null)
            {
              FTmpStrings.Add(AStrings.get_Strings(I));
              AStrings.Delete(I);
              continue;
            }
            break;
          }
        }
        Comp = Borland.Vcl.TComponentHelper.FindComponent(OwnerComp,RealName);
        //delete 'same-As-Action' infos
        if(((byte)(Propty) < 2) && IsSameAsAction(Comp,Propty))
          AStrings.Delete(I);
        else
          I++;
      }
      //delete empty item;
      if(FAutoSkipEmpties)
        for (I =AStrings.Count-1; I >= 0; I--) {
          if(SpecialTrim(AStrings.get_Strings(I)).Length <= AStrings.get_Strings(I).Length -FNumLang-1) //skip empty items
            AStrings.Delete(I);
        }
    }

  }
}

//: TsiCustomLang.GetPropListByType
//: Purpose : Get Prop List By Type
public virtual Borland.Vcl.TStrings GetPropListByType(TStringsType PropType) {
  Borland.Vcl.TStrings  Result;
  // The enum name loses its first two characters, so a value such as stHints gives "Hints". That
  // string is then looked up as a property name on this component.
  var AName = Borland.Delphi.Units.System.Copy( Borland.Vcl.Units.TypInfo.GetEnumName(typeof(TStringsType), (int)(sbyte)(byte)(PropType)),3,Int32.MaxValue);
  {
    Result = GetPropListByName(AName);
  }
  return Result;
}

/*:
  // TsiCustomLang.GetPropListByName
  // Purpose : Get Prop List By Name
*/          
public Borland.Vcl.TStrings GetPropListByName(string AName) {
  TsiPropInfoList L;
  Borland.Vcl.TStrings Result;
  {
    // A property info list of this component is built, searched by name, and freed in the finally
    // block. The result is null when no property has that name or its value is not a TStrings.
    L = new TsiPropInfoList(this, (Borland.Vcl.TTypeKinds)261886);
    try
    {
      Result = null;
      System.Reflection.MemberInfo PropInfo = L.Find(AName);
      if(PropInfo != null)
      {
        Result = raltaLia.Units.raltaLia.siGetObjectProp(this,PropInfo) as Borland.Vcl.TStrings;
      }
    }
    finally
    {
      L.Free();
    }
  }
  return Result;
}
}
}
