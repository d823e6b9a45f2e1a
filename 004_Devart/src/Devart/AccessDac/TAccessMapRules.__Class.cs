/*
 * Provides the Access data-type mapping rules and their metaclass. The metaclass singleton creates
 * rule instances and hands out the converter manager held by the AccessDataTypeMapUni unit. The
 * static constructors chain so that this unit is initialized before the rules are used.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.AccessDac.Units;

namespace Devart.AccessDac {

	[Borland.Delphi.TUnitName("Devart.AccessDac.AccessDataTypeMapUni")]
	public partial class TAccessMapRules : TCRMapRules
	{
		[global::System.Runtime.InteropServices.ComVisible(false)]
		[global::System.CLSCompliant(false)]
		public class __Class : TCRMapRules.__Class
		{
			public static new __Class Instance;

			public __Class()
			{
				FInstanceTypeHandle = typeof(TAccessMapRules).TypeHandle;
				// Reading the parent's Instance field runs TCRMapRules.__Class's static
				// constructor first if needed, so the parent metaclass exists before this link is
				// stored.
				FClassParent = TCRMapRules.__Class.Instance;
			}

			static __Class()
			{
				Instance = new TAccessMapRules.__Class();
				RuntimeHelpers.RunClassConstructor(typeof(TAccessMapRules).TypeHandle);
			}

			public override TConverterManager GetConverterManager()
			{
				// No manager is created here; the shared one from AccessDataTypeMapUni is
				// returned, and that unit's type initializer is forced by TAccessMapRules' static
				// constructor.
				TConverterManager Result = AccessDataTypeMapUni.AccessConverterManager;
				return Result;
			}

			public override object __Create()
			{
				object Result = new TAccessMapRules();
				return Result;
			}
		}

		static TAccessMapRules()
		{
			RuntimeHelpers.RunClassConstructor(typeof(AccessDataTypeMapUni).TypeHandle);
		}
		public TAccessMapRules() : base()
		{
		}
	}
}
