/*
 * Registers PostgreSQL-specific fetch converters and translates server SQL type codes into the
 * library's DB type codes. The instance constructor fills the converter table through inherited
 * AddFetchConverter calls, one group per DB type code. GetDBType is a static lookup whose results
 * include the DB type codes the constructor registers, such as 1700 giving 513. The static
 * constructor makes sure the PgDataTypeMapUni unit is initialised before this class is used.
 */
using Borland.Delphi;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.PgDac
{
	[TUnitName("Devart.PgDac.PgDataTypeMapUni")]
	public partial class TPgConverterManager : TConverterManager
	{
		/// <summary>
		/// Registrations are grouped by their first argument, a DB type code that GetDBType can
		/// also return. Within a group, two-argument calls stand alone, and five-argument calls
		/// pair a second code with a third code.
		/// </summary>
		public TPgConverterManager()
		{
			this.AddFetchConverter(507, 1);
			this.AddFetchConverter(507, 25);
			this.AddFetchConverter(508, 1);
			this.AddFetchConverter(508, 25);
			// The third argument of each pairing repeats a plain registration in the same group:
			// 517 pairs 1 with 14 and 25 with 30, which are both registered alone just above.
			this.AddFetchConverter(517, 14);
			this.AddFetchConverter(517, 30);
			this.AddFetchConverter(517, 1, 14, null, null);
			this.AddFetchConverter(517, 25, 30, null, null);
			this.AddFetchConverter(506, 14);
			this.AddFetchConverter(506, 30);
			this.AddFetchConverter(506, 1, 14, null, null);
			this.AddFetchConverter(506, 25, 30, null, null);
			// The 513 block has three bands on the second and third arguments: 1..4, 5..9 and
			// 10..-1. Each band pairs the same seven codes (2, 34, 3, 9, 4, 24, 11) with its own
			// result code, 3, 4 and 11 respectively.
			this.AddFetchConverter(513, 1, 4, 0, 0, 2, 3, null, null);
			this.AddFetchConverter(513, 1, 4, 0, 0, 34, 3, null, null);
			this.AddFetchConverter(513, 1, 4, 0, 0, 3, 3, null, null);
			this.AddFetchConverter(513, 1, 4, 0, 0, 9, 3, null, null);
			this.AddFetchConverter(513, 1, 4, 0, 0, 4, 3, null, null);
			this.AddFetchConverter(513, 1, 4, 0, 0, 24, 3, null, null);
			this.AddFetchConverter(513, 1, 4, 0, 0, 11, 3, null, null);
			this.AddFetchConverter(513, 5, 9, 0, 0, 2, 4, null, null);
			this.AddFetchConverter(513, 5, 9, 0, 0, 34, 4, null, null);
			this.AddFetchConverter(513, 5, 9, 0, 0, 3, 4, null, null);
			this.AddFetchConverter(513, 5, 9, 0, 0, 9, 4, null, null);
			this.AddFetchConverter(513, 5, 9, 0, 0, 4, 4, null, null);
			this.AddFetchConverter(513, 5, 9, 0, 0, 24, 4, null, null);
			this.AddFetchConverter(513, 5, 9, 0, 0, 11, 4, null, null);
			this.AddFetchConverter(513, 10, -1, 0, 0, 2, 11, null, null);
			this.AddFetchConverter(513, 10, -1, 0, 0, 34, 11, null, null);
			this.AddFetchConverter(513, 10, -1, 0, 0, 3, 11, null, null);
			this.AddFetchConverter(513, 10, -1, 0, 0, 9, 11, null, null);
			this.AddFetchConverter(513, 10, -1, 0, 0, 4, 11, null, null);
			this.AddFetchConverter(513, 10, -1, 0, 0, 24, 11, null, null);
			this.AddFetchConverter(513, 10, -1, 0, 0, 11, 11, null, null);
			// These plain 513 registrations come after the banded ones and carry no band
			// arguments.
			this.AddFetchConverter(513, 5);
			this.AddFetchConverter(513, 27);
			this.AddFetchConverter(513, 28);
			// The groups from 509 to 521 all pair 8 and 31 with the group's base code. For
			// example, 520 maps 7, 6 and 31 onto 8, and it also maps 113 onto 111.
			this.AddFetchConverter(509, 6);
			this.AddFetchConverter(509, 8, 6, null, null);
			this.AddFetchConverter(509, 31, 6, null, null);
			this.AddFetchConverter(509, 109);
			this.AddFetchConverter(518, 7);
			this.AddFetchConverter(518, 8, 7, null, null);
			this.AddFetchConverter(518, 31, 7, null, null);
			this.AddFetchConverter(518, 110);
			this.AddFetchConverter(518, 114, 110, null, null);
			this.AddFetchConverter(519, 7);
			this.AddFetchConverter(519, 8, 7, null, null);
			this.AddFetchConverter(519, 31, 7, null, null);
			this.AddFetchConverter(519, 114);
			this.AddFetchConverter(519, 110, 114, null, null);
			this.AddFetchConverter(520, 7, 8, null, null);
			this.AddFetchConverter(520, 6, 8, null, null);
			this.AddFetchConverter(520, 8);
			this.AddFetchConverter(520, 31, 8, null, null);
			this.AddFetchConverter(520, 111);
			this.AddFetchConverter(520, 113, 111, null, null);
			this.AddFetchConverter(521, 7, 8, null, null);
			this.AddFetchConverter(521, 6, 8, null, null);
			this.AddFetchConverter(521, 8);
			this.AddFetchConverter(521, 31, 8, null, null);
			this.AddFetchConverter(521, 113);
			this.AddFetchConverter(521, 111, 113, null, null);
		}
		
		/// <summary>
		/// Maps a server type code to a DB type code through a fixed switch and never reads Self.
		/// For example, SQLType 1083 returns 518 and SQLType 25 returns 517.
		/// </summary>
		[TMethod(4)]
		public static ushort GetDBType(TPgConverterManager.ConverterManagerFactory Self, ushort SQLType)
		{
			ushort result;
			switch (SQLType)
			{
				case 16:
					result = 505;
					break;
				case 17:
					result = 506;
					break;
				case 20:
					result = 501;
					break;
				case 21:
					result = 515;
					break;
				case 23:
					result = 511;
					break;
				case 25:
					result = 517;
					break;
				case 600:
					result = 562;
					break;
				case 601:
					result = 559;
					break;
				case 602:
					result = 561;
					break;
				case 603:
					result = 553;
					break;
				case 604:
					result = 563;
					break;
				case 628:
					result = 558;
					break;
				case 650:
					result = 554;
					break;
				case 700:
					result = 514;
					break;
				case 701:
					result = 510;
					break;
				case 718:
					result = 555;
					break;
				case 790:
					result = 512;
					break;
				case 1042:
					result = 507;
					break;
				case 1043:
					result = 508;
					break;
				case 1082:
					result = 509;
					break;
				case 1083:
					result = 518;
					break;
				case 1114:
					result = 520;
					break;
				case 1184:
					result = 521;
					break;
				case 1186:
					result = 557;
					break;
				case 1266:
					result = 519;
					break;
				case 1560:
					result = 551;
					break;
				case 1562:
					result = 552;
					break;
				case 1700:
					result = 513;
					break;
				case 2950:
					result = 523;
					break;
				default:
					// Any code that is not listed returns 0, so callers can detect an unmapped
					// type.
					result = 0;
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Forces the PgDataTypeMapUni type initializer to run before this class's members are
		/// used.
		/// </summary>
		static TPgConverterManager()
		{
			RuntimeHelpers.RunClassConstructor(typeof (Devart.PgDac.Units.PgDataTypeMapUni).TypeHandle);
		}
	}
}
