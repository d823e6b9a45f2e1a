/*
 * Shared constants for the data-access layer: a CR LF line separator under two names, a tab
 * character, and an upper bound on UTF-8 bytes per character. They also include a long list of
 * string keys tagged with TResourceKeyString. Each key's value is the class's qualified name, a
 * colon and the constant's own name, so the value is a lookup key and not message text. The static
 * constructor makes the System unit's class constructor run, then calls InitializeResources.
 */
using Borland.Delphi;
using Borland.Delphi.Units;

namespace Devart.Dac.Units {
    public sealed partial class DAConsts {
        /// <summary>
        /// DALineSeparator and SLLineSeparator hold the same two characters, carriage return then
        /// line feed, so text joined with either one gets Windows-style line ends.
        /// </summary>
        public const string DALineSeparator = "\r\n";
        public const string SLLineSeparator = "\r\n";
        public const char Tabulation = '\t';
        /// <summary>
        /// One UTF-16 code unit encodes to at most 3 UTF-8 bytes: up to U+007F takes 1, up to
        /// U+07FF takes 2 and up to U+FFFF takes 3. A surrogate pair takes 4 bytes for two units,
        /// which is still within 3 per unit. A buffer of 3 times the character count therefore
        /// holds the encoded text.
        /// </summary>
        public const byte MaxUTF8CharLen = 3;
        
        /// <summary>
        /// Because these are const, their values are copied into each calling assembly at compile
        /// time, so a changed key reaches callers only after they are rebuilt.
        /// </summary>
        [TResourceKeyString]
        public const string SUnknownDataType = "Devart.Dac.DAConsts:SUnknownDataType";
        
        [TResourceKeyString]
        public const string SDataTypeNotSupported = "Devart.Dac.DAConsts:SDataTypeNotSupported";
        
        [TResourceKeyString]
        public const string SFieldNotFound = "Devart.Dac.DAConsts:SFieldNotFound";
        
        /// <summary>
        /// The name and its key both keep the spelling Fount, so any lookup built from the name
        /// must use that exact spelling.
        /// </summary>
        [TResourceKeyString]
        public const string SAttributeNotFount = "Devart.Dac.DAConsts:SAttributeNotFount";
        
        [TResourceKeyString]
        public const string SCannotConvertType = "Devart.Dac.DAConsts:SCannotConvertType";
        
        [TResourceKeyString]
        public const string SIllegalFilter = "Devart.Dac.DAConsts:SIllegalFilter";
        
        [TResourceKeyString]
        public const string SNeedBlobType = "Devart.Dac.DAConsts:SNeedBlobType";
        
        [TResourceKeyString]
        public const string SInvalidSharedObject = "Devart.Dac.DAConsts:SInvalidSharedObject";
        
        [TResourceKeyString]
        public const string SInvalidBlob = "Devart.Dac.DAConsts:SInvalidBlob";
        
        [TResourceKeyString]
        public const string SBlobMustBeCached = "Devart.Dac.DAConsts:SBlobMustBeCached";
        
        [TResourceKeyString]
        public const string SCachedAlreadyEnabled = "Devart.Dac.DAConsts:SCachedAlreadyEnabled";
        
        /// <summary>
        /// SKeyFieldsRequired and SKeyFieldsReq are separate keys with distinct values.
        /// </summary>
        [TResourceKeyString]
        public const string SKeyFieldsRequired = "Devart.Dac.DAConsts:SKeyFieldsRequired";
        
        [TResourceKeyString]
        public const string SKeyFieldsReq = "Devart.Dac.DAConsts:SKeyFieldsReq";
        
        [TResourceKeyString]
        public const string SNoKeyFields = "Devart.Dac.DAConsts:SNoKeyFields";
        
        [TResourceKeyString]
        public const string SBadTableInfoName = "Devart.Dac.DAConsts:SBadTableInfoName";
        
        [TResourceKeyString]
        public const string SBadStatementType = "Devart.Dac.DAConsts:SBadStatementType";
        
        [TResourceKeyString]
        public const string SBadUpdatingTable = "Devart.Dac.DAConsts:SBadUpdatingTable";
        
        [TResourceKeyString]
        public const string SKeyFieldNotFound = "Devart.Dac.DAConsts:SKeyFieldNotFound";
        
        [TResourceKeyString]
        public const string SNotRows = "Devart.Dac.DAConsts:SNotRows";
        
        [TResourceKeyString]
        public const string SInvalidUnComprBlobSize = "Devart.Dac.DAConsts:SInvalidUnComprBlobSize";
        
        [TResourceKeyString]
        public const string SInvalidComprBlobSize = "Devart.Dac.DAConsts:SInvalidComprBlobSize";
        
        [TResourceKeyString]
        public const string SInvalidComprBlobHeader = "Devart.Dac.DAConsts:SInvalidComprBlobHeader";
        
        [TResourceKeyString]
        public const string SInvalidComprBlobData = "Devart.Dac.DAConsts:SInvalidComprBlobData";
        
        [TResourceKeyString]
        public const string SDataSetIsNotPrepared = "Devart.Dac.DAConsts:SDataSetIsNotPrepared";
        
