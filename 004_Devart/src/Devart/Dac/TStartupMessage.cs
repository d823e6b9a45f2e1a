/*
 * Supplies the class reference for TStartupMessage, another TEventMessage subclass. Its single
 * Instance links to TEventMessageClass.Instance and overrides the parameterless factory to create
 * startup messages.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorMessages")]
    public partial class TStartupMessage : TEventMessage
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TStartupMessageClass : TEventMessage.TEventMessageClass
        {
            public static new TStartupMessageClass Instance;

            static TStartupMessageClass()
            {
                Instance = new TStartupMessageClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStartupMessage).TypeHandle);
            }

            public TStartupMessageClass()
            {
                FInstanceTypeHandle = typeof(TStartupMessage).TypeHandle;
                // The start, end and startup message references all use this same parent, so they
                // share one TEventMessageClass singleton as FClassParent.
                FClassParent = TEventMessage.TEventMessageClass.Instance;
            }

            public override object CreateInstance()
            {
                object result;
                result = new TStartupMessage();
                return result;
            }
        }
    }
}
