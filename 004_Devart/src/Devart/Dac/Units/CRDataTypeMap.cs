namespace Devart.Dac.Units {
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using System;

    /// <summary>
    /// CRDAC data type mapping functionality
    /// </summary>
    public unsafe sealed class CRDataTypeMap {
        /// <summary>
        /// Unexpected data type mapping error
        /// </summary>
        public const string SUnexpectedMapping = "Unexpected data type mapping error";
        /// <summary>
        /// Unsupported data type mapping: "%s" to "%s"
        /// </summary>
        public const string SUnsupportedMapping = "Unsupported data type mapping: \"%s\" to \"%s\"";
        /// <summary>
        /// Invalid data type map rule expression
        /// </summary>
        public const string SInvalidMapRuleExpr = "Invalid data type map rule expression";
        /// <summary>
        /// Unexpected end of data type map rule expression
        /// </summary>
        public const string SUnexpectedEndOfMapRuleExpr = "Unexpected end of data type map rule expression";
        /// <summary>
        /// Expected "%s" instead of "%s" in data type map rule expression
        /// </summary>
        public const string SUnexpectedSymbolInMapRuleExpr = "Expected \"%s\" instead of \"%s\" in data type map rule expression";
        /// <summary>
        /// Invalid field name: %s
        /// </summary>
        public const string SInvalidFieldName = "Invalid field name: %s";
        /// <summary>
        /// Database type is not defined
        /// </summary>
        public const string SNotDefinedDBType = "Database type is not defined";
        /// <summary>
        /// Unsupported database type: %s
        /// </summary>
        public const string SUnsupportedDBType = "Unsupported database type: %s";
        /// <summary>
        /// Length cannot be specified for the "%s" database type
        /// </summary>
        public const string SInvalidDBLength = "Length cannot be specified for the \"%s\" database type";
        /// <summary>
        /// Scale cannot be specified for the "%s" database type
        /// </summary>
        public const string SInvalidDBScale = "Scale cannot be specified for the \"%s\" database type";
        /// <summary>
        /// Field type is not defined
        /// </summary>
        public const string SNotDefinedFieldType = "Field type is not defined";
        /// <summary>
        /// Unsupported field type: %s
        /// </summary>
        public const string SUnsupportedFieldType = "Unsupported field type: %s";
        /// <summary>
        /// Length cannot be specified for the "%s" field type
        /// </summary>
        public const string SInvalidFieldLength = "Length cannot be specified for the \"%s\" field type";
        /// <summary>
        /// Scale cannot be specified for the "%s" field type
        /// </summary>
        public const string SInvalidFieldScale = "Scale cannot be specified for the \"%s\" field type";
        /// <summary>
        /// Value cannot be converted: %s
        /// </summary>
        public const string SInvalidDataMapping = "Value cannot be converted: %s";
        /// <summary>
        /// %s is an invalid integer value
        /// </summary>
        public const string SInvalidIntegerValue = "%s is an invalid integer value";
        /// <summary>
        /// %s is an invalid numeric value
        /// </summary>
        public const string SInvalidNumericValue = "%s is an invalid numeric value";
        /// <summary>
        /// %s is an invalid boolean value
        /// </summary>
        public const string SInvalidBooleanValue = "%s is an invalid boolean value";
        /// <summary>
        /// %s is an invalid date or time value
        /// </summary>
        public const string SInvalidDateTimeValue = "%s is an invalid date or time value";
        /// <summary>
        /// %s has invalid scale
        /// </summary>
        public const string SInvalidValueScale = "%s has invalid scale";
        /// <summary>
        /// %s is an invalid GUID value
        /// </summary>
        public const string SInvalidGUIDValue = "%s is an invalid GUID value";
        /// <summary>
        /// Invalid binary value
        /// </summary>
        public const string SInvalidBinaryValue = "Invalid binary value";
        /// <summary>
        /// Value is out of range: %s
        /// </summary>
        public const string SValueOutOfRange = "Value is out of range: %s";
        /// <summary>
        /// Value is too long
        /// </summary>
        public const string SValueTooLong = "Value is too long";
        /// <summary>
        /// String value is too long
        /// </summary>
        public const string SStringTooLong = "String value is too long";
        /// <summary>
        /// Binary value is too long
        /// </summary>
        public const string SBinaryTooLong = "Binary value is too long";
        /// <summary>
        /// Powers of ten from 10^4 down to 10^1; DecValue[i] equals 10^(4-i).
        /// </summary>
        public static int[] DecValue = new int[4] {
                10000,
                1000,
                100,
                10};

        /// <summary>
        /// Shared table that is created once in the static constructor and freed at process exit
        /// through Finalization.
        /// </summary>
        public static TDBTypeInfos DBTypeInfos;

        /// <summary>
        /// Every unit this one uses, including MemData and MemUtils, is initialized before the
        /// table is built.
        /// </summary>
        static CRDataTypeMap() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.FMTBcd).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SqlTimSt).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRTypes).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CRFunctions).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemData).TypeHandle);
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MemUtils).TypeHandle);
            // Registers Finalization before CreateDBTypeInfos runs, so the table is freed at exit.
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(Finalization);
            CreateDBTypeInfos();
        }

        /// <summary>
        /// DBTypeInfos.Free runs at exit; the empty finally block adds no cleanup.
        /// </summary>
        public static void Finalization() {
            try {
                DBTypeInfos.Free();
            } finally {
            }
        }

        /// <summary>
        /// A second call replaces the shared table without freeing the one it held before.
        /// </summary>
        public unsafe static void CreateDBTypeInfos() {
            DBTypeInfos = new TDBTypeInfos();
        }

        #region Private types
        /// <summary>
        /// Never instantiated; it lists the mapping, converter and exception types declared by this
        /// unit.
        /// </summary>
        class DataMappingTypes {
            private TCalcSizeFunc TCalcSizeFunc;
            private EDataTypeMappingError EDataTypeMappingError;
            private EInvalidMapRuleExpression EInvalidMapRuleExpression;
            private EUnsupportedDataTypeMapping EUnsupportedDataTypeMapping;
            private EInvalidDBTypeMapping EInvalidDBTypeMapping;
            private EInvalidFieldTypeMapping EInvalidFieldTypeMapping;
            private EDataMappingError EDataMappingError;
            private TDBTypeInfo TDBTypeInfo;
            private TDBTypeInfos TDBTypeInfos;
            private TMapRule TMapRule;
            private TCRMapRule TCRMapRule;
            private TFetchConverter TFetchConverter;
            private TOnDemandConverter TOnDemandConverter;
            private TConverterManager TConverterManager;
            private TSizeConverters TSizeConverters;
            private TDataConverters TDataConverters;
        }
        #endregion
    }
}
