/*
 * Declares the PostgreSQL alerter class and the metaclass object that creates it without
 * arguments. The metaclass keeps one shared Instance, names the base alerter metaclass as its
 * parent, and builds a new TPgSQLAlerter on each CreateInstance call.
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
    public partial class TPgSQLAlerter : Devart.Dac.TCRAlerter
    {

        #region Class TPgSQLAlerter

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SqlAlerterMeta : Devart.Dac.TCRAlerter.AlerterClass
        {
            public static new SqlAlerterMeta Instance;

            public SqlAlerterMeta()
            {
                FInstanceTypeHandle = typeof(TPgSQLAlerter).TypeHandle;
                FClassParent = Devart.Dac.TCRAlerter.AlerterClass.Instance;
            }
            static SqlAlerterMeta()
            {
                Instance = new SqlAlerterMeta();
                // Runs the alerter's static constructor right after Instance is created.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLAlerter).TypeHandle);
            }
            public override object CreateInstance()
            {
                object result = new TPgSQLAlerter();
                return result;
            }
            
        }

        #endregion

    }
}
