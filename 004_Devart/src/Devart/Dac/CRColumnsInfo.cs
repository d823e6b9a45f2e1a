/*
 * Provides class-reference factories for TColumnsInfo and TColumnInfo, so either type can be built
 * through a factory object instead of a direct constructor call. Each factory records the handle
 * of the type it builds, and the list factory also points its parent at the TList factory
 * prototype. A static constructor stores one shared prototype per factory and then forces the
 * target type's static constructor to run.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.CRAccess")]
	public partial class TColumnsInfo : TList
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class ColumnsInfoFactory : Borland.Vcl.TList.ListFactoryBase
		{ 
			public ColumnsInfoFactory() 
			{
				FInstanceTypeHandle = typeof(TColumnsInfo).TypeHandle;
				FClassParent = Borland.Vcl.TList.ListFactoryBase.Prototype;
			}

			static ColumnsInfoFactory()
			{
				Prototype = new Devart.Dac.TColumnsInfo.ColumnsInfoFactory();
				// The prototype is assigned before this call, so any static setup in TColumnsInfo
				// already finds it in place.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TColumnsInfo).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object Result = new TColumnsInfo();
				return Result;
			}
		}
	}
	
	[TUnitName("Devart.Dac.CRAccess")]
	public partial class TColumnInfo
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class ColumnInfoFactory : Borland.Delphi.DelphiClassRef
		{ 
			public ColumnInfoFactory() 
			{
				FInstanceTypeHandle = typeof(TColumnInfo).TypeHandle;
			}

			static ColumnInfoFactory()
			{
				Prototype = new Devart.Dac.TColumnInfo.ColumnInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TColumnInfo).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				object Result = new TColumnInfo();
				return Result;
			}
		}
	}
}
