/*
 * Defines two exception types for data type mapping errors, both deriving from
 * EDataTypeMappingError. Each type's static constructor makes CRDataTypeMap's static
 * initialization run first, and its instance constructors pass their arguments straight to the
 * base.
 */
using System;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.System;
using Devart.Dac.Units;

namespace Devart.Dac
{
	[TUnitNameAttribute("Devart.Dac.CRDataTypeMap")]
	public partial class EInvalidFieldTypeMapping : EDataTypeMappingError
	{
	  static EInvalidFieldTypeMapping()
	  {
        // Forces CRDataTypeMap's static constructor to run before this exception type is first
        // used, so that class's static state is set up.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRDataTypeMap).TypeHandle);
	  }
	  
	  public EInvalidFieldTypeMapping() : base()
	  {
	  }
	  
	  public EInvalidFieldTypeMapping(string message) : base(message)
	  {
	  }
	  
	  public EInvalidFieldTypeMapping(string message, System.Exception innerException) : base(message, innerException)
	  {
	  }
	}
	
	[TUnitNameAttribute("Devart.Dac.CRDataTypeMap")]
	public partial class EInvalidMapRuleExpression : EDataTypeMappingError
	{
	  static EInvalidMapRuleExpression()
	  {
        // Same as for EInvalidFieldTypeMapping: CRDataTypeMap's static initialization runs first.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRDataTypeMap).TypeHandle);
	  }
	  
	  public EInvalidMapRuleExpression() : base()
	  {
	  }
	  
	  public EInvalidMapRuleExpression(string message) : base(message)
	  {
	  }
	  
	  /// <summary>
	  /// Keeps the inner exception so the underlying cause stays attached.
	  /// </summary>
	  public EInvalidMapRuleExpression(string message, System.Exception innerException) : base(message, innerException)
	  {
	  }
	}
}
