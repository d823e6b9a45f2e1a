namespace Devart.ASEDac.Units
{
    /// <summary>Unit ASEConnectionPoolUni: the one ASE pool manager of the process and its creation lock.</summary>
    public sealed class ASEConnectionPoolUni
    {
        internal static TASEConnectionPoolManager ConnectionPoolManager;
        internal static readonly Borland.Vcl.TCriticalSection LockPoolManagerCreate = new Borland.Vcl.TCriticalSection();
    }
}
