/*
 * Pools database connections. The manager keeps one pool per parameter set, matched by Equals
 * under a lock, and creates a pool the first time a parameter set is seen. The local pool keeps
 * idle connections on a stack and counts the connections it has handed out against MaxPoolSize. It
 * records when each live connection was created, for the lifetime check. A version number makes
 * connections that were in use during a Clear get closed when they come back. A connection from
 * GetConnection is meant to return through PutConnection. Locks cover only the bookkeeping:
 * opening, disconnecting and freeing connections happen outside them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    /// <summary>
    /// Connection pooling (CRConnectionPool unit). The manager keeps one pool per distinct set of
    /// connection parameters; a pool hands out idle connections, opens new ones through its
    /// provider's CreateNewConnector up to MaxPoolSize, and takes back the connections returned to
    /// it, closing those past their lifetime or no longer valid.
    /// </summary>
    [TUnitName("Devart.Dac.CRConnectionPool")]
    public partial class TCRConnectionPoolManager : IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ConnectionPoolManagerClass : DelphiClassRef
        {
            public static ConnectionPoolManagerClass Instance;

            static ConnectionPoolManagerClass()
            {
                Instance = new ConnectionPoolManagerClass();
                // Runs TCRConnectionPoolManager's static constructor once the class reference
                // exists.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCRConnectionPoolManager).TypeHandle);
            }

            public ConnectionPoolManagerClass()
            {
                FInstanceTypeHandle = typeof(TCRConnectionPoolManager).TypeHandle;
            }

            /// <summary>
            /// Class method of the providers' managers: gets a connection from their manager.
            /// </summary>
            public virtual TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorClass SQLMonitorClass)
            {
                // The base reference has no manager to ask. Subclass references override this.
                throw new NotSupportedException("Connection pooling is not supported by this provider");
            }
        }

        /// <summary>
        /// One pool per distinct parameter set, read and changed only under FLock.
        /// </summary>
        protected internal List<TCRConnectionPool> FPools = new List<TCRConnectionPool>();
        protected internal object FLock = new object();
        public TCustomDASQLMonitor.MonitorClass SQLMonitorClass;
        protected internal bool Disposed_;

        public TCRConnectionPoolManager()
        {
        }

        /// <summary>
        /// Safe to call repeatedly: only the first call frees the pools.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                InternalClear();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }

        protected internal virtual TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
        {
            // Throwing here happens before FPools.Add, so a failed creation leaves no pool in the
            // list.
            throw new NotSupportedException("Connection pooling is not supported by this provider");
        }

        /// <summary>
        /// The pool for these parameters, created on first use.
        /// </summary>
        protected internal TCRConnectionPool GetConnectionPool(TCRConnectionParameters ConnectionParameters)
        {
            // Searching and creating under one lock means two threads asking with equal parameters
            // receive the same pool.
            lock (FLock)
            {
                foreach (TCRConnectionPool Pool in FPools)
                    if (Pool.ConnectionParameters.Equals(ConnectionParameters))
                        return Pool;
                TCRConnectionPool Result = CreateCRConnectionPool(ConnectionParameters);
                FPools.Add(Result);
                return Result;
            }
        }

        protected internal virtual TCRConnection InternalGetConnection(TCRConnectionParameters ConnectionParameters)
        {
            // The pool's own GetConnection runs after the manager lock is released, so a slow
            // connect does not block other pools.
            return InternalCheckConnection(GetConnectionPool(ConnectionParameters).GetConnection());
        }

        protected internal virtual TCRConnection InternalCheckConnection(TCRConnection Connection)
        {
            return Connection;
        }

        public void InternalClear()
        {
            lock (FLock)
            {
                // Freeing a local pool closes its idle connections.
                foreach (TCRConnectionPool Pool in FPools)
                    Pool.Free();
                FPools.Clear();
            }
        }

        public int PoolCount
        {
            get { lock (FLock) return FPools.Count; }
        }
    }

    [TUnitName("Devart.Dac.CRConnectionPool")]
    public abstract partial class TCRConnectionPool : IDisposable
    {
        protected internal TCRConnectionPoolManager FManager;
        protected internal TCRConnectionParameters FConnectionParameters;
        protected internal bool Disposed_;

        public TCRConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
        {
            FManager = Manager;
            // The pool keeps its own copy, a new object of the same runtime type filled by Assign,
            // so later changes to the caller's parameters do not alter this pool's key.
            FConnectionParameters = (TCRConnectionParameters)Activator.CreateInstance(ConnectionParameters.GetType());
            FConnectionParameters.Assign(ConnectionParameters);
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FConnectionParameters.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Dispose();
        }

        public abstract TCRConnection GetConnection();

        public abstract void PutConnection(TCRConnection Connection);

        public TCRConnectionParameters ConnectionParameters
        {
            get { return FConnectionParameters; }
        }

        public TCRConnectionPoolManager ConnectionPoolManager
        {
            get { return FManager; }
        }
    }

    [TUnitName("Devart.Dac.CRConnectionPool")]
    public partial class TCRLocalConnectionPool : TCRConnectionPool
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class LocalConnectionPoolClassBase : DelphiClassRef
        {
            public static LocalConnectionPoolClassBase Instance;

            static LocalConnectionPoolClassBase()
            {
                Instance = new LocalConnectionPoolClassBase();
            }

            public LocalConnectionPoolClassBase()
            {
                FInstanceTypeHandle = typeof(TCRLocalConnectionPool).TypeHandle;
            }

            public virtual object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
            {
                return CreateOf(Manager, ConnectionParameters);
            }
        }

        protected internal class TPooledConnection
        {
            public TCRConnection Connection;
            public DateTime Created;
        }

        /// <summary>
        /// Used as a stack: GetConnection takes from the end and PutConnection adds to the end, so
        /// the most recently returned connection is reused first.
        /// </summary>
        protected internal List<TPooledConnection> FIdle = new List<TPooledConnection>();
        /// <summary>
        /// Creation time of each live connection the pool opened, kept until the pool closes it or
        /// a Clear drops it.
        /// </summary>
        protected internal Dictionary<TCRConnection, DateTime> FCreated = new Dictionary<TCRConnection, DateTime>();
        /// <summary>
        /// Connections handed out plus openings in progress. This is the count checked against
        /// MaxPoolSize.
        /// </summary>
        protected internal int FUsedCount;
        /// <summary>
        /// Increased by Clear. Connections stamped with an older value are closed when returned.
        /// </summary>
        protected internal int FVersion;
        protected internal object FLock = new object();

        public TCRLocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
            : base(Manager, ConnectionParameters)
        {
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                // Clear runs before the parameters are freed, since the base Dispose frees
                // FConnectionParameters.
                Clear();
                base.Dispose();
            }
        }

        /// <summary>
        /// Opens a new connection with the pool's parameters; the provider's pools do the work.
        /// </summary>
        protected internal virtual TCRConnection CreateNewConnector()
        {
            throw new NotSupportedException("Connection pooling is not supported by this provider");
        }

        /// <summary>
        /// ConnectionLifeTime is in milliseconds, and 0 or less means no limit. For example, with a
        /// lifetime of 60000 and a connection created 90 s ago, 90000 &gt; 60000, so the connection
        /// is expired.
        /// </summary>
        protected internal bool IsExpired(DateTime Created)
        {
            return FConnectionParameters.ConnectionLifeTime > 0
                && (DateTime.Now - Created).TotalMilliseconds > FConnectionParameters.ConnectionLifeTime;
        }

        public override TCRConnection GetConnection()
        {
            // Repeats until it returns a reusable idle connection or a new one. Each rejected idle
            // connection is closed and the loop tries again.
            while (true)
            {
                TPooledConnection Pooled = null;
                lock (FLock)
                {
                    // Reusing an idle connection skips the size check. The limit applies only when
                    // a new connection would be opened.
                    if (FIdle.Count > 0)
                    {
                        Pooled = FIdle[FIdle.Count - 1];
                        FIdle.RemoveAt(FIdle.Count - 1);
                        FUsedCount++;
                    }
                    else if (FUsedCount >= FConnectionParameters.MaxPoolSize && FConnectionParameters.MaxPoolSize > 0)
                        throw new Exception("Max connection pool size is reached");
                    else
                        FUsedCount++;
                }
                if (Pooled == null)
                {
                    TCRConnection Connection;
                    try
                    {
                        Connection = CreateNewConnector();
                    }
                    catch
                    {
                        // A failed open releases its reserved slot before the exception continues.
                        lock (FLock)
                            FUsedCount--;
                        throw;
                    }
                    Connection.Pool = this;
                    // PutConnection compares this stamp with FVersion.
                    Connection.PoolVersion = FVersion;
                    lock (FLock)
                        FCreated[Connection] = DateTime.Now;
                    return Connection;
                }
                // CheckIsValid is called only when Validate is set, and outside the lock.
                if (!IsExpired(Pooled.Created) && (!FConnectionParameters.Validate || Pooled.Connection.CheckIsValid()))
                    return Pooled.Connection;
                // The rejected connection gives up its slot and its creation time before it is
                // closed.
                lock (FLock)
                {
                    FUsedCount--;
                    FCreated.Remove(Pooled.Connection);
                }
                Pooled.Connection.Disconnect();
                Pooled.Connection.Free();
            }
        }

        /// <summary>
        /// Takes a connection back; it is closed instead when it is no longer valid, past its
        /// lifetime, from before a Clear, or the pool keeps enough idle ones.
        /// </summary>
        public override void PutConnection(TCRConnection Connection)
        {
            bool Keep;
            lock (FLock)
            {
                // The slot is released whether or not the connection is kept.
                FUsedCount--;
                DateTime Created;
                // A connection missing from FCreated, such as one dropped by Clear, gets the
                // current time and so passes the lifetime test.
                if (!FCreated.TryGetValue(Connection, out Created))
                    Created = DateTime.Now;
                // For example, with MaxPoolSize 5 and 5 connections already idle, a returned
                // connection is closed instead of stacked.
                Keep = Connection.IsValid && Connection.PoolVersion == FVersion && !IsExpired(Created)
                    && (FConnectionParameters.MaxPoolSize <= 0 || FIdle.Count < FConnectionParameters.MaxPoolSize);
                if (Keep)
                {
                    TPooledConnection Pooled = new TPooledConnection();
                    Pooled.Connection = Connection;
                    Pooled.Created = Created;
                    FIdle.Add(Pooled);
                }
                else
                    FCreated.Remove(Connection);
            }
            if (!Keep)
            {
                // Pool is set to null before closing, outside the lock.
                Connection.Pool = null;
                Connection.Disconnect();
                Connection.Free();
            }
        }

        /// <summary>
        /// Closes the idle connections; connections in use are closed when they come back.
        /// </summary>
        public void Clear()
        {
            List<TPooledConnection> Idle;
            lock (FLock)
            {
                // The idle list is copied under the lock and the connections are closed after it
                // is released, so slow disconnects do not hold up other threads.
                Idle = new List<TPooledConnection>(FIdle);
                FIdle.Clear();
                // Connections handed out before this point now carry an older version, so
                // PutConnection closes them.
                FVersion++;
                foreach (TPooledConnection Pooled in Idle)
                    FCreated.Remove(Pooled.Connection);
            }
            foreach (TPooledConnection Pooled in Idle)
            {
                Pooled.Connection.Pool = null;
                Pooled.Connection.Disconnect();
                Pooled.Connection.Free();
            }
        }

        public int IdleCount
        {
            // A snapshot only; the count can change as soon as the lock is released.
            get { lock (FLock) return FIdle.Count; }
        }

        public int UsedCount
        {
            get { lock (FLock) return FUsedCount; }
        }
    }
}
