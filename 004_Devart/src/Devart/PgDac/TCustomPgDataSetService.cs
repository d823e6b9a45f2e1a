using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.PgDac;

namespace Devart.PgDac
{
    /// <summary>When a key field takes its sequence value: on insert or on post.</summary>
    public enum _TSequenceMode { _smInsert, _smPost }

    [Borland.Delphi.TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TCustomPgDataSetService : Devart.Dac.TDADataSetService
    {
        public TCustomPgDataSetService(Devart.Dac.TMemDataSet AOwner) : base(AOwner)
        {
        }


        #region Class TCustomPgDataSetService

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class DataSetServiceMeta : Devart.Dac.TDADataSetService.DataSetServiceFactory
        {
            public static new DataSetServiceMeta Instance;

            /// <summary>
            /// Class reference for the PostgreSQL dataset service, parented to the generic dataset
            /// service factory.
            /// </summary>
            public DataSetServiceMeta()
            {
                FInstanceTypeHandle = typeof(TCustomPgDataSetService).TypeHandle;
                FClassParent = Devart.Dac.TDADataSetService.DataSetServiceFactory.Instance;
            }
            /// <summary>
            /// Assigns the singleton and then forces TCustomPgDataSetService type initialization.
            /// </summary>
            static DataSetServiceMeta()
            {
                Instance = new DataSetServiceMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomPgDataSetService).TypeHandle);
            }
            /// <summary>
            /// The new service is bound to the AOwner dataset passed in.
            /// </summary>
            public override object CreateInstance(Devart.Dac.TMemDataSet AOwner)
            {
                object result = new TCustomPgDataSetService(AOwner);
                return result;
            }
            
        }

        #endregion

    }
}
