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
        }

        protected internal override TCRRecordSet CreateRecordSet()
        {
            return new TMySQLRecordset();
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
