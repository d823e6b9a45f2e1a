namespace Devart.ODBCDac.Units
{
    /// <summary>Unit ODBCConnectionPoolUni: the one pool manager of the process and its creation lock.</summary>
    public sealed class ODBCConnectionPoolUni
    {
        public static TODBCConnectionPoolManager ConnectionPoolManager;
        public static readonly Borland.Vcl.TCriticalSection LockPoolManagerCreate = new Borland.Vcl.TCriticalSection();
    }
}
