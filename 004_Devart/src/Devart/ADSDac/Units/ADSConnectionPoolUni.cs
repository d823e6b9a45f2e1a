namespace Devart.ADSDac.Units
{
    /// <summary>Unit ADSConnectionPoolUni: the one Advantage pool manager of the process and its creation lock.</summary>
    public sealed class ADSConnectionPoolUni
    {
        internal static TADSConnectionPoolManager ConnectionPoolManager;
        internal static readonly Borland.Vcl.TCriticalSection LockPoolManagerCreate = new Borland.Vcl.TCriticalSection();
    }
}
