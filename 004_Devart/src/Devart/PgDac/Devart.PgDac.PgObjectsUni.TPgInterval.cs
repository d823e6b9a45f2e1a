/*
 * Keeps the shared class-reference for TPgInterval, which derives from the shared-object class
 * directly, so its parent link is the shared-object reference.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgInterval : Devart.Dac.TSharedObject
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class IntervalFactory : Devart.Dac.TSharedObject.TSharedObjectClass
        {
            public static new IntervalFactory Instance;

            public IntervalFactory()
            {
                FInstanceTypeHandle = typeof(TPgInterval).TypeHandle;
                // Reading the base Instance triggers that class's static constructor first if
                // needed, so the link is to a built object.
                FClassParent = Devart.Dac.TSharedObject.TSharedObjectClass.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgInterval's static constructor runs.
            /// </summary>
            static IntervalFactory()
            {
                Instance = new TPgInterval.IntervalFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgInterval).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Each call builds and returns a separate interval typed as object.
                result = new TPgInterval();
                return result;
            }
        }
    }
}
