/*
 * Provides the factory for TOraConverterManager, a child of the TConverterManager factory, which
 * builds that manager and reports a fixed provider code. The singleton lives in a static Instance
 * field of the derived type, set by the static constructor before the static constructor of
 * TOraConverterManager is forced.
 */
using System;
using Borland.Delphi;
using System.Runtime.InteropServices;


namespace Devart.Odac
{
    [TUnitName("Devart.Odac.OraDataTypeMap")]
    public partial class TOraConverterManager : Devart.Dac.TConverterManager
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new partial class OraConverterManagerFactory : Devart.Dac.TConverterManager.ConverterManagerClass
        {
            public static new OraConverterManagerFactory Instance;
            public OraConverterManagerFactory()
            {
                FInstanceTypeHandle = typeof(TOraConverterManager).TypeHandle;
                // Reads the base factory's Instance at construction time.
                FClassParent = Devart.Dac.TConverterManager.ConverterManagerClass.Instance;
            }

            static OraConverterManagerFactory()
            {
                Instance = new Devart.Odac.TOraConverterManager.OraConverterManagerFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.TOraConverterManager)
                                                                                       .TypeHandle);
            }

            public override object CreateInstance()
            {
                object Result = new TOraConverterManager();
                return Result;
            }

            public override ushort GetDBProvider()
            {
                // Returns the constant 100 on every call, independent of any instance state.
                ushort Result = 100;
                return Result;
            }
        }
    }
}
