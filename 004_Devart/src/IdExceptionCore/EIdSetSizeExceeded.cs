/*
 * Exception derived from EIdException whose constructors only forward a message, or a message and
 * inner exception, to the base; it adds no fields or behavior.
 */
using System;
using Borland.Delphi;

namespace IdExceptionCore
{
    [TUnitName("IdExceptionCore")]
    public class EIdSetSizeExceeded : IdException.EIdException
    {
        /// <summary>
        /// Makes sure the IdExceptionCore unit type's class constructor has run before this type is
        /// first used.
        /// </summary>
        static EIdSetSizeExceeded()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IdExceptionCore.Units.IdExceptionCore).TypeHandle);
        }

        public EIdSetSizeExceeded(string AMsg)
            : base(AMsg)
        {
        }

        public EIdSetSizeExceeded()
        {
        }

        public EIdSetSizeExceeded(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }
}
