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

        /// <summary>
        /// The key generator field takes in the new record the next value of the service's
        /// KeySequence (SELECT nextval), so the INSERT writes it and the record holds its key.
        /// </summary>
        protected internal void GetSequenceNextVal()
        {
            CheckUpdateQuery(TStatementType.stCustom);
            TCustomDADataSet Query = (TCustomDADataSet)FUpdateQuery;
            Query.SQL.Text = "SELECT nextval(:Seq)";
            Query.Params.ParamByName("Seq").AsString = ((TCustomPgDataSetService)FDataSetService).FKeySequence;
            Query.Open();
            FDataSet.Data.PutFieldAsVariant(FDataSet.GetFieldDesc(FDataSetService.KeyGeneratorField).FieldNo, FDataSet.GetNewRecBuf(), Query.Fields[0].Value, false);
            Query.Close();
        }

        /// <summary>Under SequenceMode smInsert the key is taken as the record is appended.</summary>
        protected internal override void PrepareAppend()
        {
            if (FDataSetService.KeyGeneratorField != null && ((TCustomPgDataSetService)FDataSetService).FSequenceMode == _TSequenceMode._smInsert)
                GetSequenceNextVal();
        }

        /// <summary>A key generator field still null in the new record takes its key as the record is posted (or applied).</summary>
        protected internal override bool PerformAppend()
        {
            if (FDataSetService.KeyGeneratorField != null && FDataSet.Data.GetNull(FDataSet.GetFieldDesc(FDataSetService.KeyGeneratorField), FDataSet.GetNewRecBuf()))
                GetSequenceNextVal();
            return base.PerformAppend();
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
