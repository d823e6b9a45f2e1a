/*
 * Gives PostgreSQL data sets a key field filled from a database sequence, and fills field defaults
 * from the record set's field descriptions. SetProp stores the KeySequence and SequenceMode
 * options in two fields. The updater built in CreateDataSetUpdater reads those fields through a
 * cast to this class when a record is appended. DetectKeyGeneratorField chooses the field to fill,
 * and the nested metaclass object creates services for an owning data set.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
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
        /// <summary>
        /// Empty by default; a blank or whitespace-only value means there is no key generator
        /// field, otherwise the updater passes it as the argument of nextval.
        /// </summary>
        protected internal string FKeySequence = "";
        /// <summary>
        /// Under the default _smPost the key is fetched only at post time, and only while the key
        /// field is still null; _smInsert fetches it as soon as the record is appended.
        /// </summary>
        protected internal _TSequenceMode FSequenceMode = _TSequenceMode._smPost;

        public TCustomPgDataSetService(Devart.Dac.TMemDataSet AOwner) : base(AOwner)
        {
        }

        protected internal override void CreateDataSetUpdater()
        {
            // The updater casts its owner back to TCustomPgDataSetService to read the sequence
            // options, so it has to be created by this service.
            SetDataSetUpdater(new TCustomPgDataSetUpdater(this));
        }

        /// <summary>The specific options KeySequence (102) and SequenceMode (103, a boxed _TSequenceMode).</summary>
        public override bool SetProp(int Prop, object Value)
        {
            switch (Prop)
            {
                // Convert.ToString turns a null Value into an empty string, which switches key
                // generation off.
                case 102: FKeySequence = Convert.ToString(Value); return true;
                case 103: FSequenceMode = (_TSequenceMode)Value; return true;
                default: return base.SetProp(Prop, Value);
            }
        }

        /// <summary>
        /// The first of KeyFields, when a KeySequence is given: the field its sequence fills.
        /// </summary>
        protected internal override TField DetectKeyGeneratorField()
        {
            if (SysUtils.Trim(FKeySequence) == "" || FDataSet.KeyFields == "")
                return null;
            // Pos starts at 1 and moves past the first name only, so KeyFields "id;code" looks up
            // just "id".
            int Pos = 1;
            TFieldDesc fd = GetIRecordSet().FindField(Db.ExtractFieldName(FDataSet.KeyFields, ref Pos));
            TField Result = fd == null ? null : FDataSet.GetField(fd);
            if (Result != null)
                Result.Required = false;
            return Result;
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
                // Descs of another class, fields without a default expression and descs without a
                // TField are skipped, so their DefaultExpression keeps its earlier value.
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

            public DataSetServiceMeta()
            {
                FInstanceTypeHandle = typeof(TCustomPgDataSetService).TypeHandle;
                FClassParent = Devart.Dac.TDADataSetService.DataSetServiceFactory.Instance;
            }
            static DataSetServiceMeta()
            {
                Instance = new DataSetServiceMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomPgDataSetService).TypeHandle);
            }
            public override object CreateInstance(Devart.Dac.TMemDataSet AOwner)
            {
                object result = new TCustomPgDataSetService(AOwner);
                return result;
            }
            
        }

        #endregion

    }
}
