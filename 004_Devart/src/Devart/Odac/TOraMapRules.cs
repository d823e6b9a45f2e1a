/*
 * Oracle data type mapping rules whose nested factory creates TOraMapRules instances and hands out
 * the converter manager kept in the OraDataTypeMap unit. Both static constructors force that
 * unit's class constructor to run before either type is used.
 */
using Borland.Delphi;
using Devart.Dac;

namespace Devart.Odac
{
    [global::Borland.Delphi.TUnitName("Devart.Odac.OraDataTypeMap")]
    public partial class TOraMapRules : TCRMapRules
    {
        public TOraMapRules() : base()
        {
        }

        static TOraMapRules()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraDataTypeMap).TypeHandle);
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class MapRulesClassFactory : TCRMapRules.MapRulesClass
        {
            public static new MapRulesClassFactory Instance;
            public MapRulesClassFactory() : base()
            {
                FInstanceTypeHandle = typeof(TOraMapRules).TypeHandle;
                FClassParent = TCRMapRules.MapRulesClass.Instance;
            }

            /// <summary>
            /// Instance is set before TOraMapRules' static constructor is forced to run.
            /// </summary>
            static MapRulesClassFactory()
            {
                Instance = new MapRulesClassFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraMapRules).TypeHandle);
            }

            /// <summary>
            /// Reads OraDataTypeMap.OraConverterManager on each call instead of keeping its own
            /// copy in the factory.
            /// </summary>
            public override TConverterManager GetConverterManager()
            {
                TConverterManager result = Devart.Odac.Units.OraDataTypeMap.OraConverterManager;
                return result;
            }

            public override object CreateInstance()
            {
                object result = new TOraMapRules();
                return result;
            }
        }
    }
}
