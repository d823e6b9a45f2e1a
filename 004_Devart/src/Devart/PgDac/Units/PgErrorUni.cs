/*
 * Its static constructor runs InitializeErrorUnit, whose body is empty.
 */
namespace Devart.PgDac.Units
{
	public sealed class PgErrorUni
	{
		static PgErrorUni()
		{
			InitializeErrorUnit();
		}
		
		public static void InitializeErrorUnit()
		{
		}
	}
}
