/*
 * Message texts of the PostgreSQL provider, kept as compile-time constants. The messages that
 * contain %s are format patterns, and the placeholder takes the name of a procedure or a
 * parameter.
 */
namespace Devart.PgDac.Units
{
    /// <summary>
    /// Messages of the PostgreSQL provider, read through LoadResString by their key.
    /// </summary>
    public sealed partial class PgConstsUni
    {
        public const string SRowTypeNotSet = "Row type is not set";
        /// <summary>
        /// This message and the FetchAll one below both state the same precondition: an active
        /// transaction.
        /// </summary>
        public const string SRefCursorNeedTransaction = "Fetching from a refcursor requires an active transaction";
        public const string SStoredProcNotFound = "Stored procedure %s not found";
        public const string SFetchAllFalseNeedTransaction = "FetchAll = False mode requires an active transaction";
        public const string SInvalidParams = "The number of parameters does not match the statement";
        public const string SInvalidOutParamDataType = "Invalid data type of output parameter %s";
    }
}
