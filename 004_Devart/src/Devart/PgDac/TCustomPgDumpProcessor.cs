/*
 * Declares the PostgreSQL dump processor, whose only member is a constructor that passes the
 * owning dump to the base processor, and its metaclass object. The metaclass keeps one shared
 * Instance and records the processor's type handle with the base processor metaclass as its
 * parent. Its CreateInstance builds a processor for a given dump.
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
    public partial class TCustomPgDumpProcessor : Devart.Dac.TDADumpProcessor
    {
        public TCustomPgDumpProcessor(Devart.Dac.TDADump Owner) : base(Owner)
        {
        }


        #region Class TCustomPgDumpProcessor

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class DumpProcessorMeta : Devart.Dac.TDADumpProcessor.DADumpProcessorClass
        {
            public static new DumpProcessorMeta Instance;

            public DumpProcessorMeta()
            {
                FInstanceTypeHandle = typeof(TCustomPgDumpProcessor).TypeHandle;
                FClassParent = Devart.Dac.TDADumpProcessor.DADumpProcessorClass._instance;
            }
            static DumpProcessorMeta()
            {
                Instance = new DumpProcessorMeta();
                // Forces TCustomPgDumpProcessor's static constructor to run as soon as the
                // metaclass Instance exists.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomPgDumpProcessor).TypeHandle);
            }
            public override object CreateInstance(Devart.Dac.TDADump Owner)
            {
                object result = new TCustomPgDumpProcessor(Owner);
                return result;
            }
            
        }

        #endregion

    }
}
