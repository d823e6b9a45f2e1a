/*
 * Root class-reference for TPgBufferConverter: it sets no parent, keeps one shared Instance, and
 * CreateInstance builds a new converter on each call. TPgBinaryConverter's reference reads this
 * Instance as its parent.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgBufferConverter
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class BufferConverterFactory : Borland.Delphi.DelphiClassRef
        {
            public static new BufferConverterFactory Instance;

            public BufferConverterFactory()
            {
                // Only the type handle is recorded; unlike the derived references, no parent link
                // is assigned here.
                FInstanceTypeHandle = typeof(TPgBufferConverter).TypeHandle;
            }

            /// <summary>
            /// Instance is assigned first, so derived references can read it
            /// as their parent.
            /// </summary>
            static BufferConverterFactory()
            {
                Instance = new TPgBufferConverter.BufferConverterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgBufferConverter).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object result = default(object);
                // Uses the parameterless constructor; each call returns a separate object typed as
                // object, so callers cast it.
                result = new TPgBufferConverter();
                return result;
            }
        }
    }
}
