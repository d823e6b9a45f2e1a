/*
 * Provides the TDAMapRule factory, linked to the TMapRule factory prototype, whose override builds
 * a TDAMapRule inside a given collection.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDAMapRule : TMapRule
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class MapRuleFactory : Devart.Dac.TMapRule.MapRuleClassBase
		{ 
			public MapRuleFactory() 
			{
				FInstanceTypeHandle = typeof(TDAMapRule).TypeHandle;
				FClassParent = Devart.Dac.TMapRule.MapRuleClassBase.Prototype;
			}

			static MapRuleFactory()
			{
				Prototype = new Devart.Dac.TDAMapRule.MapRuleFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDAMapRule).TypeHandle);
			}
			
			/// <summary>
			/// The collection is passed on unchanged; how the rule joins it is left to the
			/// TDAMapRule constructor.
			/// </summary>
			public override object CreateInstance(Borland.Vcl.TCollection Collection)
			{
				object Result = new TDAMapRule(Collection);
				return Result;
			}
		}
	}
}
