/*
 * Holds the shared class-reference for TPgPoint, parented to the geometric reference like the
 * circle and points-array references. It builds a new point on each CreateInstance call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgPoint : TPgGeometric
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class PointFactory : TPgGeometric.GeometricFactory
        {
            public static new PointFactory Instance;

            public PointFactory()
            {
                FInstanceTypeHandle = typeof(TPgPoint).TypeHandle;
                // Reading GeometricFactory.Instance runs its static constructor first if needed,
                // so the parent is already built.
                FClassParent = TPgGeometric.GeometricFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgPoint's static constructor runs.
            /// </summary>
            static PointFactory()
            {
                Instance = new TPgPoint.PointFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgPoint).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Returns the point typed as object; callers cast it.
                result = new TPgPoint();
                return result;
            }
        }
    }
}