        [TResourceKeyString]
        public const string SInvalidKeyField = "Devart.Dac.DAConsts:SInvalidKeyField";
        
        [TResourceKeyString]
        public const string SNotCachedUpdate = "Devart.Dac.DAConsts:SNotCachedUpdate";
        
        [TResourceKeyString]
        public const string SUpdateWrongDB = "Devart.Dac.DAConsts:SUpdateWrongDB";
        
        [TResourceKeyString]
        public const string SConnectionNotDefined = "Devart.Dac.DAConsts:SConnectionNotDefined";
        
        [TResourceKeyString]
        public const string SConnectionNotConnected = "Devart.Dac.DAConsts:SConnectionNotConnected";
        
        [TResourceKeyString]
        public const string SCannotConnect = "Devart.Dac.DAConsts:SCannotConnect";
        
        [TResourceKeyString]
        public const string SMacroNotFound = "Devart.Dac.DAConsts:SMacroNotFound";
        
        [TResourceKeyString]
        public const string SNotInTransaction = "Devart.Dac.DAConsts:SNotInTransaction";
        
        [TResourceKeyString]
        public const string SInTransaction = "Devart.Dac.DAConsts:SInTransaction";
        
        [TResourceKeyString]
        public const string STransactionNotAssigned = "Devart.Dac.DAConsts:STransactionNotAssigned";
        
        [TResourceKeyString]
        public const string SUpdateFailed = "Devart.Dac.DAConsts:SUpdateFailed";
        
        [TResourceKeyString]
        public const string SCustomUpdateFailed = "Devart.Dac.DAConsts:SCustomUpdateFailed";
        
        [TResourceKeyString]
        public const string SRefreshFailed = "Devart.Dac.DAConsts:SRefreshFailed";
        
        [TResourceKeyString]
        public const string SInvalidFetchRows = "Devart.Dac.DAConsts:SInvalidFetchRows";
        
        [TResourceKeyString]
        public const string SNoCorrespondParam = "Devart.Dac.DAConsts:SNoCorrespondParam";
        
        [TResourceKeyString]
        public const string SUnknownParamDataType = "Devart.Dac.DAConsts:SUnknownParamDataType";
        
        [TResourceKeyString]
        public const string SRecordChanged = "Devart.Dac.DAConsts:SRecordChanged";
        
        [TResourceKeyString]
        public const string STableNameNotDefined = "Devart.Dac.DAConsts:STableNameNotDefined";
        
        [TResourceKeyString]
        public const string SStoredProcNotDefined = "Devart.Dac.DAConsts:SStoredProcNotDefined";
        
        [TResourceKeyString]
        public const string SConnectionIsClosed = "Devart.Dac.DAConsts:SConnectionIsClosed";
        
        [TResourceKeyString]
        public const string SCannotPerformIfPooling = "Devart.Dac.DAConsts:SCannotPerformIfPooling";
        
        [TResourceKeyString]
        public const string SMaxConnectionsReached = "Devart.Dac.DAConsts:SMaxConnectionsReached";
        
        [TResourceKeyString]
        public const string SDataSetNotDefined = "Devart.Dac.DAConsts:SDataSetNotDefined";
        
        [TResourceKeyString]
        public const string SCannotChangeIsUnicode = "Devart.Dac.DAConsts:SCannotChangeIsUnicode";
        
        [TResourceKeyString]
        public const string SColumnNotFound = "Devart.Dac.DAConsts:SColumnNotFound";
        
        [TResourceKeyString]
        public const string SNoTimers = "Devart.Dac.DAConsts:SNoTimers";
        
        /// <summary>
        /// This key begins with a lowercase s, so an ordinal comparison treats it as different from
        /// SBlobNotCompressed.
        /// </summary>
        [TResourceKeyString]
        public const string sBlobNotCompressed = "Devart.Dac.DAConsts:sBlobNotCompressed";
        
        [TResourceKeyString]
        public const string SCompressorNotLinked = "Devart.Dac.DAConsts:SCompressorNotLinked";
        
        [TResourceKeyString]
        public const string SUncompressorNotLinked = "Devart.Dac.DAConsts:SUncompressorNotLinked";
        
        [TResourceKeyString]
        public const string SUpdateComponentCircularReferences = "Devart.Dac.DAConsts:SUpdateComponentCircularReferences";
        
        [TResourceKeyString]
        public const string SUpdateComponentInvalidType = "Devart.Dac.DAConsts:SUpdateComponentInvalidType";
        
        [TResourceKeyString]
        public const string SUpdateObjectEmptySQL = "Devart.Dac.DAConsts:SUpdateObjectEmptySQL";
        
        [TResourceKeyString]
        public const string SDateEncodeError = "Devart.Dac.DAConsts:SDateEncodeError";
        
        [TResourceKeyString]
        public const string SInvalidXML = "Devart.Dac.DAConsts:SInvalidXML";
        
        [TResourceKeyString]
        public const string SWrongTblCount = "Devart.Dac.DAConsts:SWrongTblCount";
        
        [TResourceKeyString]
        public const string SBackupQueryWrongTableCount = "Devart.Dac.DAConsts:SBackupQueryWrongTableCount";
        
