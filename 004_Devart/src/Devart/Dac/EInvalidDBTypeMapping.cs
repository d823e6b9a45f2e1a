/*
 * Supplies the class reference for EInvalidDBTypeMapping, a subclass of EDataTypeMappingError. Its
 * single Instance is chained to EDataTypeMappingErrorClass.Instance and overrides all three of
 * that class's factories, so code holding the base reference can produce the narrower error
 * without knowing its type.
 */
using System;
using System.Security;
using Borland.Delphi;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.Dac.CRDataTypeMap")]
    public partial class EInvalidDBTypeMapping : EDataTypeMappingError
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class EInvalidDBTypeMappingClass : EDataTypeMappingError.EDataTypeMappingErrorClass
        {
            /// <summary>
            /// Hides the base Instance; EInvalidDBTypeMappingClass.Instance and
            /// EDataTypeMappingErrorClass.Instance are two different objects.
            /// </summary>
            public static new EInvalidDBTypeMappingClass Instance;

            static EInvalidDBTypeMappingClass()
            {
                Instance = new EInvalidDBTypeMappingClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EInvalidDBTypeMapping).TypeHandle);
            }

            public EInvalidDBTypeMappingClass()
            {
                FInstanceTypeHandle = typeof(EInvalidDBTypeMapping).TypeHandle;
                FClassParent = EDataTypeMappingError.EDataTypeMappingErrorClass.Instance;
            }

            public override object CreateInstance()
            {
                object result;
                result = new EInvalidDBTypeMapping();
                return result;
            }

            /// <summary>
            /// For example, if a variable of type EDataTypeMappingErrorClass holds this Instance,
            /// CreateInstance("bad map") returns an EInvalidDBTypeMapping, because the call
            /// dispatches here.
            /// </summary>
            public override object CreateInstance(string message)
            {
                object result;
                result = new EInvalidDBTypeMapping(message);
                return result;
            }

            public override object CreateInstance(string message, Exception innerException)
            {
                object result;
                result = new EInvalidDBTypeMapping(message, innerException);
                return result;
            }
        }
    }
}
