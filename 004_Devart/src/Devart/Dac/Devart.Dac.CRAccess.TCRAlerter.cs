using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    /// <summary>
    /// Base of the providers' event alerters (CRAccess unit). The providers derive their alerters
    /// from it and hand out their class references through GetAlerterClass.
    /// </summary>
    [TUnitName("Devart.Dac.CRAccess")]
    public partial class TCRAlerter
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AlerterClass : DelphiClassRef
        {
            public static AlerterClass _instance;

            public static AlerterClass Instance
            {
                get { return _instance; }
                set { _instance = value; }
            }

            static AlerterClass()
            {
                _instance = new AlerterClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRAlerter).TypeHandle);
            }

            public AlerterClass()
            {
                FInstanceTypeHandle = typeof(TCRAlerter).TypeHandle;
            }

            public override object CreateInstance()
            {
                object Result = new TCRAlerter();
                return Result;
            }
        }

        public TCRAlerter()
        {
        }
    }
}
