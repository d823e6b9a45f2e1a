/*
 * Supplies the ASE data-type mapping rules. TASEMapRules adds nothing of its own, and its nested
 * class object differs from the generic map rules only by handing out the converter manager held
 * by the ASEDataTypeMapUni unit and by creating TASEMapRules instances. Assigning SharedInstance
 * in the static constructor also forces the unit's initialisation through TASEMapRules' static
 * constructor.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;

namespace Devart.ASEDac
{
	//====================================================================
	[TUnitName("Devart.ASEDac.ASEDataTypeMapUni")]
	public class TASEMapRules : Devart.Dac.TCRMapRules
	{
		static TASEMapRules()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEDataTypeMapUni).TypeHandle);
		}

		public TASEMapRules() : base()
		{
		}

		//====================================================================
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public class ASEMapRulesClass : Devart.Dac.TCRMapRules.MapRulesClass
		{
			public static new ASEMapRulesClass SharedInstance;

			public ASEMapRulesClass() : base()
			{
				this.FInstanceTypeHandle = typeof(TASEMapRules).TypeHandle;
				this.FClassParent = Devart.Dac.TCRMapRules.MapRulesClass.Instance;
			}

			static ASEMapRulesClass()
			{
				SharedInstance = new TASEMapRules.ASEMapRulesClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TASEMapRules).TypeHandle);
			}

			/// <summary>
			/// Returns a unit-level object, so every caller gets the same converter manager rather
			/// than a new one.
			/// </summary>
			public override Devart.Dac.TConverterManager GetConverterManager()
			{
				Devart.Dac.TConverterManager Result;
				Result = Devart.ASEDac.Units.ASEDataTypeMapUni.ASEConverterManager;
				return Result;
			}

			public override object CreateInstance()
			{
				object Result;
				Result = new Devart.ASEDac.TASEMapRules();
				return Result;
			}
		}
	}
}
