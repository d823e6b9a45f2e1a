/*
 * Supplies the TDAParamInfo factory as a child of the TCollectionItem factory, so collection code
 * that asks this factory for an item receives a TDAParamInfo.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDAParamInfo : TCollectionItem
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class ParamInfoFactory : Borland.Vcl.TCollectionItem.CollectionItemClassRef
		{ 
			public ParamInfoFactory() 
			{
				FInstanceTypeHandle = typeof(TDAParamInfo).TypeHandle;
				FClassParent = Borland.Vcl.TCollectionItem.CollectionItemClassRef.Prototype;
			}

			static ParamInfoFactory()
			{
				// Prototype is set first, and only then is the static constructor of TDAParamInfo
				// forced, so it can already find this factory.
				Prototype = new Devart.Dac.TDAParamInfo.ParamInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDAParamInfo).TypeHandle);
			}
			
			public override object CreateInstance(Borland.Vcl.TCollection Collection)
			{
				object Result = new TDAParamInfo(Collection);
				return Result;
			}
		}
	}
}
