/*
 * Gives ADS column types fixed numeric codes, registers each code with a display name in the
 * shared CRDataTypeMap.DBTypeInfos table, and owns one TADSConverterManager. The static
 * constructor first forces the class constructors of the units it depends on. It then hooks
 * Finalization into the Delphi finalize list and calls InitializeAdsProvider, which fills the type
 * table before creating the converter manager that Finalization later frees.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac.Units;

namespace Devart.ADSDac.Units
{
	public sealed class ADSDataTypeMapUni
	{
		#region Constants
		
		public const byte adsOffset = 200;
		
		/// <summary>
		/// Each type code below is adsBase plus a small step, from 1201 for Character to 1223 for
		/// Image; 1208, 1210, 1212, 1214 and 1216 are not assigned.
		/// </summary>
		public const ushort adsBase = 1200;
		
		public const ushort adsCharacter = 1201;
		
		public const ushort adsNChar = 1202;
		
		public const ushort adsVarChar = 1203;
		
		public const ushort adsNVarChar = 1204;
		
		public const ushort adsShortInteger = 1207;
		
		public const ushort adsInteger = 1209;
		
		public const ushort adsNumeric = 1211;
		
		public const ushort adsDouble = 1213;
		
		public const ushort adsMoney = 1215;
		
		public const ushort adsDate = 1217;
		
		public const ushort adsTime = 1218;
		
		public const ushort adsTimeStamp = 1219;
		
		public const ushort adsBinary = 1221;
		
		public const ushort adsLogical = 1220;
		
		public const ushort adsVarBinary = 1222;
		
		public const ushort adsImage = 1223;
		
		public const ushort adsMemo = 1205;
		
		public const ushort adsNMemo = 1206;
		
		#endregion

		static ADSDataTypeMapUni()
		{
			// Running these class constructors first makes sure CRDataTypeMap and the other units
			// have set up their static state, such as DBTypeInfos, before InitializeAdsProvider
			// below adds to it.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Db).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataTypeMap).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCCallUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCDataTypeMapUni).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ADSClassesUni).TypeHandle);
			// Registered before initialization, so the converter manager created in
			// InitializeAdsProvider is freed when Delphi unit finalization runs.
			Borland.Delphi.Units.System.AddFinalizeHandler(new _FinalizeHandler(Finalization));
			InitializeAdsProvider();
		}

		#region The class initialization and finalization codes

		public static void InitADSTypes()
		{
			// The third argument is true only for Character, NChar, VarChar, NVarChar, Binary and
			// VarBinary, and false for the numeric, date and time, Logical, Image and memo types;
			// the fourth is false for every entry.
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsCharacter, "Character", true, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsNChar, "NChar", true, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsVarChar, "VarChar", true, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsNVarChar, "NVarChar", true, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsShortInteger, "ShortInteger", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsInteger, "Integer", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsNumeric, "Numeric", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsDouble, "Double", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsMoney, "Money", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsDate, "Date", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsTime, "Time", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsTimeStamp, "TimeStamp", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsLogical, "Logical", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsBinary, "Binary", true, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsVarBinary, "VarBinary", true, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsImage, "Image", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsMemo, "Memo", false, false);
			Devart.Dac.Units.CRDataTypeMap.DBTypeInfos.Add(adsNMemo, "NMemo", false, false);
		}
		
		public static void Finalization()
		{
			try
			{
				ADSConverterManager.Free();
			}
			finally
			{
			}
		}
		
		public static void InitializeAdsProvider()
		{
			InitADSTypes();
			
			// Created after the type table is filled; this field keeps the instance until
			// Finalization frees it.
			ADSConverterManager = new TADSConverterManager();
		}
		#endregion
		
		#region Global variables
		/// <summary>
		/// Shared converter manager, assigned from the static constructor through
		/// InitializeAdsProvider.
		/// </summary>
		internal static TADSConverterManager ADSConverterManager;
		
		#endregion
	}
}
