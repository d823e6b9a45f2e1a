/*
 * Provides the class reference for TCRTcpClient, a TcpClient subclass. Its single Instance records
 * the client's type handle, names no parent, and makes new clients from the parameterless
 * constructor.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using System.Net.Sockets;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.CRVioTcp")]
    public partial class TCRTcpClient : System.Net.Sockets.TcpClient
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class TCRTcpClientClass : Borland.Delphi.DelphiClassRef
        {
            public static TCRTcpClientClass Instance;

            static TCRTcpClientClass()
            {
                Instance = new TCRTcpClientClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRTcpClient).TypeHandle);
            }

            public TCRTcpClientClass()
            {
                FInstanceTypeHandle = typeof(TCRTcpClient).TypeHandle;
            }

            public virtual object CreateInstance()
            {
                object result;
                // Each call yields a fresh client that nothing else here holds; TcpClient is
                // IDisposable, so the receiver must dispose it to release the socket.
                result = new TCRTcpClient();
                return result;
            }
        }
    }
}
