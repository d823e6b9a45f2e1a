/*
 * Declares the metaclass object for TSQLite3API, which keeps one shared Instance and creates API
 * objects with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteCallUni")]
    public partial class TSQLite3API : System.IDisposable
    {

        #region Class TSQLite3API

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class InstancePointer : Borland.Delphi.DelphiClassRef
        {
            public static InstancePointer Instance;
            public InstancePointer()
            {
                // Only the type handle is recorded; no parent metaclass is set.
                FInstanceTypeHandle = typeof(TSQLite3API).TypeHandle;
            }
            static InstancePointer()
            {
                Instance = new InstancePointer();
                // Runs TSQLite3API's static constructor once Instance is created.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLite3API).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TSQLite3API();
                return result;
            }
            
        }

        #endregion

    }
}
