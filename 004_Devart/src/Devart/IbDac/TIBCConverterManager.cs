/*
 * Registers the fetch converters that the TConverterManager base uses for a fixed set of internal
 * type codes, and maps a server SQL type code plus subtype to one of those internal codes through
 * GetDBType. Any pair that GetDBType does not recognise yields 0.
 */
using Borland.Delphi;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.IbDac;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCDataTypeMapUni")]
	public partial class TIBCConverterManager : TConverterManager
	{
		/// <summary>
		/// Each call registers one conversion for a source code. Codes 407 and 408 each get three
		/// registrations, 412 and 413 get two, and 416 and 417 get four.
		/// </summary>
		public TIBCConverterManager()
		{
			AddFetchConverter((ushort)407, -1, -1, -1, -1, (ushort)5);
			AddFetchConverter((ushort)407, -1, -1, -1, -1, (ushort)27, (ushort)5, null, null);
			AddFetchConverter((ushort)407, -1, -1, -1, -1, (ushort)28);
			AddFetchConverter((ushort)408, -1, -1, -1, -1, (ushort)5);
			AddFetchConverter((ushort)408, -1, -1, -1, -1, (ushort)27, (ushort)5, null, null);
			AddFetchConverter((ushort)408, -1, -1, -1, -1, (ushort)28);
			AddFetchConverter((ushort)412, (ushort)1);
			AddFetchConverter((ushort)412, (ushort)25);
			AddFetchConverter((ushort)413, (ushort)1);
			AddFetchConverter((ushort)413, (ushort)25);
			AddFetchConverter((ushort)416, (ushort)14);
			AddFetchConverter((ushort)416, (ushort)30);
			AddFetchConverter((ushort)416, (ushort)1, (ushort)14, null, null);
			AddFetchConverter((ushort)416, (ushort)25, (ushort)30, null, null);
			AddFetchConverter((ushort)417, (ushort)14);
			AddFetchConverter((ushort)417, (ushort)30);
			AddFetchConverter((ushort)417, (ushort)1, (ushort)14, null, null);
			AddFetchConverter((ushort)417, (ushort)25, (ushort)30, null, null);
		}

		/// <summary>
		/// Self is not read. The result depends only on SQLType and SQLSubType. For example,
		/// SQLType 496 gives 403 for subtype 0, 408 for subtype 1, 407 for subtype 2, and 0 for any
		/// other subtype.
		/// </summary>
		[TMethod(4u)]
		public static ushort GetDBType(ConverterManagerClassInfo Self, ushort SQLType, [In] int SQLSubType)
		{
			switch (SQLType)
			{
				case 448:
					if (SQLSubType == 1)
					{
						return 415;
					}
					return 413;
				case 452:
					if (SQLSubType == 1)
					{
						return 414;
					}
					return 412;
				case 480:
					return 406;
				case 482:
					return 405;
				// Types 496, 500 and 580 share subtype results 1→408 and 2→407 and differ only for
				// subtype 0 (403, 402, 404).
				case 496:
					switch (SQLSubType)
					{
						case 0:
							return 403;
						case 1:
							return 408;
						case 2:
							return 407;
					}
					return 0;
				case 500:
					switch (SQLSubType)
					{
						case 0:
							return 402;
						case 1:
							return 408;
						case 2:
							return 407;
					}
					return 0;
				case 510:
					return 411;
				// Types 520 and 550 return the same pair: 417 for subtype 1, 416 otherwise.
				case 520:
					if (SQLSubType == 1)
					{
						return 417;
					}
					return 416;
				case 550:
					if (SQLSubType == 1)
					{
						return 417;
					}
					return 416;
				case 560:
					return 410;
				case 570:
					return 409;
				case 580:
					switch (SQLSubType)
					{
						case 0:
							return 404;
						case 1:
							return 408;
						case 2:
							return 407;
					}
					return 0;
				case 590:
					return 401;
			}
			// Any SQLType not listed falls through to 0, the same value as an unmatched subtype.
			return 0;
		}
	}
}
