// Stand-in for the Indy (Internet Direct) unit IdException: EIdException, the base of the suite's
// errors, which 004's IdExceptionCore files derive from. Only what they call.
using System;

namespace IdException
{
    public class EIdException : Exception
    {
        public EIdException() { }
        public EIdException(string AMsg) : base(AMsg) { }
        public EIdException(string message, Exception innerException) : base(message, innerException) { }
    }
}
