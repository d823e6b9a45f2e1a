/*
 * Supplies the ODBC-specific local pool for each set of connection parameters the base manager
 * asks for. Clear empties the shared manager held by ODBCConnectionPoolUni when one has been
 * created.
 */
using Borland.Vcl;
using Devart.Dac;
using Devart.ODBCDac.Units;

namespace Devart.ODBCDac
{
    public partial class TODBCConnectionPoolManager : TCRConnectionPoolManager
    {
        protected internal override TCRConnectionPool CreateCRConnectionPool(TCRConnectionParameters ConnectionParameters)
        {
            TCRConnectionPool Result = new TODBCLocalConnectionPool(this, ConnectionParameters);
            return Result;
        }

        public static void Clear()
        {
            // With no shared manager, Clear does nothing.
            if (ODBCConnectionPoolUni.ConnectionPoolManager != null)
                ODBCConnectionPoolUni.ConnectionPoolManager.InternalClear();
        }

        public TODBCConnectionPoolManager() : base()
        {
        }

    }
}
