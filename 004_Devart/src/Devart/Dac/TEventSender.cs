/*
 * Holds the class reference for TEventSender. Its single Instance records the sender's type
 * handle, sets no parent, and creates senders through the parameterless constructor.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
    public partial class TEventSender
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TEventSenderClass : Borland.Delphi.DelphiClassRef
        {
            public static TEventSenderClass Instance;

            static TEventSenderClass()
            {
                Instance = new TEventSenderClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEventSender).TypeHandle);
            }

            public TEventSenderClass()
            {
                FInstanceTypeHandle = typeof(TEventSender).TypeHandle;
            }

            /// <summary>
            /// Virtual, so a derived reference could return another sender type; each call gives a
            /// new object.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TEventSender();
                return result;
            }
        }
    }
}
