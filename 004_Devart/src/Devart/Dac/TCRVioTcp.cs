/*
 * Supplies the class reference for TCRVioTcp, a TCRVio subclass. Its one Instance is chained to
 * TCRVioClass.Instance and creates TCRVioTcp objects either with no arguments or for a host name
 * and port.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using System.Net.Sockets;
using System.Runtime.InteropServices;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.CRVioTcp")]
    public partial class TCRVioTcp : TCRVio
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class TCRVioTcpClass : TCRVio.TCRVioClass
        {
            public static new TCRVioTcpClass Instance;

            static TCRVioTcpClass()
            {
                Instance = new TCRVioTcpClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRVioTcp).TypeHandle);
            }

            public TCRVioTcpClass()
            {
                FInstanceTypeHandle = typeof(TCRVioTcp).TypeHandle;
                FClassParent = TCRVio.TCRVioClass.Instance;
            }

            /// <summary>
            /// Overrides the base factory, so code working with a TCRVioClass reference that holds
            /// this Instance gets a concrete TCRVioTcp.
            /// </summary>
            public override object CreateInstance()
            {
                object result;
                result = new TCRVioTcp();
                return result;
            }

            /// <summary>
            /// This is a new virtual overload, not an override, so it can only be reached through a
            /// reference typed as TCRVioTcpClass. The host name and port go to the constructor
            /// unchecked.
            /// </summary>
            public virtual object CreateInstance([In] string hostname, [In] int port)
            {
                object result;
                result = new TCRVioTcp(hostname, port);
                return result;
            }
        }
    }
}
