/*
 * Keeps a root class-reference for TPgObjectsUtils with no parent link. Its static setup builds
 * the single Instance, and CreateInstance returns a new utilities object on each call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgObjectsUtils
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ObjectsUtilsFactory : Borland.Delphi.DelphiClassRef
        {
            public static new ObjectsUtilsFactory Instance;

            public ObjectsUtilsFactory()
            {
                // Only the type handle is recorded; no parent is assigned.
                FInstanceTypeHandle = typeof(TPgObjectsUtils).TypeHandle;
            }

            /// <summary>
            /// Instance is assigned before TPgObjectsUtils's static constructor
            /// runs.
            /// </summary>
            static ObjectsUtilsFactory()
            {
                Instance = new TPgObjectsUtils.ObjectsUtilsFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgObjectsUtils).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object result = default(object);
                // Uses the parameterless constructor and hands back the object typed as object.
                result = new TPgObjectsUtils();
                return result;
            }
        }
    }
}
