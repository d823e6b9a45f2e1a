/*
 * Declares public static fields, each typed as the nested class that holds it, so callers can
 * reach one shared object through the type without holding a reference. Every field starts out
 * null, and nothing in these declarations assigns one, so a read before assignment yields null.
 * The new modifier hides any inherited member of the same name, so a read must name the nested
 * type to reach these fields.
 */
using System;

namespace Devart.Dac
{
    // Shared instances that the class references of these classes assign in their static
    // constructors and that no file declared.

    public partial class EDataTypeMappingError
    {
        public partial class EDataTypeMappingErrorClass
        {
            /// <summary>
            /// Code that names a base class of EDataTypeMappingErrorClass reaches the base member.
            /// Only a reference through this nested type sees this field.
            /// </summary>
            public static new EDataTypeMappingErrorClass Prototype;
        }
    }

    public partial class EInvalidMapRuleExpression
    {
        public partial class InvalidMapRuleExpressionFactory
        {
            /// <summary>
            /// InvalidMapRuleExpressionClassRef, on the next line, is the only reader of this field
            /// in these declarations.
            /// </summary>
            public static new InvalidMapRuleExpressionFactory Prototype;
            /// <summary>
            /// Reads Prototype on every call rather than caching it. It therefore returns null
            /// until Prototype is set and follows any later reassignment.
            /// </summary>
            public static InvalidMapRuleExpressionFactory InvalidMapRuleExpressionClassRef { get { return Prototype; } }
        }
    }

    public partial class EUnsupportedDataTypeMapping
    {
        public partial class UnsupportedDataTypeMappingFactory
        {
            public static new UnsupportedDataTypeMappingFactory Prototype;
        }
    }

    public partial class EInvalidFieldTypeMapping
    {
        public partial class InvalidFieldTypeMappingFactory
        {
            public static new InvalidFieldTypeMappingFactory Prototype;
        }
    }

    public partial class TCRVio
    {
        public partial class TCRVioClass
        {
            /// <summary>
            /// This field is named VioPrototype rather than Prototype, so new hides only an
            /// inherited member called VioPrototype.
            /// </summary>
            public static new TCRVioClass VioPrototype;
        }
    }

    public partial class TCRVioTcp
    {
        public partial class TCRVioTcpClass
        {
            /// <summary>
            /// A static field belongs to the type that declares it. This field is separate from
            /// TCRVioClass.VioPrototype even if TCRVioTcpClass derives from that class, so setting
            /// one leaves the other null.
            /// </summary>
            public static new TCRVioTcpClass VioTcpPrototype;
        }
    }

    public partial class TDAList
    {
        public partial class TDAListClass
        {
            public static new TDAListClass Prototype;
        }
    }

    public partial class TDataSetUpdater
    {
        public partial class DataSetUpdaterFactory
        {
            /// <summary>
            /// Instance and Prototype are independent fields of the same type. They may hold
            /// different objects, or one may stay null while the other is set.
            /// </summary>
            public static new DataSetUpdaterFactory Instance;
            public static new DataSetUpdaterFactory Prototype;
        }
    }

    public partial class TDADataSetUpdater
    {
        public partial class DataSetUpdaterFactory
        {
            /// <summary>
            /// This DataSetUpdaterFactory is a different type from
            /// TDataSetUpdater.DataSetUpdaterFactory, because each is nested in its own outer
            /// class. Its Prototype is therefore a separate field.
            /// </summary>
            public static new DataSetUpdaterFactory Prototype;
        }
    }

    public partial class TColumnInfo
    {
        public partial class ColumnInfoFactory
        {
            public static new ColumnInfoFactory Prototype;
        }
    }

    public partial class EInvalidEncData
    {
        public partial class InvalidEncDataFactory
        {
            /// <summary>
            /// Named Instance rather than Prototype, so code reaching this shared object must use
            /// that name.
            /// </summary>
            public static new InvalidEncDataFactory Instance;
        }
    }

    public partial class TBlobStream
    {
        public partial class BlobStreamFactory
        {
            public static new BlobStreamFactory Instance;
        }
    }

