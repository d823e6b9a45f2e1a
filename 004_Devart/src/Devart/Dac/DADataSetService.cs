/*
 * Adds factories for TDADataSetService and TDADataSetUpdater that derive from, and hide, the
 * like-named factories of TDataSetService and TDataSetUpdater. Each records its own type handle,
 * points its parent at the base factory's prototype, and publishes its own prototype from the
 * static constructor before running the target class's static constructor. The overrides build the
 * derived type, so a CreateInstance call on one of these factories returns the data-access
 * variant.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDADataSetService : TDataSetService
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class DataSetServiceFactory : Devart.Dac.TDataSetService.DataSetServiceFactory
		{ 
			public DataSetServiceFactory() 
			{
				FInstanceTypeHandle = typeof(TDADataSetService).TypeHandle;
				FClassParent = Devart.Dac.TDataSetService.DataSetServiceFactory.Prototype;
			}

			static DataSetServiceFactory()
			{
				Prototype = new Devart.Dac.TDADataSetService.DataSetServiceFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDADataSetService).TypeHandle);
			}
			
			/// <summary>
			/// The owning dataset is handed straight to the service constructor; no null check is
			/// made here.
			/// </summary>
			public override object CreateInstance(TMemDataSet AOwner)
			{
				object Result = new TDADataSetService(AOwner);
				return Result;
			}
		}
	}
	
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDADataSetUpdater : TDataSetUpdater, IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class DataSetUpdaterFactory : Devart.Dac.TDataSetUpdater.DataSetUpdaterFactory
		{ 
			public DataSetUpdaterFactory() 
			{
				FInstanceTypeHandle = typeof(TDADataSetUpdater).TypeHandle;
				FClassParent = Devart.Dac.TDataSetUpdater.DataSetUpdaterFactory.Prototype;
			}

			static DataSetUpdaterFactory()
			{
				Prototype = new Devart.Dac.TDADataSetUpdater.DataSetUpdaterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDADataSetUpdater).TypeHandle);
			}
			
			/// <summary>
			/// The owning service goes unchanged to the updater constructor.
			/// </summary>
			public override object CreateInstance(TDataSetService AOwner)
			{
				object Result = new TDADataSetUpdater(AOwner);
				return Result;
			}
		}
	}
}
