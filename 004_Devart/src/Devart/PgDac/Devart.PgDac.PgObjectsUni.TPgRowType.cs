/*
 * Sets up the shared class-reference for TPgRowType, linked to the shared-object reference as its
 * parent, and builds a new row type on each CreateInstance call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgRowType : Devart.Dac.TObjectType
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class RowTypeFactory : Devart.Dac.TSharedObject.TSharedObjectClass
        {
            public static new RowTypeFactory Instance;

            public RowTypeFactory()
            {
                FInstanceTypeHandle = typeof(TPgRowType).TypeHandle;
                // Accessing the shared-object Instance triggers that class's static constructor
                // first if needed, so the parent exists when it is stored.
                FClassParent = Devart.Dac.TSharedObject.TSharedObjectClass.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgRowType's static constructor runs.
            /// </summary>
            static RowTypeFactory()
            {
                Instance = new TPgRowType.RowTypeFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgRowType).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Uses the parameterless constructor; the result is typed as object.
                result = new TPgRowType();
                return result;
            }
        }
    }
}
