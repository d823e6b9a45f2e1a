using System.Runtime.CompilerServices;

namespace Devart.UniDac.Units
{
	/// <summary>The unit of the universal SQL monitor: the monitor that universal components report to.</summary>
	public sealed class UniSQLMonitor
	{
		public static TUniSQLMonitor UniMonitor;

		static UniSQLMonitor()
		{
			UniMonitor = null;
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
		}
	}
}
