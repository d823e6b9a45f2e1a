using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;

namespace Devart.MyDac
{
    /// <summary>What the loader does with a row whose key exists (the UniDAC option DuplicateKeys).</summary>
    public enum _TMyDuplicateKeys { _dkNone, _dkIgnore, _dkReplace }

    /// <summary>
    /// Bulk loader of the MySQL back-end, named by the UniDAC MySQL provider; of its options
    /// (LockTable, Delayed, RowsPerQuery, DuplicateKeys) DuplicateKeys is applied, through SetProp.
    /// </summary>
    [TUnitName("Devart.MyDac.MyClassesUni")]
    public partial class TMySQLLoader : TCRLoader
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MySQLLoaderClass : TCRLoader.CRLoaderClass
        {
            public static MySQLLoaderClass Default = new MySQLLoaderClass();
            public MySQLLoaderClass() { FInstanceTypeHandle = typeof(TMySQLLoader).TypeHandle; }
            public override object CreateInstance() { return new TMySQLLoader(); }
            protected internal override TCRRecordSet.RecordSetClass GetRecordSetClass() { return TMySQLRecordset.MySQLRecordsetClass.Default; }
        }

        protected internal _TMyDuplicateKeys FDuplicateKeys;

        /// <summary>DuplicateKeys (1040): a row whose key exists is skipped (dkIgnore) or replaced (dkReplace).</summary>
        public override bool SetProp(int Prop, [Borland.Vcl.Variant] object Value)
        {
            if (Prop != 1040)
                return base.SetProp(Prop, Value);
            FDuplicateKeys = (_TMyDuplicateKeys)Convert.ToInt32(Value);
            return true;
        }

