/*
 * Gives DB2 its own connection pool. The manager factory lazily creates one
 * TDB2ConnectionPoolManager, stored in DB2ConnectionPoolUni.ConnectionPoolManager, and asks it for
 * each connection. The local pool factory builds TDB2LocalConnectionPool objects. Their
 * CreateNewConnector opens a TDB2Connection from the pooled parameters. Creation of the stored
 * manager is guarded by DB2ConnectionPoolUni.LockPoolManagerCreate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.DB2Dac.Units;

namespace Devart.DB2Dac
{
	[TUnitName("Devart.DB2Dac.DB2ConnectionPoolUni")]
	public partial class TDB2ConnectionPoolManager : TCRConnectionPoolManager
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2ConnectionPoolManagerFactory : TCRConnectionPoolManager.ConnectionPoolManagerClass
		{
			public static new DB2ConnectionPoolManagerFactory Instance;
			public DB2ConnectionPoolManagerFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2ConnectionPoolManager).TypeHandle;
				this.FClassParent = TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance;
			}

			static DB2ConnectionPoolManagerFactory()
			{
				DB2ConnectionPoolManagerFactory.Instance = new DB2ConnectionPoolManagerFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2ConnectionPoolManager).TypeHandle);
			}

			public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorClass SQLMonitorClass)
			{
				// The null check and the creation both run under the lock, so concurrent first
				// callers create only one manager.
				DB2ConnectionPoolUni.LockPoolManagerCreate.Enter();
				try
				{
					if (DB2ConnectionPoolUni.ConnectionPoolManager == null)
					{
						DB2ConnectionPoolUni.ConnectionPoolManager = new TDB2ConnectionPoolManager();
						// The monitor class is recorded only when the manager is created. Later
						// calls pass their own monitor class, but it is not applied.
						DB2ConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
					}
				}
				finally
				{
					// The lock is released in finally, so a throwing constructor does not leave it
					// held.
					DB2ConnectionPoolUni.LockPoolManagerCreate.Leave();
				}
				// This runs outside the lock, so getting pooled connections is not serialized by
				// LockPoolManagerCreate.
				TCRConnection result = DB2ConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
				return result;
			}

			public override object CreateInstance()
			{
				object result = new TDB2ConnectionPoolManager();
				return result;
			}
		}
	}
	[TUnitName("Devart.DB2Dac.DB2ConnectionPoolUni")]
	public partial class TDB2LocalConnectionPool : TCRLocalConnectionPool
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class DB2LocalConnectionPoolFactory : TCRLocalConnectionPool.LocalConnectionPoolClassBase
		{
			public static new DB2LocalConnectionPoolFactory Instance;
			public DB2LocalConnectionPoolFactory()
			{
				this.FInstanceTypeHandle = typeof(TDB2LocalConnectionPool).TypeHandle;
				this.FClassParent = TCRLocalConnectionPool.LocalConnectionPoolClassBase.Instance;
			}

			static DB2LocalConnectionPoolFactory()
			{
				DB2LocalConnectionPoolFactory.Instance = new DB2LocalConnectionPoolFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TDB2LocalConnectionPool).TypeHandle);
			}

			public override object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
			{
				object result = new TDB2LocalConnectionPool(Manager, ConnectionParameters);
				return result;
			}
		}
	}

	public partial class TDB2LocalConnectionPool
	{
		public TDB2LocalConnectionPool(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
		{
		}

		/// <summary>A DB2 connection opened with the pooled parameters (as TODBCLocalConnectionPool does for ODBC).</summary>
		protected internal override TCRConnection CreateNewConnector()
		{
			// This is a hard cast, so parameters of another type raise InvalidCastException.
			TDB2ConnectionParameters Params = (TDB2ConnectionParameters)this.ConnectionParameters;
			TCRConnection Result = new TDB2Connection();
			try
			{
				// Each setting is passed through SetProp under its numeric property code before
				// the credentials and server are set.
				Result.SetProp(38, Params.Database);
				Result.SetProp(39, Params.Port);
				Result.SetProp(1002, Params.ConnectionTimeout);
				Result.SetProp(2001, Params.Schema);
				Result.SetProp(2002, Params.FunctionPath);
				Result.OnError = Params.OnError;
				Result.SetUsername(Params.Username);
				Result.SetPassword(Params.Password);
				Result.SetServer(Params.Server);
				// Connect is the last step, so every setting above is in place when the connection
				// opens.
				Result.Connect("");
			}
			catch
			{
				// A connection that fails to configure or open is freed before the exception is
				// rethrown, so the pool never receives a half-built connector.
				Result.Free();
				throw;
			}
			return Result;
		}
	}
}
