/*
 * Provides one shared class-reference object that builds TPgBinaryConverter objects and points to
 * the buffer converter's reference as its parent, matching the class inheritance. CreateInstance
 * returns a new converter on every call.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgBinaryConverter : TPgBufferConverter
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class BinaryConverterFactory : TPgBufferConverter.BufferConverterFactory
        {
            /// <summary>
            /// Hides the base Instance, so each reference level keeps its own object.
            /// </summary>
            public static new BinaryConverterFactory Instance;

            public BinaryConverterFactory()
            {
                FInstanceTypeHandle = typeof(TPgBinaryConverter).TypeHandle;
                // Reading the parent's Instance runs its static constructor first if it has not
                // run yet, so the parent already exists when it is stored here.
                FClassParent = TPgBufferConverter.BufferConverterFactory.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgBinaryConverter's static
            /// constructor runs.
            /// </summary>
            static BinaryConverterFactory()
            {
                Instance = new TPgBinaryConverter.BinaryConverterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgBinaryConverter).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgBinaryConverter();
                return result;
            }
        }
    }
}
