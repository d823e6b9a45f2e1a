/*
 * Holds factories for TFieldTypeInfos and TFieldTypeInfo, both rooted directly in DelphiClassRef
 * with no parent factory link. Each instance constructor records the target type handle, and each
 * static constructor creates the shared prototype first and then forces the target's static
 * constructor. The collection factory takes no arguments, while the item factory needs the field
 * type, a name and two flags.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TFieldTypeInfos : IDisposable
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class FieldTypeInfosFactory : Borland.Delphi.DelphiClassRef
		{ 
			public FieldTypeInfosFactory() 
			{
				FInstanceTypeHandle = typeof(TFieldTypeInfos).TypeHandle;
			}

			static FieldTypeInfosFactory()
			{
				Prototype = new Devart.Dac.TFieldTypeInfos.FieldTypeInfosFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TFieldTypeInfos).TypeHandle);
			}
			
			public virtual object CreateInstance()
			{
				object Result = new TFieldTypeInfos();
				return Result;
			}
		}
	}
	
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TFieldTypeInfo
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class FieldTypeInfoFactory : Borland.Delphi.DelphiClassRef
		{ 
			public FieldTypeInfoFactory() 
			{
				FInstanceTypeHandle = typeof(TFieldTypeInfo).TypeHandle;
			}

			static FieldTypeInfoFactory()
			{
				Prototype = new Devart.Dac.TFieldTypeInfo.FieldTypeInfoFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TFieldTypeInfo).TypeHandle);
			}
			
			/// <summary>
			/// Length and Scale are booleans here: flags passed unchanged to the TFieldTypeInfo
			/// constructor, not sizes.
			/// </summary>
			public virtual object CreateInstance(Borland.Vcl.TFieldType FieldType, string Name, bool Length, bool Scale)
			{
				object Result = new TFieldTypeInfo(FieldType, Name, Length, Scale);
				return Result;
			}
		}
	}
}
