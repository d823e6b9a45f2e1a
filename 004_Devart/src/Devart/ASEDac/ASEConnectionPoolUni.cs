/*
 * Implements the ASE connection pool, made of a pool manager and local pools that open ASE
 * connections. The manager is created lazily and shared through
 * ASEConnectionPoolUni.ConnectionPoolManager. GetConnection creates the shared manager under
 * LockPoolManagerCreate and then asks it for a connection. The manager builds
 * TASELocalConnectionPool objects in CreateCRConnectionPool, and those pools open connections in
 * CreateNewConnector. Clear empties the shared manager if one exists.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.ASEDac.Units;

namespace Devart.ASEDac
{
	[TUnitNameAttribute("Devart.ASEDac.ASEConnectionPoolUni")]
	public partial class TASEConnectionPoolManager: TCRConnectionPoolManager
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ASEConnectionPoolManagerMeta:TCRConnectionPoolManager.ConnectionPoolManagerClass
		{
			public static new ASEConnectionPoolManagerMeta Instance;
			public ASEConnectionPoolManagerMeta()
			{
				FInstanceTypeHandle = typeof(TASEConnectionPoolManager).TypeHandle; 
				FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance; 
			}

			static ASEConnectionPoolManagerMeta()
			{
				Instance = new TASEConnectionPoolManager.ASEConnectionPoolManagerMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEConnectionPoolManager).TypeHandle);
			}

			/// <summary>
			/// Only the call that creates the manager stores its SQLMonitorClass. Later calls that
			/// pass a different monitor class leave the existing manager unchanged.
			/// </summary>
			public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorClass SQLMonitorClass)
			{
				TCRConnection la;
				// The lock stops two threads from both seeing null and each creating a manager.
				// The finally block releases the lock even if construction throws.
				ASEConnectionPoolUni.LockPoolManagerCreate.Enter();
				try
				{
					if (ASEConnectionPoolUni.ConnectionPoolManager == null)
					{
						ASEConnectionPoolUni.ConnectionPoolManager = new TASEConnectionPoolManager();
						ASEConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
					}
				}
				finally
				{
					ASEConnectionPoolUni.LockPoolManagerCreate.Leave();
				}
				// The connection request runs after the lock is released, so the lock covers only
				// the creation check.
				la = ASEConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
				return la;
			}
			public override object CreateInstance()
			{
				object la;
				la = new TASEConnectionPoolManager();
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEConnectionPoolUni")]
	public partial class TASELocalConnectionPool: TCRLocalConnectionPool
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ASELocalConnectionPoolMeta:TCRLocalConnectionPool.LocalConnectionPoolClassBase
		{
			public static new ASELocalConnectionPoolMeta Instance;
			public ASELocalConnectionPoolMeta()
			{
				FInstanceTypeHandle = typeof(TASELocalConnectionPool).TypeHandle; 
				FClassParent = TCRLocalConnectionPool.LocalConnectionPoolClassBase.Instance; 
			}

			static ASELocalConnectionPoolMeta()
			{
				Instance = new TASELocalConnectionPool.ASELocalConnectionPoolMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASELocalConnectionPool).TypeHandle);
			}

			public override object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
			{
				object la;
				la = new TASELocalConnectionPool(Manager, ConnectionParameters);
				return la;
			}
		}
	}
}

namespace Devart.ASEDac {
    using System.Runtime.CompilerServices;

  public partial class TASEConnectionPoolManager : Devart.Dac.TCRConnectionPoolManager {
    protected internal override Devart.Dac.TCRConnectionPool CreateCRConnectionPool(Devart.Dac.TCRConnectionParameters ConnectionParameters) {
      Devart.Dac.TCRConnectionPool RET;
      RET = new Devart.ASEDac.TASELocalConnectionPool(this, ConnectionParameters);
      return RET;
    }
    /// <summary>
    /// Does nothing while the shared manager has not been created.
    /// </summary>
    public static void Clear() {
      if ((Devart.ASEDac.Units.ASEConnectionPoolUni.ConnectionPoolManager != null)) {
        Devart.ASEDac.Units.ASEConnectionPoolUni.ConnectionPoolManager.InternalClear();
      }
    }
    /// <summary>
    /// Forces the static constructor of ASEConnectionPoolUni, so its static fields, including the
    /// lock, are initialized before this type is used.
    /// </summary>
    static TASEConnectionPoolManager() {
      RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEConnectionPoolUni).TypeHandle);
    }
    public TASEConnectionPoolManager() : 
        base() {
    }
  }


  public partial class TASELocalConnectionPool {
    public TASELocalConnectionPool(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters) :
        base(Manager, ConnectionParameters) {
    }

    // An ASE connection opened with the pooled parameters (as TODBCLocalConnectionPool does for ODBC).
    protected internal override Devart.Dac.TCRConnection CreateNewConnector() {
      // The cast requires the pool to have been built with TASEConnectionParameters. It runs
      // before any connection object exists, so a failing cast leaves nothing to free.
      TASEConnectionParameters Params = (TASEConnectionParameters)this.ConnectionParameters;
      Devart.Dac.TCRConnection Result = new TASEConnection();
      try {
        // Property codes 38, 39 and 1002 take the database, port and connection timeout. These,
        // the error handler, the credentials and the server are all applied before Connect, so
        // they are in effect when the connection opens.
        Result.SetProp(38, Params.Database);
        Result.SetProp(39, Params.Port);
        Result.SetProp(1002, Params.ConnectionTimeout);
        Result.OnError = Params.OnError;
        Result.SetUsername(Params.Username);
        Result.SetPassword(Params.Password);
        Result.SetServer(Params.Server);
        Result.Connect("");
      } catch {
        // If any step, including Connect, throws, the partly built connection is freed and the
        // original exception is rethrown. The caller therefore never receives an unopened
        // connection.
        Result.Free();
        throw;
      }
      return Result;
    }
  }
}
