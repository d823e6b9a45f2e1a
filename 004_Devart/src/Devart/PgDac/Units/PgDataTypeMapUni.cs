/*
 * Registers the PostgreSQL type codes 501–523 in the shared CRDataTypeMap.DBTypeInfos table and
 * owns one TPgConverterManager. The static constructor hooks process exit first, then calls
 * InitializeTypes, which fills the table through InitPgTypes and only afterwards creates the
 * converter manager. Finalization frees that manager when the process exits. Code that reads these
 * registrations depends on this class having been touched, so that its static constructor has run.
 */
using System;
using Devart.Dac.Units;

namespace Devart.PgDac.Units
{
	public sealed class PgDataTypeMapUni
	{
		static PgDataTypeMapUni()
		{
			// Finalization dereferences PgConverterManager, so it relies on InitializeTypes having
			// assigned it; the handler is attached before that call but cannot fire until process
			// exit.
			AppDomain.CurrentDomain.ProcessExit += delegate { Finalization(); };
			InitializeTypes();
		}
		
		#region Init Class vars
		/// <summary>
		/// Each InitializeTypes call assigns a new instance here, and Finalization calls Free on
		/// whichever instance is current.
		/// </summary>
		internal static TPgConverterManager PgConverterManager;
		#endregion
		#region Init Class consts
		public const ushort pgBase = 500;
		
		public const ushort pgBigInt = 501;
		
		public const ushort pgBigSerial = 502;
		
		public const ushort pgBoolean = 505;
		
		public const ushort pgBytea = 506;
		
		public const ushort pgCharacter = 507;
		
		public const ushort pgCharacterVarying = 508;
		
		public const ushort pgDate = 509;
		
		public const ushort pgDoublePrecision = 510;
		
		public const ushort pgInteger = 511;
		
		public const ushort pgMoney = 512;
		
		public const ushort pgNumeric = 513;
		
		public const ushort pgReal = 514;
		
		public const ushort pgSmallint = 515;
		
		public const ushort pgSerial = 516;
		
		public const ushort pgText = 517;
		
		public const ushort pgTime = 518;
		
		public const ushort pgTimeWithTimeZone = 519;
		
		public const ushort pgTimeStamp = 520;
		
		public const ushort pgTimeStampWithTimeZone = 521;
		
		public const ushort pgUUID = 523;
		#endregion
		
		public static void InitPgTypes()
		{
			// Each code is paired with its display name and two flags. Numeric is the only entry
			// with both flags set, and the two character types set only the first flag.
			CRDataTypeMap.DBTypeInfos.Add(pgCharacter, "Character", true, false);
			CRDataTypeMap.DBTypeInfos.Add(pgCharacterVarying, "Character Varying", true, false);
			CRDataTypeMap.DBTypeInfos.Add(pgSmallint, "Smallint", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgInteger, "Integer", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgBigInt, "BigInt", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgSerial, "Serial", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgBigSerial, "BigSerial", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgDoublePrecision, "Double Precision", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgReal, "Real", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgMoney, "Money", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgNumeric, "Numeric", true, true);
			CRDataTypeMap.DBTypeInfos.Add(pgDate, "Date", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgTime, "Time", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgTimeWithTimeZone, "Time With Time Zone", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgTimeStamp, "TimeStamp", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgTimeStampWithTimeZone, "TimeStamp With Time Zone", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgBytea, "Bytea", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgText, "Text", false, false);
			CRDataTypeMap.DBTypeInfos.Add(pgUUID, "UUID", false, false);
		}
		
		public static void Finalization()
		{
			try
			{
				PgConverterManager.Free();
			}
			finally
			{
			}
		}
		
		
		public static void InitializeTypes()
		{
			InitPgTypes();
			PgConverterManager = new TPgConverterManager();
		}
	}
}
