/*
 * Maps column metadata to numeric type codes and registers fetch conversions for codes in the same
 * range. GetDBType takes a column's SQL type code, flag bits, byte length and charset number and
 * returns one of the codes 201–229, or 0 when the type is not handled; flags and length matter
 * only for some types. The constructor fills the inherited converter table through
 * AddFetchConverter, and its first arguments are codes that GetDBType can return. HasFlag is the
 * bit test GetDBType uses. The static constructor runs MyDataTypeMapUni's class constructor before
 * this class is first used.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Devart.Dac;

namespace Devart.MyDac
{
	[TUnitName("Devart.MyDac.MyDataTypeMapUni")]
	public partial class TMyConverterManager : TConverterManager
	{
		public TMyConverterManager()
		:
			base()
		{
			// Rows come in blocks of seven that share every argument except the sixth, which
			// cycles through 10, 2, 3, 9, 4, 24 and 11. The second and third arguments split one
			// first code into consecutive spans, here 1–8, 9–32 and 33–64, and each span has its
			// own seventh value.
			AddFetchConverter(201, 1, 8, -1, -1, 10, 9, null, null);
			AddFetchConverter(201, 1, 8, -1, -1, 2, 9, null, null);
			AddFetchConverter(201, 1, 8, -1, -1, 3, 9, null, null);
			AddFetchConverter(201, 1, 8, -1, -1, 9, 9, null, null);
			AddFetchConverter(201, 1, 8, -1, -1, 4, 9, null, null);
			AddFetchConverter(201, 1, 8, -1, -1, 24, 9, null, null);
			AddFetchConverter(201, 1, 8, -1, -1, 11, 9, null, null);
			AddFetchConverter(201, 9, 32, -1, -1, 10, 24, null, null);
			AddFetchConverter(201, 9, 32, -1, -1, 2, 24, null, null);
			AddFetchConverter(201, 9, 32, -1, -1, 3, 24, null, null);
			AddFetchConverter(201, 9, 32, -1, -1, 9, 24, null, null);
			AddFetchConverter(201, 9, 32, -1, -1, 4, 24, null, null);
			AddFetchConverter(201, 9, 32, -1, -1, 24, 24, null, null);
			AddFetchConverter(201, 9, 32, -1, -1, 11, 24, null, null);
			AddFetchConverter(201, 33, 64, -1, -1, 10, 11, null, null);
			AddFetchConverter(201, 33, 64, -1, -1, 2, 11, null, null);
			AddFetchConverter(201, 33, 64, -1, -1, 3, 11, null, null);
			AddFetchConverter(201, 33, 64, -1, -1, 9, 11, null, null);
			AddFetchConverter(201, 33, 64, -1, -1, 4, 11, null, null);
			AddFetchConverter(201, 33, 64, -1, -1, 24, 11, null, null);
			AddFetchConverter(201, 33, 64, -1, -1, 11, 11, null, null);
			// For 202 and 203, the upper span has -1 as its third argument, where the bounded
			// spans put their end value (4 or 3).
			AddFetchConverter(202, 1, 4, -1, -1, 10, 2, null, null);
			AddFetchConverter(202, 1, 4, -1, -1, 2, 2, null, null);
			AddFetchConverter(202, 1, 4, -1, -1, 3, 2, null, null);
			AddFetchConverter(202, 1, 4, -1, -1, 9, 2, null, null);
			AddFetchConverter(202, 1, 4, -1, -1, 4, 2, null, null);
			AddFetchConverter(202, 1, 4, -1, -1, 24, 2, null, null);
			AddFetchConverter(202, 1, 4, -1, -1, 11, 2, null, null);
			AddFetchConverter(202, 5, -1, -1, -1, 10, 3, null, null);
			AddFetchConverter(202, 5, -1, -1, -1, 2, 3, null, null);
			AddFetchConverter(202, 5, -1, -1, -1, 3, 3, null, null);
			AddFetchConverter(202, 5, -1, -1, -1, 9, 3, null, null);
			AddFetchConverter(202, 5, -1, -1, -1, 4, 3, null, null);
			AddFetchConverter(202, 5, -1, -1, -1, 24, 3, null, null);
			AddFetchConverter(202, 5, -1, -1, -1, 11, 3, null, null);
			AddFetchConverter(203, 1, 3, -1, -1, 10, 34, null, null);
			AddFetchConverter(203, 1, 3, -1, -1, 2, 34, null, null);
			AddFetchConverter(203, 1, 3, -1, -1, 3, 34, null, null);
			AddFetchConverter(203, 1, 3, -1, -1, 9, 34, null, null);
			AddFetchConverter(203, 1, 3, -1, -1, 4, 34, null, null);
			AddFetchConverter(203, 1, 3, -1, -1, 24, 34, null, null);
			AddFetchConverter(203, 1, 3, -1, -1, 11, 34, null, null);
			AddFetchConverter(203, 4, -1, -1, -1, 10, 9, null, null);
			AddFetchConverter(203, 4, -1, -1, -1, 2, 9, null, null);
			AddFetchConverter(203, 4, -1, -1, -1, 3, 9, null, null);
			AddFetchConverter(203, 4, -1, -1, -1, 9, 9, null, null);
			AddFetchConverter(203, 4, -1, -1, -1, 4, 9, null, null);
			AddFetchConverter(203, 4, -1, -1, -1, 24, 9, null, null);
			AddFetchConverter(203, 4, -1, -1, -1, 11, 9, null, null);
			// The 210 and 211 blocks have only six rows each, because the sixth-argument value 10
			// used by the earlier blocks is left out.
			AddFetchConverter(210, 1, 9, -1, -1, 2, 4, null, null);
			AddFetchConverter(210, 1, 9, -1, -1, 3, 4, null, null);
			AddFetchConverter(210, 1, 9, -1, -1, 9, 4, null, null);
			AddFetchConverter(210, 1, 9, -1, -1, 4, 4, null, null);
			AddFetchConverter(210, 1, 9, -1, -1, 24, 4, null, null);
			AddFetchConverter(210, 1, 9, -1, -1, 11, 4, null, null);
			AddFetchConverter(210, 10, 20, -1, -1, 2, 11, null, null);
			AddFetchConverter(210, 10, 20, -1, -1, 3, 11, null, null);
			AddFetchConverter(210, 10, 20, -1, -1, 9, 11, null, null);
			AddFetchConverter(210, 10, 20, -1, -1, 4, 11, null, null);
			AddFetchConverter(210, 10, 20, -1, -1, 24, 11, null, null);
			AddFetchConverter(210, 10, 20, -1, -1, 11, 11, null, null);
			AddFetchConverter(211, 1, 9, -1, -1, 2, 4, null, null);
			AddFetchConverter(211, 1, 9, -1, -1, 3, 4, null, null);
			AddFetchConverter(211, 1, 9, -1, -1, 9, 4, null, null);
			AddFetchConverter(211, 1, 9, -1, -1, 4, 4, null, null);
			AddFetchConverter(211, 1, 9, -1, -1, 24, 4, null, null);
			AddFetchConverter(211, 1, 9, -1, -1, 11, 4, null, null);
			AddFetchConverter(211, 10, 20, -1, -1, 2, 11, null, null);
			AddFetchConverter(211, 10, 20, -1, -1, 3, 11, null, null);
			AddFetchConverter(211, 10, 20, -1, -1, 9, 11, null, null);
			AddFetchConverter(211, 10, 20, -1, -1, 4, 11, null, null);
			AddFetchConverter(211, 10, 20, -1, -1, 24, 11, null, null);
			AddFetchConverter(211, 10, 20, -1, -1, 11, 11, null, null);
			// Besides its span rows, 211 gets two entries from the two-argument overload, with 28
			// and then 1.
			AddFetchConverter(211, 28);
			AddFetchConverter(211, 1);
			// 214 is the only code whose span rows pass 0 instead of -1 as the fourth and fifth
			// arguments; its spans are 1–4, 5–9, and from 10 with -1 as the end.
			AddFetchConverter(214, 1, 4, 0, 0, 2, 3, null, null);
			AddFetchConverter(214, 1, 4, 0, 0, 3, 3, null, null);
			AddFetchConverter(214, 1, 4, 0, 0, 9, 3, null, null);
			AddFetchConverter(214, 1, 4, 0, 0, 4, 3, null, null);
			AddFetchConverter(214, 1, 4, 0, 0, 24, 3, null, null);
			AddFetchConverter(214, 1, 4, 0, 0, 11, 3, null, null);
			AddFetchConverter(214, 5, 9, 0, 0, 2, 4, null, null);
			AddFetchConverter(214, 5, 9, 0, 0, 3, 4, null, null);
			AddFetchConverter(214, 5, 9, 0, 0, 9, 4, null, null);
			AddFetchConverter(214, 5, 9, 0, 0, 4, 4, null, null);
			AddFetchConverter(214, 5, 9, 0, 0, 24, 4, null, null);
			AddFetchConverter(214, 5, 9, 0, 0, 11, 4, null, null);
			AddFetchConverter(214, 10, -1, 0, 0, 2, 11, null, null);
			AddFetchConverter(214, 10, -1, 0, 0, 3, 11, null, null);
			AddFetchConverter(214, 10, -1, 0, 0, 9, 11, null, null);
			AddFetchConverter(214, 10, -1, 0, 0, 4, 11, null, null);
			AddFetchConverter(214, 10, -1, 0, 0, 24, 11, null, null);
			AddFetchConverter(214, 10, -1, 0, 0, 11, 11, null, null);
			AddFetchConverter(214, 1);
			AddFetchConverter(214, 5);
			AddFetchConverter(214, 27);
			AddFetchConverter(214, 28);
			// From here on, only the two- and four-argument overloads are used: 220 and 221 pair
			// 21 and 22 with 1, while 222 and 223 register 21 and 22 alone.
			AddFetchConverter(220, 21, 1, null, null);
			AddFetchConverter(220, 22, 1, null, null);
			AddFetchConverter(220, 1);
			AddFetchConverter(220, 25);
			AddFetchConverter(221, 21, 1, null, null);
			AddFetchConverter(221, 22, 1, null, null);
			AddFetchConverter(221, 1);
			AddFetchConverter(221, 25);
			AddFetchConverter(222, 21);
			AddFetchConverter(222, 22);
			AddFetchConverter(222, 1);
			AddFetchConverter(222, 25);
			AddFetchConverter(223, 21);
			AddFetchConverter(223, 22);
			AddFetchConverter(223, 1);
			AddFetchConverter(223, 25);
			AddFetchConverter(228, 1);
			AddFetchConverter(228, 25);
			AddFetchConverter(229, 1);
			AddFetchConverter(229, 25);
			// Each of 224–227 gets the same four entries: 14 and 30 on their own, then 1 paired
			// with 14 and 25 paired with 30.
			AddFetchConverter(224, 14);
			AddFetchConverter(224, 30);
			AddFetchConverter(224, 1, 14, null, null);
			AddFetchConverter(224, 25, 30, null, null);
			AddFetchConverter(225, 14);
			AddFetchConverter(225, 30);
			AddFetchConverter(225, 1, 14, null, null);
			AddFetchConverter(225, 25, 30, null, null);
			AddFetchConverter(226, 14);
			AddFetchConverter(226, 30);
			AddFetchConverter(226, 1, 14, null, null);
			AddFetchConverter(226, 25, 30, null, null);
			AddFetchConverter(227, 14);
			AddFetchConverter(227, 30);
			AddFetchConverter(227, 1, 14, null, null);
			AddFetchConverter(227, 25, 30, null, null);
		}

		/// <summary>
		/// The result comes from the switch alone, and flag bits, length and CharsetNr change the
		/// choice only for some type codes. For example, SQLType 8 with Flags 33 has bit 32 set, so
		/// the result is 211; with Flags 1 the result is 210.
		/// </summary>
		[TMethod(4)]
		public static ushort GetDBType(ConverterContext Self, ushort SQLType,
			[In]uint LengthInBytes,
			[In]uint Flags,
			[In]int CharsetNr)
		{
			// The raw flags are wrapped in the holder so HasFlag can test single bits.
			ColumnFlagsHolder columnFlags = default(ColumnFlagsHolder);
			columnFlags.Flags = Flags;
			ushort Result;
			switch (SQLType)
			{
				case 0:
				case 246:
					Result = 214;
					break;
				case 16:
					Result = 201;
					break;
				// For codes 1, 2, 9, 3 and 8, bit 32 picks the odd code of a pair: 202/203,
				// 204/205, 206/207, 208/209 or 210/211.
				case 1:
					if (HasFlag(ref columnFlags, 32))
						Result = 203;
					else
						Result = 202;
					break;
				case 2:
					if (HasFlag(ref columnFlags, 32))
						Result = 205;
					else
						Result = 204;
					break;
				case 9:
					if (HasFlag(ref columnFlags, 32))
						Result = 207;
					else
						Result = 206;
					break;
				case 3:
					if (HasFlag(ref columnFlags, 32))
						Result = 209;
					else
						Result = 208;
					break;
				case 8:
					if (HasFlag(ref columnFlags, 32))
						Result = 211;
					else
						Result = 210;
					break;
				case 4:
					Result = 212;
					break;
				case 5:
					Result = 213;
					break;
				case 7:
					Result = 218;
					break;
				case 10:
				case 14:
					Result = 215;
					break;
				case 11:
					Result = 216;
					break;
				case 12:
					Result = 217;
					break;
				case 13:
					Result = 219;
					break;
				case 15:
				case 253:
					// Both conditions must hold, so bit 128 with CharsetNr 33 still gives 221;
					// only CharsetNr 63 together with bit 128 gives 223.
					if (HasFlag(ref columnFlags, 128) && CharsetNr == 63)
						Result = 223;
					else
						Result = 221;
					break;
				case 254:
					// The tests run in order and the first match wins: bit 128 with charset 63,
					// then bit 256, then bit 2048. Flags 384 (128 plus 256) with charset 33 fail
					// the first test and give 228, while the same flags with charset 63 give 222.
					if (HasFlag(ref columnFlags, 128) && CharsetNr == 63)
						Result = 222;
					else
						if (HasFlag(ref columnFlags, 256))
						Result = 228;
					else
							if (HasFlag(ref columnFlags, 2048))
						Result = 229;
					else
						Result = 220;
					break;
				case 6:
					Result = 221;
					break;
				case 247:
					Result = 228;
					break;
				case 248:
					Result = 229;
					break;
				case 249:
					// Unlike 250–255, code 249 ignores LengthInBytes and always takes the short
					// pair 224/226.
					if (HasFlag(ref columnFlags, 128))
						Result = 224;
					else
						Result = 226;
					break;
				case 250:
				case 251:
				case 252:
				case 255:
					// The boundary is inclusive: LengthInBytes 255 with bit 128 gives 224, and 256
					// gives 225. Without bit 128, the same lengths give 226 and 227.
					if (LengthInBytes <= 255)
					{
						if (HasFlag(ref columnFlags, 128))
							Result = 224;
						else
							Result = 226;
					}
					else
							if (HasFlag(ref columnFlags, 128))
						Result = 225;
					else
						Result = 227;
					break;
				default:
					// Any code not listed, such as 17, returns 0.
					Result = 0;
					break;
			}
			return Result;
		}

		private static bool HasFlag([In]ref ColumnFlagsHolder a, [In]uint Flag)
		{
			// Returns true when any bit of Flag is set in the holder. Every caller passes a single
			// bit; for example, Flags 288 tested with Flag 32 gives true.
			bool Result = (a.Flags & Flag) != (uint)(0);
			return Result;
		}

		static TMyConverterManager()
		{System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.MyDac.Units.MyDataTypeMapUni).TypeHandle);}
	} // class TMyConverterManager
} // namespace Devart.MyDac
