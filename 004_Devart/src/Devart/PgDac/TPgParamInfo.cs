/*
 * Declares the PostgreSQL parameter info item, a collection item whose constructor hands its
 * collection to the base class, and its metaclass object. The metaclass holds one Instance, links
 * to the base parameter-info factory as its parent, and creates items for a given collection.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TPgParamInfo : Devart.Dac.TDAParamInfo
    {
        public TPgParamInfo(Borland.Vcl.TCollection Collection) : base(Collection)
        {
        }


        #region Class TPgParamInfo

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ParamInfoMeta : Devart.Dac.TDAParamInfo.ParamInfoFactory
        {
            public static new ParamInfoMeta Instance;

            public ParamInfoMeta()
            {
                FInstanceTypeHandle = typeof(TPgParamInfo).TypeHandle;
                FClassParent = Devart.Dac.TDAParamInfo.ParamInfoFactory.Instance;
            }
            static ParamInfoMeta()
            {
                Instance = new ParamInfoMeta();
                // Once Instance is assigned, the item class's static constructor is forced to run,
                // so its static setup is done before the first CreateInstance.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgParamInfo).TypeHandle);
            }
            public override object CreateInstance(Borland.Vcl.TCollection Collection)
            {
                object result = new TPgParamInfo(Collection);
                return result;
            }
            
        }

        #endregion

    }
}
