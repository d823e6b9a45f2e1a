/*
 * Exception derived from EDataTypeMappingError with the usual empty, message, and
 * message-plus-inner-exception constructors, passed straight to the base class.
 */
using Borland.Vcl;
using Devart.Dac;
using System.Runtime.CompilerServices;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.Dac.CRDataTypeMap")]
    public partial class EUnsupportedDataTypeMapping : EDataTypeMappingError
    {
        static EUnsupportedDataTypeMapping()
        {
            // Forces the CRDataTypeMap unit's static constructor to run before this exception type
            // is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
        }

        public EUnsupportedDataTypeMapping() : base()
        {
        }

        public EUnsupportedDataTypeMapping(string message) : base(message)
        {
        }

        public EUnsupportedDataTypeMapping(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
