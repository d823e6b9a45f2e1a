/*
 * Subclass of EIdSchedulerException, so handlers for that type or for EIdException also catch it;
 * its constructors only forward their arguments to the base.
 */
using System;
using Borland.Delphi;

namespace IdExceptionCore
{
    [TUnitName("IdExceptionCore")]
    public class EIdSchedulerMaxThreadsExceeded : EIdSchedulerException
    {
        /// <summary>
        /// Makes sure the IdExceptionCore unit type's class constructor has run before this type is
        /// first used.
        /// </summary>
        static EIdSchedulerMaxThreadsExceeded()
        {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::IdExceptionCore.Units.IdExceptionCore).TypeHandle);
        }

        public EIdSchedulerMaxThreadsExceeded(string AMsg)
            : base(AMsg)
        {
        }

        public EIdSchedulerMaxThreadsExceeded()
        {
        }

        public EIdSchedulerMaxThreadsExceeded(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }
}
