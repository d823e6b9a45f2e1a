using System;
using System.Net;
using System.Net.Sockets;
using Devart.Odac;
using Devart.UniDac;
using mrConnexion;
using mrORAConnection;
using Xunit;

namespace Devart.Tests
{
    /// <summary>
    /// The Oracle provider, which no server or client library here can serve: an engine connection
    /// on the "Oracle (ODAC)" layer gets the Oracle driver, whose session (Direct mode) reaches for
    /// the listener it names; a Direct session sends a listener its connect descriptor and takes
    /// its refusal; a universal connection on the provider named Oracle goes through the OCI
    /// client. Each ends in the provider's error (EOraError). The Oracle unit's statement rewriting,
    /// its pool parameters and its pool manager's proxy step need no server.
    /// </summary>
    public class OracleTests
    {
        [Fact]
        public void EngineOracleConnectionReachesTheListenerAndReportsTheNetError()
        {
            // A port on this machine that nothing listens on.
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            int Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();

            TmrConnexion Connexion = new TmrConnexion((System.ComponentModel.Component)null);
            Connexion.IsUniDAC = false;
            Connexion.CoucheDBExpress = "Oracle (ODAC)";
            Connexion.ParametreCommaText = "HostName=127.0.0.1:" + Port + ":ORCL,User_Name=SCOTT";
            Connexion.ReInitialiserConnection(false, true);

            TmrOraConnection Driver = Assert.IsType<TmrOraConnection>(Connexion.mrConnectionSource);
            EOraError E = Assert.Throws<EOraError>(() => Driver.Open());
            Assert.Equal(12541, E.ErrorCode);
            Assert.Contains("127.0.0.1:" + Port, E.Message);
            Assert.False(Driver.IsConnected());
        }

        [Fact]
        public void DirectSessionSendsItsConnectDescriptorAndReportsTheListenersRefusal()
        {
            // A one-shot listener: reads the TNS CONNECT packet, answers REFUSE with error 12505.
            TcpListener Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            int Port = ((IPEndPoint)Listener.LocalEndpoint).Port;
            string Received = null;
            System.Threading.Tasks.Task Served = System.Threading.Tasks.Task.Run(() =>
            {
                using (Socket Client = Listener.AcceptSocket())
                {
                    byte[] Header = ReadExactly(Client, 8);
                    byte[] Body = ReadExactly(Client, ((Header[0] << 8) | Header[1]) - 8);
                    Received = Header[4] + ":" + System.Text.Encoding.ASCII.GetString(Body);
                    byte[] Text = System.Text.Encoding.ASCII.GetBytes("(DESCRIPTION=(ERR=12505)(VSNNUM=0))");
                    byte[] Refuse = new byte[12 + Text.Length];
                    Refuse[0] = (byte)(Refuse.Length >> 8);
                    Refuse[1] = (byte)Refuse.Length;
                    Refuse[4] = 4;
                    Refuse[10] = (byte)(Text.Length >> 8);
                    Refuse[11] = (byte)Text.Length;
                    Array.Copy(Text, 0, Refuse, 12, Text.Length);
                    Client.Send(Refuse);
                }
            });

            TOraSession Session = new TOraSession(null);
            try
            {
                Session.Options.Direct = true;
                Session.LoginPrompt = false;
                Session.Server = "127.0.0.1:" + Port + ":ORCL";
                Session.Username = "SCOTT";
                EOraError E = Assert.Throws<EOraError>(() => Session.Connect());
                Assert.Equal(12505, E.ErrorCode);
                Assert.True(Served.Wait(5000));
                Assert.StartsWith("1:", Received);
                Assert.Contains("(SID=ORCL)", Received);
                Assert.Contains("(HOST=127.0.0.1)(PORT=" + Port + ")", Received);
                Assert.False(Session.Connected);
            }
            finally
            {
                Session.Dispose();
                Listener.Stop();
            }
        }

        private static byte[] ReadExactly(Socket Client, int Count)
        {
            byte[] Buffer = new byte[Count];
            for (int Done = 0; Done < Count; )
                Done += Client.Receive(Buffer, Done, Count - Done, SocketFlags.None);
            return Buffer;
        }

        [Fact]
        public void UniConnectionOnTheOracleProviderReportsTheMissingClientLibrary()
        {
            TUniConnection Connection = new TUniConnection(null);
            try
            {
                Connection.ProviderName = "Oracle";
                Connection.Server = "ORCL";
                Connection.Username = "SCOTT";
                Connection.LoginPrompt = false;
                // The universal layer hands on the provider's error inside its own.
                EUniError E = Assert.Throws<EUniError>(() => Connection.Connect());
                Assert.IsType<EOraError>(E.InnerError);
                Assert.Contains("Oracle client library", E.Message);
                Assert.False(Connection.Connected);
            }
            finally
            {
                Connection.Dispose();
            }
        }

        [Fact]
        public void PoolParametersThatDifferInDirectModeOrHomeAreNotEqual()
        {
            TOraConnectionParameters A = new TOraConnectionParameters(), B = new TOraConnectionParameters();
            Assert.True(A.Equals(B));
            B.Direct = true;
            Assert.False(A.Equals(B));
            B.Direct = false;
            B.HomeName = "OraClient19Home1";
            Assert.False(A.Equals(B));
        }

        // A pool holding one connection, and a manager that uses it.
        private class OnePool : Devart.Dac.TCRConnectionPool
        {
            public TOCIConnection Pooled = new TOCIConnection();
            public bool Returned;
            public OnePool(Devart.Dac.TCRConnectionPoolManager M, Devart.Dac.TCRConnectionParameters P) : base(M, P) { }
            public override Devart.Dac.TCRConnection GetConnection() { Pooled.Pool = this; return Pooled; }
            public override void PutConnection(Devart.Dac.TCRConnection C) { Returned = C == Pooled; }
        }

        private class OnePoolManager : TOraConnectionPoolManager
        {
            public OnePool Pool;
            protected override Devart.Dac.TCRConnectionPool CreateCRConnectionPool(Devart.Dac.TCRConnectionParameters P) { return Pool = new OnePool(this, P); }
            public Devart.Dac.TCRConnection Get(Devart.Dac.TCRConnectionParameters P) { return InternalGetConnection(P); }
        }

        [Fact]
        public void APooledConnectionGoesBackToItsPoolWhenItsProxySessionFailsToOpen()
        {
            OnePoolManager Manager = new OnePoolManager();
            TOraConnectionParameters Parameters = new TOraConnectionParameters();
            Parameters.ProxyUserName = "PROXY";
            // the proxy session finds no client library
            Assert.Throws<EOraError>(() => Manager.Get(Parameters));
            Assert.True(Manager.Pool.Returned);
        }

        [Fact]
        public void GroupByIsSetPastTheGroupByOfASubquery()
        {
            // brackets are counted, so the subquery's GROUP BY is not the statement's
            Assert.Equal("SELECT A, (SELECT MAX(B) FROM U GROUP BY C) M FROM T GROUP BY A ORDER BY A",
                Devart.Odac.Units.Ora.SetGroupBy("SELECT A, (SELECT MAX(B) FROM U GROUP BY C) M FROM T ORDER BY A", "A"));
        }

        [Fact]
        public void QuotedNameWithADatabaseLinkIsNormalizedPartByPart()
        {
            Assert.Equal("\"emp\"@\"remote\"", Devart.Odac.Units.OraClasses.OCISQLInfo.NormalizeName("\"emp\"@\"remote\"", '"', '"'));
        }
    }
}
