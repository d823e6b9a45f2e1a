using Borland.Vcl;

namespace Devart.PgDac.Units
{
    /// <summary>
    /// Globals of the PgConnectionPoolUni unit: the shared pool manager and the lock that guards its creation.
    /// </summary>
    public sealed partial class PgConnectionPoolUni
    {
        public static TCriticalSection LockPoolManagerCreate = new TCriticalSection();
        public static TPgConnectionPoolManager ConnectionPoolManager;
    }
}
