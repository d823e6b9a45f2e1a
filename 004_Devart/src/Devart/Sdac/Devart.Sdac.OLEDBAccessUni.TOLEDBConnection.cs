/*
 * Class info for TOLEDBConnection, reached through ConnectionSelfRef.Instance. It links to the
 * generic connection class info and creates connections.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Devart.Dac;
	
	
	[TUnitName("Devart.Sdac.OLEDBAccessUni")]
	public partial class TOLEDBConnection : Devart.Dac.TCRConnection
	{
		#region TOLEDBConnection.TCRConnectionClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class ConnectionSelfRef : Devart.Dac.TCRConnection.ConnectionClass
		{
			public static new ConnectionSelfRef Instance;
			public ConnectionSelfRef()
			{
				this.FInstanceTypeHandle = typeof(TOLEDBConnection).TypeHandle;
				// Reading the parent's Instance triggers that class's static constructor first if
				// it has not run yet.
				this.FClassParent = Devart.Dac.TCRConnection.ConnectionClass.Instance;
			}
			
			// Constructors
			static ConnectionSelfRef()
			{
				Devart.Sdac.TOLEDBConnection.ConnectionSelfRef.Instance = new Devart.Sdac.TOLEDBConnection.ConnectionSelfRef();
				RuntimeHelpers.RunClassConstructor((typeof(TOLEDBConnection)).TypeHandle);
			}
			
			/// <summary>
			/// Each call returns a new, separate connection object; nothing here reuses an earlier
			/// one.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = new TOLEDBConnection();
				return Result;
			}
		}
		
		#endregion
	}
}
