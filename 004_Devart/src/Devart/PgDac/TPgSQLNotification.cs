/*
 * Declares the metaclass object for PostgreSQL notifications, which keeps one shared Instance and
 * creates a notification with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLNotification
    {

        #region Class TPgSQLNotification

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class NotificationMeta : Borland.Delphi.DelphiClassRef
        {
            public static new NotificationMeta Instance;

            public NotificationMeta()
            {
                // Only the type handle is recorded; unlike the metaclasses built on a framework
                // factory, no parent metaclass is assigned.
                FInstanceTypeHandle = typeof(TPgSQLNotification).TypeHandle;
            }
            static NotificationMeta()
            {
                Instance = new NotificationMeta();
                // Runs TPgSQLNotification's static constructor once Instance exists.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLNotification).TypeHandle);
            }
            public virtual object CreateInstance()
            {
                object result = new TPgSQLNotification();
                return result;
            }
            
        }

        #endregion

    }
}
