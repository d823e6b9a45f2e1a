/*
 * Supplies the shared class-reference for TPgConverterManager, parented to the base
 * converter-manager reference. It builds new managers and reports a fixed provider code through
 * GetDBProvider.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgDataTypeMapUni")]
    public partial class TPgConverterManager : Devart.Dac.TConverterManager
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ConverterManagerFactory : Devart.Dac.TConverterManager.ConverterManagerClass
        {
            public static new ConverterManagerFactory Instance;

            public ConverterManagerFactory()
            {
                FInstanceTypeHandle = typeof(TPgConverterManager).TypeHandle;
                // Reading the base Instance triggers that class's static setup first.
                FClassParent = Devart.Dac.TConverterManager.ConverterManagerClass.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgConverterManager's static constructor is forced, so
            /// that constructor can already read it.
            /// </summary>
            static ConverterManagerFactory()
            {
                Instance = new TPgConverterManager.ConverterManagerFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgConverterManager).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                result = new TPgConverterManager();
                return result;
            }

            public override ushort GetDBProvider()
            {
                ushort result = default(ushort);
                // The value is constant: every call returns 500, whatever the state of the
                // reference.
                result = 500;
                return result;
            }
        }
    }
}
