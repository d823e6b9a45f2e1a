/*
 * Supplies the DB2 data-type mapping rules. TDB2MapRules adds nothing of its own, and its nested
 * class object differs from the generic map rules only by returning the converter manager held by
 * the DB2DataTypeMapUni unit and by creating TDB2MapRules instances. Assigning SharedInstance in
 * the static constructor also forces that unit's initialisation through TDB2MapRules' static
 * constructor.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;

namespace Devart.DB2Dac
{
	//====================================================================
	[TUnitName("Devart.DB2Dac.DB2DataTypeMapUni")]
	public class TDB2MapRules : Devart.Dac.TCRMapRules
	{
		static TDB2MapRules()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.DB2Dac.Units.DB2DataTypeMapUni).TypeHandle);
		}

		public TDB2MapRules() : base()
		{
		}

		//====================================================================
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public class DB2MapRulesClass : Devart.Dac.TCRMapRules.MapRulesClass
		{
			public static new DB2MapRulesClass SharedInstance;

			public DB2MapRulesClass() : base()
			{
				this.FInstanceTypeHandle = typeof(TDB2MapRules).TypeHandle;
				this.FClassParent = Devart.Dac.TCRMapRules.MapRulesClass.Instance;
			}

			static DB2MapRulesClass()
			{
				SharedInstance = new TDB2MapRules.DB2MapRulesClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDB2MapRules).TypeHandle);
			}

			/// <summary>
			/// Returns a unit-level object, so every caller shares the same converter manager.
			/// </summary>
			public override Devart.Dac.TConverterManager GetConverterManager()
			{
				Devart.Dac.TConverterManager Result;
				Result = Devart.DB2Dac.Units.DB2DataTypeMapUni.DB2ConverterManager;
				return Result;
			}

			public override object CreateInstance()
			{
				object Result;
				Result = new Devart.DB2Dac.TDB2MapRules();
				return Result;
			}
		}
	}
}
