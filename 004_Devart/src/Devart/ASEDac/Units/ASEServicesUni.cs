using System.Runtime.CompilerServices;

namespace Devart.ASEDac.Units
{
/// <summary>
/// The unit of the ASE dataset services (ASEDac/ASEServicesUni.cs). Its static constructor only
/// brings up the units those services rest on.
/// </summary>
public sealed class ASEServicesUni
	{
		static ASEServicesUni()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ODBCDac.Units.ODBCServicesUni).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.ASEDac.Units.ASEClassesUni).TypeHandle);
		}
	}
}
