/*
 * Subclass of EIdSocketError whose constructors each pass their arguments straight to the matching
 * base constructor; it adds no fields or behavior of its own.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using IdStack;

namespace IdExceptionCore
{
    [TUnitName("IdExceptionCore")]
    public class EIdReverseResolveError : IdStack.EIdSocketError
    {
        /// <summary>
        /// Makes sure the IdExceptionCore unit type's class constructor has run before this type is
        /// first used.
        /// </summary>
        static EIdReverseResolveError()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IdExceptionCore.Units.IdExceptionCore).TypeHandle);
        }

        /// <summary>
        /// The constructor tagged CreateError takes an error code, a message and an optional
        /// StackFlag, all handed to EIdSocketError as given.
        /// </summary>
        [TIdentifier("CreateError")]
        public EIdReverseResolveError(int AErr, string AMsg, [Optional]StackFlag a)
            : base(AErr, AMsg, a)
        {
        }

        public EIdReverseResolveError(string AMsg)
            : base(AMsg)
        {
        }

        public EIdReverseResolveError()
        {
        }

        public EIdReverseResolveError(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }
}
