/*
 * Provides TDAParam's class reference under TParam.ParamFactory. Its single Instance records
 * TDAParam's type handle and takes ParamFactory.eiu as parent. It overrides two factories: one for
 * a collection, and one for a parameter list with a TParamType.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Dac
{
    [Borland.Delphi.TUnitName("Devart.Dac.DBAccess")]
    public partial class TDAParam : Borland.Vcl.TParam
    {
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class TDAParamClass : Borland.Vcl.TParam.ParamFactory
        {
            public static TDAParamClass Instance;

            static TDAParamClass()
            {
                Instance = new TDAParamClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDAParam).TypeHandle);
            }

            public TDAParamClass()
            {
                FInstanceTypeHandle = typeof(TDAParam).TypeHandle;
                // The parent comes from the eiu field, not from an Instance field as in most other
                // class references here.
                FClassParent = Borland.Vcl.TParam.ParamFactory.eiu;
            }

            /// <summary>
            /// Because this is an override, a ParamFactory reference that holds this Instance
            /// creates TDAParam objects when it makes parameters for a collection.
            /// </summary>
            public override object CreateInstance(TCollection Collection)
            {
                object result;
                result = new TDAParam(Collection);
                return result;
            }

            public override object CreateInstance(TParams AParams, TParamType AParamType)
            {
                object result;
                result = new TDAParam(AParams, AParamType);
                return result;
            }
        }
    }
}
