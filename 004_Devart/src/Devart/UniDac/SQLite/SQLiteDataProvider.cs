using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Devart.UniDac.SQLite
{
    [Borland.Delphi.TUnitNameAttribute("Devart.UniDac.SQLite.SQLiteUniProvider")]
    public partial class TLiteConnectDialogService : Devart.UniDac.TConnectDialogService
    {
        
        /// <summary>
        /// Factory for TLiteConnectDialogService, in the pattern every nested factory here follows:
        /// one shared instance, the handle of the type it builds, and the base class's factory as
        /// its parent.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  ConnectDialogServiceFactory : Devart.UniDac.TConnectDialogService.ConnectDialogServiceClass 
        {
            /// <summary>
            /// Set only by the static constructor below; the first read of this field is what runs
            /// that constructor.
            /// </summary>
            public static ConnectDialogServiceFactory SharedInstance;
            
            /// <summary>
            /// FClassParent is the factory of TConnectDialogService, the base class, so the
            /// factories are chained the same way the classes inherit.
            /// </summary>
            public ConnectDialogServiceFactory () 
            {
                FInstanceTypeHandle = typeof(TLiteConnectDialogService).TypeHandle;
                FClassParent = Devart.UniDac.TConnectDialogService.ConnectDialogServiceClass._instance;
            }
            
            /// <summary>
            /// SharedInstance is assigned before the outer class's static initialization is forced,
            /// so if that initialization reads SharedInstance on this thread it already finds the
            /// factory.
            /// </summary>
            static ConnectDialogServiceFactory ()
            {
                SharedInstance = new TLiteConnectDialogService.ConnectDialogServiceFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TLiteConnectDialogService).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new object on every call, never the factory or a cached instance.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TLiteConnectDialogService();
                return result;
            }
            
        }
        
    }
    
}

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteClassesUni")]
    public partial class TSQLiteRecordSet : Devart.Dac.TCRRecordSet
    {
        
        /// <summary>
        /// Factory for TSQLiteRecordSet; TSQLiteLoader's factory hands out this shared instance as
        /// its record set class.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  SQLiteRecordSetFactory : Devart.Dac.TCRRecordSet.RecordSetClass 
        {
            public static SQLiteRecordSetFactory SharedInstance;
            
            public SQLiteRecordSetFactory () 
            {
                FInstanceTypeHandle = typeof(TSQLiteRecordSet).TypeHandle;
                // Parent is RecordSetClass.Instance, the factory of the base record set class.
                FClassParent = Devart.Dac.TCRRecordSet.RecordSetClass.Instance;
            }
            
            static SQLiteRecordSetFactory ()
            {
                // Same order as the other factories: the shared instance first, then the record
                // set class's own static initialization.
                SharedInstance = new TSQLiteRecordSet.SQLiteRecordSetFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteRecordSet).TypeHandle);
            }
            
            /// <summary>
            /// Builds the record set with no owner, as TSQLiteMetaData.CreateRecordSet also does.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TSQLiteRecordSet();
                return result;
            }
            
        }
        
    }
    [Borland.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteServicesUni")]
    public partial class TCustomLiteDataSetService : Devart.Dac.TDADataSetService
    {
        
        /// <summary>
        /// The new modifier hides the base class's nested DataSetServiceFactory of the same name,
        /// which this factory also derives from.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new class  DataSetServiceFactory : Devart.Dac.TDADataSetService.DataSetServiceFactory 
        {
            public static DataSetServiceFactory SharedInstance;
            
            public DataSetServiceFactory () 
            {
                FInstanceTypeHandle = typeof(TCustomLiteDataSetService).TypeHandle;
                FClassParent = Devart.Dac.TDADataSetService.DataSetServiceFactory.Prototype;
            }
            
            static DataSetServiceFactory ()
            {
                SharedInstance = new TCustomLiteDataSetService.DataSetServiceFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteDataSetService).TypeHandle);
            }
            
            /// <summary>
            /// The owning data set goes straight to the service's constructor.
            /// </summary>
            public override object CreateInstance(Devart.Dac.TMemDataSet AOwner)
            {
                object result = new TCustomLiteDataSetService(AOwner);
                return result;
            }
            
        }
        
    }
    [Borland.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteServicesUni")]
    public partial class TCustomLiteDataSetUpdater : Devart.Dac.TDADataSetUpdater
    {
        
        /// <summary>
        /// Hides the base's nested DataSetUpdaterFactory by name, as the data set service factory
        /// above does.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new class  DataSetUpdaterFactory : Devart.Dac.TDADataSetUpdater.DataSetUpdaterFactory 
        {
            public static DataSetUpdaterFactory SharedInstance;
            
            public DataSetUpdaterFactory () 
            {
                FInstanceTypeHandle = typeof(TCustomLiteDataSetUpdater).TypeHandle;
                FClassParent = Devart.Dac.TDADataSetUpdater.DataSetUpdaterFactory.Prototype;
            }
            
            static DataSetUpdaterFactory ()
            {
                SharedInstance = new TCustomLiteDataSetUpdater.DataSetUpdaterFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteDataSetUpdater).TypeHandle);
            }
            
            /// <summary>
            /// The owner here is a data set service, not a data set, matching the base factory's
            /// signature.
            /// </summary>
            public override object CreateInstance(Devart.Dac.TDataSetService AOwner)
            {
                object result = new TCustomLiteDataSetUpdater(AOwner);
                return result;
            }
            
        }
        
    }
    [Borland.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteServicesUni")]
    public partial class TCustomLiteSQLGenerator : Devart.Dac.TDASQLGenerator
    {
        
        /// <summary>
        /// Named SqlGeneratorFactory, which differs in case from its base SQLGeneratorFactory; C#
        /// treats these as distinct names, so no new modifier is needed.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  SqlGeneratorFactory : Devart.Dac.TDASQLGenerator.SQLGeneratorFactory 
        {
            public static SqlGeneratorFactory SharedInstance;
            
            public SqlGeneratorFactory () 
            {
                FInstanceTypeHandle = typeof(TCustomLiteSQLGenerator).TypeHandle;
                FClassParent = Devart.Dac.TDASQLGenerator.SQLGeneratorFactory.Prototype;
            }
            
            static SqlGeneratorFactory ()
            {
                SharedInstance = new TCustomLiteSQLGenerator.SqlGeneratorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteSQLGenerator).TypeHandle);
            }
            
            /// <summary>
            /// The generator is built for a data set service, which it receives as its owner.
            /// </summary>
            public override object CreateInstance(Devart.Dac.TDADataSetService AOwner)
            {
                object result = new TCustomLiteSQLGenerator(AOwner);
                return result;
            }
            
        }
        
    }
    /// <summary>
    /// Answers metadata requests for SQLite; it is not partial, so all its members are in this
    /// block.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteClassesUni")]
    public class TSQLiteMetaData : Devart.Dac.TCRMetaData
    {
        
        /// <summary>
        /// Factory for TSQLiteMetaData, with TCRMetaData's factory as its parent.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  SQLiteMetaDataFactory : Devart.Dac.TCRMetaData.MetaDataFactory 
        {
            public static SQLiteMetaDataFactory SharedInstance;
            
            public SQLiteMetaDataFactory () 
            {
                FInstanceTypeHandle = typeof(TSQLiteMetaData).TypeHandle;
                FClassParent = Devart.Dac.TCRMetaData.MetaDataFactory.Prototype;
            }
            
            static SQLiteMetaDataFactory ()
            {
                SharedInstance = new TSQLiteMetaData.SQLiteMetaDataFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteMetaData).TypeHandle);
            }
            
            public override object CreateInstance()
            {
                object result = new TSQLiteMetaData();
                return result;
            }
            
        }

        /// <summary>
        /// Overrides the base so that record sets made by this class are TSQLiteRecordSet.
        /// </summary>
        protected internal override Devart.Dac.TCRRecordSet CreateRecordSet()
        {
            return new TSQLiteRecordSet();
        }

        /// <summary>
        /// Tables and views of the database, read from sqlite_master (its own sqlite_ tables aside);
        /// TABLE_TYPE=TABLE keeps the tables only, TABLE_NAME one of them (names compared without
        /// case, as SQLite does). SQLite has no catalog or schema: both are empty.
        /// </summary>
        protected internal override Devart.Dac.TData GetTables(Borland.Vcl.TStrings Restrictions)
        {
            // Handed to each AndParam call and then to OpenSQL, so whatever values the
            // restrictions add travel with the SQL whose conditions name them.
            System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
            // ESCAPE '!' makes the underscore literal: without it '_' matches any one character,
            // so a user table named sqliteX1 would also be dropped; with it only names beginning
            // with sqlite_, such as sqlite_sequence, are left out. The type is upper-cased on both
            // sides, so a TABLE_TYPE restriction of 'view' matches type 'view'.
            return OpenSQL("SELECT '' AS TABLE_CATALOG, '' AS TABLE_SCHEMA, name AS TABLE_NAME, upper(type) AS TABLE_TYPE FROM sqlite_master"
                + " WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite!_%' ESCAPE '!'"
                + AndParam("upper(type)", "TABLE_TYPE", Restrictions.get_Values("TABLE_TYPE").Trim().ToUpperInvariant(), Values)
                + AndParam("name COLLATE NOCASE", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values) + " ORDER BY name", Values);
        }

        /// <summary>
        /// Columns of the tables (TABLE_NAME: of one table; COLUMN_NAME: one column), read from
        /// SQLite's table_info pragma; NULLABLE is 0 for a NOT NULL column. SQLite keeps no length,
        /// precision or scale apart from the declared type (DATA_TYPE): they are NULL.
        /// </summary>
        protected internal override Devart.Dac.TData GetColumns(Borland.Vcl.TStrings Restrictions)
        {
            // The result of OpenSQL is ignored here: the rows are read back through FRecordSet,
            // and FMemData is rebuilt with the eleven-column layout below.
            System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
            OpenSQL("SELECT CAST(m.name AS TEXT), p.name, p.cid + 1, p.type, p.\"notnull\", p.dflt_value FROM sqlite_master m, pragma_table_info(m.name) p"
                + " WHERE m.type IN ('table', 'view') AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!'"
                + AndParam("m.name COLLATE NOCASE", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
                + AndParam("p.name COLLATE NOCASE", "COLUMN_NAME", Restrictions.get_Values("COLUMN_NAME").Trim(), Values) + " ORDER BY m.name, p.cid", Values);
            // Drops the query's fields so FMemData gets this layout instead; the order of AddField
            // calls fixes the 1-based indexes FMemDataHelper uses below, e.g. 5 is POSITION and 10
            // is NULLABLE.
            FMemData.Fields.Clear();
            AddField("TABLE_CATALOG", Devart.Dac.Units.MemData.dtString, 100);
            AddField("TABLE_SCHEMA", Devart.Dac.Units.MemData.dtString, 100);
            AddField("TABLE_NAME", Devart.Dac.Units.MemData.dtString, 100);
            AddField("COLUMN_NAME", Devart.Dac.Units.MemData.dtString, 100);
            AddField("POSITION", Devart.Dac.Units.MemData.dtInteger, -1);
            AddField("DATA_TYPE", Devart.Dac.Units.MemData.dtString, 100);
            AddField("DATA_LENGTH", Devart.Dac.Units.MemData.dtInteger, -1);
            AddField("DATA_PRECISION", Devart.Dac.Units.MemData.dtInteger, -1);
            AddField("DATA_SCALE", Devart.Dac.Units.MemData.dtInteger, -1);
            AddField("NULLABLE", Devart.Dac.Units.MemData.dtInteger, -1);
            AddField("DEFAULT_VALUE", Devart.Dac.Units.MemData.dtString, 1000);
            // Called after the layout is complete and before any record is written.
            FMemData.InitFields();
            FMemData.Open();
            FMemDataHelper.AllocBuffer();
            IntPtr RecBuf;
            // Allocated before the try, so the finally frees it only once it exists.
            FRecordSet.AllocRecBuf(out RecBuf);
            try
            {
                // Eof is tested after GetNextRecord and before any field is read, so the buffer
                // from the call that ran past the end is never used; an empty result leaves
                // FMemData open with no rows.
                FRecordSet.SetToBegin();
                for (;;)
                {
                    FRecordSet.GetNextRecord(RecBuf);
                    if (FRecordSet.Eof)
                        break;
                    object Value;
                    // Indexes 7 to 9 (DATA_LENGTH, DATA_PRECISION, DATA_SCALE) are never written
                    // after InitRecord, so they keep the value InitRecord gives them.
                    FMemDataHelper.InitRecord();
                    FMemDataHelper[1] = "";
                    FMemDataHelper[2] = "";
                    FRecordSet.GetFieldAsVariant(1, RecBuf, out Value);
                    FMemDataHelper[3] = Value;
                    FRecordSet.GetFieldAsVariant(2, RecBuf, out Value);
                    FMemDataHelper[4] = Value;
                    FRecordSet.GetFieldAsVariant(3, RecBuf, out Value);
                    // cid is 0-based in SQLite and the query added 1, so a table's first column
                    // gets POSITION 1.
                    FMemDataHelper[5] = Convert.ToInt32(Value);
                    FRecordSet.GetFieldAsVariant(4, RecBuf, out Value);
                    FMemDataHelper[6] = Value;
                    FRecordSet.GetFieldAsVariant(5, RecBuf, out Value);
                    // Any nonzero notnull gives 0 and only 0 gives 1: 'id INTEGER NOT NULL' has
                    // notnull 1, so NULLABLE 0.
                    FMemDataHelper[10] = Convert.ToInt32(Value) == 0 ? 1 : 0;
                    FRecordSet.GetFieldAsVariant(6, RecBuf, out Value);
                    // dflt_value is the default as written in the table's definition, NULL where
                    // none is declared.
                    FMemDataHelper[11] = Value;
                    FMemDataHelper.AppendRecord();
                }
            }
            finally
            {
                // Runs even when a conversion throws, so the record buffer is freed and the
                // query's record set closed on every path.
                FRecordSet.FreeRecBuf(RecBuf);
                FRecordSet.Close();
            }
            // Rewinds the filled table so callers read it from its first row.
            FMemData.SetToBegin();
            return FMemData;
        }

        /// <summary>
        /// PRIMARY KEY and UNIQUE constraints of the tables, from SQLite's index_list pragma: a
        /// constraint is named after the index SQLite made for it; an INTEGER PRIMARY KEY (the rowid)
        /// has none, nor a name. SQLite keeps no name for its FOREIGN KEY and CHECK constraints.
        /// </summary>
        protected internal override Devart.Dac.TData GetConstraints(Borland.Vcl.TStrings Restrictions)
        {
            // The query wraps both branches in an outer SELECT so the restrictions filter rows of
            // either branch by their aliased names; WHERE 1 = 1 gives every appended condition an
            // AND to follow. CONSTRAINT_TYPE restrictions are upper-cased because the values are
            // 'PRIMARY KEY' and 'UNIQUE'.
            System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
            // The first branch keeps index_list rows of origin 'pk' or 'u', leaving out indexes
            // from CREATE INDEX (origin 'c'). The second adds a nameless PRIMARY KEY for a table
            // with a pk column but no 'pk' index. Example: t(id INTEGER PRIMARY KEY, code TEXT
            // UNIQUE) yields ('t', '', PRIMARY KEY) then ('t', sqlite_autoindex_t_1, UNIQUE),
            // since '' sorts first.
            return OpenSQL("SELECT * FROM (SELECT '' AS TABLE_CATALOG, '' AS TABLE_SCHEMA, m.name AS TABLE_NAME, i.name AS CONSTRAINT_NAME,"
                + " CASE i.origin WHEN 'pk' THEN 'PRIMARY KEY' ELSE 'UNIQUE' END AS CONSTRAINT_TYPE FROM sqlite_master m, pragma_index_list(m.name) i"
                + " WHERE m.type = 'table' AND i.origin IN ('pk', 'u') UNION ALL SELECT '', '', m.name, '', 'PRIMARY KEY' FROM sqlite_master m"
                + " WHERE m.type = 'table' AND EXISTS (SELECT 1 FROM pragma_table_info(m.name) WHERE pk > 0)"
                + " AND NOT EXISTS (SELECT 1 FROM pragma_index_list(m.name) WHERE origin = 'pk')) WHERE 1 = 1"
                + AndParam("TABLE_NAME COLLATE NOCASE", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
                + AndParam("CONSTRAINT_NAME COLLATE NOCASE", "CONSTRAINT_NAME", Restrictions.get_Values("CONSTRAINT_NAME").Trim(), Values)
                + AndParam("CONSTRAINT_TYPE", "CONSTRAINT_TYPE", Restrictions.get_Values("CONSTRAINT_TYPE").Trim().ToUpperInvariant(), Values)
                + " ORDER BY TABLE_NAME, CONSTRAINT_NAME", Values);
        }

        /// <summary>
        /// Columns of the tables' indexes (those SQLite made for PRIMARY KEY and UNIQUE included),
        /// from the index_list and index_xinfo pragmas, in their order in the index.
        /// </summary>
        protected internal override Devart.Dac.TData GetIndexColumns(Borland.Vcl.TStrings Restrictions)
        {
            // Unlike GetConstraints, indexes from CREATE INDEX are included here, as origin is not
            // filtered.
            System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
            // index_xinfo also lists the auxiliary columns an index carries after its keys, such
            // as the rowid; c.key = 1 keeps only the key columns. seqno is 0-based, so the first
            // key column gets COLUMN_POSITION 1. "desc" is quoted because DESC is a keyword, and a
            // column of an expression index comes back with a NULL name.
            return OpenSQL("SELECT '' AS TABLE_CATALOG, '' AS TABLE_SCHEMA, m.name AS TABLE_NAME, '' AS INDEX_CATALOG, '' AS INDEX_SCHEMA,"
                + " i.name AS INDEX_NAME, c.name AS COLUMN_NAME, c.seqno + 1 AS COLUMN_POSITION, c.\"desc\" AS DESCENDING"
                + " FROM sqlite_master m, pragma_index_list(m.name) i, pragma_index_xinfo(i.name) c WHERE m.type = 'table' AND c.key = 1"
                + AndParam("m.name COLLATE NOCASE", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
                + AndParam("i.name COLLATE NOCASE", "INDEX_NAME", Restrictions.get_Values("INDEX_NAME").Trim(), Values)
                + " ORDER BY m.name, i.name, c.seqno", Values);
        }

        /// <summary>
        /// Indexes of the tables (those SQLite made for PRIMARY KEY and UNIQUE included), from the
        /// index_list pragma; UNIQUE is 1 or 0.
        /// </summary>
        protected internal override Devart.Dac.TData GetIndexes(Borland.Vcl.TStrings Restrictions)
        {
            // An INTEGER PRIMARY KEY has no index, so it is missing here although GetConstraints
            // lists it.
            System.Collections.Generic.List<string> Values = new System.Collections.Generic.List<string>();
            return OpenSQL("SELECT '' AS TABLE_CATALOG, '' AS TABLE_SCHEMA, m.name AS TABLE_NAME, '' AS INDEX_CATALOG, '' AS INDEX_SCHEMA,"
                + " i.name AS INDEX_NAME, i.\"unique\" AS \"UNIQUE\" FROM sqlite_master m, pragma_index_list(m.name) i WHERE m.type = 'table'"
                + AndParam("m.name COLLATE NOCASE", "TABLE_NAME", Restrictions.get_Values("TABLE_NAME").Trim(), Values)
                + AndParam("i.name COLLATE NOCASE", "INDEX_NAME", Restrictions.get_Values("INDEX_NAME").Trim(), Values)
                + " ORDER BY m.name, i.name", Values);
        }
        
    }
    [Borland.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteServicesUni")]
    public partial class TLiteScriptProcessor : Devart.Dac.TDAScriptProcessor
    {
        
        /// <summary>
        /// Factory for TLiteScriptProcessor; its parent is the base script processor factory's
        /// _instance.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  ScriptProcessorFactory : Devart.Dac.TDAScriptProcessor.ScriptProcessorClass 
        {
            public static ScriptProcessorFactory SharedInstance;
            
            public ScriptProcessorFactory () 
            {
                FInstanceTypeHandle = typeof(TLiteScriptProcessor).TypeHandle;
                FClassParent = Devart.Dac.TDAScriptProcessor.ScriptProcessorClass._instance;
            }
            
            static ScriptProcessorFactory ()
            {
                SharedInstance = new TLiteScriptProcessor.ScriptProcessorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TLiteScriptProcessor).TypeHandle);
            }
            
            /// <summary>
            /// The owning script is passed to the processor's constructor.
            /// </summary>
            public override object CreateInstance(Devart.Dac.TDAScript Owner)
            {
                object result = new TLiteScriptProcessor(Owner);
                return result;
            }
            
        }
        
    }
    [Borland.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteClassesUni")]
    public partial class TSQLiteLoader : Devart.Dac.TCRSimpleLoader
    {
        
        /// <summary>
        /// Factory for TSQLiteLoader; besides building loaders it names the record set class they
        /// use.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  SQLiteLoaderFactory : Devart.Dac.TCRSimpleLoader.SimpleLoaderFactory 
        {
            /// <summary>
            /// static new hides the base factory's SharedInstance, so this field holds the SQLite
            /// factory while the base's field, used as FClassParent below, keeps the generic one.
            /// </summary>
            public static new SQLiteLoaderFactory SharedInstance;
            
            public SQLiteLoaderFactory () 
            {
                FInstanceTypeHandle = typeof(TSQLiteLoader).TypeHandle;
                FClassParent = Devart.Dac.TCRSimpleLoader.SimpleLoaderFactory.SharedInstance;
            }
            
            static SQLiteLoaderFactory ()
            {
                SharedInstance = new TSQLiteLoader.SQLiteLoaderFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteLoader).TypeHandle);
            }
            
            /// <summary>
            /// Points the loader at the shared TSQLiteRecordSet factory instead of the base's
            /// record set class; reading that field can run that factory's static constructor
            /// first.
            /// </summary>
            protected internal override Devart.Dac.TCRRecordSet.RecordSetClass GetRecordSetClass()
            {
                Devart.Dac.TCRRecordSet.RecordSetClass result;
                result = Devart.SQLiteDac.TSQLiteRecordSet.SQLiteRecordSetFactory.SharedInstance;
                return result;
            }
            
            public override object CreateInstance()
            {
                object result = new TSQLiteLoader();
                return result;
            }
            
        }
        
    }
    /// <summary>
    /// Not partial, so its only member is the factory below.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteServicesUni")]
    public class TLiteServerEnumerator : Devart.Dac.TCRServerEnumerator
    {
        
        /// <summary>
        /// The new modifier hides the base's nested ServerEnumeratorFactory of the same name.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new class  ServerEnumeratorFactory : Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory 
        {
            public static ServerEnumeratorFactory SharedInstance;
            
            public ServerEnumeratorFactory () 
            {
                FInstanceTypeHandle = typeof(TLiteServerEnumerator).TypeHandle;
                FClassParent = Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory.Prototype;
            }
            
            static ServerEnumeratorFactory ()
            {
                SharedInstance = new TLiteServerEnumerator.ServerEnumeratorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TLiteServerEnumerator).TypeHandle);
            }
            
            /// <summary>
            /// Builds the enumerator with no owner.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TLiteServerEnumerator();
                return result;
            }
            
        }
        
    }
}

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteServicesUni")]
    public partial class TCustomLiteDumpProcessor : Devart.Dac.TDADumpProcessor
    {
        
        /// <summary>
        /// Factory for TCustomLiteDumpProcessor, with the base dump processor factory's _instance
        /// as its parent.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class  DumpProcessorFactory : Devart.Dac.TDADumpProcessor.DADumpProcessorClass 
        {
            public static DumpProcessorFactory SharedInstance;
            
            public DumpProcessorFactory () 
            {
                FInstanceTypeHandle = typeof(TCustomLiteDumpProcessor).TypeHandle;
                FClassParent = Devart.Dac.TDADumpProcessor.DADumpProcessorClass._instance;
            }
            
            static DumpProcessorFactory ()
            {
                SharedInstance = new TCustomLiteDumpProcessor.DumpProcessorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteDumpProcessor).TypeHandle);
            }
            
            /// <summary>
            /// The owning dump component goes to the processor's constructor.
            /// </summary>
            public override object CreateInstance(Devart.Dac.TDADump Owner)
            {
                object result = new TCustomLiteDumpProcessor(Owner);
                return result;
            }
            
        }
        
    }
    
}

