/*
 * Class reference for the script utilities: its static constructor stores one shared reference and
 * then runs the utilities' static constructor, and CreateInstance builds a new utilities object on
 * each call.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.Dac {

  [Borland.Delphi.TUnitName("Devart.Dac.DAScript")]
  public partial class TDAScriptUtils {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class DAScriptUtilsClass : Borland.Delphi.DelphiClassRef {
      /// <summary>
      /// The stored handle names TDAScriptUtils as the type this reference describes.
      /// </summary>
      public DAScriptUtilsClass() {
        FInstanceTypeHandle = typeof(TDAScriptUtils).TypeHandle;
      }

      static DAScriptUtilsClass() {
        _instance = new TDAScriptUtils.DAScriptUtilsClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAScriptUtils).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new TDAScriptUtils();
        return Result;
      }
    }
  }
}
