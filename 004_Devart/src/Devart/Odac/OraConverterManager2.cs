/*
 * Registers type converters with the base TConverterManager and maps SQL type codes to internal
 * type codes. The constructor adds fetch converters first, then on-demand converters, each given a
 * forward and a reverse function. GetDBType is a static lookup in which IsNational picks between
 * two codes for three groups of SQL types, and any unlisted code gives 0.
 */
using Devart.Dac;

namespace Devart.Odac
{
	public partial class OraConverterManager2 : TConverterManager
	{
		public OraConverterManager2()
		{
			// From type, to type
			AddFetchConverter(101, 1);
			AddFetchConverter(101, 25);
			AddFetchConverter(102, 1);
			AddFetchConverter(102, 25);
			AddFetchConverter(103, 1);
			AddFetchConverter(103, 25);
			AddFetchConverter(104, 1);
			AddFetchConverter(104, 25);

			// The three blocks of eight below run the sixth argument through 10, 2, 34, 3, 9, 4,
			// 24 and 11; apart from 10, these are the targets that 115 reaches with NumberToInt8
			// through NumberToInt64. The blocks differ in their second, third and seventh
			// arguments: (1, 4, 3), then (5, 9, 4) after a first entry with 1, then (10, -1, 11).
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

			AddFetchConverter(105, 5);
			AddFetchConverter(105, 12, 5, null, null);

			// The entries up to 52 reach 27 and 28, the codes that 115 converts with NumberToBCD
			// and NumberToFMTBCD.
			AddFetchConverter(105, -1, 14, -1, 4, 27);
			AddFetchConverter(105, 27, 28, null, null);
			AddFetchConverter(105, 28);

			AddFetchConverter(105, 115);

			// The blocks for 109, 110 and 111 share one shape: 7 and 6 go through 8, 8 and 31 are
			// direct, and 109, 110 and 111 take the block's own code as third argument.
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

			// 14 goes through 103 and 30 through 123, which have CopyPtr converters to 14 and 30
			// below.
			AddFetchConverter(113, 14, 103, null, null);
			AddFetchConverter(113, 30, 123, null, null);

			AddFetchConverter(114, 14, 103, null, null);
			AddFetchConverter(114, 30, 123, null, null);

			// On demand converters
			AddOnDemandConverter(102, 1, TDataConverters.MemoToAStr, TDataConverters.AStrToMemo, null, null);
			// Like 103 and 122, 102 pairs 1 with the AStr memo functions, 25 with the WStr ones
			// and 14 with CopyPtr both ways; only 102 also reaches 30.
			AddOnDemandConverter(102, 25, TDataConverters.MemoToWStr, TDataConverters.WStrToMemo, null, null);
			AddOnDemandConverter(102, 14, TDataConverters.CopyPtr, TDataConverters.CopyPtr, null, null);
			AddOnDemandConverter(102, 30, TDataConverters.CopyPtr, TDataConverters.CopyPtr, null, null);

			AddOnDemandConverter(103, 1, TDataConverters.MemoToAStr, TDataConverters.AStrToMemo, null, null);
			AddOnDemandConverter(103, 25, TDataConverters.MemoToWStr, TDataConverters.WStrToMemo, null, null);
			AddOnDemandConverter(103, 14, TDataConverters.CopyPtr, TDataConverters.CopyPtr, null, null);

			AddOnDemandConverter(123, 30, TDataConverters.CopyPtr, TDataConverters.CopyPtr, null, null);

			AddOnDemandConverter(122, 1, TDataConverters.MemoToAStr, TDataConverters.AStrToMemo, null, null);
			AddOnDemandConverter(122, 25, TDataConverters.MemoToWStr, TDataConverters.WStrToMemo, null, null);
			AddOnDemandConverter(122, 14, TDataConverters.CopyPtr, TDataConverters.CopyPtr, null, null);

			AddOnDemandConverter(115, 2, OraDataConverters.NumberToInt8, OraDataConverters.Int8ToNumber, null, null);
			AddOnDemandConverter(115, 34, OraDataConverters.NumberToUInt8, OraDataConverters.UInt8ToNumber, null, null);
			AddOnDemandConverter(115, 3, OraDataConverters.NumberToInt16, OraDataConverters.Int16ToNumber, null, null);
			AddOnDemandConverter(115, 9, OraDataConverters.NumberToUInt16, OraDataConverters.UInt16ToNumber, null, null);
			AddOnDemandConverter(115, 4, OraDataConverters.NumberToInt32, OraDataConverters.Int32ToNumber, null, null);
			AddOnDemandConverter(115, 24, OraDataConverters.NumberToUInt32, OraDataConverters.UInt32ToNumber, null, null);
			AddOnDemandConverter(115, 11, OraDataConverters.NumberToInt64, OraDataConverters.Int64ToNumber, null, null);
			AddOnDemandConverter(115, 5, OraDataConverters.NumberToFloat, OraDataConverters.FloatToNumber, null, null);
			AddOnDemandConverter(115, 12, OraDataConverters.NumberToFloat, OraDataConverters.FloatToNumber, null, null);
			AddOnDemandConverter(115, 27, OraDataConverters.NumberToBCD, OraDataConverters.BCDToNumber, null, null);
			AddOnDemandConverter(115, 28, OraDataConverters.NumberToFMTBCD, OraDataConverters.FMTBCDToNumber, null, null);
			AddOnDemandConverter(115, 1, OraDataConverters.NumberToAStr, OraDataConverters.AStrToNumber, null, null);
			// ExtAStrToNumber and ExtWStrToNumber read a pointer from the source slot and pass it
			// on to AStrToNumber or WStrToNumber.
			AddOnDemandConverter(115, 20, OraDataConverters.NumberToExtAStr, OraDataConverters.ExtAStrToNumber, null, null);
			AddOnDemandConverter(115, 25, OraDataConverters.NumberToWStr, OraDataConverters.WStrToNumber, null, null);
			AddOnDemandConverter(115, 26, OraDataConverters.NumberToExtWStr, OraDataConverters.ExtWStrToNumber, null, null);
		}

		/// <summary>
		/// Example: SQLType 96 gives 103 with IsNational true and 101 otherwise, and 1 and 97 share
		/// a case giving 104 or 102. A code with no case, such as 3, returns 0.
		/// </summary>
		public static ushort GetDBType(OraConverterManagerPrototype Self, ushort SQLType, bool IsNational = false)
		{
			switch ( SQLType ) {
				case 96:
					if ( IsNational )
						return 103;
					else
						return 101;

				case 1:
				case 97:
					if ( IsNational )
						return 104;
					else
						return 102;

				case 112:
					if ( IsNational )
						return 114;
					else
						return 113;

				case 2:
					return 105;

				case 4:
					return 154;

				case 7:
					return 153;

				case 8:
					return 116;

				case 11:
					return 119;

				case 12:
					return 108;

				case 23:
					return 117;

				case 24:
					return 118;

				case 100:
					return 106;

				case 101:
					return 107;

				case 104:
					return 120;

				// SQL type 113 maps to 112, while SQL type 112 maps to 113 or 114, so input and
				// output codes overlap and a result must not be fed back in.
				case 113:
					return 112;

				case 114:
					return 115;

				case 187:
					return 109;

				case 188:
					return 110;

				case 232:
					return 111;

				default:
					return 0;
			}


		}
	}
}
