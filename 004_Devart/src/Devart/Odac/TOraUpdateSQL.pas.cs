/*
 * An update-SQL component for the Oracle layer. It overrides two factory hooks so that the generic
 * base builds Oracle dataset and SQL objects, returning the TOraDataSet and TOraSQL factory
 * singletons. Its own nested factory creates instances and forces the class constructor to run.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.Odac
{
    [TUnitName("Devart.Odac.Ora")]
    public partial class TOraUpdateSQL : TCustomDAUpdateSQL
    {
        /// <summary>
        /// Gives the base class the TOraDataSet factory singleton, so the datasets it creates
        /// internally are Oracle datasets.
        /// </summary>
        protected internal override TCustomDADataSet.CustomDataSetClassFactory DataSetClass()
        {
            TCustomDADataSet.CustomDataSetClassFactory result = TOraDataSet.OraDataSetClass.Instance;
            return result;
        }

        protected internal override TCustomDASQL.SqlClassId SQLClass()
        {
            // The SQL statements the base class builds come from the TOraSQL factory singleton.
            TCustomDASQL.SqlClassId result = TOraSQL.TOraSQLFactory.Instance;
            return result;
        }

        static TOraUpdateSQL()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }
        public TOraUpdateSQL(Component Owner) : base(Owner)
        {
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class UpdateSqlFactory : TCustomDAUpdateSQL.UpdateSqlFactoryBase
        {
            public static new UpdateSqlFactory Instance;

            public UpdateSqlFactory()
            {
                FInstanceTypeHandle = typeof(TOraUpdateSQL).TypeHandle;
                FClassParent = TCustomDAUpdateSQL.UpdateSqlFactoryBase.Instance;
            }

            /// <summary>
            /// Creates the singleton before forcing TOraUpdateSQL's class constructor, so Instance
            /// is already set while that constructor runs.
            /// </summary>
            static UpdateSqlFactory()
            {
                Instance = new TOraUpdateSQL.UpdateSqlFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TOraUpdateSQL).TypeHandle);
            }

            public override object CreateInstance(Component Owner)
            {
                object result = new TOraUpdateSQL(Owner);
                return result;
            }
        }
    }
}
