/*
 * Declares the ADS mapping-rules type and its metaclass, which creates rule instances, links to
 * the base mapping metaclass and hands out the unit-level ADS converter manager. Static
 * constructors force the unit's initialization before this type is used, and the metaclass
 * singleton sits in Instance2.
 */
using System;


using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;


using Borland.Delphi;
using Borland.Delphi.Units;

using Borland.Vcl;
using Borland.Vcl.Units;



using Devart.Dac;

using Devart.Dac.Units;

using Devart.ADSDac.Units;

namespace Devart.ADSDac
{
[TUnitName("Devart.ADSDac.ADSDataTypeMapUni")]
public class TADSMapRules : TCRMapRules
{

	static TADSMapRules()
	{
		RuntimeHelpers.RunClassConstructor(typeof(ADSDataTypeMapUni).TypeHandle);
	}

	#region Nested classes

	[ComVisible(false)][CLSCompliant(false)]public class ADSMapRulesClass: TCRMapRules.MapRulesClass
	{
		public ADSMapRulesClass()
		{
			FInstanceTypeHandle = typeof(TADSMapRules).TypeHandle;
			FClassParent = TCRMapRules.MapRulesClass.Instance;
		}


		static ADSMapRulesClass()
		{
			// Instance2 is set before the outer type's static initializer is forced, so it is
			// already assigned when that chain runs.
			Instance2 = new ADSMapRulesClass();
			RuntimeHelpers.RunClassConstructor(typeof(TADSMapRules).TypeHandle);
		}

		public override TConverterManager GetConverterManager()
		{
			TConverterManager _result = default(TConverterManager);
			_result = ADSDataTypeMapUni.ADSConverterManager;
			return _result;
		}
		
		public override object CreateInstance()
		{
			object _result = default(object);
			_result = new TADSMapRules();
			return _result;
		}

		public static ADSMapRulesClass Instance2;
	}
	#endregion
}

}
