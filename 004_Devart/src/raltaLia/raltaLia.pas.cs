/*
 * Declares event and callback signatures for data changes, language switching, string interception
 * and item sorting, plus enums and flag sets for language options, type kinds, registry roots,
 * test modes and string categories. Each flag enum gives its nth member, counting from zero, the
 * value 1 shifted left n places. Small automatic-layout structs bundle filer, string list and
 * parsing state.
 */
#pragma warning disable 109
namespace raltaLia {
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using Borland.Delphi;
  using Borland.Delphi.System;
  using Borland.Vcl;
  using Borland.Vcl.Design;
  using Borland.Vcl.SysUtils;
  #region Delegate Declarations
  // Delegates to assign to Events
  public delegate void TDFMDataChangedEvent(System.Object Sender);
  /// <summary>
  /// AllowChange is by reference, so the raiser reads what handlers assign; with several handlers,
  /// the last one's write stands.
  /// </summary>
  public delegate void TLanguageChangingEvent(System.Object Sender, int NewLanguage, ref bool AllowChange);
  /// <summary>
  /// APropValue is by reference, so a handler can replace the string the caller goes on to use.
  /// </summary>
  public delegate void TsiInterceptStringChange(System.Object AObject, System.Reflection.MemberInfo PInfo, ref string APropValue);
  /// <summary>
  /// Takes two collection items and returns an int, the shape a sort comparison uses.
  /// </summary>
  public delegate int TsiItemSortCompare(TCollectionItem Item1, TCollectionItem Item2);
  // Delegates for Procedure of Object
  // Nested Types
  [StructLayout(LayoutKind.Auto)]
  internal struct MemberInfoCapture {
    public System.Reflection.MemberInfo PP;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct StringParseState {
    public int Count;
    public string Text;
    public int Index;
    public string Result;
    public int Val;
    public int Len;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct LanguageResultState {
    public int RetLang;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct StringListState {
    public TStringList STList;
    public TStringList Lst;
    public int I;
    public TStringList STList_U;
    public bool UnicodeDFM;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct FilerCapture {
    public TFiler Filer;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct TestModeCapture {
    public bool TestMode;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct StringRenameState {
    public TStrings AStrings;
    public string OldName;
    public string NewName;
  }

  [StructLayout(LayoutKind.Auto)]
  internal struct FilerState {
    public TFiler Filer;
  }
  public enum TTextStyle : byte {
    tsNone, 
    tsRaised, 
    tsRecessed, 
    tsShadow
  };
  public enum TsiLangOption : byte {
    loUseExtUDStrings, 
    loUseExtCommonStrings
  };
  [Serializable]
  [FlagsAttribute]
  [TSetElementType(typeof(TsiLangOption))]
  public enum TsiLangOptions : byte {
    /// <summary>
    /// Bits follow TsiLangOption order: loUseExtUDStrings, ordinal 0, becomes 1 and
    /// loUseExtCommonStrings, ordinal 1, becomes 2; both set is 3.
    /// </summary>
    loUseExtUDStrings = 1, 
    loUseExtCommonStrings = 2
  };
  public enum TTranslateType : byte {
    ttNoChange = 0, 
    ttGetDefault = 1
  };

  [Serializable]
  [TSetElementType(typeof(TTypeKind))]
  [FlagsAttribute]
  public enum TypeKindFlags : uint {
    /// <summary>
    /// tkDynArray, the eighteenth member, is 1 shifted left 17, which is 131072, so the set needs
    /// 18 bits and fits the uint.
    /// </summary>
    tkUnknown = 1, 
    tkInteger = 2, 
    tkChar = 4, 
    tkEnumeration = 8, 
    tkFloat = 16, 
    tkString = 32, 
    tkSet = 64, 
    tkClass = 128, 
    tkMethod = 256, 
    tkWChar = 512, 
    tkLString = 1024, 
    tkWString = 2048, 
    tkVariant = 4096, 
    tkArray = 8192, 
    tkRecord = 16384, 
    tkInterface = 32768, 
    tkInt64 = 65536, 
    tkDynArray = 131072
  };

  [Serializable]
  [TSetElementType(typeof(TTypeKind))]
  [FlagsAttribute]
  public enum TypeKindSet : uint {
    /// <summary>
    /// Same values as TypeKindFlags member for member, but a separate type, so moving between them
    /// needs a cast.
    /// </summary>
    tkUnknown = 1, 
    tkInteger = 2, 
    tkChar = 4, 
    tkEnumeration = 8, 
    tkFloat = 16, 
    tkString = 32, 
    tkSet = 64, 
    tkClass = 128, 
    tkMethod = 256, 
    tkWChar = 512, 
    tkLString = 1024, 
    tkWString = 2048, 
    tkVariant = 4096, 
    tkArray = 8192, 
    tkRecord = 16384, 
    tkInterface = 32768, 
    tkInt64 = 65536, 
    tkDynArray = 131072
  };
  public enum TMyHKeyType : byte {
    siHKEY_CURRENT_USER = 0, 
    siHKEY_CLASSES_ROOT = 1, 
    siHKEY_LOCAL_MACHINE = 2, 
    siHKEY_USERS = 3, 
    siHKEY_CURRENT_CONFIG = 4, 
    siHKEY_DYN_DATA = 5
  };
  public enum TTestModeKind : byte {
    tmkExpandWidth = 0, 
    tmkFlipCase = 1, 
    tmkExpandChars = 2
  };
  public enum TStringsType : byte {
    stCaptions, 
    stHints, 
    stDisplayLabels, 
    stFonts, 
    stMultiLines, 
    stDlgsCaptions, 
    stStrings, 
    stOtherStrings, 
    stLocales, 
    stCollections, 
    stCharSets, 
    stListView_TreeView_Items,
    stProperties,
    /// <summary>
    /// stExtended reuses the value of stProperties, 12, so the two compare equal, and
    /// stMBCSCaptions continues at 13.
    /// </summary>
    stExtended = stProperties,
    stMBCSCaptions
  };

  [Serializable]
  [FlagsAttribute]
  [TSetElementType(typeof(TStringsType))]
  internal enum StringsTypeFlags : ushort {
    stCaptions = 1, 
    stHints = 2, 
    stDisplayLabels = 4, 
    stFonts = 8, 
    stMultiLines = 16, 
    stDlgsCaptions = 32, 
    stStrings = 64, 
    stOtherStrings = 128, 
    stLocales = 256, 
    stCollections = 512, 
    stCharSets = 1024, 
    /// <summary>
    /// Bits stop at stListView_TreeView_Items, 1 shifted left 11, which is 2048; stProperties and
    /// stMBCSCaptions have no bit here.
    /// </summary>
    stListView_TreeView_Items = 2048
  };
  public enum DefaultFlag : byte {
    None = 0,
    siWrite = 1
  };
  #endregion
} // End of namespace raltaLia
