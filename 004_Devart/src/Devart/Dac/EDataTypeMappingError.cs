/*
 * Provides the class reference for the EDataTypeMappingError exception, with factories matching
 * its three constructors: no arguments, a message, and a message with an inner exception. The
 * single Instance is the parent that EInvalidDBTypeMappingClass links to, and these virtual
 * factories are the ones that subclass overrides.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.Dac.CRDataTypeMap")]
    public partial class EDataTypeMappingError : Exception
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class EDataTypeMappingErrorClass : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// Set once by the static constructor; every caller shares this one reference object.
            /// </summary>
            public static EDataTypeMappingErrorClass Instance;

            static EDataTypeMappingErrorClass()
            {
                Instance = new EDataTypeMappingErrorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EDataTypeMappingError).TypeHandle);
            }

            public EDataTypeMappingErrorClass()
            {
                FInstanceTypeHandle = typeof(EDataTypeMappingError).TypeHandle;
            }

            /// <summary>
            /// Builds the exception and returns it as object; nothing here throws it.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new EDataTypeMappingError();
                return result;
            }

            public virtual object CreateInstance(string message)
            {
                object result;
                result = new EDataTypeMappingError(message);
                return result;
            }

            public virtual object CreateInstance(string message, Exception innerException)
            {
                object result;
                result = new EDataTypeMappingError(message, innerException);
                return result;
            }
        }
    }
}
