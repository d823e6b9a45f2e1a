/*
 * Provides the class reference for TEventStartMessage, which sits under TEventMessage's. Its
 * single Instance chains to TEventMessageClass.Instance and overrides the parameterless factory to
 * build start messages.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
    public partial class TEventStartMessage : TEventMessage
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TEventStartMessageClass : TEventMessage.TEventMessageClass
        {
            /// <summary>
            /// Hides the parent's Instance, so TEventStartMessageClass.Instance and
            /// TEventMessageClass.Instance stay separate objects, and the second is this one's
            /// FClassParent.
            /// </summary>
            public static new TEventStartMessageClass Instance;

            static TEventStartMessageClass()
            {
                Instance = new TEventStartMessageClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEventStartMessage).TypeHandle);
            }

            public TEventStartMessageClass()
            {
                FInstanceTypeHandle = typeof(TEventStartMessage).TypeHandle;
                FClassParent = TEventMessage.TEventMessageClass.Instance;
            }

            public override object CreateInstance()
            {
                object result;
                result = new TEventStartMessage();
                return result;
            }
        }
    }
}
