/*
 * Class references for the method thread and the method description. The thread reference is
 * declared protected internal inside an internal class, names the base thread reference as its
 * parent and builds a thread from a method description and a suspend flag. The description
 * reference keeps its own static Instance and builds a description without arguments. Each static
 * constructor stores the shared reference before running the described type's static constructor.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.Odac {

  internal partial class MethodThread {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    protected internal partial class MethodThreadClass : TThread.ThreadClassRef {
      public MethodThreadClass() {
        FInstanceTypeHandle = typeof(MethodThread).TypeHandle;
        FClassParent = TThread.ThreadClassRef._instance;
      }

      static MethodThreadClass() {
        _instance = new MethodThread.MethodThreadClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MethodThread).TypeHandle);
      }

      /// <summary>
      /// Both arguments go unchanged to the MethodThread constructor.
      /// </summary>
      public virtual object CreateInstance(MethodDesc2 MethodDesc, bool CreateSuspended) {
        object Result = new MethodThread(MethodDesc, CreateSuspended);
        return Result;
      }
    }
  }

  [Borland.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
  public partial class MethodDesc2 {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MethodDescClass : Borland.Delphi.DelphiClassRef {
        public static new MethodDescClass Instance;
      public MethodDescClass() {
        FInstanceTypeHandle = typeof(MethodDesc2).TypeHandle;
      }

      static MethodDescClass() {
        Instance = new MethodDesc2.MethodDescClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MethodDesc2).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new MethodDesc2();
        return Result;
      }
    }
  }
}
