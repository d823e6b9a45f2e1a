/*
 * Declares the thread class used for PostgreSQL notifications and its metaclass object. The
 * constructor passes CreateSuspended to the base thread and then calls AfterConstruction. The
 * metaclass creates threads through that same constructor.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLNotificationsThread : Borland.Vcl.TThread
    {
        public TPgSQLNotificationsThread(bool CreateSuspended) : base(CreateSuspended)
        {
            // Called last, after the base thread constructor has run with the suspended flag, so
            // it sees a fully built object.
            AfterConstruction();
        }


        #region Class TPgSQLNotificationsThread

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class NotificationsThreadMeta : Borland.Vcl.TThread.ThreadClassRef
        {
            public static new NotificationsThreadMeta Instance;

            public NotificationsThreadMeta()
            {
                FInstanceTypeHandle = typeof(TPgSQLNotificationsThread).TypeHandle;
                FClassParent = Borland.Vcl.TThread.ThreadClassRef.Instance;
            }
            static NotificationsThreadMeta()
            {
                Instance = new NotificationsThreadMeta();
                // Makes sure the thread class's static constructor has run once Instance is
                // assigned.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLNotificationsThread).TypeHandle);
            }
            public override object CreateInstance(bool CreateSuspended)
            {
                object result = new TPgSQLNotificationsThread(CreateSuspended);
                return result;
            }
            
        }

        #endregion

    }
}
