/*
 * Declares the SQLite table-info metaclass object, which TSQLiteCommand's metaclass returns as its
 * table-info class. It keeps one Instance, names the base table-info metaclass as its parent, and
 * creates a table info for each TCRTablesInfo owner passed in.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.SQLiteDac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteClassesUni")]
    public partial class TSQLiteTableInfo : Devart.Dac.TCRTableInfo
    {

        #region Class TSQLiteTableInfo

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SqliteTableInfoMeta : Devart.Dac.TCRTableInfo.TableInfoClassBase
        {
            public static new SqliteTableInfoMeta Instance;
            public SqliteTableInfoMeta()
            {
                FInstanceTypeHandle = typeof(TSQLiteTableInfo).TypeHandle;
                FClassParent = Devart.Dac.TCRTableInfo.TableInfoClassBase.Instance;
            }
            static SqliteTableInfoMeta()
            {
                Instance = new SqliteTableInfoMeta();
                // Runs the table-info class's static constructor right after Instance is created.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLiteTableInfo).TypeHandle);
            }
            public override object CreateInstance(Devart.Dac.TCRTablesInfo Owner)
            {
                object result = new TSQLiteTableInfo(Owner);
                return result;
            }
            
        }

        #endregion

    }
}
