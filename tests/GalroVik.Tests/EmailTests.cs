/*
 * Sends mail through a real SMTP server started for each test on a free loopback port. The
 * constructor picks the port, starts the server process and waits until it accepts connections.
 * Dispose stops the process and removes the Maildir, and Recus reads back what the server stored
 * so the test can check what was delivered.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalroVik.FW.Classe;
using GalroVik.FW.Interface;
using Xunit;

namespace GalroVik.Tests
{
    /// <summary>
    /// Sends through a real SMTP server on loopback: Debian's aiosmtpd (package python3-aiosmtpd),
    /// started here on a free port and storing what it receives in a Maildir.
    /// </summary>
    public class EmailTests : IDisposable
    {
        /// <summary>
        /// Plain connection settings: no user, no password, no authentication and no TLS; only
        /// server, port and sender are set.
        /// </summary>
        private sealed class ServeurSMTP : IServeurSMTP
        {
            public string Serveur { get; set; }
            public int Port { get; set; }
            public string Utilisateur { get { return null; } }
            public string MotDePasseClair { get { return null; } }
            public bool IsAuthentification { get { return false; } }
            public bool IsTLS { get { return false; } }
            public string Expediteur { get; set; }
        }

        private readonly Process _Serveur;
        private readonly string _Maildir = Path.Combine(Path.GetTempPath(), "galrovik_maildir_" + Guid.NewGuid().ToString("N"));
        private readonly ServeurSMTP _Parametres;

        public EmailTests()
        {
            // Port 0 makes the system choose a free port; the listener is stopped right away so
            // the server can bind that port.
            var libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            int port = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            _Parametres = new ServeurSMTP { Serveur = "127.0.0.1", Port = port, Expediteur = "rapports@localhost" };
            _Serveur = Process.Start(new ProcessStartInfo("aiosmtpd",
                "-n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox " + _Maildir) { UseShellExecute = false });
            // Polls up to 100 times, 100 ms apart, about ten seconds in all, and breaks at the
            // first connection that succeeds.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public void Dispose()
        {
            if (!_Serveur.HasExited) _Serveur.Kill();
            _Serveur.WaitForExit();
            if (Directory.Exists(_Maildir)) Directory.Delete(_Maildir, true);
        }

        /// <summary>
        /// The Mailbox handler stores each received message as one file in the Maildir's new
        /// subdirectory.
        /// </summary>
        private string[] Recus()
        {
            return Directory.GetFiles(Path.Combine(_Maildir, "new")).Select(File.ReadAllText).ToArray();
        }

        [Fact]
        public void LeMailEstEnvoyeEtLaConnexionTestee()
        {
            RetourAvecErreur envoi = Email.Envoyer(_Parametres, "equipe@localhost", "Rapport du jour", "Ventes : 12");
            Assert.True(envoi.IsOperationReussie, envoi.MessageErreur);
            // An empty recipient makes the send fail.
            Assert.False(Email.Envoyer(_Parametres, "", "Rapport", "x").IsOperationReussie);

            RetourAvecErreur test = Email.TesterConnexion(_Parametres);
            Assert.True(test.IsOperationReussie, test.MessageErreur);
            // On success the returned message ends with the configured sender address.
            Assert.EndsWith("rapports@localhost", test.MessageErreur);

            string[] recus = Recus();
            Assert.Equal(2, recus.Length);
            Assert.Contains(recus, m => m.Contains("Subject: Rapport du jour") && m.Contains("Ventes : 12"));
        }
    }
}
