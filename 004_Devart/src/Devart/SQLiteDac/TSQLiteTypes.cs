using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.SQLiteDac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteClassesUni")]
    public partial class TSQLiteTypes : System.IDisposable
    {

        #region Class TSQLiteTypes

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SqliteTypesMeta : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// Class reference for TSQLiteTypes; no parent link is set here.
            /// </summary>
            public SqliteTypesMeta()
            {
                FInstanceTypeHandle = typeof(TSQLiteTypes).TypeHandle;
            }
            /// <summary>
            /// Assigns Instance, then runs the TSQLiteTypes static constructor.
            /// </summary>
            static SqliteTypesMeta()
            {
                Instance = new SqliteTypesMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLiteTypes).TypeHandle);
            }
            /// <summary>
            /// The new types object is bound to the given SQLite connection.
            /// </summary>
            public virtual object CreateInstance(TSQLiteConnection Connection)
            {
                object result = new TSQLiteTypes(Connection);
                return result;
            }
            
        }

        #endregion

    }
}
