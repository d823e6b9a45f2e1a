/*
 * Registers converter entries in the inherited TConverterManager table and maps SQL type codes to
 * internal data type codes. The instance constructor adds two kinds of entries. Fetch converters
 * take a source code, a target code and, in many rows, extra numeric arguments. On-demand
 * converters each take a pair of TConvertProcedure delegates. GetDBType is a static lookup that
 * touches no instance state. The static constructor runs the OraDataTypeMap unit's class
 * constructor before this type is used.
 */
using Borland.Delphi;
using Devart.Dac;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.OraDataTypeMap")]
	public partial class TOraConverterManager : Devart.Dac.TConverterManager
	{
		
		#region Constructors
		
		/// <summary>
		/// Every entry goes through the inherited AddFetchConverter and AddOnDemandConverter calls,
		/// so the table is complete once construction returns. Any choice between overlapping rows
		/// is left to the base class.
		/// </summary>
		public TOraConverterManager()
		{
			// Source codes 101 to 104 each get the same two plain rows, to targets 1 and 25, with
			// no extra arguments.
			AddFetchConverter(101, 1);
			AddFetchConverter(101, 25);
			AddFetchConverter(102, 1);
			AddFetchConverter(102, 25);
			AddFetchConverter(103, 1);
			AddFetchConverter(103, 25);
			AddFetchConverter(104, 1);
			AddFetchConverter(104, 25);
			// Source 105 has three groups of eight rows. Each group walks the same eight values in
			// the sixth argument (10, 2, 34, 3, 9, 4, 24, 11). Within a group the third and
			// seventh arguments stay fixed: 4 and 3 here, then 9 and 4, then -1 and 11.
			AddFetchConverter(105, 1, 4, 0, 0, 10, 3, null, null);
			AddFetchConverter(105, 1, 4, 0, 0, 2, 3, null, null);
			AddFetchConverter(105, 1, 4, 0, 0, 34, 3, null, null);
			AddFetchConverter(105, 1, 4, 0, 0, 3, 3, null, null);
			AddFetchConverter(105, 1, 4, 0, 0, 9, 3, null, null);
			AddFetchConverter(105, 1, 4, 0, 0, 4, 3, null, null);
			AddFetchConverter(105, 1, 4, 0, 0, 24, 3, null, null);
			AddFetchConverter(105, 1, 4, 0, 0, 11, 3, null, null);
			AddFetchConverter(105, 1, 9, 0, 0, 10, 4, null, null);
			AddFetchConverter(105, 5, 9, 0, 0, 2, 4, null, null);
			AddFetchConverter(105, 5, 9, 0, 0, 34, 4, null, null);
			AddFetchConverter(105, 5, 9, 0, 0, 3, 4, null, null);
			AddFetchConverter(105, 5, 9, 0, 0, 9, 4, null, null);
			AddFetchConverter(105, 5, 9, 0, 0, 4, 4, null, null);
			AddFetchConverter(105, 5, 9, 0, 0, 24, 4, null, null);
			AddFetchConverter(105, 5, 9, 0, 0, 11, 4, null, null);
			AddFetchConverter(105, 10, -1, 0, 0, 10, 11, null, null);
			AddFetchConverter(105, 10, -1, 0, 0, 2, 11, null, null);
			AddFetchConverter(105, 10, -1, 0, 0, 34, 11, null, null);
			AddFetchConverter(105, 10, -1, 0, 0, 3, 11, null, null);
			AddFetchConverter(105, 10, -1, 0, 0, 9, 11, null, null);
			AddFetchConverter(105, 10, -1, 0, 0, 4, 11, null, null);
			AddFetchConverter(105, 10, -1, 0, 0, 24, 11, null, null);
			AddFetchConverter(105, 10, -1, 0, 0, 11, 11, null, null);
			// The remaining 105 rows use shorter overloads: two arguments, five arguments ending
			// in two nulls, or six integer arguments.
			AddFetchConverter(105, 5);
			AddFetchConverter(105, 12, 5, null, null);
			AddFetchConverter(105, -1, 14, -1, 4, 27);
			AddFetchConverter(105, 27, 28, null, null);
			AddFetchConverter(105, 28);
			AddFetchConverter(105, 115);
			// Sources 109, 110 and 111 repeat one seven-row pattern. In the last three rows of
			// each block the third argument equals the source code, so source 110 with target 109
			// passes 110.
			AddFetchConverter(109, 7, 8, null, null);
			AddFetchConverter(109, 6, 8, null, null);
			AddFetchConverter(109, 8);
			AddFetchConverter(109, 31);
			AddFetchConverter(109, 109, 109, null, null);
			AddFetchConverter(109, 110, 109, null, null);
			AddFetchConverter(109, 111, 109, null, null);
			AddFetchConverter(110, 7, 8, null, null);
			AddFetchConverter(110, 6, 8, null, null);
			AddFetchConverter(110, 8);
			AddFetchConverter(110, 31);
			AddFetchConverter(110, 109, 110, null, null);
			AddFetchConverter(110, 110, 110, null, null);
			AddFetchConverter(110, 111, 110, null, null);
			AddFetchConverter(111, 7, 8, null, null);
			AddFetchConverter(111, 6, 8, null, null);
			AddFetchConverter(111, 8);
			AddFetchConverter(111, 31);
			AddFetchConverter(111, 109, 111, null, null);
			AddFetchConverter(111, 110, 111, null, null);
			AddFetchConverter(111, 111, 111, null, null);
			// Sources 113 and 114 register identical pairs of rows, to targets 14 and 30.
			AddFetchConverter(113, 14, 103, null, null);
			AddFetchConverter(113, 30, 123, null, null);
			AddFetchConverter(114, 14, 103, null, null);
			AddFetchConverter(114, 30, 123, null, null);
			// Each on-demand entry passes two delegates of the same TConvertProcedure type. Most
			// pair a method with its counterpart, such as MemoToAStr with AStrToMemo. The CopyPtr
			// rows pass the same method twice.
			AddOnDemandConverter(102, 1, new TConvertProcedure(Devart.Dac.TDataConverters.MemoToAStr), new TConvertProcedure(Devart.Dac.TDataConverters.AStrToMemo), null, null);
			AddOnDemandConverter(102, 25, new TConvertProcedure(Devart.Dac.TDataConverters.MemoToWStr), new TConvertProcedure(Devart.Dac.TDataConverters.WStrToMemo), null, null);
			AddOnDemandConverter(102, 14, new TConvertProcedure(Devart.Dac.TDataConverters.CopyPtr), new TConvertProcedure(Devart.Dac.TDataConverters.CopyPtr), null, null);
			AddOnDemandConverter(102, 30, new TConvertProcedure(Devart.Dac.TDataConverters.CopyPtr), new TConvertProcedure(Devart.Dac.TDataConverters.CopyPtr), null, null);
			AddOnDemandConverter(103, 1, new TConvertProcedure(Devart.Dac.TDataConverters.MemoToAStr), new TConvertProcedure(Devart.Dac.TDataConverters.AStrToMemo), null, null);
			AddOnDemandConverter(103, 25, new TConvertProcedure(Devart.Dac.TDataConverters.MemoToWStr), new TConvertProcedure(Devart.Dac.TDataConverters.WStrToMemo), null, null);
			AddOnDemandConverter(103, 14, new TConvertProcedure(Devart.Dac.TDataConverters.CopyPtr), new TConvertProcedure(Devart.Dac.TDataConverters.CopyPtr), null, null);
			AddOnDemandConverter(123, 30, new TConvertProcedure(Devart.Dac.TDataConverters.CopyPtr), new TConvertProcedure(Devart.Dac.TDataConverters.CopyPtr), null, null);
			AddOnDemandConverter(122, 1, new TConvertProcedure(Devart.Dac.TDataConverters.MemoToAStr), new TConvertProcedure(Devart.Dac.TDataConverters.AStrToMemo), null, null);
			AddOnDemandConverter(122, 25, new TConvertProcedure(Devart.Dac.TDataConverters.MemoToWStr), new TConvertProcedure(Devart.Dac.TDataConverters.WStrToMemo), null, null);
			AddOnDemandConverter(122, 14, new TConvertProcedure(Devart.Dac.TDataConverters.CopyPtr), new TConvertProcedure(Devart.Dac.TDataConverters.CopyPtr), null, null);
			// Source 115 takes fifteen on-demand entries, all built from TOraDataConverters rather
			// than the shared TDataConverters. Targets 5 and 12 reuse the same NumberToFloat and
			// FloatToNumber pair.
			AddOnDemandConverter(115, 2, new TConvertProcedure(TOraDataConverters.NumberToInt8), new TConvertProcedure(TOraDataConverters.Int8ToNumber), null, null);
			AddOnDemandConverter(115, 34, new TConvertProcedure(TOraDataConverters.NumberToUInt8), new TConvertProcedure(TOraDataConverters.UInt8ToNumber), null, null);
			AddOnDemandConverter(115, 3, new TConvertProcedure(TOraDataConverters.NumberToInt16), new TConvertProcedure(TOraDataConverters.Int16ToNumber), null, null);
			AddOnDemandConverter(115, 9, new TConvertProcedure(TOraDataConverters.NumberToUInt16), new TConvertProcedure(TOraDataConverters.UInt16ToNumber), null, null);
			AddOnDemandConverter(115, 4, new TConvertProcedure(TOraDataConverters.NumberToInt32), new TConvertProcedure(TOraDataConverters.Int32ToNumber), null, null);
			AddOnDemandConverter(115, 24, new TConvertProcedure(TOraDataConverters.NumberToUInt32), new TConvertProcedure(TOraDataConverters.UInt32ToNumber), null, null);
			AddOnDemandConverter(115, 11, new TConvertProcedure(TOraDataConverters.NumberToInt64), new TConvertProcedure(TOraDataConverters.Int64ToNumber), null, null);
			AddOnDemandConverter(115, 5, new TConvertProcedure(TOraDataConverters.NumberToFloat), new TConvertProcedure(TOraDataConverters.FloatToNumber), null, null);
			AddOnDemandConverter(115, 12, new TConvertProcedure(TOraDataConverters.NumberToFloat), new TConvertProcedure(TOraDataConverters.FloatToNumber), null, null);
			AddOnDemandConverter(115, 27, new TConvertProcedure(TOraDataConverters.NumberToBCD), new TConvertProcedure(TOraDataConverters.BCDToNumber), null, null);
			AddOnDemandConverter(115, 28, new TConvertProcedure(TOraDataConverters.NumberToFMTBCD), new TConvertProcedure(TOraDataConverters.FMTBCDToNumber), null, null);
			AddOnDemandConverter(115, 1, new TConvertProcedure(TOraDataConverters.NumberToAStr), new TConvertProcedure(TOraDataConverters.AStrToNumber), null, null);
			AddOnDemandConverter(115, 20, new TConvertProcedure(TOraDataConverters.NumberToExtAStr), new TConvertProcedure(TOraDataConverters.ExtAStrToNumber), null, null);
			AddOnDemandConverter(115, 25, new TConvertProcedure(TOraDataConverters.NumberToWStr), new TConvertProcedure(TOraDataConverters.WStrToNumber), null, null);
			AddOnDemandConverter(115, 26, new TConvertProcedure(TOraDataConverters.NumberToExtWStr), new TConvertProcedure(TOraDataConverters.ExtWStrToNumber), null, null);
		}

		/// <summary>
		/// Maps a SQL type code to an internal code with a single switch. IsNational changes the
		/// result only for codes 1 and 97, 96, and 112. For example, 96 gives 103 when IsNational
		/// is true and 101 otherwise, while 113 gives 112 either way.
		/// </summary>
		public static ushort GetDBType(OraConverterManagerFactory Self, ushort SQLType, [Optional]
		[DefaultParameterValue(false)]
		bool IsNational)
		{
			ushort __result;
			switch (SQLType)
			{
				case 1:
				case 97:
					__result = IsNational ? (ushort)104 : (ushort)102;
					break;
				case 2:
					__result = 105;
					break;
				case 4:
					__result = 154;
					break;
				case 7:
					__result = 153;
					break;
				case 8:
					__result = 116;
					break;
				case 11:
					__result = 119;
					break;
				case 12:
					__result = 108;
					break;
				case 23:
					__result = 117;
					break;
				case 24:
					__result = 118;
					break;
				case 96:
					__result = IsNational ? (ushort)103 : (ushort)101;
					break;
				case 100:
					__result = 106;
					break;
				case 101:
					__result = 107;
					break;
				case 104:
					__result = 120;
					break;
				case 112:
					__result = IsNational ? (ushort)114 : (ushort)113;
					break;
				case 113:
					__result = 112;
					break;
				case 114:
					__result = 115;
					break;
				case 187:
					__result = 109;
					break;
				case 188:
					__result = 110;
					break;
				case 232:
					__result = 111;
					break;
				// No listed case returns 0, so a result of 0 means the SQL type code is not in the
				// table.
				default:
					__result = 0;
					break;
			}
			return __result;
		}
		
		#endregion
		
		#region Class Methods
				
		/// <summary>
		/// RunClassConstructor makes the OraDataTypeMap unit finish its static initialisation
		/// before any static member here is used. The runtime runs that initializer at most once,
		/// however often this is called.
		/// </summary>
		static TOraConverterManager()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraDataTypeMap).TypeHandle);
		}
		
		#endregion
	}
}
