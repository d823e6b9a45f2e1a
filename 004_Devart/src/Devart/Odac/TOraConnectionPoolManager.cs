/*
 * Builds Oracle connection pools by pooling type and hands out connections from them, wrapping a
 * pooled connection in a separate proxy session when proxy credentials are given.
 * InternalGetConnection runs under FLockGet: it takes a pooled connection from the base manager
 * and, for proxy use, opens a new TOCIConnection whose ProxyConnection holds the pooled one.
 * InternalCheckConnection undoes that wrapping by freeing the proxy session and passing on the
 * pooled connection. Clear and AsyncClear forward to the shared ConnectionPoolManager in
 * OraConnectionPoolUni when it exists.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
namespace Devart.Odac {
    [Borland.Delphi.TUnitNameAttribute("Devart.Odac.OraConnectionPool")]
    public partial class TOraConnectionPoolManager : Devart.Dac.TCRConnectionPoolManager {
        protected internal override Devart.Dac.TCRConnectionPool CreateCRConnectionPool(Devart.Dac.TCRConnectionParameters ConnectionParameters) {
            Devart.Dac.TCRConnectionPool pool;
            // The parameters must be TOraConnectionParameters; any other type makes the cast yield
            // null before PoolingType is read.
            switch (((object)ConnectionParameters as TOraConnectionParameters).PoolingType) {
            case TOraPoolingType.optLocal:
                pool = new TOraLocalConnectionPool(this, ConnectionParameters);
                break;
            case TOraPoolingType.optOCI:
                pool = new TOraOCIConnectionPool(this, ConnectionParameters);
                break;
            case TOraPoolingType.optMTS:
                pool = new TOraMTSConnectionPool(this, ConnectionParameters);
                break;
            // A pooling type outside the three cases leaves pool null, and that null is what gets
            // returned.
            default:
                pool = null;
                Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", @"D:\Projects\Delphi\Dac\Oracle\Source\OraConnectionPool.pas", 382);
                break;
            }
            return pool;
        }
        protected internal override Devart.Dac.TCRConnection InternalGetConnection(Devart.Dac.TCRConnectionParameters ConnectionParameters) {
            // The lock is held across both the base fetch and the proxy connect, so callers get
            // connections one at a time; the finally block releases it even when Connect throws.
            FLockGet.Enter();
            Devart.Dac.TCRConnection connection = default(Devart.Dac.TCRConnection);
            try {
                connection = base.InternalGetConnection(ConnectionParameters);
                TOraConnectionParameters oraParameters = (object)ConnectionParameters as TOraConnectionParameters;
                // Proxy mode starts when either the proxy user name or the proxy password compares
                // unequal to the empty literal.
                if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(oraParameters.ProxyUserName, "")) != 0 || (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(oraParameters.ProxyPassword, "")) != 0) {
                    Devart.Dac.TCRConnection pooledConnection = connection;
                    // The proxy session is a fresh connection; the pooled one stays reachable
                    // through ProxyConnection and lends it its Pool.
                    connection = new TOCIConnection();
                    connection.SetUsername(oraParameters.ProxyUserName);
                    connection.SetPassword(oraParameters.ProxyPassword);
                    Devart.Odac.Units.OraConnectionPoolUni.SetParameters((object)connection as TOCIConnection, (object)ConnectionParameters as TOraConnectionParameters);
                    ((object)connection as TOCIConnection).ProxyConnection = (object)pooledConnection as TOCIConnection;
                    connection.Pool = pooledConnection.Pool;
                    try {
                        connection.Connect("");
                    } catch {
                        // A proxy session that fails to open is freed, and the pooled connection
                        // goes back to its pool.
                        connection.Free();
                        pooledConnection.ReturnToPool();
                        throw;
                    }
                }
            } finally {
                FLockGet.Leave();
            }
            return connection;
        }
        protected internal override Devart.Dac.TCRConnection InternalCheckConnection(Devart.Dac.TCRConnection Connection) {
            Devart.Dac.TCRConnection connection = default(Devart.Dac.TCRConnection);
            // A set ProxyConnection marks a wrapper made by InternalGetConnection, so the wrapper
            // is freed and the pooled connection beneath it is returned without the base check.
            if (((object)Connection as TOCIConnection).ProxyConnection != null) {
                connection = ((object)Connection as TOCIConnection).ProxyConnection;
                Connection.Free();
            } else {
                connection = base.InternalCheckConnection(Connection);
            }
            return connection;
        }
        public static void Clear() {
            if (Devart.Odac.Units.OraConnectionPoolUni.ConnectionPoolManager != null) {
                Devart.Odac.Units.OraConnectionPoolUni.ConnectionPoolManager.InternalClear();
            }
        }
        public static void AsyncClear() {
            if (Devart.Odac.Units.OraConnectionPoolUni.ConnectionPoolManager != null) {
                Devart.Odac.Units.OraConnectionPoolUni.ConnectionPoolManager.InternalAsyncClear();
            }
        }
        static TOraConnectionPoolManager() {
            // OraConnectionPoolUni's static initialisation runs before Clear or AsyncClear read
            // its ConnectionPoolManager.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraConnectionPoolUni).TypeHandle);
        }
        public TOraConnectionPoolManager() {
        }
    }
}
