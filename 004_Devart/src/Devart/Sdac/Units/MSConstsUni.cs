namespace Devart.Sdac.Units
{
	/// <summary>Unit MSConstsUni: the SQL Server engine's message constants (none is read yet).</summary>
	public sealed class MSConstsUni
	{
	}
}
