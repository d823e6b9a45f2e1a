/*
 * Registers the ODBC connect dialog service for UniDAC. The factory stores itself in
 * SharedInstance from its static constructor, then forces TODBCConnectDialogService's static
 * constructor. It links to the base dialog service factory through _instance and creates a new
 * service on each CreateInstance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Devart.UniDac.ODBC
{
	[TUnitName("Devart.UniDac.ODBC.ODBCUniProvider")]
	public partial class TODBCConnectDialogService : TConnectDialogService
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ODBCConnectDialogServiceFactory : TConnectDialogService.ConnectDialogServiceClass
		{
			public static ODBCConnectDialogServiceFactory SharedInstance;

			public ODBCConnectDialogServiceFactory()
			{
				this.FInstanceTypeHandle = typeof(TODBCConnectDialogService).TypeHandle;
				this.FClassParent = TConnectDialogService.ConnectDialogServiceClass._instance;
			}

			static ODBCConnectDialogServiceFactory()
			{
				// SharedInstance is set before the service type initializes, so that type sees a
				// finished factory.
				ODBCConnectDialogServiceFactory.SharedInstance = new ODBCConnectDialogServiceFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TODBCConnectDialogService).TypeHandle);
			}

			public override object CreateInstance()
			{
				object result = new TODBCConnectDialogService();
				return result;
			}
		}
	}
}
