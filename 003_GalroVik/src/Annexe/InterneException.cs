/*
 * Exception whose text constructors put a resource-string prefix before the message, while the
 * wrapping constructor reuses the inner exception's message without it.
 */
namespace GalroVik.Annexe
{
    [System.Serializable]
    public sealed class InterneException : System.Exception
    {
        /// <summary>
        /// Formatting happens before the prefix is added, so only placeholders in message are
        /// filled from elem.
        /// </summary>
        public InterneException(string message, params object[] elem)
            : this(string.Format(message, elem))
        {
        }

        public InterneException(string message)
            : base(StringResources.jq(314624025) + message)
        {
        }

        public InterneException(System.Exception innerException) : base(innerException.Message, innerException)
        {
        }
    }
}
