/*
 * Loads rows into a table by running one prepared, parameterized INSERT once per row. DoPrepare
 * builds the statement from Columns. PutColumnData stores each value in the parameter at the same
 * index. A row is sent when a value for a later row arrives, or when DoLoad finds an unsent row.
 * Subclasses supply the command through CreateCommand, which the constructor calls first. Finish
 * unprepares the command and resets the loader.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Devart.Dac
{
    public abstract partial class TCRSimpleLoader : TCRLoader
    {
        protected internal TCRCommand FCommand;

        public TCRSimpleLoader()
        {
            // CreateCommand must assign FCommand, because the next line calls SetProp on it
            // straight away.
            CreateCommand();
            FCommand.SetProp(32, true);
        }

        protected internal abstract void CreateCommand();

        protected internal virtual void DoLoadRow()
        {
            FCommand.Execute(1);
            // Marks every row up to FLastRow as sent. For example, FLastRow 4 gives FLoadedRows 5,
            // so DoLoad's test FLastRow >= FLoadedRows stays false until a later row is written.
            FLoadedRows = FLastRow + 1;
            ClearRow(FCommand);
        }

        protected internal override void DoPrepare()
        {
            // The command is unprepared before its connection and SQL change, then prepared again
            // at the end of this method.
            FCommand.Unprepare();
            FCommand.SetConnection(FConnection);

            StringBuilder sql = new StringBuilder(1024);
            // For table T with columns A and B, the text becomes "INSERT INTO T(A,B) VALUES
            // (?,?)", with names passed through the dialect's NormalizeName.
            sql.Append("INSERT INTO " + FCommand.SQLInfo.NormalizeName(FTableName, false, false) + "(");
            for (int i = 0; i < Columns.Count; i++)
            {
                TCRLoaderColumn column = Columns[i];
                if (i > 0)
                    sql.Append(',');
                sql.Append(FCommand.SQLInfo.NormalizeName(column.Name, false, false));
            }

            sql.Append(") VALUES (");
            for (int i = 0; i < Columns.Count; i++)
            {
                TCRLoaderColumn column = Columns[i];
                // A parameter is only added when one is missing at this index, so parameters from
                // an earlier prepare are reused with their old type and size until Reset clears
                // them.
                if (FCommand.Params.Count <= i)
                {
                    TParamDesc param = FCommand.GetParamDescType().CreateInstance() as TParamDesc;
                    param.SetDataType(column.DataType);
                    param.SetSize(column.Size);
                    param.SetParamType(TParamDirection.pdInput);
                    FCommand.Params.Add(param);
                }
                if (i > 0)
                    sql.Append(",?");
                else
                    sql.Append('?');
            }
            sql.Append(')');

            FCommand.SetSQL(sql.ToString());
            ClearRow(FCommand);
            FCommand.Prepare();
        }

        protected internal override void DoPutColumnData(int Col, int Row, [Borland.Vcl.Variant] object Value)
        {
            // Col indexes Params directly, which relies on the parameters having been created in
            // Columns order by DoPrepare.
            TParamDesc param = FCommand.Params[Col];
            param.SetValue(Value);
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                FCommand.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override void Reset()
        {
            base.Reset();
            FCommand.Params.Clear();
        }

        public override void PutColumnData(int Col, int Row, [Borland.Vcl.Variant] object Value)
        {
            // Values for the current row and the next one are only stored. A jump past FLastRow +
            // 1 sends the pending row before the new value is stored.
            if (FLastRow != -1 && Row > FLastRow + 1)
                DoLoadRow();
            base.PutColumnData(Col, Row, Value);
        }

        public override void DoLoad()
        {
            if (FLastRow >= FLoadedRows)
                DoLoadRow();
        }

        public override void Finish()
        {
            FCommand.Unprepare();
            Reset();
            base.Finish();
        }
    }
}

namespace Devart.Dac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public abstract partial class TCRSimpleLoader : Devart.Dac.TCRLoader
    {
        
        /// <summary>
        /// Class metadata for TCRSimpleLoader, chained to the TCRLoader class instance as its
        /// parent.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  SimpleLoaderFactory : Devart.Dac.TCRLoader.CRLoaderClass 
        {
            public static SimpleLoaderFactory SharedInstance;
            
            public SimpleLoaderFactory () 
            {
                FInstanceTypeHandle = typeof(TCRSimpleLoader).TypeHandle;
                FClassParent = Devart.Dac.TCRLoader.CRLoaderClass._instance;
            }
            
            static SimpleLoaderFactory ()
            {
                SharedInstance = new TCRSimpleLoader.SimpleLoaderFactory();
                // Forces TCRSimpleLoader's static initialization to run once SharedInstance
                // exists.
                RuntimeHelpers.RunClassConstructor(typeof(TCRSimpleLoader).TypeHandle);
            }
            
        }
        
    }
    
}
