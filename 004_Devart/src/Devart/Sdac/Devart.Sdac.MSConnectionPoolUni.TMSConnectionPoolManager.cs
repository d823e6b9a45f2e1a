/*
 * Class info for TMSConnectionPoolManager. Besides creating instances, it serves connections
 * through one process-wide manager kept in MSConnectionPoolUni.ConnectionPoolManager.
 * GetConnection builds that manager on first use under LockPoolManagerCreate, then asks it for a
 * connection.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Sdac.Units;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.MSConnectionPoolUni")]
	public partial class TMSConnectionPoolManager : Devart.Dac.TCRConnectionPoolManager
	{
		#region TMSConnectionPoolManager.TCRConnectionPoolManagerClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class MsConnectionPoolManagerClassInfo : Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass
		{
			public static new MsConnectionPoolManagerClassInfo Instance;
			public MsConnectionPoolManagerClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TMSConnectionPoolManager).TypeHandle;
				this.FClassParent = Devart.Dac.TCRConnectionPoolManager.ConnectionPoolManagerClass.Instance;
			}
			
			// Constructors
			static MsConnectionPoolManagerClassInfo()
			{
				Devart.Sdac.TMSConnectionPoolManager.MsConnectionPoolManagerClassInfo.Instance = new Devart.Sdac.TMSConnectionPoolManager.MsConnectionPoolManagerClassInfo();
				RuntimeHelpers.RunClassConstructor((typeof(TMSConnectionPoolManager)).TypeHandle);
			}
			
			/// <summary>
			/// Only creation of the shared manager is locked, so two first callers cannot both
			/// build one. SQLMonitorClass comes from whichever call creates the manager; the value
			/// passed by later calls is not used.
			/// </summary>
			public override TCRConnection GetConnection(TCRConnectionParameters ConnectionParameters, Devart.Dac.TCustomDASQLMonitor.MonitorClass SQLMonitorClass)
			{
				MSConnectionPoolUni.LockPoolManagerCreate.Enter();
				try
				{
					if (MSConnectionPoolUni.ConnectionPoolManager == null)
					{
						MSConnectionPoolUni.ConnectionPoolManager = new TMSConnectionPoolManager();
						MSConnectionPoolUni.ConnectionPoolManager.SQLMonitorClass = SQLMonitorClass;
					}
				}
				finally
				{
					// Leaving in finally releases the lock even when the manager's constructor
					// throws.
					MSConnectionPoolUni.LockPoolManagerCreate.Leave();
				}
				// The connection request itself runs outside the lock, on the shared manager
				// rather than on this class info.
				TCRConnection Result = MSConnectionPoolUni.ConnectionPoolManager.InternalGetConnection(ConnectionParameters);
				return Result;
			}
			
			public override object CreateInstance()
			{
				object Result = new TMSConnectionPoolManager();
				return Result;
			}
		}
		
		#endregion
	}
}