        [TResourceKeyString]
        public const string SBHCaption = "Devart.Dac.DAConsts:SBHCaption";
        
        [TResourceKeyString]
        public const string SBHTableData = "Devart.Dac.DAConsts:SBHTableData";
        
        [TResourceKeyString]
        public const string SAreYouSureRestore = "Devart.Dac.DAConsts:SAreYouSureRestore";
        
        [TResourceKeyString]
        public const string SInvalidBatchMove = "Devart.Dac.DAConsts:SInvalidBatchMove";
        
        [TResourceKeyString]
        public const string SCannotFindField = "Devart.Dac.DAConsts:SCannotFindField";
        
        [TResourceKeyString]
        public const string SInvalidLexem = "Devart.Dac.DAConsts:SInvalidLexem";
        
        [TResourceKeyString]
        public const string SEmptySQLStatement = "Devart.Dac.DAConsts:SEmptySQLStatement";
        
        [TResourceKeyString]
        public const string SInvalidBlobPosition = "Devart.Dac.DAConsts:SInvalidBlobPosition";
        
        [TResourceKeyString]
        public const string SNoConnectionsInTransaction = "Devart.Dac.DAConsts:SNoConnectionsInTransaction";
        
        [TResourceKeyString]
        public const string SMultiConnectionsInTransaction = "Devart.Dac.DAConsts:SMultiConnectionsInTransaction";
        
        [TResourceKeyString]
        public const string SConnectionInTransactionNotActive = "Devart.Dac.DAConsts:SConnectionInTransactionNotActive";
        
        [TResourceKeyString]
        public const string SUnsupportedIsolationLevel = "Devart.Dac.DAConsts:SUnsupportedIsolationLevel";
        
        [TResourceKeyString]
        public const string SIsolationLevelNotSupportedWithMTS = "Devart.Dac.DAConsts:SIsolationLevelNotSupportedWithMTS";
        
        [TResourceKeyString]
        public const string SReadOnlyTransactionNotSupported = "Devart.Dac.DAConsts:SReadOnlyTransactionNotSupported";
        
        [TResourceKeyString]
        public const string SOperationNotSupported = "Devart.Dac.DAConsts:SOperationNotSupported";
        
        [TResourceKeyString]
        public const string SMultipleTransactionsNotSupported = "Devart.Dac.DAConsts:SMultipleTransactionsNotSupported";
        
        [TResourceKeyString]
        public const string SMTSNotSupported = "Devart.Dac.DAConsts:SMTSNotSupported";
        
        [TResourceKeyString]
        public const string SVarSubtypeNotSupported = "Devart.Dac.DAConsts:SVarSubtypeNotSupported";
        
        [TResourceKeyString]
        public const string SInvalidParamsArray = "Devart.Dac.DAConsts:SInvalidParamsArray";
        
        [TResourceKeyString]
        public const string SUnsupportedMetaDataKind = "Devart.Dac.DAConsts:SUnsupportedMetaDataKind";
        
        [TResourceKeyString]
        public const string SRestrictionMustBeSet = "Devart.Dac.DAConsts:SRestrictionMustBeSet";
        
        [TResourceKeyString]
        public const string SEventsNotDefined = "Devart.Dac.DAConsts:SEventsNotDefined";
        
        [TResourceKeyString]
        public const string SMDIsNotMemDataSet = "Devart.Dac.DAConsts:SMDIsNotMemDataSet";
        
        [TResourceKeyString]
        public const string SProtectionCircular = "Devart.Dac.DAConsts:SProtectionCircular";
        
        [TResourceKeyString]
        public const string SNotInitialized = "Devart.Dac.DAConsts:SNotInitialized";
        
        [TResourceKeyString]
        public const string SInvalidIV = "Devart.Dac.DAConsts:SInvalidIV";
        
        [TResourceKeyString]
        public const string SInvalidKey = "Devart.Dac.DAConsts:SInvalidKey";
        
        [TResourceKeyString]
        public const string SInvalidKeySize = "Devart.Dac.DAConsts:SInvalidKeySize";
        
        [TResourceKeyString]
        public const string SEncryptionNotSupported = "Devart.Dac.DAConsts:SEncryptionNotSupported";
        
        [TResourceKeyString]
        public const string SInvalidEncDataSize = "Devart.Dac.DAConsts:SInvalidEncDataSize";
        
        [TResourceKeyString]
        public const string SInvalidEncData = "Devart.Dac.DAConsts:SInvalidEncData";
        
        [TResourceKeyString]
        public const string SInvalidHash = "Devart.Dac.DAConsts:SInvalidHash";
        
        /// <summary>
        /// Reading a const field never triggers this constructor, since const values are inlined.
        /// It runs before the first use of a non-const static member such as InitializeResources,
        /// after the System unit has been initialised.
        /// </summary>
        static DAConsts() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            InitializeResources();
        }
        
        /// <summary>
        /// The body is empty, so calling it, from the static constructor or again later, changes
        /// nothing.
        /// </summary>
        public static void InitializeResources() {
        }
    }
}
