/*
 * Keeps a root class-reference for TPgSQLNet with no parent link. Its static setup creates the
 * single Instance, and CreateInstance builds a new TPgSQLNet on each call.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgSQLNetUni")]
    public partial class TPgSQLNet : System.IDisposable
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ClassRefHandle : Borland.Delphi.DelphiClassRef
        {
            public static new ClassRefHandle Instance;

            public ClassRefHandle()
            {
                // Only the type handle is stored; no parent reference is assigned.
                FInstanceTypeHandle = typeof(TPgSQLNet).TypeHandle;
            }

            /// <summary>
            /// The shared instance is assigned before RunClassConstructor, so the static setup of
            /// TPgSQLNet can already read Instance.
            /// </summary>
            static ClassRefHandle()
            {
                Instance = new TPgSQLNet.ClassRefHandle();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLNet).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object result = default(object);
                // TPgSQLNet implements IDisposable, so whoever takes the returned object is
                // responsible for disposing it.
                result = new TPgSQLNet();
                return result;
            }
        }
    }
}
