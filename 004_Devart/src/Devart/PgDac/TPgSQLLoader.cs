/*
 * Declares the PostgreSQL loader's metaclass object. Besides creating loaders, it names the record
 * set and column classes that go with the loader. GetRecordSetClass returns the PostgreSQL record
 * set metaclass, and GetColumnClass returns the loader-column metaclass declared in
 * TPgSQLLoaderColumn.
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
    public partial class TPgSQLLoader : Devart.Dac.TCRLoader
    {

        #region Class TPgSQLLoader

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SqlLoaderMeta : Devart.Dac.TCRLoader.CRLoaderClass
        {
            public static new SqlLoaderMeta Instance;

            public SqlLoaderMeta()
            {
                FInstanceTypeHandle = typeof(TPgSQLLoader).TypeHandle;
                FClassParent = Devart.Dac.TCRLoader.CRLoaderClass._instance;
            }
            static SqlLoaderMeta()
            {
                Instance = new SqlLoaderMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLLoader).TypeHandle);
            }
            protected internal override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass()
            {
                Devart.Dac.TCRRecordSet.RecordSetClass result = Devart.PgDac.TPgSQLRecordSet.PgSQLRecordSetClass.Instance;
                return result;
            }
            public override object CreateInstance()
            {
                object result = new TPgSQLLoader();
                return result;
            }
            public override Devart.Dac.TCRLoaderColumn.CRLoaderColumnClass GetColumnClass()
            {
                // Reading SqlLoaderColumnMeta.Instance first runs that metaclass's static
                // constructor if it has not run yet, which is where Instance is assigned.
                Devart.Dac.TCRLoaderColumn.CRLoaderColumnClass result = Devart.PgDac.TPgSQLLoaderColumn.SqlLoaderColumnMeta.Instance;
                return result;
            }
            
        }

        #endregion

    }
}
