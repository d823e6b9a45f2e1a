/*
 * Class reference for the SQL formatter, with no parent reference set. Its static constructor
 * stores the shared reference and then runs the formatter's static constructor, and CreateInstance
 * builds a new formatter on each call.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.UniDac {

  [Borland.Delphi.TUnitName("Devart.UniDac.UniProvider")]
  public partial class TUniSqlFormatter : System.IDisposable {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class UniSqlFormatterClass : Borland.Delphi.DelphiClassRef {
      /// <summary>
      /// The handle names TUniSqlFormatter as the described type.
      /// </summary>
      public UniSqlFormatterClass() {
        FInstanceTypeHandle = typeof(TUniSqlFormatter).TypeHandle;
      }

      static UniSqlFormatterClass() {
        _instance = new TUniSqlFormatter.UniSqlFormatterClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TUniSqlFormatter).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new TUniSqlFormatter();
        return Result;
      }
    }
  }
}
