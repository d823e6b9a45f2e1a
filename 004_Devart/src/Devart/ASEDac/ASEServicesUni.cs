using System;
using System.Runtime.InteropServices;

using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.ODBCDac;

namespace Devart.ASEDac
{
	[TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TASEServerEnumerator: TCRServerEnumerator
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ASEServerEnumeratorMeta:TCRServerEnumerator.ServerEnumeratorFactory
		{
			/// <summary>
			/// Class descriptor for the Sybase server enumerator; it chains to the generic
			/// enumerator descriptor.
			/// </summary>
			public ASEServerEnumeratorMeta()
			{
				FInstanceTypeHandle = typeof(TASEServerEnumerator).TypeHandle; 
				FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Instance; 
			}

			static ASEServerEnumeratorMeta()
			{
				Instance = new TASEServerEnumerator.ASEServerEnumeratorMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEServerEnumerator).TypeHandle);
			}

			public override object CreateInstance()
			{
				object la;
				la = new TASEServerEnumerator();
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TCustomASEDataSetService: TCustomODBCDataSetService
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class CustomASEDataSetServiceMeta:TCustomODBCDataSetService.ODBCDataSetServiceFactory
		{
			/// <summary>
			/// Class descriptor for the Sybase dataset service. Each service is created for one
			/// owning dataset.
			/// </summary>
			public CustomASEDataSetServiceMeta()
			{
				FInstanceTypeHandle = typeof(TCustomASEDataSetService).TypeHandle; 
				FClassParent = TCustomODBCDataSetService.ODBCDataSetServiceFactory.Instance; 
			}

			static CustomASEDataSetServiceMeta()
			{
				Instance = new TCustomASEDataSetService.CustomASEDataSetServiceMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomASEDataSetService).TypeHandle);
			}

			public override object CreateInstance(TMemDataSet AOwner)
			{
				object la;
				la = new TCustomASEDataSetService(AOwner);
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TASEScriptProcessor: TODBCScriptProcessor
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ASEScriptProcessorMeta:TODBCScriptProcessor.ODBCScriptProcessorFactory
		{
			/// <summary>
			/// Class descriptor for the Sybase script processor; each processor belongs to the
			/// script passed as Owner.
			/// </summary>
			public ASEScriptProcessorMeta()
			{
				FInstanceTypeHandle = typeof(TASEScriptProcessor).TypeHandle; 
				FClassParent = TODBCScriptProcessor.ODBCScriptProcessorFactory.Instance; 
			}

			static ASEScriptProcessorMeta()
			{
				Instance = new TASEScriptProcessor.ASEScriptProcessorMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEScriptProcessor).TypeHandle);
			}

			public override object CreateInstance(TDAScript Owner)
			{
				object la;
				la = new TASEScriptProcessor(Owner);
				return la;
			}
		}
	}
	[TUnitNameAttribute("Devart.ASEDac.ASEServicesUni")]
	public partial class TCustomASEDataSetUpdater: TCustomODBCDataSetUpdater
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class CustomASEDataSetUpdaterMeta:TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory
		{
			/// <summary>
			/// Class descriptor for the Sybase dataset updater. The updater belongs to a dataset
			/// service, not directly to the dataset.
			/// </summary>
			public CustomASEDataSetUpdaterMeta()
			{
				FInstanceTypeHandle = typeof(TCustomASEDataSetUpdater).TypeHandle; 
				FClassParent = TCustomODBCDataSetUpdater.ODBCDataSetUpdaterFactory.Instance; 
			}

			static CustomASEDataSetUpdaterMeta()
			{
				Instance = new TCustomASEDataSetUpdater.CustomASEDataSetUpdaterMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomASEDataSetUpdater).TypeHandle);
			}

			public override object CreateInstance(TDataSetService AOwner)
			{
				object la;
				la = new TCustomASEDataSetUpdater(AOwner);
				return la;
			}
		}
	}
}
