/*
 * Declares a public TypeOID field on TPgAttribute, together with a root class-reference that has
 * no parent and builds new attributes through CreateInstance.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgAttribute : Devart.Dac.TAttribute
    {
        /// <summary>
        /// Nothing in this file assigns it; the factory below leaves it as the attribute's
        /// constructor sets it.
        /// </summary>
        public int TypeOID;

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class AttributeFactory : Borland.Delphi.DelphiClassRef
        {
            public static new AttributeFactory Instance;

            public AttributeFactory()
            {
                // Only the type handle is stored; no parent link exists for this reference.
                FInstanceTypeHandle = typeof(TPgAttribute).TypeHandle;
            }

            /// <summary>
            /// Instance is assigned before TPgAttribute's static constructor runs.
            /// </summary>
            static AttributeFactory()
            {
                Instance = new TPgAttribute.AttributeFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgAttribute).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgAttribute();
                return result;
            }
        }
    }
}
