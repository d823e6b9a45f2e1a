/*
 * Supplies the shared class-reference for TPgPath, with the points-array reference as its parent,
 * and builds a new path object on every CreateInstance call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgPath : TPgPointsArray
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class PathFactory : TPgPointsArray.PointsArrayFactory
        {
            public static new PathFactory Instance;

            public PathFactory()
            {
                FInstanceTypeHandle = typeof(TPgPath).TypeHandle;
                // Accessing the parent's Instance first runs the points-array static setup, which
                // itself reads the geometric Instance, so the chain is complete here.
                FClassParent = TPgPointsArray.PointsArrayFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgPath's static constructor runs.
            /// </summary>
            static PathFactory()
            {
                Instance = new TPgPath.PathFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgPath).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Each call yields a distinct object.
                result = new TPgPath();
                return result;
            }
        }
    }
}
