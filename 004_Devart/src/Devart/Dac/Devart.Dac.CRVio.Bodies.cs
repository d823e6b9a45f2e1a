/*
 * Moves connection bytes over a transport and reports failures through a text field rather than by
 * throwing, except when connecting. The abstract base leaves Connect, Read and Write throwing
 * until a subclass overrides them. Its Dispose runs Close once. The TCP subclass connects within a
 * time limit, builds a full Read by looping over ReadNoWait, and sends in a loop until every byte
 * is written. Timeouts are kept in seconds and handed to the socket in milliseconds, both at
 * Connect and whenever a timeout property is set.
 */
using System;
using System.Net.Sockets;
using Borland.Delphi;

namespace Devart.Dac
{
    /// <summary>
    /// Transport of a connection: reads and writes bytes, reporting failures through LastError
    /// (an empty LastError means no error).
    /// </summary>
    public abstract partial class TCRVio : IDisposable
    {
        /// <summary>
        /// Empty until a failure: the TCP Connect clears it, and a failed receive, send or connect
        /// stores the exception's message here.
        /// </summary>
        protected internal string FLastError = "";
        /// <summary>
        /// Guards Dispose so that Close runs at most once through it.
        /// </summary>
        protected internal bool Disposed_;

        public TCRVio()
        {
        }

        // Abstract in the transport base (Delphi raises EAbstractError when one is called).
        public virtual void Connect()
        {
            // Connect, Read and Write throw with the runtime type's name, so a subclass that
            // forgets to override one fails at the first call.
            throw new InvalidOperationException("Abstract error: " + GetType().Name + ".Connect");
        }

        public virtual void Close()
        {
        }

        public virtual int Read(ref byte[] Buffer, int Offset, int Count)
        {
            throw new InvalidOperationException("Abstract error: " + GetType().Name + ".Read");
        }

        public virtual int Write(byte[] Buffer, int Offset, int Count)
        {
            throw new InvalidOperationException("Abstract error: " + GetType().Name + ".Write");
        }

        /// <summary>
        /// Reads what is available, at most Count bytes, waiting only for the first byte.
        /// </summary>
        public virtual int ReadNoWait(ref byte[] Buffer, int Offset, int Count)
        {
            // The default forwards to Read; the TCP class turns this around and builds Read on
            // ReadNoWait, overriding both.
            return Read(ref Buffer, Offset, Count);
        }

        public virtual bool IsActive()
        {
            return false;
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Close runs before the flag is set, so if Close throws, a later Dispose tries
                // again.
                Close();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }

        public string LastError
        {
            get { return FLastError; }
        }
    }

    /// <summary>
    /// TCP transport over a socket.
    /// </summary>
    public partial class TCRVioTcp
    {
        protected internal string FHost = "";
        protected internal int FPort;
        /// <summary>
        /// In seconds; zero or less makes Connect wait without limit.
        /// </summary>
        protected internal int FConnectionTimeout = 15;
        /// <summary>
        /// Seconds, multiplied by 1000 for the socket; 0 leaves the socket's timeout at 0, which
        /// the socket treats as no limit.
        /// </summary>
        protected internal int FSendTimeout;
        protected internal int FReceiveTimeout;
        protected internal Socket FSocket;

        public TCRVioTcp()
        {
        }

        public TCRVioTcp(string hostname, int port)
        {
            FHost = hostname ?? "";
            FPort = port;
        }

        public override void Connect()
        {
            // Any earlier socket is shut and dropped first, so a reconnect never leaves two open.
            Close();
            FLastError = "";
            try
            {
                TcpClient Client = new TcpClient();
                IAsyncResult Pending = Client.BeginConnect(FHost, FPort, null, null);
                // For example, 15 waits 15000 ms, while 0 passes -1 and waits for as long as the
                // connect takes.
                if (!Pending.AsyncWaitHandle.WaitOne(FConnectionTimeout > 0 ? FConnectionTimeout * 1000 : -1))
                {
                    Client.Close();
                    // Raised inside the try, so a timeout gets its LastError text from the catch
                    // below like any other socket failure.
                    throw new SocketException((int)SocketError.TimedOut);
                }
                // Completes the connect and rethrows its failure, such as a refused connection, as
                // a SocketException.
                Client.EndConnect(Pending);
                FSocket = Client.Client;
                // Turns off send coalescing so that short protocol messages leave at once.
                FSocket.NoDelay = true;
                FSocket.SendTimeout = FSendTimeout * 1000;
                FSocket.ReceiveTimeout = FReceiveTimeout * 1000;
            }
            catch (SocketException E)
            {
                FLastError = string.Format("Cannot connect to server on host '{0}':\r\n{1}", FHost, E.Message);
                // The caller gets the socket error code, and the host name with the message stays
                // in LastError.
                throw new SocketException(E.ErrorCode);
            }
        }

        public override void Close()
        {
            if (FSocket != null)
            {
                try
                {
                    // Shutdown fails on a socket that is already disconnected; the error is
                    // ignored so that Close and the nulling below still happen.
                    FSocket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                    // a socket already shut down, or freed by the collector before a finalizer's disconnect
                }
                FSocket.Close();
                // Nulling makes IsActive false and a second Close a no-op.
                FSocket = null;
            }
        }

        public override bool IsActive()
        {
            return FSocket != null && FSocket.Connected;
        }

        /// <summary>The handle of the connected socket; zero when not connected.</summary>
        public IntPtr GetSocket() { return FSocket == null ? IntPtr.Zero : FSocket.Handle; }

        /// <summary>
        /// Reads Count bytes; fewer only when the connection closes (0 with LastError set on a
        /// failure).
        /// </summary>
        public override int Read(ref byte[] Buffer, int Offset, int Count)
        {
            int Done = 0;
            while (Done < Count)
            {
                // For example, a Count of 100 that arrives as 60 and then 40 bytes takes two
                // passes; a return of 0, from a closed peer or a failure, ends the loop with the
                // bytes read so far.
                int n = ReadNoWait(ref Buffer, Offset + Done, Count - Done);
                if (n <= 0)
                    break;
                Done += n;
            }
            return Done;
        }

        public override int ReadNoWait(ref byte[] Buffer, int Offset, int Count)
        {
            try
            {
                // Blocks until at least one byte arrives or ReceiveTimeout passes, and returns 0
                // when the peer has closed. A missing socket or a timeout lands in the catch.
                return FSocket.Receive(Buffer, Offset, Count, SocketFlags.None);
            }
            catch (Exception E)
            {
                FLastError = E.Message;
                return 0;
            }
        }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            try
            {
                int Done = 0;
                while (Done < Count)
                    Done += FSocket.Send(Buffer, Offset + Done, Count - Done, SocketFlags.None);
                return Done;
            }
            catch (Exception E)
            {
                FLastError = E.Message;
                return 0;
            }
        }

        public string Host { get { return FHost; } set { FHost = value ?? ""; } }
        public int Port { get { return FPort; } set { FPort = value; } }
        public int ConnectionTimeout { get { return FConnectionTimeout; } set { FConnectionTimeout = value; } }
        /// <summary>
        /// Stored for the next Connect and applied at once to a live socket.
        /// </summary>
        public int SendTimeout { get { return FSendTimeout; } set { FSendTimeout = value; if (FSocket != null) FSocket.SendTimeout = value * 1000; } }
        /// <summary>
        /// Same as SendTimeout: seconds, multiplied by 1000 for the socket.
        /// </summary>
        public int ReceiveTimeout { get { return FReceiveTimeout; } set { FReceiveTimeout = value; if (FSocket != null) FSocket.ReceiveTimeout = value * 1000; } }
    }
}
