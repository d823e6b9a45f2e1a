using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgObjectsUni")]
    public partial class TPgAttribute : Devart.Dac.TAttribute
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class AttributeFactory : Devart.Dac.TAttribute.AttributeClass
        {
            /// <summary>
            /// The parent link points at the generic attribute reference, so a PostgreSQL attribute
            /// counts as a TAttribute.
            /// </summary>
            public AttributeFactory()
            {
                FInstanceTypeHandle = typeof(TPgAttribute).TypeHandle;
                FClassParent = Devart.Dac.TAttribute.AttributeClass.DacAttributeSharedInstance;
            }

            /// <summary>
            /// AttributeSharedInstance is assigned before TPgAttribute's static constructor runs.
            /// </summary>
            static AttributeFactory()
            {
                AttributeSharedInstance = new TPgAttribute.AttributeFactory();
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
