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
