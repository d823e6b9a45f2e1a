/*
 * Class reference for the connect dialog service, with no parent reference set. Its static
 * constructor stores the shared reference and then runs the service's static constructor, and
 * CreateInstance builds a new service on each call.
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
  public partial class TConnectDialogService {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class ConnectDialogServiceClass : Borland.Delphi.DelphiClassRef {
      /// <summary>
      /// The handle names TConnectDialogService as the described type.
      /// </summary>
      public ConnectDialogServiceClass() {
        FInstanceTypeHandle = typeof(TConnectDialogService).TypeHandle;
      }

      static ConnectDialogServiceClass() {
        _instance = new TConnectDialogService.ConnectDialogServiceClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TConnectDialogService).TypeHandle);
      }

      public virtual object CreateInstance() {
        object Result = new TConnectDialogService();
        return Result;
      }
    }
  }
}