    public partial class TBlockManager
    {
        public partial class BlockManagerFactory
        {
            public static new BlockManagerFactory Instance;
        }
    }

    public partial class TSortColumn
    {
        public partial class SortColumnFactory
        {
            public static new SortColumnFactory Instance;
        }
    }

    public partial class TCacheItem
    {
        public partial class CacheItemFactory
        {
            public static new CacheItemFactory Instance;
        }
    }

    public partial class TFieldTypeInfo
    {
        public partial class FieldTypeInfoFactory
        {
            public static new FieldTypeInfoFactory Prototype;
        }
    }

    public partial class TFieldTypeInfos
    {
        public partial class FieldTypeInfosFactory
        {
            public static new FieldTypeInfosFactory Prototype;
        }
    }

    public partial class TDAScriptUtils
    {
        public partial class DAScriptUtilsClass
        {
            /// <summary>
            /// The field is public despite its underscore prefix. Any code can read or replace it
            /// through DAScriptUtilsClass.
            /// </summary>
            public static new DAScriptUtilsClass _instance;
        }
    }

    public partial class TCRNetManager
    {
        public partial class NetManagerFactory
        {
            public static new NetManagerFactory Prototype;
        }
    }

    public partial class TCustomConnectDialog
    {
        public partial class MetaClass
        {
            public static new MetaClass ClassInstance;
        }
    }

    public partial class TDAColumns
    {
        public partial class bhb
        {
            public static new bhb fiy;
        }
    }

    public partial class TDAConnectionMapRules
    {
        public partial class ConnectionMapRulesFactory
        {
            public static new ConnectionMapRulesFactory ConnectionMapRulesClassRef;
        }
    }

    public partial class TDACursorField
    {
        public partial class CursorFieldFactory
        {
            public static new CursorFieldFactory CursorFieldClassRef;
        }
    }

    public partial class TDADataSetMapRules
    {
        public partial class DataSetMapRulesFactory
        {
            public static new DataSetMapRulesFactory DataSetMapRulesClassRef;
        }
    }

    public partial class TPoolingOptions
    {
        public partial class PoolingOptionsFactory
        {
            public static new PoolingOptionsFactory PoolingOptionsClassRef;
        }
    }

    public partial class THeaderInfo
    {
        public partial class THeaderInfoClass
        {
            public static new THeaderInfoClass Instance;
        }
    }

    public partial class TCRDataSource
    {
        public partial class DataSourceClass
        {
            public static new DataSourceClass DataSourceClassInstance;
        }
    }

    public partial class TCREncryptor
    {
        public partial class EncryptorClass
        {
            public static new EncryptorClass evw;
        }
    }

    public partial class TCRIOHandlerUtils
    {
        public partial class IOHandlerUtilsFactory
        {
            public static new IOHandlerUtilsFactory Prototype;
        }
    }

    public partial class TDAConnectionOptions
    {
        public partial class ConnectionOptionsClass
        {
            public static new ConnectionOptionsClass ConnectionOptionsClassInstance;
        }
    }

    public partial class TDAConnections
    {
        public partial class ConnectionsFactory
        {
            public static new ConnectionsFactory Prototype;
        }
    }

    public partial class TDAEncryptionOptions
    {
        public partial class EncryptionOptionsClass
        {
            public static new EncryptionOptionsClass EncryptionOptionsClassInstance;
        }
    }

    public partial class TDALoader
    {
        public partial class bgz
        {
            public static new bgz fiw;
        }
    }

    public partial class TDASQLGenerator
    {
        public partial class SQLGeneratorFactory
        {
            public static new SQLGeneratorFactory Prototype;
        }
    }

    public partial class TDataHelper
    {
        public partial class DataHelperFactory
        {
            /// <summary>
            /// This field is shared by every TDataHelper object. Reassigning it changes what every
            /// later reader of DataHelperFactory.Prototype gets.
            /// </summary>
            public static new DataHelperFactory Prototype;
        }
    }

}
