using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLLoader : Devart.Dac.TCRLoader
    {

        #region Class TPgSQLLoader

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SqlLoaderMeta : Devart.Dac.TCRLoader.CRLoaderClass
        {
            public static new SqlLoaderMeta Instance;

            /// <summary>
            /// Class reference for TPgSQLLoader, parented to the generic loader class.
            /// </summary>
            public SqlLoaderMeta()
            {
                FInstanceTypeHandle = typeof(TPgSQLLoader).TypeHandle;
                FClassParent = Devart.Dac.TCRLoader.CRLoaderClass._instance;
            }
            /// <summary>
            /// Instance is set before the TPgSQLLoader static constructor runs.
            /// </summary>
            static SqlLoaderMeta()
            {
                Instance = new SqlLoaderMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLLoader).TypeHandle);
            }
            /// <summary>
            /// The loader uses the PostgreSQL record set class; changing this changes how loaded
            /// rows are held.
            /// </summary>
            protected internal override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass()
            {
                Devart.Dac.TCRRecordSet.RecordSetClass result = Devart.PgDac.TPgSQLRecordSet.ComplexFieldOwner.Instance;
                return result;
            }
            public override object CreateInstance()
            {
                object result = new TPgSQLLoader();
                return result;
            }
            /// <summary>
            /// Columns made by this loader are TPgSQLLoaderColumn, obtained through that class's
            /// meta singleton.
            /// </summary>
            public override Devart.Dac.TCRLoaderColumn.CRLoaderColumnClass GetColumnClass()
            {
                Devart.Dac.TCRLoaderColumn.CRLoaderColumnClass result = Devart.PgDac.TPgSQLLoaderColumn.SqlLoaderColumnMeta.Instance;
                return result;
            }
            
        }

        #endregion

        protected internal TPgSQLCommand FCommand;

        /// <summary>
        /// Rows go in one at a time through a prepared INSERT with one parameter per column
        /// (TextMode and BufferSize are not used).
        /// </summary>
        protected internal override void DoPrepare()
        {
            FCommand = new TPgSQLCommand();
            FCommand.SetConnection(FConnection);
            FCommand.SetTransaction(FTransaction);
            string Names = "", Values = "";
            for (int i = 0; i < Columns.Count; i++)
            {
                Names += (i > 0 ? ", " : "") + FCommand.SQLInfo.NormalizeName(Columns[i].Name, false, false);
                Values += (i > 0 ? ", :P" : ":P") + i;
            }
            FCommand.SetSQL(FCommand.ParseSQL("INSERT INTO " + FCommand.SQLInfo.NormalizeName(FTableName, false, false) + " (" + Names + ") VALUES (" + Values + ")", FCommand.Params, true, ""));
            for (int i = 0; i < Columns.Count; i++)
                FCommand.Params[i].SetDataType(Columns[i].DataType);
            FCommand.Prepare();
        }

        protected internal override void DoPutColumnData(int Col, int Row, [Borland.Vcl.Variant] object Value)
        {
            FCommand.Params[Col].SetValue(Value);
        }

        /// <summary>
        /// A value for a later row sends the row before it, whose values the parameters hold.
        /// </summary>
        public override void PutColumnData(int Col, int Row, [Borland.Vcl.Variant] object Value)
        {
            if (FLastRow != -1 && Row > FLastRow + 1)
                DoLoadRow();
            base.PutColumnData(Col, Row, Value);
        }

        protected internal void DoLoadRow()
        {
            FCommand.Execute(1);
            FLoadedRows = FLastRow + 1;
        }

        /// <summary>
        /// Sends the last row put, which no later row has sent.
        /// </summary>
        public override void DoLoad()
        {
            if (FLastRow >= FLoadedRows)
                DoLoadRow();
        }

        public override void Finish()
        {
            if (FCommand != null)
            {
                FCommand.Unprepare();
                FCommand.Free();
                FCommand = null;
            }
            base.Finish();
        }
    }
}
