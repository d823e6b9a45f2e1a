/*
 * Provides the shared class-reference for the abstract TPgGeometric, parented to the shared-object
 * reference. The point, circle and points-array references use its Instance as their parent.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public abstract partial class TPgGeometric : Devart.Dac.TSharedObject
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class GeometricFactory : Devart.Dac.TSharedObject.TSharedObjectClass
        {
            public static new GeometricFactory Instance;

            public GeometricFactory()
            {
                FInstanceTypeHandle = typeof(TPgGeometric).TypeHandle;
                FClassParent = Devart.Dac.TSharedObject.TSharedObjectClass.Instance;
            }

            /// <summary>
            /// Instance is stored before TPgGeometric's static constructor is forced, so code
            /// reading it from there finds it set.
            /// </summary>
            static GeometricFactory()
            {
                Instance = new TPgGeometric.GeometricFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgGeometric).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // The true argument lets Activator use a non-public parameterless constructor.
                result = System.Activator.CreateInstance(typeof(TPgGeometric), true);
                return result;
            }
        }
    }
}
