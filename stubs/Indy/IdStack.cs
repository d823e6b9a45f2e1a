// Stand-in for the Indy (Internet Direct) unit IdStack, as far as 004 calls it: the socket stack
// GStack and its LocalAddresses (the IPv4 addresses of this machine, read from
// System.Net.NetworkInformation). mrCommun.RemplirIPList lists them. EIdSocketError: the socket
// error base that IdExceptionCore's resolve errors derive from.
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Borland.Vcl;

namespace IdStack
{
    public class EIdSocketError : IdException.EIdException
    {
        public EIdSocketError(int AErr, string AMsg, StackFlag a = StackFlag.Unspecified) : base(AMsg) { }
        public EIdSocketError(string AMsg) : base(AMsg) { }
        public EIdSocketError() { }
        public EIdSocketError(string message, Exception innerException) : base(message, innerException) { }
    }

    public class TIdStack
    {
        /// <summary>The IPv4 addresses of the network interfaces that are up, loopback last.</summary>
        public TStrings LocalAddresses
        {
            get
            {
                TStringList l = new TStringList();
                string loopback = null;
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus != OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback) continue;
                    foreach (UnicastIPAddressInformation a in ni.GetIPProperties().UnicastAddresses)
                    {
                        if (a.Address.AddressFamily != AddressFamily.InterNetwork) continue;
                        if (System.Net.IPAddress.IsLoopback(a.Address)) loopback = a.Address.ToString();
                        else l.Add(a.Address.ToString());
                    }
                }
                if (loopback != null) l.Add(loopback);
                return l;
            }
        }
    }
}

namespace IdStack.Units
{
    public static class IdStack
    {
        public static global::IdStack.TIdStack GStack = new global::IdStack.TIdStack();
    }
}
