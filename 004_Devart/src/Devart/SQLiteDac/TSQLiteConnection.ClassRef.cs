/*
 * Declares the SQLite connection's metaclass object: it keeps one Instance, links to the base
 * connection metaclass as its parent, and creates connections with no arguments.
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
    public partial class TSQLiteConnection : Devart.Dac.TCRConnection
    {

        #region Class TSQLiteConnection

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SqliteConnectionMeta : Devart.Dac.TCRConnection.ConnectionClass
        {
            public static new SqliteConnectionMeta Instance;
            public SqliteConnectionMeta()
            {
                FInstanceTypeHandle = typeof(TSQLiteConnection).TypeHandle;
                FClassParent = Devart.Dac.TCRConnection.ConnectionClass.Instance;
            }
            static SqliteConnectionMeta()
            {
                Instance = new SqliteConnectionMeta();
                // Forces TSQLiteConnection's static constructor to run once Instance is assigned,
                // so the class is initialized before the metaclass hands out connections.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLiteConnection).TypeHandle);
            }
            public override object CreateInstance()
            {
                object result = new TSQLiteConnection();
                return result;
            }
            
        }

        #endregion

    }
}
