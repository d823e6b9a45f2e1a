/*
 * Declares the PostgreSQL loader column class and its metaclass object, which TPgSQLLoader's
 * metaclass returns as its column class. The metaclass keeps one Instance, links to the base
 * loader-column metaclass as its parent, and creates columns with no arguments.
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
    public partial class TPgSQLLoaderColumn : Devart.Dac.TCRLoaderColumn
    {

        #region Class TPgSQLLoaderColumn

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SqlLoaderColumnMeta : Devart.Dac.TCRLoaderColumn.CRLoaderColumnClass
        {
            public static new SqlLoaderColumnMeta Instance;

            public SqlLoaderColumnMeta()
            {
                FInstanceTypeHandle = typeof(TPgSQLLoaderColumn).TypeHandle;
                FClassParent = Devart.Dac.TCRLoaderColumn.CRLoaderColumnClass._instance;
            }
            static SqlLoaderColumnMeta()
            {
                Instance = new SqlLoaderColumnMeta();
                // Forces the column class's static constructor to run once the metaclass Instance
                // is set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLLoaderColumn).TypeHandle);
            }
            public override object CreateInstance()
            {
                object result = new TPgSQLLoaderColumn();
                return result;
            }
            
        }

        #endregion

    }
}
