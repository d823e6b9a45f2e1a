/*
 * Keeps the shared class-reference for TPgSQLParamDesc, linked to the base parameter-description
 * reference as its parent, and builds new parameter descriptions on demand.
 */
using Borland.Delphi;
using Borland.Delphi.System;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLParamDesc : Devart.Dac.TParamDesc
    {
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class ParamDescFactory : Devart.Dac.TParamDesc.SelfClass
        {
            public static new ParamDescFactory Instance;

            public ParamDescFactory()
            {
                FInstanceTypeHandle = typeof(TPgSQLParamDesc).TypeHandle;
                // Reading SelfClass.Instance runs the base static constructor first if needed, so
                // this link points at a built object.
                FClassParent = Devart.Dac.TParamDesc.SelfClass.Instance;
            }

            /// <summary>
            /// Instance is assigned before TPgSQLParamDesc's static constructor
            /// runs.
            /// </summary>
            static ParamDescFactory()
            {
                Instance = new TPgSQLParamDesc.ParamDescFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLParamDesc).TypeHandle);
            }

            public override object CreateInstance()
            {
                object result = default(object);
                // Returns a fresh TPgSQLParamDesc typed as object; callers cast it to use it.
                result = new TPgSQLParamDesc();
                return result;
            }
        }
    }
}
