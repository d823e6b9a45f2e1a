/*
 * Holds the shared class-reference for TPgCursor, chained to the general cursor reference as its
 * parent, and builds new cursors on demand. TPgRefCursor's reference in turn uses this Instance as
 * its parent, so this static setup runs before that one stores it.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgCursor : Devart.Dac.TCRCursor
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class CursorFactory : Devart.Dac.TCRCursor.TCRCursorClass
        {
            public static new CursorFactory Instance;

            public CursorFactory()
            {
                FInstanceTypeHandle = typeof(TPgCursor).TypeHandle;
                // The parent is read from the base cursor reference; accessing it triggers that
                // class's static constructor first.
                FClassParent = Devart.Dac.TCRCursor.TCRCursorClass.Instance;
            }

            /// <summary>
            /// Instance has to exist before derived cursor references read it as their
            /// parent.
            /// </summary>
            static CursorFactory()
            {
                Instance = new TPgCursor.CursorFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgCursor).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgCursor();
                return result;
            }
        }
    }
}
