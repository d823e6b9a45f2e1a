/*
 * Supplies the data-type mapping rules for this provider. The class adds no members of its own and
 * is reached through its factory, which creates instances, names the base rules factory as parent,
 * and returns the converter manager kept in IBCDataTypeMapUni.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.IbDacProvider;
namespace Devart.IbDac
{
	// -------------------------
	// TIBCMapRules
	// -------------------------
	[TUnitNameAttribute("Devart.IbDac.IBCDataTypeMapUni")]
	public partial class TIBCMapRules : Devart.Dac.TCRMapRules
	{
		/// <summary>
		/// Runs IBCDataTypeMapUni's class initializer first, so its static state is ready before
		/// this type is used.
		/// </summary>
		static TIBCMapRules()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCDataTypeMapUni).TypeHandle);
		}

		public TIBCMapRules() : base()
		{
		}

		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class MapRulesFactory : Devart.Dac.TCRMapRules.MapRulesClass
		{
		    public static new MapRulesFactory Instance;

			static MapRulesFactory()
			{
				Instance = new TIBCMapRules.MapRulesFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIBCMapRules).TypeHandle);
			}

			public MapRulesFactory() : base()
			{
				FInstanceTypeHandle = typeof(TIBCMapRules).TypeHandle;
				FClassParent = Devart.Dac.TCRMapRules.MapRulesClass.Instance;
			}

			/// <summary>
			/// Reads the manager from IBCDataTypeMapUni rather than building one, so each call gets
			/// whatever that field currently holds.
			/// </summary>
			public override Devart.Dac.TConverterManager GetConverterManager()
			{
				Devart.Dac.TConverterManager GetConverterManager_result;
				GetConverterManager_result = Devart.IbDac.Units.IBCDataTypeMapUni.IBCConverterManager;
				return GetConverterManager_result;
			}

			public override object CreateInstance()
			{
				object CreateInstance_result;
				CreateInstance_result = new TIBCMapRules();
				return CreateInstance_result;
			}
		}

	}

}
