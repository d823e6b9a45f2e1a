/*
 * Provides the shared class-reference for TPgLSeg. Like the box, path and polygon references, it
 * takes the points-array reference as its parent, and it builds a new segment on each call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgLSeg : TPgPointsArray
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class LSegFactory : TPgPointsArray.PointsArrayFactory
        {
            /// <summary>
            /// Hides the inherited Instance; this level keeps its own object.
            /// </summary>
            public static new LSegFactory Instance;

            public LSegFactory()
            {
                FInstanceTypeHandle = typeof(TPgLSeg).TypeHandle;
                // The first read of PointsArrayFactory.Instance runs its static setup, which also
                // links it to the geometric reference.
                FClassParent = TPgPointsArray.PointsArrayFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgLSeg's static constructor runs.
            /// </summary>
            static LSegFactory()
            {
                Instance = new TPgLSeg.LSegFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgLSeg).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgLSeg();
                return result;
            }
        }
    }
}
