/*
 * Keeps the shared class-reference for TPgBox, whose parent is the points-array reference,
 * matching TPgBox's base class. It builds a new box on each CreateInstance call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgBox : TPgPointsArray
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class BoxFactory : TPgPointsArray.PointsArrayFactory
        {
            public static new BoxFactory Instance;

            public BoxFactory()
            {
                FInstanceTypeHandle = typeof(TPgBox).TypeHandle;
                // Reading the points-array Instance runs that reference's static setup first,
                // which in turn reads the geometric Instance, so the whole parent chain is built
                // before this link is stored.
                FClassParent = TPgPointsArray.PointsArrayFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgBox's static constructor runs.
            /// </summary>
            static BoxFactory()
            {
                Instance = new TPgBox.BoxFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgBox).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgBox();
                return result;
            }
        }
    }
}
