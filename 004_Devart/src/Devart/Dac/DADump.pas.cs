using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart;
using Devart.Dac;

namespace Devart.Dac {

  [Borland.Delphi.TUnitName("Devart.Dac.DADump")]
  public partial class TDADumpProcessor : System.IDisposable {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class DADumpProcessorClass : Borland.Delphi.DelphiClassRef {
      /// <summary>
      /// A root reference for dump processors, with no parent link.
      /// </summary>
      public DADumpProcessorClass() {
        FInstanceTypeHandle = typeof(TDADumpProcessor).TypeHandle;
      }

      static DADumpProcessorClass() {
        _instance = new TDADumpProcessor.DADumpProcessorClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDADumpProcessor).TypeHandle);
      }

      /// <summary>
      /// The processor is built for the given owning dump.
      /// </summary>
      public virtual object CreateInstance(TDADump Owner) {
        object Result = new TDADumpProcessor(Owner);
        return Result;
      }
    }
  }
}
