using Borland.Delphi;

namespace Devart.UniDac.Units
{
	/// <summary>
	/// The messages of the universal layer. Callers look them up with LoadResString under the key
	/// "Devart.UniDac.UniConsts:Name", which finds the constant of that name.
	/// </summary>
	public sealed class UniConsts
	{
		public const string SProviderNotDefined = "Provider is not defined";
		public const string SInvalidProviderName = "Invalid provider name: {0}";
		public const string SCyclicConditions = "Cyclic conditions in macros";
	}
}
