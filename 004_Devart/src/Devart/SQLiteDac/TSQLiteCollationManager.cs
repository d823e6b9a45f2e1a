using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitName("Devart.SQLiteDac.LiteCollationUni")]
    public partial class TSQLiteCollationManager : System.IDisposable
    {

        #region Class TSQLiteCollationManager

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class SqliteCollationManagerMeta : Borland.Delphi.DelphiClassRef
        {
            /// <summary>
            /// Class reference for TSQLiteCollationManager; no parent link is set here.
            /// </summary>
            public SqliteCollationManagerMeta()
            {
                FInstanceTypeHandle = typeof(TSQLiteCollationManager).TypeHandle;
            }
            /// <summary>
            /// Sets Instance before forcing TSQLiteCollationManager static initialization.
            /// </summary>
            static SqliteCollationManagerMeta()
            {
                Instance = new SqliteCollationManagerMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQLiteCollationManager).TypeHandle);
            }
            /// <summary>
            /// The manager is created for the given connection.
            /// </summary>
            public virtual object CreateInstance(Devart.Dac.TCRConnection Connection)
            {
                object result = new TSQLiteCollationManager(Connection);
                return result;
            }
            
        }

        #endregion

    }
}
