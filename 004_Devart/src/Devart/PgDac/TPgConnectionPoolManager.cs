/*
 * Creates PostgreSQL connection pools and hands out pooled connections through one manager that
 * the whole unit shares. The metaclass's GetConnection creates that shared manager lazily under a
 * lock and then asks it for a connection that matches the given parameters. The manager builds
 * each new pool as a TPgLocalConnectionPool tied to itself.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgConnectionPoolUni")]
    public partial class TPgConnectionPoolManager : Devart.Dac.TCRConnectionPoolManager
    {
        /// <summary>
        /// Every pool this manager creates is a TPgLocalConnectionPool tied to this manager.
        /// </summary>
        protected internal override Devart.Dac.TCRConnectionPool CreateCRConnectionPool(Devart.Dac.TCRConnectionParameters ConnectionParameters)
        {
            // The manager passes itself as the owner, and the pool builds its connections from the
            // parameters given here.
            return new TPgLocalConnectionPool(this, ConnectionParameters);
        }

        #region Class TPgConnectionPoolManager

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ConnectionPoolManagerMeta : Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass
        {
            public static new ConnectionPoolManagerMeta Instance;

            public ConnectionPoolManagerMeta()
            {
                FInstanceTypeHandle = typeof(TPgConnectionPoolManager).TypeHandle;
                FClassParent = Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance;
            }
            static ConnectionPoolManagerMeta()
            {
                Instance = new ConnectionPoolManagerMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgConnectionPoolManager).TypeHandle);
            }
            public override Devart.Dac.TCRConnection GetConnection(Devart.Dac.TCRConnectionParameters ConnectionParameters, Devart.Dac.TCustomDASQLMonitor.MonitorClass SQLMonitorClass)
            {
                // The lock turns the null check and the creation into one step, so two threads
                // arriving together cannot each build a manager.
                Devart.PgDac.Units.PgConnectionPoolUni.LockPoolManagerCreate.Enter();
                try
                {
                    if (Devart.PgDac.Units.PgConnectionPoolUni.ConnectionPoolManager == null)
                    {
                        Devart.PgDac.Units.PgConnectionPoolUni.ConnectionPoolManager = new Devart.PgDac.TPgConnectionPoolManager();
                        // The monitor class is set only when the manager is created; a later call
                        // with a different SQLMonitorClass leaves it unchanged.
                        Devart.PgDac.Units.PgConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
                    }
                }
                finally
                {
                    Devart.PgDac.Units.PgConnectionPoolUni.LockPoolManagerCreate.Leave();
                }
                // Runs after the lock is released, so LockPoolManagerCreate does not serialize the
                // fetching of connections.
                Devart.Dac.TCRConnection result = Devart.PgDac.Units.PgConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
                return result;
            }
            public override object CreateInstance()
            {
                object result = new TPgConnectionPoolManager();
                return result;
            }
            
        }

        #endregion

    }
}
