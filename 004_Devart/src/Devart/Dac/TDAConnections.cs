/*
 * Provides the TDAConnections factory as a child of the TDAList factory, overriding CreateInstance
 * so that callers using the list factory get a TDAConnections.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDAConnections : TDAList
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class ConnectionsFactory : Devart.Dac.TDAList.TDAListClass
		{ 
			public ConnectionsFactory() 
			{
				FInstanceTypeHandle = typeof(TDAConnections).TypeHandle;
				// Reads the TDAList factory's prototype when this factory is constructed, which
				// for the shared prototype happens inside the static constructor.
				FClassParent = Devart.Dac.TDAList.TDAListClass.Prototype;
			}

			static ConnectionsFactory()
			{
				Prototype = new Devart.Dac.TDAConnections.ConnectionsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDAConnections).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object Result = new TDAConnections();
				return Result;
			}
		}
	}
}
