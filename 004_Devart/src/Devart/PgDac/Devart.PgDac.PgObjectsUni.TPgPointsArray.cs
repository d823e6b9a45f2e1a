/*
 * Defines the shared class-reference for TPgPointsArray, a middle level of the chain. Its parent
 * is the geometric reference, and the box, segment, path and polygon references take its Instance
 * as their parent. CreateInstance builds a concrete points array.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgPointsArray : TPgGeometric
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class PointsArrayFactory : TPgGeometric.GeometricFactory
        {
            public static new PointsArrayFactory Instance;

            public PointsArrayFactory()
            {
                FInstanceTypeHandle = typeof(TPgPointsArray).TypeHandle;
                // Reading this Instance triggers the geometric static setup, which in turn links
                // to the shared-object reference.
                FClassParent = TPgGeometric.GeometricFactory.Instance;
            }

            /// <summary>
            /// Instance has to be assigned before derived references read it as
            /// their parent.
            /// </summary>
            static PointsArrayFactory()
            {
                Instance = new TPgPointsArray.PointsArrayFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgPointsArray).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgPointsArray();
                return result;
            }
        }
    }
}
