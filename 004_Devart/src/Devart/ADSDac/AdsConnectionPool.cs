/*
 * Supplies the ADS class-reference factories for the connection pool manager and the local
 * connection pool. Connections are obtained through GetConnection on the manager factory. It
 * lazily creates one shared TADSConnectionPoolManager, kept in the ADSConnectionPoolUni unit, and
 * then asks it for a pooled connection. The local pool factory builds pools for a given manager
 * and set of connection parameters. Each factory's static constructor stores its singleton in
 * Instance and then runs the static constructor of the type it builds.
 */
namespace Devart.ADSDac
{
    using System;
    using Devart.Dac;
    using Borland.Delphi;
    using System.Runtime.InteropServices;

    [TUnitName("Devart.ADSDac.ADSConnectionPoolUni")]
    public partial class TADSConnectionPoolManager : TCRConnectionPoolManager
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ConnectionPoolManagerFactory : TCRConnectionPoolManager.ConnectionPoolManagerClass
        {
            /// <summary>
            /// Hides the inherited Instance, so this field holds the ADS factory while
            /// ConnectionPoolManagerClass.Instance still holds its parent.
            /// </summary>
            public static new ConnectionPoolManagerFactory Instance;
            public ConnectionPoolManagerFactory()
            {
                FInstanceTypeHandle = typeof(TADSConnectionPoolManager).TypeHandle;
                FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance;
            }
            
            static ConnectionPoolManagerFactory()
            {
                Instance = new TADSConnectionPoolManager.ConnectionPoolManagerFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADSConnectionPoolManager).TypeHandle);
            }

            public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorClass SQLMonitorClass)
            {
                Devart.ADSDac.Units.ADSConnectionPoolUni.LockPoolManagerCreate.Enter();
                try
                {
                    // The null check and the creation both sit between Enter and Leave.
                    // SQLMonitorClass is taken only from the call that creates the manager, and
                    // the monitor class of every later call is ignored.
                    if(Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager == null)
                    {
                        Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager = new TADSConnectionPoolManager();
                        Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
                    }
                }
                finally
                {
                    // Leave is in finally, so a constructor that throws does not leave the lock
                    // entered. The manager then stays null, and the next call tries again.
                    Devart.ADSDac.Units.ADSConnectionPoolUni.LockPoolManagerCreate.Leave();
                }
                // The pooled connection is requested after Leave, so only the creation of the
                // manager is guarded.
                TCRConnection result = Devart.ADSDac.Units.ADSConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
                return result;
            }

            public override object CreateInstance()
            {
                // Builds a separate manager that is not stored in the shared ConnectionPoolManager
                // read by GetConnection.
                object result = new TADSConnectionPoolManager();
                return result;
            }
        }
	}

    [TUnitName("Devart.ADSDac.ADSConnectionPoolUni")]
    public partial class TADSLocalConnectionPool : TCRLocalConnectionPool
	{
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class LocalConnectionPoolFactory : TCRLocalConnectionPool.LocalConnectionPoolClassBase
        {
            public LocalConnectionPoolFactory()
            {
                FInstanceTypeHandle = typeof(TADSLocalConnectionPool).TypeHandle;
                FClassParent = TCRLocalConnectionPool.LocalConnectionPoolClassBase.Instance;
            }
            
            static LocalConnectionPoolFactory()
            {
                Instance = new TADSLocalConnectionPool.LocalConnectionPoolFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TADSLocalConnectionPool).TypeHandle);
            }

            public override object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
            {
                object result = new TADSLocalConnectionPool(Manager, ConnectionParameters);
                return result;
            }
        }
	}
}
