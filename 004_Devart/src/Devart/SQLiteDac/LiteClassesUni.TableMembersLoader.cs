/*
 * Plain records describe a table's columns and its indexes, with index columns given by position
 * and sort direction. TSQLiteLoader plugs a TSQLiteCommand into the simple loader and otherwise
 * defers to the base class.
 */
using System.Runtime.InteropServices;

namespace Devart.SQLiteDac
{
    [StructLayout(LayoutKind.Auto)]
    public struct TTableMembers
    {
        public TColumnInfo[] Columns;
        public TIndexInfo[] Indexes;
    }

    [StructLayout(LayoutKind.Auto)]
    public struct TColumnInfo
    {
        public string Name;
        public string DataType;
        public bool IsAutoincrement;
        public string Default;
    }

    [StructLayout(LayoutKind.Auto)]
    public struct TIndexInfo
    {
        public TIndexType IndexType;
        public TIndexColumnInfo[] ColumnInfo;
    }

    [StructLayout(LayoutKind.Auto)]
    public struct TIndexColumnInfo
    {
        public int ColumnIndex;
        public bool IsDesc;
    }

    public partial class TSQLiteLoader : Devart.Dac.TCRSimpleLoader
    {
        public TSQLiteLoader()
        {
        }

        /// <summary>
        /// Runs from the base constructor, before this class's constructor body, and supplies the
        /// command that the base loader uses for every insert.
        /// </summary>
        protected internal override void CreateCommand()
        {
            FCommand = new TSQLiteCommand();
        }

        public override void Dispose()
        {
            // The guard makes a second Dispose a no-op, even though the base Dispose also sets the
            // flag.
            if (!Disposed_)
            {
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Adds no properties of its own and passes every property to the base loader.
        /// </summary>
        public override bool SetProp(int Prop, [Borland.Vcl.Variant] object Value)
        {
            return base.SetProp(Prop, Value);
        }

        public override bool GetProp(int Prop, [Borland.Vcl.Variant] ref object Value)
        {
            return base.GetProp(Prop, ref Value);
        }
    }
}
