/*
 * Holds a root class-reference for TPgSQLResultSet that builds each result set for a given
 * protocol object and keeps one shared Instance.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgSQLProtocolUni")]
    public partial class TPgSQLResultSet : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ResultSetFactory : Borland.Delphi.DelphiClassRef
        {
            public static new ResultSetFactory Instance;

            public ResultSetFactory()
            {
                FInstanceTypeHandle = typeof(TPgSQLResultSet).TypeHandle;
            }

            /// <summary>
            /// Instance is assigned before TPgSQLResultSet's static constructor is forced, so that
            /// constructor can already read it.
            /// </summary>
            static ResultSetFactory()
            {
                Instance = new TPgSQLResultSet.ResultSetFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLResultSet).TypeHandle);
            }

            public virtual object CreateInstance(TPgSQLProtocol Protocol)
            {
                object result = default(object);
                // The protocol is passed unchanged, and the returned result set implements
                // IDisposable, so the caller is responsible for disposing it.
                result = new TPgSQLResultSet(Protocol);
                return result;
            }
        }
    }
}
