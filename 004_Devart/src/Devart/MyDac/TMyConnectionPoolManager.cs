/*
 * Gives this provider its connection pool manager. The nested class reference hands out
 * connections by forwarding to the single manager stored in MyConnectionPoolUni. That manager
 * creates a TMyLocalConnectionPool whenever it needs a pool for a parameter set. The static
 * constructor forces MyConnectionPoolUni's class constructor to run before any static member of
 * this class is used.
 */
using Borland.Delphi;
using Borland.Delphi.Classes;
using Devart.Dac;

namespace Devart.MyDac
{
	[TUnitName("Devart.MyDac.MyConnectionPoolUni")]
	public class TMyConnectionPoolManager : TCRConnectionPoolManager
	{
		/// <summary>The class reference the UniDAC MySQL provider names.</summary>
		public class MyConnectionPoolManagerClass : TCRConnectionPoolManager.ConnectionPoolManagerClass
		{
		    public static MyConnectionPoolManagerClass Default = new MyConnectionPoolManagerClass();
		    /// <summary>
		    /// Stores the handle of TMyConnectionPoolManager in the inherited field, tying this
		    /// class reference to that type.
		    /// </summary>
		    public MyConnectionPoolManagerClass() { FInstanceTypeHandle = typeof(TMyConnectionPoolManager).TypeHandle; }

		    /// <summary>A connection from the unit's shared manager, as the other providers' managers give.</summary>
		    public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, TCustomDASQLMonitor.MonitorClass SQLMonitorClass)
		    {
		        // SQLMonitorClass is not passed on, and every call goes through the one shared
		        // manager.
		        return Devart.MyDac.Units.MyConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
		    }
		}

		protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
		{
			TCRConnectionPool Result;
			Result = new TMyLocalConnectionPool(this, ConnectionParameters);
			return Result;
		}

		public static void Clear()
		{
			// Clear does nothing while the shared manager is still null.
			if (Devart.MyDac.Units.MyConnectionPoolUni.ConnectionPoolManager != null)
				Devart.MyDac.Units.MyConnectionPoolUni.ConnectionPoolManager.InternalClear();
		}

		static TMyConnectionPoolManager()
		{System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyConnectionPoolUni).TypeHandle);}
	} // class TMyConnectionPoolManager
} // namespace Devart.MyDac
