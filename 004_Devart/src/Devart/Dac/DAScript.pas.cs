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

    protected internal virtual TSQLParser.SqlParserClass GetParserClass() {
      return TSQLParser.SqlParserClass.Instance;
    }

    protected internal TCustomDAConnection UsedConnection() {
      return FOwner.UsedConnection();
    }

    /// <summary>
    /// Before each statement.
    /// </summary>
    protected internal virtual void Reset() {
      FDelimiterState = TDelimiterState.dsNone;
    }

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

    /// <summary>
    /// Runs the script's next statement; false when none is left. Dac holds no statement runner
    /// of its own, so the base has none to run; descendants reset their state around it.
    /// </summary>
    protected internal virtual bool ExecuteNext() {
      return false;
    }

    /// <summary>
    /// Whether lexem Code ends the statement early; the base leaves it to the delimiter.
    /// </summary>
    protected internal virtual bool GetReady(int Code) {
      return false;
    }
  }
}
