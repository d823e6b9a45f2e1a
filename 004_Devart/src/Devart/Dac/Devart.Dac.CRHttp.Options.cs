using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    /// <summary>
    /// Proxy server the HTTP transport goes through.
    /// </summary>
    [TUnitName("Devart.Dac.CRHttp")]
    public partial class TProxyOptions : MarshalByRefObject
    {
        public string Hostname = "";
        public int Port;
        public string Username = "";
        public string Password = "";

        public virtual void Assign(TProxyOptions Source)
        {
            Hostname = Source.Hostname;
            Port = Source.Port;
            Username = Source.Username;
            Password = Source.Password;
        }
    }

    /// <summary>
    /// Settings of the HTTP tunnel transport: the tunnel script's URL, its credentials and the
    /// proxy.
    /// </summary>
    [TUnitName("Devart.Dac.CRHttp")]
    public partial class THttpOptions : MarshalByRefObject
    {
        public string Url = "";
        public string Username = "";
        public string Password = "";
        public TProxyOptions ProxyOptions = new TProxyOptions();

        public virtual void Assign(THttpOptions Source)
        {
            Url = Source.Url;
            Username = Source.Username;
            Password = Source.Password;
            ProxyOptions.Assign(Source.ProxyOptions);
        }
    }

    /// <summary>
    /// Component that supplies the socket stream of a connection (for example an SSL handler);
    /// the TCP transport uses its own socket when none is set.
    /// </summary>
    [TUnitName("Devart.Dac.CRVio")]
    public partial class TCRIOHandler : Component
    {
        public TCRIOHandler() : base()
        {
        }

        public TCRIOHandler(Component Owner) : base()
        {
        }

        public virtual string HandlerType
        {
            get { return ""; }
        }
    }
}
