/*
 * Declares the PostgreSQL script processor, whose constructor only hands its owning script to the
 * base processor, and its metaclass object. The metaclass keeps one Instance and names the base
 * script-processor metaclass as its parent. Its CreateInstance builds a processor bound to the
 * given script.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgScriptProcessorUni")]
    public partial class TPgScriptProcessor : Devart.Dac.TDAScriptProcessor
    {
        public TPgScriptProcessor(Devart.Dac.TDAScript Owner) : base(Owner)
        {
        }


        #region Class TPgScriptProcessor

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ScriptProcessorMeta : Devart.Dac.TDAScriptProcessor.ScriptProcessorClass
        {
            public static new ScriptProcessorMeta Instance;

            public ScriptProcessorMeta()
            {
                FInstanceTypeHandle = typeof(TPgScriptProcessor).TypeHandle;
                FClassParent = Devart.Dac.TDAScriptProcessor.ScriptProcessorClass._instance;
            }
            static ScriptProcessorMeta()
            {
                Instance = new ScriptProcessorMeta();
                // Once Instance is assigned, the processor class's static constructor runs, so its
                // static state is ready before the first processor is created.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgScriptProcessor).TypeHandle);
            }
            public override object CreateInstance(Devart.Dac.TDAScript Owner)
            {
                object result = new TPgScriptProcessor(Owner);
                return result;
            }
            
        }

        #endregion

    }
}
