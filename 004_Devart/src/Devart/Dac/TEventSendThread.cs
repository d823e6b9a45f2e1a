/*
 * Gives TEventSendThread a class reference derived from TThread's __n91075248e8f09c5a3bfe1d5a
 * reference type. Its one Instance records the thread type's handle, takes
 * __nb235c1e93c71e7796b98d39c as parent, and creates threads tied to a TDBMonitor.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBMonitorClient")]
    public partial class TEventSendThread : Borland.Vcl.TThread
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TEventSendThreadClass : Borland.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a
        {
            public static TEventSendThreadClass Instance;

            static TEventSendThreadClass()
            {
                Instance = new TEventSendThreadClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEventSendThread).TypeHandle);
            }

            public TEventSendThreadClass()
            {
                FInstanceTypeHandle = typeof(TEventSendThread).TypeHandle;
                FClassParent = Borland.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a.__nb235c1e93c71e7796b98d39c;
            }

            /// <summary>
            /// Nothing in this method starts the thread; the monitor goes to the constructor as
            /// given.
            /// </summary>
            public override object CreateInstance(TDBMonitor DBMonitor)
            {
                object result;
                result = new TEventSendThread(DBMonitor);
                return result;
            }
        }
    }
}
