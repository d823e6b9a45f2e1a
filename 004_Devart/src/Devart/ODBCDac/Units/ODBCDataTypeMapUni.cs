/*
 * Defines numeric codes for ODBC data types, registers each code with a display name and two flags
 * in the shared CRDataTypeMap.DBTypeInfos table, and keeps one converter manager for the unit. The
 * static constructor first forces the class constructors of the units it depends on to run, then
 * registers Finalization as an exit procedure, then calls Initialize. Initialize fills the type
 * table and creates the converter manager, and Finalization frees that manager when the exit
 * procedures run.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace Devart.ODBCDac.Units
{
    public sealed class ODBCDataTypeMapUni
    {
        /// <summary>
        /// The type codes sit just above this base, from 1001 to 1025; 1016 is not assigned, so
        /// code should not assume the range is contiguous.
        /// </summary>
        public const ushort odbcBase = 1000; /* Base value for ODBC types*/
        public const ushort odbcChar = 1001;
        public const ushort odbcWideChar = 1002;
        public const ushort odbcVarChar = 1003;
        public const ushort odbcWideVarChar = 1004;
        public const ushort odbcLongVarChar = 1005;
        public const ushort odbcWideLongVarChar = 1006;
        public const ushort odbcSmallInt = 1007;
        public const ushort odbcTinyInt = 1008;
        public const ushort odbcInteger = 1009;
        public const ushort odbcBigInt = 1010;
        public const ushort odbcDecimal = 1011;
        public const ushort odbcFloat = 1012;
        public const ushort odbcDouble = 1013;
        public const ushort odbcReal = 1014;
        public const ushort odbcNumeric = 1015;
        public const ushort odbcDate = 1017;
        public const ushort odbcTime = 1018;
        public const ushort odbcTimeStamp = 1019;
        public const ushort odbcBit = 1020;
        public const ushort odbcBinary = 1021;
        public const ushort odbcVarBinary = 1022;
        public const ushort odbcLongVarBinary = 1023;
        public const ushort odbcBlob = 1024;
        public const ushort odbcClob = 1025;

        /// <summary>
        /// Created in Initialize and freed in Finalization; the null check there covers exit
        /// procedures running before this field is assigned.
        /// </summary>
        internal static TODBCConverterManager ODBCConverterManager;
        
        /// <summary>
        /// The order of steps matters: dependent units are initialized first, the exit hook is
        /// registered before any objects exist, and only then are the types and the converter
        /// manager set up.
        /// </summary>
        static ODBCDataTypeMapUni()
        {
            /* constructors of used classes */
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            // RunClassConstructor runs each listed type's static constructor at most once, so
            // CRDataTypeMap and the other units are initialized before InitODBCTypes adds entries
            // to DBTypeInfos.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCCallUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ODBCClassesUni).TypeHandle);
            
            /* finalization of the unit's variables */
            Borland.Delphi.Units.System._AddExitProc(
                new _FinalizeHandler(ODBCDataTypeMapUni.Finalization));
              
            /* initialization of the unit's variables */
            Initialize();
        }
        
        /// <summary>
        /// Each Add call passes a type code from this class, its display name and two boolean
        /// flags; the flags differ by kind of type, as the entries below show.
        /// </summary>
        public static void InitODBCTypes()
        {
            /* with CRDataTypeMap */
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcChar, "Char", true, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcWideChar, "WideChar", true, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcVarChar, "VarChar", true, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcWideVarChar, "WideVarChar", true, false);
			// The long character, binary and large-object types pass false for the first flag,
			// unlike their fixed and variable-length counterparts.
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcLongVarChar, "LongVarChar", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcWideLongVarChar, "WideLongVarChar", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcSmallInt, "SmallInt", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcTinyInt, "TinyInt", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcInteger, "Integer", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcBigInt, "BigInt", false, false);
			// Decimal and Numeric are the only entries that pass true for both flags.
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcDecimal, "Decimal", true, true);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcFloat, "Float", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcDouble, "Double", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcReal, "Real", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcNumeric, "Numeric", true, true);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcDate, "Date", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcTime, "Time", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcTimeStamp, "TimeStamp", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcBit, "Bit", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcBinary, "Binary", true, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcVarBinary, "VarBinary", true, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcLongVarBinary, "LongVarBinary", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcBlob, "Blob", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(ODBCDataTypeMapUni.odbcClob, "Clob", false, false);
        }


        /// <summary>
        /// Runs through the exit procedure registered in the static constructor and releases the
        /// converter manager created by Initialize.
        /// </summary>
        public static void Finalization() /* finalization of initialized objects */
        {
            /* finalization of the unit's variables */
            if (ODBCConverterManager != null)
                ODBCConverterManager.Free();
        }


        public static void Initialize()  /* Start Initialization Section */
        {
            // Types are registered before the converter manager is created, so the type table is
            // already filled when the manager is constructed.
            InitODBCTypes();

            /* Registration of data converters */
            ODBCConverterManager = new TODBCConverterManager();
        }
    }    
}
