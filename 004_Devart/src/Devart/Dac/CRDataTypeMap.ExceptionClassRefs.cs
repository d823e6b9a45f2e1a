/*
 * Supplies factory objects for two data-type-mapping exceptions, EInvalidMapRuleExpression and
 * EUnsupportedDataTypeMapping, so code holding an EDataTypeMappingError factory can build the
 * derived exception without naming its type. Both factories follow one pattern: the instance
 * constructor records the exception's type handle and links to the EDataTypeMappingError factory
 * prototype, and the static constructor publishes a shared prototype and then runs the exception's
 * static constructor. Three CreateInstance overrides mirror the exception constructors: no
 * arguments, a message, and a message plus an inner exception.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.CRDataTypeMap")]
	public partial class EInvalidMapRuleExpression : EDataTypeMappingError
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class InvalidMapRuleExpressionFactory : Devart.Dac.EDataTypeMappingError.EDataTypeMappingErrorClass
		{ 
			public InvalidMapRuleExpressionFactory() 
			{
				FInstanceTypeHandle = typeof(EInvalidMapRuleExpression).TypeHandle;
				FClassParent = Devart.Dac.EDataTypeMappingError.EDataTypeMappingErrorClass.Prototype;
			}

			static InvalidMapRuleExpressionFactory()
			{
				Prototype = new Devart.Dac.EInvalidMapRuleExpression.InvalidMapRuleExpressionFactory();
				// Runs after Prototype is set, so the exception type's static setup already sees
				// this factory.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.EInvalidMapRuleExpression).TypeHandle);
			}
			
			/// <summary>
			/// Returns the new exception as object without throwing it; callers cast it and throw
			/// it themselves.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = new EInvalidMapRuleExpression();
				return Result;
			}
			
			public override object CreateInstance(string message)
			{
				object Result = new EInvalidMapRuleExpression(message);
				return Result;
			}
			
			public override object CreateInstance(string message, System.Exception innerException)
			{
				object Result = new EInvalidMapRuleExpression(message, innerException);
				return Result;
			}
		}
	}

	[TUnitName("Devart.Dac.CRDataTypeMap")]
	public partial class EUnsupportedDataTypeMapping : EDataTypeMappingError
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		new public partial class UnsupportedDataTypeMappingFactory : Devart.Dac.EDataTypeMappingError.EDataTypeMappingErrorClass
		{ 
			public UnsupportedDataTypeMappingFactory() 
			{
				FInstanceTypeHandle = typeof(EUnsupportedDataTypeMapping).TypeHandle;
				FClassParent = Devart.Dac.EDataTypeMappingError.EDataTypeMappingErrorClass.Prototype;
			}

			static UnsupportedDataTypeMappingFactory()
			{
				// Set before RunClassConstructor, so the exception type's static setup sees the
				// prototype already in place.
				Prototype = new Devart.Dac.EUnsupportedDataTypeMapping.UnsupportedDataTypeMappingFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.EUnsupportedDataTypeMapping).TypeHandle);
			}
			
			/// <summary>
			/// Same pass-through as the other factory: no validation here, and nothing is thrown.
			/// </summary>
			public override object CreateInstance()
			{
				object Result = new EUnsupportedDataTypeMapping();
				return Result;
			}
			
			public override object CreateInstance(string message)
			{
				object Result = new EUnsupportedDataTypeMapping(message);
				return Result;
			}
			
			public override object CreateInstance(string message, System.Exception innerException)
			{
				object Result = new EUnsupportedDataTypeMapping(message, innerException);
				return Result;
			}
		}
	}
}
