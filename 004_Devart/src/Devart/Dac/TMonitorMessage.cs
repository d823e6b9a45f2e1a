/*
 * Provides the class reference for TMonitorMessage, the root of the monitor message references
 * here. Its single Instance records the type handle, sets no parent, and is the parent of
 * TEventMessageClass.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
    public partial class TMonitorMessage
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TMonitorMessageClass : Borland.Delphi.DelphiClassRef
        {
            public static TMonitorMessageClass Instance;

            static TMonitorMessageClass()
            {
                Instance = new TMonitorMessageClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMonitorMessage).TypeHandle);
            }

            public TMonitorMessageClass()
            {
                FInstanceTypeHandle = typeof(TMonitorMessage).TypeHandle;
            }

            /// <summary>
            /// Virtual, so the event message reference and the start, end and startup references
            /// beneath it can each return their own type.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TMonitorMessage();
                return result;
            }
        }
    }
}
