/*
 * Defines byte codes 101 to 120 for ora column types, registers each with a name and two flags in
 * CRDataTypeMap.DBTypeInfos, and creates one shared TOraConverterManager. The static constructor
 * first forces the class constructors of the units it depends on to run. It then passes
 * Finalization on as a _FinalizeHandler and calls InitializeManager, which fills the type table
 * before it creates the manager. Finalization later frees that manager.
 */
namespace Devart.Odac.Units {
    using System;
    using Borland.Delphi.Classes;
    using Borland.Delphi.Data;
    using Borland.Delphi.Units;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Borland.Delphi.System;
    using Borland.Vcl.Db;
    using Borland.Vcl.Controls;
    using Borland.Vcl.Forms;
    using Borland.Vcl.Graphics;
    using Borland.Vcl.VarUtils;
    using Borland.Vcl.ComCtrls;
    using Borland.Vcl.Buttons;
    using Borland.Vcl.ExtCtrls;
    using Devart.Dac.Units;
    using System.Runtime.CompilerServices;
    
    
    public sealed class OraDataTypeMap {
        
        /// <summary>
        /// oraBase sits one below the first code, so each type code is oraBase plus its position:
        /// for example oraChar is 100 + 1 = 101 and oraURowID is 100 + 20 = 120.
        /// </summary>
        public const byte oraBase = 100;
        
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
        
        /// <summary>
        /// Shared by the whole unit. InitializeManager creates it when the static constructor runs,
        /// and Finalization frees it.
        /// </summary>
        internal static TOraConverterManager OraConverterManager;
        
        static OraDataTypeMap() {
            // Each RunClassConstructor call makes sure that unit's static constructor has already
            // run before InitializeManager below reads its members, such as
            // CRDataTypeMap.DBTypeInfos.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.FMTBcd).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraCall).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
            // Wraps Finalization in a _FinalizeHandler and passes it to
            // System.__na72c6c8fc57917a5275fac75. Finalization frees the manager that the next
            // line creates.
            Borland.Delphi.Units.System.@__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
            InitializeManager();
        }
        
        public static void InitOraTypes() {
            // The codes are written as literals that repeat the oraXxx constants above, so
            // changing a constant means changing the matching line here too. The first flag is
            // true only for Char, Varchar2, NChar, NVarchar2, Number and Raw. The second flag is
            // true only for Number.
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(101, "Char", true, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(102, "Varchar2", true, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(103, "NChar", true, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(104, "NVarchar2", true, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(105, "Number", true, true);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(106, "BinaryFloat", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(107, "BinaryDouble", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(108, "Date", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(109, "TimeStamp", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(110, "Time Stamp With Time Zone", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(111, "Time Stamp With Local Time Zone", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(112, "Blob", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(113, "Clob", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(114, "NClob", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(115, "BFile", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(116, "Long", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(117, "Raw", true, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(118, "LongRaw", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(119, "RowID", false, false);
            Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(120, "URowID", false, false);
        }
        
        /// <summary>
        /// Frees the manager created in InitializeManager. The empty finally block adds no
        /// behaviour beyond the try.
        /// </summary>
        public static void Finalization() {
            try {
                OraConverterManager.Free();
            }
            finally {
            }
        }
        
        /// <summary>
        /// InitOraTypes runs before the manager is constructed, so the type table is already filled
        /// when TOraConverterManager is created.
        /// </summary>
        public static void InitializeManager() {
            InitOraTypes();
            OraConverterManager = new TOraConverterManager();
        }
    }
}
