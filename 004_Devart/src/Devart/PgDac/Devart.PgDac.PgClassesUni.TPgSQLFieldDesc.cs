/*
 * Keeps one shared class-reference for TPgSQLFieldDesc, whose parent is the base field-description
 * reference, and creates new field descriptions through CreateInstance.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLFieldDesc : Devart.Dac.TCRFieldDesc
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class FieldDescFactory : Devart.Dac.TCRFieldDesc.FieldDescClassBase
        {
            /// <summary>
            /// Hides the base Instance; a base-typed read of Instance returns the base reference,
            /// not this one.
            /// </summary>
            public static new FieldDescFactory Instance;

            public FieldDescFactory()
            {
                FInstanceTypeHandle = typeof(TPgSQLFieldDesc).TypeHandle;
                // Reading the base Instance triggers its static constructor first, so the parent
                // link is set to an existing object.
                FClassParent = Devart.Dac.TCRFieldDesc.FieldDescClassBase.Instance;
            }

            /// <summary>
            /// Instance is set before TPgSQLFieldDesc's static constructor runs.
            /// </summary>
            static FieldDescFactory()
            {
                Instance = new TPgSQLFieldDesc.FieldDescFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLFieldDesc).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgSQLFieldDesc();
                return result;
            }
        }
    }
}
