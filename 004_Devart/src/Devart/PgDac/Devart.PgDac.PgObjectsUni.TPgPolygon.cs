/*
 * Keeps the shared class-reference for TPgPolygon, chained to the points-array reference, and
 * returns a new polygon from each CreateInstance call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgPolygon : TPgPointsArray
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class PolygonFactory : TPgPointsArray.PointsArrayFactory
        {
            public static new PolygonFactory Instance;

            public PolygonFactory()
            {
                FInstanceTypeHandle = typeof(TPgPolygon).TypeHandle;
                // The first access to the parent's Instance runs its static constructor, so the
                // parent and its own geometric parent exist before this link is set.
                FClassParent = TPgPointsArray.PointsArrayFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgPolygon's static constructor runs.
            /// </summary>
            static PolygonFactory()
            {
                Instance = new TPgPolygon.PolygonFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgPolygon).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // No object is reused across calls.
                result = new TPgPolygon();
                return result;
            }
        }
    }
}
