/*
 * Supplies the data type mapping rules for this provider. TMSMapRules adds nothing to the base
 * rules. Its nested factory creates the rule objects and points the shared mapping code at this
 * provider's converter manager.
 */
namespace Devart.Sdac
{
	using Borland.Delphi;
	using Borland.Vcl;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;
	using Devart.Dac;
	using Devart.Dac.Units;
	using Devart.Sdac.Units;

	[TUnitName("Devart.Sdac.MSDataTypeMapUni")]
	public class TMSMapRules : TCRMapRules
	{

		static TMSMapRules()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MSDataTypeMapUni).TypeHandle);
		}

		public TMSMapRules()
		{
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MSMapRulesFactory : TCRMapRules.MapRulesClass
		{
			public static new MSMapRulesFactory Instance;

			public MSMapRulesFactory()
			{
				FInstanceTypeHandle = typeof(TMSMapRules).TypeHandle;
				FClassParent = TCRMapRules.MapRulesClass.Instance;
			}

			static MSMapRulesFactory()
			{
				// Instance is assigned before the outer class's static setup is forced, so it is
				// already set once that setup runs.
				Instance = new MSMapRulesFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMSMapRules).TypeHandle);
			}

			public override TConverterManager GetConverterManager()
			{
				TConverterManager result;

				// Every call returns the same shared MSConverterManager from MSDataTypeMapUni
				// rather than a manager built per call.
				result = MSDataTypeMapUni.MSConverterManager;
				return result;
			}

			public override object CreateInstance()
			{
				object result;

				result = new TMSMapRules();
				return result;
			}

		}

	}

}
