/*
 * Gives TCRIOHandlerUtils a DelphiClassRef factory with no parent link; the static constructor
 * creates the shared prototype and then forces the static constructor of TCRIOHandlerUtils to run.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
    [TUnitName("Devart.Dac.CRVio")]
    public partial class TCRIOHandlerUtils
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new partial class IOHandlerUtilsFactory : Borland.Delphi.DelphiClassRef
        {
            public IOHandlerUtilsFactory()
            {
                FInstanceTypeHandle = typeof(TCRIOHandlerUtils).TypeHandle;
            }

            static IOHandlerUtilsFactory()
            {
                Prototype = new Devart.Dac.TCRIOHandlerUtils.IOHandlerUtilsFactory();
                // RunClassConstructor does not run a static constructor a second time, so this
                // order only guarantees that the prototype exists first.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRIOHandlerUtils)
                                                                                       .TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object Result = new TCRIOHandlerUtils();
                return Result;
            }
        }
    }
}
