using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.Dac {

  [Borland.Delphi.TUnitName("Devart.Dac.DAScript")]
  public partial class TDAScriptProcessor : System.IDisposable {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class ScriptProcessorClass : Borland.Delphi.DelphiClassRef {
      /// <summary>
      /// A root reference for script processors, with no parent link.
      /// </summary>
      public ScriptProcessorClass() {
        FInstanceTypeHandle = typeof(TDAScriptProcessor).TypeHandle;
      }

      static ScriptProcessorClass() {
        _instance = new TDAScriptProcessor.ScriptProcessorClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAScriptProcessor).TypeHandle);
      }

      /// <summary>
      /// The processor is built for the given owning script.
      /// </summary>
      public virtual object CreateInstance(TDAScript Owner) {
        object Result = new TDAScriptProcessor(Owner);
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Dac.DAScript")]
  public partial class TDAStatement : TCollectionItem {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class DAStatementClass : TCollectionItem.CollectionItemClassRef {
      /// <summary>
      /// The statement reference chains to the collection-item reference.
      /// </summary>
      public DAStatementClass() {
        FInstanceTypeHandle = typeof(TDAStatement).TypeHandle;
        FClassParent = TCollectionItem.CollectionItemClassRef._instance;
      }

      static DAStatementClass() {
        _instance = new TDAStatement.DAStatementClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAStatement).TypeHandle);
      }

      /// <summary>
      /// The new statement is built in the given collection.
      /// </summary>
      public override object CreateInstance(TCollection Collection) {
        object Result = new TDAStatement(Collection);
        return Result;
      }
    }
  }
}

namespace Devart.Dac {

  /// <summary>
  /// Splits a script into statements as its parser reads them; descendants give the
  /// provider's parser and the lexems that change the delimiter or the statement kind.
  /// </summary>
  public partial class TDAScriptProcessor {
    protected internal TDelimiterState FDelimiterState;

    /// <summary>
    /// The parser of the connection's provider (its command's).
    /// </summary>
    protected internal virtual TSQLParser.SqlParserClass GetParserClass() {
      return UsedConnection().GetICommandClass().GetParserClass();
    }

    protected internal TCustomDAConnection UsedConnection() {
      return FOwner.UsedConnection();
    }

    /// <summary>
    /// Before each statement.
    /// </summary>
    protected internal virtual void Reset() {
      FDelimiterState = TDelimiterState.dsNone;
      FBlockDepth = 0;
    }

    /// <summary>
    /// The blocks that CheckLexem finds open in the statement; a delimiter in one ends nothing.
    /// </summary>
    protected internal int FBlockDepth;

    /// <summary>
    /// Each lexem of a statement passes here; descendants mark the statement kind or a
    /// delimiter change, or omit it.
    /// </summary>
    protected internal virtual void CheckLexem(int Code, ref int StatementType, ref bool Omit) {
    }

    /// <summary>
    /// Whether the statement may run joined with others; the base runs each on its own.
    /// </summary>
    protected internal virtual bool CanOptimize(string SQL, int StatementType) {
      return false;
    }

    protected internal virtual bool IsBlankEndsDelimeter() {
      return false;
    }

    protected internal TSQLParser FParser;
    protected internal string FDelimiter = ";";

    /// <summary>
    /// Runs the script's next statement; false when none is left. The statement runs from the
    /// parser's first lexem that is no blank or comment to the delimiter (a string, a quoted name,
    /// a comment or an open block holds none; a word may end with it), to a lexem GetReady takes as the end, or
    /// to the end of the text. Blanks and comments alone, a statement marked Omit or ST_COMMENT are
    /// not run; after the word CheckLexem marks as ST_DELIMETER, the text up to the end of the line
    /// (or a blank, IsBlankEndsDelimeter) is the new delimiter.
    /// </summary>
    protected internal virtual bool ExecuteNext() {
      if (FParser == null) {
        FParser = (TSQLParser)GetParserClass().CreateInstance(FOwner.SQL.Text);
        FParser.OmitBlank = false;
        FParser.OmitComment = false;
      }
      Reset();
      int StatementType = Units.DAScript.ST_UNKNOWN, Start = -1, End = -1, Code;
      bool Omit = false, Any = false;
      string Lexem, Text = FParser.Text;
      while ((Code = FParser.GetNext(out Lexem)) != Units.CRParser.lcEnd) {
        Any = true;
        int LexemPos = FParser.PrevPos;
        int DelimiterPos = FParser.CurrPos;
        if (FDelimiterState == TDelimiterState.dsNone && FBlockDepth == 0 && Code != Units.CRParser.lcString && Code != Units.CRParser.lcComment
          && !FParser.IsIdentQuote(Text[LexemPos])) {
          DelimiterPos = LexemPos;
          while (DelimiterPos < FParser.CurrPos && string.CompareOrdinal(Text, DelimiterPos, FDelimiter, 0, FDelimiter.Length) != 0)
            DelimiterPos++;
        }
        if (DelimiterPos < FParser.CurrPos) {
          if (DelimiterPos > LexemPos) {
            Start = Start < 0 ? LexemPos : Start;
            End = DelimiterPos;
          }
          FParser.Pos = DelimiterPos + FDelimiter.Length;
          break;
        }
        if (GetReady(Code))
          break;
        if (FDelimiterState == TDelimiterState.dsDelimiter && Code == Units.CRParser.lcBlank) {
          FDelimiterState = TDelimiterState.dsBlank;
          continue;
        }
        if (FDelimiterState == TDelimiterState.dsBlank) {
          int ValueEnd = LexemPos;
          while (ValueEnd < Text.Length && Text[ValueEnd] != '\r' && Text[ValueEnd] != '\n'
            && !(IsBlankEndsDelimeter() && (Text[ValueEnd] == ' ' || Text[ValueEnd] == '\t')))
            ValueEnd++;
          FDelimiter = Text.Substring(LexemPos, ValueEnd - LexemPos).Trim();
          FParser.Pos = ValueEnd;
          FDelimiterState = TDelimiterState.dsSet;
          break;
        }
        CheckLexem(Code, ref StatementType, ref Omit);
        if (Code != Units.CRParser.lcBlank && Code != Units.CRParser.lcComment) {
          if (Start < 0)
            Start = LexemPos;
          End = FParser.CurrPos;
        }
      }
      if (Start >= 0 && !Omit && StatementType != Units.DAScript.ST_DELIMETER && StatementType != Units.DAScript.ST_COMMENT)
        ExecuteStatement(Text.Substring(Start, End - Start), StatementType);
      return Any;
    }

    /// <summary>
    /// Runs a statement of the script; descendants carry out the kinds CheckLexem marks as their own.
    /// </summary>
    protected internal virtual void ExecuteStatement(string SQL, int StatementType) {
      FOwner.ExecuteStatement(SQL);
    }

    /// <summary>
    /// Whether lexem Code ends the statement early; the base leaves it to the delimiter.
    /// </summary>
    protected internal virtual bool GetReady(int Code) {
      return false;
    }
  }
}
