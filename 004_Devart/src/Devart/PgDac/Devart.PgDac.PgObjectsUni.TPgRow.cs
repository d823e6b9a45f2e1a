/*
 * Keeps the shared class-reference for TPgRow, parented to the shared-object reference. Its
 * CreateInstance takes a row type and passes it to the new row's constructor.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgRow : Devart.Dac.TDBObject
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class RowFactory : Devart.Dac.TSharedObject.TSharedObjectClass
        {
            public static new RowFactory Instance;

            public RowFactory()
            {
                FInstanceTypeHandle = typeof(TPgRow).TypeHandle;
                // The parent link is the shared-object reference, not a reference for TPgRow's
                // direct base class.
                FClassParent = Devart.Dac.TSharedObject.TSharedObjectClass.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgRow's static constructor runs.
            /// </summary>
            static RowFactory()
            {
                Instance = new TPgRow.RowFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgRow).TypeHandle);
            }

            public virtual object CreateInstance([System.Runtime.InteropServices.DefaultParameterValue(null)] TPgRowType RowType)
            {
                object result = default(object);
                // RowType is passed unchanged; any check on it is left to the TPgRow constructor.
                result = new TPgRow(RowType);
                return result;
            }
        }
    }
}
