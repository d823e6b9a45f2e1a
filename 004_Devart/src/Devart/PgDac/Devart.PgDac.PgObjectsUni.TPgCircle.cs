/*
 * Keeps the shared class-reference for TPgCircle, chained to the geometric reference as its
 * parent, and makes CreateInstance return a new circle on every call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgCircle : TPgGeometric
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class CircleFactory : TPgGeometric.GeometricFactory
        {
            public static new CircleFactory Instance;

            public CircleFactory()
            {
                FInstanceTypeHandle = typeof(TPgCircle).TypeHandle;
                // Accessing GeometricFactory.Instance triggers its static constructor first if
                // needed, and that constructor reads the shared-object Instance in turn.
                FClassParent = TPgGeometric.GeometricFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgCircle's static constructor runs.
            /// </summary>
            static CircleFactory()
            {
                Instance = new TPgCircle.CircleFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgCircle).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Each call returns a separate object typed as object.
                result = new TPgCircle();
                return result;
            }
        }
    }
}
