/*
 * Binds the ODBC data-type mapping rules to the converter manager held by the ODBCDataTypeMapUni
 * unit. Apart from creating instances, the nested class object returns that unit-level
 * ODBCConverterManager rather than anything stored per instance. Static constructors chain so that
 * the unit is initialised before the manager is read.
 */
namespace Devart.ODBCDac
{
	using System;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Delphi.System;
	using Borland.Vcl;
	using Devart.Dac;
	
	[TUnitName("Devart.ODBCDac.ODBCDataTypeMapUni")]
	public class TODBCMapRules : Devart.Dac.TCRMapRules
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ODBCMapRulesClass : Devart.Dac.TCRMapRules.MapRulesClass
		{
			public static ODBCMapRulesClass SharedInstance;
			
			/// <summary>
			/// By the time this instance method runs, the static constructor chain has already run
			/// the ODBCDataTypeMapUni unit's static constructor: the class object's constructor
			/// triggers TODBCMapRules' constructor, which triggers the unit's.
			/// </summary>
			public override Devart.Dac.TConverterManager GetConverterManager()
			{
				Devart.Dac.TConverterManager Result = Devart.ODBCDac.Units.ODBCDataTypeMapUni.ODBCConverterManager;
				return Result;
			}
			
			public override object CreateInstance()
			{
				object Result = new Devart.ODBCDac.TODBCMapRules();
				return Result;
			}
			
			public ODBCMapRulesClass() : base()
			{
				FInstanceTypeHandle = typeof(Devart.ODBCDac.TODBCMapRules).TypeHandle;
				this.FClassParent = Devart.Dac.TCRMapRules.MapRulesClass.Instance;
			}
			
			static ODBCMapRulesClass()
			{
				SharedInstance = new Devart.ODBCDac.TODBCMapRules.ODBCMapRulesClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.TODBCMapRules).TypeHandle);
			}
		}
		
		static TODBCMapRules()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCDataTypeMapUni).TypeHandle);
		}

		public TODBCMapRules()
			: base()
		{
		}
	}
	
}
