/*
 * Registers Oracle data type codes with the shared CRDataTypeMap.DBTypeInfos table and holds an
 * OraConverterManager2 for the program's lifetime. The static constructor first passes
 * Finalization to the Delphi runtime as a finalize handler, then calls InitConverters.
 * InitConverters fills the type table before it constructs the converter manager, and Finalization
 * later frees that manager.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;
using Devart.Dac;

namespace Devart.Odac.Units
{
	//
	// CLASSES, INTERFACES, RECORDS
	//

    public sealed class OraDataTypeMapUni
    {

        //
        // --- CONSTS ---
        //
        public const byte oraBase = 100;

        /// <summary>
        /// Each type code is oraBase plus a running index: oraChar is 100 + 1 = 101, and the codes
        /// run without gaps up to oraURowID at 120.
        /// </summary>
        public const byte oraChar = 101;

        public const byte oraVarchar2 = 102;

        public const byte oraNChar = 103;

        public const byte oraNVarchar2 = 104;

        public const byte oraNumber = 105;

        public const byte oraBinaryFloat = 106;

        public const byte oraBinaryDouble = 107;

        public const byte oraDate = 108;

        public const byte oraTimeStamp = 109;

        public const byte oraTimeStampWithTimeZone = 110;

        public const byte oraTimeStampWithLocalTimeZone = 111;

        public const byte oraBlob = 112;

        public const byte oraClob = 113;

        public const byte oraNClob = 114;

        public const byte oraBFile = 115;

        public const byte oraLong = 116;

        public const byte oraRaw = 117;

        public const byte oraLongRaw = 118;

        public const byte oraRowID = 119;

        public const byte oraURowID = 120;

    	//
    	//  PROPERTIES
    	//

        internal static OraConverterManager2 OraConverterManager;

    	//
		//  MANAGEMENT
		//

        static OraDataTypeMapUni()
        {
            // The handler is registered before InitConverters runs, so Finalization is already in
            // place once the manager exists.
            Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi._FinalizeHandler(Finalization));
            // Runs once, the first time any member of this class is used.
            InitConverters();
        }

    	//
		//  PUBLIC METHODS
		//

        public static void InitOraTypes()
        {
				// In the flags passed here, only Number has both set. Char, Varchar2, NChar,
				// NVarchar2 and Raw set just the first flag, and every other type clears both.
				CRDataTypeMap.DBTypeInfos.Add(oraChar, "Char", true, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraVarchar2, "Varchar2", true, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraNChar, "NChar", true, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraNVarchar2, "NVarchar2", true, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraNumber, "Number", true, true); 
				CRDataTypeMap.DBTypeInfos.Add(oraBinaryFloat, "BinaryFloat", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraBinaryDouble, "BinaryDouble", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraDate, "Date", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraTimeStamp, "TimeStamp", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraTimeStampWithTimeZone, "Time Stamp With Time Zone", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraTimeStampWithLocalTimeZone, "Time Stamp With Local Time Zone", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraBlob, "Blob", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraClob, "Clob", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraNClob, "NClob", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraBFile, "BFile", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraLong, "Long", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraRaw, "Raw", true, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraLongRaw, "LongRaw", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraRowID, "RowID", false, false); 
				CRDataTypeMap.DBTypeInfos.Add(oraURowID, "URowID", false, false); 
		}

        //
        // ---  GC
        //

        public static void Finalization()
		{
			
				// Calls Free on the manager without first checking it for null.
				OraConverterManager.Free();
		}

        //
        // ---  SET INIT
        //

        public static void InitConverters()
		{
			
			InitOraTypes();
			// Created only after every Oracle type code has been added to DBTypeInfos.
			OraConverterManager = new OraConverterManager2();
		}
    }
}
