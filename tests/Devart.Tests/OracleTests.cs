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
    /// the listener it names; a universal connection on the provider named Oracle goes through the
    /// OCI client. Both end in the provider's error (EOraError).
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
    }
}
