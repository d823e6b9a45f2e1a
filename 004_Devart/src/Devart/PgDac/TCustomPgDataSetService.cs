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

        /// <summary>
        /// Each field takes the column default that the record set read into its field desc
        /// (record set prop 52, Options.DefaultValues).
        /// </summary>
        protected internal override void FillFieldsDefaultValues()
        {
            for (int i = 0; i < GetIRecordSet().Fields.Count; i++)
            {
                TCRFieldDesc fd = GetIRecordSet().Fields[i] as TCRFieldDesc;
                TField field = fd == null || string.IsNullOrEmpty(fd.DefaultExpr) ? null : FDataSet.GetField(fd);
                if (field != null)
                    field.DefaultExpression = fd.DefaultExpr;
            }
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
