/*
 * Subclass of EIdSocketError whose constructors each pass their arguments straight to the matching
 * base constructor; it adds no state of its own.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using IdStack;

namespace IdExceptionCore
{
    [TUnitName("IdExceptionCore")]
    public class EIdResolveError : IdStack.EIdSocketError
    {
        /// <summary>
        /// Makes sure the IdExceptionCore unit type's class constructor has run before this type is
        /// first used.
        /// </summary>
        static EIdResolveError()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IdExceptionCore.Units.IdExceptionCore).TypeHandle);
        }

        /// <summary>
        /// The constructor tagged CreateError takes an error code, a message and an optional
        /// StackFlag, handing all three to EIdSocketError unchanged.
        /// </summary>
        [TIdentifier("CreateError")]
        public EIdResolveError(int AErr, string AMsg, [Optional]StackFlag a)
            : base(AErr, AMsg, a)
        {
        }

        public EIdResolveError(string AMsg)
            : base(AMsg)
        {
        }

        public EIdResolveError()
        {
        }

        public EIdResolveError(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }
}
