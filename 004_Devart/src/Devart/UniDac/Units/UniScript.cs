using System.Runtime.CompilerServices;

namespace Devart.UniDac.Units
{
	/// <summary>The unit of the universal script component; it starts the units the script uses.</summary>
	public sealed class UniScript
	{
		static UniScript()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Uni).TypeHandle);
		}
	}
}
