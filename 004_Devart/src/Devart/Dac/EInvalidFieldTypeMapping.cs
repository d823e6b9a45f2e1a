/*
 * Provides the factory for EInvalidFieldTypeMapping, a child of the EDataTypeMappingError factory.
 * Its three CreateInstance overrides match the exception's constructors: no arguments, a message,
 * and a message with an inner exception. The static constructor sets the prototype first and then
 * runs the exception's static constructor.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.CRDataTypeMap")]
	public partial class EInvalidFieldTypeMapping : EDataTypeMappingError
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class InvalidFieldTypeMappingFactory : Devart.Dac.EDataTypeMappingError.EDataTypeMappingErrorClass
		{ 
			public InvalidFieldTypeMappingFactory() 
			{
				FInstanceTypeHandle = typeof(EInvalidFieldTypeMapping).TypeHandle;
				FClassParent = Devart.Dac.EDataTypeMappingError.EDataTypeMappingErrorClass.Prototype;
			}

			static InvalidFieldTypeMappingFactory()
			{
				Prototype = new Devart.Dac.EInvalidFieldTypeMapping.InvalidFieldTypeMappingFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.EInvalidFieldTypeMapping).TypeHandle);
			}
			
			/// <summary>
			/// Each overload only constructs the exception and returns it as object; nothing is
			/// thrown, and callers cast it before throwing.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = new EInvalidFieldTypeMapping();
				return Result;
			}
			
			public override object CreateInstance(string message)
			{
				object Result = new EInvalidFieldTypeMapping(message);
				return Result;
			}
			
			public override object CreateInstance(string message, System.Exception innerException)
			{
				object Result = new EInvalidFieldTypeMapping(message, innerException);
				return Result;
			}
		}
	}
}
