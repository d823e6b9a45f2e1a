/*
 * Declares the DBF mapping-rules type and its metaclass, which creates rule instances, links to
 * the base mapping metaclass and returns the unit-level DBF converter manager. Static constructors
 * force the unit's initialization before the type is used, and the metaclass singleton is kept in
 * Instance2.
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

using Devart.DBFDac.Units;

namespace Devart.DBFDac
{
[TUnitName("Devart.DBFDac.DBFDataTypeMapUni")]
public class TDBFMapRules : TCRMapRules
{

	static TDBFMapRules()
	{
		RuntimeHelpers.RunClassConstructor(typeof(DBFDataTypeMapUni).TypeHandle);
	}

	#region Nested classes

	[ComVisible(false)][CLSCompliant(false)]public class DBFMapRulesClass: TCRMapRules.MapRulesClass
	{
		public DBFMapRulesClass()
		{
			FInstanceTypeHandle = typeof(TDBFMapRules).TypeHandle;
			FClassParent = TCRMapRules.MapRulesClass.Instance;
		}


		static DBFMapRulesClass()
		{
			// Instance2 is assigned before TDBFMapRules's static initializer is forced.
			Instance2 = new DBFMapRulesClass();
			RuntimeHelpers.RunClassConstructor(typeof(TDBFMapRules).TypeHandle);
		}

		public override TConverterManager GetConverterManager()
		{
			TConverterManager _result = default(TConverterManager);
			_result = DBFDataTypeMapUni.DBFConverterManager;
			return _result;
		}
		
		public override object CreateInstance()
		{
			object _result = default(object);
			_result = new TDBFMapRules();
			return _result;
		}

		public static DBFMapRulesClass Instance2;
	}
	#endregion
}

}
