/*
 * Registers five DBF field types in the shared type information list and creates the DBF converter
 * manager, which an exit procedure frees at shutdown. The static constructor forces the type map
 * and ODBC mapping units to start first, so the shared list exists before any codes are added.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;
using Borland.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.ODBCDac;
using Devart.ODBCDac.Units;

namespace Devart.DBFDac.Units
{
public sealed class DBFDataTypeMapUni
	{
        public const ushort dbfOffset = 500;
        /// <summary>
        /// Type codes are this base plus a small offset: dbfChar is 1500 + 3 = 1503, and dbfLogical
        /// is 1500 + 20 = 1520.
        /// </summary>
        public const ushort dbfBase = 1500;
        public const ushort dbfChar = 1503;
        public const ushort dbfMemo = 1505;
        public const ushort dbfNumeric = 1513;
        public const ushort dbfDate = 1517;
        public const ushort dbfLogical = 1520;
		internal static TDBFConverterManager DBFConverterManager;

        static DBFDataTypeMapUni()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCDataTypeMapUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DBFClassesUni).TypeHandle);
			Borland.Delphi.Units.System._AddExitProc(new _FinalizeHandler(Finalization));
			InitializeDbfMapping();
		}

        public static void InitDBFTypes()
		{
			// Each entry pairs a code with a display name and two flags. Only Char and Numeric
			// pass true in the first flag, and only Numeric passes true in the second.
			CRDataTypeMap.DBTypeInfos.Add(dbfChar, "Char", true, false);
			CRDataTypeMap.DBTypeInfos.Add(dbfMemo, "Memo", false, false);
			CRDataTypeMap.DBTypeInfos.Add(dbfNumeric, "Numeric", true, true);
			CRDataTypeMap.DBTypeInfos.Add(dbfDate, "Date", false, false);
			CRDataTypeMap.DBTypeInfos.Add(dbfLogical, "Logical", false, false);
		}

		public static void Finalization()
		{
			try
			{
				DBFConverterManager.Free();
			}
			finally
			{
			}
		}

		public static void InitializeDbfMapping()
		{
			// Types are added before the converter manager is created.
			InitDBFTypes();
			DBFConverterManager = new TDBFConverterManager();
		}

        class ConverterManagerRef
        {
            TDBFConverterManager TDBFConverterManager;
        }
	}
}
