/*
 * Defines numeric codes for a script processor: statement types 100 to 116, covering DML, DDL,
 * savepoints, transactions, connecting, SET, creating or dropping a database and batches, plus one
 * property code.
 */
namespace Devart.IbDac.Units
{
    using Borland.Delphi.Units;
    using Borland.Vcl.Units;
    using Devart.Dac.Units;

    /// <summary>
    /// Holds only constants and an empty initializer, with no instance state.
    /// </summary>
    public sealed class IBCScriptProcessorUni
    {
        #region classic

        #region Constants

        public const byte ST_DML = 100;
        public const byte ST_DDL = 101;
        public const byte ST_START_SAVEPOINT = 102;
        public const byte ST_RELEASE_SAVEPOINT = 103;
        public const byte ST_ROLLBACK_SAVEPOINT = 104;
        public const byte ST_START_TRANSACTION = 105;
        public const byte ST_COMMIT_TRANSACTION = 106;
        public const byte ST_COMMIT_RET_TRANSACTION = 107;
        public const byte ST_ROLLBACK_TRANSACTION = 108;
        public const byte ST_ROLLBACK_RET_TRANSACTION = 109;
        public const byte ST_CONNECT = 110;
        public const byte ST_RECONNECT = 111;
        public const byte ST_SET = 112;
        public const byte ST_CREATE_DATABASE = 113;
        public const byte ST_DROP_DATABASE = 114;
        public const byte ST_BATCH_START = 115;
        public const byte ST_BATCH_EXECUTE = 116;

        /// <summary>
        /// prAutoDDL has the same value, 101, as ST_DDL, but it is a property code and not a
        /// statement type.
        /// </summary>
        public const byte prAutoDDL = 101;
        
        #endregion
        
        //initialization
        public static void InitializeProcessor()
        {
        }

        #endregion
    }
}
