/*
 * Declares the metaclass object for the SQLite converter manager, which creates managers with no
 * arguments and reports provider code 600 through GetDBProvider.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.Runtime.InteropServices;



//- TLiteConverterManager 
namespace Devart.SQLiteDac
{
	[Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteDataTypeMapUni")]
    public partial class TLiteConverterManager : Devart.Dac.TConverterManager
	{
		#region Class TLiteConverterManager
		[ComVisible(false), CLSCompliant(false)]
		public partial class LiteConverterManagerMeta : Devart.Dac.TConverterManager.ConverterManagerClass
		{
			public static new LiteConverterManagerMeta Instance;
			public LiteConverterManagerMeta()
			{
				this.FInstanceTypeHandle = typeof(TLiteConverterManager).TypeHandle;
				this.FClassParent = Devart.Dac.TConverterManager.ConverterManagerClass.Instance;
			}
			static LiteConverterManagerMeta()
			{
				Instance = new TLiteConverterManager.LiteConverterManagerMeta();
				// Runs the manager class's static constructor once Instance is assigned.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLiteConverterManager).TypeHandle);
			}
			public override object CreateInstance()
			{
				object Result =  new TLiteConverterManager();
				return Result;
			}
			public override ushort GetDBProvider()
			{
				// The initial 0 is overwritten at once, so GetDBProvider always returns 600.
				ushort Result = 0;
				Result = 600;
				return Result;
			}
		}
		#endregion
	}
}
