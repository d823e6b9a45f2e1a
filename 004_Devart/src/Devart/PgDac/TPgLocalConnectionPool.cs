using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgConnectionPoolUni")]
    public partial class TPgLocalConnectionPool : Devart.Dac.TCRLocalConnectionPool
    {
        public TPgLocalConnectionPool(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters) : base(Manager, ConnectionParameters)
        {
        }


        #region Class TPgLocalConnectionPool

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class LocalConnectionPoolMeta : Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolClassBase
        {
            public static new LocalConnectionPoolMeta Instance;

            /// <summary>
            /// Class reference for the PostgreSQL local pool, parented to the generic local pool
            /// class.
            /// </summary>
            public LocalConnectionPoolMeta()
            {
                FInstanceTypeHandle = typeof(TPgLocalConnectionPool).TypeHandle;
                FClassParent = Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolClassBase.Instance;
            }
            static LocalConnectionPoolMeta()
            {
                Instance = new LocalConnectionPoolMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgLocalConnectionPool).TypeHandle);
            }
            /// <summary>
            /// Passes the owning manager and the connection parameters unchanged to the new pool.
            /// </summary>
            public override object CreateInstance(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters)
            {
                object result = new TPgLocalConnectionPool(Manager, ConnectionParameters);
                return result;
            }
            
        }

        #endregion

    }
}
