/*
 * Provides TEventEndMessage's class reference as a subclass of TEventMessage's. Its one Instance
 * is chained to TEventMessageClass.Instance and overrides the parameterless factory to produce end
 * messages.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
    public partial class TEventEndMessage : TEventMessage
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TEventEndMessageClass : TEventMessage.TEventMessageClass
        {
            public static new TEventEndMessageClass Instance;

            static TEventEndMessageClass()
            {
                Instance = new TEventEndMessageClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEventEndMessage).TypeHandle);
            }

            public TEventEndMessageClass()
            {
                FInstanceTypeHandle = typeof(TEventEndMessage).TypeHandle;
                // Reading TEventMessageClass.Instance triggers that class's static constructor,
                // which in turn reads TMonitorMessageClass.Instance, so the whole parent chain is
                // built first.
                FClassParent = TEventMessage.TEventMessageClass.Instance;
            }

            public override object CreateInstance()
            {
                object result;
                result = new TEventEndMessage();
                return result;
            }
        }
    }
}
