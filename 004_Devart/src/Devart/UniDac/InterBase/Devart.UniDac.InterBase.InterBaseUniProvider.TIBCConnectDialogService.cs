/*
 * Class info for TIBCConnectDialogService that keeps one shared Instance, links to the generic
 * connect dialog service class info and creates dialog services.
 */
namespace Devart.UniDac.InterBase
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	
	
	[TUnitName("Devart.UniDac.InterBase.InterBaseUniProvider")]
	public partial class TIBCConnectDialogService : TConnectDialogService
	{
		#region TIBCConnectDialogService.TConnectDialogServiceClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class IbcConnectDialogServiceClassInfo : TConnectDialogService.ConnectDialogServiceClass
		{
			public static IbcConnectDialogServiceClassInfo Instance;

			public IbcConnectDialogServiceClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TIBCConnectDialogService).TypeHandle;
				// The parent link reads the base class's _instance field rather than an Instance
				// field.
				this.FClassParent = TConnectDialogService.ConnectDialogServiceClass._instance;
			}
			
			// Constructors
			static IbcConnectDialogServiceClassInfo()
			{
				Devart.UniDac.InterBase.TIBCConnectDialogService.IbcConnectDialogServiceClassInfo.Instance = new Devart.UniDac.InterBase.TIBCConnectDialogService.IbcConnectDialogServiceClassInfo();
				// Runs after Instance is assigned, so static initialization of
				// TIBCConnectDialogService that reads it sees the object.
				RuntimeHelpers.RunClassConstructor((typeof(TIBCConnectDialogService)).TypeHandle);
			}
			
			/// <summary>
			/// Each call returns a new dialog service; nothing here reuses an earlier one.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = new TIBCConnectDialogService();
				return Result;
			}
		}
		
		#endregion
	}
}
