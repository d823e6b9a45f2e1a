/*
 * Declares the PostgreSQL SQL formatter and its metaclass object. The metaclass keeps one shared
 * Instance, takes the base formatter metaclass's _instance as its parent, and creates formatters
 * with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.UniDac.PostgreSQL;

namespace Devart.UniDac.PostgreSQL
{
    [Borland.Delphi.TUnitName("Devart.UniDac.PostgreSQL.PostgreSQLUniProvider")]
    public partial class TPgSqlFormatter : TUniSqlFormatter
    {

        #region Class TPgSqlFormatter

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class SqlFormatterMeta : TUniSqlFormatter.UniSqlFormatterClass
        {
            public static SqlFormatterMeta Instance;
            public SqlFormatterMeta()
            {
                FInstanceTypeHandle = typeof(TPgSqlFormatter).TypeHandle;
                // The parent is read from the base metaclass's _instance field when the static
                // constructor below builds Instance.
                FClassParent = TUniSqlFormatter.UniSqlFormatterClass._instance;
            }
            static SqlFormatterMeta()
            {
                Instance = new SqlFormatterMeta();
                // Forces TPgSqlFormatter's static constructor to run once Instance is assigned.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSqlFormatter).TypeHandle);
            }
            public override object CreateInstance()
            {
                object result = new TPgSqlFormatter();
                return result;
            }
            
        }

        #endregion

    }
}