        protected internal override string GetInsertHead()
        {
            return FDuplicateKeys == _TMyDuplicateKeys._dkIgnore ? "INSERT IGNORE INTO " : FDuplicateKeys == _TMyDuplicateKeys._dkReplace ? "REPLACE INTO " : base.GetInsertHead();
        }
    }

    /// <summary>Schema information of the MySQL back-end, read through its own record set.</summary>
    [TUnitName("Devart.MyDac.MyClassesUni")]
    public partial class TMySQLMetaData : TCRMetaData
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MySQLMetaDataClass : TCRMetaData.MetaDataFactory
        {
            public static MySQLMetaDataClass Default = new MySQLMetaDataClass();
            public MySQLMetaDataClass() { FInstanceTypeHandle = typeof(TMySQLMetaData).TypeHandle; }
            public override object CreateInstance() { return new TMySQLMetaData(); }
        }

        protected internal override TCRRecordSet CreateRecordSet()
        {
            return new TMySQLRecordset();
        }

        /// <summary>
        /// Tables and views of the connection's database (the catalog; MySQL has no schema apart
        /// from it), read from information_schema; TABLE_TYPE=TABLE keeps the tables only,
        /// TABLE_NAME one of them.
        /// </summary>
        protected internal override TData GetTables(Borland.Vcl.TStrings Restrictions)
        {
            System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
            return OpenSQL("SELECT * FROM (SELECT TABLE_SCHEMA AS TABLE_CATALOG, '' AS TABLE_SCHEMA, TABLE_NAME, CASE TABLE_TYPE WHEN 'BASE TABLE' THEN 'TABLE' ELSE TABLE_TYPE END AS TABLE_TYPE"
                + " FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE()) t WHERE 1 = 1"
                + AndParam("TABLE_TYPE", "TABLE_TYPE", Restrictions.get_Values("TABLE_TYPE").Trim().ToUpperInvariant(), Values)
                + AndParam("TABLE_NAME", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values) + " ORDER BY TABLE_NAME", Values);
        }

        /// <summary>
        /// Columns of the tables (TABLE_NAME: of one table; COLUMN_NAME: one column), read from
        /// information_schema; NULLABLE is 0 for a NOT NULL column.
        /// </summary>
        protected internal override TData GetColumns(Borland.Vcl.TStrings Restrictions)
        {
            System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
            return OpenSQL("SELECT TABLE_SCHEMA AS TABLE_CATALOG, '' AS TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION AS POSITION, DATA_TYPE,"
                + " CHARACTER_MAXIMUM_LENGTH AS DATA_LENGTH, NUMERIC_PRECISION AS DATA_PRECISION, NUMERIC_SCALE AS DATA_SCALE,"
                + " CASE IS_NULLABLE WHEN 'YES' THEN 1 ELSE 0 END AS NULLABLE, COLUMN_DEFAULT AS DEFAULT_VALUE FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE()"
                + AndParam("TABLE_NAME", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
                + AndParam("COLUMN_NAME", "COLUMN_NAME", Restrictions.get_Values("COLUMN_NAME").Trim(), Values) + " ORDER BY 3, 5", Values);
        }

        /// <summary>
        /// PRIMARY KEY, UNIQUE, FOREIGN KEY and CHECK constraints of the tables, from
        /// information_schema (a primary key is named PRIMARY).
        /// </summary>
        protected internal override TData GetConstraints(Borland.Vcl.TStrings Restrictions)
        {
            System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
            return OpenSQL("SELECT TABLE_SCHEMA AS TABLE_CATALOG, '' AS TABLE_SCHEMA, TABLE_NAME, CONSTRAINT_NAME, CONSTRAINT_TYPE"
                + " FROM information_schema.TABLE_CONSTRAINTS WHERE TABLE_SCHEMA = DATABASE()"
                + AndParam("TABLE_NAME", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
                + AndParam("CONSTRAINT_NAME", "CONSTRAINT_NAME", Restrictions.get_Values("CONSTRAINT_NAME").Trim(), Values)
                + AndParam("CONSTRAINT_TYPE", "CONSTRAINT_TYPE", Restrictions.get_Values("CONSTRAINT_TYPE").Trim().ToUpperInvariant(), Values) + " ORDER BY 3, 4", Values);
        }

        /// <summary>
        /// Indexes of the tables (PRIMARY and those of the constraints included), from
        /// information_schema; UNIQUE is 1 or 0.
        /// </summary>
        protected internal override TData GetIndexes(Borland.Vcl.TStrings Restrictions)
        {
            System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
            return OpenSQL("SELECT TABLE_SCHEMA AS TABLE_CATALOG, '' AS TABLE_SCHEMA, TABLE_NAME, INDEX_SCHEMA AS INDEX_CATALOG, '' AS INDEX_SCHEMA, INDEX_NAME,"
                + " 1 - NON_UNIQUE AS `UNIQUE` FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = DATABASE() AND SEQ_IN_INDEX = 1"
                + AndParam("TABLE_NAME", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
                + AndParam("INDEX_NAME", "INDEX_NAME", Restrictions.get_Values("INDEX_NAME").Trim(), Values) + " ORDER BY 3, 6", Values);
        }

        /// <summary>
        /// Columns of the tables' indexes, from information_schema, in their order in the index.
        /// </summary>
        protected internal override TData GetIndexColumns(Borland.Vcl.TStrings Restrictions)
        {
            System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
            return OpenSQL("SELECT TABLE_SCHEMA AS TABLE_CATALOG, '' AS TABLE_SCHEMA, TABLE_NAME, INDEX_SCHEMA AS INDEX_CATALOG, '' AS INDEX_SCHEMA, INDEX_NAME,"
                + " COLUMN_NAME, SEQ_IN_INDEX AS COLUMN_POSITION, CASE COLLATION WHEN 'D' THEN 1 ELSE 0 END AS DESCENDING"
                + " FROM information_schema.STATISTICS WHERE TABLE_SCHEMA = DATABASE()"
                + AndParam("TABLE_NAME", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
                + AndParam("INDEX_NAME", "INDEX_NAME", Restrictions.get_Values("INDEX_NAME").Trim(), Values) + " ORDER BY 3, 6, 8", Values);
        }
    }

    /// <summary>Server list of the MySQL back-end: none is enumerated, the base answers.</summary>
    [TUnitName("Devart.MyDac.MyServicesUni")]
    public partial class TMyServerEnumerator : TCRServerEnumerator
    {
        [CLSCompliant(false), ComVisible(false)]
        public class MyServerEnumeratorClass : TCRServerEnumerator.ServerEnumeratorFactory
        {
            public static MyServerEnumeratorClass Default = new MyServerEnumeratorClass();
            public MyServerEnumeratorClass() { FInstanceTypeHandle = typeof(TMyServerEnumerator).TypeHandle; }
        }
    }

    /// <summary>Field type map of the MySQL back-end: the base mapping.</summary>
    [TUnitName("Devart.MyDac.MyServicesUni")]
    public partial class TCustomMyFieldTypeMap : TDAFieldTypeMap
    {
        [CLSCompliant(false), ComVisible(false)]
        public class CustomMyFieldTypeMapClass : TDAFieldTypeMap.FieldTypeMapFactory
        {
            public static CustomMyFieldTypeMapClass Default = new CustomMyFieldTypeMapClass();
            public CustomMyFieldTypeMapClass() { FInstanceTypeHandle = typeof(TCustomMyFieldTypeMap).TypeHandle; }
        }
    }
}
