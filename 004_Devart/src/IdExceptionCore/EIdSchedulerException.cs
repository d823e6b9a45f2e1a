/*
 * Exception derived from EIdException whose constructors only forward a message, or a message and
 * inner exception, to the base; it is the base of EIdSchedulerMaxThreadsExceeded.
 */
using System;
using Borland.Delphi;

namespace IdExceptionCore
{
    [TUnitName("IdExceptionCore")]
    public class EIdSchedulerException : IdException.EIdException
    {
        /// <summary>
        /// Makes sure the IdExceptionCore unit type's class constructor has run before this type is
        /// first used.
        /// </summary>
        static EIdSchedulerException()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IdExceptionCore.Units.IdExceptionCore).TypeHandle);
        }

        public EIdSchedulerException(string AMsg)
            : base(AMsg)
        {
        }

        public EIdSchedulerException()
        {
        }

        public EIdSchedulerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }
}
