namespace Devart.IbDac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	
	
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public partial class TGDSMetaData : Devart.Dac.TCRMetaData
	{
		#region TGDSMetaData.GdsMetaDataClassInfo
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class GdsMetaDataClassInfo : Devart.Dac.TCRMetaData.MetaDataFactory
		{
		    public static new GdsMetaDataClassInfo Prototype;

			/// <summary>
			/// Class reference for TGDSMetaData. The instance constructor records the created type
			/// and links to the parent factory, so class-level lookups can walk up to TCRMetaData.
			/// </summary>
			public GdsMetaDataClassInfo()
			{
				this.FInstanceTypeHandle = typeof(TGDSMetaData).TypeHandle;
				this.FClassParent = Devart.Dac.TCRMetaData.MetaDataFactory.Prototype;
			}
			
			// Constructors
			static GdsMetaDataClassInfo()
			{
				// The singleton is assigned before TGDSMetaData's own static constructor is forced
				// to run, so that constructor can already see Instance.
				Devart.IbDac.TGDSMetaData.GdsMetaDataClassInfo.Prototype = new Devart.IbDac.TGDSMetaData.GdsMetaDataClassInfo();
				RuntimeHelpers.RunClassConstructor((typeof(TGDSMetaData)).TypeHandle);
			}
			
			/// <summary>
			/// Each call returns a new TGDSMetaData, never a cached one.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = new TGDSMetaData();
				return Result;
			}
		}
		
		#endregion
	}
}
