/*
 * Class info for TMSLocalConnectionPool. The static constructor creates the shared Instance and
 * then runs TMSLocalConnectionPool's class constructor, and CreateInstance builds a pool from a
 * manager and connection parameters.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.MSConnectionPoolUni")]
	public partial class TMSLocalConnectionPool : Devart.Dac.TCRLocalConnectionPool
	{
		#region TMSLocalConnectionPool.TCRLocalConnectionPoolClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class MsLocalConnectionPoolClassInfo : Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolClassBase
		{
			public static new MsLocalConnectionPoolClassInfo Instance;
			public MsLocalConnectionPoolClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TMSLocalConnectionPool).TypeHandle;
				// Reading the parent's static Instance triggers that class's static constructor
				// first if it has not yet run.
				this.FClassParent = Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolClassBase.Instance;
			}
			
			// Constructors
			static MsLocalConnectionPoolClassInfo()
			{
				Devart.Sdac.TMSLocalConnectionPool.MsLocalConnectionPoolClassInfo.Instance = new Devart.Sdac.TMSLocalConnectionPool.MsLocalConnectionPoolClassInfo();
				RuntimeHelpers.RunClassConstructor((typeof(TMSLocalConnectionPool)).TypeHandle);
			}
			
			/// <summary>
			/// Manager and parameters reach the constructor unchanged. This factory keeps no
			/// reference to them or to the pool it returns.
			/// </summary>
			public override object CreateInstance(TCRConnectionPoolManager Manager, TCRConnectionParameters ConnectionParameters)
			{
				object Result = new TMSLocalConnectionPool(Manager, ConnectionParameters);
				return Result;
			}
		}
		
		#endregion
	}
}
