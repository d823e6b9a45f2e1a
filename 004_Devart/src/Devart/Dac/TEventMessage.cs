/*
 * Supplies the class reference for TEventMessage, a TMonitorMessage subclass. Its single Instance
 * links to TMonitorMessageClass.Instance and is itself the parent for the start, end and startup
 * message references.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
    public partial class TEventMessage : TMonitorMessage
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TEventMessageClass : TMonitorMessage.TMonitorMessageClass
        {
            public static new TEventMessageClass Instance;

            static TEventMessageClass()
            {
                Instance = new TEventMessageClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEventMessage).TypeHandle);
            }

            public TEventMessageClass()
            {
                FInstanceTypeHandle = typeof(TEventMessage).TypeHandle;
                FClassParent = TMonitorMessage.TMonitorMessageClass.Instance;
            }

            /// <summary>
            /// Overrides the root factory, so a TMonitorMessageClass reference holding this
            /// Instance returns a TEventMessage.
            /// </summary>
            public override object CreateInstance()
            {
                object result;
                result = new TEventMessage();
                return result;
            }
        }
    }
}
