/*
 * Holds shared constants for the TsiLang tools, such as registry key paths, dialog texts, a DLL
 * name and the GetText-style call prefixes, and keeps a string list of five component class names.
 * The static constructor first runs the Delphi System and VCL Classes class constructors, then
 * registers Finalization, then fills the list, so NamesArray is populated before any member is
 * first used.
 */
using Borland.Vcl; 
using Borland.Delphi; 
 
namespace siConsts.Units {
  public sealed class siConsts {
    public const string IntfString = "dicmngr.TsiLangDicMngr"; 
    public const string SsiLangCommentsClassName = "SILEditor.siLangTranslationComments"; 
    public const string SStrNotFound = "Search string '%s' not found.";
    public const string MainRootKey = "\\Software\\SiComponents\\TsiLang";
    public const string sEditorString = "\\Software\\SiComponents\\TsiLang\\EditorForm";
    public const string sTranslationCommentKey = "\\Software\\SiComponents\\TsiLang\\CommentHint"; 
    public const string SDELIM_CAPT = "Saving to file"; 
    public const string SDELIM_PROM = "Input delimeter:"; 
    public const string CommonDLLName = "TsiLang_Common.dll"; 
    public const byte GetTextMethodsCount = 6; 
    /// <summary>
    /// The array length is fixed by GetTextMethodsCount, so adding a prefix means raising that
    /// constant too; each entry ends with an opening parenthesis.
    /// </summary>
    public static readonly string[] siLangGetTextMethods = new string[GetTextMethodsCount] { 
                                       "GetText(",
                                       "GetTextOrDefault(",
                                       "GetTextC(",
                                       "GetTextOrDefaultC(",
                                       "GetTextW(",
                                       "GetTextOrDefaultW(" }; 
    /// <summary>
    /// Matches the count of names InitializeInternalSiLangArray adds, and that method resets it to
    /// 5.
    /// </summary>
    public static int NumOfsiLangs = 5;
    public static TStringList NamesArray = null;
    static siConsts() {
      // Runs the Delphi runtime and the unit declaring TStringList before the list is built.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Finalization));
      InitializeOnLoad();
    }
    public static void InitializeInternalSiLangArray() {

      NamesArray = new TStringList();

      NumOfsiLangs = 5;
      NamesArray.Add("TsiLang");
      NamesArray.Add("TsiLangLinked");
      NamesArray.Add("TsiLangRT");
      NamesArray.Add("TsiLangRTSE");
      NamesArray.Add("TsiLangTLV");

    }
    /// <summary>
    /// Frees the list and sets NamesArray to null, so the list is unavailable after finalization.
    /// </summary>
    public static void FinalizeInternalSiLangArray() {
      ((TStringList)(NamesArray)).Free();
      NamesArray = null;
    }
    public static void Finalization() {
      try {
        FinalizeInternalSiLangArray();
      }
      finally
      {
      }
    }
    public static void InitializeOnLoad() {
      InitializeInternalSiLangArray();
    }
  }
}
