/*
 * Declares network-layer size constants, plus an empty initializer that its static constructor
 * calls.
 */
namespace Devart.PgDac.Units
{
	public sealed class PgSQLNetUni
	{
		static PgSQLNetUni()
		{
			InitializeNetUnit();
		}
		
		
		public const byte OffsetStackDelta = 25;
		
		
		public const uint ReadBufferSize = 65536;
		
		
		public const ushort WriteBufferSize = 8192;
		
		public static void InitializeNetUnit()
		{
		}
	}
}