namespace Devart.SQLiteDac
{
    [Borland.Delphi.TUnitNameAttribute("Devart.SQLiteDac.LiteServicesUni")]
    public partial class TCustomLiteFieldTypeMap : Devart.Dac.TDAFieldTypeMap
    {
        
        /// <summary>
        /// Hides the base's nested FieldTypeMapFactory by name, like the service and updater
        /// factories.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public new class  FieldTypeMapFactory : Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory 
        {
            public static FieldTypeMapFactory SharedInstance;
            
            public FieldTypeMapFactory () 
            {
                FInstanceTypeHandle = typeof(TCustomLiteFieldTypeMap).TypeHandle;
                FClassParent = Devart.Dac.TDAFieldTypeMap.FieldTypeMapFactory.Prototype;
            }
            
            static FieldTypeMapFactory ()
            {
                SharedInstance = new TCustomLiteFieldTypeMap.FieldTypeMapFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteFieldTypeMap).TypeHandle);
            }
            
            /// <summary>
            /// Builds the type map with no owner.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TCustomLiteFieldTypeMap();
                return result;
            }
            
        }
        
    }
}

namespace Devart.UniDac.SQLite
{
    [Borland.Delphi.TUnitNameAttribute("Devart.UniDac.SQLite.SQLiteUniProvider")]
    public partial class TLiteFormatter : Devart.UniDac.TUniSqlFormatter
    {
        
        /// <summary>
        /// Factory for TLiteFormatter; its parent is the UniSqlFormatterClass _instance.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public  class  LiteFormatterFactory : Devart.UniDac.TUniSqlFormatter.UniSqlFormatterClass 
        {
            public static LiteFormatterFactory SharedInstance;
            
            public LiteFormatterFactory () 
            {
                FInstanceTypeHandle = typeof(TLiteFormatter).TypeHandle;
                FClassParent = Devart.UniDac.TUniSqlFormatter.UniSqlFormatterClass._instance;
            }
            
            static LiteFormatterFactory ()
            {
                SharedInstance = new TLiteFormatter.LiteFormatterFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TLiteFormatter).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new formatter on each call.
            /// </summary>
            public override object CreateInstance()
            {
                object result = new TLiteFormatter();
                return result;
            }
            
        }
        
    }
}
