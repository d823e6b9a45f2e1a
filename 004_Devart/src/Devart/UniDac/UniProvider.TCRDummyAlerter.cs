/*
 * Class reference for the dummy alerter. It names the base alerter reference as parent and stores
 * one shared reference in its static constructor before running the alerter's own. It overrides
 * CreateInstance, so building through it gives a TCRDummyAlerter.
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
  public partial class TCRDummyAlerter : TCRAlerter {
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class DummyAlerterClass : TCRAlerter.AlerterClass {
      public DummyAlerterClass() {
        FInstanceTypeHandle = typeof(TCRDummyAlerter).TypeHandle;
        FClassParent = TCRAlerter.AlerterClass._instance;
      }

      static DummyAlerterClass() {
        _instance = new TCRDummyAlerter.DummyAlerterClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRDummyAlerter).TypeHandle);
      }

      /// <summary>
      /// Takes no arguments, matching the base alerter reference's signature.
      /// </summary>
      public override object CreateInstance() {
        object Result = new TCRDummyAlerter();
        return Result;
      }
    }
  }
}
