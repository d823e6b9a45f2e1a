using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TCustomPgDataSetUpdater : Devart.Dac.TDADataSetUpdater
    {
        public TCustomPgDataSetUpdater(Devart.Dac.TDataSetService AOwner) : base(AOwner)
        {
        }


        #region Class TCustomPgDataSetUpdater

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class DataSetUpdaterMeta : Devart.Dac.TDADataSetUpdater.DataSetUpdaterFactory
        {
            public static new DataSetUpdaterMeta Instance;

            /// <summary>
            /// Class reference for the PostgreSQL dataset updater, parented to the generic updater
            /// factory.
            /// </summary>
            public DataSetUpdaterMeta()
            {
                FInstanceTypeHandle = typeof(TCustomPgDataSetUpdater).TypeHandle;
                FClassParent = Devart.Dac.TDADataSetUpdater.DataSetUpdaterFactory.Instance;
            }
            /// <summary>
            /// Sets Instance, then runs the TCustomPgDataSetUpdater static constructor.
            /// </summary>
            static DataSetUpdaterMeta()
            {
                Instance = new DataSetUpdaterMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomPgDataSetUpdater).TypeHandle);
            }
            /// <summary>
            /// The updater is created for the AOwner service given by the caller.
            /// </summary>
            public override object CreateInstance(Devart.Dac.TDataSetService AOwner)
            {
                object result = new TCustomPgDataSetUpdater(AOwner);
                return result;
            }
            
        }

        #endregion

    }
}
