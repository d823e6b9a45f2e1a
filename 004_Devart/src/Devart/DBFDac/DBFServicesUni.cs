/*
 * Declares the class references for the dBase data set service and data set updater. Each chains
 * to the matching ODBC factory as its parent. Each creates its outer type around a given owner: a
 * TMemDataSet for the service and a TDataSetService for the updater.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.DBFDac
{
	[TUnitNameAttribute("Devart.DBFDac.DBFServicesUni")]
	public partial class TCustomDBFDataSetService: TCustomODBCDataSetService
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class CustomDBFDataSetServiceMeta:TCustomODBCDataSetService.ODBCDataSetServiceFactory
		{
			public static new CustomDBFDataSetServiceMeta Instance;
			public CustomDBFDataSetServiceMeta()
			{
				FInstanceTypeHandle = typeof(TCustomDBFDataSetService).TypeHandle; 
				FClassParent = TCustomODBCDataSetService.ODBCDataSetServiceFactory.Instance; 
			}

			static CustomDBFDataSetServiceMeta()
			{
				Instance = new TCustomDBFDataSetService.CustomDBFDataSetServiceMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDBFDataSetService).TypeHandle);
			}

			/// <summary>
			/// Every call creates a new service bound to AOwner; nothing is cached here.
			/// </summary>
			public override object CreateInstance(TMemDataSet AOwner)
			{
				object la;
				la = new TCustomDBFDataSetService(AOwner);
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.DBFDac.DBFServicesUni")]
	public partial class TCustomDBFDataSetUpdater: TCustomODBCDataSetUpdater
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class CustomDBFDataSetUpdaterMeta:TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory
		{
			public CustomDBFDataSetUpdaterMeta()
			{
				FInstanceTypeHandle = typeof(TCustomDBFDataSetUpdater).TypeHandle; 
				FClassParent = TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory.Instance; 
			}

			static CustomDBFDataSetUpdaterMeta()
			{
				Instance = new TCustomDBFDataSetUpdater.CustomDBFDataSetUpdaterMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDBFDataSetUpdater).TypeHandle);
			}

			/// <summary>
			/// Every call builds a new updater owned by the given data set service.
			/// </summary>
			public override object CreateInstance(TDataSetService AOwner)
			{
				object la;
				la = new TCustomDBFDataSetUpdater(AOwner);
				return la;
			}
		}
	}
}
