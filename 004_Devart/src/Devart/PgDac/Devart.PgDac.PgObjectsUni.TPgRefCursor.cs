/*
 * Provides the shared class-reference for TPgRefCursor, whose parent is the TPgCursor reference,
 * mirroring the class inheritance. It builds new ref cursors on each CreateInstance call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgRefCursor : TPgCursor
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class RefCursorFactory : TPgCursor.CursorFactory
        {
            public static new RefCursorFactory Instance;

            public RefCursorFactory()
            {
                FInstanceTypeHandle = typeof(TPgRefCursor).TypeHandle;
                // Reading the cursor reference's Instance runs its static setup first, which
                // itself links to the general cursor reference.
                FClassParent = TPgCursor.CursorFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgRefCursor's static constructor runs.
            /// </summary>
            static RefCursorFactory()
            {
                Instance = new TPgRefCursor.RefCursorFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgRefCursor).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Each call returns a separate ref cursor typed as object.
                result = new TPgRefCursor();
                return result;
            }
        }
    }
}
